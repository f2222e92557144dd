/*
 * Builds a record in a 348-byte stack area from a table entry picked by a byte index and passes it
 * to CreateRescueDescription. It then prints a fixed text and a formatted number, and calls
 * sub_80073E0. Guest state lives in ctx: registers R0–R14 and the N, Z, C, V flags change as each
 * emulated step would change them. Calls take arguments in R0–R3 plus the word at R13. Each step
 * adds its cost to Scheduler.Cycles. After every call the function checks for unwinding, and it
 * returns by comparing the popped address with the link register it had on entry.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using System.Runtime.CompilerServices;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_8030E48(RecompContext ctx) {
                // The return address is captured before the calls below overwrite R14. Bit 0 is
                // cleared so it can be compared with the popped target at the end.
                var jumpAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += 6 + ROMFetch(4, 4, 6, 3, 3);
                // Pending events are serviced only at this point in the function; cycles added
                // later are not checked against NextEvent here.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // Pushes R4, R5, R6 and R14 as four consecutive words, with the lowest register at
                // the lowest address. The sequential-access saving for the multi-word store is
                // then subtracted.
                var tmp = ctx.R13;
                ctx.R13 = tmp - 16;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R6);
                Memory.Write32(ctx.R13 + 12, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 4);
                ctx.R13 = tmp - 16;
                // R8 is copied into R6 and pushed as a fifth word, so 20 saved bytes sit above the
                // locals. The epilogue restores R8 the same way.
                ctx.R6 = ctx.R8;
                tmp = ctx.R13;
                ctx.R13 = tmp - 4;
                Memory.Write32(ctx.R13, ctx.R6);
                ctx.R13 = tmp - 4;
                // Reserves 348 bytes of locals. Every record offset below is relative to this new
                // R13.
                ctx.R13 = ctx.R13 - 348;
                ctx.R3 = 0x203B480;
                ctx.R4 = 0x203B324;
                ctx.R2 = Word(ctx.R4, 0x480048);
                ctx.R1 = Memory.Read8(ctx.R2 + 12, 0x18401840);
                // Scales the index byte by 48 using shifts and an add: (x<<1)+x, then <<4. For a
                // byte of 2 that gives 4+2=6, then 96, so R5 = table base + 96.
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 4;
                ctx.R1 = Word(ctx.R3, 0x69106910);
                tmp = ctx.R1;
                var tmp2 = ctx.R0;
                ctx.R5 = tmp + tmp2;
                ctx.N = (int)ctx.R5 < 0; ctx.Z = ctx.R5 == 0; ctx.C = ctx.R5 < tmp; ctx.V = (int)((tmp ^ ctx.R5) & (tmp2 ^ ctx.R5)) < 0;
                ctx.R0 = Word(ctx.R2 + 16, 0xFAA8FAA8);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The link value is the address after the call with bit 0 set, and TryResumeAt
                // gets the same address with bit 0 clear. If an unwind is in progress and cannot
                // resume there, the function returns at once without restoring saved registers or
                // R13.
                ctx.R14 = 0x8030E69;
                RecompiledFuncs.Funcs.sub_80073B8(ctx);
                if (IsUnwinding && !TryResumeAt(0x8030E68)) {
                    return;
                }
                Scheduler.Cycles += 5 + ROMFetch(5, 6, 9, 5, 3);
                // Starts the record at R13+4 that later goes to CreateRescueDescription. The word
                // at +0 comes from the current object's field at offset 16, and bytes 7, 0 and 0
                // go to R13+68, +70 and +72.
                ctx.R0 = Word(ctx.R4, 0x90019001);
                ctx.R0 = Word(ctx.R0 + 16, 0xA911A911);
                Memory.Write32(ctx.R13 + 4, ctx.R0);
                ctx.R1 = ctx.R13 + 68;
                ctx.R2 = 0;
                ctx.R0 = 7;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = ctx.R13;
                ctx.R0 = ctx.R0 + 70;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = ctx.R13 + 72;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                // Stores pointers into the selected entry: R5+4 at R13+12 and R5+20 at R13+16.
                ctx.R0 = ctx.R5 + 4;
                Memory.Write32(ctx.R13 + 12, ctx.R0);
                ctx.R0 = ctx.R0 + 16;
                Memory.Write32(ctx.R13 + 16, ctx.R0);
                ctx.R1 = ctx.R13 + 4;
                // The halfword at R5+12 is read twice and written to R13+20 and R13+22. The byte
                // at R13+24 is cleared through R2, which still holds 0.
                ctx.R0 = Halfword(ctx.R5 + 12, 0x89A889A8);
                Memory.Write16(ctx.R1 + 16, (ushort)ctx.R0);
                ctx.R0 = Halfword(ctx.R5 + 12, 0x1C081C08);
                Memory.Write16(ctx.R1 + 18, (ushort)ctx.R0);
                ctx.R0 = ctx.R1;
                Memory.Write8(ctx.R0 + 20, (byte)ctx.R2);
                ctx.R2 = ctx.R5;
                ctx.R2 = ctx.R2 + 34;
                // The byte at R5+34 picks the branch. Zero stores 5 at R13+50 (R1 is R13+4, plus
                // 46). Nonzero stores 2 there and copies the byte to R13+56.
                ctx.R0 = Memory.Read8(ctx.R2, 0xD107D107);
                tmp = ctx.R0;
                ctx.Z = tmp == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_8;
                }
                Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
                ctx.R1 = ctx.R1 + 46;
                ctx.R0 = 5;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_9;
            block_8:
                Scheduler.Cycles += 1 + ROMFetch(3, 2, 1, 1, 0);
                ctx.R1 = ctx.R13;
                ctx.R1 = ctx.R1 + 50;
                ctx.R0 = 2;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R1 = Memory.Read8(ctx.R2, 0x70017001);
                ctx.R0 = ctx.R13 + 56;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
            block_9:
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // The byte at R5+0 chooses the code stored at R13+69. Values 2 and 4 give 10, and
                // 5 gives 11. All other values, including 0, 1, 3 and anything above 5, give 9.
                // The signed less-or-equal test sends values below 2 straight to block_5, and 3
                // fails every equality test and reaches block_5 by falling through.
                ctx.R0 = Memory.Read8(ctx.R5, 0xD006D006);
                tmp = ctx.R0 - 2;
                ctx.Z = tmp == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_3;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                tmp = ctx.R0;
                tmp2 = 2;
                ctx.R1 = tmp - tmp2;
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.V = (int)((tmp ^ tmp2) & (tmp ^ ctx.R1)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_5;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                tmp = ctx.R0 - 4;
                ctx.Z = tmp == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_3;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                tmp = ctx.R0 - 5;
                ctx.Z = tmp == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_4;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_5;
            block_3:
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R13;
                tmp = ctx.R1;
                tmp2 = 69;
                ctx.R1 = tmp + tmp2;
                ctx.C = ctx.R1 < tmp; ctx.V = (int)((tmp ^ ctx.R1) & (tmp2 ^ ctx.R1)) < 0;
                ctx.R0 = 10;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_11;
            block_4:
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R13;
                tmp = ctx.R1;
                tmp2 = 69;
                ctx.R1 = tmp + tmp2;
                ctx.C = ctx.R1 < tmp; ctx.V = (int)((tmp ^ ctx.R1) & (tmp2 ^ ctx.R1)) < 0;
                ctx.R0 = 11;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_11;
            block_5:
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R13;
                tmp = ctx.R1;
                tmp2 = 69;
                ctx.R1 = tmp + tmp2;
                ctx.C = ctx.R1 < tmp; ctx.V = (int)((tmp ^ ctx.R1) & (tmp2 ^ ctx.R1)) < 0;
                ctx.R0 = 9;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            block_11:
                Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
                // On every path R1 is R13+69 and R0 holds the chosen code: 9, 10 or 11.
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                // CreateRescueDescription receives the start of the record, R13+4.
                ctx.R0 = ctx.R13 + 4;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030EF1;
                RecompiledFuncs.Funcs.CreateRescueDescription(ctx);
                if (IsUnwinding && !TryResumeAt(0x8030EF0)) {
                    return;
                }
                Scheduler.Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
                // The halfword at R5+16 is reduced modulo 10000 by __umodsi3, leaving at most four
                // decimal digits. For example, 23456 gives 3456.
                ctx.R0 = Halfword(ctx.R5 + 16, 0xF07FF07F);
                ctx.R1 = 10000;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030EF9;
                RecompiledFuncs.Funcs.__umodsi3(ctx);
                if (IsUnwinding && !TryResumeAt(0x8030EF8)) {
                    return;
                }
                Scheduler.Cycles += 4 + ROMFetch(9, 3, 2, 3, 1);
                tmp = ctx.R0;
                tmp2 = 0;
                ctx.R4 = tmp + tmp2;
                ctx.V = (int)((tmp ^ ctx.R4) & (tmp2 ^ ctx.R4)) < 0;
                // Shifting left and then right by 16 keeps the low 16 bits. The remainder is below
                // 10000, so it passes through unchanged into R4, which is used as the number after
                // the next call.
                ctx.R4 = ctx.R4 << 16;
                tmp = ctx.R4 >> 16;
                ctx.C = (ctx.R4 & 0x8000) != 0;
                ctx.R4 = tmp;
                // First print call: R2 holds 0x80E0934, R0 = 10 and R1 = 104. R3 is the word at
                // offset 16 of the object read from 0x203B324, and the word at R13 is a fifth
                // argument set to 0.
                ctx.R2 = 0x80E0934;
                ctx.R5 = 0x203B324;
                ctx.R0 = Word(ctx.R5, 0x20002000);
                ctx.R3 = Word(ctx.R0 + 16, 0x46804680);
                ctx.R0 = 0;
                // R8 holds 0 across the call so the fifth argument can be written as 0 again
                // before the second print. Its entry value is restored in the epilogue.
                ctx.R8 = ctx.R0;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 10;
                ctx.R1 = 104;
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030F15;
                RecompiledFuncs.Funcs.PrintStringOnWindow(ctx);
                if (IsUnwinding && !TryResumeAt(0x8030F14)) {
                    return;
                }
                Scheduler.Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                // sprintfStatic writes into the local area at R13+92, with 0x80E0938 in R1 and the
                // 16-bit remainder in R2. The buffer address is kept in R6 for the next print.
                ctx.R6 = ctx.R13 + 92;
                ctx.R1 = 0x80E0938;
                ctx.R0 = ctx.R6;
                tmp = ctx.R4;
                tmp2 = 0;
                ctx.R2 = tmp + tmp2;
                ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0; ctx.C = ctx.R2 < tmp; ctx.V = (int)((tmp ^ ctx.R2) & (tmp2 ^ ctx.R2)) < 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030F21;
                RecompiledFuncs.Funcs.sprintfStatic(ctx);
                if (IsUnwinding && !TryResumeAt(0x8030F20)) {
                    return;
                }
                Scheduler.Cycles += 2 + ROMFetch(4, 1, 2, 1, 1);
                ctx.R0 = Word(ctx.R5, 0x46404640);
                ctx.R3 = Word(ctx.R0 + 16, 0x90009000);
                ctx.R0 = ctx.R8;
                Memory.Write32(ctx.R13, ctx.R0);
                // The second print uses R0 = 68 and the same R1 = 104, with the formatted buffer
                // in R2 and the same object field in R3.
                ctx.R0 = 68;
                ctx.R1 = 104;
                ctx.R2 = ctx.R6;
                ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0; ctx.C = ctx.R2 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R2) & (0 ^ ctx.R2)) < 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030F33;
                RecompiledFuncs.Funcs.PrintStringOnWindow(ctx);
                if (IsUnwinding && !TryResumeAt(0x8030F32)) {
                    return;
                }
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
                // sub_80073E0 gets the word at offset 16 of the object read from 0x203B324, the
                // same source sub_80073B8 received at entry.
                ctx.R0 = Word(ctx.R5, 0xF7D6F7D6);
                ctx.R0 = Word(ctx.R0 + 16, 0xFA53FA53);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030F3B;
                RecompiledFuncs.Funcs.sub_80073E0(ctx);
                if (IsUnwinding && !TryResumeAt(0x8030F3A)) {
                    return;
                }
                Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
                // The epilogue mirrors the prologue. It drops the locals, pops R8 through R3, pops
                // R4–R6, then pops the saved R14 into R0 as the return target.
                ctx.R13 = ctx.R13 + 348;
                tmp = ctx.R13;
                ctx.R3 = Memory.Read32(tmp, 0xBC70BC70);
                ctx.R13 = tmp + 4;
                ctx.R8 = ctx.R3;
                tmp = ctx.R13;
                ctx.R4 = Memory.Read32(tmp, 0x47004700);
                ctx.R5 = Memory.Read32(tmp + 4, 0x47004700);
                ctx.R6 = Memory.Read32(tmp + 8, 0x47004700);
                Scheduler.Cycles -= SequentialSaving(tmp, 3);
                ctx.R13 = tmp + 12;
                tmp = ctx.R13;
                ctx.R0 = Memory.Read32(tmp, 0x0);
                ctx.R13 = tmp + 4;
                var target = ctx.R0;
                Scheduler.Cycles += JumpCycles(target, (target & 1) != 0);
                // Returns normally when the popped address matches the entry link register.
                // Otherwise a target within 270 bytes above 0x8030E4A raises JumpError, and any
                // other target goes through IndirectJump. The subtraction is unsigned, so targets
                // below 0x8030E4A wrap to large values and take IndirectJump.
                if ((target & ~1UL) != jumpAddr) {
                    if ((target & ~1UL) - 0x8030E4A < 270) {
                        throw JumpError("sub_8030E48", 0x8030F44, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
