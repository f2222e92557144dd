/*
 * Resets fields of the structure whose address arrives in r0, draws a number of rows through
 * sub_8003810, makes two more calls and returns, while counting cycles as it goes. After
 * CloseOpenedFiles it writes fixed values at offsets from that base, which is kept in r7. It
 * zeroes a 14-record table at offset 0 and a 2-record table at offset 992. It then reads a start
 * value at offset 1324 and a row count at offset 1326, and each row makes 16 calls with
 * consecutive 16-bit indices. Finally it calls sub_80A3BB0 and CallMapTilemapRenderFunc, sets the
 * byte at offset 1322 to 1, restores the saved registers and returns through the popped link
 * value.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // Function at 080a2e64.
        public static void sub_80A2E64(RecompContext ctx) {
            // Bit 0 of the link register holds the Thumb state, so it is cleared here to let the
            // final pop be compared with the caller's address whatever that bit is.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Block 0 (080a2e64..080a2e72)
            // 080a2e64	push	{r4,r5,r6,r7,lr}
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            // Events are serviced once the cycle counter reaches the next scheduled event; the
            // same check is made at the head of every loop below, so long loops do not hold them
            // back.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { uint _sp = ctx.R13; uint _a = _sp - 20u; Write32(_a, ctx.R4); Write32(_a + 4u, ctx.R5);
               Write32(_a + 8u, ctx.R6); Write32(_a + 12u, ctx.R7); Write32(_a + 16u, ctx.R14);
               // The whole push is charged once as a sequential burst of 5 words, and the stack
               // pointer moves only after all the stores.
               Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 5); ctx.R13 = _sp - 20u; }
            // 080a2e66	mov	r7, r10
            ctx.R7 = ctx.R10;
            // 080a2e68	mov	r6, r9
            ctx.R6 = ctx.R9;
            // 080a2e6a	mov	r5, r8
            ctx.R5 = ctx.R8;
            // 080a2e6c	push	{r5,r6,r7}
            { uint _sp = ctx.R13; uint _a = _sp - 12u; Write32(_a, ctx.R5); Write32(_a + 4u, ctx.R6);
               Write32(_a + 8u, ctx.R7);
               // r8 to r10 are saved through r5 to r7 because Thumb push stores only low
               // registers; the end of the function undoes this in reverse through r3 to r5.
               Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 3); ctx.R13 = _sp - 12u; }
            // 080a2e6e	sub	sp, #0x8
            ctx.R13 = ctx.R13 - 8u;
            // 080a2e70	adds	r7, r0, #0
            {
                // Adding zero copies r0 into r7 and sets flags as Thumb adds does; r7 is
                // callee-saved under the ARM calling convention, so it keeps the base across the
                // calls below.
                uint sv_a = ctx.R0;
                uint sv_b = 0u;
                uint sv_r = sv_a + sv_b;
                ctx.N = (int)sv_r < 0; ctx.Z = sv_r == 0;
                ctx.C = sv_r < sv_a;
                // Overflow needs both operands to share a sign the result lacks, so with a zero
                // operand it always ends up clear.
                ctx.V = (int)(((sv_a ^ sv_r) & (sv_b ^ sv_r)) ) < 0;
                ctx.R7 = sv_r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 080a2e72	bl
            ctx.R14 = 134884983u;
            // r0 still holds the base here, and the link register gets the return address with bit
            // 0 set for Thumb.
            Funcs.CloseOpenedFiles(ctx);
            // During an unwind, execution goes on here only if TryResumeAt accepts the same return
            // address with bit 0 clear; otherwise this function returns at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134884982u)) return;

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(19, 13, 12, 2, 2);
            // The halfword at 1092 becomes 0xFFFF, the halfword at 165<<3 = 1320 becomes 0, and
            // the bytes at 137<<3 = 1096 through 1101 are cleared by stepping r3 and r4
            // alternately by 2.
            ctx.R0 = 1092u;
            ctx.R1 = ctx.R7 + ctx.R0;
            ctx.R0 = 65535u;
            Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 = 165u;
            ctx.R1 = ctx.R1 << 3;
            ctx.R0 = ctx.R7 + ctx.R1;
            ctx.R1 = 0u;
            ctx.R2 = 0u;
            Write16(ctx.R0, (ushort)ctx.R2);
            ctx.R3 = 137u;
            ctx.R3 = ctx.R3 << 3;
            ctx.R0 = ctx.R7 + ctx.R3;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R4 = 1097u;
            ctx.R0 = ctx.R7 + ctx.R4;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R3 = ctx.R3 + 2u;
            ctx.R0 = ctx.R7 + ctx.R3;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R4 = ctx.R4 + 2u;
            ctx.R0 = ctx.R7 + ctx.R4;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R3 = ctx.R3 + 2u;
            ctx.R0 = ctx.R7 + ctx.R3;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R4 = ctx.R4 + 2u;
            ctx.R0 = ctx.R7 + ctx.R4;
            Write8(ctx.R0, (byte)ctx.R1);
            // r3 points back at the base for the first table loop, r4 goes from 1101 to 1132 for a
            // zero word store, and the bytes at 142<<3 = 1136 and at 1137 are cleared last.
            ctx.R3 = ctx.R7;
            ctx.R4 = ctx.R4 + 31u;
            ctx.R0 = ctx.R7 + ctx.R4;
            Write32(ctx.R0, ctx.R2);
            ctx.R2 = 142u;
            ctx.R2 = ctx.R2 << 3;
            ctx.R0 = ctx.R7 + ctx.R2;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R4 = ctx.R4 + 5u;
            ctx.R0 = ctx.R7 + ctx.R4;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = 0u;
            ctx.R1 = 13u;
            // Each pass zeroes one 16-byte record from offset 0: the halfwords at +0 and +2 and
            // the words at +4 and +8.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                Write16(ctx.R3, (ushort)ctx.R0);
                Write16(ctx.R3 + 2u, (ushort)ctx.R0);
                Write32(ctx.R3 + 8u, ctx.R0);
                Write32(ctx.R3 + 4u, ctx.R0);
                // The counter starts at 13, and the loop exits only once it goes below zero (N
                // differs from V after comparing with 0), so the 14th pass, which leaves -1, ends
                // it.
                ctx.R1 = ctx.R1 - 1u;
                ctx.R3 = ctx.R3 + 16u;
                {
                    uint cmp_a = ctx.R1;
                    uint cmp_b = 0u;
                    uint cmp_r = cmp_a - cmp_b;
                    ctx.N = (int)cmp_r < 0;
                    ctx.V = (int)((cmp_a ^ cmp_b) & (cmp_a ^ cmp_r)) < 0;
                }
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = 0u;
            // 248<<2 = 992 is where the second table starts, and r2 = 1 gives two passes under the
            // same below-zero rule, covering 40-byte records at 992 and 1032.
            ctx.R2 = 248u;
            ctx.R2 = ctx.R2 << 2;
            ctx.R0 = ctx.R7 + ctx.R2;
            ctx.R2 = 1u;
            // Each record gets its bytes at +0 and +1, its halfwords at +2 and +4, and its words
            // from +8 to +36 set to zero.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 11, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                Write8(ctx.R0, (byte)ctx.R1);
                Write8(ctx.R0 + 1u, (byte)ctx.R1);
                Write16(ctx.R0 + 2u, (ushort)ctx.R1);
                Write16(ctx.R0 + 4u, (ushort)ctx.R1);
                Write32(ctx.R0 + 8u, ctx.R1);
                Write32(ctx.R0 + 12u, ctx.R1);
                Write32(ctx.R0 + 20u, ctx.R1);
                Write32(ctx.R0 + 16u, ctx.R1);
                Write32(ctx.R0 + 28u, ctx.R1);
                Write32(ctx.R0 + 24u, ctx.R1);
                Write32(ctx.R0 + 32u, ctx.R1);
                Write32(ctx.R0 + 36u, ctx.R1);
                ctx.R0 = ctx.R0 + 40u;
                ctx.R2 = ctx.R2 - 1u;
                {
                    uint cmp_a = ctx.R2;
                    uint cmp_b = 0u;
                    uint cmp_r = cmp_a - cmp_b;
                    ctx.N = (int)cmp_r < 0;
                    ctx.V = (int)((cmp_a ^ cmp_b) & (cmp_a ^ cmp_r)) < 0;
                }
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 2, 4, 0, 4);
            ctx.R3 = 1324u;
            ctx.R0 = ctx.R7 + ctx.R3;
            ctx.R4 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 201722886u);
            ctx.R0 = ctx.R0 << 20;
            // Only the low 12 bits of the halfword at 1324 survive the left shift by 20, and the
            // right shift by 16 leaves them multiplied by 16, so 3 gives a starting index of 48
            // and -1 gives 0xFFF0.
            ctx.R6 = ctx.R0 >> 16;
            ctx.R5 = 0u;
            ctx.R1 = 1326u;
            ctx.R0 = ctx.R7 + ctx.R1;
            ctx.R2 = 0u;
            // The halfword at 1326 is read signed and compared with the row counter r5, which
            // starts at 0.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3660372524u);
            {
                uint cmp_a = ctx.R5;
                uint cmp_b = ctx.R0;
                uint cmp_r = cmp_a - cmp_b;
                ctx.N = (int)cmp_r < 0;
                ctx.V = (int)((cmp_a ^ cmp_b) & (cmp_a ^ cmp_r)) < 0;
            }
            // A count of zero or less makes 0 >= count true, so all row drawing is skipped.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R10 = ctx.R5;
                // The 8 reserved stack bytes hold two argument words, sp and sp+4; r10 stays 0 and
                // r9 stays 255 for the whole loop.
                ctx.R4 = ctx.R13 + 4u;
                ctx.R3 = 255u;
                ctx.R9 = ctx.R3;
                while (true) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 5, 7, 3, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R10;
                    Write32(ctx.R13, ctx.R0);
                    ctx.R0 = Read8(ctx.R4, 1124614920u);
                    ctx.R1 = ctx.R9;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    // OR with 255 forces the bytes at sp+4 to sp+6 to 0xFF whatever they held, and
                    // the byte at sp+7 takes the low byte of r10, which is 0, so the little-endian
                    // word at sp+4 reads 0x00FFFFFF.
                    Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R0 = Read8(ctx.R4 + 1u, 1885368416u);
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Write8(ctx.R4 + 1u, (byte)ctx.R0);
                    ctx.R0 = Read8(ctx.R4 + 2u, 1889562784u);
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Write8(ctx.R4 + 2u, (byte)ctx.R0);
                    ctx.R2 = ctx.R10;
                    Write8(ctx.R4 + 3u, (byte)ctx.R2);
                    // The current index goes to r0 while r6 advances by one and wraps at 16 bits
                    // through the shift pair, so 0xFFFF is followed by 0.
                    ctx.R0 = ctx.R6;
                    {
                        uint sv_a = ctx.R0;
                        uint sv_b = 1u;
                        uint sv_r = sv_a + sv_b;
                        ctx.V = (int)((sv_a ^ sv_r) & (sv_b ^ sv_r)) < 0;
                        ctx.R1 = sv_r;
                    }
                    ctx.R1 = ctx.R1 << 16;
                    {
                        uint sh_r = ctx.R1 >> 16;
                        ctx.N = (int)sh_r < 0; ctx.Z = sh_r == 0u;
                        // As for a Thumb logical right shift by 16, carry takes bit 15, the last
                        // bit shifted out.
                        ctx.C = (ctx.R1 & 32768u) != 0u;
                        ctx.R6 = sh_r;
                    }
                    // r1 is reloaded from the stack before each call because r0 to r3 are
                    // caller-saved under the ARM convention.
                    ctx.R1 = Loads.Word(ctx.R13, 4234214496u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134885201u;
                    // The first call of a row passes the index in r0 and the zero word from sp in
                    // r1.
                    Funcs.sub_8003810(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885200u)) return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 1u;
                    // The row counter waits in r8 because r5 is reused as the inner counter.
                    ctx.R8 = ctx.R5;
                    // Counting 14 down to -1 gives 15 inner calls, each with the next index and
                    // 0x00FFFFFF from sp+4; with a start of 48, the first row covers indices 48 to
                    // 63 and the next row starts at 64.
                    ctx.R5 = 14u;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = ctx.R6;
                        {
                            uint sv_a = ctx.R0;
                            uint sv_b = 1u;
                            uint sv_r = sv_a + sv_b;
                            ctx.V = (int)((sv_a ^ sv_r) & (sv_b ^ sv_r)) < 0;
                            ctx.R1 = sv_r;
                        }
                        ctx.R1 = ctx.R1 << 16;
                        {
                            uint sh_r = ctx.R1 >> 16;
                            ctx.N = (int)sh_r < 0; ctx.Z = sh_r == 0u;
                            ctx.C = (ctx.R1 & 32768u) != 0u;
                            ctx.R6 = sh_r;
                        }
                        ctx.R1 = Loads.Word(ctx.R13 + 4u, 4233559126u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134885221u;
                        Funcs.sub_8003810(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885220u)) return;

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 - 1u;
                        {
                            uint cmp_a = ctx.R5;
                            uint cmp_b = 0u;
                            uint cmp_r = cmp_a - cmp_b;
                            ctx.N = (int)cmp_r < 0;
                            ctx.V = (int)((cmp_a ^ cmp_b) & (cmp_a ^ cmp_r)) < 0;
                        }
                        if (ctx.N != ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                    ctx.R5 = ctx.R8;
                    ctx.R3 = 1326u;
                    ctx.R0 = ctx.R7 + ctx.R3;
                    ctx.R1 = 0u;
                    // The count at 1326 is read again after every row, and the loop stops once the
                    // row counter reaches it, so a count of 3 gives rows 0, 1 and 2.
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3688291286u);
                    {
                        uint cmp_a = ctx.R5;
                        uint cmp_b = ctx.R0;
                        uint cmp_r = cmp_a - cmp_b;
                        ctx.N = (int)cmp_r < 0;
                        ctx.V = (int)((cmp_a ^ cmp_b) & (cmp_a ^ cmp_r)) < 0;
                    }
                    if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                // Adding zero moves the base into r0 with flags, and r1 becomes 0 as the second
                // argument to sub_80A3BB0.
                uint sv_a = ctx.R7;
                uint sv_b = 0u;
                uint sv_r = sv_a + sv_b;
                ctx.C = sv_r < sv_a;
                ctx.V = (int)((sv_a ^ sv_r) & (sv_b ^ sv_r)) < 0;
                ctx.R0 = sv_r;
            }
            {
                uint mv = 0u;
                ctx.N = (int)mv < 0; ctx.Z = mv == 0u;
                ctx.R1 = mv;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134885249u;
            Funcs.sub_80A3BB0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885248u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R2 = 145u;
            ctx.R2 = ctx.R2 << 3;
            {
                // 145<<3 = 1160, so CallMapTilemapRenderFunc receives the base plus 1160 in r0.
                uint sv_a = ctx.R7;
                uint sv_b = ctx.R2;
                uint sv_r = sv_a + sv_b;
                ctx.N = (int)sv_r < 0; ctx.Z = sv_r == 0u;
                ctx.C = sv_r < sv_a;
                ctx.V = (int)((sv_a ^ sv_r) & (sv_b ^ sv_r)) < 0;
                ctx.R0 = sv_r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134885259u;
            Funcs.CallMapTilemapRenderFunc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885258u)) return;

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 4, 1, 3);
            ctx.R3 = 1322u;
            {
                uint sv_a = ctx.R7;
                uint sv_b = ctx.R3;
                uint sv_r = sv_a + sv_b;
                ctx.C = sv_r < sv_a;
                ctx.V = (int)((sv_a ^ sv_r) & (sv_b ^ sv_r)) < 0;
                ctx.R1 = sv_r;
            }
            {
                uint mv = 1u;
                ctx.N = (int)mv < 0; ctx.Z = mv == 0u;
                ctx.R0 = mv;
            }
            // The byte at offset 1322 is set to 1 only after both calls have returned.
            Write8(ctx.R1, (byte)ctx.R0);
            // Releasing the 8 scratch bytes first puts the stack pointer back on the saved r8 to
            // r10 values.
            ctx.R13 = ctx.R13 + 8u;
            { uint _sp = ctx.R13; uint _a = _sp;
               ctx.R3 = Read32(_a, 1184974497u); ctx.R4 = Read32(_a + 4u, 1184974497u);
               ctx.R5 = Read32(_a + 8u, 1184974497u);
               Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 3); ctx.R13 = _sp + 12u; }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            { uint _sp = ctx.R13; uint _a = _sp;
               ctx.R4 = Read32(_a, 1191200512u); ctx.R5 = Read32(_a + 4u, 1191200512u);
               ctx.R6 = Read32(_a + 8u, 1191200512u); ctx.R7 = Read32(_a + 12u, 1191200512u);
               Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 4); ctx.R13 = _sp + 16u; }
            { uint _sp = ctx.R13; uint _a = _sp;
               // The saved link value is popped into r0 and becomes the return target.
               ctx.R0 = Read32(_a, 0u); ctx.R13 = _sp + 4u; }
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the caller's return address just returns; any other target inside
            // the 342-byte window from 134884966 raises a jump error, and anything else goes to
            // IndirectJump.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134884966u < 342u)
                    throw Recomp.JumpError("sub_80A2E64", 134885280u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
