/*
 * Runs three routines on the register file in a RecompContext, with their stack kept in Memory.
 * AddDoubleUnderScoreHighlight and sub_80078E8 each save registers and call one callee twice with
 * the same four register arguments plus one stack argument. On the second call R2 is one higher
 * and the stack argument is swapped for the low four bits of a word read from 33730608.
 * AddUnderScoreHighlight passes its arguments on to AddUnderScoreHighlightInternal behind a fixed
 * first argument. Every method charges cycles to Scheduler, runs pending events once Cycles
 * reaches NextEvent, and ends either by returning normally or by handing the popped address to
 * Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// With S as the entry R13, the frame holds saved R4, R5, R6 and R14 at S-16 to S-4,
            /// saved R8 at S-20, and one outgoing argument slot at S-24.
            /// </summary>
            public static void AddDoubleUnderScoreHighlight(RecompContext ctx)
            {
                /* (R14) & 4294967294 */
                uint t0 = (uint)(ctx.R14 & 4294967294);
                // Entry cost is charged first, and pending events are serviced here only once
                // Cycles has reached NextEvent.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 3, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                /* (R13) - 16 */
                uint t1 = (uint)ctx.R13;
                // The four words go to t2 through t2+12 in ascending order with R14 last, and R13
                // is lowered only after every store; the epilogue reads R4 to R6 back from these
                // addresses.
                uint t2 = (uint)(t1 - 16);
                Memory.Write32(t2, ctx.R4);
                Memory.Write32((uint)(t2 + 4), ctx.R5);
                Memory.Write32((uint)(t2 + 8), ctx.R6);
                Memory.Write32((uint)(t2 + 12), ctx.R14);
                // The four-word block counts as one sequential access, so whatever
                // SequentialSaving returns for t2 and a count of 4 is taken back off Cycles.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t2, 4);
                ctx.R13 = (uint)(t1 - 16);

                /* R6 = R8 */
                ctx.R6 = ctx.R8;

                /* (R13) - 4 */
                uint t3 = (uint)ctx.R13;
                // R8 is saved through R6 into S-20; the epilogue pops it into R3 and copies it
                // back to R8.
                Memory.Write32((uint)(t3 - 4), ctx.R6);
                ctx.R13 = (uint)(t3 - 4);
                /* R13 - 4 */
                ctx.R13 = (uint)(ctx.R13 - 4);
                /* R5 = R0 */
                ctx.R5 = ctx.R0;
                /* R6 = R1 */
                ctx.R6 = ctx.R1;
                /* R4 = R2 */
                ctx.R4 = ctx.R2;
                /* R8 = R3 */
                ctx.R8 = ctx.R3;
                /* Load32(R13 + 24) */
                ctx.R0 = Loads.Word((uint)(ctx.R13 + 24), 472390696u);
                /* (R13) = R0 */
                Memory.Write32(ctx.R13, ctx.R0);
                /* AddUnderScoreHighlight(R5, R6, R4, R8) */
                uint t4 = ctx.R5;
                // R13 is now S-24, so the load from R13+24 read the caller's stack argument at S,
                // and the store put it in the outgoing slot as the callee's fifth argument.
                uint t5 = 0;
                // R5 reaches R0 through an add of zero that also sets flags: t4 = 0x80000000 sets
                // N, t4 = 0 sets Z, and C and V always come out false because adding zero can
                // neither carry nor overflow.
                uint t6 = (uint)(t4 + t5);
                ctx.N = (int)t6 < 0;
                ctx.Z = t6 == 0;
                ctx.C = t6 < t4;
                ctx.V = (int)((t4 ^ t6) & (t5 ^ t6)) < 0;
                ctx.R0 = t6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The callee gets a return address with bit 0 set. If Recomp is unwinding
                // afterwards, this method goes on only when TryResumeAt accepts that address with
                // bit 0 clear. Otherwise it returns at once, leaving its frame on the stack and R4
                // to R6 and R8 unrestored.
                ctx.R14 = 134248639u;
                Funcs.AddUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134248638u)) { return; }

                // Charges the cost of the block between the two calls once, before any of it runs.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 1, 1);
                /* R4 = R4 + 1 */
                ctx.R4 = (uint)(ctx.R4 + 1);
                /* R0 = 33730608 */
                ctx.R0 = 33730608;
                /* R0 = Load32(R0) */
                ctx.R0 = Loads.Word(ctx.R0, 1074282504u);
                /* R1 = 15 */
                ctx.R1 = 15;
                /* R0 = R0 & R1 */
                ctx.R0 = (uint)(ctx.R0 & ctx.R1);
                /* (R13) = R0 */
                Memory.Write32(ctx.R13, ctx.R0);
                /* R0 = R5 */
                ctx.R0 = ctx.R5;
                /* R1 = R6 */
                ctx.R1 = ctx.R6;
                /* AddUnderScoreHighlight(R0, R1, R2, R3) */
                uint t7 = ctx.R4;
                // R0 and R1 are the incoming R0 and R1 held in R5 and R6. R2 is the incoming R2
                // plus one (7 gives 8, 0xFFFFFFFF wraps to 0). R3 is the incoming R3 from R8. The
                // stack slot holds the word read from 33730608 masked with 15, so 0x1234 gives 4.
                uint t8 = 0;
                uint t9 = (uint)(t7 + t8);
                ctx.N = (int)t9 < 0;
                ctx.Z = t9 == 0;
                ctx.C = t9 < t7;
                ctx.V = (int)((t7 ^ t9) & (t8 ^ t9)) < 0;
                ctx.R2 = t9;
                ctx.R3 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Same resume rule as the first call, using this call's own return address.
                ctx.R14 = 134248663u;
                Funcs.AddUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134248662u)) { return; }

                // The epilogue first drops the 4-byte argument slot, then pops saved R8 through
                // R3, then pops R4 to R6. R3 stays holding that saved value.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                /* R13 = R13 + 4 */
                ctx.R13 = (uint)(ctx.R13 + 4);
                /* R3 = Load32_ALIGN(R13 + 0) */
                uint t10 = (uint)ctx.R13;
                uint t11 = t10;
                ctx.R3 = Memory.Read32(t11, 3161504880u);
                ctx.R13 = t10 + 4;
                /* R8 = R3 */
                ctx.R8 = ctx.R3;
                /* R4 = Load32(R13 + 0) */
                uint t12 = (uint)ctx.R13;
                uint t13 = t12;
                ctx.R4 = Memory.Read32(t13, 1191200512u);
                /* R5 = Load32(R13 + 4) */
                ctx.R5 = Memory.Read32((uint)(t13 + 4), 1191200512u);
                /* R6 = Load32(R13 + 8) */
                ctx.R6 = Memory.Read32((uint)(t13 + 8), 1191200512u);
                // Same sequential discount as the prologue, here for the three-word reload of R4
                // to R6.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t13, 3);
                ctx.R13 = t12 + 12;
                /* pc = Load32(R13 + 0); R13 = R13 + 4; return */
                uint t14 = (uint)ctx.R13;
                uint t15 = t14;
                // The return address is popped into R0 and R13 ends back at S, so on return R0
                // holds that address rather than anything the callee left there.
                ctx.R0 = Memory.Read32(t15, 0u);
                ctx.R13 = t14 + 4;
                uint t16 = (uint)(ctx.R0);
                Scheduler.Cycles += CPUTiming.JumpCycles(t16, (t16 & 1) != 0);
                // A popped address equal to t0, ignoring bit 0, returns normally to the C# caller;
                // any other target is passed to Recomp.IndirectJump.
                if ((t16 & 4294967294) != t0)
                {
                    // The unsigned subtraction wraps for addresses below 134248614, so this one
                    // comparison covers the window 134248614 to 134248679. A target inside that
                    // window throws JumpError instead of jumping.
                    if ((t16 & 4294967294) - 134248614u < 66u)
                        throw Recomp.JumpError("AddDoubleUnderScoreHighlight", 134248672u, t16);
                    Recomp.IndirectJump(ctx, t16);
                }
                return;
            }

            /// <summary>
            /// Same steps and frame layout as AddDoubleUnderScoreHighlight, but the callee is
            /// nullsub_129 and the return addresses are different.
            /// </summary>
            public static void sub_80078E8(RecompContext ctx)
            {
                /* (R14) & 4294967294 */
                uint t0 = (uint)(ctx.R14 & 4294967294);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 3, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                /* (R13) - 16 */
                uint t1 = (uint)ctx.R13;
                uint t2 = (uint)(t1 - 16);
                Memory.Write32(t2, ctx.R4);
                Memory.Write32((uint)(t2 + 4), ctx.R5);
                Memory.Write32((uint)(t2 + 8), ctx.R6);
                Memory.Write32((uint)(t2 + 12), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t2, 4);
                ctx.R13 = (uint)(t1 - 16);

                /* R6 = R8 */
                ctx.R6 = ctx.R8;

                /* (R13) - 4 */
                uint t3 = (uint)ctx.R13;
                Memory.Write32((uint)(t3 - 4), ctx.R6);
                ctx.R13 = (uint)(t3 - 4);
                /* R13 - 4 */
                ctx.R13 = (uint)(ctx.R13 - 4);
                /* R5 = R0 */
                ctx.R5 = ctx.R0;
                /* R6 = R1 */
                ctx.R6 = ctx.R1;
                /* R4 = R2 */
                ctx.R4 = ctx.R2;
                /* R8 = R3 */
                ctx.R8 = ctx.R3;
                /* Load32(R13 + 24) */
                ctx.R0 = Loads.Word((uint)(ctx.R13 + 24), 472390696u);
                /* (R13) = R0 */
                Memory.Write32(ctx.R13, ctx.R0);
                /* nullsub_129(R5, R6, R4, R8) */
                uint t4 = ctx.R5;
                uint t5 = 0;
                uint t6 = (uint)(t4 + t5);
                ctx.N = (int)t6 < 0;
                ctx.Z = t6 == 0;
                ctx.C = t6 < t4;
                ctx.V = (int)((t4 ^ t6) & (t5 ^ t6)) < 0;
                ctx.R0 = t6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134248707u;
                Funcs.nullsub_129(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134248706u)) { return; }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 1, 1);
                /* R4 = R4 + 1 */
                ctx.R4 = (uint)(ctx.R4 + 1);
                /* R0 = 33730608 */
                ctx.R0 = 33730608;
                /* R0 = Load32(R0) */
                ctx.R0 = Loads.Word(ctx.R0, 1074282504u);
                /* R1 = 15 */
                ctx.R1 = 15;
                /* R0 = R0 & R1 */
                ctx.R0 = (uint)(ctx.R0 & ctx.R1);
                /* (R13) = R0 */
                Memory.Write32(ctx.R13, ctx.R0);
                /* R0 = R5 */
                ctx.R0 = ctx.R5;
                /* R1 = R6 */
                ctx.R1 = ctx.R6;
                /* nullsub_129(R0, R1, R2, R3) */
                uint t7 = ctx.R4;
                // As in AddDoubleUnderScoreHighlight, the second call gets the incoming R2 plus
                // one and the masked word from 33730608 as its stack argument.
                uint t8 = 0;
                uint t9 = (uint)(t7 + t8);
                ctx.N = (int)t9 < 0;
                ctx.Z = t9 == 0;
                ctx.C = t9 < t7;
                ctx.V = (int)((t7 ^ t9) & (t8 ^ t9)) < 0;
                ctx.R2 = t9;
                ctx.R3 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134248731u;
                Funcs.nullsub_129(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134248730u)) { return; }

                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                /* R13 = R13 + 4 */
                ctx.R13 = (uint)(ctx.R13 + 4);
                /* R3 = Load32_ALIGN(R13 + 0) */
                uint t10 = (uint)ctx.R13;
                uint t11 = t10;
                ctx.R3 = Memory.Read32(t11, 3161504880u);
                ctx.R13 = t10 + 4;
                /* R8 = R3 */
                ctx.R8 = ctx.R3;
                /* R4 = Load32(R13 + 0) */
                uint t12 = (uint)ctx.R13;
                uint t13 = t12;
                ctx.R4 = Memory.Read32(t13, 1191200512u);
                /* R5 = Load32(R13 + 4) */
                ctx.R5 = Memory.Read32((uint)(t13 + 4), 1191200512u);
                /* R6 = Load32(R13 + 8) */
                ctx.R6 = Memory.Read32((uint)(t13 + 8), 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t13, 3);
                ctx.R13 = t12 + 12;
                /* pc = Load32(R13 + 0); R13 = R13 + 4; return */
                uint t14 = (uint)ctx.R13;
                uint t15 = t14;
                ctx.R0 = Memory.Read32(t15, 0u);
                ctx.R13 = t14 + 4;
                uint t16 = (uint)(ctx.R0);
                Scheduler.Cycles += CPUTiming.JumpCycles(t16, (t16 & 1) != 0);
                if ((t16 & 4294967294) != t0)
                {
                    // Here the JumpError window is 134248682 to 134248747.
                    if ((t16 & 4294967294) - 134248682u < 66u)
                        throw Recomp.JumpError("sub_80078E8", 134248740u, t16);
                    Recomp.IndirectJump(ctx, t16);
                }
                return;
            }

            /// <summary>
            /// With S as the entry R13, the frame holds saved R4, R5, R6 and R14 at S-16 to S-4,
            /// plus two outgoing argument slots at S-24 and S-20.
            /// </summary>
            public static void AddUnderScoreHighlight(RecompContext ctx)
            {
                /* (R14) & 4294967294 */
                uint t0 = (uint)(ctx.R14 & 4294967294);
                // Entry cost is charged and due events are serviced before the frame is built, as
                // in the other methods.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 3, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                /* (R13) - 16 */
                uint t1 = (uint)ctx.R13;
                uint t2 = (uint)(t1 - 16);
                Memory.Write32(t2, ctx.R4);
                Memory.Write32((uint)(t2 + 4), ctx.R5);
                Memory.Write32((uint)(t2 + 8), ctx.R6);
                Memory.Write32((uint)(t2 + 12), ctx.R14);
                // Same four-word sequential discount as in the other prologues.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t2, 4);
                ctx.R13 = (uint)(t1 - 16);

                /* R13 - 8 */
                ctx.R13 = (uint)(ctx.R13 - 8);
                /* R4 = R0 */
                ctx.R4 = ctx.R0;
                /* R5 = R1 */
                ctx.R5 = ctx.R1;
                /* R6 = R2 */
                ctx.R6 = ctx.R2;
                /* R1 = Load32(R13 + 24) */
                ctx.R1 = Loads.Word((uint)(ctx.R13 + 24), 2466288384u);
                /* R0 = 33715056 */
                ctx.R0 = 33715056;
                /* (R13) = R3 */
                Memory.Write32(ctx.R13, ctx.R3);
                /* (R13 + 4) = R1 */
                Memory.Write32((uint)(ctx.R13 + 4), ctx.R1);
                /* R1 = R4 */
                ctx.R1 = ctx.R4;
                /* R2 = R5 */
                ctx.R2 = ctx.R5;
                /* AddUnderScoreHighlightInternal(R0, R4, R5, R6) */
                uint t3 = ctx.R6;
                // AddUnderScoreHighlightInternal receives the fixed value 33715056 in R0 and this
                // method's incoming R0 to R2 in R1 to R3. Its stack slots hold the incoming R3 at
                // S-24 and the caller's stack argument, read from S, at S-20. The flag-setting
                // copy of R6 into R3 leaves C and V false.
                uint t4 = 0;
                uint t5 = (uint)(t3 + t4);
                ctx.N = (int)t5 < 0;
                ctx.Z = t5 == 0;
                ctx.C = t5 < t3;
                ctx.V = (int)((t3 ^ t5) & (t4 ^ t5)) < 0;
                ctx.R3 = t5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Same resume rule as in the other callers: failing TryResumeAt during unwinding
                // exits with the frame still in place.
                ctx.R14 = 134248777u;
                Funcs.AddUnderScoreHighlightInternal(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134248776u)) { return; }

                // The 8-byte argument area is released before R4 to R6 and the return address are
                // popped, leaving R13 at S.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                /* R13 = R13 + 8 */
                ctx.R13 = (uint)(ctx.R13 + 8);
                /* R4 = Load32_ALIGN(R13 + 0) */
                uint t6 = (uint)ctx.R13;
                uint t7 = t6;
                ctx.R4 = Memory.Read32(t7, 1191200512u);
                /* R5 = Load32(R13 + 4) */
                ctx.R5 = Memory.Read32((uint)(t7 + 4), 1191200512u);
                /* R6 = Load32(R13 + 8) */
                ctx.R6 = Memory.Read32((uint)(t7 + 8), 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t7, 3);
                ctx.R13 = t6 + 12;
                /* pc = Load32(R13 + 0); R13 = R13 + 4; return */
                uint t8 = (uint)ctx.R13;
                uint t9 = t8;
                ctx.R0 = Memory.Read32(t9, 1936749424u);
                ctx.R13 = t8 + 4;
                uint t10 = (uint)(ctx.R0);
                Scheduler.Cycles += CPUTiming.JumpCycles(t10, (t10 & 1) != 0);
                if ((t10 & 4294967294) != t0)
                {
                    // Here the JumpError window is 134248750 to 134248787, 38 values.
                    if ((t10 & 4294967294) - 134248750u < 38u)
                        throw Recomp.JumpError("AddUnderScoreHighlight", 134248782u, t10);
                    Recomp.IndirectJump(ctx, t10);
                }
                return;
            }

            /// <summary>
            /// Uses no stack: it charges one fetch, services due events and returns to the address
            /// in R14.
            /// </summary>
            public static void nullsub_129(RecompContext ctx)
            {
                /* (R14) & 4294967294 */
                uint t0 = (uint)(ctx.R14 & 4294967294);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                /* return */
                uint t1 = (uint)(ctx.R14);
                Scheduler.Cycles += CPUTiming.JumpCycles(t1, (t1 & 1) != 0);
                // t0 and t1 both come from R14, so IndirectJump is reached only if R14 changed
                // between them, for example inside HandleEvents.
                if ((t1 & 4294967294) != t0)
                {
                    Recomp.IndirectJump(ctx, t1);
                }
                return;
            }

        }
    }
}
