/*
 * Runs one update step of a dialogue state machine whose shared state is the structure pointed to
 * by the word at 0x203B318, while charging emulated cycles for each Thumb instruction and keeping
 * register values in ctx. MakuhitaDojo_UpdateDialogue reads the state word at offset 8 of that
 * structure and dispatches through a 14-entry address table to one branch. Most branches store a
 * value at offset 12, pick a text pointer from a table at 0x80D9FC8 and open a dialogue box. The
 * branch that calls MakuhitaDojo_DrawMainMenu relies on it to fill offsets 20 through 52 first,
 * and then passes offsets 20 and 24 on to CreateMenuDialogueBoxAndPortrait. Both methods return by
 * popping the saved link register into R0 and jumping to it.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // 0x802FF8A
            public static void MakuhitaDojo_UpdateDialogue(RecompContext ctx) {
                // Saved with the Thumb bit cleared so the epilogue can tell a plain return (popped
                // address equals this) from a jump elsewhere.
                uint returnAddress =  ctx.R14 & ~(uint)1;
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1));
                // Pending scheduler events are serviced at function entry, once the cycle counter
                // has reached the next event time.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                };
                // Pushes R4, R5 and LR (12 bytes, R4 lowest). R4 and R5 are restored at exit, and
                // the branches below rely on them surviving the calls they make.
                ctx.R13 = ctx.R13 - (uint)12;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R14);
                // Reduces the cycle count by what SequentialSaving reports for the three
                // consecutive stores just made.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                // Reserves 24 more bytes: SP+0..SP+16 hold the five stack arguments for
                // CreateMenuDialogueBoxAndPortrait, and SP+20 is a local word used by the
                // dungeon-name branch.
                ctx.R13 = ctx.R13 - (uint)24;
                ctx.R1 = 0x203B318;
                // R0 becomes the structure pointer; the state word at offset 8 of it is loaded
                // next.
                ctx.R0 = Loads.Word(ctx.R1, 0x1C0D1C0D);
                ctx.R0 = Loads.Word(ctx.R0 + 8, 0x280D280D);
                // R5 keeps the address 0x203B318 itself, not the structure pointer, so the
                // branches below dereference it again with Loads.Word(ctx.R5, ...).
                ctx.R5 = ctx.R1;
                uint shiftInput;
                uint shiftAmount;
                uint shiftResult;
                shiftInput = ctx.R0;
                shiftAmount = 13;
                // Flags for comparing the state with 13. The table is used when C is clear or Z is
                // set (unsigned state <= 13); for example state 14 gives C=1, Z=0 and goes
                // straight to the epilogue.
                ctx.N = (int)((int)(shiftInput - shiftAmount)) < 0;
                ctx.Z = (shiftInput - shiftAmount) == 0;
                ctx.C = shiftInput >= shiftAmount;
                ctx.V = (((shiftInput ^ shiftAmount) & (shiftInput ^ ((uint)(shiftInput - shiftAmount)))) >> 31) != 0;
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto next_block_1;
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2));
                // Scales the state to a word offset into the address table at 0x802FFAC; for
                // example state 5 gives 20 and reads the entry at 0x802FFC0.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x802FFAC;
                shiftInput = ctx.R0;
                uint shiftInput_slot2;
                uint shiftResult_slot2;
                shiftInput_slot2 = ctx.R1;
                shiftResult = (uint)(shiftInput + shiftInput_slot2);
                ctx.N = (int)((int)(shiftResult)) < 0;
                ctx.Z = (shiftResult) == 0;
                ctx.C = shiftResult < shiftInput;
                ctx.V = (((shiftInput ^ shiftResult) & (shiftInput_slot2 ^ shiftResult)) >> 31) != 0;
                ctx.R0 = shiftResult;
                ctx.R0 = Loads.Word(ctx.R0, 0xB318B318);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint doubleJumpTarget;
                // Bit 0 of the loaded entry is cleared before matching, so an entry with the Thumb
                // bit set still matches its label.
                doubleJumpTarget = ctx.R0 & ~(uint)1;
                // Each of the 14 possible targets maps to a label; the entry 0x80301A0 goes
                // straight to the shared epilogue.
                if (doubleJumpTarget == 0x802FFE4) {
                    goto label_802FFE4;
                } else if (doubleJumpTarget == 0x8030000) {
                    goto label_8030000;
                } else if (doubleJumpTarget == 0x8030038) {
                    goto label_8030038;
                } else if (doubleJumpTarget == 0x8030050) {
                    goto label_8030050;
                } else if (doubleJumpTarget == 0x8030068) {
                    goto label_8030068;
                } else if (doubleJumpTarget == 0x8030074) {
                    goto label_8030074;
                } else if (doubleJumpTarget == 0x80300C4) {
                    goto label_80300C4;
                } else if (doubleJumpTarget == 0x80300DC) {
                    goto label_80300DC;
                } else if (doubleJumpTarget == 0x80300F4) {
                    goto label_80300F4;
                } else if (doubleJumpTarget == 0x803010C) {
                    goto label_803010C;
                } else if (doubleJumpTarget == 0x8030148) {
                    goto label_8030148;
                } else if (doubleJumpTarget == 0x8030174) {
                    goto label_8030174;
                } else if (doubleJumpTarget == 0x8030180) {
                    goto label_8030180;
                } else if (doubleJumpTarget == 0x80301A0) {
                    goto next_block_1;
                }
                // Any other table value is treated as an error rather than jumped to.
                throw Recomp.SwitchError("MakuhitaDojo_UpdateDialogue", 0x802FFA2, ctx.R0);
                label_802FFE4:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Sets LR to the address after the call with bit 0 set, the same link value a
                // Thumb call would leave.
                ctx.R14 = 0x802FFE8 | 1;
                Funcs.MakuhitaDojo_DrawMainMenu(ctx);
                // After each call, if unwinding is in progress and execution cannot resume at the
                // given return address, this method returns at once and skips the rest of its
                // body.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802FFE8)) {
                    return;
                }
                Scheduler.Cycles += (4 + CPUTiming.ROMFetch(5, 2, 1, 3, 1));
                // Column 0 of the text table at 0x80D9FC8; label_8030000 uses column 4 instead.
                // The block then reloads R5 as the structure pointer, replacing the address it
                // held.
                ctx.R2 = 0x80D9FC8;
                ctx.R0 = 0x203B318;
                ctx.R5 = Loads.Word(ctx.R0, 0x00880088);
                ctx.R1 = Loads.Word(ctx.R5 + 4, 0x18401840);
                // Computes R1 * 40 as ((R1 << 2) + R1) << 3, the row offset into the text table;
                // for example R1 = 3 gives 12, then 15, then 120. R1 is the word at offset 4 of
                // the structure.
                ctx.R0 = ctx.R1 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto load_tgt_1;
            label_8030000:
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(4, 1, 1, 2, 1));
                ctx.R2 = 0x80D9FC8;
                // Here R5 still holds 0x203B318 from the dispatch, so this load turns it into the
                // structure pointer, matching what the previous branch did.
                ctx.R5 = Loads.Word(ctx.R5, 0x00880088);
                ctx.R1 = Loads.Word(ctx.R5 + 4, 0x18401840);
                ctx.R0 = ctx.R1 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R2 = ctx.R2 + 4;
            load_tgt_1:
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(5, 3, 4, 4, 1));
                // Adds row offset and column base, then loads the text pointer that becomes the
                // first argument.
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Loads.Word(ctx.R0, 0x1C2B1C2B);
                // Second argument (R2) is the word at offset 20, which MakuhitaDojo_DrawMainMenu
                // sets to 2 or 1; the third (R3) is the address of offset 24, where that method
                // stores 0x80E07D8.
                ctx.R2 = Loads.Word(ctx.R5 + 20, 0x33183318);
                ctx.R3 = ctx.R5;
                shiftInput = ctx.R3;
                shiftAmount = 24;
                shiftResult = (uint)(shiftInput + shiftAmount);
                ctx.C = shiftResult < shiftInput;
                ctx.V = (((shiftInput ^ shiftResult) & (shiftAmount ^ shiftResult)) >> 31) != 0;
                ctx.R3 = shiftResult;
                ctx.R4 = 0;
                // Stack arguments in order: 0, 4, 0, the word at offset 104 of the structure, and
                // 12.
                Memory.Write32(ctx.R13, ctx.R4);
                ctx.R1 = 4;
                Memory.Write32(ctx.R13 + (uint)4, ctx.R1);
                Memory.Write32(ctx.R13 + (uint)8, ctx.R4);
                ctx.R1 = Loads.Word(ctx.R5 + 104, 0x210C210C);
                Memory.Write32(ctx.R13 + (uint)12, ctx.R1);
                ctx.R1 = 12;
                Memory.Write32(ctx.R13 + (uint)16, ctx.R1);
                // R1 = 0 is the remaining register argument; the N and Z updates only mirror the
                // flags of a Thumb move.
                ctx.R1 = 0;
                ctx.N = (int)((int)(ctx.R1)) < 0;
                ctx.Z = (ctx.R1) == 0;
                ctx.R1 = ctx.R1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030030 | 1;
                Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030030)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto next_block_1;
            label_8030038:
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1));
                // The same pattern repeats in the next several branches: store a constant at
                // offset 12, compute the row offset from offset 4, and choose a column by adding a
                // multiple of 4 to the table base (here +8), then share load_tgt_8.
                ctx.R3 = Loads.Word(ctx.R5, 0x60D860D8);
                ctx.R0 = 13;
                Memory.Write32(ctx.R3 + 12, ctx.R0);
                ctx.R2 = 0x80D9FC8;
                ctx.R1 = Loads.Word(ctx.R3 + 4, 0x18401840);
                ctx.R0 = ctx.R1 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R2 = ctx.R2 + 8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto load_tgt_8;
            label_8030050:
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1));
                ctx.R3 = Loads.Word(ctx.R5, 0x60D860D8);
                ctx.R0 = 4;
                Memory.Write32(ctx.R3 + 12, ctx.R0);
                ctx.R2 = 0x80D9FC8;
                ctx.R1 = Loads.Word(ctx.R3 + 4, 0x18401840);
                ctx.R0 = ctx.R1 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R2 = ctx.R2 + 12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto load_tgt_8;
            label_8030068:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Calls sub_80302E8 with R0 = 3, R1 = 0, R2 = 10 and opens no dialogue in this
                // branch.
                ctx.R0 = 3;
                ctx.R1 = 0;
                ctx.N = (int)((int)(10)) < 0;
                ctx.Z = (10) == 0;
                ctx.R2 = 10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030072 | 1;
                Funcs.sub_80302E8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030072)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto next_block_1;
            label_8030074:
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 1, 4, 0, 2));
                // This branch stores 13 at offset 12, then formats a dungeon name before choosing
                // column 16 of the text table.
                ctx.R1 = Loads.Word(ctx.R5, 0x60C860C8);
                ctx.R0 = 13;
                Memory.Write32(ctx.R1 + 12, ctx.R0);
                ctx.N = (int)((int)(16)) < 0;
                ctx.Z = (16) == 0;
                ctx.R2 = 16;
                // Passes the signed halfword at offset 16 of the structure (R1 + 16) as the sole
                // argument of ScriptDungeonIdToDungeonId.
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xFB5FFB5F);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030082 | 1;
                Funcs.ScriptDungeonIdToDungeonId(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030082)) {
                    return;
                }
                Scheduler.Cycles += (4 + CPUTiming.ROMFetch(11, 4, 3, 2, 2));
                // The shift pair keeps only the low byte of the returned id; for example 0x1234
                // becomes 0x34.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R2 = 0xFFFFFF00;
                // Rewrites the local word at SP+20: low byte = id, byte 1 = 1 (128 << 1 = 0x100),
                // upper bytes kept. For example, with the word 0xAABBCCDD and id 0x2A: 0xAABBCC00,
                // 0xAABBCC2A, 0xAABB002A, then 0xAABB012A.
                ctx.R1 = Loads.Word(ctx.R13 + 20, 0x43014301);
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                ctx.R0 = 0xFFFF00FF;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.R0 = 128;
                shiftInput = ctx.R0;
                shiftAmount = 1;
                ctx.R0 = shiftInput << (int)(shiftAmount);
                ctx.C = (shiftInput & 0x80000000) != 0;
                shiftInput = ctx.R1;
                shiftResult = ctx.R0;
                ctx.R1 = shiftInput | shiftResult;
                ctx.N = (int)((int)(ctx.R1)) < 0;
                ctx.Z = (ctx.R1) == 0;
                ctx.R1 = ctx.R1;
                Memory.Write32(ctx.R13 + 20, ctx.R1);
                // PrintYellowDungeonNametoBuffer receives 0x202DF98 in R0 and the address of the
                // word just built in R1.
                ctx.R0 = 0x202DF98;
                ctx.R1 = ctx.R13 + 20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80300A2 | 1;
                Funcs.PrintYellowDungeonNametoBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80300A2)) {
                    return;
                }
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(5, 1, 1, 2, 1));
                ctx.R2 = 0x80D9FC8;
                // R5 is expected to still hold 0x203B318 here because R5 is callee-saved across
                // the two calls above.
                ctx.R3 = Loads.Word(ctx.R5, 0x00880088);
                ctx.R1 = Loads.Word(ctx.R3 + 4, 0x18401840);
                ctx.R0 = ctx.R1 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R2 = ctx.R2 + 16;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto load_tgt_8;
            label_80300C4:
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1));
                ctx.R3 = Loads.Word(ctx.R5, 0x60D860D8);
                ctx.R0 = 13;
                Memory.Write32(ctx.R3 + 12, ctx.R0);
                ctx.R2 = 0x80D9FC8;
                ctx.R1 = Loads.Word(ctx.R3 + 4, 0x18401840);
                ctx.R0 = ctx.R1 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R2 = ctx.R2 + 24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto load_tgt_8;
            label_80300DC:
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1));
                ctx.R3 = Loads.Word(ctx.R5, 0x60D860D8);
                ctx.R0 = 13;
                Memory.Write32(ctx.R3 + 12, ctx.R0);
                ctx.R2 = 0x80D9FC8;
                ctx.R1 = Loads.Word(ctx.R3 + 4, 0x18401840);
                ctx.R0 = ctx.R1 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R2 = ctx.R2 + 20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto load_tgt_8;
            label_80300F4:
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1));
                ctx.R3 = Loads.Word(ctx.R5, 0x60D860D8);
                ctx.R0 = 9;
                Memory.Write32(ctx.R3 + 12, ctx.R0);
                ctx.R2 = 0x80D9FC8;
                ctx.R1 = Loads.Word(ctx.R3 + 4, 0x18401840);
                ctx.R0 = ctx.R1 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R2 = ctx.R2 + 28;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto load_tgt_8;
            label_803010C:
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1));
                // R4 holds 0x202E2B8 across GetLeaderMon1 because R4 is callee-saved; it then
                // becomes the first argument of PrintColoredPokeNameToBuffer.
                ctx.R4 = 0x202E2B8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030112 | 1;
                Funcs.GetLeaderMon1(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030112)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Arguments are R0 = 0x202E2B8, R1 = the value GetLeaderMon1 returned, and R2 = 6.
                // The add of zero leaves R0 equal to R4 and clears C and V.
                ctx.R1 = ctx.R0;
                ctx.R0 = ctx.R4;
                ctx.R2 = 0;
                shiftInput = ctx.R0;
                shiftAmount = ctx.R2;
                shiftResult = (uint)(shiftInput + shiftAmount);
                ctx.C = shiftResult < shiftInput;
                ctx.V = (((shiftInput ^ shiftResult) & (shiftAmount ^ shiftResult)) >> 31) != 0;
                ctx.R0 = shiftResult;
                ctx.R2 = 6;
                ctx.N = (int)((int)(ctx.R2)) < 0;
                ctx.Z = (ctx.R2) == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803011C | 1;
                Funcs.PrintColoredPokeNameToBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803011C)) {
                    return;
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1));
                // Reloads the structure pointer from 0x203B318, since this branch overwrote R0-R3
                // in the calls, and stores 11 at offset 12.
                ctx.R0 = 0x203B318;
                ctx.R1 = Loads.Word(ctx.R0, 0x60C860C8);
                ctx.R0 = 11;
                Memory.Write32(ctx.R1 + 12, ctx.R0);
                ctx.N = (int)((int)(0xCB)) < 0;
                ctx.Z = (0xCB) == 0;
                // PlaySound is called with 0xCB in R0.
                ctx.R0 = 0xCB;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803012A | 1;
                Funcs.PlaySound(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803012A)) {
                    return;
                }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1));
                // CreateDialogueBoxAndPortrait gets a fixed text address 0x80E0778, R1 = 0, R2 =
                // 0, R3 = 0x101, rather than a text-table entry.
                ctx.R0 = 0x80E0778;
                ctx.R3 = 0x101;
                ctx.R1 = 0;
                ctx.N = (int)((int)(0)) < 0;
                ctx.Z = (0) == 0;
                ctx.R2 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030136 | 1;
                Funcs.CreateDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030136)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto next_block_1;
            label_8030148:
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1));
                ctx.R3 = Loads.Word(ctx.R5, 0x60D860D8);
                ctx.R0 = 13;
                Memory.Write32(ctx.R3 + 12, ctx.R0);
                ctx.R2 = 0x80D9FC8;
                ctx.R1 = Loads.Word(ctx.R3 + 4, 0x18401840);
                ctx.R0 = ctx.R1 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R2 = ctx.R2 + 32;
            // Shared tail for the branches that use the text table: R3 must hold the structure
            // pointer and R2 the column base on entry; R0 arrives as the row offset.
            load_tgt_8:
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(4, 1, 1, 2, 1));
                shiftInput = ctx.R0;
                shiftInput_slot2 = ctx.R2;
                shiftResult = (uint)(shiftInput + shiftInput_slot2);
                ctx.C = shiftResult < shiftInput;
                ctx.V = (((shiftInput ^ shiftResult) & (shiftInput_slot2 ^ shiftResult)) >> 31) != 0;
                ctx.R0 = shiftResult;
                ctx.R0 = Loads.Word(ctx.R0, 0x4B034B03);
                // Third argument is the word at offset 104 of the structure; R3 = 0x10D and R1 = 0
                // complete the call.
                ctx.R2 = Loads.Word(ctx.R3 + 104, 0x21002100);
                ctx.R3 = 0x10D;
                ctx.R1 = 0;
                ctx.N = (int)((int)(ctx.R1)) < 0;
                ctx.Z = (ctx.R1) == 0;
                ctx.R1 = ctx.R1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030168 | 1;
                Funcs.CreateDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030168)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto next_block_1;
            label_8030174:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Calls sub_801B60C with R0 = 1, R1 = 0x49, R2 = 1.
                ctx.R0 = 1;
                ctx.R1 = 0x49;
                ctx.N = (int)((int)(1)) < 0;
                ctx.Z = (1) == 0;
                ctx.R2 = 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803017E | 1;
                Funcs.sub_801B60C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803017E)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto next_block_1;
            label_8030180:
                Scheduler.Cycles += (6 + CPUTiming.ROMFetch(8, 3, 3, 4, 2));
                // Last table branch: stores 1 at offset 12 and uses column 36, the highest column
                // offset used in this method. It repeats load_tgt_8 inline and then falls through
                // into the epilogue.
                ctx.R3 = Loads.Word(ctx.R5, 0x60D860D8);
                ctx.R0 = 1;
                Memory.Write32(ctx.R3 + 12, ctx.R0);
                ctx.R2 = 0x80D9FC8;
                ctx.R1 = Loads.Word(ctx.R3 + 4, 0x18401840);
                ctx.R0 = ctx.R1 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R2 = ctx.R2 + 36;
                shiftInput = ctx.R0;
                shiftInput_slot2 = ctx.R2;
                shiftResult = (uint)(shiftInput + shiftInput_slot2);
                ctx.C = shiftResult < shiftInput;
                ctx.V = (((shiftInput ^ shiftResult) & (shiftInput_slot2 ^ shiftResult)) >> 31) != 0;
                ctx.R0 = shiftResult;
                ctx.R0 = Loads.Word(ctx.R0, 0x4B044B04);
                ctx.R2 = Loads.Word(ctx.R3 + 104, 0x21002100);
                ctx.R3 = 0x10D;
                ctx.R1 = 0;
                ctx.N = (int)((int)(ctx.R1)) < 0;
                ctx.Z = (ctx.R1) == 0;
                ctx.R1 = ctx.R1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80301A0 | 1;
                Funcs.CreateDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80301A0)) {
                    return;
                }
            // Every branch reaches this epilogue, including state values above 13 and the table
            // entry 0x80301A0.
            next_block_1:
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
                // Drops the 24-byte local area, then restores R4 and R5 from the saved words.
                ctx.R13 = ctx.R13 + (uint)24;
                uint popPC;
                popPC = ctx.R13;
                ctx.R4 = Memory.Read32(popPC + 0, 0x47004700);
                ctx.R5 = Memory.Read32(popPC + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popPC, 2);
                ctx.R13 = ctx.R13 + (uint)8;
                uint popPC_slot2;
                popPC_slot2 = ctx.R13;
                // The saved LR is popped into R0, not into the program counter, so the jump below
                // uses R0 as its target.
                ctx.R0 = Memory.Read32(popPC_slot2 + (uint)0, 0x9FC89FC8);
                ctx.R13 = ctx.R13 + (uint)4;
                uint branchTarget;
                branchTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1) != 0);
                // A target equal to the caller's return address ends the C# method normally. Any
                // other target inside this function's own address range throws; targets outside it
                // are passed to Recomp.IndirectJump.
                if ((branchTarget & ~(uint)1) != returnAddress) {
                    if ((branchTarget & ~(uint)1) >= 0x802FF8A && (branchTarget & ~(uint)1) <= 0x80301AF) {
                        throw Recomp.JumpError("MakuhitaDojo_UpdateDialogue", 0x80301A6, branchTarget);
                    }
                    Recomp.IndirectJump(ctx, branchTarget);
                }
            }
            
            // 0x80301B2
            public static void MakuhitaDojo_DrawMainMenu(RecompContext ctx) {
                // Saves R4 and LR, then fills fields of the structure pointed to by the word at
                // 0x203B318, which MakuhitaDojo_UpdateDialogue reads right after this call.
                uint returnAddress =  ctx.R14 & ~(uint)1;
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(2, 4, 3, 5, 0));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                };
                ctx.R13 = ctx.R13 - (uint)8;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                // R4 keeps the address 0x203B318 across the call so the structure pointer can be
                // reloaded afterwards.
                ctx.R4 = 0x203B318;
                ctx.R1 = Loads.Word(ctx.R4, 0x614A614A);
                ctx.N = (int)((int)(2)) < 0;
                ctx.Z = (2) == 0;
                ctx.R2 = 2;
                // Sets offset 20 = 2, offset 24 = 0x80E07D8 and offset 28 = 2. The first two
                // become the second and third arguments of CreateMenuDialogueBoxAndPortrait in the
                // caller.
                Memory.Write32(ctx.R1 + 20, ctx.R2);
                ctx.R0 = 0x80E07D8;
                Memory.Write32(ctx.R1 + 24, ctx.R0);
                Memory.Write32(ctx.R1 + 28, ctx.R2);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80301C4 | 1;
                Funcs.MakuhitaDojo_ReturnFalse(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80301C4)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the returned value matters: shifting left by 24 and
                // comparing with 0 sets Z when that byte is zero. For example, 0x100 counts as
                // zero and 0x01 as nonzero.
                ctx.R0 = ctx.R0 << 24;
                uint subtractionResult;
                uint subtractionInput1;
                uint subtractionInput2;
                subtractionInput1 = ctx.R0;
                subtractionInput2 = 0;
                subtractionResult = subtractionInput1 - subtractionInput2;
                ctx.Z = (subtractionResult) == 0;
                ctx.C = subtractionInput1 >= subtractionInput2;
                ctx.V = (((subtractionInput1 ^ subtractionInput2) & (subtractionInput1 ^ subtractionResult)) >> 31) != 0;
                // When the byte is zero, the values 2 and 2 written above stay as they are.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1));
                    uint subtractionResult_slot2;
                    uint subtractionInput1_slot2;
                    uint subtractionInput2_slot2;
                    ctx.R0 = Loads.Word(ctx.R4, 0x42494249);
                    ctx.R1 = 1;
                    subtractionInput1_slot2 = 0;
                    subtractionInput2_slot2 = ctx.R1;
                    // 0 - 1 wraps to 0xFFFFFFFF, which is stored at offset 28; offset 20 then
                    // drops from 2 to 1.
                    subtractionResult_slot2 = subtractionInput1_slot2 - subtractionInput2_slot2;
                    ctx.C = subtractionInput1_slot2 >= subtractionInput2_slot2;
                    ctx.V = (((subtractionInput1_slot2 ^ subtractionInput2_slot2) & (subtractionInput1_slot2 ^ subtractionResult_slot2)) >> 31) != 0;
                    ctx.R1 = subtractionResult_slot2;
                    Memory.Write32(ctx.R0 + 28, ctx.R1);
                    ctx.R1 = 1;
                    Memory.Write32(ctx.R0 + 20, ctx.R1);
                }
                Scheduler.Cycles += (7 + CPUTiming.ROMFetch(2, 4, 4, 9, 2));
                // The structure pointer is reloaded because R0-R3 were overwritten by the call.
                ctx.R1 = Loads.Word(ctx.R4, 0x48094809);
                ctx.R2 = 1;
                ctx.R0 = 0x80D4970;
                // Offsets 32 and 40 receive words read from 0x80D4970 and 0x80D4934. Offsets 36,
                // 44, 48 and 52 receive 3, 1, 0 and 1.
                ctx.R0 = Loads.Word(ctx.R0, 0x20032003);
                Memory.Write32(ctx.R1 + 32, ctx.R0);
                ctx.R0 = 3;
                Memory.Write32(ctx.R1 + 36, ctx.R0);
                ctx.R0 = 0x80D4934;
                ctx.R0 = Loads.Word(ctx.R0, 0x62CA62CA);
                Memory.Write32(ctx.R1 + 40, ctx.R0);
                Memory.Write32(ctx.R1 + 44, ctx.R2);
                ctx.R0 = 0;
                ctx.N = (int)((int)(ctx.R0)) < 0;
                ctx.Z = (ctx.R0) == 0;
                ctx.R0 = ctx.R0;
                Memory.Write32(ctx.R1 + 48, ctx.R0);
                Memory.Write32(ctx.R1 + 52, ctx.R2);
                uint popPC;
                popPC = ctx.R13;
                // Restores R4, then pops the saved LR into R0 to use as the return target.
                ctx.R4 = Memory.Read32(popPC + 0, 0x47004700);
                ctx.R13 = ctx.R13 + (uint)4;
                uint popPC_slot2;
                popPC_slot2 = ctx.R13;
                ctx.R0 = Memory.Read32(popPC_slot2 + (uint)0, 0xB318B318);
                ctx.R13 = ctx.R13 + (uint)4;
                uint branchTarget;
                branchTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1) != 0);
                // As in the caller: a matching return address just returns, a target inside
                // 0x80301B2..0x8030207 throws, and any other target goes through
                // Recomp.IndirectJump.
                if ((branchTarget & ~(uint)1) != returnAddress) {
                    if ((branchTarget & ~(uint)1) >= 0x80301B2 && (branchTarget & ~(uint)1) <= 0x8030207) {
                        throw Recomp.JumpError("MakuhitaDojo_DrawMainMenu", 0x80301F6, branchTarget);
                    }
                    Recomp.IndirectJump(ctx, branchTarget);
                }
            }
        }
    }
}
