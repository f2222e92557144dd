/*
 * Two-pass routines act on a guest CPU modelled by RecompContext: registers R0–R14, N/Z/C/V flags,
 * a stack reached through R13, and a cycle budget kept in AGBModern.Scheduler. Each method follows
 * the same pattern. It pushes R4, R5 and R14 onto the guest stack, sets argument registers, and
 * calls other Funcs with R14 set to a return address. After each call it checks whether an unwind
 * is under way. At the end it pops the saved registers and either returns to its C# caller or
 * hands the popped address to IndirectJump. Cycle costs are added before each block, and pending
 * scheduler events are handled whenever Cycles reaches NextEvent.
 */
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Plays one sound effect and then runs three fade phases. Each phase calls
            /// SetDungeonBGColorRGB with a shrinking level in R0, R1 and R2, then
            /// DungeonRunFrameActions once per step. After each phase it waits through
            /// DungeonWaitFrames_Async. The level always starts at 250 and drops by 10 per step.
            /// Phase one stops after 150, phase two after 200, and phase three after 0, giving 11,
            /// 6 and 26 colour calls. sub_8085EB0 runs last, before the saved registers are popped.
            /// </summary>
            public static void HoOhScreenFlash(LibRecomp.RecompContext ctx) {
                // Bit 0 is cleared so the popped return value can be compared with it at exit no
                // matter what mode bit the caller set in R14.
                uint returnAddress = ctx.R14 & ~1u;
                // Charges the entry cost before any work. Pending events get one chance to run
                // here, before the stack is touched.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 2, 3, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5 and R14 into the three words below the old stack pointer, lowest
                // register at the lowest address. The pop at the end reads them back in that same
                // order.
                uint _push_base = ctx.R13;
                uint _push_addr = _push_base - 12u;
                AGBModern.Memory.Write32(_push_addr, ctx.R4);
                AGBModern.Memory.Write32(_push_addr + 4u, ctx.R5);
                AGBModern.Memory.Write32(_push_addr + 8u, ctx.R14);
                // The three writes go to consecutive words, so the timing helper's saving for
                // sequential access is taken off the cycle count.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_push_addr, 3);
                ctx.R13 = _push_base - 12u;
                // Reserves one more word below the saved registers. Each colour loop stores its
                // stack-passed argument there, and it is released again before the pop.
                ctx.R13 = ctx.R13 - 4u;
                // First argument to PlaySoundEffect. R0 is not read again in this method before
                // being overwritten.
                ctx.R0 = 493u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address handed to the callee. TryResumeAt below is given this value
                // minus one (134785379 → 134785378), the same address without its low bit.
                ctx.R14 = 134785379u;
                Funcs.PlaySoundEffect(ctx);
                // If an unwind is in progress and this frame cannot resume at the point after the
                // call, the method returns at once. The rest of it does not run, and the pushed
                // words and the extra slot stay on the guest stack.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785378u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R4 is the colour level for this phase and R5 is the constant 1 stored as the
                // stack argument. Both are callee-saved, which is why they were pushed at entry.
                ctx.R4 = 250u;
                ctx.R5 = 1u;
                // Loop body: store the stack argument, call SetDungeonBGColorRGB with R0, R1 and
                // R2 all equal to R4 and R3 = 1, run one round of DungeonRunFrameActions, then
                // lower R4 by 10. The loop also checks for scheduler events at the top of each
                // pass.
                while (true) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // Rewritten on every pass, because the callees may use the slot at [R13] and
                    // the value is not relied on to survive a call.
                    AGBModern.Memory.Write32(ctx.R13, ctx.R5);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    {
                        // Adding zero copies R4 into R2 and updates only C and V. With a
                        // right-hand side of 0, both flags always come out false. N and Z keep
                        // whatever they held before.
                        uint _add_left = ctx.R4;
                        uint _add_right = 0u;
                        uint _add_result = _add_left + _add_right;
                        ctx.C = _add_result < _add_left;
                        ctx.V = ((int)((_add_left ^ _add_result) & (_add_right ^ _add_result)) < 0);
                        ctx.R2 = _add_result;
                    }
                    {
                        // A move of a constant that sets N and Z from the value. For 1 that leaves
                        // N and Z both false, while C and V are left alone.
                        uint _mov_value = 1u;
                        ctx.N = (int)_mov_value < 0;
                        ctx.Z = _mov_value == 0u;
                        ctx.R3 = _mov_value;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134785397u;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785396u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // DungeonRunFrameActions gets 70 in R0 on every pass of all three loops.
                        uint _mov_value = 70u;
                        ctx.N = (int)_mov_value < 0;
                        ctx.Z = _mov_value == 0u;
                        ctx.R0 = _mov_value;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134785403u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785402u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The decrement does not touch the flags. They are set only by the compare
                    // block that follows.
                    ctx.R4 = ctx.R4 - 10u;
                    {
                        // A signed compare with 149: N, Z, C and V are set as for R4 − 149. With
                        // R4 = 150 the result is 1, so the loop goes on. With R4 = 140 the result
                        // is negative with no overflow, so N ≠ V.
                        uint _cmp_left = ctx.R4;
                        uint _cmp_right = 149u;
                        uint _cmp_result = _cmp_left - _cmp_right;
                        ctx.N = (int)_cmp_result < 0;
                        ctx.Z = _cmp_result == 0u;
                        ctx.C = _cmp_left >= _cmp_right;
                        ctx.V = ((int)((_cmp_left ^ _cmp_right) & (_cmp_left ^ _cmp_result)) < 0);
                    }
                    // Signed "less than or equal": Z covers equality and N ≠ V covers less-than.
                    // Since R4 moves 250, 240, … 150, 140, the loop exits once R4 reaches 140,
                    // after 11 colour calls with levels 250 down to 150.
                    if (ctx.Z || ctx.N != ctx.V) {
                        break;
                    }
                    // Only charged when the loop goes round again. The exit path pays its own cost
                    // on the line after the loop.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Arguments to DungeonWaitFrames_Async: R0 = 10 and R1 = 70. The same pair is used
                // after each of the three phases.
                ctx.R0 = 10u;
                {
                    uint _mov_value = 70u;
                    ctx.N = (int)_mov_value < 0;
                    ctx.Z = _mov_value == 0u;
                    ctx.R1 = _mov_value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785417u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785416u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Phase two restarts at level 250. R5 is reset to 1 as well, since the calls in
                // between may not have preserved it in the guest's view.
                ctx.R4 = 250u;
                ctx.R5 = 1u;
                while (true) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    AGBModern.Memory.Write32(ctx.R13, ctx.R5);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    {
                        uint _add_left = ctx.R4;
                        uint _add_right = 0u;
                        uint _add_result = _add_left + _add_right;
                        ctx.C = _add_result < _add_left;
                        ctx.V = ((int)((_add_left ^ _add_result) & (_add_right ^ _add_result)) < 0);
                        ctx.R2 = _add_result;
                    }
                    {
                        uint _mov_value = 1u;
                        ctx.N = (int)_mov_value < 0;
                        ctx.Z = _mov_value == 0u;
                        ctx.R3 = _mov_value;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134785435u;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785434u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _mov_value = 70u;
                        ctx.N = (int)_mov_value < 0;
                        ctx.Z = _mov_value == 0u;
                        ctx.R0 = _mov_value;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134785441u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785440u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 10u;
                    {
                        uint _cmp_left = ctx.R4;
                        // Same signed-less-or-equal exit as phase one, but against 199. R4 takes
                        // 250, 240, … 200 before dropping to 190 and leaving the loop: 6 colour
                        // calls.
                        uint _cmp_right = 199u;
                        uint _cmp_result = _cmp_left - _cmp_right;
                        ctx.N = (int)_cmp_result < 0;
                        ctx.Z = _cmp_result == 0u;
                        ctx.C = _cmp_left >= _cmp_right;
                        ctx.V = ((int)((_cmp_left ^ _cmp_right) & (_cmp_left ^ _cmp_result)) < 0);
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                {
                    uint _mov_value = 70u;
                    ctx.N = (int)_mov_value < 0;
                    ctx.Z = _mov_value == 0u;
                    ctx.R1 = _mov_value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785455u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785454u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Phase three runs from 250 all the way down. Its exit test differs from the first
                // two.
                ctx.R4 = 250u;
                ctx.R5 = 1u;
                while (true) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    AGBModern.Memory.Write32(ctx.R13, ctx.R5);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    {
                        uint _add_left = ctx.R4;
                        uint _add_right = 0u;
                        uint _add_result = _add_left + _add_right;
                        ctx.C = _add_result < _add_left;
                        ctx.V = ((int)((_add_left ^ _add_result) & (_add_right ^ _add_result)) < 0);
                        ctx.R2 = _add_result;
                    }
                    {
                        uint _mov_value = 1u;
                        ctx.N = (int)_mov_value < 0;
                        ctx.Z = _mov_value == 0u;
                        ctx.R3 = _mov_value;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134785473u;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785472u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _mov_value = 70u;
                        ctx.N = (int)_mov_value < 0;
                        ctx.Z = _mov_value == 0u;
                        ctx.R0 = _mov_value;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134785479u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785478u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 10u;
                    {
                        uint _cmp_left = ctx.R4;
                        // Comparing with 0: the result equals R4, C is always true and V is always
                        // false. Z is not updated here, and the exit test below does not read it.
                        uint _cmp_right = 0u;
                        uint _cmp_result = _cmp_left - _cmp_right;
                        ctx.N = (int)_cmp_result < 0;
                        ctx.C = _cmp_left >= _cmp_right;
                        ctx.V = ((int)((_cmp_left ^ _cmp_right) & (_cmp_left ^ _cmp_result)) < 0);
                    }
                    // Exits only when R4 is negative as a signed value. With R4 = 0 the loop still
                    // runs, so level 0 is passed once. The next decrement wraps R4 to 0xFFFFFFF6,
                    // which reads as −10 and ends the loop after 26 colour calls (250 down to 0).
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10u;
                {
                    uint _mov_value = 70u;
                    ctx.N = (int)_mov_value < 0;
                    ctx.Z = _mov_value == 0u;
                    ctx.R1 = _mov_value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785493u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785492u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // No argument registers are set before sub_8085EB0. It sees whatever
                // DungeonWaitFrames_Async left in R0–R3.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785497u;
                Funcs.sub_8085EB0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785496u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the extra stack-argument word so R13 points back at the saved R4.
                ctx.R13 = ctx.R13 + 4u;
                uint _pop_base = ctx.R13;
                uint _pop_addr = _pop_base;
                // Restores R4 and R5 from the first two pushed words. The second argument to
                // Read32 is passed exactly as the memory layer expects.
                ctx.R4 = AGBModern.Memory.Read32(_pop_addr, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(_pop_addr + 4u, 1191200512u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_pop_addr, 2);
                ctx.R13 = _pop_base + 8u;
                _pop_base = ctx.R13;
                _pop_addr = _pop_base;
                // The saved R14 is loaded into R0 rather than a program counter. R0 is then
                // treated as the jump target, so the value R0 held before is not returned to the
                // caller.
                ctx.R0 = AGBModern.Memory.Read32(_pop_addr, 32309741u);
                ctx.R13 = _pop_base + 4u;
                uint _pop_target = ctx.R0;
                // The jump cost depends on the target and its low bit, which the timing helper
                // reads as a mode flag.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_pop_target, (_pop_target & 1u) != 0u);
                // The normal case is a target equal to the entry R14 with bit 0 cleared. The
                // method then simply returns to its C# caller.
                if ((_pop_target & ~1u) != returnAddress) {
                    // An unsigned range test. Subtracting the base makes any target below
                    // 134785370 wrap to a huge value, so only targets from 134785370 up to
                    // 134785370 + 137 pass. Such a jump back into this window cannot be followed
                    // and raises JumpError.
                    if ((_pop_target & ~1u) - 134785370u < 138u) {
                        throw LibRecomp.Recomp.JumpError("HoOhScreenFlash", 134785502u, _pop_target);
                    }
                    // Any other target is handed to IndirectJump, which continues execution there
                    // with the current context.
                    LibRecomp.Recomp.IndirectJump(ctx, _pop_target);
                }
            }
            /// <summary>
            /// Takes the leader from CutsceneGetLeader (kept in R5) and the entity that
            /// GetEntityFromMonsterBehavior returns for 22 (kept in R4). It then starts BGM 114 and
            /// calls sub_80854D4, sub_8085930(4) and sub_80855E4 with a fixed value in R0. Next it
            /// sets the entity's facing direction to 4 and calls sub_8085860 with two signed
            /// halfwords read from the leader, the second lowered by 4. It ends with
            /// CopyMonsterNameToBuffer. R4 and R5 carry the two entity values across the calls
            /// because they are saved at entry and restored at exit.
            /// </summary>
            public static void sub_808A9E4(LibRecomp.RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint _push_base = ctx.R13;
                uint _push_addr = _push_base - 12u;
                AGBModern.Memory.Write32(_push_addr, ctx.R4);
                AGBModern.Memory.Write32(_push_addr + 4u, ctx.R5);
                AGBModern.Memory.Write32(_push_addr + 8u, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_push_addr, 3);
                ctx.R13 = _push_base - 12u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785515u;
                // The result comes back in R0 and is copied into R5 right after, before R0 is
                // reused for the next argument.
                Funcs.CutsceneGetLeader(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785514u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    // Copies R0 into R5 through an add of zero, which clears C and V as a side
                    // effect.
                    uint _add_left = ctx.R0;
                    uint _add_right = 0u;
                    uint _add_result = _add_left + _add_right;
                    ctx.C = _add_result < _add_left;
                    ctx.V = ((int)((_add_left ^ _add_result) & (_add_right ^ _add_result)) < 0);
                    ctx.R5 = _add_result;
                }
                {
                    uint _mov_value = 22u;
                    ctx.N = (int)_mov_value < 0;
                    ctx.Z = _mov_value == 0u;
                    ctx.R0 = _mov_value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785523u;
                // Argument 22 in R0. The returned value is copied into R4 next and later becomes
                // the first argument to SetFacingDirection.
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785522u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint _add_left = ctx.R0;
                    uint _add_right = 0u;
                    uint _add_result = _add_left + _add_right;
                    ctx.C = _add_result < _add_left;
                    ctx.V = ((int)((_add_left ^ _add_result) & (_add_right ^ _add_result)) < 0);
                    ctx.R4 = _add_result;
                }
                {
                    // BGM number passed to DungeonStartNewBGM. It is used unchanged in both
                    // routines that follow this pattern.
                    uint _mov_value = 114u;
                    ctx.N = (int)_mov_value < 0;
                    ctx.Z = _mov_value == 0u;
                    ctx.R0 = _mov_value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785531u;
                Funcs.DungeonStartNewBGM(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785530u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785535u;
                // Called with no argument set up after DungeonStartNewBGM. R0 still holds whatever
                // that call returned.
                Funcs.sub_80854D4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785534u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _mov_value = 4u;
                    ctx.N = (int)_mov_value < 0;
                    ctx.Z = _mov_value == 0u;
                    ctx.R0 = _mov_value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785541u;
                Funcs.sub_8085930(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785540u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // A constant passed in R0 to sub_80855E4. It is an odd value, so bit 0 is set, and
                // it is passed through unchanged.
                ctx.R0 = 134769213u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785547u;
                Funcs.sub_80855E4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785546u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    // R4 still holds the entity from GetEntityFromMonsterBehavior, because every
                    // callee in between is expected to preserve it.
                    uint _add_left = ctx.R4;
                    uint _add_right = 0u;
                    uint _add_result = _add_left + _add_right;
                    ctx.C = _add_result < _add_left;
                    ctx.V = ((int)((_add_left ^ _add_result) & (_add_right ^ _add_result)) < 0);
                    ctx.R0 = _add_result;
                }
                {
                    uint _mov_value = 4u;
                    ctx.N = (int)_mov_value < 0;
                    ctx.Z = _mov_value == 0u;
                    ctx.R1 = _mov_value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785555u;
                // Called with the entity in R0 and direction 4 in R1.
                Funcs.SetFacingDirection(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785554u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R1 = 4u;
                // Reads the signed 16-bit values at offsets 4 and 6 from the leader in R5. They
                // are sign-extended, so a stored −1 arrives as 0xFFFFFFFF. The offsets go through
                // R1 and R2 first, and R2 keeps the value 6 into the next call.
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
                ctx.R2 = 6u;
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R2, 4160419834u);
                {
                    // Subtracts 4 from the second halfword with wraparound. A value of 2 gives
                    // 0xFFFFFFFE, which reads as −2 when signed. The flags set here are not read
                    // before the call.
                    uint _sub_left = ctx.R1;
                    uint _sub_right = 4u;
                    uint _sub_result = _sub_left - _sub_right;
                    ctx.N = (int)_sub_result < 0;
                    ctx.Z = _sub_result == 0u;
                    ctx.C = _sub_left >= _sub_right;
                    ctx.V = ((int)((_sub_left ^ _sub_right) & (_sub_left ^ _sub_result)) < 0);
                    ctx.R1 = _sub_result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785569u;
                // Receives the first halfword in R0 and the adjusted second halfword in R1.
                Funcs.sub_8085860(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785568u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                // Arguments to CopyMonsterNameToBuffer: a buffer address in R0 and 409 in R1, used
                // unchanged in both routines.
                ctx.R0 = 33742904u;
                ctx.R1 = 409u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785577u;
                Funcs.CopyMonsterNameToBuffer(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785576u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // No extra stack slot was reserved in this method, so the saved R4 sits directly
                // at R13. Unlike HoOhScreenFlash, there is no add of 4 first.
                uint _pop_base = ctx.R13;
                uint _pop_addr = _pop_base;
                ctx.R4 = AGBModern.Memory.Read32(_pop_addr, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(_pop_addr + 4u, 1191200512u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_pop_addr, 2);
                ctx.R13 = _pop_base + 8u;
                _pop_base = ctx.R13;
                _pop_addr = _pop_base;
                ctx.R0 = AGBModern.Memory.Read32(_pop_addr, 0u);
                ctx.R13 = _pop_base + 4u;
                uint _pop_target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_pop_target, (_pop_target & 1u) != 0u);
                if ((_pop_target & ~1u) != returnAddress) {
                    // The same unsigned window test, here covering targets from 134785510 to
                    // 134785510 + 85. Anything in that range throws JumpError, and any other
                    // mismatched target is passed to IndirectJump.
                    if ((_pop_target & ~1u) - 134785510u < 86u) {
                        throw LibRecomp.Recomp.JumpError("sub_808A9E4", 134785580u, _pop_target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, _pop_target);
                }
            }
            /// <summary>
            /// Follows the same sequence as sub_808A9E4 with the same constants and callees. The
            /// one difference is that 3 rather than 4 is subtracted from the signed halfword at
            /// offset 6 of the leader before sub_8085860 is called. The window checked at exit
            /// starts at 134785598 instead.
            /// </summary>
            public static void sub_808AA3C(LibRecomp.RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint _push_base = ctx.R13;
                uint _push_addr = _push_base - 12u;
                AGBModern.Memory.Write32(_push_addr, ctx.R4);
                AGBModern.Memory.Write32(_push_addr + 4u, ctx.R5);
                AGBModern.Memory.Write32(_push_addr + 8u, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_push_addr, 3);
                ctx.R13 = _push_base - 12u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785603u;
                Funcs.CutsceneGetLeader(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785602u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint _add_left = ctx.R0;
                    uint _add_right = 0u;
                    uint _add_result = _add_left + _add_right;
                    ctx.C = _add_result < _add_left;
                    ctx.V = ((int)((_add_left ^ _add_result) & (_add_right ^ _add_result)) < 0);
                    ctx.R5 = _add_result;
                }
                {
                    uint _mov_value = 22u;
                    ctx.N = (int)_mov_value < 0;
                    ctx.Z = _mov_value == 0u;
                    ctx.R0 = _mov_value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785611u;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785610u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint _add_left = ctx.R0;
                    uint _add_right = 0u;
                    uint _add_result = _add_left + _add_right;
                    ctx.C = _add_result < _add_left;
                    ctx.V = ((int)((_add_left ^ _add_result) & (_add_right ^ _add_result)) < 0);
                    ctx.R4 = _add_result;
                }
                {
                    uint _mov_value = 114u;
                    ctx.N = (int)_mov_value < 0;
                    ctx.Z = _mov_value == 0u;
                    ctx.R0 = _mov_value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785619u;
                Funcs.DungeonStartNewBGM(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785618u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785623u;
                Funcs.sub_80854D4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785622u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _mov_value = 4u;
                    ctx.N = (int)_mov_value < 0;
                    ctx.Z = _mov_value == 0u;
                    ctx.R0 = _mov_value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785629u;
                Funcs.sub_8085930(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785628u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 134769213u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785635u;
                Funcs.sub_80855E4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785634u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint _add_left = ctx.R4;
                    uint _add_right = 0u;
                    uint _add_result = _add_left + _add_right;
                    ctx.C = _add_result < _add_left;
                    ctx.V = ((int)((_add_left ^ _add_result) & (_add_right ^ _add_result)) < 0);
                    ctx.R0 = _add_result;
                }
                {
                    uint _mov_value = 4u;
                    ctx.N = (int)_mov_value < 0;
                    ctx.Z = _mov_value == 0u;
                    ctx.R1 = _mov_value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785643u;
                Funcs.SetFacingDirection(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785642u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R1 = 4u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
                ctx.R2 = 6u;
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R2, 4160419834u);
                {
                    uint _sub_left = ctx.R1;
                    // Here the adjustment is 3. A halfword of 10 gives 7, where sub_808A9E4 would
                    // pass 6.
                    uint _sub_right = 3u;
                    uint _sub_result = _sub_left - _sub_right;
                    ctx.N = (int)_sub_result < 0;
                    ctx.Z = _sub_result == 0u;
                    ctx.C = _sub_left >= _sub_right;
                    ctx.V = ((int)((_sub_left ^ _sub_right) & (_sub_left ^ _sub_result)) < 0);
                    ctx.R1 = _sub_result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785657u;
                Funcs.sub_8085860(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785656u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                ctx.R0 = 33742904u;
                ctx.R1 = 409u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134785665u;
                Funcs.CopyMonsterNameToBuffer(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134785664u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint _pop_base = ctx.R13;
                uint _pop_addr = _pop_base;
                ctx.R4 = AGBModern.Memory.Read32(_pop_addr, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(_pop_addr + 4u, 1191200512u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_pop_addr, 2);
                ctx.R13 = _pop_base + 8u;
                _pop_base = ctx.R13;
                _pop_addr = _pop_base;
                ctx.R0 = AGBModern.Memory.Read32(_pop_addr, 0u);
                ctx.R13 = _pop_base + 4u;
                uint _pop_target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_pop_target, (_pop_target & 1u) != 0u);
                if ((_pop_target & ~1u) != returnAddress) {
                    // Rejects returns into 134785598 up to 134785598 + 85. The subtraction wraps
                    // for smaller targets, so those fall outside the test and go to IndirectJump.
                    if ((_pop_target & ~1u) - 134785598u < 86u) {
                        throw LibRecomp.Recomp.JumpError("sub_808AA3C", 134785668u, _pop_target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, _pop_target);
                }
            }
        }
    }
}
