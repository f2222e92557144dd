/*
 * These routines work on a RecompContext that holds ARM-style registers, N/Z/C/V flags and a stack
 * in R13. Each adds instruction fetch costs to Scheduler.Cycles and services pending events at
 * entry once Cycles reaches Scheduler.NextEvent. sub_8098CC8 turns up to three
 * ScriptVarScenarioBefore results into a selector for ChooseKecleonShopInventory, then makes three
 * more calls in a fixed order. The other three routines share the block of words from 0x20398A8.
 * Each acts only when the word at 0x20398A8 is zero: it then stores its own code there (1, 3 or 4)
 * plus its arguments and returns 1 in R0, and it returns 0 without writing anything when that word
 * is nonzero. After every call each routine checks Recomp.IsUnwinding, so a pending unwind either
 * resumes at that call site or ends the routine.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Makes ScriptVarScenarioBefore queries with R0=3, R2=0 and R1 set to 11, then 15,
            /// then 18, and stops at the first query whose low result byte is nonzero. The selector
            /// is 0 for the first query, 1 for the second, 2 for the third, and 3 when all three
            /// report zero. It goes in R0 to ChooseKecleonShopInventory. GeneratePelipperJobs,
            /// sub_80961B4 and ClearAllItems_8091FB4 then run in that order with whatever registers
            /// the previous call left.
            /// </summary>
            public static void sub_8098CC8(RecompContext ctx) {
            // Keeps the caller's return address with bit 0 cleared, so the final pop can be
            // recognised as an ordinary return to the caller.
            uint r14_0 = unchecked((ctx.R14 & (uint)(-2)));
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // In this routine, events are serviced only here at entry; cycles added later in the
            // body wait for a later check.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes LR full-descending: the word goes to R13-4 first and R13 is lowered
            // afterwards. The pop at the end reads the same slot back.
            uint r13_0 = ctx.R13;
            Write32(unchecked(r13_0 - 4), ctx.R14);
            ctx.R13 = unchecked(r13_0 - 4);
            ctx.R0 = unchecked((uint)3);
            ctx.R1 = unchecked((uint)11);
            // Loading zero into R2 also sets N and Z, as a flag-setting move does; C and V keep
            // their previous values.
            uint value_0 = unchecked((uint)0);
            ctx.N = (int)value_0 < 0;
            ctx.Z = (value_0 == 0);
            ctx.R2 = unchecked(value_0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address after the call with bit 0 set; the unwind check below uses the
            // same address with bit 0 cleared.
            ctx.R14 = unchecked((uint)0x08098CD5);
            ScriptVarScenarioBefore(ctx); // call
            // During an unwind, TryResumeAt decides whether execution continues from this call
            // site. If it returns false, the routine returns at once without restoring R13 or
            // running the remaining calls.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098CD4)))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so a return of 0x100
            // counts as zero while 0x01 counts as nonzero.
            ctx.R0 = (uint)((int)ctx.R0 << 24);
            uint subVar0_0 = ctx.R0;
            uint subVar1_0 = unchecked((uint)0);
            uint value_1 = unchecked(subVar0_0 - subVar1_0);
            // This is a compare with zero: Z follows the shifted value, C is always set because
            // any unsigned value is >= 0, and V is always clear because the XOR terms cancel.
            ctx.Z = (value_1 == 0);
            ctx.C = subVar0_0 >= subVar1_0;
            ctx.V = ((int)((subVar0_0 ^ subVar1_0) & (subVar0_0 ^ value_1))) < 0;
            // A zero byte falls through to the next query; a nonzero byte selects 0 and jumps to
            // L0.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = unchecked((uint)0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = unchecked((uint)3);
            ctx.R1 = unchecked((uint)15);
            uint value_2 = unchecked((uint)0);
            ctx.N = (int)value_2 < 0;
            ctx.Z = (value_2 == 0);
            ctx.R2 = unchecked(value_2);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x08098CE9);
            ScriptVarScenarioBefore(ctx); // call
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098CE8)))
            {
                return;
            }

            // The second query's byte is tested the same way; a nonzero byte selects 1.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)((int)ctx.R0 << 24);
            uint subVar0_1 = ctx.R0;
            uint subVar1_1 = unchecked((uint)0);
            uint value_3 = unchecked(subVar0_1 - subVar1_1);
            ctx.Z = (value_3 == 0);
            ctx.C = subVar0_1 >= subVar1_1;
            ctx.V = ((int)((subVar0_1 ^ subVar1_1) & (subVar0_1 ^ value_3))) < 0;
            // Zero falls through to the third query, so the selector can still become 2 or 3.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = unchecked((uint)1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = unchecked((uint)3);
            ctx.R1 = unchecked((uint)18);
            uint value_4 = unchecked((uint)0);
            ctx.N = (int)value_4 < 0;
            ctx.Z = (value_4 == 0);
            ctx.R2 = unchecked(value_4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x08098CFD);
            ScriptVarScenarioBefore(ctx); // call
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098CFC)))
            {
                return;
            }

            // R1 is preset to 3 and replaced by 2 only when the third query's low byte is nonzero,
            // so reaching L0 this way yields 3 or 2.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = (uint)((int)ctx.R0 << 24);
            ctx.R1 = unchecked((uint)3);
            uint value_5 = unchecked(ctx.R0);
            ctx.Z = (value_5 == 0);
            if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R1 = unchecked((uint)2);
            }
            // All paths join here with R1 holding a selector from 0 to 3.
            L0:;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint subVar0_2 = ctx.R1;
            uint subVar1_2 = unchecked((uint)0);
            // Adding zero copies R1 into R0. It also sets N and Z from the value and clears C and
            // V, because a sum with zero can neither carry nor overflow.
            uint value_6 = unchecked(subVar0_2 + subVar1_2);
            ctx.N = (int)value_6 < 0;
            ctx.Z = (value_6 == 0);
            ctx.C = unchecked(value_6 < subVar0_2);
            ctx.V = ((int)((subVar0_2 ^ value_6) & (subVar1_2 ^ value_6))) < 0;
            ctx.R0 = value_6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x08098D0D);
            ChooseKecleonShopInventory(ctx); // call
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098D0C)))
            {
                return;
            }

            // These three calls get no fresh arguments; R0 to R3 hold whatever the preceding call
            // left.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x08098D11);
            GeneratePelipperJobs(ctx); // call
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098D10)))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x08098D15);
            sub_80961B4(ctx); // call
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098D14)))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x08098D19);
            ClearAllItems_8091FB4(ctx); // call
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098D18)))
            {
                return;
            }

            // Pops the word pushed at entry into R0 and raises R13 by 4, undoing the push; R0 no
            // longer holds anything a callee returned.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint r13_1 = ctx.R13;
            ctx.R0 = Read32(r13_1, 3052451312);
            ctx.R13 = unchecked(r13_1 + 4);
            uint cpuWritePC_0 = unchecked((uint)(ctx.R0));
            // JumpCycles charges for the branch according to the target and its bit 0. The popped
            // address, with bit 0 cleared, then has three outcomes. If it equals the entry R14
            // this is a normal return. If it falls inside 0x8098CCA up to but not including
            // 0x8098D1C (82 bytes), it raises a JumpError. Any other address goes to
            // Recomp.IndirectJump. Because the subtraction is unsigned, addresses below 0x8098CCA
            // wrap to large values and fail the range test.
            Scheduler.Cycles += CPUTiming.JumpCycles(cpuWritePC_0, (unchecked(cpuWritePC_0 & 1)) != 0);
            if (unchecked(cpuWritePC_0 & ~1u) == r14_0) {
            } else if (unchecked((cpuWritePC_0 & ~1u) - (uint)0x8098CCA) < unchecked((uint)82))
            {
            // The error carries the routine name, the fixed address 0x8098D1A and the offending
            // target.
            throw Recomp.JumpError("sub_8098CC8", unchecked((uint)0x8098D1A), cpuWritePC_0);

            }
            else Recomp.IndirectJump(ctx, cpuWritePC_0);

            }
            /// <summary>
            /// Takes R0 (its low 16 bits, sign-extended), R1 and R2. If the word at 0x20398A8 is
            /// nonzero it returns 0 and writes nothing. Otherwise it calls Log with R0=0,
            /// R1=0x8115F5C, R2 the sign-extended halfword and R3 the original R2. It then stores 1
            /// at 0x20398A8 and at 0x20398AC, R2 at 0x20398B0, 2 at 0x20398B4, the halfword at
            /// 0x20398BE and R1 at 0x20398C0, and returns 1.
            /// </summary>
            public static void GroundMainGroundRequest(RecompContext ctx) {
            uint r14_0 = unchecked((ctx.R14 & (uint)(-2)));
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint r13_0 = ctx.R13;
            // Pushes R4 to R7 and LR as five consecutive words starting at R13-20, with the lowest
            // register at the lowest address. The total is then reduced by what
            // CPUTiming.SequentialSaving gives for that five-word run.
            Write32(unchecked(r13_0 - 20), ctx.R4);
            Write32(unchecked(r13_0 - 16), ctx.R5);
            Write32(unchecked(r13_0 - 12), ctx.R6);
            Write32(unchecked(r13_0 - 8), ctx.R7);
            Write32(unchecked(r13_0 - 4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(unchecked(r13_0 - 20), 5);
            ctx.R13 = unchecked(r13_0 - 20);
            // The arguments move into R4, R5 and R7, which this routine saves at entry and
            // restores at exit; the block writes read them from there after Log returns.
            ctx.R7 = ctx.R1;
            ctx.R4 = ctx.R2;
            // Sign-extends the low halfword: 0x0000FFFF becomes 0xFFFFFFFF (-1), and 0x00012345
            // becomes 0x00002345.
            ctx.R0 = (uint)((int)ctx.R0 << 16);
            ctx.R5 = (uint)((int)ctx.R0 >> 16);
            ctx.R6 = unchecked((uint)0x20398A8);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 3489976324);
            uint value_0 = unchecked(ctx.R0);
            uint value_1 = unchecked((uint)0);
            uint value_2 = unchecked(value_0 - value_1);
            ctx.Z = (value_2 == 0);
            ctx.C = value_0 >= value_1;
            ctx.V = ((int)((value_0 ^ value_1) & (value_0 ^ value_2))) < 0;
            // A zero word at 0x20398A8 lets the request proceed; any other value takes the else
            // branch, which returns 0 through L0.
            if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value_3 = unchecked((uint)0);
            ctx.N = (int)value_3 < 0;
            ctx.Z = (value_3 == 0);
            ctx.R0 = unchecked(value_3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L0;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R1 = unchecked((uint)0x8115F5C);
            ctx.R0 = unchecked((uint)0);
            ctx.R2 = ctx.R5;
            // Adding zero copies the original R2 into R3 for Log; this also sets N and Z from it
            // and clears C and V.
            uint subVar0_0 = ctx.R4;
            uint subVar1_0 = unchecked((uint)0);
            uint value_4 = unchecked(subVar0_0 + subVar1_0);
            ctx.N = (int)value_4 < 0;
            ctx.Z = (value_4 == 0);
            ctx.C = unchecked(value_4 < subVar0_0);
            ctx.V = ((int)((subVar0_0 ^ value_4) & (subVar1_0 ^ value_4))) < 0;
            ctx.R3 = value_4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x08098D45);
            Log(ctx); // call
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098D44)))
            {
                return;
            }

            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 7, 2, 9, 0);
            ctx.R1 = unchecked((uint)1);
            // R6 still holds 0x20398A8 from the load above, so this store marks the block with 1.
            Write32(ctx.R6, ctx.R1);
            ctx.R0 = unchecked((uint)0x20398AC);
            Write32(ctx.R0, ctx.R1);
            ctx.R0 = unchecked((uint)0x20398B0);
            Write32(ctx.R0, ctx.R4);
            ctx.R1 = unchecked((uint)0x20398B4);
            ctx.R0 = unchecked((uint)2);
            Write32(ctx.R1, ctx.R0);
            ctx.R0 = unchecked((uint)0x20398BE);
            // Only the low 16 bits of R5 are stored, so the sign extension done at entry does not
            // change this halfword.
            Write16(ctx.R0, unchecked((ushort)ctx.R5));
            ctx.R0 = unchecked((uint)0x20398C0);
            Write32(ctx.R0, ctx.R7);
            // R0=1 reports that the block was filled; the occupied path reaches L0 with R0=0.
            uint value_5 = unchecked((uint)1);
            ctx.N = (int)value_5 < 0;
            ctx.Z = (value_5 == 0);
            ctx.R0 = unchecked(value_5);
            // Both paths meet here with R0 equal to 0 or 1.
            L0:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13_1 = ctx.R13;
            // Restores R4 to R7 from the four words pushed at entry, with SequentialSaving again
            // taken off the total.
            ctx.R4 = Read32(r13_1, 1191724808);
            ctx.R5 = Read32(unchecked(r13_1 + 4), 1191724808);
            ctx.R6 = Read32(unchecked(r13_1 + 8), 1191724808);
            ctx.R7 = Read32(unchecked(r13_1 + 12), 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_1, 4);
            ctx.R13 = unchecked(r13_1 + 16);
            // The saved LR is popped into R1 rather than R0, so the result in R0 survives and R1
            // is overwritten.
            uint r13_2 = ctx.R13;
            ctx.R1 = Read32(r13_2, 0);
            ctx.R13 = unchecked(r13_2 + 4);
            uint cpuWritePC_0 = unchecked((uint)(ctx.R1));
            Scheduler.Cycles += CPUTiming.JumpCycles(cpuWritePC_0, (unchecked(cpuWritePC_0 & 1)) != 0);
            // Same return check as above, using this routine's own range 0x8098D1E up to but not
            // including 0x8098D80 (98 bytes).
            if (unchecked(cpuWritePC_0 & ~1u) == r14_0) {
            } else if (unchecked((cpuWritePC_0 & ~1u) - (uint)0x8098D1E) < unchecked((uint)98))
            {
            throw Recomp.JumpError("GroundMainGroundRequest", unchecked((uint)0x8098D64), cpuWritePC_0);

            }
            else Recomp.IndirectJump(ctx, cpuWritePC_0);

            }
            /// <summary>
            /// Takes one argument in R0. If the word at 0x20398A8 is zero, it stores 3 there, 1 at
            /// 0x20398AC and the argument at 0x20398B0, then calls sub_809C730 and then CheckQuest
            /// with 13. When CheckQuest's low result byte is zero it also calls FadeOutAllMusic
            /// with the argument's low 16 bits, and it returns 1. If the word was nonzero, it
            /// returns 0 with no writes and no calls.
            /// </summary>
            public static void sub_8098D80(RecompContext ctx) {
            uint r14_0 = unchecked((ctx.R14 & (uint)(-2)));
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint r13_0 = ctx.R13;
            Write32(unchecked(r13_0 - 8), ctx.R4);
            Write32(unchecked(r13_0 - 4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(unchecked(r13_0 - 8), 2);
            ctx.R13 = unchecked(r13_0 - 8);
            // The argument is kept in R4, which is pushed here and restored at exit; the code
            // reads it back from R4 after two calls for FadeOutAllMusic.
            ctx.R4 = ctx.R0;
            ctx.R1 = unchecked((uint)0x20398A8);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 3508261147);
            uint value_0 = unchecked(ctx.R0);
            uint value_1 = unchecked((uint)0);
            uint value_2 = unchecked(value_0 - value_1);
            ctx.Z = (value_2 == 0);
            ctx.C = value_0 >= value_1;
            ctx.V = ((int)((value_0 ^ value_1) & (value_0 ^ value_2))) < 0;
            if (ctx.Z) {
            // R1 still holds 0x20398A8 from the load, so this path's first store writes 3 there.
            // When sub_809C730 is called, R0 holds 0x20398B0 and R1 holds 0x20398AC.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 4, 3, 3, 0);
            ctx.R0 = unchecked((uint)3);
            Write32(ctx.R1, ctx.R0);
            ctx.R1 = unchecked((uint)0x20398AC);
            uint value_3 = unchecked((uint)1);
            ctx.N = (int)value_3 < 0;
            ctx.Z = (value_3 == 0);
            ctx.R0 = unchecked(value_3);
            Write32(ctx.R1, ctx.R0);
            ctx.R0 = unchecked((uint)0x20398B0);
            Write32(ctx.R0, ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x08098D9F);
            sub_809C730(ctx); // call
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098D9E)))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint value_4 = unchecked((uint)13);
            ctx.N = (int)value_4 < 0;
            ctx.Z = (value_4 == 0);
            ctx.R0 = unchecked(value_4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x08098DA5);
            CheckQuest(ctx); // call
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098DA4)))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // As in sub_8098CC8, only the low byte of CheckQuest's result decides the branch.
            ctx.R0 = (uint)((int)ctx.R0 << 24);
            uint subVar0_0 = ctx.R0;
            uint subVar1_0 = unchecked((uint)0);
            uint value_5 = unchecked(subVar0_0 - subVar1_0);
            ctx.Z = (value_5 == 0);
            ctx.C = subVar0_0 >= subVar1_0;
            ctx.V = ((int)((subVar0_0 ^ subVar1_0) & (subVar0_0 ^ value_5))) < 0;
            // A nonzero byte skips the fade and a zero byte calls FadeOutAllMusic; both paths then
            // return 1.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Zero-extends the low halfword of R4, so 0x00012345 gives 0x2345. C takes bit 15
                // of the left-shifted value, which the shift has already cleared, so C ends false.
                ctx.R0 = (uint)((int)ctx.R4 << 16);
                uint lsrResult_0 = unchecked(ctx.R0 >> 16);
                ctx.N = (int)lsrResult_0 < 0;
                ctx.Z = (lsrResult_0 == 0);
                ctx.C = (ctx.R0 & 32768u) != 0;
                ctx.R0 = unchecked(lsrResult_0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = unchecked((uint)0x08098DB3);
                FadeOutAllMusic(ctx); // call
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098DB2)))
                {
                    return;
                }
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value_6 = unchecked((uint)1);
            ctx.N = (int)value_6 < 0;
            ctx.Z = (value_6 == 0);
            ctx.R0 = unchecked(value_6);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L0;
            } else {
            // This is the occupied case: nothing is written or called, and R0 becomes 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint value_7 = unchecked((uint)0);
            ctx.N = (int)value_7 < 0;
            ctx.Z = (value_7 == 0);
            ctx.R0 = unchecked(value_7);
            L0:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13_1 = ctx.R13;
            // Pops R4 and then the return address into R1 with two single-word reads; R0 keeps the
            // 0 or 1 result.
            ctx.R4 = Read32(r13_1, 1191724808);
            ctx.R13 = unchecked(r13_1 + 4);
            uint r13_2 = ctx.R13;
            ctx.R1 = Read32(r13_2, 3037771024);
            ctx.R13 = unchecked(r13_2 + 4);
            uint cpuWritePC_0 = unchecked((uint)(ctx.R1));
            Scheduler.Cycles += CPUTiming.JumpCycles(cpuWritePC_0, (unchecked(cpuWritePC_0 & 1)) != 0);
            // Return check with this routine's range 0x8098D82 up to but not including 0x8098DCC
            // (74 bytes).
            if (unchecked(cpuWritePC_0 & ~1u) == r14_0) {
            } else if (unchecked((cpuWritePC_0 & ~1u) - (uint)0x8098D82) < unchecked((uint)74))
            {
            throw Recomp.JumpError("sub_8098D80", unchecked((uint)0x8098DCA), cpuWritePC_0);

            }
            else Recomp.IndirectJump(ctx, cpuWritePC_0);

            }
            /// <summary>
            /// Does the same as sub_8098D80 except that it stores 4 at 0x20398A8. It makes the same
            /// writes at 0x20398AC and 0x20398B0, the same sub_809C730, CheckQuest(13) and
            /// conditional FadeOutAllMusic calls, and returns the same 0 or 1.
            /// </summary>
            public static void sub_8098DCC(RecompContext ctx) {
            uint r14_0 = unchecked((ctx.R14 & (uint)(-2)));
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint r13_0 = ctx.R13;
            Write32(unchecked(r13_0 - 8), ctx.R4);
            Write32(unchecked(r13_0 - 4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(unchecked(r13_0 - 8), 2);
            ctx.R13 = unchecked(r13_0 - 8);
            ctx.R4 = ctx.R0;
            ctx.R1 = unchecked((uint)0x20398A8);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 3508261147);
            uint value_0 = unchecked(ctx.R0);
            uint value_1 = unchecked((uint)0);
            uint value_2 = unchecked(value_0 - value_1);
            ctx.Z = (value_2 == 0);
            ctx.C = value_0 >= value_1;
            ctx.V = ((int)((value_0 ^ value_1) & (value_0 ^ value_2))) < 0;
            if (ctx.Z) {
            // R1 still holds 0x20398A8, so the code 4 goes there; 1 and the argument follow at
            // 0x20398AC and 0x20398B0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 4, 3, 3, 0);
            ctx.R0 = unchecked((uint)4);
            Write32(ctx.R1, ctx.R0);
            ctx.R1 = unchecked((uint)0x20398AC);
            uint value_3 = unchecked((uint)1);
            ctx.N = (int)value_3 < 0;
            ctx.Z = (value_3 == 0);
            ctx.R0 = unchecked(value_3);
            Write32(ctx.R1, ctx.R0);
            ctx.R0 = unchecked((uint)0x20398B0);
            Write32(ctx.R0, ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x08098DEB);
            sub_809C730(ctx); // call
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098DEA)))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint value_4 = unchecked((uint)13);
            ctx.N = (int)value_4 < 0;
            ctx.Z = (value_4 == 0);
            ctx.R0 = unchecked(value_4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x08098DF1);
            CheckQuest(ctx); // call
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098DF0)))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)((int)ctx.R0 << 24);
            uint subVar0_0 = ctx.R0;
            uint subVar1_0 = unchecked((uint)0);
            uint value_5 = unchecked(subVar0_0 - subVar1_0);
            ctx.Z = (value_5 == 0);
            ctx.C = subVar0_0 >= subVar1_0;
            ctx.V = ((int)((subVar0_0 ^ subVar1_0) & (subVar0_0 ^ value_5))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Zero-extends the argument's low halfword for FadeOutAllMusic; C ends false
                // because bit 15 of the left-shifted value is always clear.
                ctx.R0 = (uint)((int)ctx.R4 << 16);
                uint lsrResult_0 = unchecked(ctx.R0 >> 16);
                ctx.N = (int)lsrResult_0 < 0;
                ctx.Z = (lsrResult_0 == 0);
                ctx.C = (ctx.R0 & 32768u) != 0;
                ctx.R0 = unchecked(lsrResult_0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = unchecked((uint)0x08098DFF);
                FadeOutAllMusic(ctx); // call
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(unchecked((uint)0x08098DFE)))
                {
                    return;
                }
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint value_6 = unchecked((uint)1);
            ctx.N = (int)value_6 < 0;
            ctx.Z = (value_6 == 0);
            ctx.R0 = unchecked(value_6);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L0;
            } else {
            // This is the occupied case: nothing is written or called, and R0 becomes 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint value_7 = unchecked((uint)0);
            ctx.N = (int)value_7 < 0;
            ctx.Z = (value_7 == 0);
            ctx.R0 = unchecked(value_7);
            L0:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13_1 = ctx.R13;
            // Restores R4, then pops the return address into R1 so that R0 still carries the
            // result.
            ctx.R4 = Read32(r13_1, 1191724808);
            ctx.R13 = unchecked(r13_1 + 4);
            uint r13_2 = ctx.R13;
            ctx.R1 = Read32(r13_2, 3044062576);
            ctx.R13 = unchecked(r13_2 + 4);
            uint cpuWritePC_0 = unchecked((uint)(ctx.R1));
            Scheduler.Cycles += CPUTiming.JumpCycles(cpuWritePC_0, (unchecked(cpuWritePC_0 & 1)) != 0);
            // Return check with this routine's range 0x8098DCE up to but not including 0x8098E18
            // (74 bytes); a match with the entry R14 returns normally.
            if (unchecked(cpuWritePC_0 & ~1u) == r14_0) {
            } else if (unchecked((cpuWritePC_0 & ~1u) - (uint)0x8098DCE) < unchecked((uint)74))
            {
            throw Recomp.JumpError("sub_8098DCC", unchecked((uint)0x8098E16), cpuWritePC_0);

            }
            else Recomp.IndirectJump(ctx, cpuWritePC_0);

            }
        }
    }
}
