/*
 * Ends a sleep-class status on an entity held in R1, using emulated guest registers, flags and
 * memory with cycle accounting. It first checks the entity with EntityIsValid and then loads a
 * data pointer from entity+112. It reads the status byte at that pointer +168 and, for values
 * 0..6, dispatches through a seven-entry word table at 0x807A178. Each case shows a message and
 * may deal damage, heal, re-apply sleep or set R9. Unless sleep was re-applied, the byte is then
 * zeroed, UpdateStatusIconFlags runs, and sub_806CE68(entity, 8) follows when R9 was set. The
 * epilogue pops saved registers and returns through the popped address.
 */
using System;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs are R0 (passed unchanged as the first argument to the message, heal, sleep and
        /// sub_8079F20 calls), R1 (the entity), and the low bytes of R2 and R3, which act as flags.
        /// </summary>
        public static void EndSleepClassStatus(RecompContext ctx) {
            // Bit 0 is cleared so the popped return address can be compared at the end regardless
            // of its Thumb bit.
            uint recompReturnTarget = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(13, 2, 2, 0, 0);
            // Pending scheduler events run before any guest state is touched, once the charged
            // fetch pushes Cycles past NextEvent.
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4-R7 and R14 as five words (20 bytes) below the old stack pointer, lowest
            // address first, matching the pop order in the epilogue.
            uint R13t = ctx.R13;
            uint addrt = R13t - 20;
            Write32(addrt, ctx.R4);
            Write32(addrt + 4, ctx.R5);
            Write32(addrt + 8, ctx.R6);
            Write32(addrt + 12, ctx.R7);
            Write32(addrt + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(addrt, 5);
            ctx.R13 = R13t - 20;
            // R8 and R9 are saved by copying them into R6/R7 and pushing those, so the epilogue
            // must pop them back through R3/R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint R13u = ctx.R13;
            uint addru = R13u - 8;
            Write32(addru, ctx.R6);
            Write32(addru + 4, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(addru, 2);
            ctx.R13 = R13u - 8;
            // Reserves one word at the stack top; it only serves as the stack argument written
            // before HealTargetHP.
            ctx.R13 = ctx.R13 - 4;
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R1;
            // Shifting left then right by 24 keeps only the low byte, e.g. R2 = 0x1234 becomes
            // 0x34000000 and then 0x34 in R4.
            ctx.R2 = ctx.R2 << 24;
            ctx.R4 = ctx.R2 >> 24;
            ctx.R3 = ctx.R3 << 24;
            ctx.R3 = ctx.R3 >> 24;
            // R8 holds the R3 byte, which later decides whether damage is dealt in the 0x807A1B4
            // case.
            ctx.R8 = ctx.R3;
            ctx.R0 = 0;
            // R9 starts at 0 and is set to 1 by some cases; a nonzero R9 makes the tail call
            // sub_806CE68 with the entity and 8.
            ctx.R9 = ctx.R0;
            uint entity = ctx.R5;
            uint entityOffset = 0;
            uint entityArg = entity + entityOffset;
            // The register copy also sets N, Z, C and V like an add of zero; with offset 0, C and
            // V always come out false.
            ctx.N = (int)entityArg < 0; ctx.Z = entityArg == 0; ctx.C = entityArg < entity; ctx.V = (int)((entity ^ entityArg) & (entityOffset ^ entityArg)) < 0;
            ctx.R0 = entityArg;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is loaded with the resume address plus the Thumb bit before the call, and the
            // check after it returns at once, skipping the epilogue, when unwinding cannot resume
            // there.
            ctx.R14 = 0x807A147;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A146)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of EntityIsValid's result counts: shifting left by 24 discards the
            // upper bits, so Z is set exactly when that byte is zero.
            ctx.R0 = ctx.R0 << 24;
            uint validFlag = ctx.R0;
            uint validZero = 0;
            uint validDiff = validFlag - validZero;
            ctx.N = (int)validDiff < 0; ctx.Z = validDiff == 0; ctx.C = validFlag >= validZero; ctx.V = (int)((validFlag ^ validZero) & (validFlag ^ validDiff)) < 0;
            // An invalid entity skips all status work and goes straight to the epilogue.
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // R7 keeps the pointer loaded from entity+112 for the whole function; the status
                // byte lives at R7+168.
                ctx.R7 = Word(ctx.R5 + 112, 472456233u);
                ctx.R0 = 0x202DF98;
                uint tagEntity = ctx.R5;
                uint tagOffset = 0;
                uint tagArg = tagEntity + tagOffset;
                ctx.C = tagArg < tagEntity; ctx.V = (int)((tagEntity ^ tagArg) & (tagOffset ^ tagArg)) < 0;
                ctx.R1 = tagArg;
                uint tagMode = 0;
                ctx.N = (int)tagMode < 0; ctx.Z = tagMode == 0;
                ctx.R2 = tagMode;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807A15B;
                // Called with R0 = 0x202DF98, R1 = entity and R2 = 0, before any message is shown.
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A15A)) return;
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 + 168;
                // Reads the status byte; being a byte it is 0..255.
                ctx.R0 = Read8(ctx.R0, 3640711424u);
                uint statusKind = ctx.R0;
                uint statusLimit = 6;
                uint statusDiff = statusKind - statusLimit;
                // Compares the byte with 6: C is set when it is at least 6 and Z when it equals 6,
                // so the table path below is taken for 0..6 only.
                ctx.Z = statusDiff == 0; ctx.C = statusKind >= statusLimit;
                bool clearStatus = true;
                // Example: byte 6 gives Z true and takes the table; byte 7 gives C true and Z
                // false, so it skips to the clearing tail with clearStatus still true.
                if (!ctx.C || ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Index times 4 plus 0x807A178 selects a table word; e.g. byte 2 reads the
                    // word at 0x807A180.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 0x807A178;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Word(ctx.R0, 3751337880u);
                    uint jumpTarget = ctx.R0;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The table holds code addresses, which are matched against the case labels;
                    // an address not listed throws SwitchError.
                    uint caseTarget = jumpTarget & ~1u;
                    switch (caseTarget) {
                        case 0x807A194:
                        case 0x807A1A0: {
                            // These two targets share the message call; only 0x807A194 sets R9 to
                            // 1, and each picks its own table word for the message.
                            if (caseTarget == 0x807A194) {
                                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                                ctx.R1 = 1;
                                ctx.R9 = ctx.R1;
                                ctx.R0 = 0x80FA6E8;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                                ctx.R0 = 0x80FA708;
                            }
                            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // R2 receives the word stored at the chosen address, the message
                            // argument for TryDisplayDungeonLoggableMessage3_Async(R6, entity,
                            // R2).
                            ctx.R2 = Word(ctx.R0, 472456233u);
                            ctx.R0 = ctx.R6;
                            uint msgEntity = ctx.R5;
                            uint msgOffset = 0;
                            uint msgArg = msgEntity + msgOffset;
                            ctx.N = (int)msgArg < 0; ctx.Z = msgArg == 0; ctx.C = msgArg < msgEntity; ctx.V = (int)((msgEntity ^ msgArg) & (msgOffset ^ msgArg)) < 0;
                            ctx.R1 = msgArg;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x807A1AD;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A1AC)) return;
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x807A1B4: {
                            // Sets R9 to 1 and shows the message whose word is at 0x80FA70C.
                            Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                            ctx.R2 = 1;
                            ctx.R9 = ctx.R2;
                            ctx.R0 = 0x80FA70C;
                            ctx.R2 = Word(ctx.R0, 472456233u);
                            ctx.R0 = ctx.R6;
                            uint msgEntity = ctx.R5;
                            uint msgOffset = 0;
                            uint msgArg = msgEntity + msgOffset;
                            ctx.N = (int)msgArg < 0; ctx.Z = msgArg == 0; ctx.C = msgArg < msgEntity; ctx.V = (int)((msgEntity ^ msgArg) & (msgOffset ^ msgArg)) < 0;
                            ctx.R1 = msgArg;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x807A1C5;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A1C4)) return;
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R8;
                            uint damageFlag = ctx.R0;
                            ctx.Z = damageFlag == 0;
                            // A zero R3 byte (held in R8) skips the damage call.
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 1, 2);
                                ctx.R0 = 0x80F4F78;
                                ctx.R2 = 0;
                                // The damage amount is the signed halfword at 0x80F4F78, passed in
                                // R1 with R2 = 8 and R3 = 0x20F.
                                ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 472390696u);
                                ctx.R3 = 0x20F;
                                uint damageEntity = ctx.R5;
                                uint damageOffset = 0;
                                uint damageArg = damageEntity + damageOffset;
                                ctx.C = damageArg < damageEntity; ctx.V = (int)((damageEntity ^ damageArg) & (damageOffset ^ damageArg)) < 0;
                                ctx.R0 = damageArg;
                                uint damageKind = 8;
                                ctx.N = (int)damageKind < 0; ctx.Z = damageKind == 0;
                                ctx.R2 = damageKind;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807A1DB;
                                Funcs.DealDamageToEntity_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A1DA)) return;
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            break;
                        }
                        case 0x807A1E8: {
                            // Sets R9 to 1, shows a message, heals, clears the status byte and
                            // then calls sub_8079F20.
                            Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                            ctx.R0 = 1;
                            ctx.R9 = ctx.R0;
                            ctx.R0 = 0x80FA710;
                            ctx.R2 = Word(ctx.R0, 472456233u);
                            ctx.R0 = ctx.R6;
                            uint msgEntity = ctx.R5;
                            uint msgOffset = 0;
                            uint msgArg = msgEntity + msgOffset;
                            ctx.N = (int)msgArg < 0; ctx.Z = msgArg == 0; ctx.C = msgArg < msgEntity; ctx.V = (int)((msgEntity ^ msgArg) & (msgOffset ^ msgArg)) < 0;
                            ctx.R1 = msgArg;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x807A1F9;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A1F8)) return;
                            Cycles += 2 + CPUTiming.ROMFetch(5, 2, 3, 0, 2);
                            ctx.R0 = 0x80F4F7A;
                            ctx.R1 = 0;
                            // The heal amount is the signed halfword at 0x80F4F7A.
                            ctx.R2 = SignedHalfword(ctx.R0 + ctx.R1, 2483065856u);
                            ctx.R4 = 0;
                            // R4 is set to 0 and stored into the reserved stack word as
                            // HealTargetHP's stack argument; the same zero R4 is reused to clear
                            // the status byte afterwards, overwriting the R2 byte kept in R4.
                            Write32(ctx.R13, ctx.R4);
                            ctx.R0 = ctx.R6;
                            uint healEntity = ctx.R5;
                            uint healOffset = 0;
                            uint healArg = healEntity + healOffset;
                            ctx.C = healArg < healEntity; ctx.V = (int)((healEntity ^ healArg) & (healOffset ^ healArg)) < 0;
                            ctx.R1 = healArg;
                            uint healMode = 0;
                            ctx.N = (int)healMode < 0; ctx.Z = healMode == 0;
                            ctx.R3 = healMode;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x807A20D;
                            // Called as HealTargetHP(R6, entity, amount, 0) with the stack word 0.
                            Funcs.HealTargetHP(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A20C)) return;
                            Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                            ctx.R0 = ctx.R7;
                            ctx.R0 = ctx.R0 + 168;
                            Write8(ctx.R0, (byte)ctx.R4);
                            ctx.R0 = ctx.R6;
                            uint restoreEntity = ctx.R5;
                            uint restoreOffset = 0;
                            uint restoreArg = restoreEntity + restoreOffset;
                            ctx.C = restoreArg < restoreEntity; ctx.V = (int)((restoreEntity ^ restoreArg) & (restoreOffset ^ restoreArg)) < 0;
                            ctx.R1 = restoreArg;
                            ctx.R2 = 1;
                            uint restoreMode = 1;
                            ctx.N = (int)restoreMode < 0; ctx.Z = restoreMode == 0;
                            ctx.R3 = restoreMode;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x807A21F;
                            // Called with R0 = R6, R1 = entity, R2 = 1 and R3 = 1 after the status
                            // byte is cleared.
                            Funcs.sub_8079F20(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A21E)) return;
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x807A228: {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint sleepFlag = ctx.R4;
                            ctx.Z = sleepFlag == 0;
                            // With a zero R2 byte the case only shows a message and then falls
                            // into the clearing tail.
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                                ctx.R0 = 0x80FA734;
                                ctx.R2 = Word(ctx.R0, 472456233u);
                                ctx.R0 = ctx.R6;
                                uint msgEntity = ctx.R5;
                                uint msgOffset = 0;
                                uint msgArg = msgEntity + msgOffset;
                                ctx.N = (int)msgArg < 0; ctx.Z = msgArg == 0; ctx.C = msgArg < msgEntity; ctx.V = (int)((msgEntity ^ msgArg) & (msgOffset ^ msgArg)) < 0;
                                ctx.R1 = msgArg;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807A261;
                                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A260)) return;
                            }
                            else {
                                Cycles += 1 + CPUTiming.ROMFetch(7, 2, 1, 1, 0);
                                ctx.R1 = ctx.R7;
                                ctx.R1 = ctx.R1 + 168;
                                ctx.R0 = 0;
                                // A nonzero R2 byte zeroes the status byte here and re-applies
                                // sleep instead.
                                Write8(ctx.R1, (byte)ctx.R0);
                                ctx.R1 = 0x80F4F2C;
                                uint turnsEntity = ctx.R5;
                                uint turnsOffset = 0;
                                uint turnsArg = turnsEntity + turnsOffset;
                                ctx.C = turnsArg < turnsEntity; ctx.V = (int)((turnsEntity ^ turnsArg) & (turnsOffset ^ turnsArg)) < 0;
                                ctx.R0 = turnsArg;
                                uint turnsMode = 1;
                                ctx.N = (int)turnsMode < 0; ctx.Z = turnsMode == 0;
                                ctx.R2 = turnsMode;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807A23F;
                                // CalculateStatusTurns(entity, 0x80F4F2C, 1) returns the turn
                                // count in R0.
                                Funcs.CalculateStatusTurns(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A23E)) return;
                                Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                ctx.R2 = ctx.R0;
                                // One is added to the returned count, e.g. a result of 3 passes 4
                                // turns to SleepStatusTarget.
                                ctx.R2 = ctx.R2 + 1;
                                ctx.R0 = ctx.R6;
                                uint sleepEntity = ctx.R5;
                                uint sleepOffset = 0;
                                uint sleepArg = sleepEntity + sleepOffset;
                                ctx.C = sleepArg < sleepEntity; ctx.V = (int)((sleepEntity ^ sleepArg) & (sleepOffset ^ sleepArg)) < 0;
                                ctx.R1 = sleepArg;
                                uint sleepMode = 1;
                                ctx.N = (int)sleepMode < 0; ctx.Z = sleepMode == 0;
                                ctx.R3 = sleepMode;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807A24D;
                                // Called as SleepStatusTarget(R6, entity, turns, 1).
                                Funcs.SleepStatusTarget(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A24C)) return;
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // The status was just re-applied, so the clearing tail and the R9
                                // follow-up are skipped.
                                clearStatus = false;
                            }
                            break;
                        }
                        // This target does nothing itself; the clearing tail below still runs
                        // because clearStatus stays true.
                        case 0x807A260:
                            break;
                        default:
                            // Reached only when the table yields an address not listed above; the
                            // error carries the table word as read.
                            throw SwitchError("EndSleepClassStatus", 0x807A16E, jumpTarget);
                    }
                }
                else {
                    // Status bytes above 6 still reach the clearing tail.
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                if (clearStatus) {
                    Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    ctx.R1 = ctx.R7;
                    ctx.R1 = ctx.R1 + 168;
                    ctx.R0 = 0;
                    // Zeroes the status byte before refreshing the icon flags, so
                    // UpdateStatusIconFlags sees the cleared state.
                    Write8(ctx.R1, (byte)ctx.R0);
                    uint iconEntity = ctx.R5;
                    uint iconOffset = 0;
                    uint iconArg = iconEntity + iconOffset;
                    ctx.N = (int)iconArg < 0; ctx.Z = iconArg == 0; ctx.C = iconArg < iconEntity; ctx.V = (int)((iconEntity ^ iconArg) & (iconOffset ^ iconArg)) < 0;
                    ctx.R0 = iconArg;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807A26F;
                    // Called with the entity in R0 after every path that cleared the status.
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A26E)) return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = ctx.R9;
                    uint wokeFlag = ctx.R2;
                    uint wokeZero = 0;
                    uint wokeDiff = wokeFlag - wokeZero;
                    ctx.N = (int)wokeDiff < 0; ctx.Z = wokeDiff == 0; ctx.C = wokeFlag >= wokeZero; ctx.V = (int)((wokeFlag ^ wokeZero) & (wokeFlag ^ wokeDiff)) < 0;
                    // R9 is zero unless case 0x807A194, 0x807A1B4 or 0x807A1E8 ran.
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        uint wakeEntity = ctx.R5;
                        uint wakeOffset = 0;
                        uint wakeArg = wakeEntity + wakeOffset;
                        ctx.C = wakeArg < wakeEntity; ctx.V = (int)((wakeEntity ^ wakeArg) & (wakeOffset ^ wakeArg)) < 0;
                        ctx.R0 = wakeArg;
                        uint wakeKind = 8;
                        ctx.N = (int)wakeKind < 0; ctx.Z = wakeKind == 0;
                        ctx.R1 = wakeKind;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807A27D;
                        // Called with the entity in R0 and 8 in R1.
                        Funcs.sub_806CE68(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A27C)) return;
                    }
                }
            }
            else {
                // Invalid entity path: only fetch cycles are charged before the shared epilogue.
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Drops the reserved word, then pops the saved R8/R9 values through R3/R4 and moves
            // them back.
            ctx.R13 = ctx.R13 + 4;
            uint R13 = ctx.R13;
            uint addr = R13;
            ctx.R3 = Read32(addr + 0, 1184974497u);
            ctx.R4 = Read32(addr + 4, 1184974497u);
            Cycles -= CPUTiming.SequentialSaving(addr, 2);
            ctx.R13 = R13 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            // Restores R4-R7 from the first push.
            uint R130 = ctx.R13;
            uint addr0 = R130;
            ctx.R4 = Read32(addr0 + 0, 1191200512u);
            ctx.R5 = Read32(addr0 + 4, 1191200512u);
            ctx.R6 = Read32(addr0 + 8, 1191200512u);
            ctx.R7 = Read32(addr0 + 12, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(addr0, 4);
            ctx.R13 = R130 + 16;
            uint R131 = ctx.R13;
            uint addr1 = R131;
            // The saved R14 is popped into R0, so R0 ends holding the return address and not a
            // call result.
            ctx.R0 = Read32(addr1 + 0, 0u);
            ctx.R13 = R131 + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // Returning to the caller's own return address just ends the method; any other address
            // is jumped to indirectly.
            if (((target) & ~1u) != recompReturnTarget) {
                // Unsigned range check: a target inside [0x807A126, 0x807A126 + 362) lies within
                // this function, e.g. 0x807A200 gives 218, and throws JumpError.
                if (((target) & ~1u) - 0x807A126 < 362) { throw JumpError("EndSleepClassStatus", 0x807A288, target); }
                IndirectJump(ctx, target);
            }
        }
    }
}
