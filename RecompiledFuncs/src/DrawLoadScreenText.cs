/*
 * Builds and prints a text window of twelve strings: six fixed strings with R0 = 8 and, beside
 * them with R0 = 64, six strings formatted at run time into slots 36 bytes apart in the buffer
 * whose address is stored at 0x0203B374. The run-time strings come from StrncpyTeamName,
 * GetLeaderMon1, a location chosen by several state checks, DeconstructPlayTime, GetNumAdventures
 * and an optional partner entry. All data travels through ctx registers in the ARM calling
 * convention: arguments in R0-R3 plus a fifth word at the top of the stack, results in R0, while
 * R4-R8 carry values across calls and are saved in the prologue and restored in the epilogue. The
 * R0 result of the first call is kept in R8 and compared with 987655 in three places to choose
 * between text variants. Cycle costs are added to Scheduler.Cycles as the code runs, and the
 * epilogue either returns normally or dispatches the popped address.
 */
using LibRecomp;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Numerics;
using static AGBModern.Memory;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
        /// <summary>
        /// Uses ctx as the whole processor state: general registers, the N/Z/C/V flags, and R13 as
        /// the stack pointer into Memory. The flags are kept as each instruction would set them,
        /// even where the next step reads only Z or nothing at all.
        /// </summary>
        public static void DrawLoadScreenText(RecompContext ctx){
        // Return address with its low (Thumb) bit cleared; the epilogue compares the popped
        // address with this value to tell an ordinary return from any other jump.
        uint switcher = ctx.R14 & ~1u;
        uint lhs, rhs, result;
        // The entry cost is charged first, so pending scheduler events run before any stack write
        // when the cycle count has already reached NextEvent.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) 
            Recomp.HandleEvents(ctx);
        // Prologue: R4-R7 and the return address go into a 20-byte block below the old R13, and
        // SequentialSaving then takes back part of the charge for the five consecutive writes. R13
        // is moved only after all the stores.
        uint frame = ctx.R13 - 20;
        Memory.Write32(frame + 0x0, ctx.R4);
        Memory.Write32(frame + 0x4, ctx.R5);
        Memory.Write32(frame + 0x8, ctx.R6);
        Memory.Write32(frame + 0xc, ctx.R7);
        Memory.Write32(frame + 0x10, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
        ctx.R13 = frame;
        // R8 is saved through R7, which already has its own slot, into a separate 4-byte word; the
        // epilogue reads it back the same way through R3.
        ctx.R7 = ctx.R8;
        ctx.R13 = ctx.R13 - 4;
        Memory.Write32(ctx.R13, ctx.R7);
        // Reserves 336 bytes of locals. Offsets used below: +0 holds the fifth call argument, +4 a
        // scratch string, +104 and +144 name buffers, +224 and +304 partner strings, and
        // +324/+328/+332 the three play-time outputs.
        ctx.R13 = ctx.R13 - 336;

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The return address is the address after the call plus 1; the resume check after the call
        // uses the same address with that bit clear, as 0x080394B1 here pairs with 0x080394B0.
        ctx.R14 = 0x080394B1;
        // No arguments are set before this call; its R0 result is moved into R8 and kept to the
        // end, because later tests compare it with 987655.
        Funcs.sub_8011FA8(ctx);
        // While the runtime is unwinding, execution continues here only if TryResumeAt accepts
        // this address; otherwise the method returns at once, skipping everything after it. The
        // same check follows every call below.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080394B0)) 
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R8 = ctx.R0;
        ctx.R0 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080394B9;
        // Called with R0 = 0, as are sub_80073B8 right after and sub_80073E0 at the end; all
        // twelve prints and DrawQuestIcons run between these calls.
        Funcs.CallPrepareTextbox_8008C54(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080394B8)) 
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080394BF;
        Funcs.sub_80073B8(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080394BE)) 
            return;

        // First of six fixed strings. Each call passes R0 = 8, R1 = 0, 12, 24, 36, 48 or 60, R2 =
        // a string address, R3 = 0, and a fifth argument of 0 in the word at R13.
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
        ctx.R2 = 0x080E77BC;
        // R4 stays 0 across all six calls because callees keep R4-R7, so it refills the
        // fifth-argument stack word before each one.
        ctx.R4 = 0;
        Memory.Write32(ctx.R13, ctx.R4);
        ctx.R0 = 8;
        ctx.R1 = 0;
        ctx.R3 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080394CF;
        Funcs.PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080394CE)) 
            return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
        ctx.R2 = 0x080E77C4;
        Memory.Write32(ctx.R13, ctx.R4);
        ctx.R0 = 8;
        ctx.R1 = 12;
        ctx.R3 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080394DD;
        Funcs.PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080394DC)) 
            return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
        ctx.R2 = 0x080E77CC;
        Memory.Write32(ctx.R13, ctx.R4);
        ctx.R0 = 8;
        ctx.R1 = 24;
        ctx.R3 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080394EB;
        Funcs.PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080394EA)) 
            return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
        ctx.R2 = 0x080E77D8;
        Memory.Write32(ctx.R13, ctx.R4);
        ctx.R0 = 8;
        ctx.R1 = 36;
        ctx.R3 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080394F9;
        Funcs.PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080394F8)) 
            return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
        ctx.R2 = 0x080E77E4;
        Memory.Write32(ctx.R13, ctx.R4);
        ctx.R0 = 8;
        ctx.R1 = 48;
        ctx.R3 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08039507;
        Funcs.PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039506)) 
            return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
        ctx.R2 = 0x080E77F0;
        Memory.Write32(ctx.R13, ctx.R4);
        ctx.R0 = 8;
        ctx.R1 = 60;
        ctx.R3 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08039515;
        Funcs.PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039514)) 
            return;

        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803951B;
        // Called with R0 = 0; its result decides which source fills the name buffer at R13+104.
        Funcs.CheckQuest(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803951A)) 
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Shifting left by 24 keeps only the low byte of the result, so a return value of 0x100
        // counts as zero and takes the fixed-string path.
        ctx.R0 = ctx.R0 << 24;
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;
        ctx.C = true;
        ctx.V = false;
        // Zero: strcpy copies the fixed string at 0x080E77F8 into R13+104. Nonzero:
        // StrncpyTeamName fills the same buffer. Either way printTeamName is reached with R2 =
        // R13+104.
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R4 holds the buffer address across the call so it can be passed on as R2 afterwards.
            ctx.R4 = ctx.R13 + 104;
            ctx.R0 = ctx.R4;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08039529;
            Funcs.StrncpyTeamName(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039528)) 
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R2 = ctx.R4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto printTeamName;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
        ctx.R1 = 0x080E77F8;
        ctx.R0 = ctx.R13 + 104;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803954D;
        Funcs.strcpy(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803954C)) 
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.R2 = ctx.R13 + 104;
printTeamName:
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 3, 1, 2);
        // The word at 0x0203B374 is the base of the output area; 210 << 1 = 420 selects the first
        // slot. sprintfStatic then formats R2's buffer with format 0x080E7804 into base + 420.
        ctx.R5 = 0x0203B374;
        ctx.R0 = Loads.Word(ctx.R5, 6553700u);
        ctx.R4 = 210;
        ctx.R4 = ctx.R4 << 1;
        lhs = ctx.R0;
        rhs = ctx.R4;
        result = lhs + rhs;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R0 = result;
        ctx.R1 = 0x080E7804;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803955F;
        Funcs.sprintfStatic(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803955E)) 
            return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
        // The base is read again because sprintfStatic may change R0-R3, while R4 = 420 survives
        // the call; R2 = base + 420 prints the text just formatted, with R0 = 64 and R1 = 0, the
        // same R1 as the first fixed string.
        ctx.R2 = Loads.Word(ctx.R5, 536879104u);
        lhs = ctx.R2;
        rhs = ctx.R4;
        result = lhs + rhs;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R2 = result;
        ctx.R0 = 0;
        Memory.Write32(ctx.R13, ctx.R0);
        ctx.R0 = 64;
        ctx.R1 = 0;
        ctx.R3 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08039571;
        Funcs.PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039570)) 
            return;

        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08039575;
        // A zero R0 means no entry and selects the fixed-string copy; a nonzero R0 is used as a
        // pointer, and the name is copied from R0 + 76.
        Funcs.GetLeaderMon1(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039574)) 
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = ctx.R0 == 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            // Zero result: StrncpyCustom copies the fixed string at 0x080E7808 into R13+144 with a
            // length argument of 10.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R4 = ctx.R13 + 144;
            ctx.R1 = 0x080E7808;
            ctx.R0 = ctx.R4;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 10;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08039585;
            Funcs.StrncpyCustom(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039584)) 
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto printLeaderName;
        }
        // Nonzero result: the same copy into R13+144, but from R0 + 76, again with length argument
        // 10.
        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
        ctx.R4 = ctx.R13 + 144;
        ctx.R1 = ctx.R0;
        ctx.R1 = ctx.R1 + 76;
        ctx.R0 = ctx.R4;
        ctx.C = false;
        ctx.V = false;
        ctx.R2 = 10;
        ctx.N = false;
        ctx.Z = false;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080395A7;
        Funcs.StrncpyCustom(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080395A6)) 
            return;
