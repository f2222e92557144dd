/*
 * Runs one routine on emulated processor state: registers and flags live in ctx, memory goes
 * through Memory and Loads, and each step adds cycles to Scheduler so that pending events run once
 * Scheduler.Cycles reaches Scheduler.NextEvent. The routine keeps its first two arguments in R7
 * and R8. It takes a third value from MoveHasSpecialEffect into R9 and a word read from R7+112
 * into R10. A 28-byte local area on the emulated stack serves as a buffer passed to sub_8041038,
 * sub_800E838 and sub_8041108, and also holds a flag word and a stored byte result. It chooses a
 * working address R6, then branches on the halfword at R8+2 and on that stored byte: two short
 * loops that call sub_806CDD4 with waits, or a frame loop of at most 120 passes. Every path that
 * is not cut short by unwinding ends at Block_27, which takes down the frame and jumps to the
 * popped return word.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes its arguments in ctx.R0 and ctx.R1 and mutates ctx, emulated memory and the
        /// scheduler directly; it returns nothing in C#. Each nested call is preceded by storing an
        /// odd resume value in R14, and is followed by an unwinding check against that value minus
        /// one.
        /// </summary>
        public static void sub_8040DA0(RecompContext ctx)
        {
            // Captured before any nested call overwrites R14: the caller's return address with bit
            // 0 cleared, compared at the end to tell a plain return from any other jump.
            uint thumbAddr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            // The event check runs only at entry and at loop heads, so events fire at those points
            // rather than after every instruction.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint addr = sp - 20;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R6);
            Memory.Write32(addr + 12, ctx.R7);
            Memory.Write32(addr + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            ctx.R13 = sp - 20;
            // Copies the caller's R8-R10 into R5-R7 so they can be pushed; this must come after
            // the first push, which already saved the old R5-R7 that are overwritten here.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint sp1 = ctx.R13;
            uint addr1 = sp1 - 12;
            Memory.Write32(addr1, ctx.R5);
            Memory.Write32(addr1 + 4, ctx.R6);
            Memory.Write32(addr1 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr1, 3);
            ctx.R13 = sp1 - 12;
            ctx.R13 = ctx.R13 - 28;
            // Adding zero is a flag-setting register copy: N and Z follow the value, while C and V
            // always come out false. For example, R0 = 0x80000000 gives N true and Z false.
            uint val = ctx.R0;
            uint rhs = 0;
            uint val1 = val + rhs;
            ctx.N = (int)(val1) < 0;
            ctx.Z = val1 == 0;
            ctx.C = val1 < val;
            ctx.V = ((((val ^ val1) & (rhs ^ val1)) >> 31) & 1) == 1;
            ctx.R7 = val1;
            // R8 takes the second argument; MoveHasSpecialEffect is still called with the original
            // R0 and R1 untouched.
            ctx.R8 = ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134483381;
            MoveHasSpecialEffect(ctx);
            // While unwinding, if the runtime cannot resume at this point, the method returns at
            // once and skips the epilogue, so SP and the saved registers are not restored by this
            // method.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483380)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 2);
            // R9 keeps MoveHasSpecialEffect's result for the rest of the routine, and the zero
            // stored at SP+20 clears the flag that later limits sub_8041108 to one call inside the
            // frame loop.
            ctx.R9 = ctx.R0;
            ctx.R0 = 0;
            uint addr15 = ctx.R13 + 20;
            Memory.Write32(addr15, ctx.R0);
            ctx.R1 = Loads.Word(ctx.R7 + 112, 537141252);
            ctx.R10 = ctx.R1;
            ctx.R0 = 4;
            // R5 gets the sign-extended halfword at R10+4 and R4 gets the zero-extended halfword
            // at R8+2; these become the arguments to the two later lookups.
            ctx.R5 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 2286717004);
            ctx.R1 = ctx.R8;
            ctx.R4 = Loads.Halfword(ctx.R1 + 2, 4030591037);
            uint val2 = ctx.R7;
            uint rhs1 = 0;
            uint val3 = val2 + rhs1;
            ctx.N = (int)(val3) < 0;
            ctx.Z = val3 == 0;
            ctx.C = val3 < val2;
            ctx.V = ((((val2 ^ val3) & (rhs1 ^ val3)) >> 31) & 1) == 1;
            ctx.R0 = val3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134483405;
            GetApparentWeather(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483404)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            // Shifting left and then logically right by 24 keeps only the low byte, zero-extended;
            // for example, 0x1FF becomes 0xFF.
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            uint val4 = ctx.R4;
            uint rhs2 = 0;
            uint val5 = val4 + rhs2;
            ctx.N = (int)(val5) < 0;
            ctx.Z = val5 == 0;
            ctx.C = val5 < val4;
            ctx.V = ((((val4 ^ val5) & (rhs2 ^ val5)) >> 31) & 1) == 1;
            ctx.R0 = val5;
            // GetEffectiveMoveId receives R0 = halfword from R8+2, R1 = weather byte, and R2 =
            // MoveHasSpecialEffect's result.
            ctx.R2 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134483419;
            GetEffectiveMoveId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483418)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The same trick with 16 keeps the low halfword; for example, 0x12345 becomes 0x2345.
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = ctx.R1 >> 16;
            uint val6 = ctx.R5;
            uint rhs3 = 0;
            uint val7 = val6 + rhs3;
            ctx.N = (int)(val7) < 0;
            ctx.Z = val7 == 0;
            ctx.C = val7 < val6;
            ctx.V = ((((val6 ^ val7) & (rhs3 ^ val7)) >> 31) & 1) == 1;
            ctx.R0 = val7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134483431;
            sub_800EA44(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483430)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            // Only the low byte of sub_800EA44's result is stored at SP+24. It is compared later
            // with 99, 98 and 9, and it is passed whole as R1 on the default path.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            uint addr2 = ctx.R13 + 24;
            Memory.Write32(addr2, ctx.R0);
            // sub_8041038 gets the stack buffer in R0, the first argument in R1, the second in R2
            // and R9 in R3.
            ctx.R0 = ctx.R13;
            uint val8 = ctx.R7;
            uint rhs4 = 0;
            uint val9 = val8 + rhs4;
            ctx.N = (int)(val9) < 0;
            ctx.Z = val9 == 0;
            ctx.C = val9 < val8;
            ctx.V = ((((val8 ^ val9) & (rhs4 ^ val9)) >> 31) & 1) == 1;
            ctx.R1 = val9;
            ctx.R2 = ctx.R8;
            ctx.R3 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134483449;
            sub_8041038(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483448)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // sub_800E838 is passed the same buffer with R1 = 1.
            ctx.R0 = ctx.R13;
            uint val10 = 1;
            ctx.N = (int)(val10) < 0;
            ctx.Z = val10 == 0;
            ctx.R1 = val10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134483457;
            sub_800E838(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483456)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 before the zero test means only the low byte of the result
            // decides the branch.
            ctx.R0 = ctx.R0 << 24;
            uint val11 = ctx.R0;
            ctx.Z = val11 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // When the byte is zero, the pointer path below is still taken if the halfword at
                // R8+2 equals 82; any other value falls back to R6 = R7 at Block_1.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = ctx.R8;
                ctx.R0 = Loads.Halfword(ctx.R1 + 2, 3507147018);
                uint val12 = ctx.R0 - 82u;
                ctx.Z = val12 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Block_1;
                }
            }

            // Reads a base word from fixed address 33797144 and then the word at base+98808 into
            // R6. The same base is reused with offsets 98816 and 98820 further on.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 2, 2, 2);
            ctx.R0 = 33797144;
            ctx.R0 = Loads.Word(ctx.R0, 406853696);
            ctx.R1 = 98808;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R6 = Loads.Word(ctx.R0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Block_2;

        // Fallback: the first argument itself becomes the working value R6.
        Block_1:;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R6 = ctx.R7;
        Block_2:;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint val13 = ctx.R6;
            uint rhs5 = 0;
            uint val14 = val13 + rhs5;
            ctx.N = (int)(val14) < 0;
            ctx.Z = val14 == 0;
            ctx.C = val14 < val13;
            ctx.V = ((((val13 ^ val14) & (rhs5 ^ val14)) >> 31) & 1) == 1;
            ctx.R0 = val14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134483501;
            // EntityIsValid checks R6; if the low byte of its result is zero, R6 falls back to R7,
            // so the field reads below always use either the fetched word or the first argument.
            EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483500)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint val15 = ctx.R0;
            ctx.Z = val15 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R6 = ctx.R7;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = ctx.R13;
            ctx.R0 = Loads.Word(ctx.R6 + 12, 3657488896);
            uint val16 = ctx.R0;
            uint rhs6 = 0;
            uint val17 = val16 - rhs6;
            ctx.N = (int)(val17) < 0;
            ctx.V = ((((val16 ^ rhs6) & (val16 ^ val17)) >> 31) & 1) == 1;
            // After subtracting zero, N equal to V means a signed value of zero or more. Negative
            // values get 255 added first, so the arithmetic shift rounds toward zero: -300 becomes
            // -45 >> 8 = -1 instead of -2, while 4660 simply gives 18.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 255;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            ctx.R0 = (uint)(((int)ctx.R0) >> 8);
            // Stores the scaled value as a halfword at SP+4, truncated to 16 bits.
            Memory.Write16(ctx.R1 + 4, (ushort)ctx.R0);
            ctx.R1 = ctx.R13;
            // The same signed divide-by-256 is applied to the word at R6+16, and the result goes
            // to SP+6.
            ctx.R0 = Loads.Word(ctx.R6 + 16, 3657488896);
            uint val18 = ctx.R0;
            uint rhs7 = 0;
            uint val19 = val18 - rhs7;
            ctx.N = (int)(val19) < 0;
            ctx.V = ((((val18 ^ rhs7) & (val18 ^ val19)) >> 31) & 1) == 1;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 255;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            ctx.R0 = (uint)(((int)ctx.R0) >> 8);
            Memory.Write16(ctx.R1 + 6, (ushort)ctx.R0);
            uint val20 = ctx.R6;
            uint rhs8 = 0;
            uint val21 = val20 + rhs8;
            ctx.N = (int)(val21) < 0;
            ctx.Z = val21 == 0;
            ctx.C = val21 < val20;
            ctx.V = ((((val20 ^ val21) & (rhs8 ^ val21)) >> 31) & 1) == 1;
            ctx.R0 = val21;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134483543;
            // If sub_8042768 on R6 returns a zero low byte, the routine skips everything else and
            // goes to the epilogue.
            sub_8042768(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483542)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint val22 = ctx.R0;
            uint val23 = val22 - 0u;
            ctx.N = (int)(val23) < 0;
            ctx.Z = val23 == 0;
            ctx.C = val22 >= 0u;
            ctx.V = ((((val22 ^ 0u) & (val22 ^ val23)) >> 31) & 1) == 1;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Block_27;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint val24 = ctx.R7;
            uint rhs9 = 0;
            uint val25 = val24 + rhs9;
            ctx.N = (int)(val25) < 0;
            ctx.Z = val25 == 0;
            ctx.C = val25 < val24;
            ctx.V = ((((val24 ^ val25) & (rhs9 ^ val25)) >> 31) & 1) == 1;
            ctx.R0 = val25;
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134483559;
            // sub_80414C0 is called on both arguments, and a nonzero low byte also ends the
            // routine early. This is the opposite test from the one above.
            sub_80414C0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483558)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint val26 = ctx.R0;
            uint val27 = val26 - 0u;
            ctx.N = (int)(val27) < 0;
            ctx.Z = val27 == 0;
            ctx.C = val26 >= 0u;
            ctx.V = ((((val26 ^ 0u) & (val26 ^ val27)) >> 31) & 1) == 1;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Block_27;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R8;
            ctx.R1 = Loads.Halfword(ctx.R0 + 2, 4194368);
            ctx.R0 = 148;
            ctx.R0 = ctx.R0 << 1;
            uint val28 = ctx.R1;
            uint val29 = val28 - ctx.R0;
            ctx.Z = val29 == 0;
            ctx.C = val28 >= ctx.R0;
            ctx.V = ((((val28 ^ ctx.R0) & (val28 ^ val29)) >> 31) & 1) == 1;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint val30 = 7;
                ctx.N = (int)(val30) < 0;
                ctx.Z = val30 == 0;
                ctx.R0 = val30;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134483585;
                // DungeonRandInt is called with 7, and its result r stays in R0 for the three
                // writes that follow.
                DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483584)) return;
                Scheduler.Cycles += 9 + CPUTiming.ROMFetch(11, 7, 4, 9, 3);
                // Stores r as a word at fixed address 33747492.
                ctx.R1 = 33747492;
                Memory.Write32(ctx.R1, ctx.R0);
                // R4 and R2 point to base+98820 and base+98816. Both receive the same word from a
                // table at 135293580 indexed by r * 4; for example, r = 3 reads 135293592.
                ctx.R1 = 33797144;
                ctx.R2 = Loads.Word(ctx.R1, 408164436);
                ctx.R1 = 98820;
                ctx.R4 = ctx.R2 + ctx.R1;
                ctx.R1 = ctx.R1 - 4u;
                ctx.R2 = ctx.R2 + ctx.R1;
                ctx.R3 = 135293580;
                ctx.R1 = ctx.R0 << 2;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = Loads.Word(ctx.R1, 1612800033);
                Memory.Write32(ctx.R2, ctx.R1);
                Memory.Write32(ctx.R4, ctx.R1);
                // Stores r + 4 at fixed address 33742384; for example, r = 3 stores 7.
                ctx.R1 = 33742384;
                ctx.R0 = ctx.R0 + 4u;
                Memory.Write32(ctx.R1, ctx.R0);
                // The word read from 135266852 goes in R1 and R6 goes in R0 for
                // LogMessageByIdWithPopupCheckUser_Async.
                ctx.R0 = 135266852;
                ctx.R1 = Loads.Word(ctx.R0, 4027707409);
                uint val31 = ctx.R6;
                uint rhs10 = 0;
                uint val32 = val31 + rhs10;
                ctx.N = (int)(val32) < 0;
                ctx.Z = val32 == 0;
                ctx.C = val32 < val31;
                ctx.V = ((((val31 ^ val32) & (rhs10 ^ val32)) >> 31) & 1) == 1;
                ctx.R0 = val32;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134483629;
                LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483628)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // sub_80421C0 is called with R0 = R6 and R1 = 210 << 1 = 420; the 118 path uses
                // the same call.
                ctx.R1 = 210;
                ctx.R1 = ctx.R1 << 1;
                uint val33 = ctx.R6;
                uint rhs11 = 0;
                uint val34 = val33 + rhs11;
                ctx.N = (int)(val34) < 0;
                ctx.Z = val34 == 0;
                ctx.C = val34 < val33;
                ctx.V = ((((val33 ^ val34) & (rhs11 ^ val34)) >> 31) & 1) == 1;
                ctx.R0 = val34;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134483639;
                sub_80421C0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483638)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The 296 path skips the 118 comparison; R1 no longer holds the halfword at this
                // point.
                goto Block_26;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Reached only when the halfword is not 296. Any value other than 118 goes straight to
            // Block_26.
            uint val35 = ctx.R1 - 118u;
            ctx.Z = val35 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 3, 2, 3, 1);
                ctx.R0 = 33797144;
                ctx.R0 = Loads.Word(ctx.R0, 406984770);
                ctx.R1 = 98820;
                // R2 is formed from 98820 before R1 is reduced to 98816, so both slots that the
                // 296 path fills from the table get the fixed value 12 here.
                ctx.R2 = ctx.R0 + ctx.R1;
                ctx.R1 = ctx.R1 - 4u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 12;
                Memory.Write32(ctx.R0, ctx.R1);
                Memory.Write32(ctx.R2, ctx.R1);
                ctx.R1 = 210;
                ctx.R1 = ctx.R1 << 1;
                uint val36 = ctx.R6;
                uint rhs12 = 0;
                uint val37 = val36 + rhs12;
                ctx.N = (int)(val37) < 0;
                ctx.Z = val37 == 0;
                ctx.C = val37 < val36;
                ctx.V = ((((val36 ^ val37) & (rhs12 ^ val37)) >> 31) & 1) == 1;
                ctx.R0 = val37;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134483697;
                sub_80421C0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483696)) return;
            }

        Block_26:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            ctx.R0 = ctx.R10;
            ctx.R1 = 4;
            ctx.R5 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 2286192708);
            ctx.R0 = ctx.R8;
            ctx.R4 = Loads.Halfword(ctx.R0 + 2, 4030591037);
            uint val38 = ctx.R7;
            uint rhs13 = 0;
            uint val39 = val38 + rhs13;
            ctx.N = (int)(val39) < 0;
            ctx.Z = val39 == 0;
            ctx.C = val39 < val38;
            ctx.V = ((((val38 ^ val39) & (rhs13 ^ val39)) >> 31) & 1) == 1;
            ctx.R0 = val39;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134483713;
            GetApparentWeather(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483712)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            uint val40 = ctx.R4;
            uint rhs14 = 0;
            uint val41 = val40 + rhs14;
            ctx.N = (int)(val41) < 0;
            ctx.Z = val41 == 0;
            ctx.C = val41 < val40;
            ctx.V = ((((val40 ^ val41) & (rhs14 ^ val41)) >> 31) & 1) == 1;
            ctx.R0 = val41;
            ctx.R2 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134483727;
            GetEffectiveMoveId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483726)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = ctx.R1 >> 16;
            uint val42 = ctx.R5;
            uint rhs15 = 0;
            uint val43 = val42 + rhs15;
            ctx.N = (int)(val43) < 0;
            ctx.Z = val43 == 0;
            ctx.C = val43 < val42;
            ctx.V = ((((val42 ^ val43) & (rhs15 ^ val43)) >> 31) & 1) == 1;
            ctx.R0 = val43;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134483739;
            // sub_800E790 gets R5 and the effective halfword, and its result is kept in R1 for the
            // comparison with 997.
            sub_800E790(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483738)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R1 = ctx.R0;
            ctx.R0 = 997;
            uint val44 = ctx.R1;
            uint val45 = ctx.R0;
            uint val46 = val44 - val45;
            ctx.Z = val46 == 0;
            ctx.V = ((((val44 ^ val45) & (val44 ^ val46)) >> 31) & 1) == 1;
            // A result of exactly 997 skips the sound. Any other result is cut to its low 16 bits
            // and passed to PlaySoundEffect.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R1 << 16;
                uint val47 = ctx.R0 >> 16;
                ctx.N = (int)(val47) < 0;
                ctx.Z = val47 == 0;
                ctx.C = ((ctx.R0 >> 15) & 1) == 1;
                ctx.R0 = val47;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134483755;
                PlaySoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483754)) return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The byte saved at SP+24 selects among three paths: 99, 98, or everything else.
            ctx.R1 = Loads.Word(ctx.R13 + 24, 3508916517);
            uint val48 = ctx.R1 - 99u;
            ctx.Z = val48 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint val49 = ctx.R6;
                uint rhs16 = 0;
                uint val50 = val49 + rhs16;
                ctx.N = (int)(val50) < 0;
                ctx.Z = val50 == 0;
                ctx.C = val50 < val49;
                ctx.V = ((((val49 ^ val50) & (rhs16 ^ val50)) >> 31) & 1) == 1;
                ctx.R0 = val50;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134483767;
                // The 99 path first checks sub_8042768 on R6 again; a zero low byte ends the
                // routine without the loop.
                sub_8042768(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483766)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint val51 = ctx.R0;
                uint val52 = val51 - 0u;
                ctx.N = (int)(val52) < 0;
                ctx.Z = val52 == 0;
                ctx.C = val51 >= 0u;
                ctx.V = ((((val51 ^ 0u) & (val51 ^ val52)) >> 31) & 1) == 1;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Block_27;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                // R4 starts as the byte at R10+70, before sub_8041108 is called with the buffer,
                // R7, R8 and R9.
                ctx.R0 = ctx.R10;
                ctx.R0 = ctx.R0 + 70u;
                ctx.R4 = Memory.Read8(ctx.R0, 473504825);
                ctx.R0 = ctx.R13;
                uint val53 = ctx.R7;
                uint rhs17 = 0;
                uint val54 = val53 + rhs17;
                ctx.N = (int)(val54) < 0;
                ctx.Z = val54 == 0;
                ctx.C = val54 < val53;
                ctx.V = ((((val53 ^ val54) & (rhs17 ^ val54)) >> 31) & 1) == 1;
                ctx.R1 = val54;
                ctx.R2 = ctx.R8;
                ctx.R3 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134483791;
                sub_8041108(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483790)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R6 serves as the mask 7 and R5 as the counter 7. The loop breaks only when R5
                // goes negative, so it runs 8 passes.
                ctx.R6 = 7;
                ctx.R5 = 7;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // R4 is decremented and masked before each use, so a start of 2 gives 1, 0, 7,
                    // 6, 5, 4, 3, 2; the loop covers all eight values and ends back on the start.
                    ctx.R4 = ctx.R4 - 1u;
                    ctx.R4 = ctx.R4 & ctx.R6;
                    ctx.R0 = ctx.R7;
                    ctx.R1 = 0u;
                    uint val55 = ctx.R4;
                    uint rhs18 = 0;
                    uint val56 = val55 + rhs18;
                    ctx.N = (int)(val56) < 0;
                    ctx.Z = val56 == 0;
                    ctx.C = val56 < val55;
                    ctx.V = ((((val55 ^ val56) & (rhs18 ^ val56)) >> 31) & 1) == 1;
                    ctx.R2 = val56;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134483809;
                    // sub_806CDD4 is called with R0 = first argument, R1 = 0 and R2 = current
                    // masked value.
                    sub_806CDD4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483808)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 2u;
                    uint val57 = 21;
                    ctx.N = (int)(val57) < 0;
                    ctx.Z = val57 == 0;
                    ctx.R1 = val57;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134483817;
                    // Each pass is followed by DungeonWaitFrames_Async with R0 = 2 and R1 = 21.
                    DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483816)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 - 1u;
                    uint val58 = ctx.R5;
                    uint val59 = 0u;
                    uint val60 = val58 - val59;
                    ctx.N = (int)(val60) < 0;
                    ctx.Z = val60 == 0;
                    ctx.C = val58 >= val59;
                    ctx.V = ((((val58 ^ val59) & (val58 ^ val60)) >> 31) & 1) == 1;
                    // After subtracting zero, N differing from V means a signed negative value, so
                    // the break happens on the pass where R5 goes from 0 to -1.
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // When the loop ends, control goes to the epilogue and skips the frame loop.
                goto Block_27;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The 98 path repeats the 99 path's check and call, then runs a different loop.
            ctx.R0 = Loads.Word(ctx.R13 + 24, 3508523295);
            uint val61 = ctx.R0 - 98u;
            ctx.Z = val61 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint val62 = ctx.R6;
                uint rhs19 = 0;
                uint val63 = val62 + rhs19;
                ctx.N = (int)(val63) < 0;
                ctx.Z = val63 == 0;
                ctx.C = val63 < val62;
                ctx.V = ((((val62 ^ val63) & (rhs19 ^ val63)) >> 31) & 1) == 1;
                ctx.R0 = val63;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134483849;
                sub_8042768(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483848)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint val64 = ctx.R0;
                uint val65 = val64 - 0u;
                ctx.N = (int)(val65) < 0;
                ctx.Z = val65 == 0;
                ctx.C = val64 >= 0u;
                ctx.V = ((((val64 ^ 0u) & (val64 ^ val65)) >> 31) & 1) == 1;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Block_27;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                ctx.R0 = ctx.R10;
                ctx.R0 = ctx.R0 + 70u;
                ctx.R4 = Memory.Read8(ctx.R0, 473504825);
                ctx.R0 = ctx.R13;
                uint val66 = ctx.R7;
                uint rhs20 = 0;
                uint val67 = val66 + rhs20;
                ctx.N = (int)(val67) < 0;
                ctx.Z = val67 == 0;
                ctx.C = val67 < val66;
                ctx.V = ((((val66 ^ val67) & (rhs20 ^ val67)) >> 31) & 1) == 1;
                ctx.R1 = val67;
                ctx.R2 = ctx.R8;
                ctx.R3 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134483873;
                sub_8041108(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483872)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The counter starts at 8, so this loop runs 9 passes. R4 is masked before use and
                // incremented after it, so a start of 2 gives 2, 3, 4, 5, 6, 7, 0, 1, 2.
                ctx.R6 = 7;
                ctx.R5 = 8;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R4 = ctx.R4 & ctx.R6;
                    ctx.R0 = ctx.R7;
                    ctx.R1 = 0u;
                    uint val68 = ctx.R4;
                    uint rhs21 = 0;
                    uint val69 = val68 + rhs21;
                    ctx.N = (int)(val69) < 0;
                    ctx.Z = val69 == 0;
                    ctx.C = val69 < val68;
                    ctx.V = ((((val68 ^ val69) & (rhs21 ^ val69)) >> 31) & 1) == 1;
                    ctx.R2 = val69;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134483889;
                    sub_806CDD4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483888)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 2u;
                    uint val70 = 21;
                    ctx.N = (int)(val70) < 0;
                    ctx.Z = val70 == 0;
                    ctx.R1 = val70;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134483897;
                    DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483896)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // The increment can reach 8; the mask at the next loop head brings it back to
                    // 0.
                    ctx.R4 = ctx.R4 + 1;
                    ctx.R5 = ctx.R5 - 1u;
                    uint val71 = ctx.R5;
                    uint val72 = 0u;
                    uint val73 = val71 - val72;
                    ctx.N = (int)(val73) < 0;
                    ctx.Z = val73 == 0;
                    ctx.C = val71 >= val72;
                    ctx.V = ((((val71 ^ val72) & (val71 ^ val73)) >> 31) & 1) == 1;
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Block_27;
            }

            // Default path: sub_806CDD4 gets R0 = first argument, R1 = the whole word at SP+24 and
            // R2 = the byte at R10+70.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
            ctx.R0 = ctx.R10;
            ctx.R0 = ctx.R0 + 70u;
            ctx.R2 = Memory.Read8(ctx.R0, 2567346438);
            uint val74 = ctx.R7;
            uint rhs22 = 0;
            uint val75 = val74 + rhs22;
            ctx.N = (int)(val75) < 0;
            ctx.Z = val75 == 0;
            ctx.C = val75 < val74;
            ctx.V = ((((val74 ^ val75) & (rhs22 ^ val75)) >> 31) & 1) == 1;
            ctx.R0 = val75;
            ctx.R1 = Loads.Word(ctx.R13 + 24, 4278386434);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134483921;
            sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483920)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            // Clears the byte at R7+33 and keeps its address in R6 for the whole frame loop, with
            // R5 as the pass counter starting at 0.
            ctx.R0 = ctx.R7;
            ctx.R0 = ctx.R0 + 33u;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R5 = 0u;
            ctx.R6 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Enters at the count check, so the first pass skips the byte test at Block_19.
            goto Block_20;

        // Start of each later pass: a nonzero byte at R7+33 ends the loop; otherwise the counter
        // goes up by one.
        Block_19:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = Memory.Read8(ctx.R6, 3508457758);
            uint val76 = ctx.R0;
            uint val77 = val76 - 0u;
            ctx.Z = val77 == 0;
            ctx.C = val76 >= 0u;
            ctx.V = ((((val76 ^ 0u) & (val76 ^ val77)) >> 31) & 1) == 1;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Block_22;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R5 = ctx.R5 + 1u;
        // Breaks out when the counter is greater than 119 as a signed value, so the counts 0
        // through 119 allow at most 120 passes.
        Block_20:;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint val78 = ctx.R5;
            uint val79 = 119u;
            uint val80 = val78 - val79;
            ctx.N = (int)(val80) < 0;
            ctx.Z = val80 == 0;
            ctx.C = val78 >= val79;
            ctx.V = ((((val78 ^ val79) & (val78 ^ val80)) >> 31) & 1) == 1;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint val81 = 89;
                ctx.N = (int)(val81) < 0;
                ctx.Z = val81 == 0;
                ctx.R0 = val81;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134483953;
                // Each pass runs DungeonRunFrameActions with R0 = 89.
                DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483952)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // R4 takes the word at R7+64 each pass. When the byte at SP+24 is 9, bit 1 is
                // forced on, so the sub_8041108 branch is entered whatever that word holds.
                ctx.R4 = Loads.Word(ctx.R7 + 64, 688466185);
                ctx.R1 = Loads.Word(ctx.R13 + 24, 3506557185);
                uint val82 = ctx.R1 - 9u;
                ctx.Z = val82 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 2u;
                    ctx.R4 = ctx.R4 | ctx.R0;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 2u;
                ctx.R0 = ctx.R0 & ctx.R4;
                uint val83 = ctx.R0;
                ctx.Z = val83 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 20, 3506950407);
                    uint val84 = ctx.R0;
                    ctx.Z = val84 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R13;
                        uint val85 = ctx.R7;
                        uint rhs23 = 0;
                        uint val86 = val85 + rhs23;
                        ctx.N = (int)(val86) < 0;
                        ctx.Z = val86 == 0;
                        ctx.C = val86 < val85;
                        ctx.V = ((((val85 ^ val86) & (rhs23 ^ val86)) >> 31) & 1) == 1;
                        ctx.R1 = val86;
                        ctx.R2 = ctx.R8;
                        ctx.R3 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134483991;
                        sub_8041108(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483990)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R1 = 1u;
                        uint addr16 = ctx.R13 + 20;
                        Memory.Write32(addr16, ctx.R1);
                    }
                }

                // Bit 0 of R4 set leaves the loop through Block_22; clear goes back to Block_19
                // for the byte test.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.R4 = ctx.R4 & ctx.R0;
                uint val87 = ctx.R4;
                uint val88 = 0u;
                uint val89 = val87 - val88;
                ctx.Z = val89 == 0;
                ctx.C = val87 >= val88;
                ctx.V = ((((val87 ^ val88) & (val87 ^ val89)) >> 31) & 1) == 1;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Block_19;
                }
            }

        // Every exit of the frame loop passes here, whether by count, by bit 0 or by a nonzero
        // byte, and the byte at R7+33 is cleared before leaving.
        Block_22:;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            uint val90 = 0u;
            ctx.N = (int)(val90) < 0;
            ctx.Z = val90 == 0;
            ctx.R0 = val90;
            Memory.Write8(ctx.R6, (byte)ctx.R0);
        // Common epilogue for all finishing paths: first the 28-byte local area is dropped.
        Block_27:;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 28;
            uint sp2 = ctx.R13;
            uint addr3 = sp2;
            ctx.R3 = Memory.Read32(addr3, 1184974497);
            ctx.R4 = Memory.Read32(addr3 + 4, 1184974497);
            ctx.R5 = Memory.Read32(addr3 + 8, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr3, 3);
            ctx.R13 = sp2 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint sp3 = ctx.R13;
            uint addr4 = sp3;
            // Pops the saved R4-R7 in the order they were pushed.
            ctx.R4 = Memory.Read32(addr4, 1191200512);
            ctx.R5 = Memory.Read32(addr4 + 4, 1191200512);
            ctx.R6 = Memory.Read32(addr4 + 8, 1191200512);
            ctx.R7 = Memory.Read32(addr4 + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr4, 4);
            ctx.R13 = sp3 + 16;
            uint sp4 = ctx.R13;
            uint addr5 = sp4;
            // The saved R14 is popped into R0 and used as the jump target, so R0 holds that word
            // on return.
            ctx.R0 = Memory.Read32(addr5, 0);
            ctx.R13 = sp4 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the entry return address is an ordinary return to the caller, and
            // nothing more is done.
            if ((target & 0xFFFFFFFE) != thumbAddr)
            {
                // A different target inside this fixed span is rejected with Recomp.JumpError
                // instead of being followed.
                if ((target & 0xFFFFFFFE) >= 134483362 && (target & 0xFFFFFFFE) < 134484022)
                {
                    throw Recomp.JumpError("sub_8040DA0", 134484020, target);
                }

                // Any other target is handed to Recomp.IndirectJump, which continues execution
                // from there.
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
