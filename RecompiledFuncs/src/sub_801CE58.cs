/*
 * Builds, checks and clears data in a shared record reached through the pointer stored at address
 * 33796676, working register by register on RecompContext with R13 as a descending stack and R14
 * as the return address. One routine collects qualifying indices 1 to 239 as bytes at offset 4 of
 * that record and sorts them by GetItemOrder. Two others scan the same index range against
 * IsNotMoneyOrUsedTMItem and a halfword table at offset 80 of the record pointed to by the word at
 * 33797216, and return 1 or 0. The last zeroes a block of words in the shared record. Every block
 * first charges its cost to Scheduler.Cycles and lets Recomp.HandleEvents run once NextEvent is
 * reached; each call out sets R14 and returns early when Recomp reports an unwind that cannot
 * resume at the call site.
 */
using AGBModern;
using LibRecomp;
using System.Runtime;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Fills the byte list at offset 4 of the shared record with each index from 1 to 239
            /// that qualifies, sorts that list ascending by GetItemOrder and returns its length in
            /// R0. When the record's first word is 2, every index qualifies without checks.
            /// Otherwise an index's table halfword must be nonzero and IsNotMoneyOrUsedTMItem must
            /// give a nonzero low byte for it. R4 to R9 are restored before return; R1 to R3 come
            /// back changed.
            /// </summary>
            public static void sub_801CE58(RecompContext ctx)
            {
                // Bit 0 is cleared so this value can be compared with the masked address popped at
                // the end.
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Pushes R4 to R7 and the return address as five descending words; R13 moves only
                // after all stores, so every offset is taken from the entry value.
                uint addr_0 = ctx.R13;
                Memory.Write32(addr_0 - 20, ctx.R4);
                Memory.Write32(addr_0 - 16, ctx.R5);
                Memory.Write32(addr_0 - 12, ctx.R6);
                Memory.Write32(addr_0 - 8, ctx.R7);
                Memory.Write32(addr_0 - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0 - 20, 5);
                ctx.R13 = addr_0 - 20;
                // R8 and R9 are saved through R6 and R7 because the sort below uses R8 as outer
                // position plus one and R9 as the last outer position.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                uint addr_1 = ctx.R13;
                Memory.Write32(addr_1 - 8, ctx.R6);
                Memory.Write32(addr_1 - 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_1 - 8, 2);
                ctx.R13 = addr_1 - 8;
                // Reserves one word at [R13] that carries the count in R3 across each call out.
                ctx.R13 = ctx.R13 - 4;
                // R3 counts list entries, R6 is the index under test and R4 holds the address of
                // the word that points to the shared record. Once sorting starts, R4 is reused for
                // a GetItemOrder result.
                ctx.R3 = 0;
                ctx.R6 = 1;
                ctx.R4 = 33796676;
            L_0801CE7C:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // The event check sits at the loop head, so pending events also run during the
                // 239-pass scan.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Loads the record pointer and then the record's first word. A value of 2 sends
                // the index straight to the append step.
                ctx.R0 = Loads.Word(ctx.R4, 671229954);
                ctx.R0 = Loads.Word(ctx.R0, 3490762768);
                uint result_2 = ctx.R0 - 2;
                ctx.Z = result_2 == 0;
                if (ctx.Z)
                {
                    /* BEQ  */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CEEE;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                // Reads the halfword for index R6 at offset 80 + 2×R6 of the table record; for
                // example, index 3 reads offset 86. A zero entry skips the index.
                ctx.R0 = 33797216;
                ctx.R0 = Loads.Word(ctx.R0, 810561616);
                ctx.R1 = ctx.R6 << 1;
                ctx.R0 = ctx.R0 + 80;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Halfword(ctx.R0, 3490566157);
                uint op1_4 = ctx.R0;
                uint op2_3 = 0;
                uint result_4 = op1_4 - op2_3;
                ctx.Z = result_4 == 0;
                ctx.V = (int)((op1_4 ^ op2_3) & (op1_4 ^ result_4)) < 0;
                if (ctx.Z)
                {
                    /* BEQ  */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CEF8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                // Passes R6 truncated to its low byte in R0; indices stay within 1 to 239, so the
                // value is unchanged.
                ctx.R0 = ctx.R6 << 24;
                uint shifted_3 = ctx.R0 >> 24;
                ctx.N = (int)shifted_3 < 0;
                ctx.Z = shifted_3 == 0;
                ctx.C = (ctx.R0 & 0x800000) != 0;
                ctx.R0 = shifted_3;
                // The count is stored before the call and reloaded right after it.
                Memory.Write32(ctx.R13, ctx.R3);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address plus one. If the call ends in an unwind that cannot
                // resume here, this method returns at once and skips its epilogue.
                ctx.R14 = 134336139;
                IsNotMoneyOrUsedTMItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336138))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Only the low byte of the result counts, because shifting left by 24 discards the
                // rest; a result of 0x100 is treated as zero and skips the index.
                ctx.R0 = ctx.R0 << 24;
                ctx.R3 = Loads.Word(ctx.R13, 3489976324);
                uint result_5 = ctx.R0;
                ctx.Z = result_5 == 0;
                if (ctx.Z)
                {
                    /* BEQ  */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CEF8;
                }
            L_0801CEEE:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Appends index R6 as a byte at offset 4 + R3 of the shared record and advances
                // the count; with two entries already stored, the third goes to offset 6.
                ctx.R0 = Loads.Word(ctx.R4, 415242432);
                ctx.R0 = ctx.R0 + 4;
                ctx.R0 = ctx.R0 + ctx.R3;
                Memory.Write8(ctx.R0, (byte)(ctx.R6 & 0xFF));
                ctx.R3 = ctx.R3 + 1;
            L_0801CEF8:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Loops while the index is at most 239 as a signed comparison, so indices 1
                // through 239 are visited and index 0 never is.
                ctx.R6 = ctx.R6 + 1;
                uint op1_8 = ctx.R6;
                uint op2_7 = 239;
                uint result_8 = op1_8 - op2_7;
                ctx.N = (int)result_8 < 0;
                ctx.Z = result_8 == 0;
                ctx.V = (int)((op1_8 ^ op2_7) & (op1_8 ^ result_8)) < 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CE7C;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R6 is the outer position from 0 and R9 is count − 1. Lists with fewer than two
                // entries go straight to the exit. With a count of 0, R9 is 0xFFFFFFFF, which
                // compares as −1, so 0 ≥ −1 also skips.
                ctx.R6 = 0;
                ctx.R0 = ctx.R3 - 1;
                ctx.R9 = ctx.R0;
                uint op1_13 = ctx.R6;
                uint op2_12 = ctx.R9;
                uint result_13 = op1_13 - op2_12;
                ctx.N = (int)result_13 < 0;
                ctx.V = (int)((op1_13 ^ op2_12) & (op1_13 ^ result_13)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CFF0;
                }
            L_0801CF4C:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // R8 keeps outer + 1 for the next outer pass, while R5 starts there as the inner
                // position.
                ctx.R0 = ctx.R6 + 1;
                ctx.R8 = ctx.R0;
                ctx.R5 = ctx.R8;
                uint op1_17 = ctx.R8;
                uint op2_16 = ctx.R3;
                uint result_17 = op1_17 - op2_16;
                ctx.N = (int)result_17 < 0;
                ctx.V = (int)((op1_17 ^ op2_16) & (op1_17 ^ result_17)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CFEA;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                // R7 takes over the pointer's address from R4, which now receives the first
                // GetItemOrder result.
                ctx.R7 = 33796676;
            L_0801CF56:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // The entry at the outer position is re-read on every inner pass, so after a swap
                // the next comparison uses the smaller value just moved there.
                ctx.R0 = Loads.Word(ctx.R7, 427825536);
                ctx.R0 = ctx.R0 + 4;
                uint op1_20 = ctx.R0;
                uint op2_19 = ctx.R6;
                uint result_20 = op1_20 + op2_19;
                ctx.N = (int)result_20 < 0;
                ctx.Z = result_20 == 0;
                ctx.C = result_20 < op1_20;
                ctx.V = (int)((op1_20 ^ result_20) & (op2_19 ^ result_20)) < 0;
                ctx.R0 = result_20;
                ctx.R0 = Memory.Read8(ctx.R0, 4034130035);
                // Saves the count, since it must survive both GetItemOrder calls.
                Memory.Write32(ctx.R13, ctx.R3);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134336199;
                GetItemOrder(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336198))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
                ctx.R4 = ctx.R0;
                // Ranks the entry at the inner position R5 the same way; the first rank stays in
                // R4.
                ctx.R0 = Loads.Word(ctx.R7, 423631168);
                ctx.R0 = ctx.R0 + 4;
                uint op1_24 = ctx.R0;
                uint op2_23 = ctx.R5;
                uint result_24 = op1_24 + op2_23;
                ctx.N = (int)result_24 < 0;
                ctx.Z = result_24 == 0;
                ctx.C = result_24 < op1_24;
                ctx.V = (int)((op1_24 ^ result_24) & (op2_23 ^ result_24)) < 0;
                ctx.R0 = result_24;
                ctx.R0 = Memory.Read8(ctx.R0, 4281925432);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134336213;
                GetItemOrder(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336212))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Restores the count from the local word after both calls.
                ctx.R3 = Loads.Word(ctx.R13, 3708476682);
                uint op1_25 = ctx.R4;
                uint op2_26 = ctx.R0;
                uint result_25 = op1_25 - op2_26;
                ctx.N = (int)result_25 < 0;
                ctx.Z = result_25 == 0;
                ctx.V = (int)((op1_25 ^ op2_26) & (op1_25 ^ result_25)) < 0;
                // Swaps only when the outer rank is greater as a signed value, so equal ranks keep
                // their order. Ranks [5, 2, 7] swap positions 0 and 1, then nothing more, ending
                // as [2, 5, 7].
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CFE4;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 3, 2, 3);
                // Exchanges the two bytes, holding the outer one in R2. The record pointer is
                // reloaded before the second store.
                ctx.R0 = Loads.Word(ctx.R7, 427891073);
                ctx.R0 = ctx.R0 + 4;
                ctx.R1 = ctx.R0 + ctx.R6;
                ctx.R2 = Memory.Read8(ctx.R1, 2013296640);
                ctx.R0 = ctx.R0 + ctx.R5;
                ctx.R0 = Memory.Read8(ctx.R0, 1748527160);
                Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
                ctx.R0 = Loads.Word(ctx.R7, 423631168);
                ctx.R0 = ctx.R0 + 4;
                ctx.R0 = ctx.R0 + ctx.R5;
                Memory.Write8(ctx.R0, (byte)(ctx.R2 & 0xFF));
            L_0801CFE4:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The inner loop runs while R5 is below the count as a signed value.
                ctx.R5 = ctx.R5 + 1;
                uint op1_31 = ctx.R5;
                uint op2_32 = ctx.R3;
                uint result_31 = op1_31 - op2_32;
                ctx.N = (int)result_31 < 0;
                ctx.V = (int)((op1_31 ^ op2_32) & (op1_31 ^ result_31)) < 0;
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CF56;
                }
            L_0801CFEA:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Moves to the next outer position and repeats while it is below count − 1; the
                // last position has no later entry to compare against.
                ctx.R6 = ctx.R8;
                uint op1_35 = ctx.R6;
                uint op2_35 = ctx.R9;
                uint result_36 = op1_35 - op2_35;
                ctx.N = (int)result_36 < 0;
                ctx.V = (int)((op1_35 ^ op2_35) & (op1_35 ^ result_36)) < 0;
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CF4C;
                }
            L_0801CFF0:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Returns the count in R0, setting N and Z from it; adding zero leaves C and V
                // clear.
                uint op1_37 = ctx.R3;
                uint op2_37 = 0;
                uint result_38 = op1_37 + op2_37;
                ctx.N = (int)result_38 < 0;
                ctx.Z = result_38 == 0;
                ctx.C = result_38 < op1_37;
                ctx.V = (int)((op1_37 ^ result_38) & (op2_37 ^ result_38)) < 0;
                ctx.R0 = result_38;
                // Drops the local word, then pops the saved R8 and R9 through R3 and R4 and
                // restores them. R3 therefore exits holding the old R8.
                ctx.R13 = ctx.R13 + 4;
                uint addr_41 = ctx.R13;
                ctx.R3 = Memory.Read32(addr_41 + 0, 1184974497);
                ctx.R4 = Memory.Read32(addr_41 + 4, 1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_41 + 0, 2);
                ctx.R13 = addr_41 + 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                uint addr_42 = ctx.R13;
                // Restores R4 to R7 from the first push, undoing the entry pushes in reverse
                // order.
                ctx.R4 = Memory.Read32(addr_42 + 0, 1191724808);
                ctx.R5 = Memory.Read32(addr_42 + 4, 1191724808);
                ctx.R6 = Memory.Read32(addr_42 + 8, 1191724808);
                ctx.R7 = Memory.Read32(addr_42 + 12, 1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_42 + 0, 4);
                ctx.R13 = addr_42 + 16;
                uint addr_43 = ctx.R13;
                // The saved return address is popped into R1, so R1 does not survive.
                ctx.R1 = Memory.Read32(addr_43, 2990846532);
                ctx.R13 = addr_43 + 4;
                uint jumpDest_43 = ctx.R1;
                // The return jump's cost is charged from the target and its bit 0.
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpDest_43, (jumpDest_43 & 1) != 0);
                // A popped address equal to the entry link register returns to the C# caller.
                // Otherwise a target from 0x801CE5A to 0x801CF12 throws Recomp.JumpError, and any
                // other target goes through Recomp.IndirectJump.
                if ((jumpDest_43 & ~1u) != ra)
                {
                    if ((jumpDest_43 & ~1u) >= 0x801CE5A && (jumpDest_43 & ~1u) <= 0x801CF12)
                    {
                        throw Recomp.JumpError("sub_801CE58", 0x801CF0A, jumpDest_43);
                    }
                    Recomp.IndirectJump(ctx, jumpDest_43);
                }
                return;
            }
            /// <summary>
            /// Returns 1 in R0 when no index from 1 to 239 has both a nonzero table halfword and a
            /// nonzero low byte from IsNotMoneyOrUsedTMItem, and returns 0 at the first index that
            /// has both. An entry R0 of 2 returns 0 without scanning. R4 is restored on exit, and
            /// R1 holds the popped return address.
            /// </summary>
            public static void sub_801CF14(RecompContext ctx)
            {
                uint 
                ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint addr_44 = ctx.R13;
                Memory.Write32(addr_44 - 8, ctx.R4);
                Memory.Write32(addr_44 - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_44 - 8, 2);
                ctx.R13 = addr_44 - 8;
                // Any argument other than 2 starts the scan, while 2 falls into the zero-result
                // block below.
                uint op1_45 = ctx.R0;
                uint op2_45 = 2;
                uint result_45 = op1_45 - op2_45;
                ctx.Z = result_45 == 0;
                ctx.C = op1_45 >= op2_45;
                ctx.V = (int)((op1_45 ^ op2_45) & (op1_45 ^ result_45)) < 0;
                if (!ctx.Z)
                {
                    /* BNE  */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CF4C;
                }
            // Shared false exit that sets R0 to 0 with Z set. It is reached on entry value 2 or at
            // the first index that passes both tests.
            L_0801CF42:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint op1_47 = 0;
                ctx.N = (int)op1_47 < 0;
                ctx.Z = op1_47 == 0;
                ctx.R0 = op1_47;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0801CFB6;
            L_0801CF4C:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R4 is the scan index, starting at 1; index 0 is never checked.
                ctx.R4 = 1;
            L_0801CF4E:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Here the table is read first, and the check runs only for nonzero entries; index
                // 239 reads offset 80 + 478 = 558.
                ctx.R0 = 33797216;
                ctx.R0 = Loads.Word(ctx.R0, 810561616);
                ctx.R1 = ctx.R4 << 1;
                ctx.R0 = ctx.R0 + 80;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Halfword(ctx.R0, 3490107398);
                uint op1_49 = ctx.R0;
                uint op2_48 = 0;
                uint result_49 = op1_49 - op2_48;
                ctx.Z = result_49 == 0;
                ctx.V = (int)((op1_49 ^ op2_48) & (op1_49 ^ result_49)) < 0;
                if (ctx.Z)
                {
                    /* BEQ  */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CF8C;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Passes the index as a zero-extended low byte in R0.
                ctx.R0 = ctx.R4 << 24;
                uint shifted_50 = ctx.R0 >> 24;
                ctx.N = (int)shifted_50 < 0;
                ctx.Z = shifted_50 == 0;
                ctx.C = (ctx.R0 & 0x800000) != 0;
                ctx.R0 = shifted_50;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134336313;
                IsNotMoneyOrUsedTMItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336312))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Any nonzero low byte from the check ends the scan with 0.
                ctx.R0 = ctx.R0 << 24;
                uint op1_52 = ctx.R0;
                uint op2_51 = 0;
                uint result_53 = op1_52 - op2_51;
                ctx.Z = result_53 == 0;
                ctx.C = op1_52 >= op2_51;
                ctx.V = (int)((op1_52 ^ op2_51) & (op1_52 ^ result_53)) < 0;
                if (!ctx.Z)
                {
                    /* BNE  */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CF42;
                }
            L_0801CF8C:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The loop covers indices up to 239 inclusive, with the same signed comparison as
                // the collecting loop.
                ctx.R4 = ctx.R4 + 1;
                uint op1_54 = ctx.R4;
                uint op2_53 = 239;
                uint result_55 = op1_54 - op2_53;
                ctx.N = (int)result_55 < 0;
                ctx.Z = result_55 == 0;
                ctx.C = op1_54 >= op2_53;
                ctx.V = (int)((op1_54 ^ op2_53) & (op1_54 ^ result_55)) < 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CF4E;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Every index was either empty in the table or rejected by the check, so the
                // result is 1.
                uint op1_57 = 1;
                ctx.N = (int)op1_57 < 0;
                ctx.Z = op1_57 == 0;
                ctx.R0 = op1_57;
            L_0801CFB6:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Restores R4 and then pops the return address into R1.
                uint base_59 = ctx.R13;
                uint addr_59 = base_59 + 0;
                ctx.R4 = Memory.Read32(addr_59, 1191724808);
                ctx.R13 = ctx.R13 + 4;
                uint addr_60 = ctx.R13;
                ctx.R1 = Memory.Read32(addr_60, 3026236512);
                ctx.R13 = addr_60 + 4;
                uint jumpDest_61 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpDest_61, (jumpDest_61 & 1) != 0);
                // Returns normally on a matching address. A target from 0x801CF16 to 0x801CF4E
                // throws, and any other target is dispatched indirectly.
                if ((jumpDest_61 & ~1u) != ra)
                {
                    if ((jumpDest_61 & ~1u) >= 0x801CF16 && (jumpDest_61 & ~1u) <= 0x801CF4E)
                    {
                        throw Recomp.JumpError("sub_801CF14", 0x801CF4A, jumpDest_61);
                    }
                    Recomp.IndirectJump(ctx, jumpDest_61);
                }
                return;
            }
            /// <summary>
            /// Returns 0 in R0 when the entry R0 is 2, or when some index from 1 to 239 passes
            /// IsNotMoneyOrUsedTMItem and its table halfword is at most 998 unsigned; otherwise it
            /// returns 1. Unlike sub_801CF14, the check runs first, and the table is read only for
            /// indices it accepts. R4 and R5 are restored on exit.
            /// </summary>
            public static void sub_801CF50(RecompContext ctx)
            {
                uint 
                ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint addr_62 = ctx.R13;
                Memory.Write32(addr_62 - 12, ctx.R4);
                Memory.Write32(addr_62 - 8, ctx.R5);
                Memory.Write32(addr_62 - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_62 - 12, 3);
                ctx.R13 = addr_62 - 12;
                // Only an argument of exactly 2 falls through to the zero result; every other
                // value scans.
                uint op1_63 = ctx.R0;
                uint op2_63 = 2;
                uint result_63 = op1_63 - op2_63;
                ctx.Z = result_63 == 0;
                ctx.C = op1_63 >= op2_63;
                ctx.V = (int)((op1_63 ^ op2_63) & (op1_63 ^ result_63)) < 0;
                if (!ctx.Z)
                {
                    /* BNE  */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CF94;
                }
            L_0801CF8A:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint op1_65 = 0;
                ctx.N = (int)op1_65 < 0;
                ctx.Z = op1_65 == 0;
                ctx.R0 = op1_65;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0801CFF8;
            L_0801CF94:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                ctx.R4 = 1;
                // R4 is the index from 1, and R5 holds the limit 998 for the unsigned comparison
                // below.
                ctx.R5 = 998;
            L_0801CF9A:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R4 << 24;
                uint shifted_66 = ctx.R0 >> 24;
                ctx.N = (int)shifted_66 < 0;
                ctx.Z = shifted_66 == 0;
                ctx.C = (ctx.R0 & 0x800000) != 0;
                ctx.R0 = shifted_66;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address plus one. An unwind that cannot resume here returns
                // at once.
                ctx.R14 = 134336359;
                IsNotMoneyOrUsedTMItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134336358))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // A zero low byte from the check skips the table read for this index.
                ctx.R0 = ctx.R0 << 24;
                uint result_67 = ctx.R0;
                ctx.Z = result_67 == 0;
                if (ctx.Z)
                {
                    /* BEQ  */
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CFD0;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                ctx.R0 = 33797216;
                ctx.R0 = Loads.Word(ctx.R0, 810561616);
                ctx.R1 = ctx.R4 << 1;
                ctx.R0 = ctx.R0 + 80;
                ctx.R0 = ctx.R0 + ctx.R1;
                // Reads the halfword at offset 80 + 2×index of the table record.
                ctx.R0 = Loads.Halfword(ctx.R0, 3656178156);
                uint op1_70 = ctx.R0;
                uint op2_70 = ctx.R5;
                uint result_70 = op1_70 - op2_70;
                ctx.Z = result_70 == 0;
                ctx.C = op1_70 >= op2_70;
                ctx.V = (int)((op1_70 ^ op2_70) & (op1_70 ^ result_70)) < 0;
                // Takes the zero-result exit when the halfword is lower than or the same as 998
                // unsigned, meaning C is clear or Z is set. A value of 998 returns 0, while 999
                // moves on to the next index.
                if (!ctx.C || ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CF8A;
                }
            L_0801CFD0:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The loop runs through index 239 inclusive.
                ctx.R4 = ctx.R4 + 1;
                uint op1_72 = ctx.R4;
                uint op2_72 = 239;
                uint result_74 = op1_72 - op2_72;
                ctx.N = (int)result_74 < 0;
                ctx.Z = result_74 == 0;
                ctx.C = op1_72 >= op2_72;
                ctx.V = (int)((op1_72 ^ op2_72) & (op1_72 ^ result_74)) < 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CF9A;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // No accepted index had a halfword of 998 or less, so the result is 1.
                uint op1_76 = 1;
                ctx.N = (int)op1_76 < 0;
                ctx.Z = op1_76 == 0;
                ctx.R0 = op1_76;
            L_0801CFF8:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint base_78 = ctx.R13;
                uint addr_78 = base_78 + 0;
                // Restores R4 and R5 from the two saved words, then pops the return address into
                // R1.
                ctx.R4 = Memory.Read32(addr_78, 1191724808);
                ctx.R5 = Memory.Read32(addr_78 + 4, 1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_78, 2);
                ctx.R13 = base_78 + 8;
                uint addr_79 = ctx.R13;
                ctx.R1 = Memory.Read32(addr_79, 0);
                ctx.R13 = addr_79 + 4;
                uint jumpDest_80 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpDest_80, (jumpDest_80 & 1) != 0);
                // A matching address returns normally. A target from 0x801CF52 to 0x801CF92 throws
                // Recomp.JumpError, and any other target goes through Recomp.IndirectJump.
                if ((jumpDest_80 & ~1u) != ra)
                {
                    if ((jumpDest_80 & ~1u) >= 0x801CF52 && (jumpDest_80 & ~1u) <= 0x801CF92)
                    {
                        throw Recomp.JumpError("sub_801CF50", 0x801CF88, jumpDest_80);
                    }
                    Recomp.IndirectJump(ctx, jumpDest_80);
                }
                return;
            }
            /// <summary>
            /// Clears 240 consecutive words of the shared record, from offset 244 through the word
            /// at offset 1200. Only R4 and the return address are saved.
            /// </summary>
            public static void sub_801CF94(RecompContext ctx)
            {
                uint 
                ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint addr_81 = ctx.R13;
                Memory.Write32(addr_81 - 8, ctx.R4);
                Memory.Write32(addr_81 - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_81 - 8, 2);
                ctx.R13 = addr_81 - 8;
                // R2 is the word index, R3 is the zero value to store and R4 holds the address of
                // the record pointer, which is reloaded on every pass.
                ctx.R2 = 0;
                ctx.R4 = 33796676;
                ctx.R3 = 0;
            L_0801CF9C:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = Loads.Word(ctx.R4, 821309684);
                // Word i lands at offset 244 + 4i; for example, i = 10 gives offset 284.
                ctx.R1 = ctx.R2 << 2;
                ctx.R0 = ctx.R0 + 244;
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R0, ctx.R3);
                // The loop writes for i = 0 through 239 and exits when i reaches 240.
                ctx.R2 = ctx.R2 + 1;
                uint op1_84 = ctx.R2;
                uint op2_83 = 239;
                uint result_84 = op1_84 - op2_83;
                ctx.N = (int)result_84 < 0;
                ctx.Z = result_84 == 0;
                ctx.C = op1_84 >= op2_83;
                ctx.V = (int)((op1_84 ^ op2_83) & (op1_84 ^ result_84)) < 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0801CF9C;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint base_86 = ctx.R13;
                uint addr_86 = base_86 + 0;
                ctx.R4 = Memory.Read32(addr_86, 1191200512);
                ctx.R13 = ctx.R13 + 4;
                uint addr_87 = ctx.R13;
                // The return address is popped into R0, so R0 carries no result from this routine.
                ctx.R0 = Memory.Read32(addr_87, 0);
                ctx.R13 = addr_87 + 4;
                uint jumpDest_88 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpDest_88, (jumpDest_88 & 1) != 0);
                // A matching address returns normally. A target from 0x801CF96 to 0x801CFB6
                // throws, and any other target is dispatched through Recomp.IndirectJump.
                if ((jumpDest_88 & ~1u) != ra)
                {
                    if ((jumpDest_88 & ~1u) >= 0x801CF96 && (jumpDest_88 & ~1u) <= 0x801CFB6)
                    {
                        throw Recomp.JumpError("sub_801CF94", 0x801CFB0, jumpDest_88);
                    }
                    Recomp.IndirectJump(ctx, jumpDest_88);
                }
                return;
            }
        }
    }
}
