using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <param name="ctx">µArch-level CPU context.</param>
        public static void sub_8083904(RecompContext ctx)
        {
            uint addr_visit00UYLZ_1 = ctx.R14 & 4294967294U;
            unchecked { AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 3, 5, 1, 2); } if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            /* push {r4-r7,r14} */
            uint local_6c = ctx.R13;
            uint addr_visit00UYM5_11 = local_6c - 20U;
            AGBModern.Memory.Write32(addr_visit00UYM5_11, ctx.R4);
            AGBModern.Memory.Write32(addr_visit00UYM5_11 + 4, ctx.R5);
            AGBModern.Memory.Write32(addr_visit00UYM5_11 + 8, ctx.R6);
            AGBModern.Memory.Write32(addr_visit00UYM5_11 + 12, ctx.R7);
            AGBModern.Memory.Write32(addr_visit00UYM5_11 + 16, ctx.R14);
            unchecked { AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_visit00UYM5_11, 5); }
            ctx.R13 = local_6c - 20U;
            /* mov r7, r10 */
            ctx.R7 = ctx.R10;
            /* mov r6, r9 */
            ctx.R6 = ctx.R9;
            /* mov r5, r8 */
            ctx.R5 = ctx.R8;
            /* push {r5-r7} */
            uint local_70 = ctx.R13;
            uint addr_visit00UYOF_13 = local_70 - 12U;
            AGBModern.Memory.Write32(addr_visit00UYOF_13, ctx.R5);
            AGBModern.Memory.Write32(addr_visit00UYOF_13 + 4, ctx.R6);
            AGBModern.Memory.Write32(addr_visit00UYOF_13 + 8, ctx.R7);
            unchecked { AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_visit00UYOF_13, 3); }
            ctx.R13 = local_70 - 12U;
            /* sub sp, #32 */
            ctx.R13 = ctx.R13 - 32U;
            /* str r0, [sp] */
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            /* mov r10, r1 */
            ctx.R10 = ctx.R1;
            /* ldr r4, [r1, #0x70] */
            ctx.R4 = Loads.Word(ctx.R1 + 112, 472194085U);
            /* str r4, [sp, #0x4] */
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R4);
            /* adds r5, r4, #0 */
            ctx.R5 = ctx.R4;
            /* adds r5, #0x46 */
            uint local_c = ctx.R5;
            uint local_10 = (uint)(70);
            uint local_14 = local_c + local_10;
            ctx.C = local_14 < local_c;
            ctx.V = (int)((local_c ^ local_14) & (local_10 ^ local_14)) < 0;
            ctx.R5 = local_14;
            /* ldrb r6, [r5] */
            ctx.R6 = AGBModern.Memory.Read8(ctx.R5, 553722113U);
            /* adds r0, r1, #0 */
            ctx.R0 = ctx.R10;
            /* movs r1, #1 */
            uint local_18 = 1U;
            ctx.N = (int)(local_18) < 0;
            ctx.Z = local_18 == 0;
            ctx.R1 = 1U;
            unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            /* bl 0x08085388 */ ctx.R14 = 134756647U; Funcs.CheckVariousStatuses2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134756646U)) { return; }
            /* lsls r0, #24 */
            unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); }
            ctx.R0 = ctx.R0 << 24;
            /* cmp r0, #0 */
            uint local_1c = ctx.R0;
            ctx.Z = (local_1c == 0);
            /* beq */
            if (ctx.Z) { unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } } else
            {
                unchecked { AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 1, 5, 1, 5); }
                /* ldr r0, =0x080F4448 */
                ctx.R0 = 135218248U;
                /* lsls r2, r6, #2 */
                ctx.R2 = ctx.R6 << 2;
                /* adds r2, r2, r0 */
                ctx.R2 = ctx.R2 + ctx.R0;
                /* movs r0, #0 */
                ctx.R0 = 0U;
                /* ldrsh r1, [r2, r0] */
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 406853696U);
                /* lsls r0, r1, #1 */
                ctx.R0 = ctx.R1 << 1;
                /* adds r0, r0, r1 */
                ctx.R0 = ctx.R0 + ctx.R1;
                /* mov r1, r10 */
                ctx.R1 = ctx.R10;
                /* ldrh r1, [r1, #0x4] */
                ctx.R1 = Loads.Halfword(ctx.R1 + 4, 2600508160U);
                /* adds r0, r0, r1 */
                ctx.R0 = ctx.R0 + ctx.R1;
                /* ldr r3, [sp] */
                ctx.R3 = Loads.Word(ctx.R13, 604120066U);
                /* strh r0, [r3] */
                AGBModern.Memory.Write16(ctx.R3, (ushort)(ctx.R0));
                /* movs r4, #2 */
                ctx.R4 = 2U;
                /* ldrsh r1, [r2, r4] */
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 406853696U);
                /* lsls r0, r1, #1 */
                ctx.R0 = ctx.R1 << 1;
                /* adds r0, r0, r1 */
                ctx.R0 = ctx.R0 + ctx.R1;
                unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                /* b */
                goto L2;
            }
            unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); }
            /* ldr r1, [r4, #0x58] */
            ctx.R1 = Loads.Word(ctx.R4 + 88, 1111507520U);
            /* movs r0, #1 */
            ctx.R0 = 1U;
            /* negs r0, r0 */
            ctx.R0 = 0U - ctx.R0;
            /* cmp r1, r0 */
            uint local_38 = ctx.R1;
            uint local_3c = ctx.R0;
            uint local_40 = local_38 - local_3c;
            ctx.Z = local_40 == 0;
            /* beq */
            if (ctx.Z) { unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } } else
            {
                unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); }
                unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } goto L4;
            }
            unchecked { AGBModern.Scheduler.Cycles += 11 + CPUTiming.ROMFetch(7, 3, 7, 8, 7); }
            /* ldrb r0, [r5] */
            ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 12583104U);
            /* ldr r1, =0x080F4CC4 */
            ctx.R1 = 135220420U;
            /* lsls r0, #3 */
            ctx.R0 = ctx.R0 << 3;
            /* adds r0, r0, r1 */
            ctx.R0 = ctx.R0 + ctx.R1;
            /* ldr r7, [r0, #0] */
            ctx.R7 = Loads.Word(ctx.R0, 1589796546U);
            /* movs r3, #4 */
            ctx.R3 = 4U;
            /* ldrsh r2, [r0, r3] */
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 570827270U);
            /* str r2, [sp, #0x8] */
            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R2);
            /* movs r2, #6 */
            ctx.R2 = 6U;
            /* ldrsh r1, [r0, r2] */
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1179862611U);
            /* str r1, [sp, #0xc] */
            AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R1);
            /* mov r3, r10 */
            ctx.R3 = ctx.R10;
            /* movs r0, #4 */
            ctx.R0 = 4U;
            /* ldrsh r3, [r3, r0] */
            ctx.R3 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 1179731537U);
            /* str r3, [sp, #0x10] */
            AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R3);
            /* mov r1, r10 */
            ctx.R1 = ctx.R10;
            /* movs r2, #6 */
            ctx.R2 = 6U;
            /* ldrsh r1, [r1, r2] */
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 1208436743U);
            /* str r1, [sp, #0x14] */
            AGBModern.Memory.Write32(ctx.R13 + 20, ctx.R1);
            /* ldr r0, =0x0203B418 */
            ctx.R0 = 33797144U;
            /* ldr r1, [r0] */
            ctx.R1 = Loads.Word(ctx.R0, 415766728U);
            /* ldr r3, =0x000037FC */
            ctx.R3 = 14332U;
            /* adds r0, r1, r3 */
            ctx.R0 = ctx.R1 + ctx.R3;
            /* ldrb r0, [r0] */
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3490566157U);
            /* movs r0, r0 */
            uint local_48 = ctx.R0;
            ctx.Z = (local_48 == 0);
            /* beq */
            if (ctx.Z) { unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } } else
            {
                unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1); }
                /* ldr r4, =0x000135CC */
                ctx.R4 = 79308U;
                /* adds r4, r1, r4 */
                ctx.R4 = ctx.R1 + ctx.R4;
                /* str r4, [sp, #0x18] */
                AGBModern.Memory.Write32(ctx.R13 + 24, ctx.R4);
                /* movs r0, #0x14 */
                ctx.R0 = 20U;
                unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                /* b */ goto L0;
            }
            unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); }
            /* ldrb r0, [r4, #0x6] */
            ctx.R0 = AGBModern.Memory.Read8(ctx.R4 + 6, 3507015944U);
            /* movs r0, r0 */
            uint local_4c = ctx.R0;
            ctx.Z = (local_4c == 0);
            /* bne */
            if (!ctx.Z) { unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } } else
            {
                unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 3, 3, 0, 1); }
                /* ldr r2, =0x0001358C */
                ctx.R2 = 79244U;
                /* adds r2, r1, r2 */
                ctx.R2 = ctx.R1 + ctx.R2;
                /* str r2, [sp, #0x18] */
                AGBModern.Memory.Write32(ctx.R13 + 24, ctx.R2);
                /* movs r3, #0x10 */
                ctx.R3 = 16U;
                /* str r3, [sp, #0x1c] */
                AGBModern.Memory.Write32(ctx.R13 + 28, ctx.R3);
                unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                /* b */ goto L1;
            }
            unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1); }
            /* ldr r4, =0x0001357C */
            ctx.R4 = 79228U;
            /* adds r4, r1, r4 */
            ctx.R4 = ctx.R1 + ctx.R4;
            /* str r4, [sp, #0x18] */
            AGBModern.Memory.Write32(ctx.R13 + 24, ctx.R4);
            /* movs r0, #4 */
            ctx.R0 = 4U;
        L0: ;
            unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0); }
            /* str r0, [sp, #0x1c] */
            AGBModern.Memory.Write32(ctx.R13 + 28, ctx.R0);
        L1: ;
            unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1); }
            /* movs r1, #0 */
            ctx.R1 = 0U;
            /* ldrsh r0, [r7, r1] */
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 3493187637U);
            /* cmp r0, #0x63 */
            uint local_58 = ctx.R0;
            uint local_5c = (uint)(99);
            uint local_60 = local_58 - local_5c;
            ctx.Z = local_60 == 0;
            /* beq */
            if (ctx.Z) { unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } } else
            {
                for (; ; )
                {
                    unchecked { AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(6, 0, 3, 6, 3); } if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    /* movs r2, #0 */
                    ctx.R2 = 0U;
                    /* ldrsh r0, [r7, r2] */
                    ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 1129857880U);
                    /* ldr r3, [sp, #0x8] */
                    ctx.R3 = Loads.Word(ctx.R13 + 8, 2617547780U);
                    /* muls r0, r3 */
                    unchecked { AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0); } uint local_64 = ctx.R3 * ctx.R0;
                    ctx.R0 = local_64;
                    /* ldr r4, [sp, #0x10] */
                    ctx.R4 = Loads.Word(ctx.R13 + 16, 1184974497U);
                    /* adds r4, r4, r0 */
                    ctx.R4 = ctx.R4 + ctx.R0;
                    /* mov r9, r4 */
                    ctx.R9 = ctx.R4;
                    /* movs r1, #2 */
                    ctx.R1 = 2U;
                    /* ldrsh r0, [r7, r1] */
                    ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 1129333584U);
                    /* ldr r2, [sp, #0xc] */
                    ctx.R2 = Loads.Word(ctx.R13 + 12, 2600835845U);
                    /* muls r0, r2 */
                    unchecked { AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0); } uint local_68 = ctx.R2 * ctx.R0;
                    ctx.R0 = local_68;
                    /* ldr r3, [sp, #0x14] */
                    ctx.R3 = Loads.Word(ctx.R13 + 20, 1184384664U);
                    /* adds r3, r3, r0 */
                    ctx.R3 = ctx.R3 + ctx.R0;
                    /* mov r8, r3 */
                    ctx.R8 = ctx.R3;
                    /* movs r6, #0 */
                    ctx.R6 = 0U;
                    /* ldr r4, [sp, #0x1c] */
                    ctx.R4 = Loads.Word(ctx.R13 + 28, 3659455006U);
                    uint local_f0 = ctx.R6;
                    uint local_f4 = ctx.R4;
                    uint local_74 = local_f0 - local_f4;
                    ctx.N = (int)(local_74) < 0;
                    ctx.V = (int)((local_f0 ^ local_f4) & (local_f0 ^ local_74)) < 0;
                    /* cmp r6, r4 */
                    /* bge */
                    if (ctx.N == ctx.V) { unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } } else
                    {
                        unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1); }
                        /* ldr r5, [sp, #0x18] */
                        ctx.R5 = Loads.Word(ctx.R13 + 24, 471866400U);
                        for (; ; )
                        {
                            unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1); } if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            /* ldr r4, [r5] */
                            ctx.R4 = Loads.Word(ctx.R5, 4156684225U);
                            /* adds r0, r4, #0 */
                            uint local_78 = ctx.R4;
                            uint local_7c = (uint)(0);
                            uint local_80 = local_78 + local_7c;
                            ctx.N = (int)(local_80) < 0;
                            ctx.Z = local_80 == 0;
                            ctx.C = local_80 < local_78;
                            ctx.V = (int)((local_78 ^ local_80) & (local_7c ^ local_80)) < 0;
                            ctx.R0 = local_80;
                            unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                            /* bl 0x08046214 */ ctx.R14 = 134756873U; Funcs.EntityIsValid(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134756872U)) { return; }
                            /* lsls r0, #24 */
                            unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); }
                            ctx.R0 = ctx.R0 << 24;
                            /* cmp r0, #0 */
                            uint local_84 = ctx.R0;
                            ctx.Z = (local_84 == 0);
                            /* beq */
                            if (ctx.Z) { unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } } else
                            {
                                unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1); }
                                /* movs r1, #4 */
                                ctx.R1 = 4U;
                                /* ldrsh r0, [r4, r1] */
                                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3507343629U);
                                /* cmp r0, r9 */
                                uint local_88 = ctx.R0;
                                uint local_8c = ctx.R9;
                                uint local_90 = local_88 - local_8c;
                                ctx.Z = local_90 == 0;
                                /* bne */
                                if (!ctx.Z) { unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } } else
                                {
                                    unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1); }
                                    /* movs r2, #6 */
                                    ctx.R2 = 6U;
                                    /* ldrsh r0, [r4, r2] */
                                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3507081481U);
                                    /* cmp r0, r8 */
                                    uint local_94 = ctx.R0;
                                    uint local_98 = ctx.R8;
                                    uint local_9c = local_94 - local_98;
                                    ctx.Z = local_9c == 0;
                                    /* bne */
                                    if (!ctx.Z) { unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } } else
                                    {
                                        unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0); }
                                        /* mov r0, r10 */
                                        ctx.R0 = ctx.R10;
                                        /* adds r1, r4, #0 */
                                        uint local_a0 = ctx.R4;
                                        uint local_a4 = (uint)(0);
                                        uint local_a8 = local_a0 + local_a4;
                                        ctx.C = local_a8 < local_a0;
                                        ctx.V = (int)((local_a0 ^ local_a8) & (local_a4 ^ local_a8)) < 0;
                                        ctx.R1 = local_a8;
                                        /* movs r2, #0 */
                                        ctx.R2 = 0U;
                                        /* movs r3, #0 */
                                        uint local_ac = (uint)(0);
                                        ctx.N = (int)(local_ac) < 0;
                                        ctx.Z = local_ac == 0;
                                        ctx.R3 = local_ac;
                                        unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                                        /* bl 0x08079D74 */ ctx.R14 = 134756907U; Funcs.GetTreatmentBetweenMonsters(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134756906U)) { return; }
                                        unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); }
                                        /* lsls r0, #24 */
                                        ctx.R0 = ctx.R0 << 24;
                                        /* asrs r0, #24 */
                                        ctx.R0 = ctx.R0 >> 24;
                                        /* cmp r0, #1 */
                                        uint local_b0 = ctx.R0;
                                        uint local_b4 = (uint)(1);
                                        uint local_b8 = local_b0 - local_b4;
                                        ctx.N = (int)(local_b8) < 0;
                                        ctx.Z = local_b8 == 0;
                                        ctx.C = local_b0 >= local_b4;
                                        ctx.V = (int)((local_b0 ^ local_b4) & (local_b0 ^ local_b8)) < 0;
                                        /* beq */
                                        if (ctx.Z) { unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } goto L3; }
                                    }
                                }
                            }
                            unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); }
                            /* adds r5, #4 */
                            ctx.R5 = ctx.R5 + 4U;
                            /* adds r6, #1 */
                            ctx.R6 = ctx.R6 + 1U;
                            /* ldr r3, [sp, #0x1c] */
                            ctx.R3 = Loads.Word(ctx.R13 + 28, 3689012193U);
                            uint local_fc = ctx.R6;
                            uint local_100 = ctx.R3;
                            uint local_104 = local_fc - local_100;
                            ctx.N = (int)(local_104) < 0;
                            ctx.V = (int)((local_fc ^ local_100) & (local_fc ^ local_104)) < 0;
                            /* cmp r6, r3 */
                            /* blt */
                            if (ctx.N == ctx.V) { break; }
                            unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                        }
                    }
                    unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); }
                    /* adds r7, #4 */
                    ctx.R7 = ctx.R7 + 4U;
                    /* movs r4, #0 */
                    ctx.R4 = 0U;
                    /* ldrsh r0, [r7, r4] */
                    ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R4, 3519664585U);
                    /* cmp r0, #0x63 */
                    uint local_bc = ctx.R0;
                    uint local_108 = (uint)(99);
                    uint local_c4 = local_bc - local_108;
                    ctx.Z = local_c4 == 0;
                    /* bne */
                    if (ctx.Z) { break; }
                    unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                }
            }
            unchecked { AGBModern.Scheduler.Cycles += 8 + CPUTiming.ROMFetch(6, 1, 6, 3, 6); }
            /* ldr r2, =0x080F4448 */
            ctx.R2 = 135218248U;
            /* ldr r1, [sp, #0x4] */
            ctx.R1 = Loads.Word(ctx.R13 + 4, 2013820936U);
            /* adds r1, #0x46 */
            ctx.R1 = ctx.R1 + 70U;
            /* ldrb r0, [r1] */
            ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 411048064U);
            /* lsls r0, #2 */
            ctx.R0 = ctx.R0 << 2;
            /* adds r0, r0, r2 */
            ctx.R0 = ctx.R0 + ctx.R2;
            /* movs r3, #0 */
            ctx.R3 = 0U;
            /* ldrsh r0, [r0, r3] */
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 1179928148U);
            /* lsls r0, r0, #1 */
            ctx.R0 = ctx.R0 << 1;
            /* mov r4, r10 */
            ctx.R4 = ctx.R10;
            /* ldrh r4, [r4, #0x4] */
            ctx.R4 = Loads.Halfword(ctx.R4 + 4, 2600508160U);
            /* adds r0, r0, r4 */
            ctx.R0 = ctx.R0 + ctx.R4;
            /* ldr r3, [sp] */
            ctx.R3 = Loads.Word(ctx.R13, 2013820936U);
            /* strh r0, [r3] */
            AGBModern.Memory.Write16(ctx.R3, (ushort)(ctx.R0));
            /* ldrb r0, [r1] */
            ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 411048064U);
            /* lsls r0, #2 */
            ctx.R0 = ctx.R0 << 2;
            /* adds r0, r0, r2 */
            ctx.R0 = ctx.R0 + ctx.R2;
            /* movs r4, #2 */
            ctx.R4 = 2U;
            /* ldrsh r0, [r0, r4] */
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 1179731537U);
            /* lsls r0, r0, #1 */
            ctx.R0 = ctx.R0 << 1;
        L2: ;
            unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1); }
            /* mov r1, r10 */
            ctx.R1 = ctx.R10;
            /* ldrh r1, [r1, #0x6] */
            ctx.R1 = Loads.Halfword(ctx.R1 + 6, 2153283672U);
            /* adds r0, r0, r1 */
            uint local_c0 = ctx.R0;
            uint local_c8 = ctx.R1;
            uint local_cc = local_c0 + local_c8;
            ctx.N = (int)(local_cc) < 0;
            ctx.Z = local_cc == 0;
            ctx.C = local_cc < local_c0;
            ctx.V = (int)((local_c0 ^ local_cc) & (local_c8 ^ local_cc)) < 0;
            ctx.R0 = local_cc;
            /* strh r0, [r3, #0x2] */
            AGBModern.Memory.Write16(ctx.R3 + 2, (ushort)(ctx.R0));
            unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            /* b */ goto L5;
        L3: ;
            unchecked { AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1); }
            /* mov r3, r9 */
            ctx.R3 = ctx.R9;
            /* ldr r2, [sp] */
            ctx.R2 = Loads.Word(ctx.R13, 1178879556U);
            /* strh r3, [r2] */
            AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R3);
            /* mov r4, r8 */
            ctx.R4 = ctx.R8;
            /* strh r4, [r2, #0x2] */
            AGBModern.Memory.Write16(ctx.R2 + 2, (ushort)ctx.R4);
            unchecked { AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            /* b */ goto L5;
        L4: ;
            unchecked { AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(0, 0, 2, 4, 3); }
            /* ldr r0, [sp, #0x4] */
            ctx.R0 = Loads.Word(ctx.R13 + 4, 2281736192U);
            /* adds r0, #0x58 */
            ctx.R0 = ctx.R0 + 88U;
            /* ldrh r0, [r0] */
            ctx.R0 = Loads.Halfword(ctx.R0, 2148040712U);
            /* ldr r1, [sp] */
            ctx.R1 = Loads.Word(ctx.R13, 2550241281U);
            /* strh r0, [r1] */
            AGBModern.Memory.Write16(ctx.R1, (ushort)(ctx.R0));
            /* ldr r0, [sp, #0x4] */
            ctx.R0 = Loads.Word(ctx.R13 + 4, 2281736192U);
            /* adds r0, #0x5a */
            uint local_d0 = ctx.R0;
            uint local_d4 = (uint)(90);
            uint local_d8 = local_d0 + local_d4;
            ctx.N = (int)(local_d8) < 0;
            ctx.Z = local_d8 == 0;
            ctx.C = local_d8 < local_d0;
            ctx.V = (int)((local_d0 ^ local_d8) & (local_d4 ^ local_d8)) < 0;
            ctx.R0 = local_d8;
            /* ldrh r0, [r0] */
            ctx.R0 = Loads.Halfword(ctx.R0, 2953359368U);
            /* strh r0, [r1, #0x2] */
            AGBModern.Memory.Write16(ctx.R1 + 2, (ushort)(ctx.R0));
        L5: ;
            /* add sp, #0x20 */
            unchecked { AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2); }
            ctx.R13 = ctx.R13 + 32U;
            /* pop {r3-r5} */
            uint local_e0 = ctx.R13;
            uint addr_visit00UZ4P_17 = local_e0;
            ctx.R3 = AGBModern.Memory.Read32(addr_visit00UZ4P_17, 1184974497U);
            ctx.R4 = AGBModern.Memory.Read32(addr_visit00UZ4P_17 + 4, 1184974497U);
            ctx.R5 = AGBModern.Memory.Read32(addr_visit00UZ4P_17 + 8, 1184974497U);
            unchecked { AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_visit00UZ4P_17, 3); }
            ctx.R13 = local_e0 + 12U;
            /* mov r8, r3 */
            ctx.R8 = ctx.R3;
            /* mov r9, r4 */
            ctx.R9 = ctx.R4;
            /* mov r10, r5 */
            ctx.R10 = ctx.R5;
            /* pop {r4-r7} */
            uint local_e4 = ctx.R13;
            uint addr_visit00UZ5P_21 = local_e4;
            ctx.R4 = AGBModern.Memory.Read32(addr_visit00UZ5P_21, 1191200512U);
            ctx.R5 = AGBModern.Memory.Read32(addr_visit00UZ5P_21 + 4, 1191200512U);
            ctx.R6 = AGBModern.Memory.Read32(addr_visit00UZ5P_21 + 8, 1191200512U);
            ctx.R7 = AGBModern.Memory.Read32(addr_visit00UZ5P_21 + 12, 1191200512U);
            unchecked { AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_visit00UZ5P_21, 4); }
            ctx.R13 = local_e4 + 16U;
            /* pop {r0} */
            uint local_e8 = ctx.R13;
            uint addr_visit00UZ6T_23 = local_e8;
            ctx.R0 = AGBModern.Memory.Read32(addr_visit00UZ6T_23, 0);
            ctx.R13 = local_e8 + 4U;
            /* bx r0 */
            uint local_ec = ctx.R0;
            unchecked { AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(local_ec, (local_ec & 1U) != 0); } if ((local_ec & ~1U) != addr_visit00UYLZ_1) { if ((local_ec & ~1U) is >= 134756614U and <= 134757036U) { throw Recomp.JumpError("sub_8083904", 134757036U, local_ec); } else { Recomp.IndirectJump(ctx, local_ec); } }
        }
    }
}
