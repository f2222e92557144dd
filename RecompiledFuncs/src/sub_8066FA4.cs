/*
 * Runs a guest routine on the shared register context ctx and charges scheduler cycles as it goes.
 * It saves R4–R7, LR and R8–R10 on the guest stack, reserves 12 bytes of locals, and keeps its R0
 * argument in R7 as a record pointer. It looks up a tile from the signed halfwords at R7+4 and
 * R7+6, then checks the byte at [R9+72], flag bits in the result of sub_8044D90 and the entity
 * type of the tile's word at offset 20. Several of these checks load a fixed table address into R0
 * and jump to L0, which logs the message word stored there for R7. When every check passes, it
 * copies two words to the locals, clears bit 4 in each low byte, removes and respawns at R7+4, and
 * on success either stores the item word at R9+96 or adds it to the inventory, then sounds, logs
 * and calls TriggerMonsterHouse_Async. Every path ends at L4, which pops the saved registers in
 * reverse order and returns through the saved link value.
 */
using System;
using System.Collections.Concurrent;
using LibRecomp;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// On the normal return path R4–R10 and R13 end as they were on entry: 44 bytes are pushed
        /// or reserved and the epilogue releases exactly 44 (12 + 12 + 16 + 4), but R3 and R0 are
        /// left changed.
        /// </summary>
        public static void sub_8066FA4(RecompContext ctx) {
            // Clears bit 0 (the Thumb bit) of the incoming link value so it can be compared with
            // the popped return address at the end; for example 101 becomes 100.
            uint returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 6, 0, 3);
            // Pending scheduler events run before any guest register or memory is touched, once
            // the entry cost has pushed Cycles up to NextEvent.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and LR as five words starting at SP−20, lowest register at the lowest
            // address, then lowers SP; the SequentialSaving result is subtracted from Cycles for
            // the burst.
            uint var_R13 = ctx.R13;
            uint temp_7FFFC8A = ctx.R13 - 20;
            AGBModern.Memory.Write32(temp_7FFFC8A, ctx.R4);
            AGBModern.Memory.Write32(temp_7FFFC8A + 4, ctx.R5);
            AGBModern.Memory.Write32(temp_7FFFC8A + 8, ctx.R6);
            AGBModern.Memory.Write32(temp_7FFFC8A + 12, ctx.R7);
            AGBModern.Memory.Write32(temp_7FFFC8A + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_7FFFC8A, 5);
            ctx.R13 = var_R13 - 20;
            // Copies R10, R9 and R8 into R7, R6 and R5 so the next push can save the high
            // registers; L4 pops them back through R3–R5 in the same order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint var_R13_2 = ctx.R13;
            uint temp_7FFFC98 = ctx.R13 - 12;
            AGBModern.Memory.Write32(temp_7FFFC98, ctx.R5);
            AGBModern.Memory.Write32(temp_7FFFC98 + 4, ctx.R6);
            AGBModern.Memory.Write32(temp_7FFFC98 + 8, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_7FFFC98, 3);
            ctx.R13 = var_R13_2 - 12;
            ctx.R13 = ctx.R13 - 12;
            uint temp_r0_3 = ctx.R0;
            ctx.R1 = 0u;
            // R7 = R0 + 0; because zero is added, the C and V results are always false, and N and
            // Z keep their earlier values.
            var temp_r7_2 = temp_r0_3 + ctx.R1;
            ctx.C = temp_r7_2 < temp_r0_3;
            ctx.V = (int)((temp_r0_3 ^ temp_r7_2) & (ctx.R1 ^ temp_r7_2)) < 0;
            ctx.R7 = temp_r7_2;
            // R9 is loaded from the record at offset 112 and is later used as a base for a byte at
            // +72 and a word store at +96.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R7 + 112u, 553918724);
            ctx.R9 = ctx.R0;
            ctx.R1 = 4u;
            // The signed halfwords at R7+4 and R7+6 become GetTile's R0 and R1; R2 is left holding
            // 6.
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R1, 1589206713);
            ctx.R1 = 6u;
            ctx.N = ((int)(ctx.R1)) < 0;
            ctx.Z = ctx.R1 == 0;
            ctx.R2 = ctx.R1;
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R2, 4207278789);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is odd (the Thumb bit is set); on unwinding, the resume check below
            // uses the even address one lower, e.g. 134639555 → 134639554.
            ctx.R14 = 134639555;
            Funcs.GetTile(ctx);
            // If a callee started unwinding and this frame cannot resume here, the method returns
            // at once without running its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639554u)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R10 keeps the tile pointer across later calls; its word at offset 20 is read twice
            // below.
            ctx.R10 = ctx.R0;
            uint temp_r0_4 = ctx.R7;
            ctx.R1 = 0u;
            var temp_r7_3 = temp_r0_4 + ctx.R1;
            ctx.C = temp_r7_3 < temp_r0_4;
            ctx.V = (int)((temp_r0_4 ^ temp_r7_3) & (ctx.R1 ^ temp_r7_3)) < 0;
            ctx.R0 = temp_r7_3;
            ctx.R1 = 0u;
            // Calls sub_8044D90 with R0 = R7, R1 = 0 and R2 = 7.
            ctx.R2 = 7u;
            ctx.N = ((int)(ctx.R2)) < 0;
            ctx.Z = ctx.R2 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639567;
            Funcs.sub_8044D90(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639566u)) { return; }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R4;
            ctx.R0 = 33742424;
            uint temp_r0_7 = ctx.R0;
            ctx.R8 = temp_r0_7;
            uint temp_r4_2 = ctx.R4;
            uint temp_r0_8 = 0u;
            var temp_r1 = temp_r4_2 + temp_r0_8;
            ctx.N = ((int)(temp_r1)) < 0;
            ctx.Z = temp_r1 == 0;
            ctx.C = temp_r1 < temp_r4_2;
            ctx.V = (int)((temp_r4_2 ^ temp_r1) & (temp_r0_8 ^ temp_r1)) < 0;
            ctx.R1 = temp_r1;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639581;
            Funcs.sub_8045BF8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639580u)) { return; }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Re-reads the byte at [R9+72] and compares it with 20 as unsigned; C set with Z clear
            // means the byte is above 20.
            ctx.R0 = ctx.R9;
            var temp_r0_10 = ctx.R0 + 72;
            ctx.R0 = AGBModern.Memory.Read8(temp_r0_10, 3624982544);
            uint temp_r1_2 = ctx.R0;
            uint temp_r0_11 = 20u;
            var temp_r0_12 = temp_r1_2 - temp_r0_11;
            ctx.Z = temp_r0_12 == 0;
            ctx.C = temp_r1_2 >= temp_r0_11;
            // For example, 21 − 20 = 1 with no borrow skips the bit test below, while 20 − 20 = 0
            // enters it.
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Masks the first byte of the sub_8044D90 result with 24 (bits 3 and 4). Only a
                // value with both bits set, e.g. 0x1C & 24 = 24, gives zero after subtracting 24
                // and takes the message path; 0x08 falls through.
                ctx.R1 = AGBModern.Memory.Read8(ctx.R4, 1074282504);
                ctx.R0 = 24u;
                ctx.R0 = ctx.R0 & ctx.R1;
                var temp_r0_14 = ctx.R0 - 24;
                ctx.Z = (temp_r0_14 == 0);
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Calls sub_8045BF8 with R8+80 and R4, then takes L0 with message table
                    // address 135236680.
                    ctx.R0 = ctx.R8;
                    ctx.R0 = ctx.R0 + 80;
                    uint temp_r4_3 = ctx.R4;
                    ctx.R1 = 0u;
                    var temp_r1_3 = temp_r4_3 + ctx.R1;
                    ctx.N = ((int)(temp_r1_3)) < 0;
                    ctx.Z = temp_r1_3 == 0;
                    ctx.C = temp_r1_3 < temp_r4_3;
                    ctx.V = (int)((temp_r4_3 ^ temp_r1_3) & (ctx.R1 ^ temp_r1_3)) < 0;
                    ctx.R1 = temp_r1_3;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134639611;
                    Funcs.sub_8045BF8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639610u)) { return; }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135236680u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            ctx.R0 = ctx.R9;
            var temp_r0_13 = ctx.R0 + 72;
            // Stores the address R9+72 in local [SP+8]; L3 reads the byte through this saved
            // address instead of recomputing it from R9.
            ctx.R1 = AGBModern.Memory.Read8(temp_r0_13, 696330625);
            temp_7FFFC8A = ctx.R13 + 8;
            AGBModern.Memory.Write32(temp_7FFFC8A, temp_r0_13);
            uint temp_r1_4 = ctx.R1;
            ctx.R0 = 129u;
            // Only when the byte equals 129 does the code test bit 3 (value 8) of the byte at R5;
            // if that bit is set, it logs from 135236676.
            ctx.R0 = temp_r1_4 - ctx.R0;
            ctx.Z = (ctx.R0 == 0);
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R5;
                ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 1074282504);
                ctx.R0 = 8u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = (ctx.R0 == 0);
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135236676u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = ctx.R10;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1 + 20u, 3490172935);
            uint temp_r1_6 = ctx.R0;
            uint temp_r0_18 = 0u;
            var temp_r0_19 = temp_r1_6 - temp_r0_18;
            ctx.N = ((int)(temp_r0_19)) < 0;
            ctx.Z = temp_r0_19 == 0;
            ctx.C = temp_r1_6 >= temp_r0_18;
            ctx.V = (int)((temp_r1_6 ^ temp_r0_18) & (temp_r1_6 ^ temp_r0_19)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134639669;
                // GetEntityType receives that word in R0; only a result of 3 continues, and any
                // other value logs from 135237204. C, N and V are set, but only Z is tested.
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639668u)) { return; }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint var_R0_64 = ctx.R0;
                uint temp_r1_7 = 3u;
                var temp_r0_20 = var_R0_64 - temp_r1_7;
                ctx.N = ((int)(temp_r0_20)) < 0;
                ctx.Z = temp_r0_20 == 0;
                ctx.C = var_R0_64 >= temp_r1_7;
                ctx.V = (int)((var_R0_64 ^ temp_r1_7) & (var_R0_64 ^ temp_r0_20)) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135237204u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R2 = ctx.R10;
            // The same tile word is passed to GetItemInfo, including when it is zero, because the
            // zero case also reaches this line.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 20u, 4167104608);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639689;
            Funcs.GetItemInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639688u)) { return; }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // R4 now holds the GetItemInfo result, which is passed with the fixed address 33742504
            // to sub_8045BF8.
            ctx.R4 = ctx.R0;
            ctx.R0 = 33742504;
            uint temp_r4_4 = ctx.R4;
            uint temp_r0_28 = 0u;
            var temp_r1_14 = temp_r4_4 + temp_r0_28;
            ctx.N = ((int)(temp_r1_14)) < 0;
            ctx.Z = temp_r1_14 == 0;
            ctx.C = temp_r1_14 < temp_r4_4;
            ctx.V = (int)((temp_r4_4 ^ temp_r1_14) & (temp_r0_28 ^ temp_r1_14)) < 0;
            ctx.R1 = temp_r1_14;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639699;
            Funcs.sub_8045BF8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639698u)) { return; }
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(10, 4, 7, 2, 4);
            // Copies the word at R5 into local [SP] and the word at R4 into [SP+4]; R8 = SP serves
            // as the base for re-reading [SP+4].
            ctx.R6 = LibRecomp.Loads.Word(ctx.R5, 1747216420);
            var var_R13_20 = ctx.R13;
            AGBModern.Memory.Write32(var_R13_20, ctx.R6);
            ctx.R4 = LibRecomp.Loads.Word(ctx.R4, 2483131393);
            ctx.R8 = ctx.R13;
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R4);
            // Mask 239 clears bit 4 of the stored low byte, and 0xFFFFFF00 keeps R6's upper three
            // bytes. The byte read back from [SP] is R6's low byte on this little-endian memory;
            // for example, low byte 0x1B becomes 0x0B.
            ctx.R3 = 239u;
            ctx.R0 = ctx.R13;
            ctx.R2 = AGBModern.Memory.Read8(ctx.R0, 1225869585);
            ctx.R2 = ctx.R2 & ctx.R3;
            ctx.R1 = 4294967040u;
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 & ctx.R6;
            ctx.R0 = ctx.R0 | ctx.R2;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            ctx.R2 = ctx.R8;
            // The same bit-4 clear is applied to the word at [SP+4], built from R4's upper bytes
            // and the masked byte.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 4, 1075920929);
            ctx.R0 = ctx.R0 & ctx.R3;
            ctx.R1 = ctx.R1 & ctx.R4;
            ctx.R1 = ctx.R1 | ctx.R0;
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
            uint temp_r4_8 = ctx.R7;
            // R4 = R7+4 is the address of the record's halfword pair; it stays in R4 so SpawnItem
            // can reuse it after RemoveGroundItem(R7+4, 1).
            ctx.R4 = temp_r4_8 + 4;
            uint temp_r1_19 = ctx.R4;
            ctx.R0 = 0u;
            var temp_r0_55 = temp_r1_19 + ctx.R0;
            ctx.C = temp_r0_55 < temp_r1_19;
            ctx.V = (int)((temp_r1_19 ^ temp_r0_55) & (ctx.R0 ^ temp_r0_55)) < 0;
            ctx.R0 = temp_r0_55;
            ctx.R1 = 1u;
            ctx.N = ((int)(ctx.R1)) < 0;
            ctx.Z = ctx.R1 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639749;
            Funcs.RemoveGroundItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639748u)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 2, 0);
            // Zeroes the first three bytes at R5 and leaves the fourth byte unchanged; the
            // bit-cleared copy of the word is still in [SP].
            ctx.R0 = 0u;
            AGBModern.Memory.Write8(ctx.R5 + 2, (byte)(ctx.R0 & 0xFF));
            AGBModern.Memory.Write8(ctx.R5 + 1, (byte)(ctx.R0 & 0xFF));
            AGBModern.Memory.Write8(ctx.R5, (byte)(ctx.R0 & 0xFF));
            uint temp_r4_9 = ctx.R4;
            ctx.R0 = 0u;
            var temp_r1_23 = temp_r4_9 + ctx.R0;
            ctx.C = temp_r1_23 < temp_r4_9;
            ctx.V = (int)((temp_r4_9 ^ temp_r1_23) & (ctx.R0 ^ temp_r1_23)) < 0;
            ctx.R0 = temp_r1_23;
            // SpawnItem gets R0 = R7+4, R1 = SP (the address of the local copy) and R2 = 1.
            ctx.R1 = ctx.R13;
            ctx.R2 = 1u;
            ctx.N = ((int)(ctx.R2)) < 0;
            ctx.Z = ctx.R2 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639767;
            Funcs.SpawnItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639766u)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of SpawnItem's result is tested. For example, 0x100 shifts to 0
            // and counts as failure, which logs from 135237240 through L0, while any nonzero low
            // byte jumps to L3.
            ctx.R0 = ctx.R0 << 24;
            uint temp_r1_25 = ctx.R0;
            ctx.Z = (temp_r1_25 == 0);
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 135237240u;
        L0:
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4159436779);
            uint temp_r7_4 = ctx.R7;
            ctx.R0 = 0u;
            var temp_r0_59 = temp_r7_4 + ctx.R0;
            ctx.N = ((int)(temp_r0_59)) < 0;
            ctx.Z = temp_r0_59 == 0;
            ctx.C = temp_r0_59 < temp_r7_4;
            ctx.V = (int)((temp_r7_4 ^ temp_r0_59) & (ctx.R0 ^ temp_r0_59)) < 0;
            ctx.R0 = temp_r0_59;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639783;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639782u)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
        L3:
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Reloads the address saved at [SP+8] and compares its byte with 129 again; if equal,
            // the local word [SP+4] is stored at R9+96 and AddItemToInventory is skipped.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 8u, 679553153);
            ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 3506688259);
            uint temp_r0_64 = ctx.R0;
            uint temp_r1_28 = 129u;
            var temp_r0_65 = temp_r0_64 - temp_r1_28;
            ctx.N = ((int)(temp_r0_65)) < 0;
            ctx.Z = temp_r0_65 == 0;
            ctx.C = temp_r0_64 >= temp_r1_28;
            ctx.V = (int)((temp_r0_64 ^ temp_r1_28) & (temp_r0_64 ^ temp_r0_65)) < 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4u, 1712350736);
                ctx.R2 = ctx.R9;
                AGBModern.Memory.Write32(ctx.R2 + 96, ctx.R0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Otherwise AddItemToInventory receives a pointer to the local copy at SP+4, not the
            // word at R4.
            ctx.R0 = ctx.R13 + 4;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639819;
            Funcs.AddItemToInventory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639818u)) {
                return;
            }
        // Both inventory branches join here; no argument register is set before FillInventoryGaps,
        // so it sees whatever R0 holds.
        L6:
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639823;
            Funcs.FillInventoryGaps(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639822u)) { return; }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // PlaySoundEffect is called with R0 = 333, then the message word at 135237292 is
            // logged for R7.
            ctx.R0 = 333u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639829;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639828u)) { return; }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 135237292u;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4159436779);
            uint temp_r7_5 = ctx.R7;
            ctx.R0 = 0u;
            var temp_r0_69 = temp_r7_5 + ctx.R0;
            ctx.N = ((int)(temp_r0_69)) < 0;
            ctx.Z = temp_r0_69 == 0;
            ctx.C = temp_r0_69 < temp_r7_5;
            ctx.V = (int)((temp_r7_5 ^ temp_r0_69) & (ctx.R0 ^ temp_r0_69)) < 0;
            ctx.R0 = temp_r0_69;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639839;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639838u)) { return; }
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
            // R1 is the byte at offset 14856 from the word stored at 33797144 and is passed with
            // R0 = R7 to TriggerMonsterHouse_Async.
            ctx.R0 = 33797144;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 406853696);
            ctx.R1 = 14856u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 4027838483);
            uint temp_r7_6 = ctx.R7;
            ctx.R0 = 0u;
            var temp_r0_73 = temp_r7_6 + ctx.R0;
            ctx.N = ((int)(temp_r0_73)) < 0;
            ctx.Z = temp_r0_73 == 0;
            ctx.C = temp_r0_73 < temp_r7_6;
            ctx.V = (int)((temp_r7_6 ^ temp_r0_73) & (ctx.R0 ^ temp_r0_73)) < 0;
            ctx.R0 = temp_r0_73;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134639855;
            Funcs.TriggerMonsterHouse_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134639854u)) { return; }
        L4:
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 12;
            var var_R13_22 = ctx.R13;
            var var_R13_23 = var_R13_22;
            ctx.R3 = AGBModern.Memory.Read32(var_R13_23, 1184974497);
            ctx.R4 = AGBModern.Memory.Read32(var_R13_23 + 4, 1184974497);
            ctx.R5 = AGBModern.Memory.Read32(var_R13_23 + 8, 1184974497);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_23, 3);
            ctx.R13 = var_R13_22 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint var_R13_24 = ctx.R13;
            uint var_R13_25 = var_R13_24;
            // Pops R4–R7 from the first push, then pops the saved LR into R0.
            ctx.R4 = AGBModern.Memory.Read32(var_R13_25, 1191200512);
            ctx.R5 = AGBModern.Memory.Read32(var_R13_25 + 4, 1191200512);
            ctx.R6 = AGBModern.Memory.Read32(var_R13_25 + 8, 1191200512);
            ctx.R7 = AGBModern.Memory.Read32(var_R13_25 + 12, 1191200512);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_25, 4);
            ctx.R13 = var_R13_24 + 16;
            uint var_R13_26 = ctx.R13;
            uint var_R13_27 = var_R13_26;
            ctx.R0 = AGBModern.Memory.Read32(var_R13_27, 0u);
            ctx.R13 = var_R13_26 + 4;
            uint var_R13_28 = ctx.R0;
            // The bit 0 of the popped address tells JumpCycles whether the target is Thumb code.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(var_R13_28, (var_R13_28 & 1) != 0);
            // A return to the entry link value ends as an ordinary C# return. Otherwise the
            // unsigned subtraction catches targets in a 0x16A-byte window, e.g. 134639600 −
            // 134639526 = 74 < 362 throws. An address below the window wraps to a large value and
            // goes through IndirectJump.
            if ((var_R13_28 & ~1u) != returnAddress) {
                if ((var_R13_28 & ~1u) - 134639526 < 0x16Au)
                    throw Recomp.JumpError("sub_8066FA4", 134639868u, var_R13_28);
                Recomp.IndirectJump(ctx, var_R13_28);
            }
        }
    }
}
