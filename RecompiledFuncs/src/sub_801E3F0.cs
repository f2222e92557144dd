/*
 * Three routines share one pointer, stored in the word at the fixed address 33796708, to a
 * 156-byte heap block that holds menu state. sub_801E3F0 allocates that block on first use and
 * records the caller's index in it. It then fills the matching 24-byte entry from a fixed source,
 * restores and shows windows, builds a menu and draws it. sub_801E474 is a per-call input step
 * that returns a status code from 0 to 4. GetChosenHintIndex combines three halfwords of the block
 * into one number. Every routine charges its cycles to Scheduler, stops when a callee starts
 * unwinding, and returns by comparing the popped or link-register target with the caller's return
 * address.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Setup routine. It takes an index in R0 and always returns 1 in R0. It keeps the index in
        /// R5 and the shared-pointer address in R4 because callees may overwrite R0 to R3 but must
        /// preserve R4 to R6.
        /// </summary>
        public static void sub_801E3F0(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared; the epilogue compares the
            // popped target against it to tell a plain return from an indirect jump.
            uint __lr = ctx.R14 & ~(uint)1;
            // Entry fetch cycles are charged first, so any due scheduler event runs before the
            // body touches memory.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // 0x801E3F0: push r4-r6, lr
            uint __sp = ctx.R13;
            // The four pushed registers fill 16 bytes below the old stack pointer, lowest register
            // at the lowest address, matching the pop order at the end.
            uint __base = __sp - 16;
            Memory.Write32(__base, ctx.R4);
            Memory.Write32(__base + 4, ctx.R5);
            Memory.Write32(__base + 8, ctx.R6);
            Memory.Write32(__base + 12, ctx.R14);
            // A multi-word store is one sequential burst, so the saving for sequential accesses is
            // taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__base, 4);
            ctx.R13 = __sp - 16;
            // 0x801E3F2: mov r5, r0
            ctx.R5 = ctx.R0;
            ctx.R4 = 33796708u;
            // Reads the shared pointer; zero means the block has not been allocated yet.
            ctx.R0 = Loads.Word(ctx.R4, 3506753796u);
            {
                uint __left = ctx.R0;
                uint __right = 0;
                uint __result = (uint)(__left - __right);
                ctx.Z = __result == 0;
                ctx.C = __left >= __right;
                ctx.V = ((__left ^ __right) & (__left ^ __result)) >> 31 != 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Allocation arguments: 156 is the byte size of the block and 8 is passed as the
                // second argument.
                ctx.R0 = 156u;
                ctx.R1 = 8u;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return address with the Thumb bit set, while TryResumeAt below gets
                // the same address with that bit clear.
                ctx.R14 = 134341637u;
                Funcs.MemoryAlloc(ctx);
                // If a callee is unwinding and this return point cannot resume it, the routine
                // leaves at once without restoring registers or the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341636u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                // Stores the new block pointer so later calls, and the other two routines, find it
                // instead of allocating again.
                Memory.Write32(ctx.R4, ctx.R0);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 6881385u);
            // Offset 52 holds the index and offset 56 holds a pointer to that index's 24-byte
            // entry, which starts at offset 60.
            Memory.Write32(ctx.R0 + 52, ctx.R5);
            ctx.R1 = ctx.R5 << 1;
            ctx.R1 = ctx.R1 + ctx.R5;
            // R1 = index * 24 + 60; for index 2, (2<<1)+2 = 6, 6<<3 = 48, and 48+60 = 108 bytes
            // past the base. The 96 bytes after offset 60 have room for four such entries.
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 60;
            ctx.R1 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R0 + 56, ctx.R1);
            {
                // Flag-setting add that passes base+60, the first entry, as RestoreSavedWindows'
                // argument.
                uint __left = ctx.R0;
                uint __right = 60;
                uint __result = (uint)(__left + __right);
                ctx.N = (int)(__result) < 0;
                ctx.Z = __result == 0;
                ctx.C = __result < __left;
                ctx.V = ((__left ^ __result) & (__right ^ __result)) >> 31 != 0;
                ctx.R0 = __result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341661u;
            Funcs.RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341660u)) {
                return;
            }

            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 1, 2, 7, 2);
            // The pointer and the stored index are read again because the call may have changed R0
            // to R3; this rebuilds the same base + index*24 + 60 address.
            ctx.R1 = Loads.Word(ctx.R4, 5242960u);
            ctx.R2 = Loads.Word(ctx.R1 + 52, 411048064u);
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            {
                uint __left = ctx.R1;
                uint __right = 60;
                uint __result = (uint)(__left + __right);
                ctx.C = __result < __left;
                ctx.V = ((__left ^ __result) & (__right ^ __result)) >> 31 != 0;
                ctx.R1 = __result;
            }
            // Copies 24 bytes in two three-word bursts from a fixed source address into the entry.
            // R6 is the third scratch register here, which is why the prologue saves it.
            ctx.R0 = 135119036u;
            {
                uint __src = ctx.R0;
                ctx.R2 = Memory.Read32(__src, 3360475212u);
                ctx.R3 = Memory.Read32(__src + 4, 3360475212u);
                ctx.R6 = Memory.Read32(__src + 8, 3360475212u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__src, 3);
                ctx.R0 = __src + 12;
            }
            {
                uint __dst = ctx.R1;
                Memory.Write32(__dst, ctx.R2);
                Memory.Write32(__dst + 4, ctx.R3);
                Memory.Write32(__dst + 8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__dst, 3);
                ctx.R1 = __dst + 12;
            }
            {
                uint __src = ctx.R0;
                ctx.R2 = Memory.Read32(__src, 1746954272u);
                ctx.R3 = Memory.Read32(__src + 4, 1746954272u);
                ctx.R6 = Memory.Read32(__src + 8, 1746954272u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__src, 3);
                ctx.R0 = __src + 12;
            }
            {
                uint __dst = ctx.R1;
                Memory.Write32(__dst, ctx.R2);
                Memory.Write32(__dst + 4, ctx.R3);
                Memory.Write32(__dst + 8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__dst, 3);
                ctx.R1 = __dst + 12;
            }
            // Passes the entry pointer kept at offset 56, with 10 in R1, to sub_8012D08.
            ctx.R0 = Loads.Word(ctx.R4, 554311946u);
            ctx.R0 = Loads.Word(ctx.R0 + 56, 4160026612u);
            ctx.R1 = 10u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341695u;
            Funcs.sub_8012D08(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341694u)) {
                return;
            }

            // No arguments are loaded here, so ResetUnusedInputStruct sees whatever registers
            // sub_8012D08 left.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341699u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341698u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // ShowWindows gets the first entry (base+60) with 1 and 1 in R1 and R2.
            ctx.R0 = Loads.Word(ctx.R4, 553722113u);
            {
                uint __left = ctx.R0;
                uint __right = 60;
                uint __result = (uint)(__left + __right);
                ctx.C = __result < __left;
                ctx.V = ((__left ^ __result) & (__right ^ __result)) >> 31 != 0;
                ctx.R0 = __result;
            }
            ctx.R1 = 1u;
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341711u;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341710u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // CreateMenuOnWindow receives the block base, 5, 10 and the index in R3; the
            // flag-setting add of zero is a register move that also sets N and Z from the index.
            ctx.R0 = Loads.Word(ctx.R4, 571089418u);
            ctx.R1 = 5u;
            ctx.R2 = 10u;
            {
                uint __left = ctx.R5;
                uint __right = 0;
                uint __result = (uint)(__left + __right);
                ctx.N = (int)(__result) < 0;
                ctx.Z = __result == 0;
                ctx.C = __result < __left;
                ctx.V = ((__left ^ __result) & (__right ^ __result)) >> 31 != 0;
                ctx.R3 = __result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341723u;
            Funcs.CreateMenuOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341722u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341727u;
            // The menu is then refreshed by sub_801E594 and drawn by DrawHintSelectionMenu, the
            // same pair sub_801E474 runs after the cursor moves.
            Funcs.sub_801E594(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341726u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341731u;
            Funcs.DrawHintSelectionMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341730u)) {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The return value is 1 on every path that finishes normally.
            ctx.R0 = 1u;
            ctx.N = false;
            ctx.Z = false;
            {
                // Pops R4 to R6 back in the order they were pushed, then pops the saved return
                // address separately into R1.
                uint __pop = ctx.R13;
                ctx.R4 = Memory.Read32(__pop, 1191724808u);
                ctx.R5 = Memory.Read32(__pop + 4, 1191724808u);
                ctx.R6 = Memory.Read32(__pop + 8, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__pop, 3);
                ctx.R13 = __pop + 12;
            }
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint __target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
            // When the target equals the caller's address the method just returns. A target that
            // falls inside this routine's own code raises a jump error, and any other target is
            // handed to IndirectJump.
            if ((__target & 0xFFFFFFFE) != __lr) {
                if ((__target & 0xFFFFFFFE) - 134341618u < 130u) {
                    throw Recomp.JumpError("sub_801E3F0", 134341736u, __target);
                }
                Recomp.IndirectJump(ctx, __target); return;
            }
        }

        /// <summary>
        /// Input step. If the low byte of R0 is zero it calls sub_8013660 on the block and returns
        /// 0. Otherwise it maps GetKeyPress results 2, 4 and 1 to return codes 2, 4 and 3, each
        /// with a sound. Any other key result updates the cursor, returning 0 if it did not move
        /// and 1 after a redraw.
        /// </summary>
        public static void sub_801E474(RecompContext ctx) {
            uint __lr = ctx.R14 & ~(uint)1;

            // Shared epilogue: it pops the saved return address into R1 and returns or jumps the
            // same way as sub_801E3F0's ending. Every caller of this helper returns right after
            // it.
            void Return() {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                ctx.R1 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 += 4;
                uint __target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                if ((__target & 0xFFFFFFFE) != __lr) {
                    // Targets from two bytes past this routine's start up to its final pop are
                    // treated as an invalid jump back into the routine itself.
                    if ((__target & 0xFFFFFFFE) - 134341750u < 124u) {
                        throw Recomp.JumpError("sub_801E474", 134341872u, __target);
                    }
                    Recomp.IndirectJump(ctx, __target);
                }
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // 0x801E474: push lr
            uint __sp = ctx.R13;
            Memory.Write32(__sp - 4, ctx.R14);
            ctx.R13 = __sp - 4;
            // Shifting left by 24 keeps only the low byte, so the comparison with zero tests the
            // argument as an 8-bit value.
            ctx.R0 = ctx.R0 << 24;
            {
                uint __left = ctx.R0;
                uint __right = 0;
                uint __result = (uint)(__left - __right);
                ctx.N = (int)(__result) < 0;
                ctx.Z = __result == 0;
                ctx.C = __left >= __right;
                ctx.V = ((__left ^ __right) & (__left ^ __result)) >> 31 != 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R0 = 33796708u;
                // Loads the block base from the shared pointer as sub_8013660's argument; this
                // path never reads keys.
                ctx.R0 = Loads.Word(ctx.R0, 4176410862u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134341765u;
                Funcs.sub_8013660(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341764u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Return();
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            ctx.R0 = 33796708u;
            // GetKeyPress also gets the block base in R0, and its result decides the branches
            // below.
            ctx.R0 = Loads.Word(ctx.R0, 4211538694u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341781u;
            Funcs.GetKeyPress(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341780u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint __left = ctx.R0;
                uint __right = 2;
                uint __result = (uint)(__left - __right);
                ctx.Z = __result == 0;
                ctx.C = __left >= __right;
                ctx.V = ((__left ^ __right) & (__left ^ __result)) >> 31 != 0;
            }
            // A key result of 2 plays sound 1 and returns 2.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134341813u;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341812u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 2u;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Return();
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint __left = ctx.R0;
                uint __right = 2;
                uint __result = (uint)(__left - __right);
                ctx.N = (int)(__result) < 0;
                ctx.Z = __result == 0;
                ctx.V = ((__left ^ __right) & (__left ^ __result)) >> 31 != 0;
            }
            // Not equal and N equal to V means a signed result greater than 2; only 4 is handled
            // there, and other larger values fall through to the cursor update.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint __left = ctx.R0;
                    uint __right = 4;
                    uint __result = (uint)(__left - __right);
                    ctx.Z = __result == 0;
                    ctx.C = __left >= __right;
                    ctx.V = ((__left ^ __right) & (__left ^ __result)) >> 31 != 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // A result of 4 plays sound 4 and returns 4.
                    ctx.R0 = 4u;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134341833u;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341832u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 4u;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Return();
                    return;
                }
            } else {
                // This branch covers signed results below 2, including negative ones; only 1 is
                // handled.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint __left = ctx.R0;
                    uint __right = 1;
                    uint __result = (uint)(__left - __right);
                    ctx.Z = __result == 0;
                    ctx.C = __left >= __right;
                    ctx.V = ((__left ^ __right) & (__left ^ __result)) >> 31 != 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // A result of 1 plays sound 0 but returns 3, so the sound number and return
                    // code differ on this path.
                    ctx.R0 = 0u;
                    ctx.N = false;
                    ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134341823u;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341822u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 3u;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Return();
                    return;
                }
            }
            // Key results with no case (0, 3, 5 or more, and negatives) reach this cursor step.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 33796708u;
            // MenuCursorUpdate gets the block base and 1 in R1.
            ctx.R0 = Loads.Word(ctx.R0, 4160092149u);
            ctx.R1 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341847u;
            Funcs.MenuCursorUpdate(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341846u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the cursor result counts; zero ends the step with return code 0
            // and nothing redrawn.
            ctx.R0 = ctx.R0 << 24;
            {
                uint __left = ctx.R0;
                uint __right = 0;
                uint __result = (uint)(__left - __right);
                ctx.N = (int)(__result) < 0;
                ctx.Z = __result == 0;
                ctx.C = __left >= __right;
                ctx.V = ((__left ^ __right) & (__left ^ __result)) >> 31 != 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Return();
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341865u;
            // After a cursor change the menu is refreshed and redrawn, and the routine returns 1.
            Funcs.sub_801E594(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341864u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134341869u;
            Funcs.DrawHintSelectionMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134341868u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Return();
        }

        /// <summary>
        /// Leaf routine with no stack frame. It reads the shared pointer without a null check, so
        /// the block must already exist (set up by sub_801E3F0). It returns in R0 the value h30 *
        /// h28 + h24, where hN is the signed halfword at offset N of the block.
        /// </summary>
        public static void GetChosenHintIndex(RecompContext ctx) {
            uint __lr = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 1, 4, 2, 4); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R0 = 33796708u;
            ctx.R1 = Loads.Word(ctx.R0, 1577737738u);
            ctx.R0 = 30u;
            // Signed halfword loads sign-extend, so negative stored values stay negative in the
            // 32-bit arithmetic.
            ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 1590189768u);
            ctx.R3 = 28u;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 572006936u);
            // Multiply timing depends on the value of the multiplier operand, so it is charged
            // before the product is formed.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            ctx.R0 = ctx.R2 * ctx.R0;
            ctx.R2 = 24u;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 1198540656u);
            {
                uint __left = ctx.R0;
                uint __right = ctx.R1;
                // Worked example: h30 = 2, h28 = 3, h24 = 1 gives 2*3 + 1 = 7. Wraparound past 32
                // bits is not checked; it only shows up in the C and V flags.
                uint __result = (uint)(__left + __right);
                ctx.N = (int)(__result) < 0;
                ctx.Z = __result == 0;
                ctx.C = __result < __left;
                ctx.V = ((__left ^ __result) & (__right ^ __result)) >> 31 != 0;
                ctx.R0 = __result;
            }
            // With no push, the return target is R14 itself; if it is the caller's address the
            // method just returns, otherwise the same jump-error or indirect-jump rule applies.
            uint __target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
            if ((__target & 0xFFFFFFFE) != __lr) {
                if ((__target & 0xFFFFFFFE) - 134341878u < 26u) {
                    throw Recomp.JumpError("GetChosenHintIndex", 134341896u, __target);
                }
                Recomp.IndirectJump(ctx, __target); return;
            }
        }
    }
}
