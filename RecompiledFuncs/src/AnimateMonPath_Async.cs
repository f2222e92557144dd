/*
 * Takes two byte indices in R0 and R1 and looks up a packed start word and end word in a table,
 * each with x in the low signed halfword and y in the high one. It then moves a position stored at
 * offsets 0x52DC/0x52DE of the structure whose pointer is held at 0x0203B0E8 in a straight line
 * between them. The step count is half the larger of |dx| and |dy|. A direction index from
 * Atan2_4096 goes to AxResInitFile first, and each step writes the interpolated x and y before
 * three per-frame calls. R8–R10 and the stack slots at sp+20 and sp+24 carry values across those
 * calls.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Steps the mon sprite's position from its start point to its end point, updating
        /// the sprite and background once per step.  Stops early when either of the two
        /// lowest bits of the status halfword is set, then stores the end position and
        /// updates once more.
        /// </summary>
        public static void AnimateMonPath_Async(RecompContext ctx)
        {
            // Return address as it was on entry, with bit 0 cleared; the value popped at the end
            // is compared against it to choose between a plain return and an indirect jump.
            uint unwindSp = ctx.R14 & ~1u;
            // The entry cost is charged before anything runs, and pending scheduler events are
            // handled here once the cycle count reaches NextEvent.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(11,3,6,2,4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4–R7 and R14 as five words below R13, with R4 at the lowest address;
            // SequentialSaving then takes back part of the charge for the consecutive stores.
            uint _s1 = ctx.R13 - 20;
            Memory.Write32(_s1, (uint)(ctx.R4));
            Memory.Write32(_s1+4, (uint)(ctx.R5));
            Memory.Write32(_s1+8, (uint)(ctx.R6));
            Memory.Write32(_s1+12, (uint)(ctx.R7));
            Memory.Write32(_s1+16, (uint)(ctx.R14));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_s1,5);
            ctx.R13 = ctx.R13 - 20;
            // R8–R10 are copied into R5–R7 and pushed as a second block of three words, because
            // the body uses R8, R9 and R10 to keep values across the calls below.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _s2 = ctx.R13 - 12;
            Memory.Write32(_s2, (uint)(ctx.R5));
            Memory.Write32(_s2+4, (uint)(ctx.R6));
            Memory.Write32(_s2+8, (uint)(ctx.R7));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_s2,3);
            ctx.R13 = ctx.R13 - 12;
            // Reserves 28 bytes of locals: sp+0..8 hold the stack arguments for AxResInitFile,
            // sp+12/16 the vector for Atan2_4096, sp+20 the packed end word and sp+24 the end y.
            ctx.R13 = ctx.R13 - 28;
            // Shifting left 24 and then right 22 keeps only the low byte and multiplies it by 4,
            // turning each index into a word offset; index 3 gives table+12, and so does 0x103.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R1 << 24;
            ctx.R2 = 0x080D3F14;
            ctx.R0 = ctx.R0 >> 22;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R1 = ctx.R1 >> 22;
            ctx.R1 = ctx.R1 + ctx.R2;
            // The end word is kept at sp+20 for the final store, and its low signed halfword (end
            // x) goes to R5.
            ctx.R2 = Loads.Word(ctx.R1,0x23002300);
            Memory.Write32(ctx.R13 + 20, (uint)(ctx.R2));
            ctx.R3 = 0x0;
            ctx.R5 = Loads.SignedHalfword(ctx.R1 + ctx.R3,0x46894689);
            // The start word stays in R9 for the whole loop, and its low signed halfword (start x)
            // goes to R6.
            ctx.R1 = Loads.Word(ctx.R0,0x22002200);
            ctx.R9 = ctx.R1;
            ctx.R2 = 0x0;
            ctx.R6 = Loads.SignedHalfword(ctx.R0 + ctx.R2,0x2A002A00);
            // R2 becomes |endX − startX|. The N==V test is a signed "greater or equal to zero", so
            // only a negative difference is negated.
            ctx.R2 = ctx.R5 - ctx.R6;
            uint _f1 = ctx.R2;
            uint _r1 = _f1 - 0;
            ctx.N = ((int)_r1) < 0;
            ctx.V = ((int)((_f1 ^ 0u) & (_f1 ^ _r1))) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                ctx.R2 = 0x0 - ctx.R2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6,1,2,0,1);
            ctx.R3 = Loads.Word(ctx.R13 + 20,0x464B464B);
            // End y and start y are the arithmetic high halves of the packed words. End y is saved
            // at sp+24 and start y is kept in R8, and both are read again in every step.
            ctx.R0 = (uint)((int)ctx.R3 >> 16);
            ctx.R3 = ctx.R9;
            ctx.R1 = (uint)((int)ctx.R3 >> 16);
            // R3 keeps the signed dy for the Atan2 vector, while R4 is turned into |dy| below.
            ctx.R4 = ctx.R0 - ctx.R1;
            ctx.R3 = ctx.R4;
            Memory.Write32(ctx.R13 + 24, (uint)(ctx.R0));
            ctx.R8 = ctx.R1;
            uint _f2 = ctx.R4;
            uint _r2 = _f2 - 0;
            ctx.N = ((int)_r2) < 0;
            ctx.V = ((int)((_f2 ^ 0u) & (_f2 ^ _r2))) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                ctx.R4 = 0x0 - ctx.R4;
            }
            // If |dy| is less than |dx|, R4 takes |dx|, so R4 ends as the larger of the two.
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            uint _f3 = ctx.R4;
            uint _f4 = ctx.R2;
            uint _r3 = _f3 - _f4;
            ctx.N = ((int)_r3) < 0;
            ctx.V = ((int)((_f3 ^ _f4) & (_f3 ^ _r3))) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                ctx.R4 = ctx.R2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6,1,1,1,0);
            // Adding the sign bit before the arithmetic shift halves the value rounding toward
            // zero. R4 is the step count; for example dx = 10 and dy = −7 give a maximum of 10 and
            // 5 steps.
            ctx.R0 = ctx.R4 >> 31;
            ctx.R0 = ctx.R4 + ctx.R0;
            ctx.R4 = (uint)((int)ctx.R0 >> 1);
            // The vector for Atan2_4096 is stored as two words, startX − endX at sp+12 and endY −
            // startY at sp+16, and R0 points to it.
            uint _f = ctx.R6 - ctx.R5;
            ctx.N = ((int)_f) < 0; ctx.Z = _f == 0;
            ctx.C = ((ctx.R6 >= ctx.R5));
            ctx.V = ((int)((ctx.R6 ^ ctx.R5) & (ctx.R6 ^ _f))) < 0;
            ctx.R0 = ctx.R6 - ctx.R5;
            Memory.Write32(ctx.R13 + 12, (uint)(ctx.R0));
            Memory.Write32(ctx.R13 + 16, (uint)(ctx.R3));
            ctx.R0 = ctx.R13 + 12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // the call's branch
            // R14 is set to the address after the call with bit 0 set; TryResumeAt below receives
            // the same address with bit 0 clear.
            ctx.R14 = 0x080103A5;
            Funcs.Atan2_4096(ctx);
            // After each call, if unwinding is in progress and TryResumeAt does not accept this
            // return address, the method returns at once without running the rest.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080103A4)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,1,1,0,1);
            // The angle in R0 becomes a 0..7 index. R3 = angle − 1024, or angle − 513 when that is
            // negative, and is then shifted right by 9 and masked. For angle 1500: 476 >> 9 = 0;
            // for angle 0: −513 >> 9 = −2, and −2 & 7 = 6.
            ctx.R1 = 0xFFFFFC00;
            ctx.R3 = ctx.R0 + ctx.R1;
            uint _f5 = ctx.R3;
            uint _r4 = _f5 - 0;
            ctx.N = ((int)_r4) < 0;
            ctx.V = ((int)((_f5 ^ 0u) & (_f5 ^ _r4))) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,1,1,0,1);
                ctx.R2 = 0xFFFFFDFF;
                ctx.R3 = ctx.R0 + ctx.R2;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8,5,5,3,3);
            ctx.R3 = (uint)((int)ctx.R3 >> 9);
            ctx.R0 = 0x00000007;
            ctx.R3 = ctx.R3 & ctx.R0;
            // AxResInitFile receives the structure pointer + 0x5114 in R0, the word at pointer +
            // 0x110C in R1, 0 in R2 and the direction index in R3.
            ctx.R0 = 0x0203B0E8;
            ctx.R1 = Loads.Word(ctx.R0,0x18881888);
            ctx.R2 = 0x00005114;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R2 = 0x0000110C;
            uint _f6 = ctx.R1;
            uint _f7 = ctx.R2;
            uint _r5 = _f6 + _f7;
            ctx.C = ((_r5 < _f6));
            ctx.V = ((int)((_f6 ^ _r5) & (_f7 ^ _r5))) < 0;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = Loads.Word(ctx.R1,0x92009200);
            ctx.R2 = 0x00000000;
            // Stack arguments for AxResInitFile: 0 at sp+0, 0 at sp+4 and 1 at sp+8.
            Memory.Write32(ctx.R13 + 0, (uint)(ctx.R2));
            Memory.Write32(ctx.R13 + 4, (uint)(ctx.R2));
            ctx.R2 = 0x00000001;
            Memory.Write32(ctx.R13 + 8, (uint)(ctx.R2));
            ctx.R2 = 0;
            uint _f8 = ctx.R2;
            uint _r6 = _f8 - 0;
            ctx.N = ((int)_r6) < 0;
            ctx.Z = _r6 == 0;
            ctx.R2 = ctx.R2 - ctx.R2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // the call's branch
            ctx.R14 = 0x080103D5;
            Funcs.AxResInitFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080103D4)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            // R7 is the step counter i. When R4 is zero or negative the loop is skipped and only
            // the end position is written.
            ctx.R7 = 0x0;
            uint _f9 = ctx.R7;
            uint _f10 = ctx.R4;
            uint _r7 = _f9 - _f10;
            ctx.N = ((int)_r7) < 0;
            ctx.V = ((int)((_f9 ^ _f10) & (_f9 ^ _r7))) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                // R10 holds end x during the loop, because R5 is reused there for i*256.
                ctx.R10 = ctx.R5;
                while (true)  {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8,1,2,1,2);
                // Checking events once per step lets pending scheduler work run during a long
                // path.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = 0x0203B0E8;
                // The structure pointer is read again each step instead of being kept in a
                // register, so a change made by the previous step's calls is picked up.
                ctx.R6 = Loads.Word(ctx.R0,0x04180418);
                ctx.R3 = ctx.R9;
                // x(i) = startX + (i*256*dx / steps) / 256, with start x taken by sign-extending
                // the low half of R9.
                ctx.R0 = ctx.R3 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.R1 = ctx.R10;
                ctx.R0 = ctx.R1 - ctx.R0;
                // Example: with i = 1, 5 steps and dx = 10, 256*10/5 = 512, and 512 >> 8 = 2, so x
                // = startX + 2.
                ctx.R5 = ctx.R7 << 8;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = (uint)((int)(ctx.R5 * ctx.R0));
                uint _f21 = ctx.R4;
                uint _r15 = _f21 + 0u;
                ctx.N = ((int)_r15) < 0; ctx.Z = _r15 == 0;
                ctx.C = ((_r15 < _f21));
                ctx.V = ((int)((_f21 ^ _r15) & (0u ^ _r15))) < 0;
                ctx.R1 = ctx.R4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // the call's branch
                ctx.R14 = 0x080103F5;
                // __divsi3 divides R0 by R1 (the step count) as signed integers and returns the
                // quotient in R0.
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080103F4)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                uint _f11 = ctx.R0;
                uint _r8 = _f11 - 0;
                ctx.N = ((int)_r8) < 0;
                ctx.V = ((int)((_f11 ^ 0u) & (_f11 ^ _r8))) < 0;
                // Adding 255 to a negative quotient before the arithmetic shift by 8 makes the
                // division by 256 round toward zero: −512 gives −2 and −100 gives 0, while 512
                // gives 2.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    ctx.R0 = ctx.R0 + 0x000000FF;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6,2,3,1,2);
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                // The whole start word is added, but Write16 stores only the low 16 bits of the
                // sum, so start y in the high half does not reach the stored x.
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R2 = 0x000052DC;
                ctx.R1 = ctx.R6 + ctx.R2;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                // y follows the same formula, using end y from sp+24 and start y from R8, and is
                // stored at offset 0x52DE next to x.
                ctx.R3 = Loads.Word(ctx.R13 + 24,0x1A581A58);
                ctx.R1 = ctx.R8;
                ctx.R0 = ctx.R3 - ctx.R1;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = (uint)((int)(ctx.R5 * ctx.R0));
                uint _f22 = ctx.R4;
                uint _r16 = _f22 + 0u;
                ctx.N = ((int)_r16) < 0; ctx.Z = _r16 == 0;
                ctx.C = ((_r16 < _f22));
                ctx.V = ((int)((_f22 ^ _r16) & (0u ^ _r16))) < 0;
                ctx.R1 = ctx.R4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // the call's branch
                ctx.R14 = 0x08010413;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010412)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                uint _f12 = ctx.R0;
                uint _r9 = _f12 - 0;
                ctx.N = ((int)_r9) < 0;
                ctx.V = ((int)((_f12 ^ 0u) & (_f12 ^ _r9))) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    ctx.R0 = ctx.R0 + 0x000000FF;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,2,3,0,1);
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 = ctx.R0 + ctx.R8;
                ctx.R2 = 0x000052DE;
                uint _f13 = ctx.R6;
                uint _f14 = ctx.R2;
                uint _r10 = _f13 + _f14;
                ctx.N = ((int)_r10) < 0; ctx.Z = _r10 == 0;
                ctx.C = ((_r10 < _f13));
                ctx.V = ((int)((_f13 ^ _r10) & (_f14 ^ _r10))) < 0;
                ctx.R1 = ctx.R6 + ctx.R2;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                // Each step then runs the sprite update, the background update and the frame
                // actions, in that order.
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // the call's branch
                ctx.R14 = 0x08010427;
                Funcs.UpdateMonSpritePosition(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010426)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // the call's branch
                ctx.R14 = 0x0801042B;
                Funcs.UpdateBg(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801042A)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // the call's branch
                ctx.R14 = 0x0801042F;
                Funcs.WorldMap_RunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801042E)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4,1,1,1,1);
                ctx.R0 = 0x020255F0;
                // If either of the two low bits of the halfword read here is set, the loop ends
                // early; the end position is still written afterwards.
                ctx.R1 = Loads.Halfword(ctx.R0 + 2,0x40084008);
                ctx.R0 = 0x1;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint _f15 = ctx.R0;
                uint _r11 = _f15 - 0;
                ctx.Z = _r11 == 0;
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                ctx.R0 = 0x00000002;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint _f16 = ctx.R0;
                uint _r12 = _f16 - 0;
                ctx.Z = _r12 == 0;
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                // i is incremented and the loop stops once i >= steps, so i runs from 0 to steps−1
                // and the interpolation never reaches i = steps; the store after the loop supplies
                // the end point.
                uint _f17 = ctx.R7 + 1;
                ctx.R7 = ctx.R7 + 1;
                uint _f18 = ctx.R4;
                uint _r13 = _f17 - _f18;
                ctx.N = ((int)_r13) < 0;
                ctx.V = ((int)((_f17 ^ _f18) & (_f17 ^ _r13))) < 0;
                if (ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2,2,3,3,2);
            // A single Write32 at offset 0x52DC stores the packed end word, setting x at 0x52DC
            // and y at 0x52DE together.
            ctx.R0 = 0x0203B0E8;
            ctx.R0 = Loads.Word(ctx.R0,0x18C018C0);
            ctx.R3 = 0x000052DC;
            uint _f19 = ctx.R0;
            uint _f20 = ctx.R3;
            uint _r14 = _f19 + _f20;
            ctx.N = ((int)_r14) < 0; ctx.Z = _r14 == 0;
            ctx.C = ((_r14 < _f19));
            ctx.V = ((int)((_f19 ^ _r14) & (_f20 ^ _r14))) < 0;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R1 = Loads.Word(ctx.R13 + 20,0xF000F000);
            Memory.Write32(ctx.R0, (uint)(ctx.R1));
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // the call's branch
            ctx.R14 = 0x08010459;
            // The three per-frame calls run once more so the final position takes effect.
            Funcs.UpdateMonSpritePosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010458)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // the call's branch
            ctx.R14 = 0x0801045D;
            Funcs.UpdateBg(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801045C)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // the call's branch
            ctx.R14 = 0x08010461;
            Funcs.WorldMap_RunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010460)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3,0,2,1,2);
            // Frees the 28 bytes of locals, then restores R8–R10 through R3–R5 and pops R4–R7,
            // undoing the pushes in reverse order.
            ctx.R13 = ctx.R13 + 28;
            uint _s3 = ctx.R13+0;
            ctx.R3 = Memory.Read32(_s3,0x46A146A1);
            ctx.R4 = Memory.Read32(_s3+4,0x46A146A1);
            ctx.R5 = Memory.Read32(_s3+8,0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_s3,3);
            ctx.R13 = ctx.R13 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _s4 = ctx.R13+0;
            ctx.R4 = Memory.Read32(_s4,0x47004700);
            ctx.R5 = Memory.Read32(_s4+4,0x47004700);
            ctx.R6 = Memory.Read32(_s4+8,0x47004700);
            ctx.R7 = Memory.Read32(_s4+12,0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_s4,4);
            ctx.R13 = ctx.R13 + 16;
            uint _s5 = ctx.R13+0;
            // The saved R14 is popped into R0 and used as the return target.
            ctx.R0 = Memory.Read32(_s5,0x3F143F14); // pop {pc}
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1)) != 0);
            // When the target equals the entry return address, the method simply returns to its C#
            // caller.
            if ((ctx.R0&~1u) != unwindSp) {
                // Unsigned subtraction makes this one compare cover the 334 bytes starting at
                // 0x08010346. A target in that range raises JumpError, and any other target is
                // dispatched by IndirectJump.
                if ((ctx.R0&~1u) - 0x08010346 < 334u) {
                    throw Recomp.JumpError("AnimateMonPath_Async", 0x0801046E, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0); return;
            }
        }
    }
}
