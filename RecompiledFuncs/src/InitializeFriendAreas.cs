/*
 * Five routines run against a RecompContext that holds registers R0–R14 and the N, Z, C and V
 * flags, and they read and write emulated memory, with the stack addressed through R13. Each block
 * adds its cost to Scheduler.Cycles and calls HandleEvents once that count reaches NextEvent.
 * InitializeFriendAreas zeroes a byte array whose base is stored at 0x0203b468, and sub_80923D4
 * maps a value to a table index. sub_8092404 and sub_809249C both walk 88-byte records whose base
 * is stored at 0x0203b45c and call sub_80923D4 for each record; the first lists the matching
 * indices, the second clears records and one byte of that array. GetFriendAreaName is a plain
 * table lookup. Each routine ends by comparing its exit target with the R14 it was entered with,
 * returning on a match and otherwise calling IndirectJump or throwing JumpError.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Zeroes 58 bytes starting at the pointer stored in the word at 0x0203b468. R1 counts from
        /// 0 through 57, R2 holds the zero that is written, and R3 holds the address of the
        /// pointer.
        /// </summary>
        public static void InitializeFriendAreas(RecompContext ctx)
        {
            // Captured with bit 0 cleared before anything changes R14, so the exit can tell a
            // plain return from a jump to some other address.
            uint returnTarget = ctx.R14 & ~1U;
            // The cost is charged and pending events are handled before the block's loads and
            // stores run.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Pushes the link register onto a full-descending stack in emulated memory: the word
            // goes at R13 - 4, and R13 then points at it. The pop at the end reads it back as the
            // exit target.
            uint var_R13 = ctx.R13;
            Write32(var_R13 - 4, ctx.R14);
            ctx.R13 = var_R13 - 4;
            ctx.R1 = 0U;
            ctx.R3 = 0x0203b468U;
            ctx.R2 = 0U;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // The base pointer is reloaded on every pass, and the byte is written at base +
                // R1.
                ctx.R0 = Word(ctx.R3, 0x70027002U);
                ctx.R0 += ctx.R1;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R1 += 1;
                uint cmp0 = ctx.R1;
                uint cmp1 = 57U;
                uint cmpRes = cmp0 - cmp1;
                // The flags are set from R1 - 57 exactly as a compare sets them. The break needs Z
                // clear and N equal to V, a signed greater-than, so the last write is at index 57.
                // Example: after index 57 is written, R1 becomes 58, 58 - 57 = 1 leaves Z, N and V
                // clear, and the loop ends after 58 bytes.
                ctx.N = (int)(cmpRes) < 0;
                ctx.Z = cmpRes == 0;
                ctx.C = cmp0 >= cmp1;
                ctx.V = (int)((cmp0 ^ cmp1) & (cmp0 ^ cmpRes)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                // Cost of the backward branch, charged only when the loop goes round again.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Pops the saved link value into R0 and uses it as the exit target.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint var_R13_2 = ctx.R13;
            ctx.R0 = Read32(var_R13_2, 0xb468b468U);
            ctx.R13 = var_R13_2 + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // A target equal to the entry return address ends the method as a plain return. Any
            // other target goes to IndirectJump, except targets in the 26 bytes starting at
            // 0x080923ba, which raise JumpError. The unsigned subtraction wraps addresses below
            // the start to large values, so one compare covers both ends of the window.
            if ((jumpTarget & ~1U) != returnTarget)
            {
                if ((jumpTarget & ~1U) - 0x080923baU < 26U)
                    throw JumpError("InitializeFriendAreas", 0x080923ceU, jumpTarget);
                IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Takes a value in R0 and returns in R0 the index of the first 8-byte entry, in the table
        /// at 0x0810aa90, at which the running sum of each entry's leading signed halfword exceeds
        /// that value. Indices 0 through 57 are scanned; if the sum never exceeds the value, R0 is
        /// 0, the same as a hit at entry 0. Example: with leading halfwords 10 and 20 and R0 = 15,
        /// the sum is 10 after entry 0 and 30 after entry 1, so the result is 1.
        /// </summary>
        public static void sub_80923D4(RecompContext ctx)
        {
            uint returnTarget = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Saves R4, R5 and the link register as three consecutive words below R13. R6 and
            // above are never written here, so callers that keep loop state in R4 through R10 get
            // it all back.
            uint var_R13 = ctx.R13;
            uint stackAddress = var_R13 - 12;
            Write32(stackAddress + 0, ctx.R4);
            Write32(stackAddress + 4, ctx.R5);
            Write32(stackAddress + 8, ctx.R14);
            // The cycle count is reduced by what SequentialSaving returns for a three-word store
            // at this address.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddress, 3);
            ctx.R13 = var_R13 - 12;
            // R4 holds the value to exceed, R3 the running sum, R1 the entry index and R2 the
            // current entry address.
            ctx.R4 = ctx.R0;
            ctx.R3 = 0U;
            ctx.R1 = 0U;
            ctx.R2 = 0x0810aa90U;
            bool found = false;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R5 = 0U;
                // R5 is zeroed to act as the load offset. The halfword is sign-extended, so a
                // negative entry lowers the running sum.
                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R5, 0x42a342a3U);
                ctx.R3 += ctx.R0;
                uint cmp0 = ctx.R3;
                uint cmp1 = ctx.R4;
                uint cmpRes = cmp0 - cmp1;
                ctx.N = (int)(cmpRes) < 0;
                ctx.Z = cmpRes == 0;
                ctx.V = (int)((cmp0 ^ cmp1) & (cmp0 ^ cmpRes)) < 0;
                // Z set, or N different from V, means the sum is at most the target as signed
                // numbers, and the scan moves on. Only a sum strictly greater takes the else
                // branch.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Returns the index cut to its low byte by shifting left 24 and then right 24.
                    // The carry flag takes bit 23, the last bit shifted out.
                    ctx.R0 = ctx.R1 << 24;
                    uint shifted = ctx.R0 >> 24;
                    ctx.N = (int)(shifted) < 0;
                    ctx.Z = shifted == 0;
                    ctx.C = (ctx.R0 & (1U << 23)) != 0;
                    ctx.R0 = shifted;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Advances to the next 8-byte entry. The bound test is the same signed
                // greater-than-57 check as in InitializeFriendAreas, so at most 58 entries are
                // summed.
                ctx.R2 = ctx.R2 + 8;
                ctx.R1 += 1;
                uint cmp2 = ctx.R1;
                uint cmp3 = 57U;
                uint cmpRes2 = cmp2 - cmp3;
                ctx.N = (int)(cmpRes2) < 0;
                ctx.Z = cmpRes2 == 0;
                ctx.C = cmp2 >= cmp3;
                ctx.V = (int)((cmp2 ^ cmp3) & (cmp2 ^ cmpRes2)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Reached only when the index passed 57 without the sum exceeding the target.
            if (!found)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0U;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4 and R5, then pops the saved link value into R1 rather than R0, so the
            // result in R0 survives the return.
            uint var_R13_2 = ctx.R13;
            uint stackAddress_2 = var_R13_2;
            ctx.R4 = Read32(stackAddress_2, 0x47084708U);
            ctx.R5 = Read32(stackAddress_2 + 4, 0x47084708U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddress_2, 2);
            ctx.R13 = var_R13_2 + 8;
            uint var_R13_3 = ctx.R13;
            ctx.R1 = Read32(var_R13_3, 0xb5f0b5f0U);
            ctx.R13 = var_R13_3 + 4;
            uint jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // Same exit dispatch as above, with a 46-byte window starting at 0x080923d6 that
            // raises JumpError.
            if ((jumpTarget & ~1U) != returnTarget)
            {
                if ((jumpTarget & ~1U) - 0x080923d6U < 46U)
                    throw JumpError("sub_80923D4", 0x08092402U, jumpTarget);
                IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Fills the halfword buffer at R1 with the indices of up to 16 records whose sub_80923D4
        /// result equals the low byte of R0, then ends the list with 0xFFFF, so the buffer needs
        /// room for 17 halfwords. Two filters apply: records whose byte at offset 2 is nonzero are
        /// left out when R2's low byte is zero, and records whose byte at offset 4 is 65 are left
        /// out when R3's low byte is zero.
        /// </summary>
        public static void sub_8092404(RecompContext ctx)
        {
            uint returnTarget = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(13, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Pushes R4–R7 and the link register. It then copies R8–R10 through R5–R7 and pushes
            // them as a second block, because those high registers are overwritten with loop state
            // below.
            uint var_R13 = ctx.R13;
            uint stackAddress = var_R13 - 20;
            Write32(stackAddress + 0, ctx.R4);
            Write32(stackAddress + 4, ctx.R5);
            Write32(stackAddress + 8, ctx.R6);
            Write32(stackAddress + 12, ctx.R7);
            Write32(stackAddress + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddress, 5);
            ctx.R13 = var_R13 - 20;
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint var_R13_2 = ctx.R13;
            uint stackAddress_2 = var_R13_2 - 12;
            Write32(stackAddress_2 + 0, ctx.R5);
            Write32(stackAddress_2 + 4, ctx.R6);
            Write32(stackAddress_2 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddress_2, 3);
            ctx.R13 = var_R13_2 - 12;
            // R10 keeps the buffer start, R9 the wanted result byte, R8 and R7 the two filter
            // bytes, R6 the count written, R4 the record index and R5 the write position.
            ctx.R10 = ctx.R1;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 >>= 24;
            ctx.R9 = ctx.R0;
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 >>= 24;
            ctx.R8 = ctx.R2;
            ctx.R3 = ctx.R3 << 24;
            ctx.R7 = ctx.R3 >> 24;
            ctx.R6 = 0U;
            ctx.R4 = 0U;
            ctx.R5 = ctx.R10;
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // The record address is the word stored at 0x0203b45c plus the index times 0x58,
                // so records are 88 bytes apart. The cost of the multiply is taken from
                // CPUTiming.Multiply with the multiplier value.
                ctx.R0 = 0x58U;
                ctx.R1 = ctx.R4;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                ctx.R0 *= ctx.R1;
                ctx.R1 = ctx.R0;
                ctx.R0 = 0x0203b45cU;
                ctx.R0 = Word(ctx.R0, 0x78117811U);
                ctx.R2 = ctx.R1 + ctx.R0;
                ctx.R1 = Read8(ctx.R2, 0x40084008U);
                ctx.R0 = 1U;
                ctx.R0 &= ctx.R1;
                uint tst0 = ctx.R0;
                ctx.Z = tst0 == 0;
                // Records whose first byte has bit 0 clear are passed over without calling
                // sub_80923D4.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    bool skip = false;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A zero byte at offset 2 keeps the record. A nonzero byte drops it unless R8
                    // is nonzero.
                    ctx.R0 = Read8(ctx.R2 + 2, 0xd002d002U);
                    uint tst1 = ctx.R0;
                    ctx.Z = tst1 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R8;
                        uint tst2 = ctx.R0;
                        ctx.Z = tst2 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skip = true;
                        }
                    }
                    if (!skip)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = 0U;
                        // R1 becomes 1 only when the byte at offset 4 is 65; such a record is then
                        // dropped unless R7 is nonzero.
                        ctx.R0 = Read8(ctx.R2 + 4, 0xd100d100U);
                        uint cmp0 = ctx.R0 - 65U;
                        ctx.Z = cmp0 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 1U;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint tst3 = ctx.R1;
                        ctx.Z = tst3 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint tst4 = ctx.R7;
                            ctx.Z = tst4 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                skip = true;
                            }
                        }
                    }
                    if (!skip)
                    {
                        // Adding zero copies the record index into R0 as the argument for
                        // sub_80923D4, while setting the flags as an add would.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint addend0 = ctx.R4;
                        uint addend1 = 0U;
                        uint sum0 = addend0 + addend1;
                        ctx.N = (int)(sum0) < 0;
                        ctx.Z = sum0 == 0;
                        ctx.C = sum0 < addend0;
                        ctx.V = (int)((addend0 ^ sum0) & (addend1 ^ sum0)) < 0;
                        ctx.R0 = sum0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The link value points back into this routine with bit 0 set. If the call
                        // leaves the context unwinding and TryResumeAt does not accept the resume
                        // address, this method returns at once and skips the rest of the walk.
                        ctx.R14 = 0x08092461U;
                        Funcs.sub_80923D4(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08092460U))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 >>= 24;
                        // Only records whose lookup result, cut to its low byte, equals the byte
                        // taken from R0 can enter the list.
                        uint cmp1 = ctx.R0 - ctx.R9;
                        ctx.Z = cmp1 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint cmp2 = ctx.R6;
                            uint cmp3 = 15U;
                            uint cmpRes = cmp2 - cmp3;
                            ctx.N = (int)(cmpRes) < 0;
                            ctx.Z = cmpRes == 0;
                            ctx.V = (int)((cmp2 ^ cmp3) & (cmp2 ^ cmpRes)) < 0;
                            // A record is written only while R6 is at most 15 as a signed value.
                            // After 16 entries, further matches are ignored, but the walk still
                            // runs to the end.
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                // Stores the low 16 bits of the record index and advances the
                                // write position by one halfword.
                                Write16(ctx.R5, (ushort)ctx.R4);
                                ctx.R5 = ctx.R5 + 2;
                                ctx.R6 = ctx.R6 + 1;
                            }
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 += 1;
                // The bound is 0xce << 1 = 412, and the loop leaves once R4 is greater than it, so
                // indices 0 through 412 are visited: 413 records in all.
                ctx.R0 = 0xceU;
                ctx.R0 <<= 1;
                uint cmp4 = ctx.R4;
                uint cmp5 = ctx.R0;
                uint cmpRes2 = cmp4 - cmp5;
                ctx.N = (int)(cmpRes2) < 0;
                ctx.Z = cmpRes2 == 0;
                ctx.V = (int)((cmp4 ^ cmp5) & (cmp4 ^ cmpRes2)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 2, 2);
            // The terminator goes at R10 + 2 * R6, right after the last stored index; with no
            // matches it lands at the buffer start. Example: three matches put 0xFFFF at R10 + 6.
            ctx.R0 = ctx.R6 << 1;
            ctx.R0 += ctx.R10;
            ctx.R2 = 0xffffU;
            uint addend2 = ctx.R2;
            uint addend3 = 0U;
            uint sum1 = addend2 + addend3;
            ctx.N = (int)(sum1) < 0;
            ctx.Z = sum1 == 0;
            ctx.C = sum1 < addend2;
            ctx.V = (int)((addend2 ^ sum1) & (addend3 ^ sum1)) < 0;
            ctx.R1 = sum1;
            Write16(ctx.R0, (ushort)ctx.R1);
            uint var_R13_3 = ctx.R13;
            uint stackAddress_3 = var_R13_3;
            // Pops the three saved values through R3–R5 back into R8–R10, then pops R4–R7, and
            // finally pops the link value into R0. This is the reverse of the pushes at entry.
            ctx.R3 = Read32(stackAddress_3, 0x46a146a1U);
            ctx.R4 = Read32(stackAddress_3 + 4, 0x46a146a1U);
            ctx.R5 = Read32(stackAddress_3 + 8, 0x46a146a1U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddress_3, 3);
            ctx.R13 = var_R13_3 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint var_R13_4 = ctx.R13;
            uint stackAddress_4 = var_R13_4;
            ctx.R4 = Read32(stackAddress_4, 0x47004700U);
            ctx.R5 = Read32(stackAddress_4 + 4, 0x47004700U);
            ctx.R6 = Read32(stackAddress_4 + 8, 0x47004700U);
            ctx.R7 = Read32(stackAddress_4 + 12, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddress_4, 4);
            ctx.R13 = var_R13_4 + 16;
            uint var_R13_5 = ctx.R13;
            ctx.R0 = Read32(var_R13_5, 0xb45cb45cU);
            ctx.R13 = var_R13_5 + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // Same exit dispatch, with a 150-byte window starting at 0x08092406 that raises
            // JumpError.
            if ((jumpTarget & ~1U) != returnTarget)
            {
                if ((jumpTarget & ~1U) - 0x08092406U < 150U)
                    throw JumpError("sub_8092404", 0x08092492U, jumpTarget);
                IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// R0's low byte selects a byte in the array whose base is stored at 0x0203b468; if that
        /// byte is zero, the method returns at once. Otherwise it walks the same 413 records as
        /// sub_8092404. For each record with bit 0 set whose sub_80923D4 result equals that index,
        /// it either clears the record's first halfword or sets R7 to zero. At the end, if R7,
        /// taken from R1's low byte, is still nonzero, the array byte is cleared.
        /// </summary>
        public static void sub_809249C(RecompContext ctx)
        {
            uint returnTarget = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 3, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint var_R13 = ctx.R13;
            uint stackAddress = var_R13 - 20;
            Write32(stackAddress + 0, ctx.R4);
            Write32(stackAddress + 4, ctx.R5);
            Write32(stackAddress + 8, ctx.R6);
            Write32(stackAddress + 12, ctx.R7);
            Write32(stackAddress + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddress, 5);
            ctx.R13 = var_R13 - 20;
            // R6 is both the array index and the lookup key; R7 decides whether the array byte is
            // cleared at the end.
            ctx.R0 = ctx.R0 << 24;
            ctx.R6 = ctx.R0 >> 24;
            ctx.R1 = ctx.R1 << 24;
            ctx.R7 = ctx.R1 >> 24;
            ctx.R0 = 0x0203b468U;
            ctx.R0 = Word(ctx.R0, 0x78007800U);
            ctx.R0 += ctx.R6;
            ctx.R0 = Read8(ctx.R0, 0xd033d033U);
            uint tst0 = ctx.R0;
            // Comparing with zero sets Z only for a zero byte, which skips the walk and leaves
            // memory untouched.
            uint cmp0 = tst0 - 0x0U;
            ctx.N = (int)(cmp0) < 0;
            ctx.Z = cmp0 == 0;
            ctx.C = tst0 >= 0x0U;
            ctx.V = (int)((tst0 ^ 0x0U) & (tst0 ^ cmp0)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 0U;
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    ctx.R2 = 0x0203b45cU;
                    ctx.R0 = 0x58U;
                    ctx.R1 = ctx.R5;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    ctx.R0 *= ctx.R1;
                    ctx.R1 = ctx.R0;
                    // R4 keeps the record address across the call, since sub_80923D4 restores R4
                    // and R5 before it returns.
                    ctx.R0 = Word(ctx.R2, 0x78217821U);
                    ctx.R4 = ctx.R0 + ctx.R1;
                    ctx.R1 = Read8(ctx.R4, 0x40084008U);
                    ctx.R0 = 1U;
                    ctx.R0 &= ctx.R1;
                    uint tst1 = ctx.R0;
                    ctx.Z = tst1 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint addend0 = ctx.R5;
                        uint addend1 = 0U;
                        uint sum0 = addend0 + addend1;
                        ctx.N = (int)(sum0) < 0;
                        ctx.Z = sum0 == 0;
                        ctx.C = sum0 < addend0;
                        ctx.V = (int)((addend0 ^ sum0) & (addend1 ^ sum0)) < 0;
                        ctx.R0 = sum0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080924d1U;
                        Funcs.sub_80923D4(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080924d0U))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 >>= 24;
                        uint cmp1 = ctx.R0 - ctx.R6;
                        ctx.Z = cmp1 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // A matching record whose byte at offset 4 is 65 is never cleared; it
                            // zeroes R7 instead.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = 0U;
                            ctx.R0 = Read8(ctx.R4 + 4, 0xd100d100U);
                            uint cmp2 = ctx.R0 - 65U;
                            ctx.Z = cmp2 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = 1U;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint tst2 = ctx.R1;
                            ctx.Z = tst2 == 0;
                            bool clearEntry = false;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                // (0 - R1) | R1 has bit 31 set exactly when R1 is nonzero, so the
                                // shift gives 1 for a nonzero byte and 0 for zero. Example: R1 = 5
                                // gives 0xFFFFFFFB | 5 = 0xFFFFFFFF, which shifts to 1; R1 = 0
                                // gives 0.
                                ctx.R1 = Read8(ctx.R4 + 2, 0x43084308U);
                                ctx.R0 = 0U;
                                ctx.R0 -= ctx.R1;
                                ctx.R0 |= ctx.R1;
                                ctx.R0 >>= 31;
                                uint tst3 = ctx.R0;
                                ctx.Z = tst3 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    clearEntry = true;
                                }
                            }
                            // clearEntry is set only when the byte at offset 2 is zero. R0 is then
                            // 0, so the store zeroes the record's first two bytes, including the
                            // bit tested at the top of the loop, and later walks pass the record
                            // over.
                            if (clearEntry)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                Write16(ctx.R4, (ushort)ctx.R0);
                            }
                            else
                            {
                                // A matching record that is not cleared, because its offset-4 byte
                                // is 65 or its offset-2 byte is nonzero, zeroes R7, which keeps
                                // the array byte from being cleared.
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R7 = 0U;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R5 += 1;
                    // Same bound as in sub_8092404: indices 0 through 412.
                    ctx.R0 = 0xceU;
                    ctx.R0 <<= 1;
                    uint cmp3 = ctx.R5;
                    uint cmp4 = ctx.R0;
                    uint cmpRes = cmp3 - cmp4;
                    ctx.N = (int)(cmpRes) < 0;
                    ctx.Z = cmpRes == 0;
                    ctx.V = (int)((cmp3 ^ cmp4) & (cmp3 ^ cmpRes)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tst4 = ctx.R7;
                uint cmp5 = 0U;
                uint cmpRes2 = tst4 - cmp5;
                ctx.N = (int)(cmpRes2) < 0;
                ctx.Z = cmpRes2 == 0;
                ctx.C = tst4 >= cmp5;
                ctx.V = (int)((tst4 ^ cmp5) & (tst4 ^ cmpRes2)) < 0;
                // The array byte at base + R6 is zeroed only when R7 started nonzero and no
                // matching record reset it.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                    ctx.R0 = 0x0203b468U;
                    ctx.R0 = Word(ctx.R0, 0x21002100U);
                    uint alu1 = ctx.R0;
                    uint alu2 = ctx.R6;
                    uint alu3 = alu1 + alu2;
                    ctx.C = alu3 < alu1;
                    ctx.V = (int)((alu1 ^ alu3) & (alu2 ^ alu3)) < 0;
                    ctx.R0 = alu3;
                    ctx.R1 = 0U;
                    ctx.N = (int)(ctx.R1) < 0;
                    ctx.Z = ctx.R1 == 0;
                    Write8(ctx.R0, (byte)ctx.R1);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint var_R13_2 = ctx.R13;
            uint stackAddress_2 = var_R13_2;
            // Pops R4–R7, then pops the link value into R0 for the exit dispatch. That dispatch
            // raises JumpError for the 134-byte window starting at 0x0809249e.
            ctx.R4 = Read32(stackAddress_2, 0x47004700U);
            ctx.R5 = Read32(stackAddress_2 + 4, 0x47004700U);
            ctx.R6 = Read32(stackAddress_2 + 8, 0x47004700U);
            ctx.R7 = Read32(stackAddress_2 + 12, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackAddress_2, 4);
            ctx.R13 = var_R13_2 + 16;
            uint var_R13_3 = ctx.R13;
            ctx.R0 = Read32(var_R13_3, 0xb468b468U);
            ctx.R13 = var_R13_3 + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & ~1U) != returnTarget)
            {
                if ((jumpTarget & ~1U) - 0x0809249eU < 134U)
                    throw JumpError("sub_809249C", 0x0809251eU, jumpTarget);
                IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Returns in R0 the word at 0x081139d0 + 4 × (low byte of R0). Example: R0 = 0x105 gives
        /// low byte 5 and offset 20, so the load is from 0x081139e4.
        /// </summary>
        public static void GetFriendAreaName(RecompContext ctx)
        {
            uint returnTarget = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Shifting left 24 and then right 22 keeps only the low byte and multiplies it by 4 in
            // one step, giving offsets from 0 through 1020.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = 0x081139d0U;
            ctx.R0 >>= 22;
            uint alu0 = ctx.R0;
            uint alu1 = ctx.R1;
            uint result0 = alu0 + alu1;
            ctx.N = (int)(result0) < 0;
            ctx.Z = result0 == 0;
            ctx.C = result0 < alu0;
            ctx.V = (int)((alu0 ^ result0) & (alu1 ^ result0)) < 0;
            ctx.R0 = result0;
            ctx.R0 = Word(ctx.R0, 0x39d039d0U);
            // No registers are saved here. The method exits through R14 as it was received, with
            // the same dispatch as the other routines.
            uint jumpTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            if ((jumpTarget & ~1U) != returnTarget)
            {
                if ((jumpTarget & ~1U) - 0x08092526U < 14U)
                    throw JumpError("GetFriendAreaName", 0x0809252eU, jumpTarget);
                IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
