/*
 * Models three routines on a shared RecompContext: each reads its arguments from R0–R2, updates
 * registers and the N/Z/C/V flags step by step, and charges each instruction group's cost to
 * Scheduler.Cycles, servicing events whenever the count reaches NextEvent. sub_8091E50 returns a
 * word from a fixed table indexed by the argument's low byte. xxx_bit_lut_lookup_8091E50 returns
 * one bit from a byte table indexed by two bytes. GetRandomItemForSet expands a per-set halfword
 * list into a stack frame, splits it into a 12-entry header and 240 entries, picks a header index,
 * then scans the entries with GetItemCategory. Each method ends by jumping to its saved return
 * address; any other target goes to IndirectJump or raises JumpError.
 */
using System.Runtime.CompilerServices;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Shifter;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
using RecompContext = LibRecomp.RecompContext;
using CPUTiming = LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns in R0 the 32-bit word at 0x810AF50 + 4 × (low byte of R0). R1 is left holding
        /// the table base, and the flags reflect the address addition, not the loaded value.
        /// </summary>
        public static void sub_8091E50(RecompContext ctx)
        {
            // Captured before any work so the final jump can tell a plain return from a redirected
            // one; bit 0 is cleared because it only marks Thumb state.
            uint returnAddr = ctx.R14 & 0xFFFFFFFE;
            // The routine's cost is charged up front, and if that reaches the next scheduled
            // event, events run before any register changes.
            Scheduler.Cycles += 2 + ROMFetch(3, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // Shifting left 24 and then right 22 keeps only the low byte and multiplies it by 4.
            // For example, R0 = 0x1207 gives 0x07 × 4 = 0x1C, so the load reads 0x810AF6C.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = 0x810AF50;
            ctx.R0 = ctx.R0 >> 22;
            uint _temp_0 = ctx.R0;
            uint _temp_1 = ctx.R1;
            ctx.R0 = _temp_0 + _temp_1;
            // Flags follow an ADDS: C is set when the unsigned sum wraps below the first operand,
            // and V when both operands share a sign that the result lacks.
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 < _temp_0;
            ctx.V = (int)((_temp_0 ^ ctx.R0) & (_temp_1 ^ ctx.R0)) < 0;
            // The load replaces the address in R0 with the table entry, which is the return value.
            ctx.R0 = Word(ctx.R0, 0xAF50AF50);
            uint addr_0 = ctx.R14;
            // Jump cost depends on the target address and its Thumb bit.
            Scheduler.Cycles += CPUTiming.JumpCycles(addr_0, (addr_0 & 1) != 0);
            // Only a target different from the return address captured at entry needs handling;
            // the usual case returns straight to the C# caller.
            if ((addr_0 & 0xFFFFFFFE) != returnAddr)
            {
                // Unsigned subtraction makes targets below 0x8091E52 wrap to large values, so only
                // targets from 0x8091E52 to 0x8091E5F, inside this routine, raise JumpError;
                // anything else goes through IndirectJump.
                if ((addr_0 & 0xFFFFFFFE) - 0x8091E52 < 0xE) throw LibRecomp.Recomp.JumpError(nameof(sub_8091E50), 0x8091E5A, addr_0);
                LibRecomp.Recomp.IndirectJump(ctx, addr_0);
            }
        }

        /// <summary>
        /// Returns in R0 bit (R1 &amp; 7) of the byte at 0x8108F64 + 32 × (R0 low byte) + (R1 low
        /// byte &gt;&gt; 3), or 0 when the R0 byte exceeds 0x3E, so rows 0 to 0x3E each hold 256
        /// bits. Example: R0 = 2, R1 = 43 reads offset 64 + 5 = 69 and returns bit 3 of that byte.
        /// </summary>
        public static void xxx_bit_lut_lookup_8091E50(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // Pushes R4 and the link register as a two-word block with R4 at the lower address;
            // the pair is popped at the end, and the amount SequentialSaving reports for the block
            // is subtracted from the cycle count.
            uint addr_1 = ctx.R13 - 0x8;
            Memory.Write32(addr_1, ctx.R4);
            Memory.Write32(addr_1 + 4, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(addr_1, 0x2);
            ctx.R13 = ctx.R13 - 0x8;
            // R3 and R4 become the low bytes of the first and second arguments. R0 keeps R1 << 24
            // because the lookup path later shifts it right by 27 to obtain R4 >> 3.
            ctx.R0 = ctx.R0 << 24;
            ctx.R3 = ctx.R0 >> 24;
            ctx.R0 = ctx.R1 << 24;
            ctx.R4 = ctx.R0 >> 24;
            uint _temp_0 = ctx.R3;
            uint _temp_1 = 0x3E;
            uint _temp_2 = _temp_0 - _temp_1;
            ctx.Z = _temp_2 == 0;
            ctx.C = _temp_0 >= _temp_1;
            ctx.V = (int)((_temp_0 ^ _temp_1) & (_temp_0 ^ _temp_2)) < 0;
            // C set with Z clear means the row byte is unsigned-greater than 0x3E, so rows 0x3F
            // and above yield 0 without touching memory.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                // Flags are set as for a MOVS of 0: N clear and Z set, while C and V keep their
                // values from the comparison.
                ctx.N = (int)0 < 0;
                ctx.Z = 0 == 0;
                ctx.R0 = 0;
            }
            else
            {
                Scheduler.Cycles += 3 + ROMFetch(7, 1, 3, 0, 3);
                ctx.R2 = 0x8108F64;
                // The top five bits of the column byte select the byte within the 32-byte row;
                // with R4 = 0xFF, R0 << 24 >> 27 gives 31, the last byte of the row.
                ctx.R0 = ctx.R0 >> 27;
                ctx.R1 = ctx.R3 << 5;
                ctx.R0 = ctx.R0 + ctx.R1;
                uint _temp_3 = ctx.R0;
                uint _temp_4 = ctx.R2;
                ctx.R0 = _temp_3 + _temp_4;
                ctx.C = ctx.R0 < _temp_3;
                ctx.V = (int)((_temp_3 ^ ctx.R0) & (_temp_4 ^ ctx.R0)) < 0;
                // The byte read is zero-extended, so the ASR below acts like a logical shift and
                // the AND isolates a single bit, giving 0 or 1.
                ctx.R0 = Memory.Read8(ctx.R0, 0x40214021);
                ctx.R1 = 7;
                ctx.R1 = ctx.R1 & ctx.R4;
                // The shift amount is R4 & 7, the bit position within the chosen byte; ASRCarry
                // updates C with the last bit shifted out.
                uint _temp_5 = ASR(ctx.R0, ctx.R1 & 0xFF);
                ctx.C = ASRCarry(ctx.R0, ctx.R1 & 0xFF, ctx.C);
                ctx.R0 = _temp_5;
                ctx.R1 = 0x1;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            }

            Scheduler.Cycles += 2 + ROMFetch(0x0, 0x0, 0x1, 0x1, 0x1);
            // Restores R4, then pops the saved link value into R1 rather than straight into the
            // program counter, so the return goes through the jump check below.
            uint _temp = ctx.R13;
            uint addr_2 = _temp;
            ctx.R4 = Memory.Read32(addr_2, 0x47084708);
            ctx.R13 = _temp + 4;
            uint addr_3 = ctx.R13;
            ctx.R1 = Memory.Read32(addr_3, 0xB5F0B5F0);
            ctx.R13 = addr_3 + 4;
            uint addr_4 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(addr_4, (addr_4 & 1) != 0);
            if ((addr_4 & 0xFFFFFFFE) != returnAddr)
            {
                // Targets from 0x8091E62 to 0x8091E93 fall inside this routine and raise
                // JumpError; other mismatches are forwarded to IndirectJump.
                if ((addr_4 & 0xFFFFFFFE) - 0x8091E62 < 0x32) throw LibRecomp.Recomp.JumpError(nameof(xxx_bit_lut_lookup_8091E50), 0x8091E92, addr_4);
                LibRecomp.Recomp.IndirectJump(ctx, addr_4);
            }
        }

        /// <summary>
        /// Takes a 1-based set number in R0 and two thresholds in R1 and R2, kept in R8 and R10.
        /// Returns in R0 the index of the first entry that passes the checks below, or 0x46 when
        /// none does. The set's list is expanded into a 1008-byte stack frame before the search.
        /// </summary>
        public static void GetRandomItemForSet(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 4 + ROMFetch(14, 5, 5, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // Saves R4–R7 and the link register below SP as a five-word block, with the lowest
            // register at the lowest address.
            uint addr_5 = ctx.R13 - 0x14;
            Memory.Write32(addr_5, ctx.R4);
            Memory.Write32(addr_5 + 4, ctx.R5);
            Memory.Write32(addr_5 + 8, ctx.R6);
            Memory.Write32(addr_5 + 12, ctx.R7);
            Memory.Write32(addr_5 + 16, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(addr_5, 0x5);
            ctx.R13 = ctx.R13 - 0x14;
            // Copies R8–R10 into R5–R7 so they can be stored with an ordinary low-register block
            // store; the values R5–R7 held are already saved above.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint addr_6 = ctx.R13 - 0xC;
            Memory.Write32(addr_6, ctx.R5);
            Memory.Write32(addr_6 + 4, ctx.R6);
            Memory.Write32(addr_6 + 8, ctx.R7);
            Scheduler.Cycles -= SequentialSaving(addr_6, 0x3);
            ctx.R13 = ctx.R13 - 0xC;
            // Adding 0xFFFFFC10 subtracts 0x3F0 (1008) from SP. The frame holds a 12-halfword
            // header at SP, 240 halfwords at SP+24 (kept in R9), and a 504-byte staging buffer at
            // SP+504 (R6 and R7).
            ctx.R4 = 0xFFFFFC10;
            ctx.R13 = ctx.R13 + ctx.R4;
            ctx.R8 = ctx.R1;
            ctx.R10 = ctx.R2;
            ctx.R1 = 0x8108E58;
            // The pointer slot is 0x8108E58 + 4 × (R0 − 1), so set 1 reads the word at 0x8108E58
            // and set 3 the word at 0x8108E60. That word, loaded into R2, addresses the set's
            // halfword list.
            ctx.R0 = ctx.R0 - 1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = 0;
            ctx.R1 = ctx.R13 + 24;
            ctx.R9 = ctx.R1;
            // 29999 is the largest value copied as is; larger values in the list are treated as
            // zero-run codes inside the loop.
            ctx.R2 = 29999;
            ctx.R12 = ctx.R2;
            ctx.R6 = ctx.R13 + 504;
            ctx.R2 = Word(ctx.R0, 0x24002400);
            ctx.R7 = ctx.R6;
            ctx.R4 = 0;
            // Expands the list into the staging buffer: R2 walks the source, R4 is the byte offset
            // written so far, and R3 is the entry count.
            while (true)
            {
                Scheduler.Cycles += 1 + ROMFetch(0x1, 0x0, 0x1, 0x0, 0x1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R1 = Halfword(ctx.R2, 0xD916D916);
                uint _temp_5 = ctx.R1;
                uint _temp_6 = ctx.R12;
                uint _temp_7 = _temp_5 - _temp_6;
                ctx.Z = _temp_7 == 0;
                ctx.C = _temp_5 >= _temp_6;
                // A value above 29999 (unsigned) inserts (value − 30000) zero halfwords. For
                // example, 30003 writes three zeros and raises R3 by 3, while exactly 30000 writes
                // nothing.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = Halfword(ctx.R2, 0x18401840);
                    ctx.R1 = 0xFFFF8AD0;
                    // Adding 0xFFFF8AD0 subtracts 30000 modulo 2^32.
                    ctx.R0 = ctx.R0 + ctx.R1;
                    uint _temp_8 = ctx.R0;
                    ctx.Z = _temp_8 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                        goto L_08092210;
                    }
                    Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
                    ctx.R5 = 0x0;
                    ctx.R1 = ctx.R7 + ctx.R4;
                    // In the zero-fill loop, R1 points at the buffer slot, R5 stays 0, and R0
                    // counts down to zero.
                    while (true)
                    {
                        Scheduler.Cycles += ROMFetch(0x5, 0x1, 0x1, 0x0, 0x0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                        Memory.Write16(ctx.R1, (ushort)(ctx.R5 & 0xFFFF));
                        ctx.R1 = ctx.R1 + 2;
                        ctx.R4 = ctx.R4 + 2;
                        ctx.R3 = ctx.R3 + 1;
                        ctx.R0 = ctx.R0 - 1;
                        uint _temp_9 = ctx.R0;
                        ctx.Z = _temp_9 == 0;
                        if (ctx.Z)
                        {
                            break;
                        }
                        Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    }
                    Scheduler.Cycles += ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_08092210;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
                // Values up to 29999 are copied unchanged as one entry.
                ctx.R0 = ctx.R6 + ctx.R4;
                Memory.Write16(ctx.R0, (ushort)(ctx.R1 & 0xFFFF));
                ctx.R4 = ctx.R4 + 2;
                ctx.R3 = ctx.R3 + 1;
L_08092210:
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                ctx.R2 = ctx.R2 + 2;
                uint _temp_10 = ctx.R3;
                uint _temp_11 = 0xFB;
                uint _temp_12 = _temp_10 - _temp_11;
                ctx.N = (int)_temp_12 < 0;
                ctx.Z = _temp_12 == 0;
                ctx.V = (int)((_temp_10 ^ _temp_11) & (_temp_10 ^ _temp_12)) < 0;
                // The source advances one halfword per code, whatever that code expanded to. The
                // loop ends once R3 is greater than 251 (signed), so at least 252 entries exist; a
                // zero run can push the count past 252.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            }
            Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
            // Copies the first 12 staged entries to the header at SP: R3 runs down from 11, and
            // the loop stops when it turns negative, giving 12 copies.
            ctx.R3 = 0xB;
            ctx.R2 = ctx.R13 + 504;
            ctx.R1 = ctx.R13;
            while (true)
            {
                Scheduler.Cycles += 1 + ROMFetch(0x4, 0x0, 0x1, 0x1, 0x1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R0 = Halfword(ctx.R2, 0x32023202);
                Memory.Write16(ctx.R1, (ushort)(ctx.R0 & 0xFFFF));
                ctx.R2 = ctx.R2 + 2;
                ctx.R1 = ctx.R1 + 2;
                ctx.R3 = ctx.R3 - 1;
                uint _temp_13 = ctx.R3;
                uint _temp_14 = 0x0;
                uint _temp_15 = _temp_13 - _temp_14;
                ctx.N = (int)_temp_15 < 0;
                ctx.V = (int)((_temp_13 ^ _temp_14) & (_temp_13 ^ _temp_15)) < 0;
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            }
            Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
            ctx.R2 = ctx.R9;
            // Copies the next 240 entries, starting at staged entry 12 (SP+528), to SP+24; R3 =
            // 0xEF counts down to −1, so the copy ends exactly at SP+504.
            ctx.R1 = ctx.R13 + 528;
            ctx.R3 = 0xEF;
            while (true)
            {
                Scheduler.Cycles += 1 + ROMFetch(0x4, 0x0, 0x1, 0x1, 0x1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R0 = Halfword(ctx.R1, 0x31023102);
                Memory.Write16(ctx.R2, (ushort)(ctx.R0 & 0xFFFF));
                ctx.R1 = ctx.R1 + 2;
                ctx.R2 = ctx.R2 + 2;
                ctx.R3 = ctx.R3 - 1;
                uint _temp_16 = ctx.R3;
                uint _temp_17 = 0x0;
                uint _temp_18 = _temp_16 - _temp_17;
                ctx.N = (int)_temp_18 < 0;
                ctx.V = (int)((_temp_16 ^ _temp_17) & (_temp_16 ^ _temp_18)) < 0;
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            }
            Scheduler.Cycles += 1 + ROMFetch(0x5, 0x0, 0x1, 0x0, 0x1);
            // R7 will hold the index of the first header slot that is nonzero and at least R8
            // (signed compare), or 12 when no slot qualifies. Slot 0 is tested here and the rest
            // in the loop at L_08092320.
            ctx.R7 = 0xC;
            ctx.R6 = 0x0;
            ctx.R0 = ctx.R13;
            ctx.R2 = 0x0;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 0xD008D008);
            uint _temp_19 = ctx.R0;
            ctx.Z = _temp_19 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_08092320;
            }
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R13;
            ctx.R1 = 0x0;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xDB03DB03);
            uint _temp_20 = ctx.R0;
            uint _temp_21 = ctx.R8;
            uint _temp_22 = _temp_20 - _temp_21;
            ctx.N = (int)_temp_22 < 0;
            ctx.V = (int)((_temp_20 ^ _temp_21) & (_temp_20 ^ _temp_22)) < 0;
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                goto L_08092320;
            }
            Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            // Slot 0 qualifies, so the chosen index is 0.
            ctx.R7 = 0x0;
            Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            goto L_0809232C;
// Reached only from the entry scan; the matching entry's byte index, held in R5, becomes the
// result.
L_ItemFound:
            Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            ctx.R8 = ctx.R5;
            Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            goto L_Return;
L_08092320:
            while (true)
            {
                // The loop starts at slot 1 because R6 is incremented first; once slot 11 has
                // failed, R7 stays 12.
                Scheduler.Cycles += ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R6 = ctx.R6 + 1;
                uint _temp_23 = ctx.R6;
                uint _temp_24 = 0xB;
                uint _temp_25 = _temp_23 - _temp_24;
                ctx.N = (int)_temp_25 < 0;
                ctx.Z = _temp_25 == 0;
                ctx.V = (int)((_temp_23 ^ _temp_24) & (_temp_23 ^ _temp_25)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    goto L_0809232C;
                }
                Scheduler.Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = ctx.R6 << 1;
                ctx.R2 = ctx.R13;
                ctx.R1 = ctx.R2 + ctx.R0;
                ctx.R2 = 0x0;
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 0xD0F5D0F5);
                uint _temp_26 = ctx.R0;
                ctx.Z = _temp_26 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    continue;
                }
                Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
                uint _temp_27 = ctx.R0;
                uint _temp_28 = ctx.R8;
                uint _temp_29 = _temp_27 - _temp_28;
                ctx.N = (int)_temp_29 < 0;
                ctx.V = (int)((_temp_27 ^ _temp_28) & (_temp_27 ^ _temp_29)) < 0;
                // Signed less-than: slots below the R8 threshold are skipped, just as zero slots
                // are.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    continue;
                }
                break;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // R6 is at most 11 here, so the byte truncation leaves it unchanged.
            ctx.R0 = ctx.R6 << 24;
            ctx.R7 = ctx.R0 >> 24;
L_0809232C:
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            // 0x46 is placed in R8 as the default result; R8 no longer serves as the threshold
            // after the header search.
            ctx.R0 = 0x46;
            ctx.R8 = ctx.R0;
            uint _temp_30 = ctx.R7;
            uint _temp_31 = 0xC;
            uint _temp_32 = _temp_30 - _temp_31;
            ctx.Z = _temp_32 == 0;
            ctx.V = (int)((_temp_30 ^ _temp_31) & (_temp_30 ^ _temp_32)) < 0;
            // With R7 = 12, no header slot qualified, so the scan is skipped and 0x46 is returned.
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
                ctx.R6 = 0x0;
                ctx.R4 = ctx.R9;
                // Scans the 240 entries in order, with R4 as the pointer and R6 as the index. Zero
                // entries are skipped; for the others, the byte index is passed in R0 to
                // GetItemCategory.
                while (true)
                {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                    ctx.R1 = 0x0;
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 0xD00CD00C);
                    uint _temp_33 = ctx.R0;
                    ctx.Z = _temp_33 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R6 << 24;
                        ctx.R5 = ctx.R0 >> 24;
                        uint _temp_34 = ctx.R5;
                        uint _temp_35 = 0x0;
                        uint _temp_36 = _temp_34 + _temp_35;
                        ctx.N = (int)_temp_36 < 0;
                        ctx.Z = _temp_36 == 0;
                        ctx.C = _temp_36 < _temp_34;
                        ctx.V = (int)((_temp_34 ^ _temp_36) & (_temp_35 ^ _temp_36)) < 0;
                        ctx.R0 = _temp_36;
                        Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                        // R14 is set to the return point with the Thumb bit, so the callee's
                        // return check matches.
                        ctx.R14 = 0x8091F85;
                        Funcs.GetItemCategory(ctx);
                        // If the runtime reports unwinding and cannot resume at the call's return
                        // point, this method exits at once, skipping its own stack restore.
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8091F84)) return;
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        // Only the low byte of GetItemCategory's result is compared with the
                        // chosen header index in R7.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        uint _temp_37 = ctx.R0;
                        uint _temp_38 = ctx.R7;
                        uint _temp_diff = _temp_37 - _temp_38;
                        ctx.Z = _temp_diff == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                            ctx.R2 = 0x0;
                            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 0xDAD8DAD8);
                            uint _temp_39 = ctx.R0;
                            uint _temp_40 = ctx.R10;
                            uint _temp_41 = _temp_39 - _temp_40;
                            ctx.N = (int)_temp_41 < 0;
                            ctx.V = (int)((_temp_39 ^ _temp_40) & (_temp_39 ^ _temp_41)) < 0;
                            // A signed greater-or-equal against R10 accepts the entry, and the
                            // first accepted entry ends the search. Example: with R7 = 2, index 5
                            // in category 2 holding 40 and R10 = 30, the method returns 5.
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                                goto L_ItemFound;
                            }
                        }
                    }
                    Scheduler.Cycles += ROMFetch(0x4, 0x0, 0x0, 0x0, 0x0);
                    ctx.R4 = ctx.R4 + 2;
                    ctx.R6 = ctx.R6 + 1;
                    uint _temp_42 = ctx.R6;
                    uint _temp_43 = 0xEF;
                    uint _temp_44 = _temp_42 - _temp_43;
                    ctx.N = (int)_temp_44 < 0;
                    ctx.Z = _temp_44 == 0;
                    ctx.V = (int)((_temp_42 ^ _temp_43) & (_temp_42 ^ _temp_44)) < 0;
                    // The scan stops after index 239, the last of the 240 entries; R8 then still
                    // holds 0x46.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                }
            }
            else
            {
                Scheduler.Cycles += ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            }