printLeaderName:
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 2, 1, 2);
        // Both paths leave R4 = R13+144, which becomes the string argument. 228 << 1 = 456 selects
        // the second slot, and R6 keeps format 0x080E7804 for reuse in the place-name branch
        // below.
        ctx.R2 = ctx.R4;
        ctx.R5 = 0x0203B374;
        ctx.R0 = Loads.Word(ctx.R5, 6553700u);
        ctx.R4 = 228;
        ctx.R4 = ctx.R4 << 1;
        ctx.R0 = ctx.R0 + ctx.R4;
        ctx.R6 = 0x080E7804;
        ctx.R1 = ctx.R6;
        ctx.N = (int)ctx.R1 < 0;
        ctx.Z = ctx.R1 == 0;
        ctx.C = false;
        ctx.V = false;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080395BB;
        Funcs.sprintfStatic(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080395BA)) 
            return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
        // As after the first line, R4 = 456 survives the call and selects the slot printed at R1 =
        // 12.
        ctx.R2 = Loads.Word(ctx.R5, 536879104u);
        lhs = ctx.R2;
        rhs = ctx.R4;
        result = lhs + rhs;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R2 = result;
        ctx.R0 = 0;
        Memory.Write32(ctx.R13, ctx.R0);
        ctx.R0 = 64;
        ctx.R1 = 12;
        ctx.R3 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080395CD;
        Funcs.PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080395CC)) 
            return;

        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // The location choice starts here. A nonzero CountMailType(1), or a nonzero
        // CountMailType(7) when the first is zero, leads to the R8 test at the next block; both
        // zero goes to checkGroundState.
        ctx.R0 = 1;
        ctx.N = false;
        ctx.Z = false;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080395D3;
        Funcs.CountMailType(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080395D2)) 
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = ctx.R0 == 0;
        ctx.C = true;
        ctx.V = false;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 7;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080395DD;
            Funcs.CountMailType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080395DC)) 
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkGroundState;
            }
        }
        // R8 == 987655: R4 = base + 492 (246 << 1) and the text comes from GetDungeonLocationInfo
        // and PrintDungeonLocationtoBuffer. Otherwise R0 = base + 492 and sprintfStatic uses the
        // fixed format 0x080E780C. R5 still holds 0x0203B374 from printLeaderName.
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
        ctx.R0 = 987655;
        ctx.Z = ctx.R8 == ctx.R0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R4 = Loads.Word(ctx.R5, 4194368u);
            ctx.R0 = 246;
            ctx.R0 = ctx.R0 << 1;
            lhs = ctx.R4;
            rhs = ctx.R0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R4 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto printDungeonLocation;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R5, 4784201u);
        ctx.R1 = 246;
        ctx.R1 = ctx.R1 << 1;
        lhs = ctx.R0;
        rhs = ctx.R1;
        result = lhs + rhs;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R0 = result;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto setLocationFormat;
