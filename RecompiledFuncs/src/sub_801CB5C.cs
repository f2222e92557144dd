/*
 * These routines keep a menu block whose address is held in the word at 0x203B244, working on an
 * ARM register context (R0–R14 and the N, Z, C and V flags) and adding each step's cost to
 * Scheduler.Cycles. sub_801CB5C fills a window area at offset 0x4F0 of the block and refreshes
 * page data. It then calls sub_801CC38, which resets small fields and stores heights derived from
 * CalcEntriesTotalHeight. It adds a cursor sprite only when the low byte of the incoming R0 is
 * nonzero. sub_801CBB8 copies state out of the block, writes a 24-byte template into the selected
 * entry, shows the window, frees the block and zeroes the stored pointer.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects R0 to hold a flag byte and R13 to point at a stack with room for three words.
        /// Calls ResetUnusedInputStruct, ShowWindows, sub_801CE58, MenuUpdatePagesData, sub_801CC38
        /// and sub_801CCD8 in that fixed order, then AddMenuCursorSprite only when the flag is set.
        /// </summary>
        public static void sub_801CB5C(RecompContext ctx) {
            // Bit 0 is cleared so the address popped at exit can be compared with it whether or
            // not its low bit is set.
            uint argLR = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Pending scheduler events are handled only here on entry, not after the later cycle
            // additions.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // R4, R5 and LR are stored at increasing addresses below SP. The pops at the end
                // read them back in the same order, so the two sequences must stay paired.
                uint spAdjust = ctx.R13 - 12u;
                Memory.Write32(spAdjust, ctx.R4);
                Memory.Write32(spAdjust + 4u, ctx.R5);
                Memory.Write32(spAdjust + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spAdjust, 3);
            }
            ctx.R13 -= 12u;
            ctx.V = ((ctx.R0 ^ ctx.R0) & (0u ^ ctx.R0)) >> 31 != 0;
            ctx.R4 = ctx.R0;
            // Shifting left then right by 24 keeps only the low byte; for example, R0 = 0x1234
            // leaves R4 = 0x34. R4 is callee-saved, so the byte survives every call below.
            ctx.R4 <<= 24;
            ctx.R4 >>= 24;
            ctx.N = ((int)ctx.R4) < 0;
            ctx.Z = (uint)ctx.R4 == 0u;
            ctx.C = (ctx.R4 & 0x00800000u) != 0;
            ctx.R4 = (uint)ctx.R4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is the next instruction with bit 0 set. If a callee is unwinding,
            // TryResumeAt decides whether execution continues at that address or this method
            // returns at once.
            ctx.R14 = 0x801CB69u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801CB68u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
            ctx.R5 = 0x203B244u;
            // R5 keeps the address of the pointer word, so the block address can be reloaded after
            // calls that overwrite R0–R3.
            ctx.R0 = Loads.Word(ctx.R5, 0xC900C9u);
            ctx.R1 = 0x9Eu;
            // 0x9E << 3 = 0x4F0, so ShowWindows receives the block address plus 0x4F0, with R1 = 0
            // and R2 = 0.
            ctx.R1 <<= 3;
            uint t0 = ctx.R0 + ctx.R1;
            ctx.C = t0 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ t0) & (ctx.R1 ^ t0)) < 0;
            ctx.R0 = t0;
            ctx.R1 = 0u;
            ctx.R2 = 0u;
            ctx.N = ((int)ctx.R2) < 0;
            ctx.Z = (uint)ctx.R2 == 0u;
            ctx.R2 = (uint)ctx.R2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801CB7Bu;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801CB7Au)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801CB7Fu;
            Funcs.sub_801CE58(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801CB7Eu)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 2, 2, 1);
            // The result of sub_801CE58 is moved to R2 before R0 is reused to reload the block
            // address.
            ctx.R2 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R5, 0x18C118C1u);
            ctx.R3 = 0x4D6u;
            ctx.R1 = ctx.R0 + ctx.R3;
            // Only the low 16 bits of that result are stored, at offset 0x4D6 of the block.
            Memory.Write16(ctx.R1, (ushort)ctx.R2);
            ctx.R1 = 0x4B4u;
            // MenuUpdatePagesData receives the block address plus 0x4B4. The same offset is passed
            // to AddMenuCursorSprite below.
            uint t1 = ctx.R0 + ctx.R1;
            ctx.N = (int)t1 < 0;
            ctx.Z = t1 == 0u;
            ctx.C = t1 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ t1) & (ctx.R1 ^ t1)) < 0;
            ctx.R0 = t1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801CB91u;
            Funcs.MenuUpdatePagesData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801CB90u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801CB95u;
            Funcs.sub_801CC38(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801CB94u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801CB99u;
            Funcs.sub_801CCD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801CB98u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Tests the flag byte kept in R4 since entry. When it is zero, the cursor sprite step
            // is skipped.
            uint t3 = ctx.R4 - 0u;
            ctx.N = (int)t3 < 0;
            ctx.Z = t3 == 0u;
            ctx.C = ctx.R4 >= 0u;
            ctx.V = (int)((ctx.R4 ^ 0u) & (ctx.R4 ^ t3)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = Loads.Word(ctx.R5, 0x18C018C0u);
                ctx.R3 = 0x4B4u;
                uint t4 = ctx.R0 + ctx.R3;
                ctx.N = (int)t4 < 0;
                ctx.Z = t4 == 0u;
                ctx.C = t4 < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ t4) & (ctx.R3 ^ t4)) < 0;
                ctx.R0 = t4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801CBA7u;
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801CBA6u)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var spBase = ctx.R13;
            // Restores R4 and R5, then pops the saved LR into R0 to use as the return target.
            ctx.R4 = Memory.Read32(spBase, 0x47000000u);
            ctx.R5 = Memory.Read32(spBase + 4u, 0x47000000u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spBase, 2);
            ctx.R13 = spBase + 8u;
            var spP7 = ctx.R13;
            ctx.R0 = Memory.Read32(spP7, 0xB244B244u);
            ctx.R13 = spP7 + 4u;
            var pcLoadT = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(pcLoadT, (pcLoadT & 1u) != 0);
            // When the popped target equals the entry LR, the method simply returns to its caller.
            // Otherwise, a target inside this routine's own range raises JumpError, and any other
            // target goes through IndirectJump.
            if ((pcLoadT & ~1u) != argLR) {
                if ((pcLoadT & ~1u) is >= 0x801CB5E and < 0x801CBB8) throw Recomp.JumpError("sub_801CB5C", 0x801CBAAu, pcLoadT);
                Recomp.IndirectJump(ctx, pcLoadT);
            }
        }
        /// <summary>
        /// Expects R13 to point at a stack with room for four words. Does nothing beyond saving and
        /// restoring registers when the block pointer is zero.
        /// </summary>
        public static void sub_801CBB8(RecompContext ctx) {
            uint argLR = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint spAdjust = ctx.R13 - 16u;
                Memory.Write32(spAdjust, ctx.R4);
                Memory.Write32(spAdjust + 4u, ctx.R5);
                Memory.Write32(spAdjust + 8u, ctx.R6);
                Memory.Write32(spAdjust + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spAdjust, 4);
            }
            ctx.R13 -= 16u;
            ctx.R5 = 0x203B244u;
            // A zero pointer sets Z and skips every access to the block, so calling this twice is
            // harmless once the pointer has been cleared.
            ctx.R2 = Loads.Word(ctx.R5, 0xD029D029u);
            uint t0 = ctx.R2 - 0u;
            ctx.N = (int)t0 < 0;
            ctx.Z = t0 == 0u;
            ctx.C = ctx.R2 >= 0u;
            ctx.V = (int)((ctx.R2 ^ 0u) & (ctx.R2 ^ t0)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 12 + CPUTiming.ROMFetch(14, 6, 6, 12, 5);
                ctx.R1 = 0x203B248u;
                // Copies the block's first word to 0x203B248 and the halfwords at offsets 0x4CC
                // and 0x4D2 to 0x203B24C and 0x203B24E. This saves them before the block is freed.
                ctx.R0 = Loads.Word(ctx.R2, 0x49164916u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = 0x203B24Cu;
                ctx.R3 = 0x4CCu;
                ctx.R0 = ctx.R2 + ctx.R3;
                ctx.R0 = Loads.Halfword(ctx.R0, 0x49164916u);
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R1 = 0x203B24Eu;
                ctx.R6 = 0x4D2u;
                ctx.R0 = ctx.R2 + ctx.R6;
                ctx.R0 = Loads.Halfword(ctx.R0, 0x219D219Du);
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // 0x9D << 3 = 0x4E8, so the word at block+0x4E8 is read as an entry index.
                ctx.R1 = 0x9Du;
                ctx.R1 <<= 3;
                ctx.R0 = ctx.R2 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 0x18091809u);
                // (index*2 + index)*8 = index*24, with entries 24 bytes apart starting at 0x4F0.
                // For index 2: 48 + 0x4F0 places the entry at block+0x520.
                ctx.R1 = ctx.R0;
                ctx.R1 <<= 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 <<= 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                // R4 = 0x4F0 is set before ResetUnusedInputStruct and used after it, which relies
                // on the callee preserving R4.
                ctx.R4 = 0x9Eu;
                ctx.R4 <<= 3;
                uint t4 = ctx.R1 + ctx.R4;
                ctx.N = (int)t4 < 0;
                ctx.Z = t4 == 0u;
                ctx.C = t4 < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ t4) & (ctx.R4 ^ t4)) < 0;
                ctx.R1 = t4;
                ctx.R0 = 0x80DBE3Cu;
                // Two passes of three-word loads and stores copy 24 bytes from 0x80DBE3C over the
                // selected entry. The source and destination pointers each advance by 12 per pass.
                ctx.R2 = Memory.Read32(ctx.R0, 0xC84CC84Cu);
                ctx.R3 = Memory.Read32(ctx.R0 + 4u, 0xC84CC84Cu);
                ctx.R6 = Memory.Read32(ctx.R0 + 8u, 0xC84CC84Cu);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
                ctx.R0 = ctx.R0 + 0xCu;
                Memory.Write32(ctx.R1, ctx.R2);
                Memory.Write32(ctx.R1 + 4u, ctx.R3);
                Memory.Write32(ctx.R1 + 8u, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 = ctx.R1 + 0xCu;
                ctx.R2 = Memory.Read32(ctx.R0, 0xF7E7F7E7u);
                ctx.R3 = Memory.Read32(ctx.R0 + 4u, 0xF7E7F7E7u);
                ctx.R6 = Memory.Read32(ctx.R0 + 8u, 0xF7E7F7E7u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
                ctx.R0 = ctx.R0 + 0xCu;
                Memory.Write32(ctx.R1, ctx.R2);
                Memory.Write32(ctx.R1 + 4u, ctx.R3);
                Memory.Write32(ctx.R1 + 8u, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 = ctx.R1 + 0xCu;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801CC01u;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801CC00u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // The block address is reloaded through R5 because R0–R3 may change across the
                // call. ShowWindows then receives block+0x4F0 with R1 = 1 and R2 = 1.
                ctx.R0 = Loads.Word(ctx.R5, 0x21012101u);
                uint t9 = ctx.R0 + ctx.R4;
                ctx.C = t9 < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ t9) & (ctx.R4 ^ t9)) < 0;
                ctx.R0 = t9;
                ctx.R1 = 1u;
                ctx.R2 = 1u;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = (uint)ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801CC0Du;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801CC0Cu)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The block is freed before the pointer word is zeroed, so the pointer word never
                // names freed memory once the routine returns.
                ctx.R0 = Loads.Word(ctx.R5, 0xFBEDFBEDu);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801CC13u;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801CC12u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (uint)ctx.R0 == 0u;
                ctx.R0 = (uint)ctx.R0;
                Memory.Write32(ctx.R5, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var spBase = ctx.R13;
            ctx.R4 = Memory.Read32(spBase, 0x47000000u);
            ctx.R5 = Memory.Read32(spBase + 4u, 0x47000000u);
            ctx.R6 = Memory.Read32(spBase + 8u, 0x47000000u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spBase, 3);
            ctx.R13 = spBase + 12u;
            var spP7 = ctx.R13;
            ctx.R0 = Memory.Read32(spP7, 0xB244B244u);
            ctx.R13 = spP7 + 4u;
            var pcLoadT = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(pcLoadT, (pcLoadT & 1u) != 0);
            if ((pcLoadT & ~1u) != argLR) {
                if ((pcLoadT & ~1u) is >= 0x801CBBA and < 0x801CC38) throw Recomp.JumpError("sub_801CBB8", 0x801CC1Au, pcLoadT);
                Recomp.IndirectJump(ctx, pcLoadT);
            }
        }
        /// <summary>
        /// Expects R13 to point at a stack with room for three words and a valid block pointer in
        /// the word at 0x203B244, which is read without a zero check.
        /// </summary>
        public static void sub_801CC38(RecompContext ctx) {
            uint argLR = ctx.R14 & ~1U;
            Scheduler.Cycles += 10 + CPUTiming.ROMFetch(13, 9, 6, 9, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint spAdjust = ctx.R13 - 12u;
                Memory.Write32(spAdjust, ctx.R4);
                Memory.Write32(spAdjust + 4u, ctx.R5);
                Memory.Write32(spAdjust + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spAdjust, 3);
            }
            ctx.R13 -= 12u;
            ctx.R4 = 0x203B244u;
            ctx.R0 = Loads.Word(ctx.R4, 0xC900C9u);
            // 0xAA << 3 = 0x550. Byte 1 goes to block+0x550, and bytes 0, 12 and 0 go to 0x551,
            // 0x552 (0x551 plus 1) and 0x553. R2 stays 0 for the two zero stores.
            ctx.R1 = 0xAAu;
            ctx.R1 <<= 3;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = 0u;
            ctx.R1 = 1u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R4, 0x18401840u);
            ctx.R1 = 0x551u;
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            ctx.R0 = Loads.Word(ctx.R4, 0x18401840u);
            ctx.R1 = ctx.R1 + 1u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0xCu;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R4, 0x18401840u);
            ctx.R1 = 0x553u;
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            ctx.R0 = Loads.Word(ctx.R4, 0x18801880u);
            ctx.R2 = 0x4CEu;
            uint t5 = ctx.R0 + ctx.R2;
            ctx.C = t5 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ t5) & (ctx.R2 ^ t5)) < 0;
            ctx.R0 = t5;
            ctx.R1 = 0u;
            // The halfword at block+0x4CE is read sign-extended and passed to
            // CalcEntriesTotalHeight with R1 = 12.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xF7ECF7ECu);
            ctx.R1 = 0xCu;
            ctx.N = ((int)ctx.R1) < 0;
            ctx.Z = (uint)ctx.R1 == 0u;
            ctx.R1 = (uint)ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801CC75u;
            Funcs.CalcEntriesTotalHeight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801CC74u)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(17, 3, 6, 1, 3);
            // The returned value plus 2 is shifted up 16 bits. R2 then gets an arithmetic shift
            // back, giving a signed 16-bit value, and R0 gets a logical shift, giving an unsigned
            // one. For example, a result of 100 gives 102 in both.
            ctx.R0 = ctx.R0 + 2u;
            ctx.R0 <<= 16;
            ctx.R3 = Loads.Word(ctx.R4, 0xD200D2u);
            ctx.R2 = 0x9Du;
            ctx.R2 <<= 3;
            // R5 = block+0x4E8 holds the entry index, and offset 0x4FE is 0x0E bytes into the
            // entry at block+0x4F0 + index*24.
            ctx.R5 = ctx.R3 + ctx.R2;
            ctx.R2 = Loads.Word(ctx.R5, 0x18891889u);
            ctx.R1 = ctx.R2;
            ctx.R1 <<= 1;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 <<= 3;
            ctx.R1 = ctx.R3 + ctx.R1;
            ctx.R2 = 0x4FEu;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R2 = (uint)(((int)ctx.R0) >> 16);
            ctx.R0 >>= 16;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // The index is read again from the same word after the halfword store. The value R2 +
            // 2 (104 in the example) goes to block+0x500 + index*24, which is offset 0x10 of the
            // same entry.
            ctx.R1 = Loads.Word(ctx.R5, 0x18401840u);
            ctx.R0 = ctx.R1;
            ctx.R0 <<= 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 <<= 3;
            ctx.R3 = ctx.R3 + ctx.R0;
            ctx.R2 = ctx.R2 + 2u;
            ctx.R0 = 0xA0u;
            ctx.R0 <<= 3;
            uint t14 = ctx.R3 + ctx.R0;
            ctx.N = (int)t14 < 0;
            ctx.Z = t14 == 0u;
            ctx.C = t14 < ctx.R3;
            ctx.V = (int)((ctx.R3 ^ t14) & (ctx.R0 ^ t14)) < 0;
            ctx.R3 = t14;
            Memory.Write16(ctx.R3, (ushort)ctx.R2);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801CCADu;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801CCACu)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 0xC900C9u);
            ctx.R1 = 0x9Eu;
            ctx.R1 <<= 3;
            uint t15 = ctx.R0 + ctx.R1;
            ctx.C = t15 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ t15) & (ctx.R1 ^ t15)) < 0;
            ctx.R0 = t15;
            ctx.R1 = 1u;
            ctx.R2 = 1u;
            ctx.N = ((int)ctx.R2) < 0;
            ctx.Z = (uint)ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // After input reset, ShowWindows receives block+0x4F0 with R1 = 1 and R2 = 1, as in
            // sub_801CBB8.
            ctx.R14 = 0x801CCBDu;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801CCBCu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var spBase = ctx.R13;
            ctx.R4 = Memory.Read32(spBase, 0x47000000u);
            ctx.R5 = Memory.Read32(spBase + 4u, 0x47000000u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spBase, 2);
            ctx.R13 = spBase + 8u;
            var spP7 = ctx.R13;
            ctx.R0 = Memory.Read32(spP7, 0u);
            ctx.R13 = spP7 + 4u;
            var pcLoadT = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(pcLoadT, (pcLoadT & 1u) != 0);
            // Return handling matches the other two routines. A target inside this routine's range
            // raises JumpError, and a target other than the entry LR goes through IndirectJump.
            if ((pcLoadT & ~1u) != argLR) {
                if ((pcLoadT & ~1u) is >= 0x801CC3A and < 0x801CCD8) throw Recomp.JumpError("sub_801CC38", 0x801CCC0u, pcLoadT);
                Recomp.IndirectJump(ctx, pcLoadT);
            }
        }
    }
}
