/*
 * Loads the resources picked by a signed 16-bit index in R1 into the structure whose address
 * arrives in R0 and is kept in R9. It works on the register context and emulated memory and
 * charges its cost to the scheduler as it goes. An index of -1 only passes the structure to
 * sub_80A2E64. Any other index calls CloseOpenedFiles, records the index, picks a 28-byte table
 * entry and opens the three files given by its first words. Header data from those files is copied
 * into slots around R9+1072..1128 and feeds sub_8003810/sub_809971C, CopyBpcTilesToVram,
 * _UncompressCell, BmaLayerNrlDecompressor and an optional function pointer at R9+1344. It then
 * builds 16-byte records at R9 and two 40-byte records at R9+992, copies two more files' contents,
 * and calls sub_80A3BB0 and CallMapTilemapRenderFunc before the shared epilogue pops the saved
 * registers and jumps to the saved return address.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the structure address in R0 and the index in the low 16 bits of R1. R4–R10 and R13
        /// are restored from the stack before the final jump, while R0–R3 and the flags are left
        /// changed.
        /// </summary>
        public static void sub_80A2FBC(LibRecomp.RecompContext ctx) {
            // ra is the caller's return address with bit 0 cleared; the epilogue compares the
            // popped return target against it to choose between a plain return and an indirect
            // jump.
            uint ra = ctx.R14 & ~1U;
            // The entry block is charged up front, and if the cycle count has reached the next
            // scheduled event, pending events are handled before any register is saved.
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint r13_j = ctx.R13;
            // R4–R7 and then R14 are stored at ascending addresses 20 bytes below the old R13; the
            // epilogue reads them back in that order after the high registers, and the last word
            // becomes the jump target.
            uint pushBase = r13_j - 20U;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4U, ctx.R5);
            Memory.Write32(pushBase + 8U, ctx.R6);
            Memory.Write32(pushBase + 12U, ctx.R7);
            Memory.Write32(pushBase + 16U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = r13_j - 20U;
            // R8–R10 are moved into R5–R7 and stored as a second group of three words, so the
            // epilogue can read them through R3–R5 and move them back up; the copies left in R5–R7
            // are overwritten later.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            r13_j = ctx.R13;
            pushBase = r13_j - 12U;
            Memory.Write32(pushBase, ctx.R5);
            Memory.Write32(pushBase + 4U, ctx.R6);
            Memory.Write32(pushBase + 8U, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
            ctx.R13 = r13_j - 12U;
            // 44 bytes of locals: sp+0 fifth argument to _UncompressCell, sp+4 a zero word, sp+8
            // the bytes 0xFF,0xFF,0xFF,0x00, sp+12 the table entry address, sp+16 R9+1124, sp+20
            // R9+1108, sp+24 a cursor into the first file's data, sp+28 R9+1114, sp+32 entry+12,
            // sp+36 a saved R3, sp+40 a halfword cursor.
            ctx.R13 = ctx.R13 - 44U;
            // R9 holds the structure address for the whole body; every slot offset below is
            // relative to it, and it is only replaced in the epilogue.
            ctx.R9 = ctx.R0;
            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword of R1,
            // so 0x0001FFFF becomes -1 and 0x00000005 becomes 5; the upper bits of R1 never
            // matter.
            ctx.R1 = ctx.R1 << (16 & 0x1f);
            ctx.R4 = (uint)(((int)ctx.R1)>>16);
            // R0 becomes 0xFFFFFFFF, that is -1, through 0 - 1; this is the value the index is
            // compared against.
            ctx.R0 = 1U;
            ctx.R0 = 0U - ctx.R0;
            uint src1 = ctx.R4;
            uint src2 = ctx.R0;
            uint dst = src1 - src2;
            // Of these flags only Z is tested, and it is set when the sign-extended index is
            // exactly -1.
            ctx.N = ((int)dst) < 0; ctx.Z = dst == 0; ctx.C = src1 >= src2; ctx.V = ((((src1 ^ src2) & (src1 ^ dst)) >> 31) & 1) != 0;
            if (ctx.Z) {
                // Index -1: sub_80A2E64 gets the structure in R0, and nothing else in the
                // structure is written before the epilogue.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134885341U;
                Funcs.sub_80A2E64(ctx);
                // R14 held the odd return address and TryResumeAt gets the same address minus one;
                // if unwinding is in progress and resuming here fails, the method returns at once
                // and skips its epilogue. Every later call uses the same pattern.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885340U)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Any other index: CloseOpenedFiles is called with the structure in R0 before new
                // handles are stored over the slots at R9+1072..1080.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134885349U;
                Funcs.CloseOpenedFiles(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885348U)) { return; }
                // Each straight-line block is charged in one sum at its start, not instruction by
                // instruction.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 5, 4, 2, 2);
                ctx.R0 = 1092U;
                ctx.R0 = ctx.R0 + ctx.R9;
                Memory.Write16(ctx.R0, (ushort)(ctx.R4));
                // Entry address = 135366896 + index*28, computed as (index*8 - index)*4; for index
                // 2 that is 135366896 + 56. It is kept at sp+12 because R0 is reused by each call.
                ctx.R0 = ctx.R4 << (3 & 0x1f);
                ctx.R0 = ctx.R0 - ctx.R4;
                ctx.R0 = ctx.R0 << (2 & 0x1f);
                ctx.R1 = 135366896U;
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R13 + 12U, ctx.R0);
                // The entry's first word goes in R0 and the constant 159973376 in R1 as the two
                // arguments of OpenFileAndGetFileDataPtr; R4 keeps that constant for the next two
                // opens.
                ctx.R0 = Loads.Word(ctx.R0, 471931937U);
                ctx.R4 = 159973376U;
                uint dst_1 = ctx.R4;
                uint src1_1 = ctx.R4;
                uint src2_1 = 0U;
                // These flags model a flag-setting move of R4 into R1; nothing tests them before
                // the call overwrites them.
                ctx.N = ((int)dst_1) < 0; ctx.Z = dst_1 == 0; ctx.C = dst_1 < src1_1; ctx.V = ((((src1_1 ^ dst_1) & (src2_1 ^ dst_1)) >> 31) & 1) != 0;
                ctx.R1 = dst_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134885377U;
                Funcs.OpenFileAndGetFileDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885376U)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 0);
                ctx.R6 = 134U;
                ctx.R6 = ctx.R6 << (3 & 0x1f);
                ctx.R6 = ctx.R6 + ctx.R9;
                // The first returned handle goes to R9+1072 (134*8), and the second and third go
                // to R9+1076 and R9+1080, so the three slots follow the order of the entry's
                // words.
                Memory.Write32(ctx.R6, ctx.R0);
                ctx.R1 = Loads.Word(ctx.R13 + 12U, 471931937U);
                // The entry address is reread from sp+12, and its second word at +4 becomes the
                // next file argument; the third open uses the word at +8.
                ctx.R0 = Loads.Word(ctx.R1 + 4U, 4150785895U);
                uint dst_2 = ctx.R4;
                uint src1_2 = ctx.R4;
                uint src2_2 = 0U;
                ctx.N = ((int)dst_2) < 0; ctx.Z = dst_2 == 0; ctx.C = dst_2 < src1_2; ctx.V = ((((src1_2 ^ dst_2) & (src2_2 ^ dst_2)) >> 31) & 1) != 0;
                ctx.R1 = dst_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134885395U;
                Funcs.OpenFileAndGetFileDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885394U)) { return; }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                ctx.R5 = 1076U;
                ctx.R5 = ctx.R5 + ctx.R9;
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R2 = Loads.Word(ctx.R13 + 12U, 471931937U);
                ctx.R0 = Loads.Word(ctx.R2 + 8U, 4150785895U);
                uint dst_3 = ctx.R4;
                uint src1_3 = ctx.R4;
                uint src2_3 = 0U;
                ctx.N = ((int)dst_3) < 0; ctx.Z = dst_3 == 0; ctx.C = dst_3 < src1_3; ctx.V = ((((src1_3 ^ dst_3) & (src2_3 ^ dst_3)) >> 31) & 1) != 0;
                ctx.R1 = dst_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134885411U;
                Funcs.OpenFileAndGetFileDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885410U)) { return; }
                Scheduler.Cycles += 16 + CPUTiming.ROMFetch(15, 9, 12, 16, 6);
                ctx.R1 = 135U;
                ctx.R1 = ctx.R1 << (3 & 0x1f);
                ctx.R1 = ctx.R1 + ctx.R9;
                Memory.Write32(ctx.R1, ctx.R0);
                // For each opened file the word at handle+4 is read as a pointer to its data: the
                // first file's becomes the cursor at sp+24, the second's goes to R8, and the
                // third's, taken from the handle still in R0, goes to R6.
                ctx.R1 = Loads.Word(ctx.R6, 2433126662U);
                ctx.R1 = Loads.Word(ctx.R1 + 4U, 1747544105U);
                Memory.Write32(ctx.R13 + 24U, ctx.R1);
                ctx.R1 = Loads.Word(ctx.R5, 1183336072U);
                ctx.R1 = Loads.Word(ctx.R1 + 4U, 1749444678U);
                ctx.R8 = ctx.R1;
                ctx.R6 = Loads.Word(ctx.R0 + 4U, 1145783371U);
                ctx.R3 = 1124U;
                ctx.R3 = ctx.R3 + ctx.R9;
                // R9+1124 and R9+1108 are stored at sp+16 and sp+20 and reread many times later.
                // R10 keeps R9+1096 for the byte copies and as the third argument of the optional
                // callback.
                Memory.Write32(ctx.R13 + 16U, ctx.R3);
                ctx.R4 = 1108U;
                ctx.R4 = ctx.R4 + ctx.R9;
                Memory.Write32(ctx.R13 + 20U, ctx.R4);
                ctx.R5 = 137U;
                ctx.R5 = ctx.R5 << (3 & 0x1f);
                ctx.R5 = ctx.R5 + ctx.R9;
                ctx.R10 = ctx.R5;
                ctx.R7 = Loads.Word(ctx.R13 + 24U, 2149089304U);
                // Two bytes from the first file's data, at offsets 0 and 2, are widened into
                // halfwords at R9+1124 and R9+1126. The cursor at sp+24 ends 4 bytes past the data
                // start, which is where the later 60-byte steps begin.
                ctx.R0 = Memory.Read8(ctx.R7, 473439288U);
                Memory.Write16(ctx.R3, (ushort)(ctx.R0));
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 + 2U;
                Memory.Write32(ctx.R13 + 24U, ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R0, 2567346438U);
                Memory.Write16(ctx.R3 + 2U, (ushort)(ctx.R0));
                ctx.R1 = Loads.Word(ctx.R13 + 24U, 2433126662U);
                ctx.R1 = ctx.R1 + 2U;
                Memory.Write32(ctx.R13 + 24U, ctx.R1);
                ctx.R2 = ctx.R8;
                // The second file's data is read as consecutive halfwords: three go to R9+1108,
                // +1110 and +1112, with R8 stepping by the 2 held in R3.
                ctx.R0 = Loads.Halfword(ctx.R2, 587342594U);
                Memory.Write16(ctx.R4, (ushort)(ctx.R0));
                ctx.R3 = 2U;
                ctx.R8 = ctx.R8 + ctx.R3;
                ctx.R4 = ctx.R8;
                ctx.R0 = Loads.Halfword(ctx.R4, 2154332264U);
                ctx.R5 = Loads.Word(ctx.R13 + 20U, 1150829720U);
                Memory.Write16(ctx.R5 + 2U, (ushort)(ctx.R0));
                ctx.R8 = ctx.R8 + ctx.R3;
                ctx.R7 = ctx.R8;
                ctx.R0 = Loads.Halfword(ctx.R7, 1150829720U);
                Memory.Write16(ctx.R5 + 4U, (ushort)(ctx.R0));
                ctx.R8 = ctx.R8 + ctx.R3;
                // R3 now points at the sp+8 local, which is filled byte by byte further down.
                // R9+1114 is saved at sp+28 for the per-file halfword counts used at the end.
                ctx.R3 = ctx.R13 + 8U;
                ctx.R0 = 1114U;
                ctx.R0 = ctx.R0 + ctx.R9;
                Memory.Write32(ctx.R13 + 28U, ctx.R0);
                ctx.R1 = ctx.R0;
                ctx.R2 = 3U;
                // Copies four halfwords, not three. R2 starts at 3 and the loop exits only once
                // the decremented R2 is signed-below zero, so it runs while R2 goes 2, 1, 0, -1.
                // The halfwords land at R9+1114..1120, R8 advances 8 and R1 ends at R9+1122.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 1, 1);
                    // Inside loops the event check runs on every iteration, so pending events are
                    // still handled during long copies.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R4 = ctx.R8;
                    ctx.R0 = Loads.Halfword(ctx.R4, 620897538U);
                    Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                    ctx.R5 = 2U;
                    ctx.R8 = ctx.R8 + ctx.R5;
                    ctx.R1 = ctx.R1 + 2U;
                    ctx.R2 = ctx.R2 - 1U;
                    uint src1_4 = ctx.R2;
                    uint src2_4 = 0U;
                    uint dst_4 = src1_4 - src2_4;
                    ctx.N = ((int)dst_4) < 0; ctx.V = ((((src1_4 ^ src2_4) & (src1_4 ^ dst_4)) >> 31) & 1) != 0;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 17 + CPUTiming.ROMFetch(7, 6, 20, 13, 15);
                ctx.R7 = ctx.R8;
                // One more halfword from the second file goes to R9+1122 (sp+20 holds R9+1108,
                // plus 14). After this, 16 bytes of the second file have been read and R8 points
                // just past them. R2 and R1 are cleared for their later uses as zero.
                ctx.R0 = Loads.Halfword(ctx.R7, 553656576U);
                ctx.R2 = 0U;
                ctx.R1 = 0U;
                ctx.R4 = Loads.Word(ctx.R13 + 20U, 1151878312U);
                Memory.Write16(ctx.R4 + 14U, (ushort)(ctx.R0));
                ctx.R8 = ctx.R8 + ctx.R5;
                // Six single bytes from the third file's data go to R9+1096..1101, with R6
                // stepping 1 each time.
                ctx.R0 = Memory.Read8(ctx.R6, 1881698344U);
                ctx.R5 = ctx.R10;
                Memory.Write8(ctx.R5, (byte)(ctx.R0));
                ctx.R6 = ctx.R6 + 1U;
                ctx.R0 = Memory.Read8(ctx.R6, 906049025U);
                Memory.Write8(ctx.R5 + 1U, (byte)(ctx.R0));
                ctx.R6 = ctx.R6 + 1U;
                ctx.R0 = Memory.Read8(ctx.R6, 906049025U);
                Memory.Write8(ctx.R5 + 2U, (byte)(ctx.R0));
                ctx.R6 = ctx.R6 + 1U;
                ctx.R0 = Memory.Read8(ctx.R6, 906049025U);
                Memory.Write8(ctx.R5 + 3U, (byte)(ctx.R0));
                ctx.R6 = ctx.R6 + 1U;
                ctx.R0 = Memory.Read8(ctx.R6, 906049025U);
                Memory.Write8(ctx.R5 + 4U, (byte)(ctx.R0));
                ctx.R6 = ctx.R6 + 1U;
                ctx.R0 = Memory.Read8(ctx.R6, 906049025U);
                Memory.Write8(ctx.R5 + 5U, (byte)(ctx.R0));
                ctx.R6 = ctx.R6 + 1U;
                // Each of these copies a halfword into the slots at R9+1102, +1104, +1106, while the
                // source steps 2 per slot. After this R6 is 12 bytes past the third file's data.
                ctx.R0 = Loads.Halfword(ctx.R6, 906114562U);
                Memory.Write16(ctx.R5 + 6U, (ushort)(ctx.R0));
                ctx.R6 = ctx.R6 + 2U;
                ctx.R0 = Loads.Halfword(ctx.R6, 906114562U);
                Memory.Write16(ctx.R5 + 8U, (ushort)(ctx.R0));
                ctx.R6 = ctx.R6 + 2U;
                ctx.R0 = Loads.Halfword(ctx.R6, 906114562U);
                Memory.Write16(ctx.R5 + 10U, (ushort)(ctx.R0));
                ctx.R6 = ctx.R6 + 2U;
                // R7 takes the first file's cursor (data start + 4) as the source for sub_809971C.
                ctx.R7 = Loads.Word(ctx.R13 + 24U, 1145586760U);
                ctx.R0 = 1324U;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R4 = 0U;
                // R5 = (low 12 bits of the halfword at R9+1324) * 16. The left shift by 20 drops
                // the sign-extended top bits, and the logical right shift by 16 leaves bits 4–15.
                // A halfword of 3 gives 48.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 201657349U);
                ctx.R0 = ctx.R0 << (20 & 0x1f);
                ctx.R5 = ctx.R0 >> 16;
                // sp+4 gets R1, which is zero here; it is the second argument of the first
                // sub_8003810 call for each index.
                Memory.Write32(ctx.R13 + 4U, ctx.R1);
                ctx.R0 = 255U;
                // The bytes 0xFF, 0xFF (from -1), 0xFF and R2's zero are stored at sp+8..11. Read
                // back as one word, this is the second argument of the fifteen follow-up
                // sub_8003810 calls in the second pass.
                Memory.Write8(ctx.R3, (byte)(ctx.R0));
                ctx.R0 = 1U;
                ctx.R0 = 0U - ctx.R0;
                Memory.Write8(ctx.R3 + 1U, (byte)(ctx.R0));
                Memory.Write8(ctx.R3 + 2U, (byte)(ctx.R0));
                Memory.Write8(ctx.R3 + 3U, (byte)(ctx.R2));
                ctx.R4 = 0U;
                ctx.R1 = Loads.Word(ctx.R13 + 16U, 1585995400U);
                ctx.R2 = 0U;
                // R0 is the count halfword at R9+1124. The first pass is entered only when this
                // count is above zero in signed terms, which shows as N != V after 0 - count. R3
                // saves entry+12 at sp+32 for the record loops.
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 856437516U);
                ctx.R3 = Loads.Word(ctx.R13 + 12U, 2466812680U);
                ctx.R3 = ctx.R3 + 12U;
                Memory.Write32(ctx.R13 + 32U, ctx.R3);
                uint src2_5 = ctx.R0;
                uint src1_5 = ctx.R4;
                uint dst_5 = src1_5 - src2_5;
                ctx.N = ((int)dst_5) < 0; ctx.V = ((((src1_5 ^ src2_5) & (src1_5 ^ dst_5)) >> 31) & 1) != 0;
                // skipSecondPass is set only when the count at R9+1124 is positive but the
                // halfword at R9+1326 is zero or below; in every other case the second pass runs
                // after the first.
                bool skipSecondPass = false;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    ctx.R0 = 1326U;
                    ctx.R0 = ctx.R0 + ctx.R9;
                    ctx.R1 = 0U;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3661421116U);
                    uint src2_6 = ctx.R0;
                    uint src1_6 = ctx.R4;
                    uint dst_6 = src1_6 - src2_6;
                    ctx.N = ((int)dst_6) < 0; ctx.V = ((((src1_6 ^ src2_6) & (src1_6 ^ dst_6)) >> 31) & 1) != 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        skipSecondPass = true;
                    } else {
                        // First pass: for each index R4 from 0, while R4 is below both the
                        // halfwords at R9+1124 and R9+1326, it uses 16 consecutive slot numbers in
                        // R5 and 60 bytes from the first file. Example with R5 = 48:
                        // sub_8003810(48, 0), then sub_809971C(49, R7, 15), then R5 = 64 and R7
                        // moves up 60.
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            ctx.R0 = ctx.R5;
                            uint op1 = ctx.R0;
                            uint op2 = 1U;
                            uint res = op1 + op2;
                            ctx.V = ((((op1 ^ res) & (op2 ^ res)) >> 31) & 1) != 0;
                            ctx.R1 = res;
                            // The incremented slot number is cut to 16 bits, so 0xFFFF wraps to 0.
                            // R0 still holds the value from before the increment, and that is the
                            // slot passed to sub_8003810.
                            ctx.R1 = ctx.R1 << (16 & 0x1f);
                            uint shifted = ctx.R1 >> 16;
                            ctx.N = ((int)shifted) < 0; ctx.Z = shifted == 0; ctx.C = (ctx.R1 & 0x8000U) != 0;
                            ctx.R5 = shifted;
                            ctx.R1 = Loads.Word(ctx.R13 + 4U, 4218616690U);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134885677U;
                            Funcs.sub_8003810(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885676U)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // sub_809971C gets the next slot in R0, the current 60-byte block of
                            // the first file in R1, and 15 in R2.
                            ctx.R0 = ctx.R5;
                            uint op1_1 = ctx.R7;
                            uint op2_1 = 0U;
                            uint res_1 = op1_1 + op2_1;
                            ctx.C = res_1 < op1_1;
                            ctx.V = ((((op1_1 ^ res_1) & (op2_1 ^ res_1)) >> 31) & 1) != 0;
                            ctx.R1 = res_1;
                            uint count = 15U;
                            ctx.N = ((int)count) < 0; ctx.Z = count == 0;
                            ctx.R2 = count;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134885687U;
                            Funcs.sub_809971C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885686U)) { return; }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 0, 2, 0, 2);
                            // R5 advances 15 past the slot given to sub_809971C and is again kept
                            // to 16 bits; with the earlier +1 this makes 16 slots per index.
                            ctx.R0 = ctx.R5;
                            ctx.R0 = ctx.R0 + 15U;
                            ctx.R0 = ctx.R0 << (16 & 0x1f);
                            ctx.R5 = ctx.R0 >> 16;
                            ctx.R7 = ctx.R7 + 60U;
                            // The index is checked against the halfword at R9+1124 first and then
                            // against R9+1326; reaching either one ends the pass with
                            // skipSecondPass still false.
                            ctx.R4 = ctx.R4 + 1U;
                            ctx.R2 = Loads.Word(ctx.R13 + 16U, 1590714064U);
                            ctx.R3 = 0U;
                            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 3657816581U);
                            uint src2_7 = ctx.R0;
                            uint src1_7 = ctx.R4;
                            uint dst_7 = src1_7 - src2_7;
                            ctx.N = ((int)dst_7) < 0; ctx.V = ((((src1_7 ^ src2_7) & (src1_7 ^ dst_7)) >> 31) & 1) != 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                            ctx.R0 = 1326U;
                            ctx.R0 = ctx.R0 + ctx.R9;
                            ctx.R1 = 0U;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3689077730U);
                            uint src2_8 = ctx.R0;
                            uint src1_8 = ctx.R4;
                            uint dst_8 = src1_8 - src2_8;
                            ctx.N = ((int)dst_8) < 0; ctx.V = ((((src1_8 ^ src2_8) & (src1_8 ^ dst_8)) >> 31) & 1) != 0;
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // Second pass: continues the same index R4 (0 if the first pass was not entered)
                // up to the halfword at R9+1326, so indices the first pass did not reach get their
                // 16 slots from sub_8003810 alone.
                if (!skipSecondPass) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    ctx.R0 = 1326U;
                    ctx.R0 = ctx.R0 + ctx.R9;
                    ctx.R2 = 0U;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3659127321U);
                    uint src2_9 = ctx.R0;
                    uint src1_9 = ctx.R4;
                    uint dst_9 = src1_9 - src2_9;
                    ctx.N = ((int)dst_9) < 0; ctx.V = ((((src1_9 ^ src2_9) & (src1_9 ^ dst_9)) >> 31) & 1) != 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // For each index, one sub_8003810 call gets the zero word from sp+4, and
                        // then fifteen calls get the word from sp+8, each with the next 16-bit
                        // slot number; R5 = 48 ends at 64.
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            ctx.R0 = ctx.R5;
                            uint op1_2 = ctx.R0;
                            uint op2_2 = 1U;
                            uint res_2 = op1_2 + op2_2;
                            ctx.V = ((((op1_2 ^ res_2) & (op2_2 ^ res_2)) >> 31) & 1) != 0;
                            ctx.R1 = res_2;
                            ctx.R1 = ctx.R1 << (16 & 0x1f);
                            uint shifted_1 = ctx.R1 >> 16;
                            ctx.N = ((int)shifted_1) < 0; ctx.Z = shifted_1 == 0; ctx.C = (ctx.R1 & 0x8000U) != 0;
                            ctx.R5 = shifted_1;
                            ctx.R1 = Loads.Word(ctx.R13 + 4U, 4216322895U);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134885747U;
                            Funcs.sub_8003810(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885746U)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // R4 is borrowed as the inner counter, so the next index (R4 + 1)
                            // waits in R7 and is moved back after the inner loop.
                            ctx.R7 = ctx.R4 + 1U;
                            ctx.R4 = 14U;
                            // R4 counts down from 14 and the loop exits once the decremented value
                            // is signed-below zero, so sub_8003810 runs 15 times while R4 goes 13
                            // down to -1.
                            while (true) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                                ctx.R0 = ctx.R5;
                                uint op1_3 = ctx.R0;
                                uint op2_3 = 1U;
                                uint res_3 = op1_3 + op2_3;
                                ctx.V = ((((op1_3 ^ res_3) & (op2_3 ^ res_3)) >> 31) & 1) != 0;
                                ctx.R1 = res_3;
                                ctx.R1 = ctx.R1 << (16 & 0x1f);
                                uint shifted_2 = ctx.R1 >> 16;
                                ctx.N = ((int)shifted_2) < 0; ctx.Z = shifted_2 == 0; ctx.C = (ctx.R1 & 0x8000U) != 0;
                                ctx.R5 = shifted_2;
                                ctx.R1 = Loads.Word(ctx.R13 + 8U, 4215733062U);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134885765U;
                                Funcs.sub_8003810(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885764U)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R4 = ctx.R4 - 1U;
                                uint src2_11 = 0U;
                                uint src1_11 = ctx.R4;
                                uint dst_11 = src1_11 - src2_11;
                                ctx.N = ((int)dst_11) < 0; ctx.V = ((((src1_11 ^ src2_11) & (src1_11 ^ dst_11)) >> 31) & 1) != 0;
                                if (ctx.N != ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                            ctx.R4 = ctx.R7;
                            ctx.R0 = 1326U;
                            ctx.R0 = ctx.R0 + ctx.R9;
                            ctx.R3 = 0U;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3689274341U);
                            uint src2_12 = ctx.R0;
                            uint src1_12 = ctx.R4;
                            uint dst_12 = src1_12 - src2_12;
                            ctx.N = ((int)dst_12) < 0; ctx.V = ((((src1_12 ^ src2_12) & (src1_12 ^ dst_12)) >> 31) & 1) != 0;
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // Destination = 100696064 + 32 * (signed halfword at R9+1328); a halfword of 2
                // gives 100696064 + 64.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(12, 3, 4, 0, 4);
                ctx.R0 = 166U;
                ctx.R0 = ctx.R0 << (3 & 0x1f);
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R4 = 0U;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 1296059712U);
                ctx.R0 = ctx.R0 << (5 & 0x1f);
                ctx.R5 = 100696064U;
                ctx.R0 = ctx.R0 + ctx.R5;
                ctx.R4 = 1324U;
                ctx.R4 = ctx.R4 + ctx.R9;
                ctx.R5 = 1108U;
                ctx.R5 = ctx.R5 + ctx.R9;
                // CopyBpcTilesToVram gets the destination in R0, the second file's data past its
                // 16 header bytes in R1, R9+1324 in R2 and R9+1108 in R3.
                ctx.R1 = ctx.R8;
                ctx.R2 = ctx.R4;
                uint dst_14 = ctx.R5;
                uint src1_14 = ctx.R5;
                uint src2_14 = 0U;
                ctx.N = ((int)dst_14) < 0; ctx.Z = dst_14 == 0; ctx.C = dst_14 < src1_14; ctx.V = ((((src1_14 ^ dst_14) & (src2_14 ^ dst_14)) >> 31) & 1) != 0;
                ctx.R3 = dst_14;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134885819U;
                Funcs.CopyBpcTilesToVram(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885818U)) { return; }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 4, 0, 3);
                // _UncompressCell gets the word at R9+1352 in R0, R9+1320 in R1, R9+1324 in R3,
                // and R9+1108 as a fifth argument stored at sp+0.
                ctx.R0 = 169U;
                ctx.R0 = ctx.R0 << (3 & 0x1f);
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R0 = Loads.Word(ctx.R0, 13172937U);
                ctx.R1 = 165U;
                ctx.R1 = ctx.R1 << (3 & 0x1f);
                ctx.R1 = ctx.R1 + ctx.R9;
                // R2 = R8 + (halfword at R9+1112 - 1) * 32; a halfword of 5 gives R8 + 128.
                ctx.R7 = Loads.Word(ctx.R13 + 20U, 1593466618U);
                ctx.R3 = 4U;
                ctx.R2 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 22151506U);
                ctx.R2 = ctx.R2 - 1U;
                ctx.R2 = ctx.R2 << (5 & 0x1f);
                ctx.R2 = ctx.R2 + ctx.R8;
                Memory.Write32(ctx.R13, ctx.R5);
                uint dst_15 = ctx.R4;
                uint src1_15 = ctx.R4;
                uint src2_15 = 0U;
                ctx.N = ((int)dst_15) < 0; ctx.Z = dst_15 == 0; ctx.C = dst_15 < src1_15; ctx.V = ((((src1_15 ^ dst_15) & (src2_15 ^ dst_15)) >> 31) & 1) != 0;
                ctx.R3 = dst_15;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134885853U;
                Funcs._UncompressCell(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885852U)) { return; }
                // BmaLayerNrlDecompressor gets R9+1356, the third file's data 12 bytes past its
                // start (R6), R9+1324 and R9+1096. Its result is kept in R6 and stored at R9+1128
                // (141*8).
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 1, 0, 1);
                ctx.R0 = 1356U;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R3 = 137U;
                ctx.R3 = ctx.R3 << (3 & 0x1f);
                ctx.R3 = ctx.R3 + ctx.R9;
                ctx.R1 = ctx.R6;
                uint src1_16 = ctx.R4;
                uint src2_16 = 0U;
                uint dst_16 = src1_16 + src2_16;
                ctx.N = ((int)dst_16) < 0; ctx.Z = dst_16 == 0; ctx.C = dst_16 < src1_16; ctx.V = ((((src1_16 ^ dst_16) & (src2_16 ^ dst_16)) >> 31) & 1) != 0;
                ctx.R2 = dst_16;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134885871U;
                Funcs.BmaLayerNrlDecompressor(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885870U)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
                ctx.R6 = ctx.R0;
                ctx.R0 = 141U;
                ctx.R0 = ctx.R0 << (3 & 0x1f);
                ctx.R0 = ctx.R0 + ctx.R9;
                Memory.Write32(ctx.R0, ctx.R6);
                ctx.R0 = 1348U;
                ctx.R0 = ctx.R0 + ctx.R9;
                // The callback runs only when the word at R9+1348 is non-zero, and that word
                // becomes its R0.
                ctx.R2 = Loads.Word(ctx.R0, 3490500620U);
                ctx.Z = ctx.R2 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 2, 1, 2);
                    ctx.R1 = 168U;
                    ctx.R1 = ctx.R1 << (3 & 0x1f);
                    ctx.R1 = ctx.R1 + ctx.R9;
                    ctx.R0 = 1338U;
                    ctx.R0 = ctx.R0 + ctx.R9;
                    ctx.R4 = 0U;
                    // _call_via_r4 calls the address loaded from R9+1344 with R0 = the word at
                    // R9+1348, R1 = the decompressor result, R2 = R9+1096 and R3 = the signed
                    // halfword at R9+1338.
                    ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 470817808U);
                    ctx.R4 = Loads.Word(ctx.R1, 472980529U);
                    ctx.R0 = ctx.R2;
                    uint src1_17 = ctx.R6;
                    uint src2_17 = 0U;
                    uint dst_17 = src1_17 + src2_17;
                    ctx.N = ((int)dst_17) < 0; ctx.Z = dst_17 == 0; ctx.C = dst_17 < src1_17; ctx.V = ((((src1_17 ^ dst_17) & (src2_17 ^ dst_17)) >> 31) & 1) != 0;
                    ctx.R1 = dst_17;
                    ctx.R2 = ctx.R10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134885917U;
                    Funcs._call_via_r4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134885916U)) { return; }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                // R2 walks 16-byte records starting at R9 itself, and R4 is their index. Which
                // branch runs depends on whether the halfword at R9+1126 is zero.
                ctx.R2 = ctx.R9;
                ctx.R4 = 0U;
                ctx.R5 = Loads.Word(ctx.R13 + 16U, 1604870056U);
                ctx.R6 = 2U;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R6, 3495743580U);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Zero: the word at R9+1132 and the bytes at R9+1136 and R9+1137 are cleared,
                    // and no record is filled, so the clearing loop below zeroes all records
                    // 0..13.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 5, 3, 1, 1);
                    ctx.R0 = 1132U;
                    ctx.R0 = ctx.R0 + ctx.R9;
                    Memory.Write32(ctx.R0, ctx.R4);
                    ctx.R0 = 142U;
                    ctx.R0 = ctx.R0 << (3 & 0x1f);
                    ctx.R0 = ctx.R0 + ctx.R9;
                    Memory.Write8(ctx.R0, (byte)(ctx.R4));
                    ctx.R0 = 1137U;
                    ctx.R0 = ctx.R0 + ctx.R9;
                    Memory.Write8(ctx.R0, (byte)(ctx.R4));
                } else {
                    // Non-zero: with n = the halfword at R9+1124 and C = the cursor at sp+24, R3 =
                    // C + 60n, the start of n 4-byte entries after n 60-byte blocks, and R6 = R3 +
                    // 4n, just past those entries. For n = 2, R3 = C + 120 and R6 = C + 128. R3 is
                    // stored at R9+1132, and both flag bytes are set to 1.
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(11, 5, 7, 2, 4);
                    ctx.R7 = 0U;
                    ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 440408640U);
                    ctx.R0 = ctx.R1 << (4 & 0x1f);
                    ctx.R0 = ctx.R0 - ctx.R1;
                    ctx.R0 = ctx.R0 << (2 & 0x1f);
                    ctx.R5 = Loads.Word(ctx.R13 + 24U, 8978569U);
                    ctx.R3 = ctx.R5 + ctx.R0;
                    ctx.R1 = ctx.R1 << (2 & 0x1f);
                    ctx.R6 = ctx.R3 + ctx.R1;
                    ctx.R0 = 1132U;
                    ctx.R0 = ctx.R0 + ctx.R9;
                    Memory.Write32(ctx.R0, ctx.R3);
                    ctx.R0 = 142U;
                    ctx.R0 = ctx.R0 << (3 & 0x1f);
                    ctx.R0 = ctx.R0 + ctx.R9;
                    ctx.R1 = 1U;
                    Memory.Write8(ctx.R0, (byte)(ctx.R1));
                    ctx.R0 = 1137U;
                    ctx.R0 = ctx.R0 + ctx.R9;
                    Memory.Write8(ctx.R0, (byte)(ctx.R1));
                    // Records are filled only when both the halfword at R9+1124 and the one at
                    // R9+1326 are positive. R8 keeps R9+1326 for the bound check on each record.
                    ctx.R7 = Loads.Word(ctx.R13 + 16U, 1584946808U);
                    ctx.R1 = 0U;
                    ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 3662535245U);
                    uint src2_18 = ctx.R0;
                    uint src1_18 = ctx.R4;
                    uint dst_18 = src1_18 - src2_18;
                    ctx.N = ((int)dst_18) < 0; ctx.V = ((((src1_18 ^ src2_18) & (src1_18 ^ dst_18)) >> 31) & 1) != 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                        ctx.R1 = 1326U;
                        ctx.R1 = ctx.R1 + ctx.R9;
                        ctx.R5 = 0U;
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R5, 3662142023U);
                        uint src2_19 = ctx.R0;
                        uint src1_19 = ctx.R4;
                        uint dst_19 = src1_19 - src2_19;
                        ctx.N = ((int)dst_19) < 0; ctx.V = ((((src1_19 ^ src2_19) & (src1_19 ^ dst_19)) >> 31) & 1) != 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R5 = 0U;
                            ctx.R8 = ctx.R1;
                            while (true) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                                ctx.R7 = 2U;
                                // The halfword at +2 of each 4-byte entry is a count m. When m >
                                // 0, the record's word at +4 gets the running pointer R6, which
                                // then advances by 60m (m = 2 adds 120). When m <= 0, the word
                                // gets 0 and R6 stays.
                                ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R7, 3710246181U);
                                uint src1_20 = ctx.R0;
                                uint src2_20 = 0U;
                                uint dst_20 = src1_20 - src2_20;
                                ctx.N = ((int)dst_20) < 0; ctx.Z = dst_20 == 0; ctx.V = ((((src1_20 ^ src2_20) & (src1_20 ^ dst_20)) >> 31) & 1) != 0;
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write32(ctx.R2 + 4U, ctx.R5);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                                    Memory.Write32(ctx.R2 + 4U, ctx.R6);
                                    ctx.R0 = 2U;
                                    ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 440408640U);
                                    ctx.R0 = ctx.R1 << (4 & 0x1f);
                                    ctx.R0 = ctx.R0 - ctx.R1;
                                    ctx.R0 = ctx.R0 << (2 & 0x1f);
                                    ctx.R6 = ctx.R6 + ctx.R0;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 2, 2);
                                // Each record's halfwords at +0 and +2 and its word at +8 are
                                // zeroed, and then the index, the record pointer (+16) and the
                                // entry pointer (+4) advance.
                                Memory.Write16(ctx.R2, (ushort)(ctx.R5));
                                Memory.Write16(ctx.R2 + 2U, (ushort)(ctx.R5));
                                Memory.Write32(ctx.R2 + 8U, ctx.R5);
                                ctx.R4 = ctx.R4 + 1U;
                                ctx.R2 = ctx.R2 + 16U;
                                ctx.R3 = ctx.R3 + 4U;
                                // Filling stops once the index reaches either the halfword at
                                // R9+1124 or the one at R9+1326.
                                ctx.R1 = Loads.Word(ctx.R13 + 16U, 1606967240U);
                                ctx.R7 = 0U;
                                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R7, 3658471951U);
                                uint src2_21 = ctx.R0;
                                uint src1_21 = ctx.R4;
                                uint dst_21 = src1_21 - src2_21;
                                ctx.N = ((int)dst_21) < 0; ctx.V = ((((src1_21 ^ src2_21) & (src1_21 ^ dst_21)) >> 31) & 1) != 0;
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R1 = ctx.R8;
                                ctx.R7 = 0U;
                                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R7, 3687111620U);
                                uint src2_22 = ctx.R0;
                                uint src1_22 = ctx.R4;
                                uint dst_22 = src1_22 - src2_22;
                                ctx.N = ((int)dst_22) < 0; ctx.V = ((((src1_22 ^ src2_22) & (src1_22 ^ dst_22)) >> 31) & 1) != 0;
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                }
                // Every record from the current index through index 13 is zeroed in full, so
                // records 0..13 (R9 to R9+223) are always written. The loop runs at least once
                // when R4 <= 13 and stops at 14; if filling already went past 13, nothing is
                // cleared.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint src1_23 = ctx.R4;
                uint src2_23 = 13U;
                uint dst_23 = src1_23 - src2_23;
                ctx.N = ((int)dst_23) < 0; ctx.Z = dst_23 == 0; ctx.V = ((((src1_23 ^ src2_23) & (src1_23 ^ dst_23)) >> 31) & 1) != 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0U;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 3, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                        Memory.Write16(ctx.R2 + 2U, (ushort)(ctx.R0));
                        Memory.Write32(ctx.R2 + 8U, ctx.R0);
                        Memory.Write32(ctx.R2 + 4U, ctx.R0);
                        ctx.R4 = ctx.R4 + 1U;
                        ctx.R2 = ctx.R2 + 16U;
                        uint src1_24 = ctx.R4;
                        uint src2_24 = 13U;
                        uint dst_24 = src1_24 - src2_24;
                        ctx.N = ((int)dst_24) < 0; ctx.Z = dst_24 == 0; ctx.V = ((((src1_24 ^ src2_24) & (src1_24 ^ dst_24)) >> 31) & 1) != 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // R5 = 100696064 + 32 * (halfword at R9+1328 + halfword at R9+1112); with 4 and 10
                // it is 100696064 + 448.
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(12, 1, 3, 3, 4);
                ctx.R0 = 166U;
                ctx.R0 = ctx.R0 << (3 & 0x1f);
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R1 = 0U;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 587473668U);
                ctx.R2 = Loads.Word(ctx.R13 + 20U, 1590779601U);
                ctx.R3 = 4U;
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 20971840U);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << (5 & 0x1f);
                ctx.R4 = 100696064U;
                ctx.R5 = ctx.R0 + ctx.R4;
                ctx.R7 = 0U;
                // R8 is zero and is written as each record's halfword at +2, while R7 counts
                // entries from 0.
                ctx.R6 = 0U;
                ctx.R8 = ctx.R6;
                // R4 points at 40-byte records starting at R9+992 (248*4). sp+40 is a halfword
                // cursor that starts at R9+1114 and steps 2 per entry.
                ctx.R4 = 248U;
                ctx.R4 = ctx.R4 << (2 & 0x1f);
                ctx.R4 = ctx.R4 + ctx.R9;
                ctx.R0 = Loads.Word(ctx.R13 + 28U, 2601032456U);
                Memory.Write32(ctx.R13 + 40U, ctx.R0);
                ctx.R3 = Loads.Word(ctx.R13 + 32U, 671098880U);
                // Handles entries 0 and 1, the words at entry+12 and entry+16. R7 goes to 1 and
                // then 2, and the loop exits once R7 - 1 is above zero, after filling the records
                // at R9+992 and R9+1032.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R0 = Loads.Word(ctx.R3, 3492466730U);
                    uint src1_25 = ctx.R0;
                    uint src2_25 = 0U;
                    uint dst_25 = src1_25 - src2_25;
                    ctx.N = ((int)dst_25) < 0; ctx.Z = dst_25 == 0; ctx.C = src1_25 >= src2_25; ctx.V = ((((src1_25 ^ src2_25) & (src1_25 ^ dst_25)) >> 31) & 1) != 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // A zero word means there is no file, so every field of the 40-byte record
                        // is cleared with the zero in R0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 11, 0);
                        Memory.Write8(ctx.R4, (byte)(ctx.R0));
                        Memory.Write8(ctx.R4 + 1U, (byte)(ctx.R0));
                        Memory.Write16(ctx.R4 + 4U, (ushort)(ctx.R0));
                        Memory.Write16(ctx.R4 + 2U, (ushort)(ctx.R0));
                        Memory.Write32(ctx.R4 + 8U, ctx.R0);
                        Memory.Write32(ctx.R4 + 12U, ctx.R0);
                        Memory.Write32(ctx.R4 + 20U, ctx.R0);
                        Memory.Write32(ctx.R4 + 16U, ctx.R0);
                        Memory.Write32(ctx.R4 + 28U, ctx.R0);
                        Memory.Write32(ctx.R4 + 24U, ctx.R0);
                        Memory.Write32(ctx.R4 + 32U, ctx.R0);
                        Memory.Write32(ctx.R4 + 36U, ctx.R0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                        ctx.R1 = 159973376U;
                        // R3, the pointer to the entry word, is saved at sp+36 across the call and
                        // reloaded at the end of this branch.
                        Memory.Write32(ctx.R13 + 36U, ctx.R3);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134886215U;
                        Funcs.OpenFileAndGetFileDataPtr(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886214U)) { return; }
                        Scheduler.Cycles += 7 + CPUTiming.ROMFetch(3, 5, 9, 10, 4);
                        // With D = the data pointer, the record gets: +8 the handle, +0 and +1 set
                        // to 1, +12 D, +16 and +20 D+4, +24 and +28 D+4 + 4*(halfword at D+2), +2
                        // zero, +4 the low halfword of the word at D+4, +32 the current
                        // destination R5, +36 32 times the halfword at the sp+40 cursor. No
                        // CloseFile follows here; the handle stays in the record.
                        Memory.Write32(ctx.R4 + 8U, ctx.R0);
                        ctx.R1 = 1U;
                        Memory.Write8(ctx.R4, (byte)(ctx.R1));
                        Memory.Write8(ctx.R4 + 1U, (byte)(ctx.R1));
                        ctx.R2 = Loads.Word(ctx.R0 + 4U, 487660817U);
                        Memory.Write32(ctx.R4 + 12U, ctx.R2);
                        ctx.R1 = ctx.R2 + 4U;
                        ctx.R0 = 2U;
                        ctx.R6 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 428349832U);
                        ctx.R6 = ctx.R6 << (2 & 0x1f);
                        ctx.R0 = ctx.R1 + ctx.R6;
                        Memory.Write32(ctx.R4 + 20U, ctx.R1);
                        Memory.Write32(ctx.R4 + 16U, ctx.R1);
                        Memory.Write32(ctx.R4 + 28U, ctx.R0);
                        Memory.Write32(ctx.R4 + 24U, ctx.R0);
                        ctx.R1 = ctx.R8;
                        Memory.Write16(ctx.R4 + 2U, (ushort)(ctx.R1));
                        ctx.R0 = Loads.Word(ctx.R2 + 4U, 1646617125U);
                        Memory.Write16(ctx.R4 + 4U, (ushort)(ctx.R0));
                        Memory.Write32(ctx.R4 + 32U, ctx.R5);
                        ctx.R2 = Loads.Word(ctx.R13 + 40U, 1603297168U);
                        ctx.R6 = 0U;
                        ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 1650483808U);
                        ctx.R0 = ctx.R0 << (5 & 0x1f);
                        Memory.Write32(ctx.R4 + 36U, ctx.R0);
                        ctx.R1 = 0U;
                        // R5 advances by the same 32 * halfword, so the next file's destination
                        // follows this one.
                        ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 405608493U);
                        ctx.R0 = ctx.R0 << (5 & 0x1f);
                        ctx.R5 = ctx.R5 + ctx.R0;
                        ctx.R3 = Loads.Word(ctx.R13 + 36U, 74187884U);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    ctx.R4 = ctx.R4 + 40U;
                    // The halfword cursor at sp+40 and the entry pointer R3 step once per entry,
                    // whether or not the entry had a file.
                    ctx.R2 = Loads.Word(ctx.R13 + 40U, 2450166282U);
                    ctx.R2 = ctx.R2 + 2U;
                    Memory.Write32(ctx.R13 + 40U, ctx.R2);
                    ctx.R3 = ctx.R3 + 4U;
                    ctx.R7 = ctx.R7 + 1U;
                    uint src1_26 = ctx.R7;
                    uint src2_26 = 1U;
                    uint dst_26 = src1_26 - src2_26;
                    ctx.N = ((int)dst_26) < 0; ctx.Z = dst_26 == 0; ctx.V = ((((src1_26 ^ src2_26) & (src1_26 ^ dst_26)) >> 31) & 1) != 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // R7 is 2 on arrival, so the loop handles entries 2 and 3, the words at entry+20
                // and entry+24, and exits once R7 is above 3.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint src1_27 = ctx.R7;
                uint src2_27 = 3U;
                uint dst_27 = src1_27 - src2_27;
                ctx.N = ((int)dst_27) < 0; ctx.Z = dst_27 == 0; ctx.C = src1_27 >= src2_27; ctx.V = ((((src1_27 ^ src2_27) & (src1_27 ^ dst_27)) >> 31) & 1) != 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    while (true) {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        // The entry word is found by index, at entry+12 + 4*R7 using the value
                        // from sp+32. R4 holds the next index because R7 is reused as a pointer
                        // below.
                        ctx.R0 = ctx.R7 << (2 & 0x1f);
                        ctx.R3 = Loads.Word(ctx.R13 + 32U, 1744857088U);
                        ctx.R0 = ctx.R3 + ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R0, 671098880U);
                        ctx.R4 = ctx.R7 + 1U;
                        uint src1_28 = ctx.R0;
                        uint src2_28 = 0U;
                        uint dst_28 = src1_28 - src2_28;
                        ctx.N = ((int)dst_28) < 0; ctx.Z = dst_28 == 0; ctx.C = src1_28 >= src2_28; ctx.V = ((((src1_28 ^ src2_28) & (src1_28 ^ dst_28)) >> 31) & 1) != 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            ctx.R1 = 159973376U;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134886357U;
                            Funcs.OpenFileAndGetFileDataPtr(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886356U)) { return; }
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 0, 4, 0, 4);
                            // From the file's data pointer D, R1 = D+4 + 4*(halfword at D+2); a
                            // halfword of 3 gives D+16, and the copy starts there.
                            ctx.R3 = ctx.R0;
                            ctx.R0 = Loads.Word(ctx.R3 + 4U, 637675010U);
                            ctx.R1 = ctx.R0 + 4U;
                            ctx.R6 = 2U;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R6, 403249161U);
                            ctx.R0 = ctx.R0 << (2 & 0x1f);
                            ctx.R1 = ctx.R1 + ctx.R0;
                            // The halfword count for entry i is 16 times the halfword at R9+1114 +
                            // 2i, which is R9+1118 for entry 2 and R9+1120 for entry 3. 16
                            // halfwords make 32 bytes, which matches the 32-byte units used for R5
                            // above.
                            ctx.R0 = ctx.R7 << (1 & 0x1f);
                            ctx.R7 = Loads.Word(ctx.R13 + 28U, 570434048U);
                            ctx.R0 = ctx.R7 + ctx.R0;
                            ctx.R2 = 0U;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 671098880U);
                            ctx.R0 = ctx.R0 << (4 & 0x1f);
                            uint src1_29 = ctx.R0;
                            uint src2_29 = 0U;
                            uint dst_29 = src1_29 - src2_29;
                            ctx.N = ((int)dst_29) < 0; ctx.Z = dst_29 == 0; ctx.V = ((((src1_29 ^ src2_29) & (src1_29 ^ dst_29)) >> 31) & 1) != 0;
                            // A count of zero or below skips the copy. Otherwise that many
                            // halfwords go from R1 to R5, and R5 is left just past them, so entry
                            // 3's data follows entry 2's.
                            if (ctx.Z || ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R2 = ctx.R0;
                                while (true) {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                                    ctx.R0 = Loads.Halfword(ctx.R1, 822227202U);
                                    Memory.Write16(ctx.R5, (ushort)(ctx.R0));
                                    ctx.R1 = ctx.R1 + 2U;
                                    ctx.R5 = ctx.R5 + 2U;
                                    ctx.R2 = ctx.R2 - 1U;
                                    ctx.Z = ctx.R2 == 0;
                                    if (ctx.Z) {
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Unlike entries 0 and 1, these files are closed right after their
                            // data is copied, with the handle kept in R3 passed in R0.
                            uint src1_30 = ctx.R3;
                            uint src2_30 = 0U;
                            uint dst_30 = src1_30 + src2_30;
                            ctx.N = ((int)dst_30) < 0; ctx.Z = dst_30 == 0; ctx.C = dst_30 < src1_30; ctx.V = ((((src1_30 ^ dst_30) & (src2_30 ^ dst_30)) >> 31) & 1) != 0;
                            ctx.R0 = dst_30;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134886409U;
                            Funcs.CloseFile(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886408U)) { return; }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R7 = ctx.R4;
                        uint src1_31 = ctx.R7;
                        uint src2_31 = 3U;
                        uint dst_31 = src1_31 - src2_31;
                        ctx.N = ((int)dst_31) < 0; ctx.Z = dst_31 == 0; ctx.C = src1_31 >= src2_31; ctx.V = ((((src1_31 ^ src2_31) & (src1_31 ^ dst_31)) >> 31) & 1) != 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // sub_80A3BB0 is called with the structure and 0, and then
                // CallMapTilemapRenderFunc is called with R9+1160 (145*8).
                ctx.R0 = ctx.R9;
                uint zero = 0U;
                ctx.N = ((int)zero) < 0; ctx.Z = zero == 0; ctx.R1 = zero;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134886423U;
                Funcs.sub_80A3BB0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886422U)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 145U;
                uint offset = ctx.R0 << (3 & 0x1f);
                // C takes bit 29 of 145, the last bit shifted out; nothing tests it afterwards.
                ctx.N = ((int)offset) < 0; ctx.Z = offset == 0; ctx.C = (ctx.R0 & 0x20000000U) != 0;
                ctx.R0 = offset;
                ctx.R0 = ctx.R0 + ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134886433U;
                Funcs.CallMapTilemapRenderFunc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886432U)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
                // Writes 1 to the byte at R9+1322; this happens only on the path where the index
                // is not -1.
                ctx.R1 = 1322U;
                ctx.R1 = ctx.R1 + ctx.R9;
                uint one = 1U;
                ctx.N = ((int)one) < 0; ctx.Z = one == 0;
                ctx.R0 = one;
                Memory.Write8(ctx.R1, (byte)(ctx.R0));
            }
            // Both paths meet here. The 44 bytes of locals are dropped, and the three saved
            // high-register words are read through R3–R5 and then moved into R8–R10.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 44U;
            uint r13_j_1 = ctx.R13;
            ctx.R3 = Memory.Read32(r13_j_1, 1184974497U);
            ctx.R4 = Memory.Read32(r13_j_1 + 4U, 1184974497U);
            ctx.R5 = Memory.Read32(r13_j_1 + 8U, 1184974497U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_j_1, 3);
            ctx.R13 = r13_j_1 + 12U;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            r13_j_1 = ctx.R13;
            // R4–R7 are read back next, and then the saved R14 is popped into R0 as the jump
            // target.
            ctx.R4 = Memory.Read32(r13_j_1, 1191200512U);
            ctx.R5 = Memory.Read32(r13_j_1 + 4U, 1191200512U);
            ctx.R6 = Memory.Read32(r13_j_1 + 8U, 1191200512U);
            ctx.R7 = Memory.Read32(r13_j_1 + 12U, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_j_1, 4);
            ctx.R13 = r13_j_1 + 16U;
            r13_j_1 = ctx.R13;
            ctx.R0 = Memory.Read32(r13_j_1, 0U);
            ctx.R13 = r13_j_1 + 4U;
            uint target = ctx.R0;
            // The cost of the jump depends on the target address and on its bit 0.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the caller's return address, ignoring bit 0, returns normally. A
            // target inside this method's own window, from 134885310 up to 1154 bytes beyond it,
            // which includes every resume address used above, raises JumpError. Any other target
            // goes to IndirectJump.
            if ((target & ~1U) == ra) { return; }
            if ((target & ~1U) - 134885310U < 1154U) {
                throw Recomp.JumpError("sub_80A2FBC", 134886454U, target);
            } else { Recomp.IndirectJump(ctx, target); }
        }
    }
}
