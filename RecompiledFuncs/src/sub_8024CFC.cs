/*
 * Four routines that each read a block base from the word at 0x203B2B0 and call MemoryFill16 with
 * R0 = base+0x74, R1 = 0 and R2 = 0x10. Each then writes a fixed table of words into the block
 * from offset 0x34 upward. Three of them then scan a short list of entries. If no entry qualifies,
 * they store a default into a selector word at offset 0x2c or 0x30. Each routine saves its
 * registers below R13, charges Scheduler.Cycles as it runs and services events once Cycles reaches
 * NextEvent, then leaves by comparing the popped return word with the R14 it was entered with.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Writes the table 0x80DCA18, 3, the word at 0x80D4970, 2, the word at 0x80D4934, 1, 0, 1
        /// to offsets 0x34 through 0x50, and performs no scan.
        /// </summary>
        public static void sub_8024CFC(RecompContext ctx)
        {
            // Bit 0 of the incoming R14 is cleared so that the final comparison ignores it; when
            // the popped return word matches, the routine just returns to its C# caller instead of
            // dispatching.
            var addr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var tmp = ctx.R13;
            // R4 is stored at frame and R14 at frame+4, and R13 moves down only after both stores;
            // the epilogue reads them back in the same order.
            var frame = tmp - 8u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = frame;
            ctx.R4 = 0x203B2B0u;
            // R4 holds 0x203B2B0 and is read again after the call to fetch the base anew rather
            // than reusing R0.
            ctx.R0 = Loads.Word(ctx.R4, 0x21002100u);
            // C is set when the 32-bit add wraps, so a base of 0xFFFFFFA0 gives 0x14 with C true;
            // V is set when two values of the same sign give a result of the other sign; N and Z
            // are left unchanged.
            ctx.C = ctx.R0 + 0x74 < ctx.R0; ctx.V = (int)((ctx.R0 ^ (ctx.R0 + 0x74)) & (0x74 ^ (ctx.R0 + 0x74))) < 0; ctx.R0 += 0x74;
            ctx.R1 = 0x0;
            ctx.N = (int)(0x10) < 0; ctx.Z = 0x10 == 0; ctx.R2 = 0x10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the address just past the call with bit 0 set, and it must be in
            // place before MemoryFill16 runs.
            ctx.R14 = 0x8024D0Du;
            MemoryFill16(ctx);
            // When an unwind is under way and TryResumeAt for the post-call address returns false,
            // the rest of the routine, including its pops, is skipped.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8024D0Cu)) return;
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(3, 5, 5, 11, 3); ctx.R1 = Loads.Word(ctx.R4, 0x480A480Au);
            ctx.R3 = 0x0;
            ctx.R0 = 0x80DCA18u;
            // R1 is the freshly reloaded base; some table words are constants and others are
            // copied from words at fixed addresses.
            Memory.Write32(ctx.R1 + 0x34, ctx.R0);
            ctx.R0 = 0x3;
            Memory.Write32(ctx.R1 + 0x38, ctx.R0);
            ctx.R2 = 0x1;
            ctx.R0 = 0x80D4970u;
            ctx.R0 = Loads.Word(ctx.R0, 0x20022002u);
            Memory.Write32(ctx.R1 + 0x3c, ctx.R0);
            ctx.N = (int)(0x2) < 0; ctx.Z = 0x2 == 0; ctx.R0 = 0x2;
            Memory.Write32(ctx.R1 + 0x40, ctx.R0);
            ctx.R0 = 0x80D4934u;
            ctx.R0 = Loads.Word(ctx.R0, 0x648A648Au);
            Memory.Write32(ctx.R1 + 0x44, ctx.R0);
            // R2 is 1 and R3 is 0 here, so offsets 0x48 and 0x50 get 1 and 0x4c gets 0.
            Memory.Write32(ctx.R1 + 0x48, ctx.R2);
            Memory.Write32(ctx.R1 + 0x4c, ctx.R3);
            Memory.Write32(ctx.R1 + 0x50, ctx.R2);
            // The epilogue pops R4 and then the saved link word into R0, leaving R13 at its entry
            // value; the popped link replaces whatever R0 held.
            var popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 0x47004700u);
            ctx.R13 = popBase + 0x4;
            var pcSlot = ctx.R13;
            ctx.R0 = Memory.Read32(pcSlot, 0x0u);
            ctx.R13 = pcSlot + 0x4;
            var target = ctx.R0;
            // Unsigned subtraction turns the window test into one compare: a target (bit 0
            // cleared) from 0x8024CFE up to 0x8024D47 gives a difference below 74 and throws
            // JumpError, while a target below the window wraps to a huge value and goes to
            // IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); if ((target & ~1u) != addr) { if ((target & ~1u) - 0x8024CFEu < 74) throw Recomp.JumpError("sub_8024CFC", 0x8024D34u, target); Recomp.IndirectJump(ctx, target); } else return;
        }

        /// <summary>
        /// Pushes R4 to R7 and R14, writes its own table, then checks three entries against the
        /// selector word at offset 0x2c.
        /// </summary>
        public static void sub_8024D48(RecompContext ctx)
        {
            var addr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var tmp = ctx.R13;
            // The five words are R4, R5, R6 and R7, then R14 at frame+16; the epilogue pops the
            // first four together and reads the link word last.
            var frame = tmp - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4, ctx.R5);
            Memory.Write32(frame + 8, ctx.R6);
            Memory.Write32(frame + 12, ctx.R7);
            Memory.Write32(frame + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;
            ctx.R4 = 0x203B2B0u;
            ctx.R0 = Loads.Word(ctx.R4, 0x21002100u);
            ctx.C = ctx.R0 + 0x74 < ctx.R0; ctx.V = (int)((ctx.R0 ^ (ctx.R0 + 0x74)) & (0x74 ^ (ctx.R0 + 0x74))) < 0; ctx.R0 += 0x74;
            ctx.R1 = 0x0;
            ctx.N = (int)(0x10) < 0; ctx.Z = 0x10 == 0; ctx.R2 = 0x10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8024D59u;
            MemoryFill16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8024D58u)) return;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 6, 6, 7, 3); ctx.R3 = Loads.Word(ctx.R4, 0x48144814u);
            ctx.R2 = 0x0;
            // Table: 0x34 = 0x80DCA24, 0x38 = 4, 0x3c = 0x80DCA2C, 0x40 = 5, 0x44 = word at
            // 0x80D4934, 0x48 = 1, 0x4c = 0, 0x50 = 1. The scan compares the values at 0x38, 0x40
            // and 0x48.
            ctx.R0 = 0x80DCA24u;
            Memory.Write32(ctx.R3 + 0x34, ctx.R0);
            ctx.R0 = 0x4;
            Memory.Write32(ctx.R3 + 0x38, ctx.R0);
            ctx.R1 = 0x1;
            ctx.R0 = 0x80DCA2Cu;
            Memory.Write32(ctx.R3 + 0x3c, ctx.R0);
            ctx.R0 = 0x5;
            Memory.Write32(ctx.R3 + 0x40, ctx.R0);
            ctx.R0 = 0x80D4934u;
            ctx.R0 = Loads.Word(ctx.R0, 0x64996499u);
            Memory.Write32(ctx.R3 + 0x44, ctx.R0);
            Memory.Write32(ctx.R3 + 0x48, ctx.R1);
            // R6 is the entry count 3, and R5 is the index starting from 0.
            ctx.R6 = 0x3;
            Memory.Write32(ctx.R3 + 0x4c, ctx.R2);
            Memory.Write32(ctx.R3 + 0x50, ctx.R1);
            ctx.R5 = 0x0;
            // R12 keeps the base. R3 walks candidate words from base+0x38 in steps of 8, and R2
            // walks flag halfwords from base+0x74 in steps of 2, so index i reads 0x38+8i and
            // 0x74+2i.
            ctx.R12 = ctx.R3;
            ctx.R3 = ctx.R3 + 0x38;
            ctx.R2 = ctx.R12;
            ctx.R2 = ctx.R2 + 0x74;
            uint halfword, current, expected, difference, index, count, remaining;
            var matched = false;
            while (true) {
                // Cycles are charged and events serviced at the top of each pass, before that
                // entry's flag is read.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Loads.Halfword(ctx.R2, 0xD104D104u);
                halfword = ctx.R0;
                ctx.Z = halfword == 0;
                // A nonzero flag halfword skips the entry without any comparison.
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2); ctx.R1 = Loads.Word(ctx.R3, 0x6AF86AF8u);
                    ctx.R7 = ctx.R12;
                    // The selector at base+0x2c is re-read through R12 on each pass; equality sets
                    // Z and ends the scan with matched true and R5 left at the matching index.
                    ctx.R0 = Loads.Word(ctx.R7 + 0x2c, 0xD007D007u);
                    current = ctx.R1;
                    expected = ctx.R0;
                    difference = current - expected;
                    // Only Z decides the branch; N, C and V are stored as a compare would leave
                    // them.
                    ctx.N = (int)(difference) < 0; ctx.Z = difference == 0; ctx.C = current >= expected; ctx.V = (int)((current ^ expected) & (current ^ difference)) < 0;
                    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    matched = true; break; }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); ctx.R3 = ctx.R3 + 0x8;
                ctx.R2 = ctx.R2 + 0x2;
                ctx.R5 = ctx.R5 + 0x1;
                index = ctx.R5;
                count = ctx.R6;
                remaining = index - count;
                // The exit test is signed index >= count, via N equal to V. With count 3, index 1
                // gives 0xFFFFFFFE with N set and V clear, so the loop continues; index 3 gives 0
                // with both clear, so it exits after entries 0, 1 and 2.
                ctx.N = (int)(remaining) < 0; ctx.C = index >= count; ctx.V = (int)((index ^ count) & (index ^ remaining)) < 0;
                if (ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Example: if all three flags are zero and the selector holds 7, none of 4, 5 or 1
            // match, so the base is reloaded and 4 is written to offset 0x2c. A selector of 5
            // would match at index 1 and stay as it is.
            if (!matched) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1); ctx.R1 = Loads.Word(ctx.R4, 0x62C862C8u);
                ctx.N = (int)(0x4) < 0; ctx.Z = 0x4 == 0; ctx.R0 = 0x4;
                Memory.Write32(ctx.R1 + 0x2c, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 0x47004700u);
            ctx.R5 = Memory.Read32(popBase + 0x4, 0x47004700u);
            ctx.R6 = Memory.Read32(popBase + 0x8, 0x47004700u);
            ctx.R7 = Memory.Read32(popBase + 0xc, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 0x10;
            var pcSlot = ctx.R13;
            // The return word goes into R0 and is dispatched as in sub_8024CFC, here with the
            // window 0x8024D4A to 0x8024DBB (a difference below 114).
            ctx.R0 = Memory.Read32(pcSlot, 0xB2B0B2B0u);
            ctx.R13 = pcSlot + 0x4;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); if ((target & ~1u) != addr) { if ((target & ~1u) - 0x8024D4Au < 114) throw Recomp.JumpError("sub_8024D48", 0x8024DAAu, target); Recomp.IndirectJump(ctx, target); } else return;
        }

        /// <summary>
        /// Its body matches sub_8024D48 step for step, including the table and the three-entry
        /// check of offset 0x2c; only the post-call resume address and the jump window differ.
        /// </summary>
        public static void sub_8024DBC(RecompContext ctx)
        {
            var addr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var tmp = ctx.R13;
            var frame = tmp - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4, ctx.R5);
            Memory.Write32(frame + 8, ctx.R6);
            Memory.Write32(frame + 12, ctx.R7);
            Memory.Write32(frame + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;
            ctx.R4 = 0x203B2B0u;
            ctx.R0 = Loads.Word(ctx.R4, 0x21002100u);
            ctx.C = ctx.R0 + 0x74 < ctx.R0; ctx.V = (int)((ctx.R0 ^ (ctx.R0 + 0x74)) & (0x74 ^ (ctx.R0 + 0x74))) < 0; ctx.R0 += 0x74;
            ctx.R1 = 0x0;
            ctx.N = (int)(0x10) < 0; ctx.Z = 0x10 == 0; ctx.R2 = 0x10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8024DCDu;
            MemoryFill16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8024DCCu)) return;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 6, 6, 7, 3); ctx.R3 = Loads.Word(ctx.R4, 0x48144814u);
            ctx.R2 = 0x0;
            ctx.R0 = 0x80DCA24u;
            Memory.Write32(ctx.R3 + 0x34, ctx.R0);
            ctx.R0 = 0x4;
            Memory.Write32(ctx.R3 + 0x38, ctx.R0);
            ctx.R1 = 0x1;
            ctx.R0 = 0x80DCA2Cu;
            Memory.Write32(ctx.R3 + 0x3c, ctx.R0);
            ctx.R0 = 0x5;
            Memory.Write32(ctx.R3 + 0x40, ctx.R0);
            ctx.R0 = 0x80D4934u;
            ctx.R0 = Loads.Word(ctx.R0, 0x64996499u);
            Memory.Write32(ctx.R3 + 0x44, ctx.R0);
            Memory.Write32(ctx.R3 + 0x48, ctx.R1);
            ctx.R6 = 0x3;
            Memory.Write32(ctx.R3 + 0x4c, ctx.R2);
            Memory.Write32(ctx.R3 + 0x50, ctx.R1);
            ctx.R5 = 0x0;
            ctx.R12 = ctx.R3;
            ctx.R3 = ctx.R3 + 0x38;
            ctx.R2 = ctx.R12;
            ctx.R2 = ctx.R2 + 0x74;
            uint halfword, current, expected, difference, index, count, remaining;
            var matched = false;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Loads.Halfword(ctx.R2, 0xD104D104u);
                halfword = ctx.R0;
                ctx.Z = halfword == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2); ctx.R1 = Loads.Word(ctx.R3, 0x6AF86AF8u);
                    ctx.R7 = ctx.R12;
                    ctx.R0 = Loads.Word(ctx.R7 + 0x2c, 0xD007D007u);
                    current = ctx.R1;
                    expected = ctx.R0;
                    difference = current - expected;
                    ctx.N = (int)(difference) < 0; ctx.Z = difference == 0; ctx.C = current >= expected; ctx.V = (int)((current ^ expected) & (current ^ difference)) < 0;
                    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    matched = true; break; }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); ctx.R3 = ctx.R3 + 0x8;
                ctx.R2 = ctx.R2 + 0x2;
                ctx.R5 = ctx.R5 + 0x1;
                index = ctx.R5;
                count = ctx.R6;
                remaining = index - count;
                ctx.N = (int)(remaining) < 0; ctx.C = index >= count; ctx.V = (int)((index ^ count) & (index ^ remaining)) < 0;
                if (ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // As in sub_8024D48, 4 is stored at offset 0x2c only when no entry with a zero flag
            // matched the selector.
            if (!matched) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1); ctx.R1 = Loads.Word(ctx.R4, 0x62C862C8u);
                ctx.N = (int)(0x4) < 0; ctx.Z = 0x4 == 0; ctx.R0 = 0x4;
                Memory.Write32(ctx.R1 + 0x2c, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 0x47004700u);
            ctx.R5 = Memory.Read32(popBase + 0x4, 0x47004700u);
            ctx.R6 = Memory.Read32(popBase + 0x8, 0x47004700u);
            ctx.R7 = Memory.Read32(popBase + 0xc, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 0x10;
            var pcSlot = ctx.R13;
            ctx.R0 = Memory.Read32(pcSlot, 0xB2B0B2B0u);
            ctx.R13 = pcSlot + 0x4;
            var target = ctx.R0;
            // Targets from 0x8024DBE up to 0x8024E2F throw; all other non-returning targets go to
            // IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); if ((target & ~1u) != addr) { if ((target & ~1u) - 0x8024DBEu < 114) throw Recomp.JumpError("sub_8024DBC", 0x8024E1Eu, target); Recomp.IndirectJump(ctx, target); } else return;
        }

        /// <summary>
        /// Uses a two-entry list and the selector at offset 0x30 instead of 0x2c, with 5 as its
        /// default.
        /// </summary>
        public static void sub_8024E30(RecompContext ctx)
        {
            var addr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var tmp = ctx.R13;
            var frame = tmp - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4, ctx.R5);
            Memory.Write32(frame + 8, ctx.R6);
            Memory.Write32(frame + 12, ctx.R7);
            Memory.Write32(frame + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;
            ctx.R4 = 0x203B2B0u;
            ctx.R0 = Loads.Word(ctx.R4, 0x21002100u);
            ctx.C = ctx.R0 + 0x74 < ctx.R0; ctx.V = (int)((ctx.R0 ^ (ctx.R0 + 0x74)) & (0x74 ^ (ctx.R0 + 0x74))) < 0; ctx.R0 += 0x74;
            ctx.R1 = 0x0;
            ctx.N = (int)(0x10) < 0; ctx.Z = 0x10 == 0; ctx.R2 = 0x10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8024E41u;
            MemoryFill16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8024E40u)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 5, 6, 4, 3); ctx.R3 = Loads.Word(ctx.R4, 0x48134813u);
            ctx.R2 = 0x0;
            // Table: 0x34 = 0x80DCA2C, 0x38 = 5, 0x3c = word at 0x80D4970, 0x40 = 2, 0x44 = 0,
            // 0x48 = 1. Nothing is written at 0x4c or 0x50 here.
            ctx.R0 = 0x80DCA2Cu;
            Memory.Write32(ctx.R3 + 0x34, ctx.R0);
            ctx.R0 = 0x5;
            Memory.Write32(ctx.R3 + 0x38, ctx.R0);
            ctx.R1 = 0x1;
            ctx.R0 = 0x80D4970u;
            ctx.R0 = Loads.Word(ctx.R0, 0x20022002u);
            Memory.Write32(ctx.R3 + 0x3c, ctx.R0);
            ctx.R0 = 0x2;
            Memory.Write32(ctx.R3 + 0x40, ctx.R0);
            // R6 = 2 limits the scan to candidates at 0x38 and 0x40, with flags at 0x74 and 0x76.
            ctx.R6 = 0x2;
            Memory.Write32(ctx.R3 + 0x44, ctx.R2);
            Memory.Write32(ctx.R3 + 0x48, ctx.R1);
            ctx.R5 = 0x0;
            ctx.R12 = ctx.R3;
            ctx.R3 = ctx.R3 + 0x38;
            ctx.R2 = ctx.R12;
            ctx.R2 = ctx.R2 + 0x74;
            uint halfword, current, expected, difference, index, count, remaining;
            var matched = false;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Loads.Halfword(ctx.R2, 0xD104D104u);
                halfword = ctx.R0;
                ctx.Z = halfword == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2); ctx.R1 = Loads.Word(ctx.R3, 0x6B386B38u);
                    ctx.R7 = ctx.R12;
                    // The candidate is compared with the word at base+0x30, the same offset the
                    // default path writes.
                    ctx.R0 = Loads.Word(ctx.R7 + 0x30, 0xD007D007u);
                    current = ctx.R1;
                    expected = ctx.R0;
                    difference = current - expected;
                    ctx.N = (int)(difference) < 0; ctx.Z = difference == 0; ctx.C = current >= expected; ctx.V = (int)((current ^ expected) & (current ^ difference)) < 0;
                    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    matched = true; break; }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); ctx.R3 = ctx.R3 + 0x8;
                ctx.R2 = ctx.R2 + 0x2;
                ctx.R5 = ctx.R5 + 0x1;
                index = ctx.R5;
                count = ctx.R6;
                remaining = index - count;
                ctx.N = (int)(remaining) < 0; ctx.C = index >= count; ctx.V = (int)((index ^ count) & (index ^ remaining)) < 0;
                // With count 2, the loop exits once the index reaches 2.
                if (ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Example: with zero flags, a selector of 2 matches entry 1 (the 2 at 0x40) and
            // nothing is written. A selector of 9 matches neither 5 nor 2, so 5 is written to
            // offset 0x30.
            if (!matched) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1); ctx.R1 = Loads.Word(ctx.R4, 0x63086308u);
                ctx.N = (int)(0x5) < 0; ctx.Z = 0x5 == 0; ctx.R0 = 0x5;
                Memory.Write32(ctx.R1 + 0x30, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 0x47004700u);
            ctx.R5 = Memory.Read32(popBase + 0x4, 0x47004700u);
            ctx.R6 = Memory.Read32(popBase + 0x8, 0x47004700u);
            ctx.R7 = Memory.Read32(popBase + 0xc, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 0x10;
            var pcSlot = ctx.R13;
            ctx.R0 = Memory.Read32(pcSlot, 0x0u);
            ctx.R13 = pcSlot + 0x4;
            var target = ctx.R0;
            // Targets from 0x8024E32 up to 0x8024E9B (a difference below 106) throw JumpError;
            // other targets that are not the entry return go to IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0); if ((target & ~1u) != addr) { if ((target & ~1u) - 0x8024E32u < 106) throw Recomp.JumpError("sub_8024E30", 0x8024E8Cu, target); Recomp.IndirectJump(ctx, target); } else return;
        }
    }
}
