/*
 * Three guest routines run as C# against a shared LibRecomp.RecompContext. The context holds
 * registers R0–R14 and flags N, Z, C and V, and R13 serves as the stack pointer into
 * AGBModern.Memory. Each method pushes R4 (and more) plus R14, charges fetch and memory cycles to
 * Scheduler.Cycles, and runs pending events whenever Cycles reaches NextEvent. Arguments go to
 * callees in R0–R3, with a fifth on the stack where needed. At the end each method pops the saved
 * return address and then returns, throws JumpError or hands off through IndirectJump.
 */
using AGBModern;
using System;

namespace RecompiledFuncs;

static public partial class Funcs {
    static public partial class Original {
        /// <summary>
        /// Takes a base pointer in R0. It clears a byte at offset 350 of the pointer stored at
        /// R0+112, plays sound 504, and then, one frame per pass, writes a shrinking value to
        /// offset 372 of that same pointer until the value goes negative. At the end it writes 0 to
        /// offset 372.
        /// </summary>
        static public void RayquazaDropInEffect(LibRecomp.RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared; the epilogue compares the
            // popped address with it to decide whether a plain C# return is enough.
            uint lr = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(10, 2, 3, 0, 1);
            // Once the cycles charged so far reach NextEvent, HandleEvents runs pending events
            // before any register or memory work in this method.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            uint JUMPTEMP;
            // Pushes R4, R5, R6 and R14 at ascending addresses in the 16 bytes below R13; the
            // epilogue pops them back in the same order.
            uint __addr = ctx.R13;
            __addr -= 16;
            Memory.Write32(__addr, ctx.R4);
            Memory.Write32((__addr + 4), ctx.R5);
            Memory.Write32((__addr + 8), ctx.R6);
            Memory.Write32((__addr + 12), ctx.R14);
            // SequentialSaving refunds cycles for the four back-to-back stores, and R13 is lowered
            // only after all of them are written.
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 4);
            ctx.R13 -= 16;
            // R6 keeps the incoming pointer across calls, because R0–R3 are reused for arguments
            // and results.
            ctx.R6 = ctx.R0;
            // Reads the word at R6+112 and uses it as an address; the second argument of
            // Loads.Word is passed through as given.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R6 + 112, 0x520052);
            ctx.R2 = 175;
            // 175 << 1 = 350, so the target byte is at that pointer plus 350.
            ctx.R2 = (uint)ctx.R2 << 1;
            {
                uint addend_a = (uint)ctx.R0;
                uint addend_b = (uint)ctx.R2;
                uint result = addend_a + addend_b;
                // V is set only when both addends share a sign and the sum's sign differs (signed
                // overflow); for example, 0x7FFFFFFF + 1 sets V.
                ctx.V = ((int)addend_a >= 0 == (int)addend_b >= 0) && ((int)addend_a >= 0 != (int)result >= 0);
                ctx.R1 = (uint)(result);
            }
            ctx.R0 = 0;
            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
            // R5 = 200 << 8 = 51200 is the running value written each frame; R4 = 192 << 3 = 1536
            // is the first amount subtracted from it.
            ctx.R5 = 200;
            ctx.R5 = (uint)ctx.R5 << 8;
            ctx.R4 = 192;
            ctx.R4 = (uint)ctx.R4 << 3;
            // R0 = 252 << 1 = 504 is the argument to PlaySoundEffect.
            ctx.R0 = 252;
            {
                uint res = (uint)ctx.R0 << 1;
                ctx.N = ((int)res) < (int)0;
                ctx.Z = res == 0;
                // C gets the bit shifted out, which is set exactly when R0 is above 0x7FFFFFFF.
                ctx.C = (uint)ctx.R0 > 0x7fffffff;
                ctx.R0 = res;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address just past the call with its low bit set. If the scheduler is
            // unwinding when the callee returns, this method goes on only if TryResumeAt accepts
            // that address with the low bit cleared; otherwise it returns at once.
            ctx.R14 = 0x8089641;
            Funcs.PlaySoundEffect(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8089640)) {return;}
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each pass subtracts R4 from R5 and shrinks R4 by 24, with a floor of 20. First pass:
            // 51200 − 1536 = 49664, and R4 becomes 1512. Since 1536 = 64 × 24, R4 reaches 0 on the
            // 64th pass and is raised to 20; after that 20 − 24 = −4 is again raised to 20.
            while (true) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R5 -= ctx.R4;
                ctx.R4 -= 24;
                {
                    // This is a signed compare of R4 with 19. The branch below keeps R4 only when
                    // it is greater (Z clear and N equal to V), so 19 or less, including a wrapped
                    // negative, becomes 20.
                    uint sub_a = (uint)ctx.R4;
                    uint sub_b = 19;
                    uint res = (uint)(sub_a - sub_b);
                    ctx.N = ((int)res) < 0;
                    ctx.Z = (res) == 0;
                    ctx.V = (((int)sub_a >= 0 != (int)sub_b >= 0) && ((int)sub_a >= 0 != (int)res >= 0));
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 20;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // This is a signed test of R5 against 0. N differing from V means R5 went
                    // negative, which ends the loop; an R5 of exactly 0 is still stored and runs
                    // another frame.
                    uint sub_a = (uint)ctx.R5;
                    uint sub_b = 0;
                    uint res = (uint)(sub_a - sub_b);
                    ctx.N = ((int)res) < 0;
                    ctx.V = (((int)sub_a >= 0 != (int)sub_b >= 0) && ((int)sub_a >= 0 != (int)res >= 0));
                }
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                // Each pass charges cycles and can run events before the pointer reload below.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
                // The pointer is reloaded from R6+112 on every pass rather than kept in a
                // register; 186 << 1 = 372 is the offset written.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R6 + 112, 0x490049);
                ctx.R1 = 186;
                ctx.R1 = (uint)ctx.R1 << 1;
                {
                    uint addend_a = (uint)ctx.R0;
                    uint addend_b = (uint)ctx.R1;
                    uint result = addend_a + addend_b;
                    // C is the unsigned carry out: the 32-bit sum wraps exactly when it ends up
                    // smaller than an addend.
                    ctx.C = result < addend_a;
                    ctx.V = ((int)addend_a >= 0 == (int)addend_b >= 0) && ((int)addend_a >= 0 != (int)result >= 0);
                    ctx.R0 = (uint)(result);
                }
                AGBModern.Memory.Write32(ctx.R0, ctx.R5);
                {
                    // R0 = 70 is the only argument set up for DungeonRunFrameActions, which runs
                    // once per pass.
                    uint res = 70;
                    ctx.N = ((int)res) < (int)0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8089653;
                Funcs.DungeonRunFrameActions(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8089652)) {return;}
            }
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 2, 1);
            // After the loop the same word at that pointer plus 372 is set to 0, so the negative
            // R5 that ended the loop is never stored there.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R6 + 112, 0x520052);
            ctx.R2 = 186;
            ctx.R2 = (uint)ctx.R2 << 1;
            {
                uint addend_a = (uint)ctx.R0;
                uint addend_b = (uint)ctx.R2;
                uint result = addend_a + addend_b;
                ctx.C = result < addend_a;
                ctx.V = ((int)addend_a >= 0 == (int)addend_b >= 0) && ((int)addend_a >= 0 != (int)result >= 0);
                ctx.R0 = (uint)(result);
            }
            ctx.R1 = 0;
            // N and Z are set as for loading the constant 0.
            ctx.N = 0 < (int)0;
            ctx.Z = 0 == 0;
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            // Pops R4–R6 from the frame built at entry; R13 moves past them only after the three
            // reads.
            JUMPTEMP = ctx.R13;
            {
                uint addr = JUMPTEMP;
                ctx.R4 = AGBModern.Memory.Read32(addr, 0x47004700);
                ctx.R5 = AGBModern.Memory.Read32(addr + 4, 0x47004700);
                ctx.R6 = AGBModern.Memory.Read32(addr + 8, 0x47004700);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = JUMPTEMP + 12;
            }
            JUMPTEMP = ctx.R13;
            // The saved R14 is popped into R0 and becomes the jump target.
            ctx.R0 = AGBModern.Memory.Read32(JUMPTEMP, 0);
            ctx.R13 += 4;
            JUMPTEMP = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(JUMPTEMP, (JUMPTEMP & 1) != 0);
            // If the target equals lr, the C# return completes the call. A target whose address
            // minus 0x8089622 is below 0x50 lies inside this routine and raises JumpError; any
            // other address goes to IndirectJump.
            if ((JUMPTEMP & ~1U) != lr) {
                if ((JUMPTEMP & ~1U) - 0x8089622 < 0x50) {
                    throw LibRecomp.Recomp.JumpError("RayquazaDropInEffect", 0x8089670, JUMPTEMP);
                }
                LibRecomp.Recomp.IndirectJump(ctx, JUMPTEMP);
            }
        }

        /// <summary>
        /// Plays sound 502, then runs three colour ramps through SetDungeonBGColorRGB, one frame
        /// per step, each followed by a wait. Each ramp counts R4 down from 250 by 10; the second
        /// ramp passes 0 as its third colour argument. It finishes by calling sub_8085EB0.
        /// </summary>
        static public void RayquazaScreenFlash(LibRecomp.RecompContext ctx) {
            uint lr = ctx.R14 & ~1U;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            uint JUMPTEMP;
            // Pushes R4 and R14 into the 8 bytes below R13.
            uint __addr = ctx.R13;
            __addr -= 8;
            Memory.Write32(__addr, ctx.R4);
            Memory.Write32((__addr + 4), ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 2);
            ctx.R13 -= 8;
            // Reserves 4 more bytes; [R13] is the slot for the fifth argument of
            // SetDungeonBGColorRGB.
            ctx.R13 -= 4;
            // 251 << 1 = 502 is the sound passed to PlaySoundEffect.
            ctx.R0 = 251;
            {
                uint res = (uint)ctx.R0 << 1;
                ctx.N = ((int)res) < (int)0;
                ctx.Z = res == 0;
                ctx.C = (uint)ctx.R0 > 0x7fffffff;
                ctx.R0 = res;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089681;
            Funcs.PlaySoundEffect(ctx);
            // Same unwinding check as after every call: continue only if TryResumeAt accepts the
            // return address.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8089680)) {return;}
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // First ramp: R4 = 250 is the value passed each frame.
            ctx.R4 = 250;
            while (true) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
                // These three lines give R4 / 2 rounded toward zero, because the sign bit (0 or 1)
                // is added before the arithmetic shift. So 250 gives 125, while −5 would give −2
                // rather than −3.
                ctx.R2 = (uint)((int)ctx.R4) >> 31;
                ctx.R2 = (uint)((int)ctx.R4 + (int)ctx.R2);
                ctx.R2 = (uint)((int)ctx.R2 >> 1);
                ctx.R0 = 1;
                // Writes the fifth argument, 1, to the reserved stack slot before every call.
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                // The arguments are R0 = R4/2, R1 = R4, R2 = R4/2 and R3 = 1. With R4 = 250 the
                // call gets 125, 250, 125, 1 and the stacked 1.
                ctx.R0 = ctx.R2;
                {
                    uint addend_a = (uint)ctx.R4;
                    uint addend_b = 0;
                    uint result = addend_a + addend_b;
                    ctx.C = result < addend_a;
                    ctx.V = ((int)addend_a >= 0 == (int)addend_b >= 0) && ((int)addend_a >= 0 != (int)result >= 0);
                    ctx.R1 = (uint)(result);
                }
                {
                    uint res = 1;
                    ctx.N = ((int)res) < (int)0;
                    ctx.Z = res == 0;
                    ctx.R3 = res;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8089697;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8089696)) {return;}
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint res = 70;
                    ctx.N = ((int)res) < (int)0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808969D;
                Funcs.DungeonRunFrameActions(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808969c)) {return;}
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R4 drops by 10, and the loop ends once R4 is 149 or less (Z set, or N differing
                // from V). Calls are made for R4 = 250, 240, …, 150: eleven frames.
                ctx.R4 -= 10;
                {
                    uint sub_a = (uint)ctx.R4;
                    uint sub_b = 149;
                    uint res = (uint)(sub_a - sub_b);
                    ctx.N = ((int)res) < 0;
                    ctx.Z = (res) == 0;
                    // C is set when no borrow occurs, i.e. the unsigned subtraction does not wrap.
                    ctx.C = sub_a >= sub_b;
                    ctx.V = (((int)sub_a >= 0 != (int)sub_b >= 0) && ((int)sub_a >= 0 != (int)res >= 0));
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Between ramps, DungeonWaitFrames_Async gets R0 = 10 and R1 = 70.
            ctx.R0 = 10;
            {
                uint res = 70;
                ctx.N = ((int)res) < (int)0;
                ctx.Z = res == 0;
                ctx.R1 = res;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80896AB;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80896aa)) {return;}
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Second ramp: R0 = R4/2, R1 = R4, R2 = 0, R3 = 1 and a stacked 1. It ends once R4 is
            // 199 or less, so R4 runs 250 down to 200: six frames.
            ctx.R4 = 250;
            while (true) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
                ctx.R0 = (uint)((int)ctx.R4) >> 31;
                ctx.R0 = (uint)((int)ctx.R4 + (int)ctx.R0);
                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                ctx.R1 = 1;
                AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                {
                    uint addend_a = (uint)ctx.R4;
                    uint addend_b = 0;
                    uint result = addend_a + addend_b;
                    ctx.C = result < addend_a;
                    ctx.V = ((int)addend_a >= 0 == (int)addend_b >= 0) && ((int)addend_a >= 0 != (int)result >= 0);
                    ctx.R1 = (uint)(result);
                }
                // The third colour argument is held at 0 here, unlike the other two ramps.
                ctx.R2 = 0;
                {
                    uint res = 1;
                    ctx.N = ((int)res) < (int)0;
                    ctx.Z = res == 0;
                    ctx.R3 = res;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80896C1;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80896c0)) {return;}
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint res = 70;
                    ctx.N = ((int)res) < (int)0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80896C7;
                Funcs.DungeonRunFrameActions(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80896c6)) {return;}
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 -= 10;
                {
                    uint sub_a = (uint)ctx.R4;
                    uint sub_b = 199;
                    uint res = (uint)(sub_a - sub_b);
                    ctx.N = ((int)res) < 0;
                    ctx.Z = (res) == 0;
                    ctx.C = sub_a >= sub_b;
                    ctx.V = (((int)sub_a >= 0 != (int)sub_b >= 0) && ((int)sub_a >= 0 != (int)res >= 0));
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            {
                uint res = 70;
                ctx.N = ((int)res) < (int)0;
                ctx.Z = res == 0;
                ctx.R1 = res;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80896D5;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80896d4)) {return;}
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // The third ramp passes the same arguments as the first.
            ctx.R4 = 250;
            while (true) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
                ctx.R2 = (uint)((int)ctx.R4) >> 31;
                ctx.R2 = (uint)((int)ctx.R4 + (int)ctx.R2);
                ctx.R2 = (uint)((int)ctx.R2 >> 1);
                ctx.R0 = 1;
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = ctx.R2;
                {
                    uint addend_a = (uint)ctx.R4;
                    uint addend_b = 0;
                    uint result = addend_a + addend_b;
                    ctx.C = result < addend_a;
                    ctx.V = ((int)addend_a >= 0 == (int)addend_b >= 0) && ((int)addend_a >= 0 != (int)result >= 0);
                    ctx.R1 = (uint)(result);
                }
                {
                    uint res = 1;
                    ctx.N = ((int)res) < (int)0;
                    ctx.Z = res == 0;
                    ctx.R3 = res;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80896EB;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80896ea)) {return;}
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint res = 70;
                    ctx.N = ((int)res) < (int)0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80896F1;
                Funcs.DungeonRunFrameActions(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80896f0)) {return;}
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The loop runs until R4 goes negative, so R4 takes 250 down to 0 in 26 frames.
                // The compare against 0 does not set Z, and only N versus V decides the break.
                ctx.R4 -= 10;
                {
                    uint sub_a = (uint)ctx.R4;
                    uint sub_b = 0;
                    uint res = (uint)(sub_a - sub_b);
                    ctx.N = ((int)res) < 0;
                    ctx.C = sub_a >= sub_b;
                    ctx.V = (((int)sub_a >= 0 != (int)sub_b >= 0) && ((int)sub_a >= 0 != (int)res >= 0));
                }
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            {
                uint res = 70;
                ctx.N = ((int)res) < (int)0;
                ctx.Z = res == 0;
                ctx.R1 = res;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80896FF;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80896fe)) {return;}
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089703;
            // Called after the last wait; no arguments are set up for it here.
            Funcs.sub_8085EB0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8089702)) {return;}
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the 4-byte argument slot, pops R4, then pops the saved R14 into R0.
            ctx.R13 += 4;
            ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 0x47004700);
            ctx.R13 += 4;
            ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0);
            ctx.R13 += 4;
            JUMPTEMP = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(JUMPTEMP, (JUMPTEMP & 1) != 0);
            // The return target follows the same rule as before: equal to lr means a plain return,
            // and a target whose address minus 0x8089676 is below 148 lies inside this routine and
            // raises JumpError. Otherwise it goes to IndirectJump.
            if ((JUMPTEMP & ~1U) != lr) {
                if ((JUMPTEMP & ~1U) - 0x8089676 < 148) {
                    throw LibRecomp.Recomp.JumpError("RayquazaScreenFlash", 0x8089708, JUMPTEMP);
                }
                LibRecomp.Recomp.IndirectJump(ctx, JUMPTEMP);
            }
        }

        /// <summary>
        /// Calls CutsceneGetLeader, starts music 125, then makes a fixed series of calls with
        /// constant arguments. It finishes by passing two signed halfwords read through the
        /// returned value to sub_8085860.
        /// </summary>
        static public void sub_808970C(LibRecomp.RecompContext ctx) {
            uint lr = ctx.R14 & ~1U;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            uint JUMPTEMP;
            // Pushes R4 and R14 into the 8 bytes below R13.
            uint __addr = ctx.R13;
            __addr -= 8;
            Memory.Write32(__addr, ctx.R4);
            Memory.Write32((__addr + 4), ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 2);
            ctx.R13 -= 8;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089713;
            Funcs.CutsceneGetLeader(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8089712)) {return;}
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                // Adding 0 copies CutsceneGetLeader's R0 into R4, which survives the calls that
                // follow and serves later as the base address for the halfword loads.
                uint addend_a = (uint)ctx.R0;
                uint addend_b = 0;
                uint result = addend_a + addend_b;
                ctx.C = result < addend_a;
                ctx.V = ((int)addend_a >= 0 == (int)addend_b >= 0) && ((int)addend_a >= 0 != (int)result >= 0);
                ctx.R4 = (uint)(result);
            }
            {
                // 125 is the argument to DungeonStartNewBGM.
                uint res = 125;
                ctx.N = ((int)res) < (int)0;
                ctx.Z = res == 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808971B;
            Funcs.DungeonStartNewBGM(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808971a)) {return;}
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808971F;
            // No arguments are set up for sub_80854D4 here.
            Funcs.sub_80854D4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808971e)) {return;}
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // sub_8085930 gets R0 = 4.
                uint res = 4;
                ctx.N = ((int)res) < (int)0;
                ctx.Z = res == 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089725;
            Funcs.sub_8085930(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8089724)) {return;}
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // A fixed constant is passed in R0 as given; the next call also gets its own constant.
            ctx.R0 = 134769213;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808972B;
            Funcs.sub_80855E4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808972a)) {return;}
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 134781193;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089731;
            Funcs.sub_808563C(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8089730)) {return;}
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4;
            // Loads the halfwords at R4+4 and R4+6 sign-extended to 32 bits, then subtracts 3 from
            // the second. For example, halfwords 10 and 7 give arguments 10 and 4 to sub_8085860.
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x5EA15EA1);
            ctx.R2 = 6;
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xF7FCF7FC);
            {
                uint sub_a = (uint)ctx.R1;
                uint sub_b = 3;
                uint res = (uint)(sub_a - sub_b);
                ctx.N = ((int)res) < 0;
                ctx.Z = (res) == 0;
                ctx.C = sub_a >= sub_b;
                ctx.V = (((int)sub_a >= 0 != (int)sub_b >= 0) && ((int)sub_a >= 0 != (int)res >= 0));
                ctx.R1 = (uint)(res);
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808973F;
            Funcs.sub_8085860(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808973e)) {return;}
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, then the saved R14 into R0 as the return target.
            ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 0x47004700);
            ctx.R13 += 4;
            ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0x6A3D6A3D);
            ctx.R13 += 4;
            JUMPTEMP = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(JUMPTEMP, (JUMPTEMP & 1) != 0);
            // Equal to lr means a plain return. A target whose address minus 0x808970E is below 62
            // lies inside this routine and raises JumpError; others go to IndirectJump.
            if ((JUMPTEMP & ~1U) != lr) {
                if ((JUMPTEMP & ~1U) - 0x808970E < 62) {
                    throw LibRecomp.Recomp.JumpError("sub_808970C", 0x8089742, JUMPTEMP);
                }
                LibRecomp.Recomp.IndirectJump(ctx, JUMPTEMP);
            }
        }
    }
}
