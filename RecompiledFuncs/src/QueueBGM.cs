/*
 * Four routines that carry out instruction-by-instruction register and flag updates on a shared
 * RecompContext, charging cycles to Scheduler and reading and writing emulated memory. They share
 * halfword state at 0x0202D68A and 0x0202D68C, and some also use 0x0202D688 and 0x0202D690.
 * QueueBGM either passes a value to StartNewBGM or records it. StopBGM and FadeOutBGM wrap their
 * work in DisableInterrupts and a conditional EnableInterrupts, and GetCurrentBGSong reads the
 * 0x0202D68A halfword. Every nested call sets R14 first and is followed by an unwinding check that
 * can abandon the rest of the routine, and each routine ends by checking its return target against
 * the caller's R14.
 */
using LibRecomp;
using AGBModern;
using RecompiledFuncs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes the low halfword of R0. If the halfword at 0x0202D68A equals 0x3e7, it passes the
        /// value to StartNewBGM and then stores R4 (which held 0x3e7 when the branch was chosen) to
        /// 0x0202D68C. Otherwise it stores the value itself to 0x0202D68C. 0x0202D68A is not
        /// written on either path.
        /// </summary>
        public static void QueueBGM(RecompContext ctx)
        {
            // The caller's return address with the low bit cleared. The epilogue compares the
            // popped target against it to tell a plain return from a jump elsewhere.
            uint origAddr = ctx.R14 & ~1u;

            // Track cycles and handle events
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
            // This is the routine's only direct check against Scheduler.NextEvent, so cycles added
            // further down are not checked until a later entry.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // PUSH {r4, lr}
            {
                // SP is lowered by 8 before the writes, so R4 sits at the new SP and the saved
                // link value at SP+4. The epilogue reads them back in that order.
                uint sp = ctx.R13 - 8u;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp;
            }

            // LSLS r0,r0,#16 / LSRS r1,r0,#16
            ctx.R0 <<= 16;
            // Shifting left then right by 16 keeps only the low halfword. For example, R0 =
            // 0x00051234 leaves R0 = 0x12340000 and R1 = 0x1234.
            ctx.R1 = ctx.R0 >> 16;

            // LDR r0, =0x0202D68A; LDRH r4, [r0,#0x0]
            ctx.R0 = 0x0202D68Au;
            ctx.R4 = Loads.Halfword(ctx.R0, 0x42844284u);

            // CMP r4, #0x3e7
            ctx.R0 = 0x3e7u;
            {
                // Flags follow subtraction rules. C is set when there is no borrow (unsigned lhs
                // >= rhs), and V is set when the operands differ in sign and the result's sign
                // differs from lhs. With R4 = 0x3e7, res is 0, so Z and C are both true.
                uint lhs = ctx.R4, rhs = ctx.R0, res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }

            // BEQ
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // ADDS r0,r1,#0
                uint lhs = ctx.R1, rhs = 0u, res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets an odd return address, while TryResumeAt below is given the same
                // address with the low bit clear.
                ctx.R14 = 0x800BF5Fu;
                Funcs.StartNewBGM(ctx);
                // If an unwind is in progress and cannot resume here, the method returns at once.
                // It then skips the store and the stack pop, leaving SP lowered by 8.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800BF5Eu)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                ctx.R0 = 0x0202D68Cu;
                // Only the low 16 bits of R4 are written.
                Memory.Write16(ctx.R0, (ushort)(ctx.R4));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                ctx.R0 = 0x0202D68Cu;
                // R1 still holds the incoming low halfword from the shift at the top.
                Memory.Write16(ctx.R0, (ushort)(ctx.R1));
            }

            // POP {r4}, POP {r0}; BX r0
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp = ctx.R13;
                // R4 is restored from the lower slot. The saved link value is then popped into R0,
                // not R15, and used as the branch target.
                ctx.R4 = Memory.Read32(sp, 0x47004700u);
                ctx.R13 = sp + 4;
                uint top = ctx.R13;
                ctx.R0 = Memory.Read32(top, 0u);
                ctx.R13 = top + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                // When the target matches the caller's address, the method simply returns to its
                // C# caller.
                if ((target & ~1u) != origAddr)
                {
                    // The unsigned subtraction turns two bounds into one test, because addresses
                    // below 0x800BF4A wrap to huge values. For example, target 0x800BF50 gives 6 <
                    // 54 and throws, while 0x8000000 wraps high and goes to IndirectJump.
                    if ((target & ~1u) - 0x800BF4Au < 54u) throw Recomp.JumpError("QueueBGM", 0x800BF78u, target);
                    Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
        }

        /// <summary>
        /// Calls DisableInterrupts and keeps the low byte of its R0 in R4. If the halfword at
        /// 0x0202D690 is zero and 0x0202D68A does not hold 0x3e7, it calls m4aMPlayStop with R0 =
        /// 0x20008F0. On every path that reaches the tail, it writes 0x3e7 to both 0x0202D68A and
        /// 0x0202D68C, then calls EnableInterrupts only if R4 is nonzero.
        /// </summary>
        public static void StopBGM(RecompContext ctx)
        {
            uint origAddr = ctx.R14 & ~1u;

            // Track cycles and handle events
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // PUSH {r4, lr}
            {
                uint sp = ctx.R13 - 8u;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp;
            }

            // BL DisableInterrupts
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800BF87u;
            Funcs.DisableInterrupts(ctx);
            // An unwind that cannot resume here returns before the 0x3e7 stores and the stack pop.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800BF86u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 <<= 24;
            // This keeps the low byte only. For example, R0 = 0x1FF becomes 0xFF000000 and then
            // 0xFF.
            ctx.R4 = ctx.R0 >> 24;
            ctx.R0 = 0x0202D690u;
            ctx.R0 = Loads.Halfword(ctx.R0, 0xD1070107u);

            // CMP r0,#0
            {
                // Only Z is updated, and N, C and V keep earlier values. The branch below reads Z
                // alone.
                uint res = ctx.R0;
                ctx.Z = res == 0;
            }

            // BNE
            if (!ctx.Z)
            {
                // When 0x0202D690 is nonzero, the stop call is skipped but the 0x3e7 stores below
                // still run.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                ctx.R0 = 0x0202D68Au;
                ctx.R1 = Loads.Halfword(ctx.R0, 0x42814281u);
                ctx.R0 = 0x3e7u;
                {
                    uint lhs = ctx.R1, rhs = ctx.R0, res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }

                // BEQ
                if (ctx.Z)
                {
                    // If 0x0202D68A already holds 0x3e7, no stop call is made.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);

                    // LDR r0, =0x20008f0
                    ctx.R0 = 0x20008F0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800BFA3u;
                    Funcs.m4aMPlayStop(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800BFA2u)) return;
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 4, 2, 3, 1);
            ctx.R0 = 0x0202D68Au;
            ctx.R2 = 0x3e7u;

            // STRH r1, [r0,#0x0]
            ctx.R1 = ctx.R2;
            // R1 holds 0x3e7 for both stores, so the two halfwords end up equal.
            Memory.Write16(ctx.R0, (ushort)(ctx.R1));

            // LDR r0, =0x0202D68C
            ctx.R0 = 0x0202D68Cu;

            // STRH r1, [r0,#0x0]
            Memory.Write16(ctx.R0, (ushort)(ctx.R1));

            // CMP r4,#0x0
            {
                // Z is set when the byte kept from DisableInterrupts was zero, and in that case
                // EnableInterrupts is skipped.
                uint lhs = ctx.R4, rhs = 0u, res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }

            // BEQ
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800BFB7u;
                Funcs.EnableInterrupts(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800BFB6u)) return;
            }

            // POP {r4}, POP {r0}; BX r0
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp = ctx.R13;
                // The epilogue mirrors QueueBGM: R4 is restored, then the saved link value is
                // popped into R0 as the target.
                ctx.R4 = Memory.Read32(sp, 0x47004700u);
                ctx.R13 = sp + 4;
                uint top = ctx.R13;
                ctx.R0 = Memory.Read32(top, 0xD690D690u);
                ctx.R13 = top + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != origAddr)
                {
                    // Targets in [0x800BF82, 0x800BF82+78) throw, using the same wrap-around range
                    // test as above.
                    if ((target & ~1u) - 0x800BF82u < 78u) throw Recomp.JumpError("StopBGM", 0x800BFBAu, target);
                    Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
        }

        /// <summary>
        /// Computes a step count R4 from the low halfword h of R0: h &gt;&gt; 4 (raised to 1 if
        /// zero) when h &lt;= 0x100, otherwise 0x10. It then calls DisableInterrupts and keeps the
        /// low byte in R5. The paths below either start m4aMPlayFadeOut with that count, stop
        /// playback, or just mark 0x0202D68A. In every case 0x0202D68C gets 0x3e7.
        /// </summary>
        public static void FadeOutBGM(RecompContext ctx)
        {
            uint origAddr = ctx.R14 & ~1u;

            // Track cycles and handle events
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // PUSH {r4, r5, lr}
            {
                uint sp = ctx.R13 - 12u;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R5);
                Memory.Write32(sp + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp;
            }

            // LSLS r1,r0,#16
            ctx.R1 = ctx.R0 << 16;

            // LDR r0, =0x80
            ctx.R0 = 0x80u;

            // LSLS r0,r0,#17 = 0x80 << 17 = 0x100_0000
            ctx.R0 <<= 17;

            // CMP r1,r0
            {
                // N is not updated here, because BLS reads only C and Z.
                uint lhs = ctx.R1, rhs = ctx.R0, res = lhs - rhs;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }

            // BLS
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                // LSRS r4,r1,#20
                ctx.R4 = ctx.R1 >> 20;

                // CMP r4,#0x0
                {
                    uint lhs = ctx.R4, rhs = 0u, res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }

                // BNE → skip
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                    // MOVS r4,#0x1
                    ctx.R4 = 0x1u;
                    // MOVS updates only N and Z. For example, h = 5 gives R4 = 0, which is
                    // replaced by 1.
                    ctx.N = (int)ctx.R4 < 0;
                    ctx.Z = ctx.R4 == 0;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                // For example, h = 0x200 gives R1 = 0x2000000, which is above the bound, so R4 =
                // 0x10.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // MOVS r4,#0x10
                ctx.R4 = 0x10u;
                ctx.N = (int)ctx.R4 < 0;
                ctx.Z = ctx.R4 == 0;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            // BL DisableInterrupts
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800BFEDu;
            Funcs.DisableInterrupts(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800BFECu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 <<= 24;
            // The low byte of the DisableInterrupts result goes in R5. It decides later whether
            // EnableInterrupts runs.
            ctx.R5 = ctx.R0 >> 24;

            // LDR r0, =0x0202D690
            ctx.R0 = 0x0202D690u;
            ctx.R0 = Loads.Halfword(ctx.R0, 0xD121D121u);

            // CMP r0,#0
            {
                uint res = ctx.R0;
                ctx.Z = res == 0;
            }

            // BEQ
            if (ctx.Z)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);

                // LDR r3, =0x0202D68A
                ctx.R3 = 0x0202D68Au;
                // R3 keeps the address 0x0202D68A so the stop path can store through it.
                ctx.R0 = Loads.Halfword(ctx.R3, 0x42904100u);

                // LDR r2,=0x3e7
                ctx.R2 = 0x3e7u;

                // CMP r0,r2
                {
                    uint lhs = ctx.R0, rhs = ctx.R2, res = lhs - rhs;
                    // Only Z is updated, and it is the only flag the branch reads.
                    ctx.Z = res == 0;
                }

                // BEQ
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);

                    // LDR r1, =0x0202D688
                    ctx.R1 = 0x0202D688u;
                    // R1 keeps the address 0x0202D688 for the store of 3 below.
                    ctx.R0 = Loads.Halfword(ctx.R1, 0xD110D110u);

                    // CMP r0,#0x2
                    {
                        uint lhs = ctx.R0, rhs = 2u, res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }

                    // BNE
                    if (ctx.Z)
                    {
                        // When the halfword at 0x0202D688 equals 2, it is set to 3 and the
                        // fade-out is started. 0x0202D68A is left unchanged on this path.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 1, 0);

                        // MOVS r0,#0x3
                        ctx.R0 = 0x3u;
                        Memory.Write16(ctx.R1, (ushort)(ctx.R0));

                        // LDR r0, =0x20008f0
                        ctx.R0 = 0x20008F0u;

                        // ADDS r1,r4,#0
                        {
                            uint lhs = ctx.R4, rhs = 0u, res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            // R1 carries the step count from R4 into m4aMPlayFadeOut, with R0 =
                            // 0x20008F0.
                            ctx.R1 = res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x800C017u;
                        Funcs.m4aMPlayFadeOut(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C016u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);

                        // STRH r2, [r3,#0x0]
                        Memory.Write16(ctx.R3, (ushort)(ctx.R2));

                        // LDR r0, =0x20008f0
                        ctx.R0 = 0x20008F0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x800C035u;
                        Funcs.m4aMPlayStop(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C034u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 1, 1, 1);

                // LDR r1, =0x0202D68A
                ctx.R1 = 0x0202D68Au;

                // LDR r2, =0x3e7
                ctx.R2 = 0x3e7u;

                // STRH r2, [r1,#0x0]
                ctx.R0 = ctx.R2;
                // When 0x0202D690 is nonzero, no player call is made and only the marker is
                // written.
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 2, 1, 1);

            // LDR r1, =0x0202D68C
            ctx.R1 = 0x0202D68Cu;

            // LDR  r2, =0x3e7
            ctx.R2 = 0x3e7u;

            // STRH r2, [r1,#0x0]
            ctx.R0 = ctx.R2;
            // Every path that reaches here writes 0x3e7 to 0x0202D68C.
            Memory.Write16(ctx.R1, (ushort)(ctx.R0));

            // CMP r5,#0x0
            {
                uint lhs = ctx.R5, rhs = 0u, res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }

            // BEQ
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800C055u;
                Funcs.EnableInterrupts(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800C054u)) return;
            }

            // POP {r4, r5}, POP {r0}; BX r0
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp = ctx.R13;
                // Two saved words are read back into R4 and R5 with a sequential-access
                // adjustment, then the link value above them is popped as the target.
                ctx.R4 = Memory.Read32(sp, 0x47004700u);
                ctx.R5 = Memory.Read32(sp + 4, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
                uint top = ctx.R13;
                ctx.R0 = Memory.Read32(top, 0u);
                ctx.R13 = top + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != origAddr)
                {
                    // Targets in [0x800BFD2, 0x800BFD2+150) throw, and any other mismatched target
                    // becomes an indirect jump.
                    if ((target & ~1u) - 0x800BFD2u < 150u) throw Recomp.JumpError("FadeOutBGM", 0x800C058u, target);
                    Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the zero-extended halfword at 0x0202D68A in R0. It has no stack frame and calls
        /// no routine.
        /// </summary>
        public static void GetCurrentBGSong(RecompContext ctx)
        {
            uint origAddr = ctx.R14 & ~1u;

            // Track cycles and handle events
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // LDR r0, =0x0202D68A
            ctx.R0 = 0x0202D68Au;

            // LDRH r0, [r0, #0x0]
            ctx.R0 = Loads.Halfword(ctx.R0, 0x0u);

            // BX lr
            {
                // The target is R14 itself. Nothing in this routine writes R14, so it can differ
                // from origAddr only if HandleEvents changed it.
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != origAddr)
                {
                    if ((target & ~1u) - 0x800C06Au < 10u) throw Recomp.JumpError("GetCurrentBGSong", 0x800C06Cu, target);
                    Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
        }
    }
}
