/*
 * Shows a dialogue box for a link error code passed in R0, choosing the message by that code.
 * Codes above 15 print nothing. Codes 0 to 15 index a word table at 0x08029ED8, whose entries
 * select a case: one case prints nothing, one prints a fixed message, and eight load a message
 * address and share a common call. Each printing path calls CreateDialogueBoxAndPortrait with R1 =
 * 0, R2 = the pointer stored at 0x0203B2C4 plus 0x420, and R3 = 0x10D. Only R14 is saved on the
 * stack, and it is popped and jumped to on exit.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        public static void PrintThankYouMailLinkError(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint calleeSavedSP = ctx.R13;
            Memory.Write32(calleeSavedSP - 4u, ctx.R14);
            ctx.R13 = calleeSavedSP - 4u;
            // The flags follow an unsigned compare of the code with 15. For example, code 16 gives
            // a difference of 1 with C set and Z clear, so it skips the table; code 15 gives Z set
            // and is looked up.
            uint errorCode = ctx.R0;
            uint difference = errorCode - 0x0000000Fu;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0u;
            ctx.C = errorCode >= 0x0000000Fu;
            ctx.V = (int)((errorCode ^ 0x0000000Fu) & (errorCode ^ difference)) < 0;
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is four bytes, so code 3 reads the word at 0x08029ED8 + 12 =
                // 0x08029EE4.
                ctx.R0 <<= 2;
                ctx.R1 = 0x08029ED8u;
                uint augend = ctx.R0;
                uint addend = ctx.R1;
                uint sum = augend + addend;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < augend;
                ctx.V = (int)((augend ^ sum) & (addend ^ sum)) < 0;
                ctx.R0 = sum;
                ctx.R0 = Loads.Word(ctx.R0, 0x9ED89ED8u);
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The entry's bit 0 is cleared before matching, so the case compare does not
                // depend on the mode bit the entry carries.
                uint caseAddress = jumpTarget & ~1u;
                // Codes whose entry selects this address fall straight through to the epilogue.
                if (caseAddress == 0x08029F88u) {
                    // Nothing to print for this code.
                } else if (caseAddress == 0x08029F74u) {
                    // This case loads its own message address and otherwise builds the same
                    // arguments as the shared path below.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 3, 2, 2, 2);
                    ctx.R0 = 0x080DF138u;
                    ctx.R1 = 0x0203B2C4u;
                    ctx.R2 = Loads.Word(ctx.R1, 0x00C900C9u);
                    ctx.R1 = 0x00000084u;
                    ctx.R1 <<= 3;
                    uint baseAddress = ctx.R2;
                    uint offset = ctx.R1;
                    uint portraitAddress = baseAddress + offset;
                    // Only C and V come from this add; N and Z are overwritten when R1 is zeroed
                    // two steps later.
                    ctx.C = portraitAddress < baseAddress;
                    ctx.V = (int)((baseAddress ^ portraitAddress) & (offset ^ portraitAddress)) < 0;
                    ctx.R2 = portraitAddress;
                    ctx.R3 = 0x0000010Du;
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R1 = 0x00000000u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The call returns to 0x08029F88, the same address as the print-nothing case,
                    // so both paths rejoin at the epilogue.
                    ctx.R14 = 0x08029F89u;
                    Funcs.CreateDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029F88u)) return;
                } else {
                    uint message;
                    switch (caseAddress) {
                        case 0x08029F18u: message = 0x080DEF28u; break;
                        case 0x08029F20u: message = 0x080DEF80u; break;
                        case 0x08029F28u: message = 0x080DEFDCu; break;
                        case 0x08029F30u: message = 0x080DF044u; break;
                        case 0x08029F38u: message = 0x080DF0A0u; break;
                        // Two case addresses map to the same message address.
                        case 0x08029F40u: message = 0x080DF0A0u; break;
                        case 0x08029F48u: message = 0x080DF0E0u; break;
                        case 0x08029F50u: message = 0x080DEF04u; break;
                        // A table entry naming an address outside these cases throws SwitchError
                        // instead of being jumped to.
                        default: throw Recomp.SwitchError("PrintThankYouMailLinkError", 0x08029ED2u, jumpTarget);
                    }
                    // The last case is charged fewer fetch cycles than the others before reaching
                    // the shared setup.
                    if (caseAddress == 0x08029F50u) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // From here on, all eight cases run identical setup, and only R0 differs
                    // between them.
                    ctx.R0 = message;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 2, 1, 2);
                    ctx.R1 = 0x0203B2C4u;
                    ctx.R2 = Loads.Word(ctx.R1, 0x00C900C9u);
                    ctx.R1 = 0x00000084u;
                    ctx.R1 <<= 3;
                    uint baseAddress = ctx.R2;
                    uint offset = ctx.R1;
                    uint portraitAddress = baseAddress + offset;
                    ctx.C = portraitAddress < baseAddress;
                    ctx.V = (int)((baseAddress ^ portraitAddress) & (offset ^ portraitAddress)) < 0;
                    ctx.R2 = portraitAddress;
                    ctx.R3 = 0x0000010Du;
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R1 = 0x00000000u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08029F65u;
                    Funcs.CreateDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029F64u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint stackTop = ctx.R13;
            // The saved R14 is popped into R0, which restores R13 to its entry value.
            ctx.R0 = Memory.Read32(stackTop, 0xF138F138u);
            ctx.R13 = stackTop + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target matching returnAddress returns normally. A target inside
            // 0x08029EC6..0x08029F97 throws JumpError, and any other target goes through
            // IndirectJump.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x08029EC6u < 0xD2u) throw Recomp.JumpError("PrintThankYouMailLinkError", 0x08029F8Au, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
