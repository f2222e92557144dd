/*
 * Four routines work on one structure whose pointer is kept at guest address 0x203B2FC. Each one
 * steps through Thumb instructions on the RecompContext registers and flags, and adds bus cycles
 * to Scheduler.Cycles. TYM_Update reads the state word at offset 0 of the structure and branches
 * on it. TYM_SetState writes a new state into that word, then runs TYM_InitStateWindows and
 * TYM_InitStateDialogue in that order. TYM_Destroy closes the handle at offset 56 if one is set,
 * frees the structure and clears the global pointer.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void TYM_Update(RecompContext ctx) {
            // Keeps the caller's return address with its Thumb bit cleared. The epilogue compares
            // the popped target with it to choose between an ordinary C# return and an indirect
            // jump.
            var ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            // Lets pending scheduler events run before the body whenever the entry cost has
            // reached the next event time.
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // push {r14}
            {
                // The link register is pushed so that the calls below can overwrite R14 and the
                // epilogue can still pop the return target.
                var addr = ctx.R13;
                Memory.Write32((uint)(addr - 4), (uint)ctx.R14);
                ctx.R13 = addr - 4;
            }
            ctx.R0 = 0x203B2FCu;
            ctx.R0 = Loads.Word(ctx.R0, 688269574u);
            // Two loads: first the structure pointer from the global slot, then the state word at
            // offset 0 of that structure.
            ctx.R1 = Loads.Word(ctx.R0, 3490172935u);
            // cmp r1, #6
            {
                // For subtraction, C means no borrow (unsigned lhs >= rhs). V is set when the
                // operands differ in sign and the result's sign differs from lhs.
                uint lhs = ctx.R1, rhs = 6u, res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // State 6 goes to the sub_802DE44 call, and the function returns 0.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_CallSub; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r1, #7
            {
                uint lhs = ctx.R1, rhs = 7u, res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // Any state other than 6 or 7 advances the state through TYM_ProceedToNextState, and
            // the function returns 0.
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_ProceedToNextState; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // State 7 only: this loads the pointer held at offset 52 of the structure. The low
            // byte of R1, which is 7 here, is stored at that address, and the function returns 3.
            ctx.R0 = Loads.Word(ctx.R0 + 52, 537075715u);
            Memory.Write8((uint)ctx.R0, (byte)ctx.R1);
            // movs r0, #3
            {
                uint res = 3u;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.R0 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_Return;
        L_CallSub:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with the Thumb bit set. If the callee unwinds, execution
            // can continue only when TryResumeAt accepts the same address with that bit cleared;
            // otherwise this method returns at once so the unwind propagates.
            ctx.R14 = 0x802DBF5u;
            Funcs.sub_802DE44(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802DBF4u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_ReturnZero;
        L_ProceedToNextState:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802DBFBu;
            Funcs.TYM_ProceedToNextState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802DBFAu)) return;
        // Both call paths join here so that R0 holds 0 as the result.
        L_ReturnZero:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // movs r0, #0
            {
                uint res = 0u;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.R0 = res;
            }
        L_Return:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r1}
            {
                var addr = ctx.R13;
                // The return target is popped into R1 rather than R0, so the result in R0 (0 or 3)
                // reaches the caller.
                ctx.R1 = Memory.Read32((uint)(addr), 3037771024u);
                ctx.R13 = addr + 4;
                var target = (uint)ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A matching target is a normal return and needs no further action.
                if ((target & ~1u) != ret) {
                    // Unsigned subtraction tests both bounds in one comparison. A target below
                    // 0x802DBD6 wraps to a large value, so only targets from 0x802DBD6 to
                    // 0x802DBFF throw. Any other target goes to IndirectJump.
                    if ((target & ~1u) - 0x802DBD6u < 42u) throw LibRecomp.Recomp.JumpError("TYM_Update", 0x802DBFEu, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Tears down the state structure. If the global pointer is zero, it returns without any
        /// calls. Otherwise it calls CloseFile on the nonzero word at offset 56, frees the
        /// structure through MemoryFree and writes 0 back to 0x203B2FC.
        /// </summary>
        public static void TYM_Destroy(RecompContext ctx) {
            var ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // push {r4, r14}
            {
                // R4 is pushed because it holds the global slot address across CloseFile and
                // MemoryFree. The caller's R4 must therefore be restored on exit.
                var addr = ctx.R13 - 8u;
                Memory.Write32((uint)(addr), (uint)ctx.R4);
                Memory.Write32((uint)(addr + 4), (uint)ctx.R14);
                // The two stores form one burst, so the timing credit for consecutive accesses is
                // subtracted here.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = ctx.R13 - 8;
            }
            ctx.R4 = 0x203B2FCu;
            ctx.R0 = Loads.Word(ctx.R4, 3490304009u);
            // cmp r0, #0
            {
                uint lhs = ctx.R0, rhs = 0u, res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // A null structure pointer skips both the close and the free, and leaves the global
            // slot as it was.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_Return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R0 + 56, 3489779713u);
            // cmp r0, #0
            {
                uint lhs = ctx.R0, rhs = 0u, res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // When the word at offset 56 is zero, CloseFile is not called, but the structure is
            // still freed.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_FreeBuffer; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802DC15u;
            Funcs.CloseFile(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802DC14u)) return;
        L_FreeBuffer:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // The structure pointer is reloaded from the global slot because R0 was replaced by
            // the offset-56 value or by CloseFile.
            ctx.R0 = Loads.Word(ctx.R4, 4226415593u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802DC1Bu;
            Funcs.MemoryFree(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802DC1Au)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // movs r0, #0
            {
                uint res = 0u;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.R0 = res;
            }
            // Clearing the global slot makes a later TYM_Destroy or TYM_Update read a null pointer
            // rather than the freed block.
            Memory.Write32((uint)ctx.R4, (uint)ctx.R0);
        L_Return:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4}
            {
                var addr = ctx.R13;
                ctx.R4 = Memory.Read32((uint)(addr), 1191200512u);
                ctx.R13 = addr + 4;
            }
            // pop {r0}
            {
                var addr = ctx.R13;
                // Pop into R0 replaces any value left in R0. The caller therefore gets the return
                // address in R0, not a result.
                ctx.R0 = Memory.Read32((uint)(addr), 3002905340u);
                ctx.R13 = addr + 4;
                var target = (uint)ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ret) {
                    if ((target & ~1u) - 0x802DC02u < 38u) throw LibRecomp.Recomp.JumpError("TYM_Destroy", 0x802DC22u, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Takes the new state in R0 and stores it as the word at offset 0 of the structure. It
        /// then rebuilds windows before dialogue. The structure pointer must already be set,
        /// because no null check is made before the store.
        /// </summary>
        public static void TYM_SetState(RecompContext ctx) {
            var ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // push {r14}
            {
                var addr = ctx.R13;
                Memory.Write32((uint)(addr - 4), (uint)ctx.R14);
                ctx.R13 = addr - 4;
            }
            ctx.R1 = 0x203B2FCu;
            ctx.R1 = Loads.Word(ctx.R1, 4026593280u);
            Memory.Write32((uint)ctx.R1, (uint)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802DC35u;
            Funcs.TYM_InitStateWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802DC34u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802DC39u;
            Funcs.TYM_InitStateDialogue(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802DC38u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r0}
            {
                var addr = ctx.R13;
                ctx.R0 = Memory.Read32((uint)(addr), 3002905340u);
                ctx.R13 = addr + 4;
                var target = (uint)ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ret) {
                    // Targets from 0x802DC2A to 0x802DC3F fall inside this routine and throw. Any
                    // other mismatched target is jumped to indirectly.
                    if ((target & ~1u) - 0x802DC2Au < 22u) throw LibRecomp.Recomp.JumpError("TYM_SetState", 0x802DC3Au, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Restores the windows saved at offset 72 of the structure. For state 0 or 7 it first
        /// fills that area from the table at 0x80E016C. It then resets the input structure and
        /// shows the windows with R1 = 1 and R2 = 1.
        /// </summary>
        public static void TYM_InitStateWindows(RecompContext ctx) {
            var ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // push {r4, r5, r6, r7, r14}
            {
                // All four callee-saved registers R4–R7 are pushed because the copy loop uses
                // R5–R7 as transfer registers and R4 as the table base.
                var addr = ctx.R13 - 20u;
                Memory.Write32((uint)(addr), (uint)ctx.R4);
                Memory.Write32((uint)(addr + 4), (uint)ctx.R5);
                Memory.Write32((uint)(addr + 8), (uint)ctx.R6);
                Memory.Write32((uint)(addr + 12), (uint)ctx.R7);
                Memory.Write32((uint)(addr + 16), (uint)ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                ctx.R13 = ctx.R13 - 20;
            }
            ctx.R4 = 0x203B2FCu;
            ctx.R0 = Loads.Word(ctx.R4, 4158191576u);
            // adds r0, #72
            {
                uint lhs = ctx.R0, rhs = 72u, res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802DC4Du;
            Funcs.RestoreSavedWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802DC4Cu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 671098880u);
            ctx.R0 = Loads.Word(ctx.R0, 3489779713u);
            // Only Z is set here, which is all the following branch tests.
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_CopyWindows; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r0, #7
            {
                uint lhs = ctx.R0, rhs = 7u, res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // States other than 0 and 7 skip the table copy and go straight to the input reset.
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_AfterCopy; }
        L_CopyWindows:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // The global slot address moves to R12 so that R4 can hold the table base. The
            // structure pointer is then reloaded from R12 on every pass.
            ctx.R12 = ctx.R4;
            ctx.R4 = 0x80E016Cu;
            ctx.R3 = 0u;
            // With R2 starting at 3, the loop repeats while the decremented value is still signed
            // non-negative. The values run 2, 1, 0, then -1 to exit, giving four passes with R3 =
            // 0, 24, 48 and 72. This fills 96 bytes starting at offset 72.
            ctx.R2 = 3u;
        L_CopyLoop:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
            // The loop head checks for scheduler events so that time still advances during the
            // copy.
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            ctx.R0 = ctx.R12;
            ctx.R1 = Loads.Word(ctx.R0, 826814792u);
            ctx.R1 = ctx.R1 + ctx.R3;
            ctx.R1 = ctx.R1 + 72u;
            // The source is reset to R4 on every pass while the destination offset grows by 24.
            // Each pass therefore copies the same 24 bytes from the table.
            ctx.R0 = ctx.R4;
            // ldmia r0!, {r5, r6, r7}
            {
                var addr = ctx.R0;
                ctx.R5 = Memory.Read32((uint)(addr), 3370174688u);
                ctx.R6 = Memory.Read32((uint)(addr + 4), 3370174688u);
                ctx.R7 = Memory.Read32((uint)(addr + 8), 3370174688u);
                // Three consecutive words count as one burst, so the sequential-access saving is
                // taken off the charged cycles.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R0 = addr + 12;
            }
            // stmia r1!, {r5, r6, r7}
            {
                var addr = ctx.R1;
                Memory.Write32((uint)(addr), (uint)ctx.R5);
                Memory.Write32((uint)(addr + 4), (uint)ctx.R6);
                Memory.Write32((uint)(addr + 8), (uint)ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R1 = addr + 12;
            }
            // ldmia r0!, {r5, r6, r7}
            {
                var addr = ctx.R0;
                ctx.R5 = Memory.Read32((uint)(addr), 857223960u);
                ctx.R6 = Memory.Read32((uint)(addr + 4), 857223960u);
                ctx.R7 = Memory.Read32((uint)(addr + 8), 857223960u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R0 = addr + 12;
            }
            // stmia r1!, {r5, r6, r7}
            {
                var addr = ctx.R1;
                Memory.Write32((uint)(addr), (uint)ctx.R5);
                Memory.Write32((uint)(addr + 4), (uint)ctx.R6);
                Memory.Write32((uint)(addr + 8), (uint)ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R1 = addr + 12;
            }
            ctx.R3 = ctx.R3 + 24u;
            ctx.R2 = ctx.R2 - 1u;
            {
                uint lhs = ctx.R2, rhs = 0u, res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // N == V means the signed result is >= 0, which is the Thumb "bge" condition, so the
            // branch continues the loop.
            if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_CopyLoop; }
        L_AfterCopy:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802DC7Fu;
            Funcs.ResetUnusedInputStruct(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802DC7Eu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R0 = 0x203B2FCu;
            // The structure pointer is reloaded from the global slot because R4 was either
            // restored by the calls or replaced in the copy loop.
            ctx.R0 = Loads.Word(ctx.R0, 553722113u);
            // adds r0, #72
            {
                // Only C and V are updated here. N and Z are set by the following movs, before
                // anything reads them.
                uint lhs = ctx.R0, rhs = 72u, res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
            }
            ctx.R1 = 1u;
            // movs r2, #1
            {
                uint res = 1u;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.R2 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802DC8Du;
            Funcs.ShowWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802DC8Cu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, r5, r6, r7}
            {
                var addr = ctx.R13;
                // The callee-saved registers come back in push order before the return target is
                // popped separately.
                ctx.R4 = Memory.Read32((uint)(addr), 1191200512u);
                ctx.R5 = Memory.Read32((uint)(addr + 4), 1191200512u);
                ctx.R6 = Memory.Read32((uint)(addr + 8), 1191200512u);
                ctx.R7 = Memory.Read32((uint)(addr + 12), 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = addr + 16;
            }
            // pop {r0}
            {
                var addr = ctx.R13;
                ctx.R0 = Memory.Read32((uint)(addr), 0u);
                ctx.R13 = addr + 4;
                var target = (uint)ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ret) {
                    // Targets from 0x802DC42 to 0x802DC9B, which lie inside this routine, raise a
                    // jump error. Any other mismatched target continues through IndirectJump.
                    if ((target & ~1u) - 0x802DC42u < 90u) throw LibRecomp.Recomp.JumpError("TYM_InitStateWindows", 0x802DC90u, target);
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