// sub_8011C1C returning 1 leads to GetScriptVarValue, 2 leads to checkDungeonState, and any other
// value formats base + 492 with the string at 0x080E7824 through formatLocation.
checkGroundState:
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803960B;
        Funcs.sub_8011C1C(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803960A)) 
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        lhs = ctx.R0;
        // The compare against 1 is a subtraction whose flags mirror the instruction; only Z
        // decides the branch, so a result of 0 also falls to the later test for 2.
        result = lhs - 1;
        ctx.Z = result == 0;
        ctx.C = lhs >= 1;
        ctx.V = (int)((lhs ^ 1) & (lhs ^ result)) < 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 == 2;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkDungeonState;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R5, 5374034u);
            ctx.R2 = 246;
            ctx.R2 = ctx.R2 << 1;
            lhs = ctx.R0;
            rhs = ctx.R2;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            ctx.R1 = 0x080E7824;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto formatLocation;
        }
        // GetScriptVarValue(0, 24): results 7 and 11 take the fixed-format path at 486, and any
        // other value uses the current ground place name.
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = 0;
        ctx.R1 = 24;
        ctx.N = false;
        ctx.Z = false;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803962D;
        Funcs.GetScriptVarValue(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803962C)) 
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = ctx.R0 == 7;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            lhs = ctx.R0;
            result = lhs - 11;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= 11;
            ctx.V = (int)((lhs ^ 11) & (lhs ^ result)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08039639;
                Funcs.GetCurrentGroundPlaceName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039638)) 
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The place name is formatted into the scratch buffer at R13+4 with the format
                // kept in R6. After that, FormatString is called with R0 = R13+4, R1 = base + 492,
                // R2 = base + 528 and R3 = 0.
                ctx.R2 = ctx.R0;
                ctx.R0 = ctx.R13 + 4;
                ctx.R1 = ctx.R6;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08039643;
                Funcs.sprintfStatic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039642)) 
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5, 5963867u);
                ctx.R3 = 246;
                ctx.R3 = ctx.R3 << 1;
                ctx.R1 = ctx.R0 + ctx.R3;
                // R3 = 492 + 36 = 528, so R1 and R2 point at neighbouring slots; the play-time
                // step later overwrites the base + 528 slot.
                ctx.R3 = ctx.R3 + 36;
                lhs = ctx.R0;
                rhs = ctx.R3;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R2 = result;
                ctx.R0 = ctx.R13 + 4;
                ctx.R3 = 0;
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08039657;
                Funcs.FormatString(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039656)) 
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto printLocation;
            }
        }
        // Same result as the block at 364: R0 = base + 492, then setLocationFormat supplies format
        // 0x080E780C.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
        ctx.R0 = 0x0203B374;
        ctx.R0 = Loads.Word(ctx.R0, 4784201u);
        ctx.R1 = 246;
        ctx.R1 = ctx.R1 << 1;
        lhs = ctx.R0;
        rhs = ctx.R1;
        result = lhs + rhs;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R0 = result;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto setLocationFormat;
