/*
 * Three Thumb-style routines run on a shared RecompContext, with its registers and N/Z/C/V flags,
 * the emulated Memory and the global Scheduler cycle counter. Each one follows the same pattern.
 * It pushes R4 (and R5 where used) and R14 onto the emulated stack. It passes an odd code address
 * in R0 to sub_80855E4. It then runs a counted loop whose passes call DungeonRunFrameActions with
 * R0 = 70, and two of the routines also pass camera-derived coordinates to sub_803F878 on each
 * pass. Finally it calls sub_80855E4 again, restores the saved registers, and leaves through the
 * saved return value. Every call is followed by an unwinding check, and cycle costs are added
 * around each step so Scheduler events fire at the right points.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using AGBModern;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Stack frame is 12 bytes. The loop runs 56 passes, and each pass calls sub_803F878 with
        /// R0 = camera X and R1 = camera Y + 256, then hands 0x8086411 to sub_80855E4 and runs
        /// frame actions.
        /// </summary>
        public static void sub_8086448(RecompContext ctx) {
            // Reset the thumb bit.
            uint lr = ctx.R14 & 4294967294;
            // Charge entry cycles first, then let pending scheduler events run before any state is
            // touched.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            
            uint _sp = ctx.R13;
            // Push of R4, R5 and R14: the lowest address is SP-12, so R4 lands at SP-12, R5 at
            // SP-8 and R14 at SP-4.
            uint _r4_13_38 = _sp - 12u;
            uint _r4_13_40 = 0u;
            uint _r4_13_41 = _r4_13_40 + _r4_13_38;
            Memory.Write32(_r4_13_41, ctx.R4);
            uint _r4_13_41_4 = 4u + _r4_13_41;
            Memory.Write32(_r4_13_41_4, ctx.R5);
            uint _r4_13_41_8 = 8u + _r4_13_41;
            Memory.Write32(_r4_13_41_8, ctx.R14);
            
            // The three stores are one multi-word transfer, so the amount from SequentialSaving is
            // taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_r4_13_41, 3);
            // SP moves only after all three words are written, matching a full-descending push.
            ctx.R13 = _sp - 12u;
            // ldr r0, =0x80862dd
            ctx.R0 = 134767325u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__sub_80855E4
            ctx.R14 = 134767697u;
            Funcs.sub_80855E4(ctx);
            // If an unwind is in progress and TryResumeAt reports it cannot resume at this return
            // point, the method returns at once and the rest of its body does not run.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767696u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            
            // mov r5, 0x37
            uint _r4_13_0_4 = 55u;
            // These flags from the move are overwritten before the loop's exit test, which reads
            // only flags set by the decrement.
            ctx.N = (int)_r4_13_0_4 < 0;
            ctx.Z = _r4_13_0_4 == 0u;
            ctx.R5 = _r4_13_0_4;
            // Loop counter R5 starts at 55. The body runs for R5 = 55 down to 0, which makes 56
            // passes, and exits once the decrement yields -1.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Checking events on every pass lets scheduled work run during the long loop
                // instead of only at entry.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl__GetCameraXPos
                ctx.R14 = 134767703u;
                Funcs.GetCameraXPos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767702u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                // Low-both arithmetic: r4 = r0 + 0.
                uint _r4_13_0_5 = ctx.R0;
                uint _r4_13_0_6 = 0u;
                // Adding zero just copies camera X into R4. It sets C and V to false, and N and Z
                // from the value.
                uint _r4_13_0_7 = _r4_13_0_5 + _r4_13_0_6;
                ctx.N = (int)_r4_13_0_7 < 0;
                ctx.Z = _r4_13_0_7 == 0u;
                ctx.C = _r4_13_0_7 < _r4_13_0_5;
                ctx.V = (int)((_r4_13_0_5 ^ _r4_13_0_7) & (_r4_13_0_6 ^ _r4_13_0_7)) < 0;
                ctx.R4 = _r4_13_0_7;
                // add r4, r0, 0x0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl__GetCameraYPos
                ctx.R14 = 134767709u;
                Funcs.GetCameraYPos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767708u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                
                // R1 = camera Y + (128 << 1). For example, Y = 40 gives R1 = 296.
                ctx.R1 = ctx.R0;
                // mov r1, r0
                ctx.R0 = 128u;
                // mov r0, 0x80
                ctx.R0 = ctx.R0 << 1;
                // lsl r0, r0, 1
                ctx.R1 = ctx.R1 + ctx.R0;
                // add r1, r1, r0
                // Low-both arithmetic: r0 = r4 + 0.
                uint _r4_13_0_25 = ctx.R4;
                uint _r4_13_0_26 = 0u;
                uint _r4_13_0_27 = _r4_13_0_25 + _r4_13_0_26;
                ctx.N = (int)_r4_13_0_27 < 0;
                ctx.Z = _r4_13_0_27 == 0u;
                ctx.C = _r4_13_0_27 < _r4_13_0_25;
                ctx.V = (int)((_r4_13_0_25 ^ _r4_13_0_27) & (_r4_13_0_26 ^ _r4_13_0_27)) < 0;
                // R0 takes the saved camera X again, because the GetCameraYPos call overwrote R0.
                ctx.R0 = _r4_13_0_27;
                // add r0, r4, 0x0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl__sub_803F878
                ctx.R14 = 134767723u;
                // sub_803F878 receives R0 = camera X and R1 = camera Y + 256.
                Funcs.sub_803F878(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767722u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                
                // ldr r0, =0x8086411
                ctx.R0 = 134767633u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl__sub_80855E4
                ctx.R14 = 134767729u;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767728u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                // mov r0, 0x46
                uint _r4_13_0_29 = 70u;
                ctx.N = (int)_r4_13_0_29 < 0;
                ctx.Z = _r4_13_0_29 == 0u;
                // R0 = 70 is the only argument set up for DungeonRunFrameActions.
                ctx.R0 = _r4_13_0_29;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl__DungeonRunFrameActions
                ctx.R14 = 134767735u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767734u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                // Low-both arithmetic: r5 = r5 + -1
                ctx.R5 = ctx.R5 - 1u;
                uint _r4_13_0_30 = ctx.R5;
                uint _r4_13_0_31 = 0u;
                uint _r4_13_0_32 = _r4_13_0_30 - _r4_13_0_31;
                ctx.N = (int)_r4_13_0_32 < 0;
                ctx.Z = _r4_13_0_32 == 0u;
                ctx.C = _r4_13_0_30 >= _r4_13_0_31;
                // With zero subtracted, V is always false, so N != V below reduces to "the new R5
                // is negative as a signed value."
                ctx.V = (int)((_r4_13_0_30 ^ _r4_13_0_31) & (_r4_13_0_30 ^ _r4_13_0_32)) < 0;
                // Exit test. When R5 = 0 the decrement gives 0xFFFFFFFF, N = 1 and V = 0, so the
                // loop breaks. At R5 = 1 it gives 0, N = V = 0, and the loop runs once more.
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Post-loop cycle charge, paid once the branch falls through.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            
            // ldr r0, =0x80863f9
            ctx.R0 = 134767609u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__sub_80855E4
            ctx.R14 = 134767747u;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767746u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            
            // Pop of R4 and R5 from the current SP, which is where the prologue stored them.
            uint _r4_13_15_12 = ctx.R13;
            uint _r4_13_15_13 = _r4_13_15_12;
            ctx.R4 = Memory.Read32(_r4_13_15_13, 1191200512u);
            uint _r4_13_15_14 = 4u + _r4_13_15_13;
            ctx.R5 = Memory.Read32(_r4_13_15_14, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_r4_13_15_13, 2);
            // SP advances 8 past the two restored words. The remaining word is the R14 saved at
            // entry.
            ctx.R13 = _r4_13_15_12 + 8u;
            uint _r4_13_15_16 = ctx.R13;
            uint _r4_13_15_17 = _r4_13_15_16;
            // The saved R14 is loaded into R0 and used as the return target, rather than being
            // written straight to the program counter.
            ctx.R0 = Memory.Read32(_r4_13_15_17, 1658675933u);
            ctx.R13 = _r4_13_15_16 + 4u;
            uint _lr = ctx.R0;
            // ldmia r13!, { r0 }
            Scheduler.Cycles += CPUTiming.JumpCycles(_lr, (_lr & 1u) != 0u);
            uint _t_1_1 = _lr & 4294967294u;
            // If the popped target, with bit 0 cleared, equals the address captured at entry, the
            // method simply returns to its C# caller.
            if (_t_1_1 != lr) {
                // Trim off the thumb bit when checking.
                const uint _rdmin = 134767690u;
                const uint _rdmax = 134767764u;
                // Unsigned range test covering both bounds at once. A target below _rdmin wraps to
                // a huge value and fails the test. For example, 134767700 gives 10, which is below
                // the span of 74, so it throws because the target lies inside this routine.
                if ((_t_1_1 - _rdmin) < (_rdmax - _rdmin)) {
                    throw Recomp.JumpError(nameof(sub_8086448), 134767750u, _lr);
                }
                // Run function.
                Recomp.IndirectJump(ctx, _lr);
            }
        }
        /// <summary>
        /// Stack frame is 8 bytes. The routine calls sub_8085930 with R0 = 3, 2, 1 and 0, each call
        /// followed by DungeonWaitFrames_Async(4, 70). It then runs 144 passes that each hand
        /// 0x8086425 to sub_80855E4 and run frame actions.
        /// </summary>
        public static void sub_8086494(RecompContext ctx) {
            // Reset the thumb bit.
            uint lr = ctx.R14 & 4294967294;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            
            uint _sp = ctx.R13;
            // Only R4 and R14 are pushed: R4 at SP-8 and R14 at SP-4.
            uint _r4_13_1_4 = _sp - 8u;
            uint _r4_13_1_6 = 0u;
            uint _r4_13_1_7 = _r4_13_1_6 + _r4_13_1_4;
            Memory.Write32(_r4_13_1_7, ctx.R4);
            uint _r4_13_1_7_4 = 4u + _r4_13_1_7;
            Memory.Write32(_r4_13_1_7_4, ctx.R14);
            
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_r4_13_1_7, 2);
            ctx.R13 = _sp - 8u;
            
            // mov r0, 0x3
            uint _r4_13_1_8 = 3u;
            ctx.N = (int)_r4_13_1_8 < 0;
            ctx.Z = _r4_13_1_8 == 0u;
            // First of four countdown steps. R0 goes 3, 2, 1, 0 across the successive sub_8085930
            // calls.
            ctx.R0 = _r4_13_1_8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__sub_8085930
            ctx.R14 = 134767773u;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767772u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            
            // mov r0, 0x4
            ctx.R0 = 4u;
            // mov r1, 0x46
            uint _r4_13_1_10 = 70u;
            ctx.N = (int)_r4_13_1_10 < 0;
            ctx.Z = _r4_13_1_10 == 0u;
            ctx.R1 = _r4_13_1_10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__DungeonWaitFrames_Async
            ctx.R14 = 134767781u;
            // The unwinding check matters most around this call: if it unwinds and cannot resume
            // here, the rest of the sequence is skipped.
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767780u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            
            // mov r0, 0x2
            uint _r4_13_1_11 = 2u;
            ctx.N = (int)_r4_13_1_11 < 0;
            ctx.Z = _r4_13_1_11 == 0u;
            ctx.R0 = _r4_13_1_11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__sub_8085930
            ctx.R14 = 134767787u;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767786u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            
            // mov r0, 0x4
            ctx.R0 = 4u;
            // mov r1, 0x46
            uint _r4_13_1_13 = 70u;
            ctx.N = (int)_r4_13_1_13 < 0;
            ctx.Z = _r4_13_1_13 == 0u;
            ctx.R1 = _r4_13_1_13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__DungeonWaitFrames_Async
            ctx.R14 = 134767795u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767794u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            
            // mov r0, 0x1
            uint _r4_13_1_14 = 1u;
            ctx.N = (int)_r4_13_1_14 < 0;
            ctx.Z = _r4_13_1_14 == 0u;
            ctx.R0 = _r4_13_1_14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__sub_8085930
            ctx.R14 = 134767801u;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767800u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            
            // mov r0, 0x4
            ctx.R0 = 4u;
            // mov r1, 0x46
            uint _r4_13_1_16 = 70u;
            ctx.N = (int)_r4_13_1_16 < 0;
            ctx.Z = _r4_13_1_16 == 0u;
            ctx.R1 = _r4_13_1_16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__DungeonWaitFrames_Async
            ctx.R14 = 134767809u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767808u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            
            // mov r0, 0x0
            uint _r4_13_1_17 = 0u;
            ctx.N = (int)_r4_13_1_17 < 0;
            ctx.Z = _r4_13_1_17 == 0u;
            ctx.R0 = _r4_13_1_17;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__sub_8085930
            ctx.R14 = 134767815u;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767814u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            
            // mov r0, 0x4
            ctx.R0 = 4u;
            // mov r1, 0x46
            uint _r4_13_1_19 = 70u;
            ctx.N = (int)_r4_13_1_19 < 0;
            ctx.Z = _r4_13_1_19 == 0u;
            ctx.R1 = _r4_13_1_19;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__DungeonWaitFrames_Async
            ctx.R14 = 134767823u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767822u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            
            // ldr r0, =0x80863c9
            ctx.R0 = 134767561u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__sub_80855E4
            ctx.R14 = 134767829u;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767828u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            
            // mov r4, 0x8f
            uint _r4_13_1_21 = 143u;
            ctx.N = (int)_r4_13_1_21 < 0;
            ctx.Z = _r4_13_1_21 == 0u;
            ctx.R4 = _r4_13_1_21;
            while (true) {
                // Each pass charges its branch cycles and then lets scheduler events run before
                // doing its calls.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                
                // ldr r0, =0x8086425
                ctx.R0 = 134767653u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl__sub_80855E4
                ctx.R14 = 134767837u;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767836u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                // mov r0, 0x46
                uint _r4_13_1_22 = 70u;
                ctx.N = (int)_r4_13_1_22 < 0;
                ctx.Z = _r4_13_1_22 == 0u;
                ctx.R0 = _r4_13_1_22;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl__DungeonRunFrameActions
                ctx.R14 = 134767843u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767842u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                // Low-both arithmetic: r4 = r4 + -1
                ctx.R4 = ctx.R4 - 1u;
                uint _r4_13_1_23 = ctx.R4;
                uint _r4_13_1_24 = 0u;
                uint _r4_13_1_25 = _r4_13_1_23 - _r4_13_1_24;
                ctx.N = (int)_r4_13_1_25 < 0;
                ctx.Z = _r4_13_1_25 == 0u;
                ctx.C = _r4_13_1_23 >= _r4_13_1_24;
                ctx.V = (int)((_r4_13_1_23 ^ _r4_13_1_24) & (_r4_13_1_23 ^ _r4_13_1_25)) < 0;
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            
            // ldr r0, =0x8086311
            ctx.R0 = 134767377u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__sub_80855E4
            ctx.R14 = 134767855u;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767854u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            
            uint _r4_13_4_10 = ctx.R13;
            uint _r4_13_4_11 = _r4_13_4_10;
            // Only R4 is restored here, and SP advances 4. The next word is the saved R14.
            ctx.R4 = Memory.Read32(_r4_13_4_11, 1191200512u);
            ctx.R13 = _r4_13_4_10 + 4u;
            uint _r4_13_4_12 = ctx.R13;
            uint _r4_13_4_13 = _r4_13_4_12;
            // The saved R14 is read into R0 to become the return target.
            ctx.R0 = Memory.Read32(_r4_13_4_13, 1674142665u);
            ctx.R13 = _r4_13_4_12 + 4u;
            uint _lr = ctx.R0;
            // ldmia r13!, { r0 }
            Scheduler.Cycles += CPUTiming.JumpCycles(_lr, (_lr & 1u) != 0u);
            uint _t_1_1 = _lr & 4294967294u;
            // A plain return happens when the popped target matches the entry R14 with bit 0
            // cleared.
            if (_t_1_1 != lr) {
                // Trim off the thumb bit when checking.
                const uint _rdmin = 134767766u;
                const uint _rdmax = 134767872u;
                // Span is 134767872 - 134767766 = 106. A target inside this routine's own address
                // range throws, and anything else goes to IndirectJump.
                if ((_t_1_1 - _rdmin) < (_rdmax - _rdmin)) {
                    throw Recomp.JumpError(nameof(sub_8086494), 134767858u, _lr);
                }
                // Run function.
                Recomp.IndirectJump(ctx, _lr);
            }
        }
        /// <summary>
        /// Same frame and loop shape as sub_8086448, but with 72 passes. Each pass calls
        /// sub_803F878 with R0 = camera X + 256 and R1 = camera Y, and uses 0x8086435 as the
        /// per-pass address.
        /// </summary>
        public static void sub_8086500(RecompContext ctx) {
            // Reset the thumb bit.
            uint lr = ctx.R14 & 4294967294;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            
            uint _sp = ctx.R13;
            // Pushes R4, R5 and R14 into 12 bytes below SP, in that order.
            uint _r4_13_2_4 = _sp - 12u;
            uint _r4_13_2_6 = 0u;
            uint _r4_13_2_7 = _r4_13_2_6 + _r4_13_2_4;
            Memory.Write32(_r4_13_2_7, ctx.R4);
            uint _r4_13_2_7_4 = 4u + _r4_13_2_7;
            Memory.Write32(_r4_13_2_7_4, ctx.R5);
            uint _r4_13_2_7_8 = 8u + _r4_13_2_7;
            Memory.Write32(_r4_13_2_7_8, ctx.R14);
            
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_r4_13_2_7, 3);
            ctx.R13 = _sp - 12u;
            // ldr r0, =0x8086349
            ctx.R0 = 134767433u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__sub_80855E4
            ctx.R14 = 134767881u;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767880u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            
            // mov r5, 0x47
            uint _r4_13_2_11 = 71u;
            ctx.N = (int)_r4_13_2_11 < 0;
            ctx.Z = _r4_13_2_11 == 0u;
            ctx.R5 = _r4_13_2_11;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl__GetCameraXPos
                ctx.R14 = 134767887u;
                Funcs.GetCameraXPos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767886u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                
                // R4 = camera X + (128 << 1). For example, X = 100 gives R4 = 356. Flags are set
                // from this add.
                ctx.R4 = ctx.R0;
                // mov r4, r0
                ctx.R0 = 128u;
                // mov r0, 0x80
                ctx.R0 = ctx.R0 << 1;
                uint _r4_13_2_12 = ctx.R4;
                uint _r4_13_2_13 = ctx.R0;
                uint _r4_13_2_14 = _r4_13_2_12 + _r4_13_2_13;
                ctx.N = (int)_r4_13_2_14 < 0;
                ctx.Z = _r4_13_2_14 == 0u;
                ctx.C = _r4_13_2_14 < _r4_13_2_12;
                ctx.V = (int)((_r4_13_2_12 ^ _r4_13_2_14) & (_r4_13_2_13 ^ _r4_13_2_14)) < 0;
                ctx.R4 = _r4_13_2_14;
                // lsl r0, r0, 1
                // add r4, r4, r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl__GetCameraYPos
                ctx.R14 = 134767899u;
                Funcs.GetCameraYPos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767898u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                
                // Here camera Y goes to R1 unchanged, and the +256 offset was applied to X
                // instead.
                ctx.R1 = ctx.R0;
                // mov r1, r0
                // Low-both arithmetic: r0 = r4 + 0.
                uint _r4_13_2_15 = ctx.R4;
                uint _r4_13_2_16 = 0u;
                uint _r4_13_2_17 = _r4_13_2_15 + _r4_13_2_16;
                ctx.N = (int)_r4_13_2_17 < 0;
                ctx.Z = _r4_13_2_17 == 0u;
                ctx.C = _r4_13_2_17 < _r4_13_2_15;
                ctx.V = (int)((_r4_13_2_15 ^ _r4_13_2_17) & (_r4_13_2_16 ^ _r4_13_2_17)) < 0;
                // Adding zero copies the offset X into R0. R4 keeps it, but the next pass
                // recomputes it anyway.
                ctx.R0 = _r4_13_2_17;
                // add r0, r4, 0x0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl__sub_803F878
                ctx.R14 = 134767907u;
                // sub_803F878 receives R0 = camera X + 256 and R1 = camera Y.
                Funcs.sub_803F878(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767906u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                
                // ldr r0, =0x8086435
                ctx.R0 = 134767669u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl__sub_80855E4
                ctx.R14 = 134767913u;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767912u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                // mov r0, 0x46
                uint _r4_13_2_20 = 70u;
                ctx.N = (int)_r4_13_2_20 < 0;
                ctx.Z = _r4_13_2_20 == 0u;
                ctx.R0 = _r4_13_2_20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl__DungeonRunFrameActions
                ctx.R14 = 134767919u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767918u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                // Low-both arithmetic: r5 = r5 + -1
                ctx.R5 = ctx.R5 - 1u;
                uint _r4_13_2_21 = ctx.R5;
                uint _r4_13_2_22 = 0u;
                uint _r4_13_2_23 = _r4_13_2_21 - _r4_13_2_22;
                ctx.N = (int)_r4_13_2_23 < 0;
                ctx.Z = _r4_13_2_23 == 0u;
                ctx.C = _r4_13_2_21 >= _r4_13_2_22;
                ctx.V = (int)((_r4_13_2_21 ^ _r4_13_2_22) & (_r4_13_2_21 ^ _r4_13_2_23)) < 0;
                // N != V holds only for a negative result, because V stays false when zero is
                // subtracted.
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            
            // ldr r0, =0x8086405
            ctx.R0 = 134767621u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl__sub_80855E4
            ctx.R14 = 134767931u;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134767930u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            
            uint _r4_13_5_8 = ctx.R13;
            uint _r4_13_5_9 = _r4_13_5_8;
            ctx.R4 = Memory.Read32(_r4_13_5_9, 1191200512u);
            // R5 is read from the word after R4, and both reads count as one two-word transfer in
            // the cycle adjustment.
            ctx.R5 = Memory.Read32(_r4_13_5_9 + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_r4_13_5_9, 2);
            ctx.R13 = _r4_13_5_8 + 8u;
            uint _r4_13_5_10 = ctx.R13;
            uint _r4_13_5_11 = _r4_13_5_10;
            // The third saved word, the entry R14, is read into R0 as the return target.
            ctx.R0 = Memory.Read32(_r4_13_5_11, 1665753929u);
            ctx.R13 = _r4_13_5_10 + 4u;
            uint _lr = ctx.R0;
            // ldmia r13!, { r0 }
            Scheduler.Cycles += CPUTiming.JumpCycles(_lr, (_lr & 1u) != 0u);
            uint _t_1_1 = _lr & 4294967294u;
            // A matching target returns normally. A target that does not match is checked against
            // this routine's range first.
            if (_t_1_1 != lr) {
                // Trim off the thumb bit when checking.
                const uint _rdmin = 134767874u;
                const uint _rdmax = 134767948u;
                // Span is 134767948 - 134767874 = 74. Targets inside it throw JumpError, and all
                // others are dispatched with IndirectJump.
                if ((_t_1_1 - _rdmin) < (_rdmax - _rdmin)) {
                    throw Recomp.JumpError(nameof(sub_8086500), 134767934u, _lr);
                }
                // Run function.
                Recomp.IndirectJump(ctx, _lr);
            }
        }
    }
}
