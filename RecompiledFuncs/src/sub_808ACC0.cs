/*
 * Two register-level routines run the same decision with different constants: each saves R4 and
 * the return address on the emulated stack, sets R4 to an id (405 or 406) and passes it to
 * HasRecruitedMon. When the low byte of that result is nonzero, they call
 * GetEntityFromMonsterBehavior, HandleFaint_Async, SetTempCutsceneFlag twice and sub_808B1CC.
 * Otherwise they test two item ids with ItemInInventoryOrHeld and set or clear cutscene flags 34
 * and 29 depending on whether either test passed, adding calls to sub_80855E4 and
 * CopyMonsterNameToBuffer when neither passed. Every step charges Scheduler.Cycles, and all values
 * pass through the shared RecompContext registers and flags and through Memory. Both end by
 * popping R4 and a return address and jumping to it only when it differs from the caller's.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
public static partial class Funcs {
public static partial class Original {
    // Original: sub_808ACC0
    public static void sub_808ACC0(RecompContext ctx) { // 0x0808ACC0
        // Clearing bit 0 turns the Thumb-marked link value into a plain address, e.g. 0x0808ACCB
        // becomes 0x0808ACCA; the exit compares the popped address against this to choose between
        // a normal return and an indirect jump.
        var returnAddress = ctx.R14 & ~1u;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
        // Pending scheduler events run before any register or memory work, and because the test is
        // >=, an event due exactly at NextEvent is handled here.
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        // Push of R4 and R14 as one 8-byte block: R4 goes to SP-8 and R14 to SP-4, the order the
        // exit reads them back; SP itself moves only after both writes.
        uint temp0 = ctx.R13;
        uint temp1 = temp0 - 8;
        Memory.Write32(temp1, ctx.R4);
        Memory.Write32(temp1 + 4, ctx.R14);
        // The store's timing is corrected by subtracting SequentialSaving for the two words at
        // temp1 from the cycles already charged.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(temp1, 2);
        ctx.R13 = temp0 - 8;
        // R4 keeps this id for the whole routine; nothing here writes R4 again until the exit pops
        // it, and the final CopyMonsterNameToBuffer call reads it back through R1.
        ctx.R4 = 405U; // 0x00000195
        // r0 = r4 + 0, setting flags
        ctx.R0 = ctx.R4;
        // N and Z follow the copied value while C and V are cleared, matching the flag-setting
        // move; with 405 both N and Z come out false.
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;
        ctx.C = false;
        ctx.V = false;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Before each call R14 holds the address of the next step with bit 0 set, so a callee
        // returning through R14 lands at the matching resume point.
        ctx.R14 = 0x0808ACCA | 1;
        Funcs.HasRecruitedMon(ctx);
        // After every call, if the runtime is unwinding and cannot resume at this call's return
        // address, the method returns at once, skipping every later step including the stack
        // restore.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ACCA)) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Shifting left by 24 keeps only the low byte for the zero test: 0x101 becomes 0x01000000
        // (nonzero) while 0x100 becomes 0 (zero).
        ctx.R0 = ctx.R0 << 24;
        // cmp r0, #0
        ctx.Z = ctx.R0 == 0;
        // A compare against zero sets C and clears V, since subtracting zero never borrows or
        // overflows.
        ctx.C = true;
        ctx.V = false;
        // A nonzero low byte takes this path; zero falls through to the item checks in the else
        // branch.
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 23U;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808ACD6 | 1;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ACD6)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R1 = 135 << 2 = 540 and R2 = 0 are the extra arguments to HandleFaint_Async, with R0
            // still holding the GetEntityFromMonsterBehavior result because nothing writes R0 in
            // between.
            ctx.R1 = 135U << 2;
            ctx.C = false;
            ctx.R2 = 0U;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808ACE0 | 1;
            Funcs.HandleFaint_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ACE0)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Flag ids 34 and then 29 are set in that order, each passed alone in R0.
            ctx.R0 = 34U; // 0x00000022
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808ACE6 | 1;
            Funcs.SetTempCutsceneFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ACE6)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 29U; // 0x0000001d
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808ACEC | 1;
            Funcs.SetTempCutsceneFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ACEC)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 121U; // 0x00000079
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808ACF2 | 1;
            Funcs.sub_808B1CC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ACF2)) { return; }
            // These two fetch charges, with no register work, stand for the branch past the else
            // path to the shared exit.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            // This path pays its own fetch charges before the first item check, in place of the
            // other path's.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 121U; // 0x00000079
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808ACFE | 1;
            Funcs.ItemInInventoryOrHeld(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ACFE)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // cmp r0, #0
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            // holdsItem records whether the check with 121 passed; when it did, the check with 122
            // is skipped and only a fetch charge is paid.
            bool holdsItem = !ctx.Z;
            if (holdsItem) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 122U; // 0x0000007a
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808AD0A | 1;
                Funcs.ItemInInventoryOrHeld(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD0A)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                // cmp r0, #0
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                // A pass on 122 also counts, so holdsItem ends true when either check's low byte
                // was nonzero.
                holdsItem = !ctx.Z;
                // Only the case where both checks fail pays this extra fetch charge before joining
                // the flag updates.
                if (!holdsItem) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Either item found: flag 34 is cleared and flag 29 set, then control goes straight to
            // the exit.
            if (holdsItem) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 34U; // 0x00000022
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808AD16 | 1;
                Funcs.UnsetCutsceneFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD16)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 29U; // 0x0000001d
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808AD1C | 1;
                Funcs.SetTempCutsceneFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD1C)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // No item found: flags 34 and 29 are both cleared before the follow-up calls.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 34U; // 0x00000022
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808AD24 | 1;
                Funcs.UnsetCutsceneFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD24)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 29U; // 0x0000001d
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808AD2A | 1;
                Funcs.UnsetCutsceneFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD2A)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // R0 passes sub_80855E4 an address with bit 0 set, the same form used for the R14
                // values in this routine.
                ctx.R0 = 0x0808B2B1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808AD30 | 1;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD30)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // CopyMonsterNameToBuffer gets the fixed address 0x0202E038 in R0 and the id from
                // R4 in R1, so it receives the same 405 given to HasRecruitedMon.
                ctx.R0 = 0x0202E038U;
                // r1 = r4 + 0, setting flags
                ctx.R1 = ctx.R4;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808AD38 | 1;
                Funcs.CopyMonsterNameToBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD38)) { return; }
            }
        }
        // pop {r4}; pop {r0}; bx r0
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        // Pops in push order: R4 from the lower word, then the return address from the word above,
        // each step raising SP by 4 so SP ends at its entry value.
        uint temp5 = ctx.R13;
        ctx.R4 = Memory.Read32(temp5, 0x47004700U);
        ctx.R13 = temp5 + 4;
        uint temp6 = ctx.R13;
        ctx.R0 = Memory.Read32(temp6, 0U);
        ctx.R13 = temp6 + 4;
        uint val0 = ctx.R0;
        // The jump's cost depends on the target and on whether its bit 0 is set.
        Scheduler.Cycles += CPUTiming.JumpCycles(val0, (val0 & 1) != 0);
        // A popped address equal to the caller's return address is a plain return: the method just
        // ends and the caller continues.
        if ((val0 & ~1u) != returnAddress) {
            // A target inside this routine's own range, 0x0808ACC2 through 0x0808AD47, cannot be
            // continued from here, so it throws a jump error naming this routine and the
            // instruction at 0x0808AD3C.
            if ((val0 & ~1u) >= 0x0808ACC2 && (val0 & ~1u) <= 0x0808AD47) {
                throw Recomp.JumpError("sub_808ACC0", 0x0808AD3C, val0);
            }
            // Any other target is handed to IndirectJump with the full value, bit 0 included.
            Recomp.IndirectJump(ctx, val0);
        }
    }

    // Original: sub_808AD48
    public static void sub_808AD48(RecompContext ctx) { // 0x0808AD48
        // Same layout as sub_808ACC0 with different constants; bit 0 of R14 is cleared for the
        // exit's return comparison.
        var returnAddress = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        uint temp0 = ctx.R13;
        uint temp1 = temp0 - 8;
        Memory.Write32(temp1, ctx.R4);
        Memory.Write32(temp1 + 4, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(temp1, 2);
        ctx.R13 = temp0 - 8;
        // 203 << 1 gives 406, which R4 holds for HasRecruitedMon now and for
        // CopyMonsterNameToBuffer at the end.
        ctx.R4 = 203U; // 0x000000cb
        ctx.R4 = ((ctx.R4) << 1);
        // r0 = r4 + 0, setting flags
        ctx.R0 = ctx.R4;
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;
        ctx.C = false;
        ctx.V = false;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0808AD54 | 1;
        Funcs.HasRecruitedMon(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD54)) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // The shift by 24 again limits the zero test to the result's low byte.
        ctx.R0 = ctx.R0 << 24;
        // cmp r0, #0
        ctx.Z = ctx.R0 == 0;
        ctx.C = true;
        ctx.V = false;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // This path passes 24 rather than 23 to GetEntityFromMonsterBehavior and ends with
            // sub_808B1CC given 119.
            ctx.R0 = 24U;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AD60 | 1;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD60)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R1 = 540 and R2 = 0, as in sub_808ACC0.
            ctx.R1 = 135U << 2;
            ctx.C = false;
            ctx.R2 = 0U;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AD6A | 1;
            Funcs.HandleFaint_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD6A)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 34U; // 0x00000022
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AD70 | 1;
            Funcs.SetTempCutsceneFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD70)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 29U; // 0x0000001d
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AD76 | 1;
            Funcs.SetTempCutsceneFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD76)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 119U; // 0x00000077
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AD7C | 1;
            Funcs.sub_808B1CC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD7C)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Item ids here are 119, then 122 only if 119 fails; a pass on either selects the
            // clear-34, set-29 path.
            ctx.R0 = 119U; // 0x00000077
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AD84 | 1;
            Funcs.ItemInInventoryOrHeld(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD84)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // cmp r0, #0
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            bool holdsItem = !ctx.Z;
            if (holdsItem) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 122U; // 0x0000007a
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808AD90 | 1;
                Funcs.ItemInInventoryOrHeld(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD90)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                // cmp r0, #0
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                holdsItem = !ctx.Z;
                if (!holdsItem) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            if (holdsItem) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 34U; // 0x00000022
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808AD9C | 1;
                Funcs.UnsetCutsceneFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AD9C)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 29U; // 0x0000001d
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ADA2 | 1;
                Funcs.SetTempCutsceneFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ADA2)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 34U; // 0x00000022
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ADAA | 1;
                Funcs.UnsetCutsceneFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ADAA)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 29U; // 0x0000001d
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ADB0 | 1;
                Funcs.UnsetCutsceneFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ADB0)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x0808B2B1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ADB6 | 1;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ADB6)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // Same fixed buffer address as in sub_808ACC0, with R1 now carrying 406.
                ctx.R0 = 0x0202E038U;
                // r1 = r4 + 0, setting flags
                ctx.R1 = ctx.R4;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ADBE | 1;
                Funcs.CopyMonsterNameToBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ADBE)) { return; }
            }
        }
        // pop {r4}; pop {r0}; bx r0
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        // The restore mirrors the prologue: R4 first, then the return address, leaving SP at its
        // entry value.
        uint temp5 = ctx.R13;
        ctx.R4 = Memory.Read32(temp5, 0x47004700U);
        ctx.R13 = temp5 + 4;
        uint temp6 = ctx.R13;
        ctx.R0 = Memory.Read32(temp6, 0xB2B1B2B1U);
        ctx.R13 = temp6 + 4;
        uint val0 = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(val0, (val0 & 1) != 0);
        if ((val0 & ~1u) != returnAddress) {
            // Targets from 0x0808AD4A through 0x0808ADCB lie in this routine and throw a jump
            // error citing the instruction at 0x0808ADC2.
            if ((val0 & ~1u) >= 0x0808AD4A && (val0 & ~1u) <= 0x0808ADCB) {
                throw Recomp.JumpError("sub_808AD48", 0x0808ADC2, val0);
            }
            // Any other target goes to IndirectJump.
            Recomp.IndirectJump(ctx, val0);
        }
    }
}
}
} // namespace RecompiledFuncs
