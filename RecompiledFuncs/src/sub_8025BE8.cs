/*
 * Two guest CPU routines run against the registers and flags in RecompContext and the emulated
 * memory. Each one pushes its return address (and R4 in the second) on the emulated stack and
 * charges fetch and access cycles to Scheduler.Cycles. Each calls other routines with R14 set to a
 * resume point, then pops the saved word and uses it as the return target. The first calls
 * sub_801BF48 and, when the result in R0 is 2 or 3, calls CleanIQSkillMenu and
 * SetFriendListMenuState. The second dispatches on the result of sub_801A6E8 through a word table,
 * and most of its cases end in SetFriendListMenuState.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;

namespace RecompiledFuncs;
public unsafe static partial class Funcs {
    public static partial class Original {
        public static void sub_8025BE8(RecompContext ctx) {
            // This is the caller's return target with bit 0 cleared. At exit the popped word is
            // compared with it, so a normal return just leaves the C# method instead of making a
            // jump.
            uint savedLRAddr = ctx.R14 & ~1U;
            // Each step adds the cost of its instruction fetches to Scheduler.Cycles through
            // CPUTiming.ROMFetch.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events are handled on entry once the cycle count reaches
            // NextEvent, before any memory is touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // This pushes R14: it is stored 4 bytes below R13 and R13 moves down to match, which
            // the pop at the exit undoes.
            uint t426 = ctx.R13;
            Write32(t426 - 4U, ctx.R14);
            ctx.R13 = t426 - 4U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return point for the callee. 134372335 with bit 0 cleared is
            // 134372334, the address passed to TryResumeAt below.
            ctx.R14 = 134372335U;
            sub_801BF48(ctx);
            // If an unwind is in progress and cannot resume at this return point, the rest of the
            // routine is abandoned.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134372334U))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint t427 = ctx.R0;
            const uint t428 = 1U;
            uint t429 = t427 - t428;
            // The flags are set as for a compare of R0 with 1. C means no borrow (R0 >= 1
            // unsigned), and V is signed overflow of the subtraction.
            ctx.N = (int)t429 < 0;
            ctx.Z = t429 == 0;
            ctx.C = t427 >= t428;
            ctx.V = (int)((t427 ^ t428) & (t427 ^ t429)) < 0;
            // An unsigned R0 of 1 or less skips to the exit. R0 = 0 gives 0 - 1 with a borrow,
            // which clears C, and R0 = 1 sets Z.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint t430 = ctx.R0;
                const uint t431 = 3U;
                uint t432 = t430 - t431;
                ctx.N = (int)t432 < 0;
                ctx.Z = t432 == 0;
                ctx.C = t430 >= t431;
                ctx.V = (int)((t430 ^ t431) & (t430 ^ t432)) < 0;
                // An unsigned R0 above 3 also skips, so only R0 of 2 or 3 reaches the calls. For
                // R0 = 2, the result 2 - 3 borrows and clears C.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134372347U;
                    CleanIQSkillMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134372346U))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R0 = 2 is the argument for SetFriendListMenuState. N and Z are updated the
                    // way a move-immediate updates them.
                    const uint t433 = 2U;
                    ctx.N = (int)t433 < 0;
                    ctx.Z = t433 == 0;
                    ctx.R0 = t433;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134372353U;
                    SetFriendListMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134372352U))
                        return;
                }
            }
            // This pops the saved R14 word at R13 into R0 and raises R13 by 4.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint t434 = ctx.R13;
            uint t435 = t434;
            ctx.R0 = Read32(t435, 3037771024U);
            ctx.R13 = t434 + 4U;
            uint t436 = ctx.R0;
            // The jump cost depends on the target and on whether its bit 0 is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(t436, (t436 & 1) != 0);
            if ((t436 & ~1U) != savedLRAddr) {
                // Because the subtraction is unsigned, this is true only for targets 134372330
                // through 134372355, which fall inside this routine and are reported as an error.
                // Any other target that is not the saved return goes to IndirectJump.
                if ((t436 & ~1U) - 134372330U < 26U)
                    throw Recomp.JumpError("sub_8025BE8", 134372354U, t436);
                Recomp.IndirectJump(ctx, t436);
            }
        }

        public static void sub_8025C04(RecompContext ctx) {
            uint savedLRAddr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint t437 = ctx.R13;
            uint t438 = t437 - 8U;
            // This pushes R4 at the lower address and R14 4 bytes above it, then lowers R13 by 8.
            // SequentialSaving subtracts a cycle saving for the two stores made in sequence.
            Write32(t438, ctx.R4);
            Write32(t438 + 4U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t438, 2);
            ctx.R13 = t437 - 8U;
            const uint t439 = 1U;
            ctx.N = (int)t439 < 0;
            ctx.Z = t439 == 0;
            // R0 = 1 is the argument for sub_801A6E8, and its result in R0 selects the case below.
            ctx.R0 = t439;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134372365U;
            sub_801A6E8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134372364U))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint t440 = ctx.R0;
            const uint t441 = 4U;
            uint t442 = t440 - t441;
            ctx.N = (int)t442 < 0;
            ctx.Z = t442 == 0;
            ctx.C = t440 >= t441;
            ctx.V = (int)((t440 ^ t441) & (t440 ^ t442)) < 0;
            // Unsigned results above 4 skip the table, so only 0 through 4 index it.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // The index times 4, plus the table base 134372384, gives the entry address; for
                // R0 = 2 that is 134372392. Word then reads the 32-bit target stored there.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134372384U;
                uint t443 = ctx.R0;
                uint t444 = ctx.R1;
                uint t445 = t443 + t444;
                ctx.N = (int)t445 < 0;
                ctx.Z = t445 == 0;
                ctx.C = t445 < t443;
                ctx.V = (int)((t443 ^ t445) & (t444 ^ t445)) < 0;
                ctx.R0 = t445;
                ctx.R0 = Word(ctx.R0, 0);
                uint t446 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The loaded target, with bit 0 cleared, must match one of these case addresses,
                // otherwise SwitchError is thrown. 134372526 is the resume point after the third
                // case's last call, so that entry goes straight to the exit.
                switch (t446 & ~1U) {
                    case 134372404U:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134372409U;
                        sub_801A8AC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134372408U))
                            return;
                        // The result of sub_801A8AC is stored at offset 16 of the structure whose
                        // address is read through 33796788. It is then used as an index into
                        // 4-byte records whose base is read through 33797216.
                        Scheduler.Cycles += 9 + CPUTiming.ROMFetch(6, 2, 3, 9, 3);
                        ctx.R4 = 33796788U;
                        ctx.R2 = Word(ctx.R4, 1258900233U);
                        Write32(ctx.R2 + 16, ctx.R0);
                        ctx.R3 = 33797216U;
                        ctx.R1 = Word(ctx.R3, 403249161U);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        // Byte 2 of the selected record is copied to offset 20 of the structure.
                        ctx.R0 = Read8(ctx.R1 + 2, 1747085346U);
                        Write8(ctx.R2 + 20, (byte)ctx.R0);
                        // Both pointers are read again and the index is reloaded from offset 16,
                        // so byte 1 of the same record goes to offset 21. For index 3, the bytes
                        // come from record base + 14 and base + 13.
                        ctx.R2 = Word(ctx.R4, 1762683152U);
                        ctx.R1 = Word(ctx.R3, 8388736U);
                        ctx.R0 = Word(ctx.R2 + 16, 403249161U);
                        ctx.R0 = ctx.R0 << 2;
                        uint t447 = ctx.R1;
                        uint t448 = ctx.R0;
                        uint t449 = t447 + t448;
                        ctx.C = t449 < t447;
                        ctx.V = (int)((t447 ^ t449) & (t448 ^ t449)) < 0;
                        ctx.R1 = t449;
                        ctx.R0 = Read8(ctx.R1 + 1, 537731085U);
                        Write8(ctx.R2 + 21, (byte)ctx.R0);
                        // Once the copy is done, state 13 is passed to SetFriendListMenuState.
                        const uint t450 = 13U;
                        ctx.N = (int)t450 < 0;
                        ctx.Z = t450 == 0;
                        ctx.R0 = t450;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134372447U;
                        SetFriendListMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134372446U))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134372456U:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134372461U;
                        sub_801A8AC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134372460U))
                            return;
                        // This case makes the same record copy as the first case, starting from a
                        // fresh result of sub_801A8AC.
                        Scheduler.Cycles += 9 + CPUTiming.ROMFetch(6, 2, 3, 9, 3);
                        ctx.R4 = 33796788U;
                        ctx.R2 = Word(ctx.R4, 1259031307U);
                        Write32(ctx.R2 + 16, ctx.R0);
                        ctx.R3 = 33797216U;
                        ctx.R1 = Word(ctx.R3, 403249161U);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Read8(ctx.R1 + 2, 1747085346U);
                        Write8(ctx.R2 + 20, (byte)ctx.R0);
                        ctx.R2 = Word(ctx.R4, 1762683152U);
                        ctx.R1 = Word(ctx.R3, 8388736U);
                        ctx.R0 = Word(ctx.R2 + 16, 403249161U);
                        ctx.R0 = ctx.R0 << 2;
                        uint t451 = ctx.R1;
                        uint t452 = ctx.R0;
                        uint t453 = t451 + t452;
                        ctx.C = t453 < t451;
                        ctx.V = (int)((t451 ^ t453) & (t452 ^ t453)) < 0;
                        ctx.R1 = t453;
                        ctx.R0 = Read8(ctx.R1 + 1, 536879104U);
                        Write8(ctx.R2 + 21, (byte)ctx.R0);
                        // After the copy, sub_8099690 is called with R0 = 0, and then the state is
                        // set to 14.
                        const uint t454 = 0U;
                        ctx.N = (int)t454 < 0;
                        ctx.Z = t454 == 0;
                        ctx.R0 = t454;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134372499U;
                        sub_8099690(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134372498U))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        const uint t455 = 14U;
                        ctx.N = (int)t455 < 0;
                        ctx.Z = t455 == 0;
                        ctx.R0 = t455;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134372505U;
                        SetFriendListMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134372504U))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134372516U:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134372521U;
                        // The third case calls sub_801A928 and sets the state to 2, without any
                        // record copy.
                        sub_801A928(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134372520U))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        const uint t456 = 2U;
                        ctx.N = (int)t456 < 0;
                        ctx.Z = t456 == 0;
                        ctx.R0 = t456;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134372527U;
                        SetFriendListMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134372526U))
                            return;
                        break;
                    case 134372526U:
                        break;
                    default:
                        throw Recomp.SwitchError("sub_8025C04", 134372376U, t446);
                }
            }
            // This pops R4 first and then the return target into R0, in the reverse order of the
            // push, leaving R13 8 higher.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint t457 = ctx.R13;
            uint t458 = t457;
            ctx.R4 = Read32(t458, 1191200512U);
            ctx.R13 = t457 + 4U;
            uint t459 = ctx.R13;
            uint t460 = t459;
            ctx.R0 = Read32(t460, 3044062576U);
            ctx.R13 = t459 + 4U;
            uint t461 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(t461, (t461 & 1) != 0);
            if ((t461 & ~1U) != savedLRAddr) {
                // Targets 134372358 through 134372531 lie within this routine and raise JumpError.
                // Any other target that differs from the saved return goes to IndirectJump.
                if ((t461 & ~1U) - 134372358U < 174U)
                    throw Recomp.JumpError("sub_8025C04", 134372530U, t461);
                Recomp.IndirectJump(ctx, t461);
            }
        }
    }
}
