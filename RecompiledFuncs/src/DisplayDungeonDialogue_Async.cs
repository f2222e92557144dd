/*
 * Runs one dungeon dialogue entry on the emulated CPU. The record passed in R0, kept in R6,
 * supplies the speaker, text and type, and every register, flag and memory access goes through
 * ctx, Memory and Loads while Scheduler.Cycles is charged for each step. The method first fills
 * the leader and partner name buffers, then builds the speaker name from the record's speaker
 * field, then walks forward through 12-byte records to pick the record used from then on and
 * decides whether a portrait is shown. It then creates the dialogue box and repeats drawing and
 * frame actions until sub_80144A4 returns zero, closes the portrait data, optionally reloads the
 * map palette and waits frames. Each call sets R14 to a resume address, and the method returns at
 * once if the callee leaves ctx unwinding and Recomp.TryResumeAt refuses that address.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects a record pointer in R0 and the return address in R14. R4 through R9 are saved on
        /// the emulated stack and restored before the closing jump.
        /// </summary>
        public static void DisplayDungeonDialogue_Async(RecompContext ctx) {
            // Bit 0 of R14 is the Thumb state bit, so it is cleared before the address is compared
            // with the popped return target at the end.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            {
                // Charges fetch time for the entry instructions, then lets pending scheduler
                // events run once the cycle count reaches NextEvent, before any state changes.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
            }
            // Pushes R4 through R7 and the link value as five words, with the lowest register at
            // the lowest address; the epilogue pops them back in the same layout.
            ctx.R13 = ctx.R13 - 20u;
            {
                uint t = ctx.R13;
                Memory.Write32(t, ctx.R4);
                Memory.Write32(t + 4u, ctx.R5);
                Memory.Write32(t + 8u, ctx.R6);
                Memory.Write32(t + 12u, ctx.R7);
                Memory.Write32(t + 16u, ctx.R14);
                // Subtracts the saving that SequentialSaving computes for five back-to-back word
                // stores starting at t.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t, 5);
            }
            // Thumb pushes take only low registers, so R8 and R9 are copied into R6 and R7 and
            // saved as a second two-word frame, with R8 at the lower address.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            ctx.R13 = ctx.R13 - 8u;
            {
                uint t = ctx.R13;
                Memory.Write32(t, ctx.R6);
                Memory.Write32(t + 4u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t, 2);
            }
            // Reserves 20 bytes of locals: a portrait descriptor at offsets 0 to 14, and a slot at
            // offset 16 whose address is later passed to sub_80144A4.
            ctx.R13 = ctx.R13 - 20u;
            {
                // Adding zero copies R0 into R6 and sets N and Z from the value. C and V always
                // come out false because rhs is zero. R6 keeps the record pointer for the rest of
                // the method.
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint result = unchecked(lhs + rhs);
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (((lhs ^ result) & (rhs ^ result)) >> 31) != 0u;
                ctx.R6 = result;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address just after the call with bit 0 set, which is the Thumb
                // return address the callee sees.
                ctx.R14 = 0x8052921;
                Funcs.CutsceneGetLeader(ctx);
                // If the callee is unwinding, execution continues here only when TryResumeAt
                // accepts this resume point, which is R14 without its low bit. Otherwise the
                // method returns at once and leaves ctx as it is.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052920)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            }
            {
                // The leader result is moved into R4 so it survives the partner call, whose return
                // value overwrites R0.
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint result = unchecked(lhs + rhs);
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (((lhs ^ result) & (rhs ^ result)) >> 31) != 0u;
                ctx.R4 = result;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052927;
                Funcs.CutsceneGetPartner(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052926)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            }
            // R5 keeps the partner result. R9 starts at zero, so any branch that skips the
            // portrait leaves no descriptor pointer for CreateDialogueBoxAndPortrait or CloseFile.
            ctx.R5 = ctx.R0;
            ctx.R0 = 0u;
            ctx.R9 = ctx.R0;
            {
                // Compare with zero: Z is set exactly when R4 is zero, and C is always true
                // because any unsigned value is at least zero.
                uint lhs = ctx.R4;
                uint rhs = 0u;
                uint result = lhs - rhs;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_NoLeader;
            }
            {
                // Charges the cycles for the whole lookup sequence in one step, before the loads
                // run.
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 3, 5, 3, 4);
            }
            // The leader object's word at offset 112 points to a block whose byte at offset 10
            // selects a 100-byte entry. Example: byte 3 gives 3 × 100 + 0x8DF8 = 36644, which is
            // added to the word stored at 0x203B45C.
            ctx.R4 = Loads.Word(ctx.R4 + 112u, 2057403041u);
            ctx.R2 = 0x203B45C;
            ctx.R1 = Memory.Read8(ctx.R4 + 10u, 1128809288u);
            ctx.R0 = 100u;
            {
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            }
            // A byte multiplied by 100 is small enough that the signed product equals the unsigned
            // one. Multiply cycles are charged from the multiplier value before the product is
            // formed.
            ctx.R0 = ((uint)((int)ctx.R1 * (int)ctx.R0));
            ctx.R1 = 0x8DF8;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = Loads.Word(ctx.R2, 1208305669u);
            {
                // Adds the entry offset to the base pointer. C reports an unsigned carry through
                // result < lhs, and V is set when both operands share a sign that the result
                // lacks.
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint result = unchecked(lhs + rhs);
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (((lhs ^ result) & (rhs ^ result)) >> 31) != 0u;
                ctx.R1 = result;
            }
            ctx.R0 = 0x202DF98;
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052949;
                // sub_808DA0C receives the destination buffer 0x202DF98 in R0 and the computed
                // entry address in R1.
                Funcs.sub_808DA0C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052948)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            }
            ctx.R2 = 4u;
            // R7 keeps the signed halfword at offset 4 of the same block, which becomes the
            // speaker value on the leader path.
            ctx.R7 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0u);
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            goto L_LeaderDone;
        // Without a leader, R7 is zero and the buffer gets the string at 0x80F7AF8 instead.
        L_NoLeader:
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            }
            {
                // Loading an immediate updates only N and Z, as a flag-setting move does; C and V
                // keep their previous values.
                uint result = 0u;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.R7 = result;
            }
            ctx.R0 = 0x202DF98;
            ctx.R1 = 0x80F7AF8;
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052967;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052966)) {
                    return;
                }
            }
        // Both leader paths join here with buffer 0x202DF98 filled and R7 holding the leader's
        // value or zero.
        L_LeaderDone:
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                // The partner block mirrors the leader block, but it writes buffer 0x202DFE8 and
                // leaves its value in R4.
                uint lhs = ctx.R5;
                uint rhs = 0u;
                uint result = lhs - rhs;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_NoPartner;
            }
            {
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 3, 5, 3, 4);
            }
            // Same lookup as for the leader: the byte at offset 10 times 100, plus 0x8DF8, added
            // to the word at 0x203B45C.
            ctx.R4 = Loads.Word(ctx.R5 + 112u, 2057403041u);
            ctx.R2 = 0x203B45C;
            ctx.R1 = Memory.Read8(ctx.R4 + 10u, 1128809288u);
            ctx.R0 = 100u;
            {
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            }
            ctx.R0 = ((uint)((int)ctx.R1 * (int)ctx.R0));
            ctx.R1 = 0x8DF8;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = Loads.Word(ctx.R2, 1208371206u);
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint result = unchecked(lhs + rhs);
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (((lhs ^ result) & (rhs ^ result)) >> 31) != 0u;
                ctx.R1 = result;
            }
            ctx.R0 = 0x202DFE8;
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052983;
                Funcs.sub_808DA0C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052982)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            }
            ctx.R2 = 4u;
            // R4 takes the partner's signed halfword, which the speaker selection below either
            // keeps or replaces.
            ctx.R4 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3751337880u);
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            goto L_PartnerDone;
        L_NoPartner:
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            }
            {
                uint result = 0u;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.R4 = result;
            }
            // Without a partner, R4 is zero and buffer 0x202DFE8 gets the same string used when
            // the leader is missing.
            ctx.R0 = 0x202DFE8;
            ctx.R1 = 0x80F7AF8;
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80529A7;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080529A6)) {
                    return;
                }
            }
        // The record's signed halfword at offset 4 chooses how the speaker name is built: 426
        // selects the partner name, 425 the leader name and 427 no name. Any other value uses a
        // monster name looked up from that same field.
        L_PartnerDone:
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            }
            ctx.R0 = 4u;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 4194368u);
            ctx.R0 = 213u;
            // 213 shifted left by one gives 426, which is too large for a single 8-bit Thumb move
            // immediate.
            ctx.R0 = ctx.R0 << 1;
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint result = lhs - rhs;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_UsePartnerName;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint result = lhs - rhs;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            // Signed greater-than test (Z clear and N equal to V): values above 426 go to
            // L_CheckNoSpeaker, and smaller values fall through.
            if (!ctx.Z && ctx.N == ctx.V) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_CheckNoSpeaker;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            }
            // R0 becomes 425, and only Z is needed from this compare.
            ctx.R0 = ctx.R0 - 1u;
            {
                uint result = ctx.R1 - ctx.R0;
                ctx.Z = result == 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_UseLeaderName;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            goto L_UseMonsterName;
        // R1 is above 426 here. Only exactly 427 goes to L_NoSpeaker; anything larger uses the
        // monster name.
        L_CheckNoSpeaker:
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            }
            ctx.R0 = 427u;
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint result = lhs - rhs;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_NoSpeaker;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            goto L_UseMonsterName;
        // R4 takes the leader's value from R7, so the portrait lookup later treats the leader as
        // the speaker.
        L_UseLeaderName:
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
            }
            {
                uint lhs = ctx.R7;
                uint rhs = 0u;
                uint result = unchecked(lhs + rhs);
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (((lhs ^ result) & (rhs ^ result)) >> 31) != 0u;
                ctx.R4 = result;
            }
            // sprintfStatic formats into 0x202E5D8 using the format string at 0x80F7AFC, with the
            // leader name buffer as its argument.
            ctx.R0 = 0x202E5D8;
            ctx.R1 = 0x80F7AFC;
            ctx.R2 = 0x202DF98;
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80529E1;
                Funcs.sprintfStatic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080529E0)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            goto L_SpeakerNameDone;
        // R4 still holds the partner's value from above, so no copy is needed before formatting
        // with the partner name buffer.
        L_UsePartnerName:
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
            }
            ctx.R0 = 0x202E5D8;
            ctx.R1 = 0x80F7AFC;
            ctx.R2 = 0x202DFE8;
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80529FB;
                Funcs.sprintfStatic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080529FA)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            goto L_SpeakerNameDone;
        L_NoSpeaker:
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            }
            {
                // R4 is zero here, which later makes the portrait check skip the portrait.
                uint result = 0u;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.R4 = result;
            }
            ctx.R0 = 0x202E5D8;
            ctx.R1 = 0x80F7B04;
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052A13;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052A12)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            goto L_SpeakerNameDone;
        // R4 becomes the record's own speaker field. CopyYellowMonsterNametoBuffer receives it in
        // R1, with the destination buffer in R0.
        L_UseMonsterName:
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            }
            ctx.R1 = 4u;
            ctx.R4 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 471931937u);
            ctx.R0 = 0x202E5D8;
            {
                uint lhs = ctx.R4;
                uint rhs = 0u;
                uint result = unchecked(lhs + rhs);
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (((lhs ^ result) & (rhs ^ result)) >> 31) != 0u;
                ctx.R1 = result;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052A29;
                Funcs.CopyYellowMonsterNametoBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052A28)) {
                    return;
                }
            }
        // Subtracting 2 and keeping the low 16 bits maps types 2 and 3 to 0 and 1, and the
        // unsigned higher-than test sends every other type to L_ScanScript. Example: type 1 gives
        // 0xFFFF and type 4 gives 2, so both are skipped, while types 2 and 3 overwrite the
        // speaker name with the string at 0x80F7B04.
        L_SpeakerNameDone:
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            }
            ctx.R0 = Loads.Halfword(ctx.R6, 67109888u);
            ctx.R0 = ctx.R0 - 2u;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            {
                uint lhs = ctx.R0;
                uint rhs = 1u;
                uint result = lhs - rhs;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (ctx.C && !ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ScanScript;
            }
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            }
            ctx.R0 = 0x202E5D8;
            ctx.R1 = 0x80F7B04;
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052A3D;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052A3C)) {
                    return;
                }
            }
        L_ScanScript:
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            }
            // R2 holds 0x203B418 through the whole scan, which never writes R2, and it is read
            // again at L_ScriptScanDone. R7 now points at the local slot at offset 16.
            ctx.R2 = 6u;
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 2936319748u);
            ctx.R2 = 0x203B418;
            ctx.R7 = ctx.R13 + 16u;
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The scan starts with the current record itself, so a zero in its offset-6 field
            // stops at once and leaves R6 unchanged.
            goto L_CheckScriptEntry;
        // Reached once for each record that is not yet matched; the scheduler check lets due
        // events run on every pass of the scan.
        L_NextScriptEntry:
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            }
            {
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
            }
            ctx.R0 = 6u;
            // R1 rereads the offset-6 field of the same record. When that field is 1, R4 is
            // compared with 1, 155, 283, 25, 4 and 277, and a match ends the scan on this record.
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 3507343629u);
            {
                uint result = ctx.R1 - 1u;
                ctx.Z = result == 0u;
            }
            if (!ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_CheckEntryType280;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                uint result = ctx.R4 - 1u;
                ctx.Z = result == 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ScriptScanDone;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                uint result = ctx.R4 - 155u;
                ctx.Z = result == 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ScriptScanDone;
            }
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            }
            ctx.R0 = 283u;
            {
                uint result = ctx.R4 - ctx.R0;
                ctx.Z = result == 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ScriptScanDone;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                uint result = ctx.R4 - 25u;
                ctx.Z = result == 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ScriptScanDone;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                uint result = ctx.R4 - 4u;
                ctx.Z = result == 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ScriptScanDone;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            }
            // 283 minus 6 gives 277.
            ctx.R0 = ctx.R0 - 6u;
            {
                uint result = ctx.R4 - ctx.R0;
                ctx.Z = result == 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ScriptScanDone;
            }
        // A field of 280 (140 shifted left by one) ends the scan when R4 is 280 or 152. Every
        // other field value moves on to the next record.
        L_CheckEntryType280:
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            }
            ctx.R0 = 140u;
            ctx.R0 = ctx.R0 << 1;
            {
                uint result = ctx.R1 - ctx.R0;
                ctx.Z = result == 0u;
            }
            if (!ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_AdvanceScriptEntry;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                uint result = ctx.R4 - ctx.R1;
                ctx.Z = result == 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ScriptScanDone;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                uint result = ctx.R4 - 152u;
                ctx.Z = result == 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ScriptScanDone;
            }
        // Records are 12 bytes apart, and R0 is loaded with the next record's offset-6 field for
        // the check below.
        L_AdvanceScriptEntry:
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
            }
            ctx.R6 = ctx.R6 + 12u;
            ctx.R1 = 6u;
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 3490041861u);
        // A zero field ends the scan, and a field of 7 ends it only when R4 is 7 or 158; any other
        // field goes through L_NextScriptEntry. From here on R6 points at the record where the
        // scan stopped, and all later reads use that record.
        L_CheckScriptEntry:
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                uint result = ctx.R0;
                ctx.Z = result == 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ScriptScanDone;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                uint result = ctx.R0 - 7u;
                ctx.Z = result == 0u;
            }
            if (!ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_NextScriptEntry;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                uint result = ctx.R4 - 7u;
                ctx.Z = result == 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ScriptScanDone;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                uint result = ctx.R4 - 158u;
                ctx.Z = result == 0u;
            }
            if (!ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_NextScriptEntry;
            }
        // The word at 0x203B418 points to a block whose bytes at offsets 0x1820A and 0x18210 must
        // both be zero for a portrait. A nonzero byte goes straight to L_ShowDialogue with R9
        // still zero.
        L_ScriptScanDone:
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
            }
            ctx.R1 = Loads.Word(ctx.R2, 411572360u);
            ctx.R2 = 0x1820A;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0, 3509899572u);
            {
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint result = lhs - rhs;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (!ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ShowDialogue;
            }
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            }
            ctx.R2 = ctx.R2 + 6u;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0, 671098880u);
            // R8 keeps this byte for the portrait descriptor.
            ctx.R8 = ctx.R0;
            {
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint result = lhs - rhs;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (!ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ShowDialogue;
            }
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            }
            // The portrait is also skipped when the record type is 4, when its byte at offset 2 is
            // 128, or when the speaker value in R4 is zero.
            ctx.R0 = Loads.Halfword(ctx.R6, 3492532267u);
            {
                uint lhs = ctx.R0;
                uint rhs = 4u;
                uint result = lhs - rhs;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ShowDialogue;
            }
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            }
            ctx.R0 = Memory.Read8(ctx.R6 + 2u, 3492335656u);
            {
                uint lhs = ctx.R0;
                uint rhs = 128u;
                uint result = lhs - rhs;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ShowDialogue;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            {
                uint lhs = ctx.R4;
                uint rhs = 0u;
                uint result = lhs - rhs;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ShowDialogue;
            }
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            }
            // GetPortraitPlacementInfo takes the record's byte at offset 3 and returns a pointer,
            // kept in R5 for the descriptor fields filled below.
            ctx.R0 = Memory.Read8(ctx.R6 + 3u, 4185061746u);
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052ACD;
                Funcs.GetPortraitPlacementInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052ACC)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            }
            ctx.R5 = ctx.R0;
            // R9 points at the local frame, marking the descriptor as present unless
            // GetDialogueSpriteDataPtr returns zero.
            ctx.R9 = ctx.R13;
            {
                uint lhs = ctx.R4;
                uint rhs = 0u;
                uint result = unchecked(lhs + rhs);
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (((lhs ^ result) & (rhs ^ result)) >> 31) != 0u;
                ctx.R0 = result;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052AD7;
                Funcs.GetDialogueSpriteDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052AD6)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            }
            // The returned pointer is stored at offset 0 before it is tested, so this slot is
            // written even on the zero path, where R9 is then cleared.
            Memory.Write32(ctx.R13, ctx.R0);
            {
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint result = lhs - rhs;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_NoPortrait;
            }
            {
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 2, 3, 8, 1);
            }
            // Fills the descriptor: offset 4 gets the word at sprite data offset 4, offsets 8 and
            // 10 the two placement halfwords, offset 12 the record's byte at offset 2, offset 13
            // the placement byte at offset 4, and offset 14 the byte kept in R8.
            ctx.R0 = Loads.Word(ctx.R0 + 4u, 1178682945u);
            Memory.Write32(ctx.R13 + 4u, ctx.R0);
            ctx.R1 = ctx.R8;
            ctx.R0 = ctx.R9;
            Memory.Write8(ctx.R0 + 14u, (byte)ctx.R1);
            ctx.R0 = Memory.Read8(ctx.R6 + 2u, 1930457872u);
            ctx.R2 = ctx.R9;
            Memory.Write8(ctx.R2 + 12u, (byte)ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R5 + 4u, 2284357672u);
            Memory.Write8(ctx.R2 + 13u, (byte)ctx.R0);
            ctx.R0 = Loads.Halfword(ctx.R5, 2288552040u);
            Memory.Write16(ctx.R2 + 8u, (ushort)ctx.R0);
            ctx.R0 = Loads.Halfword(ctx.R5 + 2u, 67109888u);
            Memory.Write16(ctx.R2 + 10u, (ushort)ctx.R0);
            // Sign-extends the halfword at offset 10 and clamps it: any value of 1 or less,
            // including negative ones, is replaced with 2. Example: 0 or -1 becomes 2, while 3
            // stays 3.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            {
                uint lhs = ctx.R0;
                uint rhs = 1u;
                uint result = lhs - rhs;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                goto L_ShowDialogue;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            }
            ctx.R0 = 2u;
            Memory.Write16(ctx.R2 + 10u, (ushort)ctx.R0);
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            goto L_ShowDialogue;
        // A null sprite pointer clears R9, so no descriptor is passed on and CloseFile is not
        // called later.
        L_NoPortrait:
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            ctx.R0 = 0u;
            ctx.R9 = ctx.R0;
        // Every path joins here with R6 at the chosen record and R9 either zero or pointing at the
        // descriptor.
        L_ShowDialogue:
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            }
            {
                uint result = 10u;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.R0 = result;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052B1B;
                // Calls sub_8052740 with 10, then sub_803EAF0 with 2 and 0, then sub_8052210 with
                // 0, in that order, before the box is created.
                Funcs.sub_8052740(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052B1A)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            }
            ctx.R0 = 2u;
            {
                uint result = 0u;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.R1 = result;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052B23;
                Funcs.sub_803EAF0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052B22)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            }
            {
                uint result = 0u;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.R0 = result;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052B29;
                Funcs.sub_8052210(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052B28)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 2, 2, 2);
            }
            // R0 takes the record's word at offset 8, and R3 comes from a halfword table at
            // 0x80F7AEA indexed by the record type. Example: type 3 reads the halfword at
            // 0x80F7AEA + 6 = 0x80F7AF0.
            ctx.R0 = Loads.Word(ctx.R6 + 8u, 2284947505u);
            ctx.R2 = 0x80F7AEA;
            ctx.R1 = Loads.Halfword(ctx.R6, 411637897u);
            ctx.R1 = ctx.R1 << 1;
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R2;
                uint result = unchecked(lhs + rhs);
                ctx.C = result < lhs;
                ctx.V = (((lhs ^ result) & (rhs ^ result)) >> 31) != 0u;
                ctx.R1 = result;
            }
            ctx.R3 = Loads.Halfword(ctx.R1, 1179272778u);
            {
                uint result = 0u;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.R1 = result;
            }
            // R1 is zero and R2 carries R9, so CreateDialogueBoxAndPortrait gets no descriptor
            // when the portrait was skipped.
            ctx.R2 = ctx.R9;
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052B3D;
                Funcs.CreateDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052B3C)) {
                    return;
                }
            }
            // Each pass draws the box string, runs frame actions with argument 9, and passes
            // sub_80144A4 the offset-16 slot that R7 has pointed at since the scan. The loop ends
            // only when that call returns zero, and the scheduler check at the top lets events run
            // on every pass.
            while (true) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8052B41;
                    Funcs.DrawDialogueBoxString_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052B40)) {
                        return;
                    }
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                }
                {
                    uint result = 9u;
                    ctx.N = unchecked((int)result < 0);
                    ctx.Z = result == 0u;
                    ctx.R0 = result;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8052B47;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052B46)) {
                        return;
                    }
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                }
                {
                    uint lhs = ctx.R7;
                    uint rhs = 0u;
                    uint result = unchecked(lhs + rhs);
                    ctx.N = unchecked((int)result < 0);
                    ctx.Z = result == 0u;
                    ctx.C = result < lhs;
                    ctx.V = (((lhs ^ result) & (rhs ^ result)) >> 31) != 0u;
                    ctx.R0 = result;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8052B4D;
                    Funcs.sub_80144A4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052B4C)) {
                        return;
                    }
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                }
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0u;
                    uint result = lhs - rhs;
                    ctx.N = unchecked((int)result < 0);
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
                }
                if (ctx.Z) {
                    break;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            }
            // When R9 is nonzero, the sprite data pointer stored at offset 0 of the descriptor is
            // passed to CloseFile.
            ctx.R1 = ctx.R9;
            {
                uint lhs = ctx.R1;
                uint rhs = 0u;
                uint result = lhs - rhs;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                }
                ctx.R0 = Loads.Word(ctx.R1, 4284284764u);
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8052B5D;
                    Funcs.CloseFile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052B5C)) {
                        return;
                    }
                }
            }
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            }
            // The record type decides the closing work: types 1 and 3 skip it, and any other type
            // reloads the dungeon map palette and calls sub_803EAF0 with 0 and 0.
            ctx.R0 = Loads.Halfword(ctx.R6, 3490172935u);
            {
                uint lhs = ctx.R0;
                uint rhs = 1u;
                uint result = lhs - rhs;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
            }
            if (ctx.Z) {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                }
                {
                    uint lhs = ctx.R0;
                    uint rhs = 3u;
                    uint result = lhs - rhs;
                    ctx.N = unchecked((int)result < 0);
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ result)) >> 31) != 0u;
                }
                if (ctx.Z) {
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    }
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8052B6B;
                        Funcs.LoadDungeonMapPalette(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052B6A)) {
                            return;
                        }
                    }
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    }
                    ctx.R0 = 0u;
                    {
                        uint result = 0u;
                        ctx.N = unchecked((int)result < 0);
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8052B73;
                        Funcs.sub_803EAF0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052B72)) {
                            return;
                        }
                    }
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            }
            // DungeonWaitFrames_Async is called with 8 in R0 and 9 in R1 before the epilogue.
            ctx.R0 = 8u;
            {
                uint result = 9u;
                ctx.N = unchecked((int)result < 0);
                ctx.Z = result == 0u;
                ctx.R1 = result;
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8052B7B;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052B7A)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            }
            // Frees the 20-byte locals, then pops the saved R8 and R9 through R3 and R4, then R4
            // through R7. Each pop gets the same sequential-access cycle saving as the matching
            // push.
            ctx.R13 = ctx.R13 + 20u;
            {
                uint t = ctx.R13;
                ctx.R3 = Memory.Read32(t, 1184974497u);
                ctx.R4 = Memory.Read32(t + 4u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t, 2);
                ctx.R13 = t + 8u;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            {
                uint t = ctx.R13;
                ctx.R4 = Memory.Read32(t, 1191200512u);
                ctx.R5 = Memory.Read32(t + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(t + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(t + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t, 4);
                ctx.R13 = t + 16u;
            }
            {
                // The saved link value is popped into R0 and used as the jump target, rather than
                // returning through R14.
                uint t = ctx.R13;
                ctx.R0 = Memory.Read32(t, 2062187242u);
                ctx.R13 = t + 4u;
            }
            {
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target equal to the entry return address, ignoring bit 0, ends the method
                // normally. Otherwise, a target at or above 0x8052912 and less than 634 bytes past
                // it is reported through Recomp.JumpError, and any other address is handed to
                // Recomp.IndirectJump.
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    if ((target & 0xFFFFFFFE) - 0x8052912u < 634u) {
                        throw Recomp.JumpError("DisplayDungeonDialogue_Async", 0x8052B86u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
