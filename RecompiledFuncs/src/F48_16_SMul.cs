/*
 * Computes signed multiply and divide of two 8-byte values by working on an ARM-style register
 * context, a stack in emulated memory and the cycle counter in Scheduler. Both methods save
 * registers and copy the operands from the addresses in R1 and R2 into a 24-byte stack frame. They
 * record each operand's sign with F48_16_IsNegative and leave early through F48_16_IsZero when an
 * operand is zero. Otherwise they negate the negative copies with F48_16_Negate, run F48_16_UMul
 * or F48_16_UDiv into a scratch slot, negate that result when the signs differ, and store it at
 * the address passed in R0. Each call to another routine first sets R14 and afterwards checks
 * Recomp.IsUnwinding, and cycle costs are added to Scheduler.Cycles as the code goes.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Multiplies the signed 8-byte values at R1 and R2 and writes the product to the address
        /// in R0; if either operand is zero, both result words become zero. The inputs are only
        /// read, and all sign changes happen on stack copies. After the prologue the frame holds
        /// the first copy at SP+0..7, the second copy at SP+8..15 (pointed to by R5) and the
        /// unsigned product at SP+16..23 (pointed to by R4).
        /// </summary>
        public static void F48_16_SMul(RecompContext ctx)
        {
            // Keeps the caller's return address with bit 0 cleared, so the final popped address
            // can be compared with it whatever that bit is. A match means a plain return to the C#
            // caller.
            uint R14_LRSave = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 4, 6, 1);
            // Pending scheduled events run before the body touches any register or memory.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and LR as one 20-byte block at SP-20, with the lowest register at the
            // lowest address. The epilogue pops them in the same order.
            uint r13_t0 = ctx.R13;
            uint t_1 = (uint)(r13_t0 - 20);
            Memory.Write32(t_1, ctx.R4);
            Memory.Write32((uint)(t_1 + 4), ctx.R5);
            Memory.Write32((uint)(t_1 + 8), ctx.R6);
            Memory.Write32((uint)(t_1 + 12), ctx.R7);
            Memory.Write32((uint)(t_1 + 16), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t_1, 5);
            ctx.R13 = (uint)(r13_t0 - 20);
            // R8–R10 are copied into R5–R7 and pushed as a second 12-byte block, because the body
            // overwrites them with sign bytes. The epilogue pops them back through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint r13_t2 = ctx.R13;
            uint t_3 = (uint)(r13_t2 - 12);
            Memory.Write32(t_3, ctx.R5);
            Memory.Write32((uint)(t_3 + 4), ctx.R6);
            Memory.Write32((uint)(t_3 + 8), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t_3, 3);
            ctx.R13 = (uint)(r13_t2 - 12);
            // Reserves the 24-byte operand and result frame.
            ctx.R13 = ctx.R13 - 24;
            // Moves the result pointer from R0 into R6 through an add of zero, which also sets the
            // flags. R6 must survive every call below, because it is read only when the result is
            // stored.
            uint tmp_t4 = ctx.R0; uint tmp_t5 = 0; uint tmp_t6 = tmp_t4 + tmp_t5; 
            ctx.N = (int)tmp_t6 < 0; ctx.Z = tmp_t6 == 0; ctx.C = tmp_t6 < tmp_t4; 
            ctx.V = (int)((tmp_t4 ^ tmp_t6) & (tmp_t5 ^ tmp_t6)) < 0;
            ctx.R6 = tmp_t6;
            // Copies both words of each operand onto the frame, so F48_16_Negate can change them
            // without touching the caller's data. R5 ends as the pointer to the second copy at
            // SP+8.
            ctx.R0 = Loads.Word(ctx.R1, 1749575752);
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 4, 1745905680);
            Memory.Write32((uint)(ctx.R13 + 4), ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2, 1750100048);
            Memory.Write32((uint)(ctx.R13 + 8), ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 4, 1617453160);
            ctx.R5 = ctx.R13 + 8; // register relative
            Memory.Write32((uint)(ctx.R5 + 4), ctx.R0);
            // R14 is set to an odd value, one more than the address that TryResumeAt checks. If an
            // unwind is under way and cannot resume there, the method returns at once without
            // running its epilogue.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134259571;
            F48_16_IsNegative(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259570)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            // Keeps only the low byte of the result: shifting left and then right by 24 clears
            // bits 8–31, so 0x00000101 becomes 0x01. The byte goes to R8, which decides whether
            // the first copy is negated, and to R10, which is used in the final sign test.
            ctx.R0 = ctx.R0 << 24; 
            ctx.R0 = ctx.R0 >> 24;
            ctx.R8 = ctx.R0;
            ctx.R10 = ctx.R8;
            // Same sign test on the second copy at R5.
            uint tmp_t7 = ctx.R5; uint tmp_t8 = 0; uint tmp_t9 = tmp_t7 + tmp_t8; 
            ctx.N = (int)tmp_t9 < 0; ctx.Z = tmp_t9 == 0; ctx.C = tmp_t9 < tmp_t7; 
            ctx.V = (int)((tmp_t7 ^ tmp_t9) & (tmp_t8 ^ tmp_t9)) < 0;
            ctx.R0 = tmp_t9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134259585;
            F48_16_IsNegative(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259584)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The low byte goes to R7, which decides whether the second copy is negated, and to
            // R9, which is used in the final sign test.
            ctx.R0 = ctx.R0 << 24; 
            uint tmp_t10 = ctx.R0 >> 24; 
            ctx.N = (int)tmp_t10 < 0; ctx.Z = tmp_t10 == 0; ctx.C = (ctx.R0 & (1u<<23)) != 0;
            ctx.R7 = tmp_t10;
            ctx.R9 = ctx.R7;
            // Zero test on the first copy, with the byte kept in R4. R4 is zero whenever execution
            // continues past the branch below, and the second zero branch relies on that.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134259597;
            F48_16_IsZero(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259596)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24; 
            ctx.R4 = ctx.R0 >> 24;
            uint tmp_t11 = ctx.R4; uint tmp_t12 = 0; uint tmp_t13 = tmp_t11 - tmp_t12; 
            ctx.Z = tmp_t13 == 0; ctx.C = tmp_t11 >= tmp_t12; 
            ctx.V = (int)((tmp_t11 ^ tmp_t12) & (tmp_t11 ^ tmp_t13)) < 0;
            // A nonzero byte means the first operand is zero. R0 = 0 is stored to [R6], and the
            // jump to L_11E stores the same R0 to [R6+4]. The product is therefore two zero words,
            // and the sign and multiply steps are skipped.
            if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                uint tmp_t14 = 0; 
                ctx.N = (int)tmp_t14 < 0; ctx.Z = tmp_t14 == 0;
                ctx.R0 = tmp_t14;
                Memory.Write32(ctx.R6, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_11E;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Zero test on the second copy at R5. This point is reached only when R4 is 0.
            uint tmp_t15 = ctx.R5; uint tmp_t16 = 0; uint tmp_t17 = tmp_t15 + tmp_t16; 
            ctx.N = (int)tmp_t17 < 0; ctx.Z = tmp_t17 == 0; ctx.C = tmp_t17 < tmp_t15; 
            ctx.V = (int)((tmp_t15 ^ tmp_t17) & (tmp_t16 ^ tmp_t17)) < 0;
            ctx.R0 = tmp_t17;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134259617;
            F48_16_IsZero(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259616)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24; 
            uint tmp_t18 = ctx.R0; uint tmp_t19 = 0; uint tmp_t20 = tmp_t18 - tmp_t19; 
            ctx.N = (int)tmp_t20 < 0; ctx.Z = tmp_t20 == 0; ctx.C = tmp_t18 >= tmp_t19; 
            ctx.V = (int)((tmp_t18 ^ tmp_t19) & (tmp_t18 ^ tmp_t20)) < 0;
            // Second operand zero: both result words get R4, which is 0 here. The jump to L_124
            // skips the shared store at L_11E, because [R6+4] is already written.
            if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 1, 0);
            Memory.Write32(ctx.R6, ctx.R4);
            Memory.Write32((uint)(ctx.R6 + 4), ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_124;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A nonzero R8 negates the first copy in place at SP, so UMul sees its magnitude. For
            // example, if only the first operand was reported negative, R8 is nonzero and R7 is
            // zero. The multiply then works on both magnitudes, and because R10 ≠ R9 the product
            // is negated afterwards.
            ctx.R0 = ctx.R8;
            uint tmp_t21 = ctx.R0; uint tmp_t22 = 0; uint tmp_t23 = tmp_t21 - tmp_t22; 
            ctx.N = (int)tmp_t23 < 0; ctx.Z = tmp_t23 == 0; ctx.C = tmp_t21 >= tmp_t22; 
            ctx.V = (int)((tmp_t21 ^ tmp_t22) & (tmp_t21 ^ tmp_t23)) < 0;
            if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134259641;
                F48_16_Negate(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259640)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A nonzero R7 negates the second copy at R5 the same way.
            uint tmp_t24 = ctx.R7; ctx.Z = tmp_t24 == 0;
            if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp_t25 = ctx.R5; uint tmp_t26 = 0; uint tmp_t27 = tmp_t25 + tmp_t26; 
            ctx.N = (int)tmp_t27 < 0; ctx.Z = tmp_t27 == 0; ctx.C = tmp_t27 < tmp_t25; 
            ctx.V = (int)((tmp_t25 ^ tmp_t27) & (tmp_t26 ^ tmp_t27)) < 0;
            ctx.R0 = tmp_t27;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134259651;
                F48_16_Negate(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259650)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Calls F48_16_UMul with R0 = SP+16 as the output and R1 = SP and R2 = SP+8 as the two
            // copies. R4 keeps SP+16 for the steps after the call.
            ctx.R4 = ctx.R13 + 16; // register relative
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R13;
            uint tmp_t28 = ctx.R5; uint tmp_t29 = 0; uint tmp_t30 = tmp_t28 + tmp_t29; 
            ctx.N = (int)tmp_t30 < 0; ctx.Z = tmp_t30 == 0; ctx.C = tmp_t30 < tmp_t28; 
            ctx.V = (int)((tmp_t28 ^ tmp_t30) & (tmp_t29 ^ tmp_t30)) < 0;
            ctx.R2 = tmp_t30;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134259663;
            F48_16_UMul(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259662)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The saved sign bytes R10 and R9 decide the result's sign. If they differ, the
            // unsigned product at SP+16 is negated in place; if they are equal, including both
            // nonzero, it stays as it is.
            uint tmp_t31 = ctx.R10; uint tmp_t32 = ctx.R9; uint tmp_t33 = tmp_t31 - tmp_t32; 
            ctx.N = (int)tmp_t33 < 0; ctx.Z = tmp_t33 == 0; ctx.C = tmp_t31 >= tmp_t32; 
            ctx.V = (int)((tmp_t31 ^ tmp_t32) & (tmp_t31 ^ tmp_t33)) < 0;
            if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp_t34 = ctx.R4; uint tmp_t35 = 0; uint tmp_t36 = tmp_t34 + tmp_t35; 
            ctx.N = (int)tmp_t36 < 0; ctx.Z = tmp_t36 == 0; ctx.C = tmp_t36 < tmp_t34; 
            ctx.V = (int)((tmp_t34 ^ tmp_t36) & (tmp_t35 ^ tmp_t36)) < 0;
            ctx.R0 = tmp_t36;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134259673;
                F48_16_Negate(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259672)) return;
            }
            // Copies the finished 8 bytes from SP+16 to the caller's result address. The first
            // word is stored here, and the second is loaded into R0 and stored at L_11E, a store
            // that the first-operand-zero path also uses.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 0, 2, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 16, 1751148640); // register relative
            Memory.Write32(ctx.R6, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R4 + 4, 2953228294u); // register relative
    L_11E: Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write32((uint)(ctx.R6 + 4), ctx.R0);
    // Common epilogue: drops the 24-byte frame, pops the second block into R3–R5 and moves it back
    // to R8–R10, then pops R4–R7. These pop sizes must match the pushes at entry, or every
    // restored register would shift.
    L_124: Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 24;
            uint r13_t37 = ctx.R13;
            uint t_38 = r13_t37;
            ctx.R3 = Memory.Read32(t_38, 1184974497);
            ctx.R4 = Memory.Read32((uint)(t_38 + 4), 1184974497);
            ctx.R5 = Memory.Read32((uint)(t_38 + 8), 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t_38, 3);
            ctx.R13 = (uint)(r13_t37 + 12);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint r13_t39 = ctx.R13;
            uint t_40 = r13_t39;
            ctx.R4 = Memory.Read32(t_40, 1191200512);
            ctx.R5 = Memory.Read32((uint)(t_40 + 4), 1191200512);
            ctx.R6 = Memory.Read32((uint)(t_40 + 8), 1191200512);
            ctx.R7 = Memory.Read32((uint)(t_40 + 12), 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t_40, 4);
            ctx.R13 = (uint)(r13_t39 + 16);
            // Pops the saved LR into R0, so R0 no longer holds part of the result, and charges the
            // cost of the jump.
            uint r13_t41 = ctx.R13;
            uint t_42 = r13_t41;
            ctx.R0 = Memory.Read32(t_42, 3052451312u);
            ctx.R13 = r13_t41 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A popped address equal to the entry R14 ends the method as a normal C# return.
            // Otherwise an address inside the fixed window throws JumpError; the unsigned
            // subtraction makes addresses below the start wrap to huge values, so one compare
            // tests both ends. Any other address goes to Recomp.IndirectJump.
            if ((ctx.R0 & 0xFFFFFFFE) != R14_LRSave) {
                if ((ctx.R0 & 0xFFFFFFFE) - 134259534 < 162) throw Recomp.JumpError("F48_16_SMul", 134259694, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Divides the signed 8-byte value at R1 by the one at R2 and writes the quotient to the
        /// address in R0. It uses the same frame, sign bytes and return handling as F48_16_SMul,
        /// but calls F48_16_UDiv and tests the divisor for zero before the dividend.
        /// </summary>
        public static void F48_16_SDiv(RecompContext ctx)
        {
            // Same prologue as F48_16_SMul: saved LR, event check, pushes of R4–R7 with LR and of
            // R8–R10, then the 24-byte frame.
            uint R14_LRSave = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 4, 6, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint r13_t43 = ctx.R13;
            uint t_44 = (uint)(r13_t43 - 20);
            Memory.Write32(t_44, ctx.R4);
            Memory.Write32((uint)(t_44 + 4), ctx.R5);
            Memory.Write32((uint)(t_44 + 8), ctx.R6);
            Memory.Write32((uint)(t_44 + 12), ctx.R7);
            Memory.Write32((uint)(t_44 + 16), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t_44, 5);
            ctx.R13 = (uint)(r13_t43 - 20);
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint r13_t45 = ctx.R13;
            uint t_46 = (uint)(r13_t45 - 12);
            Memory.Write32(t_46, ctx.R5);
            Memory.Write32((uint)(t_46 + 4), ctx.R6);
            Memory.Write32((uint)(t_46 + 8), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t_46, 3);
            ctx.R13 = (uint)(r13_t45 - 12);
            ctx.R13 = ctx.R13 - 24;
            // R6 keeps the result address. The dividend is copied to SP and the divisor to SP+8,
            // and R5 points at the divisor copy.
            uint tmp_t47 = ctx.R0; uint tmp_t48 = 0; uint tmp_t49 = tmp_t47 + tmp_t48; 
            ctx.N = (int)tmp_t49 < 0; ctx.Z = tmp_t49 == 0; ctx.C = tmp_t49 < tmp_t47; 
            ctx.V = (int)((tmp_t47 ^ tmp_t49) & (tmp_t48 ^ tmp_t49)) < 0;
            ctx.R6 = tmp_t49;
            ctx.R0 = Loads.Word(ctx.R1, 1749575752);
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 4, 1745905680);
            Memory.Write32((uint)(ctx.R13 + 4), ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2, 1750100048);
            Memory.Write32((uint)(ctx.R13 + 8), ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 4, 1617453160);
            ctx.R5 = ctx.R13 + 8; // register relative
            Memory.Write32((uint)(ctx.R5 + 4), ctx.R0);
            // The dividend's sign byte goes to R8 and R10, and the divisor's sign byte then goes
            // to R7 and R9.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134259735;
            F48_16_IsNegative(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259734)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24; 
            ctx.R0 = ctx.R0 >> 24;
            ctx.R8 = ctx.R0;
            ctx.R10 = ctx.R8;
            uint tmp_t50 = ctx.R5; uint tmp_t51 = 0; uint tmp_t52 = tmp_t50 + tmp_t51; 
            ctx.N = (int)tmp_t52 < 0; ctx.Z = tmp_t52 == 0; ctx.C = tmp_t52 < tmp_t50; 
            ctx.V = (int)((tmp_t50 ^ tmp_t52) & (tmp_t51 ^ tmp_t52)) < 0;
            ctx.R0 = tmp_t52;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134259749;
            F48_16_IsNegative(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259748)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24; 
            ctx.R7 = ctx.R0 >> 24;
            ctx.R9 = ctx.R7;
            // The divisor is tested first, so a zero divisor is caught before any division runs.
            // Its byte stays in R4.
            uint tmp_t53 = ctx.R5; uint tmp_t54 = 0; uint tmp_t55 = tmp_t53 + tmp_t54; 
            ctx.N = (int)tmp_t55 < 0; ctx.Z = tmp_t55 == 0; ctx.C = tmp_t55 < tmp_t53; 
            ctx.V = (int)((tmp_t53 ^ tmp_t55) & (tmp_t54 ^ tmp_t55)) < 0;
            ctx.R0 = tmp_t55;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134259761;
            F48_16_IsZero(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259760)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24; 
            ctx.R4 = ctx.R0 >> 24;
            uint tmp_t56 = ctx.R4; uint tmp_t57 = 0; uint tmp_t58 = tmp_t56 - tmp_t57; 
            ctx.N = (int)tmp_t58 < 0; ctx.Z = tmp_t58 == 0; ctx.C = tmp_t56 >= tmp_t57; 
            ctx.V = (int)((tmp_t56 ^ tmp_t57) & (tmp_t56 ^ tmp_t58)) < 0;
            // Zero divisor: [R6] gets 0x7FFFFFFF, and R0 becomes 0 − 1 = 0xFFFFFFFF, which the
            // store at L_11E writes to [R6+4]. This result does not depend on the dividend or on
            // either sign.
            if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 2147483647;
            Memory.Write32(ctx.R6, ctx.R0);
                ctx.R0 = 1;
                uint tmp_t59 = ctx.R0; uint tmp_t60 = 0; uint tmp_t61 = tmp_t60 - tmp_t59; 
            ctx.N = (int)tmp_t61 < 0; ctx.Z = tmp_t61 == 0; ctx.C = tmp_t60 >= tmp_t59; 
            ctx.V = (int)((tmp_t60 ^ tmp_t59) & (tmp_t60 ^ tmp_t61)) < 0;
            ctx.R0 = tmp_t61;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_11E;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Zero test on the dividend copy at SP. This point is reached only with a nonzero
            // divisor, so R4 is 0.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134259791;
            F48_16_IsZero(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259790)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24; 
            uint tmp_t62 = ctx.R0; uint tmp_t63 = 0; uint tmp_t64 = tmp_t62 - tmp_t63; 
            ctx.N = (int)tmp_t64 < 0; ctx.Z = tmp_t64 == 0; ctx.C = tmp_t62 >= tmp_t63; 
            ctx.V = (int)((tmp_t62 ^ tmp_t63) & (tmp_t62 ^ tmp_t64)) < 0;
            // Zero dividend: both result words get R4, which is 0 here, and L_124 skips the second
            // store.
            if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 1, 0);
            Memory.Write32(ctx.R6, ctx.R4);
            Memory.Write32((uint)(ctx.R6 + 4), ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_124;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A nonzero R8 negates the dividend copy, and a nonzero R7 then negates the divisor
            // copy, so UDiv works on magnitudes.
            ctx.R0 = ctx.R8;
            uint tmp_t65 = ctx.R0; uint tmp_t66 = 0; uint tmp_t67 = tmp_t65 - tmp_t66; 
            ctx.N = (int)tmp_t67 < 0; ctx.Z = tmp_t67 == 0; ctx.C = tmp_t65 >= tmp_t66; 
            ctx.V = (int)((tmp_t65 ^ tmp_t66) & (tmp_t65 ^ tmp_t67)) < 0;
            if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134259815;
                F48_16_Negate(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259814)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint tmp_t68 = ctx.R7; ctx.Z = tmp_t68 == 0;
            if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp_t69 = ctx.R5; uint tmp_t70 = 0; uint tmp_t71 = tmp_t69 + tmp_t70; 
            ctx.N = (int)tmp_t71 < 0; ctx.Z = tmp_t71 == 0; ctx.C = tmp_t71 < tmp_t69; 
            ctx.V = (int)((tmp_t69 ^ tmp_t71) & (tmp_t70 ^ tmp_t71)) < 0;
            ctx.R0 = tmp_t71;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134259825;
                F48_16_Negate(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259824)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Calls F48_16_UDiv with the output at SP+16, the dividend at SP and the divisor at
            // SP+8.
            ctx.R4 = ctx.R13 + 16; // register relative
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R13;
            uint tmp_t72 = ctx.R5; uint tmp_t73 = 0; uint tmp_t74 = tmp_t72 + tmp_t73; 
            ctx.N = (int)tmp_t74 < 0; ctx.Z = tmp_t74 == 0; ctx.C = tmp_t74 < tmp_t72; 
            ctx.V = (int)((tmp_t72 ^ tmp_t74) & (tmp_t73 ^ tmp_t74)) < 0;
            ctx.R2 = tmp_t74;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134259837;
            F48_16_UDiv(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259836)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Differing sign bytes negate the quotient. For example, a negative dividend with a
            // positive divisor has its magnitude divided and the quotient negated, while two
            // negatives leave the quotient as it is.
            uint tmp_t75 = ctx.R10; uint tmp_t76 = ctx.R9; uint tmp_t77 = tmp_t75 - tmp_t76; 
            ctx.N = (int)tmp_t77 < 0; ctx.Z = tmp_t77 == 0; ctx.C = tmp_t75 >= tmp_t76; 
            ctx.V = (int)((tmp_t75 ^ tmp_t76) & (tmp_t75 ^ tmp_t77)) < 0;
            if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp_t78 = ctx.R4; uint tmp_t79 = 0; uint tmp_t80 = tmp_t78 + tmp_t79; 
            ctx.N = (int)tmp_t80 < 0; ctx.Z = tmp_t80 == 0; ctx.C = tmp_t80 < tmp_t78; 
            ctx.V = (int)((tmp_t78 ^ tmp_t80) & (tmp_t79 ^ tmp_t80)) < 0;
            ctx.R0 = tmp_t80;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134259847;
                F48_16_Negate(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134259846)) return;
            }
            // Copies the quotient from SP+16 to the result address, sharing the second-word store
            // at L_11E with the zero-divisor path.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 0, 2, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 16, 1751148640); // register relative
            Memory.Write32(ctx.R6, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R4 + 4, 2953228294u); // register relative
    L_11E: Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write32((uint)(ctx.R6 + 4), ctx.R0);
    // Same epilogue as F48_16_SMul: the frame is dropped, R8–R10 are restored through R3–R5, and
    // R4–R7 are popped.
    L_124: Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 24;
            uint r13_t81 = ctx.R13;
            uint t_82 = r13_t81;
            ctx.R3 = Memory.Read32(t_82, 1184974497);
            ctx.R4 = Memory.Read32((uint)(t_82 + 4), 1184974497);
            ctx.R5 = Memory.Read32((uint)(t_82 + 8), 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t_82, 3);
            ctx.R13 = (uint)(r13_t81 + 12);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint r13_t83 = ctx.R13;
            uint t_84 = r13_t83;
            ctx.R4 = Memory.Read32(t_84, 1191200512);
            ctx.R5 = Memory.Read32((uint)(t_84 + 4), 1191200512);
            ctx.R6 = Memory.Read32((uint)(t_84 + 8), 1191200512);
            ctx.R7 = Memory.Read32((uint)(t_84 + 12), 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t_84, 4);
            ctx.R13 = (uint)(r13_t83 + 16);
            // Return check as in F48_16_SMul, with this method's own window for JumpError.
            uint r13_t85 = ctx.R13;
            uint t_86 = r13_t85;
            ctx.R0 = Memory.Read32(t_86, 0);
            ctx.R13 = r13_t85 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 0xFFFFFFFE) != R14_LRSave) {
                if ((ctx.R0 & 0xFFFFFFFE) - 134259698 < 172) throw Recomp.JumpError("F48_16_SDiv", 134259868, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
