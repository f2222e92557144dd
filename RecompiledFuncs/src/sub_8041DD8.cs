/*
 * Each method carries out one guest routine on the registers, flags and stack held in
 * RecompContext. It charges its instruction-fetch and memory costs to Scheduler.Cycles and
 * services due events once on entry. Most methods follow one shape: push the link register R14
 * (sometimes with R4/R5) onto the stack at R13, load fixed arguments into R1 and R2, and call
 * sub_804151C, sub_80421C0 or MonsterIsType with R14 set to the next guest address. They then pop
 * the saved link value into R0 and branch to it. A target equal to the entry R14 with bit 0
 * cleared is a plain C# return; a target inside the method's own address span throws; any other
 * goes to Recomp.IndirectJump.
 */
using System;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {

        /// <summary>
        /// Keeps the caller's R0 in R4 and the sign-extended low half of R1 in R5, then asks
        /// MonsterIsType about R0 with R1 = 14. It then calls sub_804151C with R0 = the kept R0 and
        /// R2 = 1. R1 is 14 when the low byte of MonsterIsType's result is zero and the
        /// sign-extended halfword otherwise.
        /// </summary>
        public static void sub_8041DD8(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            // Entry return address with bit 0 cleared (4294967294 is 0xFFFFFFFE);
                            // the final branch compares its target against this to tell an
                            // ordinary return from a jump elsewhere.
                            uint lrv = ctx.R14 & 4294967294U;
                            // The entry cost is added before the event check, so an event that
                            // falls due within these fetches is serviced by HandleEvents before
                            // any register or memory is changed.
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            // Pushes R4, R5 and R14 as one descending block: R4 at the lowest
                            // address, R14 just below the entry stack pointer, so the later pops
                            // read them back in that order. Example: SP = 0x100 writes R4 at 0xF4,
                            // R5 at 0xF8 and R14 at 0xFC.
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 12;
                            Write32(write_value + 0, ctx.R4);
                            Write32(write_value + 4, ctx.R5);
                            Write32(write_value + 8, ctx.R14);
                            // Takes back the amount CPUTiming.SequentialSaving reports for the run
                            // of three consecutive word writes starting at the new stack top.
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(call_target - 12, 3);
                            // SP is lowered only after all three writes, which therefore address
                            // relative to the entry value.
                            ctx.R13 = call_target - 12;
                            // R4 = R0 + 0 is a plain copy; adding zero can never overflow, so V
                            // always ends false, while N, Z and C keep their previous values.
                            uint cv = ctx.R0;
                            uint cv2 = 0;
                            uint sum = cv + cv2;
                            ctx.V = (int)(((cv ^ sum) & (cv2 ^ sum)) & 0x80000000) < 0;
                            ctx.R4 = sum;
                            // Shifting left 16 and then arithmetically right 16 sign-extends the
                            // low halfword into R5. Example: R1 = 0x0001FFFF becomes 0xFFFF0000
                            // and then 0xFFFFFFFF (-1), while 0x00007FFF stays 0x7FFF.
                            ctx.R1 <<= 16;
                            uint thv = (uint)((int)ctx.R1 >> 16);
                            // C takes bit 15 of the already shifted R1, whose low 16 bits are
                            // zero, so C always ends false here.
                            ctx.C = (ctx.R1 & (1U << 15)) != 0;
                            ctx.R5 = thv;
                            // R1 = 14 is MonsterIsType's second argument, with N and Z set from it
                            // (both false). R0 still holds the caller's value as the first
                            // argument.
                            uint cv3 = 14;
                            ctx.N = (int)cv3 < 0;
                            ctx.Z = cv3 == 0;
                            ctx.R1 = cv3;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // The link value is the resume address with bit 0 set. A callee shaped
                            // like these methods masks that bit, finds it equal to its own entry
                            // R14 and returns to this C# frame instead of jumping.
                            ctx.R14 = 0x08041DE6 + 1;
                            Funcs.MonsterIsType(ctx);
                            // If an unwind is in progress and cannot resume at 0x08041DE6, nothing
                            // below runs: there is no call to sub_804151C and no pops, so R13
                            // stays 12 bytes lower and R4/R5 keep this method's values.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041DE6))
                            {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Only the low byte of MonsterIsType's R0 decides the branch, because
                            // shifting left by 24 leaves zero exactly when bits 0-7 are zero.
                            // Example: 0x00000100 counts as zero and 0x00000001 as nonzero.
                            ctx.R0 <<= 24;
                            uint cv4 = ctx.R0;
                            ctx.Z = cv4 == 0;
                            // Zero low byte: call sub_804151C with R0 = the kept R0, R1 = 14 and
                            // R2 = 1.
                            if (ctx.Z)
                            {
                                // This path charges all of its fetch cost before the call, while
                                // the other path charges part of its cost after the call returns.
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                // R0 = R4 + 0 sets C and V false. N and Z are then overwritten by
                                // the load of 1 into R2, so all four flags are known when
                                // sub_804151C starts.
                                uint cv8 = ctx.R4;
                                uint cv9 = 0;
                                uint sum3 = cv8 + cv9;
                                ctx.C = (sum3 < cv8);
                                ctx.V = (int)(((cv8 ^ sum3) & (cv9 ^ sum3)) & 0x80000000) < 0;
                                ctx.R0 = sum3;
                                // The constant 14 is reused as R1 here, the same value that was
                                // passed to MonsterIsType.
                                ctx.R1 = 14;
                                uint cv10 = 1;
                                ctx.N = (int)cv10 < 0;
                                ctx.Z = cv10 == 0;
                                ctx.R2 = cv10;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08041E02 + 1;
                                // R14 = 0x08041E03 lets this call return into the shared pop step
                                // below.
                                Funcs.sub_804151C(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041E02))
                                {
                                    return;
                                }
                            }
                            else
                            {
                                // Nonzero low byte: the same call, but R1 carries the
                                // sign-extended halfword saved in R5 instead of 14.
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                // A plain register move that leaves the flags alone; the add of
                                // zero into R1 below is what sets C and V (both false).
                                ctx.R0 = ctx.R4;
                                uint cv5 = ctx.R5;
                                uint cv6 = 0;
                                uint sum2 = cv5 + cv6;
                                ctx.C = (sum2 < cv5);
                                ctx.V = (int)(((cv5 ^ sum2) & (cv6 ^ sum2)) & 0x80000000) < 0;
                                ctx.R1 = sum2;
                                // Loading 1 into R2 leaves N and Z false, matching the flag state
                                // on the other path.
                                uint cv7 = 1;
                                ctx.N = (int)cv7 < 0;
                                ctx.Z = cv7 == 0;
                                ctx.R2 = cv7;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08041DF6 + 1;
                                Funcs.sub_804151C(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041DF6))
                                {
                                    return;
                                }
                                // Costs of the instructions that follow the call on this path,
                                // charged only after sub_804151C returns.
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            // The pop step both paths share: 2 internal cycles plus the fetch mix
                            // for the load-multiple and the branch.
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                            uint cv11 = ctx.R13;
                            uint ptr = cv11;
                            // R4 and R5 come back from the two lowest saved words, undoing the
                            // push for the caller.
                            ctx.R4 = Read32(ptr, 0x47004700u);
                            ctx.R5 = Read32(ptr + 4, 0x47004700u);
                            // The discount for the sequential two-word read is taken back, as it
                            // was for the push.
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr, 2);
                            // SP rises by 8 here and by 4 more below, so the 12-byte push is fully
                            // balanced.
                            ctx.R13 = cv11 + 8;
                            uint cv12 = ctx.R13;
                            uint ptr2 = cv12;
                            // The saved R14 is popped into R0, not the link register, so whatever
                            // sub_804151C returned in R0 is overwritten by the return address.
                            ctx.R0 = Read32(ptr2, 0x47704770u);
                            ctx.R13 = cv12 + 4;
                            uint indirectTarget = ctx.R0;
                            // JumpCycles receives the target and its bit 0, so the branch cost is
                            // charged even for an ordinary return.
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            // A masked target equal to the entry return address is an ordinary
                            // return: the method simply ends and C# returns to its caller.
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // Unsigned subtraction folds both bounds into one compare. A
                                // masked target in [0x08041DDA, 0x08041E08) gives a difference
                                // below 0x2E and throws JumpError naming this routine and the
                                // branch at 0x08041E06. Targets below the start wrap to huge
                                // values and pass.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041DDA) < (uint)(0x08041E08) - (uint)(0x08041DDA))
                                {
                                    throw Recomp.JumpError("sub_8041DD8", 0x08041E06, indirectTarget);
                                }
                                // Any other target goes to Recomp.IndirectJump with the current
                                // context, R0 still holding that target.
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing but charge one fetch, service due events and branch back through R14.
        /// </summary>
        public static void nullsub_89(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            // The target is R14 itself, so its masked value matches lrv and
                            // control returns straight to the C# caller.
                            uint indirectTarget = ctx.R14;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls sub_804151C with the caller's R0 unchanged, R1 = 65 and R2 = 1, saving only the
        /// link register around the call.
        /// </summary>
        public static void sub_8041E0C(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            // A single-word push of R14 at SP-4; no SequentialSaving adjustment is
                            // made for this single write.
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 4;
                            Write32(write_value + 0, ctx.R14);
                            ctx.R13 = call_target - 4;
                            // R1 = 65 and R2 = 1. Loading 1 leaves N and Z false, while C and V
                            // keep the values they had on entry.
                            ctx.R1 = 65;
                            uint cv = 1;
                            ctx.N = (int)cv < 0;
                            ctx.Z = cv == 0;
                            ctx.R2 = cv;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // The return link 0x08041E17 matches the resume address checked below,
                            // with bit 0 set.
                            ctx.R14 = 0x08041E16 + 1;
                            Funcs.sub_804151C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041E16))
                            {
                                return;
                            }
                            // One cycle plus the fetch mix for a one-word pop and the branch that
                            // follows it.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            uint cv2 = ctx.R13;
                            uint ptr = cv2;
                            // The saved return address is popped into R0, replacing any R0 result
                            // from sub_804151C, and SP returns to its entry value.
                            ctx.R0 = Read32(ptr, 0u);
                            ctx.R13 = cv2 + 4;
                            uint indirectTarget = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // Throws for masked targets 0x08041E0E through 0x08041E19, a span
                                // of 0x1A - 0x0E = 12 bytes. Example: 0x08041E10 gives 2, which is
                                // below 12, and throws; 0x08041E1A gives exactly 12 and does not.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041E0E) < (uint)(0x08041E1A) - (uint)(0x08041E0E))
                                {
                                    throw Recomp.JumpError("sub_8041E0C", 0x08041E18, indirectTarget);
                                }
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes two calls on the caller's R0: first sub_804151C(R0, 286, 1), then sub_80421C0(R0,
        /// 412). R4 holds R0 across the first call, and R4 itself is preserved for the caller by
        /// the push and pop.
        /// </summary>
        public static void sub_8041E1C(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            // Pushes R4 at SP-8 and R14 at SP-4 as one block, with a discount for
                            // the two sequential writes.
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 8;
                            Write32(write_value + 0, ctx.R4);
                            Write32(write_value + 4, ctx.R14);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(call_target - 8, 2);
                            ctx.R13 = call_target - 8;
                            // R4 = R0 + 0 copies the argument and sets only V (always false); R0
                            // is reloaded from R4 for the second call.
                            uint cv = ctx.R0;
                            uint cv2 = 0;
                            uint sum = cv + cv2;
                            ctx.V = (int)(((cv ^ sum) & (cv2 ^ sum)) & 0x80000000) < 0;
                            ctx.R4 = sum;
                            // R1 = 143 << 1 = 286. C takes bit 31 of 143, which is 0, so C ends
                            // false.
                            ctx.R1 = 143;
                            uint cv3 = ctx.R1 << 1;
                            ctx.C = (ctx.R1 & (1U << 31)) != 0;
                            ctx.R1 = cv3;
                            // R2 = 1, leaving N and Z false, is passed to sub_804151C together
                            // with R1 = 286.
                            uint cv4 = 1;
                            ctx.N = (int)cv4 < 0;
                            ctx.Z = cv4 == 0;
                            ctx.R2 = cv4;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08041E2A + 1;
                            Funcs.sub_804151C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041E2A))
                            {
                                return;
                            }
                            // After sub_804151C returns, R1 is rebuilt for the second call and is
                            // not read from the first call's result.
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // R1 = 206 << 1 = 412, the second argument for sub_80421C0; no flags
                            // are set by this shift.
                            ctx.R1 = 206;
                            ctx.R1 <<= 1;
                            // R0 is restored from R4, and this add of zero sets N and Z from the
                            // value and clears C and V. R2 is not reloaded, so sub_80421C0 sees
                            // whatever sub_804151C left in it.
                            uint cv5 = ctx.R4;
                            uint cv6 = 0;
                            uint sum2 = cv5 + cv6;
                            ctx.N = (int)sum2 < 0;
                            ctx.Z = sum2 == 0;
                            ctx.C = (sum2 < cv5);
                            ctx.V = (int)(((cv5 ^ sum2) & (cv6 ^ sum2)) & 0x80000000) < 0;
                            ctx.R0 = sum2;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08041E34 + 1;
                            // R14 = 0x08041E35, the resume address 0x08041E34 with bit 0 set.
                            Funcs.sub_80421C0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041E34))
                            {
                                return;
                            }
                            // Pops R4 first and then the return address into R0, as two separate
                            // one-word reads with no sequential discount applied.
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                            uint cv7 = ctx.R13;
                            uint ptr = cv7;
                            ctx.R4 = Read32(ptr, 0x47004700u);
                            ctx.R13 = cv7 + 4;
                            uint cv8 = ctx.R13;
                            uint ptr2 = cv8;
                            ctx.R0 = Read32(ptr2, 0u);
                            ctx.R13 = cv8 + 4;
                            uint indirectTarget = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // Masked targets 0x08041E1E through 0x08041E39 (0x1C bytes) throw
                                // JumpError for the branch at 0x08041E38; other targets that
                                // differ from lrv go to IndirectJump.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041E1E) < (uint)(0x08041E3A) - (uint)(0x08041E1E))
                                {
                                    throw Recomp.JumpError("sub_8041E1C", 0x08041E38, indirectTarget);
                                }
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 430 and R2 = 1, passing R0 through from the caller and
        /// keeping only R14 on the stack.
        /// </summary>
        public static void sub_8041E3C(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 4;
                            Write32(write_value + 0, ctx.R14);
                            ctx.R13 = call_target - 4;
                            // R1 = 215 << 1 = 430; C takes bit 31 of 215, which is 0, so C ends
                            // false.
                            ctx.R1 = 215;
                            uint cv = ctx.R1 << 1;
                            ctx.C = (ctx.R1 & (1U << 31)) != 0;
                            ctx.R1 = cv;
                            // R2 = 1 leaves N and Z false, so N, Z and C are all known on entry to
                            // sub_804151C, while V is untouched.
                            uint cv2 = 1;
                            ctx.N = (int)cv2 < 0;
                            ctx.Z = cv2 == 0;
                            ctx.R2 = cv2;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08041E48 + 1;
                            Funcs.sub_804151C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041E48))
                            {
                                return;
                            }
                            // Pops the saved link into R0, so the R0 result of sub_804151C is not
                            // kept.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            uint cv3 = ctx.R13;
                            uint ptr = cv3;
                            ctx.R0 = Read32(ptr, 0xB500B500u);
                            ctx.R13 = cv3 + 4;
                            uint indirectTarget = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // The span 0x08041E3E up to 0x08041E4C is 14 bytes; a masked
                                // target of 0x08041E40 gives 2 and throws.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041E3E) < (uint)(0x08041E4C) - (uint)(0x08041E3E))
                                {
                                    throw Recomp.JumpError("sub_8041E3C", 0x08041E4A, indirectTarget);
                                }
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 433 loaded directly (no shift, so C is untouched), R2 = 1
        /// and the caller's R0.
        /// </summary>
        public static void sub_8041E4C(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            // The extra cycle and the larger fetch mix are charged before the
                            // event check, so that cost also counts toward a due event.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 4;
                            Write32(write_value + 0, ctx.R14);
                            ctx.R13 = call_target - 4;
                            // R1 = 433 exceeds what an 8-bit immediate holds, yet here it is set
                            // in a single assignment.
                            ctx.R1 = 433;
                            uint cv = 1;
                            ctx.N = (int)cv < 0;
                            ctx.Z = cv == 0;
                            ctx.R2 = cv;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08041E56 + 1;
                            Funcs.sub_804151C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041E56))
                            {
                                return;
                            }
                            // Pops the saved return address into R0 and restores SP to its entry
                            // value.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            uint cv2 = ctx.R13;
                            uint ptr = cv2;
                            ctx.R0 = Read32(ptr, 0u);
                            ctx.R13 = cv2 + 4;
                            uint indirectTarget = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // The span is 0x08041E4E up to 0x08041E60 (0x12 bytes), reaching
                                // past the branch at 0x08041E58, so a masked target such as
                                // 0x08041E5C also throws.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041E4E) < (uint)(0x08041E60) - (uint)(0x08041E4E))
                                {
                                    throw Recomp.JumpError("sub_8041E4C", 0x08041E58, indirectTarget);
                                }
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same shape as sub_8041E4C but with R1 = 425: it calls sub_804151C with the caller's R0,
        /// R1 = 425 and R2 = 1.
        /// </summary>
        public static void sub_8041E60(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 4;
                            Write32(write_value + 0, ctx.R14);
                            ctx.R13 = call_target - 4;
                            // R1 = 425 is set directly, so only N and Z change (both false, from
                            // the load of 1 into R2).
                            ctx.R1 = 425;
                            uint cv = 1;
                            ctx.N = (int)cv < 0;
                            ctx.Z = cv == 0;
                            ctx.R2 = cv;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08041E6A + 1;
                            Funcs.sub_804151C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041E6A))
                            {
                                return;
                            }
                            // One-word pop of the return address into R0, overwriting the callee's
                            // R0.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            uint cv2 = ctx.R13;
                            uint ptr = cv2;
                            ctx.R0 = Read32(ptr, 0u);
                            ctx.R13 = cv2 + 4;
                            uint indirectTarget = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // Masked targets 0x08041E62 through 0x08041E73 throw JumpError
                                // reporting the branch at 0x08041E6C.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041E62) < (uint)(0x08041E74) - (uint)(0x08041E62))
                                {
                                    throw Recomp.JumpError("sub_8041E60", 0x08041E6C, indirectTarget);
                                }
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 402, R2 = 1 and the caller's R0.
        /// </summary>
        public static void sub_8041E74(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 4;
                            Write32(write_value + 0, ctx.R14);
                            ctx.R13 = call_target - 4;
                            // R1 = 201 << 1 = 402; bit 31 of 201 is 0, so C ends false.
                            ctx.R1 = 201;
                            uint cv = ctx.R1 << 1;
                            ctx.C = (ctx.R1 & (1U << 31)) != 0;
                            ctx.R1 = cv;
                            uint cv2 = 1;
                            ctx.N = (int)cv2 < 0;
                            ctx.Z = cv2 == 0;
                            ctx.R2 = cv2;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08041E80 + 1;
                            Funcs.sub_804151C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041E80))
                            {
                                return;
                            }
                            // Restores SP by 4 while loading the saved link into R0 for the branch
                            // below.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            uint cv3 = ctx.R13;
                            uint ptr = cv3;
                            ctx.R0 = Read32(ptr, 0xB500B500u);
                            ctx.R13 = cv3 + 4;
                            uint indirectTarget = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // Masked targets 0x08041E76 through 0x08041E83 (14 bytes) throw;
                                // 0x08041E84 itself gives 14 and passes to IndirectJump.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041E76) < (uint)(0x08041E84) - (uint)(0x08041E76))
                                {
                                    throw Recomp.JumpError("sub_8041E74", 0x08041E82, indirectTarget);
                                }
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 398, R2 = 1 and the caller's R0.
        /// </summary>
        public static void sub_8041E84(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 4;
                            Write32(write_value + 0, ctx.R14);
                            ctx.R13 = call_target - 4;
                            // R1 = 199 << 1 = 398; C takes bit 31 of 199, which is 0, so C ends
                            // false.
                            ctx.R1 = 199;
                            uint cv = ctx.R1 << 1;
                            ctx.C = (ctx.R1 & (1U << 31)) != 0;
                            ctx.R1 = cv;
                            uint cv2 = 1;
                            ctx.N = (int)cv2 < 0;
                            ctx.Z = cv2 == 0;
                            ctx.R2 = cv2;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08041E90 + 1;
                            Funcs.sub_804151C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041E90))
                            {
                                return;
                            }
                            // Pops the saved return address into R0; any value sub_804151C left in
                            // R0 is lost.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            uint cv2b = ctx.R13;
                            uint ptr = cv2b;
                            ctx.R0 = Read32(ptr, 0xB500B500u);
                            ctx.R13 = cv2b + 4;
                            uint indirectTarget = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // Masked targets 0x08041E86 through 0x08041E93 throw JumpError
                                // naming the branch at 0x08041E92.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041E86) < (uint)(0x08041E94) - (uint)(0x08041E86))
                                {
                                    throw Recomp.JumpError("sub_8041E84", 0x08041E92, indirectTarget);
                                }
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 400, R2 = 1 and the caller's R0.
        /// </summary>
        public static void sub_8041E94(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 4;
                            Write32(write_value + 0, ctx.R14);
                            ctx.R13 = call_target - 4;
                            // R1 = 200 << 1 = 400; bit 31 of 200 is 0, so C ends false.
                            ctx.R1 = 200;
                            uint cv = ctx.R1 << 1;
                            ctx.C = (ctx.R1 & (1U << 31)) != 0;
                            ctx.R1 = cv;
                            uint cv2 = 1;
                            ctx.N = (int)cv2 < 0;
                            ctx.Z = cv2 == 0;
                            ctx.R2 = cv2;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08041EA0 + 1;
                            Funcs.sub_804151C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041EA0))
                            {
                                return;
                            }
                            // A one-word pop into R0 returns SP to its entry value.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            uint cv3 = ctx.R13;
                            uint ptr = cv3;
                            ctx.R0 = Read32(ptr, 0xB500B500u);
                            ctx.R13 = cv3 + 4;
                            uint indirectTarget = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // Masked targets 0x08041E96 through 0x08041EA3 throw; for example,
                                // 0x08041EA0 gives 0x0A, which is below 0x0E.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041E96) < (uint)(0x08041EA4) - (uint)(0x08041E96))
                                {
                                    throw Recomp.JumpError("sub_8041E94", 0x08041EA2, indirectTarget);
                                }
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 21, R2 = 1 and the caller's R0, saving only R14.
        /// </summary>
        public static void sub_8041EA4(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 4;
                            Write32(write_value + 0, ctx.R14);
                            ctx.R13 = call_target - 4;
                            // R1 = 21 is set directly, so C and V are left as the caller had them.
                            ctx.R1 = 21;
                            uint cv = 1;
                            ctx.N = (int)cv < 0;
                            ctx.Z = cv == 0;
                            ctx.R2 = cv;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08041EAE + 1;
                            Funcs.sub_804151C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041EAE))
                            {
                                return;
                            }
                            // Loads the saved link into R0 and restores SP by 4.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            uint cv2 = ctx.R13;
                            uint ptr = cv2;
                            ctx.R0 = Read32(ptr, 0u);
                            ctx.R13 = cv2 + 4;
                            uint indirectTarget = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // Masked targets 0x08041EA6 through 0x08041EB1 (12 bytes) throw
                                // JumpError reporting the branch at 0x08041EB0.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041EA6) < (uint)(0x08041EB2) - (uint)(0x08041EA6))
                                {
                                    throw Recomp.JumpError("sub_8041EA4", 0x08041EB0, indirectTarget);
                                }
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 369, R2 = 1 and the caller's R0.
        /// </summary>
        public static void sub_8041EB4(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 4;
                            Write32(write_value + 0, ctx.R14);
                            ctx.R13 = call_target - 4;
                            // R1 = 369 is set in one step; loading 1 into R2 leaves N and Z false.
                            ctx.R1 = 369;
                            uint cv = 1;
                            ctx.N = (int)cv < 0;
                            ctx.Z = cv == 0;
                            ctx.R2 = cv;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08041EBE + 1;
                            Funcs.sub_804151C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041EBE))
                            {
                                return;
                            }
                            // Pops the saved return address into R0, replacing the callee's R0.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            uint cv2 = ctx.R13;
                            uint ptr = cv2;
                            ctx.R0 = Read32(ptr, 0u);
                            ctx.R13 = cv2 + 4;
                            uint indirectTarget = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // The span 0x08041EB6 up to 0x08041EC8 covers 0x12 bytes, beyond
                                // the branch at 0x08041EC0.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041EB6) < (uint)(0x08041EC8) - (uint)(0x08041EB6))
                                {
                                    throw Recomp.JumpError("sub_8041EB4", 0x08041EC0, indirectTarget);
                                }
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls sub_80421C0 with R1 = 407, while R0, R2 and all flags reach it exactly as the
        /// caller left them.
        /// </summary>
        public static void sub_8041EC8(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 4;
                            Write32(write_value + 0, ctx.R14);
                            ctx.R13 = call_target - 4;
                            // No R2 load and no flag update occur here, unlike the sub_804151C
                            // callers above.
                            ctx.R1 = 407;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08041ED0 + 1;
                            Funcs.sub_80421C0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041ED0))
                            {
                                return;
                            }
                            // Pops the saved link into R0 and restores SP to its entry value.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            uint cv = ctx.R13;
                            uint ptr = cv;
                            ctx.R0 = Read32(ptr, 0x01970197u);
                            ctx.R13 = cv + 4;
                            uint indirectTarget = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // Masked targets 0x08041ECA through 0x08041ED7 throw JumpError
                                // naming the branch at 0x08041ED2.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041ECA) < (uint)(0x08041ED8) - (uint)(0x08041ECA))
                                {
                                    throw Recomp.JumpError("sub_8041EC8", 0x08041ED2, indirectTarget);
                                }
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Performs the same steps as sub_8041EC8: it calls sub_80421C0 with R1 = 407 and the
        /// caller's R0 and R2, differing only in its own resume and span addresses.
        /// </summary>
        public static void sub_8041ED8(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 4;
                            Write32(write_value + 0, ctx.R14);
                            ctx.R13 = call_target - 4;
                            ctx.R1 = 407;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // R14 = 0x08041EE1, which the TryResumeAt check below matches after
                            // bit 0 is dropped.
                            ctx.R14 = 0x08041EE0 + 1;
                            Funcs.sub_80421C0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041EE0))
                            {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            uint cv = ctx.R13;
                            uint ptr = cv;
                            ctx.R0 = Read32(ptr, 0x01970197u);
                            ctx.R13 = cv + 4;
                            uint indirectTarget = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // Masked targets 0x08041EDA through 0x08041EE7 throw; for example,
                                // 0x08041EE2 gives 8, which is below 14.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041EDA) < (uint)(0x08041EE8) - (uint)(0x08041EDA))
                                {
                                    throw Recomp.JumpError("sub_8041ED8", 0x08041EE2, indirectTarget);
                                }
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Performs the same steps as sub_8041EA4: it calls sub_804151C with R1 = 21, R2 = 1 and
        /// the caller's R0, using its own resume and span addresses.
        /// </summary>
        public static void sub_8041EE8(RecompContext ctx)
        {
            {
                {
                    {
                        {
                            uint lrv = ctx.R14 & 4294967294U;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            uint call_target = ctx.R13;
                            uint write_value = call_target - 4;
                            Write32(write_value + 0, ctx.R14);
                            ctx.R13 = call_target - 4;
                            // R1 = 21, and loading 1 into R2 sets N and Z false while C and V are
                            // kept.
                            ctx.R1 = 21;
                            uint cv = 1;
                            ctx.N = (int)cv < 0;
                            ctx.Z = cv == 0;
                            ctx.R2 = cv;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08041EF2 + 1;
                            Funcs.sub_804151C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08041EF2))
                            {
                                return;
                            }
                            // Loads the saved return address into R0 and releases the 4-byte stack
                            // slot.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                            uint cv2 = ctx.R13;
                            uint ptr = cv2;
                            ctx.R0 = Read32(ptr, 0u);
                            ctx.R13 = cv2 + 4;
                            uint indirectTarget = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(indirectTarget, (indirectTarget & 1) != 0);
                            if ((indirectTarget & 0xFFFFFFFEu) != (lrv))
                            {
                                // Masked targets 0x08041EEA through 0x08041EF5 (12 bytes) throw
                                // JumpError reporting the branch at 0x08041EF4; other targets that
                                // differ from lrv go to IndirectJump.
                                if ((indirectTarget & 0xFFFFFFFEu) - (uint)(0x08041EEA) < (uint)(0x08041EF6) - (uint)(0x08041EEA))
                                {
                                    throw Recomp.JumpError("sub_8041EE8", 0x08041EF4, indirectTarget);
                                }
                                Recomp.IndirectJump(ctx, indirectTarget);
                            }
                        }
                    }
                }
            }
        }
    }
}
