/*
 * Runs a save-to-pak write as a small state machine over a record whose pointer sits in the word
 * at 0x203B18C. Each method emulates Thumb code on the shared RecompContext registers, the memory
 * bus and the cycle scheduler. Each call of WriteSavePak does one step: it reads the record's
 * state word at offset 0, dispatches through a word table in memory, and then either counts, sets
 * a later state, runs the write through WriteSavetoPak and shows a dialogue picked by its result,
 * or polls sub_80144A4. GetSavePakStatus reads back the result the write step stored at offset 8,
 * while FinishWriteSavePak closes the handle at offset 0xC, frees the record and clears the slot.
 * PrepareQuickSaveRead fills a separate 16-byte record kept in the neighbouring slot at 0x203B190.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Performs one state step. Every path that reaches the epilogue returns 1 in R0, except
        /// the handler at L_8012734, which returns 0.
        /// </summary>
        public static void WriteSavePak(RecompContext ctx) {
            // This is the caller's return address with the Thumb bit cleared. The epilogue
            // compares the popped address with it to choose between a plain C# return and an
            // indirect jump.
            uint funcEnd = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
            // Cycles for the prologue fetch are charged first, so any event that falls due during
            // it is serviced before registers or memory change.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and LR as three words below SP, lowest register at the lowest address,
            // matching the pop order in the epilogue.
            uint stackTempAddr = ctx.R13;
            uint stackTemp = stackTempAddr - 12;
            Memory.Write32(stackTemp + 0, ctx.R4);
            Memory.Write32(stackTemp + 4, ctx.R5);
            Memory.Write32(stackTemp + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTemp, 3);
            ctx.R13 = stackTempAddr - 12;
            // Reserves 8 bytes of locals. The L_8012680 handler zeroes [SP] and passes its
            // address, and the L_801271C handler passes SP+4 to sub_80144A4.
            ctx.R13 = ctx.R13 - 8;
            // R5 stays 0 unless the record's word at offset 0xC is nonzero, in which case it
            // becomes that field's address. The dialogue calls at L_80126AA and L_80126F6 pass R5
            // as R2.
            ctx.R5 = 0;
            ctx.R0 = 0x203B18Cu;
            ctx.R2 = Loads.Word(ctx.R0, 0x1C041C04u);
            ctx.R1 = Loads.Word(ctx.R2 + 0xCu, 0x29002900u);
            // R4 keeps the slot address so the handlers can re-read the record pointer after
            // calls.
            ctx.R4 = ctx.R0;
            uint temp0 = ctx.R1;
            ctx.Z = 0 == temp0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R5 = ctx.R2;
                ctx.R5 = ctx.R5 + 0xCu;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // R0 becomes the state word at offset 0 of the record, which selects the handler.
            ctx.R0 = Loads.Word(ctx.R2, 0xD900D900u);
            uint temp1 = ctx.R0;
            uint temp2 = 7;
            uint temp3 = temp1 - temp2;
            ctx.Z = 0 == temp3;
            ctx.C = temp1 >= temp2;
            ctx.V = (int)((temp1 ^ temp2) & (temp1 ^ temp3)) < 0;
            // The unsigned compare with 7 sends any state above 7 straight to the return-1 exit.
            // For example, state 9 gives C set and Z clear and branches away, while states 0 to 7
            // fall through to the table.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8012738;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Table entries are four bytes wide. State 3, for example, reads the word at 0x8012630
            // + 12 = 0x801263C.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x8012630u;
            uint tableIndex = ctx.R0;
            uint tableBase = ctx.R1;
            uint tableEntry = tableIndex + tableBase;
            ctx.N = (int)tableEntry < 0;
            ctx.Z = 0 == tableEntry;
            ctx.C = tableEntry < tableIndex;
            ctx.V = (int)((tableIndex ^ tableEntry) & (tableBase ^ tableEntry)) < 0;
            ctx.R0 = tableEntry;
            ctx.R0 = Loads.Word(ctx.R0, 0xB18CB18Cu);
            uint temp4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The loaded word, with its Thumb bit cleared, must equal one of the seven handler
            // labels. Any other value throws SwitchError naming this method and the dispatch
            // address.
            switch ((temp4 & ~1u)) {
                case 0x8012650: goto L_8012650;
                case 0x8012654: goto L_8012654;
                case 0x8012678: goto L_8012678;
                case 0x8012680: goto L_8012680;
                case 0x801271C: goto L_801271C;
                case 0x8012734: goto L_8012734;
                case 0x8012738: goto L_8012738;
                default: throw Recomp.SwitchError("WriteSavePak", 0x8012626u, temp4);
            }
        // Loads the record pointer and shares the store at L_801272A, so this handler sets the
        // state to 7 and returns 1.
        L_8012650:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x68216821u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_801272A;
        // Increments the counter at offset 4 and writes it back. While the new value is at most 8
        // (signed compare), the handler returns 1 with the state unchanged. Starting from 0, eight
        // calls return early, and the ninth stores 9, shows the dialogue and moves the state to 3.
        L_8012654:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x30013001u);
            ctx.R0 = Loads.Word(ctx.R1 + 0x4u, 0x60486048u);
            ctx.R0 = ctx.R0 + 1;
            Memory.Write32(ctx.R1 + 0x4u, ctx.R0);
            uint temp5 = ctx.R0;
            uint temp6 = 8;
            uint temp7 = temp5 - temp6;
            ctx.N = (int)temp7 < 0;
            ctx.Z = temp7 == 0;
            ctx.C = temp5 >= temp6;
            ctx.V = (int)((temp5 ^ temp6) & (temp5 ^ temp7)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8012738;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R0 = 0x80D43D8u;
            ctx.R1 = 0;
            ctx.R2 = 0;
            uint temp8 = 0x20;
            ctx.N = (int)temp8 < 0;
            ctx.Z = 0 == temp8;
            ctx.R3 = temp8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR is set to the address after the call with the Thumb bit set, and TryResumeAt
            // takes the same address without it. If the callee left the context unwinding and
            // resuming there fails, the method returns at once without popping its frame; every
            // later call site follows the same rule.
            ctx.R14 = 0x801266Du;
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801266Cu)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x60086008u);
            ctx.R0 = 3;
            // The state word becomes 3, and the handler returns 1.
            Memory.Write32(ctx.R1, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8012738;
        // Moves the state to 4 and returns 1.
        L_8012678:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x60086008u);
            ctx.R0 = 4;
            Memory.Write32(ctx.R1, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8012738;
        // Runs the write. It zeroes the local word at [SP], calls sub_80140DC, then calls
        // sub_8011C1C, and passes that routine's R0 as R1 to WriteSavetoPak, with R0 pointing at
        // the local word.
        L_8012680:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
            uint temp9 = 0;
            ctx.N = (int)temp9 < 0;
            ctx.Z = 0 == temp9;
            ctx.R0 = temp9;
            Memory.Write32(ctx.R13, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8012689u;
            Funcs.sub_80140DC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8012688u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801268Du;
            Funcs.sub_8011C1C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801268Cu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint temp10 = ctx.R0;
            uint temp11 = 0;
            uint temp12 = temp10 + temp11;
            ctx.N = (int)temp12 < 0;
            ctx.Z = 0 == temp12;
            ctx.C = temp12 < temp10;
            ctx.V = (int)((temp10 ^ temp12) & (temp11 ^ temp12)) < 0;
            // Adding 0 just copies sub_8011C1C's result into R1 as WriteSavetoPak's second
            // argument.
            ctx.R1 = temp12;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8012695u;
            Funcs.WriteSavetoPak(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8012694u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
            // R4 is reloaded with the slot address before the record is read again.
            ctx.R4 = 0x203B18Cu;
            ctx.R1 = Loads.Word(ctx.R4, 0x28002800u);
            // Stores WriteSavetoPak's result at offset 8 of the record, where GetSavePakStatus
            // reads it. The result then picks the branch: 0 goes to L_80126CE, 1 goes to
            // L_80126DC, and any other value continues here.
            Memory.Write32(ctx.R1 + 0x8u, ctx.R0);
            uint temp13 = ctx.R0;
            ctx.Z = 0 == temp13;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80126CE;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp14 = ctx.R0;
            uint temp15 = 1;
            uint temp16 = temp14 - temp15;
            ctx.Z = 0 == temp16;
            ctx.C = temp14 >= temp15;
            ctx.V = (int)((temp14 ^ temp15) & (temp14 ^ temp16)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80126DC;
            }
            // For other results, the text at 0x80D44B0 is chosen whether or not offset 0xC is
            // nonzero. That word only decides the path: L_80126AA checks for due events before the
            // call, and L_80126F6 does not.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R1 + 0xCu, 0xD025D025u);
            uint temp17 = ctx.R0;
            ctx.Z = 0 == temp17;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80126F4;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x80D44B0u;
        // Shared dialogue call with R1 = 0, R2 = R5 and R3 = 0x101. R5 is the value chosen at
        // entry, since this method does not write R5 after that point.
        L_80126AA:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R3 = 0x101;
            ctx.R1 = 0;
            uint temp18 = ctx.R5;
            uint temp19 = 0;
            uint temp20 = temp18 + temp19;
            ctx.N = (int)temp20 < 0;
            ctx.Z = 0 == temp20;
            ctx.C = temp20 < temp18;
            ctx.V = (int)((temp18 ^ temp20) & (temp19 ^ temp20)) < 0;
            ctx.R2 = temp20;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80126B5u;
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80126B4u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // This dialogue path joins L_8012700 and ends with state 5.
            goto L_8012700;
        // Result 0 picks the text at 0x80D4438. As with other results, the offset-0xC word only
        // decides whether the event check at L_80126AA runs, and both paths end in state 5.
        L_80126CE:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R1 + 0xCu, 0xD004D004u);
            uint temp21 = ctx.R0;
            ctx.Z = 0 == temp21;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80D4438u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80126AA;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 0x80D4438u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80126F6;
        // Result 1 shows the text at 0x80D444C with R1, R2 and R3 all 0, then reaches L_8012706
        // with R0 = 6, so the state becomes 6 instead of 5.
        L_80126DC:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R0 = 0x80D444Cu;
            ctx.R1 = 0;
            ctx.R2 = 0;
            uint temp22 = 0;
            ctx.N = (int)temp22 < 0;
            ctx.Z = 0 == temp22;
            ctx.R3 = temp22;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80126E9u;
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80126E8u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0xE00BE00Bu);
            uint temp23 = 6;
            ctx.N = (int)temp23 < 0;
            ctx.Z = 0 == temp23;
            ctx.R0 = temp23;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8012706;
        L_80126F4:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x80D44B0u;
        L_80126F6:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R3 = 0x101;
            ctx.R1 = 0;
            uint temp24 = ctx.R5;
            uint temp25 = 0;
            uint temp26 = temp24 + temp25;
            ctx.N = (int)temp26 < 0;
            ctx.Z = 0 == temp26;
            ctx.C = temp26 < temp24;
            ctx.V = (int)((temp24 ^ temp26) & (temp25 ^ temp26)) < 0;
            ctx.R2 = temp26;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8012701u;
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8012700u)) return;
        // R1 is read fresh from the slot here because the dialogue path used R0 and R1 for its
        // arguments.
        L_8012700:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            ctx.R0 = 0x203B18Cu;
            ctx.R1 = Loads.Word(ctx.R0, 0x60086008u);
            uint temp27 = 5;
            ctx.N = (int)temp27 < 0;
            ctx.Z = 0 == temp27;
            ctx.R0 = temp27;
        // Common tail for states 5 and 6. It writes R0 into the state word, calls sub_8014114 and
        // returns 1.
        L_8012706:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            Memory.Write32(ctx.R1, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801270Du;
            Funcs.sub_8014114(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801270Cu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8012738;
        // Polls sub_80144A4 with the address of the second local word. A nonzero result returns 1
        // with the state unchanged, while 0 falls into L_801272A and moves the state to 7.
        L_801271C:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13 + 0x4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8012723u;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8012722u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp28 = ctx.R0;
            uint temp29 = 0;
            uint temp30 = temp28 - temp29;
            ctx.Z = 0 == temp30;
            ctx.C = temp28 >= temp29;
            ctx.V = (int)((temp28 ^ temp29) & (temp28 ^ temp30)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8012738;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
            ctx.R0 = 0x203B18Cu;
            ctx.R1 = Loads.Word(ctx.R0, 0x60086008u);
        // Shared store reached from L_8012650 and from the zero result of L_801271C, with R1
        // already holding the record pointer.
        L_801272A:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            ctx.R0 = 7;
            Memory.Write32(ctx.R1, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8012738;
        // The only handler that returns 0 in R0.
        L_8012734:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp31 = 0;
            ctx.N = (int)temp31 < 0;
            ctx.Z = 0 == temp31;
            ctx.R0 = temp31;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_801273A;
        // Common exit that returns 1. The above-7 check, the counter's early return and most
        // handlers land here.
        L_8012738:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint temp32 = 1;
            ctx.N = (int)temp32 < 0;
            ctx.Z = 0 == temp32;
            ctx.R0 = temp32;
        L_801273A:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the 8 bytes of locals, restores R4 and R5, and pops the saved LR into R1,
            // leaving SP as it was at entry.
            ctx.R13 = ctx.R13 + 0x8u;
            uint temp33 = ctx.R13;
            uint baseAddr0 = temp33;
            ctx.R4 = Memory.Read32(baseAddr0, 0x47084708u);
            ctx.R5 = Memory.Read32(baseAddr0 + 4, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(baseAddr0, 2);
            ctx.R13 = temp33 + 0x8u;
            uint temp34 = ctx.R13;
            uint temp35 = temp34;
            ctx.R1 = Memory.Read32(temp35, 0x0u);
            ctx.R13 = temp34 + 0x4u;
            uint target36 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target36, (target36 & 1) != 0);
            // A return address equal to the entry LR ends as a plain C# return. Any other target
            // inside 0x8012602 to 0x8012741 throws JumpError, and targets below that range wrap to
            // large unsigned values, miss the check and go through IndirectJump.
            if ((target36 & ~1u) != funcEnd) {
                if ((target36 & ~1u) - 0x8012602u < 0x140) {
                    throw Recomp.JumpError("WriteSavePak", 0x8012740u, target36);
                }
                Recomp.IndirectJump(ctx, target36);
            }
        }

        /// <summary>
        /// Returns in R0 the word at offset 8 of the record in slot 0x203B18C, which is
        /// WriteSavetoPak's result as stored by WriteSavePak. It builds no stack frame and returns
        /// through LR.
        /// </summary>
        public static void GetSavePakStatus(RecompContext ctx) {
            uint funcEnd = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 0x203B18Cu;
            ctx.R0 = Loads.Word(ctx.R0, 0x47704770u);
            ctx.R0 = Loads.Word(ctx.R0 + 0x8u, 0xB18CB18Cu);
            uint target37 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target37, (target37 & 1) != 0);
            if ((target37 & ~1u) != funcEnd) {
                // The bound 0xA covers this method's own addresses 0x8012746 to 0x801274F.
                if ((target37 & ~1u) - 0x8012746u < 0xA) {
                    throw Recomp.JumpError("GetSavePakStatus", 0x801274Au, target37);
                }
                Recomp.IndirectJump(ctx, target37);
            }
        }

        /// <summary>
        /// Tears down the record. If the slot holds a pointer, it closes the handle at offset 0xC
        /// when that word is nonzero, frees the record and zeroes the slot. A repeated call
        /// therefore skips straight to sub_80993E4, which runs whether or not a record existed.
        /// </summary>
        public static void FinishWriteSavePak(RecompContext ctx) {
            uint funcEnd = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4 and LR. The epilogue pops LR into R0 and jumps through it, so after return
            // R0 holds that address rather than a result.
            uint stackTempAddr = ctx.R13;
            uint stackTemp = stackTempAddr - 8;
            Memory.Write32(stackTemp + 0, ctx.R4);
            Memory.Write32(stackTemp + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTemp, 2);
            ctx.R13 = stackTempAddr - 8;
            ctx.R4 = 0x203B18Cu;
            ctx.R0 = Loads.Word(ctx.R4, 0xD009D009u);
            uint temp38 = ctx.R0;
            uint temp39 = 0;
            uint temp40 = temp38 - temp39;
            ctx.N = (int)temp40 < 0;
            ctx.Z = 0 == temp40;
            ctx.C = temp38 >= temp39;
            ctx.V = (int)((temp38 ^ temp39) & (temp38 ^ temp40)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R0 is overwritten with the word at offset 0xC, which serves both as the test and
                // as CloseFile's argument.
                ctx.R0 = Loads.Word(ctx.R0 + 0xCu, 0xD001D001u);
                uint temp41 = ctx.R0;
                uint temp42 = 0;
                uint temp43 = temp41 - temp42;
                ctx.N = (int)temp43 < 0;
                ctx.Z = 0 == temp43;
                ctx.C = temp41 >= temp42;
                ctx.V = (int)((temp41 ^ temp42) & (temp41 ^ temp43)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8012765u;
                    Funcs.CloseFile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8012764u)) return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The record pointer is re-read through R4 for MemoryFree because R0 was reused
                // for the handle.
                ctx.R0 = Loads.Word(ctx.R4, 0xFE41FE41u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801276Bu;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801276Au)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint temp44 = 0;
                ctx.N = (int)temp44 < 0;
                ctx.Z = 0 == temp44;
                ctx.R0 = temp44;
                // Zeroing the slot after the free is what makes the next call see no record.
                Memory.Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8012773u;
            Funcs.sub_80993E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8012772u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint temp45 = ctx.R13;
            uint baseAddr1 = temp45;
            ctx.R4 = Memory.Read32(baseAddr1, 0x47004700u);
            ctx.R13 = temp45 + 4u;
            uint temp46 = ctx.R13;
            uint temp47 = temp46;
            ctx.R0 = Memory.Read32(temp47, 0xB18CB18Cu);
            ctx.R13 = temp46 + 4u;
            uint target48 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target48, (target48 & 1) != 0);
            if ((target48 & ~1u) != funcEnd) {
                // The bound covers 0x8012752 to 0x801277B, this method's own code.
                if ((target48 & ~1u) - 0x8012752u < 0x2A) {
                    throw Recomp.JumpError("FinishWriteSavePak", 0x8012776u, target48);
                }
                Recomp.IndirectJump(ctx, target48);
            }
        }

        /// <summary>
        /// Allocates a 16-byte record for the slot at 0x203B190, fills it from the caller's R0 and
        /// R1, and sets its state word to 1.
        /// </summary>
        public static void PrepareQuickSaveRead(RecompContext ctx) {
            uint funcEnd = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackTempAddr = ctx.R13;
            uint stackTemp = stackTempAddr - 16;
            Memory.Write32(stackTemp + 0, ctx.R4);
            Memory.Write32(stackTemp + 4, ctx.R5);
            Memory.Write32(stackTemp + 8, ctx.R6);
            Memory.Write32(stackTemp + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTemp, 4);
            ctx.R13 = stackTempAddr - 16;
            // The two arguments move to R5 and R6 because R0 and R1 are then loaded with
            // MemoryAlloc's arguments, 0x10 and 5.
            ctx.R5 = ctx.R0;
            uint temp49 = ctx.R1;
            uint temp50 = 0;
            uint temp51 = temp49 + temp50;
            ctx.C = temp51 < temp49;
            ctx.V = (int)((temp49 ^ temp51) & (temp50 ^ temp51)) < 0;
            ctx.R6 = temp51;
            ctx.R4 = 0x203B190u;
            ctx.R0 = 0x10;
            uint temp52 = 5;
            ctx.N = (int)temp52 < 0;
            ctx.Z = 0 == temp52;
            ctx.R1 = temp52;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801278Du;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801278Cu)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 3, 3, 5, 0);
            // The record is written in a fixed order. First the returned pointer goes into the
            // slot, then the first argument to +4, the second to +8 and a zero byte to +12. The
            // state at +0 is written last, through the pointer read back from the slot.
            Memory.Write32(ctx.R4, ctx.R0);
            Memory.Write32(ctx.R0 + 4, ctx.R5);
            Memory.Write32(ctx.R0 + 8, ctx.R6);
            ctx.R1 = 0;
            Memory.Write8(ctx.R0 + 12, (byte)ctx.R1);
            ctx.R1 = Loads.Word(ctx.R4, 0x60086008u);
            uint temp53 = 1;
            ctx.N = (int)temp53 < 0;
            ctx.Z = 0 == temp53;
            ctx.R0 = temp53;
            Memory.Write32(ctx.R1, ctx.R0);
            uint temp54 = ctx.R13;
            uint baseAddr2 = temp54;
            // Restores R4 to R6, then pops the saved LR into R0, so after the jump R0 holds the
            // return address rather than the record pointer.
            ctx.R4 = Memory.Read32(baseAddr2, 0x47004700u);
            ctx.R5 = Memory.Read32(baseAddr2 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(baseAddr2 + 8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(baseAddr2, 3);
            ctx.R13 = temp54 + 0xCu;
            uint temp55 = ctx.R13;
            uint temp56 = temp55;
            ctx.R0 = Memory.Read32(temp56, 0x0u);
            ctx.R13 = temp55 + 0x4u;
            uint target57 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target57, (target57 & 1) != 0);
            if ((target57 & ~1u) != funcEnd) {
                // The bound covers 0x801277E to 0x80127A7, this method's own addresses.
                if ((target57 & ~1u) - 0x801277Eu < 0x2A) {
                    throw Recomp.JumpError("PrepareQuickSaveRead", 0x80127A0u, target57);
                }
                Recomp.IndirectJump(ctx, target57);
            }
        }

    }
}