// Reached when sub_8011C1C returned 2. With R8 == 987655 the dungeon location is printed into base
// + 492; otherwise loadFallbackLocation sets R0 = base + 492 and uses the fixed format.
checkDungeonState:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
        ctx.R0 = 987655;
        ctx.Z = ctx.R8 == ctx.R0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loadFallbackLocation;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        ctx.R4 = Loads.Word(ctx.R5, 5374034u);
        ctx.R2 = 246;
        ctx.R2 = ctx.R2 << 1;
        lhs = ctx.R4;
        rhs = ctx.R2;
        result = lhs + rhs;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R4 = result;
// Shared by both dungeon paths. R4 holds base + 492 as the destination for
// PrintDungeonLocationtoBuffer, which receives GetDungeonLocationInfo's result in R1.
printDungeonLocation:
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803967B;
        Funcs.GetDungeonLocationInfo(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803967A)) 
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R1 = ctx.R0;
        ctx.R0 = ctx.R4;
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;
        ctx.C = false;
        ctx.V = false;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08039683;
        Funcs.PrintDungeonLocationtoBuffer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039682)) 
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto printLocation;
loadFallbackLocation:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R5, 5963867u);
        ctx.R3 = 246;
        ctx.R3 = ctx.R3 << 1;
        lhs = ctx.R0;
        rhs = ctx.R3;
        result = lhs + rhs;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R0 = result;
// setLocationFormat supplies format 0x080E780C. formatLocation is entered directly when R1 already
// holds 0x080E7824. Both expect R0 to hold the destination base + 492.
setLocationFormat:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
        ctx.R1 = 0x080E780C;
formatLocation:
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08039697;
        Funcs.sprintfStatic(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039696)) 
            return;
