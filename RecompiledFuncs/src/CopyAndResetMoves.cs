/*
 * Copies arrays of 8-byte records between emulated memory buffers. Each routine takes its
 * destination address in R0 and its source address in R1, and handles a fixed number of slots.
 * Some routines copy whole records, one copies only chosen bytes and a halfword, one adds a byte
 * looked up in a table of 36-byte entries, and several zero the first byte of destination slots
 * they did not fill. A record counts as filled when bit 0 of its first byte is set. Every routine
 * charges fetch cycles to the shared Cycles counter, lets the scheduler run once Cycles reaches
 * NextEvent, saves registers on the emulated stack and returns through a popped address checked
 * against the entry link register.
 */
using LibRecomp;
using AGBModern;
using System;
using System.Runtime;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Fills four destination slots from four source slots. An unfilled source slot gets only
        /// its first byte zeroed. A filled one gives the flag byte, a zero byte 1, the source
        /// halfword at offset 2, a table byte chosen by that halfword, and source byte 4 at offset
        /// 5. The byte just past the four slots, at destination + 0x20, is then zeroed.
        /// </summary>
        public static void CopyAndResetMoves(RecompContext ctx) {
            
            // Return address with the Thumb bit cleared; compared at the end with the popped
            // address to tell a plain return from a redirected one.
            uint lr = ctx.R14 & 0xFFFF_FFFE;
            // Each straight-line block first adds its fetch cost to Cycles, and the following
            // check lets pending scheduler events run before the block's memory effects.
            Cycles += ROMFetch(4, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            {
                // Pushes R4–R7 and the link register as five words, lowest register at the lowest
                // address, so the pop at the end reads them back in the same order;
                // SequentialSaving's value for the burst is taken off Cycles.
                uint sp = ctx.R13;
                Write32(sp - 20, ctx.R4);
                Write32(sp - 16, ctx.R5);
                Write32(sp - 12, ctx.R6);
                Write32(sp - 8, ctx.R7);
                Write32(sp - 4, ctx.R14);
                Cycles -= SequentialSaving(sp - 20, 5);
                ctx.R13 = sp - 20;
            }
            // R6 keeps the destination base for the trailing zero write, R3 and R4 walk
            // destination and source, and R7 stays 0 as the value for byte 1.
            ctx.R6 = ctx.R0;
            ctx.R7 = 0;
            ctx.R3 = ctx.R6;
            ctx.R4 = ctx.R1;
            // R5 counts 3, 2, 1, 0 and the loop exits once it reaches -1, so exactly four slots
            // are handled.
            ctx.R5 = 3;
            while (true) {
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // Only bit 0 of the source's first byte picks the branch; a flag byte of 0x03, for
                // example, leaves R0 = 1 and takes the copy path.
                ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                ctx.R0 = 1;
                ctx.R0 &= ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(0, 1, 0, 0, 0);
                    // R0 is 0 here, so an unfilled source only clears the destination's first byte
                    // and leaves its other bytes unchanged.
                    Memory.Write8(ctx.R3, (byte)ctx.R0);
                } else {
                    Cycles += 6 + ROMFetch(4, 2, 2, 9, 1);
                    // The whole flag byte is copied, not just bit 0.
                    Memory.Write8(ctx.R3, (byte)ctx.R1);
                    Memory.Write8(ctx.R3 + 1, (byte)ctx.R7);
                    ctx.R0 = Loads.Halfword(ctx.R4 + 2, 2288093281u);
                    Memory.Write16(ctx.R3 + 2, (ushort)ctx.R0);
                    // The same halfword is read again as an index into the table whose base
                    // address is stored as a word at 0x02038C68.
                    ctx.R1 = Loads.Halfword(ctx.R4 + 2, 1744988162u);
                    ctx.R0 = 0x02038C68;
                    ctx.R2 = Loads.Word(ctx.R0, 406853696u);
                    // Index times 36 from shifts and adds: (i << 3) + i = 9i, then << 2 gives 36i;
                    // index 5 gives offset 180, so the byte read is at base + 180 + 0x0C.
                    ctx.R0 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R0 + 0xC, 2032171296u);
                    Memory.Write8(ctx.R3 + 4, (byte)ctx.R0);
                    ctx.R0 = Memory.Read8(ctx.R4 + 4, 3758350339u);
                    Memory.Write8(ctx.R3 + 5, (byte)ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                // Both cursors advance by the 8-byte record size whichever branch ran.
                ctx.R3 = ctx.R3 + 8;
                ctx.R4 = ctx.R4 + 8;
                ctx.R5 = ctx.R5 - 1;
                {
                    // Compares R5 with 0; N differs from V exactly when R5 is negative as a signed
                    // value, which ends the loop after the pass with R5 = 0.
                    uint lhs = ctx.R5, rhs = 0, res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.N != ctx.V) break;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + ROMFetch(3, 1, 1, 2, 0);
            ctx.R1 = ctx.R6;
            {
                // Adds 0x20 to the destination base, the byte right after four 8-byte slots,
                // setting C and V as an add does.
                uint lhs = ctx.R1, rhs = 0x20, res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R1 = res;
            }
            // Flags as left by moving 0 into R0: N clear, Z set.
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            {
                // Restores R4–R7 from four of the five words pushed at entry; the fifth, the saved
                // link register, is popped into R0 next as the return target.
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 1191200512u);
                ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
                ctx.R6 = Memory.Read32(sp + 8, 1191200512u);
                ctx.R7 = Memory.Read32(sp + 12, 1191200512u);
                Cycles -= SequentialSaving(sp, 4);
                ctx.R13 = sp + 16;
            }
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4;
            {
                var pc = ctx.R0;
                Cycles += JumpCycles(pc, (pc & 1) != 0);
                // A popped address equal to the entry link register is a plain return and needs no
                // dispatch.
                if ((pc & 0xFFFF_FFFE) != lr)
                {
                    // One unsigned compare tests start <= addr < start + 0x54, since addresses
                    // below the start wrap to huge values; a target in that range raises
                    // JumpError, any other goes to IndirectJump.
                    if ((pc & 0xFFFF_FFFE) - 0x08093F52 < 0x54) throw JumpError("CopyAndResetMoves", 0x08093FA4, pc);
                    IndirectJump(ctx, pc);
                }
            }     
        }

        /// <summary>
        /// Copies four 8-byte records from R1 to R0, moving only byte 0, the halfword at offset 2
        /// and source byte 5 into destination byte 4. It makes no filled-bit test and leaves the
        /// other destination bytes untouched.
        /// </summary>
        public static void CopyBareMoveData(RecompContext ctx) {
            
            uint lr = ctx.R14 & 0xFFFF_FFFE;
            Cycles += ROMFetch(1, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            { Memory.Write32(ctx.R13 - 4, ctx.R14); ctx.R13 = ctx.R13 - 4; }
            ctx.R2 = ctx.R0;
            // Counts from 3 down to -1, giving four passes.
            ctx.R3 = 3;
            while (true) {
                Cycles += 3 + ROMFetch(4, 0, 1, 5, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = Memory.Read8(ctx.R1, 2286454856u);
                Memory.Write8(ctx.R2, (byte)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R1 + 2, 2034792776u);
                Memory.Write16(ctx.R2 + 2, (ushort)ctx.R0);
                // Source offset 5 lands at destination offset 4, one byte lower.
                ctx.R0 = Memory.Read8(ctx.R1 + 5, 839397896u);
                Memory.Write8(ctx.R2 + 4, (byte)ctx.R0);
                ctx.R2 = ctx.R2 + 8;
                ctx.R1 = ctx.R1 + 8;
                ctx.R3 = ctx.R3 - 1;
                {
                    uint lhs = ctx.R3, rhs = 0, res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.N != ctx.V) break;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // Pops the saved link register into R0 as the return target.
            ctx.R0 = Memory.Read32(ctx.R13, 3052451312u);
            ctx.R13 = ctx.R13 + 4;
            {
                var pc = ctx.R0;
                Cycles += JumpCycles(pc, (pc & 1) != 0);
                if ((pc & 0xFFFF_FFFE) != lr)
                {
                    // Same single unsigned range test as above, for 0x1E bytes from 0x08093FAA.
                    if ((pc & 0xFFFF_FFFE) - 0x08093FAA < 0x1E) throw JumpError("CopyBareMoveData", 0x08093FC6, pc);
                    IndirectJump(ctx, pc);
                }
            }     
        }

        /// <summary>
        /// Copies the leading run of filled source records, up to four, and clears bit 2 of byte 1
        /// in each copy. It then zeroes the first byte of every later destination slot up to index
        /// 7. If source records 0 and 1 are filled and 2 is not, two records are copied and slots 2
        /// to 7 get first byte 0.
        /// </summary>
        public static void unk_CopyMoves4To8AndClearFlag2Unk4(RecompContext ctx) {
            
            uint lr = ctx.R14 & 0xFFFF_FFFE;
            Cycles += 1 + ROMFetch(5, 1, 2, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                Write32(sp - 20, ctx.R4);
                Write32(sp - 16, ctx.R5);
                Write32(sp - 12, ctx.R6);
                Write32(sp - 8, ctx.R7);
                Write32(sp - 4, ctx.R14);
                Cycles -= SequentialSaving(sp - 20, 5);
                ctx.R13 = sp - 20;
            }
            // R5 keeps the destination base for the clearing pass, and R3 counts the records
            // copied.
            ctx.R5 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R3 = 0;
            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
            ctx.R0 = 1;
            ctx.R0 &= ctx.R1;
            ctx.Z = ctx.R0 == 0;
            // An unfilled first source record means nothing is copied and R3 stays 0, so all eight
            // slots get their first byte zeroed.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // 0xFB has every bit set but bit 2 (0x04), so the AND below clears just that bit
                // in each copied record's second byte.
                ctx.R7 = 0xFB;
                ctx.R6 = 1;
                ctx.R4 = ctx.R2;
                ctx.R2 = ctx.R5;
                while (true) {
                    Cycles += 2 + ROMFetch(4, 1, 2, 3, 1);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    {
                        // Loads one 8-byte record as two words and moves the source cursor to the
                        // next record.
                        var r4 = ctx.R4;
                        ctx.R0 = Memory.Read32(r4, 1615945809u);
                        ctx.R1 = Memory.Read32(r4 + 4, 1615945809u);
                        Cycles -= SequentialSaving(r4, 2);
                        ctx.R4 = r4 + 8;
                    }
                    Memory.Write32(ctx.R2, ctx.R0);
                    Memory.Write32(ctx.R2 + 4, ctx.R1);
                    // Reads back the byte just written so only bit 2 changes and the other copied
                    // bits stay.
                    ctx.R1 = Memory.Read8(ctx.R2 + 1, 1074282504u);
                    ctx.R0 = ctx.R7;
                    ctx.R0 &= ctx.R1;
                    Memory.Write8(ctx.R2 + 1, (byte)ctx.R0);
                    ctx.R2 = ctx.R2 + 8;
                    ctx.R3 = ctx.R3 + 1;
                    {
                        // Branch taken when Z is clear and N equals V, a signed R3 > 3, so at most
                        // four records are copied.
                        uint lhs = ctx.R3, rhs = 3, res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    // R4 already points at the next source record; a clear bit 0 ends copying even
                    // if fewer than four were done.
                    ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                    ctx.R0 = ctx.R6;
                    ctx.R0 &= ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // The clearing pass runs only while R3 <= 7; here it starts at slot 0 to 4
                // depending on how many were copied.
                uint lhs = ctx.R3, rhs = 7, res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0;
                // Slot address = count * 8 + destination base; after three copies it starts at
                // base + 24.
                ctx.R0 = ctx.R3 << 3;
                ctx.R0 = ctx.R0 + ctx.R5;
                while (true) {
                    Cycles += ROMFetch(3, 1, 1, 0, 0);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    // R1 is 0, so only each remaining slot's first byte is cleared; writing before
                    // testing covers slots R3 through 7 inclusive.
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = ctx.R0 + 8;
                    ctx.R3 = ctx.R3 + 1;
                    {
                        uint lhs = ctx.R3, rhs = 7, res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                uint sp = ctx.R13;
                // Restores R4–R7 pushed at entry; the saved link register is read next.
                ctx.R4 = Memory.Read32(sp, 1191200512u);
                ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
                ctx.R6 = Memory.Read32(sp + 8, 1191200512u);
                ctx.R7 = Memory.Read32(sp + 12, 1191200512u);
                Cycles -= SequentialSaving(sp, 4);
                ctx.R13 = sp + 16;
            }
            ctx.R0 = Memory.Read32(ctx.R13, 3044062576u);
            ctx.R13 = ctx.R13 + 4;
            {
                var pc = ctx.R0;
                Cycles += JumpCycles(pc, (pc & 1) != 0);
                if ((pc & 0xFFFF_FFFE) != lr)
                {
                    // Same single unsigned range test, for 0x52 bytes from 0x08093FCA.
                    if ((pc & 0xFFFF_FFFE) - 0x08093FCA < 0x52) throw JumpError("unk_CopyMoves4To8AndClearFlag2Unk4", 0x0809401A, pc);
                    IndirectJump(ctx, pc);
                }
            }     
        }

        /// <summary>
        /// Same copy and clearing as unk_CopyMoves4To8AndClearFlag2Unk4, but records are copied
        /// unchanged with no bit cleared, so one fewer register is saved.
        /// </summary>
        public static void unk_CopyMoves4To8(RecompContext ctx) {
            
            uint lr = ctx.R14 & 0xFFFF_FFFE;
            Cycles += 1 + ROMFetch(5, 1, 2, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            { Memory.Write32(ctx.R13 - 16, ctx.R4); Memory.Write32(ctx.R13 - 12, ctx.R5); Memory.Write32(ctx.R13 - 8, ctx.R6); Memory.Write32(ctx.R13 - 4, ctx.R14); Cycles -= SequentialSaving(ctx.R13 - 16, 4); ctx.R13 = ctx.R13 - 16; }
            ctx.R5 = ctx.R0;
            // R3 walks the source, R4 the destination, and R2 counts copied records.
            ctx.R3 = ctx.R1;
            ctx.R2 = 0;
            ctx.R1 = Memory.Read8(ctx.R3, 1074282504u);
            ctx.R0 = 1;
            ctx.R0 &= ctx.R1;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R6 = 1;
                ctx.R4 = ctx.R5;
                while (true) {
                    Cycles += 1 + ROMFetch(2, 0, 1, 1, 1);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    {
                        // A two-word block load and block store move one whole record, each cursor
                        // stepping by 8.
                        var r3 = ctx.R3;
                        ctx.R0 = Memory.Read32(r3, 838939137u);
                        ctx.R1 = Memory.Read32(r3 + 4, 838939137u);
                        Cycles -= SequentialSaving(r3, 2);
                        ctx.R3 = r3 + 8;
                    }
                    {
                        var r4 = ctx.R4;
                        Memory.Write32(r4, ctx.R0);
                        Memory.Write32(r4 + 4, ctx.R1);
                        Cycles -= SequentialSaving(r4, 2);
                        ctx.R4 = r4 + 8;
                    }
                    ctx.R2 = ctx.R2 + 1;
                    {
                        // Ends after four copies: the branch is taken when R2 > 3 as a signed
                        // compare.
                        uint lhs = ctx.R2, rhs = 3, res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    // Tests bit 0 of the next source record; a clear bit ends the run of filled
                    // records.
                    ctx.R1 = Memory.Read8(ctx.R3, 1074282504u);
                    ctx.R0 = ctx.R6;
                    ctx.R0 &= ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // Clearing covers slots R2 through 7; with no copies all eight are cleared.
                uint lhs = ctx.R2, rhs = 7, res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0;
                ctx.R0 = ctx.R2 << 3;
                ctx.R0 = ctx.R0 + ctx.R5;
                while (true) {
                    Cycles += ROMFetch(3, 1, 1, 0, 0);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = ctx.R0 + 8;
                    ctx.R2 = ctx.R2 + 1;
                    {
                        uint lhs = ctx.R2, rhs = 7, res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 1191200512u);
                ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
                ctx.R6 = Memory.Read32(sp + 8, 1191200512u);
                // Three registers restored, matching the four-word push without the link register
                // popped next.
                Cycles -= SequentialSaving(sp, 3);
                ctx.R13 = sp + 12;
            }
            ctx.R0 = Memory.Read32(ctx.R13, 3052451312u);
            ctx.R13 = ctx.R13 + 4;
            {
                var pc = ctx.R0;
                Cycles += JumpCycles(pc, (pc & 1) != 0);
                if ((pc & 0xFFFF_FFFE) != lr)
                {
                    // Same single unsigned range test, for 0x42 bytes from 0x0809401E.
                    if ((pc & 0xFFFF_FFFE) - 0x0809401E < 0x42) throw JumpError("unk_CopyMoves4To8", 0x0809405E, pc);
                    IndirectJump(ctx, pc);
                }
            }     
        }

        /// <summary>
        /// Compacts filled records from eight source slots into four destination slots. It scans
        /// source indices 0 to 7 and copies each filled record to the next free slot, stopping past
        /// index 7 or on finding another filled record once four are written. Unwritten slots get
        /// first byte 0. If only source slots 1 and 5 are filled, slots 0 and 1 get them and slots
        /// 2 and 3 are cleared.
        /// </summary>
        public static void sub_8094060(RecompContext ctx) {
            
            uint lr = ctx.R14 & 0xFFFF_FFFE;
            Cycles += 1 + ROMFetch(7, 1, 2, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            { Memory.Write32(ctx.R13 - 20, ctx.R4); Memory.Write32(ctx.R13 - 16, ctx.R5); Memory.Write32(ctx.R13 - 12, ctx.R6); Memory.Write32(ctx.R13 - 8, ctx.R7); Memory.Write32(ctx.R13 - 4, ctx.R14); Cycles -= SequentialSaving(ctx.R13 - 20, 5); ctx.R13 = ctx.R13 - 20; }
            // R6 and R7 keep the source and destination bases; R4 counts records written and R5 is
            // the source index being scanned.
            ctx.R6 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R4 = 0;
            ctx.R5 = 0;
            ctx.R3 = ctx.R6;
            ctx.R1 = Memory.Read8(ctx.R3, 1074282504u);
            ctx.R0 = 1;
            ctx.R0 &= ctx.R1;
            ctx.Z = ctx.R0 == 0;
            // skipCopy starts the loop in the scanning step when source slot 0 is unfilled, so
            // slot 0 is copied only if its bit 0 is set.
            bool skipCopy = ctx.Z;
            if (skipCopy) Cycles += ROMFetch(1, 1, 0, 0, 0);
            while (true) {
                if (!skipCopy) {
                    Cycles += 2 + ROMFetch(2, 0, 1, 3, 1);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    // Destination address = R4 * 8 + destination base, so copies land in
                    // consecutive slots whatever the gaps in the source.
                    ctx.R2 = ctx.R4 << 3;
                    ctx.R2 = ctx.R7 + ctx.R2;
                    ctx.R0 = Loads.Word(ctx.R3, 1611685904u);
                    ctx.R1 = Loads.Word(ctx.R3 + 4, 1615945809u);
                    Memory.Write32(ctx.R2, ctx.R0);
                    Memory.Write32(ctx.R2 + 4, ctx.R1);
                    ctx.R4 = ctx.R4 + 1;
                }
                // Cleared after the first pass so every later pass copies the record the scan just
                // found.
                skipCopy = false;
                bool pastLastSlot = false;
                while (true) {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    // The index advances before its slot is tested, so the slot just copied is not
                    // examined again.
                    ctx.R5 = ctx.R5 + 1;
                    {
                        uint lhs = ctx.R5, rhs = 7, res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    // Signed R5 > 7 means all eight source slots are scanned; pastLastSlot then
                    // ends both loops.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        pastLastSlot = true;
                        break;
                    }
                    Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                    ctx.R0 = ctx.R5 << 3;
                    ctx.R3 = ctx.R6 + ctx.R0;
                    ctx.R1 = Memory.Read8(ctx.R3, 1074282504u);
                    ctx.R0 = 1;
                    ctx.R0 &= ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    // A set bit 0 leaves the scan with R3 pointing at the record to copy next.
                    if (!ctx.Z) break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                if (pastLastSlot) break;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    // With four already written the found record is not copied and the outer loop
                    // ends.
                    uint lhs = ctx.R4, rhs = 3, res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // Clearing runs only when fewer than four records were written.
                uint lhs = ctx.R4, rhs = 3, res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0;
                // Starts at the first unwritten slot; with R4 = 2, slots 2 and 3 are cleared.
                ctx.R0 = ctx.R4 << 3;
                ctx.R0 = ctx.R0 + ctx.R7;
                while (true) {
                    Cycles += ROMFetch(3, 1, 1, 0, 0);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = ctx.R0 + 8;
                    ctx.R4 = ctx.R4 + 1;
                    {
                        uint lhs = ctx.R4, rhs = 3, res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 1191200512u);
                ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
                ctx.R6 = Memory.Read32(sp + 8, 1191200512u);
                ctx.R7 = Memory.Read32(sp + 12, 1191200512u);
                Cycles -= SequentialSaving(sp, 4);
                ctx.R13 = sp + 16;
            }
            // Pops the saved link register into R0 as the return target.
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4;
            {
                var pc = ctx.R0;
                Cycles += JumpCycles(pc, (pc & 1) != 0);
                if ((pc & 0xFFFF_FFFE) != lr)
                {
                    // Same single unsigned range test, for 0x54 bytes from 0x08094062.
                    if ((pc & 0xFFFF_FFFE) - 0x08094062 < 0x54) throw JumpError("sub_8094060", 0x080940B4, pc);
                    IndirectJump(ctx, pc);
                }
            }     
        }
    }
}
