/*
 * Runs a set of Thumb routines on the emulated register file in ctx and charges bus cycles to
 * Scheduler as each step runs. All four routines work on a structure whose address is held in the
 * word at 33796656. FreeItemDescriptionWindow hands that pointer to MemoryFree and then zeroes the
 * word. sub_801B46C stores a state number in the structure's first word and then runs sub_801B480,
 * which acts on that state. sub_801B51C reads a result from sub_8012A64 and picks the next state
 * to pass to sub_801B46C. Each routine pushes its saved registers on entry and pops them, with the
 * return target, before leaving through the same jump check.
 */
using System;
using System.Numerics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Loads the word at 33796656. If it is nonzero, passes it in R0 to MemoryFree and then
            /// writes 0 back to that word. If it is already zero, nothing is called or stored. R4
            /// is pushed and popped, so the caller's value survives.
            /// </summary>
            public static void FreeItemDescriptionWindow(RecompContext ctx) {
                // This is the caller's return address with the Thumb bit cleared. At exit the
                // popped target is compared with it, so a normal return needs no indirect jump.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEU;
                // Entry cost is charged first. Once the count reaches NextEvent, pending events
                // run before the routine touches emulated memory.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stackPointer = ctx.R13;
                // Pushes R4 and then LR below the stack pointer, lowest address first.
                // SequentialSaving gives cycles back because the second store follows the first,
                // and R13 only moves after both writes.
                uint pushBase = stackPointer - 8;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 2);
                ctx.R13 = stackPointer - 8;
                // R4 keeps the global's address rather than its contents, so the zero store after
                // the call can reach the same word again.
                ctx.R4 = 33796656;
                ctx.R0 = Loads.Word(ctx.R4, 3489910787);
                uint cleared;
                uint windowPointer = ctx.R0;
                uint zero = 0;
                // The flags are set as for a compare with zero. Only Z decides the branch, but N,
                // C and V are still written so the flag state matches that compare.
                uint difference = windowPointer - zero;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0;
                ctx.C = windowPointer >= zero;
                ctx.V = (int)((windowPointer ^ zero) & (windowPointer ^ difference)) < 0;
                // A zero pointer skips both the call and the store and goes straight to the exit.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // LR is the address after the call with bit 0 set for Thumb. TryResumeAt below
                    // gets the same address with that bit cleared: 134329439 becomes 134329438.
                    ctx.R14 = 134329439;
                    Funcs.MemoryFree(ctx);
                    // If an unwind is in progress and this call site is not where it resumes, the
                    // routine returns at once, without popping what it pushed.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329438)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The word is cleared after the call, so a second call finds zero and does
                    // nothing.
                    cleared = 0;
                    ctx.N = (int)cleared < 0;
                    ctx.Z = cleared == 0;
                    ctx.R0 = cleared;
                    Memory.Write32(ctx.R4, ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pops R4 from the lowest slot, then pops the saved LR into R0 and branches on
                // that value, so R0 does not carry a result back.
                uint popStack = ctx.R13;
                uint popAddress = popStack;
                ctx.R4 = Memory.Read32(popAddress, 1191200512);
                ctx.R13 = popStack + 4;
                uint returnStack = ctx.R13;
                uint returnSlot = returnStack;
                ctx.R0 = Memory.Read32(returnSlot, 2989535792);
                ctx.R13 = returnStack + 4;
                uint target = ctx.R0;
                // The branch cost depends on the target and on whether bit 0 selects Thumb state.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the caller's return address needs nothing more, since
                // returning from this method resumes the caller. Otherwise a target inside the
                // 26-byte span from 134329426 raises JumpError; for example, 134329440 gives 14.
                // Unsigned wrap turns any lower address into a huge value that fails the test. Any
                // other target goes to IndirectJump.
                if ((target & 0xFFFFFFFEU) != returnAddress) {
                    if ((target & 0xFFFFFFFEU) - 134329426 < 26) {
                        throw Recomp.JumpError("FreeItemDescriptionWindow", 134329446, target);
                    } else {
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }

            /// <summary>
            /// Stores R0 as the new state in the structure's first word, then runs sub_801B480,
            /// which reads that word back. R1 is overwritten, and only LR is saved.
            /// </summary>
            public static void sub_801B46C(RecompContext ctx) {
                uint returnAddress = ctx.R14 & 0xFFFFFFFEU;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stackPointer = ctx.R13;
                // Only LR is pushed, because this routine keeps nothing in R4 or R5.
                Memory.Write32(stackPointer - 4, ctx.R14);
                ctx.R13 = stackPointer - 4;
                ctx.R1 = 33796656;
                // Loads the structure pointer from the global and writes the argument in R0 to
                // offset 0.
                ctx.R1 = Loads.Word(ctx.R1, 4026593280);
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329465;
                Funcs.sub_801B480(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329464)) {
                    return;
                }
                // Pops the saved LR into R0 and returns through the shared jump check. Whatever R0
                // held after sub_801B480 is replaced by that target.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint returnStack = ctx.R13;
                uint returnSlot = returnStack;
                ctx.R0 = Memory.Read32(returnSlot, 2989535792);
                ctx.R13 = returnStack + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEU) != returnAddress) {
                    // This is the same check, here over the 18-byte span from 134329454.
                    if ((target & 0xFFFFFFFEU) - 134329454 < 18) {
                        throw Recomp.JumpError("sub_801B46C", 134329466, target);
                    } else {
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }

            /// <summary>
            /// Dispatches on the state word at offset 0. State 0 and state 1 each do their own
            /// setup. Any other value, including one that is negative as a signed int, goes
            /// straight to the exit.
            /// </summary>
            public static void sub_801B480(RecompContext ctx) {
                uint returnAddress = ctx.R14 & 0xFFFFFFFEU;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stackPointer = ctx.R13;
                // Pushes R4, R5 and LR, then lowers R13 by another 4 bytes for the word stored at
                // [R13] before each PrintFormattedStringOnWindow call.
                uint pushBase = stackPointer - 12;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R5);
                Memory.Write32(pushBase + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
                ctx.R13 = stackPointer - 12;
                ctx.R13 = ctx.R13 - 4;
                // R5 holds the global's address for the whole routine, so the pointer can be
                // reloaded after each call. R4 gets the state word.
                ctx.R5 = 33796656;
                ctx.R0 = Loads.Word(ctx.R5, 738274305);
                ctx.R4 = Loads.Word(ctx.R0, 3490893842);
                uint state = ctx.R4;
                uint one = 1;
                uint stateDiff = state - one;
                ctx.N = (int)stateDiff < 0;
                ctx.Z = stateDiff == 0;
                ctx.C = state >= one;
                ctx.V = (int)((state ^ one) & (state ^ stateDiff)) < 0;
                // State 1 skips this block and reaches the text setup that follows it.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint rangeState = ctx.R4;
                    uint rangeLimit = 1;
                    uint rangeDiff = rangeState - rangeLimit;
                    ctx.N = (int)rangeDiff < 0;
                    ctx.Z = rangeDiff == 0;
                    ctx.C = rangeState >= rangeLimit;
                    ctx.V = (int)((rangeState ^ rangeLimit) & (rangeState ^ rangeDiff)) < 0;
                    // This test means signed greater than 1 (Z clear and N equal to V). States
                    // such as 2 or 3 jump straight to the exit.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_801B51C;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint zeroState = ctx.R4;
                        uint zero = 0;
                        uint zeroDiff = zeroState - zero;
                        ctx.N = (int)zeroDiff < 0;
                        ctx.Z = zeroDiff == 0;
                        ctx.C = zeroState >= zero;
                        ctx.V = (int)((zeroState ^ zero) & (zeroState ^ zeroDiff)) < 0;
                        // Only values below 1 as signed reach here. Exactly 0 goes on; a negative
                        // value such as 0xFFFFFFFF gives N=1 and V=0, fails the earlier test, and
                        // exits here.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_801B51C;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // State 0 passes the word at offset 36 in R0 to
                        // CallPrepareTextbox_8008C54.
                        ctx.R0 = Loads.Word(ctx.R0 + 36, 4225563612);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134329501;
                        Funcs.CallPrepareTextbox_8008C54(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329500)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        // Reloads the pointer into R2 and builds the arguments for sub_80913E0: R0
                        // = pointer + 4, R1 = the word at offset 36, R2 = pointer + 16. For
                        // example, pointer 0x1000 gives R0 0x1004 and R2 0x1010.
                        ctx.R2 = Loads.Word(ctx.R5, 1783720529);
                        ctx.R0 = ctx.R2 + 4;
                        ctx.R1 = Loads.Word(ctx.R2 + 36, 4034261109);
                        uint addBase = ctx.R2;
                        uint addOffset = 16;
                        uint addResult = addBase + addOffset;
                        ctx.N = (int)addResult < 0;
                        ctx.Z = addResult == 0;
                        ctx.C = addResult < addBase;
                        ctx.V = (int)((addBase ^ addResult) & (addOffset ^ addResult)) < 0;
                        ctx.R2 = addResult;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134329513;
                        Funcs.sub_80913E0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329512)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 2, 1);
                        // The result of sub_80913E0 goes to offset 12. R4 goes to offset 32; it
                        // was 0 at the state test, and sub_801B51C counts that word up later.
                        ctx.R1 = Loads.Word(ctx.R5, 1644978700);
                        Memory.Write32(ctx.R1 + 12, ctx.R0);
                        Memory.Write32(ctx.R1 + 32, ctx.R4);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_801B51C;
                    }
                }
                // State 1 prepares a textbox with the word at offset 36, then reloads the pointer
                // and passes the same word to sub_80073B8.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Loads.Word(ctx.R0 + 36, 4224580557);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329531;
                Funcs.CallPrepareTextbox_8008C54(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329530)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                ctx.R0 = Loads.Word(ctx.R5, 4159436779);
                ctx.R0 = Loads.Word(ctx.R0 + 36, 4286316411);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329539;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329538)) {
                    return;
                }
                // Indexes a table of word pointers that starts at offset 16, using the word at
                // offset 8. The index is shifted left by 2 and added, so index 3 reads the entry
                // at pointer + 28.
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 1, 3, 3, 2);
                ctx.R0 = Loads.Word(ctx.R5, 8978569);
                ctx.R1 = Loads.Word(ctx.R0 + 8, 806367248);
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = ctx.R0 + 16;
                uint tableBase = ctx.R0;
                uint tableOffset = ctx.R1;
                uint entryAddress = tableBase + tableOffset;
                ctx.N = (int)entryAddress < 0;
                ctx.Z = entryAddress == 0;
                ctx.C = entryAddress < tableBase;
                ctx.V = (int)((tableBase ^ entryAddress) & (tableOffset ^ entryAddress)) < 0;
                ctx.R0 = entryAddress;
                // The entry points at another word, which becomes the strcpy source in R1. The
                // destination in R0 is the fixed address 33742744.
                ctx.R1 = Loads.Word(ctx.R0, 1745446921);
                ctx.R0 = 33742744;
                ctx.R1 = Loads.Word(ctx.R1, 4192205279);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329559;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329558)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
                // This is the first print call. R0 = 16, R1 = 0, R2 = the fixed address 135117388,
                // R3 = the word at offset 36, and R4 (0) is written to the reserved slot at [R13]
                // as the fifth argument.
                ctx.R2 = 135117388;
                ctx.R0 = Loads.Word(ctx.R5, 603988992);
                ctx.R3 = Loads.Word(ctx.R0 + 36, 2483065856);
                ctx.R4 = 0;
                Memory.Write32(ctx.R13, ctx.R4);
                ctx.R0 = 16;
                uint firstRow = 0;
                ctx.N = (int)firstRow < 0;
                ctx.Z = firstRow == 0;
                ctx.R1 = firstRow;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329577;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329576)) {
                    return;
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 0, 2, 4, 2);
                // Looks up the same table entry again from a fresh pointer load. This time R2 gets
                // the word at offset 4 of what the entry points to. N and Z are left for the MOVS
                // below to set.
                ctx.R3 = Loads.Word(ctx.R5, 8978569);
                ctx.R1 = Loads.Word(ctx.R3 + 8, 471342104);
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = ctx.R3;
                ctx.R0 = ctx.R0 + 16;
                uint secondBase = ctx.R0;
                uint secondOffset = ctx.R1;
                uint secondEntry = secondBase + secondOffset;
                ctx.C = secondEntry < secondBase;
                ctx.V = (int)((secondBase ^ secondEntry) & (secondOffset ^ secondEntry)) < 0;
                ctx.R0 = secondEntry;
                ctx.R0 = Loads.Word(ctx.R0, 1784375899);
                ctx.R2 = Loads.Word(ctx.R0 + 4, 2483065856);
                ctx.R3 = Loads.Word(ctx.R3 + 36, 537141252);
                // This is the second print call: R0 = 4, R1 = 16, R3 = the word at offset 36, and
                // R4 stored again in the stack slot.
                Memory.Write32(ctx.R13, ctx.R4);
                ctx.R0 = 4;
                uint secondRow = 16;
                ctx.N = (int)secondRow < 0;
                ctx.Z = secondRow == 0;
                ctx.R1 = secondRow;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329605;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329604)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                // The state 1 path ends by passing the word at offset 36 to sub_80073E0, then
                // falls into the shared exit.
                ctx.R0 = Loads.Word(ctx.R5, 4159436779);
                ctx.R0 = Loads.Word(ctx.R0 + 36, 4285202282);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329613;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329612)) {
                    return;
                }
            // This exit is shared by all states. It first drops the reserved argument slot so that
            // R13 points at the saved R4 and R5. It then pops both in one sequential read.
            L_801B51C:;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 4;
                uint popStack = ctx.R13;
                uint popAddress = popStack;
                ctx.R4 = Memory.Read32(popAddress, 1191200512);
                ctx.R5 = Memory.Read32(popAddress + 4, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 2);
                ctx.R13 = popStack + 8;
                uint returnStack = ctx.R13;
                uint returnSlot = returnStack;
                // Returns through R0, with the jump check over the 154-byte span from 134329474.
                ctx.R0 = Memory.Read32(returnSlot, 3751337880);
                ctx.R13 = returnStack + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEU) != returnAddress) {
                    if ((target & 0xFFFFFFFEU) - 134329474 < 154) {
                        throw Recomp.JumpError("sub_801B480", 134329618, target);
                    } else {
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }

            /// <summary>
            /// Polls for a result once per call and may tick a counter at offset 32 on the way. It
            /// asks sub_8012A64 for a result; for results 1 and 2 it plays a menu sound and moves
            /// the structure to a new state through sub_801B46C. Any other result leaves the state
            /// unchanged.
            /// </summary>
            public static void sub_801B51C(RecompContext ctx) {
                uint returnAddress = ctx.R14 & 0xFFFFFFFEU;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stackPointer = ctx.R13;
                uint pushBase = stackPointer - 8;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 2);
                ctx.R13 = stackPointer - 8;
                // R2 becomes the structure pointer, and R1 the word at its offset 12. R4 keeps the
                // global's address so the pointer can be reloaded after calls.
                ctx.R0 = 33796656;
                ctx.R2 = Loads.Word(ctx.R0, 470031364);
                ctx.R1 = Loads.Word(ctx.R2 + 12, 687876352);
                ctx.R4 = ctx.R0;
                uint pending = ctx.R1;
                ctx.Z = pending == 0;
                // A zero word at offset 12 skips the counter step entirely.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Tests bit 3 (value 8) of the counter at offset 32. For example, counter
                    // values 8 to 15 call sub_8013F84, while 0 to 7 and 16 to 23 do not.
                    ctx.R0 = Loads.Word(ctx.R2 + 32, 1074282504);
                    ctx.R1 = 8;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint flagBits = ctx.R0;
                    uint flagZero = 0;
                    uint flagDiff = flagBits - flagZero;
                    ctx.N = (int)flagDiff < 0;
                    ctx.Z = flagDiff == 0;
                    ctx.C = flagBits >= flagZero;
                    ctx.V = (int)((flagBits ^ flagZero) & (flagBits ^ flagDiff)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134329657;
                        Funcs.sub_8013F84(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329656)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
                    // Reloads the pointer and adds one to the counter at offset 32 on every pass
                    // where offset 12 was nonzero. The add is plain unsigned, so the counter wraps
                    // at 2^32.
                    ctx.R1 = Loads.Word(ctx.R4, 805384193);
                    ctx.R0 = Loads.Word(ctx.R1 + 32, 1644716552);
                    ctx.R0 = ctx.R0 + 1;
                    Memory.Write32(ctx.R1 + 32, ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                // Calls sub_8012A64 with R0 = pointer + 136 and R1 = the word at offset 36. Its R0
                // result picks the branch below.
                ctx.R1 = Loads.Word(ctx.R4, 814231688);
                ctx.R0 = ctx.R1;
                uint windowBase = ctx.R0;
                uint cursorOffset = 136;
                uint cursorAddress = windowBase + cursorOffset;
                ctx.N = (int)cursorAddress < 0;
                ctx.Z = cursorAddress == 0;
                ctx.C = cursorAddress < windowBase;
                ctx.V = (int)((windowBase ^ cursorAddress) & (cursorOffset ^ cursorAddress)) < 0;
                ctx.R0 = cursorAddress;
                ctx.R1 = Loads.Word(ctx.R1 + 36, 4203543180);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329677;
                Funcs.sub_8012A64(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329676)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint choice = ctx.R0;
                uint choiceOne = 1;
                uint choiceDiff = choice - choiceOne;
                ctx.Z = choiceDiff == 0;
                ctx.C = choice >= choiceOne;
                ctx.V = (int)((choice ^ choiceOne) & (choice ^ choiceDiff)) < 0;
                uint sound;
                // Result 1 falls past this block. Result 2 goes to L_801B5C4. Any other result
                // goes to L_801B58C and exits with nothing changed.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint selection = ctx.R0;
                    uint choiceTwo = 2;
                    uint selectionDiff = selection - choiceTwo;
                    ctx.N = (int)selectionDiff < 0;
                    ctx.Z = selectionDiff == 0;
                    ctx.C = selection >= choiceTwo;
                    ctx.V = (int)((selection ^ choiceTwo) & (selection ^ selectionDiff)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_801B5C4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    goto L_801B58C;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Result 1 plays menu sound 0 first.
                sound = 0;
                ctx.N = (int)sound < 0;
                ctx.Z = sound == 0;
                ctx.R0 = sound;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329699;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329698)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Then picks the state from the word at offset 12; zero selects state 3 further
                // down.
                ctx.R1 = Loads.Word(ctx.R4, 671098880);
                ctx.R0 = Loads.Word(ctx.R1 + 12, 3490041861);
                uint field = ctx.R0;
                uint fieldZero = 0;
                uint fieldDiff = field - fieldZero;
                ctx.Z = fieldDiff == 0;
                ctx.C = field >= fieldZero;
                ctx.V = (int)((field ^ fieldZero) & (field ^ fieldDiff)) < 0;
                uint nextState;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    // A nonzero word first sets offset 8 to 0; that word is the index
                    // sub_801B480's state 1 path shifts and adds to reach its table entry. It then
                    // enters state 1.
                    ctx.R0 = 0;
                    Memory.Write32(ctx.R1 + 8, ctx.R0);
                    nextState = 1;
                    ctx.N = (int)nextState < 0;
                    ctx.Z = nextState == 0;
                    ctx.R0 = nextState;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134329717;
                    Funcs.sub_801B46C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329716)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    goto L_801B58C;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // A zero word enters state 3, which sub_801B480 treats as needing no setup.
                nextState = 3;
                ctx.N = (int)nextState < 0;
                ctx.Z = nextState == 0;
                ctx.R0 = nextState;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329725;
                Funcs.sub_801B46C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329724)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

            // This is the join for result 1 and for unmatched results. It only charges the branch
            // and jumps to the exit.
            L_801B58C:;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_801B5C8;

            // Result 2 plays menu sound 1, then enters state 2, which sub_801B480 also leaves
            // without setup.
            L_801B5C4:;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                nextState = 1;
                ctx.N = (int)nextState < 0;
                ctx.Z = nextState == 0;
                ctx.R0 = nextState;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329733;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329732)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                nextState = 2;
                ctx.N = (int)nextState < 0;
                ctx.Z = nextState == 0;
                ctx.R0 = nextState;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329739;
                Funcs.sub_801B46C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329738)) {
                    return;
                }

            // Pops R4, then returns through R0, with the jump check over the 114-byte span from
            // 134329630.
            L_801B5C8:;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint popStack = ctx.R13;
                uint popAddress = popStack;
                ctx.R4 = Memory.Read32(popAddress, 1191200512);
                ctx.R13 = popStack + 4;
                uint returnStack = ctx.R13;
                uint returnSlot = returnStack;
                ctx.R0 = Memory.Read32(returnSlot, 3037771024);
                ctx.R13 = returnStack + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & 0xFFFFFFFEU) != returnAddress) {
                    if ((target & 0xFFFFFFFEU) - 134329630 < 114) {
                        throw Recomp.JumpError("sub_801B51C", 134329742, target);
                    } else {
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }
    }
}
