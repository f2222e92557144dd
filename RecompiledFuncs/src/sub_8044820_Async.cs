/*
 * Walks 16 entity slots whose pointers sit at offset 0x1358C of the block referenced by the word
 * at 0x0203B418, and runs per-entity turn routines for each valid entity, then runs a second pass
 * of end-of-turn work. The function emulates the original Thumb routine: arguments go through
 * ctx.R0/R1 and state is kept in registers across calls. R7 is the slot index, R8 the ROM table
 * base, R6 the global pointer, R5 the current entity and R4 its info block. Cycle costs accumulate
 * in Scheduler.Cycles, and events are serviced at entry and at loop heads. Every call is followed
 * by an unwinding check that returns early when resumption is refused.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Behaves like a Thumb procedure: callee-saved R4-R8 are restored before returning. On
        /// return, R0 holds the popped return address, not a result of the last call.
        /// </summary>
        public static void sub_8044820_Async(RecompContext ctx) {
            // Drops the Thumb bit so the address popped at the end can be compared with where the
            // caller expects control to come back.
            uint _return = ctx.R14 & ~1u;
            // Scratch values used only to rebuild the N, Z, C and V flags after emulated
            // ADDS/SUBS/CMP instructions.
            uint left, right, result;
            // Charges the entry fetch cycles and lets pending scheduler events run before any
            // state is touched.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 3, 3, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // PUSH {R4-R7,R14}
            uint pushBase = ctx.R13 - 20u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R7);
            Memory.Write32(pushBase + 16u, ctx.R14);
            // Five words go out in one burst, so the sequential-access saving is refunded once.
            // After this, R13 points at the saved R4 and the saved R14 is the highest word.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5); ctx.R13 = pushBase;
            // MOV R7,R8 ; PUSH {R7}
            ctx.R7 = (ctx.R8);
            // R8 cannot be pushed directly in Thumb, so it travels through R7. It is the last word
            // pushed and the first popped in the epilogue.
            Memory.Write32(ctx.R13 - 4u, ctx.R7);
            ctx.R13 = ctx.R13 - 4u;
            // R7 becomes the slot index, 0..15, for the main loop.
            ctx.R7 = (0x00000000u);
            // R8 keeps this ROM table base for the whole main loop. It is indexed in the
            // speed-stage lookup further down.
            ctx.R0 = (0x080F6860u);
            ctx.R8 = (ctx.R0);
            // Enters the loop at its bounds test, so slot 0 is checked before any processing.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  goto CheckEntity;

            // Reached only from CheckEntity with R5 holding a valid entity and the floor not over.
            ProcessEntity:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 3, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // R4 becomes the entity's info block, the word at entity+0x70. The flag halfword and
            // the per-entity bytes below are all relative to it.
            ctx.R4 = (Loads.Word(ctx.R5 + 0x00000070u, 817377464u));
            ctx.R0 = (Loads.Word(ctx.R6, 1610964997u));
            // ADDS R0,#0xB8 to the global block. The current entity pointer is stored there before
            // the ability call.
            left = ctx.R0; right = 0x000000B8u; result = left + right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = result < left; ctx.V = ((left ^ result) & (right ^ result) & 0x80000000u) != 0; ctx.R0 = result;
            Memory.Write32(ctx.R0, ctx.R5);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08044841u;
            // R14 gets the return address with the Thumb bit set, while TryResumeAt takes it
            // without. If unwinding is in progress and resuming here is refused, the whole
            // function returns at once without running its epilogue.
            Funcs.TryActivateArtificialWeatherAbilities(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044840u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // R2 holds the info block's first halfword, which is tested bit by bit below.
            ctx.R2 = (Loads.Halfword(ctx.R4, 34144777u));
            ctx.R1 = (0x00000080u);
            ctx.R1 = ctx.R1 << 8;
            ctx.R0 = (ctx.R1);
            // Mask 0x80<<8 = 0x8000. If bit 15 is set, the entity is skipped entirely and control
            // drops to NextEntity.
            ctx.R0 = (ctx.R0 & ctx.R2);
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                ctx.R1 = (0x00000080u);
                ctx.R1 = ctx.R1 << 7;
                ctx.R0 = (ctx.R1);
                ctx.R0 = (ctx.R0 & ctx.R2);
                // Mask 0x80<<7 = 0x4000. The lsl/lsr by 16 keeps only the low halfword, so R1 is
                // either 0 or 0x4000.
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = ctx.R0 >> 16;
                ctx.Z = ctx.R1 == 0;
                // Bit 14 clear leaves R1 = 0, which is reused as the zero written at info+0x144
                // below.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
                    ctx.R1 = (0x0000BFFFu);
                    ctx.R0 = (ctx.R1);
                    // 0xBFFF clears only bit 14. Example: flags 0x4003 become 0x0003. The entity
                    // then loses this iteration and goes to NextEntity.
                    ctx.R0 = (ctx.R0 & ctx.R2);
                    Memory.Write16(ctx.R4, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  goto NextEntity;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                ctx.R2 = (0x000000A2u);
                ctx.R2 = ctx.R2 << 1;
                ctx.R0 = ctx.R4 + ctx.R2;
                // Offset 0xA2<<1 = 0x144. The byte written is R1, which is 0 on this path, so the
                // marker tested by the end-of-turn pass is cleared for entities that get here.
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // ADDS R0,R5,#0 copies the entity into R0 as the argument. It sets N/Z from the
                // pointer and clears C and V.
                left = ctx.R5; right = 0; result = left + right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = result < left; ctx.V = ((left ^ result) & (right ^ result) & 0x80000000u) != 0; ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804487Bu;
                Funcs.CalcSpeedStage(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804487Au)) { return; }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 0, 4, 0, 4);
                ctx.R1 = (Loads.Word(ctx.R6, 13762770u));
                ctx.R2 = (0x000000CCu);
                ctx.R2 = ctx.R2 << 3;
                // 0xCC<<3 = 0x660. R1 points at a halfword in the global block that selects the
                // column of the ROM table.
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R2 = (0x00000000u);
                ctx.R1 = (Loads.SignedHalfword(ctx.R1 + ctx.R2, 573710898u));
                // The column value is sign-extended and doubled into a byte offset, because the
                // table holds halfwords.
                ctx.R1 = ctx.R1 << 1;
                ctx.R2 = (0x00000032u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                // Each speed-stage row is 50 bytes (25 halfwords). Example: stage 2, column 3
                // gives 100 + 6 = 106, so the entry is read from 0x080F6860 + 0x6A = 0x080F68CA.
                ctx.R0 = ctx.R2 * ctx.R0;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 + ctx.R8;
                ctx.R2 = (0x00000000u);
                // The entry is read as signed. Zero means the entity does not act in this round
                // and goes to NextEntity.
                ctx.R0 = (Loads.SignedHalfword(ctx.R1 + ctx.R2, 3492859952u));
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R1 = (0x000000A4u);
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R0 = ctx.R4 + ctx.R1;
                    // Offset 0xA4<<1 = 0x148. A nonzero byte there also skips the entity.
                    ctx.R0 = (Memory.Read8(ctx.R0, 3509244202u));
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 4, 3, 2, 1);
                        ctx.R1 = (Loads.Halfword(ctx.R4, 470817808u));
                        ctx.R2 = (0x00003FFFu);
                        ctx.R0 = (ctx.R2);
                        // 0x3FFF clears bits 14 and 15 together before the halfword is written
                        // back.
                        ctx.R1 = (ctx.R1 & ctx.R0);
                        ctx.R0 = (0x00000000u);
                        Memory.Write16(ctx.R4, (ushort)ctx.R1);
                        ctx.R2 = (0x00000145u);
                        ctx.R1 = ctx.R4 + ctx.R2;
                        // 0x145 is the byte next to the 0x144 marker. It is zeroed using R0 = 0,
                        // loaded before R1 was reused.
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        left = ctx.R5; right = 0; result = left + right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = result < left; ctx.V = ((left ^ result) & (right ^ result) & 0x80000000u) != 0; ctx.R0 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080448BDu;
                        Funcs.TickStatusAndHealthRegen(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080448BCu)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        left = ctx.R5; right = 0; result = left + right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = result < left; ctx.V = ((left ^ result) & (right ^ result) & 0x80000000u) != 0; ctx.R0 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080448C3u;
                        // The entity is re-validated because the status/regeneration call may have
                        // made it invalid. An invalid result sends control to NextEntity.
                        Funcs.EntityIsValid(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080448C2u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of the returned value counts. Example: a return of
                        // 0x100 shifts to 0 and is treated as false.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            left = ctx.R5; right = 0; result = left + right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = result < left; ctx.V = ((left ^ result) & (right ^ result) & 0x80000000u) != 0; ctx.R0 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080448CFu;
                            Funcs.EnemyEvolution(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080448CEu)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            left = ctx.R5; right = 0; result = left + right; ctx.C = result < left; ctx.V = ((left ^ result) & (right ^ result) & 0x80000000u) != 0; ctx.R0 = result;
                            // MOVS R1,#0 supplies the second argument and sets Z. C and V keep the
                            // values from the copy of R5 just above.
                            ctx.R1 = (0x00000000u); ctx.N = false; ctx.Z = true;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080448D7u;
                            Funcs.RunMonsterAI(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080448D6u)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080448DBu;
                            Funcs.IsFloorOver(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080448DAu)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            left = ctx.R0; right = 0; result = left - right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = left >= right; ctx.V = ((left ^ right) & (left ^ result) & 0x80000000u) != 0;
                            // As soon as the floor is over, the rest of this entity's work and the
                            // remaining slots are abandoned.
                            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  goto FloorOverCheck; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            left = ctx.R5; right = 0; result = left + right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = result < left; ctx.V = ((left ^ result) & (right ^ result) & 0x80000000u) != 0; ctx.R0 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080448E7u;
                            Funcs.ExecuteEntityDungeonAction_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080448E6u)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080448EBu;
                            // This call receives whatever R0 the previous call left. R5 is not
                            // reloaded into R0 first.
                            Funcs.sub_8086AC0(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080448EAu)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // TryForcedLoss_Async is called with R0 = 0.
                            ctx.R0 = (0x00000000u); ctx.N = false; ctx.Z = true;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080448F1u;
                            Funcs.TryForcedLoss_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080448F0u)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080448F5u;
                            Funcs.IsFloorOver(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080448F4u)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            left = ctx.R0; right = 0; result = left - right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = left >= right; ctx.V = ((left ^ right) & (left ^ result) & 0x80000000u) != 0;
                            // This is the last floor check for the entity. If the floor is still
                            // not over, control falls through to NextEntity.
                            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  goto FloorOverCheck; }
                        }
                    }
                }
            }

            // Also the target of the skip paths above. Events are serviced once per slot step.
            NextEntity:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R7 = ctx.R7 + 1u;

            CheckEntity:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // CMP R7,#15. The branch below is BGT (Z clear and N equal to V), so slots 0..15 are
            // processed and the loop ends when R7 reaches 16.
            left = ctx.R7; right = 0x0000000Fu; result = left - right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = left >= right; ctx.V = ((left ^ right) & (left ^ result) & 0x80000000u) != 0;
            // Once past the last slot, the else-body is skipped and control reaches FloorOverCheck
            // as the normal loop exit.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                // R6 is loaded here, and ProcessEntity relies on it still holding the global
                // pointer's address.
                ctx.R6 = (0x0203B418u);
                ctx.R0 = (Loads.Word(ctx.R6, 1243761186u));
                ctx.R1 = ctx.R7 << 2;
                ctx.R2 = (0x0001358Cu);
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                // The slot's entity is read from base + 0x1358C + R7*4. Example: R7 = 3 reads base
                // + 0x13598.
                ctx.R5 = (Loads.Word(ctx.R0, 4026593280u));
                left = ctx.R5; right = 0; result = left + right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = result < left; ctx.V = ((left ^ result) & (right ^ result) & 0x80000000u) != 0; ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08044915u;
                Funcs.EntityIsValid(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044914u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                left = ctx.R0; right = 0; result = left - right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = left >= right; ctx.V = ((left ^ right) & (left ^ result) & 0x80000000u) != 0;
                // An invalid slot costs only the increment and does not call IsFloorOver.
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  goto NextEntity; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804491Fu;
                Funcs.IsFloorOver(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804491Eu)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                left = ctx.R0; right = 0; result = left - right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = left >= right; ctx.V = ((left ^ right) & (left ^ result) & 0x80000000u) != 0;
                // A valid entity is processed only while the floor is not over. Otherwise control
                // falls to FloorOverCheck.
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  goto ProcessEntity; }
            }

            // Reached after the main loop ends, or directly when a floor-over check succeeded.
            // IsFloorOver is asked again either way.
            FloorOverCheck:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08044929u;
            Funcs.IsFloorOver(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044928u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            left = ctx.R0; right = 0; result = left - right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = left >= right; ctx.V = ((left ^ right) & (left ^ result) & 0x80000000u) != 0;
            // Nonzero means the floor is over, so the second pass is skipped and the epilogue
            // runs.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R7 is reused as the slot index for the second pass, which also covers slots
                // 0..15.
                ctx.R7 = (0x00000000u);
                while (true) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = (0x0203B418u);
                    // The global pointer is re-read on every iteration instead of being cached in
                    // R6.
                    ctx.R0 = (Loads.Word(ctx.R0, 1242974742u));
                    ctx.R1 = ctx.R7 << 2;
                    ctx.R2 = (0x0001358Cu);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // R4 now holds the entity for this pass. R5 is free and is set to a byte
                    // address below.
                    ctx.R4 = (Loads.Word(ctx.R0, 4026593280u));
                    left = ctx.R4; right = 0; result = left + right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = result < left; ctx.V = ((left ^ result) & (right ^ result) & 0x80000000u) != 0; ctx.R0 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08044945u;
                    Funcs.EntityIsValid(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044944u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        ctx.R0 = (Loads.Word(ctx.R4 + 0x00000070u, 4784201u));
                        ctx.R1 = (0x000000A2u);
                        ctx.R1 = ctx.R1 << 1;
                        // R5 = entity info + 0x144, the marker byte that the main loop zeroes for
                        // entities reaching the speed-table step.
                        ctx.R5 = ctx.R0 + ctx.R1;
                        ctx.R0 = (Memory.Read8(ctx.R5, 3490566157u));
                        ctx.Z = ctx.R0 == 0;
                        // Only entities with a nonzero marker get end-of-turn effects.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            left = ctx.R4; right = 0; result = left + right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = result < left; ctx.V = ((left ^ result) & (right ^ result) & 0x80000000u) != 0; ctx.R0 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0804495Fu;
                            Funcs.DoEndOfTurnEffects_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804495Eu)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            left = ctx.R4; right = 0; result = left + right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = result < left; ctx.V = ((left ^ result) & (right ^ result) & 0x80000000u) != 0; ctx.R0 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08044965u;
                            // End-of-turn effects can invalidate the entity. If that happens, the
                            // evolution call and the marker clear are both skipped.
                            Funcs.EntityIsValid(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044964u)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                left = ctx.R4; right = 0; result = left + right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = result < left; ctx.V = ((left ^ result) & (right ^ result) & 0x80000000u) != 0; ctx.R0 = result;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08044971u;
                                Funcs.EnemyEvolution(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044970u)) { return; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R0 = (0x00000000u);
                                // The marker is cleared only after EnemyEvolution returns, and
                                // only on the still-valid path.
                                Memory.Write8(ctx.R5, (byte)ctx.R0);
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R7 = ctx.R7 + 1u;
                    // The same signed greater-than-15 test as the main loop. Here it is checked
                    // after the increment, so the body always runs for slot 0.
                    left = ctx.R7; right = 0x0000000Fu; result = left - right; ctx.N = (result & 0x80000000u) != 0; ctx.Z = result == 0; ctx.C = left >= right; ctx.V = ((left ^ right) & (left ^ result) & 0x80000000u) != 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // POP {R3} ; MOV R8,R3
            ctx.R3 = Memory.Read32(ctx.R13, 3169893616u);
            ctx.R13 = ctx.R13 + 4u;
            ctx.R8 = (ctx.R3);
            // POP {R4-R7}
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(popBase + 12u, 1191200512u);
            // The four-word burst refund mirrors the push. R13 then points at the saved return
            // address.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4); ctx.R13 = popBase + 16u;
            // POP {R0} ; BX R0
            ctx.R0 = Memory.Read32(ctx.R13, 1073692671u);
            ctx.R13 = ctx.R13 + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // The normal return matches the caller's address and needs no action. Any other target
            // is treated as a computed jump.
            if ((target & ~1u) != _return) {
                // The unsigned subtraction wraps for lower addresses, so only targets from
                // 0x08044822 to 0x08044993 (inside this function's own code) raise the jump error.
                if ((target & ~1u) - 0x08044822u < 0x172u) { throw Recomp.JumpError("sub_8044820_Async", 0x08044982u, target); }
                // Targets outside this function's range are handed to the dispatcher together with
                // the current register state.
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