L_Return:
            Scheduler.Cycles += 3 + ROMFetch(6, 0, 2, 1, 2);
            // The result is moved to R0 before the saved registers are restored.
            ctx.R0 = ctx.R8;
            // 0xFC << 2 = 0x3F0 releases the 1008-byte frame allocated in the prologue.
            ctx.R3 = 0xFC;
            uint _temp_45 = ctx.R3;
            uint _temp_46 = _temp_45 << 2;
            ctx.N = (int)_temp_46 < 0;
            ctx.Z = _temp_46 == 0;
            ctx.C = (_temp_45 & 0x40000000) != 0;
            ctx.R3 = _temp_46;
            ctx.R13 = ctx.R13 + ctx.R3;
            uint addr_7 = ctx.R13;
            // Pops the three saved high-register values through R3–R5 and moves them back into
            // R8–R10, undoing the prologue in reverse order.
            ctx.R3 = Memory.Read32(addr_7, 0x46A146A1);
            ctx.R4 = Memory.Read32(addr_7 + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(addr_7 + 8, 0x46A146A1);
            Scheduler.Cycles -= SequentialSaving(addr_7, 0x3);
            ctx.R13 = addr_7 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint addr_8 = ctx.R13;
            // Restores R4–R7, then pops the saved link value into R1 for the return check.
            ctx.R4 = Memory.Read32(addr_8, 0x47084708);
            ctx.R5 = Memory.Read32(addr_8 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(addr_8 + 8, 0x47084708);
            ctx.R7 = Memory.Read32(addr_8 + 12, 0x47084708);
            Scheduler.Cycles -= SequentialSaving(addr_8, 0x4);
            ctx.R13 = addr_8 + 16;
            uint addr_9 = ctx.R13;
            ctx.R1 = Memory.Read32(addr_9, 0);
            ctx.R13 = addr_9 + 4;
            uint addr_10 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(addr_10, (addr_10 & 1) != 0);
            if ((addr_10 & 0xFFFFFFFE) != returnAddr)
            {
                // Targets from 0x8091E96 to 0x8091FB1 lie inside this routine and raise JumpError;
                // other mismatches go to IndirectJump.
                if ((addr_10 & 0xFFFFFFFE) - 0x8091E96 < 0x11C) throw LibRecomp.Recomp.JumpError(nameof(GetRandomItemForSet), 0x8091FB0, addr_10);
                LibRecomp.Recomp.IndirectJump(ctx, addr_10);
            }
        }
    }
}
