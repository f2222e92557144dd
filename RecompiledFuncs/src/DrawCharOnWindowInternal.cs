/*
 * Draws one character by ORing rows of bits from a character record into memory laid out as
 * 32-byte blocks, working through a shared register context (ctx) in the way a register machine
 * would. Each step adds its cost to the global Cycles counter and calls HandleEvents whenever
 * Cycles reaches NextEvent, including once per row inside the drawing loops. On entry the method
 * saves registers on the stack, reads two more arguments from the caller's stack, picks a value
 * from a 16-entry table, may shift the starting line for some character codes, and calls
 * GetCharacter for the record. Rows are then written either as they are or mixed with shifted bits
 * from the same row and the row before, while a descriptor reached through R5 tracks the lowest
 * and highest block words written. R0 returns the sum of two signed halfwords, the saved registers
 * are restored, and control either returns or jumps to the popped address.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // DrawCharOnWindowInternal
            // Addr: 0x0800746A - 0x080078A4
            public static void DrawCharOnWindowInternal(RecompContext ctx) {
                // The caller's R14 is kept with bit 0 cleared (4294967294 is ~1u). At the end, a
                // popped return address that matches this value counts as an ordinary return and
                // needs no jump. The same masking is applied there, so the low bit does not affect
                // the comparison.
                var asmAddrAtCallsite = ctx.R14 & 4294967294u;
                // The entry cost is charged before any work. Pending events are serviced first if
                // that cost takes Cycles to or past NextEvent.
                Cycles += 6 + CPUTiming.ROMFetch(14, 4, 5, 4, 3);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Address of first push
                var stackTop1 = ctx.R13;
                // Five words go 20 bytes below the current R13, in ascending order R4, R5, R6, R7,
                // then the entry R14. The epilogue reads these back in the same order.
                var addr1 = stackTop1 - 20u;
                // Written values (R4-R7, LR)
                Write32(addr1, ctx.R4);
                Write32(addr1 + 4u, ctx.R5);
                Write32(addr1 + 8u, ctx.R6);
                Write32(addr1 + 12u, ctx.R7);
                Write32(addr1 + 16u, ctx.R14);
                // The five stores fill consecutive words starting at addr1. SequentialSaving for
                // that run of five is taken back off Cycles.
                Cycles -= CPUTiming.SequentialSaving(addr1, 5);
                // Finalize SP
                ctx.R13 = stackTop1 - 20u;
                // Move high registers for saving
                ctx.R7 = ctx.R10;
                // R8 to R10 can only be stored here through R5 to R7, so they are copied down
                // first. After the copies, R8 is saved at the lowest address of the next block and
                // R10 at the highest.
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                // Address of second push
                var stackTop2 = ctx.R13;
                // The second block of three words sits directly below the first, so the two pushes
                // together cover 32 bytes under the entry R13.
                var addr2 = stackTop2 - 12u;
                // Written values (R8-R10)
                Write32(addr2, ctx.R5);
                Write32(addr2 + 4u, ctx.R6);
                Write32(addr2 + 8u, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving(addr2, 3);
                // Finalize SP
                ctx.R13 = stackTop2 - 12u;
                // Reserves a 40-byte local frame. Its slots are: [R13] the character record
                // pointer, +4 and +12 two copies of the current row pointer, +8 the previous row
                // pointer, +16 the row counter, +20 the block-row counter, +24 the table value,
                // +28 and +32 two mixing switches, and +36 a scratch copy of inverted row bits.
                ctx.R13 = ctx.R13 - 40u;
                // Move arguments
                ctx.R6 = ctx.R1;
                ctx.R10 = ctx.R2;
                ctx.R4 = ctx.R3;
                // Stack arguments
                ctx.R2 = Word(ctx.R13 + 72u, 14221529u);
                ctx.R3 = Word(ctx.R13 + 76u, 415832265u);
                // R5 = R0 + arg * 72 is built from shifts and one add, as ((arg << 3) + arg) << 3.
                // For example, arg 3 gives 24, then 27, then 216. R5 is then used as the base of
                // the descriptor read at offsets 4, 8, 24, 32, 60 and 64.
                ctx.R1 = ctx.R3 << 3;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 << 3;
                ctx.R5 = ctx.R0 + ctx.R1;
                ctx.R1 = 134972732u;
                // Only the low four bits of the first stack argument select a word in the table at
                // 134972732. For example, 0x23 gives index 3 and byte offset 12. The loaded word
                // is stored at [R13+24] and is used only by the mixing path.
                ctx.R0 = 15u;
                ctx.R2 = ctx.R2 & ctx.R0;
                ctx.R2 = ctx.R2 << 2;
                ctx.R2 = ctx.R2 + ctx.R1;
                // Loaded value
                ctx.R2 = Word(ctx.R2, 1208567817u);
                // Written value
                Write32(ctx.R13 + 24u, ctx.R2);
                // The word at 33715372 is compared with 1, and only when it equals 1 can the
                // character code shift the starting line. The same word is used again later as an
                // index into the row-limit table.
                ctx.R0 = 33715372u;
                // Loaded value
                ctx.R0 = Word(ctx.R0, 3507998999u);
                // Value to compare
                var diff1 = ctx.R0 - 1u;
                // Update flags
                ctx.Z = diff1 == 0u;
                if (!ctx.Z) {
                    // Delay for a branching instruction
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Delay for a branching instruction
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // matchedCode stays true when R4 is any of 112, 106, 113, 121 or 103. It is
                    // set to false only when R4 gets through all five tests without a match.
                    var matchedCode = true;
                    // Value to compare
                    var diff2 = ctx.R4 - 112u;
                    // Update flags
                    ctx.Z = diff2 == 0u;
                    if (ctx.Z) {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Value to compare
                        var diff3 = ctx.R4 - 106u;
                        // Update flags
                        ctx.Z = diff3 == 0u;
                        if (ctx.Z) {
                            // Delay for a branching instruction
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Delay for a branching instruction
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Value to compare
                            var diff4 = ctx.R4 - 113u;
                            // Update flags
                            ctx.Z = diff4 == 0u;
                            if (ctx.Z) {
                                // Delay for a branching instruction
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // Delay for a branching instruction
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Value to compare
                                var diff5 = ctx.R4 - 121u;
                                // Update flags
                                ctx.Z = diff5 == 0u;
                                if (ctx.Z) {
                                    // Delay for a branching instruction
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // Delay for a branching instruction
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // Value to compare
                                    var diff6 = ctx.R4 - 103u;
                                    // Update flags
                                    ctx.Z = diff6 == 0u;
                                    if (!ctx.Z) {
                                        // Delay for a branching instruction
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        matchedCode = false;
                                    }
                                }
                            }
                        }
                    }
                    if (matchedCode) {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // On a match, the starting line R10 is raised by 2 before the position is
                        // computed, so drawing begins two lines further into the blocks.
                        ctx.R0 = 2u;
                        ctx.R10 = ctx.R10 + ctx.R0;
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Delay for a branching instruction
                        Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                        // Without a match, only code 33177 changes R10. The value 0 - 2 wraps to
                        // 0xFFFFFFFE, and adding that lowers R10 by 2. Any other code leaves R10
                        // unchanged.
                        ctx.R0 = 33177u;
                        // Value to compare
                        var diff7 = ctx.R4 - ctx.R0;
                        // Update flags
                        ctx.Z = diff7 == 0u;
                        if (!ctx.Z) {
                            // Delay for a branching instruction
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Delay for a branching instruction
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R1 = 2u;
                            ctx.R1 = 0u - ctx.R1;
                            ctx.R10 = ctx.R10 + ctx.R1;
                        }
                    }
                }
                // Delay for a branching instruction
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Adding zero simply copies R4 into R0 while setting flags. With a zero right
                // operand, C and V can only come out false, and N and Z follow the sign and
                // zero-ness of R4.
                var lhs1 = ctx.R4;
                var rhs1 = 0u;
                var sum1 = lhs1 + rhs1;
                // Update flags
                ctx.N = (int)sum1 < 0;
                ctx.Z = sum1 == 0u;
                ctx.C = sum1 < lhs1;
                ctx.V = (int)((lhs1 ^ sum1) & (rhs1 ^ sum1)) < 0;
                ctx.R0 = sum1;
                // Delay for a branching instruction
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address has bit 0 set, while the resume address checked afterwards is
                // that same value minus one. If an unwind is in progress and cannot resume here,
                // the method returns immediately, without restoring the saved registers or R13.
                ctx.R14 = 134247635u; // Return addr
                Funcs.GetCharacter(ctx);
                if (IsUnwinding && !TryResumeAt(134247634u)) {
                    return;
                }
                // GetCharacter leaves the record pointer in R0, and it is saved at [R13] for
                // reading byte +10 and halfword +6 later. The record's first word is a pointer to
                // row data. Slots +4 and +12 start at that pointer, and +8 starts 6 bytes lower,
                // so it trails by exactly one 6-byte row.
                Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 5, 0);
                // Written value
                Write32(ctx.R13, ctx.R0);
                // Loaded value
                ctx.R2 = Word(ctx.R0, 2449707523u);
                Write32(ctx.R13 + 4u, ctx.R2);
                Write32(ctx.R13 + 12u, ctx.R2);
                ctx.R3 = ctx.R2;
                ctx.R3 = ctx.R3 - 6u;
                Write32(ctx.R13 + 8u, ctx.R3);
                // When the byte at 33730612 is zero, the switch at [R13+28] is forced to 0.
                // Otherwise the switch takes bit 1 of the byte at record+10. Both branches leave
                // the whole byte in R1 for the next test.
                ctx.R0 = 33730612u;
                // Loaded value
                ctx.R0 = Read8(ctx.R0, 3490435083u);
                // Update flags
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    // Delay for a branching instruction
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 2, 0);
                    ctx.R3 = 0u;
                    Write32(ctx.R13 + 28u, ctx.R3);
                    ctx.R4 = Word(ctx.R13, 536944641u);
                    ctx.R1 = Read8(ctx.R4 + 10u, 1074282504u);
                } else {
                    // Delay for a branching instruction
                    Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                    ctx.R4 = Word(ctx.R13, 139397199u);
                    ctx.R1 = Read8(ctx.R4 + 10u, 536944641u);
                    ctx.R7 = ctx.R1 >> 1;
                    ctx.R0 = 1u;
                    ctx.R2 = ctx.R7;
                    ctx.R2 = ctx.R2 & ctx.R0;
                    Write32(ctx.R13 + 28u, ctx.R2);
                    // Delay for a branching instruction
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Delay for a branching instruction
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Bit 0 of the record byte chooses the path. When it is set, rows are copied
                // directly. When it is clear, rows take the mixing path, which uses the table
                // value and the switches at +28 and +32.
                ctx.R0 = 1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                // Update flags
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    // Delay for a branching instruction
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The next steps divide R10 by 8 as a signed value, rounding toward zero. A
                    // negative value gets 7 added before the arithmetic shift. For example, -3
                    // becomes 4 and then 0, whereas shifting -3 alone would give -1. For 19 the
                    // result is 2.
                    ctx.R0 = ctx.R10;
                    // Value to compare
                    var lhs10 = ctx.R0;
                    var rhs10 = 0u;
                    var diff10 = lhs10 - rhs10;
                    // Update flags
                    ctx.N = (int)diff10 < 0;
                    ctx.V = (int)((lhs10 ^ rhs10) & (lhs10 ^ diff10)) < 0;
                    if (ctx.N == ctx.V) {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 7u;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                    ctx.R4 = (uint)((int)ctx.R0 >> 3);
                    ctx.R7 = 4u;
                    // The signed halfword at R5+4 acts as the number of blocks per block row. It
                    // is multiplied by the block row and later bounds the column index R9.
                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R7, 473046066u);
                    Cycles += CPUTiming.Multiply(ctx.R0);
                    var product1 = ctx.R4 * ctx.R0;
                    ctx.R0 = product1;
                    ctx.R2 = ctx.R6;
                    // Value to compare
                    var lhs11 = ctx.R6;
                    var rhs11 = 0u;
                    var diff11 = lhs11 - rhs11;
                    // Update flags
                    ctx.N = (int)diff11 < 0;
                    ctx.V = (int)((lhs11 ^ rhs11) & (lhs11 ^ diff11)) < 0;
                    if (ctx.N == ctx.V) {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = ctx.R6 + 7u;
                    }
                    // The target word is R3 = word(R5+24) + (blockRow * perRow + blockCol) * 32 +
                    // (R10 - blockRow*8) * 4. For example, with R10 = 19, R6 = 13 and perRow = 30:
                    // (2*30 + 1)*32 = 1952, plus 3*4 = 12, giving an offset of 1964.
                    Cycles += 3 + CPUTiming.ROMFetch(15, 2, 4, 0, 3);
                    ctx.R2 = (uint)((int)ctx.R2 >> 3);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R1 = Word(ctx.R5 + 24u, 14680288u);
                    ctx.R3 = ctx.R1 + ctx.R0;
                    ctx.R0 = ctx.R4 << 3;
                    ctx.R1 = ctx.R10;
                    ctx.R0 = ctx.R1 - ctx.R0;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R3 = ctx.R3 + ctx.R0;
                    // R12 points to a 16-byte entry in the table at 134972892, selected by R6 mod
                    // 8. Its word at +0 is a mask for the current block, +4 a mask for the next
                    // block, and +8 and +12 the left and right shift counts. For R6 = 13 the entry
                    // sits 80 bytes in.
                    ctx.R0 = ctx.R2 << 3;
                    ctx.R0 = ctx.R6 - ctx.R0;
                    ctx.R0 = ctx.R0 << 4;
                    ctx.R1 = 134972892u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R12 = ctx.R0;
                    // R9 keeps the block column for the column bounds checks. [R13+20] keeps the
                    // block row, which is increased each time a block row is crossed.
                    ctx.R9 = ctx.R2;
                    Write32(ctx.R13 + 20u, ctx.R4);
                    ctx.R2 = 8u;
                    // Nothing is drawn unless the starting block row is below the signed halfword
                    // at R5+8. The test is signed, so a negative block row passes it.
                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 3674266368u);
                    // Value to compare
                    var lhs12 = ctx.R4;
                    var rhs12 = ctx.R0;
                    var diff12 = lhs12 - rhs12;
                    // Update flags
                    ctx.N = (int)diff12 < 0;
                    ctx.V = (int)((lhs12 ^ rhs12) & (lhs12 ^ diff12)) < 0;
                    if (ctx.N != ctx.V) {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 4 + CPUTiming.ROMFetch(5, 3, 2, 3, 1);
                        // The row counter at [R13+16] starts at 0. The row limit is the word at
                        // 33730600 + word(33715372) * 4. If that limit is zero or negative, the
                        // loop is skipped.
                        ctx.R4 = 0u;
                        Write32(ctx.R13 + 16u, ctx.R4);
                        ctx.R2 = 33730600u;
                        ctx.R1 = 33715372u;
                        ctx.R0 = Word(ctx.R1, 411048064u);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = Word(ctx.R0, 3674266368u);
                        // Value to compare
                        var lhs13 = ctx.R4;
                        var rhs13 = ctx.R0;
                        var diff13 = lhs13 - rhs13;
                        // Update flags
                        ctx.N = (int)diff13 < 0;
                        ctx.V = (int)((lhs13 ^ rhs13) & (lhs13 ^ diff13)) < 0;
                        if (ctx.N != ctx.V) {
                            // Delay for a branching instruction
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // R4 keeps the limit table base for the whole loop, because R4 is not
                            // written inside it. The limit is therefore looked up again on every
                            // pass.
                            ctx.R4 = ctx.R2;
                            // Each pass handles one 6-byte row. Events are checked at the top of
                            // every pass, so a long character cannot hold them back until the end.
                            while (true) {
                                Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                                if (Cycles >= NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                // The first 32 row bits come from two halfwords, with +2 in the
                                // upper half and +0 in the lower. An all-zero value skips both
                                // block writes for this part.
                                ctx.R6 = Word(ctx.R13 + 4u, 67240962u);
                                ctx.R0 = Halfword(ctx.R6 + 2u, 2284881968u);
                                ctx.R2 = ctx.R0 << 16;
                                ctx.R0 = Halfword(ctx.R6, 704653824u);
                                ctx.R2 = ctx.R2 | ctx.R0;
                                // Update flags
                                ctx.Z = ctx.R2 == 0u;
                                if (ctx.Z) {
                                    // Delay for a branching instruction
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // Delay for a branching instruction
                                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R7 = 4u;
                                    // The current block is written only while the column R9 is
                                    // below the per-row count, compared as signed values. The row
                                    // bits are masked by word(R12), shifted left by the low byte
                                    // of word(R12+8), and ORed into the word at R3. Bits already
                                    // present there are kept.
                                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R7, 3658471951u);
                                    // Value to compare
                                    var lhs15 = ctx.R9;
                                    var rhs15 = ctx.R0;
                                    var diff15 = lhs15 - rhs15;
                                    // Update flags
                                    ctx.N = (int)diff15 < 0;
                                    ctx.C = lhs15 >= rhs15;
                                    ctx.V = (int)((lhs15 ^ rhs15) & (lhs15 ^ diff15)) < 0;
                                    if (ctx.N == ctx.V) {
                                        // Delay for a branching instruction
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // Delay for a branching instruction
                                        Cycles += 5 + CPUTiming.ROMFetch(2, 1, 3, 3, 2);
                                        ctx.R0 = ctx.R12;
                                        ctx.R1 = Word(ctx.R0, 1753245824u);
                                        ctx.R1 = ctx.R1 & ctx.R2;
                                        ctx.R0 = Word(ctx.R0 + 8u, 1746429976u);
                                        ctx.R1 = Shifter.LSL(ctx.R1, ctx.R0 & 255u);
                                        ctx.R0 = Word(ctx.R3, 1612210200u);
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Write32(ctx.R3, ctx.R0);
                                        // [R5+60] holds the lowest address written. It is replaced
                                        // only when its stored value is strictly higher than R3
                                        // (unsigned). For example, a stored 0x100 with R3 = 0xE0
                                        // becomes 0xE0, while an equal value is left alone.
                                        ctx.R0 = Word(ctx.R5 + 60u, 3640711424u);
                                        // Value to compare
                                        var lhs16 = ctx.R0;
                                        var rhs16 = ctx.R3;
                                        var diff16 = lhs16 - rhs16;
                                        // Update flags
                                        ctx.Z = diff16 == 0u;
                                        ctx.C = lhs16 >= rhs16;
                                        if (!ctx.C || ctx.Z) {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                            Write32(ctx.R5 + 60u, ctx.R3);
                                        }
                                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        // [R5+64] holds the highest address written. It is
                                        // replaced only when its stored value is below R3
                                        // (unsigned).
                                        ctx.R0 = Word(ctx.R5 + 64u, 3523269120u);
                                        // Value to compare
                                        var lhs17 = ctx.R0;
                                        var rhs17 = ctx.R3;
                                        // Update flags
                                        ctx.C = lhs17 >= rhs17;
                                        if (ctx.C) {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                            Write32(ctx.R5 + 64u, ctx.R3);
                                        }
                                    }
                                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R1 = 4u;
                                    // The bits shifted out of the current block go to the block 32
                                    // bytes on, but only when R9 is below perRow - 1. That write
                                    // uses the mask at R12+4 and a right shift by the count at
                                    // R12+12. R3 is moved back by 32 afterwards. Only the upper
                                    // bound is updated for this write.
                                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1166099841u);
                                    ctx.R0 = ctx.R0 - 1u;
                                    // Value to compare
                                    var lhs18 = ctx.R9;
                                    var rhs18 = ctx.R0;
                                    var diff18 = lhs18 - rhs18;
                                    // Update flags
                                    ctx.N = (int)diff18 < 0;
                                    ctx.V = (int)((lhs18 ^ rhs18) & (lhs18 ^ diff18)) < 0;
                                    if (ctx.N == ctx.V) {
                                        // Delay for a branching instruction
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // Delay for a branching instruction
                                        Cycles += 5 + CPUTiming.ROMFetch(3, 1, 3, 3, 2);
                                        var base2 = ctx.R3;
                                        var sum2 = base2 + 32u;
                                        // Update flags
                                        ctx.C = sum2 < base2;
                                        ctx.R3 = sum2;
                                        ctx.R6 = ctx.R12;
                                        ctx.R0 = Word(ctx.R6 + 4u, 1760585968u);
                                        ctx.R2 = ctx.R2 & ctx.R0;
                                        ctx.R0 = Word(ctx.R6 + 12u, 1746429976u);
                                        ctx.R2 = Shifter.LSR(ctx.R2, ctx.R0 & 255u);
                                        ctx.R0 = Word(ctx.R3, 1612210200u);
                                        ctx.R0 = ctx.R0 | ctx.R2;
                                        Write32(ctx.R3, ctx.R0);
                                        ctx.R0 = Word(ctx.R5 + 64u, 3523269120u);
                                        // Value to compare
                                        var lhs19 = ctx.R0;
                                        var rhs19 = ctx.R3;
                                        // Update flags
                                        ctx.C = lhs19 >= rhs19;
                                        if (ctx.C) {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                            Write32(ctx.R5 + 64u, ctx.R3);
                                        }
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R3 = ctx.R3 - 32u;
                                    }
                                }
                                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                                ctx.R7 = Word(ctx.R13 + 4u, 704653824u);
                                // The last 16 bits of the row, at +4, land further right. The
                                // masked left-shifted part goes to the block 32 bytes on, if R9 <
                                // perRow - 1. The right-shifted part goes to the block 64 bytes
                                // on, if R9 < perRow - 2. For example, with perRow = 30, column 28
                                // gets only the +32 write, and column 29 gets neither.
                                ctx.R2 = Halfword(ctx.R7 + 4u, 3492139045u);
                                // Update flags
                                ctx.Z = ctx.R2 == 0u;
                                if (ctx.Z) {
                                    // Delay for a branching instruction
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // Delay for a branching instruction
                                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R1 = 4u;
                                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1166099841u);
                                    ctx.R0 = ctx.R0 - 1u;
                                    // Value to compare
                                    var lhs21 = ctx.R9;
                                    var rhs21 = ctx.R0;
                                    var diff21 = lhs21 - rhs21;
                                    // Update flags
                                    ctx.N = (int)diff21 < 0;
                                    ctx.V = (int)((lhs21 ^ rhs21) & (lhs21 ^ diff21)) < 0;
                                    if (ctx.N == ctx.V) {
                                        // Delay for a branching instruction
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // Delay for a branching instruction
                                        Cycles += 5 + CPUTiming.ROMFetch(3, 1, 3, 3, 2);
                                        var base3 = ctx.R3;
                                        var sum3 = base3 + 32u;
                                        // Update flags
                                        ctx.C = sum3 < base3;
                                        ctx.R3 = sum3;
                                        ctx.R6 = ctx.R12;
                                        ctx.R1 = Word(ctx.R6, 1756391600u);
                                        ctx.R1 = ctx.R1 & ctx.R2;
                                        ctx.R0 = Word(ctx.R6 + 8u, 1746429976u);
                                        ctx.R1 = Shifter.LSL(ctx.R1, ctx.R0 & 255u);
                                        ctx.R0 = Word(ctx.R3, 1612210200u);
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Write32(ctx.R3, ctx.R0);
                                        ctx.R0 = Word(ctx.R5 + 64u, 3523269120u);
                                        // Value to compare
                                        var lhs22 = ctx.R0;
                                        var rhs22 = ctx.R3;
                                        // Update flags
                                        ctx.C = lhs22 >= rhs22;
                                        if (ctx.C) {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                            Write32(ctx.R5 + 64u, ctx.R3);
                                        }
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R3 = ctx.R3 - 32u;
                                    }
                                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R7 = 4u;
                                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R7, 1166099841u);
                                    ctx.R0 = ctx.R0 - 2u;
                                    // Value to compare
                                    var lhs23 = ctx.R9;
                                    var rhs23 = ctx.R0;
                                    var diff23 = lhs23 - rhs23;
                                    // Update flags
                                    ctx.N = (int)diff23 < 0;
                                    ctx.V = (int)((lhs23 ^ rhs23) & (lhs23 ^ diff23)) < 0;
                                    if (ctx.N == ctx.V) {
                                        // Delay for a branching instruction
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // Delay for a branching instruction
                                        Cycles += 5 + CPUTiming.ROMFetch(3, 1, 3, 3, 2);
                                        var base4 = ctx.R3;
                                        var sum4 = base4 + 64u;
                                        // Update flags
                                        ctx.C = sum4 < base4;
                                        ctx.R3 = sum4;
                                        ctx.R1 = ctx.R12;
                                        ctx.R0 = Word(ctx.R1 + 4u, 1757964488u);
                                        ctx.R2 = ctx.R2 & ctx.R0;
                                        ctx.R0 = Word(ctx.R1 + 12u, 1746429976u);
                                        ctx.R2 = Shifter.LSR(ctx.R2, ctx.R0 & 255u);
                                        ctx.R0 = Word(ctx.R3, 1612210200u);
                                        ctx.R0 = ctx.R0 | ctx.R2;
                                        Write32(ctx.R3, ctx.R0);
                                        ctx.R0 = Word(ctx.R5 + 64u, 3523269120u);
                                        // Value to compare
                                        var lhs24 = ctx.R0;
                                        var rhs24 = ctx.R3;
                                        // Update flags
                                        ctx.C = lhs24 >= rhs24;
                                        if (ctx.C) {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                            Write32(ctx.R5 + 64u, ctx.R3);
                                        }
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R3 = ctx.R3 - 64u;
                                    }
                                }
                                Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 0, 1);
                                // Moves to the next row. The row pointer advances 6 bytes, the
                                // write position R3 advances 4 bytes to the next line of the same
                                // block, and the line counter R10 increases by 1.
                                ctx.R2 = Word(ctx.R13 + 4u, 2449576449u);
                                ctx.R2 = ctx.R2 + 6u;
                                Write32(ctx.R13 + 4u, ctx.R2);
                                ctx.R3 = ctx.R3 + 4u;
                                ctx.R6 = 1u;
                                ctx.R10 = ctx.R10 + ctx.R6;
                                ctx.R0 = 7u;
                                ctx.R7 = ctx.R10;
                                ctx.R0 = ctx.R0 & ctx.R7;
                                // Update flags
                                ctx.Z = ctx.R0 == 0u;
                                // When R10 becomes a multiple of 8, R3 has already passed 32
                                // bytes, the end of the block. It then gets word(R5+32) * 4 more
                                // to reach the next block row. Because R10 may start part-way
                                // through a block, the first crossing can come early: starting at
                                // 19, it comes after 5 rows.
                                if (!ctx.Z) {
                                    // Delay for a branching instruction
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // Delay for a branching instruction
                                    Cycles += 4 + CPUTiming.ROMFetch(2, 1, 4, 1, 3);
                                    ctx.R0 = Word(ctx.R5 + 32u, 404428827u);
                                    ctx.R0 = ctx.R0 << 2;
                                    ctx.R3 = ctx.R3 + ctx.R0;
                                    ctx.R0 = Word(ctx.R13 + 20u, 2416283653u);
                                    ctx.R0 = ctx.R0 + 1u;
                                    Write32(ctx.R13 + 20u, ctx.R0);
                                    ctx.R1 = 8u;
                                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1115832962u);
                                    // Drawing stops once the block-row counter reaches the signed
                                    // halfword at R5+8. This break leaves the loop before the row
                                    // counter is increased.
                                    ctx.R2 = Word(ctx.R13 + 20u, 3674266368u);
                                    // Value to compare
                                    var lhs26 = ctx.R2;
                                    var rhs26 = ctx.R0;
                                    var diff26 = lhs26 - rhs26;
                                    // Update flags
                                    ctx.N = (int)diff26 < 0;
                                    ctx.V = (int)((lhs26 ^ rhs26) & (lhs26 ^ diff26)) < 0;
                                    if (ctx.N != ctx.V) {
                                        // Delay for a branching instruction
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        break;
                                    }
                                }
                                Cycles += 4 + CPUTiming.ROMFetch(3, 2, 3, 2, 2);
                                // The row counter is compared as a signed value with the limit,
                                // reloaded through R4 and the word at 33715372. Reaching the limit
                                // ends the loop.
                                ctx.R6 = Word(ctx.R13 + 16u, 2516882948u);
                                ctx.R6 = ctx.R6 + 1u;
                                Write32(ctx.R13 + 16u, ctx.R6);
                                ctx.R7 = 33715372u;
                                ctx.R0 = Word(ctx.R7, 419436800u);
                                ctx.R0 = ctx.R0 << 2;
                                ctx.R0 = ctx.R0 + ctx.R4;
                                ctx.R0 = Word(ctx.R0, 3683048326u);
                                // Value to compare
                                var lhs27 = ctx.R6;
                                var rhs27 = ctx.R0;
                                var diff27 = lhs27 - rhs27;
                                // Update flags
                                ctx.N = (int)diff27 < 0;
                                ctx.V = (int)((lhs27 ^ rhs27) & (lhs27 ^ diff27)) < 0;
                                if (ctx.N == ctx.V) {
                                    break;
                                }
                                // Delay for a branching instruction
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            // Delay for a branching instruction
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // The direct path finishes here, and execution joins the mixing path
                            // at the shared result and register restore.
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Delay for a branching instruction
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    // Delay for a branching instruction
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // [R13+32] = 0 means there is no previous row yet. It is set to 1 after the
                    // first row, so the trailing pointer at +8, which starts 6 bytes before the
                    // data, is read only from the second row onward.
                    Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R0 = 0u;
                    Write32(ctx.R13 + 32u, ctx.R0);
                    ctx.R0 = ctx.R10;
                    // Value to compare
                    var lhs28 = ctx.R0;
                    var rhs28 = 0u;
                    var diff28 = lhs28 - rhs28;
                    // Update flags
                    ctx.N = (int)diff28 < 0;
                    ctx.V = (int)((lhs28 ^ rhs28) & (lhs28 ^ diff28)) < 0;
                    if (ctx.N == ctx.V) {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 7u;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    // The position is computed with the same signed divide-by-8 and block
                    // arithmetic as the direct path, with the multiply operands in the other
                    // order. R3, R12, R9 and [R13+20] end up with the same values the direct path
                    // would give.
                    ctx.R4 = (uint)((int)ctx.R0 >> 3);
                    ctx.R1 = 4u;
                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1128350529u);
                    ctx.R1 = ctx.R4;
                    Cycles += CPUTiming.Multiply(ctx.R1);
                    var product2 = ctx.R0 * ctx.R1;
                    ctx.R1 = product2;
                    ctx.R0 = ctx.R6;
                    // Value to compare
                    var lhs29 = ctx.R6;
                    var rhs29 = 0u;
                    var diff29 = lhs29 - rhs29;
                    // Update flags
                    ctx.N = (int)diff29 < 0;
                    ctx.V = (int)((lhs29 ^ rhs29) & (lhs29 ^ diff29)) < 0;
                    if (ctx.N == ctx.V) {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R6 + 7u;
                    }
                    Cycles += 3 + CPUTiming.ROMFetch(15, 2, 4, 0, 3);
                    ctx.R2 = (uint)((int)ctx.R0 >> 3);
                    ctx.R0 = ctx.R1 + ctx.R2;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R1 = Word(ctx.R5 + 24u, 14680288u);
                    ctx.R3 = ctx.R1 + ctx.R0;
                    ctx.R0 = ctx.R4 << 3;
                    ctx.R7 = ctx.R10;
                    ctx.R0 = ctx.R7 - ctx.R0;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R3 = ctx.R3 + ctx.R0;
                    ctx.R0 = ctx.R2 << 3;
                    ctx.R0 = ctx.R6 - ctx.R0;
                    ctx.R0 = ctx.R0 << 4;
                    ctx.R1 = 134972892u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R12 = ctx.R0;
                    ctx.R9 = ctx.R2;
                    Write32(ctx.R13 + 20u, ctx.R4);
                    ctx.R1 = 8u;
                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 3674266368u);
                    // Value to compare
                    var lhs30 = ctx.R4;
                    var rhs30 = ctx.R0;
                    var diff30 = lhs30 - rhs30;
                    // Update flags
                    ctx.N = (int)diff30 < 0;
                    ctx.V = (int)((lhs30 ^ rhs30) & (lhs30 ^ diff30)) < 0;
                    if (ctx.N != ctx.V) {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The row counter and limit are set up as in the direct path. Here the
                        // counter is read back into R4 from [R13+16] before the comparison, so R4
                        // does not hold the table base.
                        Cycles += 5 + CPUTiming.ROMFetch(5, 3, 2, 4, 1);
                        ctx.R2 = 0u;
                        Write32(ctx.R13 + 16u, ctx.R2);
                        ctx.R2 = 33730600u;
                        ctx.R1 = 33715372u;
                        ctx.R0 = Word(ctx.R1, 411048064u);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = Word(ctx.R0, 1115964036u);
                        ctx.R4 = Word(ctx.R13 + 16u, 3674266368u);
                        // Value to compare
                        var lhs31 = ctx.R4;
                        var rhs31 = ctx.R0;
                        var diff31 = lhs31 - rhs31;
                        // Update flags
                        ctx.N = (int)diff31 < 0;
                        ctx.V = (int)((lhs31 ^ rhs31) & (lhs31 ^ diff31)) < 0;
                        if (ctx.N != ctx.V) {
                            // Delay for a branching instruction
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Each pass mixes and writes one 6-byte row, checking for due events
                            // first.
                            while (true) {
                                Cycles += 6 + CPUTiming.ROMFetch(3, 1, 5, 1, 5);
                                if (Cycles >= NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                // R2 = (R4 & 286331153) + ([R13+24] & R4), where 286331153 is
                                // 0x11111111. For example, R4 = 0x13 with a table value of 0xFF
                                // gives 0x11 + 0x13 = 0x24.
                                ctx.R6 = Word(ctx.R13 + 4u, 67372036u);
                                ctx.R0 = Halfword(ctx.R6 + 2u, 2284881968u);
                                ctx.R4 = ctx.R0 << 16;
                                ctx.R0 = Halfword(ctx.R6, 1231964526u);
                                ctx.R4 = ctx.R4 | ctx.R0;
                                ctx.R1 = 286331153u;
                                ctx.R1 = ctx.R1 & ctx.R4;
                                ctx.R0 = Word(ctx.R13 + 24u, 403314698u);
                                ctx.R0 = ctx.R0 & ctx.R4;
                                ctx.R2 = ctx.R1 + ctx.R0;
                                // When the switch at +28 is set, the row read through +12 is
                                // shifted left by 4. Only the bits clear in R4 and set in the word
                                // at 33730608 are kept, and these are ORed into R2.
                                ctx.R7 = Word(ctx.R13 + 28u, 3491418138u);
                                // Update flags
                                ctx.Z = ctx.R7 == 0u;
                                if (ctx.Z) {
                                    // Delay for a branching instruction
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // Delay for a branching instruction
                                    Cycles += 6 + CPUTiming.ROMFetch(7, 1, 4, 2, 4);
                                    ctx.R1 = Word(ctx.R13 + 12u, 67109888u);
                                    ctx.R0 = Halfword(ctx.R1 + 2u, 2282326025u);
                                    ctx.R0 = ctx.R0 << 16;
                                    ctx.R1 = Halfword(ctx.R1, 16843009u);
                                    ctx.R0 = ctx.R0 | ctx.R1;
                                    ctx.R1 = ctx.R0 << 4;
                                    ctx.R6 = ~ctx.R4;
                                    // R8 keeps ~R4 for the previous-row term below, since R6 is
                                    // about to be reused for the mask word.
                                    ctx.R8 = ctx.R6;
                                    ctx.R1 = ctx.R1 & ~ctx.R4;
                                    ctx.R7 = 33730608u;
                                    ctx.R6 = Word(ctx.R7, 1124745994u);
                                    ctx.R1 = ctx.R1 & ctx.R6;
                                    ctx.R2 = ctx.R2 | ctx.R1;
                                    ctx.R0 = Word(ctx.R13 + 32u, 3490369546u);
                                    // Update flags
                                    ctx.Z = ctx.R0 == 0u;
                                    // From the second row on (+32 set), the row 6 bytes back is
                                    // shifted left by 4 and XORed with R4. It is then ANDed with
                                    // ~R4 and the mask before being ORed in. After the ~R4 step,
                                    // only positions clear in R4 can survive.
                                    if (ctx.Z) {
                                        // Delay for a branching instruction
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // Delay for a branching instruction
                                        Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 1, 2);
                                        ctx.R1 = Word(ctx.R13 + 8u, 67109888u);
                                        ctx.R0 = Halfword(ctx.R1 + 2u, 2282326025u);
                                        ctx.R0 = ctx.R0 << 16;
                                        ctx.R1 = Halfword(ctx.R1, 16843009u);
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        ctx.R1 = ctx.R0 << 4;
                                        ctx.R1 = ctx.R1 ^ ctx.R4;
                                        ctx.R4 = ctx.R8;
                                        ctx.R1 = ctx.R1 & ctx.R4;
                                        ctx.R1 = ctx.R1 & ctx.R6;
                                        ctx.R2 = ctx.R2 | ctx.R1;
                                    }
                                }
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Update flags
                                ctx.Z = ctx.R2 == 0u;
                                // A zero mixed value writes nothing. Otherwise it goes to the
                                // current block and the next one under the same column bounds as
                                // the direct path, updating [R5+60] and [R5+64] the same way.
                                if (ctx.Z) {
                                    // Delay for a branching instruction
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // Delay for a branching instruction
                                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R6 = 4u;
                                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R6, 3658471951u);
                                    // Value to compare
                                    var lhs32 = ctx.R9;
                                    var rhs32 = ctx.R0;
                                    var diff32 = lhs32 - rhs32;
                                    // Update flags
                                    ctx.N = (int)diff32 < 0;
                                    ctx.C = lhs32 >= rhs32;
                                    ctx.V = (int)((lhs32 ^ rhs32) & (lhs32 ^ diff32)) < 0;
                                    if (ctx.N == ctx.V) {
                                        // Delay for a branching instruction
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // Delay for a branching instruction
                                        Cycles += 5 + CPUTiming.ROMFetch(2, 1, 3, 3, 2);
                                        ctx.R7 = ctx.R12;
                                        ctx.R1 = Word(ctx.R7, 1756915896u);
                                        ctx.R1 = ctx.R1 & ctx.R2;
                                        ctx.R0 = Word(ctx.R7 + 8u, 1746429976u);
                                        ctx.R1 = Shifter.LSL(ctx.R1, ctx.R0 & 255u);
                                        ctx.R0 = Word(ctx.R3, 1612210200u);
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Write32(ctx.R3, ctx.R0);
                                        ctx.R0 = Word(ctx.R5 + 60u, 3640711424u);
                                        // Value to compare
                                        var lhs33 = ctx.R0;
                                        var rhs33 = ctx.R3;
                                        var diff33 = lhs33 - rhs33;
                                        // Update flags
                                        ctx.Z = diff33 == 0u;
                                        ctx.C = lhs33 >= rhs33;
                                        if (!ctx.C || ctx.Z) {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                            Write32(ctx.R5 + 60u, ctx.R3);
                                        }
                                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        ctx.R0 = Word(ctx.R5 + 64u, 3523269120u);
                                        // Value to compare
                                        var lhs34 = ctx.R0;
                                        var rhs34 = ctx.R3;
                                        // Update flags
                                        ctx.C = lhs34 >= rhs34;
                                        if (ctx.C) {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                            Write32(ctx.R5 + 64u, ctx.R3);
                                        }
                                    }
                                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R1 = 4u;
                                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1166099841u);
                                    ctx.R0 = ctx.R0 - 1u;
                                    // Value to compare
                                    var lhs35 = ctx.R9;
                                    var rhs35 = ctx.R0;
                                    var diff35 = lhs35 - rhs35;
                                    // Update flags
                                    ctx.N = (int)diff35 < 0;
                                    ctx.V = (int)((lhs35 ^ rhs35) & (lhs35 ^ diff35)) < 0;
                                    if (ctx.N == ctx.V) {
                                        // Delay for a branching instruction
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // Delay for a branching instruction
                                        Cycles += 5 + CPUTiming.ROMFetch(3, 1, 3, 3, 2);
                                        var base5 = ctx.R3;
                                        var sum5 = base5 + 32u;
                                        // Update flags
                                        ctx.C = sum5 < base5;
                                        ctx.R3 = sum5;
                                        ctx.R4 = ctx.R12;
                                        ctx.R0 = Word(ctx.R4 + 4u, 1759537376u);
                                        ctx.R2 = ctx.R2 & ctx.R0;
                                        ctx.R0 = Word(ctx.R4 + 12u, 1746429976u);
                                        ctx.R2 = Shifter.LSR(ctx.R2, ctx.R0 & 255u);
                                        ctx.R0 = Word(ctx.R3, 1612210200u);
                                        ctx.R0 = ctx.R0 | ctx.R2;
                                        Write32(ctx.R3, ctx.R0);
                                        ctx.R0 = Word(ctx.R5 + 64u, 3523269120u);
                                        // Value to compare
                                        var lhs36 = ctx.R0;
                                        var rhs36 = ctx.R3;
                                        // Update flags
                                        ctx.C = lhs36 >= rhs36;
                                        if (ctx.C) {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                            Write32(ctx.R5 + 64u, ctx.R3);
                                        }
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R3 = ctx.R3 - 32u;
                                    }
                                }
                                // The 16-bit tail at +4 is mixed with the same
                                // 0x11111111-and-table formula. It uses R4 as its raw bits,
                                // replacing the 32-bit part's value.
                                Cycles += 5 + CPUTiming.ROMFetch(3, 1, 3, 2, 3);
                                ctx.R6 = Word(ctx.R13 + 4u, 1229408583u);
                                ctx.R4 = Halfword(ctx.R6 + 4u, 1075920929u);
                                ctx.R1 = 286331153u;
                                ctx.R1 = ctx.R1 & ctx.R4;
                                ctx.R0 = Word(ctx.R13 + 24u, 403314698u);
                                ctx.R0 = ctx.R0 & ctx.R4;
                                ctx.R2 = ctx.R1 + ctx.R0;
                                ctx.R7 = Word(ctx.R13 + 28u, 3491811360u);
                                // Update flags
                                ctx.Z = ctx.R7 == 0u;
                                if (ctx.Z) {
                                    // Delay for a branching instruction
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // Delay for a branching instruction
                                    Cycles += 7 + CPUTiming.ROMFetch(7, 2, 5, 3, 4);
                                    // The neighbour term for the tail combines the halfword at +4
                                    // shifted left by 4 with the top 4 bits of the halfword at +2.
                                    // This way the bits pushed out of the 32-bit part re-enter the
                                    // tail. For example, a halfword at +2 of 0xA000 and a tail of
                                    // 0x0123 give 0x1230 | 0xA = 0x123A.
                                    ctx.R1 = Word(ctx.R13 + 12u, 16843009u);
                                    ctx.R0 = Halfword(ctx.R1 + 4u, 2651037187u);
                                    ctx.R1 = ctx.R0 << 4;
                                    ctx.R6 = Word(ctx.R13 + 12u, 655304463u);
                                    ctx.R0 = Halfword(ctx.R6 + 2u, 1186481848u);
                                    ctx.R7 = 15u;
                                    ctx.R8 = ctx.R7;
                                    ctx.R0 = ctx.R0 >> 12;
                                    ctx.R1 = ctx.R1 | ctx.R0;
                                    ctx.R0 = ~ctx.R4;
                                    // ~R4 goes to the frame slot at +36 because R8 now holds 15
                                    // for masking the previous-row nibble.
                                    Write32(ctx.R13 + 36u, ctx.R0);
                                    ctx.R1 = ctx.R1 & ~ctx.R4;
                                    ctx.R7 = 33730608u;
                                    ctx.R6 = Word(ctx.R7, 1124745994u);
                                    ctx.R1 = ctx.R1 & ctx.R6;
                                    ctx.R2 = ctx.R2 | ctx.R1;
                                    ctx.R0 = Word(ctx.R13 + 32u, 3490566157u);
                                    // Update flags
                                    ctx.Z = ctx.R0 == 0u;
                                    if (ctx.Z) {
                                        // Delay for a branching instruction
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // Delay for a branching instruction
                                        Cycles += 5 + CPUTiming.ROMFetch(6, 0, 3, 2, 3);
                                        // The previous row's tail is built the same way from the
                                        // pointer at +8, with the nibble from +2 masked by 15. It
                                        // is XORed with R4 and ANDed with the saved ~R4 and the
                                        // mask word.
                                        ctx.R1 = Word(ctx.R13 + 8u, 16843009u);
                                        ctx.R0 = Halfword(ctx.R1 + 4u, 2667749122u);
                                        ctx.R1 = ctx.R0 << 4;
                                        ctx.R7 = Word(ctx.R13 + 8u, 184552192u);
                                        ctx.R0 = Halfword(ctx.R7 + 2u, 1179076167u);
                                        ctx.R0 = ctx.R0 >> 12;
                                        ctx.R7 = ctx.R8;
                                        ctx.R0 = ctx.R0 & ctx.R7;
                                        ctx.R1 = ctx.R1 | ctx.R0;
                                        ctx.R1 = ctx.R1 ^ ctx.R4;
                                        ctx.R0 = Word(ctx.R13 + 36u, 1076969521u);
                                        ctx.R1 = ctx.R1 & ctx.R0;
                                        ctx.R1 = ctx.R1 & ctx.R6;
                                        ctx.R2 = ctx.R2 | ctx.R1;
                                    }
                                }
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Update flags
                                ctx.Z = ctx.R2 == 0u;
                                // The mixed tail is written only into the blocks 32 and 64 bytes
                                // on, guarded by perRow - 1 and perRow - 2, as in the direct path.
                                if (ctx.Z) {
                                    // Delay for a branching instruction
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // Delay for a branching instruction
                                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R1 = 4u;
                                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1166099841u);
                                    ctx.R0 = ctx.R0 - 1u;
                                    // Value to compare
                                    var lhs37 = ctx.R9;
                                    var rhs37 = ctx.R0;
                                    var diff37 = lhs37 - rhs37;
                                    // Update flags
                                    ctx.N = (int)diff37 < 0;
                                    ctx.V = (int)((lhs37 ^ rhs37) & (lhs37 ^ diff37)) < 0;
                                    if (ctx.N == ctx.V) {
                                        // Delay for a branching instruction
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // Delay for a branching instruction
                                        Cycles += 5 + CPUTiming.ROMFetch(3, 1, 3, 3, 2);
                                        var base6 = ctx.R3;
                                        var sum6 = base6 + 32u;
                                        // Update flags
                                        ctx.C = sum6 < base6;
                                        ctx.R3 = sum6;
                                        ctx.R4 = ctx.R12;
                                        ctx.R1 = Word(ctx.R4, 1755343008u);
                                        ctx.R1 = ctx.R1 & ctx.R2;
                                        ctx.R0 = Word(ctx.R4 + 8u, 1746429976u);
                                        ctx.R1 = Shifter.LSL(ctx.R1, ctx.R0 & 255u);
                                        ctx.R0 = Word(ctx.R3, 1612210200u);
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Write32(ctx.R3, ctx.R0);
                                        ctx.R0 = Word(ctx.R5 + 64u, 3523269120u);
                                        // Value to compare
                                        var lhs38 = ctx.R0;
                                        var rhs38 = ctx.R3;
                                        // Update flags
                                        ctx.C = lhs38 >= rhs38;
                                        if (ctx.C) {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                            Write32(ctx.R5 + 64u, ctx.R3);
                                        }
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R3 = ctx.R3 - 32u;
                                    }
                                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R6 = 4u;
                                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R6, 1166099841u);
                                    ctx.R0 = ctx.R0 - 2u;
                                    // Value to compare
                                    var lhs39 = ctx.R9;
                                    var rhs39 = ctx.R0;
                                    var diff39 = lhs39 - rhs39;
                                    // Update flags
                                    ctx.N = (int)diff39 < 0;
                                    ctx.V = (int)((lhs39 ^ rhs39) & (lhs39 ^ diff39)) < 0;
                                    if (ctx.N == ctx.V) {
                                        // Delay for a branching instruction
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // Delay for a branching instruction
                                        Cycles += 5 + CPUTiming.ROMFetch(3, 1, 3, 3, 2);
                                        var base7 = ctx.R3;
                                        var sum7 = base7 + 64u;
                                        // Update flags
                                        ctx.C = sum7 < base7;
                                        ctx.R3 = sum7;
                                        ctx.R7 = ctx.R12;
                                        ctx.R0 = Word(ctx.R7 + 4u, 1761110264u);
                                        ctx.R2 = ctx.R2 & ctx.R0;
                                        ctx.R0 = Word(ctx.R7 + 12u, 1746429976u);
                                        ctx.R2 = Shifter.LSR(ctx.R2, ctx.R0 & 255u);
                                        ctx.R0 = Word(ctx.R3, 1612210200u);
                                        ctx.R0 = ctx.R0 | ctx.R2;
                                        Write32(ctx.R3, ctx.R0);
                                        ctx.R0 = Word(ctx.R5 + 64u, 3523269120u);
                                        // Value to compare
                                        var lhs40 = ctx.R0;
                                        var rhs40 = ctx.R3;
                                        // Update flags
                                        ctx.C = lhs40 >= rhs40;
                                        if (ctx.C) {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            // Delay for a branching instruction
                                            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                            Write32(ctx.R5 + 64u, ctx.R3);
                                        }
                                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R3 = ctx.R3 - 64u;
                                    }
                                }
                                Cycles += 3 + CPUTiming.ROMFetch(7, 4, 4, 3, 0);
                                // From here on the previous-row term is enabled. All three row
                                // pointers advance 6 bytes together, so +8 keeps trailing by one
                                // row. R3 advances 4 bytes, and R10 increases by the 1 held in R0.
                                ctx.R0 = 1u;
                                Write32(ctx.R13 + 32u, ctx.R0);
                                ctx.R1 = Word(ctx.R13 + 4u, 2432798977u);
                                ctx.R1 = ctx.R1 + 6u;
                                Write32(ctx.R13 + 4u, ctx.R1);
                                ctx.R2 = Word(ctx.R13 + 8u, 2449641986u);
                                ctx.R2 = ctx.R2 + 6u;
                                Write32(ctx.R13 + 8u, ctx.R2);
                                ctx.R4 = Word(ctx.R13 + 12u, 2483262467u);
                                ctx.R4 = ctx.R4 + 6u;
                                Write32(ctx.R13 + 12u, ctx.R4);
                                ctx.R3 = ctx.R3 + 4u;
                                ctx.R10 = ctx.R10 + ctx.R0;
                                ctx.R0 = 7u;
                                ctx.R6 = ctx.R10;
                                ctx.R0 = ctx.R0 & ctx.R6;
                                // Update flags
                                ctx.Z = ctx.R0 == 0u;
                                // A multiple of 8 in R10 moves R3 to the next block row and
                                // increases [R13+20]. Reaching the signed halfword at R5+8 leaves
                                // the loop before the row counter is increased.
                                if (!ctx.Z) {
                                    // Delay for a branching instruction
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // Delay for a branching instruction
                                    Cycles += 3 + CPUTiming.ROMFetch(2, 1, 4, 0, 3);
                                    ctx.R0 = Word(ctx.R5 + 32u, 404428827u);
                                    ctx.R0 = ctx.R0 << 2;
                                    ctx.R3 = ctx.R3 + ctx.R0;
                                    ctx.R7 = Word(ctx.R13 + 20u, 2533725957u);
                                    ctx.R7 = ctx.R7 + 1u;
                                    Write32(ctx.R13 + 20u, ctx.R7);
                                    ctx.R1 = 8u;
                                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 3658209803u);
                                    // Value to compare
                                    var lhs41 = ctx.R7;
                                    var rhs41 = ctx.R0;
                                    var diff41 = lhs41 - rhs41;
                                    // Update flags
                                    ctx.N = (int)diff41 < 0;
                                    ctx.V = (int)((lhs41 ^ rhs41) & (lhs41 ^ diff41)) < 0;
                                    if (ctx.N == ctx.V) {
                                        // Delay for a branching instruction
                                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                }
                                Cycles += 5 + CPUTiming.ROMFetch(3, 3, 4, 2, 3);
                                // The row counter is increased and compared with the limit. The
                                // limit table base is reloaded into R6, because R4 was overwritten
                                // by row data during the pass.
                                ctx.R2 = Word(ctx.R13 + 16u, 2449773060u);
                                ctx.R2 = ctx.R2 + 1u;
                                Write32(ctx.R13 + 16u, ctx.R2);
                                ctx.R4 = 33715372u;
                                ctx.R0 = Word(ctx.R4, 1309363723u);
                                ctx.R0 = ctx.R0 << 2;
                                ctx.R6 = 33730600u;
                                ctx.R0 = ctx.R0 + ctx.R6;
                                ctx.R0 = Word(ctx.R0, 3657488896u);
                                // Value to compare
                                var lhs42 = ctx.R2;
                                var rhs42 = ctx.R0;
                                var diff42 = lhs42 - rhs42;
                                // Update flags
                                ctx.N = (int)diff42 < 0;
                                ctx.V = (int)((lhs42 ^ rhs42) & (lhs42 ^ diff42)) < 0;
                                if (ctx.N == ctx.V) {
                                    // Delay for a branching instruction
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                // Delay for a branching instruction
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        } else {
                            // Delay for a branching instruction
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        // Delay for a branching instruction
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // The return value is the signed halfword at record+6 plus the signed halfword at
                // 33715352. For example, 5 and 2 give 7, and -1 and 3 give 2. Flags are set from
                // this addition.
                Cycles += 7 + CPUTiming.ROMFetch(4, 1, 5, 2, 5);
                // Loaded value
                ctx.R7 = Word(ctx.R13, 1584946808u);
                ctx.R1 = 6u;
                ctx.R0 = SignedHalfword(ctx.R7 + ctx.R1, 587211520u);
                ctx.R2 = 33715352u;
                ctx.R3 = 0u;
                ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 2953490442u);
                var lhs43 = ctx.R0;
                var rhs43 = ctx.R1;
                var sum8 = lhs43 + rhs43;
                // Update flags
                ctx.N = (int)sum8 < 0;
                ctx.Z = sum8 == 0u;
                ctx.C = sum8 < lhs43;
                ctx.V = (int)((lhs43 ^ sum8) & (rhs43 ^ sum8)) < 0;
                ctx.R0 = sum8;
                // Releasing the 40-byte frame puts R13 at the three words pushed from R5 to R7.
                // The pops then run in reverse order of the pushes.
                ctx.R13 = ctx.R13 + 40u;
                // Pop saved high registers
                var popAddr1 = ctx.R13;
                // The saved R8 to R10 values come back through R3 to R5 and are then moved up. R3
                // keeps its copy, while R4 and R5 are overwritten by the next pop.
                ctx.R3 = Read32(popAddr1, 1184974497u);
                ctx.R4 = Read32(popAddr1 + 4u, 1184974497u);
                ctx.R5 = Read32(popAddr1 + 8u, 1184974497u);
                Cycles -= CPUTiming.SequentialSaving(popAddr1, 3);
                ctx.R13 = popAddr1 + 12u;
                // Restore high registers
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                // Pop R4-R7
                var popAddr2 = ctx.R13;
                ctx.R4 = Read32(popAddr2, 1191724808u);
                ctx.R5 = Read32(popAddr2 + 4u, 1191724808u);
                ctx.R6 = Read32(popAddr2 + 8u, 1191724808u);
                ctx.R7 = Read32(popAddr2 + 12u, 1191724808u);
                Cycles -= CPUTiming.SequentialSaving(popAddr2, 4);
                ctx.R13 = popAddr2 + 16u;
                // Pop return address
                var popAddr3 = ctx.R13;
                // The word pushed from the entry R14 is popped into R1, leaving R0 untouched as
                // the result.
                ctx.R1 = Read32(popAddr3, 0u);
                ctx.R13 = popAddr3 + 4u;
                var targetAddr1 = ctx.R1;
                Cycles += CPUTiming.JumpCycles(targetAddr1, (targetAddr1 & 1u) != 0u);
                // If the popped address matches the entry R14, the method simply returns.
                // Otherwise, an address inside 134247530 to 134247530 + 1082 (the span given in
                // the header) raises JumpError. Any other address is passed to IndirectJump.
                if ((targetAddr1 & 4294967294u) != asmAddrAtCallsite) {
                    // Target inside this function
                    if ((targetAddr1 & 4294967294u) - 134247530u < 1082u) {
                        throw Recomp.JumpError("DrawCharOnWindowInternal", 134248584u, targetAddr1);
                    }
                    Recomp.IndirectJump(ctx, targetAddr1);
                }
            }
        }
    }
}
