/*
 * Decides what happens when the entity passed in R0 interacts with the tile it stands on, keeping
 * guest registers, N/Z/C/V flags and the cycle count in ctx and Scheduler. It saves R4–R9 on the
 * guest stack, checks the entity with EntityIsValid, fetches its tile, and, under IqSkillIsEnabled
 * skill 13, may call sub_804AE84. It then reads the tile's object from offset 20 and dispatches on
 * GetEntityType through a word table. One table target handles traps through GetTrapInfo,
 * IqSkillIsEnabled skill 19, UpdateTrapsVisibility and TryTriggerTrap, and another calls
 * MonTryPickUpItem. Every non-unwinding path ends in one shared epilogue that restores the saved
 * registers and returns through the popped address.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Arguments and results travel in ctx registers: R0 holds the entity on entry, and R4
            /// keeps that entity for the whole body, so every callee gets it back in R0.
            /// </summary>
            public static void TryInteractWithTile(RecompContext ctx) {
                // Bit 0 of R14 is cleared so the popped return address can be compared with it at
                // the end; a match means a plain return to the caller.
                uint oldRa = ctx.R14 & 4294967294U;
                // Cycles are charged before anything else, so pending scheduler events are handled
                // at entry before any guest memory changes.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 4, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Five words are pushed as one 20-byte block (R4–R7 at the lowest addresses, then
                // R14), and the cycle cost is then lowered by SequentialSaving for the five
                // sequential stores.
                uint sp0 = ctx.R13;
                uint sp1 = sp0 - 20;
                Memory.Write32(sp1, ctx.R4);
                Memory.Write32(sp1 + 4, ctx.R5);
                Memory.Write32(sp1 + 8, ctx.R6);
                Memory.Write32(sp1 + 12, ctx.R7);
                Memory.Write32(sp1 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 5);
                ctx.R13 -= 20;
                // R8 and R9 are pushed by first copying them into R6 and R7, so this copy must
                // come after R6 and R7 are already saved.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                uint sp2 = ctx.R13;
                uint sp3 = sp2 - 8;
                Memory.Write32(sp3, ctx.R6);
                Memory.Write32(sp3 + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp3, 2);
                ctx.R13 -= 8;
                // Adding zero copies R0 into R4 and sets the flags; with a zero operand, C and V
                // always come out false.
                uint cnt0 = ctx.R0, sum0 = unchecked(cnt0 + 0U);
                ctx.N = (int)sum0 < 0;
                ctx.Z = sum0 == 0U;
                ctx.C = sum0 < cnt0;
                ctx.V = (int)((cnt0 ^ sum0) & (0U ^ sum0)) < 0;
                ctx.R4 = sum0;
                // R6 keeps the word at entity+112 for later byte reads at offsets 228 and 6; no
                // callee is handed it.
                ctx.R6 = Loads.Word(ctx.R4 + 112, 4242865380U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address with bit 0 set, and TryResumeAt gets the same value
                // with bit 0 cleared (134698777 becomes 134698776).
                ctx.R14 = 134698777;
                Funcs.EntityIsValid(ctx);
                // While unwinding, the method returns at once unless this resume point is the
                // target, and it skips the epilogue, so the guest stack is left unchanged.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134698776U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so the zero test
                // reads the callee's byte-sized answer; a zero result sends the entity straight to
                // the epilogue.
                ctx.R0 = ctx.R0 << 24;
                uint valid0 = ctx.R0, diff0 = unchecked(valid0 - 0U);
                ctx.N = (int)diff0 < 0;
                ctx.Z = diff0 == 0U;
                ctx.C = valid0 >= 0U;
                ctx.V = (int)((valid0 ^ 0U) & (valid0 ^ diff0)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A160;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The entity goes back into R0 because R0 was overwritten by the EntityIsValid
                // result.
                uint cnt1 = ctx.R4, sum1 = unchecked(cnt1 + 0U);
                ctx.N = (int)sum1 < 0;
                ctx.Z = sum1 == 0U;
                ctx.C = sum1 < cnt1;
                ctx.V = (int)((cnt1 ^ sum1) & (0U ^ sum1)) < 0;
                ctx.R0 = sum1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134698789;
                Funcs.GetTileAtEntitySafe(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134698788U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R5 holds the tile from GetTileAtEntitySafe and is dereferenced at offset 20
                // further on.
                ctx.R5 = ctx.R0;
                uint cnt1b = ctx.R4, sum1b = unchecked(cnt1b + 0U);
                ctx.C = sum1b < cnt1b;
                ctx.V = (int)((cnt1b ^ sum1b) & (0U ^ sum1b)) < 0;
                ctx.R0 = sum1b;
                // N and Z here come from loading 13, while C and V come from the add above,
                // matching what each step sets.
                ctx.R1 = 13;
                ctx.N = (int)(ctx.R1 & 0x80000000U) != 0;
                ctx.Z = ctx.R1 == 0U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134698799;
                Funcs.IqSkillIsEnabled(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134698798U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // A false skill-13 check skips the held-item block and goes straight to the tile's
                // object.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0U;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08049EFE;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R6;
                ctx.R0 += 228;
                // A byte value of 3 at R6+228 also skips the block; only the Z flag of the
                // subtraction is used.
                ctx.R0 = Memory.Read8(ctx.R0, 3490304009U);
                uint val0 = ctx.R0, sum2 = unchecked(val0 - 3);
                ctx.Z = sum2 == 0U;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08049EFE;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint cnt2 = ctx.R4, sum3 = unchecked(cnt2 + 0U);
                ctx.C = sum3 < cnt2;
                ctx.V = (int)((cnt2 ^ sum3) & (0U ^ sum3)) < 0;
                ctx.R0 = sum3;
                ctx.R1 = 9;
                ctx.N = (int)(ctx.R1 & 0x80000000U) != 0;
                ctx.Z = ctx.R1 == 0U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134698823;
                // HasHeldItem is called with the entity and 9; a nonzero answer skips sub_804AE84.
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134698822U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                var rd = ctx.R0;
                ctx.Z = rd == 0U;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08049EFE;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // sub_804AE84 receives entity+4, not the entity itself; for example, an entity at
                // 0x02001000 passes 0x02001004.
                uint cnt3 = ctx.R4, sum4 = unchecked(cnt3 + 4U);
                ctx.N = (int)sum4 < 0;
                ctx.Z = sum4 == 0U;
                ctx.C = sum4 < cnt3;
                ctx.V = (int)((cnt3 ^ sum4) & (4U ^ sum4)) < 0;
                ctx.R0 = sum4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134698835;
                Funcs.sub_804AE84(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134698834U)) {
                    return;
                }
            L_08049EFE:;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R5 now switches from the tile to the word at tile+20; zero means no object,
                // which ends the interaction.
                ctx.R5 = Loads.Word(ctx.R5 + 20, 3495546969U);
                uint sum5 = ctx.R5, sum6 = unchecked(sum5 - 0);
                ctx.N = (int)sum6 < 0;
                ctx.Z = sum6 == 0U;
                // Comparing with zero never borrows, so C is always set here.
                ctx.C = sum5 >= 0;
                ctx.V = (int)((sum5 ^ 0) & (sum5 ^ sum6)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A160;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint cnt4 = ctx.R5, sum7 = unchecked(cnt4 + 0U);
                ctx.N = (int)sum7 < 0;
                ctx.Z = sum7 == 0U;
                ctx.C = sum7 < cnt4;
                ctx.V = (int)((cnt4 ^ sum7) & (0U ^ sum7)) < 0;
                ctx.R0 = sum7;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134698847;
                // GetEntityType receives the object from tile+20, and its result in R0 selects the
                // table slot.
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134698846U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var val1 = ctx.R0;
                var sum8 = unchecked(val1 - 5);
                ctx.N = (int)sum8 < 0;
                ctx.Z = sum8 == 0U;
                ctx.C = val1 >= 5;
                ctx.V = (int)((val1 ^ 5) & (val1 ^ sum8)) < 0;
                // C set and Z clear means the type is above 5 as an unsigned value, so only types
                // 0 to 5 reach the table.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A160;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table slot is 4 bytes, so type 3 becomes offset 12 and reads the word at
                // 134698864 + 12.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134698864;
                var offset = ctx.R0; var basePointer = ctx.R1;
                var addr0 = unchecked(offset + basePointer);
                ctx.N = (int)addr0 < 0;
                ctx.Z = addr0 == 0U;
                ctx.C = addr0 < offset;
                ctx.V = (int)((offset ^ addr0) & (basePointer ^ addr0)) < 0;
                ctx.R0 = addr0;
                ctx.R0 = Loads.Word(ctx.R0, 1466980208U);
                var sw_offset = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of the loaded word is masked off before matching, so only the address part
                // selects a case.
                switch (sw_offset & 0xFFFFFFFEU) {
                    // A table word that matches none of the three targets raises a switch error
                    // naming this routine and the reading address instead of jumping anywhere.
                    default: throw Recomp.SwitchError("TryInteractWithTile", 134698858U, sw_offset);
                    case 134699020U: goto L_0804A160;
                    case 134698888U: goto L_0804A0A8;
                    case 134699014U: goto L_0804A0E0;
                }
            L_0804A0A8:;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint cnt5 = ctx.R5, sum9 = unchecked(cnt5 + 0U);
                ctx.N = (int)sum9 < 0;
                ctx.Z = sum9 == 0U;
                ctx.C = sum9 < cnt5;
                ctx.V = (int)((cnt5 ^ sum9) & (0U ^ sum9)) < 0;
                ctx.R0 = sum9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134698895;
                // The object is passed to GetTrapInfo, and the result is kept in R7 and later read
                // at offset 1.
                Funcs.GetTrapInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134698894U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                // R8 and R9 are cleared together and act as local flags: R8 marks that a trap may
                // fire, and a nonzero R9 blocks firing.
                ctx.R7 = ctx.R0;
                ctx.R0 = 0U;
                ctx.R8 = ctx.R0;
                ctx.R9 = ctx.R0;
                uint cnt6 = ctx.R4, sum10 = unchecked(cnt6 + 0U);
                ctx.C = sum10 < cnt6;
                ctx.V = (int)((cnt6 ^ sum10) & (0U ^ sum10)) < 0;
                ctx.R0 = sum10;
                // This second check of IqSkillIsEnabled uses skill 19.
                ctx.R1 = 19;
                ctx.N = (int)(ctx.R1 & 0x80000000U) != 0;
                ctx.Z = ctx.R1 == 0U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134698911;
                Funcs.IqSkillIsEnabled(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134698910U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                var val2 = ctx.R0;
                ctx.Z = val2 == 0U;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A0EE;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R5;
                ctx.R1 += 32;
                // The byte at object+32 is read through R1, so the later store writes the same
                // address.
                ctx.R0 = Memory.Read8(ctx.R1, 3506819333U);
                var val3 = ctx.R0;
                var sum11 = unchecked(val3 - 0);
                ctx.Z = sum11 == 0U;
                ctx.C = val3 >= 0;
                ctx.V = (int)((val3 ^ 0) & (val3 ^ sum11)) < 0;
                // The visibility update runs only when the byte is still zero, so an object
                // already marked is never updated twice.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A0EE;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                // The byte at object+32 is set to 1 before UpdateTrapsVisibility runs, so the
                // update already sees the new value.
                ctx.R0 = 1;
                ctx.N = (int)(ctx.R0 & 0x80000000U) != 0;
                ctx.Z = (ctx.R0 & 0xFFFFFFFFU) == 0;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134698935;
                Funcs.UpdateTrapsVisibility(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134698934U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R9 = 1 makes the check at L_0804A154 skip TryTriggerTrap after this first
                // reveal.
                ctx.R0 = 1;
                ctx.R9 = ctx.R0;
            L_0804A0EE:;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                var addr1 = ctx.R7;
                // The byte at trap info +1 selects a branch: 0 stays here, 1 and 2 are tested at
                // L_0804A118 and L_0804A136, and other values fall through to the R8 check with R8
                // still 0.
                ctx.R0 = Memory.Read8(addr1 + 1, 3507015944U);
                var val4 = ctx.R0;
                ctx.Z = val4 == 0U;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A118;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 32;
                // Case 0 reads object+32 again, so a byte set to 1 by the reveal above counts
                // here.
                ctx.R0 = Memory.Read8(ctx.R0, 3490762768U);
                var sw_val0 = ctx.R0;
                ctx.Z = sw_val0 == 0U;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A144;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // With object+32 nonzero, a zero byte at R6+6 jumps past the R8 check to the R9
                // check.
                ctx.R0 = Memory.Read8(ctx.R6 + 6, 3507343629U);
                var val5 = ctx.R0;
                ctx.Z = val5 == 0U;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A144;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Jumping to L_0804A154 makes the trigger depend on R9 alone.
                goto L_0804A154;
            L_0804A118:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R0 still holds the byte from trap info +1, because no instruction since that
                // load has written R0.
                var val6 = ctx.R0;
                var sum13 = unchecked(val6 - 1);
                ctx.Z = sum13 == 0U;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A136;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Case 1 is the reverse of case 0: a nonzero byte at R6+6 leads to the R9 check,
                // and zero leads out through the R8 check.
                ctx.R0 = Memory.Read8(ctx.R6 + 6, 3490172935U);
                var val7 = ctx.R0;
                ctx.Z = val7 == 0U;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A144;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0804A154;
            L_0804A136:;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var val8 = ctx.R0;
                // Case 2 subtracts 2 from the same byte; any other value goes to the R8 check,
                // where R8 is still 0 and ends the routine.
                var sum14 = unchecked(val8 - 2);
                ctx.Z = sum14 == 0U;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A144;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Case 2 sets R8 when the byte at R6+6 is zero, so case 2 is the only path where
                // R8 can be 1.
                ctx.R0 = Memory.Read8(ctx.R6 + 6, 3506557185U);
                var val9 = ctx.R0;
                ctx.Z = val9 == 0U;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A144;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.R8 = ctx.R0;
            L_0804A144:;
                // R8 of 0 ends the routine without a trigger, so case 2 with a nonzero byte at
                // R6+6 and unknown values of trap info +1 never trigger.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                var rd0 = ctx.R0;
                var sum15 = unchecked(rd0 - 0);
                ctx.N = (int)sum15 < 0;
                ctx.Z = sum15 == 0U;
                ctx.C = rd0 >= 0;
                ctx.V = (int)((rd0 ^ 0) & (rd0 ^ sum15)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A160;
                }
            L_0804A154:;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // All trigger paths pass through this check, so a trap revealed just now by the
                // skill-19 path never fires on the same call.
                ctx.R0 = ctx.R9;
                var rd1 = ctx.R0;
                var sum16 = unchecked(rd1 - 0);
                ctx.N = (int)sum16 < 0;
                ctx.Z = sum16 == 0U;
                ctx.C = rd1 >= 0;
                ctx.V = (int)((rd1 ^ 0) & (rd1 ^ sum16)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804A160;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // TryTriggerTrap gets R0 = entity, R1 = entity+4, R2 = 0 and R3 = 1.
                ctx.R1 = ctx.R4 + 4;
                uint cnt8 = ctx.R4, sum17 = unchecked(cnt8 + 0U);
                ctx.C = sum17 < cnt8;
                ctx.V = (int)((cnt8 ^ sum17) & (0U ^ sum17)) < 0;
                ctx.R0 = sum17;
                ctx.R2 = 0U;
                ctx.R3 = 1;
                ctx.N = (int)(ctx.R3 & 0x80000000U) != 0;
                ctx.Z = ctx.R3 == 0U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134699013;
                Funcs.TryTriggerTrap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134699012U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0804A160;
            L_0804A0E0:;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // This table target calls MonTryPickUpItem with the entity and then leaves through
                // the epilogue.
                uint cnt9 = ctx.R4, sum18 = unchecked(cnt9 + 0U);
                ctx.N = (int)sum18 < 0;
                ctx.Z = sum18 == 0U;
                ctx.C = sum18 < cnt9;
                ctx.V = (int)((cnt9 ^ sum18) & (0U ^ sum18)) < 0;
                ctx.R0 = sum18;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134699021;
                Funcs.MonTryPickUpItem(ctx);
                // The test is the reverse of the other resume checks: a normal return or a
                // successful resume goes to the epilogue, and a failed resume falls to the bare
                // return.
                if (!Recomp.IsUnwinding || Recomp.TryResumeAt(134699020U)) {
                    goto L_0804A160;
                }
                return;
            L_0804A160:;
                // Pops run in reverse push order: first the R8/R9 pair at the stack top, then
                // R4–R7, then the return address, restoring R13 to its entry value.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                uint sp4 = ctx.R13;
                uint sp5 = sp4;
                ctx.R3 = Memory.Read32(sp5, 1184974497U);
                ctx.R4 = Memory.Read32(sp5 + 4, 1184974497U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp5, 2);
                ctx.R13 = sp4 + 8;
                // The high registers come back through R3 and R4 because the following pop
                // rewrites R4 anyway.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                uint sp6 = ctx.R13;
                uint sp7 = sp6;
                ctx.R4 = Memory.Read32(sp7, 1191200512U);
                ctx.R5 = Memory.Read32(sp7 + 4, 1191200512U);
                ctx.R6 = Memory.Read32(sp7 + 8, 1191200512U);
                ctx.R7 = Memory.Read32(sp7 + 12, 1191200512U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp7, 4);
                ctx.R13 = sp6 + 16;
                uint sp8 = ctx.R13;
                uint sp9 = sp8;
                // The return address is popped into R0, matching the R14 value pushed at entry
                // unless a callee changed that stack slot.
                ctx.R0 = Memory.Read32(sp9, 3044062576U);
                ctx.R13 = sp8 + 4;
                uint addr2 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(addr2, (addr2 & 1) > 0);
                // If the popped address equals the caller's R14, the method simply returns to the
                // C# caller.
                if ((addr2 & 0xFFFFFFFEU) != oldRa) {
                    // A differing target inside this routine's own address span cannot be reached
                    // as a method, so it raises a jump error instead.
                    if ((addr2 & 0xFFFFFFFEU) >= 134698762U && (addr2 & 0xFFFFFFFEU) < 134699032U) {
                        throw Recomp.JumpError("TryInteractWithTile", 134699030U, addr2);
                    }
                    // Any other differing target is handed to Recomp.IndirectJump with the full
                    // address, including bit 0.
                    Recomp.IndirectJump(ctx, addr2);
                }
            }
        }
    }
}