printLocation:
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 1, 1);
        ctx.R7 = 0x0203B374;
        ctx.R2 = Loads.Word(ctx.R7, 4194368u);
        ctx.R0 = 246;
        ctx.R0 = ctx.R0 << 1;
        lhs = ctx.R2;
        rhs = ctx.R0;
        result = lhs + rhs;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R2 = result;
        ctx.R6 = 0;
        Memory.Write32(ctx.R13, ctx.R6);
        ctx.R0 = 64;
        ctx.R1 = 24;
        ctx.R3 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080396AF;
        Funcs.PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080396AE)) 
            return;

        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
        ctx.R0 = 0x0203B47C;
        // DeconstructPlayTime gets the word at 0x0203B47C in R0 and the addresses of three local
        // words in R1-R3; those words are read back after the call.
        ctx.R0 = Loads.Word(ctx.R0, 2857544274u);
        ctx.R1 = ctx.R13 + 324;
        ctx.R2 = ctx.R13 + 328;
        ctx.R3 = ctx.R13 + 332;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080396BD;
        Funcs.DeconstructPlayTime(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080396BC)) 
            return;
        // 132 << 2 = 528 selects the fourth slot. The first two outputs go in R2 and R3, and the
        // third is stored in the stack word as the fifth argument for format 0x080E7838.
        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 1, 6, 1, 5);
        ctx.R0 = Loads.Word(ctx.R7, 11337901u);
        ctx.R5 = 132;
        ctx.R5 = ctx.R5 << 2;
        lhs = ctx.R0;
        rhs = ctx.R5;
        result = lhs + rhs;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R0 = result;
        ctx.R1 = 0x080E7838;
        ctx.R2 = ctx.R13 + 324;
        ctx.R2 = Loads.Word(ctx.R2, 1746626587u);
        ctx.R3 = ctx.R13 + 328;
        ctx.R3 = Loads.Word(ctx.R3, 1747216420u);
        ctx.R4 = ctx.R13 + 332;
        ctx.R4 = Loads.Word(ctx.R4, 4157863891u);
        Memory.Write32(ctx.R13, ctx.R4);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080396D9;
        Funcs.sprintfStatic(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080396D8)) 
            return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
        // R5 = 528 survives sprintfStatic and selects the slot printed at R1 = 36. The stack word
        // is reset to 0 from R6 because it still holds the third play-time value.
        ctx.R2 = Loads.Word(ctx.R7, 2516620800u);
        lhs = ctx.R2;
        rhs = ctx.R5;
        result = lhs + rhs;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R2 = result;
        Memory.Write32(ctx.R13, ctx.R6);
        ctx.R0 = 64;
        ctx.R1 = 36;
        ctx.R3 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080396E9;
        Funcs.PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080396E8)) 
            return;

        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080396ED;
        Funcs.GetNumAdventures(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080396EC)) 
            return;
        // The adventure count from R0 becomes R2. 141 << 2 = 564 selects the fifth slot, formatted
        // with 0x080E7848 and then printed at R1 = 48.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
        ctx.R2 = ctx.R0;
        ctx.R0 = Loads.Word(ctx.R7, 10748068u);
        ctx.R4 = 141;
        ctx.R4 = ctx.R4 << 2;
        lhs = ctx.R0;
        rhs = ctx.R4;
        result = lhs + rhs;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R0 = result;
        ctx.R1 = 0x080E7848;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080396FD;
        Funcs.sprintfStatic(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080396FC)) 
            return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
        ctx.R2 = Loads.Word(ctx.R7, 2516620800u);
        lhs = ctx.R2;
        rhs = ctx.R4;
        result = lhs + rhs;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R2 = result;
        Memory.Write32(ctx.R13, ctx.R6);
        ctx.R0 = 64;
        ctx.R1 = 48;
        ctx.R3 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803970D;
        Funcs.PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803970C)) 
            return;

        // The detailed partner line is used only when R8 == 987655 and the signed halfword at
        // offset 12 of the structure pointed to by the word at 0x0203B484 is nonzero; a negative
        // halfword counts as nonzero. Every other case formats base + 600 with the fixed string at
        // 0x080E7854.
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
        ctx.R0 = 987655;
        ctx.Z = ctx.R8 == ctx.R0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
            ctx.R0 = 0x0203B484;
            ctx.R6 = Loads.Word(ctx.R0, 1584422512u);
            ctx.R1 = 12;
            // The halfword is sign-extended, so 0xFFFF arrives as 0xFFFFFFFF and is passed that
            // way to sub_808D930.
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 3492204582u);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // sub_808D930 receives R13+304 and the halfword. StrncpyCustom then copies from
                // structure + 80, with length argument 10, into R13+224, and both buffers feed
                // format 0x080E784C into base + 600 (150 << 2).
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R5 = ctx.R13 + 304;
                ctx.R1 = ctx.R0;
                ctx.R0 = ctx.R5;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08039729;
                Funcs.sub_808D930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039728)) 
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R4 = ctx.R13 + 224;
                ctx.R1 = ctx.R6;
                ctx.R1 = ctx.R1 + 80;
                ctx.R0 = ctx.R4;
                ctx.C = false;
                ctx.V = false;
                ctx.R2 = 10;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08039737;
                Funcs.StrncpyCustom(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039736)) 
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R7, 10158235u);
                ctx.R3 = 150;
                ctx.R3 = ctx.R3 << 2;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R1 = 0x080E784C;
                ctx.R2 = ctx.R4;
                ctx.R3 = ctx.R5;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08039749;
                Funcs.sprintfStatic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039748)) 
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto printPartner;
            }
        }
        // Fallback: base + 600 is formatted with 0x080E7854 and no further register arguments.
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 3, 1, 2);
        ctx.R0 = 0x0203B374;
        ctx.R0 = Loads.Word(ctx.R0, 8978569u);
        ctx.R1 = 150;
        ctx.R1 = ctx.R1 << 2;
        lhs = ctx.R0;
        rhs = ctx.R1;
        result = lhs + rhs;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R0 = result;
        ctx.R1 = 0x080E7854;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803977D;
        Funcs.sprintfStatic(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803977C)) 
            return;
