global using System;
global using System.Runtime.InteropServices;
global using System.Diagnostics;
global using System.Diagnostics.CodeAnalysis;
global using static LibRecomp.Recomp;
global using LibRecomp;
global using AGBModern;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Lowers one stage of the creature in R1 by R3 steps and logs the outcome. R0 is kept in
        /// R6 and passed to the protection check and message calls. R2 picks the stage entry, and
        /// two byte-sized arguments come on the stack. R4 to R9 are restored before returning
        /// through the saved LR.
        /// </summary>
        public static void LowerOffensiveStat(RecompContext ctx) {
            // The Thumb bit is cleared so the final return target can be matched against the
            // caller's own return address.
            uint entryPC = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 2, 3, 1, 1);
            // Pending events are serviced before any register or memory is touched, so a handler
            // sees the state exactly as the caller left it.
            if (Scheduler.Cycles >= Scheduler.NextEvent){
                Recomp.HandleEvents(ctx);
            }
            // 0x08076E20: push { r4, r5, r6, r7, lr }
            uint _8076e20_sp = ctx.R13;
            // A Thumb push can only store low registers and LR. R8 and R9 are therefore copied
            // through R6 and R7 and saved in a second push below.
            uint _8076e20_newSp = _8076e20_sp - 20;
            Memory.Write32(_8076e20_newSp, ctx.R4);
            Memory.Write32(_8076e20_newSp + 4, ctx.R5);
            Memory.Write32(_8076e20_newSp + 8, ctx.R6);
            Memory.Write32(_8076e20_newSp + 12, ctx.R7);
            Memory.Write32(_8076e20_newSp + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_8076e20_newSp, 5);
            ctx.R13 = _8076e20_sp - 20;
            // 0x08076E22: mov r7, r9
            ctx.R7 = ctx.R9;
            // 0x08076E24: mov r6, r8
            ctx.R6 = ctx.R8;
            // 0x08076E26: push { r6, r7 }
            uint _8076e26_sp = ctx.R13;
            uint _8076e26_newSp = _8076e26_sp - 8;
            Memory.Write32(_8076e26_newSp, ctx.R6);
            Memory.Write32(_8076e26_newSp + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_8076e26_newSp, 2);
            // Seven words (28 bytes) are now on the stack, so the caller's stack arguments sit at
            // sp+0x1C and sp+0x20. Only the low byte of each is kept, so 0x00000301 becomes 1. R7
            // decides whether the blocking checks run, and R8 is passed on to
            // IsProtectedFromStatDrops. R6, R4, R5 and R9 hold the incoming R0 to R3 so they
            // survive the calls below.
            ctx.R13 = _8076e26_sp - 8;
            // 0x08076E28: mov r6, r0
            ctx.R6 = ctx.R0;
            // 0x08076E2A: mov r4, r1
            ctx.R4 = ctx.R1;
            // 0x08076E2C: mov r5, r2
            ctx.R5 = ctx.R2;
            // 0x08076E2E: mov r9, r3
            ctx.R9 = ctx.R3;
            // 0x08076E30: ldr r0, [sp, #0x1c]
            ctx.R0 = Loads.Word(ctx.R13 + 28, 0x06000600);
            // 0x08076E32: ldr r1, [sp, #0x20]
            ctx.R1 = Loads.Word(ctx.R13 + 32, 0x0E070E07);
            // 0x08076E34: lsls r0, r0, #0x18
            ctx.R0 = ctx.R0 << (int)(0x18 & 0x1F);
            // 0x08076E36: lsrs r7, r0, #0x18
            ctx.R7 = ctx.R0 >> (int)(0x18 & 0x1F);
            // 0x08076E38: lsls r1, r1, #0x18
            ctx.R1 = ctx.R1 << (int)(0x18 & 0x1F);
            // 0x08076E3A: lsrs r1, r1, #0x18
            ctx.R1 = ctx.R1 >> (int)(0x18 & 0x1F);
            // 0x08076E3C: mov r8, r1
            ctx.R8 = ctx.R1;
            // 0x08076E3E: adds r0, r4, #0
            {
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x08076E40: bl EntityIsValid
            ctx.R14 = 0x08076E45;
            Funcs.EntityIsValid(ctx);
            // If a callee is unwinding and execution cannot resume at this return address, this
            // method returns at once without running the epilogue. The same pattern follows every
            // call below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076E44)) {
                return;
            }
            // The shift keeps only the low byte of the returned flag, so a return of 0x100 counts
            // as false. An invalid creature jumps straight to the epilogue with no message and no
            // icon refresh.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 0x08076E44: lsls r0, r0, #0x18
            ctx.R0 = ctx.R0 << (int)(0x18 & 0x1F);
            // 0x08076E46: cmp r0, #0
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // 0x08076E48: bne 0x08076E4C
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // 0x08076E4A: b 0x08076F6E
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08076F6E;
            }
            // Whether R5 is zero or nonzero picks which of two strings is copied into the buffer
            // at 0x0202DE58. Each string address is read through a pointer word in ROM.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // 0x08076E4C: cmp r5, #0
            {
                uint lhs = ctx.R5;
                uint rhs = 0;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // 0x08076E4E: beq 0x08076E64
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1));
                // 0x08076E50: ldr r0, =0x0202DE58
                ctx.R0 = 0x0202DE58;
                // 0x08076E52: ldr r1, =0x080FC0C8
                ctx.R1 = 0x080FC0C8;
                // 0x08076E54: ldr r1, [r1, #0]
                ctx.R1 = Loads.Word(ctx.R1, 0xFD1DFD1D);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x08076E56: bl strcpy
                ctx.R14 = 0x08076E5B;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076E5A)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // 0x08076E5A: b 0x08076E6E
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08076E6E;
            }
            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1));
            // 0x08076E64: ldr r0, =0x0202DE58
            ctx.R0 = 0x0202DE58;
            // 0x08076E66: ldr r1, =0x080FC0B8
            ctx.R1 = 0x080FC0B8;
            // 0x08076E68: ldr r1, [r1, #0]
            ctx.R1 = Loads.Word(ctx.R1, 0xFD13FD13);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x08076E6A: bl strcpy
            ctx.R14 = 0x08076E6F;
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076E6E)) {
                return;
            }
        // When the stack flag in R7 is zero, every blocking check is skipped and the drop always
        // goes ahead.
        L_08076E6E:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // 0x08076E6E: cmp r7, #0
            ctx.Z = ctx.R7 == 0;
            // 0x08076E70: beq 0x08076EE4
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // 0x08076E72: mov r0, r6
                ctx.R0 = ctx.R6;
                // 0x08076E74: adds r1, r4, #0
                {
                    uint lhs = ctx.R4;
                    uint rhs = 0;
                    uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R1 = res;
                }
                // 0x08076E76: mov r2, r8
                ctx.R2 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x08076E78: bl IsProtectedFromStatDrops
                ctx.R14 = 0x08076E7D;
                Funcs.IsProtectedFromStatDrops(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076E7C)) {
                    return;
                }
                // A nonzero result from IsProtectedFromStatDrops ends the routine silently, with
                // no message, no stage change and no icon update.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 0x08076E7C: lsls r0, r0, #0x18
                ctx.R0 = ctx.R0 << (int)(0x18 & 0x1F);
                // 0x08076E7E: cmp r0, #0
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                // 0x08076E80: bne 0x08076F6E
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08076F6E;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 0x08076E82: adds r0, r4, #0
                {
                    // N and Z are left unset here because the movs that follows overwrites them.
                    // The same holds for the other add blocks that set only C and V.
                    uint lhs = ctx.R4;
                    uint rhs = 0;
                    uint res = lhs + rhs;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                // 0x08076E84: movs r1, #0xb
                ctx.N = (int)11 < 0;
                ctx.Z = (11) == 0;
                ctx.R1 = 11;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x08076E86: bl HasHeldItem
                ctx.R14 = 0x08076E8B;
                // Held item 11 blocks the drop whatever R5 is. Its message pointer comes from
                // 0x080FD550, and it shares the display code at L_08076ECE.
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076E8A)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 0x08076E8A: lsls r0, r0, #0x18
                ctx.R0 = ctx.R0 << (int)(0x18 & 0x1F);
                // 0x08076E8C: cmp r0, #0
                ctx.Z = ctx.R0 == 0;
                // 0x08076E8E: beq 0x08076EB0
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1));
                    // 0x08076E90: ldr r0, =0x0202DF98
                    ctx.R0 = 0x0202DF98;
                    // 0x08076E92: adds r1, r4, #0
                    {
                        uint lhs = ctx.R4;
                        uint rhs = 0;
                        uint res = lhs + rhs;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R1 = res;
                    }
                    // 0x08076E94: movs r2, #0
                    ctx.N = (int)0 < 0;
                    ctx.Z = (0) == 0;
                    ctx.R2 = 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // 0x08076E96: bl SubstitutePlaceholderStringTags
                    ctx.R14 = 0x08076E9B;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076E9A)) {
                        return;
                    }
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1));
                    // 0x08076E9A: ldr r0, =0x080FD550
                    ctx.R0 = 0x080FD550;
                    // 0x08076E9C: b 0x08076ECE
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08076ECE;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 0x08076EB0: adds r0, r4, #0
                {
                    uint lhs = ctx.R4;
                    uint rhs = 0;
                    uint res = lhs + rhs;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                // 0x08076EB2: movs r1, #9
                ctx.N = (int)9 < 0;
                ctx.Z = (9) == 0;
                ctx.R1 = 9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x08076EB4: bl AbilityIsActive
                ctx.R14 = 0x08076EB9;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076EB8)) {
                    return;
                }
                // Ability 9 only blocks the drop when R5 is zero. If R5 is nonzero, or the ability
                // is inactive, control goes on to the drop at L_08076EE4.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 0x08076EB8: lsls r0, r0, #0x18
                ctx.R0 = ctx.R0 << (int)(0x18 & 0x1F);
                // 0x08076EBA: cmp r0, #0
                ctx.Z = ctx.R0 == 0;
                // 0x08076EBC: beq 0x08076EE4
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08076EE4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // 0x08076EBE: cmp r5, #0
                ctx.Z = ctx.R5 == 0;
                // 0x08076EC0: bne 0x08076EE4
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08076EE4;
                }
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1));
                // 0x08076EC2: ldr r0, =0x0202DF98
                ctx.R0 = 0x0202DF98;
                // 0x08076EC4: adds r1, r4, #0
                {
                    uint lhs = ctx.R4;
                    uint rhs = 0;
                    uint res = lhs + rhs;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R1 = res;
                }
                // 0x08076EC6: movs r2, #0
                ctx.N = (int)0 < 0;
                ctx.Z = (0) == 0;
                ctx.R2 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x08076EC8: bl SubstitutePlaceholderStringTags
                ctx.R14 = 0x08076ECD;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076ECC)) {
                    return;
                }
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1));
                // 0x08076ECC: ldr r0, =0x080FCA60
                ctx.R0 = 0x080FCA60;
            // R0 holds the address of a pointer word, and the message pointer read from it goes to
            // the display call in R2, along with R6 and the creature. Both blocked paths then exit
            // without touching the stage or the icons.
            L_08076ECE:
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
                // 0x08076ECE: ldr r2, [r0, #0]
                ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                // 0x08076ED0: mov r0, r6
                ctx.R0 = ctx.R6;
                // 0x08076ED2: adds r1, r4, #0
                {
                    uint lhs = ctx.R4;
                    uint rhs = 0;
                    uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R1 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x08076ED4: bl TryDisplayDungeonLoggableMessage3_Async
                ctx.R14 = 0x08076ED9;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076ED8)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // 0x08076ED8: b 0x08076F6E
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08076F6E;
            }
        // R7 is reused for the word at creature+0x70, since the stack flag is no longer needed
        // past this point. The stage entry is reached through that word.
        L_08076EE4:
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1));
            // 0x08076EE4: ldr r7, [r4, #0x70]
            ctx.R7 = Loads.Word(ctx.R4 + 112, 0x1C211C21);
            // 0x08076EE6: ldr r0, =0x0202DF98
            ctx.R0 = 0x0202DF98;
            // 0x08076EE8: adds r1, r4, #0
            {
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint res = lhs + rhs;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R1 = res;
            }
            // 0x08076EEA: movs r2, #0
            ctx.N = (int)0 < 0;
            ctx.Z = (0) == 0;
            ctx.R2 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x08076EEC: bl SubstitutePlaceholderStringTags
            ctx.R14 = 0x08076EF1;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076EF0)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0x08076EF0: mov r0, r4
            ctx.R0 = ctx.R4;
            // 0x08076EF2: adds r1, r5, #0
            {
                uint lhs = ctx.R5;
                uint rhs = 0;
                uint res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R1 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x08076EF4: bl PlayOffensiveStatDownEffect
            ctx.R14 = 0x08076EF9;
            // The down effect plays before the stage is examined, so it also plays when the stage
            // is already at zero and nothing changes.
            Funcs.PlayOffensiveStatDownEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076EF8)) {
                return;
            }
            // A drop amount of exactly 1 copies one string into 0x0202DEA8, and any other amount
            // copies the other.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 0x08076EF8: mov r0, r9
            ctx.R0 = ctx.R9;
            // 0x08076EFA: cmp r0, #1
            {
                uint lhs = ctx.R0;
                uint rhs = 1;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // 0x08076EFC: bne 0x08076F18
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1));
                // 0x08076EFE: ldr r0, =0x0202DEA8
                ctx.R0 = 0x0202DEA8;
                // 0x08076F00: ldr r1, =0x080FC0E4
                ctx.R1 = 0x080FC0E4;
                // 0x08076F02: ldr r1, [r1, #0]
                ctx.R1 = Loads.Word(ctx.R1, 0xFCC6FCC6);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x08076F04: bl strcpy
                ctx.R14 = 0x08076F09;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076F08)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // 0x08076F08: b 0x08076F22
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08076F22;
            }
            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1));
            // 0x08076F18: ldr r0, =0x0202DEA8
            ctx.R0 = 0x0202DEA8;
            // 0x08076F1A: ldr r1, =0x080FC0D4
            ctx.R1 = 0x080FC0D4;
            // 0x08076F1C: ldr r1, [r1, #0]
            ctx.R1 = Loads.Word(ctx.R1, 0xFCB9FCB9);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x08076F1E: bl strcpy
            ctx.R14 = 0x08076F23;
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076F22)) {
                return;
            }
        // Entry address = word at creature+0x70, plus 0x1C, plus 2*R5, so the entries are
        // halfwords indexed by R5. With R5 = 1 the entry is at +0x1E from that word.
        L_08076F22:
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1));
            // 0x08076F22: lsls r1, r5, #1
            ctx.R1 = ctx.R5 << (int)(0x01 & 0x1F);
            // 0x08076F24: mov r0, r7
            ctx.R0 = ctx.R7;
            // 0x08076F26: adds r0, #0x1c
            ctx.R0 = ctx.R0 + 28;
            // 0x08076F28: adds r1, r0, r1
            ctx.R1 = ctx.R0 + ctx.R1;
            // 0x08076F2A: movs r2, #0
            ctx.R2 = 0;
            // 0x08076F2C: ldrsh r3, [r1, r2]
            ctx.R3 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x1A1B1A1B);
            // 0x08076F2E: mov r0, r9
            ctx.R0 = ctx.R9;
            // 0x08076F30: subs r3, r3, r0
            ctx.R3 = ctx.R3 - ctx.R0;
            // 0x08076F32: cmp r3, #0
            {
                // Only N and V feed the bge. With a zero operand V is always clear, so the test
                // reduces to the sign bit of R3.
                uint lhs = ctx.R3;
                uint rhs = 0;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // 0x08076F34: bge 0x08076F38
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // This is the clamp at zero. For example, a stage of 2 lowered by 3 gives -1,
                // which becomes 0, while a stage of 5 lowered by 2 stays 3.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // 0x08076F36: movs r3, #0
                ctx.R3 = 0;
            }
            // The current value is reloaded and compared with the clamped result. R1 still points
            // at the same entry, and only Z is needed for the equality branch.
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1));
            // 0x08076F38: movs r2, #0
            ctx.R2 = 0;
            // 0x08076F3A: ldrsh r0, [r1, r2]
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xD00DD00D);
            // 0x08076F3C: cmp r0, r3
            ctx.Z = ctx.R0 - ctx.R3 == 0;
            // 0x08076F3E: beq 0x08076F5C
            if (ctx.Z) {
                // An equal value means no change, for example a stage already at 0. In that case
                // nothing is written and the message behind the pointer at 0x080FC274 is shown
                // instead.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // Only the low 16 bits of R3 are stored, and the message behind the pointer at
                // 0x080FC15C reports the change.
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(4, 2, 1, 2, 0));
                // 0x08076F40: strh r3, [r1, #0]
                Memory.Write16(ctx.R1, (ushort)(ctx.R3 & 0xFFFF));
                // 0x08076F42: ldr r0, =0x080FC15C
                ctx.R0 = 0x080FC15C;
                // 0x08076F44: ldr r2, [r0, #0]
                ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                // 0x08076F46: mov r0, r6
                ctx.R0 = ctx.R6;
                // 0x08076F48: adds r1, r4, #0
                {
                    uint lhs = ctx.R4;
                    uint rhs = 0;
                    uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R1 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x08076F4A: bl TryDisplayDungeonLoggableMessage3_Async
                ctx.R14 = 0x08076F4F;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076F4E)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // 0x08076F4E: b 0x08076F68
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08076F68;
            }
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1));
            // 0x08076F5C: ldr r0, =0x080FC274
            ctx.R0 = 0x080FC274;
            // 0x08076F5E: ldr r2, [r0, #0]
            ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
            // 0x08076F60: mov r0, r6
            ctx.R0 = ctx.R6;
            // 0x08076F62: adds r1, r4, #0
            {
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R1 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x08076F64: bl TryDisplayDungeonLoggableMessage3_Async
            ctx.R14 = 0x08076F69;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076F68)) {
                return;
            }
        // UpdateStatusIconFlags runs after both the changed and unchanged outcomes, but never
        // after the invalid or blocked exits, which jump past it.
        L_08076F68:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 0x08076F68: adds r0, r4, #0
            {
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 0x08076F6A: bl UpdateStatusIconFlags
            ctx.R14 = 0x08076F6F;
            Funcs.UpdateStatusIconFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076F6E)) {
                return;
            }
        // R8 and R9 are popped first because their push was the last one. They come back through
        // R3 and R4, which the next pop then restores.
        L_08076F6E:
            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2));
            // 0x08076F6E: pop { r3, r4 }
            uint _8076f6e_sp = ctx.R13;
            uint _8076f6e_base = _8076f6e_sp;
            ctx.R3 = Memory.Read32(_8076f6e_base, 0x46A146A1);
            ctx.R4 = Memory.Read32(_8076f6e_base + 4, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_8076f6e_base, 2);
            ctx.R13 = _8076f6e_sp + 8;
            // 0x08076F70: mov r8, r3
            ctx.R8 = ctx.R3;
            // 0x08076F72: mov r9, r4
            ctx.R9 = ctx.R4;
            // 0x08076F74: pop { r4, r5, r6, r7 }
            uint _8076f74_sp = ctx.R13;
            uint _8076f74_base = _8076f74_sp;
            ctx.R4 = Memory.Read32(_8076f74_base, 0x47004700);
            ctx.R5 = Memory.Read32(_8076f74_base + 4, 0x47004700);
            ctx.R6 = Memory.Read32(_8076f74_base + 8, 0x47004700);
            ctx.R7 = Memory.Read32(_8076f74_base + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_8076f74_base, 4);
            ctx.R13 = _8076f74_sp + 16;
            // 0x08076F76: pop { r0 }
            uint _8076f76_sp = ctx.R13;
            // The return address is popped into R0, so callers never get a result in R0 from this
            // routine.
            uint _8076f76_base = _8076f76_sp;
            ctx.R0 = Memory.Read32(_8076f76_base, 0);
            ctx.R13 = _8076f76_sp + 4;
            // 0x08076F78: bx r0
            uint _8076f78_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_8076f78_target, (_8076f78_target & 1) != 0);
            // Returning to the caller's own return address simply ends this C# method. A target
            // inside this routine's body cannot be resumed here and raises a jump error, while any
            // other target goes through IndirectJump.
            if ((_8076f78_target & ~1u) != entryPC){
                if ((_8076f78_target & ~1u) is >= 0x08076E22 and <= 0x08076F7F) {
                    throw Recomp.JumpError("LowerOffensiveStat", 0x08076F78, _8076f78_target);
                }
                Recomp.IndirectJump(ctx, _8076f78_target);
            }
        }
    }
}
