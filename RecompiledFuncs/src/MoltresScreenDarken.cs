/*
 * These methods run three routines of an emulated Thumb CPU. They share the register and flag
 * state in RecompContext, memory through AGBModern.Memory, and the cycle counter in
 * AGBModern.Scheduler. Each routine pushes its callee-saved registers and return address below R13
 * and charges ROM fetch cycles as it goes. It passes arguments to the routines it calls in R0–R2
 * and, after every call, returns at once if an unwind is under way and cannot resume at the
 * expected address. At the end it pops the saved return address into R0 and either returns
 * normally, throws for a target inside its own code, or hands off to Recomp.IndirectJump.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls SetDungeonBGColorRGB once per step with R0, R1 and R2 all equal to a counter that
        /// falls from 0 to -80 in steps of 8, so there are 11 calls. After each one it calls
        /// DungeonRunFrameActions with R0 = 70.
        /// </summary>
        public static void MoltresScreenDarken(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared. At exit it is compared with
            // the popped address to tell a plain return from a redirected one.
            var  lr = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Pending scheduler events are serviced only here and at the top of each loop pass,
            // not between the calls below.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 at ascending addresses from the new stack top. The
            // epilogue reads them back in the same order.
            ctx.R13 -= 16;
            var offset = (uint)(ctx.R13 + 0);
            AGBModern.Memory.Write32(offset, ctx.R4);
            offset = (uint)(ctx.R13 + 4);
            AGBModern.Memory.Write32(offset, ctx.R5);
            offset = (uint)(ctx.R13 + 8);
            AGBModern.Memory.Write32(offset, ctx.R6);
            offset = (uint)(ctx.R13 + 12);
            AGBModern.Memory.Write32(offset, ctx.R14);
            // The four stores go to consecutive words, so a sequential-access saving for four
            // words is taken back from the cycles just charged.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R13, 4);
            // Reserves one more word below the saved registers. Each loop pass writes into it, and
            // it is released before the registers are popped.
            ctx.R13 -= 4;
            ctx.R4 = 0;
            ctx.R6 = 0;
            ctx.R5 = 80;
            // R5 becomes -80 (0xFFFFFFB0 as unsigned). It is the lower bound the counter in R4 is
            // compared against.
            ctx.R5 = 0u - ctx.R5;
            // The counter takes the values 0, -8, …, -80. After the pass that uses -80 it drops to
            // -88, which is below R5, and the loop exits.
            while (true) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // R6 is still 0 here, so the reserved word at the stack top is set to zero before
                // each call.
                AGBModern.Memory.Write32(ctx.R13+0, ctx.R6);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R4;
                var op1_r0 = ctx.R4;
                var op2_r0 = 0;
                // Adding 0 gives R4 unchanged and always leaves C and V false. N and Z are set by
                // the R3 move two lines below.
                var result_r0 = (uint)((int)op1_r0 + op2_r0);
                ctx.C = result_r0 < op1_r0;
                ctx.V = (int)((op1_r0 ^ result_r0) & (op2_r0 ^ result_r0)) < 0;
                ctx.R2 = result_r0;
                ctx.N = ((int)(ctx.R3 = 0)) < 0;
                ctx.Z = ctx.R3 == 0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address is stored with bit 0 set for Thumb state. The resume check
                // after the call uses the same address with that bit cleared.
                ctx.R14 = 0x8087F3F;
                SetDungeonBGColorRGB(ctx);
                // If an unwind is in progress and cannot resume here, this routine returns at once
                // without restoring R4–R6 or the stack pointer.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087F3E)) { return; }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = ((int)(ctx.R0 = 70)) < 0;
                ctx.Z = ctx.R0 == 0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8087F45;
                DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087F44)) { return; }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Steps the counter down by 8 before comparing it with -80.
                ctx.R4 -= 8;
                var op1_0x7fa = ctx.R4;
                var op2_0x7fa = ctx.R5;
                var result_0x7fa = op1_0x7fa - op2_0x7fa;
                ctx.N = (int)result_0x7fa < 0;
                ctx.Z = result_0x7fa == 0;
                ctx.C = op1_0x7fa >= op2_0x7fa;
                ctx.V = (int)((op1_0x7fa ^ op2_0x7fa) & (op1_0x7fa ^ result_0x7fa)) < 0;
                // After a subtraction, N differing from V means R4 < R5 as signed values. For
                // example, R4 = -88 gives a negative result with no overflow, so the loop breaks.
                if (ctx.N != ctx.V) {
                    break;
                }
                // Only passes that loop back are charged this extra fetch.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the reserved word so that R13 points at the saved R4 again.
            ctx.R13 += 4;
            var offset_0x7ff = (uint)(ctx.R13 + 0);
            ctx.R4 = AGBModern.Memory.Read32(offset_0x7ff, 0x47004700u);
            offset_0x7ff = (uint)(ctx.R13 + 4);
            ctx.R5 = AGBModern.Memory.Read32(offset_0x7ff, 0x47004700u);
            offset_0x7ff = (uint)(ctx.R13 + 8);
            ctx.R6 = AGBModern.Memory.Read32(offset_0x7ff, 0x47004700u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R13, 3);
            ctx.R13 += 12;
            var offset_0x808 = (uint)(ctx.R13 + 0);
            // The saved R14 is popped into R0, so any value the last call left in R0 is
            // overwritten.
            ctx.R0 = AGBModern.Memory.Read32(offset_0x808, 0u);
            ctx.R13 += 4;
            var target_no_thumb = ctx.R0 & 0xfffffffe;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if (target_no_thumb != lr) {
                // The unsigned subtraction makes targets below 0x8087F26 wrap to large values.
                // Only targets in [0x8087F26, 0x8087F52) throw, meaning a return address that
                // points back inside this routine.
                if (target_no_thumb - 0x8087f26 < 0x2c) {
                    throw Recomp.JumpError("MoltresScreenDarken", 0x8087f50, ctx.R0);
                }
                // Any other target is not the caller's return address, so control is redirected
                // instead of returning.
                Recomp.IndirectJump(ctx, ctx.R0);
            }
            return;
        }
        /// <summary>
        /// Calls CutsceneGetLeader and keeps its result in R6. It then gets an entity for behavior
        /// 13 into R5 and runs DungeonStartNewBGM(114), sub_8085374, sub_80854D4 and
        /// sub_8085930(4). After that it calls sub_80855E4, sets the entity's direction and calls
        /// _call_via_r4. It reads two signed halfwords from the R6 pointer for sub_8085860 and ends
        /// with CopyMonsterNameToBuffer.
        /// </summary>
        public static void sub_8087F54(RecompContext ctx) {
            var  lr = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Same 16-byte push as above, but with no extra local word, so the epilogue pops right
            // after the loads.
            ctx.R13 -= 16;
            var offset = (uint)(ctx.R13 + 0);
            AGBModern.Memory.Write32(offset, ctx.R4);
            offset = (uint)(ctx.R13 + 4);
            AGBModern.Memory.Write32(offset, ctx.R5);
            offset = (uint)(ctx.R13 + 8);
            AGBModern.Memory.Write32(offset, ctx.R6);
            offset = (uint)(ctx.R13 + 12);
            AGBModern.Memory.Write32(offset, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R13, 4);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087F5B;
            CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087F5A)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var op1_r0 = ctx.R0;
            var op2_r0 = 0;
            var result_r0 = (uint)((int)op1_r0 + op2_r0);
            ctx.C = result_r0 < op1_r0;
            ctx.V = (int)((op1_r0 ^ result_r0) & (op2_r0 ^ result_r0)) < 0;
            // R6 takes the value CutsceneGetLeader returned in R0. It is used near the end as a
            // base address for halfword reads.
            ctx.R6 = result_r0;
            ctx.N = ((int)(ctx.R0 = 13)) < 0;
            ctx.Z = ctx.R0 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087F63;
            GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087F62)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var op1_r0_0x944 = ctx.R0;
            var op2_r0_0x944 = 0;
            var result_r0_0x944 = (uint)((int)op1_r0_0x944 + op2_r0_0x944);
            ctx.C = result_r0_0x944 < op1_r0_0x944;
            ctx.V = (int)((op1_r0_0x944 ^ result_r0_0x944) & (op2_r0_0x944 ^ result_r0_0x944)) < 0;
            // R5 takes the value GetEntityFromMonsterBehavior returned for R0 = 13. It is passed
            // as R0 to both SetFacingDirection and _call_via_r4.
            ctx.R5 = result_r0_0x944;
            ctx.N = ((int)(ctx.R0 = 114)) < 0;
            ctx.Z = ctx.R0 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087F6B;
            DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087F6A)) { return; }
            // sub_8085374 and sub_80854D4 are called with no register set up here; they get
            // whatever the previous call left.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087F6F;
            sub_8085374(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087F6E)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087F73;
            sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087F72)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = ((int)(ctx.R0 = 4)) < 0;
            ctx.Z = ctx.R0 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087F79;
            sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087F78)) { return; }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R4 is loaded with a constant and copied into R0 as sub_80855E4's argument. R4 is not
            // written again before _call_via_r4.
            ctx.R4 = 134769213;
            var op1_r0_0x991 = ctx.R4;
            var op2_r0_0x991 = 0;
            var result_r0_0x991 = (uint)((int)op1_r0_0x991 + op2_r0_0x991);
            ctx.N = (int)result_r0_0x991 < 0;
            ctx.Z = result_r0_0x991 == 0;
            ctx.C = result_r0_0x991 < op1_r0_0x991;
            ctx.V = (int)((op1_r0_0x991 ^ result_r0_0x991) & (op2_r0_0x991 ^ result_r0_0x991)) < 0;
            ctx.R0 = result_r0_0x991;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087F81;
            sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087F80)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var op1_r0_0x996 = ctx.R5;
            var op2_r0_0x996 = 0;
            var result_r0_0x996 = (uint)((int)op1_r0_0x996 + op2_r0_0x996);
            ctx.C = result_r0_0x996 < op1_r0_0x996;
            ctx.V = (int)((op1_r0_0x996 ^ result_r0_0x996) & (op2_r0_0x996 ^ result_r0_0x996)) < 0;
            ctx.R0 = result_r0_0x996;
            // SetFacingDirection receives the entity in R0 and 0 in R1.
            ctx.N = ((int)(ctx.R1 = 0)) < 0;
            ctx.Z = ctx.R1 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087F89;
            SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087F88)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var op1_r0_0x99b = ctx.R5;
            var op2_r0_0x99b = 0;
            var result_r0_0x99b = (uint)((int)op1_r0_0x99b + op2_r0_0x99b);
            ctx.N = (int)result_r0_0x99b < 0;
            ctx.Z = result_r0_0x99b == 0;
            ctx.C = result_r0_0x99b < op1_r0_0x99b;
            ctx.V = (int)((op1_r0_0x99b ^ result_r0_0x99b) & (op2_r0_0x99b ^ result_r0_0x99b)) < 0;
            ctx.R0 = result_r0_0x99b;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087F8F;
            _call_via_r4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087F8E)) { return; }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4;
            // R0 is the halfword at R6+4 and R1 the one at R6+6, both sign-extended to 32 bits.
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 1588682417u);
            ctx.R2 = 6;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4160616445u);
            var op1_r1 = ctx.R1;
            var op2_r1 = 3u;
            // R1 becomes the second halfword minus 3. For example, 10 gives 7, and 0xFFFE (-2)
            // gives -5. sub_8085860 is then called with both values.
            var result_r1 = op1_r1 - op2_r1;
            ctx.N = (int)result_r1 < 0;
            ctx.Z = result_r1 == 0;
            ctx.C = op1_r1 >= op2_r1;
            ctx.V = (int)((op1_r1 ^ op2_r1) & (op1_r1 ^ result_r1)) < 0;
            ctx.R1 = result_r1;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087F9D;
            sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087F9C)) { return; }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // The same R0 constant and R1 = 144 are passed to CopyMonsterNameToBuffer in
            // sub_8087FB4.
            ctx.R0 = 33742904;
            ctx.N = ((int)(ctx.R1 = 144)) < 0;
            ctx.Z = ctx.R1 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087FA5;
            CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087FA4)) { return; }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var offset_0x97c = (uint)(ctx.R13 + 0);
            ctx.R4 = AGBModern.Memory.Read32(offset_0x97c, 0x47004700u);
            offset_0x97c = (uint)(ctx.R13 + 4);
            ctx.R5 = AGBModern.Memory.Read32(offset_0x97c, 0x47004700u);
            offset_0x97c = (uint)(ctx.R13 + 8);
            ctx.R6 = AGBModern.Memory.Read32(offset_0x97c, 0x47004700u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R13, 3);
            ctx.R13 += 12;
            var offset_0x980 = (uint)(ctx.R13 + 0);
            ctx.R0 = AGBModern.Memory.Read32(offset_0x980, 0u);
            ctx.R13 += 4;
            var target_no_thumb = ctx.R0 & 0xfffffffe;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if (target_no_thumb != lr) {
                // Throws only for targets in [0x8087F56, 0x8087FB4) after the unsigned wraparound
                // check.
                if (target_no_thumb - 0x8087f56 < 0x5e) {
                    throw Recomp.JumpError("sub_8087F54", 0x8087fa8, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
            return;
        }
        /// <summary>
        /// Gets an entity for behavior 13 into R4 and runs the same DungeonStartNewBGM(114),
        /// sub_8085374, sub_80854D4 and sub_8085930(4) sequence as sub_8087F54. It then calls
        /// SetFacingDirection(R4, 0), sub_806CDD4(R4, 15, 0) and CopyMonsterNameToBuffer.
        /// </summary>
        public static void sub_8087FB4(RecompContext ctx) {
            var  lr = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Only R4 and R14 are saved, 8 bytes, because R5 and R6 are never written in this
            // routine.
            ctx.R13 -= 8;
            var offset = (uint)(ctx.R13 + 0);
            AGBModern.Memory.Write32(offset, ctx.R4);
            offset = (uint)(ctx.R13 + 4);
            AGBModern.Memory.Write32(offset, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R13, 2);
            ctx.N = ((int)(ctx.R0 = 13)) < 0;
            ctx.Z = ctx.R0 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087FBD;
            GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087FBC)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var op1_r0 = ctx.R0;
            var op2_r0 = 0;
            var result_r0 = (uint)((int)op1_r0 + op2_r0);
            ctx.C = result_r0 < op1_r0;
            ctx.V = (int)((op1_r0 ^ result_r0) & (op2_r0 ^ result_r0)) < 0;
            // R4 holds the entity returned for behavior 13 and is reused as R0 for
            // SetFacingDirection and sub_806CDD4.
            ctx.R4 = result_r0;
            ctx.N = ((int)(ctx.R0 = 114)) < 0;
            ctx.Z = ctx.R0 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087FC5;
            DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087FC4)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087FC9;
            sub_8085374(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087FC8)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087FCD;
            sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087FCC)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = ((int)(ctx.R0 = 4)) < 0;
            ctx.Z = ctx.R0 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087FD3;
            sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087FD2)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var op1_r0_0x9ed = ctx.R4;
            var op2_r0_0x9ed = 0;
            var result_r0_0x9ed = (uint)((int)op1_r0_0x9ed + op2_r0_0x9ed);
            ctx.C = result_r0_0x9ed < op1_r0_0x9ed;
            ctx.V = (int)((op1_r0_0x9ed ^ result_r0_0x9ed) & (op2_r0_0x9ed ^ result_r0_0x9ed)) < 0;
            ctx.R0 = result_r0_0x9ed;
            ctx.N = ((int)(ctx.R1 = 0)) < 0;
            ctx.Z = ctx.R1 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087FDB;
            SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087FDA)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            var op1_r1 = ctx.R4;
            var op2_r1 = 0;
            var result_r1 = (uint)((int)op1_r1 + op2_r1);
            ctx.C = result_r1 < op1_r1;
            ctx.V = (int)((op1_r1 ^ result_r1) & (op2_r1 ^ result_r1)) < 0;
            ctx.R0 = result_r1;
            // sub_806CDD4 is given the entity in R0, 15 in R1 and 0 in R2.
            ctx.R1 = 15;
            ctx.N = ((int)(ctx.R2 = 0)) < 0;
            ctx.Z = ctx.R2 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087FE5;
            sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087FE4)) { return; }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R0 = 33742904;
            ctx.N = ((int)(ctx.R1 = 144)) < 0;
            ctx.Z = ctx.R1 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087FED;
            CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087FEC)) { return; }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var offset_0xa14 = (uint)(ctx.R13 + 0);
            // Restores R4 and then pops the return address into R0, matching the two-word push at
            // entry.
            ctx.R4 = AGBModern.Memory.Read32(offset_0xa14, 0x47004700u);
            ctx.R13 += 4;
            var offset_0xa18 = (uint)(ctx.R13 + 0);
            ctx.R0 = AGBModern.Memory.Read32(offset_0xa18, 0u);
            ctx.R13 += 4;
            var target_no_thumb = ctx.R0 & 0xfffffffe;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if (target_no_thumb != lr) {
                // Throws only for targets in [0x8087FB6, 0x8087FF8) after the unsigned wraparound
                // check.
                if (target_no_thumb - 0x8087fb6 < 0x42) {
                    throw Recomp.JumpError("sub_8087FB4", 0x8087ff0, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
            return;
        }
    }
}
