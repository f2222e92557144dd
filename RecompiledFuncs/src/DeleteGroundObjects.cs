/*
 * Manages a table of 16 ground-object slots, each 452 bytes, reached through the pointer word
 * stored at 0x3001B88, on an emulated ARM register context where R13 is the stack pointer and R14
 * the link register. DeleteGroundObjects walks the slots and passes each occupied slot's index to
 * GroundObject_Delete. GroundObject_Cancel does the same walk but deletes only slots that match a
 * key. FreeGroundObjects deletes everything, frees the table and clears the pointer.
 * GroundObject_Select fetches a list of 24-byte entries through GetGroundScript and adds one
 * object per entry. Every method charges the shared Cycles counter and services scheduler events
 * once Cycles reaches NextEvent.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using RecompiledFuncs;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void DeleteGroundObjects(RecompContext ctx) {
            // The caller's return address, with the Thumb bit cleared, is kept so the epilogue can
            // tell a normal return from a redirected one.
            var rp_134921114 = ctx.R14 & 0xFFFFFFFEu;
            Cycles += 2+CPUTiming.ROMFetch(5, 2, 1, 2, 0);
            // Pending scheduler events are handled at each block boundary, before the block's body
            // runs.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var temp_sp_0 = ctx.R13;
            var temp_sp_1 = temp_sp_0 - 0x10;
            // R4–R6 and the link register are pushed because the loop keeps its state in R4–R6
            // across the GroundObject_Delete calls.
            Write32(temp_sp_1 + 0x0, ctx.R4);
            Write32(temp_sp_1 + 0x4, ctx.R5);
            Write32(temp_sp_1 + 0x8, ctx.R6);
            Write32(temp_sp_1 + 0xC, ctx.R14);
            // The cycle count is corrected for the four consecutive stack writes.
            Cycles -= CPUTiming.SequentialSaving(temp_sp_1, 4);
            ctx.R13 = (uint)(temp_sp_0 - 0x10);
            ctx.R0 = 0x3001B88u;
            // R4 walks the slot table, starting at the address held in the pointer word.
            ctx.R4 = Loads.Word(ctx.R0, 637609473u);
            ctx.R1 = 0u;
            ctx.R6 = 1u;
            // R6 = 0 - 1 = 0xFFFFFFFF, the -1 marker that identifies an empty slot.
            ctx.R6 = 0 - ctx.R6;
            ctx.R5 = 128u;
            // R5 = 128 << 9 = 0x10000. The upper halfword holds the index of the next slot, so the
            // loop keeps its counter in one register.
            ctx.R5 = ctx.R5 << 9;
            // Runs once per slot. R1 holds the current slot index, and R4 points at that slot.
            while (true) {
                Cycles += 1+CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R2 = 0x6u;
                // The slot's signed halfword at offset 6 is read. A value of -1 means the slot is
                // free and is skipped.
                ctx.R0 = Loads.SignedHalfword(ctx.R4+ctx.R2, 3489845250u);
                // cmp r0-r6
                {
                    // Only Z is computed, because the branch below tests nothing else.
                    var temp_r0_0 = ctx.R0;
                    var temp_r6_0 = ctx.R6;
                    var temp_r0_1 = temp_r0_0 - temp_r6_0;
                    ctx.Z = temp_r0_1 == 0;
                }
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // add r0,r1,#0
                    {
                        // R0 takes the slot index in R1 as the argument to GroundObject_Delete.
                        // The flags it sets are replaced by the comparison at the end of the loop.
                        var temp_r1_2 = ctx.R1;
                        var temp_0_0 = 0u;
                        var temp_r0_3 = temp_r1_2 + temp_0_0;
                        ctx.N = (int)temp_r0_3 < 0;
                        ctx.Z = temp_r0_3 == 0;
                        ctx.C = temp_r0_3 < temp_r1_2;
                        ctx.V = (int)((temp_r1_2 ^ temp_r0_3) & (temp_0_0 ^ temp_r0_3)) < 0;
                        ctx.R0 = temp_r0_3;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The link register is set to the return point with the Thumb bit set. After
                    // the call, if an unwind is in progress and cannot resume at that point, this
                    // method returns at once.
                    ctx.R14 = 0x80ABBB7u;
                    Funcs.GroundObject_Delete(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80ABBB6u)) return;
                }
                Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                // Example: after slot 0, R0 = 0x10000 and R5 becomes 0x20000, so R1 = 1. The index
                // is recomputed from R5 because the callee may change R1.
                ctx.R0 = ctx.R5;
                ctx.R1 = 128u;
                ctx.R1 = ctx.R1 << 9;
                ctx.R5 = ctx.R5 + ctx.R1;
                ctx.R1 = (uint)((int)ctx.R0 >> 16);
                ctx.R2 = 226u;
                ctx.R2 = ctx.R2 << 1;
                // R4 advances by 226 << 1 = 452 bytes to the next slot.
                ctx.R4 = ctx.R4 + ctx.R2;
                // cmp r1-#15
                {
                    var temp_r1_0 = ctx.R1;
                    var temp_15_0 = 15u;
                    var temp_r1_1 = temp_r1_0 - temp_15_0;
                    ctx.N = (int)temp_r1_1 < 0;
                    ctx.Z = temp_r1_1 == 0;
                    ctx.C = temp_r1_0 >= temp_15_0;
                    ctx.V = (int)((temp_r1_0 ^ temp_15_0) & (temp_r1_0 ^ temp_r1_1)) < 0;
                }
                // Stops once the index exceeds 15 (signed greater-than). After slot 15 has been
                // handled, R1 = 0x100000 >> 16 = 16, so exactly slots 0 through 15 are visited.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2+CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var temp_sp_2 = ctx.R13;
            var temp_sp_3 = temp_sp_2;
            // The caller's R4–R6 are restored before the saved link value is popped into R0.
            ctx.R4 = Read32(temp_sp_3 + 0x0, 1191200512u);
            ctx.R5 = Read32(temp_sp_3 + 0x4, 1191200512u);
            ctx.R6 = Read32(temp_sp_3 + 0x8, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(temp_sp_3, 3);
            ctx.R13 = (uint)(temp_sp_2 + 0xC);
            var temp_sp_4 = ctx.R13;
            var temp_sp_5 = temp_sp_4;
            ctx.R0 = Read32(temp_sp_5 + 0x0, 461904776u);
            ctx.R13 = (uint)(temp_sp_4 + 0x4);
            var lr_1 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(lr_1, (lr_1 & 0x1) != 0);
            // If the popped address matches the entry return address, the method simply returns.
            // Otherwise control goes to that address. A target inside this method's own range
            // 0x80ABB9A–0x80ABBD3 raises JumpError instead of an indirect jump.
            if ((lr_1 & ~1u) != rp_134921114) {
                if ((lr_1 & ~1u) - 0x80ABB9A < 0x3A) throw JumpError("DeleteGroundObjects", 0x080ABBCE, lr_1);
                IndirectJump(ctx, lr_1);
                return;
            }
        }
        /// <summary>
        /// Clears the whole slot table and releases it, with three steps in a fixed order. First,
        /// the slots are deleted while the table pointer is still readable. Next, that pointer is
        /// passed to MemoryFree. Finally, 0 is stored into the pointer word at 0x3001B88.
        /// </summary>
        public static void FreeGroundObjects(RecompContext ctx) {
            var rp_134921179 = ctx.R14 & 0xFFFFFFFEu;
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var temp_sp_0 = ctx.R13;
            var temp_sp_1 = temp_sp_0 - 8;
            Write32(temp_sp_1 + 0x0, ctx.R4);
            Write32(temp_sp_1 + 0x4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(temp_sp_1, 2);
            ctx.R13 = (uint)(temp_sp_0 - 8);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80ABBDBu;
            // Deletion has to come first, because DeleteGroundObjects reads the slots through the
            // pointer word that is freed and cleared below.
            Funcs.DeleteGroundObjects(ctx);
            if (IsUnwinding && !TryResumeAt(0x80ABBDAu)) return;
            Cycles += 2+CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            ctx.R4 = 0x3001B88u;
            // R4 keeps the address of the pointer word so the zero can be stored there after
            // MemoryFree. R0 carries the table pointer itself.
            ctx.R0 = Loads.Word(ctx.R4, 4228250629u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80ABBE3u;
            Funcs.MemoryFree(ctx);
            if (IsUnwinding && !TryResumeAt(0x80ABBE2u)) return;
            Cycles += 2+CPUTiming.ROMFetch(1, 1, 1, 2, 0);
            // R0 ends up as 0, with N clear and Z set. That zero is the value written back into
            // the pointer word.
            ctx.R0 = 0u;
            // add r0,r0,#0
            {
                var temp_r0_0 = ctx.R0;
                var temp_0_0 = 0u;
                var temp_r0_1 = temp_r0_0 + temp_0_0;
                ctx.N = (int)temp_r0_1 < 0;
                ctx.Z = temp_r0_1 == 0;
                ctx.R0 = temp_r0_1;
            }
            // Clearing the pointer leaves 0 at 0x3001B88 rather than the address of the freed
            // block.
            Write32(ctx.R4, ctx.R0);
            var temp_sp_2 = ctx.R13;
            var temp_sp_3 = temp_sp_2;
            ctx.R4 = Read32(temp_sp_3 + 0x0, 1191200512u);
            ctx.R13 = (uint)(temp_sp_2 + 0x4);
            var temp_sp_4 = ctx.R13;
            var temp_sp_5 = temp_sp_4;
            // Only R4 and the saved link value are popped, which matches the two words pushed at
            // entry.
            ctx.R0 = Read32(temp_sp_5 + 0x0, 461904776u);
            ctx.R13 = (uint)(temp_sp_4 + 0x4);
            var lr_1 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(lr_1, (lr_1 & 0x1) != 0);
            // A mismatched return target inside 0x80ABBD6–0x80ABBEF raises JumpError. Any other
            // mismatch is handed to IndirectJump.
            if ((lr_1 & ~1u) != rp_134921179) {
                if ((lr_1 & ~1u) - 0x80ABBD6 < 0x1A) throw JumpError("FreeGroundObjects", 0x080ABBEA, lr_1);
                IndirectJump(ctx, lr_1);
                return;
            }
        }
        /// <summary>
        /// Takes a key in R0 (treated as a 16-bit signed value), an index in R1 (16-bit signed) and
        /// an index in R2 (8-bit signed). It asks GetGroundScript for a structure, logs the three
        /// values, indexes two levels of tables to reach a count and an entry list, and calls
        /// GroundObject_Add once per 24-byte entry with R0 = -1. Example: with R1 = 2 and R2 = 1,
        /// the record is read at word[word[script+4] + 16 + 4] + 40. A count of 3 there adds the
        /// entries at the list pointer plus 0, 24 and 48.
        /// </summary>
        public static void GroundObject_Select(RecompContext ctx) {
            var rp_134921227 = ctx.R14 & 0xFFFFFFFEu;
            Cycles += 1+CPUTiming.ROMFetch(10, 2, 2, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var temp_sp_0 = ctx.R13;
            var temp_sp_1 = temp_sp_0 - 20;
            Write32(temp_sp_1 + 0x0, ctx.R4);
            Write32(temp_sp_1 + 0x4, ctx.R5);
            Write32(temp_sp_1 + 0x8, ctx.R6);
            Write32(temp_sp_1 + 0xC, ctx.R7);
            Write32(temp_sp_1 + 0x10, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(temp_sp_1, 5);
            ctx.R13 = (uint)(temp_sp_0 - 20);
            // Four extra stack bytes are reserved to pass Log its fifth argument.
            ctx.R13 = ctx.R13 - 4u;
            // sxth r4,r0
            ctx.R4 = ctx.R0;
            // A left shift by 16 followed by an arithmetic right shift by 16 sign-extends the low
            // halfword. For example, 0x00018005 becomes 0xFFFF8005 (-32763).
            ctx.R4 = ctx.R4 << 16;
            ctx.R4 = (uint)((int)ctx.R4 >> 16);
            // sxth r7,r1
            ctx.R1 = ctx.R1 << 16;
            ctx.R7 = (uint)((int)ctx.R1 >> 16);
            // sxtb r6,r2
            ctx.R2 = ctx.R2 << 24;
            // Only the low byte of R2 is kept, sign-extended. For example, 0xFF becomes -1.
            ctx.R6 = (uint)((int)ctx.R2 >> 24);
            ctx.R1 = 0x81183E4u;
            // add r0,r4,#0
            {
                var temp_r4_0 = ctx.R4;
                var temp_0_0 = 0u;
                var temp_r0_3 = temp_r4_0 + temp_0_0;
                ctx.N = (int)temp_r0_3 < 0;
                ctx.Z = temp_r0_3 == 0;
                ctx.C = temp_r0_3 < temp_r4_0;
                ctx.V = (int)((temp_r4_0 ^ temp_r0_3) & (temp_0_0 ^ temp_r0_3)) < 0;
                ctx.R0 = temp_r0_3;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80ABC0Bu;
            // GetGroundScript is called with R0 set to the sign-extended key. Its result, returned
            // in R0, is kept in R5 as the base for the table lookups below.
            Funcs.GetGroundScript(ctx);
            if (IsUnwinding && !TryResumeAt(0x80ABC0Au)) return;
            Cycles += 1+CPUTiming.ROMFetch(6, 1, 1, 1, 1);
            // mov r5,r0
            ctx.R5 = ctx.R0;
            ctx.R1 = 0x81183F0u;
            // The R2 index goes on the stack as Log's fifth argument. R0–R3 carry 0, the constant
            // address, the key and the R1 index.
            Write32(ctx.R13, ctx.R6);
            ctx.R0 = 0u;
            // mov r2,r4
            ctx.R2 = ctx.R4;
            var temp_r7_0 = ctx.R7;
            var temp_0_1 = 0u;
            var temp_r3_0 = temp_r7_0 + temp_0_1;
            ctx.N = (int)temp_r3_0 < 0;
            ctx.Z = temp_r3_0 == 0;
            ctx.C = temp_r3_0 < temp_r7_0;
            ctx.V = (int)((temp_r7_0 ^ temp_r3_0) & (temp_0_1 ^ temp_r3_0)) < 0;
            ctx.R3 = temp_r3_0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80ABC1Bu;
            Funcs.Log(ctx);
            if (IsUnwinding && !TryResumeAt(0x80ABC1Au)) return;
            Cycles += 4+CPUTiming.ROMFetch(5, 0, 3, 1, 3);
            // lsl r1,r7,#3
            ctx.R1 = ctx.R7 << 3;
            // The word at script+4 is a table of 8-byte records, and R7 * 8 selects one of them.
            ctx.R0 = Loads.Word(ctx.R5 + 4u, 11600049u);
            ctx.R0 = ctx.R0 + ctx.R1;
            // lsl r1,r6,#2
            ctx.R1 = ctx.R6 << 2;
            // R1 = (R6 << 2) + R6 = R6 * 5, and the shift by 3 below makes it R6 * 40, the stride
            // of the next table.
            ctx.R1 = ctx.R1 + ctx.R6;
            // lsl r1,r1,#3
            ctx.R1 = ctx.R1 << 3;
            // The word at offset 4 of the 8-byte record points to an array of 40-byte records,
            // indexed by R6.
            ctx.R0 = Loads.Word(ctx.R0 + 4u, 1757767877u);
            ctx.R0 = ctx.R0 + ctx.R1;
            // In the selected 40-byte record, the word at offset 12 points to the entry list and
            // the word at offset 8 holds the entry count.
            ctx.R5 = Loads.Word(ctx.R0 + 12u, 671098880u);
            ctx.R0 = Loads.Word(ctx.R0 + 8u, 3708542219u);
            // cmp r0-#0
            {
                var temp_r0_8 = ctx.R0;
                var temp_0_2 = 0u;
                var temp_r0_9 = temp_r0_8 - temp_0_2;
                ctx.N = (int)temp_r0_9 < 0;
                ctx.Z = temp_r0_9 == 0;
                ctx.C = temp_r0_8 >= temp_0_2;
                ctx.V = (int)((temp_r0_8 ^ temp_0_2) & (temp_r0_8 ^ temp_r0_9)) < 0;
            }
            // A zero or negative count, compared as signed, skips the loop, so no objects are
            // added.
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R4 becomes the countdown of entries still to add.
                ctx.R4 = ctx.R0;
                while (true) {
                    Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    // R0 = -1 is the first argument to GroundObject_Add. The remaining arguments
                    // are the current entry in R1, the R1 index in R2 and the R2 index in R3.
                    ctx.R0 = 1u;
                    ctx.R0 = 0 - ctx.R0;
                    ctx.R1 = ctx.R5;
                    ctx.R2 = ctx.R7;
                    // add r3,r6,#0
                    {
                        var temp_r6_1 = ctx.R6;
                        var temp_0_3 = 0u;
                        var temp_r3_1 = temp_r6_1 + temp_0_3;
                        ctx.N = (int)temp_r3_1 < 0;
                        ctx.Z = temp_r3_1 == 0;
                        ctx.C = temp_r3_1 < temp_r6_1;
                        ctx.V = (int)((temp_r6_1 ^ temp_r3_1) & (temp_0_3 ^ temp_r3_1)) < 0;
                        ctx.R3 = temp_r3_1;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80ABC43u;
                    Funcs.GroundObject_Add(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80ABC42u)) return;
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 1u;
                    // The entry pointer in R5 steps 24 bytes to the next entry.
                    ctx.R5 = ctx.R5 + 24u;
                    // cmp r4-#0
                    {
                        var temp_r4_2 = ctx.R4;
                        var temp_0_4 = 0u;
                        var temp_r4_3 = temp_r4_2 - temp_0_4;
                        ctx.N = (int)temp_r4_3 < 0;
                        ctx.Z = temp_r4_3 == 0;
                        ctx.C = temp_r4_2 >= temp_0_4;
                        ctx.V = (int)((temp_r4_2 ^ temp_0_4) & (temp_r4_2 ^ temp_r4_3)) < 0;
                    }
                    // The loop ends when the countdown reaches exactly zero. Because non-positive
                    // counts were filtered out above, it always terminates.
                    if (ctx.Z) break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += 2+CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // add sp,sp,#4
            ctx.R13 = ctx.R13 + 4u;
            var temp_sp_4 = ctx.R13;
            var temp_sp_5 = temp_sp_4;
            ctx.R4 = Read32(temp_sp_5 + 0x0, 1191200512u);
            ctx.R5 = Read32(temp_sp_5 + 0x4, 1191200512u);
            ctx.R6 = Read32(temp_sp_5 + 0x8, 1191200512u);
            ctx.R7 = Read32(temp_sp_5 + 0xC, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(temp_sp_5, 4);
            ctx.R13 = (uint)(temp_sp_4 + 0x10);
            var temp_sp_6 = ctx.R13;
            var temp_sp_7 = temp_sp_6;
            ctx.R0 = Read32(temp_sp_7 + 0x0, 0u);
            ctx.R13 = (uint)(temp_sp_6 + 0x4);
            var lr_1 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(lr_1, (lr_1 & 0x1) != 0);
            // A mismatched return target inside 0x80ABBF2–0x80ABC5B raises JumpError. Any other
            // mismatch is handed to IndirectJump.
            if ((lr_1 & ~1u) != rp_134921227) {
                if ((lr_1 & ~1u) - 0x80ABBF2 < 0x6A) throw JumpError("GroundObject_Select", 0x080ABC50, lr_1);
                IndirectJump(ctx, lr_1);
                return;
            }
        }
        /// <summary>
        /// Deletes every occupied slot whose signed halfword at offset 8 equals the 16-bit signed
        /// value passed in R0. If the 8-bit signed value passed in R1 is zero or positive, a slot
        /// must also have its signed byte at offset 0xA equal to it. A negative R1 value matches on
        /// the halfword alone. Example: with R0 = 5 and R1 = -1, every occupied slot with 5 at
        /// offset 8 is deleted. With R1 = 2, only those slots that also have 2 at offset 0xA are
        /// deleted.
        /// </summary>
        public static void GroundObject_Cancel(RecompContext ctx) {
            var rp_134921333 = ctx.R14 & 0xFFFFFFFEu;
            Cycles += 1+CPUTiming.ROMFetch(7, 3, 3, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var temp_sp_0 = ctx.R13;
            var temp_sp_1 = temp_sp_0 - 0x14;
            Write32(temp_sp_1 + 0x0, ctx.R4);
            Write32(temp_sp_1 + 0x4, ctx.R5);
            Write32(temp_sp_1 + 0x8, ctx.R6);
            Write32(temp_sp_1 + 0xC, ctx.R7);
            Write32(temp_sp_1 + 0x10, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(temp_sp_1, 5);
            ctx.R13 = (uint)(temp_sp_0 - 0x14);
            // R8 is copied through R7 and pushed below the other saved registers. R8 later holds
            // the -1 marker, so its old value must be restored at exit.
            ctx.R7 = ctx.R8;
            var temp_sp_2 = ctx.R13;
            var temp_sp_3 = temp_sp_2;
            Write32(temp_sp_3 - 0x4, ctx.R7);
            ctx.R13 = (uint)(temp_sp_2 - 0x4);
            // sxth r7,r0
            ctx.R0 = ctx.R0 << 16;
            // The key is sign-extended from the low halfword of R0 into R7.
            ctx.R7 = (uint)((int)ctx.R0 >> 16);
            // sxtb r5,r1
            ctx.R1 = ctx.R1 << 24;
            // The secondary filter is sign-extended from the low byte of R1 into R5. A negative
            // value disables the byte check.
            ctx.R5 = (uint)((int)ctx.R1 >> 24);
            ctx.R1 = 0x8118414u;
            ctx.R0 = 0u;
            var temp_r7_0 = ctx.R7;
            var temp_0_0 = 0u;
            var temp_r2_0 = temp_r7_0 + temp_0_0;
            ctx.N = (int)temp_r2_0 < 0;
            ctx.Z = temp_r2_0 == 0;
            ctx.C = temp_r2_0 < temp_r7_0;
            ctx.V = (int)((temp_r7_0 ^ temp_r2_0) & (temp_0_0 ^ temp_r2_0)) < 0;
            ctx.R2 = temp_r2_0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80ABC75u;
            // Log is called with R0 = 0, R1 = the constant address and R2 = the sign-extended key.
            Funcs.Log(ctx);
            if (IsUnwinding && !TryResumeAt(0x80ABC74u)) return;
            Cycles += 2+CPUTiming.ROMFetch(6, 1, 1, 1, 1);
            // R1 is set to 0 only after Log returns, because it serves as the slot index that
            // GroundObject_Delete receives.
            ctx.R1 = 0u;
            ctx.R0 = 0x3001B88u;
            ctx.R4 = Loads.Word(ctx.R0, 1111507520u);
            ctx.R0 = 1u;
            ctx.R0 = 0 - ctx.R0;
            // R8 = -1, the marker for a free slot.
            ctx.R8 = ctx.R0;
            ctx.R6 = 128u;
            // R6 = 0x10000 is the next-index counter in its upper halfword, using the same
            // stepping as DeleteGroundObjects.
            ctx.R6 = ctx.R6 << 9;
            while (true) {
                Cycles += 1+CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R2 = 0x6u;
                // A slot whose halfword at offset 6 is -1 is free and is passed over without
                // checking the key.
                ctx.R0 = Loads.SignedHalfword(ctx.R4+ctx.R2, 3490500620u);
                // cmp r0-r8
                {
                    var temp_r0_0 = ctx.R0;
                    var temp_r8_0 = ctx.R8;
                    var temp_r0_1 = temp_r0_0 - temp_r8_0;
                    ctx.Z = temp_r0_1 == 0;
                }
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1+CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = 0x8u;
                    // The halfword at offset 8 is compared with the key in R7. A slot with a
                    // different value is kept.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4+ctx.R2, 3507015944u);
                    // cmp r0-r7
                    {
                        var temp_r0_2 = ctx.R0;
                        var temp_r7_1 = ctx.R7;
                        var temp_r0_3 = temp_r0_2 - temp_r7_1;
                        ctx.Z = temp_r0_3 == 0;
                    }
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // The slot is deleted unless the byte filter below clears this flag.
                        var deleteObject = true;
                        // cmp r5-#0
                        {
                            var temp_r5_0 = ctx.R5;
                            var temp_0_1 = 0u;
                            var temp_r5_1 = temp_r5_0 - temp_0_1;
                            ctx.N = (int)temp_r5_1 < 0;
                            ctx.V = (int)((temp_r5_0 ^ temp_0_1) & (temp_r5_0 ^ temp_r5_1)) < 0;
                        }
                        // When R5 is negative (N differs from V), the byte check is skipped and
                        // the slot is deleted.
                        if (ctx.N != ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += 1+CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R0 = 0xAu;
                            // The byte at offset 0xA is sign-extended before it is compared with
                            // R5, so values from 0x80 to 0xFF compare as negative.
                            ctx.R0 = (uint)(sbyte)Read8(ctx.R4+ctx.R0, 3506622722u);
                            // cmp r0-r5
                            {
                                var temp_r0_4 = ctx.R0;
                                var temp_r5_2 = ctx.R5;
                                var temp_r0_5 = temp_r0_4 - temp_r5_2;
                                ctx.Z = temp_r0_5 == 0;
                            }
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                deleteObject = false;
                            }
                        }
                        if (deleteObject) {
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // add r0,r1,#0
                            {
                                var temp_r1_6 = ctx.R1;
                                var temp_0_2 = 0u;
                                var temp_r0_7 = temp_r1_6 + temp_0_2;
                                ctx.N = (int)temp_r0_7 < 0;
                                ctx.Z = temp_r0_7 == 0;
                                ctx.C = temp_r0_7 < temp_r1_6;
                                ctx.V = (int)((temp_r1_6 ^ temp_r0_7) & (temp_0_2 ^ temp_r0_7)) < 0;
                                ctx.R0 = temp_r0_7;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80ABCA7u;
                            // The current slot index in R1, copied into R0, tells
                            // GroundObject_Delete which slot to remove.
                            Funcs.GroundObject_Delete(ctx);
                            if (IsUnwinding && !TryResumeAt(0x80ABCA6u)) return;
                        }
                    }
                }
                Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                ctx.R1 = 128u;
                ctx.R1 = ctx.R1 << 9;
                // The index is recomputed from R6 after any call, and R4 then steps 452 bytes.
                // After index 15, R1 becomes 16 and the loop ends, so slots 0 through 15 are
                // checked.
                ctx.R6 = ctx.R6 + ctx.R1;
                ctx.R1 = (uint)((int)ctx.R0 >> 16);
                ctx.R2 = 226u;
                ctx.R2 = ctx.R2 << 1;
                ctx.R4 = ctx.R4 + ctx.R2;
                // cmp r1-#15
                {
                    var temp_r1_0 = ctx.R1;
                    var temp_15_0 = 15u;
                    var temp_r1_1 = temp_r1_0 - temp_15_0;
                    ctx.N = (int)temp_r1_1 < 0;
                    ctx.Z = temp_r1_1 == 0;
                    ctx.C = temp_r1_0 >= temp_15_0;
                    ctx.V = (int)((temp_r1_0 ^ temp_15_0) & (temp_r1_0 ^ temp_r1_1)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 3+CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            var temp_sp_4 = ctx.R13;
            var temp_sp_5 = temp_sp_4;
            // The R8 value pushed at entry is popped through R3 and moved back into R8, undoing
            // the push order.
            ctx.R3 = Read32(temp_sp_5 + 0x0, 3169893616u);
            ctx.R13 = (uint)(temp_sp_4 + 0x4);
            ctx.R8 = ctx.R3;
            var temp_sp_6 = ctx.R13;
            var temp_sp_7 = temp_sp_6;
            ctx.R4 = Read32(temp_sp_7 + 0x0, 1191200512u);
            ctx.R5 = Read32(temp_sp_7 + 0x4, 1191200512u);
            ctx.R6 = Read32(temp_sp_7 + 0x8, 1191200512u);
            ctx.R7 = Read32(temp_sp_7 + 0xC, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(temp_sp_7, 4);
            ctx.R13 = (uint)(temp_sp_6 + 0x10);
            var temp_sp_8 = ctx.R13;
            var temp_sp_9 = temp_sp_8;
            // The saved link value is popped into R0 after R4–R7 are restored.
            ctx.R0 = Read32(temp_sp_9 + 0x0, 2215937044u);
            ctx.R13 = (uint)(temp_sp_8 + 0x4);
            var lr_1 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(lr_1, (lr_1 & 0x1) != 0);
            // A mismatched return target inside 0x80ABC5E–0x80ABCCB raises JumpError. Any other
            // mismatch is handed to IndirectJump.
            if ((lr_1 & ~1u) != rp_134921333) {
                if ((lr_1 & ~1u) - 0x80ABC5E < 0x6E) throw JumpError("GroundObject_Cancel", 0x080ABCC2, lr_1);
                IndirectJump(ctx, lr_1);
                return;
            }
        }
    }
}
