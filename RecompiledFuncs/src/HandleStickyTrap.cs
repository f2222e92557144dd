/*
 * Builds a list of candidate entries, picks one at random, marks it and shows dungeon messages
 * about the outcome. The first argument is kept at SP+84 and the second in R10. If HasHeldItem
 * with R10 and 14 reports nonzero, the method only shows the message whose word sits at the first
 * fixed address. Otherwise it reads the structure pointer at R10+112. When byte 7 of that
 * structure is nonzero, it scans twenty 4-byte entries through a table pointer; it always also
 * checks the single entry at offset 96. An entry is recorded when flag bit 0 is set, bit 3 is
 * clear, and its offset-2 byte passes IsNotSpecialItem. With no candidates a second message is
 * shown. Otherwise DungeonRandInt picks one, sub_8045BF8 receives it, its bit 3 is set,
 * sub_80421C0 is called and a third message is shown.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static void HandleStickyTrap(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Cycles += 1 + CPUTiming.ROMFetch(6, 3, 4, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint temp_r13 = ctx.R13;
                uint temp = temp_r13 - 20;
                // Pushes R4–R7 and R14 as a 20-byte block.
                Memory.Write32(temp, ctx.R4);
                Memory.Write32(temp + 4, ctx.R5);
                Memory.Write32(temp + 8, ctx.R6);
                Memory.Write32(temp + 12, ctx.R7);
                Memory.Write32(temp + 16, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(temp, 5);
                ctx.R13 = temp_r13 - 20;
                // Thumb pushes only low registers, so R8–R10 are copied into R5–R7 and pushed as a
                // second block. The epilogue reverses this.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint temp_r13_2 = ctx.R13;
                uint temp_3 = temp_r13_2 - 12;
                Memory.Write32(temp_3, ctx.R5);
                Memory.Write32(temp_3 + 4, ctx.R6);
                Memory.Write32(temp_3 + 8, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving(temp_3, 3);
                ctx.R13 = temp_r13_2 - 12;
                // Reserves 92 bytes. SP+0 to SP+83 hold up to 21 candidate addresses: twenty from
                // the loop and one from offset 96. SP+84 keeps the first argument and SP+88 the
                // write cursor.
                ctx.R13 = ctx.R13 - 0x5C;
                Memory.Write32(ctx.R13 + 84, ctx.R0);
                ctx.R10 = ctx.R1;
                // R8 is the structure pointer read from offset 112 of the second argument. Its
                // bytes at 7, 96 and 98 are used below.
                ctx.R0 = Loads.Word(ctx.R1 + 112, 1179666000u);
                ctx.R8 = ctx.R0;
                ctx.R0 = ctx.R10;
                uint temp_r1 = 14;
                ctx.N = (int)(temp_r1) < 0;
                ctx.Z = temp_r1 == 0;
                ctx.R1 = temp_r1;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134742633;
                Funcs.HasHeldItem(ctx);
                // After each call, if an unwind cannot resume at that return point, the method
                // returns early without running the epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134742632)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts: after shifting left by 24, any nonzero
                // low byte gives a nonzero word.
                ctx.R0 = ctx.R0 << 24;
                uint temp_r0 = ctx.R0;
                uint temp_r0_2 = 0 - 0;
                uint temp_r0_3 = temp_r0 - temp_r0_2;
                ctx.N = (int)(temp_r0_3) < 0;
                ctx.Z = temp_r0_3 == 0;
                ctx.C = temp_r0 >= temp_r0_2;
                ctx.V = (int)((temp_r0 ^ temp_r0_2) & (temp_r0 ^ temp_r0_3)) < 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_7;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // A nonzero HasHeldItem result skips the whole scan and shows the message whose
                // word is loaded from this address.
                ctx.R0 = 135257212;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_38;
            block_7:
                Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                // R6 counts recorded candidates, and R9 points at the single entry at R8+96.
                ctx.R6 = 0;
                ctx.R1 = ctx.R8;
                ctx.R0 = Memory.Read8(ctx.R1 + 7, 1145128001u);
                ctx.R1 = 96;
                ctx.R1 = ctx.R1 + ctx.R8;
                ctx.R9 = ctx.R1;
                {
                    uint temp_r0_4 = ctx.R0;
                    ctx.Z = temp_r0_4 == 0;
                    // A zero byte at R8+7 skips the twenty-entry loop, but the entry at R8+96 is
                    // still checked.
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto block_20;
                    }
                }
                Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
                ctx.R5 = 0;
                // R7 holds the address of a pointer to the entry table. The table base is reloaded
                // from it on each use, including after the IsNotSpecialItem call.
                ctx.R7 = 33797216;
                ctx.R0 = ctx.R13;
                // The cursor starts at SP, so loop candidates fill slots upward from SP+0. The
                // cursor is kept in the stack slot at SP+88 between iterations.
                Memory.Write32(ctx.R13 + 88, ctx.R0);
            block_11:
                Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // Entries are 4 bytes apart; for example, index 3 gives offset 12 from the table
                // base.
                ctx.R4 = ctx.R5 << 2;
                ctx.R0 = Loads.Word(ctx.R7, 2014410769u);
                ctx.R2 = ctx.R4 + ctx.R0;
                ctx.R1 = Memory.Read8(ctx.R2 + 0, 1074282504u);
                ctx.R0 = 1;
                // Bit 0 of the entry's first byte must be set for the entry to qualify.
                ctx.R0 &= ctx.R1;
                uint temp_r0_5 = ctx.R0;
                uint temp_r0_6 = 0 - 0;
                uint temp_r0_7 = temp_r0_5 - temp_r0_6;
                ctx.N = (int)(temp_r0_7) < 0;
                ctx.Z = temp_r0_7 == 0;
                ctx.C = temp_r0_5 >= temp_r0_6;
                ctx.V = (int)((temp_r0_5 ^ temp_r0_6) & (temp_r0_5 ^ temp_r0_7)) < 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_17;
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The byte at entry offset 2 is passed to IsNotSpecialItem. A zero low byte in the
                // result rejects the entry.
                ctx.R0 = Memory.Read8(ctx.R2 + 2, 4182767951u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134742695;
                Funcs.IsNotSpecialItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134742694)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp_r0_8 = ctx.R0;
                ctx.Z = temp_r0_8 == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_17;
                }
                Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R7, 2014410769u);
                ctx.R2 = ctx.R0 + ctx.R4;
                ctx.R1 = Memory.Read8(ctx.R2 + 0, 1074282504u);
                ctx.R0 = 8;
                // Bit 3 (value 8) set rejects the entry. The selection step later sets this same
                // bit on the chosen entry, so a picked entry stops qualifying while the bit
                // remains set.
                ctx.R0 &= ctx.R1;
                uint temp_r0_9 = ctx.R0;
                ctx.Z = temp_r0_9 == 0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_17;
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 2, 1);
                // Appends the entry address at the cursor, advances the cursor by 4 and stores it
                // back, while R6 counts the new candidate.
                ctx.R1 = Loads.Word(ctx.R13 + 88, 2434175254u);
                var ptr = ctx.R1;
                Memory.Write32(ptr, ctx.R2);
                ctx.R1 = ptr + 4;
                Memory.Write32(ctx.R13 + 88, ctx.R1);
                ctx.R6 = ctx.R6 + 1;
            block_17:
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                var temp_r5 = ctx.R5;
                uint temp_r1_2 = 19;
                uint temp_r0_10 = temp_r5 - temp_r1_2;
                ctx.N = (int)(temp_r0_10) < 0;
                ctx.Z = temp_r0_10 == 0;
                ctx.V = (int)((temp_r5 ^ temp_r1_2) & (temp_r5 ^ temp_r0_10)) < 0;
                // The loop repeats while signed R5 <= 19, so indices 0 through 19 are visited:
                // twenty entries.
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_11;
                }
            block_20:
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R9;
                // The entry at R8+96 gets the same three tests, with its offset-2 byte read from
                // R8+98.
                ctx.R1 = Memory.Read8(ctx.R0 + 0, 1074282504u);
                ctx.R0 = 1;
                ctx.R0 &= ctx.R1;
                uint temp_r0_11 = ctx.R0;
                ctx.Z = temp_r0_11 == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_28;
                }
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                ctx.R0 = ctx.R8;
                var temp_r0_12 = ctx.R0;
                uint temp_r1_3 = 98;
                uint temp_r0_13 = temp_r0_12 + temp_r1_3;
                ctx.N = (int)(temp_r0_13) < 0;
                ctx.Z = temp_r0_13 == 0;
                ctx.C = temp_r0_13 < temp_r0_12;
                ctx.V = (int)((temp_r0_12 ^ temp_r0_13) & (temp_r1_3 ^ temp_r0_13)) < 0;
                ctx.R0 = temp_r0_13;
                ctx.R0 = Memory.Read8(ctx.R0 + 0, 4180932915u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134742751;
                Funcs.IsNotSpecialItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134742750)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp_r0_14 = ctx.R0;
                ctx.Z = temp_r0_14 == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_36;
                }
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R9;
                ctx.R1 = Memory.Read8(ctx.R0 + 0, 1074282504u);
                ctx.R0 = 8;
                ctx.R0 &= ctx.R1;
                uint temp_r0_15 = ctx.R0;
                ctx.Z = temp_r0_15 == 0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_36;
                }
                Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // This candidate is stored directly at SP + R6*4, the slot after the last loop
                // candidate. With twenty loop candidates that slot is SP+80, just below the saved
                // argument at SP+84.
                ctx.R0 = ctx.R6 << 2;
                ctx.R0 = ctx.R0 + ctx.R13;
                ctx.R1 = ctx.R9;
                Memory.Write32(ctx.R0 + 0, ctx.R1);
                ctx.R6 = ctx.R6 + 1;
            block_36:
            block_28:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var temp_r6 = ctx.R6;
                uint temp_r0_16 = 0 - 0;
                uint temp_r0_17 = temp_r6 - temp_r0_16;
                ctx.N = (int)(temp_r0_17) < 0;
                ctx.Z = temp_r0_17 == 0;
                ctx.C = temp_r6 >= temp_r0_16;
                ctx.V = (int)((temp_r6 ^ temp_r0_16) & (temp_r6 ^ temp_r0_17)) < 0;
                // With no candidates, the message from the second fixed address is shown.
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_39;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R0 = 135257152;
            block_38:
                Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // For the message call, R0 is the first argument reloaded from SP+84, R1 the
                // second argument and R2 the word loaded from the chosen address.
                ctx.R2 = Loads.Word(ctx.R0, 1179731537u);
                ctx.R0 = Loads.Word(ctx.R13 + 84, 4157732817u);
                ctx.R1 = ctx.R10;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134742795;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134742794)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_41;
                block_39:
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint temp_r6_2 = ctx.R6;
                uint temp_6 = 0 - 0;
                // The candidate count goes to DungeonRandInt. The result times 4 indexes the
                // buffer at SP, so with three candidates a result of 2 reads SP+8.
                uint temp_r0_18 = temp_r6_2 + temp_6;
                ctx.N = (int)(temp_r0_18) < 0;
                ctx.Z = temp_r0_18 == 0;
                ctx.C = temp_r0_18 < temp_r6_2;
                ctx.V = (int)((temp_r6_2 ^ temp_r0_18) & (temp_6 ^ temp_r0_18)) < 0;
                ctx.R0 = temp_r0_18;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134742811;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134742810)) return;
                Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // sub_8045BF8 receives this fixed address in R0 and the chosen entry address in
                // R1.
                ctx.R2 = 33742424;
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = ctx.R13;
                ctx.R4 = ctx.R1 + ctx.R0;
                ctx.R1 = Loads.Word(ctx.R4 + 0, 4156946373u);
                uint temp_r2 = ctx.R2;
                uint temp_5 = 0 - 0;
                uint temp_r0_19 = temp_r2 + temp_5;
                ctx.N = (int)(temp_r0_19) < 0;
                ctx.Z = temp_r0_19 == 0;
                ctx.C = temp_r0_19 < temp_r2;
                ctx.V = (int)((temp_r2 ^ temp_r0_19) & (temp_5 ^ temp_r0_19)) < 0;
                ctx.R0 = temp_r0_19;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134742827;
                Funcs.sub_8045BF8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134742826)) return;
                Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 1, 1);
                // Rereads the chosen entry address from its buffer slot through R4, then sets bit
                // 3 of its first byte, which excludes it from later scans.
                ctx.R2 = Loads.Word(ctx.R4 + 0, 537403400u);
                ctx.R1 = Memory.Read8(ctx.R2 + 0, 1124614920u);
                ctx.R0 = 8;
                ctx.R0 |= ctx.R1;
                Memory.Write8(ctx.R2 + 0, (byte)(ctx.R0));
                // 201 shifted left once gives 402 in R1, and R0 is set to the second argument for
                // sub_80421C0.
                ctx.R1 = 201;
                {
                    uint temp_r1_5 = ctx.R1 << 1;
                    ctx.N = (int)(temp_r1_5) < 0;
                    ctx.Z = temp_r1_5 == 0;
                    ctx.C = (ctx.R1 & (1u << 31)) != 0;
                    ctx.R1 = temp_r1_5;
                }
                ctx.R0 = ctx.R10;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134742847;
                Funcs.sub_80421C0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134742846)) return;
                Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                // After selection, the message from the third fixed address is shown with the same
                // argument layout.
                ctx.R0 = 135257112;
                ctx.R2 = Loads.Word(ctx.R0, 1179731537u);
                ctx.R0 = Loads.Word(ctx.R13 + 84, 4157732817u);
                ctx.R1 = ctx.R10;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134742859;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134742858)) return;
            block_41:
                Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Releases the 92-byte frame, pops three words into R3–R5 and copies them back to
                // R8–R10, then pops R4–R7.
                ctx.R13 = ctx.R13 + 92;
                uint temp_r13_5 = ctx.R13;
                ctx.R3 = Memory.Read32(temp_r13_5 + 0, 1184974497u);
                ctx.R4 = Memory.Read32(temp_r13_5 + 4, 1184974497u);
                ctx.R5 = Memory.Read32(temp_r13_5 + 8, 1184974497u);
                Cycles -= CPUTiming.SequentialSaving(temp_r13_5, 3);
                ctx.R13 = temp_r13_5 + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint temp_r13_6 = ctx.R13;
                ctx.R4 = Memory.Read32(temp_r13_6 + 0, 1191200512u);
                ctx.R5 = Memory.Read32(temp_r13_6 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(temp_r13_6 + 8, 1191200512u);
                ctx.R7 = Memory.Read32(temp_r13_6 + 12, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(temp_r13_6, 4);
                ctx.R13 = temp_r13_6 + 16;
                uint temp_r13_7 = ctx.R13;
                ctx.R0 = Memory.Read32(temp_r13_7 + 0, 0u);
                ctx.R13 = temp_r13_7 + 4;
                uint ret_addr = ctx.R0;
                Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1) != 0);
                var target = ret_addr & ~1u;
                // A match with the entry return address means a normal return. Other values jump
                // indirectly unless they lie inside this function's range, in which case JumpError
                // is thrown.
                if (target != ra) {
                    if (target == 134742872 || (target >= 134742606 && target < 134742884)) {
                        throw Recomp.JumpError("HandleStickyTrap", 134742872, ret_addr);
                    }
                    Recomp.IndirectJump(ctx, ret_addr);
                }
                return;
            }
        }
    }
}
