/*
 * Runs four guest routines that take a result from a helper call and, depending on its value, pass
 * a state number in R0 to MakuhitaDojo_SetState. Each routine pushes the guest link register R14
 * onto the guest stack at R13 and adds ROM fetch costs to Scheduler.Cycles as it goes. Pending
 * scheduler events are checked only at entry. After every nested call the routine checks
 * Recomp.IsUnwinding, so an unwind aimed elsewhere stops it at once. Three routines go through the
 * word pointer stored at guest address 0x203B318, writing offset 20 or 16 or reading offset 12.
 * Each ends by popping the saved R14 into R0 and either returning normally in C# or handing the
 * target to Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;
using System;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls sub_80144A4 with the address of a 4-byte stack slot, and only when it returns 0
        /// copies the slot's word to offset 20 of the structure at 0x203B318 and maps that word to
        /// a state: 1 gives 2, 2 gives 3, 3 gives 0xC. Any other word, or a nonzero return, leaves
        /// the state unchanged.
        /// </summary>
        public static void sub_8030208(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared; the epilogue compares the
            // popped target against it to choose between a plain C# return and an indirect jump.
            uint nextOrderId = (ctx.R14 & ~1U);
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Events are serviced once, before the body runs; no later step checks again.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R14, then reserves one more word, so R13 ends 8 below its entry value and R0
            // points at the reserved slot.
            uint R13_tmp = ctx.R13;
            Write32(R13_tmp - 4, ctx.R14);
            ctx.R13 = R13_tmp - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address with bit 0 set, 0x8030213, while the resume check uses
            // the same address with bit 0 clear, 0x8030212; if the callee is unwinding to some
            // other point, this method returns without running its epilogue.
            ctx.R14 = 0x8030213;
            Funcs.sub_80144A4(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030212)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint lhs = ctx.R0; uint rhs = 0x0; uint diff = lhs - rhs;
            // V is set when the operands differ in sign and the result's sign differs from lhs:
            // for lhs 0x80000000 and rhs 1, diff is 0x7FFFFFFF and the masked value 0x80000001 is
            // negative, so V is true.
            ctx.N = (int)(diff) < 0; ctx.Z = diff == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;

            // A nonzero R0 from sub_80144A4 skips everything and goes straight to the epilogue.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1204C;
            }
            else
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 1, 4, 1);
                ctx.R0 = 0x203B318;
                // R1 becomes the structure pointer stored at 0x203B318, and R0 the word left in
                // the stack slot whose address was passed to sub_80144A4.
                ctx.R1 = Loads.Word(ctx.R0, 1632133448u);
                ctx.R0 = Loads.Word(ctx.R13, 2550175744u);
                Write32(ctx.R1 + 20, ctx.R0);
                ctx.R0 = Loads.Word(ctx.R13, 3490369546u);
                uint lhs2 = ctx.R0; uint rhs2 = 0x2; uint diff2 = lhs2 - rhs2;
                // N keeps its value from the previous compare, which is harmless because the next
                // branch tests only Z and N is recomputed before it is read.
                ctx.Z = diff2 == 0; ctx.C = lhs2 >= rhs2; ctx.V = (int)((lhs2 ^ rhs2) & (lhs2 ^ diff2)) < 0;

                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint lhs3 = ctx.R0; uint rhs3 = 0x2; uint diff3 = lhs3 - rhs3;
                    ctx.N = (int)(diff3) < 0; ctx.Z = diff3 == 0; ctx.V = (int)((lhs3 ^ rhs3) & (lhs3 ^ diff3)) < 0;

                    // Signed greater-than (Z clear and N equal to V): above 2 continues to the
                    // compare with 3 after this if/else, below 2 goes to the compare with 1.
                    // Example: 0xFFFFFFFF is -1 signed, gives N true and V false, takes the else
                    // path and, not being 1, ends at the epilogue.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint lhs4 = ctx.R0; uint rhs4 = 0x1; uint diff4 = lhs4 - rhs4;
                        ctx.N = (int)(diff4) < 0; ctx.Z = diff4 == 0; ctx.C = lhs4 >= rhs4; ctx.V = (int)((lhs4 ^ rhs4) & (lhs4 ^ diff4)) < 0;

                        // Exactly 1 jumps to L12050, which requests state 2.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L12050;
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1204C;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint lhs5 = ctx.R0; uint rhs5 = 0x3; uint diff5 = lhs5 - rhs5;
                    ctx.N = (int)(diff5) < 0; ctx.Z = diff5 == 0; ctx.C = lhs5 >= rhs5; ctx.V = (int)((lhs5 ^ rhs5) & (lhs5 ^ diff5)) < 0;

                    // Exactly 3 jumps to L12034, which requests state 0xC; 4 and above go to the
                    // epilogue.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L12034;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1204C;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R0 equal to 2 requests state 3.
                    ctx.R0 = 0x3;
                    ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8030241;
                    Funcs.MakuhitaDojo_SetState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030240)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1204C;
                }
            }

        // Requests state 0xC, then joins the shared epilogue.
        L12034:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0xC;
            ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030249;
            Funcs.MakuhitaDojo_SetState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030248)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1204C;

        // Requests state 2 and falls through into the epilogue without a branch.
        L12050:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0x2;
            ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030251;
            Funcs.MakuhitaDojo_SetState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030250)) return;

        // Shared epilogue: releases the 4-byte slot, then pops the saved R14 into R0 and returns
        // through it.
        L1204C:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint R13_tmp_1 = ctx.R13;
            uint addr = R13_tmp_1;
            ctx.R0 = Read32(addr, 0u);
            ctx.R13 = R13_tmp_1 + 4;
            {
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, ((jumpTarget & 1U) != 0));
                // A popped target equal to nextOrderId is the normal return and needs no action,
                // since the C# call stack already returns to the caller.
                if ((jumpTarget & ~1U) != nextOrderId)
                {
                    // Unsigned subtraction makes this a single range test: targets from 0x803020A
                    // up to but not including 0x8030256 lie inside this routine's own code and
                    // raise a JumpError, while a target below 0x803020A wraps to a large value and
                    // goes to IndirectJump.
                    if (((jumpTarget & ~1U) - 0x803020A) < 76U)
                    {
                        throw Recomp.JumpError("sub_8030208", 0x8030254, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }

        /// <summary>
        /// Calls sub_80303AC with R0 = 1. A result of 2 calls sub_8030480, stores 0xFFFF in the
        /// halfword at offset 16 of the structure at 0x203B318 and requests state 1. A result of 3
        /// calls sub_8030418, stores the low 16 bits of its result at that same offset, calls
        /// sub_8030480 and requests state 5. Any other result changes nothing.
        /// </summary>
        public static void sub_8030258(RecompContext ctx)
        {
            uint nextOrderId = (ctx.R14 & ~1U);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R14 only; no extra stack slot is reserved, so the epilogue pops without first
            // adding 4.
            uint R13_tmp = ctx.R13;
            Write32(R13_tmp - 4, ctx.R14);
            ctx.R13 = R13_tmp - 4;
            ctx.R0 = 0x1;
            ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030261;
            Funcs.sub_80303AC(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030260)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint lhs = ctx.R0; uint rhs = 0x2; uint diff = lhs - rhs;
            ctx.N = (int)(diff) < 0; ctx.Z = diff == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;

            // R0 equal to 2 takes the else branch and falls through to the code after this
            // if/else.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint lhs2 = ctx.R0; uint rhs2 = 0x2; uint diff2 = lhs2 - rhs2;
                ctx.N = (int)(diff2) < 0; ctx.Z = diff2 == 0; ctx.C = lhs2 >= rhs2; ctx.V = (int)((lhs2 ^ rhs2) & (lhs2 ^ diff2)) < 0;

                // Unsigned below 2 (C clear), meaning 0 or 1, skips to the epilogue.
                if (!ctx.C)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L12290;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint lhs3 = ctx.R0; uint rhs3 = 0x3; uint diff3 = lhs3 - rhs3;
                    ctx.N = (int)(diff3) < 0; ctx.Z = diff3 == 0; ctx.C = lhs3 >= rhs3; ctx.V = (int)((lhs3 ^ rhs3) & (lhs3 ^ diff3)) < 0;

                    // Any value above 2 other than 3 also skips; only 3 continues.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L12290;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8030271;
                    Funcs.sub_8030418(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030270)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                    ctx.R1 = 0x203B318;
                    // R1 becomes the structure pointer stored at 0x203B318; R0 still holds
                    // sub_8030418's result, of which only the low halfword is stored.
                    ctx.R1 = Loads.Word(ctx.R1, 4026593280u);
                    Write16(ctx.R1 + 16, (ushort)(ctx.R0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803027B;
                    Funcs.sub_8030480(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803027A)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R0 is overwritten here, so whatever sub_8030480 returned is not used.
                    ctx.R0 = 0x5;
                    ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8030281;
                    Funcs.MakuhitaDojo_SetState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030280)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L12290;
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Reached only when sub_80303AC returned 2.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803028D;
            Funcs.sub_8030480(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803028C)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 3, 1);
            ctx.R0 = 0x203B318;
            ctx.R1 = Loads.Word(ctx.R0, 2181595656u);
            // 0xFFFF fills the halfword at offset 16, the same field the value-3 path fills from
            // sub_8030418.
            ctx.R0 = 0xFFFF;
            Write16(ctx.R1 + 16, (ushort)(ctx.R0));
            ctx.R0 = 0x1;
            ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803029B;
            Funcs.MakuhitaDojo_SetState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803029A)) return;

        // Pops the saved R14 straight into R0; targets from 0x803025A up to but not including
        // 0x80302A8 throw, and any other target besides the normal return goes to IndirectJump.
        L12290:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint R13_tmp_1 = ctx.R13;
            uint addr = R13_tmp_1;
            ctx.R0 = Read32(addr, 0u);
            ctx.R13 = R13_tmp_1 + 4;
            {
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, ((jumpTarget & 1U) != 0));
                if ((jumpTarget & ~1U) != nextOrderId)
                {
                    if (((jumpTarget & ~1U) - 0x803025A) < 78U)
                    {
                        throw Recomp.JumpError("sub_8030258", 0x803029C, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }

        /// <summary>
        /// Calls sub_801B6AC and, only when its result is 2 or 3, calls sub_801B72C and requests
        /// state 0xA; every other result goes straight to the epilogue.
        /// </summary>
        public static void sub_80302A8(RecompContext ctx)
        {
            uint nextOrderId = (ctx.R14 & ~1U);
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint R13_tmp = ctx.R13;
            Write32(R13_tmp - 4, ctx.R14);
            ctx.R13 = R13_tmp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80302AF;
            Funcs.sub_801B6AC(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80302AE)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint lhs = ctx.R0; uint rhs = 0x1; uint diff = lhs - rhs;
            ctx.N = (int)(diff) < 0; ctx.Z = diff == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;

            // Unsigned lower-or-same: 0 and 1 are rejected here.
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L12328;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint lhs2 = ctx.R0; uint rhs2 = 0x3; uint diff2 = lhs2 - rhs2;
                ctx.N = (int)(diff2) < 0; ctx.Z = diff2 == 0; ctx.C = lhs2 >= rhs2; ctx.V = (int)((lhs2 ^ rhs2) & (lhs2 ^ diff2)) < 0;

                // Unsigned higher: 4 and above, including values that are negative when read as
                // signed, are rejected, leaving only 2 and 3.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L12328;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80302BB;
                Funcs.sub_801B72C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80302BA)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0xA;
                ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80302C1;
                Funcs.MakuhitaDojo_SetState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80302C0)) return;
            }

        L12328:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint R13_tmp_1 = ctx.R13;
            uint addr = R13_tmp_1;
            ctx.R0 = Read32(addr, 3036722432u);
            ctx.R13 = R13_tmp_1 + 4;
            {
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, ((jumpTarget & 1U) != 0));
                if ((jumpTarget & ~1U) != nextOrderId)
                {
                    // 0x80302AA plus 26 gives 0x80302C4, the end of the span checked for jumps
                    // back into this routine.
                    if (((jumpTarget & ~1U) - 0x80302AA) < 26U)
                    {
                        throw Recomp.JumpError("sub_80302A8", 0x80302C2, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }

        /// <summary>
        /// Follows the entry pattern of sub_8030208: sub_80144A4 receives the address of a stack
        /// slot, and only a zero result leads to a state change. The state passed to
        /// MakuhitaDojo_SetState is the word at offset 12 of the structure at 0x203B318, not a
        /// constant, and the slot's contents are never read.
        /// </summary>
        public static void MakuhitaDojo_GoToFallbackState(RecompContext ctx)
        {
            uint nextOrderId = (ctx.R14 & ~1U);
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint R13_tmp = ctx.R13;
            Write32(R13_tmp - 4, ctx.R14);
            ctx.R13 = R13_tmp - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80302CF;
            Funcs.sub_80144A4(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80302CE)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint lhs = ctx.R0; uint rhs = 0x0; uint diff = lhs - rhs;
            ctx.N = (int)(diff) < 0; ctx.Z = diff == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;

            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                ctx.R0 = 0x203B318;
                // Two dependent loads: first the structure pointer from 0x203B318, then the word
                // 12 bytes into that structure, which stays in R0 as the argument.
                ctx.R0 = Loads.Word(ctx.R0, 4160747519u);
                ctx.R0 = Loads.Word(ctx.R0 + 12, 4262788628u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80302DD;
                Funcs.MakuhitaDojo_SetState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80302DC)) return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Drops the stack slot before popping R14, undoing the two decrements at entry in
            // reverse order.
            ctx.R13 = ctx.R13 + 4;
            uint R13_tmp_1 = ctx.R13;
            uint addr = R13_tmp_1;
            ctx.R0 = Read32(addr, 0u);
            ctx.R13 = R13_tmp_1 + 4;
            {
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, ((jumpTarget & 1U) != 0));
                if ((jumpTarget & ~1U) != nextOrderId)
                {
                    // 0x80302C6 plus 34 gives 0x80302E8; targets in that span throw a JumpError
                    // that is given the routine name and 0x80302E0.
                    if (((jumpTarget & ~1U) - 0x80302C6) < 34U)
                    {
                        throw Recomp.JumpError("MakuhitaDojo_GoToFallbackState", 0x80302E0, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
