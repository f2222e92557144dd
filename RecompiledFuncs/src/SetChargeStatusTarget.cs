/*
 * Two routines run against an emulated register context. Every value lives in ctx registers R0–R14
 * and the N, Z, C, V flags, memory goes through Memory and Loads, and Scheduler.Cycles is charged
 * per block, with HandleEvents run whenever it reaches Scheduler.NextEvent. SetChargeStatusTarget
 * takes R0, R1, a byte in R2, R3 and one stack word, and checks the entity in R1 with
 * EntityIsValid. It then writes the R2 byte and related fields into the record whose pointer sits
 * at entity+112, shows messages, and may run frame actions in a loop. sub_8079764 takes an entity
 * in R0 and clears three of those same bytes unless the byte at record+192 is 1 or 12. Both save
 * registers on the emulated stack and restore them before returning through the saved return
 * address; each call out sets R14 to its resume point and returns early when unwinding cannot
 * resume there.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using Loads = LibRecomp.Loads;

namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// R2 is cut to its low byte and kept in R6 as the value that is compared and stored
        /// throughout; the entity in R1 stays in R7 and is passed to every call out.
        /// </summary>
        public static void SetChargeStatusTarget(RecompContext ctx) {
            // The low bit is cleared so the final comparison with the popped return value ignores
            // the state bit; a match means the method simply returns to its C# caller.
            uint origReturnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += ROMFetch(8, 2, 2, 0, 0);
            // Events are checked here before any work and again once per pass of each loop (L11
            // and L31).
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint sp = ctx.R13;

            // Pushes R4–R7 and the return address R14, 20 bytes; the epilogue at L32 pops the same
            // five words in the same order, so both must change together.
            sp -= 20u;
            uint tmp;

            tmp = ctx.R4;
            Memory.Write32(sp + 0u, tmp);
            tmp = ctx.R5;
            Memory.Write32(sp + 4u, tmp);
            tmp = ctx.R6;
            Memory.Write32(sp + 8u, tmp);
            tmp = ctx.R7;
            Memory.Write32(sp + 12u, tmp);
            tmp = ctx.R14;
            Memory.Write32(sp + 16u, tmp);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);;
            ctx.R13 = sp;
            // R8 and R9 are copied through R6 and R7 and pushed as a second 8-byte block, making a
            // 28-byte frame: old R8 at sp+0, old R9 at sp+4, then R4, R5, R6, R7 and the return
            // address at sp+8 through sp+24.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            sp = ctx.R13;

            sp -= 8u;

            tmp = ctx.R6;
            Memory.Write32(sp + 0u, tmp);
            tmp = ctx.R7;
            Memory.Write32(sp + 4u, tmp);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);;
            ctx.R13 = sp;
            // Arguments move into registers preserved across the calls below: R0 to R9, R1 to R7,
            // R3 to R8. R2 is shifted left then right by 24 so R6 keeps only its low byte, e.g.
            // 0x1234560C gives 12.
            ctx.R9 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R8 = ctx.R3;
            ctx.R2 = ctx.R2 << 24;
            ctx.R6 = ctx.R2 >> 24;
            uint tmp_6, tmp_7;

            tmp = ctx.R7;
            tmp_6 = ctx.R7;
            tmp_7 = 0u;
            // Adding zero copies R7 into R0 while setting N and Z from the value; C and V always
            // come out false. The same pattern recurs before later calls.
            ctx.N = ((int)(tmp = tmp_6 + tmp_7) < 0); ctx.Z = (tmp == 0u); ctx.C = (tmp < tmp_6);
            ctx.V = (int)((tmp_6 ^ tmp) & (tmp_7 ^ tmp)) < 0;
            ctx.R0 = tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8079631u;
            Funcs.EntityIsValid(ctx);
            // If IsUnwinding is set and TryResumeAt refuses 0x8079630, the method returns at once
            // without restoring the stack or saved registers; every call below follows this
            // pattern.
            if (IsUnwinding && !TryResumeAt(0x8079630u))
                return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of EntityIsValid's result counts: after the shift by 24, zero goes
            // through L0 straight to the epilogue without touching the record.
            ctx.R0 = ctx.R0 << 24;
            tmp_6 = ctx.R0;
            tmp_7 = 0u;
            ctx.N = ((int)(tmp = tmp_6 - tmp_7) < 0); ctx.Z = (tmp == 0u);
            ctx.C = (tmp_6 >= tmp_7);
            ctx.V = (int)((tmp_6 ^ tmp_7) & (tmp_6 ^ tmp)) < 0;
            if (ctx.Z)
                goto L0;
            else
                goto L1;
        L1:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L2;
        L0:
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L32;
        L2:
            Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            // R5 holds the word at entity+112, the record from which all later offsets are taken
            // (+160, +192, +193, +194, +255, +280, +330, +372).
            ctx.R5 = Loads.Word(address: (ctx.R7 + 112), 473504825u);
            // SubstitutePlaceholderStringTags gets R0 = 0x202DF98, R1 = entity and R2 = 0; nothing
            // in its result is used afterwards.
            ctx.R0 = 0x202DF98u;
            tmp = ctx.R7;
            tmp_6 = ctx.R7;
            tmp_7 = 0u;
            ctx.C = ((tmp = tmp_6 + tmp_7) < tmp_6); 
            ctx.V = (int)((tmp_6 ^ tmp) & (tmp_7 ^ tmp)) < 0;
            ctx.R1 = tmp;
            tmp = 0u;
            ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0u);
            ctx.R2 = tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8079645u;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (IsUnwinding && !TryResumeAt(0x8079644u))
                return;
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 192u;
            // Compares the byte already at record+192 with R6. Only when they match and the value
            // is 12 does the method show a message and return early: stored 12 with R6 = 12 goes
            // to L7, while stored 12 with R6 = 1 falls to L9 and writes.
            ctx.R0 = Memory.Read8(address: (ctx.R0), 3507278092u);
            tmp = ctx.R0 - ctx.R6;
            ctx.Z = (tmp == 0u);
            if (ctx.Z)
                goto L3;
            else
                goto L4;
        L4:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L9;
        L3:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            tmp = ctx.R6 - 12u;
            ctx.Z = (tmp == 0u);
            if (ctx.Z)
                goto L7;
            else
                goto L8;
        L8:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L9;
        L7:
            Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x80FC074u;
            // The message call gets R0 = the saved R0 argument, R1 = entity and R2 = the word read
            // from 0x80FC074.
            ctx.R2 = Loads.Word(address: (ctx.R0), 473504825u);
            ctx.R0 = ctx.R9;
            ctx.R1 = ctx.R7;
            tmp_6 = ctx.R7;
            tmp_7 = 0u;
            ctx.N = ((int)(tmp = tmp_6 + tmp_7) < 0); ctx.Z = (tmp == 0u);
            ctx.C = (tmp < tmp_6);
            ctx.V = (int)((tmp_6 ^ tmp) & (tmp_7 ^ tmp)) < 0;
            ctx.R1 = tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807965Fu;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x807965Eu))
                return;
            // After this message the path jumps to L32, so none of the record writes below happen
            // for a repeated 12.
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L32;
        L9:
            Scheduler.Cycles += ROMFetch(7, 1, 1, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 192u;
            // Stores R6 at record+192, then sets up a search. R4 is the index, R0 is the address
            // of slot R4 among four 8-byte slots from record+280, and R2 = R6 - 7 is kept for the
            // range tests at L13.
            Memory.Write8(address: (ctx.R0), value: (byte)ctx.R6);
            ctx.R4 = 0u;
            ctx.R1 = 140u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R5 + ctx.R1;
            ctx.R2 = ctx.R6 - 7u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L10;
        L11:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Once R4 becomes 4, the signed greater-than test against 3 leaves through L12 without
            // writing record+194.
            ctx.R4 = ctx.R4 + 1;
            tmp = ctx.R4;
            tmp_6 = ctx.R4;
            tmp_7 = 3u;
            ctx.N = ((int)(tmp = tmp_6 - tmp_7) < 0); ctx.Z = (tmp == 0u);
            ctx.V = (int)((tmp_6 ^ tmp_7) & (tmp_6 ^ tmp)) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
                goto L12;
            else
                goto L14;
        L12:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L13;
        L14:
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            // Slot address is record + 280 + R4 * 8, e.g. R4 = 2 gives record+296.
            ctx.R0 = ctx.R4 << 3;
            ctx.R1 = 140u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R5 + ctx.R0;
            goto L10;
        L10:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // The slot address itself, not a loaded value, is compared with the R3 argument held
            // in R8. If R8 equals record+296, the byte at record+194 becomes 2.
            tmp = ctx.R0 - ctx.R8;
            ctx.Z = (tmp == 0u);
            if (!ctx.Z)
                goto L19;
            else
                goto L15;
        L19:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L11;
        L15:
            Scheduler.Cycles += ROMFetch(2, 1, 0, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 194u;
            Memory.Write8(address: (ctx.R0), value: (byte)ctx.R4);
            goto L13;
        L13:
            Scheduler.Cycles += ROMFetch(8, 1, 1, 0, 0);
            // Every path from L9 sets record+330 to 1 and then clears R4, which ends up as the
            // second argument to sub_8041BD0.
            ctx.R1 = 165u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R5 + ctx.R1;
            ctx.R1 = 1u;
            Memory.Write8(address: (ctx.R0), value: (byte)ctx.R1);
            ctx.R4 = 0u;
            // R6 - 7 as an unsigned byte is 0 or 1 only for R6 of 7 or 8. Those values go to L21,
            // which stores R1 (still 1) at record+255 and sets R4 to 1; R6 = 6 gives 255 and skips
            // it.
            ctx.R0 = ctx.R2 << 24;
            ctx.R0 = ctx.R0 >> 24;
            tmp_6 = ctx.R0;
            tmp_7 = 1u;
            tmp = tmp_6 - tmp_7;
            ctx.Z = (tmp == 0u);
            ctx.C = (tmp_6 >= tmp_7);
            if (ctx.C && !ctx.Z)
                goto L16;
            else
                goto L21;
        L16:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L17;
        L21:
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 255u;
            Memory.Write8(address: (ctx.R0), value: (byte)ctx.R1);
            ctx.R4 = 1u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L18;
        L17:
            Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 - 9u;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            tmp_6 = ctx.R0;
            tmp_7 = 1u;
            tmp = tmp_6 - tmp_7;
            ctx.Z = (tmp == 0u);
            ctx.C = (tmp_6 >= tmp_7);
            if (ctx.C && !ctx.Z)
                goto L23;
            else
                goto L22;
        L23:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L18;
        L22:
            Scheduler.Cycles += ROMFetch(3, 1, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 255u;
            ctx.R0 = 2u;
            Memory.Write8(address: (ctx.R1), value: (byte)ctx.R0);
            goto L18;
        L18:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // For R6 = 1, CalculateStatusTurns runs with R0 = entity, R1 = 0x80F4E9C and R2 = 0.
            // Its result plus one is stored at record+193, and the word at record+160 is cleared.
            tmp = ctx.R6 - 1u;
            ctx.Z = (tmp == 0u);
            if (ctx.Z)
                goto L24;
            else
                goto L25;
        L25:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L26;
        L24:
            Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            ctx.R1 = 0x80F4E9Cu;
            tmp_6 = ctx.R7;
            tmp_7 = 0u;
            ctx.C = ((tmp = tmp_6 + tmp_7) < tmp_6);
            ctx.V = (int)((tmp_6 ^ tmp) & (tmp_7 ^ tmp)) < 0;
            ctx.R0 = tmp;
            tmp = 0u;
            ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0u);
            ctx.R2 = tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80796D5u;
            Funcs.CalculateStatusTurns(ctx);
            if (IsUnwinding && !TryResumeAt(0x80796D4u))
                return;
            Scheduler.Cycles += ROMFetch(5, 2, 1, 0, 0);
            ctx.R0 = ctx.R0 + 1;
            ctx.R2 = ctx.R5;
            ctx.R2 = ctx.R2 + 193u;
            ctx.R1 = 0u;
            // Only the low 8 bits of result+1 are stored, so a result of 255 is stored as 0.
            Memory.Write8(address: (ctx.R2), value: (byte)ctx.R0);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 160u;
            Memory.Write32(address: (ctx.R0), value: ctx.R1);
            goto L26;
        L26:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // R6 = 12 takes the same route with R1 = 0x80F4EA0 but leaves record+160 untouched.
            tmp = ctx.R6 - 12u;
            ctx.Z = (tmp == 0u);
            if (ctx.Z)
                goto L27;
            else
                goto L28;
        L28:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L29;
        L27:
            Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            ctx.R1 = 0x80F4EA0u;
            tmp_6 = ctx.R7;
            tmp_7 = 0u;
            ctx.C = ((tmp = tmp_6 + tmp_7) < tmp_6);
            ctx.V = (int)((tmp_6 ^ tmp) & (tmp_7 ^ tmp)) < 0;
            ctx.R0 = tmp;
            tmp = 0u;
            ctx.N = ((int)tmp < 0); ctx.Z = (tmp == 0u);
            ctx.R2 = tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80796F3u;
            Funcs.CalculateStatusTurns(ctx);
            if (IsUnwinding && !TryResumeAt(0x80796F2u))
                return;
            Scheduler.Cycles += ROMFetch(3, 1, 0, 0, 0);
            ctx.R0 = ctx.R0 + 1;
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 193u;
            Memory.Write8(address: (ctx.R1), value: (byte)ctx.R0);
            goto L29;
        L29:
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            // sub_8041BD0 gets the entity and R4, which is 1 only when R6 was 7 or 8.
            ctx.R0 = ctx.R7;
            ctx.R1 = ctx.R4;
            tmp = ctx.R4;
            tmp_6 = ctx.R4;
            tmp_7 = 0u;
            ctx.N = ((int)(tmp = tmp_6 + tmp_7) < 0); ctx.Z = (tmp == 0u);
            ctx.C = (tmp < tmp_6);
            ctx.V = (int)((tmp_6 ^ tmp) & (tmp_7 ^ tmp)) < 0;
            ctx.R1 = tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8079703u;
            Funcs.sub_8041BD0(ctx);
            if (IsUnwinding && !TryResumeAt(0x8079702u))
                return;
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 2, 0, 1);
            ctx.R0 = ctx.R9;
            tmp = ctx.R7;
            tmp_6 = ctx.R7;
            tmp_7 = 0u;
            ctx.N = ((int)(tmp = tmp_6 + tmp_7) < 0); ctx.Z = (tmp == 0u);
            ctx.C = (tmp < tmp_6);
            ctx.V = (int)((tmp_6 ^ tmp) & (tmp_7 ^ tmp)) < 0;
            ctx.R1 = tmp;
            // sp+28 is the first word above the 28-byte frame, so R2 is the word the caller left
            // on its stack. The message call also gets R0 = saved R0 argument and R1 = entity.
            ctx.R2 = Loads.Word(address: (ctx.R13 + 28), 4260691444u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807970Du;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x807970Cu))
                return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R7;
            tmp = ctx.R7;
            tmp_6 = ctx.R7;
            tmp_7 = 0u;
            ctx.N = ((int)(tmp = tmp_6 + tmp_7) < 0); ctx.Z = (tmp == 0u);
            ctx.C = (tmp < tmp_6);
            ctx.V = (int)((tmp_6 ^ tmp) & (tmp_7 ^ tmp)) < 0;
            ctx.R0 = tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8079713u;
            Funcs.UpdateStatusIconFlags(ctx);
            if (IsUnwinding && !TryResumeAt(0x8079712u))
                return;
            Scheduler.Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
            // R6 is reused as the limit 51199, since the byte value is no longer needed; R4 counts
            // frame passes from 0.
            ctx.R4 = 0u;
            ctx.R6 = 51199u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L30;
        L31:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Each pass calls DungeonRunFrameActions with R0 = 83 and then adds one to R4.
            ctx.R0 = 83u;
            ctx.N = ((int)ctx.R0 < 0); ctx.Z = (ctx.R0 == 0u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807972Bu;
            Funcs.DungeonRunFrameActions(ctx);
            if (IsUnwinding && !TryResumeAt(0x807972Au))
                return;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 1;
            goto L30;
        L30:
            Scheduler.Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
            // The loop stops once R4 is signed-greater than 399, so it makes at most 400 passes:
            // R4 = 399 still runs a pass, and R4 = 400 leaves through L35.
            ctx.R0 = 399u;
            tmp = ctx.R4;
            tmp_6 = ctx.R4;
            tmp_7 = ctx.R0;
            ctx.N = ((int)(tmp = tmp_6 - tmp_7) < 0); ctx.Z = (tmp == 0u);
            ctx.C = (tmp_6 >= tmp_7);
            ctx.V = (int)((tmp_6 ^ tmp) & (tmp_6 ^ tmp_7)) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
                goto L35;
            else
                goto L36;
        L35:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L32;
        L36:
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            // R1 starts at 1 as the stop flag and is cleared only when record+255 holds 1 and the
            // word at record+372 is signed less than or equal to 51199. Both are read again on
            // every pass, so a change made during DungeonRunFrameActions ends the loop at the next
            // check.
            ctx.R1 = 1u;
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 255u;
            ctx.R0 = Memory.Read8(address: (ctx.R0), 3506950407u);
            tmp = ctx.R0 - 1u;
            ctx.Z = (tmp == 0u);
            if (ctx.Z)
                goto L37;
            else
                goto L38;
        L38:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L39;
        L37:
            Scheduler.Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 186u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R5 + ctx.R1;
            ctx.R0 = Loads.Word(address: (ctx.R0), 1118847664u);
            ctx.R1 = 0u;
            tmp_6 = ctx.R0;
            tmp_7 = ctx.R6;
            ctx.N = ((int)(tmp = tmp_6 - tmp_7) < 0); ctx.Z = (tmp == 0u);
            ctx.V = (int)((tmp_6 ^ tmp) & (tmp_6 ^ tmp_7)) < 0;
            if (ctx.Z || ctx.N != ctx.V)
                goto L41;
            else
                goto L40;
        L41:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L39;
        L40:
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R1 = 1u;
            goto L39;
        L39:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // R1 = 0 goes back through L34 to L31 for another pass; any other value ends the loop
            // at L32.
            tmp = ctx.R1;
            tmp_6 = ctx.R1;
            tmp_7 = 0u;
            ctx.N = ((int)(tmp = tmp_6 - tmp_7) < 0); ctx.Z = (tmp == 0u);
            ctx.C = (tmp_6 >= tmp_7);
            ctx.V = (int)((tmp_6 ^ tmp) & (tmp_6 ^ tmp_7)) < 0;
            if (ctx.Z)
                goto L34;
            else
                goto L32;
        L34:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L31;
        L32:
            Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
            // Pops the second pushed block into R3 and R4 and moves it back to R8 and R9, then
            // pops R4–R7, mirroring the prologue in reverse.
            sp = ctx.R13;

            tmp = Memory.Read32(address: sp, 1184974497u);
            ctx.R3 = tmp;
            tmp = Memory.Read32(address: (sp + 4), 1184974497u);
            ctx.R4 = tmp;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);;
            sp += 8u;
            ctx.R13 = sp;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            sp = ctx.R13;

            tmp = Memory.Read32(address: sp, 1191200512u);
            ctx.R4 = tmp;
            tmp = Memory.Read32(address: (sp + 4), 1191200512u);
            ctx.R5 = tmp;
            tmp = Memory.Read32(address: (sp + 8), 1191200512u);
            ctx.R6 = tmp;
            tmp = Memory.Read32(address: (sp + 12), 1191200512u);
            ctx.R7 = tmp;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);;
            sp += 16u;
            ctx.R13 = sp;
            sp = ctx.R13;
            // The saved return address is popped into R0, so R0 holds that address when the method
            // returns.
            ctx.R0 = Memory.Read32(address: sp, 0u);
            sp += 4u;
            ctx.R13 = sp;
            tmp = ctx.R0;
            Scheduler.Cycles += JumpCycles(tmp, (tmp & 1) != 0);
            // Any other popped address that falls between 0x807961A and 330 bytes above it raises
            // JumpError; the rest go to IndirectJump.
            if ((tmp & 0xFFFFFFFEu) != origReturnAddress) {
                if ((tmp & 0xFFFFFFFEu) - 0x807961Au < 330u)
                    throw JumpError("SetChargeStatusTarget", 0x807975Cu, tmp);
                IndirectJump(ctx, tmp);
            }
        }
        /// <summary>
        /// R0 is the entity, kept in R4 across calls; only R4 and the return address are saved, 8
        /// bytes in all.
        /// </summary>
        public static void sub_8079764(RecompContext ctx) {
            uint origReturnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint sp = ctx.R13;

            sp -= 8u;
            uint tmp;

            tmp = ctx.R4;
            Memory.Write32(sp + 0u, tmp);
            tmp = ctx.R14;
            Memory.Write32(sp + 4u, tmp);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);;
            ctx.R13 = sp;
            ctx.R4 = ctx.R0;
            uint tmp_0, tmp_1;

            tmp = ctx.R4;
            tmp_0 = ctx.R4;
            tmp_1 = 0u;
            ctx.N = ((int)(tmp = tmp_0 + tmp_1) < 0); ctx.Z = (tmp == 0u); ctx.C = (tmp < tmp_0);
            ctx.V = (int)((tmp_0 ^ tmp) & (tmp_1 ^ tmp)) < 0;
            ctx.R4 = tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807976Du;
            Funcs.EntityIsValid(ctx);
            if (IsUnwinding && !TryResumeAt(0x807976Cu))
                return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // A zero low byte from EntityIsValid goes to L2, skipping both the clearing and
            // UpdateStatusIconFlags.
            ctx.R0 = ctx.R0 << 24;
            tmp = ctx.R0;
            tmp_0 = ctx.R0;
            tmp_1 = 0u;
            ctx.N = ((int)(tmp = tmp_0 - tmp_1) < 0); ctx.Z = (tmp == 0u);
            ctx.C = (tmp_0 >= tmp_1);
            ctx.V = (int)((tmp_0 ^ tmp) & (tmp_0 ^ tmp_1)) < 0;
            if (ctx.Z)
                goto L0;
            else
                goto L1;
        L0:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L2;
        L1:
            Scheduler.Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
            // R3 points at record+192 in the record found at entity+112. Values 1 and 12 are kept;
            // any other value, e.g. 7, falls to L5.
            ctx.R2 = Loads.Word(address: (ctx.R4 + 112), 868234176u);
            ctx.R3 = ctx.R2;
            ctx.R3 = ctx.R3 + 192u;
            ctx.R0 = Memory.Read8(address: (ctx.R3), 3490369546u);
            tmp = ctx.R0 - 1u;
            ctx.Z = (tmp == 0u);
            if (ctx.Z)
                goto L3;
            else
                goto L4;
        L3:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L7;
        L4:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            tmp = ctx.R0 - 12u;
            ctx.Z = (tmp == 0u);
            if (ctx.Z)
                goto L6;
            else
                goto L5;
        L6:
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L7;
        L5:
            Scheduler.Cycles += ROMFetch(4, 3, 2, 0, 0);
            // Writes zero to record+192, record+330 and record+255, the three bytes
            // SetChargeStatusTarget sets, using R1 = 0 for all three.
            ctx.R1 = 0u;
            Memory.Write8(address: (ctx.R3), value: (byte)ctx.R1);
            ctx.R3 = 165u;
            ctx.R3 = ctx.R3 << 1;
            ctx.R0 = ctx.R2 + ctx.R3;
            Memory.Write8(address: (ctx.R0), value: (byte)ctx.R1);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 255u;
            Memory.Write8(address: (ctx.R0), value: (byte)ctx.R1);
            goto L7;
        L7:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // UpdateStatusIconFlags runs for every entity that passed EntityIsValid, whether or
            // not the bytes were cleared.
            ctx.R0 = ctx.R4;
            tmp = ctx.R4;
            tmp_0 = ctx.R4;
            tmp_1 = 0u;
            ctx.N = ((int)(tmp = tmp_0 + tmp_1) < 0); ctx.Z = (tmp == 0u);
            ctx.C = (tmp < tmp_0);
            ctx.V = (int)((tmp_0 ^ tmp) & (tmp_1 ^ tmp)) < 0;
            ctx.R0 = tmp;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807979Bu;
            Funcs.UpdateStatusIconFlags(ctx);
            if (IsUnwinding && !TryResumeAt(0x807979Au))
                return;
        // Reached by falling through from the resume check above and also from the invalid-entity
        // branch.
        L2:
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            sp = ctx.R13;

            // Pops R4, then the return address into R0. A mismatch is handled as in
            // SetChargeStatusTarget, with the JumpError range starting at 0x8079766 and spanning
            // 58 bytes.
            tmp = Memory.Read32(address: sp, 1191200512u);
            ctx.R4 = tmp;
            sp += 4u;
            ctx.R13 = sp;
            sp = ctx.R13;
            ctx.R0 = Memory.Read32(address: sp, 3052451312u);
            sp += 4u;
            ctx.R13 = sp;
            tmp = ctx.R0;
            Scheduler.Cycles += JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & 0xFFFFFFFEu) != origReturnAddress) {
                if ((tmp & 0xFFFFFFFEu) - 0x8079766u < 58u)
                    throw JumpError("sub_8079764", 0x807979Eu, tmp);
                IndirectJump(ctx, tmp);
            }
        }
    }
}
}
