/*
 * Sets up, polls and tears down a heap block whose pointer is kept in the word at 0x203b300, and
 * separately advances a state through TYM_SetState. sub_802DE84 allocates and fills the block,
 * sub_802DEE0 turns the result of sub_8012A64 into a code, and sub_802DF24 writes a closing
 * record, frees the block and clears the pointer. sub_802DEE0 and sub_802DF6C read the pointer
 * without a null check, so they rely on sub_802DE84 having run first. Every method keeps guest
 * registers, flags and stack in ctx and adds timing costs to Scheduler.Cycles. On entry, each
 * method calls HandleEvents once the cycle count reaches Scheduler.NextEvent.
 */
using System;
using System.Numerics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls sub_80144A4 with a pointer to a 4-byte stack slot. Only when it returns zero does
        /// this method load a value through the pointer at 0x203b2fc and pass it to TYM_SetState.
        /// </summary>
        public static void TYM_ProceedToNextState(RecompContext ctx)
        {
            // The entry return address with bit 0 cleared. The exit code compares against it to
            // tell a plain return from a redirected one.
            uint savedRA = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint t0 = ctx.R13;
            // Pushes R14, then reserves one more word; R0 is set to point at that reserved slot so
            // sub_80144A4 can use it as an out or scratch location.
            Memory.Write32(t0 - 0x4, ctx.R14);
            ctx.R13 = t0 - 0x4;
            ctx.R13 -= 0x4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call sets R14 to the address after the call with bit 0 set, matching a
            // Thumb-mode link value.
            ctx.R14 = 0x802de6aU | 1;
            /* bl */ Funcs.sub_80144A4(ctx);
            // If unwinding is active and execution cannot resume at this return point, the method
            // stops here and leaves the stack frame as it is.
            if (IsUnwinding && !TryResumeAt(0x802de6aU))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Compares R0 against zero in the CMP style, setting all four flags; a nonzero result
            // skips straight to the exit.
            uint t2 = ctx.R0;
            uint t3 = 0;
            uint t4 = t2 - t3;
            ctx.N = (int)(t4) < 0;
            ctx.Z = t4 == 0;
            ctx.C = t2 >= t3;
            ctx.V = (int)((t2 ^ t3) & (t2 ^ t4)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                // Reads the pointer stored at 0x203b2fc, then the word at offset 4 of the object
                // it points to, and passes that word to TYM_SetState in R0.
                ctx.R0 = 0x203b2fcU;
                ctx.R0 = Loads.Word(ctx.R0, 0xF7FFF7FFU);
                ctx.R0 = Loads.Word(ctx.R0 + 0x4, 0xFED8FED8U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802de78U | 1;
                /* bl */ Funcs.TYM_SetState(ctx);
                if (IsUnwinding && !TryResumeAt(0x802de78U))
                {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Drops the reserved local slot before popping the saved return address into R0, so R0
            // does not keep any result on exit.
            ctx.R13 = ctx.R13 + 0x4;
            uint t5 = ctx.R13;
            ctx.R0 = Memory.Read32(t5);
            ctx.R13 = ctx.R13 + 0x4;
            uint t7 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(t7, (t7 & 0x1) != 0);
            // A popped address equal to the entry value is a normal return. Otherwise the jump is
            // dispatched through IndirectJump, unless it lands inside this routine's own address
            // range, which throws JumpError.
            if ((t7 & ~1U) != savedRA)
            {
                if ((t7 & ~1U) - (0x802de62U) < (0x802de82U + 0x2) - (0x802de62U))
                {
                    throw JumpError("TYM_ProceedToNextState", 0x802de7cU, t7);
                }
                IndirectJump(ctx, t7);
            }
        }

        /// <summary>
        /// Builds the block and returns 1 in R0. The argument in R0 is a pointer whose first word,
        /// call it n, sets where a 24-byte record is placed. The block pointer is stored at
        /// 0x203b300 before the helpers run, so they can find it there.
        /// </summary>
        public static void sub_802DE84(RecompContext ctx)
        {
            uint savedRA = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Pushes R4, R5 and R14 as three consecutive words, then reduces the charged cycles
            // for the sequential stores.
            uint t8 = ctx.R13;
            uint t9 = t8 - 0xC;
            Memory.Write32(t9, ctx.R4);
            Memory.Write32(t9 + 0x4, ctx.R5);
            Memory.Write32(t9 + 0x8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t9, 3);
            ctx.R13 = t8 - 0xC;
            uint t10 = ctx.R0;
            uint t11 = 0;
            // Adding zero copies the argument into R5 and updates C and V. R5 is saved by this
            // routine, so the argument survives MemoryAlloc overwriting R0.
            uint t12 = t10 + t11;
            ctx.C = t12 < t10;
            ctx.V = (int)((t10 ^ t12) & (t11 ^ t12)) < 0;
            ctx.R5 = t12;
            ctx.R4 = 0x203b300U;
            // MemoryAlloc receives 124 in R0 and 8 in R1; its result in R0 is the new block's
            // address.
            ctx.R0 = 124U;
            uint t13 = 0x8;
            ctx.N = (int)(t13) < 0;
            ctx.Z = t13 == 0;
            ctx.R1 = t13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802de92U | 1;
            /* bl */ Funcs.MemoryAlloc(ctx);
            if (IsUnwinding && !TryResumeAt(0x802de92U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 1, 0);
            // Publishes the block pointer at 0x203b300 first, then keeps the caller's argument
            // pointer at block+0xC.
            Memory.Write32(ctx.R4, ctx.R0);
            Memory.Write32(ctx.R0 + 0xC, ctx.R5);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802de9aU | 1;
            /* bl */ Funcs.ResetTouchScreenMenuInput(ctx);
            if (IsUnwinding && !TryResumeAt(0x802de9aU))
            {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 3, 1);
            ctx.R0 = Loads.Word(ctx.R4, 0x680A680AU);
            // Follows block+0xC back to the argument and reads its first word n. That word is
            // copied to block+0x10, where the later offset calculations read it.
            ctx.R1 = Loads.Word(ctx.R0 + 0xC, 0x61026102U);
            ctx.R2 = Loads.Word(ctx.R1, 0x510051U);
            Memory.Write32(ctx.R0 + 0x10, ctx.R2);
            // Computes 24*n+0x18 with shifts and adds: for n=2, 2<<1=4, 4+2=6, 6<<3=48,
            // 48+0x18=72. block+0x14 then holds block+72.
            ctx.R1 = ctx.R2 << 1;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 0x18;
            ctx.R1 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R0 + 0x14, ctx.R1);
            uint t14 = ctx.R0;
            uint t15 = 0x18;
            // Passes block+0x18 to RestoreSavedWindows; the same base address is later given to
            // ShowWindows.
            uint t16 = t14 + t15;
            ctx.N = (int)(t16) < 0;
            ctx.Z = t16 == 0;
            ctx.C = t16 < t14;
            ctx.V = (int)((t14 ^ t16) & (t15 ^ t16)) < 0;
            ctx.R0 = t16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802deb4U | 1;
            /* bl */ Funcs.RestoreSavedWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x802deb4U))
            {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 1, 3, 5, 2);
            // Reloads the block from the slot via R4, since R0 to R3 are not kept across the call.
            // The calculation then repeats the 24*n+0x18 offset, giving the same address stored at
            // block+0x14.
            ctx.R1 = Loads.Word(ctx.R4, 0x500050U);
            ctx.R2 = Loads.Word(ctx.R1 + 0x10, 0x18801880U);
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            uint t17 = ctx.R1;
            uint t18 = 0x18;
            uint t19 = t17 + t18;
            ctx.N = (int)(t19) < 0;
            ctx.Z = t19 == 0;
            ctx.C = t19 < t17;
            ctx.V = (int)((t17 ^ t19) & (t18 ^ t19)) < 0;
            ctx.R1 = t19;
            // Copies 24 bytes from 0x80E0264 to block+24*n+0x18 in two batches of three words. R4
            // is used as scratch here and is restored by the final pop.
            ctx.R0 = 0x80E0264U;
            uint t20 = ctx.R0;
            ctx.R2 = Memory.Read32(t20, 0xC81CC81CU);
            ctx.R3 = Memory.Read32(t20 + 0x4, 0xC81CC81CU);
            ctx.R4 = Memory.Read32(t20 + 0x8, 0xC81CC81CU);
            // Each three-word load or store batch lowers the charged cycles through
            // CPUTiming.SequentialSaving, as the push does.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t20, 3);
            ctx.R0 = t20 + 0xC;
            uint t21 = ctx.R1;
            Memory.Write32(t21, ctx.R2);
            Memory.Write32(t21 + 0x4, ctx.R3);
            Memory.Write32(t21 + 0x8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t21, 3);
            ctx.R1 = t21 + 0xC;
            uint t22 = ctx.R0;
            ctx.R2 = Memory.Read32(t22, 0xF000F000U);
            ctx.R3 = Memory.Read32(t22 + 0x4, 0xF000F000U);
            ctx.R4 = Memory.Read32(t22 + 0x8, 0xF000F000U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t22, 3);
            ctx.R0 = t22 + 0xC;
            uint t23 = ctx.R1;
            Memory.Write32(t23, ctx.R2);
            Memory.Write32(t23 + 0x4, ctx.R3);
            Memory.Write32(t23 + 0x8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t23, 3);
            ctx.R1 = t23 + 0xC;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802ded0U | 1;
            /* bl */ Funcs.sub_802DF14(ctx);
            if (IsUnwinding && !TryResumeAt(0x802ded0U))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The return value 1 is set after sub_802DF14 returns, so it is independent of that
            // call's result.
            uint t24 = 0x1;
            ctx.N = (int)(t24) < 0;
            ctx.Z = t24 == 0;
            ctx.R0 = t24;
            uint t25 = ctx.R13;
            uint t26 = t25;
            // Restores R4 and R5, then pops the return address into R1 rather than R0 so the value
            // 1 survives.
            ctx.R4 = Memory.Read32(t26, 0x47084708U);
            ctx.R5 = Memory.Read32(t26 + 0x4, 0x47084708U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t26, 2);
            ctx.R13 = t25 + 0x8;
            uint t27 = ctx.R13;
            uint t28 = t27;
            ctx.R1 = Memory.Read32(t28, 0xB300B300U);
            ctx.R13 = t27 + 0x4;
            uint t30 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(t30, (t30 & 0x1) != 0);
            if ((t30 & ~1U) != savedRA)
            {
                // The in-routine range check covers this method's address span; a target inside it
                // throws JumpError instead of jumping.
                if ((t30 & ~1U) - (0x802de86U) < (0x802dedeU + 0x2) - (0x802de86U))
                {
                    throw JumpError("sub_802DE84", 0x802ded6U, t30);
                }
                IndirectJump(ctx, t30);
            }
        }

        /// <summary>
        /// Maps the result of sub_8012A64 to a code in R0. A result of 1 plays effect 0 and returns
        /// 3, a result of 2 plays effect 1 and returns 2, and any other result returns 0 with no
        /// sound.
        /// </summary>
        public static void sub_802DEE0(RecompContext ctx)
        {
            uint savedRA = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint t31 = ctx.R13;
            Memory.Write32(t31 - 0x4, ctx.R14);
            ctx.R13 = t31 - 0x4;
            ctx.R0 = 0x203b300U;
            // Passes the block address in R0 and the count n from block+0x10 in R1. The block
            // pointer is not checked for zero.
            ctx.R0 = Loads.Word(ctx.R0, 0xF7E4F7E4U);
            ctx.R1 = Loads.Word(ctx.R0 + 0x10, 0xFDBCFDBCU);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802deecU | 1;
            /* bl */ Funcs.sub_8012A64(ctx);
            if (IsUnwinding && !TryResumeAt(0x802deecU))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint t33 = ctx.R0;
            uint t34 = 0x1;
            // Compares the result with 1. On a match the else branch below runs; otherwise it is
            // compared with 2.
            uint t35 = t33 - t34;
            ctx.Z = t35 == 0;
            ctx.C = t33 >= t34;
            ctx.V = (int)((t33 ^ t34) & (t33 ^ t35)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint t36 = ctx.R0;
                uint t37 = 0x2;
                uint t38 = t36 - t37;
                ctx.Z = t38 == 0;
                ctx.C = t36 >= t37;
                ctx.V = (int)((t36 ^ t37) & (t36 ^ t38)) < 0;
                if (ctx.Z)
                {
                    // Result was 2: plays menu effect 1, then sets R0 to 2 after the call so the
                    // effect's own return value is discarded.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint t39 = 0x1;
                    ctx.N = (int)(t39) < 0;
                    ctx.Z = t39 == 0;
                    ctx.R0 = t39;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802defaU | 1;
                    /* bl */ Funcs.PlayMenuSoundEffect(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802defaU))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint t44 = 0x2;
                    ctx.N = (int)(t44) < 0;
                    ctx.Z = t44 == 0;
                    ctx.R0 = t44;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Any result other than 1 or 2, including 0, yields 0 without calling
                    // PlayMenuSoundEffect.
                    uint t40 = 0x0;
                    ctx.N = (int)(t40) < 0;
                    ctx.Z = t40 == 0;
                    ctx.R0 = t40;
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Result was 1: plays menu effect 0 and then sets R0 to 3.
                uint t41 = 0x0;
                ctx.N = (int)(t41) < 0;
                ctx.Z = t41 == 0;
                ctx.R0 = t41;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802df0aU | 1;
                /* bl */ Funcs.PlayMenuSoundEffect(ctx);
                if (IsUnwinding && !TryResumeAt(0x802df0aU))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint t42 = 0x3;
                ctx.N = (int)(t42) < 0;
                ctx.Z = t42 == 0;
                ctx.R0 = t42;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint t43 = ctx.R13;
            uint t45 = t43;
            // Pops the return address into R1 so the code in R0 is what the caller sees.
            ctx.R1 = Memory.Read32(t45, 0xB500B500U);
            ctx.R13 = t43 + 0x4;
            uint t46 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(t46, (t46 & 0x1) != 0);
            if ((t46 & ~1U) != savedRA)
            {
                if ((t46 & ~1U) - (0x802dee2U) < (0x802df12U + 0x2) - (0x802dee2U))
                {
                    throw JumpError("sub_802DEE0", 0x802df12U, t46);
                }
                IndirectJump(ctx, t46);
            }
        }

        /// <summary>
        /// Runs sub_802DF6C and then sub_802DF88 with no setup between them, so the registers left
        /// by the first call pass straight into the second.
        /// </summary>
        public static void sub_802DF14(RecompContext ctx)
        {
            uint savedRA = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint t47 = ctx.R13;
            Memory.Write32(t47 - 0x4, ctx.R14);
            ctx.R13 = t47 - 0x4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802df1bU | 1;
            /* bl */ Funcs.sub_802DF6C(ctx);
            if (IsUnwinding && !TryResumeAt(0x802df1aU))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802df1fU | 1;
            /* bl */ Funcs.sub_802DF88(ctx);
            if (IsUnwinding && !TryResumeAt(0x802df1eU))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint t48 = ctx.R13;
            uint t49 = t48;
            // The return address is popped into R0, so the value each callee left in R0 is not
            // returned.
            ctx.R0 = Memory.Read32(t49);
            ctx.R13 = t48 + 0x4;
            uint t51 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(t51, (t51 & 0x1) != 0);
            if ((t51 & ~1U) != savedRA)
            {
                if ((t51 & ~1U) - (0x802df16U) < (0x802df20U + 0x2) - (0x802df16U))
                {
                    throw JumpError("sub_802DF14", 0x802df20U, t51);
                }
                IndirectJump(ctx, t51);
            }
        }


        /// <summary>
        /// Tears down the block if one exists. It writes a 24-byte record from 0x80E0248, shows the
        /// windows, frees the block and zeroes the pointer. When the pointer is already zero
        /// nothing happens, so a second call after teardown is a no-op.
        /// </summary>
        public static void sub_802DF24(RecompContext ctx)
        {
            uint savedRA = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint t53 = ctx.R13;
            uint t54 = t53 - 0xC;
            Memory.Write32(t54, ctx.R4);
            Memory.Write32(t54 + 0x4, ctx.R5);
            Memory.Write32(t54 + 0x8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t54, 3);
            ctx.R13 = t53 - 0xC;
            // R4 keeps the slot address 0x203b300 for the whole branch, because the pointer is
            // reloaded and finally cleared through it.
            ctx.R4 = 0x203b300U;
            ctx.R2 = Loads.Word(ctx.R4, 0xD017D017U);
            uint t55 = ctx.R2;
            uint t56 = 0x0;
            uint t57 = t55 - t56;
            ctx.N = (int)(t57) < 0;
            ctx.Z = t57 == 0;
            ctx.C = t55 >= t56;
            ctx.V = (int)((t55 ^ t56) & (t55 ^ t57)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2);
                // Same placement as in sub_802DE84: with count n the record goes to
                // block+24*n+0x18; for n=0 that is block+0x18.
                ctx.R0 = Loads.Word(ctx.R2 + 0x10, 0x18091809U);
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                uint t58 = ctx.R1;
                uint t59 = 0x18;
                uint t60 = t58 + t59;
                ctx.N = (int)(t60) < 0;
                ctx.Z = t60 == 0;
                ctx.C = t60 < t58;
                ctx.V = (int)((t58 ^ t60) & (t59 ^ t60)) < 0;
                ctx.R1 = t60;
                // Copies 24 bytes from 0x80E0248 in two three-word batches, using R5 instead of R4
                // as the third register because R4 must still hold the slot address.
                ctx.R0 = 0x80E0248U;
                uint t61 = ctx.R0;
                ctx.R2 = Memory.Read32(t61, 0xC82CC82CU);
                ctx.R3 = Memory.Read32(t61 + 0x4, 0xC82CC82CU);
                ctx.R5 = Memory.Read32(t61 + 0x8, 0xC82CC82CU);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t61, 3);
                ctx.R0 = t61 + 0xC;
                uint t62 = ctx.R1;
                uint t63 = t62;
                Memory.Write32(t63, ctx.R2);
                Memory.Write32(t63 + 0x4, ctx.R3);
                Memory.Write32(t63 + 0x8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t63, 3);
                ctx.R1 = t62 + 0xC;
                uint t64 = ctx.R0;
                uint t65 = t64;
                ctx.R2 = Memory.Read32(t65, 0xF7D6F7D6U);
                ctx.R3 = Memory.Read32(t65 + 0x4, 0xF7D6F7D6U);
                ctx.R5 = Memory.Read32(t65 + 0x8, 0xF7D6F7D6U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t65, 3);
                ctx.R0 = t64 + 0xC;
                uint t66 = ctx.R1;
                uint t67 = t66;
                Memory.Write32(t67, ctx.R2);
                Memory.Write32(t67 + 0x4, ctx.R3);
                Memory.Write32(t67 + 0x8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t67, 3);
                ctx.R1 = t66 + 0xC;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802df48U | 1;
                /* bl */ Funcs.ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x802df48U))
                {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // Reloads the block after ResetUnusedInputStruct and calls ShowWindows with
                // block+0x18, R1=1 and R2=1, the same arguments sub_802DF6C uses.
                ctx.R0 = Loads.Word(ctx.R4, 0x21012101U);
                uint t68 = ctx.R0;
                uint t69 = 0x18;
                uint t70 = t68 + t69;
                ctx.C = t70 < t68;
                ctx.V = (int)((t68 ^ t70) & (t69 ^ t70)) < 0;
                ctx.R0 = t70;
                ctx.R1 = 0x1;
                uint t71 = 0x1;
                ctx.N = (int)(t71) < 0;
                ctx.Z = t71 == 0;
                ctx.R2 = t71;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802df54U | 1;
                /* bl */ Funcs.ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x802df54U))
                {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // MemoryFree receives the block pointer read from the slot; the slot is zeroed
                // only after this call returns.
                ctx.R0 = Loads.Word(ctx.R4, 0xFA49FA49U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802df5aU | 1;
                /* bl */ Funcs.MemoryFree(ctx);
                if (IsUnwinding && !TryResumeAt(0x802df5aU))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Clearing the slot makes the zero test at the top of this method skip all work on
                // later calls.
                uint t72 = 0x0;
                ctx.N = (int)(t72) < 0;
                ctx.Z = t72 == 0;
                ctx.R0 = t72;
                Memory.Write32(ctx.R4, ctx.R0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint t73 = ctx.R13;
            uint t74 = t73;
            // Restores R4 and R5 on both paths, then pops the return address into R0, so R0
            // carries no result.
            ctx.R4 = Memory.Read32(t74, 0x47004700U);
            ctx.R5 = Memory.Read32(t74 + 0x4, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t74, 2);
            ctx.R13 = t73 + 0x8;
            uint t75 = ctx.R13;
            uint t76 = t75;
            ctx.R0 = Memory.Read32(t76, 0xB300B300U);
            ctx.R13 = t75 + 0x4;
            uint t78 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(t78, (t78 & 0x1) != 0);
            if ((t78 & ~1U) != savedRA)
            {
                if ((t78 & ~1U) - (0x802df26U) < (0x802df6aU + 0x2) - (0x802df26U))
                {
                    throw JumpError("sub_802DF24", 0x802df62U, t78);
                }
                IndirectJump(ctx, t78);
            }
        }

        /// <summary>
        /// Calls ResetUnusedInputStruct, then ShowWindows with block+0x18 and 1 in both R1 and R2,
        /// reading the block pointer from 0x203b300 without a null check.
        /// </summary>
        public static void sub_802DF6C(RecompContext ctx)
        {
            uint savedRA = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint t79 = ctx.R13;
            Memory.Write32(t79 - 0x4, ctx.R14);
            ctx.R13 = t79 - 0x4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802df72U | 1;
            /* bl */ Funcs.ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(0x802df72U))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R0 = 0x203b300U;
            // The add of 0x18 updates only C and V; N and Z are then set from the constant 1 moved
            // into R2.
            ctx.R0 = Loads.Word(ctx.R0, 0x21012101U);
            uint t80 = ctx.R0;
            uint t81 = 0x18;
            uint t82 = t80 + t81;
            ctx.C = t82 < t80;
            ctx.V = (int)((t80 ^ t82) & (t81 ^ t82)) < 0;
            ctx.R0 = t82;
            ctx.R1 = 0x1;
            uint t83 = 0x1;
            ctx.N = (int)(t83) < 0;
            ctx.Z = t83 == 0;
            ctx.R2 = t83;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802df80U | 1;
            /* bl */ Funcs.ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x802df80U))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint t84 = ctx.R13;
            uint t85 = t84;
            // The popped return address goes into R0, so ShowWindows' result is not returned to
            // sub_802DF14.
            ctx.R0 = Memory.Read32(t85, 0xB300B300U);
            ctx.R13 = t84 + 0x4;
            uint t87 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(t87, (t87 & 0x1) != 0);
            if ((t87 & ~1U) != savedRA)
            {
                // A return target inside this method's own span throws JumpError; any other
                // mismatch goes through IndirectJump.
                if ((t87 & ~1U) - (0x802df6eU) < (0x802df86U + 0x2) - (0x802df6eU))
                {
                    throw JumpError("sub_802DF6C", 0x802df82U, t87);
                }
                IndirectJump(ctx, t87);
            }
        }
    }
}
