/*
 * Emulates a Thumb routine that takes an object in R0 and a 16-bit value in R1, and works on an
 * 8-byte-per-entry slot table at offset 280 of the record whose pointer sits at offset 112 of that
 * object. It first calls unk_CopyMoves4To8AndClearFlag2Unk4 with a 164-byte stack frame and the
 * table address. It then fills the first free stack entry with InitPokemonMove and marks it with
 * bit 2 of its second byte. It counts the occupied entries: with four or fewer it copies them
 * back, zeroes the remaining slots and shows messages; with more it may consult sub_8063E70 and
 * retry, up to 30 passes. Cycle costs are charged to Scheduler throughout, pending events run
 * whenever Cycles reaches NextEvent, and R0 returns 0 or 1.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        public static void sub_8072938(RecompContext ctx) {
            // The return address with its Thumb bit cleared; the epilogue compares the popped
            // branch target against it to tell an ordinary return from any other jump.
            uint lr = ctx.R14 & ~1u;
            // Charges the entry block's cycles; once the total reaches Scheduler.NextEvent,
            // pending events run before any emulated register or memory changes.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(13, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Emulates pushing R4–R7 and LR: five words are stored upward from SP−20, and the
            // sequential-access saving is subtracted from the cycle count after the stores.
            uint r13_tmp = ctx.R13;
            uint r13_new = r13_tmp - 20u;
            Write32(r13_new, ctx.R4);
            Write32(r13_new + 4u, ctx.R5);
            Write32(r13_new + 8u, ctx.R6);
            Write32(r13_new + 12u, ctx.R7);
            Write32(r13_new + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_new, 5);
            ctx.R13 = r13_tmp - 20u;
            // Thumb cannot push R8–R10 directly, so they are moved into R5–R7 and pushed as a
            // second three-word block; the epilogue undoes both blocks in reverse order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint r13_tmp2 = ctx.R13;
            uint r13_new2 = r13_tmp2 - 12u;
            Write32(r13_new2, ctx.R5);
            Write32(r13_new2 + 4u, ctx.R6);
            Write32(r13_new2 + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_new2, 3);
            ctx.R13 = r13_tmp2 - 12u;
            // Reserves 164 bytes of locals: eight 8-byte entries at SP+0 through SP+63, and a
            // buffer starting at SP+64.
            ctx.R13 = ctx.R13 - 164u;
            // R9 keeps the first argument for the message calls later on.
            ctx.R9 = ctx.R0;
            // Shifting left and then right by 16 keeps only the low 16 bits of R1; for example
            // 0x000100A5 becomes 0xA5 in R5.
            ctx.R1 = ctx.R1 << 16;
            ctx.R5 = ctx.R1 >> 16;
            // R8 holds the pointer read from offset 112 of the argument; below, the code uses its
            // table at R8+280 and its byte at R8+6.
            ctx.R0 = Word(ctx.R0 + 112u, 0x21002100);
            ctx.R8 = ctx.R0;
            // R10 starts at 0 and becomes 1 only when a written-back slot carries the bit-2 mark;
            // it chooses between the two message paths and the final return.
            ctx.R1 = 0u;
            ctx.R10 = ctx.R1;
            ctx.R1 = 140u;
            // The LSL by 1 updates N, Z and C as the Thumb shift does: 140 becomes 280, and C
            // takes bit 31 of 140, which is 0.
            uint shift_t = ctx.R1 << 1;
            ctx.N = ((int)(shift_t) < 0);
            ctx.Z = shift_t == 0;
            ctx.C = (ctx.R1 & (1u << (int)(32 - (1))))!=0;
            ctx.R1 = shift_t;
            ctx.R1 = ctx.R1 + ctx.R8;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR is set to the Thumb return address (low bit set) before each call. If the call
            // unwinds, TryResumeAt is given that address minus 1, and a false result returns from
            // this method at once without running the epilogue.
            ctx.R14 = 0x0807295F;
            Funcs.unk_CopyMoves4To8AndClearFlag2Unk4(ctx);
            if (IsUnwinding && !TryResumeAt(0x0807295E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Scans the eight stack entries for the first one whose first byte has bit 0 clear; R4
            // and R2 both step by 8, and R3 counts entries.
            ctx.R3 = 0u;
            ctx.R4 = ctx.R13;
            ctx.R2 = ctx.R13;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R1 = Read8(ctx.R4, 0x40084008);
                ctx.R0 = 1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint tst_r0 = ctx.R0;
                ctx.Z = tst_r0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // The ADDS of zero only copies R5 into R1 for the call; it leaves C and V
                    // false, with N and Z taken from the 16-bit value.
                    ctx.R0 = ctx.R2;
                    uint r0_ = ctx.R5;
                    uint r1_ = 0u;
                    uint r0 = r0_ + r1_;
                    ctx.N = ((int)(r0) < 0);
                    ctx.Z = r0 == 0;
                    ctx.C = (r0 < r0_);
                    ctx.V = (((r0_ ^ r0) & (r1_ ^ r0)) >> 31) != 0;
                    ctx.R1 = r0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08072977;
                    // InitPokemonMove receives the free entry in R0 and the 16-bit value in R1.
                    Funcs.InitPokemonMove(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08072976)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    // Sets bit 2 (value 4) of the entry's second byte, so the write-back loop can
                    // find this entry; the scan stops after the first free entry.
                    ctx.R1 = Read8(ctx.R4 + 1u, 0x43084308);
                    ctx.R0 = 4u;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Write8(ctx.R4 + 1u, (byte)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 8u;
                ctx.R2 = ctx.R2 + 8u;
                ctx.R3 = ctx.R3 + 1u;
                uint r3_ = ctx.R3;
                uint r1 = 7u;
                uint r0_1 = r3_ - r1;
                ctx.N = ((int)(r0_1) < 0);
                ctx.Z = r0_1 == 0;
                ctx.V = (((r3_ ^ r1) & (r3_ ^ r0_1)) >> 31) != 0;
                // Stops once R3 is greater than 7 in a signed compare. After the eighth occupied
                // entry R3 is 8, 8−7=1 is nonzero and N equals V, so the loop ends with nothing
                // filled.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R4 counts passes of the outer loop and R5 is the bit mask used for counting. R5
            // stays 1 on every repeated pass because only the write-back branch changes it, and
            // that branch always leaves the loop.
            ctx.R4 = 0u;
            ctx.R5 = 1u;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                // Counts in R7 the entries among the eight whose first byte has the R5 bit (bit 0)
                // set; R3 runs from 7 down to −1, so the body runs exactly eight times.
                ctx.R7 = 0u;
                ctx.R2 = ctx.R13;
                ctx.R3 = 7u;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R1 = Read8(ctx.R2, 0x40084008);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint tst_r0_1 = ctx.R0;
                    ctx.Z = tst_r0_1 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R7 = ctx.R7 + 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = ctx.R2 + 8u;
                    ctx.R3 = ctx.R3 - 1u;
                    uint r3__ = ctx.R3;
                    uint r1_1 = 0u;
                    uint r0_2 = r3__ - r1_1;
                    ctx.N = ((int)(r0_2) < 0);
                    ctx.V = (((r3__ ^ r1_1) & (r3__ ^ r0_2)) >> 31) != 0;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r7_ = ctx.R7;
                uint r1_2 = 4u;
                uint r0_3 = r7_ - r1_2;
                ctx.N = ((int)(r0_3) < 0);
                ctx.Z = r0_3 == 0;
                ctx.V = (((r7_ ^ r1_2) & (r7_ ^ r0_3)) >> 31) != 0;
                // Signed test of R7 greater than 4: more than four occupied entries skip this
                // block, while four or fewer commit the entries to the table.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R5 is reused as the entry index. 0−R7 gives N equal to V only when 0 ≥ R7,
                    // so with no occupied entries the copy is skipped.
                    ctx.R5 = 0u;
                    uint r5_ = ctx.R5;
                    uint r1_3 = ctx.R7;
                    uint r0_4 = r5_ - r1_3;
                    ctx.N = ((int)(r0_4) < 0);
                    ctx.V = (((r5_ ^ r1_3) & (r5_ ^ r0_4)) >> 31) != 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // R4 walks the destination slots at R8+280 and R6 walks the stack entries,
                        // both in 8-byte steps.
                        ctx.R4 = 140u;
                        ctx.R4 = ctx.R4 << 1;
                        ctx.R4 = ctx.R4 + ctx.R8;
                        ctx.R6 = ctx.R13;
                        while (true) {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 0, 1, 4, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                HandleEvents(ctx);
                            }
                            // Each pass copies one entry as two words from the stack into slot R5
                            // of the table; the flag test that follows reads the copied byte at
                            // the destination.
                            ctx.R0 = ctx.R5 << 3;
                            ctx.R2 = 140u;
                            ctx.R2 = ctx.R2 << 1;
                            ctx.R2 = ctx.R2 + ctx.R8;
                            ctx.R2 = ctx.R2 + ctx.R0;
                            ctx.R0 = Word(ctx.R6, 0x60106010);
                            ctx.R1 = Word(ctx.R6 + 4u, 0x60516051);
                            Write32(ctx.R2, ctx.R0);
                            Write32(ctx.R2 + 4u, ctx.R1);
                            ctx.R1 = Read8(ctx.R4 + 1u, 0x40084008);
                            ctx.R0 = 4u;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint tst_r0_2 = ctx.R0;
                            ctx.Z = tst_r0_2 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                                // ANDing with 251 clears bit 2, so the mark does not stay in the
                                // stored slot.
                                ctx.R0 = 251u;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                Write8(ctx.R4 + 1u, (byte)ctx.R0);
                                // BufferMoveName gets SP+64 in R0, the slot in R1 and 0 in R2; the
                                // buffer at SP+64 is later the source of the strcpy.
                                ctx.R0 = ctx.R13 + 64u;
                                uint r4_ = ctx.R4;
                                uint r1_4 = 0u;
                                uint r0_5 = r4_ + r1_4;
                                ctx.C = (r0_5 < r4_);
                                ctx.V = (((r4_ ^ r0_5) & (r1_4 ^ r0_5)) >> 31) != 0;
                                ctx.R1 = r0_5;
                                uint r2_ = 0u;
                                ctx.N = ((int)(r2_) < 0);
                                ctx.Z = r2_ == 0;
                                ctx.R2 = r2_;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080729E7;
                                Funcs.BufferMoveName(ctx);
                                if (IsUnwinding && !TryResumeAt(0x080729E6)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R0 = 1u;
                                ctx.R10 = ctx.R0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R4 = ctx.R4 + 8u;
                            ctx.R6 = ctx.R6 + 8u;
                            ctx.R5 = ctx.R5 + 1u;
                            uint r5__ = ctx.R5;
                            uint r1_5 = ctx.R7;
                            uint r0_6 = r5__ - r1_5;
                            ctx.N = ((int)(r0_6) < 0);
                            ctx.V = (((r5__ ^ r1_5) & (r5__ ^ r0_6)) >> 31) != 0;
                            // Ends once R5 ≥ R7; for R7=3, entries 0, 1 and 2 are copied and R5
                            // leaves the loop as 3.
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r5___ = ctx.R5;
                    uint r1_6 = 3u;
                    // Slots from R5 up to index 3 get a zero first byte at R8+280+R5*8. With R5=3
                    // only slot 3 is cleared, with R5=4 none are, and with R5=0 all four are.
                    uint r0_7 = r5___ - r1_6;
                    ctx.N = ((int)(r0_7) < 0);
                    ctx.Z = r0_7 == 0;
                    ctx.V = (((r5___ ^ r1_6) & (r5___ ^ r0_7)) >> 31) != 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = 140u;
                        ctx.R2 = ctx.R2 << 1;
                        ctx.R1 = 0u;
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                HandleEvents(ctx);
                            }
                            ctx.R0 = ctx.R5 << 3;
                            ctx.R0 = ctx.R0 + ctx.R8;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            Write8(ctx.R0, (byte)ctx.R1);
                            ctx.R5 = ctx.R5 + 1u;
                            uint r5____ = ctx.R5;
                            uint r1_7 = 3u;
                            uint r0_8 = r5____ - r1_7;
                            ctx.N = ((int)(r0_8) < 0);
                            ctx.Z = r0_8 == 0;
                            ctx.V = (((r5____ ^ r1_7) & (r5____ ^ r0_8)) >> 31) != 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Without a marked slot (R10 zero), the write-back path jumps to checkTaskFlag
                    // and its message.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R10;
                    uint tst_r1 = ctx.R1;
                    ctx.Z = tst_r1 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto checkTaskFlag;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = ctx.R8;
                    // A nonzero byte at R8+6 skips all messages; the break then reaches the final
                    // test, which sees R10=1 and returns 1.
                    ctx.R0 = Read8(ctx.R1 + 6u, 0xD138D138);
                    uint r0__ = ctx.R0;
                    uint r1__ = 0u;
                    uint r0_9 = r0__ - r1__;
                    ctx.Z = r0_9 == 0;
                    ctx.C = (r0__ >= r1__);
                    ctx.V = (((r0__ ^ r1__) & (r0__ ^ r0_9)) >> 31) != 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // Message path after a marked slot was written back. Tags are substituted into
                    // 0x0202DF98 with R9 and 0, the SP+64 text is copied to 0x0202DE58,
                    // sub_80421C0 gets R9 and 312, and the message whose pointer is stored at
                    // 0x080F9F04 is shown for R9.
                    ctx.R0 = 0x0202DF98u;
                    ctx.R1 = ctx.R9;
                    uint r2__ = 0u;
                    ctx.N = ((int)(r2__) < 0);
                    ctx.Z = r2__ == 0;
                    ctx.R2 = r2__;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08072A25;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08072A24)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R0 = 0x0202DE58u;
                    ctx.R1 = ctx.R13 + 64u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08072A2D;
                    Funcs.strcpy(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08072A2C)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R9;
                    ctx.R1 = 156u;
                    uint shift_t2 = ctx.R1 << 1;
                    ctx.N = ((int)(shift_t2) < 0);
                    ctx.Z = shift_t2 == 0;
                    ctx.C = (ctx.R1 & (1u << (int)(32 - (1))))!=0;
                    ctx.R1 = shift_t2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08072A37;
                    Funcs.sub_80421C0(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08072A36)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 0x080F9F04u;
                    ctx.R1 = Word(ctx.R0, 0xF7DFF7DF);
                    ctx.R0 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08072A41;
                    Funcs.DisplayDungeonLoggableMessage(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08072A40)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Leaves the pass loop with R10=1, so the final test returns 1.
                    break;
                }
                // More than four entries are occupied. R10 is cleared, and if the byte at R8+6 is
                // zero, a message is shown and sub_8063E70 is given R9, the stack entries, 1 and
                // 1.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = 0u;
                ctx.R10 = ctx.R0;
                ctx.R1 = ctx.R8;
                ctx.R0 = Read8(ctx.R1 + 6u, 0xD113D113);
                uint r0__1 = ctx.R0;
                uint r1__1 = 0u;
                uint r0_10 = r0__1 - r1__1;
                ctx.Z = r0_10 == 0;
                ctx.C = (r0__1 >= r1__1);
                ctx.V = (((r0__1 ^ r1__1) & (r0__1 ^ r0_10)) >> 31) != 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x080FDF40u;
                    // DisplayDungeonMessage_Async receives 0, the word stored at 0x080FDF40, and
                    // 1.
                    ctx.R1 = Word(ctx.R0, 0x22012201);
                    ctx.R0 = 0u;
                    uint r2_1 = 1u;
                    ctx.N = ((int)(r2_1) < 0);
                    ctx.Z = r2_1 == 0;
                    ctx.R2 = r2_1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08072A69;
                    Funcs.DisplayDungeonMessage_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08072A68)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = ctx.R9;
                    ctx.R1 = ctx.R13;
                    ctx.R2 = 1u;
                    uint r1____ = 1u;
                    ctx.N = ((int)(r1____) < 0);
                    ctx.Z = r1____ == 0;
                    ctx.R3 = r1____;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08072A75;
                    Funcs.sub_8063E70(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08072A74)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of sub_8063E70's result is tested. Zero returns 0 at once
                    // through the epilogue, skipping the write-back and both messages.
                    ctx.R0 = ctx.R0 << 24;
                    uint r0___ = ctx.R0;
                    uint r1_8 = 0u;
                    uint r0_11 = r0___ - r1_8;
                    ctx.Z = r0_11 == 0;
                    ctx.C = (r0___ >= r1_8);
                    ctx.V = (((r0___ ^ r1_8) & (r0___ ^ r0_11)) >> 31) != 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint r0____ = 0u;
                        ctx.N = ((int)(r0____) < 0);
                        ctx.Z = r0____ == 0;
                        ctx.R0 = r0____;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto epilogue;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Each further pass recounts the stack entries. R4 runs from 0 to 29, so at most
                // 30 passes happen before the loop ends with R10 at 0.
                ctx.R4 = ctx.R4 + 1u;
                uint r4_1 = ctx.R4;
                uint r1____1 = 29u;
                uint r0_12 = r4_1 - r1____1;
                ctx.N = ((int)(r0_12) < 0);
                ctx.Z = r0_12 == 0;
                ctx.V = (((r4_1 ^ r1____1) & (r4_1 ^ r0_12)) >> 31) != 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A set R10 goes straight to returning 1; otherwise control falls to checkTaskFlag,
            // which is also where it lands after all 30 passes.
            ctx.R0 = ctx.R10;
            uint r0_13 = ctx.R0;
            uint r1____2 = 0u;
            uint r0_14 = r0_13 - r1____2;
            ctx.Z = r0_14 == 0;
            ctx.C = (r0_13 >= r1____2);
            ctx.V = (((r0_13 ^ r1____2) & (r0_13 ^ r0_14)) >> 31) != 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto returnOne;
            }
        checkTaskFlag:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = ctx.R8;
            ctx.R0 = Read8(ctx.R1 + 6u, 0xD109D109);
            uint r0____1 = ctx.R0;
            uint r1____3 = 0u;
            uint r0_15 = r0____1 - r1____3;
            ctx.Z = r0_15 == 0;
            ctx.C = (r0____1 >= r1____3);
            ctx.V = (((r0____1 ^ r1____3) & (r0____1 ^ r0_15)) >> 31) != 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 0x0202DF98u;
                ctx.R1 = ctx.R9;
                uint r0_____ = 0u;
                ctx.N = ((int)(r0_____) < 0);
                ctx.Z = r0_____ == 0;
                ctx.R2 = r0_____;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08072AA5;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (IsUnwinding && !TryResumeAt(0x08072AA4)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 0x080F9F2Cu;
                ctx.R1 = Word(ctx.R0, 0xF7DFF7DF);
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08072AAF;
                Funcs.DisplayDungeonLoggableMessage(ctx);
                if (IsUnwinding && !TryResumeAt(0x08072AAE)) {
                    return;
                }
            }
        returnOne:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R0 holds the result: 1 here, and 0 only from the sub_8063E70 path.
            uint r0______ = 1u;
            ctx.N = ((int)(r0______) < 0);
            ctx.Z = r0______ == 0;
            ctx.R0 = r0______;
        epilogue:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 164u;
            uint r13_tmp3 = ctx.R13;
            uint r13_ = r13_tmp3;
            ctx.R3 = Read32(r13_, 0x46A146A1);
            ctx.R4 = Read32(r13_ + 4u, 0x46A146A1);
            ctx.R5 = Read32(r13_ + 8u, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_, 3);
            ctx.R13 = r13_tmp3 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint r13_tmp4 = ctx.R13;
            uint r13_2 = r13_tmp4;
            ctx.R4 = Read32(r13_2, 0x47084708);
            ctx.R5 = Read32(r13_2 + 4u, 0x47084708);
            ctx.R6 = Read32(r13_2 + 8u, 0x47084708);
            ctx.R7 = Read32(r13_2 + 12u, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_2, 4);
            ctx.R13 = r13_tmp4 + 16u;
            uint r13_tmp5 = ctx.R13;
            uint r13_3 = r13_tmp5;
            // The saved LR is popped into R1 and used as the branch target.
            ctx.R1 = Read32(r13_3, 0xDF98DF98);
            ctx.R13 = r13_tmp5 + 4u;
            uint dst = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(dst, (dst & 1) != 0);
            // A target equal to lr ends the method as an ordinary return. Any other target inside
            // the 0x18E-byte span from 0x0807293A, which holds this routine's own resume
            // addresses, raises JumpError; targets outside that span go through IndirectJump.
            if ((dst & ~1u) != lr) {
                if ((dst & ~1u) - 0x0807293A < 0x18E) throw JumpError("sub_8072938", 0x08072ABE, dst);
                IndirectJump(ctx, dst);
            }
        }
    }
}
