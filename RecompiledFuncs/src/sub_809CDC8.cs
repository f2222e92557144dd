/*
 * Runs one step of a state machine whose structure is at R0. R1 points to a word output, R2 to a
 * byte output, and the word at R3 is set to 0xFFFFFFFF on entry. Registers, flags and memory are
 * modelled through ctx, Memory and Loads, and each group of instructions adds its cost to
 * Scheduler.Cycles. The step first may flip the mode word at offset 0 between 1 and 2, depending
 * on bit 13 of a stacked argument. It then takes a state from offset 4, or from the mode when
 * offset 4 is zero, and dispatches through a seven-entry jump table. The handlers read halfwords
 * from fixed addresses, count down timers at offsets 8 and 16, call helpers and fill the outputs
 * before reaching the shared epilogue, which restores R4–R8 and branches to the popped return
 * address.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// The result is left in ctx.R0: 5, 4 or 1 on some fixed exits, the mode word on
            /// others, and otherwise the dispatch value held in R8. R4, R6 and R7 keep the
            /// structure and output pointers for the whole body, and R8 holds the dispatch value
            /// from ReadState until ReturnState.
            /// </summary>
            public static void sub_809CDC8(RecompContext ctx) {
                // The caller's return address with bit 0 cleared. The epilogue compares the popped
                // target with it to decide whether a plain C# return is enough.
                uint r15_old = ctx.R14 & ~1u;
                // Entry cost is charged first, so pending scheduler events run before any memory
                // access in this call.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 4, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and LR as one block: R4 goes at the lowest address and LR 16 bytes
                // above it. SP moves only after all five stores.
                uint var_sp_old = ctx.R13;
                {
                    uint tmp = var_sp_old - 20;
                    Memory.Write32(tmp, ctx.R4);
                    Memory.Write32(tmp + 4, ctx.R5);
                    Memory.Write32(tmp + 8, ctx.R6);
                    Memory.Write32(tmp + 12, ctx.R7);
                    Memory.Write32(tmp + 16, ctx.R14);
                    // A sequential five-word burst costs less than five separate accesses, so the
                    // saving is subtracted.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 5);
                }
                ctx.R13 = var_sp_old - 20;
                // R8 is copied into R7 and pushed. The epilogue pops this word into R3 and moves
                // it back into R8, so R8 is restored to its value on entry.
                ctx.R7 = ctx.R8;
                {
                    // PUSH R7 (1 reg)
                    uint push_addr = unchecked(ctx.R13);
                    Memory.Write32(push_addr - 4, ctx.R7);
                    ctx.R13 = unchecked(ctx.R13 - 4);
                }
                // Reserves 8 bytes of locals at SP. SP and SP+4 are the addresses later passed to
                // sub_809B260 by CaseCheck and CaseCheckStack.
                ctx.R13 = ctx.R13 - 8;
                // The arguments are moved into R4, R6 and R7 so they are still available after the
                // helper calls, which take their own argument in R0.
                ctx.R4 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R7 = ctx.R2;
                // SP is now entry SP − 20 − 4 − 8 = entry SP − 32, so SP+36 reads the word 4 bytes
                // above the stack pointer on entry. Only bit 13 of it is used, by the mode toggle
                // below.
                ctx.R1 = Loads.Word(ctx.R13 + 36, 1111507520u);
                ctx.R0 = 1;
                /* NEG r0, r0 */
                ctx.R0 = 0u - ctx.R0;
                // The word at R3 becomes 0xFFFFFFFF on every path, before anything else is
                // decided.
                Memory.Write32(ctx.R3, ctx.R0);
                // Mode 1 and mode 2 each get a toggle check. Any other mode value goes straight to
                // ReadState unchanged.
                ctx.R0 = Loads.Word(ctx.R4, 3489845250u);
                ctx.Z = ctx.R0 - 1 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 2 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ModeTwo;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReadState;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 128;
                // 128 << 6 = 8192, which is bit 13.
                ctx.R0 = ctx.R0 << 6;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.Z = ctx.R1 == 0;
                // In mode 1, a clear bit 13 leaves the mode as it is. A set bit 13 calls
                // sub_809CD68 with the structure pointer and then stores mode 2.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReadState;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                /* ADD r0, r4, #0 */
                ctx.R0 = ctx.R4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is given the return address before each helper call. After the call,
                // TryResumeAt is tried with that address minus 1, and if a pending unwind cannot
                // resume here, the method returns at once without running its epilogue.
                ctx.R14 = 134860283u;
                Funcs.sub_809CD68(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860282u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Mode 1 with bit 13 set becomes mode 2, written at StoreMode.
                ctx.R0 = 2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto StoreMode;

    // This mirrors mode 1: in mode 2 a set bit 13 changes nothing, while a clear bit 13 calls
    // sub_809CD68 and stores mode 1.
    ModeTwo:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 6;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.Z = ctx.R1 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReadState;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                /* ADD r0, r4, #0 */
                ctx.R0 = ctx.R4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134860303u;
                Funcs.sub_809CD68(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860302u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1;
    // Writes the new mode (1 or 2) into offset 0 before dispatch, so ReadState can pick it up when
    // offset 4 is zero.
    StoreMode:
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write32(ctx.R4, ctx.R0);
    // R8 becomes the dispatch value: the word at offset 4, or the mode word when offset 4 is zero.
    ReadState:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 4, 671098880u);
                ctx.R8 = ctx.R0;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R4, 1178617408u);
                    ctx.R8 = ctx.R1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                // This is an unsigned range check on R8 − 1 against 6, so only R8 values 1 through
                // 7 reach the table. For example, R8 = 0 wraps to 0xFFFFFFFF and R8 = 8 gives 7;
                // both leave C set with Z clear and go to ClearOutputs, while R8 = 7 gives exactly
                // 6 and is accepted.
                ctx.R0 = ctx.R0 - 1;
                /* CMP r0, #6 */ {
                    uint diff = ctx.R0 - 6;
                    ctx.Z = diff == 0;
                    ctx.C = ctx.R0 >= 6;
                }
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ClearOutputs;
                }
                // Charges the cost of the table load and the indirect branch before the entry
                // address is computed.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is one word. For example, R8 = 3 gives R0 = 2, then 8, so the
                // entry is read at 134860344 + 8.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134860344u;
                /* ADD r0, r0, r1 */ {
                    uint lhs = ctx.R0;
                    uint rhs = ctx.R1;
                    uint sum = lhs + rhs;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    // The loaded entry is matched with bit 0 cleared. The five known targets are
                    // split into two switches by comparing against the CaseCheck address, and
                    // ClearOutputs is one of those targets.
                    uint dest = ctx.R0 & ~1u;
                    if (dest <= 134860492) {
                        switch (dest) {
                            case 134860372: goto CaseInput;
                            case 134860492: goto CaseCheck;
                            default: break;
                        }
                    } else {
                        switch (dest) {
                            case 134860636: goto CaseCheckStack;
                            case 134860660: goto CaseCountdown;
                            case 134860748: goto ClearOutputs;
                            default: break;
                        }
                    }
                }
                // A table entry matching none of the five targets raises a switch error naming
                // this method and the loaded value.
                throw Recomp.SwitchError("sub_809CDC8", 134860336u, ctx.R0);

    // Reads two consecutive halfwords at a fixed address: the first into R2 and the second into
    // R1. R2 stays live until the DpadToDirection call.
    CaseInput:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
                ctx.R0 = 33707504;
                ctx.R2 = Loads.Halfword(ctx.R0, 552607984u);
                ctx.R1 = Loads.Halfword(ctx.R0 + 2, 1074806800u);
                ctx.R0 = 240;
                // When any of bits 4–7 of the first halfword is set, the timer at offset 16 is
                // reset right away. It becomes 0 if bit 1 of that halfword is also set and −1 if
                // not, and PickDirection follows.
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ResetTimer;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto StoreTimer;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // With bits 4–7 clear, bit 1 of the second halfword sets the timer to 20.
                // Otherwise the existing timer at offset 16 is checked.
                ctx.R3 = 2;
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 20;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto StoreTimer;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 16, 3708673293u);
                /* CMP r0, #1 */ {
                    uint lhs = ctx.R0;
                    uint diff = lhs - 1;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.V = (int)((lhs ^ 1u) & (lhs ^ diff)) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // A timer above 1 is decremented and stored; for example, 5 becomes 4. If bit
                    // 1 of the first halfword is set, PickDirection runs next without another
                    // timer store.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    ctx.R0 = ctx.R0 - 1;
                    Memory.Write32(ctx.R4 + 16, ctx.R0);
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 & ctx.R3;
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto PickDirection;
                    }
                    // Otherwise the step ends early: the word output gets 19, the byte output gets
                    // 0xFF, and 5 is returned instead of the mode or R8.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                    ctx.R0 = 19;
                    Memory.Write32(ctx.R6, ctx.R0);
                    ctx.R1 = 1;
                    /* NEG r1, r1 */
                    ctx.R1 = 0u - ctx.R1;
                    /* ADD r0, r1, #0 */
                    ctx.R0 = ctx.R1;
                    ctx.C = false;
                    ctx.V = false;
                    Memory.Write8(ctx.R7, (byte)ctx.R0);
                    ctx.R0 = 5;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Epilogue;
                }
    // Sets the timer to −1 (0xFFFFFFFF), which PickDirection later reads as non-zero.
    ResetTimer:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.R0 = 0u - ctx.R0;
    StoreTimer:
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write32(ctx.R4 + 16, ctx.R0);
    // Chooses the word output. Bit 0 of the second halfword gives 10; failing that, a timer of
    // exactly 0 gives 8; any other timer gives 7. For example, after ResetTimer the timer is −1,
    // so the output is 7 unless bit 0 is set.
    PickDirection:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.Z = ctx.R1 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto StoreDirection;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 16, 3506557185u);
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto StoreDirection;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 7;
    StoreDirection:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                Memory.Write32(ctx.R6, ctx.R0);
                /* ADD r0, r2, #0 */
                ctx.R0 = ctx.R2;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134860491u;
                Funcs.DpadToDirection(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860490u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto StoreByteAndReload;

    // Passes the address of the local word at SP to sub_809B260. Only the low byte of its R0
    // result is tested.
    CaseCheck:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134860499u;
                Funcs.sub_809B260(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860498u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps just the low byte, so a result of 0x100 counts as zero
                // and leads to ClearOutputs.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ClearOutputs;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                // Follows the word at a fixed address as a pointer and reads the byte at offset 12
                // of what it points to. A zero byte selects argument 4 for sub_809C6CC; any other
                // byte selects 3.
                ctx.R0 = 33797228;
                ctx.R0 = Loads.Word(ctx.R0, 671098880u);
                ctx.R0 = Memory.Read8(ctx.R0 + 12, 3506884870u);
                /* CMP r0, #0 */
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 4;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134860521u;
                    Funcs.sub_809C6CC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860520u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto AfterCheckMode;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 3;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134860535u;
                Funcs.sub_809C6CC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860534u)) {
                    return;
                }
    // Both branches meet here. nullsub_104 is called, then sub_809CD7C with the structure pointer,
    // and then the mode is set to 1, with R5 also keeping that 1.
    AfterCheckMode:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134860539u;
                Funcs.nullsub_104(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860538u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                /* ADD r0, r4, #0 */
                ctx.R0 = ctx.R4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134860545u;
                Funcs.sub_809CD7C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860544u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                ctx.R5 = 1;
                Memory.Write32(ctx.R4, ctx.R5);
                // Reads the local word at SP, whose address was given to sub_809B260 earlier, and
                // branches on it. The value 2 goes to the block below; 1 and 3 go to FinishFour; 4
                // goes to RunEvent; any other value, including 0, negative values and values above
                // 4, goes to LockScript.
                ctx.R0 = Loads.Word(ctx.R13, 3490304009u);
                /* CMP r0, #2 */ {
                    uint lhs = ctx.R0;
                    uint diff = lhs - 2;
                    ctx.Z = diff == 0;
                    ctx.C = lhs >= 2;
                    ctx.V = (int)((lhs ^ 2u) & (lhs ^ diff)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    /* CMP r0, #2 */ {
                        uint lhs = ctx.R0;
                        uint diff = lhs - 2;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0;
                        ctx.V = (int)((lhs ^ 2u) & (lhs ^ diff)) < 0;
                    }
                    // This is a signed greater-than test against 2, which sends 3 and 4 and all
                    // larger positive values to the checks that follow.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        /* CMP r0, #1 */ {
                            uint lhs = ctx.R0;
                            uint diff = lhs - 1;
                            ctx.Z = diff == 0;
                            ctx.C = lhs >= 1;
                            ctx.V = (int)((lhs ^ 1u) & (lhs ^ diff)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto FinishFour;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto LockScript;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 3 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto FinishFour;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    /* CMP r0, #4 */ {
                        uint lhs = ctx.R0;
                        uint diff = lhs - 4;
                        ctx.Z = diff == 0;
                        ctx.C = lhs >= 4;
                        ctx.V = (int)((lhs ^ 4u) & (lhs ^ diff)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto RunEvent;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto LockScript;
                }
                // For value 2, the mode becomes 4, sub_8098D80 is called with 30, and StoreResult
                // writes the outputs.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                ctx.R0 = 4;
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R0 = 30;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134860585u;
                Funcs.sub_8098D80(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860584u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto StoreResult;

    // Sets the mode to 4, writes R5 (set to 1 before the branch) to the word output and 0xFF to
    // the byte output, and returns 4.
    FinishFour:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 1, 0);
                ctx.R0 = 4;
                Memory.Write32(ctx.R4, ctx.R0);
                Memory.Write32(ctx.R6, ctx.R5);
                ctx.R1 = 1;
                /* NEG r1, r1 */
                ctx.R1 = 0u - ctx.R1;
                /* ADD r0, r1, #0 */
                ctx.R0 = ctx.R1;
                ctx.C = false;
                ctx.V = false;
                Memory.Write8(ctx.R7, (byte)ctx.R0);
                ctx.R0 = 4;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;

    // R0 is 4 here, because it was equal to 4 on the way in, so this store makes the mode 4.
    // GroundMap_ExecuteEvent is then called with R0 = 69 and R1 = 0.
    RunEvent:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R0 = 69;
                ctx.R1 = 0;
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134860615u;
                Funcs.GroundMap_ExecuteEvent(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860614u)) {
                    return;
                }
    // Writes R5 to the word output and prepares 0xFFFFFFFF in R0. The byte 0xFF is then written by
    // StoreByteAndReload.
    StoreResult:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                Memory.Write32(ctx.R6, ctx.R5);
                ctx.R1 = 1;
                /* NEG r1, r1 */
                ctx.R1 = 0u - ctx.R1;
                /* ADD r0, r1, #0 */
                ctx.R0 = ctx.R1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
    // Shared by the DpadToDirection path and StoreResult. After writing the byte, it returns the
    // current mode word, which helpers or the stores above may have changed.
    StoreByteAndReload:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 0);
                Memory.Write8(ctx.R7, (byte)ctx.R0);
                ctx.R0 = Loads.Word(ctx.R4, 537010178u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;

    // Calls GroundScriptLockJumpZero with 2, then clears both outputs through ClearOutputs.
    LockScript:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 2;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134860635u;
                Funcs.GroundScriptLockJumpZero(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860634u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ClearOutputs;

    // Works like CaseCheck but with the second local word, at SP+4. If the low byte of the result
    // is non-zero, it calls sub_809CD7C, sets the mode to 1 and returns 1.
    CaseCheckStack:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134860643u;
                Funcs.sub_809B260(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860642u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ClearOutputs;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                /* ADD r0, r4, #0 */
                ctx.R0 = ctx.R4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134860655u;
                Funcs.sub_809CD7C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134860654u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                ctx.R0 = 1;
                ctx.N = false;
                ctx.Z = false;
                Memory.Write32(ctx.R4, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;

    // The counter at offset 8 is tested as a signed value. While it is positive, it is
    // decremented, the word output is 9, and the byte saved at offset 12 is copied to the byte
    // output.
    CaseCountdown:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 8, 3708148997u);
                /* CMP r0, #0 */
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.V = false;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // For example, a counter of 3 becomes 2. The returned value is still R8,
                    // through WriteByte and ReturnState.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                    /* SUB r0, r0, #1 */ {
                        uint lhs = ctx.R0;
                        uint diff = lhs - 1;
                        ctx.C = lhs >= 1;
                        ctx.V = (int)((lhs ^ 1u) & (lhs ^ diff)) < 0;
                        ctx.R0 = diff;
                    }
                    Memory.Write32(ctx.R4 + 8, ctx.R0);
                    ctx.R0 = 9;
                    ctx.N = false;
                    ctx.Z = false;
                    Memory.Write32(ctx.R6, ctx.R0);
                    ctx.R0 = Memory.Read8(ctx.R4 + 12, 1208371206u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto WriteByte;
                }
                // When the counter is zero or negative, the word output is still 9. The byte
                // output comes from the first halfword at the fixed input address: bit 6 gives 4,
                // bit 7 alone gives 0, and neither gives 0xFF.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
                ctx.R0 = 33707504;
                ctx.R1 = Loads.Halfword(ctx.R0, 1613783088u);
                ctx.R0 = 9;
                Memory.Write32(ctx.R6, ctx.R0);
                ctx.R0 = 64;
                ctx.R0 = ctx.R0 & ctx.R1;
                // Shifting left then right by 16 zero-extends to 16 bits. Since R0 is at most 64
                // here, R2 is either 0 or 64.
                ctx.R0 = ctx.R0 << 16;
                ctx.R2 = ctx.R0 >> 16;
                ctx.Z = ctx.R2 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto StoreByte;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 128;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.Z = ctx.R1 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // R2 is 0 on this path because bit 6 was clear, so the byte output is 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write8(ctx.R7, (byte)ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CopyByte;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 1;
                /* NEG r1, r1 */
                ctx.R1 = 0u - ctx.R1;
                ctx.R0 = ctx.R1;
    StoreByte:
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write8(ctx.R7, (byte)ctx.R0);
    // Reads the byte output back and saves it at offset 12, where later positive-counter calls
    // copy it from.
    CopyByte:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                ctx.R0 = Memory.Read8(ctx.R7, 100664832u);
                Memory.Write8(ctx.R4 + 12, (byte)ctx.R0);
                // Shifting left by 24 and comparing with 255 << 24 = 0xFF000000 tests whether that
                // byte is exactly 0xFF.
                ctx.R0 = ctx.R0 << 24;
                ctx.R1 = 255;
                ctx.R1 = ctx.R1 << 24;
                /* CMP r0, r1 */ {
                    uint lhs = ctx.R0;
                    uint rhs = ctx.R1;
                    uint diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnState;
                }
                // Any byte other than 0xFF restarts the counter at 32. The next 32 calls that
                // reach this handler (counter 32 down to 1) repeat the saved byte instead of
                // reading the input again.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                ctx.R0 = 32;
                ctx.N = false;
                ctx.Z = false;
                Memory.Write32(ctx.R4 + 8, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnState;

    // Reached for out-of-range dispatch values, failed checks and LockScript. The word output
    // becomes 0 and the byte output 0xFF, and the dispatch value in R8 is returned.
    ClearOutputs:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                ctx.R0 = 0;
                Memory.Write32(ctx.R6, ctx.R0);
                ctx.R1 = 1;
                /* NEG r1, r1 */
                ctx.R1 = 0u - ctx.R1;
                /* ADD r0, r1, #0 */
                ctx.R0 = ctx.R1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
    WriteByte:
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write8(ctx.R7, (byte)ctx.R0);
    // Returns the dispatch value chosen at ReadState.
    ReturnState:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
    // All normal exits meet here. The 8 bytes of locals are released first, so SP points at the
    // pushed copy of R8.
    Epilogue:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 8;
                {
                    // POP R3, restore R8
                    uint tmp = ctx.R13;
                    // The saved R8 is popped through R3, so R3 holds the old R8 on return as well.
                    ctx.R3 = Memory.Read32(tmp, 3169893616u);
                    ctx.R13 = tmp + 4;
                    ctx.R8 = ctx.R3;
                }
                {
                    uint tmp = ctx.R13;
                    // Restores R4–R7 from the block pushed on entry, using the same
                    // sequential-access saving as the prologue.
                    ctx.R4 = Memory.Read32(tmp, 1191724808u);
                    ctx.R5 = Memory.Read32(tmp + 4, 1191724808u);
                    ctx.R6 = Memory.Read32(tmp + 8, 1191724808u);
                    ctx.R7 = Memory.Read32(tmp + 12, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 4);
                    ctx.R13 = tmp + 16;
                }
                {
                    // POP R1 and branch to it
                    uint pop_addr = ctx.R13;
                    // The return address saved from LR is popped into R1, so R1 no longer holds
                    // any input on return.
                    ctx.R1 = Memory.Read32(pop_addr, 0u);
                    ctx.R13 = pop_addr + 4;
                    uint target = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                    // If the target matches the caller's return address, returning from this C#
                    // method resumes the caller. A different target inside the 540-byte range
                    // starting at 134860234 raises a jump error; any other target is handed to
                    // IndirectJump.
                    if ((target & ~1u) != r15_old) {
                        if ((target & ~1u) - 134860234u < 540u) {
                            throw Recomp.JumpError("sub_809CDC8", 134860772u, target);
                        }
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }
    }
}
