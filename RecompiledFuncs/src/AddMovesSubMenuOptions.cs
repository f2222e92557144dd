/*
 * Builds the option list of a dungeon move submenu and turns a chosen option into a monster
 * action, running each routine against an emulated register and memory context. Arguments and
 * results pass in ctx.R0–R2, ctx.R13 is the stack pointer used for save and restore, and steps
 * charge cycles to Scheduler, with due events handled on entry. AddMovesSubMenuOptions adds
 * numbered options through AddActionToDungeonSubMenu and then may flag some unusable.
 * MenuChosenOptionToAction reads a stored index and hands off to SetSubMenuOptionAction, which
 * fills the action fields. Each method ends by popping a saved return address and either returning
 * to its caller or jumping through Recomp.IndirectJump.
 */
namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.Loads;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Adds options for the entity whose base is in R0, using only the low bytes of R1 and R2
        /// as two switches. It adds 20 and then 30 or 51, or else 31 alone, then 32 and 33 when the
        /// R1 switch is set, and 29 always. Afterwards it may flag 32, 33 and 20 unusable, and it
        /// calls sub_8045064 last.
        /// </summary>
        public static void AddMovesSubMenuOptions(RecompContext ctx)
        {
            // Captured before any call overwrites R14. The epilogue compares the popped address
            // with it to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(11, 5, 5, 3, 2);
            // Events that are due by now are serviced before the routine touches registers or
            // memory.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // Pushes R4–R7 and R14 as one 20-byte block, with the lowest register at the lowest
            // address. The epilogue pops this block in the same layout.
            uint addr = sp - 20u;
            Write32(addr, ctx.R4);
            Write32(addr + 4u, ctx.R5);
            Write32(addr + 8u, ctx.R6);
            Write32(addr + 12u, ctx.R7);
            Write32(addr + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            ctx.R13 = sp - 20u;
            // R8 is saved through R7 in a separate 4-byte push, so the frame totals 24 bytes and
            // R8 must be popped first.
            ctx.R7 = ctx.R8;
            uint addr2 = ctx.R13;
            Write32(addr2 - 4u, ctx.R7);
            ctx.R13 = addr2 - 4u;
            // The entity base is kept in R8 for the later CanAIUseMove call, because R0 is reused
            // for option ids.
            ctx.R8 = ctx.R0;
            // Shifting left and then right by 24 keeps only the low byte, so 0x1FF becomes 0xFF.
            // R6 and R7 hold these two byte switches for the rest of the routine.
            ctx.R1 = ctx.R1 << 24;
            ctx.R6 = ctx.R1 >> 24;
            ctx.R2 = ctx.R2 << 24;
            ctx.R7 = ctx.R2 >> 24;
            // R4 is the word at entity+112. It is the base for the byte at +7 and the first
            // argument to both link checks.
            ctx.R4 = Word(ctx.R0 + 112u, 1744857088u);
            ctx.R0 = 33747672u;
            ctx.R0 = Word(ctx.R0, 562831756u);
            // R5 = R4 + word*8 + (0x8C<<1). With a word of 2 this gives R4 + 16 + 280 = R4 + 296,
            // the address of the byte tested for bits 0 and 3.
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = 0x8Cu;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R5 = ctx.R4 + ctx.R0;
            ctx.R1 = 33746540u;
            ctx.R0 = 0u;
            // Clears the word at this fixed address before any option is added.
            Write32(ctx.R1, ctx.R0);
            // If the byte at R4+7 is zero, the next block is skipped and only option 31 is added
            // there. If it is nonzero, the block may add 20 and then 30 or 51.
            ctx.R0 = Read8(ctx.R4 + 7u, 3491418138u);
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Option 20 is added only when the R2 byte switch (R7) is nonzero.
                ctx.Z = ctx.R7 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Each AddActionToDungeonSubMenu call takes the option id in R0 and 0 in R1.
                    ctx.R0 = 20u;
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R1 = 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets an odd value. The resume check after the call uses the same address
                    // with bit 0 cleared.
                    ctx.R14 = 134624977u;
                    Funcs.AddActionToDungeonSubMenu(ctx);
                    // During an unwind, execution continues only if TryResumeAt accepts this
                    // return point. Otherwise the method returns at once without running its
                    // epilogue.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134624976u)) return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // If bit 0 of the byte at R5 is clear, neither 30 nor 51 is added and control
                // jumps straight to L1.
                ctx.R1 = Read8(ctx.R5, 1074282504u);
                ctx.R0 = 1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // With bit 0 set, bit 3 picks the id: set gives 51 and clear gives 30. For
                // example, byte 0x09 gives 51 and byte 0x01 gives 30.
                ctx.R0 = 8u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 51u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 30u;
                L0:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R1 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134625017u;
                Funcs.AddActionToDungeonSubMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625016u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 31u;
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134625027u;
            Funcs.AddActionToDungeonSubMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625026u)) return;
            L1:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Options 32 and 33 are added as a pair only when the R1 byte switch (R6) is nonzero.
            ctx.Z = ctx.R6 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 32u;
                ctx.N = false;
                ctx.Z = true;
                ctx.R1 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134625039u;
                Funcs.AddActionToDungeonSubMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625038u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 33u;
                ctx.N = false;
                ctx.Z = true;
                ctx.R1 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134625047u;
                Funcs.AddActionToDungeonSubMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625046u)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Option 29 is added on every path that gets this far.
            ctx.R0 = 29u;
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134625055u;
            Funcs.AddActionToDungeonSubMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625054u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // When R6 is zero, option 32 is flagged unusable directly, and the checks for 32 and
            // for the first 33 are skipped by jumping to L2.
            ctx.Z = ctx.R6 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 32u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134625065u;
                // SetActionUnusableInDungeonSubMenu takes the option id in R0.
                Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625064u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // The link check takes R4 as its first argument and, in R1, the word at the fixed
            // address also read when computing R5.
            ctx.R5 = 33747672u;
            ctx.R1 = Word(ctx.R5, 4026593280u);
            ctx.R0 = ctx.R4;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134625077u;
            Funcs.IsMoveLinkedAndNotCharging(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625076u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts, because the shift by 24 discards the higher
            // bits before the zero test. A zero byte flags option 32 unusable.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 32u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134625089u;
                Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625088u)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Word(ctx.R5, 4026593280u);
            ctx.R0 = ctx.R4;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134625097u;
            // A zero low byte from IsMoveLinked flags option 33 unusable.
            Funcs.IsMoveLinked(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625096u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 33u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134625109u;
                Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625108u)) return;
            }
            // Both paths reach this point and run this IsMoveLinked check. R5 is reset to the
            // fixed address because the R6-zero path still has R5 pointing at the flag byte, and
            // the R7 block below reads a word through R5.
            L2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R5 = 33747672u;
            ctx.R1 = Word(ctx.R5, 4026593280u);
            ctx.R0 = ctx.R4;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134625119u;
            Funcs.IsMoveLinked(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625118u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 33u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134625131u;
                Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625130u)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The usability check for option 20 runs only when R7 is nonzero.
            ctx.N = (int)ctx.R7 < 0;
            ctx.Z = ctx.R7 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R0 starts at 0, so skipping the CanAIUseMove call counts the same as a zero
                // result.
                ctx.R0 = 0u;
                ctx.R1 = Word(ctx.R5, 3691568136u);
                // This is a signed compare with 3, and a value greater than 3 (Z clear and N equal
                // to V) skips the call. For example, R1 = 4 gives a difference of 1 with N and V
                // both clear and Z clear, so the call is skipped. R1 = 3 sets Z, so the call runs.
                uint difference = ctx.R1 - 3u;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.C = ctx.R1 >= 3u;
                ctx.V = (int)((ctx.R1 ^ 3u) & (ctx.R1 ^ difference)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // CanAIUseMove receives the entity base saved in R8, the word in R1, and 1 in
                    // R2.
                    ctx.R0 = ctx.R8;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R2 = 1u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134625151u;
                    Funcs.CanAIUseMove(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625150u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Turns the low byte of the result into 0 or 1, because -R0 | R0 has bit 31
                    // set exactly when R0 is nonzero. For example, 5 gives 0xFFFFFFFB | 5 with the
                    // top bit set, so the result is 1, while 0 stays 0.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    ctx.R1 = 0u - ctx.R0;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    ctx.R0 = ctx.R1 >> 31;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // A zero result flags option 20 unusable.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 20u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134625171u;
                    Funcs.SetActionUnusableInDungeonSubMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625170u)) return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134625175u;
            // Called only after every add and flag step above, with whatever R0 and R1 hold on the
            // path taken.
            Funcs.sub_8045064(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625174u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // Pops R8 through R3 first, undoing the separate push, and then pops R4–R7 as a
            // 16-byte block.
            uint addr3 = ctx.R13;
            ctx.R3 = Read32(addr3, 3169893616u);
            ctx.R13 = addr3 + 4u;
            ctx.R8 = ctx.R3;
            uint addr4 = ctx.R13;
            ctx.R4 = Read32(addr4, 1191200512u);
            ctx.R5 = Read32(addr4 + 4u, 1191200512u);
            ctx.R6 = Read32(addr4 + 8u, 1191200512u);
            ctx.R7 = Read32(addr4 + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr4, 4);
            ctx.R13 = addr4 + 16u;
            uint addr5 = ctx.R13;
            // The saved R14 is popped into R0 to serve as the return target.
            ctx.R0 = Read32(addr5, 4074304216u);
            ctx.R13 = addr5 + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            // A target equal to the entry return address returns normally. A target inside this
            // routine's own address range throws JumpError, and any other target goes through
            // Recomp.IndirectJump.
            if ((ctx.R0 & ~1u) != returnAddress)
            {
                if ((ctx.R0 & ~1u) is >= 134624922u and <= 134625187u)
                {
                    throw Recomp.JumpError(nameof(AddMovesSubMenuOptions), 134625182u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Passes R0 through unchanged and moves its R1 into R2. It loads the index for
        /// SetSubMenuOptionAction from the signed halfword at 33746448 + 24 = 33746472.
        /// </summary>
        public static void MenuChosenOptionToAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // Only R14 is pushed, since this routine modifies no register it would need to
            // restore.
            Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            ctx.R2 = ctx.R1;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = 33746448u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R3 = 24u;
            // The value is sign-extended, so a stored 0xFFFF becomes -1 (0xFFFFFFFF).
            // SetSubMenuOptionAction then scales it to 0xFFFFFFFC, which wraps to an address 4
            // bytes below its table start.
            ctx.R1 = SignedHalfword(ctx.R1 + ctx.R3, 4161140741u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134625203u;
            Funcs.SetSubMenuOptionAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625202u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint addr = ctx.R13;
            ctx.R0 = Read32(addr, 0u);
            ctx.R13 = addr + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            if ((ctx.R0 & ~1u) != returnAddress)
            {
                if ((ctx.R0 & ~1u) is >= 134625190u and <= 134625211u)
                {
                    throw Recomp.JumpError(nameof(MenuChosenOptionToAction), 134625204u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Looks up a halfword from 4-byte entries starting at 33746500, indexed by R1, and passes
        /// it with R0 to SetMonsterActionFields. It then stores the low byte of R2 at R0+4 and the
        /// low byte of the word at 33747672 at R0+12.
        /// </summary>
        public static void SetSubMenuOptionAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint addr = sp - 12u;
            Write32(addr, ctx.R4);
            Write32(addr + 4u, ctx.R5);
            Write32(addr + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            ctx.R13 = sp - 12u;
            // R4 and R5 carry the target and the R2 value across the call, which is why they are
            // saved on entry.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R2;
            ctx.R0 = 33746500u;
            // The entry address is 33746500 + R1*4, so R1 = 3 reads 33746512. Only the first
            // halfword of each entry is read.
            ctx.R1 = ctx.R1 << 2;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = Halfword(ctx.R1, 4158781409u);
            ctx.R0 = ctx.R4;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134625233u;
            Funcs.SetMonsterActionFields(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134625232u)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 2, 1, 5, 0);
            // These stores run after SetMonsterActionFields returns, so offsets 4 and 12 end up
            // with these values whatever the call wrote there.
            Write8(ctx.R4 + 4u, (byte)ctx.R5);
            ctx.R0 = 33747672u;
            ctx.R0 = Word(ctx.R0, 3157310512u);
            Write8(ctx.R4 + 12u, (byte)ctx.R0);
            uint addr2 = ctx.R13;
            // Restores R4 and R5, then pops the return address into R0 for the same return-or-jump
            // check used by the other routines.
            ctx.R4 = Read32(addr2, 1191200512u);
            ctx.R5 = Read32(addr2 + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr2, 2);
            ctx.R13 = addr2 + 8u;
            uint addr3 = ctx.R13;
            ctx.R0 = Read32(addr3, 0u);
            ctx.R13 = addr3 + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            if ((ctx.R0 & ~1u) != returnAddress)
            {
                if ((ctx.R0 & ~1u) is >= 134625214u and <= 134625255u)
                {
                    throw Recomp.JumpError(nameof(SetSubMenuOptionAction), 134625244u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
