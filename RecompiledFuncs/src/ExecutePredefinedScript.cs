/*
 * Holds routines that work on a shared register context, one method per routine. Each method adds
 * fetch cycles to Cycles and runs scheduler events once Cycles reaches NextEvent. Most then push
 * callee-saved registers and the return address below R13, run their body, pop them back and
 * return by checking the popped address against the incoming link register. Calls to other
 * routines first load R14 with a return address, and when unwinding is in progress they resume
 * only if TryResumeAt accepts that address. Results come back in R0, usually cut to one byte, and
 * the lock routines and GroundScriptCheckLockCondition all write 1 to the byte at 0x2039a36.
 */
using System;
using AGBModern;
using LibRecomp;
using System.Numerics;
using System.Runtime.CompilerServices;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
namespace RecompiledFuncs;

//All written globals should be handled using memory accesses rather than typed globals to make easier save state support.
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls GetPredefinedScript with the incoming R0, a 12-byte stack buffer in R1, R2
        /// sign-extended from its low halfword and R3 unchanged. It then calls
        /// GroundScript_ExecutePP with the incoming R0, R1 and R3 and that buffer in R2, and
        /// returns the low byte of that result.
        /// </summary>
        public static void ExecutePredefinedScript(RecompContext ctx)
        {
            // __lr is the caller's return address with the Thumb bit cleared. The epilogue
            // compares the popped address with it to choose between a plain return and a
            // redirected jump.
            var __lr = ctx.R14 & ~1u;
            Cycles += ROMFetch(8, 1, 1, 0, 0);
            // Pending scheduler events run before the body only when the accumulated cycle count
            // has reached NextEvent.
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }

            ctx.R13 = ctx.R13;
            // The four words R4, R5, R6 and R14 go to ascending addresses below R13. The epilogue
            // pops three words into R4 to R6 and then the return address, so the two sides must
            // keep the same order and count.
            var __tmp_5 = ctx.R13 - 16u;
            {
                Memory.Write32(__tmp_5, (uint)ctx.R4);
                Memory.Write32(__tmp_5 + 4u, (uint)ctx.R5);
                Memory.Write32(__tmp_5 + 8u, (uint)ctx.R6);
                Memory.Write32(__tmp_5 + 12u, (uint)ctx.R14);
            }
            Cycles -= SequentialSaving(__tmp_5, 4);
            ctx.R13 = ctx.R13 - 16u;
            // A further 12 bytes are reserved as a local buffer. R1 points at it for the first
            // call and R2 for the second, so the second callee sees whatever the first wrote
            // there.
            ctx.R13 = ctx.R13 - 12u;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            // Adding zero copies R3 into R6 so it survives the first call. Only V is updated, and
            // with a zero addend it is always false.
            var __tmp_6 = 0u;
            var __tmp_7 = ctx.R3 + __tmp_6;
            ctx.V = ((Int32)((ctx.R3 ^ __tmp_7) & (__tmp_6 ^ __tmp_7))) < 0;
            ctx.R6 = __tmp_7;
            // The left shift and arithmetic right shift by 16 sign-extend the low halfword, so
            // 0x0001FFFF becomes 0xFFFFFFFF (-1) and 0x00007FFF stays 0x7FFF. C is always false
            // because bit 15 of the left-shifted value is zero.
            ctx.R2 = ctx.R2 << 0x10;
            var __tmp_8_ui = (UInt32)((Int32)ctx.R2 >> 0x10);
            ctx.N = ((Int32)__tmp_8_ui) < 0;
            ctx.Z = __tmp_8_ui == 0u;
            ctx.C = (ctx.R2 & 0x8000u) != 0;
            ctx.R2 = __tmp_8_ui;
            ctx.R1 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address after the call with the Thumb bit set. If the callee leaves
            // IsUnwinding set and TryResumeAt rejects the resume point, this method returns at
            // once without popping its frame.
            ctx.R14 = 0x809d8d0 + 5;
            Funcs.GetPredefinedScript(ctx);
            if (IsUnwinding && !TryResumeAt(0x809d8d0 + 4))
                return;
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R5;
            ctx.R2 = ctx.R13;
            // The saved R3 is restored for the second call. With a zero addend, C and V both come
            // out false.
            var __tmp_9 = ctx.R6 + 0u;
            ctx.N = ((Int32)__tmp_9) < 0;
            ctx.Z = __tmp_9 == 0u;
            ctx.C = __tmp_9 < ctx.R6;
            ctx.V = ((Int32)((ctx.R6 ^ __tmp_9) & (0u ^ __tmp_9))) < 0;
            ctx.R3 = __tmp_9;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809d8dc + 5;
            Funcs.GroundScript_ExecutePP(ctx);
            if (IsUnwinding && !TryResumeAt(0x809d8dc + 4))
                return;
            // The result is cut to its low byte, so 0x1234 becomes 0x34 and 0x100 becomes 0. C is
            // always false because bit 23 of the left-shifted value is zero.
            Cycles += 2 + ROMFetch(3, 0, 1, 1, 1);
            ctx.R0 = ctx.R0 << 0x18;
            var __tmp_10_ui = ctx.R0 >> 0x18;
            ctx.N = ((Int32)__tmp_10_ui) < 0;
            ctx.Z = __tmp_10_ui == 0u;
            ctx.C = (ctx.R0 & 0x800000u) != 0;
            ctx.R0 = __tmp_10_ui;
            // The 12-byte buffer is released first, so R13 again points at the saved R4 for the
            // pops.
            ctx.R13 = ctx.R13 + 12u;
            var __tmp_11 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R4 = __tmp_11;
            var __tmp_12 = Memory.Read32(ctx.R13 + 4u, 1191724808u);
            ctx.R5 = __tmp_12;
            var __tmp_13 = Memory.Read32(ctx.R13 + 8u, 1191724808u);
            ctx.R6 = __tmp_13;
            Cycles -= SequentialSaving(ctx.R13, 3);
            ctx.R13 = ctx.R13 + 12u;
            var __tmp_14 = Memory.Read32(ctx.R13, 3039868208u);
            ctx.R1 = __tmp_14;
            ctx.R13 = ctx.R13 + 4u;
            var __tmp_15 = ctx.R1;
            Cycles += JumpCycles(__tmp_15, (__tmp_15 & 1) != 0);
            // A return address that differs from the entry link register but lies inside this
            // routine's own 0x2a bytes from 0x809d8c2 raises JumpError. Any other differing
            // address is handed to IndirectJump.
            if ((__tmp_15 & ~1u) != __lr)
            {
                if ((__tmp_15 & ~1u) is >= 0x809d8c2 and < 0x809d8c2 + 0x2a)
                    throw JumpError(nameof(ExecutePredefinedScript), 0x809d8ea, __tmp_15);
                else
                    IndirectJump(ctx, __tmp_15);
            }
        }
        /// <summary>
        /// Keeps the object pointer from R0 in R4 and a signed 16-bit value from R1 in R5. When
        /// that value is nonzero, or is zero while IsTextboxOpen_809A750 returns a nonzero low
        /// byte, it writes the value to the halfword at R4+0x46, 2 to the halfword at R4+0x26 and 1
        /// to the byte at 0x2039a36, then returns 1. Otherwise it stores the result of ResolveJump
        /// at R4+0x28 and returns 0.
        /// </summary>
        public static void GroundScriptCheckLockCondition(RecompContext ctx)
        {
            var __lr = ctx.R14 & ~1u;
            Cycles += ROMFetch(4, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }

            ctx.R13 = ctx.R13;
            var __tmp_16 = ctx.R13 - 12u;
            {
                Memory.Write32(__tmp_16, (uint)ctx.R4);
                Memory.Write32(__tmp_16 + 4u, (uint)ctx.R5);
                Memory.Write32(__tmp_16 + 8u, (uint)ctx.R14);
            }
            Cycles -= SequentialSaving(__tmp_16, 3);
            ctx.R13 = ctx.R13 - 12u;
            ctx.R4 = ctx.R0;
            ctx.R1 = ctx.R1 << 0x10;
            var __tmp_17_i = (Int32)ctx.R1 >> 0x10;
            ctx.R5 = (UInt32)__tmp_17_i;
            // Comparing with zero leaves C always true and V always false, so only Z decides the
            // branch below.
            var __tmp_18 = __tmp_17_i - 0;
            ctx.N = __tmp_18 < 0;
            ctx.Z = __tmp_18 == 0;
            ctx.C = (UInt32)__tmp_17_i >= (UInt32)0;
            ctx.V = ((Int32)(((UInt32)__tmp_17_i ^ 0u) & ((UInt32)__tmp_17_i ^ (UInt32)__tmp_18))) < 0;
            // A nonzero value skips the textbox check and falls straight through to the block at
            // the end that writes the halfwords and returns 1.
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809d8f8 + 5;
                // Entered only when the value is zero. R0 still holds the object pointer and R1
                // holds the incoming R1 shifted left by 16.
                Funcs.IsTextboxOpen_809A750(ctx);
                if (IsUnwinding && !TryResumeAt(0x809d8f8 + 4))
                    return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result decides the branch, tested after shifting it to
                // the top, so a result of 0x100 counts as zero. A nonzero byte falls through to
                // the block at the end with R5 still 0.
                ctx.R0 = ctx.R0 << 0x18;
                var __tmp_19 = (Int32)ctx.R0;
                ctx.Z = __tmp_19 == 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4;
                    var __tmp_20 = ctx.R0 + 0u;
                    ctx.C = __tmp_20 < ctx.R0;
                    ctx.V = ((Int32)((ctx.R0 ^ __tmp_20) & (0u ^ __tmp_20))) < 0;
                    ctx.R0 = __tmp_20;
                    // ResolveJump receives the object pointer in R0 and 0 in R1.
                    ctx.R1 = 0u;
                    ctx.N = ((Int32)ctx.R1) < 0;
                    ctx.Z = ctx.R1 == 0u;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x809d906 + 5;
                    Funcs.ResolveJump(ctx);
                    if (IsUnwinding && !TryResumeAt(0x809d906 + 4))
                        return;
                    Cycles += ROMFetch(1, 1, 1, 0, 0);
                    // The word returned by ResolveJump goes to offset 0x28 of the object, whose
                    // address R4 still holds, and R0 is then cleared to return 0.
                    Memory.Write32(ctx.R4 + 0x28u, ctx.R0);
                    ctx.R0 = 0u;
                    ctx.N = ((Int32)ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // The jump skips the writes below and goes straight to the shared epilogue.
                    goto L_0x809d922;
                }
            }
            Cycles += 1 + ROMFetch(3, 4, 3, 1, 0);
            ctx.R0 = ctx.R4;
            // The halfword at offset 0x46 receives the low 16 bits of R5. On the textbox path that
            // is 0, otherwise it is the signed value passed in R1.
            var __tmp_21 = ctx.R0 + 0x46u;
            ctx.C = __tmp_21 < ctx.R0;
            ctx.V = ((Int32)((ctx.R0 ^ __tmp_21) & (0x46u ^ __tmp_21))) < 0;
            ctx.R0 = __tmp_21;
            Memory.Write16(ctx.R0, (UInt16)ctx.R5);
            ctx.R0 = 0x2u;
            Memory.Write16(ctx.R4 + 0x26u, (UInt16)ctx.R0);
            ctx.R1 = 0x2039a36u;
            ctx.R0 = 0x1u;
            Memory.Write8(ctx.R1, (Byte)ctx.R0);
            var __tmp_22 = 0x1u;
            ctx.N = ((Int32)__tmp_22) < 0;
            ctx.Z = __tmp_22 == 0u;
            ctx.R0 = __tmp_22;
        // Both paths meet here with R0 already set to 0 or 1. The pop restores R4 and R5 and then
        // loads the return address into R1.
        L_0x809d922:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            ctx.R13 = ctx.R13;
            var __tmp_23 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R4 = __tmp_23;
            var __tmp_24 = Memory.Read32(ctx.R13 + 4u, 1191724808u);
            ctx.R5 = __tmp_24;
            Cycles -= SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8u;
            var __tmp_25 = Memory.Read32(ctx.R13, 2587269686u);
            ctx.R1 = __tmp_25;
            ctx.R13 = ctx.R13 + 4u;
            var __tmp_26 = ctx.R1;
            Cycles += JumpCycles(__tmp_26, (__tmp_26 & 1) != 0);
            // The return check works as in ExecutePredefinedScript, with this routine's own range
            // of 0x3e bytes from 0x809d8ee.
            if ((__tmp_26 & ~1u) != __lr)
            {
                if ((__tmp_26 & ~1u) is >= 0x809d8ee and < 0x809d8ee + 0x3e)
                    throw JumpError(nameof(GroundScriptCheckLockCondition), 0x809d926, __tmp_26);
                else
                    IndirectJump(ctx, __tmp_26);
            }
        }
        /// <summary>
        /// Saves only the return address, sets R1 to the constant 0x81165c8 and passes the incoming
        /// R0 through to ActionResetScriptDataForDeletion. It returns the low byte of that result.
        /// </summary>
        public static void GroundScript_Cancel(RecompContext ctx)
        {
            var __lr = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(1, 2, 2, 1, 0);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }

            ctx.R13 = ctx.R13;
            var __tmp_27 = ctx.R13 - 4u;
            {
                Memory.Write32(__tmp_27, (uint)ctx.R14);
            }
            ctx.R13 = ctx.R13 - 4u;
            ctx.R1 = 0x81165c8u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809d930 + 5;
            Funcs.ActionResetScriptDataForDeletion(ctx);
            if (IsUnwinding && !TryResumeAt(0x809d930 + 4))
                return;
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            // The callee's result is cut to its low byte, and C comes out false as in the other
            // byte narrowings.
            ctx.R0 = ctx.R0 << 0x18;
            var __tmp_28_ui = ctx.R0 >> 0x18;
            ctx.N = ((Int32)__tmp_28_ui) < 0;
            ctx.Z = __tmp_28_ui == 0u;
            ctx.C = (ctx.R0 & 0x800000u) != 0;
            ctx.R0 = __tmp_28_ui;
            ctx.R13 = ctx.R13;
            var __tmp_29 = Memory.Read32(ctx.R13, 1707632072u);
            ctx.R1 = __tmp_29;
            ctx.R13 = ctx.R13 + 4u;
            var __tmp_30 = ctx.R1;
            Cycles += JumpCycles(__tmp_30, (__tmp_30 & 1) != 0);
            if ((__tmp_30 & ~1u) != __lr)
            {
                if ((__tmp_30 & ~1u) is >= 0x809d92e and < 0x809d92e + 0x12)
                    throw JumpError(nameof(GroundScript_Cancel), 0x809d93a, __tmp_30);
                else
                    IndirectJump(ctx, __tmp_30);
            }
        }
        /// <summary>
        /// Calls GroundLivesCancelAll, GroundObjectsCancelAll and GroundEffectsCancelAll in that
        /// order and returns the bitwise OR of their low bytes. All three are called unless
        /// unwinding stops the method early. For example, results 1, 0 and 2 give 3, so the result
        /// is nonzero when any callee returned a nonzero low byte.
        /// </summary>
        public static void GroundCancelAllEntities(RecompContext ctx)
        {
            var __lr = ctx.R14 & ~1u;
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }

            ctx.R13 = ctx.R13;
            var __tmp_31 = ctx.R13 - 8u;
            {
                Memory.Write32(__tmp_31, (uint)ctx.R4);
                Memory.Write32(__tmp_31 + 4u, (uint)ctx.R14);
            }
            Cycles -= SequentialSaving(__tmp_31, 2);
            ctx.R13 = ctx.R13 - 8u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809d942 + 5;
            // The incoming R0 reaches the first callee unchanged. The later callees get R0 as the
            // previous call left it, because nothing reloads it between calls.
            Funcs.GroundLivesCancelAll(ctx);
            if (IsUnwinding && !TryResumeAt(0x809d942 + 4))
                return;
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R0;
            var __tmp_32 = ctx.R0 + 0u;
            ctx.V = ((Int32)((ctx.R0 ^ __tmp_32) & (0u ^ __tmp_32))) < 0;
            ctx.R4 = __tmp_32;
            // The first result is cut to a byte and kept in R4, a register pushed on entry, so it
            // survives the following calls.
            ctx.R4 = ctx.R4 << 0x18;
            var __tmp_33_ui = ctx.R4 >> 0x18;
            ctx.N = ((Int32)__tmp_33_ui) < 0;
            ctx.Z = __tmp_33_ui == 0u;
            ctx.C = (ctx.R4 & 0x800000u) != 0;
            ctx.R4 = __tmp_33_ui;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809d94c + 5;
            Funcs.GroundObjectsCancelAll(ctx);
            if (IsUnwinding && !TryResumeAt(0x809d94c + 4))
                return;
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R0;
            // The OR is cut to one byte again, so bits above the low byte of any later result are
            // dropped.
            ctx.R4 = ctx.R4 | ctx.R0;
            ctx.R4 = ctx.R4 << 0x18;
            var __tmp_34_ui = ctx.R4 >> 0x18;
            ctx.N = ((Int32)__tmp_34_ui) < 0;
            ctx.Z = __tmp_34_ui == 0u;
            ctx.C = (ctx.R4 & 0x800000u) != 0;
            ctx.R4 = __tmp_34_ui;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809d956 + 5;
            Funcs.GroundEffectsCancelAll(ctx);
            if (IsUnwinding && !TryResumeAt(0x809d956 + 4))
                return;
            Cycles += 2 + ROMFetch(4, 0, 1, 1, 1);
            ctx.R0 = ctx.R0;
            ctx.R4 = ctx.R4 | ctx.R0;
            ctx.R4 = ctx.R4 << 0x18;
            ctx.R4 = ctx.R4 >> 0x18;
            ctx.R0 = ctx.R4;
            // Adding zero only sets the flags from the combined byte before R4 is restored from
            // the stack.
            var __tmp_35 = ctx.R0 + 0u;
            ctx.N = ((Int32)__tmp_35) < 0;
            ctx.Z = __tmp_35 == 0u;
            ctx.C = __tmp_35 < ctx.R0;
            ctx.V = ((Int32)((ctx.R0 ^ __tmp_35) & (0u ^ __tmp_35))) < 0;
            ctx.R0 = __tmp_35;
            ctx.R13 = ctx.R13;
            var __tmp_36 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R4 = __tmp_36;
            ctx.R13 = ctx.R13 + 4u;
            var __tmp_37 = Memory.Read32(ctx.R13, 3044062576u);
            ctx.R1 = __tmp_37;
            ctx.R13 = ctx.R13 + 4u;
            var __tmp_38 = ctx.R1;
            Cycles += JumpCycles(__tmp_38, (__tmp_38 & 1) != 0);
            if ((__tmp_38 & ~1u) != __lr)
            {
                if ((__tmp_38 & ~1u) is >= 0x809d942 and < 0x809d942 + 0x26)
                    throw JumpError(nameof(GroundCancelAllEntities), 0x809d966, __tmp_38);
                else
                    IndirectJump(ctx, __tmp_38);
            }
        }
        /// <summary>
        /// Compares two signed halfwords in the object passed in R0, at offsets 0x46 and 0xA6, with
        /// the signed 16-bit value from R1. Each halfword that equals it is overwritten with
        /// 0xFFFF. The method returns 1 if at least one halfword was overwritten and 0 otherwise.
        /// Both offsets are always checked, so one call can overwrite both.
        /// </summary>
        public static void GroundScriptNotify(RecompContext ctx)
        {
            var __lr = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(8, 1, 3, 0, 2);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }

            ctx.R13 = ctx.R13;
            var __tmp_39 = ctx.R13 - 16u;
            {
                Memory.Write32(__tmp_39, (uint)ctx.R4);
                Memory.Write32(__tmp_39 + 4u, (uint)ctx.R5);
                Memory.Write32(__tmp_39 + 8u, (uint)ctx.R6);
                Memory.Write32(__tmp_39 + 12u, (uint)ctx.R14);
            }
            Cycles -= SequentialSaving(__tmp_39, 4);
            ctx.R13 = ctx.R13 - 16u;
            ctx.R5 = ctx.R0;
            ctx.R1 = ctx.R1 << 0x10;
            var __tmp_40_i = (Int32)ctx.R1 >> 0x10;
            ctx.R6 = (UInt32)__tmp_40_i;
            // R4 holds the result and starts at 0. It is set to 1 by either match.
            ctx.R4 = 0u;
            ctx.R2 = ctx.R5;
            ctx.R2 = ctx.R2 + 0x46u;
            var __tmp_41_us = Halfword(ctx.R2, 1578327571u);
            ctx.R1 = (UInt32)__tmp_41_us;
            ctx.R0 = 0u;
            // The halfword at offset 0x46 is read sign-extended, so 0xFFFF becomes 0xFFFFFFFF and
            // compares equal to R0 below.
            var __tmp_42_i = SignedHalfword(ctx.R2 + ctx.R0, 1111507520u);
            ctx.R3 = (UInt32)__tmp_42_i;
            ctx.R0 = 0x1u;
            // 0 minus 1 gives 0xFFFFFFFF, so a halfword already holding 0xFFFF is skipped without
            // being compared to the value.
            ctx.R0 = 0u - ctx.R0;
            var __tmp_43 = ctx.R3 - ctx.R0;
            ctx.Z = __tmp_43 == 0u;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Both sides are sign-extended, so a passed value of 5 matches a stored 0x0005,
                // while a passed 0x8005 becomes -32763 and matches a stored 0x8005.
                var __tmp_44 = ctx.R3 - ctx.R6;
                ctx.Z = __tmp_44 == 0u;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(1, 1, 1, 1, 1);
                    ctx.R0 = 0xffffu;
                    Memory.Write16(ctx.R2, (UInt16)ctx.R0);
                    ctx.R4 = 1u;
                }
            }
            Cycles += 2 + ROMFetch(5, 0, 2, 0, 2);
            ctx.R2 = ctx.R5;
            // The same test and overwrite are repeated for the halfword at offset 0xA6. R4 is not
            // reset, so a match here returns 1 even if the first halfword did not match.
            ctx.R2 = ctx.R2 + 0xa6u;
            var __tmp_45_us = Halfword(ctx.R2, 1578327571u);
            ctx.R1 = (UInt32)__tmp_45_us;
            ctx.R0 = 0u;
            var __tmp_46_i = SignedHalfword(ctx.R2 + ctx.R0, 1111507520u);
            ctx.R3 = (UInt32)__tmp_46_i;
            ctx.R0 = 0x1u;
            ctx.R0 = 0u - ctx.R0;
            var __tmp_47 = ctx.R3 - ctx.R0;
            ctx.Z = __tmp_47 == 0u;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var __tmp_48 = ctx.R3 - ctx.R6;
                ctx.Z = __tmp_48 == 0u;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(1, 1, 1, 1, 1);
                    ctx.R0 = 0xffffu;
                    Memory.Write16(ctx.R2, (UInt16)ctx.R0);
                    ctx.R4 = 1u;
                }
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = ctx.R4;
            var __tmp_49 = ctx.R0 + 0u;
            ctx.N = ((Int32)__tmp_49) < 0;
            ctx.Z = __tmp_49 == 0u;
            ctx.C = __tmp_49 < ctx.R0;
            ctx.V = ((Int32)((ctx.R0 ^ __tmp_49) & (0u ^ __tmp_49))) < 0;
            ctx.R0 = __tmp_49;
            ctx.R13 = ctx.R13;
            var __tmp_50 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R4 = __tmp_50;
            var __tmp_51 = Memory.Read32(ctx.R13 + 4u, 1191724808u);
            ctx.R5 = __tmp_51;
            var __tmp_52 = Memory.Read32(ctx.R13 + 8u, 1191724808u);
            ctx.R6 = __tmp_52;
            Cycles -= SequentialSaving(ctx.R13, 3);
            ctx.R13 = ctx.R13 + 12u;
            var __tmp_53 = Memory.Read32(ctx.R13, 0u);
            ctx.R1 = __tmp_53;
            ctx.R13 = ctx.R13 + 4u;
            var __tmp_54 = ctx.R1;
            Cycles += JumpCycles(__tmp_54, (__tmp_54 & 1) != 0);
            if ((__tmp_54 & ~1u) != __lr)
            {
                // The return check uses this routine's own range of 0x4e bytes from 0x809d96a.
                if ((__tmp_54 & ~1u) is >= 0x809d96a and < 0x809d96a + 0x4e)
                    throw JumpError(nameof(GroundScriptNotify), 0x809d9b0, __tmp_54);
                else
                    IndirectJump(ctx, __tmp_54);
            }
        }
        /// <summary>
        /// Sign-extends R0 from 16 bits to use as an index. It writes 1 to the byte at 0x2039a38
        /// plus the index, 0 to the word at 0x2039b48 plus four times the index, and 1 to the byte
        /// at 0x2039a36. For index 3 that touches 0x2039a3b and 0x2039b54, while a negative index
        /// addresses below both bases. The method pushes nothing and returns straight through R14.
        /// </summary>
        public static void GroundScriptLockJumpZero(RecompContext ctx)
        {
            var __lr = ctx.R14 & ~1u;
            Cycles += 3 + ROMFetch(8, 5, 3, 3, 1);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }

            ctx.R0 = ctx.R0 << 0x10;
            ctx.R0 = (uint)((Int32)ctx.R0 >> 0x10);
            ctx.R1 = 0x2039a38u;
            ctx.R1 = ctx.R0 + ctx.R1;
            ctx.R3 = 0x0u;
            ctx.R2 = 0x1u;
            Memory.Write8(ctx.R1, (Byte)ctx.R2);
            ctx.R1 = 0x2039b48u;
            // The index is scaled after sign extension, so -1 becomes 0xFFFFFFFC and the add wraps
            // to 0x2039b44.
            ctx.R0 = ctx.R0 << 0x2;
            var __tmp_55 = ctx.R0 + ctx.R1;
            ctx.N = ((Int32)__tmp_55) < 0;
            ctx.Z = __tmp_55 == 0u;
            ctx.C = __tmp_55 < ctx.R0;
            ctx.V = ((Int32)((ctx.R0 ^ __tmp_55) & (ctx.R1 ^ __tmp_55))) < 0;
            ctx.R0 = __tmp_55;
            Memory.Write32(ctx.R0, ctx.R3);
            ctx.R0 = 0x2039a36u;
            Memory.Write8(ctx.R0, (Byte)ctx.R2);
            var __tmp_lr = ctx.R14;
            Cycles += JumpCycles(__tmp_lr, (__tmp_lr & 1) != 0);
            if ((__tmp_lr & ~1u) != __lr)
            {
                if ((__tmp_lr & ~1u) is >= 0x809d9ba and < 0x809d9ba + 0x26)
                    throw JumpError(nameof(GroundScriptLockJumpZero), 0x809d9d2, __tmp_lr);
                else
                    IndirectJump(ctx, __tmp_lr);
            }
        }
        /// <summary>
        /// Does the same as GroundScriptLockJumpZero, except that the word at 0x2039b48 plus four
        /// times the index receives the incoming R1 instead of 0. For example, index 2 with R1 =
        /// 0x1234 sets the byte at 0x2039a3a and stores 0x1234 at 0x2039b50.
        /// </summary>
        public static void GroundScriptLock(RecompContext ctx)
        {
            var __lr = ctx.R14 & ~1u;
            Cycles += 3 + ROMFetch(7, 5, 3, 3, 1);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }

            ctx.R0 = ctx.R0 << 0x10;
            ctx.R0 = (uint)((Int32)ctx.R0 >> 0x10);
            ctx.R2 = 0x2039a38u;
            ctx.R2 = ctx.R0 + ctx.R2;
            ctx.R3 = 0x1u;
            Memory.Write8(ctx.R2, (Byte)ctx.R3);
            ctx.R2 = 0x2039b48u;
            ctx.R0 = ctx.R0 << 0x2;
            var __tmp_56 = ctx.R0 + ctx.R2;
            ctx.N = ((Int32)__tmp_56) < 0;
            ctx.Z = __tmp_56 == 0u;
            ctx.C = __tmp_56 < ctx.R0;
            ctx.V = ((Int32)((ctx.R0 ^ __tmp_56) & (ctx.R2 ^ __tmp_56))) < 0;
            ctx.R0 = __tmp_56;
            // R1 is stored as passed, with no narrowing. R3 holds 1 and is reused for the final
            // byte write at 0x2039a36.
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = 0x2039a36u;
            Memory.Write8(ctx.R0, (Byte)ctx.R3);
            var __tmp_lr = ctx.R14;
            Cycles += JumpCycles(__tmp_lr, (__tmp_lr & 1) != 0);
            // Without a frame, the return address is R14 itself, so a mismatch can only come from
            // its Thumb bit being ignored while the address is the same. The range check covers
            // 0x26 bytes from 0x809d9e2.
            if ((__tmp_lr & ~1u) != __lr)
            {
                if ((__tmp_lr & ~1u) is >= 0x809d9e2 and < 0x809d9e2 + 0x26)
                    throw JumpError(nameof(GroundScriptLock), 0x809d9f8, __tmp_lr);
                else
                    IndirectJump(ctx, __tmp_lr);
            }
        }
    }
}
