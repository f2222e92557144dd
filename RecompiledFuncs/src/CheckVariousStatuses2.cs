/*
 * Two routines run a chain of byte checks on a structure whose pointer is stored 112 bytes past
 * R0, and each returns a 0 or 1 verdict in R0. They work only on the shared RecompContext
 * registers and emulated memory. Every executed step is charged to the global Cycles counter, and
 * scheduler events are checked once, at entry. CheckVariousStatuses2 returns 1 as soon as any
 * listed field holds a listed value; sub_8070BC0 first calls IsChargingAnyTwoTurnMove and
 * ShouldMonsterRunAway, then returns 0 on any match and 1 only when every test fails. Each pushes
 * registers onto the emulated stack and pops them before its return jump, so R13 ends where it
 * started.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using u32 = System.UInt32;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes a structure address in R0 and a flag in R1, of which only the low byte counts, and
        /// returns 1 in R0 if any checked field matches, else 0. The flag decides whether the field
        /// at offset 232 is tested at all. On return, N and Z reflect R0, and R1 holds the popped
        /// return target.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void CheckVariousStatuses2(RecompContext ctx)
        {
            // Bit 0 is cleared so the target popped at the end can be compared with it whatever
            // its state bit.
            uint savedReturnAddr = ctx.R14 & ~1u;
            // Pending events are handled before any register or memory work; this is the routine's
            // only event check.
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            // Pushes R14 by writing it just below R13 and then lowering R13 by 4, which the pop at
            // L1 undoes.
            var tmp = ctx.R13;
            Write32(tmp - 4, ctx.R14);
            ctx.R13 -= 4;
            // The shift moves the low byte of R1 into the top bits, so the zero test ignores bits
            // 8 to 31; for R1 = 256 the result is 0 and the offset-232 check is skipped.
            ctx.R1 = ctx.R1 << 24;
            // R2 keeps the loaded structure pointer for every later field read, while R0 is reused
            // as scratch.
            ctx.R2 = Word((ctx.R0 + 112), 3489976324);
            u32 nz = ctx.R1;
            ctx.Z = nz == 0;
            // A zero flag byte goes straight to the offset-168 checks, paying only a fetch cost.
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 232;
                // The byte at offset 232 equal to 1 returns 1.
                ctx.R0 = Read8((ctx.R0), 3491483675);
                u32 a_rn = ctx.R0;
                u32 b_op2 = 1;
                u32 result = a_rn - b_op2;
                ctx.Z = result == 0;
                ctx.C = a_rn >= b_op2;
                ctx.V = ((a_rn ^ b_op2) & (a_rn ^ result)) >> 31 != 0;
                if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 168;
            // One byte at offset 168 is compared with 1, 5 and 3 in turn without being reloaded;
            // any match jumps to L0.
            ctx.R0 = Read8((ctx.R0), 3491155990);
            u32 a_rn0 = ctx.R0;
            u32 b_op20 = 1;
            u32 result0 = a_rn0 - b_op20;
            ctx.Z = result0 == 0;
            ctx.C = a_rn0 >= b_op20;
            ctx.V = ((a_rn0 ^ b_op20) & (a_rn0 ^ result0)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            // A failed compare adds the fall-through fetch cost, while a match adds ROMFetch(1, 1,
            // ...) before jumping; every check below follows this pattern.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            u32 a_rn1 = ctx.R0;
            u32 b_op21 = 5;
            u32 result1 = a_rn1 - b_op21;
            ctx.Z = result1 == 0;
            ctx.C = a_rn1 >= b_op21;
            ctx.V = ((a_rn1 ^ b_op21) & (a_rn1 ^ result1)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            u32 a_rn2 = ctx.R0;
            u32 b_op22 = 3;
            u32 result2 = a_rn2 - b_op22;
            ctx.Z = result2 == 0;
            ctx.C = a_rn2 >= b_op22;
            ctx.V = ((a_rn2 ^ b_op22) & (a_rn2 ^ result2)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 188;
            // The byte at offset 188 returns 1 when it is 3 or 7.
            ctx.R0 = Read8((ctx.R0), 3490566157);
            u32 a_rn3 = ctx.R0;
            u32 b_op23 = 3;
            u32 result3 = a_rn3 - b_op23;
            ctx.Z = result3 == 0;
            ctx.C = a_rn3 >= b_op23;
            ctx.V = ((a_rn3 ^ b_op23) & (a_rn3 ^ result3)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            u32 a_rn4 = ctx.R0;
            u32 b_op24 = 7;
            u32 result4 = a_rn4 - b_op24;
            ctx.Z = result4 == 0;
            ctx.C = a_rn4 >= b_op24;
            ctx.V = ((a_rn4 ^ b_op24) & (a_rn4 ^ result4)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 176;
            // The byte at offset 176 equal to 6 returns 1.
            ctx.R0 = Read8((ctx.R0), 3490107398);
            u32 a_rn5 = ctx.R0;
            u32 b_op25 = 6;
            u32 result5 = a_rn5 - b_op25;
            ctx.Z = result5 == 0;
            ctx.C = a_rn5 >= b_op25;
            ctx.V = ((a_rn5 ^ b_op25) & (a_rn5 ^ result5)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 250;
            // The byte at offset 250 reverses the test, so any nonzero value returns 1 and only 0
            // continues to the 0 result. Subtracting 0 sets Z exactly when the byte is 0, and it
            // always sets C because every unsigned value is at least 0.
            ctx.R0 = Read8((ctx.R0), 3506557185);
            u32 a_rn6 = ctx.R0;
            u32 b_op26 = 0;
            u32 result6 = a_rn6 - b_op26;
            ctx.Z = result6 == 0;
            ctx.C = a_rn6 >= b_op26;
            ctx.V = ((a_rn6 ^ b_op26) & (a_rn6 ^ result6)) >> 31 != 0;
            if (!ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Every test failed, so R0 becomes 0, with N clear and Z set as a flag-setting move
            // leaves them.
            u32 rd = 0;
            ctx.N = (int)rd < 0;
            ctx.Z = rd == 0;
            ctx.R0 = rd;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L1;
// Reached from any match; R0 becomes 1 with N and Z clear.
L0:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            u32 rd1 = 1;
            ctx.N = (int)rd1 < 0;
            ctx.Z = rd1 == 0;
            ctx.R0 = rd1;
L1:
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            var tmp1 = ctx.R13;
            var tmp2 = tmp1;
            ctx.R1 = Read32(tmp2, 0);
            ctx.R13 = tmp1 + 4;
            uint target0 = ctx.R1;
            // The jump cost depends on whether bit 0 of the target is set.
            Cycles += JumpCycles(target0, (target0 & 1) != 0);
            // When the popped target equals the address saved at entry, the C# return hands
            // control back to the caller; any other target is dispatched.
            if ((target0 & ~1u) != savedReturnAddr)
            {
                // Unsigned subtraction turns targets below 134679406 into huge values, so only
                // targets from 134679406 up to 79 bytes past it throw. For example, a target 100
                // bytes past it gives 100, which is not below 80, so it goes to IndirectJump.
                if ((target0 & ~1u) - 134679406 < 80) { throw JumpError("CheckVariousStatuses2", 134679484, target0); }
                IndirectJump(ctx, target0);
            }
            return;
        }

        /// <summary>
        /// Takes a structure address in R0, keeps it in R4 and the pointer loaded from offset 112
        /// in R5. It returns 1 in R0 only when both callees return a zero low byte and no field
        /// check matches; any match returns 0. R4 to R6 are restored from the stack, but R1 to R3
        /// are not preserved.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void sub_8070BC0(RecompContext ctx)
        {
            uint savedReturnAddr = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            // Pushes R4, R5, R6 and R14 as one 16-byte block with R4 at the lowest address; the
            // epilogue pops them in the same order.
            var tmp = ctx.R13;
            ctx.R13 = tmp - 16;
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R6);
            Write32(ctx.R13 + 12, ctx.R14);
            // Cycles are reduced by SequentialSaving for the 4-word block at the new R13.
            Cycles -= SequentialSaving(ctx.R13, 4);
            // Adding 0 copies R0 into R4 and leaves C and V clear: rd0 < rn0 cannot hold, and the
            // overflow mask is 0 when rd0 equals rn0.
            u32 rn0 = ctx.R0;
            u32 rd0 = rn0 + 0;
            ctx.C = rd0 < rn0;
            ctx.V = ((rn0 ^ rd0) & (0 ^ rd0)) >> 31 != 0;
            ctx.R4 = rd0;
            ctx.R5 = Word((ctx.R4 + 112), 4159109094);
            // R1 is zeroed before the call, so the callee sees R0 as the structure address and R1
            // as 0.
            u32 nz = 0;
            ctx.N = (int)nz < 0;
            ctx.Z = nz == 0;
            ctx.R1 = nz;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The return address has bit 0 set; TryResumeAt receives the even value one below it.
            ctx.R14 = 134679501;
            Funcs.IsChargingAnyTwoTurnMove(ctx);
            // If the callee is unwinding and resuming here fails, this routine leaves at once
            // without running its epilogue, so the 16-byte frame stays pushed.
            if (IsUnwinding && !TryResumeAt(134679500)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the callee's result is tested, and a nonzero byte returns 0.
            ctx.R0 = ctx.R0 << 24;
            u32 a_rn = ctx.R0;
            u32 b_op2 = 0;
            u32 result = a_rn - b_op2;
            ctx.Z = result == 0;
            ctx.C = a_rn >= b_op2;
            ctx.V = ((a_rn ^ b_op2) & (a_rn ^ result)) >> 31 != 0;
            if (!ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // R6 keeps the address of offset 168 so that the same byte can be read again later
            // into R2.
            ctx.R6 = ctx.R5;
            ctx.R6 = ctx.R6 + 168;
            // The byte at offset 168 equal to 4 or 3 returns 0.
            ctx.R0 = Read8((ctx.R6), 3493646396);
            u32 a_rn1 = ctx.R0;
            u32 b_op21 = 4;
            u32 result1 = a_rn1 - b_op21;
            ctx.Z = result1 == 0;
            ctx.C = a_rn1 >= b_op21;
            ctx.V = ((a_rn1 ^ b_op21) & (a_rn1 ^ result1)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            u32 a_rn2 = ctx.R0;
            u32 b_op22 = 3;
            u32 result2 = a_rn2 - b_op22;
            ctx.Z = result2 == 0;
            ctx.C = a_rn2 >= b_op22;
            ctx.V = ((a_rn2 ^ b_op22) & (a_rn2 ^ result2)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // R0 becomes R4, the original structure address, as the argument for
            // ShouldMonsterRunAway; the add with 0 also sets all four flags.
            u32 rn = ctx.R4;
            u32 rd = rn + 0;
            ctx.N = (int)rd < 0;
            ctx.Z = rd == 0;
            ctx.C = rd < rn;
            ctx.V = ((rn ^ rd) & (0 ^ rd)) >> 31 != 0;
            ctx.R0 = rd;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134679527;
            Funcs.ShouldMonsterRunAway(ctx);
            if (IsUnwinding && !TryResumeAt(134679526)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // A nonzero low byte from ShouldMonsterRunAway returns 0.
            ctx.R0 = ctx.R0 << 24;
            u32 a_rn3 = ctx.R0;
            u32 b_op23 = 0;
            u32 result3 = a_rn3 - b_op23;
            ctx.Z = result3 == 0;
            ctx.C = a_rn3 >= b_op23;
            ctx.V = ((a_rn3 ^ b_op23) & (a_rn3 ^ result3)) >> 31 != 0;
            if (!ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 236;
            // The byte at offset 236 equal to 1 returns 0.
            ctx.R0 = Read8((ctx.R0), 3492794415);
            u32 a_rn4 = ctx.R0;
            u32 b_op24 = 1;
            u32 result4 = a_rn4 - b_op24;
            ctx.Z = result4 == 0;
            ctx.C = a_rn4 >= b_op24;
            ctx.V = ((a_rn4 ^ b_op24) & (a_rn4 ^ result4)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 176;
            // The byte at offset 176 stays in R1 for four tests: 6 and 1 here, then 3 and 4 after
            // the offset-168 and offset-228 checks.
            ctx.R1 = Read8((ctx.R0), 3492466730);
            u32 a_rn5 = ctx.R1;
            u32 b_op25 = 6;
            u32 result5 = a_rn5 - b_op25;
            ctx.Z = result5 == 0;
            ctx.C = a_rn5 >= b_op25;
            ctx.V = ((a_rn5 ^ b_op25) & (a_rn5 ^ result5)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            u32 a_rn6 = ctx.R1;
            u32 b_op26 = 1;
            u32 result6 = a_rn6 - b_op26;
            ctx.Z = result6 == 0;
            ctx.C = a_rn6 >= b_op26;
            ctx.V = ((a_rn6 ^ b_op26) & (a_rn6 ^ result6)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 188;
            // R3 gets the byte at offset 188, and R4 is then overwritten with that field's
            // address. From here on R4 no longer holds the structure address; it is read through
            // at the end and restored from the stack on return.
            ctx.R3 = Read8((ctx.R0), 721562370);
            ctx.R4 = ctx.R0;
            u32 a_rn7 = ctx.R3;
            u32 b_op27 = 2;
            u32 result7 = a_rn7 - b_op27;
            ctx.Z = result7 == 0;
            ctx.C = a_rn7 >= b_op27;
            ctx.V = ((a_rn7 ^ b_op27) & (a_rn7 ^ result7)) >> 31 != 0;
            // The byte at offset 188 equal to 2 returns 0.
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // The offset-168 byte is read a second time through R6 into R2, which is tested for 1
            // here and for 5 after the offset-228 check.
            ctx.R2 = Read8((ctx.R6), 3491745823);
            u32 a_rn8 = ctx.R2;
            u32 b_op28 = 1;
            u32 result8 = a_rn8 - b_op28;
            ctx.Z = result8 == 0;
            ctx.C = a_rn8 >= b_op28;
            ctx.V = ((a_rn8 ^ b_op28) & (a_rn8 ^ result8)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 228;
            // The byte at offset 228 equal to 1 returns 0.
            ctx.R0 = Read8((ctx.R0), 3491418138);
            u32 a_rn9 = ctx.R0;
            u32 b_op29 = 1;
            u32 result9 = a_rn9 - b_op29;
            ctx.Z = result9 == 0;
            ctx.C = a_rn9 >= b_op29;
            ctx.V = ((a_rn9 ^ b_op29) & (a_rn9 ^ result9)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            u32 a_rn10 = ctx.R2;
            u32 b_op210 = 5;
            u32 result10 = a_rn10 - b_op210;
            ctx.Z = result10 == 0;
            ctx.C = a_rn10 >= b_op210;
            ctx.V = ((a_rn10 ^ b_op210) & (a_rn10 ^ result10)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            // R3, the offset-188 byte, equal to 1 returns 0.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            u32 a_rn11 = ctx.R3;
            u32 b_op211 = 1;
            u32 result11 = a_rn11 - b_op211;
            ctx.Z = result11 == 0;
            ctx.C = a_rn11 >= b_op211;
            ctx.V = ((a_rn11 ^ b_op211) & (a_rn11 ^ result11)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // R1, still the offset-176 byte, is tested for 3 and then 4.
            u32 a_rn12 = ctx.R1;
            u32 b_op212 = 3;
            u32 result12 = a_rn12 - b_op212;
            ctx.Z = result12 == 0;
            ctx.C = a_rn12 >= b_op212;
            ctx.V = ((a_rn12 ^ b_op212) & (a_rn12 ^ result12)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            u32 a_rn13 = ctx.R1;
            u32 b_op213 = 4;
            u32 result13 = a_rn13 - b_op213;
            ctx.Z = result13 == 0;
            ctx.C = a_rn13 >= b_op213;
            ctx.V = ((a_rn13 ^ b_op213) & (a_rn13 ^ result13)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 232;
            // R1 now takes the byte at offset 232, replacing the offset-176 value; it is tested
            // for 2 here and for 1 after the offset-200 check.
            ctx.R1 = Read8((ctx.R0), 3490566157);
            u32 a_rn14 = ctx.R1;
            u32 b_op214 = 2;
            u32 result14 = a_rn14 - b_op214;
            ctx.Z = result14 == 0;
            ctx.C = a_rn14 >= b_op214;
            ctx.V = ((a_rn14 ^ b_op214) & (a_rn14 ^ result14)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 200;
            // The byte at offset 200 equal to 2 returns 0.
            ctx.R0 = Read8((ctx.R0), 3490238472);
            u32 a_rn15 = ctx.R0;
            u32 b_op215 = 2;
            u32 result15 = a_rn15 - b_op215;
            ctx.Z = result15 == 0;
            ctx.C = a_rn15 >= b_op215;
            ctx.V = ((a_rn15 ^ b_op215) & (a_rn15 ^ result15)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            u32 a_rn16 = ctx.R1;
            u32 b_op216 = 1;
            u32 result16 = a_rn16 - b_op216;
            ctx.Z = result16 == 0;
            ctx.C = a_rn16 >= b_op216;
            ctx.V = ((a_rn16 ^ b_op216) & (a_rn16 ^ result16)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // The offset-188 byte is read again through R4, and a value of 7 or 3 returns 0.
            ctx.R0 = Read8((ctx.R4), 3489910787);
            u32 a_rn17 = ctx.R0;
            u32 b_op217 = 7;
            u32 result17 = a_rn17 - b_op217;
            ctx.Z = result17 == 0;
            ctx.C = a_rn17 >= b_op217;
            ctx.V = ((a_rn17 ^ b_op217) & (a_rn17 ^ result17)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            u32 a_rn18 = ctx.R0;
            u32 b_op218 = 3;
            u32 result18 = a_rn18 - b_op218;
            ctx.Z = result18 == 0;
            ctx.C = a_rn18 >= b_op218;
            ctx.V = ((a_rn18 ^ b_op218) & (a_rn18 ^ result18)) >> 31 != 0;
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); goto L0; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // No check matched, so R0 becomes 1.
            u32 rd1 = 1;
            ctx.N = (int)rd1 < 0;
            ctx.Z = rd1 == 0;
            ctx.R0 = rd1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L1;
// Every match lands here and sets R0 to 0, with Z set.
L0:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            u32 rd2 = 0;
            ctx.N = (int)rd2 < 0;
            ctx.Z = rd2 == 0;
            ctx.R0 = rd2;
L1:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var tmp1 = ctx.R13;
            var tmp2 = tmp1;
            ctx.R4 = Read32(tmp2, 1191724808);
            ctx.R5 = Read32(tmp2 + 4, 1191724808);
            ctx.R6 = Read32(tmp2 + 8, 1191724808);
            // Cycles are reduced by SequentialSaving for the three consecutive loads.
            Cycles -= SequentialSaving(tmp2, 3);
            ctx.R13 = tmp1 + 12;
            var tmp3 = ctx.R13;
            var tmp4 = tmp3;
            ctx.R1 = Read32(tmp4, 0);
            ctx.R13 = tmp3 + 4;
            uint target0 = ctx.R1;
            Cycles += JumpCycles(target0, (target0 & 1) != 0);
            // A target that matches the saved address returns to the C# caller; any other target
            // is dispatched as in CheckVariousStatuses2.
            if ((target0 & ~1u) != savedReturnAddr)
            {
                // Targets from 134679490 up to 155 bytes past it throw JumpError. Any other target
                // goes to IndirectJump, including one below 134679490, which the unsigned
                // subtraction turns into a huge value.
                if ((target0 & ~1u) - 134679490 < 156) { throw JumpError("sub_8070BC0", 134679644, target0); }
                IndirectJump(ctx, target0);
            }
            return;
        }
    }
}
