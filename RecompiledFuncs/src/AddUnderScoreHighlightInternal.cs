/*
 * Runs three Thumb routines on the registers and flags held in a RecompContext. Each charges fetch
 * and bus costs to Scheduler.Cycles and calls Recomp.HandleEvents whenever the count reaches
 * Scheduler.NextEvent. AddUnderScoreHighlightInternal selects a 72-byte record and turns two
 * coordinates into an address inside a buffer the record points to. It then ORs masked bit
 * patterns from ROM tables into consecutive 32-byte blocks there, keeping the lowest and highest
 * address written in the record. sub_8007A78 moves its arguments one slot along, puts a fixed
 * address in R0 and calls sub_8007AA4, while nullsub_157 only returns.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Arguments: R0 is the base of an array of 72-byte records and R1 the index. R2 and R3 are
        /// two coordinates, kept in R8 and R7. The two words just above the caller's SP are a
        /// count, kept in R12, and a selector whose low four bits pick a ROM mask word, kept in R9.
        /// R8 and R9 are saved and restored through the stack because a Thumb push only names low
        /// registers.
        /// </summary>
        public static void AddUnderScoreHighlightInternal(RecompContext ctx)
        {
            // Entry return address with the Thumb bit cleared; it is compared at the end with the
            // address actually popped.
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(13, 3, 6, 0, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Stores R4-R7 and R14 at ascending addresses below SP, as a push does, then takes
            // SequentialSaving's amount for five consecutive words back off the cycle count.
            uint sp_0 = ctx.R13;
            uint pushAddr_0 = sp_0 - 20;
            Memory.Write32(pushAddr_0, ctx.R4);
            Memory.Write32(pushAddr_0 + 4, ctx.R5);
            Memory.Write32(pushAddr_0 + 8, ctx.R6);
            Memory.Write32(pushAddr_0 + 12, ctx.R7);
            Memory.Write32(pushAddr_0 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr_0, 5);
            ctx.R13 = sp_0 - 20;
            // The caller's R8 and R9 are copied into low registers so they can be pushed; the
            // epilogue pops them back through R3 and R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint sp_1 = ctx.R13;
            uint pushAddr_1 = sp_1 - 8;
            Memory.Write32(pushAddr_1, ctx.R6);
            Memory.Write32(pushAddr_1 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr_1, 2);
            ctx.R13 = sp_1 - 8;
            // Reserves 36 bytes for nine words copied from ROM. The frame is then 20+8+36 = 64
            // bytes, so SP+64 and SP+68 are the caller's first two stack arguments.
            ctx.R13 = (uint)(ctx.R13 - 36);
            ctx.R8 = ctx.R2;
            ctx.R7 = ctx.R3;
            ctx.R2 = Loads.Word(ctx.R13 + 64, 0x9b119b11);
            ctx.R12 = ctx.R2;
            ctx.R3 = Loads.Word(ctx.R13 + 68, 0x18521852);
            // 72*R1 is built as ((R1<<3)+R1)<<3, so index 2 lands 144 bytes in. R5 then addresses
            // the record, which is read at offsets 4, 8, 24, 60 and 64.
            ctx.R2 = (uint)(ctx.R1 << 3);
            ctx.R2 = (uint)(ctx.R2 + ctx.R1);
            ctx.R2 = (uint)(ctx.R2 << 3);
            ctx.R5 = (uint)(ctx.R0 + ctx.R2);
            // The low four bits of the sixth argument index 16 words at 0x080b853c; a selector of
            // 0x23 reads entry 3 at byte offset 12.
            ctx.R1 = 0x080b853c;
            ctx.R0 = 15;
            ctx.R3 = (uint)(ctx.R3 & ctx.R0);
            ctx.R3 = (uint)(ctx.R3 << 2);
            ctx.R3 = (uint)(ctx.R3 + ctx.R1);
            ctx.R3 = Loads.Word(ctx.R3, 0x1c381c38);
            ctx.R9 = ctx.R3;
            // Compares R7 with 0, so N==V means non-negative. A negative R7 gets 7 added first so
            // the arithmetic shift divides by 8 rounding toward zero: -1 gives 6>>3 = 0, -9 gives
            // -2>>3 = -1 and 13 gives 1.
            ctx.R0 = ctx.R7;
            {
                uint Rd = 0;
                uint Rs = ctx.R7;
                uint imm = 0;
                uint res = Rs - imm;
                ctx.N = (int)res < 0;
                ctx.V = (int)((Rs ^ imm) & (Rs ^ res)) < 0;
            }
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                ctx.R0 = (uint)(ctx.R7 + 7);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            ctx.R4 = (uint)((int)ctx.R0 >> 3);
            ctx.R1 = 4;
            // Row R4 times the signed halfword at record+4; the same halfword later bounds the
            // column index R6.
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0x46424642);
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            ctx.R0 = (uint)(ctx.R4 * ctx.R0);
            // Same divide by 8, rounding toward zero, applied to R8, giving the column index.
            ctx.R2 = ctx.R8;
            {
                uint Rd = 0;
                uint Rs = ctx.R2;
                uint imm = 0;
                uint res = Rs - imm;
                ctx.N = (int)res < 0;
                ctx.V = (int)((Rs ^ imm) & (Rs ^ res)) < 0;
            }
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0);
                ctx.R2 = (uint)(ctx.R2 + 7);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 0, 2, 0, 2);
            ctx.R2 = (uint)((int)ctx.R2 >> 3);
            // Address = pointer at record+24 + (row*halfword + column)*32 + 4*(R7 - row*8). With
            // R7 = 13, halfword 30 and R8 = 20: row 1, column 2, giving (30+2)*32 + 5*4 = 1044
            // bytes in.
            ctx.R0 = (uint)(ctx.R0 + ctx.R2);
            ctx.R0 = (uint)(ctx.R0 << 5);
            ctx.R1 = Loads.Word(ctx.R5 + 24, 0x00e000e0);
            ctx.R3 = (uint)(ctx.R1 + ctx.R0);
            ctx.R0 = (uint)(ctx.R4 << 3);
            ctx.R0 = (uint)(ctx.R7 - ctx.R0);
            ctx.R0 = (uint)(ctx.R0 << 2);
            ctx.R3 = (uint)(ctx.R3 + ctx.R0);
            ctx.R6 = ctx.R2;
            ctx.R2 = 8;
            // Signed compare of the row with the halfword at record+8; a row at or past it skips
            // all writes and goes straight to the epilogue.
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 0xda50da50);
            {
                uint Rd = 0;
                uint Rs = ctx.R4;
                uint imm = ctx.R0;
                uint res = Rs - imm;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = Rs >= imm;
                ctx.V = (int)((Rs ^ imm) & (Rs ^ res)) < 0;
            }
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            }
            else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 1, 6, 1);
                // Copies nine words from 0x080b8824 into the 36-byte stack area as three 12-byte
                // load-multiple/store-multiple pairs, each advancing both pointers by 12. The loop
                // reads them by index min(count, 8).
                ctx.R1 = ctx.R13;
                ctx.R0 = 0x080b8824;
                uint temp_1 = ctx.R0;
                uint addr_2 = (uint)(temp_1 + 0);
                ctx.R2 = Memory.Read32(addr_2, 0xc894c894);
                ctx.R4 = Memory.Read32(addr_2 + 4, 0xc894c894);
                ctx.R7 = Memory.Read32(addr_2 + 8, 0xc894c894);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_2, 3);
                ctx.R0 = (uint)(temp_1 + 12);
                uint temp_4 = ctx.R1;
                uint addr_5 = (uint)(temp_4 + 0);
                Memory.Write32(addr_5, ctx.R2);
                Memory.Write32(addr_5 + 4, ctx.R4);
                Memory.Write32(addr_5 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_5, 3);
                ctx.R1 = (uint)(temp_4 + 12);
                uint temp_6 = ctx.R0;
                uint addr_7 = (uint)(temp_6 + 0);
                ctx.R2 = Memory.Read32(addr_7, 0xc894c894);
                ctx.R4 = Memory.Read32(addr_7 + 4, 0xc894c894);
                ctx.R7 = Memory.Read32(addr_7 + 8, 0xc894c894);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_7, 3);
                ctx.R0 = (uint)(temp_6 + 12);
                uint temp_9 = ctx.R1;
                uint addr_10 = (uint)(temp_9 + 0);
                Memory.Write32(addr_10, ctx.R2);
                Memory.Write32(addr_10 + 4, ctx.R4);
                Memory.Write32(addr_10 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_10, 3);
                ctx.R1 = (uint)(temp_9 + 12);
                uint temp_11 = ctx.R0;
                uint addr_12 = (uint)(temp_11 + 0);
                ctx.R2 = Memory.Read32(addr_12, 0x46644664);
                ctx.R4 = Memory.Read32(addr_12 + 4, 0x46644664);
                ctx.R7 = Memory.Read32(addr_12 + 8, 0x46644664);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_12, 3);
                ctx.R0 = (uint)(temp_11 + 12);
                uint temp_14 = ctx.R1;
                uint addr_15 = (uint)(temp_14 + 0);
                Memory.Write32(addr_15, ctx.R2);
                Memory.Write32(addr_15 + 4, ctx.R4);
                Memory.Write32(addr_15 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_15, 3);
                ctx.R1 = (uint)(temp_14 + 12);
                // A count in R12 that is zero or negative fails the signed greater-than test (Z or
                // N!=V), so nothing is written.
                ctx.R4 = ctx.R12;
                {
                    uint Rd = 0;
                    uint Rs = ctx.R4;
                    uint imm = 0;
                    uint res = Rs - imm;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = Rs >= imm;
                    ctx.V = (int)((Rs ^ imm) & (Rs ^ res)) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    // Base of a ROM table of 16-byte entries. The entry used depends only on R8,
                    // which the loop never changes, so every pass reads the same entry.
                    ctx.R7 = 0x080b85dc;
                    // Each pass takes up to 8 units of the count and may write into the block at
                    // R3 and the one 32 bytes after it. It then moves R3 one block on and R6 one
                    // column on.
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // R1 = min(R12, 8): values above 7 become 8. A count of 19 uses 8, 8 and
                        // then 3, and ends at -5.
                        ctx.R1 = ctx.R12;
                        {
                            uint Rd = ctx.R1;
                            uint Rs = ctx.R1;
                            uint imm = 7;
                            uint res = Rs - imm;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.V = (int)((Rs ^ imm) & (Rs ^ res)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1);
                            ctx.R1 = 8;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3);
                        // R8 mod 8, keeping R8's sign, found as R8 minus R8 rounded toward zero to
                        // a multiple of 8. Times 16, it picks the entry: R8 = 20 gives 4, so the
                        // entry at +64.
                        ctx.R0 = ctx.R8;
                        {
                            uint Rd = 0;
                            uint Rs = ctx.R0;
                            uint imm = 0;
                            uint res = Rs - imm;
                            ctx.N = (int)res < 0;
                            ctx.V = (int)((Rs ^ imm) & (Rs ^ res)) < 0;
                        }
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1);
                            ctx.R0 = (uint)(ctx.R0 + 7);
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(14, 1, 1, 1, 1);
                        ctx.R0 = (uint)((int)ctx.R0 >> 3);
                        ctx.R0 = (uint)(ctx.R0 << 3);
                        ctx.R2 = ctx.R8;
                        ctx.R0 = (uint)(ctx.R2 - ctx.R0);
                        ctx.R0 = (uint)(ctx.R0 << 4);
                        ctx.R4 = (uint)(ctx.R0 + ctx.R7);
                        // Reads the stack word at index R1. The pattern is that word masked by
                        // 0x11111111 plus the same word masked by R9; this is a sum, not an OR.
                        ctx.R0 = (uint)(ctx.R1 << 2);
                        ctx.R0 = (uint)(ctx.R0 + ctx.R13);
                        ctx.R2 = Loads.Word(ctx.R0, 0x40114011);
                        ctx.R1 = 0x11111111;
                        ctx.R1 = (uint)(ctx.R1 & ctx.R2);
                        ctx.R0 = ctx.R9;
                        ctx.R0 = (uint)(ctx.R0 & ctx.R2);
                        ctx.R2 = (uint)(ctx.R1 + ctx.R0);
                        {
                            uint cmpVal = ctx.R2;
                            ctx.Z = cmpVal == 0;
                        }
                        // A zero pattern skips both writes, but the column, block pointer and
                        // count still advance.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                        }
                        else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = 4;
                            // The write into the current block happens only while column R6 is
                            // signed-below the halfword at record+4.
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0xda0eda0e);
                            {
                                uint Rd = 0;
                                uint Rs = ctx.R6;
                                uint imm = ctx.R0;
                                uint res = Rs - imm;
                                ctx.N = (int)res < 0;
                                ctx.C = Rs >= imm;
                                ctx.V = (int)((Rs ^ imm) & (Rs ^ res)) < 0;
                            }
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                            }
                            else {
                                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(1, 1, 3, 3, 2);
                                // Pattern ANDed with entry word 0, shifted left by the low byte of
                                // entry word +8 as a register shift, then ORed into the word at
                                // R3.
                                ctx.R1 = Loads.Word(ctx.R4, 0x68a068a0);
                                ctx.R1 = (uint)(ctx.R1 & ctx.R2);
                                ctx.R0 = Loads.Word(ctx.R4 + 8, 0x68186818);
                                ctx.R1 = Shifter.LSL(ctx.R1, ctx.R0 & 255);
                                ctx.R0 = Loads.Word(ctx.R3, 0x60186018);
                                ctx.R0 = (uint)(ctx.R0 | ctx.R1);
                                Memory.Write32(ctx.R3, ctx.R0);
                                // Record+60 tracks the lowest address written; it is replaced only
                                // when its old value is unsigned-greater than R3.
                                ctx.R0 = Loads.Word(ctx.R5 + 60, 0xd900d900);
                                {
                                    uint Rd = 0;
                                    uint Rs = ctx.R0;
                                    uint imm = ctx.R3;
                                    uint res = Rs - imm;
                                    ctx.Z = res == 0;
                                    ctx.C = Rs >= imm;
                                }
                                if (!ctx.C || ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1);
                                    Memory.Write32(ctx.R5 + 60, ctx.R3);
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // Record+64 tracks the highest address written; it is replaced
                                // when its old value is unsigned-below R3.
                                ctx.R0 = Loads.Word(ctx.R5 + 64, 0xd2012400);
                                {
                                    uint Rd = 0;
                                    uint Rs = ctx.R0;
                                    uint imm = ctx.R3;
                                    uint res = Rs - imm;
                                    ctx.C = Rs >= imm;
                                }
                                if (ctx.C)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1);
                                    Memory.Write32(ctx.R5 + 64, ctx.R3);
                                }
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = 4;
                            // The spill into the next block needs R6 signed-below the halfword
                            // minus one, so the next column is still inside the bound.
                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0x42864286);
                            ctx.R0 = (uint)(ctx.R0 - 1);
                            {
                                uint Rd = 0;
                                uint Rs = ctx.R6;
                                uint imm = ctx.R0;
                                uint res = Rs - imm;
                                ctx.N = (int)res < 0;
                                ctx.V = (int)((Rs ^ imm) & (Rs ^ res)) < 0;
                            }
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                            }
                            else {
                                // ORs the pattern ANDed with entry word +4, shifted right by the
                                // low byte of word +12, into the word 32 bytes on. Only the
                                // maximum is checked, since the first part already checked the
                                // minimum against the lower address R3.
                                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 1, 3, 3, 2);
                                {
                                    uint Rs = ctx.R3;
                                    uint imm = 32;
                                    uint res = Rs + imm;
                                    ctx.C = res < Rs;
                                    ctx.R3 = res;
                                }
                                ctx.R0 = Loads.Word(ctx.R4 + 4, 0x68e068e0);
                                ctx.R2 = (uint)(ctx.R2 & ctx.R0);
                                ctx.R0 = Loads.Word(ctx.R4 + 12, 0x68186818);
                                ctx.R2 = Shifter.LSR(ctx.R2, ctx.R0 & 255);
                                ctx.R0 = Loads.Word(ctx.R3, 0x60186018);
                                ctx.R0 = (uint)(ctx.R0 | ctx.R2);
                                Memory.Write32(ctx.R3, ctx.R0);
                                ctx.R0 = Loads.Word(ctx.R5 + 64, 0xd2012400);
                                {
                                    uint Rd = 0;
                                    uint Rs = ctx.R0;
                                    uint imm = ctx.R3;
                                    uint res = Rs - imm;
                                    ctx.C = Rs >= imm;
                                }
                                if (ctx.C)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1);
                                    Memory.Write32(ctx.R5 + 64, ctx.R3);
                                }
                                // Moves R3 back so the shared step below advances it by exactly
                                // one block.
                                Scheduler.Cycles += CPUTiming.ROMFetch(1);
                                {
                                    uint result = ctx.R3 - 32;
                                    ctx.R3 = result;
                                }
                            }
                        }
                        // Next column, next 32-byte block and 8 fewer units left. The loop exits
                        // once the count is zero or negative, found by a signed compare with 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(8);
                        {
                            uint result = ctx.R6 + 1;
                            ctx.R6 = result;
                        }
                        {
                            uint result = ctx.R3 + 32;
                            ctx.R3 = result;
                        }
                        ctx.R2 = 8;
                        ctx.R2 = (uint)(0 - ctx.R2);
                        {
                            uint result = ctx.R12 + ctx.R2;
                            ctx.R12 = result;
                        }
                        ctx.R4 = ctx.R12;
                        {
                            uint Rd = 0;
                            uint Rs = ctx.R4;
                            uint imm = 0;
                            uint res = Rs - imm;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = Rs >= imm;
                            ctx.V = (int)((Rs ^ imm) & (Rs ^ res)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                    }
                }
            }
            // Frees the 36-byte area, then restores R8 and R9 through R3 and R4 before popping
            // R4-R7, undoing the pushes in reverse.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            ctx.R13 = (uint)(ctx.R13 + 36);
            uint popBase_1 = ctx.R13 + 0;
            uint popAddr_1 = popBase_1;
            ctx.R3 = Memory.Read32(popAddr_1, 0x46a146a1);
            ctx.R4 = Memory.Read32(popAddr_1 + 4, 0x46a146a1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr_1, 2);
            ctx.R13 = (uint)(ctx.R13 + 8);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint popBase_2 = ctx.R13 + 0;
            uint popAddr_2 = popBase_2;
            ctx.R4 = Memory.Read32(popAddr_2, 0x47004700);
            ctx.R5 = Memory.Read32(popAddr_2 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(popAddr_2 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(popAddr_2 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr_2, 4);
            ctx.R13 = (uint)(ctx.R13 + 16);
            uint popBase_3 = ctx.R13 + 0;
            uint popAddr_3 = popBase_3;
            // The saved R14 is popped into R0, so R0 holds the return address on exit.
            ctx.R0 = Memory.Read32(popAddr_3, 0);
            ctx.R13 = (uint)(ctx.R13 + 4);
            uint retAddr_26 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(retAddr_26, (retAddr_26 & 1u) != 0);
            // A popped address equal to the entry R14 returns to the C# caller. One inside this
            // routine's own address range raises JumpError; any other is dispatched through
            // IndirectJump.
            if ((retAddr_26 & ~1u) != lr)
            {
                if ((retAddr_26 & ~1u) >= 0x0800795a && (retAddr_26 & ~1u) < 0x08007a78)
                {
                    throw Recomp.JumpError("AddUnderScoreHighlightInternal", 0x08007a64, retAddr_26);
                }
                Recomp.IndirectJump(ctx, retAddr_26);
            }
        }

        /// <summary>
        /// Calls sub_8007AA4 with 0x02027370 in R0. The caller's R0, R1 and R2 move to R1, R2 and
        /// R3, and the caller's R3 and first stack argument become the two outgoing stack words.
        /// </summary>
        public static void sub_8007A78(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp_0 = ctx.R13;
            uint pushAddr_0 = sp_0 - 16;
            Memory.Write32(pushAddr_0, ctx.R4);
            Memory.Write32(pushAddr_0 + 4, ctx.R5);
            Memory.Write32(pushAddr_0 + 8, ctx.R6);
            Memory.Write32(pushAddr_0 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr_0, 4);
            ctx.R13 = sp_0 - 16;
            // 16 pushed bytes plus 8 reserved, so SP+24 reads the caller's first stack argument.
            ctx.R13 = (uint)(ctx.R13 - 8);
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R1 = Loads.Word(ctx.R13 + 24, 0x93009300);
            ctx.R0 = 0x02027370;
            // The outgoing stack arguments: the old R3 becomes the callee's fifth argument and the
            // caller's fifth becomes its sixth.
            Memory.Write32(ctx.R13 + 0, ctx.R3);
            Memory.Write32(ctx.R13 + 4, ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R2 = ctx.R5;
            {
                // R3 = old R2 through an add of zero, which also sets N and Z from the value and
                // clears C and V.
                uint Rs = ctx.R6;
                uint imm = 0;
                uint res = Rs + imm;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < Rs;
                ctx.V = (int)((Rs ^ res) & (imm ^ res)) < 0;
                ctx.R3 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            // Return address with the Thumb bit set, pointing just after the call.
            ctx.R14 = 0x08007a95;
            Funcs.sub_8007AA4(ctx);
            // If an unwind is under way and cannot resume just after the call, the method leaves
            // at once without restoring R4-R6 or SP.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08007a94)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the 8-byte outgoing area, then restores R4-R6 from the three words above it.
            ctx.R13 = (uint)(ctx.R13 + 8);
            uint temp_1 = ctx.R13;
            uint addr_2 = (uint)(temp_1 + 0);
            ctx.R4 = Memory.Read32(addr_2, 0x47004700);
            ctx.R5 = Memory.Read32(addr_2 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(addr_2 + 8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_2, 3);
            ctx.R13 = (uint)(temp_1 + 12);
            uint popBase_1 = ctx.R13 + 0;
            uint popAddr_1 = popBase_1;
            // The return address is popped into R0, so any value sub_8007AA4 left in R0 is
            // overwritten.
            ctx.R0 = Memory.Read32(popAddr_1, 0x73707370);
            ctx.R13 = (uint)(ctx.R13 + 4);
            uint retAddr_15 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(retAddr_15, (retAddr_15 & 1u) != 0);
            // Same exit check as above, with this routine's own address range.
            if ((retAddr_15 & ~1u) != lr)
            {
                if ((retAddr_15 & ~1u) >= 0x08007a7a && (retAddr_15 & ~1u) < 0x08007aa0)
                {
                    throw Recomp.JumpError("sub_8007A78", 0x08007a9a, retAddr_15);
                }
                Recomp.IndirectJump(ctx, retAddr_15);
            }
        }

        /// <summary>
        /// Charges one fetch, services any due events and returns through R14.
        /// </summary>
        public static void nullsub_157(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint retAddr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(retAddr, (retAddr & 1u) != 0);
            if ((retAddr & ~1u) != lr)
            {
                Recomp.IndirectJump(ctx, retAddr);
            }
        }

    }
}
