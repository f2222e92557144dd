/*
 * Two routines that each read R0, R1 and the low byte of R2 from a shared register context and
 * stop early unless EntityIsValid returns non-zero and SafeguardIsActive returns zero. When both
 * gates pass, they either pass a message to TryDisplayDungeonLoggableMessage3_Async or write a
 * state byte at offset 188 and a count byte at offset 189 of the structure whose address is the
 * word at R1+112. ConfuseStatusTarget first runs HasHeldItem and AbilityIsActive to choose between
 * showing a message and applying the change; CowerStatusTarget applies the change unless the byte
 * already holds 4. Callees take their arguments in R0–R2 and return in R0, and their yes/no
 * results are tested on the low byte only. Both methods charge cycles to AGBModern.Scheduler as
 * they go, push registers onto an emulated stack at R13, and end by popping the saved return
 * address and either returning or jumping.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// R0 is kept in R6 and passed as the first argument of SafeguardIsActive and of every
        /// message call. R1 is the subject, kept in R4. The low byte of R2 is a flag, kept in R5
        /// and R7. Nothing happens if either gate fails. If HasHeldItem or AbilityIsActive returns
        /// non-zero, a message is shown only when the flag is set. If both return zero, the state
        /// byte is set to 2 with a new count, or a different message is shown when it already holds
        /// 2.
        /// </summary>
        public static void ConfuseStatusTarget(LibRecomp.RecompContext ctx)
        {
            // The entry R14 with bit 0 cleared is kept so the epilogue can tell whether the popped
            // return address is just the caller's. In that case the method returns to its C#
            // caller instead of jumping.
            var returnAddress = ctx.R14;
            var backupReturnAddress = returnAddress & ~1u;
            // The entry block's cycles are charged first. If the scheduler's next event is due,
            // pending events run before any register or memory is touched.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // R4–R7 and the entry R14 are pushed as five words at R13-20, matching the four-word
            // pop plus the return-address pop in the epilogue. R14 must be stored now, because
            // each later call overwrites it.
            uint _frame_sp = ctx.R13;
            uint _frame_base = _frame_sp - 20;
            AGBModern.Memory.Write32(_frame_base, ctx.R4);
            AGBModern.Memory.Write32(_frame_base + 4, ctx.R5);
            AGBModern.Memory.Write32(_frame_base + 8, ctx.R6);
            AGBModern.Memory.Write32(_frame_base + 12, ctx.R7);
            AGBModern.Memory.Write32(_frame_base + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_frame_base, 5);
            ctx.R13 = _frame_sp - 20;
            // R0 is kept in R6 and R1 in R4 so they survive the calls below, since R0–R2 are
            // reloaded for each call.
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            // Shifting left and then right by 24 keeps only the low byte of R2, zero-extended. For
            // example, 0x123401FF becomes 0xFF. R7 gets a copy for the AbilityIsActive branch.
            ctx.R2 = ctx.R2 << 24;
            ctx.R5 = ctx.R2 >> 24;
            ctx.R7 = ctx.R5;
            // Adding 0 acts as a flag-setting register move. N and Z follow the value, while C and
            // V always come out false because the sum equals the left operand. Here it copies the
            // subject into R0 as the argument of EntityIsValid.
            var _lhs_bl_0 = ctx.R4;
            var _rhs_bl_0 = 0u;
            uint _bltmp_0 = (uint)(_lhs_bl_0 + _rhs_bl_0);
            ctx.N = (int)_bltmp_0 < 0;
            ctx.Z = _bltmp_0 == 0;
            ctx.C = _bltmp_0 < _lhs_bl_0;
            ctx.V = (int)((_lhs_bl_0 ^ _bltmp_0) & (_rhs_bl_0 ^ _bltmp_0)) < 0;
            ctx.R0 = _bltmp_0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value for the call is the resume point with bit 0 set, and TryResumeAt
            // below receives the same value with bit 0 cleared. If the callee leaves the runtime
            // unwinding and resuming here is refused, the method returns at once and leaves its
            // stack frame in place.
            ctx.R14 = 0x8077AF7;
            Funcs.EntityIsValid(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077AF6)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts. Shifting left by 24 and comparing with 0
            // makes 0x100 read as zero and 0x01 as non-zero. A compare with 0 always sets C and
            // clears V.
            ctx.R0 = ctx.R0 << 24;
            var _lhs_cmp_0 = ctx.R0;
            var _rhs_cmp_0 = 0u;
            uint _diff_cmp_0 = (uint)(_lhs_cmp_0 - _rhs_cmp_0);
            ctx.N = (int)_diff_cmp_0 < 0;
            ctx.Z = _diff_cmp_0 == 0;
            ctx.C = _lhs_cmp_0 >= _rhs_cmp_0;
            ctx.V = (int)((_lhs_cmp_0 ^ _rhs_cmp_0) & (_lhs_cmp_0 ^ _diff_cmp_0)) < 0;
            // A zero result sends control straight to the epilogue.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // SafeguardIsActive receives the original R0, the subject and the flag byte, in
                // that order.
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R4;
                var _lhs_bl_1 = ctx.R5;
                var _rhs_bl_1 = 0u;
                uint _bltmp_1 = (uint)(_lhs_bl_1 + _rhs_bl_1);
                ctx.N = (int)_bltmp_1 < 0;
                ctx.Z = _bltmp_1 == 0;
                ctx.C = _bltmp_1 < _lhs_bl_1;
                ctx.V = (int)((_lhs_bl_1 ^ _bltmp_1) & (_rhs_bl_1 ^ _bltmp_1)) < 0;
                ctx.R2 = _bltmp_1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8077B07;
                Funcs.SafeguardIsActive(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077B06)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                var _lhs_cmp_1 = ctx.R0;
                var _rhs_cmp_1 = 0u;
                uint _diff_cmp_1 = (uint)(_lhs_cmp_1 - _rhs_cmp_1);
                ctx.N = (int)_diff_cmp_1 < 0;
                ctx.Z = _diff_cmp_1 == 0;
                ctx.C = _lhs_cmp_1 >= _rhs_cmp_1;
                ctx.V = (int)((_lhs_cmp_1 ^ _rhs_cmp_1) & (_lhs_cmp_1 ^ _diff_cmp_1)) < 0;
                // A non-zero low byte skips all remaining work; only a zero result goes on.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // SubstitutePlaceholderStringTags receives this fixed value in R0, the subject
                    // in R1 and 0 in R2. Its result is overwritten before it is read.
                    ctx.R0 = 33742744u;
                    var _lhs_bl_2 = ctx.R4;
                    var _rhs_bl_2 = 0u;
                    uint _bltmp_2 = (uint)(_lhs_bl_2 + _rhs_bl_2);
                    ctx.C = _bltmp_2 < _lhs_bl_2;
                    ctx.V = (int)((_lhs_bl_2 ^ _bltmp_2) & (_rhs_bl_2 ^ _bltmp_2)) < 0;
                    ctx.R1 = _bltmp_2;
                    var _rhs_mov_0 = 0u;
                    ctx.N = (int)_rhs_mov_0 < 0;
                    ctx.Z = _rhs_mov_0 == 0u;
                    ctx.R2 = _rhs_mov_0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8077B17;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077B16)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // HasHeldItem is called with the subject and 18. Its low byte chooses between
                    // the AbilityIsActive path and the flag-only message path.
                    var _lhs_bl_3 = ctx.R4;
                    var _rhs_bl_3 = 0u;
                    uint _bltmp_3 = (uint)(_lhs_bl_3 + _rhs_bl_3);
                    ctx.C = _bltmp_3 < _lhs_bl_3;
                    ctx.V = (int)((_lhs_bl_3 ^ _bltmp_3) & (_rhs_bl_3 ^ _bltmp_3)) < 0;
                    ctx.R0 = _bltmp_3;
                    var _rhs_mov_1 = 18u;
                    ctx.N = (int)_rhs_mov_1 < 0;
                    ctx.Z = _rhs_mov_1 == 0u;
                    ctx.R1 = _rhs_mov_1;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8077B1F;
                    Funcs.HasHeldItem(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077B1E)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    var _reg_0 = ctx.R0;
                    ctx.Z = _reg_0 == 0;
                    // showMessage leads to the single message call, with R0 already holding the
                    // address to read. applyStatus leads to the state-write path. If neither is
                    // set, control falls through to the epilogue.
                    var showMessage = false;
                    var applyStatus = false;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // AbilityIsActive is called with the subject and 64. A zero result means
                        // the change is applied; otherwise only a message can follow.
                        var _lhs_bl_4 = ctx.R4;
                        var _rhs_bl_4 = 0u;
                        uint _bltmp_4 = (uint)(_lhs_bl_4 + _rhs_bl_4);
                        ctx.C = _bltmp_4 < _lhs_bl_4;
                        ctx.V = (int)((_lhs_bl_4 ^ _bltmp_4) & (_rhs_bl_4 ^ _bltmp_4)) < 0;
                        ctx.R0 = _bltmp_4;
                        var _rhs_mov_2 = 64u;
                        ctx.N = (int)_rhs_mov_2 < 0;
                        ctx.Z = _rhs_mov_2 == 0u;
                        ctx.R1 = _rhs_mov_2;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8077B3D;
                        Funcs.AbilityIsActive(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077B3C)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        var _reg_1 = ctx.R0;
                        ctx.Z = _reg_1 == 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            applyStatus = true;
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // R7 holds the same flag byte as R5. If it is zero, no message is
                            // shown and nothing else happens.
                            var _lhs_cmp_3 = ctx.R7;
                            var _rhs_cmp_3 = 0u;
                            uint _diff_cmp_3 = (uint)(_lhs_cmp_3 - _rhs_cmp_3);
                            ctx.N = (int)_diff_cmp_3 < 0;
                            ctx.Z = _diff_cmp_3 == 0;
                            ctx.C = _lhs_cmp_3 >= _rhs_cmp_3;
                            ctx.V = (int)((_lhs_cmp_3 ^ _rhs_cmp_3) & (_lhs_cmp_3 ^ _diff_cmp_3)) < 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                                // This is the fixed address of the word handed to the message call
                                // as R2 on the ability path.
                                ctx.R0 = 135253428u;
                                showMessage = true;
                            }
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // With HasHeldItem non-zero, the flag byte alone decides whether a message
                        // is shown. No state is written on this path.
                        var _lhs_cmp_2 = ctx.R5;
                        var _rhs_cmp_2 = 0u;
                        uint _diff_cmp_2 = (uint)(_lhs_cmp_2 - _rhs_cmp_2);
                        ctx.N = (int)_diff_cmp_2 < 0;
                        ctx.Z = _diff_cmp_2 == 0;
                        ctx.C = _lhs_cmp_2 >= _rhs_cmp_2;
                        ctx.V = (int)((_lhs_cmp_2 ^ _rhs_cmp_2) & (_lhs_cmp_2 ^ _diff_cmp_2)) < 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            // This is the fixed address of the word used as R2 on the held-item
                            // path. It differs from the one used on the ability path.
                            ctx.R0 = 135255296u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            showMessage = true;
                        }
                    }
                    if (showMessage) {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // R2 is the word read from the address chosen above. R0 and R1 are the
                        // original R0 and the subject.
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        var _lhs_bl_5 = ctx.R4;
                        var _rhs_bl_5 = 0u;
                        uint _bltmp_5 = (uint)(_lhs_bl_5 + _rhs_bl_5);
                        ctx.N = (int)_bltmp_5 < 0;
                        ctx.Z = _bltmp_5 == 0;
                        ctx.C = _bltmp_5 < _lhs_bl_5;
                        ctx.V = (int)((_lhs_bl_5 ^ _bltmp_5) & (_rhs_bl_5 ^ _bltmp_5)) < 0;
                        ctx.R1 = _bltmp_5;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8077B53;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077B52)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else if (applyStatus) {
                        // sub_8041BE8 receives the subject, and its return value is overwritten by
                        // the load below.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        var _lhs_bl_6 = ctx.R4;
                        var _rhs_bl_6 = 0u;
                        uint _bltmp_6 = (uint)(_lhs_bl_6 + _rhs_bl_6);
                        ctx.N = (int)_bltmp_6 < 0;
                        ctx.Z = _bltmp_6 == 0;
                        ctx.C = _bltmp_6 < _lhs_bl_6;
                        ctx.V = (int)((_lhs_bl_6 ^ _bltmp_6) & (_rhs_bl_6 ^ _bltmp_6)) < 0;
                        ctx.R0 = _bltmp_6;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8077B5F;
                        Funcs.sub_8041BE8(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077B5E)) return;
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        // R5 becomes the word at subject+112 and serves as a structure base whose
                        // byte at +188 is tested. The address R5+188 stays in R1 for the write
                        // further down.
                        ctx.R5 = LibRecomp.Loads.Word(ctx.R4 + 112u, 834417084u);
                        ctx.R1 = ctx.R5;
                        ctx.R1 = ctx.R1 + 188u;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 3491155990u);
                        var _lhs_cmp_4 = ctx.R0;
                        var _rhs_cmp_4 = 2u;
                        uint _diff_cmp_4 = (uint)(_lhs_cmp_4 - _rhs_cmp_4);
                        ctx.Z = _diff_cmp_4 == 0;
                        // A byte already equal to 2 gets only a message and no new count.
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            // On the already-2 path, R2 for the message is read from this fixed
                            // address.
                            ctx.R0 = 135246460u;
                            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 471931937u);
                            ctx.R0 = ctx.R6;
                            var _lhs_bl_9 = ctx.R4;
                            var _rhs_bl_9 = 0u;
                            uint _bltmp_9 = (uint)(_lhs_bl_9 + _rhs_bl_9);
                            ctx.N = (int)_bltmp_9 < 0;
                            ctx.Z = _bltmp_9 == 0;
                            ctx.C = _bltmp_9 < _lhs_bl_9;
                            ctx.V = (int)((_lhs_bl_9 ^ _bltmp_9) & (_rhs_bl_9 ^ _bltmp_9)) < 0;
                            ctx.R1 = _bltmp_9;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8077BA5;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077BA4)) return;
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                            // 2 is stored into the state byte first. Then CalculateStatusTurns is
                            // called with the subject, a fixed value and 1.
                            ctx.R0 = 2u;
                            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                            ctx.R1 = 135220812u;
                            var _lhs_bl_7 = ctx.R4;
                            var _rhs_bl_7 = 0u;
                            uint _bltmp_7 = (uint)(_lhs_bl_7 + _rhs_bl_7);
                            ctx.C = _bltmp_7 < _lhs_bl_7;
                            ctx.V = (int)((_lhs_bl_7 ^ _bltmp_7) & (_rhs_bl_7 ^ _bltmp_7)) < 0;
                            ctx.R0 = _bltmp_7;
                            var _rhs_mov_3 = 1u;
                            ctx.N = (int)_rhs_mov_3 < 0;
                            ctx.Z = _rhs_mov_3 == 0u;
                            ctx.R2 = _rhs_mov_3;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8077B79;
                            Funcs.CalculateStatusTurns(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077B78)) return;
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 2, 1, 2, 0);
                            // The stored count is the result plus one, truncated to a byte: a
                            // result of 3 writes 4, and 255 wraps to 0. R5 is read again after the
                            // call, so the callee must leave it unchanged.
                            ctx.R0 = ctx.R0 + 1u;
                            ctx.R1 = ctx.R5;
                            ctx.R1 = ctx.R1 + 189u;
                            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                            // On the newly-written path, R2 for the message is read from this
                            // fixed address.
                            ctx.R0 = 135246428u;
                            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 471931937u);
                            ctx.R0 = ctx.R6;
                            var _lhs_bl_8 = ctx.R4;
                            var _rhs_bl_8 = 0u;
                            uint _bltmp_8 = (uint)(_lhs_bl_8 + _rhs_bl_8);
                            ctx.N = (int)_bltmp_8 < 0;
                            ctx.Z = _bltmp_8 == 0;
                            ctx.C = _bltmp_8 < _lhs_bl_8;
                            ctx.V = (int)((_lhs_bl_8 ^ _bltmp_8) & (_rhs_bl_8 ^ _bltmp_8)) < 0;
                            ctx.R1 = _bltmp_8;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8077B8D;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077B8C)) return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        // Both the already-2 path and the newly-written path end by passing the
                        // subject to UpdateStatusIconFlags.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        var _lhs_bl_10 = ctx.R4;
                        var _rhs_bl_10 = 0u;
                        uint _bltmp_10 = (uint)(_lhs_bl_10 + _rhs_bl_10);
                        ctx.N = (int)_bltmp_10 < 0;
                        ctx.Z = _bltmp_10 == 0;
                        ctx.C = _bltmp_10 < _lhs_bl_10;
                        ctx.V = (int)((_lhs_bl_10 ^ _bltmp_10) & (_rhs_bl_10 ^ _bltmp_10)) < 0;
                        ctx.R0 = _bltmp_10;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8077BAB;
                        Funcs.UpdateStatusIconFlags(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077BAA)) return;
                    }
                }
            }
            // The epilogue pops R4–R7 from the current R13, then pops the saved R14. R13 ends 20
            // above where the prologue left it, matching the five-word push.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var _frame_sp0 = ctx.R13;
            var _frame_addr0 = _frame_sp0;
            ctx.R4 = AGBModern.Memory.Read32(_frame_addr0, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(_frame_addr0 + 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(_frame_addr0 + 8, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(_frame_addr0 + 12, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_frame_addr0, 4);
            ctx.R13 = _frame_sp0 + 16;
            var _ret_1 = ctx.R13;
            var _ret_addr_1 = _ret_1;
            // The saved return address is loaded into R0, not R14, so any R0 result from the calls
            // above is replaced by it.
            ctx.R0 = AGBModern.Memory.Read32(_ret_addr_1, 2994516604u);
            ctx.R13 = _ret_1 + 4;
            var _jump_target_0 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_jump_target_0, (_jump_target_0 & 1) != 0);
            // A target equal to the entry return address, ignoring bit 0, makes the method simply
            // return. A target inside the range that spans every resume address used above throws
            // JumpError naming this method. Any other target is handed to IndirectJump.
            if ((_jump_target_0 & ~1u) != backupReturnAddress) {
                if ((_jump_target_0 & ~1u) >= 0x8077ae6 && (_jump_target_0 & ~1u) <= 0x8077bb3) {
                    throw LibRecomp.Recomp.JumpError("ConfuseStatusTarget", 0x8077BAE, _jump_target_0);
                }
                LibRecomp.Recomp.IndirectJump(ctx, _jump_target_0);
            }
        }

        /// <summary>
        /// The entry gates match ConfuseStatusTarget, but there are no held-item or ability checks.
        /// Once SafeguardIsActive returns zero, a state byte already equal to 4 only yields a
        /// message. Otherwise the byte is set to 4, a count is stored, sub_8041BF8 is called and a
        /// different message is shown. Either way, UpdateStatusIconFlags follows.
        /// </summary>
        public static void CowerStatusTarget(LibRecomp.RecompContext ctx)
        {
            var returnAddress = ctx.R14;
            var backupReturnAddress = returnAddress & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // R4–R6 and the entry R14 are pushed as four words at R13-16. R7 is not used, so the
            // epilogue pops three words plus the return address.
            uint _frame_sp = ctx.R13;
            uint _frame_base = _frame_sp - 16;
            AGBModern.Memory.Write32(_frame_base, ctx.R4);
            AGBModern.Memory.Write32(_frame_base + 4, ctx.R5);
            AGBModern.Memory.Write32(_frame_base + 8, ctx.R6);
            AGBModern.Memory.Write32(_frame_base + 12, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_frame_base, 4);
            ctx.R13 = _frame_sp - 16;
            // R6 keeps the original R0 and R4 the subject. R5 holds the low byte of R2 until it is
            // reused as a structure base.
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R2 = ctx.R2 << 24;
            ctx.R5 = ctx.R2 >> 24;
            // A flag-setting move copies the subject into R0 for EntityIsValid; C and V always
            // come out false.
            var _lhs_bl_0 = ctx.R4;
            var _rhs_bl_0 = 0u;
            uint _bltmp_0 = (uint)(_lhs_bl_0 + _rhs_bl_0);
            ctx.N = (int)_bltmp_0 < 0;
            ctx.Z = _bltmp_0 == 0;
            ctx.C = _bltmp_0 < _lhs_bl_0;
            ctx.V = (int)((_lhs_bl_0 ^ _bltmp_0) & (_rhs_bl_0 ^ _bltmp_0)) < 0;
            ctx.R0 = _bltmp_0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8077BC5;
            Funcs.EntityIsValid(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077BC4)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // This is the same low-byte test as in ConfuseStatusTarget, and a zero result ends the
            // method.
            ctx.R0 = ctx.R0 << 24;
            var _lhs_cmp_0 = ctx.R0;
            var _rhs_cmp_0 = 0u;
            uint _diff_cmp_0 = (uint)(_lhs_cmp_0 - _rhs_cmp_0);
            ctx.N = (int)_diff_cmp_0 < 0;
            ctx.Z = _diff_cmp_0 == 0;
            ctx.C = _lhs_cmp_0 >= _rhs_cmp_0;
            ctx.V = (int)((_lhs_cmp_0 ^ _rhs_cmp_0) & (_lhs_cmp_0 ^ _diff_cmp_0)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // SafeguardIsActive gets the original R0, the subject and the flag byte. A
                // non-zero low byte ends the method.
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R4;
                var _lhs_bl_1 = ctx.R5;
                var _rhs_bl_1 = 0u;
                uint _bltmp_1 = (uint)(_lhs_bl_1 + _rhs_bl_1);
                ctx.N = (int)_bltmp_1 < 0;
                ctx.Z = _bltmp_1 == 0;
                ctx.C = _bltmp_1 < _lhs_bl_1;
                ctx.V = (int)((_lhs_bl_1 ^ _bltmp_1) & (_rhs_bl_1 ^ _bltmp_1)) < 0;
                ctx.R2 = _bltmp_1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8077BD5;
                Funcs.SafeguardIsActive(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077BD4)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                var _lhs_cmp_1 = ctx.R0;
                var _rhs_cmp_1 = 0u;
                uint _diff_cmp_1 = (uint)(_lhs_cmp_1 - _rhs_cmp_1);
                ctx.N = (int)_diff_cmp_1 < 0;
                ctx.Z = _diff_cmp_1 == 0;
                ctx.C = _lhs_cmp_1 >= _rhs_cmp_1;
                ctx.V = (int)((_lhs_cmp_1 ^ _rhs_cmp_1) & (_lhs_cmp_1 ^ _diff_cmp_1)) < 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R5 is loaded from subject+112 before SubstitutePlaceholderStringTags runs
                    // and is used after it, so that call must leave R5 unchanged. The load
                    // replaces the flag byte, which is not read again here.
                    ctx.R5 = LibRecomp.Loads.Word(ctx.R4 + 112u, 471931937u);
                    ctx.R0 = 33742744u;
                    var _lhs_bl_2 = ctx.R4;
                    var _rhs_bl_2 = 0u;
                    uint _bltmp_2 = (uint)(_lhs_bl_2 + _rhs_bl_2);
                    ctx.C = _bltmp_2 < _lhs_bl_2;
                    ctx.V = (int)((_lhs_bl_2 ^ _bltmp_2) & (_rhs_bl_2 ^ _bltmp_2)) < 0;
                    ctx.R1 = _bltmp_2;
                    var _rhs_mov_0 = 0u;
                    ctx.N = (int)_rhs_mov_0 < 0;
                    ctx.Z = _rhs_mov_0 == 0u;
                    ctx.R2 = _rhs_mov_0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8077BE7;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077BE6)) return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 188u;
                    // The byte at R5+188 is compared with 4. Equal means only a message is shown
                    // and nothing is written.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 3491483675u);
                    var _lhs_cmp_2 = ctx.R0;
                    var _rhs_cmp_2 = 4u;
                    uint _diff_cmp_2 = (uint)(_lhs_cmp_2 - _rhs_cmp_2);
                    ctx.Z = _diff_cmp_2 == 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // On the already-4 path, R2 for the message is read from this fixed
                        // address.
                        ctx.R0 = 135248224u;
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        var _lhs_bl_6 = ctx.R4;
                        var _rhs_bl_6 = 0u;
                        uint _bltmp_6 = (uint)(_lhs_bl_6 + _rhs_bl_6);
                        ctx.N = (int)_bltmp_6 < 0;
                        ctx.Z = _bltmp_6 == 0;
                        ctx.C = _bltmp_6 < _lhs_bl_6;
                        ctx.V = (int)((_lhs_bl_6 ^ _bltmp_6) & (_rhs_bl_6 ^ _bltmp_6)) < 0;
                        ctx.R1 = _bltmp_6;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8077C35;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077C34)) return;
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                        // 4 is written into the state byte before CalculateStatusTurns runs with
                        // the subject, a fixed value and 1.
                        ctx.R0 = 4u;
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R1 = 135220940u;
                        var _lhs_bl_3 = ctx.R4;
                        var _rhs_bl_3 = 0u;
                        uint _bltmp_3 = (uint)(_lhs_bl_3 + _rhs_bl_3);
                        ctx.C = _bltmp_3 < _lhs_bl_3;
                        ctx.V = (int)((_lhs_bl_3 ^ _bltmp_3) & (_rhs_bl_3 ^ _bltmp_3)) < 0;
                        ctx.R0 = _bltmp_3;
                        var _rhs_mov_1 = 1u;
                        ctx.N = (int)_rhs_mov_1 < 0;
                        ctx.Z = _rhs_mov_1 == 0u;
                        ctx.R2 = _rhs_mov_1;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8077BFF;
                        Funcs.CalculateStatusTurns(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077BFE)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                        // The byte at R5+189 gets the result plus one, truncated to eight bits: a
                        // result of 2 stores 3.
                        ctx.R0 = ctx.R0 + 1u;
                        ctx.R1 = ctx.R5;
                        ctx.R1 = ctx.R1 + 189u;
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                        // ConfuseStatusTarget calls sub_8041BE8 before reading the state byte.
                        // Here, sub_8041BF8 is called only after both bytes are written.
                        var _lhs_bl_4 = ctx.R4;
                        var _rhs_bl_4 = 0u;
                        uint _bltmp_4 = (uint)(_lhs_bl_4 + _rhs_bl_4);
                        ctx.N = (int)_bltmp_4 < 0;
                        ctx.Z = _bltmp_4 == 0;
                        ctx.C = _bltmp_4 < _lhs_bl_4;
                        ctx.V = (int)((_lhs_bl_4 ^ _bltmp_4) & (_rhs_bl_4 ^ _bltmp_4)) < 0;
                        ctx.R0 = _bltmp_4;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8077C0D;
                        Funcs.sub_8041BF8(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077C0C)) return;
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // On the newly-written path, R2 for the message is read from this fixed
                        // address. R0 and R1 are the original R0 and the subject, as on the other
                        // message path.
                        ctx.R0 = 135248192u;
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        var _lhs_bl_5 = ctx.R4;
                        var _rhs_bl_5 = 0u;
                        uint _bltmp_5 = (uint)(_lhs_bl_5 + _rhs_bl_5);
                        ctx.N = (int)_bltmp_5 < 0;
                        ctx.Z = _bltmp_5 == 0;
                        ctx.C = _bltmp_5 < _lhs_bl_5;
                        ctx.V = (int)((_lhs_bl_5 ^ _bltmp_5) & (_rhs_bl_5 ^ _bltmp_5)) < 0;
                        ctx.R1 = _bltmp_5;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8077C19;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077C18)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Both the already-4 path and the newly-written path reach this call.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var _lhs_bl_7 = ctx.R4;
                    var _rhs_bl_7 = 0u;
                    uint _bltmp_7 = (uint)(_lhs_bl_7 + _rhs_bl_7);
                    ctx.N = (int)_bltmp_7 < 0;
                    ctx.Z = _bltmp_7 == 0;
                    ctx.C = _bltmp_7 < _lhs_bl_7;
                    ctx.V = (int)((_lhs_bl_7 ^ _bltmp_7) & (_rhs_bl_7 ^ _bltmp_7)) < 0;
                    ctx.R0 = _bltmp_7;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8077C3B;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8077C3A)) return;
                }
            }
            // The epilogue pops R4–R6, then the saved R14 into R0 as the jump target. This leaves
            // R13 16 above the prologue's value.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var _frame_sp0 = ctx.R13;
            var _frame_addr0 = _frame_sp0;
            ctx.R4 = AGBModern.Memory.Read32(_frame_addr0, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(_frame_addr0 + 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(_frame_addr0 + 8, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_frame_addr0, 3);
            ctx.R13 = _frame_sp0 + 12;
            var _ret_1 = ctx.R13;
            var _ret_addr_1 = _ret_1;
            ctx.R0 = AGBModern.Memory.Read32(_ret_addr_1, 3110123872u);
            ctx.R13 = _ret_1 + 4;
            var _jump_target_0 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_jump_target_0, (_jump_target_0 & 1) != 0);
            // The return check matches ConfuseStatusTarget. The entry return address returns
            // normally, and a target within this method's resume-address range throws JumpError.
            // Anything else goes to IndirectJump.
            if ((_jump_target_0 & ~1u) != backupReturnAddress) {
                if ((_jump_target_0 & ~1u) >= 0x8077bb6 && (_jump_target_0 & ~1u) <= 0x8077c43) {
                    throw LibRecomp.Recomp.JumpError("CowerStatusTarget", 0x8077C3E, _jump_target_0);
                }
                LibRecomp.Recomp.IndirectJump(ctx, _jump_target_0);
            }
        }
    }
}
