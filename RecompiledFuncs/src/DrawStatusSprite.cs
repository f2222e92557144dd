using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Draws one sprite from an animation frame. r1 indexes gAnims, r2 and r3 point to pairs of
        /// signed halfwords, the fifth stack word points to a third pair, and the low 2 bits of the
        /// sixth stack word go into bits 10 and 11 of the halfword at 0x0203B0DC+4. AddSprite is
        /// only called when the position passes the bounds checks.
        /// </summary>
        public static void DrawStatusSprite(RecompContext ctx)
        {
            // The Thumb bit is cleared so that the check at exit matches whether or not bit 0 of
            // the caller's address was set.
            var savedReturn = ctx.R14 & ~1u;
            // The entry block's cost is charged up front. Pending events run here, before any
            // guest register or memory changes.
            AGBModern.Scheduler.Cycles += 20 + CPUTiming.ROMFetch(29, 8, 16, 9, 13);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // push {r4,r5,r6,r7,lr}
            var savedSp = ctx.R13;
            // Five words are stored from sp-20 upward, with lr at the highest address. The
            // epilogue reads them back in the same order.
            var savedBase = (uint)(ctx.R13 - 20);
            AGBModern.Memory.Write32(savedBase, ctx.R4);
            AGBModern.Memory.Write32(savedBase + 4, ctx.R5);
            AGBModern.Memory.Write32(savedBase + 8, ctx.R6);
            AGBModern.Memory.Write32(savedBase + 12, ctx.R7);
            AGBModern.Memory.Write32(savedBase + 16, ctx.R14);
            // This subtracts the saving that SequentialSaving reports for five consecutive words.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(savedBase, 5);
            ctx.R13 = (uint)(ctx.R13 - 20);
            // mov r7, r8
            ctx.R7 = ctx.R8;
            // push {r7}
            ctx.R13 = (uint)(ctx.R13 - 4);
            // After this push and the 8-byte reserve, sp+32 equals the caller's sp (20 + 4 + 8 =
            // 32). So sp+32 and sp+36 read the fifth and sixth arguments.
            AGBModern.Memory.Write32(ctx.R13, ctx.R7);
            // sub sp, #8
            ctx.R13 = (uint)(ctx.R13 - 8);
            // mov r12, r2
            ctx.R12 = ctx.R2;
            // ldr r0, [sp, #32]
            ctx.R0 = Loads.Word(ctx.R13 + 32, 2617875465);
            // mov r8, r0
            ctx.R8 = ctx.R0;
            // ldr r4, [sp, #36]
            ctx.R4 = Loads.Word(ctx.R13 + 36, 13172937);
            // ldr r0, =gAnims
            ctx.R0 = 0x080D3474;
            // lsls r1, r1, #3
            ctx.R1 = (uint)(ctx.R1 << 3);
            // adds r2, r1, r0
            ctx.R2 = (uint)(ctx.R1 + ctx.R0);
            // ldr r0, [r2]
            ctx.R0 = Loads.Word(ctx.R2, 2415955968);
            // ldr r1, [r2, #4]
            ctx.R1 = Loads.Word(ctx.R2 + 4, 2432798977);
            // str r0, [sp]
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            // str r1, [sp, #4]
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
            // lsls r2, r0, #1
            ctx.R2 = (uint)(ctx.R0 << 1);
            // ldr r1, [sp]
            ctx.R1 = Loads.Word(ctx.R13, 13762770);
            // adds r2, r2, r1
            ctx.R2 = (uint)(ctx.R2 + ctx.R1);
            // lsls r2, r2, #3
            ctx.R2 = (uint)(ctx.R2 << 3);
            // ldr r0, =gFrames
            ctx.R0 = 0x080CE79C;
            // adds r2, r2, r0
            ctx.R2 = (uint)(ctx.R2 + ctx.R0);
            // ldr r0, [r2, #8]
            ctx.R0 = Loads.Word(ctx.R2 + 8, 428284295);
            // gAnims entries are 8 bytes, and both words are copied to sp and sp+4. gFrames
            // entries are 24 bytes, because word0 * 2 + word0 is shifted left by 3, so word0 = 2
            // selects offset 48. 811 is added to the frame's word at +8 to form the tile number,
            // which is cut to 10 bits later.
            ctx.R6 = 811;
            // adds r7, r0, r6
            ctx.R7 = (uint)(ctx.R0 + ctx.R6);
            // movs r0, #3
            ctx.R0 = 3;
            // ands r4, r0
            ctx.R4 = (uint)(ctx.R4 & ctx.R0);
            // lsls r4, r4, #0xa
            ctx.R4 = (uint)(ctx.R4 << 10);
            // ldr r5, =0x0203B0DC
            ctx.R5 = 33796316;
            // ldrh r1, [r5, #4]
            ctx.R1 = Loads.Halfword(ctx.R5 + 4, 1074282504);
            // ldr r0, =0x0000f3ff
            ctx.R0 = 62463;
            // ands r0, r1
            ctx.R0 = (uint)(ctx.R0 & ctx.R1);
            // orrs r0, r4
            ctx.R0 = (uint)(ctx.R0 | ctx.R4);
            // strh r0, [r5, #4]
            AGBModern.Memory.Write16(ctx.R5 + 4, (ushort)ctx.R0);
            // mov r0, r12
            ctx.R0 = ctx.R12;
            // movs r4, #0
            ctx.R4 = 0;
            // ldrsh r1, [r0, r4]
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 8388736);
            // ldrh r0, [r2]
            ctx.R0 = Loads.Halfword(ctx.R2, 436804105);
            // lsls r0, r0, #2
            ctx.R0 = (uint)(ctx.R0 << 2);
            // subs r1, r1, r0
            ctx.R1 = (uint)(ctx.R1 - ctx.R0);
            // mov r6, r8
            ctx.R6 = ctx.R8;
            // movs r4, #0
            ctx.R4 = 0;
            // ldrsh r0, [r6, r4]
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R4, 637543936);
            // subs r1, r1, r0
            ctx.R1 = (uint)(ctx.R1 - ctx.R0);
            // movs r6, #0
            ctx.R6 = 0;
            // ldrsh r0, [r3, r6]
            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R6, 1180714592);
            // adds r4, r1, r0
            ctx.R4 = (uint)(ctx.R1 + ctx.R0);
            // mov r0, r12
            ctx.R0 = ctx.R12;
            // movs r6, #2
            ctx.R6 = 2;
            // ldrsh r1, [r0, r6]
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R6, 8388736);
            // ldrh r0, [r2, #4]
            ctx.R0 = Loads.Halfword(ctx.R2 + 4, 436804105);
            // lsls r0, r0, #2
            ctx.R0 = (uint)(ctx.R0 << 2);
            // subs r1, r1, r0
            ctx.R1 = (uint)(ctx.R1 - ctx.R0);
            // mov r2, r8
            ctx.R2 = ctx.R8;
            // movs r6, #2
            ctx.R6 = 2;
            // ldrsh r0, [r2, r6]
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 570565122);
            // subs r1, r1, r0
            ctx.R1 = (uint)(ctx.R1 - ctx.R0);
            // movs r2, #2
            ctx.R2 = 2;
            // ldrsh r0, [r3, r2]
            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 471735326);
            // adds r3, r1, r0
            ctx.R3 = (uint)(ctx.R1 + ctx.R0);
            // mov r6, r3
            ctx.R6 = ctx.R3;
            // subs r6, #0x10
            ctx.R6 = (uint)(ctx.R6 - 16);
            // This builds -32 as 0xFFFFFFE0. x is the first halfword at r2, minus 4 times the
            // frame's first value, minus the first halfword at the fifth argument, plus the first
            // halfword at r3; y is built the same way from the second halfwords, and r6 holds y -
            // 16. The sprite is kept only when -32 <= x <= 239 and -32 <= y <= 159, compared as
            // signed values.
            ctx.R0 = 32;
            ctx.R0 = 0u - ctx.R0;
            // cmp r4, r0
            {
                var __a = ctx.R4;
                var __b = ctx.R0;
                var __r = __a - __b;
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.C = __a >= __b;
                // blt is taken when N differs from V, so V is needed. For x = -40 against -32, N
                // is set and V is clear, so the sprite is skipped.
                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
            }
            // blt .L7EA7C9B_8
            if (ctx.N == ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // A taken branch charges one fetch more than the fall-through path before it
                // jumps.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_7EA7C9B_8;
            }
            // This charges for the next compare and branch before they run.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r3, r0
            {
                var __a = ctx.R3;
                var __b = ctx.R0;
                var __r = __a - __b;
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.C = __a >= __b;
                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
            }
            // blt .L7EA7C9B_8
            if (ctx.N == ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_7EA7C9B_8;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r4, #0xef
            {
                var __a = ctx.R4;
                uint __b = 239;
                var __r = __a - __b;
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.C = __a >= __b;
                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
            }
            // bgt .L7EA7C9B_8
            if (ctx.Z || ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_7EA7C9B_8;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r3, #0x9f
            {
                var __a = ctx.R3;
                uint __b = 159;
                var __r = __a - __b;
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.C = __a >= __b;
                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
            }
            // bgt .L7EA7C9B_8
            if (ctx.Z || ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_7EA7C9B_8;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // ldr r0, [sp]
            ctx.R0 = Loads.Word(ctx.R13, 672081935);
            // subs r0, #1
            ctx.R0 = (uint)(ctx.R0 - 1);
            // cmp r0, #0xf
            {
                // bhi reads only Z and C. A word0 of 0 wraps to 0xFFFFFFFF after the subtract, so
                // any value outside 1 to 16 skips the jump table and the write at offset 6.
                var __a = ctx.R0;
                uint __b = 15;
                var __r = __a - __b;
                ctx.Z = __r == 0;
                ctx.C = __a >= __b;
            }
            // bhi .L7EA7C9B_7
            if (!ctx.C || ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_7EA7C9B_7;
            }
            // (word0 - 1) * 4 indexes the words at 0x0800F428. For example, word0 = 3 reads the
            // entry at 0x0800F430.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // lsls r0, r0, #2
            ctx.R0 = (uint)(ctx.R0 << 2);
            // ldr r1, =.L7EA7C96_6
            ctx.R1 = 0x0800F428;
            // adds r0, r0, r1
            ctx.R0 = (uint)(ctx.R0 + ctx.R1);
            // ldr r0, [r0]
            ctx.R0 = Loads.Word(ctx.R0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // mov pc, r0
            var __target = ctx.R0;
            // Only these six targets are recognised. Any other table word throws instead of
            // jumping.
            switch (__target & ~1u)
            {
                case 0x0800F468u:
                    goto L_7EA7C9A_0;
                case 0x0800F498u:
                    goto L_7EA7C9A_1;
                case 0x0800F4CCu:
                    goto L_7EA7C9A_2;
                case 0x0800F500u:
                    goto L_7EA7C9A_3;
                case 0x0800F538u:
                    goto L_7EA7C9A_4;
                case 0x0800F574u:
                    goto L_7EA7C9A_5;
                default:
                    throw Recomp.SwitchError("DrawStatusSprite", 0x0800F40Cu, __target);
            }
L_7EA7C9A_0:
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 5, 4, 3, 2);
            // ldrh r2, [r5]
            ctx.R2 = Loads.Halfword(ctx.R5, 470293512);
            // 16383 keeps bits 0 to 13 of the halfword at offset 0 and clears bits 14 and 15. This
            // case leaves both clear.
            ctx.R1 = 16383;
            // ands r1, r2
            ctx.R0 = (uint)(ctx.R1);
            ctx.R0 = (uint)(ctx.R0 & ctx.R2);
            // strh r0, [r5]
            AGBModern.Memory.Write16(ctx.R5, (ushort)ctx.R0);
            // ldrh r0, [r5, #2]
            ctx.R0 = Loads.Halfword(ctx.R5 + 2, 1208371206);
            // ands r1, r0
            ctx.R1 = (uint)(ctx.R1 & ctx.R0);
            // ands r4, r0
            ctx.R0 = 511;
            // x is cut to 9 bits, so a negative x wraps: -32 becomes 0x1E0. The 0xFE00 mask keeps
            // the old bits 9 to 13, and bits 14 and 15 end up clear.
            ctx.R4 = (uint)(ctx.R4 & ctx.R0);
            // movs r0, #0xfe
            // lsls r0, r0, #8
            ctx.R0 = 254;
            ctx.R0 = (uint)(ctx.R0 << 8);
            // ands r1, r0
            ctx.R1 = (uint)(ctx.R1 & ctx.R0);
            // orrs r1, r4
            ctx.R1 = (uint)(ctx.R1 | ctx.R4);
            // strh r1, [r5, #2]
            AGBModern.Memory.Write16(ctx.R5 + 2, (ushort)ctx.R1);
            // y - 16 is masked to 12 bits here and shifted into bits 4 to 15 of offset 6 after the
            // join.
            ctx.R1 = 4095;
            // ands r1, r6
            ctx.R1 = (uint)(ctx.R1 & ctx.R6);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_7EA7C9B_6;
// This case differs from the previous one only by setting bit 15 at offset 0.
L_7EA7C9A_1:
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(12, 5, 4, 3, 2);
            // movs r3, #0x80
            ctx.R3 = 128;
            // lsls r3, r3, #8
            ctx.R3 = (uint)(ctx.R3 << 8);
            // ldrh r2, [r5]
            ctx.R2 = Loads.Halfword(ctx.R5, 470293512);
            ctx.R1 = 16383;
            // ands r1, r2
            ctx.R0 = (uint)(ctx.R1);
            ctx.R0 = (uint)(ctx.R0 & ctx.R2);
            // orrs r0, r3
            ctx.R0 = (uint)(ctx.R0 | ctx.R3);
            // strh r0, [r5]
            AGBModern.Memory.Write16(ctx.R5, (ushort)ctx.R0);
            // ldrh r0, [r5, #2]
            ctx.R0 = Loads.Halfword(ctx.R5 + 2, 1208305669);
            // ands r1, r0
            ctx.R1 = (uint)(ctx.R1 & ctx.R0);
            // ands r4, r0
            ctx.R0 = 511;
            ctx.R4 = (uint)(ctx.R4 & ctx.R0);
            // movs r0, #0xfe
            // lsls r0, r0, #8
            ctx.R0 = 254;
            ctx.R0 = (uint)(ctx.R0 << 8);
            // ands r1, r0
            ctx.R1 = (uint)(ctx.R1 & ctx.R0);
            // orrs r1, r4
            ctx.R1 = (uint)(ctx.R1 | ctx.R4);
            // strh r1, [r5, #2]
            AGBModern.Memory.Write16(ctx.R5 + 2, (ushort)ctx.R1);
            ctx.R1 = 4095;
            // ands r1, r6
            ctx.R1 = (uint)(ctx.R1 & ctx.R6);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_7EA7C9B_6;
// This case sets bit 14 at offset 2 and leaves the top bits at offset 0 clear.
L_7EA7C9A_2:
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(11, 5, 5, 2, 3);
            // ldrh r2, [r5]
            ctx.R2 = Loads.Halfword(ctx.R5, 470293512);
            ctx.R1 = 16383;
            // ands r1, r2
            ctx.R0 = (uint)(ctx.R1);
            ctx.R0 = (uint)(ctx.R0 & ctx.R2);
            // strh r0, [r5]
            AGBModern.Memory.Write16(ctx.R5, (ushort)ctx.R0);
            // movs r2, #0x80
            // lsls r2, r2, #7
            ctx.R2 = 128;
            ctx.R2 = (uint)(ctx.R2 << 7);
            // ldrh r0, [r5, #2]
            ctx.R0 = Loads.Halfword(ctx.R5 + 2, 1125204753);
            // ands r1, r0
            ctx.R1 = (uint)(ctx.R1 & ctx.R0);
            // orrs r1, r2
            ctx.R1 = (uint)(ctx.R1 | ctx.R2);
            // ands r4, r0
            ctx.R0 = 511;
            ctx.R4 = (uint)(ctx.R4 & ctx.R0);
            // movs r0, #0xfe
            // lsls r0, r0, #8
            ctx.R0 = 254;
            ctx.R0 = (uint)(ctx.R0 << 8);
            // ands r1, r0
            ctx.R1 = (uint)(ctx.R1 & ctx.R0);
            // orrs r1, r4
            ctx.R1 = (uint)(ctx.R1 | ctx.R4);
            // strh r1, [r5, #2]
            AGBModern.Memory.Write16(ctx.R5 + 2, (ushort)ctx.R1);
            ctx.R1 = 4095;
            // ands r1, r6
            ctx.R1 = (uint)(ctx.R1 & ctx.R6);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_7EA7C9B_6;
// The bits are the same as in the previous case, but x is moved 8 to the right before the 9-bit
// mask.
L_7EA7C9A_3:
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(13, 5, 5, 2, 3);
            // ldrh r2, [r5]
            ctx.R2 = Loads.Halfword(ctx.R5, 470293512);
            ctx.R1 = 16383;
            // ands r1, r2
            ctx.R0 = (uint)(ctx.R1);
            ctx.R0 = (uint)(ctx.R0 & ctx.R2);
            // strh r0, [r5]
            AGBModern.Memory.Write16(ctx.R5, (ushort)ctx.R0);
            // movs r2, #0x80
            // lsls r2, r2, #7
            ctx.R2 = 128;
            ctx.R2 = (uint)(ctx.R2 << 7);
            // ldrh r0, [r5, #2]
            ctx.R0 = Loads.Halfword(ctx.R5 + 2, 1125204753);
            // ands r1, r0
            ctx.R1 = (uint)(ctx.R1 & ctx.R0);
            // orrs r1, r2
            ctx.R1 = (uint)(ctx.R1 | ctx.R2);
            // mov r2, r4
            ctx.R2 = ctx.R4;
            // adds r2, #8
            ctx.R2 = (uint)(ctx.R2 + 8);
            // ands r2, r0
            ctx.R0 = 511;
            ctx.R2 = (uint)(ctx.R2 & ctx.R0);
            // movs r0, #0xfe
            // lsls r0, r0, #8
            ctx.R0 = 254;
            ctx.R0 = (uint)(ctx.R0 << 8);
            // ands r1, r0
            ctx.R1 = (uint)(ctx.R1 & ctx.R0);
            // orrs r1, r2
            ctx.R1 = (uint)(ctx.R1 | ctx.R2);
            // strh r1, [r5, #2]
            AGBModern.Memory.Write16(ctx.R5 + 2, (ushort)ctx.R1);
            ctx.R1 = 4095;
            // ands r1, r6
            ctx.R1 = (uint)(ctx.R1 & ctx.R6);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_7EA7C9B_6;
// This case sets bit 14 at offset 0 and bit 15 at offset 2.
L_7EA7C9A_4:
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(14, 5, 5, 2, 3);
            // movs r3, #0x80
            ctx.R3 = 128;
            // lsls r3, r3, #7
            ctx.R3 = (uint)(ctx.R3 << 7);
            // ldrh r2, [r5]
            ctx.R2 = Loads.Halfword(ctx.R5, 470293512);
            ctx.R1 = 16383;
            // ands r1, r2
            ctx.R0 = (uint)(ctx.R1);
            ctx.R0 = (uint)(ctx.R0 & ctx.R2);
            // orrs r0, r3
            ctx.R0 = (uint)(ctx.R0 | ctx.R3);
            // strh r0, [r5]
            AGBModern.Memory.Write16(ctx.R5, (ushort)ctx.R0);
            // movs r2, #0x80
            // lsls r2, r2, #8
            ctx.R2 = 128;
            ctx.R2 = (uint)(ctx.R2 << 8);
            // ldrh r0, [r5, #2]
            ctx.R0 = Loads.Halfword(ctx.R5 + 2, 1125204753);
            // ands r1, r0
            ctx.R1 = (uint)(ctx.R1 & ctx.R0);
            // orrs r1, r2
            ctx.R1 = (uint)(ctx.R1 | ctx.R2);
            // ands r4, r0
            ctx.R0 = 511;
            ctx.R4 = (uint)(ctx.R4 & ctx.R0);
            // movs r0, #0xfe
            // lsls r0, r0, #8
            ctx.R0 = 254;
            ctx.R0 = (uint)(ctx.R0 << 8);
            // ands r1, r0
            ctx.R1 = (uint)(ctx.R1 & ctx.R0);
            // orrs r1, r4
            ctx.R1 = (uint)(ctx.R1 | ctx.R4);
            // strh r1, [r5, #2]
            AGBModern.Memory.Write16(ctx.R5 + 2, (ushort)ctx.R1);
            ctx.R1 = 4095;
            // ands r1, r6
            ctx.R1 = (uint)(ctx.R1 & ctx.R6);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_7EA7C9B_6;
// This case sets bit 15 at offset 2. Unlike the other cases, the value for offset 6 comes from r3,
// which still holds y without the 16 subtracted.
L_7EA7C9A_5:
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(10, 5, 5, 2, 3);
            // ldrh r2, [r5]
            ctx.R2 = Loads.Halfword(ctx.R5, 470293512);
            ctx.R1 = 16383;
            // ands r1, r2
            ctx.R0 = (uint)(ctx.R1);
            ctx.R0 = (uint)(ctx.R0 & ctx.R2);
            // strh r0, [r5]
            AGBModern.Memory.Write16(ctx.R5, (ushort)ctx.R0);
            // movs r2, #0x80
            // lsls r2, r2, #8
            ctx.R2 = 128;
            ctx.R2 = (uint)(ctx.R2 << 8);
            // ldrh r0, [r5, #2]
            ctx.R0 = Loads.Halfword(ctx.R5 + 2, 1125204753);
            // ands r1, r0
            ctx.R1 = (uint)(ctx.R1 & ctx.R0);
            // orrs r1, r2
            ctx.R1 = (uint)(ctx.R1 | ctx.R2);
            // ands r4, r0
            ctx.R0 = 511;
            ctx.R4 = (uint)(ctx.R4 & ctx.R0);
            // movs r0, #0xfe
            // lsls r0, r0, #8
            ctx.R0 = 254;
            ctx.R0 = (uint)(ctx.R0 << 8);
            // ands r1, r0
            ctx.R1 = (uint)(ctx.R1 & ctx.R0);
            // orrs r1, r4
            ctx.R1 = (uint)(ctx.R1 | ctx.R4);
            // strh r1, [r5, #2]
            AGBModern.Memory.Write16(ctx.R5 + 2, (ushort)ctx.R1);
            ctx.R1 = 4095;
            // ands r1, r3
            ctx.R1 = (uint)(ctx.R1 & ctx.R3);
// The low 4 bits at offset 6 are kept. For example, 24 stores 0x180 above them, and -36 becomes
// 0xFDC and then 0xFDC0.
L_7EA7C9B_6:
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // lsls r1, r1, #4
            ctx.R1 = (uint)(ctx.R1 << 4);
            // ldrh r2, [r5, #6]
            ctx.R2 = Loads.Halfword(ctx.R5 + 6, 1074806800);
            // movs r0, #0xf
            // ands r0, r2
            ctx.R0 = 15;
            ctx.R0 = (uint)(ctx.R0 & ctx.R2);
            // orrs r0, r1
            ctx.R0 = (uint)(ctx.R0 | ctx.R1);
            // strh r0, [r5, #6]
            AGBModern.Memory.Write16(ctx.R5 + 6, (ushort)ctx.R0);
// This point is also reached directly when word0 is outside 1 to 16. The tile number fills bits 0
// to 9 at offset 4, bits 10 and 11 keep the value written at entry, and the low 4 bits of word1
// fill bits 12 to 15.
L_7EA7C9B_7:
            AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(19, 3, 7, 0, 6);
            ctx.R0 = 1023;
            // ands r7, r0
            ctx.R7 = (uint)(ctx.R7 & ctx.R0);
            // ldrh r1, [r5, #4]
            ctx.R1 = Loads.Halfword(ctx.R5 + 4, 33554944);
            // movs r0, #0xfc
            // lsls r0, r0, #8
            ctx.R0 = 252;
            ctx.R0 = (uint)(ctx.R0 << 8);
            // ands r0, r1
            ctx.R0 = (uint)(ctx.R0 & ctx.R1);
            // orrs r0, r7
            ctx.R0 = (uint)(ctx.R0 | ctx.R7);
            // movs r1, #0xf
            ctx.R1 = 15;
            // ldr r3, [sp, #4]
            ctx.R3 = Loads.Word(ctx.R13 + 4, 50922249);
            // ands r1, r3
            ctx.R1 = (uint)(ctx.R1 & ctx.R3);
            // lsls r1, r1, #0xc
            ctx.R1 = (uint)(ctx.R1 << 12);
            // ldr r2, =0x00000fff
            ctx.R2 = 0xFFF;
            // ands r0, r2
            ctx.R0 = (uint)(ctx.R0 & ctx.R2);
            // orrs r0, r1
            ctx.R0 = (uint)(ctx.R0 | ctx.R1);
            // strh r0, [r5, #4]
            AGBModern.Memory.Write16(ctx.R5 + 4, (ushort)ctx.R0);
            // mov r4, r12
            ctx.R4 = ctx.R12;
            // movs r6, #2
            ctx.R6 = 2;
            // ldrsh r1, [r4, r6]
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 587342594);
            // mov r2, r8
            ctx.R2 = ctx.R8;
            // movs r3, #2
            ctx.R3 = 2;
            // ldrsh r0, [r2, r3]
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 264769480);
            // subs r1, r1, r0
            ctx.R1 = (uint)(ctx.R1 - ctx.R0);
            // lsrs r0, r1, #0x1f
            ctx.R0 = (uint)(ctx.R1 >> 31);
            // adds r1, r1, r0
            ctx.R1 = (uint)(ctx.R1 + ctx.R0);
            // asrs r1, r1, #1
            ctx.R1 = (uint)((int)ctx.R1 >> 1);
            // adds r1, #1
            ctx.R1 = (uint)(ctx.R1 + 1);
            // adds r0, r5, #0
            var __lhs = ctx.R5;
            // r1 is half the difference of the second halfwords at r2 and the fifth argument,
            // rounded toward zero by adding the sign bit, plus 1. For example, 7 gives 4 and -5
            // gives -1.
            uint __rhs = 0;
            var __sum = __lhs + __rhs;
            ctx.C = (__sum < __lhs);
            ctx.V = (int)((__lhs ^ __sum) & (__rhs ^ __sum)) < 0;
            ctx.R0 = (uint)__sum;
            // movs r2, #0
            ctx.R2 = 0;
            // movs r3, #0
            {
                // These flag updates reproduce the flag-setting forms of the instructions.
                // AddSprite receives the buffer in r0 and zero in r2 and r3.
                var __x = 0u;
                ctx.N = (int)(__x) < 0;
                ctx.Z = __x == 0;
                ctx.R3 = __x;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl AddSprite
            ctx.R14 = 0x0800F5E5;
            // R14 holds the return site with bit 0 set.
            Funcs.AddSprite(ctx);
            // After an unwind, execution continues only if it can resume at 0x0800F5E4. Otherwise
            // the method returns at once, and the epilogue does not run.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800F5E4u))
            {
                return;
            }
// The off-screen branches jump straight here. Bits 10 and 11 at offset 4 were already written
// before the bounds checks, so a skipped sprite still leaves that change in the buffer.
L_7EA7C9B_8:
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // add sp, #8
            ctx.R13 = (uint)(ctx.R13 + 8);
            // pop {r3}
            var __baseaddr = ctx.R13;
            // The pops mirror the pushes: the word saved from r8 comes first, then r4 to r7, then
            // the saved lr into r0 rather than pc, so the return passes the check below.
            var __addr = __baseaddr;
            ctx.R3 = AGBModern.Memory.Read32(__addr, 3169893616);
            ctx.R13 = ((uint)(__baseaddr + 4));
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // pop {r4,r5,r6,r7}
            var __baseaddr2 = ctx.R13;
            var __addr2 = __baseaddr2;
            ctx.R4 = AGBModern.Memory.Read32(__addr2, 1191200512);
            ctx.R5 = AGBModern.Memory.Read32(__addr2 + 4, 1191200512);
            ctx.R6 = AGBModern.Memory.Read32(__addr2 + 8, 1191200512);
            ctx.R7 = AGBModern.Memory.Read32(__addr2 + 12, 1191200512);
            // This subtracts the sequential saving for the four consecutive reads.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr2, 4);
            ctx.R13 = ((uint)(__baseaddr2 + 16));
            // pop {r0}
            var __baseaddr3 = ctx.R13;
            var __addr3 = __baseaddr3;
            ctx.R0 = AGBModern.Memory.Read32(__addr3, 1073692671);
            ctx.R13 = ((uint)(__baseaddr3 + 4));
            // bx r0
            var __returnTarget = ctx.R0;
            // Bit 0 of the target selects Thumb timing for the jump cost.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__returnTarget, (__returnTarget & 1u) != 0);
            // The popped return address is compared with the one saved at entry, both with the
            // Thumb bit cleared. Only when they match does the method just return to its caller.
            if ((__returnTarget & ~1u) != savedReturn)
            {
                // Unsigned subtraction wraps addresses below 0x0800F366 to large values, so this
                // single test covers 0x0800F366 up to 0x0800F600, which lies inside this routine.
                // A return into that range cannot be followed, so it throws.
                if ((__returnTarget & ~1u) - 0x0800F366u < 0x29Au)
                    throw Recomp.JumpError("DrawStatusSprite", 0x0800F5EEu, __returnTarget);
                // Any other return address that differs from the saved one is dispatched through
                // the indirect jump handler.
                Recomp.IndirectJump(ctx, __returnTarget);
            }
        }
    }
}
