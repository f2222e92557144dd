/*
 * Walks four slots of a pointer table reached through the word at 0x203b418. For each slot where
 * EntityIsValid leaves a nonzero low byte in R0, it follows the pointer at offset 0x70 to a
 * record, adjusts flag bits in that record, and hands the record to sub_806C264. sub_806C264
 * copies selected fields of the record into a slot of another table, reached through the word at
 * 0x203b45c; slots there are spaced 100 bytes apart and chosen by the byte at record offset 0xA.
 * Both methods keep their working values in ctx registers and save and restore the registers they
 * reuse on the stack at R13. They charge cycle costs to Scheduler.Cycles and run
 * Recomp.HandleEvents once the count reaches Scheduler.NextEvent. Each returns by popping its
 * saved link value and checking it against the R14 it was entered with.
 */
using AGBModern;
using LibRecomp;

using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_806C1D8(RecompContext ctx)
        {
            // Bit 0 of the link value is cleared so that the final popped return target can be
            // compared without regard to its Thumb bit.
            uint savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4–R7 and R14 as one 20-byte block, lowest register at the lowest
                // address. The epilogue pops them back in the same layout.
                var temp_0 = ctx.R13;
                var temp_1 = temp_0 - 0x14U;
                Write32(temp_1, ctx.R4);
                Write32(temp_1 + 0x00000004U, ctx.R5);
                Write32(temp_1 + 0x00000008U, ctx.R6);
                Write32(temp_1 + 0x0000000CU, ctx.R7);
                Write32(temp_1 + 0x00000010U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1, 5);
                ctx.R13 = temp_0 - 0x14U;
            }
            // R8 and R9 are copied through R6 and R7 and pushed as a second 8-byte block. Both are
            // reused below, R8 as a bit mask and R9 as the slot counter, and they are restored
            // from this block before returning.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            {
                var temp_0 = ctx.R13;
                var temp_1 = temp_0 - 0x8U;
                Write32(temp_1, ctx.R6);
                Write32(temp_1 + 0x00000004U, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1, 2);
                ctx.R13 = temp_0 - 0x8U;
            }
            // R5 is the outer slot index. It runs from 0 to 3.
            ctx.R5 = 0x00000000U;
            while (true)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // R4 gets the word at (word at 0x203b418) + 0x1357c + 4*R5. For example, R5 = 2
                // reads offset 0x1357c + 8 = 0x13584 from that base.
                ctx.R0 = 0x203b418U;
                ctx.R0 = Word(ctx.R0, 0x4a1c4a1cU);
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 0x1357cU;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Word(ctx.R0, 0xf7d8f7d8U);
                {
                    // Copies R4 into R0 with the flags an add of zero produces. R0 is the argument
                    // EntityIsValid receives.
                    var temp_lhs = ctx.R4;
                    var temp_rhs = 0x00000000U;
                    var temp_result = temp_lhs + temp_rhs;
                    ctx.N = (temp_result & 0x80000000U) != 0;
                    ctx.Z = temp_result == 0;
                    ctx.C = temp_result < temp_lhs;
                    ctx.V = ((temp_lhs ^ temp_result) & (temp_rhs ^ temp_result)) >> 31 != 0;
                    ctx.R0 = temp_result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the return address 0x806c1f6 with bit 0 set, the link value the
                // callee receives.
                ctx.R14 = 0x806c1f7U;
                Funcs.EntityIsValid(ctx);
                // If the callee left the runtime unwinding, this method stops unless TryResumeAt
                // accepts the address just after the call.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806c1f6U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Only the low byte of the result is tested: shifting left by 24 leaves zero
                // exactly when bits 0–7 were clear.
                ctx.R0 = ctx.R0 << 24;
                // The counter is advanced before the branch and copied to R9 because the inner
                // loop reuses R5. R5 is reloaded from R9 after the slot is handled.
                ctx.R5 = ctx.R5 + 1U;
                ctx.R9 = ctx.R5;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // R4 now holds the record pointer stored at entry offset 0x70. R6 is the byte
                    // at record offset 0xA, which is later passed to sub_806C264 as its slot
                    // index.
                    ctx.R4 = Word(ctx.R4 + 0x70U, 0x2e002e00U);
                    ctx.R6 = Read8(ctx.R4 + 0xaU, 0xdb1ddb1dU);
                    {
                        // Compares R6 with zero. The branch below skips all record processing when
                        // the signed result says R6 is below zero.
                        var temp_lhs = ctx.R6;
                        var temp_rhs = 0x00000000U;
                        var temp_result = temp_lhs - temp_rhs;
                        ctx.N = (temp_result & 0x80000000U) != 0;
                        ctx.V = ((temp_lhs ^ temp_rhs) & (temp_lhs ^ temp_result)) >> 31 != 0;
                    }
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Sets up the inner loop: R12 = 0x8c << 1 = 0x118 as the entry area
                        // offset, R8 = 1 as the test mask, R7 = 0xFE as the mask that clears bit
                        // 0, and R3 as a pointer walking the record in 8-byte steps.
                        Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                        ctx.R5 = 0x00000000U;
                        ctx.R0 = 0x8cU;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R12 = ctx.R0;
                        ctx.R2 = 0x1U;
                        ctx.R8 = ctx.R2;
                        ctx.R3 = ctx.R4;
                        ctx.R7 = 0xfeU;
                        while (true)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            // The tested byte is at R4 + 8*R5 + 0x118. For example, R5 = 1 reads
                            // R4 + 0x120.
                            ctx.R0 = ctx.R5 << 3;
                            ctx.R0 = ctx.R0 + ctx.R4;
                            ctx.R0 = ctx.R0 + ctx.R12;
                            ctx.R1 = Read8(ctx.R0, 0x40084008U);
                            ctx.R0 = ctx.R8;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 0, 2);
                                ctx.R0 = 0x119U;
                                // Because R3 equals R4 + 8*R5, the byte at R3 + 0x119 is the one
                                // right after the tested byte. Its bit 0 is cleared whenever the
                                // tested byte has bit 0 set.
                                ctx.R2 = ctx.R3 + ctx.R0;
                                ctx.R1 = Read8(ctx.R2, 0x40084008U);
                                ctx.R0 = ctx.R7;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                Write8(ctx.R2, (byte)(ctx.R0 >> 0));
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R3 = ctx.R3 + 0x8U;
                            ctx.R5 = ctx.R5 + 1U;
                            {
                                // Exits once R5 exceeds 3 as a signed value. After R5 becomes 1, 2
                                // or 3 the loop repeats; at 4 it stops, so four 8-byte entries
                                // starting at +0x118 are visited.
                                var temp_lhs = ctx.R5;
                                var temp_rhs = 0x00000003U;
                                var temp_result = temp_lhs - temp_rhs;
                                ctx.N = (temp_result & 0x80000000U) != 0;
                                ctx.Z = temp_result == 0;
                                ctx.V = ((temp_lhs ^ temp_rhs) & (temp_lhs ^ temp_result)) >> 31 != 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Arguments for sub_806C264: R0 is the byte from record offset 0xA, and R1
                        // is the record pointer, copied with flags by an add of zero. The entries
                        // just adjusted lie inside the 36 bytes that sub_806C264 copies from
                        // +0x118.
                        ctx.R0 = ctx.R6;
                        {
                            var temp_lhs = ctx.R4;
                            var temp_rhs = 0x00000000U;
                            var temp_result = temp_lhs + temp_rhs;
                            ctx.N = (temp_result & 0x80000000U) != 0;
                            ctx.Z = temp_result == 0;
                            ctx.C = temp_result < temp_lhs;
                            ctx.V = ((temp_lhs ^ temp_result) & (temp_rhs ^ temp_result)) >> 31 != 0;
                            ctx.R1 = temp_result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The return address 0x806c244 is passed with bit 0 set.
                        ctx.R14 = 0x806c245U;
                        Funcs.sub_806C264(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806c244U)) return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Restores the outer slot index saved in R9. The same greater-than-3 exit gives
                // exactly four slots, 0 to 3.
                ctx.R5 = ctx.R9;
                {
                    var temp_lhs = ctx.R5;
                    var temp_rhs = 0x00000003U;
                    var temp_result = temp_lhs - temp_rhs;
                    ctx.N = (temp_result & 0x80000000U) != 0;
                    ctx.Z = temp_result == 0;
                    ctx.C = temp_lhs >= temp_rhs;
                    ctx.V = ((temp_lhs ^ temp_rhs) & (temp_lhs ^ temp_result)) >> 31 != 0;
                }
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            {
                // Pops the second pushed block into R3 and R4, then moves the values to R8 and R9.
                // This returns the caller's R8 and R9 to them.
                var temp_0 = ctx.R13;
                var temp_1 = temp_0;
                ctx.R3 = Read32(temp_1, 0x46a146a1U);
                ctx.R4 = Read32(temp_1 + 0x00000004U, 0x46a146a1U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1, 2);
                ctx.R13 = temp_0 + 0x8U;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            {
                // Pops R4–R7 from the first block, leaving R13 at the saved R14 word.
                var temp_0 = ctx.R13;
                var temp_1 = temp_0;
                ctx.R4 = Read32(temp_1, 0x47004700U);
                ctx.R5 = Read32(temp_1 + 0x00000004U, 0x47004700U);
                ctx.R6 = Read32(temp_1 + 0x00000008U, 0x47004700U);
                ctx.R7 = Read32(temp_1 + 0x0000000CU, 0x47004700U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1, 4);
                ctx.R13 = temp_0 + 0x10U;
            }
            {
                // The saved link value is popped into R0 to serve as the return target.
                var temp_0 = ctx.R13;
                var temp_1 = temp_0;
                ctx.R0 = Read32(temp_1, 0x00000000U);
                ctx.R13 = temp_0 + 0x4U;
            }
            {
                // If the target matches the entry R14, ignoring bit 0, the method simply returns.
                // A target inside this function's own address range throws JumpError, and any
                // other target is handed to Recomp.IndirectJump.
                var __TARGET = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__TARGET, (__TARGET & 1) != 0);
                if ((__TARGET & ~1u) != savedLR)
                {
                    if ((__TARGET & ~1u) >= 0x806c1daU && (__TARGET & ~1u) <= 0x806c263U)
                    {
                        throw Recomp.JumpError("sub_806C1D8", 0x806c254U, __TARGET);
                    }
                    Recomp.IndirectJump(ctx, __TARGET);
                }
            }
        }

        public static void sub_806C264(RecompContext ctx)
        {
            // Bit 0 of the link value is cleared here for the same return check used at the end of
            // this method.
            uint savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 3, 5, 6, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5 and R14 as a 12-byte block, which the epilogue pops back.
                var temp_0 = ctx.R13;
                var temp_1 = temp_0 - 0xcU;
                Write32(temp_1, ctx.R4);
                Write32(temp_1 + 0x00000004U, ctx.R5);
                Write32(temp_1 + 0x00000008U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1, 3);
                ctx.R13 = temp_0 - 0xcU;
            }
            // R12 keeps the source record pointer because R1 is reused as a scratch register and
            // copy pointer.
            ctx.R12 = ctx.R1;
            // The destination is the word at 0x203b45c + 0x8df8 + 100*R0. For example, R0 = 3
            // gives offset 0x8df8 + 300 = 0x8f24.
            ctx.R2 = 0x203b45cU;
            ctx.R1 = 0x00000064U;
            // The multiply cost is computed from the R0 operand before the product replaces it.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            {
                var temp_lhs = ctx.R1;
                var temp_rhs = ctx.R0;
                var temp_result = temp_lhs * temp_rhs;
                ctx.R0 = temp_result;
            }
            ctx.R1 = 0x8df8U;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = Word(ctx.R2, 0x46624662U);
            ctx.R3 = ctx.R1 + ctx.R0;
            ctx.R2 = ctx.R12;
            // Copies the halfwords at source +0xE and +0x10 to destination +0x10 and +0x12, and
            // the word at source +0x18 to destination +0x18.
            ctx.R0 = Halfword(ctx.R2 + 0xeU, 0x8a108a10U);
            Write16(ctx.R3 + 0x10U, (ushort)(ctx.R0 >> 0));
            ctx.R0 = Halfword(ctx.R2 + 0x10U, 0x69906990U);
            Write16(ctx.R3 + 0x12U, (ushort)(ctx.R0 >> 0));
            ctx.R0 = Word(ctx.R2 + 0x18U, 0x32143214U);
            Write32(ctx.R3 + 0x18U, ctx.R0);
            // The loop runs twice. R4 goes 1 → 0, which continues, then 0 → −1, which breaks. Each
            // pass copies one byte from +0x14 or +0x15 and one from +0x16 or +0x17, so bytes
            // 0x14–0x17 end up copied to the same destination offsets.
            ctx.R2 = ctx.R2 + 0x14U;
            ctx.R1 = ctx.R3;
            ctx.R1 = ctx.R1 + 0x14U;
            ctx.R4 = 0x1U;
            while (true)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 3, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Read8(ctx.R2, 0x78907890U);
                Write8(ctx.R1, (byte)(ctx.R0 >> 0));
                ctx.R0 = Read8(ctx.R2 + 0x2U, 0x32013201U);
                Write8(ctx.R1 + 0x2U, (byte)(ctx.R0 >> 0));
                ctx.R2 = ctx.R2 + 0x1U;
                ctx.R1 = ctx.R1 + 0x1U;
                ctx.R4 = ctx.R4 - 0x1U;
                {
                    var temp_lhs = ctx.R4;
                    var temp_rhs = 0x00000000U;
                    var temp_result = temp_lhs - temp_rhs;
                    ctx.N = (temp_result & 0x80000000U) != 0;
                    ctx.V = ((temp_lhs ^ temp_rhs) & (temp_lhs ^ temp_result)) >> 31 != 0;
                }
                // After subtracting zero, N differing from V means R4 is negative as a signed
                // value.
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
            // R0 becomes (source halfword at +4 − 0x179) truncated to 16 bits, then is compared
            // unsigned with 2. A value of 0x17a gives 1, so the write below runs. A value of 0x100
            // gives 0xff87, which is higher than 2, so the write is skipped. Only 0x179 to 0x17b
            // take the write.
            ctx.R4 = 0xfffffe87U;
            ctx.R0 = ctx.R4;
            ctx.R5 = ctx.R12;
            ctx.R5 = Halfword(ctx.R5 + 0x4U, 0x04000400U);
            ctx.R0 = ctx.R0 + ctx.R5;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            {
                var temp_lhs = ctx.R0;
                var temp_rhs = 0x2U;
                var temp_result = temp_lhs - temp_rhs;
                ctx.Z = temp_result == 0;
                ctx.C = temp_lhs >= temp_rhs;
            }
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                // Writes 0xbc << 1 = 0x178 into the destination halfword at +0xE.
                ctx.R0 = 0xbcU;
                ctx.R0 = ctx.R0 << 1;
                Write16(ctx.R3 + 0xeU, (ushort)(ctx.R0 >> 0));
            }
            Scheduler.Cycles += 13 + CPUTiming.ROMFetch(0xe, 2, 9, 0xf, 8);
            // Copies 36 bytes from source +0x118 (0x8c << 1) to destination +0x1C in three 12-byte
            // load and store bursts. R0 and R1 each advance by 12 per burst.
            ctx.R1 = ctx.R3;
            ctx.R1 = ctx.R1 + 0x1cU;
            ctx.R0 = 0x8cU;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = ctx.R0 + ctx.R12;
            {
                var temp_0 = ctx.R0;
                var temp_1 = temp_0;
                ctx.R2 = Read32(temp_1, 0xc834c834U);
                ctx.R4 = Read32(temp_1 + 0x00000004U, 0xc834c834U);
                ctx.R5 = Read32(temp_1 + 0x00000008U, 0xc834c834U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1, 3);
                ctx.R0 = temp_0 + 0xcU;
            }
            {
                var temp_0 = ctx.R1;
                var temp_1 = temp_0;
                Write32(temp_1, ctx.R2);
                Write32(temp_1 + 0x00000004U, ctx.R4);
                Write32(temp_1 + 0x00000008U, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1, 3);
                ctx.R1 = temp_0 + 0xcU;
            }
            {
                var temp_0 = ctx.R0;
                var temp_1 = temp_0;
                ctx.R2 = Read32(temp_1, 0xc834c834U);
                ctx.R4 = Read32(temp_1 + 0x00000004U, 0xc834c834U);
                ctx.R5 = Read32(temp_1 + 0x00000008U, 0xc834c834U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1, 3);
                ctx.R0 = temp_0 + 0xcU;
            }
            {
                var temp_0 = ctx.R1;
                var temp_1 = temp_0;
                Write32(temp_1, ctx.R2);
                Write32(temp_1 + 0x00000004U, ctx.R4);
                Write32(temp_1 + 0x00000008U, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1, 3);
                ctx.R1 = temp_0 + 0xcU;
            }
            {
                var temp_0 = ctx.R0;
                var temp_1 = temp_0;
                ctx.R2 = Read32(temp_1, 0x46614661U);
                ctx.R4 = Read32(temp_1 + 0x00000004U, 0x46614661U);
                ctx.R5 = Read32(temp_1 + 0x00000008U, 0x46614661U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1, 3);
                ctx.R0 = temp_0 + 0xcU;
            }
            {
                var temp_0 = ctx.R1;
                var temp_1 = temp_0;
                Write32(temp_1, ctx.R2);
                Write32(temp_1 + 0x00000004U, ctx.R4);
                Write32(temp_1 + 0x00000008U, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1, 3);
                ctx.R1 = temp_0 + 0xcU;
            }
            // Copies single fields: the byte at source +0x9 to destination +0x3, the halfword at
            // +0xC to +0x8, the word at +0x8C to +0x4C, and the byte at +0x94 to +0x50.
            ctx.R1 = ctx.R12;
            ctx.R0 = Read8(ctx.R1 + 0x9U, 0x89888988U);
            Write8(ctx.R3 + 0x3U, (byte)(ctx.R0 >> 0));
            ctx.R0 = Halfword(ctx.R1 + 0xcU, 0x46604660U);
            Write16(ctx.R3 + 0x8U, (ushort)(ctx.R0 >> 0));
            ctx.R0 = ctx.R12;
            ctx.R0 = ctx.R0 + 0x8cU;
            ctx.R0 = Word(ctx.R0, 0x46604660U);
            Write32(ctx.R3 + 0x4cU, ctx.R0);
            ctx.R0 = ctx.R12;
            ctx.R0 = ctx.R0 + 0x94U;
            ctx.R1 = Read8(ctx.R0, 0x30503050U);
            ctx.R0 = ctx.R3;
            ctx.R0 = ctx.R0 + 0x50U;
            Write8(ctx.R0, (byte)(ctx.R1 >> 0));
            ctx.R2 = ctx.R12;
            // The word at source +0x3C goes to destination +0x54.
            ctx.R0 = Word(ctx.R2 + 0x3cU, 0x209e209eU);
            Write32(ctx.R3 + 0x54U, ctx.R0);
            // Copies the words at source 0x9e << 1 = 0x13C and 0xa0 << 1 = 0x140 to destination
            // +0x44 and +0x48.
            ctx.R0 = 0x9eU;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = ctx.R0 + ctx.R12;
            ctx.R0 = Word(ctx.R0, 0x20a020a0U);
            Write32(ctx.R3 + 0x44U, ctx.R0);
            ctx.R0 = 0xa0U;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = ctx.R0 + ctx.R12;
            ctx.R0 = Word(ctx.R0, 0x6e106e10U);
            Write32(ctx.R3 + 0x48U, ctx.R0);
            // The word at source +0x60 goes to destination +0x40.
            ctx.R0 = Word(ctx.R2 + 0x60U, 0x240a240aU);
            Write32(ctx.R3 + 0x40U, ctx.R0);
            ctx.R4 = 0xaU;
            // Reads the destination halfword at +0xA, sign-extended. Because 0x55aa is below
            // 0x8000, sign extension cannot change the equality test.
            ctx.R1 = SignedHalfword(ctx.R3 + ctx.R4, 0x42814281U);
            ctx.R0 = 0x55aaU;
            {
                var temp_lhs = ctx.R1;
                var temp_rhs = ctx.R0;
                var temp_result = temp_lhs - temp_rhs;
                ctx.N = (temp_result & 0x80000000U) != 0;
                ctx.Z = temp_result == 0;
                ctx.C = temp_lhs >= temp_rhs;
                ctx.V = ((temp_lhs ^ temp_rhs) & (temp_lhs ^ temp_result)) >> 31 != 0;
            }
            // Only an exact 0x55aa is replaced with 0x5aa5. Any other value at destination +0xA is
            // left as it was.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                ctx.R0 = 0x5aa5U;
                Write16(ctx.R3 + 0xaU, (ushort)(ctx.R0 >> 0));
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Pops R4 and R5, then pops the saved R14 into R0 as the return target.
                var temp_0 = ctx.R13;
                var temp_1 = temp_0;
                ctx.R4 = Read32(temp_1, 0x47004700U);
                ctx.R5 = Read32(temp_1 + 0x00000004U, 0x47004700U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1, 2);
                ctx.R13 = temp_0 + 0x8U;
            }
            {
                var temp_0 = ctx.R13;
                var temp_1 = temp_0;
                ctx.R0 = Read32(temp_1, 0xb45cb45cU);
                ctx.R13 = temp_0 + 0x4U;
            }
            {
                // If the target matches the entry R14, ignoring bit 0, the method returns
                // normally. A target inside this function's own address range throws JumpError,
                // and any other target goes to Recomp.IndirectJump.
                var __TARGET = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__TARGET, (__TARGET & 1) != 0);
                if ((__TARGET & ~1u) != savedLR)
                {
                    if ((__TARGET & ~1u) >= 0x806c266U && (__TARGET & ~1u) <= 0x806c32fU)
                    {
                        throw Recomp.JumpError("sub_806C264", 0x806c31aU, __TARGET);
                    }
                    Recomp.IndirectJump(ctx, __TARGET);
                }
            }
        }
    }
}