printPartner:
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 1, 1);
        ctx.R0 = 0x0203B374;
        ctx.R2 = Loads.Word(ctx.R0, 10158235u);
        ctx.R3 = 150;
        ctx.R3 = ctx.R3 << 2;
        lhs = ctx.R2;
        rhs = ctx.R3;
        result = lhs + rhs;
        ctx.C = result < lhs;
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R2 = result;
        ctx.R0 = 0;
        Memory.Write32(ctx.R13, ctx.R0);
        ctx.R0 = 64;
        ctx.R1 = 60;
        ctx.R3 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08039795;
        Funcs.PrintStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039794)) 
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08039799;
        // DrawQuestIcons runs after all twelve strings and before the closing sub_80073E0(0).
        Funcs.DrawQuestIcons(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039798)) 
            return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = 0;
        ctx.N = false;
        ctx.Z = true;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803979F;
        Funcs.sub_80073E0(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803979E)) 
            return;

        // The epilogue undoes the prologue in reverse: drop the 336 bytes, restore R8 through R3,
        // restore R4-R7 with the SequentialSaving discount, then pop the saved return address into
        // R0, overwriting any result there.
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
        ctx.R13 = ctx.R13 + 336;
        ctx.R3 = Memory.Read32(ctx.R13 + 0x0, 3169893616u);
        ctx.R13 = ctx.R13 + 4;
        ctx.R8 = ctx.R3;
        ctx.R4 = Memory.Read32(ctx.R13 + 0x0, 1191200512u);
        ctx.R5 = Memory.Read32(ctx.R13 + 0x4, 1191200512u);
        ctx.R6 = Memory.Read32(ctx.R13 + 0x8, 1191200512u);
        ctx.R7 = Memory.Read32(ctx.R13 + 0xc, 1191200512u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0x0, 4);
        ctx.R13 = ctx.R13 + 16;
        ctx.R0 = Memory.Read32(ctx.R13 + 0x0, 0u);
        ctx.R13 = ctx.R13 + 4;
        uint target = ctx.R0;
        // Jump cost is charged before the target is checked, so a normal return pays it too.
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
        // A target equal to the entry return address is a normal return and nothing more happens.
        // Any other target inside this method's range throws JumpError. The unsigned subtraction
        // makes a target below 0x080394A6 wrap to a large value, so it counts as outside the range
        // and goes through IndirectJump, the same as a target past 0x080394A6 + 0x30E.
        if ((target & ~1u) != switcher) {
            if ((target & ~1u) - 0x080394A6 < 0x30E)
                throw Recomp.JumpError("DrawLoadScreenText", 0x080397A8, target);
            Recomp.IndirectJump(ctx, target);
        }
    }
        }
    }
}
