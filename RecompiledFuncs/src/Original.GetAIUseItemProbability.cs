/*
 * Computes a small integer score in R0 by running a guest Thumb routine against the emulated
 * register context `ctx`, charging cycles to `Scheduler` as it goes. A byte read through R1
 * selects one of 205 jump-table entries, which branch to 33 case labels. Most cases read fields of
 * a record whose address is the word at R0+112. Many cases call helpers such as
 * `IsAdjacentToEnemy` or `FixedPointToInt` with R4 or a field as the argument, then pick one
 * constant for R6. Nearly every case ends at a shared tail that copies R6 to R0, pops the saved
 * registers and returns through the popped link value. A few cases load R0 directly and skip the
 * R6 copy.
 */
namespace RecompiledFuncs;
using System;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Entry uses the guest calling convention: R0 is a pointer kept in R4, R1 points at data
        /// whose byte at offset 2 is the table index, and bits 0 and 1 of R2 are used as flags. The
        /// result is left in R0. The values seen here are 0, 5, 10, 15, 20, 30, 40, 50, 70, 80 and
        /// 100, or 0 up to 99 from the loop case.
        /// </summary>
        public static void GetAIUseItemProbability(LibRecomp.RecompContext ctx)
        {
            // The Thumb bit is cleared so that the link value popped at exit can be compared with
            // this address.
            uint returnAddress = ctx.R14 & ~1U;
            // Each block adds its fetch cost to the shared cycle counter. When the counter reaches
            // `NextEvent`, pending events run before any guest state is touched.
            Scheduler.Cycles += 2 + ROMFetch(9, 1, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            var temp_r13 = ctx.R13;
            // Pushes R4–R7 and LR as five words below the stack pointer, lowest address first.
            // This matches the layout the epilogue reads back.
            var _addr_r13 = temp_r13 - 20;
            Memory.Write32(_addr_r13, ctx.R4);
            Memory.Write32(_addr_r13 + 4, ctx.R5);
            Memory.Write32(_addr_r13 + 8, ctx.R6);
            Memory.Write32(_addr_r13 + 12, ctx.R7);
            Memory.Write32(_addr_r13 + 16, ctx.R14);
            // Credits back the cycles saved by the five stores being sequential.
            Scheduler.Cycles -= SequentialSaving(_addr_r13, 5);
            ctx.R13 = temp_r13 - 20;
            // Reserves one extra word at [R13]. The move loop uses it to keep R2 across a call,
            // and the epilogue drops it before popping.
            ctx.R13 -= 4;
            ctx.R4 = ctx.R0;
            // R3 holds the record address that most cases read offsets from. The loop case and the
            // case at 0x08049378 read it again rather than rely on R3 or R4 staying intact.
            ctx.R3 = Word(ctx.R4 + 112, 536944641u);
            // R6 starts as 0. Any path that reaches the shared tail without assigning R6 therefore
            // returns 0.
            ctx.R6 = 0;
            ctx.R0 = 1;
            // R5 becomes bit 0 of the incoming R2, and R2 becomes bit 1. For example, R2 = 3 gives
            // R5 = 1 and R2 = 1, while R2 = 2 gives R5 = 0 and R2 = 1.
            ctx.R5 = ctx.R2;
            ctx.R5 &= ctx.R0;
            ctx.R2 >>= 1;
            ctx.R0 = 1;
            ctx.R2 &= ctx.R0;
            // The selector byte is reduced by one to form a zero-based index. A byte of 0 wraps to
            // 0xFFFFFFFF, which the following unsigned check rejects.
            ctx.R0 = Memory.Read8(ctx.R1 + 2, 684468428u);
            ctx.R0 -= 1;
            var temp_r0 = ctx.R0;
            var temp_r1 = (uint)0xCC;
            var result = temp_r0 - temp_r1;
            ctx.Z = (result == 0);
            ctx.C = (temp_r0 >= temp_r1);
            // The unsigned "higher than 0xCC" test rejects the index and returns 0. Bytes 1
            // through 0xCD give indices 0 through 0xCC and continue. Byte 0xCE gives 0xCD and is
            // rejected, and byte 0 wraps and is rejected too.
            if(!ctx.C || ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_80494E0;
            }
            Scheduler.Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
            // Each table entry is a 4-byte address at 0x08048F58 + index*4. For example, index 2
            // reads the word at 0x08048F60.
            ctx.R0 <<= 2;
            ctx.R1 = (uint)(0x08048F58);
            ctx.R0 += ctx.R1;
            ctx.R0 = Word(ctx.R0, 0u);
            var switchAddr = ctx.R0;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Table entries hold Thumb addresses with bit 0 possibly set, so it is masked before
            // matching. Many indices share one label.
            switch (switchAddr & ~1U)
            {
                case (uint)0x0804928C: goto loc_804928C;
                case (uint)0x08049296: goto loc_8049296;
                case (uint)0x080492B0: goto loc_80492B0;
                case (uint)0x080492B8: goto loc_80492B8;
                case (uint)0x080492DC: goto loc_80492DC;
                case (uint)0x08049320: goto loc_8049320;
                case (uint)0x0804932C: goto loc_804932C;
                case (uint)0x08049338: goto loc_8049338;
                case (uint)0x0804933C: goto loc_804933C;
                case (uint)0x08049340: goto loc_8049340;
                case (uint)0x08049344: goto loc_8049344;
                case (uint)0x0804935E: goto loc_804935E;
                case (uint)0x08049378: goto loc_8049378;
                case (uint)0x08049394: goto loc_8049394;
                case (uint)0x080493AC: goto loc_80493AC;
                case (uint)0x080493B8: goto loc_80493B8;
                case (uint)0x080493CE: goto loc_80493CE;
                case (uint)0x080493E0: goto loc_80493E0;
                case (uint)0x080493F6: goto loc_80493F6;
                case (uint)0x08049408: goto loc_8049408;
                case (uint)0x08049436: goto loc_8049436;
                case (uint)0x08049454: goto loc_8049454;
                case (uint)0x08049462: goto loc_8049462;
                case (uint)0x0804946A: goto loc_804946A;
                case (uint)0x0804946E: goto loc_804946E;
                case (uint)0x0804947A: goto loc_804947A;
                case (uint)0x0804948E: goto loc_804948E;
                case (uint)0x08049498: goto loc_8049498;
                case (uint)0x080494B2: goto loc_80494B2;
                case (uint)0x080494C2: goto loc_80494C2;
                case (uint)0x080494D6: goto loc_80494D6;
                case (uint)0x080494DA: goto loc_80494DA;
                case (uint)0x080494E0: goto loc_80494E0;
            }
            // A table word that matches none of the listed labels cannot be continued from, so it
            // is reported as an error.
            throw LibRecomp.Recomp.SwitchError("GetAIUseItemProbability", 0x08048F50, switchAddr);
        // Returns 70 when flag bit 0 (R5) is set, and 0 otherwise.
        loc_804928C:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = (ctx.R5 == 0);
            if(!ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_80494E2;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R6 = 0x46;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E2;
        // When flag bit 0 is set, converts the word at R3+0x13C with `FixedPointToInt` and returns
        // 50 if the result is positive. Every other outcome returns 0.
        loc_8049296:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = (ctx.R5 == 0);
            if(!ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_80494E0;
            }
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 2, 0, 1);
            // 0x9E<<1 is 0x13C. The add's flags are computed but never read.
            ctx.R1 = (uint)(0x9E << 1);
            var temp_r3 = ctx.R3;
            var temp_r1_2 = ctx.R1;
            ctx.R0 = temp_r3 + temp_r1_2;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r3);
            ctx.V = ((((ctx.R0 ^ temp_r3) & (temp_r1_2 ^ ctx.R0)) >> 31) != 0);
            ctx.R0 = Word(ctx.R0, 4174706900u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The return link is set to an odd address so that the callee returns in Thumb state.
            ctx.R14 = 0x080492A9;
            // After the helper returns, an unwinding state that cannot resume at 0x080492A8 ends
            // this method at once. The guest registers are left as they are and the stack is not
            // popped.
            Funcs.FixedPointToInt(ctx);
            // Possibly resume at 0x080492A8
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080492A8)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var temp_r0_3 = ctx.R0;
            var temp_r1_3 = (uint)0;
            var result_3 = temp_r0_3 - temp_r1_3;
            ctx.N = ((int)result_3 < 0);
            ctx.Z = (result_3 == 0);
            ctx.C = (temp_r0_3 >= temp_r1_3);
            ctx.V = ((((temp_r0_3 ^ temp_r1_3) & (temp_r0_3 ^ result_3)) >> 31) != 0);
            // A signed result of zero or below falls through to the 0 result. Only a strictly
            // positive value jumps to the fixed 50.
            if(ctx.Z || ctx.N != ctx.V){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_804948A;
            }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E0;
        // Returns 50 when flag bit 0 is set, otherwise 0. The comparison with 0 is just a non-zero
        // test of R5.
        loc_80492B0:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var temp_r5 = ctx.R5;
            var temp_r1_4 = (uint)0;
            var result_4 = temp_r5 - temp_r1_4;
            ctx.Z = (result_4 == 0);
            ctx.C = (temp_r5 >= temp_r1_4);
            ctx.V = ((((temp_r5 ^ temp_r1_4) & (temp_r5 ^ result_4)) >> 31) != 0);
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_804948A;
            }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E0;
        // Compares the signed halfwords at R3+14 (R1) and R3+16 (R0). The case continues only when
        // R1 is less than R0. Otherwise it returns the default R6 of 0.
        loc_80492B8:
            Scheduler.Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
            ctx.R2 = (uint)14;
            ctx.R1 = SignedHalfword(ctx.R3 + ctx.R2, 1587043992u);
            ctx.R2 = (uint)16;
            ctx.R0 = SignedHalfword(ctx.R3 + ctx.R2, 3674266368u);
            var temp_r1_5 = ctx.R1;
            var temp_r0_5 = ctx.R0;
            var result_5 = temp_r1_5 - temp_r0_5;
            ctx.N = ((int)result_5 < 0);
            ctx.V = ((((temp_r1_5 ^ temp_r0_5) & (temp_r1_5 ^ result_5)) >> 31) != 0);
            if(ctx.N != ctx.V){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_80494E2;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var temp_r0_6 = ctx.R0;
            var temp_r1_6 = (uint)0;
            var result_6 = temp_r0_6 - temp_r1_6;
            ctx.N = ((int)result_6 < 0);
            ctx.V = ((((temp_r0_6 ^ temp_r1_6) & (temp_r0_6 ^ result_6)) >> 31) != 0);
            // A negative R0 gets 3 added before the arithmetic shift, so the divide by 4 rounds
            // toward zero. For example, -5 becomes -2 after the add and shift, not -2 from
            // flooring's -2 alone… rather, -5+3 = -2, and -2>>2 = -1, which is -5/4 truncated.
            if(ctx.N == ctx.V){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 += 3; // adds R0, #3
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // R0 is now the field at +16 divided by 4. For example, R1 = 10 and R0 = 50 give 50/4
            // = 12, and since 10 ≤ 12 the case continues.
            ctx.R0 = (uint)((int)ctx.R0 >> 2);
            var temp_r1_7 = ctx.R1;
            var temp_r0_7 = ctx.R0;
            var result_7 = temp_r1_7 - temp_r0_7;
            ctx.N = ((int)result_7 < 0);
            ctx.Z = (result_7 == 0);
            ctx.V = ((((temp_r1_7 ^ temp_r0_7) & (temp_r1_7 ^ result_7)) >> 31) != 0);
            // When R1 is greater than the quarter value, the case returns the default 0. Only R1 ≤
            // R0/4 goes on to the flag test.
            if(ctx.Z || ctx.N != ctx.V){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_80494E2;
            }
            // With flag bit 0 clear, the adjacency test at 0x08049420 decides between 50 and 100.
            // With it set, the result is a fixed 50.
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = (ctx.R5 == 0);
            if(!ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_8049420;
            }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_8049432;
        // Scores four 8-byte entries starting at R3+0x118 (0x8C<<1). R5 and R7 both walk the
        // entries, and R2 counts down from 3.
        loc_80492DC:
            Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R6 = 0;
            ctx.R0 = (uint)(0x8C << 1);
            ctx.R5 = ctx.R3 + ctx.R0;
            ctx.R7 = ctx.R5;
            ctx.R2 = 3;
        loc_80492E8:
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // The loop head polls pending events, because the loop can run four times before
            // reaching the tail.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);
            ctx.R0 = 1;
            // Only entries whose first byte has bit 0 set are scored. The others are skipped with
            // no call.
            ctx.R0 &= ctx.R1;
            ctx.Z = (ctx.R0 == 0);
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R5 + 4, 3506491648u);
                ctx.Z = (ctx.R0 == 0);
                if(!ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // An entry whose byte at +4 is zero adds 30.
                    ctx.R6 += 0x1E;
                }
                Scheduler.Cycles += 1 + ROMFetch(0, 1, 3, 0, 1);
                // R4 is overwritten with the entry's byte at +4. The caller's pointer in R4 is no
                // longer needed on this path, because the tail restores R4 from the stack.
                ctx.R4 = Memory.Read8(ctx.R5 + 4, 2449510912u);
                var temp_r7 = ctx.R7;
                var temp_r1_8 = (uint)0;
                ctx.R0 = temp_r7 + temp_r1_8;
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = (ctx.R0 == 0);
                ctx.C = (ctx.R0 < temp_r7);
                ctx.V = ((((ctx.R0 ^ temp_r7) & (temp_r1_8 ^ ctx.R0)) >> 31) != 0);
                // R2, the loop counter, is parked in the scratch word because the `GetMoveBasePP`
                // call may change low registers. The counter is reloaded right after the call.
                Memory.Write32(ctx.R13, ctx.R2);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08049305;
                Funcs.GetMoveBasePP(ctx);
                // Possibly resume at 0x08049304
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08049304)) return;
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R2 = Word(ctx.R13, 3489714176u);
                var temp_r4 = ctx.R4;
                var result_8 = temp_r4 - ctx.R0;
                ctx.Z = (result_8 == 0);
                // When the byte at +4 differs from the value returned for this entry, 6 more is
                // added. For example, an entry with +4 byte 0 and a non-zero return adds 30 + 6 =
                // 36.
                if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 += 6;
                }
            }
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R5 += 8;
            ctx.R7 += 8;
            // The loop runs while the decremented count is signed non-negative. Counts 3, 2, 1 and
            // 0 each take one pass, so exactly four entries are examined.
            ctx.R2 -= 1; // SUBS R2, R2, #1
            var temp_r2 = ctx.R2;
            var temp_r1_9 = (uint)0;
            var result_9 = temp_r2 - temp_r1_9;
            ctx.N = ((int)result_9 < 0);
            ctx.V = ((((temp_r2 ^ temp_r1_9) & (temp_r2 ^ result_9)) >> 31) != 0);
            if(ctx.N == ctx.V){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80492E8; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var temp_r6 = ctx.R6;
            var temp_r0_10 = (uint)0x62;
            var result_10 = temp_r6 - temp_r0_10;
            ctx.N = ((int)result_10 < 0);
            ctx.Z = (result_10 == 0);
            ctx.V = ((((temp_r6 ^ temp_r0_10) & (temp_r6 ^ result_10)) >> 31) != 0);
            // Totals above 0x62 (98) are clamped to 0x63 (99). The sum can reach 4 × 36 = 144, so
            // the clamp keeps the result at 99 or below.
            if(!ctx.Z && ctx.N == ctx.V){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_80494E2;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R6 = 0x63;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E2;
        // Returns 80 when `MonsterHasNegativeStatus(R4)` gives a non-zero low byte, and 0
        // otherwise. R6 is preset to 0 for the shared test at 0x080494BC.
        loc_8049320:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_11 = ctx.R4;
            var temp_r1_11 = (uint)0;
            ctx.R0 = temp_r4_11 + temp_r1_11;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r4_11);
            ctx.V = ((((ctx.R0 ^ temp_r4_11) & (temp_r1_11 ^ ctx.R0)) >> 31) != 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08049327;
            Funcs.MonsterHasNegativeStatus(ctx);
            // Possibly resume at 0x08049326
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08049326)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the helper's result. The later zero
            // test therefore ignores bits 8–31.
            ctx.R0 <<= 24;
            ctx.R6 = (uint)0;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494BC;
        // Reads the byte at R3+20 and uses the threshold check at 0x0804932E shared with the +21,
        // +22 and +23 cases.
        loc_804932C:
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 0, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 20, 687417593u);
        loc_804932E:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // This block is a join point for four cases, so pending events are polled here.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            ctx.R6 = 0x64;
            var temp_r0_12 = ctx.R0;
            var temp_r1_12 = (uint)0xF9;
            var result_12 = temp_r0_12 - temp_r1_12;
            ctx.Z = (result_12 == 0);
            ctx.C = (temp_r0_12 >= temp_r1_12);
            // A byte of 0xF9 (249) or below returns 100. Bytes 250–255 return 0. R6 is already set
            // to 100 before the compare, so the low branch just keeps it.
            if(ctx.C && !ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_80494E2;
            }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E0;
        // The byte at offset +21 is checked the same way; the next two labels use +22 and +23.
        loc_8049338:
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 21, 2107145624u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_804932E;
        loc_804933C:
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 22, 2111339992u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_804932E;
        loc_8049340:
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 23, 754986240u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_804932E;
        // Only runs when flag bit 0 is clear; otherwise returns 0. It returns 100 when
        // `IsAdjacentToEnemy(R4)` is zero and 10 when non-zero.
        loc_8049344:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = (ctx.R5 == 0);
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_80494E0;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_13 = ctx.R4;
            var temp_r1_13 = (uint)0;
            ctx.R0 = temp_r4_13 + temp_r1_13;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r4_13);
            ctx.V = ((((ctx.R0 ^ temp_r4_13) & (temp_r1_13 ^ ctx.R0)) >> 31) != 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08049351;
            Funcs.IsAdjacentToEnemy(ctx);
            // Possibly resume at 0x08049350
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08049350)) return;
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R6 = 0x64;
            ctx.Z = (ctx.R0 == 0);
            if(!ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_80494E2;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R6 = 0xA;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E2;
        // A non-zero `CanSeeInvisibleMonsters(R4)` returns 0 at once. Otherwise the adjacency
        // result picks 5 (zero) or 80 (non-zero) through the shared test.
        loc_804935E:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_14 = ctx.R4;
            var temp_r1_14 = (uint)0;
            ctx.R0 = temp_r4_14 + temp_r1_14;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r4_14);
            ctx.V = ((((ctx.R0 ^ temp_r4_14) & (temp_r1_14 ^ ctx.R0)) >> 31) != 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08049365;
            Funcs.CanSeeInvisibleMonsters(ctx);
            // Possibly resume at 0x08049364
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08049364)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            var temp_r0_15 = ctx.R0;
            var temp_r1_15 = (uint)0;
            var result_15 = temp_r0_15 - temp_r1_15;
            ctx.Z = (result_15 == 0);
            ctx.C = (temp_r0_15 >= temp_r1_15);
            ctx.V = ((((temp_r0_15 ^ temp_r1_15) & (temp_r0_15 ^ result_15)) >> 31) != 0);
            // Jumps to 0x080494A2, which writes 0 straight into R0 and bypasses R6.
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_80494A2;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_16 = ctx.R4;
            var temp_r1_16 = (uint)0;
            ctx.R0 = temp_r4_16 + temp_r1_16;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r4_16);
            ctx.V = ((((ctx.R0 ^ temp_r4_16) & (temp_r1_16 ^ ctx.R0)) >> 31) != 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08049373;
            Funcs.IsAdjacentToEnemy(ctx);
            // Possibly resume at 0x08049372
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08049372)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R6 = (uint)5;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494BC;
        // Reloads the record pointer from R4+112 and reads the word at +0x104 (0x82<<1). A signed
        // value above 3 returns 0.
        loc_8049378:
            Scheduler.Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
            ctx.R0 = Word(ctx.R4 + 112, 4784201u);
            ctx.R1 = (uint)(0x82 << 1);
            ctx.R0 += ctx.R1;
            ctx.R0 = Word(ctx.R0, 3707821312u);
            var temp_r0_17 = ctx.R0;
            var temp_r1_17 = (uint)3;
            var result_17 = temp_r0_17 - temp_r1_17;
            ctx.N = ((int)result_17 < 0);
            ctx.Z = (result_17 == 0);
            ctx.C = (temp_r0_17 >= temp_r1_17);
            ctx.V = ((((temp_r0_17 ^ temp_r1_17) & (temp_r0_17 ^ result_17)) >> 31) != 0);
            // Values of 3 or below, including negatives, go on to the adjacency test, which gives
            // 5 or 80.
            if(ctx.Z || ctx.N != ctx.V){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_80494A2;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_18 = ctx.R4;
            var temp_r1_18 = (uint)0;
            ctx.R0 = temp_r4_18 + temp_r1_18;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r4_18);
            ctx.V = ((((ctx.R0 ^ temp_r4_18) & (temp_r1_18 ^ ctx.R0)) >> 31) != 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804938F;
            Funcs.IsAdjacentToEnemy(ctx);
            // Possibly resume at 0x0804938E
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804938E)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R6 = (uint)5;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494BC;
        // The byte at R3+0xE8 equal to 2 returns 0. Any other value goes to the adjacency test for
        // 5 or 80.
        loc_8049394:
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R3;
            ctx.R0 += 0xE8;
            ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
            var temp_r0_19 = ctx.R0;
            var temp_r1_19 = (uint)2;
            var result_19 = temp_r0_19 - temp_r1_19;
            ctx.Z = (result_19 == 0);
            ctx.C = (temp_r0_19 >= temp_r1_19);
            ctx.V = ((((temp_r0_19 ^ temp_r1_19) & (temp_r0_19 ^ result_19)) >> 31) != 0);
            if(!ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }else{
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loc_80494A2;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_20 = ctx.R4;
            var temp_r1_20 = (uint)0;
            ctx.R0 = temp_r4_20 + temp_r1_20;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r4_20);
            ctx.V = ((((ctx.R0 ^ temp_r4_20) & (temp_r1_20 ^ ctx.R0)) >> 31) != 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080493A7;
            Funcs.IsAdjacentToEnemy(ctx);
            // Possibly resume at 0x080493A6
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080493A6)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R6 = (uint)5;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494BC;
        // Only a byte of 4 at R3+0xAC continues, to the 30-or-80 adjacency check at 0x080494B2.
        // Every other value returns 0.
        loc_80493AC:
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R3;
            ctx.R0 += 0xAC;
            ctx.R0 = Memory.Read8(ctx.R0, 3514159477u);
            var temp_r0_21 = ctx.R0;
            var temp_r1_21 = (uint)4;
            var result_21 = temp_r0_21 - temp_r1_21;
            ctx.Z = (result_21 == 0);
            ctx.C = (temp_r0_21 >= temp_r1_21);
            ctx.V = ((((temp_r0_21 ^ temp_r1_21) & (temp_r0_21 ^ result_21)) >> 31) != 0);
            if(!ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494A2; }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494B2;
        // The byte at R3+0xBC equal to 2 returns 0. Otherwise adjacency picks 15 (not adjacent) or
        // 80.
        loc_80493B8:
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R3;
            ctx.R0 += 0xBC;
            ctx.R0 = Memory.Read8(ctx.R0, 3496988783u);
            var temp_r0_22 = ctx.R0;
            var temp_r1_22 = (uint)2;
            var result_22 = temp_r0_22 - temp_r1_22;
            ctx.Z = (result_22 == 0);
            ctx.C = (temp_r0_22 >= temp_r1_22);
            ctx.V = ((((temp_r0_22 ^ temp_r1_22) & (temp_r0_22 ^ result_22)) >> 31) != 0);
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494A2; }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_23 = ctx.R4;
            var temp_r1_23 = (uint)0;
            ctx.R0 = temp_r4_23 + temp_r1_23;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r4_23);
            ctx.V = ((((ctx.R0 ^ temp_r4_23) & (temp_r1_23 ^ ctx.R0)) >> 31) != 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080493C9;
            Funcs.IsAdjacentToEnemy(ctx);
            // Possibly resume at 0x080493C8
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080493C8)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R6 = (uint)15;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494BC;
        // Subtracting 2 and masking to 8 bits turns the range check into one unsigned compare.
        // Byte 2 gives 0 and byte 3 gives 1, and both pass. Byte 1 gives 0xFF and byte 0 gives
        // 0xFE, and both fail.
        loc_80493CE:
            Scheduler.Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = ctx.R3;
            ctx.R0 += 0xAC;
            ctx.R0 = Memory.Read8(ctx.R0, 100664832u);
            ctx.R0 -= 2; // SUBS R0, R0, #2
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            var temp_r0_24 = ctx.R0;
            var temp_r1_24 = (uint)1;
            var result_24 = temp_r0_24 - temp_r1_24;
            ctx.Z = (result_24 == 0);
            ctx.C = (temp_r0_24 >= temp_r1_24);
            ctx.V = ((((temp_r0_24 ^ temp_r1_24) & (temp_r0_24 ^ result_24)) >> 31) != 0);
            // Values that fail the check return 0. Passing values go to 0x08049420 for 50 or 100.
            if(ctx.C && !ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494A2; }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_8049420;
        // The byte at R3+0xE8 equal to 1 returns 0. Any other value goes to adjacency for 5 or 80.
        loc_80493E0:
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R3;
            ctx.R0 += 0xE8;
            ctx.R0 = Memory.Read8(ctx.R0, 3495678043u);
            var temp_r0_25 = ctx.R0;
            var temp_r1_25 = (uint)1;
            var result_25 = temp_r0_25 - temp_r1_25;
            ctx.Z = (result_25 == 0);
            ctx.C = (temp_r0_25 >= temp_r1_25);
            ctx.V = ((((temp_r0_25 ^ temp_r1_25) & (temp_r0_25 ^ result_25)) >> 31) != 0);
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494A2; }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_26 = ctx.R4;
            var temp_r1_26 = (uint)0;
            ctx.R0 = temp_r4_26 + temp_r1_26;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r4_26);
            ctx.V = ((((ctx.R0 ^ temp_r4_26) & (temp_r1_26 ^ ctx.R0)) >> 31) != 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080493F1;
            Funcs.IsAdjacentToEnemy(ctx);
            // Possibly resume at 0x080493F0
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080493F0)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R6 = (uint)5;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494BC;
        // With flag bit 1 (R2) set, control moves to the halfword comparison at 0x0804940C.
        // Otherwise the adjacency result chooses between 5 and 40.
        loc_80493F6:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = (ctx.R2 == 0);
            if(!ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_804940C; }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_27 = ctx.R4;
            var temp_r1_27 = (uint)0;
            ctx.R0 = temp_r4_27 + temp_r1_27;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r4_27);
            ctx.V = ((((ctx.R0 ^ temp_r4_27) & (temp_r1_27 ^ ctx.R0)) >> 31) != 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08049401;
            Funcs.IsAdjacentToEnemy(ctx);
            // Possibly resume at 0x08049400
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08049400)) return;
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R6 = (uint)5;
            ctx.Z = (ctx.R0 == 0);
            // Non-zero adjacency falls through into the next label, so R6 is replaced with 40.
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494E2; }
        // Reached either directly from the table or by fall-through. In both cases it returns 40.
        loc_8049408:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R6 = 0x28;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E2;
        // Same halfword pair as at 0x080492B8. R1 (+14) must be below R0 (+16) to continue.
        loc_804940C:
            Scheduler.Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
            ctx.R2 = (uint)14;
            ctx.R1 = SignedHalfword(ctx.R3 + ctx.R2, 1587043992u);
            ctx.R2 = (uint)16;
            ctx.R0 = SignedHalfword(ctx.R3 + ctx.R2, 3664042596u);
            var temp_r1_28 = ctx.R1;
            var temp_r0_28 = ctx.R0;
            var result_28 = temp_r1_28 - temp_r0_28;
            ctx.N = ((int)result_28 < 0);
            ctx.V = ((((temp_r1_28 ^ temp_r0_28) & (temp_r1_28 ^ result_28)) >> 31) != 0);
            // R6 is still its initial 0 on this path, because the branch at 0x080493F6 happens
            // before R6 is set to 5. Taking this branch therefore returns 0.
            if(ctx.N == ctx.V){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494E2; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var temp_r1_29 = ctx.R1;
            var temp_r0_29 = (uint)0x13;
            var result_29 = temp_r1_29 - temp_r0_29;
            ctx.N = ((int)result_29 < 0);
            ctx.Z = (result_29 == 0);
            ctx.V = ((((temp_r1_29 ^ temp_r0_29) & (temp_r1_29 ^ result_29)) >> 31) != 0);
            // R1 must also be 19 (0x13) or less. With flag bit 0 set the result is 50; with it
            // clear, adjacency picks 50 or 100.
            if(!ctx.Z && ctx.N == ctx.V){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494E2; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = (ctx.R5 == 0);
            if(!ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_8049432; }
        // Shared by several cases: returns 50 when `IsAdjacentToEnemy(R4)` is zero and 100 when
        // non-zero.
        loc_8049420:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_30 = ctx.R4;
            var temp_r1_30 = (uint)0;
            ctx.R0 = temp_r4_30 + temp_r1_30;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r4_30);
            ctx.V = ((((ctx.R0 ^ temp_r4_30) & (temp_r1_30 ^ ctx.R0)) >> 31) != 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08049427;
            Funcs.IsAdjacentToEnemy(ctx);
            // Possibly resume at 0x08049426
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08049426)) return;
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R6 = 0x32;
            ctx.Z = (ctx.R0 == 0);
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494E2; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R6 = 0x64;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E2;
        // Returns a fixed 50.
        loc_8049432:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R6 = 0x32;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E2;
        // The byte at R3+0xA8 equal to 1, 5 or 3 returns 0. Any other value goes to adjacency for
        // 5 or 80.
        loc_8049436:
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R3;
            ctx.R0 += 0xA8;
            ctx.R0 = Memory.Read8(ctx.R0, 3492859952u);
            var temp_r0_31 = ctx.R0;
            var temp_r1_31 = (uint)1;
            var result_31 = temp_r0_31 - temp_r1_31;
            ctx.Z = (result_31 == 0);
            ctx.C = (temp_r0_31 >= temp_r1_31);
            ctx.V = ((((temp_r0_31 ^ temp_r1_31) & (temp_r0_31 ^ result_31)) >> 31) != 0);
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494A2; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var temp_r0_32 = ctx.R0;
            var temp_r1_32 = (uint)5;
            var result_32 = temp_r0_32 - temp_r1_32;
            ctx.Z = (result_32 == 0);
            ctx.C = (temp_r0_32 >= temp_r1_32);
            ctx.V = ((((temp_r0_32 ^ temp_r1_32) & (temp_r0_32 ^ result_32)) >> 31) != 0);
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494A2; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var temp_r0_33 = ctx.R0;
            var temp_r1_33 = (uint)3;
            var result_33 = temp_r0_33 - temp_r1_33;
            ctx.Z = (result_33 == 0);
            ctx.C = (temp_r0_33 >= temp_r1_33);
            ctx.V = ((((temp_r0_33 ^ temp_r1_33) & (temp_r0_33 ^ result_33)) >> 31) != 0);
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494A2; }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_34 = ctx.R4;
            var temp_r1_34 = (uint)0;
            ctx.R0 = temp_r4_34 + temp_r1_34;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r4_34);
            ctx.V = ((((ctx.R0 ^ temp_r4_34) & (temp_r1_34 ^ ctx.R0)) >> 31) != 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804944F;
            Funcs.IsAdjacentToEnemy(ctx);
            // Possibly resume at 0x0804944E
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0804944E)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R6 = 0x05;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494BC;
        // The byte at R3+0xA8 equal to 2 returns 0. Any other value returns 5, with no helper
        // call.
        loc_8049454:
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R3;
            ctx.R0 += 0xA8;
            ctx.R0 = Memory.Read8(ctx.R0, 3491876897u);
            var temp_r0_35 = ctx.R0;
            var temp_r1_35 = (uint)2;
            var result_35 = temp_r0_35 - temp_r1_35;
            ctx.Z = (result_35 == 0);
            ctx.C = (temp_r0_35 >= temp_r1_35);
            ctx.V = ((((temp_r0_35 ^ temp_r1_35) & (temp_r0_35 ^ result_35)) >> 31) != 0);
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494A2; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R6 = 0x05;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E2;
        // The byte at R3+9 above 0x62 (98) returns 0. A value of 98 or less falls through to 80.
        loc_8049462:
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 9, 677521506u);
            ctx.R6 = 0;
            var temp_r0_36 = ctx.R0;
            var temp_r1_36 = (uint)0x62;
            var result_36 = temp_r0_36 - temp_r1_36;
            ctx.Z = (result_36 == 0);
            ctx.C = (temp_r0_36 >= temp_r1_36);
            if(ctx.C && !ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494E2; }
        // Shared target that sets 80. It polls events because several paths join here.
        loc_804946A:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            ctx.R6 = 0x50;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E2;
        // The byte at R3+0xAC equal to 1 returns 50 directly in R0. Any other value returns 0.
        loc_804946E:
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R3;
            ctx.R0 += 0xAC;
            ctx.R0 = Memory.Read8(ctx.R0, 3490238472u);
            var temp_r0_37 = ctx.R0;
            var temp_r1_37 = (uint)1;
            var result_37 = temp_r0_37 - temp_r1_37;
            ctx.Z = (result_37 == 0);
            ctx.C = (temp_r0_37 >= temp_r1_37);
            ctx.V = ((((temp_r0_37 ^ temp_r1_37) & (temp_r0_37 ^ result_37)) >> 31) != 0);
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_804948A; }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E0;
        // Converts the word at R3+0x13C and returns 50 if the result is positive, otherwise 0.
        // This matches the second half of the 0x08049296 case but without the flag test.
        loc_804947A:
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 2, 0, 1);
            ctx.R1 = (uint)(0x9E << 1);
            var temp_r3_38 = ctx.R3;
            var temp_r1_38 = ctx.R1;
            ctx.R0 = temp_r3_38 + temp_r1_38;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r3_38);
            ctx.V = ((((ctx.R0 ^ temp_r3_38) & (temp_r1_38 ^ ctx.R0)) >> 31) != 0);
            ctx.R0 = Word(ctx.R0, 4293263333u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08049487;
            Funcs.FixedPointToInt(ctx);
            // Possibly resume at 0x08049486
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08049486)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var temp_r0_39 = ctx.R0;
            var temp_r1_39 = (uint)0;
            var result_39 = temp_r0_39 - temp_r1_39;
            ctx.N = ((int)result_39 < 0);
            ctx.Z = (result_39 == 0);
            ctx.C = (temp_r0_39 >= temp_r1_39);
            ctx.V = ((((temp_r0_39 ^ temp_r1_39) & (temp_r0_39 ^ result_39)) >> 31) != 0);
            if(ctx.Z || ctx.N != ctx.V){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494E0; }
        // Loads 50 straight into R0, with the flags a MOVS would set, and skips the tail's copy
        // from R6. R6 is restored from the stack anyway.
        loc_804948A:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0x32;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E4;
        // The byte at R3+9 of 0 or 1 returns 0. Any larger value jumps to 80.
        loc_804948E:
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 9, 671164417u);
            ctx.R6 = 0;
            var temp_r0_40 = ctx.R0;
            var temp_r1_40 = (uint)1;
            var result_40 = temp_r0_40 - temp_r1_40;
            ctx.Z = (result_40 == 0);
            ctx.C = (temp_r0_40 >= temp_r1_40);
            if(!ctx.C || ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494E2; }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_804946A;
        // The byte at R3+0xB0 not equal to 6 goes to adjacency for 5 or 80. A value of 6 falls
        // into the direct 0 result.
        loc_8049498:
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R3;
            ctx.R0 += 0xB0;
            ctx.R0 = Memory.Read8(ctx.R0, 3506557185u);
            var temp_r0_41 = ctx.R0;
            var temp_r1_41 = (uint)6;
            var result_41 = temp_r0_41 - temp_r1_41;
            ctx.Z = (result_41 == 0);
            ctx.C = (temp_r0_41 >= temp_r1_41);
            ctx.V = ((((temp_r0_41 ^ temp_r1_41) & (temp_r0_41 ^ result_41)) >> 31) != 0);
            if(!ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494A6; }
        // Writes 0 straight into R0 and leaves through the epilogue, bypassing R6.
        loc_80494A2:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E4;
        // Adjacency check with 5 preset as the score when the helper's low byte is zero.
        loc_80494A6:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_42 = ctx.R4;
            var temp_r1_42 = (uint)0;
            ctx.R0 = temp_r4_42 + temp_r1_42;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r4_42);
            ctx.V = ((((ctx.R0 ^ temp_r4_42) & (temp_r1_42 ^ ctx.R0)) >> 31) != 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080494AD;
            Funcs.IsAdjacentToEnemy(ctx);
            // Possibly resume at 0x080494AC
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080494AC)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R6 = (uint)5;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494BC;
        // Like 0x080494A6 but with 30 as the not-adjacent score. Reached from the table or from
        // the 0x080493AC case.
        loc_80494B2:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            var temp_r4_43 = ctx.R4;
            var temp_r1_43 = (uint)0;
            ctx.R0 = temp_r4_43 + temp_r1_43;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r4_43);
            ctx.V = ((((ctx.R0 ^ temp_r4_43) & (temp_r1_43 ^ ctx.R0)) >> 31) != 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080494B9;
            Funcs.IsAdjacentToEnemy(ctx);
            // Possibly resume at 0x080494B8
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080494B8)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R6 = 0x1E;
        // Common test after a boolean helper. A zero low byte keeps the preset R6. A non-zero one
        // overrides it with 80 at 0x0804946A.
        loc_80494BC:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = (ctx.R0 == 0);
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494E2; }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_804946A;
        // Converts the word at R3+0x13C with `FixedPointToInt`. A signed result of 9 or less,
        // including negatives, returns 100 directly in R0. Anything above 9 returns 0.
        loc_80494C2:
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 2, 0, 1);
            ctx.R2 = (uint)(0x9E << 1);
            var temp_r3_44 = ctx.R3;
            var temp_r2_44 = ctx.R2;
            ctx.R0 = temp_r3_44 + temp_r2_44;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r3_44);
            ctx.V = ((((ctx.R0 ^ temp_r3_44) & (temp_r2_44 ^ ctx.R0)) >> 31) != 0);
            ctx.R0 = Word(ctx.R0, 4290904001u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080494CF;
            Funcs.FixedPointToInt(ctx);
            // Possibly resume at 0x080494CE
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080494CE)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            var temp_r0_45 = ctx.R0;
            var temp_r1_45 = (uint)9;
            var result_45 = temp_r0_45 - temp_r1_45;
            ctx.N = ((int)result_45 < 0);
            ctx.Z = (result_45 == 0);
            ctx.C = (temp_r0_45 >= temp_r1_45);
            ctx.V = ((((temp_r0_45 ^ temp_r1_45) & (temp_r0_45 ^ result_45)) >> 31) != 0);
            if(!ctx.Z && ctx.N == ctx.V){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494E0; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0x64;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E4;
        // Returns a fixed 30.
        loc_80494D6:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R6 = 0x1E;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loc_80494E2;
        // Returns 20 when flag bit 0 is clear. When it is set, control falls into the 0 result.
        loc_80494DA:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R6 = 0x14;
            ctx.Z = (ctx.R5 == 0);
            if(ctx.Z){ Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto loc_80494E2; }
        // The shared 0 result, used by the range check, unmatched flags and failed conditions.
        loc_80494E0:
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R6 = 0;
        // Copies R6 into R0 as a flag-setting move. This is how most cases hand back their score.
        loc_80494E2:
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            var temp_r6_46 = ctx.R6;
            var temp_r1_46 = (uint)0;
            ctx.R0 = temp_r6_46 + temp_r1_46;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < temp_r6_46);
            ctx.V = ((((ctx.R0 ^ temp_r6_46) & (temp_r1_46 ^ ctx.R0)) >> 31) != 0);
        // The epilogue releases the scratch word, restores R4–R7, then pops the saved link value
        // into R1 rather than directly into PC.
        loc_80494E4:
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4;
            var temp_r13_2 = ctx.R13;
            var _addr_r13_2 = temp_r13_2;
            ctx.R4 = Memory.Read32(_addr_r13_2, 1191724808u);
            ctx.R5 = Memory.Read32(_addr_r13_2 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(_addr_r13_2 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(_addr_r13_2 + 12, 1191724808u);
            // Credits back the cycles saved by the four sequential loads.
            Scheduler.Cycles -= SequentialSaving(_addr_r13_2, 4);
            ctx.R13 = temp_r13_2 + 16;
            var temp_r13_3 = ctx.R13;
            var _addr_r13_3 = temp_r13_3;
            ctx.R1 = Memory.Read32(_addr_r13_3, 3044062576u);
            ctx.R13 = temp_r13_3 + 4;
            var switchAddr_2 = ctx.R1;
            // The jump cost depends on the target and on whether bit 0 selects Thumb state.
            Scheduler.Cycles += JumpCycles(switchAddr_2, (switchAddr_2 & 1U) != 0);
            // The common case, a return to the recorded caller, just leaves the method. Any other
            // target is handled below.
            if ((switchAddr_2 & ~1U) != returnAddress)
            {
                // Unsigned subtraction wraps addresses below 0x08048F2A to large values, so one
                // compare bounds the window 0x08048F2A–0x080494EB. Every label in this method lies
                // in that window. A jump there cannot be continued from here and is raised as
                // `JumpError`.
                if ((switchAddr_2 & ~1U) - 0x08048F2Au < 0x000005C2u)
                {
                    throw LibRecomp.Recomp.JumpError("GetAIUseItemProbability", 0x080494EA, switchAddr_2);
                }
                // A target outside that window is handed to the general indirect-jump dispatcher
                // along with the current context.
                LibRecomp.Recomp.IndirectJump(ctx, switchAddr_2);
            }
        }
    }
}
