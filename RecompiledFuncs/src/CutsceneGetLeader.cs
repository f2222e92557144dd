/*
 * CutsceneGetLeader saves R14, calls GetLeader and returns through the popped word, leaving R0 as
 * GetLeader set it. CutsceneGetPartner walks four slots of the table reached through the word at
 * 0x0203B418. It returns in R0 the first entity that EntityIsValid accepts and whose +0x70 record
 * has byte 0x41 at offset 0x40; when none qualifies, it calls GetEntityFromMonsterBehavior with 2.
 * Both charge Scheduler.Cycles per block and poll HandleEvents once the count reaches NextEvent.
 * After each call, during an unwind, both return early unless TryResumeAt accepts the address just
 * past that call.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void CutsceneGetLeader(RecompContext ctx) {
            // The caller's link address with bit 0 cleared; at the end it is compared with the
            // popped word to choose between a plain return and an indirect jump.
            uint returnAddress = (ctx.R14 & ~1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Events are polled only after this block's entry cost has been added, so a handler
            // sees a count that already includes it.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint temp_r13_20 = ctx.R13;
            uint temp_r13_21 = temp_r13_20 - 0x4;
            // Pushes the incoming R14 because the call below overwrites it; the epilogue pops this
            // word into R1 rather than back into R14.
            Memory.Write32(temp_r13_21 + 0x0, ctx.R14);
            ctx.R13 = temp_r13_20 - 0x4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Link value for GetLeader is 0x08085486 with bit 0 set, the same address the resume
            // check below tests.
            ctx.R14 = 0x08085487;
            Funcs.GetLeader(ctx);
            // If GetLeader started an unwind, execution continues here only when TryResumeAt
            // claims 0x08085486; otherwise the routine returns at once with the pushed word still
            // on the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08085486)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint temp_r13_22 = ctx.R13;
            uint temp_r13_23 = temp_r13_22;
            // Pops the saved return word into R1, so R0 still holds whatever GetLeader left in it.
            ctx.R1 = Memory.Read32(temp_r13_23 + 0x0, 0x0);
            ctx.R13 = temp_r13_22 + 0x4;
            uint temp_r1_47 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r1_47, (temp_r1_47 & 0x1) != 0);
            // A target equal to the caller's return address is a plain return; any other target is
            // handled below.
            if ((temp_r1_47 & ~1u) != returnAddress) {
                // The unsigned subtraction makes this a range check: targets 0x08085482 through
                // 0x08085489 fall inside this routine and raise JumpError, while lower addresses
                // wrap to large values and go to IndirectJump.
                if ((temp_r1_47 & ~1u) - 0x08085482 < 0x8) {
                    throw Recomp.JumpError("CutsceneGetLeader", 0x08085488, temp_r1_47);
                }
                Recomp.IndirectJump(ctx, temp_r1_47);
            }
        }
        
        /// <summary>
        /// R4 and R5 are saved on entry and restored before the return. The result is left in R0,
        /// either from the scan or from the fallback call.
        /// </summary>
        public static void CutsceneGetPartner(RecompContext ctx) {
            uint returnAddress = (ctx.R14 & ~1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint temp_r13_24 = ctx.R13;
            uint temp_r13_25 = temp_r13_24 - 0xc;
            Memory.Write32(temp_r13_25 + 0x0, ctx.R4);
            Memory.Write32(temp_r13_25 + 0x4, ctx.R5);
            Memory.Write32(temp_r13_25 + 0x8, ctx.R14);
            // Subtracts the cycle reduction SequentialSaving reports for the three consecutive
            // word stores starting at temp_r13_25.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_25, 3);
            ctx.R13 = temp_r13_24 - 0xc;
            // R5 is the slot index; it starts at 0 and is raised once per pass.
            ctx.R5 = 0x00000000;
            uint temp_r4_1;
            uint temp_r5_1;
            uint temp_r0_44;
            uint temp_r0_45;
            uint temp_r0_46;
            uint temp_r0_47;
            uint temp_r1_48;
            uint temp_r1_49;
            uint temp_r1_50;
            // Set only on the match path, so the fallback call runs exactly when no slot
            // qualified.
            bool foundPartner = false;
            while (true) {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0x0203B418;
                ctx.R0 = Loads.Word(ctx.R0, 0x4A094A09);
                // Slot address = word at 0x0203B418 + 0x1357C + index*4; for example, index 2
                // reads base + 0x13584.
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 0x0001357C;
                ctx.R0 += ctx.R2;
                ctx.R0 += ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 0xF7BFF7BF);
                temp_r4_1 = ctx.R4;
                temp_r5_1 = ctx.R4 + 0x0;
                ctx.N = ((int)(temp_r5_1) < 0);
                ctx.Z = (temp_r5_1 == 0);
                // Adding zero to R4 always leaves C and V false and makes N and Z describe the
                // entry itself; R0 then carries the entry to EntityIsValid.
                ctx.C = (temp_r5_1 < temp_r4_1);
                ctx.V = ((((temp_r4_1 ^ temp_r5_1) & (0x0 ^ temp_r5_1))) >> 31) != 0;
                ctx.R0 = temp_r5_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080854A5;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080854A4)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of EntityIsValid's result counts: shifting left by 24 drops
                // the rest, so a result of 0x100 tests as false.
                temp_r0_44 = (ctx.R0 << 24);
                ctx.R0 = temp_r0_44;
                ctx.Z = (temp_r0_44 == 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    // Follows the pointer at entity+0x70 and reads the byte at offset 0x40 of that
                    // record for comparison with 0x41.
                    ctx.R0 = Loads.Word(ctx.R4 + 0x70, 0x78007800);
                    ctx.R0 += 0x40;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD105D105);
                    temp_r0_45 = ctx.R0 - 0x41;
                    ctx.Z = (temp_r0_45 == 0);
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // On a match, R0 becomes the entity itself, with the flags again set by
                        // adding zero, and the loop is left with the remaining slots unchecked.
                        ctx.R0 = ctx.R4;
                        ctx.R0 += 0x0;
                        temp_r0_46 = ctx.R0;
                        ctx.N = ((int)(temp_r0_46) < 0);
                        ctx.Z = (temp_r0_46 == 0);
                        ctx.C = (temp_r0_46 < ctx.R4);
                        ctx.V = ((((ctx.R4 ^ temp_r0_46) & (0x0 ^ temp_r0_46))) >> 31) != 0;
                        ctx.R0 = temp_r0_46;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        foundPartner = true;
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Advances the index and compares it with 3 as a signed subtraction.
                ctx.R5 += 0x1;
                temp_r1_48 = ctx.R5;
                temp_r1_49 = 0x00000003;
                temp_r1_50 = temp_r1_48 - temp_r1_49;
                ctx.N = ((int)(temp_r1_50) < 0);
                ctx.Z = (temp_r1_50 == 0);
                ctx.C = (temp_r1_48 >= temp_r1_49);
                ctx.V = ((((temp_r1_48 ^ temp_r1_49) & (temp_r1_48 ^ temp_r1_50))) >> 31) != 0;
                // Signed greater-than: R5 = 3 loops again and R5 = 4 exits, so slots 0 through 3
                // are all checked.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!foundPartner) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Fallback: R0 = 2 is the argument, and whatever GetEntityFromMonsterBehavior
                // returns in R0 becomes this routine's result.
                temp_r0_47 = 0x00000002;
                ctx.N = ((int)(temp_r0_47) < 0);
                ctx.Z = (temp_r0_47 == 0);
                ctx.R0 = temp_r0_47;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080854CD;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080854CC)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint temp_r13_26 = ctx.R13;
            uint temp_r13_27 = temp_r13_26;
            // Restores the caller's R4 and R5, then pops the saved R14 into R1 for the return.
            ctx.R4 = Memory.Read32(temp_r13_27 + 0x0, 0x47084708);
            ctx.R5 = Memory.Read32(temp_r13_27 + 0x4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_27, 2);
            ctx.R13 = temp_r13_26 + 0x8;
            uint temp_r13_28 = ctx.R13;
            uint temp_r13_29 = temp_r13_28;
            ctx.R1 = Memory.Read32(temp_r13_29 + 0x0, 0x0);
            ctx.R13 = temp_r13_28 + 0x4;
            uint temp_r1_51 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r1_51, (temp_r1_51 & 0x1) != 0);
            if ((temp_r1_51 & ~1u) != returnAddress) {
                // Targets from 0x0808548E through 0x080854D1 lie inside this routine and raise
                // JumpError; every other target goes through IndirectJump.
                if ((temp_r1_51 & ~1u) - 0x0808548E < 0x44) {
                    throw Recomp.JumpError("CutsceneGetPartner", 0x080854D0, temp_r1_51);
                }
                Recomp.IndirectJump(ctx, temp_r1_51);
            }
        }
    }
}
