using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Copies up to a 2x2 block of 32-byte tiles into the buffer of entry r0 of the 72-byte
        /// table at 0x02027370. r1 and r2 are pixel x and y, turned into tile column and row. r3
        /// picks a 128-byte source block at 0x080B86B4; for example, r3 = 2 starts at 0x080B87B4.
        /// Columns and rows past the width at +4 or the height at +8 are skipped.
        /// </summary>
        public static void sub_80081A4(RecompContext ctx) {
            // The Thumb bit is cleared so the return check at the end compares addresses only.
            uint lr = ctx.R14 & ~1u;
            Cycles += 3 + CPUTiming.ROMFetch(8, 5, 6, 0, 3);
            // Events are polled at entry and in every loop pass, so a long copy cannot run past
            // NextEvent unnoticed.
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // 				push {r4, r5, r6, r7, lr}
            uint t10 = ctx.R13; uint t11 = t10 - 20u;
            // Stack layout, low to high: r4, r5, r6, r7, lr. The pops at exit read it back in the
            // same order.
            Write32(t11, ctx.R4); Write32(t11 + 4u, ctx.R5); Write32(t11 + 8u, ctx.R6); Write32(t11 + 12u, ctx.R7); Write32(t11 + 16u, ctx.R14);
            // The five stores are consecutive, so the cheaper sequential cost is credited back.
            Cycles -= CPUTiming.SequentialSaving(t11, 5);
            ctx.R13 = t10 - 20u;
            // 				mov r7, r10
            ctx.R7 = ctx.R10;
            // 				mov r6, r9
            ctx.R6 = ctx.R9;
            // 				mov r5, r8
            ctx.R5 = ctx.R8;
            // 				push {r5, r6, r7}
            uint t16 = ctx.R13; uint t17 = t16 - 12u;
            // r5–r7 now hold r8–r10. Thumb push takes only low registers, so the high ones are
            // saved through them. This block sits below the first one, so the exit must pop it
            // first.
            Write32(t17, ctx.R5); Write32(t17 + 4u, ctx.R6); Write32(t17 + 8u, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(t17, 3);
            ctx.R13 = t16 - 12u;
            // 				sub sp, #0x4
            ctx.R13 = ctx.R13 - 4u;
            // 				str r1, [sp]
            Write32(ctx.R13, ctx.R1);
            // 				lsl r1, r0, #3
            ctx.R1 = ctx.R0 << 3;
            // 				add r1, r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // 				lsl r1, r1, #3
            ctx.R1 = ctx.R1 << 3;
            // 				ldr r0, =0x02027370
            ctx.R0 = 0x02027370;
            // 				add r6, r1, r0
            ctx.R6 = ctx.R1 + ctx.R0;
            // 				lsl r3, r3, #7
            ctx.R3 = ctx.R3 << 7;
            // 				ldr r0, =0x080B86B4
            ctx.R0 = 0x080B86B4;
            // 				add r3, r3, r0
            ctx.R3 = ctx.R3 + ctx.R0;
            // 				ldr r0, [sp]
            ctx.R0 = Loads.Word(ctx.R13, 0xDA00DA00); /* ldr r0, [sp] */
            // 				cmp r0, #0
            uint t29 = ctx.R0;
            uint t30 = 0u;
            uint t31 = t29 - t30;
            ctx.N = (int)t31 < 0;
            ctx.V = (int)((t29 ^ t30) & (t29 ^ t31)) < 0;
            // The tile column is x / 8, rounded toward zero. A negative x gets +7 before the
            // arithmetic shift, so -9 gives -2 and then -1, where a plain shift would give -2.
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // 				add r0, r0, #0x7
                ctx.R0 += 0x7u; /* add r0, r0, #0x7 */
            }
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // 				asr r0, r0, #3
            ctx.R0 = (uint)((int)ctx.R0 >> 3);
            // 				str r0, [sp]
            Write32(ctx.R13, ctx.R0);
            // 				mov r0, r2
            ctx.R0 = ctx.R2;
            // 				cmp r0, #0
            uint t40 = ctx.R2;
            uint t41 = 0u;
            uint t42 = t40 - t41;
            ctx.N = (int)t42 < 0;
            ctx.V = (int)((t40 ^ t41) & (t40 ^ t42)) < 0;
            // The tile row is y / 8, rounded toward zero in the same way.
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // 				add r0, r2, #0x7
                ctx.R0 = ctx.R2 + 0x7u; /* add r0, r2, #0x7 */
            }
            Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            // 				asr r2, r0, #3
            ctx.R2 = (uint)((int)ctx.R0 >> 3);
            // 				mov r0, #0x2
            ctx.R0 = 0x2u; /* mov r0, #0x2 */
            // 				mov r9, r0
            ctx.R9 = ctx.R0;
            // 				mov r10, r0
            ctx.R10 = ctx.R0;
            // 				mov r1, #0x8
            ctx.R1 = 0x8u; /* mov r1, #0x8 */
            // 				ldrsh r0, [r6, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 0xDA3DDA3D); /* ldrsh r0, [r6, r1] */
            // 				cmp r2, r0
            uint t64 = ctx.R2;
            uint t65 = ctx.R0;
            uint t66 = t64 - t65;
            ctx.N = (int)t66 < 0;
            ctx.Z = t66 == 0u;
            ctx.C = t64 >= t65;
            ctx.V = (int)((t64 ^ t65) & (t64 ^ t66)) < 0;
            uint t67, t116, t117, t118, t119, t120, t121, t122, t123, t124, t125, t126, t127, t128, t129, t130, t131, t132, t133, t134, t135, t136, t137, t138, t139;
            // With a tile row at or past the height, nothing is copied. N == V is the signed
            // "greater or equal" test.
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 2, 2);
                // 				mov r7, #0x4
                ctx.R7 = 0x4u; /* mov r7, #0x4 */
                // 				ldrsh r0, [r6, r7]
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R7, 0x99009900); /* ldrsh r0, [r6, r7] */
                // 				mul r0, r2
                Cycles += CPUTiming.Multiply(ctx.R0);
                // dest = word at +0x28 + (width * row + column) * 32. For example, width 8, column
                // 2 and row 1 give an offset of (8 + 2) * 32 = 320.
                t67 = ctx.R2 * ctx.R0;
                ctx.R0 = t67;
                // 				ldr r1, [sp]
                ctx.R1 = Loads.Word(ctx.R13, 0x01400140); /* ldr r1, [sp] */
                // 				add r0, r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                // 				lsl r0, r0, #5
                ctx.R0 = ctx.R0 << 5;
                // 				ldr r1, [r6, #0x28]
                ctx.R1 = Loads.Word(ctx.R6 + 0x28u, 0x27002700); /* ldr r1, [r6, #0x28] */
                // 				add r5, r1, r0
                ctx.R5 = ctx.R1 + ctx.R0;
                // 				mov r7, #0x0
                ctx.R7 = 0x0u; /* mov r7, #0x0 */
                // 				mov r8, r7
                ctx.R8 = ctx.R7;
                // Row loop. The column is reloaded from [sp] and r1 restarts at r5 on every row,
                // while r3 keeps moving forward through the source block.
                while (true) {
                    Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    // 				ldr r4, [sp]
                    ctx.R4 = Loads.Word(ctx.R13, 0x32013201); /* ldr r4, [sp] */
                    // 				mov r1, r5
                    ctx.R1 = ctx.R5;
                    // 				add r2, #0x1
                    ctx.R2 += 0x1u; /* add r2, #0x1 */
                    // 				mov r12, r2
                    ctx.R12 = ctx.R2;
                    // 				mov r0, r9
                    ctx.R0 = ctx.R9;
                    // 				cmp r0, #0x0
                    uint t99 = ctx.R0;
                    // r9 is set to 2 above and never changed, so this zero check never skips the
                    // columns.
                    ctx.Z = t99 == 0u; /* cmp r0, #0x0 */
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // 				mov r2, r9
                        ctx.R2 = ctx.R9;
                        // Column loop, run r9 times. r2 is reused as its counter, which is why the
                        // next row number was parked in r12.
                        while (true) {
                            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            // 				mov r7, #0x4
                            ctx.R7 = 0x4u; /* mov r7, #0x4 */
                            // 				ldrsh r0, [r6, r7]
                            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R7, 0xDA14DA14); /* ldrsh r0, [r6, r7] */
                            // 				cmp r4, r0
                            uint t113 = ctx.R4;
                            uint t114 = ctx.R0;
                            uint t115 = t113 - t114;
                            ctx.N = (int)t115 < 0;
                            ctx.V = (int)((t113 ^ t114) & (t113 ^ t115)) < 0;
                            // A column at or past the width is not written, but r1 and r3 still
                            // move by one tile. That keeps the next column and the next source
                            // tile lined up.
                            if (ctx.N == ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // 				add r1, #0x20
                                ctx.R1 += 0x20u; /* add r1, #0x20 */
                                // 				add r3, #0x20
                                ctx.R3 += 0x20u; /* add r3, #0x20 */
                            } else {
                                // Eight word copies move one 32-byte tile. Each copy leaves r1 and
                                // r3 on the next word.
                                Cycles += 8 + CPUTiming.ROMFetch(0, 0, 1, 15, 1);
                                // 				ldr r0, [r3, #0x0]
                                t116 = ctx.R3;
                                t117 = t116;
                                ctx.R0 = Read32(t117, 0xCB01CB01);
                                // 				add r3, #0x4
                                ctx.R3 = t116 + 0x4u; /* add r3, #0x4 */
                                // 				str r0, [r1, #0x0]
                                t118 = ctx.R1;
                                Write32(t118, ctx.R0);
                                // 				add r1, #0x4
                                ctx.R1 = t118 + 0x4u; /* add r1, #0x4 */
                                // 				ldr r0, [r3, #0x0]
                                t119 = ctx.R3;
                                t120 = t119;
                                ctx.R0 = Read32(t120, 0xCB01CB01);
                                // 				add r3, #0x4
                                ctx.R3 = t119 + 0x4u; /* add r3, #0x4 */
                                // 				str r0, [r1, #0x0]
                                t121 = ctx.R1;
                                Write32(t121, ctx.R0);
                                // 				add r1, #0x4
                                ctx.R1 = t121 + 0x4u; /* add r1, #0x4 */
                                // 				ldr r0, [r3, #0x0]
                                t122 = ctx.R3;
                                t123 = t122;
                                ctx.R0 = Read32(t123, 0xCB01CB01);
                                // 				add r3, #0x4
                                ctx.R3 = t122 + 0x4u; /* add r3, #0x4 */
                                // 				str r0, [r1, #0x0]
                                t124 = ctx.R1;
                                Write32(t124, ctx.R0);
                                // 				add r1, #0x4
                                ctx.R1 = t124 + 0x4u; /* add r1, #0x4 */
                                // 				ldr r0, [r3, #0x0]
                                t125 = ctx.R3;
                                t126 = t125;
                                ctx.R0 = Read32(t126, 0xCB01CB01);
                                // 				add r3, #0x4
                                ctx.R3 = t125 + 0x4u; /* add r3, #0x4 */
                                // 				str r0, [r1, #0x0]
                                t127 = ctx.R1;
                                Write32(t127, ctx.R0);
                                // 				add r1, #0x4
                                ctx.R1 = t127 + 0x4u; /* add r1, #0x4 */
                                // 				ldr r0, [r3, #0x0]
                                t128 = ctx.R3;
                                t129 = t128;
                                ctx.R0 = Read32(t129, 0xCB01CB01);
                                // 				add r3, #0x4
                                ctx.R3 = t128 + 0x4u; /* add r3, #0x4 */
                                // 				str r0, [r1, #0x0]
                                t130 = ctx.R1;
                                Write32(t130, ctx.R0);
                                // 				add r1, #0x4
                                ctx.R1 = t130 + 0x4u; /* add r1, #0x4 */
                                // 				ldr r0, [r3, #0x0]
                                t131 = ctx.R3;
                                t132 = t131;
                                ctx.R0 = Read32(t132, 0xCB01CB01);
                                // 				add r3, #0x4
                                ctx.R3 = t131 + 0x4u; /* add r3, #0x4 */
                                // 				str r0, [r1, #0x0]
                                t133 = ctx.R1;
                                Write32(t133, ctx.R0);
                                // 				add r1, #0x4
                                ctx.R1 = t133 + 0x4u; /* add r1, #0x4 */
                                // 				ldr r0, [r3, #0x0]
                                t134 = ctx.R3;
                                t135 = t134;
                                ctx.R0 = Read32(t135, 0xCB01CB01);
                                // 				add r3, #0x4
                                ctx.R3 = t134 + 0x4u; /* add r3, #0x4 */
                                // 				str r0, [r1, #0x0]
                                t136 = ctx.R1;
                                Write32(t136, ctx.R0);
                                // 				add r1, #0x4
                                ctx.R1 = t136 + 0x4u; /* add r1, #0x4 */
                                // 				ldr r0, [r3, #0x0]
                                t137 = ctx.R3;
                                t138 = t137;
                                ctx.R0 = Read32(t138, 0xE005E005);
                                // 				add r3, #0x4
                                ctx.R3 = t137 + 0x4u; /* add r3, #0x4 */
                                // 				str r0, [r1, #0x0]
                                t139 = ctx.R1;
                                Write32(t139, ctx.R0);
                                // 				add r1, #0x4
                                ctx.R1 = t139 + 0x4u; /* add r1, #0x4 */
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // 				add r4, #0x1
                            ctx.R4 += 0x1u; /* add r4, #0x1 */
                            // 				sub r2, #0x1
                            ctx.R2 -= 0x1u; /* sub r2, #0x1 */
                            // 				cmp r2, #0x0
                            uint t150 = ctx.R2;
                            ctx.Z = t150 == 0u; /* cmp r2, #0x0 */
                            if (ctx.Z) {
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                    // Bring back row + 1 from r12, since r2 was used as the column counter.
                    ctx.R2 = ctx.R12; /* mov r2, r12 */
                    // 				ldr r0, [r6, #0x20]
                    ctx.R0 = Loads.Word(ctx.R6 + 0x20u, 0x182D182D); /* ldr r0, [r6, #0x20] */
                    // 				lsl r0, r0, #2
                    ctx.R0 = ctx.R0 << 2;
                    // 				add r5, r5, r0
                    ctx.R5 += ctx.R0;
                    // 				add r5, #0x20
                    ctx.R5 += 0x20u; /* add r5, #0x20 */
                    // 				mov r1, #0x8
                    ctx.R1 = 0x8u; /* mov r1, #0x8 */
                    // 				ldrsh r0, [r6, r1]
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 0xDA03DA03); /* ldrsh r0, [r6, r1] */
                    // 				cmp r2, r0
                    uint t155 = ctx.R2;
                    uint t156 = ctx.R0;
                    uint t157 = t155 - t156;
                    ctx.N = (int)t157 < 0;
                    ctx.Z = t157 == 0u;
                    ctx.C = t155 >= t156;
                    ctx.V = (int)((t155 ^ t156) & (t155 ^ t157)) < 0;
                    // Stop at the bottom edge: the next row is at or past the height.
                    if (ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // 				mov r7, #0x1
                    ctx.R7 = 0x1u; /* mov r7, #0x1 */
                    // 				add r8, r7
                    ctx.R8 += ctx.R7;
                    // 				cmp r8, r10
                    uint t171 = ctx.R8;
                    uint t172 = ctx.R10;
                    uint t173 = t171 - t172;
                    ctx.N = (int)t173 < 0;
                    ctx.Z = t173 == 0u;
                    ctx.C = t171 >= t172;
                    ctx.V = (int)((t171 ^ t172) & (t171 ^ t173)) < 0;
                    // Stop after r10 rows. r10 is 2, so at most two rows are copied.
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // 				add sp, #0x4
            ctx.R13 += 0x4u; /* add sp, #0x4 */
            // 				pop {r3, r4, r5}
            uint t193 = ctx.R13;
            uint t194 = t193;
            // This pops the r8–r10 copies pushed second, before the first block.
            ctx.R3 = Read32(t194, 0x46A146A1);
            ctx.R4 = Read32(t194 + 4u, 0x46A146A1);
            ctx.R5 = Read32(t194 + 8u, 0x46A146A1);
            Cycles -= CPUTiming.SequentialSaving(t194, 3);
            ctx.R13 = t193 + 12u;
            // 				mov r8, r3
            ctx.R8 = ctx.R3;
            // 				mov r9, r4
            ctx.R9 = ctx.R4;
            // 				mov r10, r5
            ctx.R10 = ctx.R5;
            // 				pop {r4, r5, r6, r7}
            uint t198 = ctx.R13;
            uint t199 = t198;
            ctx.R4 = Read32(t199, 0x47004700);
            ctx.R5 = Read32(t199 + 4u, 0x47004700);
            ctx.R6 = Read32(t199 + 8u, 0x47004700);
            ctx.R7 = Read32(t199 + 12u, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(t199, 4);
            ctx.R13 = t198 + 16u;
            // 				pop {r0}
            uint t203 = ctx.R13;
            uint t204 = t203;
            ctx.R0 = Read32(t204, 0x00000000);
            ctx.R13 = t203 + 4u;
            // 				bx r0
            uint t206 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(t206, (t206 & 1u) != 0u);
            // A return to the caller's address goes back through the normal C# return. Any other
            // target is looked up through IndirectJump.
            if ((t206 & ~1u) != lr) {
                // One unsigned compare tests the range 0x080081A6 up to 0x08008272. A target below
                // the start wraps to a huge value and fails the compare. A target inside this
                // routine cannot be resumed here and raises JumpError.
                if ((t206 & ~1u) - 0x080081A6u < (0x08008270u + 2) - 0x080081A6u) throw Recomp.JumpError("sub_80081A4", 0x08008270u, t206);
                Recomp.IndirectJump(ctx, t206);
            }
        }

        /// <summary>
        /// Calls DisplayMonPortrait with r0 = table 0x02027370, r1 = buffer 0x0202B038, r2 = entry
        /// index (incoming r0) and r3 = incoming r1. Incoming r2 goes in the stack slot as the
        /// fifth argument.
        /// </summary>
        public static void DisplayMonPortraitSprite(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            Cycles += 2 + CPUTiming.ROMFetch(6, 3, 2, 2, 1);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // 				push {r4, lr}
            uint t9 = ctx.R13; uint t10 = t9 - 8u;
            Write32(t10, ctx.R4); Write32(t10 + 4u, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(t10, 2);
            // The 4-byte slot reserved next holds the fifth argument. The callee reads it at its
            // own [sp+0x18].
            ctx.R13 = t9 - 8u;
            // 				sub sp, #0x4
            ctx.R13 = ctx.R13 - 4u;
            // 				mov r4, r0
            ctx.R4 = ctx.R0;
            // 				mov r3, r1
            ctx.R3 = ctx.R1;
            // 				ldr r0, =0x02027370
            ctx.R0 = 0x02027370;
            // 				ldr r1, =0x0202B038
            ctx.R1 = 0x0202B038;
            // 				str r2, [sp]
            Write32(ctx.R13, ctx.R2);
            // 				add r2, r4, #0x0
            uint t18 = ctx.R4;
            uint t19 = 0u;
            uint t20 = t18 + t19;
            ctx.N = (int)t20 < 0;
            ctx.Z = t20 == 0u;
            ctx.C = t20 < t18;
            ctx.V = (int)((t18 ^ t20) & (t19 ^ t20)) < 0;
            ctx.R2 = t20;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 				bl DisplayMonPortrait
            ctx.R14 = 0x08008289 /* pc after bl */;
            Funcs.DisplayMonPortrait(ctx);
            // While unwinding, the rest of this routine runs only if TryResumeAt accepts this
            // return site. Otherwise it returns at once, with the stack slot and pops below
            // undone.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08008288u)) return; /* after-call resume */
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // 				add sp, #0x4
            ctx.R13 = ctx.R13 + 4u;
            // 				pop {r4}
            uint t29 = ctx.R13;
            uint t30 = t29;
            ctx.R4 = Read32(t30, 0x47004700);
            ctx.R13 = t29 + 4u;
            // 				pop {r0}
            uint t32 = ctx.R13;
            uint t33 = t32;
            ctx.R0 = Read32(t33, 0x73707370);
            ctx.R13 = t32 + 4u;
            // 				bx r0
            uint t35 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(t35, (t35 & 1u) != 0u);
            if ((t35 & ~1u) != lr) {
                // Same unsigned range test as in the other routines, here for 0x08008276 up to
                // 0x08008298.
                if ((t35 & ~1u) - 0x08008276u < (0x08008296u + 2) - 0x08008276u) throw Recomp.JumpError("DisplayMonPortraitSprite", 0x0800828Eu, t35);
                Recomp.IndirectJump(ctx, t35);
            }
        }

        /// <summary>
        /// Only charges one fetch and returns to the caller.
        /// </summary>
        public static void nullsub_162(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // 				bx lr
            uint t3 = ctx.R14;
            Cycles += CPUTiming.JumpCycles(t3, (t3 & 1u) != 0u);
            if ((t3 & ~1u) != lr) {
                Recomp.IndirectJump(ctx, t3);
            }
        }

        /// <summary>
        /// Decompresses the portrait of entry r2 (72-byte stride from r0) with DecompressAT. It
        /// then sets the palette bits of each 16-bit map entry in the portrait's rectangle in the
        /// map at r1. The palette number comes from the fifth argument on the caller's stack.
        /// </summary>
        public static void DisplayMonPortrait(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            Cycles += 4 + CPUTiming.ROMFetch(6, 2, 7, 0, 5);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // 				push {r4, r5, r6, r7, lr}
            uint t10 = ctx.R13; uint t11 = t10 - 20u;
            Write32(t11, ctx.R4); Write32(t11 + 4u, ctx.R5); Write32(t11 + 8u, ctx.R6); Write32(t11 + 12u, ctx.R7); Write32(t11 + 16u, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(t11, 5);
            // After these 20 bytes and the 4-byte push of r8 below, [sp+0x18] is the first word
            // the caller left on the stack: the fifth argument.
            ctx.R13 = t10 - 20u;
            // 				mov r7, r8
            ctx.R7 = ctx.R8;
            // 				push {r7}
            uint t14 = ctx.R13; Write32(t14 - 4u, ctx.R7); ctx.R13 = t14 - 4u;
            // 				mov r8, r1
            ctx.R8 = ctx.R1;
            // 				ldr r7, [sp, #0x18]
            ctx.R7 = Loads.Word(ctx.R13 + 0x18u, 0x18891889); /* ldr r7, [sp, #0x18] */
            // 				lsl r1, r2, #3
            ctx.R1 = ctx.R2 << 3;
            // 				add r1, r1, r2
            ctx.R1 = ctx.R1 + ctx.R2;
            // 				lsl r1, r1, #3
            ctx.R1 = ctx.R1 << 3;
            // 				add r4, r0, r1
            ctx.R4 = ctx.R0 + ctx.R1;
            // 				lsl r7, r7, #12
            ctx.R7 = ctx.R7 << 12;
            // 				ldr r0, [r4, #0x18]
            ctx.R0 = Loads.Word(ctx.R4 + 0x18u, 0x5E625E62); /* ldr r0, [r4, #0x18] */
            // 				mov r1, #0x4
            ctx.R1 = 0x4u; /* mov r1, #0x4 */
            // 				ldrsh r2, [r4, r1]
            ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x5F615F61); /* ldrsh r2, [r4, r1] */
            // 				mov r5, #0x8
            ctx.R5 = 0x8u; /* mov r5, #0x8 */
            // 				ldrsh r1, [r4, r5]
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 0x43514351); /* ldrsh r1, [r4, r5] */
            // 				lsl r1, r1, #5
            ctx.R1 = ctx.R1 << 5;
            // 				mul r1, r2
            Cycles += CPUTiming.Multiply(ctx.R1);
            // Size for DecompressAT is height * 32 * width, one 32-byte tile per cell. For
            // example, 8 x 8 tiles give 2048 bytes.
            uint t8 = ctx.R2 * ctx.R1;
            ctx.R1 = t8;
            // 				add r2, r3, #0x0
            uint t54 = ctx.R3;
            uint t55 = 0u;
            uint t56 = t54 + t55;
            ctx.N = (int)t56 < 0;
            ctx.Z = t56 == 0u;
            ctx.C = t56 < t54;
            ctx.V = (int)((t54 ^ t56) & (t55 ^ t56)) < 0;
            ctx.R2 = t56;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 				bl DecompressAT
            ctx.R14 = 0x080082C5 /* pc after bl */;
            // DecompressAT gets r0 = word at +0x18, r1 = that size and r2 = incoming r3. r4, r7
            // and r8 are expected back intact across the call.
            Funcs.DecompressAT(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080082C4u)) return; /* after-call resume */
            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // 				mov r2, #0x0
            ctx.R2 = 0x0u; /* mov r2, #0x0 */
            // 				mov r1, #0x8
            ctx.R1 = 0x8u; /* mov r1, #0x8 */
            // 				ldrsh r0, [r4, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xDA21DA21); /* ldrsh r0, [r4, r1] */
            // 				cmp r2, r0
            uint t69 = ctx.R2;
            uint t70 = ctx.R0;
            uint t71 = t69 - t70;
            ctx.N = (int)t71 < 0;
            ctx.V = (int)((t69 ^ t70) & (t69 ^ t71)) < 0;
            // A height of zero or less leaves the map untouched. Only the fields and flag at the
            // end are still updated.
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // 				mov r0, #0x4
                ctx.R0 = 0x4u; /* mov r0, #0x4 */
                // 				ldrsh r5, [r4, r0]
                ctx.R5 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x1C551C55); /* ldrsh r5, [r4, r0] */
                // 				mov r12, r5
                ctx.R12 = ctx.R5;
                // Row loop over y = 0 to height - 1. r5 holds y + 1 because r2 becomes the map
                // pointer inside.
                while (true) {
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    // 				add r5, r2, #0x1
                    ctx.R5 = ctx.R2 + 0x1u; /* add r5, r2, #0x1 */
                    // 				mov r1, r12
                    ctx.R1 = ctx.R12;
                    // 				cmp r1, #0x0
                    uint t100 = ctx.R1;
                    uint t101 = 0u;
                    uint t102 = t100 - t101;
                    ctx.N = (int)t102 < 0;
                    ctx.Z = t102 == 0u;
                    ctx.V = (int)((t100 ^ t101) & (t100 ^ t102)) < 0; /* cmp r1, #0x0 */
                    // The width was read once into r12 before the loop. When it is zero or less,
                    // no entry in the row is touched.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 4 + CPUTiming.ROMFetch(7, 1, 3, 0, 4);
                        // 				mov r0, #0x2
                        ctx.R0 = 0x2u; /* mov r0, #0x2 */
                        // 				ldrsh r1, [r4, r0]
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x22002200); /* ldrsh r1, [r4, r0] */
                        // 				add r1, r1, r2
                        ctx.R1 = ctx.R1 + ctx.R2;
                        // 				mov r2, #0x0
                        ctx.R2 = 0x0u; /* mov r2, #0x0 */
                        // 				ldrsh r0, [r4, r2]
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0x4E114E11); /* ldrsh r0, [r4, r2] */
                        // 				lsl r1, r1, #6
                        ctx.R1 = ctx.R1 << 6;
                        // 				ldr r6, =0x00000FFF
                        ctx.R6 = 0x00000FFF; /* 0x00000FFF */
                        // 				lsl r0, r0, #1
                        ctx.R0 = ctx.R0 << 1;
                        // 				add r0, r0, r1
                        ctx.R0 = ctx.R0 + ctx.R1;
                        // 				mov r1, r8
                        ctx.R1 = ctx.R8;
                        // 				add r2, r0, r1
                        ctx.R2 = ctx.R0 + ctx.R1;
                        // 				mov r0, #0x4
                        ctx.R0 = 0x4u; /* mov r0, #0x4 */
                        // 				ldrsh r3, [r4, r0]
                        ctx.R3 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x1C301C30); /* ldrsh r3, [r4, r0] */
                        // Start address = map + column * 2 + (row + y) * 64, since each map row is
                        // 32 halfwords. Column is the halfword at +0 and row is the one at +2. For
                        // example, column 3 and row 2 at y = 0 give 6 + 128 = 134 bytes.
                        while (true) {
                            Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            // 				ldrh r1, [r2, #0x0]
                            ctx.R1 = Loads.Halfword(ctx.R2, 0x40084008); /* ldrh r1, [r2, #0x0] */
                            // 				mov r0, r6
                            ctx.R0 = ctx.R6;
                            // 				and r0, r1
                            ctx.R0 = ctx.R0 & ctx.R1;
                            // 				orr r0, r7
                            ctx.R0 = ctx.R0 | ctx.R7;
                            // 				strh r0, [r2, #0x0]
                            Write16(ctx.R2, (ushort)ctx.R0);
                            // 				add r2, #0x2
                            ctx.R2 = ctx.R2 + 0x2u; /* add r2, #0x2 */
                            // 				sub r3, #0x1
                            ctx.R3 = ctx.R3 - 0x1u; /* sub r3, #0x1 */
                            // 				cmp r3, #0x0
                            uint t137 = ctx.R3;
                            // Runs exactly width times. The width is reloaded into r3 for every
                            // row and has been checked as positive.
                            ctx.Z = t137 == 0u;
                            if (ctx.Z) {
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // 				mov r2, r5
                    ctx.R2 = ctx.R5; /* mov r2, r5 */
                    // 				mov r1, #0x8
                    ctx.R1 = 0x8u; /* mov r1, #0x8 */
                    // 				ldrsh r0, [r4, r1]
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xDBE0DBE0); /* ldrsh r0, [r4, r1] */
                    // 				cmp r2, r0
                    uint t131 = ctx.R2;
                    uint t132 = ctx.R0;
                    uint t133 = t131 - t132;
                    ctx.N = (int)t133 < 0;
                    ctx.V = (int)((t131 ^ t132) & (t131 ^ t133)) < 0;
                    // Leave once y + 1 reaches the height, using the same signed test as the entry
                    // check.
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Every call, after the decompress and map writes, the words at +0x28, +0x1C and +0x2C
            // are copied to +0x30, +0x34 and +0x38. The byte at +0x44 is then set to 1.
            Cycles += 6 + CPUTiming.ROMFetch(2, 1, 3, 7, 2);
            // 				ldr r0, [r4, #0x28]
            ctx.R0 = Loads.Word(ctx.R4 + 0x28u, 0x69E069E0); /* ldr r0, [r4, #0x28] */
            // 				str r0, [r4, #0x30]
            Write32(ctx.R4 + 0x30u, ctx.R0);
            // 				ldr r0, [r4, #0x1c]
            ctx.R0 = Loads.Word(ctx.R4 + 0x1cu, 0x6AE06AE0); /* ldr r0, [r4, #0x1c] */
            // 				str r0, [r4, #0x34]
            Write32(ctx.R4 + 0x34u, ctx.R0);
            // 				ldr r0, [r4, #0x2c]
            ctx.R0 = Loads.Word(ctx.R4 + 0x2cu, 0x1C211C21); /* ldr r0, [r4, #0x2c] */
            // 				str r0, [r4, #0x38]
            Write32(ctx.R4 + 0x38u, ctx.R0);
            // 				mov r1, r4
            ctx.R1 = ctx.R4;
            // 				add r1, #0x44
            uint t168 = ctx.R1;
            uint t169 = 0x44u;
            uint t170 = t168 + t169;
            ctx.C = t170 < t168;
            ctx.V = (int)((t168 ^ t170) & (t169 ^ t170)) < 0;
            ctx.R1 = t170;
            // 				mov r0, #0x1
            uint t173 = 0x1u;
            ctx.N = (int)t173 < 0;
            ctx.Z = t173 == 0u;
            ctx.R0 = t173; /* mov r0, #0x1 */
            // 				strb r0, [r1, #0x0]
            Write8(ctx.R1, (byte)ctx.R0);
            // 				pop {r3}
            uint t175 = ctx.R13;
            uint t176 = t175;
            // Popped first because r8 was pushed last. It goes back through r3 since Thumb pop
            // fills only low registers.
            ctx.R3 = Read32(t176, 0xBCF0BCF0);
            ctx.R13 = t175 + 4u;
            // 				mov r8, r3
            ctx.R8 = ctx.R3;
            // 				pop {r4, r5, r6, r7}
            uint t180 = ctx.R13;
            uint t181 = t180;
            ctx.R4 = Read32(t181, 0x47004700);
            ctx.R5 = Read32(t181 + 4u, 0x47004700);
            ctx.R6 = Read32(t181 + 8u, 0x47004700);
            ctx.R7 = Read32(t181 + 12u, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(t181, 4);
            ctx.R13 = t180 + 16u;
            // 				pop {r0}
            uint t185 = ctx.R13;
            uint t186 = t185;
            ctx.R0 = Read32(t186, 0x0FFF0FFF);
            ctx.R13 = t185 + 4u;
            // 				bx r0
            uint t188 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(t188, (t188 & 1u) != 0u);
            if ((t188 & ~1u) != lr) {
                // Same unsigned range test, for 0x0800829E up to 0x08008334.
                if ((t188 & ~1u) - 0x0800829Eu < (0x08008332u + 2) - 0x0800829Eu) throw Recomp.JumpError("DisplayMonPortrait", 0x0800832Eu, t188);
                Recomp.IndirectJump(ctx, t188);
            }
        }
    }
}
