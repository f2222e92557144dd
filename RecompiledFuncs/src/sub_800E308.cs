/*
 * Three routines that work on a shared RecompContext register set and guest memory, adding to the
 * Cycles counter as they go and servicing scheduler events on entry once Cycles reaches NextEvent.
 * sub_800E308 and sub_800E448 each build a 40-byte record at offsets 40..79 of an 80-byte stack
 * frame, copy it down to the frame base with memcpy, and pass it to sub_800E208 with kind 2 or 3.
 * sub_800E308 and sub_800E3AC turn an index from sub_800E2C0 into a 0xD0-byte entry of the table
 * whose base pointer is stored at 0x203B0CC, and then update fields of that entry. A lookup result
 * of 0xFFFFFFFF skips the update. Each routine pops its saved return address at the end. It then
 * returns to its C# caller when that address matches R14 at entry, and otherwise hands control to
 * IndirectJump.
 */
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;

#pragma warning disable CS0129, CS0219, CS1066

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a pointer in R0, kept in R4, and a second pointer in R1, kept in R7. It fills a
        /// record from fields at R4 and from the results of sub_800ECB8 and sub_800E750, then
        /// submits it with kind 2. When both sub_800E208 and sub_800E2C0 succeed, it copies four
        /// values into the matching table entry. R0 comes back as sub_800E208's result on success
        /// and 0xFFFFFFFF when either lookup returns 0xFFFFFFFF.
        /// </summary>
        public static void sub_800E308(RecompContext ctx) {
            // cj is the caller's return address with bit 0 (the Thumb bit) cleared; the epilogue
            // compares the popped address with it to choose between a plain C# return and
            // IndirectJump.
            uint cj = ctx.R14 & 0xFFFFFFFE;
            Cycles += 1 + ROMFetch(2, 1, 3, 0, 1);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as five words from R13-20 up to R13-4, lowest register at the
            // lowest address, on a full-descending stack.
            uint r13 = ctx.R13;
            uint r2 = r13 - 20;
            Write32(r2 + 0, ctx.R4);
            Write32(r2 + 4, ctx.R5);
            Write32(r2 + 8, ctx.R6);
            Write32(r2 + 12, ctx.R7);
            Write32(r2 + 16, ctx.R14);
            Cycles -= SequentialSaving(r2, 5);
            ctx.R13 = r13 - 20;
            // Reserves 80 more bytes: offsets 40..79 hold the record being assembled and offsets
            // 0..39 receive memcpy's copy of it.
            ctx.R13 = ctx.R13 - 80;
            ctx.R4 = ctx.R0;
            uint r0 = ctx.R1;
            uint r2_2 = 0;
            // Adding zero copies R1 into R7 and sets the flags from it, the same effect as a
            // flag-setting move; no branch reads these flags before the call.
            uint r7 = r0 + r2_2;
            ctx.N = (int)(r7) < 0;
            ctx.Z = r7 == 0;
            ctx.C = r7 < r0;
            ctx.V = (int)((r0 ^ r7) & (r2_2 ^ r7)) < 0;
            ctx.R7 = r7;
            // R0 gets the unsigned halfword at R4+0 as the argument to sub_800ECB8.
            ctx.R0 = Halfword(ctx.R4, 0xFCD1FCD1);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address after the call with bit 0 set, and the resume check below uses
            // the same address with bit 0 clear.
            ctx.R14 = 0x800E317;
            Funcs.sub_800ECB8(ctx);
            // While an unwind is in progress, a return point that TryResumeAt does not accept
            // makes the function return at once, so none of the later steps run.
            if (IsUnwinding && !TryResumeAt(0x800E316)) {
                return;
            }
            Cycles += 7 + ROMFetch(1, 0, 3, 10, 2);
            ctx.R1 = 0x6;
            // Record field 0 (sp+40) is the signed halfword at offset 6 of the pointer sub_800ECB8
            // returned in R0.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0x69206920);
            Write32(ctx.R13 + 40, ctx.R0);
            // Fields sp+44..sp+56 take the words at R4+16, R4+12, R4+4 and R4+8 in that order,
            // which is not ascending source order.
            ctx.R0 = Word(ctx.R4 + 16, 0x68E068E0);
            Write32(ctx.R13 + 44, ctx.R0);
            ctx.R0 = Word(ctx.R4 + 12, 0x68606860);
            Write32(ctx.R13 + 48, ctx.R0);
            ctx.R0 = Word(ctx.R4 + 4, 0x68A068A0);
            Write32(ctx.R13 + 52, ctx.R0);
            ctx.R0 = Word(ctx.R4 + 8, 0x22022202);
            Write32(ctx.R13 + 56, ctx.R0);
            uint r2_3 = 2;
            ctx.N = (int)(r2_3) < 0;
            ctx.Z = r2_3 == 0;
            ctx.R2 = r2_3;
            // sub_800E750 receives the signed halfword at R4+2 in R0 and the unsigned halfword at
            // R4+0 in R1.
            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 0xF000F000);
            ctx.R1 = Halfword(ctx.R4, 0xFA0DFA0D);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800E337;
            Funcs.sub_800E750(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E336)) {
                return;
            }
            Cycles += 3 + ROMFetch(6, 3, 2, 4, 1);
            // sp+60 gets sub_800E750's result and sp+64 gets 0xFFFF.
            Write32(ctx.R13 + 60, ctx.R0);
            ctx.R0 = 0xFFFF;
            Write32(ctx.R13 + 64, ctx.R0);
            ctx.R1 = ctx.R13 + 68;
            // The three words at 0x80B9C60 fill sp+68..sp+79, which completes the 40-byte record.
            ctx.R0 = 0x80B9C60;
            uint r0_2 = ctx.R0;
            uint r12 = r0_2;
            ctx.R2 = Read32(r12 + 0, 0xA90AA90A);
            ctx.R3 = Read32(r12 + 4, 0xA90AA90A);
            ctx.R5 = Read32(r12 + 8, 0xA90AA90A);
            Cycles -= SequentialSaving(r12, 3);
            ctx.R0 = r0_2 + 12;
            uint r1 = ctx.R1;
            uint r12_2 = r1;
            Write32(r12_2 + 0, ctx.R2);
            Write32(r12_2 + 4, ctx.R3);
            Write32(r12_2 + 8, ctx.R5);
            Cycles -= SequentialSaving(r12_2, 3);
            ctx.R1 = r1 + 12;
            ctx.R1 = ctx.R13 + 40;
            ctx.R0 = ctx.R13;
            uint r2_4 = 40;
            ctx.N = (int)(r2_4) < 0;
            ctx.Z = r2_4 == 0;
            ctx.R2 = r2_4;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800E34F;
            Funcs.memcpy(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E34E)) {
                return;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // sub_800E208 is called with 2 in R0 and the copied record in R1; sub_800E448 makes
            // the same call with 3.
            uint r0_3 = 2;
            ctx.N = (int)(r0_3) < 0;
            ctx.Z = r0_3 == 0;
            ctx.R0 = r0_3;
            ctx.R1 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800E357;
            Funcs.sub_800E208(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E356)) {
                return;
            }
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R5 = ctx.R0;
            // R6 = 0xFFFFFFFF is the sentinel tested against both lookup results. R5 keeps
            // sub_800E208's result across the next call because R4–R7 are callee-saved under the
            // ARM calling convention.
            ctx.R6 = 1;
            ctx.R6 = (uint)-(int)(ctx.R6);
            uint r0_4 = ctx.R5;
            uint r1_2 = ctx.R6;
            uint r0_5 = r0_4 - r1_2;
            ctx.N = (int)(r0_5) < 0;
            ctx.Z = r0_5 == 0;
            ctx.C = r0_4 >= r1_2;
            ctx.V = (int)((r0_4 ^ r1_2) & (r0_4 ^ r0_5)) < 0;
            // On a match nothing more is done, and R0 still holds that 0xFFFFFFFF for the caller.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint r0_6 = ctx.R5;
                uint r1_3 = 0;
                // The add of zero copies R5 into R0 as sub_800E2C0's argument.
                uint r0_7 = r0_6 + r1_3;
                ctx.N = (int)(r0_7) < 0;
                ctx.Z = r0_7 == 0;
                ctx.C = r0_7 < r0_6;
                ctx.V = (int)((r0_6 ^ r0_7) & (r1_3 ^ r0_7)) < 0;
                ctx.R0 = r0_7;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800E367;
                Funcs.sub_800E2C0(ctx);
                if (IsUnwinding && !TryResumeAt(0x800E366)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                uint r0_8 = ctx.R1;
                uint r1_4 = ctx.R6;
                uint r0_9 = r0_8 - r1_4;
                ctx.N = (int)(r0_9) < 0;
                ctx.Z = r0_9 == 0;
                ctx.C = r0_8 >= r1_4;
                ctx.V = (int)((r0_8 ^ r1_4) & (r0_8 ^ r0_9)) < 0;
                // A 0xFFFFFFFF from sub_800E2C0 also skips the update and leaves that value in R0.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 6 + ROMFetch(5, 2, 6, 5, 5);
                    // The entry address is the word at 0x203B0CC plus index*0xD0; for example,
                    // index 3 gives base+624.
                    ctx.R2 = 0x203B0CC;
                    ctx.R0 = 0xD0;
                    Cycles += Multiply(ctx.R1);
                    uint r0_10 = ctx.R0 * ctx.R1;
                    ctx.R1 = r0_10;
                    ctx.R0 = Word(ctx.R2, 0x1C111C11);
                    uint r2_5 = ctx.R0 + ctx.R1;
                    ctx.R2 = r2_5;
                    ctx.R1 = r2_5;
                    uint r1_5 = ctx.R1;
                    // Writes four values into the entry: the word at R4+4 to entry+188, the word
                    // at R7 to entry+192, the halfword at R4+2 to entry+196, and the entry's own
                    // word at +28 to entry+200.
                    ctx.R1 = r1_5 + 188;
                    ctx.R0 = Word(ctx.R4 + 4, 0x31043104);
                    Write32(ctx.R1, ctx.R0);
                    ctx.R1 = ctx.R1 + 4;
                    ctx.R0 = Word(ctx.R7, 0x88618861);
                    Write32(ctx.R1, ctx.R0);
                    ctx.R1 = Halfword(ctx.R4 + 2, 0x30C430C4);
                    uint r0_11 = r2_5;
                    ctx.R0 = r0_11 + 196;
                    Write16(ctx.R0, (ushort)ctx.R1);
                    uint r1_6 = r2_5;
                    ctx.R1 = r1_6 + 200;
                    ctx.R0 = Word(r2_5 + 28, 0x1C281C28);
                    Write32(ctx.R1, ctx.R0);
                    // R0 is set to R5 so the caller receives sub_800E208's result.
                    uint r0_12 = ctx.R5;
                    uint r1_7 = 0;
                    uint r0_13 = r0_12 + r1_7;
                    ctx.N = (int)(r0_13) < 0;
                    ctx.Z = r0_13 == 0;
                    ctx.C = r0_13 < r0_12;
                    ctx.V = (int)((r0_12 ^ r0_13) & (r1_7 ^ r0_13)) < 0;
                    ctx.R0 = r0_13;
                }
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Frees the 80-byte frame, pops R4–R7, then pops the saved R14 into R1 as the return
            // target.
            ctx.R13 = ctx.R13 + 80;
            uint r13_2 = ctx.R13;
            uint r2_6 = r13_2;
            ctx.R4 = Read32(r2_6 + 0, 0x47084708);
            ctx.R5 = Read32(r2_6 + 4, 0x47084708);
            ctx.R6 = Read32(r2_6 + 8, 0x47084708);
            ctx.R7 = Read32(r2_6 + 12, 0x47084708);
            Cycles -= SequentialSaving(r2_6, 4);
            ctx.R13 = r13_2 + 16;
            uint r13_3 = ctx.R13;
            uint r2_7 = r13_3;
            ctx.R1 = Read32(r2_7 + 0, 0);
            ctx.R13 = r13_3 + 4;
            uint r1_8 = ctx.R1;
            Cycles += JumpCycles(r1_8, (r1_8 & 1) != 0);
            // The unsigned subtract-and-compare tests whether the target lies in the 162 bytes
            // starting at 134275850. Addresses below that base wrap to large values and fail the <
            // test, so one compare checks both ends. For example, base+10 gives 10 and throws
            // JumpError, while any address outside the window goes to IndirectJump.
            if ((r1_8 & ~1U) != cj) {
                if ((r1_8 & ~1U) - 134275850U < 162U) throw JumpError("sub_800E308", 134275996U, r1_8);
                IndirectJump(ctx, r1_8);
                return;
            }
        }

        /// <summary>
        /// Looks up a table entry through sub_800E2C0 using the caller's R0. It stores the word at
        /// R1 at entry+24 and the R2 value at entry+36. It also rescales the halfwords at entry+28
        /// and entry+30 by (n-1)/n, where n is a quarter of the larger of two absolute differences
        /// read from the entry. Nothing is written when sub_800E2C0 returns 0xFFFFFFFF.
        /// </summary>
        public static void sub_800E3AC(RecompContext ctx) {
            uint cj = ctx.R14 & 0xFFFFFFFE;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            uint r13 = ctx.R13;
            uint r2 = r13 - 16;
            Write32(r2 + 0, ctx.R4);
            Write32(r2 + 4, ctx.R5);
            Write32(r2 + 8, ctx.R6);
            Write32(r2 + 12, ctx.R14);
            Cycles -= SequentialSaving(r2, 4);
            ctx.R13 = r13 - 16;
            // R4 and R6 keep the R1 pointer and the R2 value across the call, and sub_800E2C0 is
            // entered with the caller's R0 unchanged.
            ctx.R4 = ctx.R1;
            uint r0 = ctx.R2;
            uint r2_2 = 0;
            uint r6 = r0 + r2_2;
            ctx.N = (int)(r6) < 0;
            ctx.Z = r6 == 0;
            ctx.C = r6 < r0;
            ctx.V = (int)((r0 ^ r6) & (r2_2 ^ r6)) < 0;
            ctx.R6 = r6;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800E3B7;
            Funcs.sub_800E2C0(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E3B6)) {
                return;
            }
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R0 = 1;
            ctx.R0 = (uint)-(int)(ctx.R0);
            uint r0_2 = ctx.R1;
            uint r1 = ctx.R0;
            uint r0_3 = r0_2 - r1;
            ctx.N = (int)(r0_3) < 0;
            ctx.Z = r0_3 == 0;
            ctx.C = r0_2 >= r1;
            ctx.V = (int)((r0_2 ^ r1) & (r0_2 ^ r0_3)) < 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 5 + ROMFetch(6, 1, 5, 2, 5);
                // Uses the same entry formula as sub_800E308: the word at 0x203B0CC plus
                // index*0xD0.
                ctx.R2 = 0x203B0CC;
                ctx.R0 = 0xD0;
                Cycles += Multiply(ctx.R1);
                uint r0_4 = ctx.R0 * ctx.R1;
                ctx.R1 = r0_4;
                ctx.R0 = Word(ctx.R2, 0x68206820);
                ctx.R5 = ctx.R0 + ctx.R1;
                ctx.R0 = Word(ctx.R4, 0x1C281C28);
                Write32(ctx.R5 + 24, ctx.R0);
                ctx.R0 = ctx.R5;
                uint r0_5 = ctx.R0;
                ctx.R0 = r0_5 + 192;
                ctx.R2 = 0;
                // R2 = sh(entry+192) - sh(entry+188). The N==V test means signed >= 0, so a
                // negative difference is negated: 50 and 80 give -30, which becomes 30.
                ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 0x23002300);
                uint r0_6 = ctx.R0;
                ctx.R0 = r0_6 - 4;
                ctx.R3 = 0;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 0x2A002A00);
                uint r0_7 = ctx.R1;
                uint r2_3 = ctx.R0;
                uint r2_4 = r0_7 - r2_3;
                ctx.R2 = r2_4;
                uint r0_8 = r2_4;
                uint r1_2 = 0;
                uint r0_9 = r0_8 - r1_2;
                ctx.N = (int)(r0_9) < 0;
                ctx.V = (int)((r0_8 ^ r1_2) & (r0_8 ^ r0_9)) < 0;
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    uint r2_5 = ctx.R2;
                    uint r2_6 = 0 - r2_5;
                    ctx.R2 = r2_6;
                }
                Cycles += 2 + ROMFetch(6, 0, 2, 0, 2);
                uint r0_10 = ctx.R5;
                ctx.R0 = r0_10 + 194;
                ctx.R3 = 0;
                // R1 is computed the same way as |sh(entry+194) - sh(entry+190)|.
                ctx.R1 = SignedHalfword(ctx.R0 + ctx.R3, 0x23002300);
                uint r0_11 = ctx.R0;
                ctx.R0 = r0_11 - 4;
                ctx.R3 = 0;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 0x29002900);
                uint r0_12 = ctx.R1;
                uint r1_3 = ctx.R0;
                uint r1_4 = r0_12 - r1_3;
                ctx.R1 = r1_4;
                uint r0_13 = r1_4;
                uint r1_5 = 0;
                uint r0_14 = r0_13 - r1_5;
                ctx.N = (int)(r0_14) < 0;
                ctx.V = (int)((r0_13 ^ r1_5) & (r0_13 ^ r0_14)) < 0;
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    uint r1_6 = ctx.R1;
                    uint r1_7 = 0 - r1_6;
                    ctx.R1 = r1_7;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint r0_15 = ctx.R1;
                uint r1_8 = ctx.R2;
                uint r0_16 = r0_15 - r1_8;
                ctx.N = (int)(r0_16) < 0;
                ctx.V = (int)((r0_15 ^ r1_8) & (r0_15 ^ r0_16)) < 0;
                // When R1 < R2 (signed), R1 takes R2, so R1 ends as the larger of the two absolute
                // differences.
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    uint r1_9 = ctx.R2;
                    ctx.R1 = r1_9;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint r0_17 = ctx.R1;
                uint r1_10 = 0;
                uint r0_18 = r0_17 - r1_10;
                ctx.N = (int)(r0_18) < 0;
                ctx.V = (int)((r0_17 ^ r1_10) & (r0_17 ^ r0_18)) < 0;
                // Adding 3 to a negative value before the arithmetic shift by 2 makes the divide
                // by 4 round toward zero. For example, -5 becomes -2 and shifts to -1, where -5
                // shifted alone gives -2.
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    uint r1_11 = ctx.R1;
                    uint r1_12 = r1_11 + 3;
                    ctx.R1 = r1_12;
                }
                Cycles += 4 + ROMFetch(4, 1, 5, 4, 4);
                // n = R4 = larger difference / 4, and R1 = n-1 is the multiplier for both
                // halfwords.
                uint r4 = (uint)(((int)(ctx.R1)) >> 2);
                ctx.R4 = r4;
                uint r1_13 = r4;
                uint r1_14 = r1_13 - 1;
                ctx.R1 = r1_14;
                // entry+30 is raised by 9 and stored first, so the scaling below works on v+9; the
                // 9 is taken off again at the end.
                ctx.R0 = Halfword(ctx.R5 + 30, 0x83E883E8);
                uint r0_20 = ctx.R0;
                uint r0_21 = r0_20 + 9;
                ctx.R0 = r0_21;
                Write16(ctx.R5 + 30, (ushort)ctx.R0);
                ctx.R2 = 28;
                // Each product is stored with Write16, so only its low 16 bits remain, and the
                // next signed halfword read sign-extends them before the division.
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 0x83A883A8);
                Cycles += Multiply(ctx.R0);
                uint r0_24 = ctx.R1 * ctx.R0;
                ctx.R0 = r0_24;
                Write16(ctx.R5 + 28, (ushort)ctx.R0);
                ctx.R3 = 30;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R3, 0x83E883E8);
                Cycles += Multiply(ctx.R0);
                uint r0_27 = ctx.R1 * ctx.R0;
                ctx.R0 = r0_27;
                Write16(ctx.R5 + 30, (ushort)ctx.R0);
                ctx.R1 = 28;
                // __divsi3 divides R0 by R1 = n as signed values, and the quotient goes back to
                // entry+28. With n=10 and v28=100, the steps give 900 and then 90.
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 0xF0A2F0A2);
                uint r0_29 = r4;
                uint r1_20 = 0;
                uint r0_30 = r0_29 + r1_20;
                ctx.N = (int)(r0_30) < 0;
                ctx.Z = r0_30 == 0;
                ctx.C = r0_30 < r0_29;
                ctx.V = (int)((r0_29 ^ r0_30) & (r1_20 ^ r0_30)) < 0;
                ctx.R1 = r0_30;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800E42B;
                Funcs.__divsi3(ctx);
                if (IsUnwinding && !TryResumeAt(0x800E42A)) {
                    return;
                }
                Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
                Write16(ctx.R5 + 28, (ushort)ctx.R0);
                ctx.R2 = 30;
                // entry+30 is divided the same way and then reduced by 9. With v30=1 and n=10, the
                // steps give 10, 90, 9 and finally 0.
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 0xF0A2F0A2);
                uint r0_32 = r4;
                uint r1_22 = 0;
                uint r0_33 = r0_32 + r1_22;
                ctx.N = (int)(r0_33) < 0;
                ctx.Z = r0_33 == 0;
                ctx.C = r0_33 < r0_32;
                ctx.V = (int)((r0_32 ^ r0_33) & (r1_22 ^ r0_33)) < 0;
                ctx.R1 = r0_33;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800E437;
                Funcs.__divsi3(ctx);
                if (IsUnwinding && !TryResumeAt(0x800E436)) {
                    return;
                }
                Cycles += ROMFetch(1, 1, 0, 1, 0);
                uint r0_34 = ctx.R0;
                uint r1_23 = 9;
                uint r0_35 = r0_34 - r1_23;
                ctx.N = (int)(r0_35) < 0;
                ctx.Z = r0_35 == 0;
                ctx.C = r0_34 >= r1_23;
                ctx.V = (int)((r0_34 ^ r1_23) & (r0_34 ^ r0_35)) < 0;
                ctx.R0 = r0_35;
                Write16(ctx.R5 + 30, (ushort)ctx.R0);
                Write32(ctx.R5 + 36, ctx.R6);
            }
            // Pops R4–R6 and then the saved return address into R0, so on exit R0 holds that
            // address rather than a computed value.
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint r13_2 = ctx.R13;
            uint r2_7 = r13_2;
            ctx.R4 = Read32(r2_7 + 0, 0x47004700);
            ctx.R5 = Read32(r2_7 + 4, 0x47004700);
            ctx.R6 = Read32(r2_7 + 8, 0x47004700);
            Cycles -= SequentialSaving(r2_7, 3);
            ctx.R13 = r13_2 + 12;
            uint r13_3 = ctx.R13;
            uint r2_8 = r13_3;
            ctx.R0 = Read32(r2_8 + 0, 0);
            ctx.R13 = r13_3 + 4;
            uint r0_37 = ctx.R0;
            Cycles += JumpCycles(r0_37, (r0_37 & 1) != 0);
            // Uses the same return test as sub_800E308, with a 154-byte window starting at
            // 134276014.
            if ((r0_37 & ~1U) != cj) {
                if ((r0_37 & ~1U) - 134276014U < 154U) throw JumpError("sub_800E3AC", 134276160U, r0_37);
                IndirectJump(ctx, r0_37);
                return;
            }
        }

        /// <summary>
        /// Takes a byte in R0 and a pointer in R1. It builds a record with the same offsets as
        /// sub_800E308's, filled from GetTrapEffect's result, the word at R1, and fixed 0 and -1
        /// fields. It submits the record to sub_800E208 with kind 3 and leaves that call's result
        /// in R0.
        /// </summary>
        public static void sub_800E448(RecompContext ctx) {
            uint cj = ctx.R14 & 0xFFFFFFFE;
            Cycles += ROMFetch(5, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            uint r13 = ctx.R13;
            uint r2 = r13 - 8;
            Write32(r2 + 0, ctx.R4);
            Write32(r2 + 4, ctx.R14);
            Cycles -= SequentialSaving(r2, 2);
            ctx.R13 = r13 - 8;
            // Uses an 8-byte push of R4 and R14 plus the same 80-byte frame as sub_800E308.
            ctx.R13 = ctx.R13 - 80;
            uint r0 = ctx.R1;
            uint r1 = 0;
            uint r0_2 = r0 + r1;
            ctx.V = (int)((r0 ^ r0_2) & (r1 ^ r0_2)) < 0;
            ctx.R4 = r0_2;
            // Shifting left then right by 24 keeps only the low byte, so 0x1234 becomes 0x34
            // before it is passed to GetTrapEffect.
            ctx.R0 = ctx.R0 << 24;
            uint r0_3 = ctx.R0;
            uint r0_4 = r0_3 >> 24;
            ctx.N = (int)(r0_4) < 0;
            ctx.Z = r0_4 == 0;
            ctx.C = (r0_3 & (1U << 23)) != 0;
            ctx.R0 = r0_4;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800E457;
            Funcs.GetTrapEffect(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E456)) {
                return;
            }
            Cycles += 4 + ROMFetch(9, 5, 4, 8, 1);
            // Shifting left 16 then arithmetic right 16 sign-extends the low halfword: 0xFFFF
            // becomes -1 and 0x0005 stays 5.
            ctx.R0 = ctx.R0 << 16;
            uint r0_5 = ctx.R0;
            ctx.R0 = (uint)(((int)(r0_5)) >> 16);
            Write32(ctx.R13 + 40, ctx.R0);
            // Fills the record: sp+44 = 0, sp+48 = -1 (computed as 0 - 1), sp+52 = the word at the
            // R1 argument, sp+56 = 0, sp+60 = -1, and sp+64 = 0xFFFF.
            ctx.R2 = 0;
            Write32(ctx.R13 + 44, ctx.R2);
            ctx.R1 = 1;
            uint r0_6 = ctx.R1;
            uint r1_2 = 0;
            uint r1_3 = r1_2 - r0_6;
            ctx.C = r1_2 >= r0_6;
            ctx.V = (int)((r1_2 ^ r0_6) & (r1_2 ^ r1_3)) < 0;
            ctx.R1 = r1_3;
            Write32(ctx.R13 + 48, ctx.R1);
            ctx.R0 = Word(ctx.R4, 0x920E920E);
            Write32(ctx.R13 + 52, ctx.R0);
            Write32(ctx.R13 + 56, ctx.R2);
            Write32(ctx.R13 + 60, ctx.R1);
            ctx.R0 = 0xFFFF;
            Write32(ctx.R13 + 64, ctx.R0);
            ctx.R1 = ctx.R13 + 68;
            // R4 is reused as scratch for the table copy, since the argument pointer has already
            // been read.
            ctx.R0 = 0x80B9C60;
            uint r0_7 = ctx.R0;
            uint r12 = r0_7;
            ctx.R2 = Read32(r12 + 0, 0xA90AA90A);
            ctx.R3 = Read32(r12 + 4, 0xA90AA90A);
            ctx.R4 = Read32(r12 + 8, 0xA90AA90A);
            Cycles -= SequentialSaving(r12, 3);
            ctx.R0 = r0_7 + 12;
            uint r1_4 = ctx.R1;
            uint r12_2 = r1_4;
            Write32(r12_2 + 0, ctx.R2);
            Write32(r12_2 + 4, ctx.R3);
            Write32(r12_2 + 8, ctx.R4);
            Cycles -= SequentialSaving(r12_2, 3);
            ctx.R1 = r1_4 + 12;
            ctx.R1 = ctx.R13 + 40;
            ctx.R0 = ctx.R13;
            uint r2_2 = 40;
            ctx.N = (int)(r2_2) < 0;
            ctx.Z = r2_2 == 0;
            ctx.R2 = r2_2;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800E485;
            Funcs.memcpy(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E484)) {
                return;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            uint r0_8 = 3;
            ctx.N = (int)(r0_8) < 0;
            ctx.Z = r0_8 == 0;
            ctx.R0 = r0_8;
            ctx.R1 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800E48D;
            Funcs.sub_800E208(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E48C)) {
                return;
            }
            // Pops R4 and then the return address into R1, leaving sub_800E208's result untouched
            // in R0.
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 80;
            uint r13_2 = ctx.R13;
            uint r2_3 = r13_2;
            ctx.R4 = Read32(r2_3 + 0, 0x47084708);
            ctx.R13 = r13_2 + 4;
            uint r13_3 = ctx.R13;
            uint r2_4 = r13_3;
            ctx.R1 = Read32(r2_4 + 0, 0xFFFFFFFF);
            ctx.R13 = r13_3 + 4;
            uint r1_5 = ctx.R1;
            Cycles += JumpCycles(r1_5, (r1_5 & 1) != 0);
            if ((r1_5 & ~1U) != cj) {
                // Uses the same return test, here with an 82-byte window starting at 134276170.
                if ((r1_5 & ~1U) - 134276170U < 82U) throw JumpError("sub_800E448", 134276242U, r1_5);
                IndirectJump(ctx, r1_5);
                return;
            }
        }
    }
}
