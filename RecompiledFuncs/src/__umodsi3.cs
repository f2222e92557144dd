/*
 * Two routines run on a RecompContext of registers R0–R14 and flags N, Z, C and V, charging cycles
 * to Scheduler.Cycles for each step and calling Recomp.HandleEvents whenever that count reaches
 * Scheduler.NextEvent. __umodsi3 leaves the unsigned remainder R0 % R1 in R0; __pack_f reads an
 * unpacked float record at address R0 and leaves its packed 32-bit single-precision bits in R0.
 * Both use R13 as a downward-growing stack in Memory, pushing registers they clobber and popping
 * them before leaving. Both return the same way: if the target, with bit 0 cleared, equals the R14
 * value captured on entry, the C# method simply returns; a target inside a fixed address range
 * throws Recomp.JumpError; any other target goes to Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Computes R0 mod R1 by shift-and-subtract. The divisor is aligned under the dividend,
            /// first four bits at a time and then one bit at a time, then reduced in rounds of four
            /// subtractions. Bits collected in R2 mark subtractions that went past bit 0 and must
            /// be added back. Trace for R0 = 100, R1 = 7: R1 is aligned to 112 with R3 = 16; the
            /// first round leaves R0 = 2; the second round with R1 = 7 leaves R0 = 1 but
            /// over-subtracts 1 at the &gt;&gt;2 step; the fix-up adds it back, giving 2.
            /// </summary>
            public static void __umodsi3(RecompContext ctx) {
                // Return address from R14 with bit 0 cleared; each exit compares its jump target
                // against it to decide whether a plain C# return is enough.
                uint ia = ctx.R14 & unchecked((uint)~(uint)1);
                uint i;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // A zero divisor (R1 == 0) sets Z and branches to the division-by-zero path at
                // L__umodsi3_l10.
                i = ctx.R1;
                uint i0 = 0;
                uint i1 = i - i0;
                ctx.N = unchecked((int)i1) < 0;
                ctx.Z = i1 == 0;
                ctx.C = i >= i0;
                ctx.V = (((i ^ i0) & (i ^ i1)) & 0x80000000) != 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l10;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R3 is the current quotient bit; it is shifted in step with R1 so it always marks
                // how far the divisor has been moved left.
                ctx.R3 = 1;
                // Unsigned compare of dividend with divisor: if R0 < R1 the remainder is R0
                // itself, so the routine returns at once with R0 untouched and no stack use.
                uint ib = ctx.R0;
                uint ic = ctx.R1;
                uint id = ib - ic;
                ctx.N = unchecked((int)id) < 0;
                ctx.Z = id == 0;
                ctx.C = ib >= ic;
                ctx.V = (((ib ^ ic) & (ib ^ id)) & 0x80000000) != 0;
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Early return through R14; nothing was pushed, so R13 is left as it was on
                    // entry.
                    uint ie = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(ie, true);
                    if ((ie & unchecked((uint)~(uint)1)) == ia) return;
                    if ((ie & unchecked((uint)~(uint)1)) >= 134942302 && (ie & unchecked((uint)~(uint)1)) <= 134942491) throw Recomp.JumpError("__umodsi3", 134942310, ie);
                    Recomp.IndirectJump(ctx, ie);
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                uint ih = ctx.R13;
                // R4 is pushed because it is used below as a shift limit and temporary; each later
                // exit on this path pops it back.
                Memory.Write32(ih - 4, ctx.R4);
                ctx.R13 = ih - 4;
                // R4 = 1 << 28 caps the four-bit alignment loop so that shifting R1 left by 4
                // cannot carry its top bit out of the register.
                ctx.R4 = 1;
                ctx.R4 <<= 28;
            // Coarse alignment: while R1 is below both 1 << 28 and the dividend, R1 and R3 are
            // shifted left by 4. For R0 = 100, R1 = 7 one pass gives R1 = 112, R3 = 16, and the
            // loop stops because 112 >= 100.
            L__umodsi3_l1:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint ii = ctx.R1;
                uint ij = ctx.R4;
                ctx.C = ii >= ij;
                if (ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint ik = ctx.R1;
                uint il = ctx.R0;
                ctx.C = ik >= il;
                if (ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 <<= 4;
                ctx.R3 <<= 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L__umodsi3_l1;
            L__umodsi3_l3:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R4 becomes 1 << 31, the cap for the one-bit alignment loop that follows.
                ctx.R4 <<= 3;
            // Fine alignment: while R1 is below 1 << 31 and below the dividend, R1 and R3 move
            // left by one bit; this stops with R1 at or just above R0.
            L__umodsi3_l5:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint im = ctx.R1;
                uint in_ = ctx.R4;
                ctx.C = im >= in_;
                if (ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint io = ctx.R1;
                uint ip = ctx.R0;
                ctx.C = io >= ip;
                if (ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 <<= 1;
                ctx.R3 <<= 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L__umodsi3_l5;
            L__umodsi3_l8:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Each round of four subtractions starts here; R2 is reset so that it only records
                // the bits from the last round, which the fix-up after the loop reads.
                ctx.R2 = 0;
                uint iq = ctx.R0;
                uint ir = ctx.R1;
                ctx.C = iq >= ir;
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l12;
                }
                // Subtract the aligned divisor when it fits.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint is_ = ctx.R0;
                uint it = ctx.R1;
                ctx.R0 = is_ - it;
            L__umodsi3_l12:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Tries the divisor halved; when it fits, it is subtracted and ROR(R3, 1) is ORed
                // into R2. ROR only wraps a bit into the top three bits of R2 when R3 is below 2,
                // i.e. when this step went past bit 0 of the quotient.
                ctx.R4 = ctx.R1 >> 1;
                uint iu = ctx.R0;
                uint iv = ctx.R4;
                ctx.C = iu >= iv;
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l13;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                uint iw = ctx.R0;
                uint ix = ctx.R4;
                uint iy = iw - ix;
                ctx.C = iw >= ix;
                ctx.R0 = iy;
                // R12 keeps R3 because R3 is overwritten by the rotate; R3 is restored right after
                // the OR.
                ctx.R12 = ctx.R3;
                ctx.R4 = 1;
                ctx.R3 = Shifter.ROR(ctx.R3, ctx.R4 & 0xFF);
                ctx.R2 = ctx.R2 | ctx.R3;
                ctx.R3 = ctx.R12;
            L__umodsi3_l13:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Same step with the divisor quartered and R3 rotated by 2; for R3 = 1 this sets
                // bit 30 of R2.
                ctx.R4 = ctx.R1 >> 2;
                uint iz = ctx.R0;
                uint ja = ctx.R4;
                ctx.C = iz >= ja;
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l14;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                uint jb = ctx.R0;
                uint jc = ctx.R4;
                uint jd = jb - jc;
                ctx.C = jb >= jc;
                ctx.R0 = jd;
                ctx.R12 = ctx.R3;
                ctx.R4 = 2;
                ctx.R3 = Shifter.ROR(ctx.R3, ctx.R4 & 0xFF);
                ctx.R2 = ctx.R2 | ctx.R3;
                ctx.R3 = ctx.R12;
            L__umodsi3_l14:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Same step with the divisor divided by 8 and R3 rotated by 3; for R3 = 1 this
                // sets bit 29 of R2.
                ctx.R4 = ctx.R1 >> 3;
                uint je = ctx.R0;
                uint jf = ctx.R4;
                ctx.C = je >= jf;
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l15;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                uint jg = ctx.R0;
                uint jh = ctx.R4;
                uint ji = jg - jh;
                ctx.C = jg >= jh;
                ctx.R0 = ji;
                ctx.R12 = ctx.R3;
                ctx.R4 = 3;
                ctx.R3 = Shifter.ROR(ctx.R3, ctx.R4 & 0xFF);
                ctx.R2 = ctx.R2 | ctx.R3;
                ctx.R3 = ctx.R12;
            L__umodsi3_l15:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R12 saves this round's R3 for the fix-up, which rebuilds the rotated bits from
                // it.
                ctx.R12 = ctx.R3;
                uint jj = ctx.R0;
                uint jk = 0;
                uint jl = jj - jk;
                ctx.Z = jl == 0;
                ctx.V = (((jj ^ jk) & (jj ^ jl)) & 0x80000000) != 0;
                // A zero remainder ends the loop early; nothing more can be subtracted.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l16;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Moves the quotient bit down four places; once it reaches zero the bit-0 round
                // has been done and the loop ends.
                uint jm = ctx.R3 >> 4;
                ctx.Z = jm == 0;
                ctx.R3 = jm;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l16;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The divisor moves down four places to match R3, and the next round of four
                // subtractions starts.
                ctx.R1 >>= 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L__umodsi3_l8;
            L__umodsi3_l16:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R4 = 14 << 28 = 0xE0000000, the mask of the three bits the rotates can wrap
                // into; R2 keeps only those.
                ctx.R4 = 14;
                uint jn = ctx.R4 << 28;
                ctx.C = (ctx.R4 & 0x10) != 0;
                ctx.R4 = jn;
                uint jo = ctx.R2 & ctx.R4;
                ctx.N = unchecked((int)jo) < 0;
                ctx.Z = jo == 0;
                ctx.R2 = jo;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l19;
                }
                // No subtraction went past bit 0, so the remainder is already correct: pop R4 and
                // return through R14.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint jp = ctx.R13;
                uint jq = jp;
                ctx.R4 = Memory.Read32(jq, 1180911203u);
                ctx.R13 = jp + 4;
                uint jr = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(jr, true);
                if ((jr & unchecked((uint)~(uint)1)) == ia) return;
                if ((jr & unchecked((uint)~(uint)1)) >= 134942302 && (jr & unchecked((uint)~(uint)1)) <= 134942491) throw Recomp.JumpError("__umodsi3", 134942434, jr);
                Recomp.IndirectJump(ctx, jr);
                return;
            L__umodsi3_l19:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Fix-up, >>3 step: if bit 29 of R2 is set, R1 >> 3 is added back to R0. In the
                // trace with R1 = 7 this adds 0.
                ctx.R3 = ctx.R12;
                ctx.R4 = 3;
                uint js = Shifter.ROR(ctx.R3, ctx.R4 & 0xFF);
                ctx.C = Shifter.RORCarry(ctx.R3, ctx.R4 & 0xFF, ctx.C);
                ctx.R3 = js;
                uint jt = ctx.R2 & ctx.R3;
                ctx.Z = jt == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l20;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = ctx.R1 >> 3;
                uint ju = ctx.R0;
                uint jv = ctx.R4;
                uint jw = ju + jv;
                ctx.C = jw < ju;
                ctx.V = (((ju ^ jw) & (jv ^ jw)) & 0x80000000) != 0;
                ctx.R0 = jw;
            L__umodsi3_l20:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Fix-up, >>2 step: if bit 30 of R2 is set, R1 >> 2 is added back. In the trace
                // this adds 1, giving R0 = 2.
                ctx.R3 = ctx.R12;
                ctx.R4 = 2;
                uint jx = Shifter.ROR(ctx.R3, ctx.R4 & 0xFF);
                ctx.C = Shifter.RORCarry(ctx.R3, ctx.R4 & 0xFF, ctx.C);
                ctx.R3 = jx;
                uint jy = ctx.R2 & ctx.R3;
                ctx.Z = jy == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l21;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = ctx.R1 >> 2;
                uint jz = ctx.R0;
                uint ka = ctx.R4;
                uint kb = jz + ka;
                ctx.C = kb < jz;
                ctx.V = (((jz ^ kb) & (ka ^ kb)) & 0x80000000) != 0;
                ctx.R0 = kb;
            L__umodsi3_l21:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Fix-up, >>1 step: if bit 31 of R2 is set, R1 >> 1 is added back.
                ctx.R3 = ctx.R12;
                ctx.R4 = 1;
                uint kc = Shifter.ROR(ctx.R3, ctx.R4 & 0xFF);
                ctx.C = Shifter.RORCarry(ctx.R3, ctx.R4 & 0xFF, ctx.C);
                ctx.R3 = kc;
                uint kd = ctx.R2 & ctx.R3;
                ctx.N = unchecked((int)kd) < 0;
                ctx.Z = kd == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__umodsi3_l22;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = ctx.R1 >> 1;
                uint ke = ctx.R0;
                uint kf = ctx.R4;
                uint kg = ke + kf;
                ctx.N = unchecked((int)kg) < 0;
                ctx.Z = kg == 0;
                ctx.C = kg < ke;
                ctx.V = (((ke ^ kg) & (kf ^ kg)) & 0x80000000) != 0;
                ctx.R0 = kg;
            L__umodsi3_l22:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pops the R4 pushed after the early-return check, then returns through R14 with
                // the remainder in R0.
                uint kh = ctx.R13;
                uint ki = kh;
                ctx.R4 = Memory.Read32(ki, 3036722432u);
                ctx.R13 = kh + 4;
                uint kj = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(kj, true);
                if ((kj & unchecked((uint)~(uint)1)) == ia) return;
                if ((kj & unchecked((uint)~(uint)1)) >= 134942302 && (kj & unchecked((uint)~(uint)1)) <= 134942491) throw Recomp.JumpError("__umodsi3", 134942480, kj);
                Recomp.IndirectJump(ctx, kj);
                return;
            L__umodsi3_l10:
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                // Division by zero: R14 is pushed because it is overwritten by the call below; the
                // popped copy later becomes the return target.
                uint kk = ctx.R13;
                Memory.Write32(kk - 4, ctx.R14);
                ctx.R13 = kk - 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address passed to __div0 in R14; bit 0 is set, and it differs from the
                // resume address checked just after the call.
                ctx.R14 = 134942489;

                Funcs.__div0(ctx);
                // If the call left the program unwinding and execution cannot resume at this
                // point, the method stops here without touching R0 or the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134942488)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // After __div0 the result is zero: R0 = 0, with N and Z set from it.
                uint kl = 0;
                ctx.N = unchecked((int)kl) < 0;
                ctx.Z = kl == 0;
                ctx.R0 = kl;
                uint km = ctx.R13;
                // Pops the saved return address straight into the jump target instead of into R14.
                uint kn = Memory.Read32(km, 1757571266u);
                ctx.R13 = km + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(kn, true);
                if ((kn & unchecked((uint)~(uint)1)) == ia) return;
                if ((kn & unchecked((uint)~(uint)1)) >= 134942302 && (kn & unchecked((uint)~(uint)1)) <= 134942491) throw Recomp.JumpError("__umodsi3", 134942490, kn);
                Recomp.IndirectJump(ctx, kn);
                return;
            }
            /// <summary>
            /// Packs the record at R0 into single-precision bits. It reads a class code from [R0],
            /// a sign from [R0+4], an exponent from [R0+8] and a fraction from [R0+12]. Classes 0
            /// and 1 give exponent 255 with fraction bit 20 set, class 4 gives exponent 255 with
            /// fraction 0, class 2 or a zero fraction give exponent 0, and other values are
            /// range-checked, denormalised or rounded. Every path joins at L__pack_f_l45, which
            /// assembles the fields.
            /// </summary>
            public static void __pack_f(RecompContext ctx) {
                // Caller's return address without bit 0, checked against the popped target at the
                // end.
                uint qa = ctx.R14 & unchecked((uint)~(uint)1);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Pushes R4, R5, R6 and R14 in one four-word block; the cycle charge is reduced
                // because the four stores are sequential.
                uint hg = ctx.R13;
                uint hh = hg - 16;
                Memory.Write32(hh, ctx.R4);
                Memory.Write32(hh + 4, ctx.R5);
                Memory.Write32(hh + 8, ctx.R6);
                Memory.Write32(hh + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(hh, 4);
                ctx.R13 = hg - 16;
                // R2 = fraction, R6 = sign, R3 = class; R5, which becomes the biased exponent,
                // starts at 0.
                ctx.R2 = Loads.Word(ctx.R0 + 12, 620766464u);
                ctx.R6 = Loads.Word(ctx.R0 + 4, 553656576u);
                ctx.R5 = 0;
                ctx.R1 = 0;
                ctx.R3 = Loads.Word(ctx.R0, 3623933952u);
                uint hi = ctx.R3;
                uint hj = 1;
                uint hk = hi - hj;
                ctx.Z = hk == 0;
                ctx.C = hi >= hj;
                // R3 - 1 either borrows (R3 == 0) or gives zero (R3 == 1); in both cases R1 = 1
                // and the NaN path is taken, while R3 = 3 falls through with R1 = 0.
                if (!ctx.C || ctx.Z) goto L__pack_f_l30;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L__pack_f_l31;
            L__pack_f_l30:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1;
            L__pack_f_l31:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint hl = ctx.R1;
                ctx.Z = hl == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__pack_f_l32;
                }
                // NaN: exponent 255, and fraction bit 20 is set (128 << 13 = 0x100000).
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R5 = 255;
                ctx.R0 = 128;
                ctx.R0 <<= 13;
                ctx.R2 = ctx.R2 | ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L__pack_f_l45;
            L__pack_f_l32:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0;
                // Class 4 leads to L__pack_f_l33, which gives exponent 255 and fraction 0.
                uint hm = ctx.R3 - 4;
                ctx.Z = hm == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__pack_f_l36;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1;
            L__pack_f_l36:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint hn = ctx.R1;
                ctx.Z = hn == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__pack_f_l33;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0;
                // Class 2 gives a zero fraction with exponent 0.
                uint ho = ctx.R3 - 2;
                ctx.Z = ho == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__pack_f_l41;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1;
            L__pack_f_l41:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint hp = ctx.R1;
                ctx.Z = hp == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__pack_f_l42;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R2 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L__pack_f_l45;
            L__pack_f_l42:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A zero fraction in any other class also packs with exponent 0.
                uint hq = ctx.R2;
                ctx.Z = hq == 0;
                if (!ctx.Z) goto L__pack_f_l44;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L__pack_f_l45;
            L__pack_f_l44:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Loads the exponent and compares it, signed, with -126, the lowest exponent that
                // is not denormalised.
                ctx.R0 = Loads.Word(ctx.R0 + 8, 1113277019u);
                ctx.R3 = 126;
                ctx.R3 = 0 - ctx.R3;
                uint hr = ctx.R0;
                uint hs = ctx.R3;
                uint ht = hr - hs;
                ctx.N = unchecked((int)ht) < 0;
                ctx.V = (((hr ^ hs) & (hr ^ ht)) & 0x80000000) != 0;
                if (ctx.N != ctx.V) goto L__pack_f_l51;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L__pack_f_l52;
            L__pack_f_l51:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Denormal: shift = -126 - exponent; for an exponent of -130 the shift is 4. A
                // shift above 25 clears the fraction entirely.
                ctx.R0 = ctx.R3 - ctx.R0;
                uint hu = ctx.R0;
                uint hv = 25;
                uint hw = hu - hv;
                ctx.N = unchecked((int)hw) < 0;
                ctx.Z = hw == 0;
                ctx.C = hu >= hv;
                ctx.V = (((hu ^ hv) & (hu ^ hw)) & 0x80000000) != 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__pack_f_l54;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R2 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L__pack_f_l63;
            L__pack_f_l54:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Shifts the fraction right by the computed amount; the exponent field stays 0.
                ctx.R2 = Shifter.LSR(ctx.R2, ctx.R0 & 0xFF);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L__pack_f_l63;
            L__pack_f_l52:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // An exponent above 127 falls through to L__pack_f_l33 and packs as exponent 255,
                // fraction 0.
                uint hx = ctx.R0;
                uint hy = 127;
                uint hz = hx - hy;
                ctx.N = unchecked((int)hz) < 0;
                ctx.Z = hz == 0;
                ctx.V = (((hx ^ hy) & (hx ^ hz)) & 0x80000000) != 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__pack_f_l55;
                }
            L__pack_f_l33:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = 255;
                ctx.R2 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L__pack_f_l45;
            L__pack_f_l55:
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Biased exponent = exponent + 127; for an exponent of 1 this gives 128.
                ctx.R5 = ctx.R0;
                ctx.R5 = ctx.R5 + 127;
                ctx.R0 = 127;
                // Rounds to nearest on the low seven bits. If they are exactly 64, 64 is added
                // only when bit 7 is set, so ties go to even. Otherwise 63 is added, which carries
                // into bit 7 only when the low bits exceed 64.
                ctx.R0 = ctx.R0 & ctx.R2;
                uint hz2 = ctx.R0 - 64;
                ctx.Z = hz2 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__pack_f_l60;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 & ctx.R2;
                uint ia2 = ctx.R0;
                ctx.Z = ia2 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__pack_f_l59;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 64;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L__pack_f_l59;
            L__pack_f_l60:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 63;
            L__pack_f_l59:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // If rounding carried into bit 31 (signed negative), the fraction is halved and
                // the exponent raised by one.
                uint ib2 = ctx.R2;
                uint ic2 = 0;
                uint id2 = ib2 - ic2;
                ctx.N = unchecked((int)id2) < 0;
                ctx.V = (((ib2 ^ ic2) & (ib2 ^ id2)) & 0x80000000) != 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L__pack_f_l63;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 >> 1;
                ctx.R5 = ctx.R5 + 1;
            L__pack_f_l63:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Drops the seven low bits used for rounding.
                ctx.R2 = ctx.R2 >> 7;
            L__pack_f_l45:
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(13, 4, 4, 0, 4);
                // Assembly: fraction in bits 0–22, exponent masked to 8 bits in bits 23–30, sign
                // bit 0 of R6 in bit 31. Each mask clears exactly the bits written next, so no bit
                // of the old R4 survives.
                ctx.R0 = 8388607;
                ctx.R2 = ctx.R2 & ctx.R0;
                ctx.R0 = 4286578688;
                ctx.R4 = ctx.R4 & ctx.R0;
                ctx.R4 = ctx.R4 | ctx.R2;
                ctx.R0 = 255;
                ctx.R5 = ctx.R5 & ctx.R0;
                ctx.R1 = ctx.R5 << 23;
                ctx.R0 = 2155872255;
                ctx.R4 = ctx.R4 & ctx.R0;
                ctx.R4 = ctx.R4 | ctx.R1;
                ctx.R1 = ctx.R6 << 31;
                ctx.R0 = 2147483647;
                ctx.R4 = ctx.R4 & ctx.R0;
                ctx.R4 = ctx.R4 | ctx.R1;
                // Result moves to R0 with flags set as for an add of zero.
                uint ie2 = ctx.R4;
                uint if2 = 0;
                uint ig2 = ie2 + if2;
                ctx.N = unchecked((int)ig2) < 0;
                ctx.Z = ig2 == 0;
                ctx.C = ig2 < ie2;
                ctx.V = (((ie2 ^ ig2) & (if2 ^ ig2)) & 0x80000000) != 0;
                ctx.R0 = ig2;
                uint ih2 = ctx.R13;
                uint ii2 = ih2;
                // Pops R4–R6 and the return address from the four-word block pushed at entry, with
                // the same sequential-access cycle reduction.
                ctx.R4 = Memory.Read32(ii2, 8323199u);
                ctx.R5 = Memory.Read32(ii2 + 4, 8323199u);
                ctx.R6 = Memory.Read32(ii2 + 8, 8323199u);
                uint ij2 = Memory.Read32(ii2 + 12, 8323199u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ii2, 4);
                ctx.R13 = ih2 + 16;
                Scheduler.Cycles += CPUTiming.JumpCycles(ij2, true);
                if ((ij2 & unchecked((uint)~(uint)1)) == qa) return;
                if ((ij2 & unchecked((uint)~(uint)1)) >= 134942494 && (ij2 & unchecked((uint)~(uint)1)) <= 134942675) throw Recomp.JumpError("__pack_f", 134942658, ij2);
                Recomp.IndirectJump(ctx, ij2);
                return;
            }
        }
    }
}
