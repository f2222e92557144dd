/*
 * Handles one pass of a menu. It calls sub_80144A4 with the address of a new stack slot in R0, and
 * acts only when that call returns zero. It then reads the slot, subtracts 1 and uses the result
 * as an index into a seven-word jump table. Most table targets check inventory, item or money
 * values through other Funcs methods or shared memory, then pass a single state number in R0 to
 * SetKecleonBrosState. Paths that finish normally end at Exit, which pops the slot and the saved
 * R14 and either returns or leaves through LR.IndirectJump.
 */
namespace RecompiledFuncs;

using LCP = LibRecomp.CPUTiming;
using LL = LibRecomp.Loads;
using LR = LibRecomp.Recomp;
using AGBModern;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Works entirely through ctx. R13 is the stack pointer and R14 the return address on
        /// entry; R0 and R1 carry call arguments and results. On a normal return R13 is back at its
        /// entry value.
        /// </summary>
        public static void HandleKecleonBrosMainMenu(LibRecomp.RecompContext ctx)
        {
            // The return address is captured with its low bit cleared before R14 is overwritten by
            // the calls below. Exit compares the popped value against it to decide between a plain
            // return and an indirect jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += LCP.ROMFetch(0x3, 0x1, 0x1, 0x0, 0x0);
            // Pending scheduler events are handled only here, at entry, once the cycle count has
            // reached NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                LR.HandleEvents(ctx);
            }
            uint stackBase = ctx.R13;
            // Pushes the entry R14 so Exit can pop it back into R0 after R14 has been reused as
            // the link value for each call.
            Memory.Write32(stackBase - 0x4, ctx.R14);
            ctx.R13 = stackBase - 0x4;
            // A second 4-byte decrement reserves one local word. Its address goes to sub_80144A4
            // in R0, and the word at R13 is read back twice below.
            ctx.R13 = ctx.R13 - 0x4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            // R14 is set to the resume address plus one before each call, so the value carries a
            // set low bit.
            ctx.R14 = 134321979u;
            Funcs.sub_80144A4(ctx);
            // This pattern follows every call in the method. If the callee started an unwind and
            // TryResumeAt does not accept this method's resume address, the method returns at once
            // without popping its stack frame.
            if (LR.IsUnwinding && !LR.TryResumeAt(134321978u)) return;
            Scheduler.Cycles += LCP.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            uint menuResult = ctx.R0;
            uint menuZero = 0u;
            uint menuDiff = menuResult - menuZero;
            // The compare results are stored in ctx as N, Z, C and V so later code sees the same
            // flag state. Only Z decides this branch: a zero result continues, and any other
            // result goes straight to Exit.
            ctx.N = (int)menuDiff < 0;
            ctx.Z = menuDiff == 0u;
            ctx.C = menuResult >= menuZero;
            ctx.V = (int)((menuResult ^ menuZero) & (menuResult ^ menuDiff)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            }
            else
            {
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto Exit;
            }
            Scheduler.Cycles += 1 + LCP.ROMFetch(0x1, 0x0, 0x1, 0x0, 0x1);
            ctx.R1 = LL.Word(ctx.R13, 3489845250u);
            // Only Z is updated. The local word is written through unless it equals 1.
            uint selectionCheck = ctx.R1 - 1u;
            ctx.Z = selectionCheck == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            }
            else
            {
                Scheduler.Cycles += 2 + LCP.ROMFetch(0x1, 0x1, 0x0, 0x2, 0x1);
                // A pointer is loaded from a fixed address, and the local word is stored at offset
                // 40 of the structure it points to.
                ctx.R0 = 33796624u;
                ctx.R0 = LL.Word(ctx.R0, 2550175744u);
                Memory.Write32(ctx.R0 + 40u, ctx.R1);
            }
            Scheduler.Cycles += 1 + LCP.ROMFetch(0x2, 0x0, 0x1, 0x0, 0x1);
            ctx.R0 = LL.Word(ctx.R13, 671492102u);
            // The table index is the local word minus 1. A word of 0 wraps to 0xFFFFFFFF and fails
            // the unsigned check below.
            ctx.R0 = ctx.R0 - 1u;
            uint choiceIndex = ctx.R0;
            uint choiceLimit = 6u;
            uint choiceDiff = choiceIndex - choiceLimit;
            ctx.N = (int)choiceDiff < 0;
            ctx.Z = choiceDiff == 0u;
            ctx.C = choiceIndex >= choiceLimit;
            ctx.V = (int)((choiceIndex ^ choiceLimit) & (choiceIndex ^ choiceDiff)) < 0;
            // This unsigned test continues only for an index of 0 to 6, that is, a local word of 1
            // to 7. Anything larger goes to Exit.
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            }
            else
            {
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto Exit;
            }
            Scheduler.Cycles += 2 + LCP.ROMFetch(0x2, 0x1, 0x2, 0x0, 0x2);
            // Each table entry is four bytes. For example, a local word of 3 gives index 2, offset
            // 8, and an entry at 134322024 + 8 = 134322032.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134322024u;
            uint tableOffset = ctx.R0;
            uint tableBase = ctx.R1;
            uint entryAddress = tableOffset + tableBase;
            ctx.N = (int)entryAddress < 0;
            ctx.Z = entryAddress == 0u;
            ctx.C = entryAddress < tableOffset;
            ctx.V = (int)((tableOffset ^ entryAddress) & (tableBase ^ entryAddress)) < 0;
            ctx.R0 = entryAddress;
            ctx.R0 = LL.Word(ctx.R0, 2987438608u);
            uint switchTarget = ctx.R0;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            // The loaded entry is masked before matching. Any value that matches none of the six
            // targets throws SwitchError with the raw entry.
            uint targetAddress = switchTarget & 0xFFFFFFFE;
            if (targetAddress <= 134322148u)
            {
                switch (targetAddress)
                {
                    case 134322052: goto CaseFirst;
                    case 134322092: goto CaseSecond;
                    case 134322148: goto CaseThird;
                }
            }
            else
            {
                switch (targetAddress)
                {
                    case 134322236: goto CaseFourth;
                    case 134322244: goto CaseFifth;
                    // This table target skips any state change and goes straight to the epilogue.
                    case 134322250: goto Exit;
                }
            }
            throw LR.SwitchError("HandleKecleonBrosMainMenu", 134322014u, switchTarget);
            CaseFirst:
            Scheduler.Cycles += LCP.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 134322057u;
            // This branch sets state 5 when CountKecleonItems returns zero. Otherwise it checks
            // the inventory count, sets state 10 when the count is over 19 and state 15 when it is
            // not.
            Funcs.CountKecleonItems(ctx);
            if (LR.IsUnwinding && !LR.TryResumeAt(134322056u)) return;
            Scheduler.Cycles += LCP.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            uint itemCount = ctx.R0;
            uint itemZero = 0u;
            uint itemDiff = itemCount - itemZero;
            ctx.N = (int)itemDiff < 0;
            ctx.Z = itemDiff == 0u;
            ctx.C = itemCount >= itemZero;
            ctx.V = (int)((itemCount ^ itemZero) & (itemCount ^ itemDiff)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            }
            else
            {
                Scheduler.Cycles += LCP.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                uint noItemsState = 5u;
                ctx.N = (int)noItemsState < 0;
                ctx.Z = noItemsState == 0u;
                ctx.R0 = noItemsState;
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 134322067u;
                Funcs.SetKecleonBrosState(ctx);
                if (LR.IsUnwinding && !LR.TryResumeAt(134322066u)) return;
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto Exit;
            }
            Scheduler.Cycles += LCP.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 134322073u;
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (LR.IsUnwinding && !LR.TryResumeAt(134322072u)) return;
            Scheduler.Cycles += LCP.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            uint filledSlots = ctx.R0;
            uint slotLimit = 19u;
            uint slotDiff = filledSlots - slotLimit;
            ctx.N = (int)slotDiff < 0;
            ctx.Z = slotDiff == 0u;
            ctx.C = filledSlots >= slotLimit;
            ctx.V = (int)((filledSlots ^ slotLimit) & (filledSlots ^ slotDiff)) < 0;
            // The signed test continues when filledSlots is 19 or less. For example, 19 leads to
            // state 15, and 20 falls to the else branch and state 10.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            }
            else
            {
                Scheduler.Cycles += LCP.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                uint fullInventoryState = 10u;
                ctx.N = (int)fullInventoryState < 0;
                ctx.Z = fullInventoryState == 0u;
                ctx.R0 = fullInventoryState;
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                ctx.R14 = 134322083u;
                Funcs.SetKecleonBrosState(ctx);
                if (LR.IsUnwinding && !LR.TryResumeAt(134322082u)) return;
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto Exit;
            }
            Scheduler.Cycles += LCP.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
            uint buyState = 15u;
            ctx.N = (int)buyState < 0;
            ctx.Z = buyState == 0u;
            ctx.R0 = buyState;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 134322091u;
            Funcs.SetKecleonBrosState(ctx);
            if (LR.IsUnwinding && !LR.TryResumeAt(134322090u)) return;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            goto Exit;
            CaseSecond:
            Scheduler.Cycles += LCP.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 134322097u;
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (LR.IsUnwinding && !LR.TryResumeAt(134322096u)) return;
            Scheduler.Cycles += LCP.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            uint sellSlots = ctx.R0;
            uint sellZero = 0u;
            uint sellDiff = sellSlots - sellZero;
            ctx.Z = sellDiff == 0u;
            ctx.C = sellSlots >= sellZero;
            ctx.V = (int)((sellSlots ^ sellZero) & (sellSlots ^ sellDiff)) < 0;
            // An inventory count of zero jumps to the shared StateNine block, which CaseThird also
            // reaches by falling through.
            if (ctx.Z)
            {
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto StateNine;
            }
            Scheduler.Cycles += 3 + LCP.ROMFetch(0x2, 0x1, 0x1, 0x2, 0x1);
            ctx.R0 = 33796624u;
            // A pointer is loaded from a fixed address, and the word at offset 20 of its structure
            // is read. Zero jumps to the shared StateEight block.
            ctx.R0 = LL.Word(ctx.R0, 671098880u);
            ctx.R0 = LL.Word(ctx.R0 + 20u, 3491745823u);
            uint sellValue = ctx.R0;
            uint sellValueZero = 0u;
            uint sellValueDiff = sellValue - sellValueZero;
            ctx.Z = sellValueDiff == 0u;
            ctx.C = sellValue >= sellValueZero;
            ctx.V = (int)((sellValue ^ sellValueZero) & (sellValue ^ sellValueDiff)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto StateEight;
            }
            Scheduler.Cycles += 4 + LCP.ROMFetch(0x5, 0x2, 0x2, 0x2, 0x2);
            ctx.R0 = 33797216u;
            ctx.R0 = LL.Word(ctx.R0, 8978569u);
            ctx.R1 = 152u;
            // 152 << 2 = 608, so the word is read at offset 608 of the structure loaded from
            // another fixed address. It is then compared with 99998.
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = LL.Word(ctx.R0, 1115767425u);
            ctx.R0 = 99998u;
            uint money = ctx.R1;
            uint moneyLimit = ctx.R0;
            uint moneyDiff = money - moneyLimit;
            ctx.N = (int)moneyDiff < 0;
            ctx.Z = moneyDiff == 0u;
            ctx.C = money >= moneyLimit;
            ctx.V = (int)((money ^ moneyLimit) & (money ^ moneyDiff)) < 0;
            // The signed greater-than test sends values above 99998 to StateSeven (state 7). For
            // example, 99999 gives state 7, while 99998 falls through to state 23.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto StateSeven;
            }
            Scheduler.Cycles += LCP.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
            uint sellState = 23u;
            ctx.N = (int)sellState < 0;
            ctx.Z = sellState == 0u;
            ctx.R0 = sellState;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 134322135u;
            Funcs.SetKecleonBrosState(ctx);
            if (LR.IsUnwinding && !LR.TryResumeAt(134322134u)) return;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            goto Exit;
            CaseThird:
            Scheduler.Cycles += LCP.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 134322153u;
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (LR.IsUnwinding && !LR.TryResumeAt(134322152u)) return;
            Scheduler.Cycles += LCP.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            uint sellAllSlots = ctx.R0;
            uint sellAllZero = 0u;
            uint sellAllDiff = sellAllSlots - sellAllZero;
            ctx.Z = sellAllDiff == 0u;
            ctx.C = sellAllSlots >= sellAllZero;
            ctx.V = (int)((sellAllSlots ^ sellAllZero) & (sellAllSlots ^ sellAllDiff)) < 0;
            // A nonzero inventory count skips ahead to CheckSellAllValue. Zero falls into
            // StateNine below.
            if (!ctx.Z)
            {
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto CheckSellAllValue;
            }
            // This block is shared by CaseSecond and CaseThird when the inventory count is zero.
            StateNine:
            Scheduler.Cycles += LCP.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
            uint emptyInventoryState = 9u;
            ctx.N = (int)emptyInventoryState < 0;
            ctx.Z = emptyInventoryState == 0u;
            ctx.R0 = emptyInventoryState;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 134322163u;
            Funcs.SetKecleonBrosState(ctx);
            if (LR.IsUnwinding && !LR.TryResumeAt(134322162u)) return;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            goto Exit;
            CheckSellAllValue:
            Scheduler.Cycles += 3 + LCP.ROMFetch(0x2, 0x1, 0x1, 0x2, 0x1);
            ctx.R0 = 33796624u;
            // Unlike CaseSecond, the structure pointer is kept in R1 because CheckMoneyTotal reads
            // offset 24 of the same structure through R1.
            ctx.R1 = LL.Word(ctx.R0, 671098880u);
            ctx.R0 = LL.Word(ctx.R1 + 20u, 3506884870u);
            uint sellAllValue = ctx.R0;
            uint sellAllValueZero = 0u;
            uint sellAllValueDiff = sellAllValue - sellAllValueZero;
            ctx.Z = sellAllValueDiff == 0u;
            ctx.C = sellAllValue >= sellAllValueZero;
            ctx.V = (int)((sellAllValue ^ sellAllValueZero) & (sellAllValue ^ sellAllValueDiff)) < 0;
            // A nonzero word at offset 20 continues to CheckMoneyTotal. Zero falls into
            // StateEight, which CaseSecond also reaches by jumping.
            if (!ctx.Z)
            {
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto CheckMoneyTotal;
            }
            StateEight:
            Scheduler.Cycles += LCP.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
            uint nothingToSellState = 8u;
            ctx.N = (int)nothingToSellState < 0;
            ctx.Z = nothingToSellState == 0u;
            ctx.R0 = nothingToSellState;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 134322181u;
            Funcs.SetKecleonBrosState(ctx);
            if (LR.IsUnwinding && !LR.TryResumeAt(134322180u)) return;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            goto Exit;
            CheckMoneyTotal:
            Scheduler.Cycles += 5 + LCP.ROMFetch(0x5, 0x2, 0x3, 0x2, 0x3);
            ctx.R0 = 33797216u;
            // R0 is built into the address at offset 608 of the structure from a fixed address, as
            // in CaseSecond, while R2 holds the offset. This keeps R1, the structure pointer from
            // CheckSellAllValue, intact until it is used.
            ctx.R0 = LL.Word(ctx.R0, 9568402u);
            ctx.R2 = 152u;
            ctx.R2 = ctx.R2 << 2;
            ctx.R0 = ctx.R0 + ctx.R2;
            // R1 still holds the structure pointer loaded at CheckSellAllValue, so this read must
            // come before R1 is overwritten. The word at offset 24 is added to the word at offset
            // 608.
            ctx.R1 = LL.Word(ctx.R1 + 24u, 403249161u);
            ctx.R0 = LL.Word(ctx.R0, 1208240132u);
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = 99999u;
            uint moneyTotal = ctx.R1;
            uint moneyTotalLimit = ctx.R0;
            uint moneyTotalDiff = moneyTotal - moneyTotalLimit;
            ctx.N = (int)moneyTotalDiff < 0;
            ctx.Z = moneyTotalDiff == 0u;
            ctx.C = moneyTotal >= moneyTotalLimit;
            ctx.V = (int)((moneyTotal ^ moneyTotalLimit) & (moneyTotal ^ moneyTotalDiff)) < 0;
            // The signed test sends sums of 99999 or less to state 31, and larger sums fall into
            // StateSeven. For example, 99000 + 999 = 99999 gives state 31, and 99000 + 1000 gives
            // state 7.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto StateThirtyOne;
            }
            // This block is reached by jumping from CaseSecond and by falling through from
            // CheckMoneyTotal.
            StateSeven:
            Scheduler.Cycles += LCP.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
            uint tooMuchMoneyState = 7u;
            ctx.N = (int)tooMuchMoneyState < 0;
            ctx.Z = tooMuchMoneyState == 0u;
            ctx.R0 = tooMuchMoneyState;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 134322217u;
            Funcs.SetKecleonBrosState(ctx);
            if (LR.IsUnwinding && !LR.TryResumeAt(134322216u)) return;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            goto Exit;
            StateThirtyOne:
            Scheduler.Cycles += LCP.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
            uint sellAllState = 31u;
            ctx.N = (int)sellAllState < 0;
            ctx.Z = sellAllState == 0u;
            ctx.R0 = sellAllState;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 134322235u;
            Funcs.SetKecleonBrosState(ctx);
            if (LR.IsUnwinding && !LR.TryResumeAt(134322234u)) return;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            goto Exit;
            CaseFourth:
            Scheduler.Cycles += LCP.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
            // This target passes state 2 without checking anything.
            uint infoState = 2u;
            ctx.N = (int)infoState < 0;
            ctx.Z = infoState == 0u;
            ctx.R0 = infoState;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 134322243u;
            Funcs.SetKecleonBrosState(ctx);
            if (LR.IsUnwinding && !LR.TryResumeAt(134322242u)) return;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            goto Exit;
            CaseFifth:
            Scheduler.Cycles += LCP.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
            // This target passes state 3 and then falls straight into Exit.
            uint leaveState = 3u;
            ctx.N = (int)leaveState < 0;
            ctx.Z = leaveState == 0u;
            ctx.R0 = leaveState;
            Scheduler.Cycles += LCP.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            ctx.R14 = 134322251u;
            Funcs.SetKecleonBrosState(ctx);
            if (LR.IsUnwinding && !LR.TryResumeAt(134322250u)) return;
            Exit:
            Scheduler.Cycles += 1 + LCP.ROMFetch(0x1, 0x0, 0x1, 0x0, 0x1);
            // The first pop discards the local word reserved at entry. The second pop reads the
            // R14 value pushed at entry into R0 and leaves R13 at its entry value.
            ctx.R13 = ctx.R13 + 0x4;
            uint popAddress = ctx.R13;
            uint savedSlot = popAddress;
            ctx.R0 = Memory.Read32(savedSlot, 3037771024u);
            ctx.R13 = popAddress + 0x4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += LCP.JumpCycles(jumpTarget, (jumpTarget & 0x1) != 0);
            // When the popped value matches the entry return address, the method just returns to
            // its caller.
            if ((jumpTarget & 0xFFFFFFFE) != returnAddress)
            {
                // Any other target inside the 286-byte range starting at 134321970, which holds
                // this method's own resume addresses, throws JumpError. Targets outside that range
                // are handed to LR.IndirectJump.
                if ((jumpTarget & 0xFFFFFFFE) - 134321970u < 286u)
                {
                    throw LR.JumpError("HandleKecleonBrosMainMenu", 134322254u, jumpTarget);
                }
                LR.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
