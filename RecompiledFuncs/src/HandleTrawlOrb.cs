/*
 * Builds up to 25 slots of 116 bytes in a large stack frame, one for each valid entry in a global
 * pointer array that is more than 2 away, in x or in y, from the position held at offsets 4 and 6
 * of the structure passed in R0, and whose tile has nonzero low flag bits. For each slot it then
 * picks a free tile near that position by walking an offset table at 0x80F4468. Next it runs 60
 * frames that move every valid slot toward its tile in equal per-frame steps. It then spawns an
 * item on each chosen tile and logs one of two messages. If no entry qualifies, it logs a message
 * and returns at once. All working state lives in the emulated registers in ctx and in a
 * 0xD2C-byte frame below the saved registers. After every call the method returns early when
 * Recomp.IsUnwinding is set and TryResumeAt refuses that call's resume address.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes a pointer in R0 whose signed halfwords at offsets 4 and 6 act as the centre
        /// position for every distance and offset calculation below, and returns through the
        /// address found in R14 on entry.
        /// </summary>
        public static void HandleTrawlOrb(RecompContext ctx)
        {
            // Keeps the entry return address with bit 0 cleared so the epilogue can tell a normal
            // return from a changed return address.
            var r14_0 = ctx.R14 & 0xFFFFFFFE;
            // Each block adds its fetch and execute cost to the shared Cycles counter; when the
            // counter reaches NextEvent, pending scheduler events are handled before the block's
            // work continues.
            Cycles += 3 + CPUTiming.ROMFetch(13, 8, 6, 2, 1);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var r13_0 = ctx.R13;
            // Pushes R4–R7 and R14 as five ascending words in the 20 bytes below the current stack
            // pointer, then lowers R13 to match.
            var ea_4 = r13_0 - 20;
            Memory.Write32(ea_4, ctx.R4);
            Memory.Write32(ea_4 + 4, ctx.R5);
            Memory.Write32(ea_4 + 8, ctx.R6);
            Memory.Write32(ea_4 + 12, ctx.R7);
            Memory.Write32(ea_4 + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(ea_4, 5);
            ctx.R13 = r13_0 - 20;
            // R8–R10 are copied into R5–R7 and pushed as a second group of three words, so the
            // epilogue can pop them back into R8–R10 after this method has used those registers as
            // loop state.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var r13_1 = ctx.R13;
            var ea_0 = r13_1 - 12;
            Memory.Write32(ea_0, ctx.R5);
            Memory.Write32(ea_0 + 4, ctx.R6);
            Memory.Write32(ea_0 + 8, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(ea_0, 3);
            ctx.R13 = r13_1 - 12;
            // Adding 0xFFFFF2D4 subtracts 0xD2C (3372) bytes. The frame holds 25 slots of 116
            // bytes from sp+4, then a word array at 0xB58, packed targets at 0xBBC, step pairs at
            // 0xC20, 30 flag bytes at 0xCE8, and scalar slots from 0xD08 upward.
            ctx.R4 = 0xFFFFF2D4;
            ctx.R13 = ctx.R13 + ctx.R4;
            ctx.R1 = 0xD08;
            ctx.R1 = ctx.R1 + ctx.R13;
            // The argument pointer is parked at sp+0xD08 because R0 is overwritten by every call;
            // all later reads of the centre position reload it from there.
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R2 = 0;
            ctx.R3 = 0xD1;
            // 0xD1 << 4 is 0xD10, a flag that stays 0 unless at least one item is spawned at the
            // end.
            ctx.R3 = ctx.R3 << 4;
            ctx.R3 = ctx.R3 + ctx.R13;
            Memory.Write32(ctx.R3, ctx.R2);
            ctx.R4 = 0xD0C;
            ctx.R4 = ctx.R4 + ctx.R13;
            // sp+0xD0C counts filled slots; it starts at 0 and is the bound for every later
            // per-slot loop.
            Memory.Write32(ctx.R4, ctx.R2);
            ctx.R5 = ctx.R13 + 4;
            // R8 points at the next free slot, R7 at that slot plus 4, R10 is the array index and
            // R9 the same index times 4 as a byte offset.
            ctx.R8 = ctx.R5;
            ctx.R10 = ctx.R2;
            ctx.R9 = ctx.R2;
            ctx.R7 = ctx.R13 + 8;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Control enters the scan at its loop test, so an empty global array is handled before
            // any entry is read.
            goto L_0000189C;
    L_00001686:
            Cycles += 4 + CPUTiming.ROMFetch(4, 1, 3, 1, 3);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 4;
            // Computes the entry's halfword at offset 4 minus the centre's halfword at offset 4,
            // both sign-extended.
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 0x446A446A);
            ctx.R2 = 0xD08;
            ctx.R2 = ctx.R2 + ctx.R13;
            ctx.R2 = Loads.Word(ctx.R2, 0x5ED05ED0);
            ctx.R3 = 4;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0x29002900);
            ctx.R1 = ctx.R1 - ctx.R0;
            var r1_17 = ctx.R1;
            var r0_28 = 0u;
            var r2_12 = r1_17 - r0_28;
            ctx.N = (int)r2_12 < 0;
            ctx.V = (int)((r1_17 ^ r0_28) & (r1_17 ^ r2_12)) < 0;
            // After comparing with 0, N == V means the signed difference is not negative.
            // Otherwise it is negated to get the absolute value: for example, 10 − 13 = −3 becomes
            // 3.
            if (ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_000016B2;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R1 = 0 - ctx.R1;
    L_000016B2:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var r1_18 = ctx.R1;
            var r4_170 = 2u;
            var r2_13 = r1_18 - r4_170;
            ctx.N = (int)r2_13 < 0;
            ctx.Z = r2_13 == 0;
            ctx.C = r1_18 >= r4_170;
            ctx.V = (int)((r1_18 ^ r4_170) & (r1_18 ^ r2_13)) < 0;
            // An absolute difference greater than 2 accepts the entry at once, with no y test.
            // With 3 from the example above, the entry is accepted.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0000171E;
            }
            Cycles += 4 + CPUTiming.ROMFetch(4, 1, 3, 1, 3);
            ctx.R3 = 6;
            // Only entries within 2 in x reach here, and the same absolute difference is computed
            // for offset 6.
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 0x446C446C);
            ctx.R4 = 0xD08;
            ctx.R4 = ctx.R4 + ctx.R13;
            ctx.R4 = Loads.Word(ctx.R4, 0x5EA05EA0);
            ctx.R2 = 6;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0x29002900);
            ctx.R1 = ctx.R1 - ctx.R0;
            var r1_22 = ctx.R1;
            var r0_29 = 0u;
            var r2_15 = r1_22 - r0_29;
            ctx.N = (int)r2_15 < 0;
            ctx.V = (int)((r1_22 ^ r0_29) & (r1_22 ^ r2_15)) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001714;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R1 = 0 - ctx.R1;
    L_00001714:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var r1_23 = ctx.R1;
            var r4_172 = 2u;
            var r2_16 = r1_23 - r4_172;
            ctx.N = (int)r2_16 < 0;
            ctx.Z = r2_16 == 0;
            ctx.C = r1_23 >= r4_172;
            ctx.V = (int)((r1_23 ^ r4_172) & (r1_23 ^ r2_16)) < 0;
            // A y difference of 2 or less also rejects the entry. Together with the x test, this
            // excludes exactly the 5 by 5 square around the centre.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_000017E2;
            }
    L_0000171E:
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            ctx.R1 = 4;
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0x5EA95EA9);
            var r2_17 = 6u;
            ctx.N = (int)r2_17 < 0;
            ctx.Z = r2_17 == 0;
            ctx.R2 = r2_17;
            // The entry's own two coordinates go to GetTile in R0 and R1, and the returned pointer
            // is read as a tile record.
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 0xFFE0FFE0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D58D;
            GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D58C))
            {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Halfword(ctx.R0, 0x1C101C10);
            ctx.R2 = 3;
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 & ctx.R1;
            var r0_34 = ctx.R0;
            ctx.Z = r0_34 == 0;
            // Entries whose tile halfword has both low bits clear are skipped without taking a
            // slot.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_000017E2;
            }
            Cycles += 6 + CPUTiming.ROMFetch(16, 4, 6, 3, 4);
            ctx.R3 = ctx.R8;
            // R2 still holds 3 from the mask, so the slot's first word is set to 3.
            Memory.Write32(ctx.R3, ctx.R2);
            ctx.R4 = 0xB58;
            ctx.R4 = ctx.R4 + ctx.R13;
            ctx.R1 = 0xD0C;
            ctx.R1 = ctx.R1 + ctx.R13;
            ctx.R1 = Loads.Word(ctx.R1, 0x18241824);
            ctx.R0 = ctx.R1 << 2;
            ctx.R4 = ctx.R4 + ctx.R0;
            // Slot offset 112 receives a pointer to this slot's word in the 0xB58 array, chosen by
            // the current count, so each slot pairs with the word at the same index.
            Memory.Write32(ctx.R7 + 108, ctx.R4);
            ctx.R0 = Loads.Word(ctx.R5 + 4, 0x22042204);
            // The entry's word at offset 4, holding both coordinate halfwords, is copied to slot
            // offset 4, where later code reads the coordinates back.
            Memory.Write32(ctx.R7, ctx.R0);
            ctx.R2 = 4;
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 0x18091809);
            // Each coordinate becomes (c*24 + 4) << 8. For example, c = 5 gives 15, then 120, then
            // 124, then 31744.
            ctx.R1 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 4;
            ctx.R1 = ctx.R1 << 8;
            ctx.R3 = 6;
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 0x18121812);
            ctx.R2 = ctx.R0 << 1;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R2 = ctx.R2 << 3;
            var r2_31 = ctx.R2;
            int r0_37 = 4;
            var r2_32 = r2_31 + (uint)r0_37;
            ctx.V = (int)((r2_31 ^ r2_32) & ((uint)r0_37 ^ r2_32)) < 0;
            ctx.R2 = r2_32;
            var r2_33 = ctx.R2 << 8;
            ctx.N = (int)r2_33 < 0;
            ctx.Z = r2_33 == 0;
            ctx.C = (ctx.R2 & 0x1000000) != 0;
            ctx.R2 = r2_33;
            ctx.R0 = ctx.R8;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D5D3;
            // SetEntityPixelPos gets the slot in R0 and the two scaled values in R1 and R2.
            SetEntityPixelPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D5D2))
            {
                return;
            }
            Cycles += 6 + CPUTiming.ROMFetch(8, 6, 5, 6, 3);
            ctx.R2 = 0;
            ctx.R1 = 0;
            // Clears the halfword at slot offset 38, the byte at 34 and the word at 28, and sets
            // the byte at 32 to 1.
            Memory.Write16(ctx.R7 + 34, (ushort)ctx.R1);
            ctx.R0 = 1;
            Memory.Write8(ctx.R7 + 28, (byte)ctx.R0);
            Memory.Write8(ctx.R7 + 30, (byte)ctx.R2);
            Memory.Write32(ctx.R7 + 24, ctx.R1);
            ctx.R0 = 0x203B418;
            // Reads the word at the global pointer plus 14340 plus R9, a parallel array with the
            // same stride as the entry array, and stores it in this slot's 0xB58 word.
            ctx.R0 = Loads.Word(ctx.R0, 0x19401940);
            ctx.R5 = 14340;
            ctx.R0 = ctx.R0 + ctx.R5;
            ctx.R0 = ctx.R0 + ctx.R9;
            ctx.R0 = Loads.Word(ctx.R0, 0x37743774);
            Memory.Write32(ctx.R4, ctx.R0);
            // Both slot pointers move on by one 116-byte slot, and the stored count is incremented
            // to match.
            ctx.R7 = ctx.R7 + 116;
            ctx.R0 = 116;
            ctx.R8 = ctx.R8 + ctx.R0;
            ctx.R2 = 0xD0C;
            ctx.R2 = ctx.R2 + ctx.R13;
            ctx.R1 = Loads.Word(ctx.R2, 0x60116011);
            ctx.R1 = ctx.R1 + 1;
            Memory.Write32(ctx.R2, ctx.R1);
    L_000017E2:
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R3 = 4;
            // R9 advances by 4 while R10 advances by 1, so R9 stays equal to R10 * 4 for both
            // parallel arrays.
            ctx.R9 = ctx.R9 + ctx.R3;
            ctx.R4 = 1;
            ctx.R10 = ctx.R10 + ctx.R4;
    L_0000189C:
            Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
            ctx.R0 = 0x203B418;
            // The array length is the signed halfword at the global pointer plus 14596. The scan
            // ends once R10 is no longer below it in a signed comparison.
            ctx.R1 = Loads.Word(ctx.R0, 0x19481948);
            ctx.R5 = 14596;
            ctx.R0 = ctx.R1 + ctx.R5;
            ctx.R2 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xDA0EDA0E);
            var r0_200 = ctx.R10;
            var r1_253 = ctx.R0;
            var r1_254 = r0_200 - r1_253;
            ctx.N = (int)r1_254 < 0;
            ctx.V = (int)((r0_200 ^ r1_253) & (r0_200 ^ r1_254)) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001990;
            }
            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
            ctx.R3 = 79388;
            ctx.R0 = ctx.R1 + ctx.R3;
            ctx.R0 = ctx.R0 + ctx.R9;
            // The entry pointer comes from the global pointer plus 79388 plus R9, and is passed
            // unchanged to EntityIsValid.
            ctx.R5 = Loads.Word(ctx.R0, 0xF7C7F7C7);
            var r5_0 = ctx.R5;
            var r1_255 = 0u;
            var r0_201 = r5_0 + r1_255;
            ctx.N = (int)r0_201 < 0;
            ctx.Z = r0_201 == 0;
            ctx.C = r0_201 < r5_0;
            ctx.V = (int)((r5_0 ^ r0_201) & (r1_255 ^ r0_201)) < 0;
            ctx.R0 = r0_201;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D625;
            EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D624))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result decides validity; shifting it into the top byte
            // discards the upper bits before the zero test.
            ctx.R0 = ctx.R0 << 24;
            var r0_203 = ctx.R0;
            ctx.Z = r0_203 == 0;
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_000017E2;
            }
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R4 = 0xD0C;
            ctx.R4 = ctx.R4 + ctx.R13;
            ctx.R4 = Loads.Word(ctx.R4, 0xDD8BDD8B);
            var r4_389 = ctx.R4;
            var r4_390 = 24u;
            var r0_204 = r4_389 - r4_390;
            ctx.N = (int)r0_204 < 0;
            ctx.Z = r0_204 == 0;
            ctx.V = (int)((r4_389 ^ r4_390) & (r4_389 ^ r0_204)) < 0;
            // The scan continues only while the count is at most 24. It can therefore fill at most
            // 25 slots, and 25 slots of 116 bytes from sp+4 end exactly at 0xB58.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001686;
            }
    L_00001990:
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R5 = 0xD0C;
            ctx.R5 = ctx.R5 + ctx.R13;
            ctx.R5 = Loads.Word(ctx.R5, 0xD118D118);
            var r5_186 = ctx.R5;
            var r0_206 = 0u;
            var r4_391 = r5_186 - r0_206;
            ctx.N = (int)r4_391 < 0;
            ctx.Z = r4_391 == 0;
            ctx.C = r5_186 >= r0_206;
            ctx.V = (int)((r5_186 ^ r0_206) & (r5_186 ^ r4_391)) < 0;
            // A nonzero count proceeds to tile placement; with no slots the method logs a message
            // and returns.
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_000019B4;
            }
            Cycles += 4 + CPUTiming.ROMFetch(2, 2, 3, 2, 2);
            ctx.R0 = 0x80FE034;
            // The word stored at 0x80FE034 is passed in R1 with the argument pointer in R0. The
            // same word is used at the end when no item was spawned.
            ctx.R1 = Loads.Word(ctx.R0, 0x446A446A);
            ctx.R2 = 0xD08;
            ctx.R2 = ctx.R2 + ctx.R13;
            ctx.R0 = Loads.Word(ctx.R2, 0xFE2EFE2E);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D64D;
            LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D64C))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // This path skips all later phases and goes straight to the epilogue.
            goto L_00001880;
    L_000019B4:
            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R1 = 0;
            // Writes zero bytes from sp+0xD05 downward while R7 counts from 29 to 0. That is 30
            // bytes, ending at 0xCE8, one free flag per offset table entry.
            ctx.R7 = 29;
            ctx.R0 = 0xD05;
            ctx.R0 = ctx.R0 + ctx.R13;
    L_000019CC:
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = ctx.R0 - 1;
            ctx.R7 = ctx.R7 - 1;
            var r7_106 = ctx.R7;
            var r1_259 = 0u;
            var r0_207 = r7_106 - r1_259;
            ctx.N = (int)r0_207 < 0;
            ctx.V = (int)((r7_106 ^ r1_259) & (r7_106 ^ r0_207)) < 0;
            // The loop repeats while the decremented R7 is not negative, so it stops after the
            // write made with R7 = 0.
            if (ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_000019CC;
            }
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R7 = 0;
            ctx.R3 = 0xD0C;
            ctx.R3 = ctx.R3 + ctx.R13;
            ctx.R3 = Loads.Word(ctx.R3, 0xDB00DB00);
            var r7_107 = ctx.R7;
            var r3_195 = ctx.R3;
            var r4_392 = r7_107 - r3_195;
            ctx.N = (int)r4_392 < 0;
            ctx.V = (int)((r7_107 ^ r3_195) & (r7_107 ^ r4_392)) < 0;
            // R7 = 0 against the count. A count of 0 or less skips placement, although this path
            // is reached only with a nonzero count.
            if (ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001A7E;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Cycles += 4 + CPUTiming.ROMFetch(3, 4, 3, 1, 3);
            // R10 holds 0xFFFF as the mask that keeps the low halfword when the packed position in
            // R6 is rebuilt.
            ctx.R4 = 0xFFFF;
            ctx.R10 = ctx.R4;
            ctx.R5 = 0x80F4468;
            ctx.R0 = 0;
            // The first table entry's x offset is sign-extended and stored at sp+0xD18. A value of
            // 99 there means the table has no usable entries.
            ctx.R5 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 0x44684468);
            ctx.R0 = 0xD18;
            ctx.R0 = ctx.R0 + ctx.R13;
            Memory.Write32(ctx.R0, ctx.R5);
    L_00001A12:
            Cycles += 8 + CPUTiming.ROMFetch(16, 5, 5, 4, 4);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = 0;
            // R9 is reset to 0 for each slot and is the value tested before the failure marking
            // below.
            ctx.R9 = ctx.R1;
            ctx.R2 = 0xD08;
            ctx.R2 = ctx.R2 + ctx.R13;
            ctx.R2 = Loads.Word(ctx.R2, 0x492F492F);
            ctx.R0 = Loads.Halfword(ctx.R2 + 4, 0x400E400E);
            // R6 is rebuilt as centre x in the low halfword and centre y in the high halfword.
            ctx.R1 = 0xFFFF0000;
            ctx.R6 = ctx.R6 & ctx.R1;
            ctx.R6 = ctx.R6 | ctx.R0;
            ctx.R0 = Loads.Halfword(ctx.R2 + 6, 0x46544654);
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = ctx.R10;
            ctx.R6 = ctx.R6 & ctx.R4;
            ctx.R6 = ctx.R6 | ctx.R0;
            ctx.R4 = ctx.R9;
            ctx.R5 = ctx.R7 + 1;
            ctx.R0 = 0xD2;
            ctx.R0 = ctx.R0 << 4;
            ctx.R0 = ctx.R0 + ctx.R13;
            // R7 + 1 is saved at sp+0xD20 because R7 is not changed in the search, and the outer
            // loop reloads its next index from there.
            Memory.Write32(ctx.R0, ctx.R5);
            ctx.R1 = 0x80F4468;
            ctx.R2 = 0xD18;
            ctx.R2 = ctx.R2 + ctx.R13;
            ctx.R2 = Loads.Word(ctx.R2, 0xD05DD05D);
            var r0_209 = ctx.R2;
            var r2_40 = r0_209 - 99;
            ctx.Z = r2_40 == 0;
            // If the table starts with the 99 sentinel, no tile is tried and the slot goes
            // straight to failure handling.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001AA0;
            }
            Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            ctx.R3 = 0xBBC;
            ctx.R3 = ctx.R3 + ctx.R13;
            // R8 is the base of the packed target array at 0xBBC, indexed by slot number times 4.
            ctx.R8 = ctx.R3;
    L_00001A56:
            Cycles += 3 + CPUTiming.ROMFetch(4, 3, 3, 1, 2);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 0xCE8;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R0 = ctx.R0 + ctx.R4;
            ctx.R5 = 0xD28;
            ctx.R5 = ctx.R5 + ctx.R13;
            // The address of this offset's flag byte is saved at sp+0xD28 so it can be set after
            // GetTile has reused R0.
            Memory.Write32(ctx.R5, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R0, 0xD147D147);
            var r0_210 = ctx.R0;
            ctx.Z = r0_210 == 0;
            // A nonzero flag byte means another slot already took this offset, so it is skipped.
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001AC0;
            }
            Cycles += 9 + CPUTiming.ROMFetch(17, 3, 5, 4, 5);
            ctx.R2 = ctx.R4 << 2;
            ctx.R2 = ctx.R2 + ctx.R1;
            // Each table entry is 4 bytes of x and y offsets. Sum and centre are cut to 16 bits:
            // an offset of 0xFFFF plus x = 10 gives 0x10009, which masks to 9.
            ctx.R0 = Loads.Halfword(ctx.R2, 0x44694469);
            ctx.R1 = 0xD08;
            ctx.R1 = ctx.R1 + ctx.R13;
            ctx.R1 = Loads.Word(ctx.R1, 0x18401840);
            ctx.R1 = Loads.Halfword(ctx.R1 + 4, 0x4000400);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            ctx.R1 = 0xFFFF0000;
            ctx.R6 = ctx.R6 & ctx.R1;
            ctx.R6 = ctx.R6 | ctx.R0;
            ctx.R0 = Loads.Halfword(ctx.R2 + 2, 0x446A446A);
            ctx.R2 = 0xD08;
            ctx.R2 = ctx.R2 + ctx.R13;
            ctx.R2 = Loads.Word(ctx.R2, 0x18801880);
            ctx.R2 = Loads.Halfword(ctx.R2 + 6, 0x4000400);
            var r0_212 = ctx.R0;
            var r2_43 = ctx.R2;
            var r1_260 = r0_212 + r2_43;
            // The y sum is shifted into the high halfword of R6 with no separate mask, and the low
            // halfword keeps the x value just set.
            ctx.V = (int)((r0_212 ^ r1_260) & (r2_43 ^ r1_260)) < 0;
            ctx.R0 = r1_260;
            ctx.R0 = ctx.R0 << 16;
            ctx.R3 = ctx.R10;
            ctx.R6 = ctx.R6 & ctx.R3;
            ctx.R6 = ctx.R6 | ctx.R0;
            // Both halves of R6 are sign-extended into R0 and R1 so GetTile receives signed
            // coordinates.
            ctx.R0 = ctx.R6 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            var tmp15_18 = (uint)((int)ctx.R6 >> 16);
            ctx.N = (int)tmp15_18 < 0;
            ctx.Z = tmp15_18 == 0;
            ctx.C = (ctx.R6 & 0x8000) != 0;
            ctx.R1 = tmp15_18;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D725;
            GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D724))
            {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R2 = ctx.R0;
            ctx.R1 = Loads.Halfword(ctx.R2, 0x400B400B);
            ctx.R3 = 3;
            ctx.R3 = ctx.R3 & ctx.R1;
            var r3_211 = ctx.R3;
            var r3_212 = 1u;
            var r0_216 = r3_211 - r3_212;
            ctx.Z = r0_216 == 0;
            // The tile's low two bits must equal exactly 1. Values 0, 2 and 3 all reject the tile.
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001AC0;
            }
            Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R5 = 0x80;
            ctx.R5 = ctx.R5 << 2;
            ctx.R0 = ctx.R5;
            // 0x80 << 2 is 0x200; a tile with that bit set is rejected.
            ctx.R0 = ctx.R0 & ctx.R1;
            var r0_217 = ctx.R0;
            ctx.Z = r0_217 == 0;
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001AC0;
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The word at offset 20 of the tile record must be zero for the tile to be used.
            ctx.R0 = Loads.Word(ctx.R2 + 20, 0xD11CD11C);
            var r0_218 = ctx.R0;
            ctx.Z = r0_218 == 0;
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001AC0;
            }
            Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            ctx.R0 = ctx.R7 << 2;
            ctx.R0 = ctx.R0 + ctx.R8;
            // The packed target goes into this slot's 0xBBC entry, and the flag byte gets R3,
            // which is 1, so no later slot can claim the same offset.
            Memory.Write32(ctx.R0, ctx.R6);
            ctx.R0 = 0xD28;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R0 = Loads.Word(ctx.R0, 0xE032E032);
            Memory.Write8(ctx.R0, (byte)ctx.R3);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_00001ABA;
    L_00001AC0:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // When R4 passes 29, the search gives up. Indexes 0 to 29 are the only ones tried, one
            // for each of the 30 flag bytes.
            ctx.R4 = ctx.R4 + 1;
            var r4_395 = ctx.R4;
            var r4_396 = 29u;
            var r0_220 = r4_395 - r4_396;
            ctx.N = (int)r0_220 < 0;
            ctx.Z = r0_220 == 0;
            ctx.V = (int)((r4_395 ^ r4_396) & (r4_395 ^ r0_220)) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001AA0;
            }
            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
            ctx.R0 = ctx.R4 << 2;
            ctx.R1 = 0x80F4468;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = 0;
            // A 99 in the next entry's x offset also ends the search, so the table may be shorter
            // than 30 entries.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xD1A4D1A4);
            var r0_221 = ctx.R0 - 99;
            ctx.Z = r0_221 == 0;
            if (ctx.Z)
            {
                goto L_00001AA0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_00001A56;
    L_00001AA0:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = ctx.R9;
            var r3_216 = ctx.R3;
            ctx.Z = r3_216 == 0;
            // A nonzero R9 skips the failure marking and goes straight to the next slot.
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001ABA;
            }
            Cycles += 3 + CPUTiming.ROMFetch(7, 4, 4, 2, 2);
            ctx.R0 = 116;
            Cycles += CPUTiming.Multiply(ctx.R0);
            // The slot address is R7 * 116 + sp + 4. Its first word, set to 3 when the slot was
            // filled, is cleared.
            ctx.R0 = ctx.R7 * ctx.R0;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R0 = ctx.R0 + 4;
            Memory.Write32(ctx.R0, ctx.R3);
            ctx.R1 = 0xBBC;
            ctx.R1 = ctx.R1 + ctx.R13;
            ctx.R0 = ctx.R7 << 2;
            ctx.R1 = ctx.R1 + ctx.R0;
            // ORing 0xFFFF into both halfwords makes the packed target read as −1 for x and y. The
            // spawn phase skips slots whose target x is negative.
            ctx.R2 = Loads.Halfword(ctx.R1, 0x43104310);
            ctx.R0 = ctx.R10;
            ctx.R0 = ctx.R0 | ctx.R2;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R2 = Loads.Halfword(ctx.R1 + 2, 0x43104310);
            ctx.R0 = ctx.R10;
            ctx.R0 = ctx.R0 | ctx.R2;
            Memory.Write16(ctx.R1 + 2, (ushort)ctx.R0);
    L_00001ABA:
            Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
            ctx.R4 = 0xD2;
            ctx.R4 = ctx.R4 << 4;
            ctx.R4 = ctx.R4 + ctx.R13;
            // R7 becomes the saved next index, and placement repeats until it reaches the slot
            // count.
            ctx.R7 = Loads.Word(ctx.R4, 0x446D446D);
            ctx.R5 = 0xD0C;
            ctx.R5 = ctx.R5 + ctx.R13;
            ctx.R5 = Loads.Word(ctx.R5, 0xDA00DA00);
            var r7_115 = ctx.R7;
            var r5_204 = ctx.R5;
            var r4_394 = r7_115 - r5_204;
            ctx.N = (int)r4_394 < 0;
            ctx.V = (int)((r7_115 ^ r5_204) & (r7_115 ^ r4_394)) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001A7E;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_00001A12;
    L_00001A7E:
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R7 = 0;
            ctx.R0 = 0xD0C;
            ctx.R0 = ctx.R0 + ctx.R13;
            // A second pass over all slots starts at index 0; a count of 0 or less skips to the
            // frame loop.
            ctx.R0 = Loads.Word(ctx.R0, 0xDA46DA46);
            var r7_110 = ctx.R7;
            var r0_219 = ctx.R0;
            var r2_44 = r7_110 - r0_219;
            ctx.N = (int)r2_44 < 0;
            ctx.V = (int)((r7_110 ^ r0_219) & (r7_110 ^ r2_44)) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001B7E;
            }
    L_00001AD4:
            Cycles += CPUTiming.ROMFetch(8, 0, 1, 0, 1);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 116;
            ctx.R1 = ctx.R7;
            Cycles += CPUTiming.Multiply(ctx.R1);
            // R8 keeps R7 * 116 for addressing slot fields. For R7 = 2, R4 becomes sp + 232 + 4 =
            // sp + 236.
            ctx.R1 = ctx.R0 * ctx.R1;
            ctx.R8 = ctx.R1;
            ctx.R4 = ctx.R13;
            ctx.R4 = ctx.R4 + ctx.R8;
            ctx.R4 = ctx.R4 + 4;
            var r0_227 = ctx.R4;
            var r0_228 = 0u;
            var r1_262 = r0_227 + r0_228;
            ctx.N = (int)r1_262 < 0;
            ctx.Z = r1_262 == 0;
            ctx.C = r1_262 < r0_227;
            ctx.V = (int)((r0_227 ^ r1_262) & (r0_228 ^ r1_262)) < 0;
            ctx.R0 = r1_262;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D7ED;
            EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D7EC))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var r0_231 = ctx.R0;
            ctx.Z = r0_231 == 0;
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001B1C;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var r4_405 = ctx.R4;
            int r4_406 = 4;
            var r4_407 = r4_405 + (uint)r4_406;
            ctx.C = r4_407 < r4_405;
            ctx.V = (int)((r4_405 ^ r4_407) & ((uint)r4_406 ^ r4_407)) < 0;
            ctx.R0 = r4_407;
            var r1_263 = 1u;
            ctx.N = (int)r1_263 < 0;
            ctx.Z = r1_263 == 0;
            ctx.R1 = r1_263;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D7FB;
            // RemoveGroundItem is given the slot's offset-4 address and 1.
            RemoveGroundItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D7FA))
            {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            ctx.R2 = 4;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0x5EE15EE1);
            var r3_214 = 6u;
            ctx.N = (int)r3_214 < 0;
            ctx.Z = r3_214 == 0;
            ctx.R3 = r3_214;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 0xFD53FD53);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D807;
            // The coordinates copied into the slot during the scan are passed to DrawMinimapTile,
            // before the slot moves.
            DrawMinimapTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D806))
            {
                return;
            }
            Cycles += 3 + CPUTiming.ROMFetch(18, 1, 3, 0, 3);
            // R5 points at this slot's pair in the 0xC20 array, 8 bytes per slot, and R4 at its
            // packed target.
            ctx.R5 = 0xC2;
            ctx.R5 = ctx.R5 << 4;
            ctx.R5 = ctx.R5 + ctx.R13;
            ctx.R6 = ctx.R7 << 3;
            ctx.R5 = ctx.R5 + ctx.R6;
            ctx.R4 = 0xBBC;
            ctx.R4 = ctx.R4 + ctx.R13;
            ctx.R0 = ctx.R7 << 2;
            ctx.R4 = ctx.R4 + ctx.R0;
            ctx.R0 = 0;
            // The target x is scaled with the same (c*24 + 4) << 8 formula as the scan, then the
            // word at slot offset 12 is subtracted.
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x18401840);
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + 4;
            ctx.R0 = ctx.R0 << 8;
            ctx.R1 = ctx.R13 + 16;
            ctx.R1 = ctx.R1 + ctx.R8;
            ctx.R1 = Loads.Word(ctx.R1, 0x213C213C);
            var r0_233 = ctx.R0;
            var r1_264 = ctx.R1;
            var r0_234 = r0_233 - r1_264;
            ctx.C = r0_233 >= r1_264;
            ctx.V = (int)((r0_233 ^ r1_264) & (r0_233 ^ r0_234)) < 0;
            ctx.R0 = r0_234;
            uint r1_265 = 60;
            ctx.N = (int)r1_265 < 0;
            ctx.Z = r1_265 == 0;
            ctx.R1 = r1_265;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D835;
            // __divsi3 divides R0 by 60 with signed truncation toward zero. Target 7 gives 44032;
            // minus 31744 is 12288, and 12288 / 60 is 204.
            __divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D834))
            {
                return;
            }
            Cycles += 3 + CPUTiming.ROMFetch(12, 2, 3, 1, 2);
            // The x step is stored at sp+0xC20 + R7*8, to be added once per frame.
            Memory.Write32(ctx.R5, ctx.R0);
            ctx.R5 = 0xC24;
            ctx.R5 = ctx.R5 + ctx.R13;
            ctx.R5 = ctx.R5 + ctx.R6;
            ctx.R2 = 2;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0x18401840);
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + 4;
            ctx.R0 = ctx.R0 << 8;
            ctx.R1 = ctx.R13 + 20;
            ctx.R1 = ctx.R1 + ctx.R8;
            // The y step uses the target's y halfword and the word at slot offset 16, and is
            // stored 4 bytes after the x step.
            ctx.R1 = Loads.Word(ctx.R1, 0x213C213C);
            var r0_236 = ctx.R0;
            var r1_266 = ctx.R1;
            var r0_237 = r0_236 - r1_266;
            ctx.C = r0_236 >= r1_266;
            ctx.V = (int)((r0_236 ^ r1_266) & (r0_236 ^ r0_237)) < 0;
            ctx.R0 = r0_237;
            uint r1_267 = 60;
            ctx.N = (int)r1_267 < 0;
            ctx.Z = r1_267 == 0;
            ctx.R1 = r1_267;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D859;
            __divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D858))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write32(ctx.R5, ctx.R0);
    L_00001B1C:
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R7 = ctx.R7 + 1;
            ctx.R3 = 0xD0C;
            ctx.R3 = ctx.R3 + ctx.R13;
            ctx.R3 = Loads.Word(ctx.R3, 0xDBB8DBB8);
            var r7_126 = ctx.R7;
            var r3_215 = ctx.R3;
            var r2_47 = r7_126 - r3_215;
            ctx.N = (int)r2_47 < 0;
            ctx.V = (int)((r7_126 ^ r3_215) & (r7_126 ^ r2_47)) < 0;
            // The pass repeats while R7 stays below the count in a signed comparison.
            if (ctx.N != ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001AD4;
            }
    L_00001B7E:
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
            ctx.R1 = 0xD1;
            // 0xD1 << 1 is 0x1A2, passed in R1 with the argument pointer in R0.
            var r1_268 = ctx.R1 << 1;
            ctx.N = (int)r1_268 < 0;
            ctx.Z = r1_268 == 0;
            ctx.C = (ctx.R1 & 0x80000000) != 0;
            ctx.R1 = r1_268;
            ctx.R4 = 0xD08;
            ctx.R4 = ctx.R4 + ctx.R13;
            ctx.R0 = Loads.Word(ctx.R4, 0xFCA6FCA6);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D875;
            sub_80421C0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D874))
            {
                return;
            }
            Cycles += 5 + CPUTiming.ROMFetch(6, 4, 3, 3, 2);
            ctx.R5 = 0;
            // R9 becomes a 3-bit counter that steps through 0 to 7 during the frame loop.
            ctx.R9 = ctx.R5;
            ctx.R0 = 0x203B418;
            ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
            ctx.R1 = 0x18210;
            ctx.R0 = ctx.R0 + ctx.R1;
            // The byte at the global pointer plus 0x18210 is saved at sp+0xD14 and passed in R1 to
            // every sub_80462AC call.
            ctx.R0 = Memory.Read8(ctx.R0, 0x446A446A);
            ctx.R2 = 0xD14;
            ctx.R2 = ctx.R2 + ctx.R13;
            Memory.Write32(ctx.R2, ctx.R0);
            // R10 is a phase value that advances by 34 each frame and feeds sin_4096; R6 is the
            // frame index.
            ctx.R10 = ctx.R5;
            ctx.R6 = 0;
    L_00001BE8:
            Cycles += 4 + CPUTiming.ROMFetch(7, 5, 5, 1, 3);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R7 = 0;
            ctx.R3 = ctx.R10;
            ctx.R3 = ctx.R3 + 34;
            // R10 + 34 and R6 + 1 are stored at 0xD1C and 0xD24 because the per-slot calls
            // overwrite R10's working copies, and both are reloaded after the slot loop.
            ctx.R4 = 0xD1C;
            ctx.R4 = ctx.R4 + ctx.R13;
            Memory.Write32(ctx.R4, ctx.R3);
            ctx.R5 = ctx.R6 + 1;
            ctx.R0 = 0xD24;
            ctx.R0 = ctx.R0 + ctx.R13;
            Memory.Write32(ctx.R0, ctx.R5);
            ctx.R1 = 0xD0C;
            ctx.R1 = ctx.R1 + ctx.R13;
            ctx.R1 = Loads.Word(ctx.R1, 0xDA35DA35);
            var r7_132 = ctx.R7;
            var r1_269 = ctx.R1;
            var r0_247 = r7_132 - r1_269;
            ctx.N = (int)r0_247 < 0;
            ctx.C = r7_132 >= r1_269;
            ctx.V = (int)((r7_132 ^ r1_269) & (r7_132 ^ r0_247)) < 0;
            // With a count of 0 or less the slots are not touched, but the frame still runs
            // DungeonRunFrameActions.
            if (ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001CCA;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R2 = ctx.R9;
            ctx.R2 = ctx.R2 << 24;
            // R9 is kept shifted into the top byte in R8 so that >> 24 later gives it back as a
            // single byte for R3.
            ctx.R8 = ctx.R2;
    L_00001C1C:
            Cycles += CPUTiming.ROMFetch(7, 0, 1, 0, 1);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 116;
            ctx.R5 = ctx.R7;
            Cycles += CPUTiming.Multiply(ctx.R5);
            ctx.R5 = ctx.R0 * ctx.R5;
            ctx.R4 = ctx.R13;
            ctx.R4 = ctx.R4 + ctx.R5;
            ctx.R4 = ctx.R4 + 4;
            var r0_249 = ctx.R4;
            var r0_250 = 0u;
            var r1_271 = r0_249 + r0_250;
            ctx.N = (int)r1_271 < 0;
            ctx.Z = r1_271 == 0;
            ctx.C = r1_271 < r0_249;
            ctx.V = (int)((r0_249 ^ r1_271) & (r0_250 ^ r1_271)) < 0;
            ctx.R0 = r1_271;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D8C3;
            EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D8C2))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var r0_248 = ctx.R0;
            ctx.Z = r0_248 == 0;
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001CA8;
            }
            Cycles += 3 + CPUTiming.ROMFetch(9, 1, 2, 1, 2);
            ctx.R0 = 0xC2;
            ctx.R0 = ctx.R0 << 4;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R2 = ctx.R7 << 3;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R1 = Loads.Word(ctx.R0, 0x44684468);
            ctx.R0 = 0xC24;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R2 = Loads.Word(ctx.R0, 0xF7C7F7C7);
            var r4_416 = ctx.R4;
            var r0_251 = 0u;
            var r1_272 = r4_416 + r0_251;
            ctx.N = (int)r1_272 < 0;
            ctx.Z = r1_272 == 0;
            ctx.C = r1_272 < r4_416;
            ctx.V = (int)((r4_416 ^ r1_272) & (r0_251 ^ r1_272)) < 0;
            ctx.R0 = r1_272;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D8E3;
            // The slot's pixel position is advanced by its stored x and y steps.
            IncreaseEntityPixelPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D8E2))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R10;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D8E9;
            // The same phase is used for every slot within a frame, so all slots get the same
            // sin_4096 result.
            sin_4096(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D8E8))
            {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(10, 3, 4, 0, 2);
            ctx.R2 = ctx.R13 + 32;
            ctx.R2 = ctx.R2 + ctx.R5;
            // The result times 12 is stored at slot offset 28: R0 + 2*R0, shifted left 2. For
            // example, 100 gives 1200.
            ctx.R1 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            Memory.Write32(ctx.R2, ctx.R1);
            ctx.R0 = 0;
            // The word at sp+0 is the stack-passed fifth argument, set to 0.
            Memory.Write32(ctx.R13, ctx.R0);
            var r4_417 = ctx.R4;
            var r0_252 = 0u;
            var r1_273 = r4_417 + r0_252;
            ctx.V = (int)((r4_417 ^ r1_273) & (r0_252 ^ r1_273)) < 0;
            ctx.R0 = r1_273;
            ctx.R3 = 0xD14;
            ctx.R3 = ctx.R3 + ctx.R13;
            ctx.R1 = Loads.Word(ctx.R3, 0x46444644);
            ctx.R2 = 0;
            ctx.R4 = ctx.R8;
            var r4_415 = ctx.R4 >> 24;
            ctx.N = (int)r4_415 < 0;
            ctx.Z = r4_415 == 0;
            ctx.C = (ctx.R4 & 0x800000) != 0;
            ctx.R3 = r4_415;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D90B;
            // sub_80462AC gets the slot, the saved byte, 0 and the 3-bit counter in R0 to R3.
            sub_80462AC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D90A))
            {
                return;
            }
    L_00001CA8:
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R7 = ctx.R7 + 1;
            ctx.R5 = 0xD0C;
            ctx.R5 = ctx.R5 + ctx.R13;
            ctx.R5 = Loads.Word(ctx.R5, 0xDBCCDBCC);
            var r7_139 = ctx.R7;
            var r5_212 = ctx.R5;
            var r0_253 = r7_139 - r5_212;
            ctx.N = (int)r0_253 < 0;
            ctx.C = r7_139 >= r5_212;
            ctx.V = (int)((r7_139 ^ r5_212) & (r7_139 ^ r0_253)) < 0;
            if (ctx.N != ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001C1C;
            }
    L_00001CCA:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0x13;
            var r0_254 = ctx.R0;
            ctx.N = (int)r0_254 < 0;
            ctx.Z = r0_254 == 0;
            ctx.R0 = r0_254;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D91D;
            // DungeonRunFrameActions is called with 0x13 once per frame, after every slot has been
            // updated.
            DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D91C))
            {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            ctx.R0 = 0xD1C;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R0 = Loads.Word(ctx.R0, 0x20032003);
            ctx.R10 = ctx.R0;
            ctx.R0 = 3;
            ctx.R0 = ctx.R0 & ctx.R6;
            var r0_256 = ctx.R0;
            ctx.Z = r0_256 == 0;
            // R9 increases only on frames whose index is a multiple of 4, and is then masked to
            // 0–7. Frames 0, 4, …, 56 give 15 increments, wrapping after 8.
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001CF4;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R1 = 1;
            ctx.R9 = ctx.R9 + ctx.R1;
    L_00001CF4:
            Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
            ctx.R0 = 7;
            ctx.R2 = ctx.R9;
            ctx.R2 = ctx.R2 & ctx.R0;
            ctx.R9 = ctx.R2;
            ctx.R3 = 0xD24;
            ctx.R3 = ctx.R3 + ctx.R13;
            ctx.R6 = Loads.Word(ctx.R3, 0xDDA4DDA4);
            var r6_184 = ctx.R6;
            var r3_223 = 59u;
            var r2_49 = r6_184 - r3_223;
            ctx.N = (int)r2_49 < 0;
            ctx.Z = r2_49 == 0;
            ctx.V = (int)((r6_184 ^ r3_223) & (r6_184 ^ r2_49)) < 0;
            // The loop ends when the next frame index exceeds 59, so frames 0 through 59 run: 60
            // frames, matching the division by 60.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                goto L_00001D4C;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_00001BE8;
    L_00001D4C:
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R7 = 0;
            ctx.R4 = 0xD0C;
            ctx.R4 = ctx.R4 + ctx.R13;
            ctx.R4 = Loads.Word(ctx.R4, 0xDA23DA23);
            var r7_142 = ctx.R7;
            var r4_418 = ctx.R4;
            var r2_50 = r7_142 - r4_418;
            ctx.N = (int)r2_50 < 0;
            ctx.V = (int)((r7_142 ^ r4_418) & (r7_142 ^ r2_50)) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001E5C;
            }
    L_00001D60:
            Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 0xBBC;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R1 = ctx.R7 << 2;
            ctx.R4 = ctx.R0 + ctx.R1;
            ctx.R5 = 0;
            // A negative target x, the −1 marker left by a failed search, skips this slot.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 0xDB15DB15);
            var r0_258 = ctx.R0;
            var r1_275 = 0u;
            var r2_51 = r0_258 - r1_275;
            ctx.N = (int)r2_51 < 0;
            ctx.V = (int)((r0_258 ^ r1_275) & (r0_258 ^ r2_51)) < 0;
            if (ctx.N != ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001E36;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = 116;
            Cycles += CPUTiming.Multiply(ctx.R0);
            ctx.R0 = ctx.R7 * ctx.R0;
            ctx.R0 = ctx.R0 + ctx.R13;
            var r0_262 = ctx.R0;
            int r1_276 = 4;
            var r0_263 = r0_262 + (uint)r1_276;
            ctx.N = (int)r0_263 < 0;
            ctx.Z = r0_263 == 0;
            ctx.C = r0_263 < r0_262;
            ctx.V = (int)((r0_262 ^ r0_263) & ((uint)r1_276 ^ r0_263)) < 0;
            ctx.R0 = r0_263;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D96B;
            // GetItemInfo takes the slot pointer, and its result becomes SpawnItem's R1, with the
            // target pointer in R0 and 1 in R2.
            GetItemInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D96A))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            var r4_424 = ctx.R4;
            var r0_264 = 0u;
            var r0_265 = r4_424 + r0_264;
            ctx.C = r0_265 < r4_424;
            ctx.V = (int)((r4_424 ^ r0_265) & (r0_264 ^ r0_265)) < 0;
            ctx.R0 = r0_265;
            var r2_52 = 1u;
            ctx.N = (int)r2_52 < 0;
            ctx.Z = r2_52 == 0;
            ctx.R2 = r2_52;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D975;
            SpawnItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D974))
            {
                return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            ctx.R1 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x5EA15EA1);
            var r2_53 = 2u;
            ctx.N = (int)r2_53 < 0;
            ctx.Z = r2_53 == 0;
            ctx.R2 = r2_53;
            // The minimap is redrawn at the target coordinates where the item was spawned.
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xFC96FC96);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D981;
            DrawMinimapTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D980))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
            ctx.R3 = 1;
            ctx.R4 = 0xD1;
            ctx.R4 = ctx.R4 << 4;
            ctx.R4 = ctx.R4 + ctx.R13;
            // Marks at sp+0xD10 that at least one item was spawned, which selects the message
            // below.
            Memory.Write32(ctx.R4, ctx.R3);
    L_00001E36:
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R7 = ctx.R7 + 1;
            ctx.R5 = 0xD0C;
            ctx.R5 = ctx.R5 + ctx.R13;
            ctx.R5 = Loads.Word(ctx.R5, 0xDBDBDBDB);
            var r7_153 = ctx.R7;
            var r5_220 = ctx.R5;
            var r2_56 = r7_153 - r5_220;
            ctx.N = (int)r2_56 < 0;
            ctx.V = (int)((r7_153 ^ r5_220) & (r7_153 ^ r2_56)) < 0;
            if (ctx.N != ctx.V)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001D60;
            }
    L_00001E5C:
            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = 0xD1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R0 = Loads.Word(ctx.R0, 0xD01ED01E);
            var r0_266 = ctx.R0;
            var r1_278 = 0u;
            var r2_57 = r0_266 - r1_278;
            ctx.N = (int)r2_57 < 0;
            ctx.Z = r2_57 == 0;
            ctx.C = r0_266 >= r1_278;
            ctx.V = (int)((r0_266 ^ r1_278) & (r0_266 ^ r2_57)) < 0;
            // With no spawns the word at 0x80FE034 is used, the same one as the empty-scan path;
            // otherwise the word at 0x80FE060.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_00001EEC;
            }
            Cycles += 4 + CPUTiming.ROMFetch(2, 2, 3, 2, 2);
            ctx.R0 = 0x80FE060;
            ctx.R1 = Loads.Word(ctx.R0, 0x446A446A);
            ctx.R2 = 0xD08;
            ctx.R2 = ctx.R2 + ctx.R13;
            ctx.R0 = Loads.Word(ctx.R2, 0xFC7CFC7C);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D9B1;
            LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D9B0))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_00001F0C;
    L_00001EEC:
            Cycles += 4 + CPUTiming.ROMFetch(2, 2, 3, 2, 2);
            ctx.R0 = 0x80FE034;
            ctx.R1 = Loads.Word(ctx.R0, 0x446B446B);
            ctx.R3 = 0xD08;
            ctx.R3 = ctx.R3 + ctx.R13;
            ctx.R0 = Loads.Word(ctx.R3, 0xFC5DFC5D);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D9EF;
            LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D9EE))
            {
                return;
            }
    L_00001F0C:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var r0_272 = 1u;
            ctx.N = (int)r0_272 < 0;
            ctx.Z = r0_272 == 0;
            ctx.R0 = r0_272;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807D9F5;
            // sub_807EC28 is called with 1 on both message paths before the method returns.
            sub_807EC28(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807D9F4))
            {
                return;
            }
    L_00001880:
            Cycles += 4 + CPUTiming.ROMFetch(3, 1, 3, 1, 3);
            ctx.R3 = 0xD2C;
            // Adding 0xD2C releases the frame. The next three words are popped through R3–R5 into
            // R8–R10, then R4–R7 are restored.
            ctx.R13 = ctx.R13 + ctx.R3;
            uint ea_36 = ctx.R13;
            var ea_55 = ea_36;
            ctx.R3 = Memory.Read32(ea_55, 0x46A146A1);
            ctx.R4 = Memory.Read32(ea_55 + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(ea_55 + 8, 0x46A146A1);
            Cycles -= CPUTiming.SequentialSaving(ea_55, 3);
            ctx.R13 = ea_36 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint ea_37 = ctx.R13;
            var ea_56 = ea_37;
            ctx.R4 = Memory.Read32(ea_56, 0x47004700);
            ctx.R5 = Memory.Read32(ea_56 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(ea_56 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(ea_56 + 12, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(ea_56, 4);
            ctx.R13 = ea_37 + 16;
            uint ea_38 = ctx.R13;
            var ea_57 = ea_38;
            // The return address saved from R14 in the prologue is popped into R0 and used as the
            // branch target.
            ctx.R0 = Memory.Read32(ea_57, 0);
            ctx.R13 = ea_38 + 4;
            var r0_273 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(r0_273, (r0_273 & 1) != 0);
            // A popped address equal to the entry R14, ignoring bit 0, is a plain return.
            if ((r0_273 & 0xFFFFFFFE) != r14_0)
            {
                // The unsigned test covers 0x807D512 to 0x807DA13, which contains every resume
                // address used here. A jump into that range throws, and any other address goes to
                // Recomp.IndirectJump.
                if ((r0_273 & 0xFFFFFFFE) - 0x807D512 < 0x502)
                    throw Recomp.JumpError("HandleTrawlOrb", 0x807DA04, r0_273);
                Recomp.IndirectJump(ctx, r0_273);
            }
        }
    }
}
