/*
 * Two near-identical routines run a boss-faint event on an emulated CPU whose registers, flags and
 * stack live in RecompContext, and they charge each step's cost to Scheduler.Cycles. Each one
 * saves R4–R6 and R14 on the stack, reserves an 8-byte local area, and calls CutsceneGetLeader and
 * then BufferCutsceneProtagonists. It goes on only while a chain of checks holds:
 * GetCutsceneFlag(34) must be zero in its low byte, and the low bytes of the incoming R1 and R0
 * must match fixed values. After sub_808B1CC(0), GetCutsceneFlag(29) must also be zero. When every
 * check passes, it builds an item in the local area, passes it to SpawnDroppedItemWrapper with the
 * leader, calls DungeonStartNewBGM(114) and shows dialogue, and every call is followed by an
 * unwinding check that can leave the routine early.
 */
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Only the low bytes of R0 and R1 matter here, and the event runs only when R0 is 24 and
        /// R1 is 47. R2 is kept in R6 and later becomes the second argument of
        /// SpawnDroppedItemWrapper. On the normal path R4–R6 are restored before the method
        /// returns.
        /// </summary>
        public static void HandleRegiceBossFaint_Async(RecompContext ctx) {
            // The entry link value with bit 0 cleared is compared at the end to choose between a
            // plain return and an indirect jump; for example, R14 = 0x0808B001 gives 0x0808B000.
            uint r14_entry = ctx.R14 & ~1u;
            // The entry cost is charged first. Pending scheduler events run here only once, if the
            // count has reached NextEvent, and later charges in this method are not checked
            // against it.
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 as four words below the incoming stack pointer, lowest
            // register at the lowest address, so the epilogue can reload them from offsets 0, 4, 8
            // and 12.
            uint _t1 = ctx.R13;
            uint _t2 = _t1 - 16;
            Memory.Write32(_t2, ctx.R4);
            Memory.Write32(_t2 + 4, ctx.R5);
            Memory.Write32(_t2 + 8, ctx.R6);
            Memory.Write32(_t2 + 12, ctx.R14);
            // The saving for four sequential stores is taken back off the cycle count that has
            // already been charged.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t2, 4);
            ctx.R13 = _t1 - 16;
            // Eight more bytes become a local area: SP+0 is handed to BufferCutsceneProtagonists
            // and SP+4 to ItemIdToItem as address arguments.
            ctx.R13 = (uint)ctx.R13 - 8;
            // Adding zero copies the third argument into R6, which keeps it across the calls
            // below; only V is written, and it cannot become set when zero is added.
            uint _t3 = ctx.R2;
            uint _t4 = 0u;
            uint _t5 = _t3 + _t4;
            ctx.V = (int)((_t3 ^ _t5) & (_t4 ^ _t5)) < 0;
            ctx.R6 = _t5;
            // Shifting left and then right by 24 keeps only the low byte, so R0 = 0x118 becomes
            // 0x18 (24), the value tested later against R5.
            ctx.R0 = (uint)ctx.R0 << 24;
            ctx.R5 = ctx.R0 >> 24;
            // The same low-byte extraction puts R1 into R4 and sets N and Z from the result; for
            // example, 0x22F becomes 0x2F (47).
            ctx.R1 = (uint)ctx.R1 << 24;
            uint _t6 = ctx.R1 >> 24;
            ctx.N = (int)_t6 < 0;
            ctx.Z = _t6 == 0;
            ctx.C = (ctx.R1 & 8388608u) != 0;
            ctx.R4 = _t6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume point with bit 0 set, and the unwinding check below
            // uses the same address with bit 0 cleared (0x0808AEDB becomes 0x0808AEDA).
            ctx.R14 = 0x0808AEDB;
            Funcs.CutsceneGetLeader(ctx);
            // If an unwind is in progress and TryResumeAt rejects this point, the method returns
            // at once and leaves the pushed registers and local area in place; the same guard
            // follows every call below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AEDA)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // CutsceneGetLeader's R0 result moves into R1 for the next call, R0 is pointed at the
            // local area at SP+0, and R2 is cleared.
            uint _t7 = ctx.R0;
            uint _t8 = 0u;
            uint _t9 = _t7 + _t8;
            ctx.C = _t9 < _t7;
            ctx.V = (int)((_t7 ^ _t9) & (_t8 ^ _t9)) < 0;
            ctx.R1 = _t9;
            ctx.R0 = ctx.R13;
            uint _t10 = 0u;
            ctx.N = (int)_t10 < 0;
            ctx.Z = _t10 == 0;
            ctx.R2 = _t10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AEE5;
            Funcs.BufferCutsceneProtagonists(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AEE4)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Flag id 34 is passed in R0, and the result decides whether anything further happens.
            uint _t11 = 34u;
            ctx.N = (int)_t11 < 0;
            ctx.Z = _t11 == 0;
            ctx.R0 = _t11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AEEB;
            Funcs.GetCutsceneFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AEEA)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the returned value counts, because the shift by 24 makes 0x100
            // read as zero and 0x01 as nonzero. A nonzero result charges one fetch and falls
            // through to the epilogue.
            ctx.R0 = (uint)ctx.R0 << 24;
            uint _t12 = ctx.R0;
            uint _t13 = 0u;
            uint _t14 = _t12 - _t13;
            ctx.N = (int)_t14 < 0;
            ctx.Z = _t14 == 0;
            ctx.C = _t12 >= _t13;
            ctx.V = (int)((_t12 ^ _t13) & (_t12 ^ _t14)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R4, the low byte of the incoming R1, must equal 47, or the remaining steps are
                // skipped.
                uint _t15 = ctx.R4;
                uint _t16 = 47u;
                uint _t17 = _t15 - _t16;
                ctx.N = (int)_t17 < 0;
                ctx.Z = _t17 == 0;
                ctx.C = _t15 >= _t16;
                ctx.V = (int)((_t15 ^ _t16) & (_t15 ^ _t17)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R5, the low byte of the incoming R0, must equal 24 for the event to
                    // continue.
                    uint _t18 = ctx.R5;
                    uint _t19 = 24u;
                    uint _t20 = _t18 - _t19;
                    ctx.N = (int)_t20 < 0;
                    ctx.Z = _t20 == 0;
                    ctx.C = _t18 >= _t19;
                    ctx.V = (int)((_t18 ^ _t19) & (_t18 ^ _t20)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // sub_808B1CC is called with R0 = 0 before the second flag check, so it
                        // has already run even if that check fails.
                        uint _t21 = 0u;
                        ctx.N = (int)_t21 < 0;
                        ctx.Z = _t21 == 0;
                        ctx.R0 = _t21;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0808AEFF;
                        Funcs.sub_808B1CC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AEFE)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Flag 29 is tested the same way as flag 34, and a nonzero low byte ends
                        // the event here.
                        uint _t22 = 29u;
                        ctx.N = (int)_t22 < 0;
                        ctx.Z = _t22 == 0;
                        ctx.R0 = _t22;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0808AF05;
                        Funcs.GetCutsceneFlag(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF04)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = (uint)ctx.R0 << 24;
                        uint _t23 = ctx.R0;
                        uint _t24 = 0u;
                        uint _t25 = _t23 - _t24;
                        ctx.N = (int)_t25 < 0;
                        ctx.Z = _t25 == 0;
                        ctx.C = _t23 >= _t24;
                        ctx.V = (int)((_t23 ^ _t24) & (_t23 ^ _t25)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            // R4 is reused as the address SP+4, which overwrites the byte it held.
                            // That address goes to ItemIdToItem in R0 with item id 119 in R1 and 0
                            // in R2, and R4 keeps it for SpawnDroppedItemWrapper.
                            ctx.R4 = ctx.R13 + 4;
                            uint _t26 = ctx.R4;
                            uint _t27 = 0u;
                            uint _t28 = _t26 + _t27;
                            ctx.C = _t28 < _t26;
                            ctx.V = (int)((_t26 ^ _t28) & (_t27 ^ _t28)) < 0;
                            ctx.R0 = _t28;
                            ctx.R1 = 119u;
                            uint _t29 = 0u;
                            ctx.N = (int)_t29 < 0;
                            ctx.Z = _t29 == 0;
                            ctx.R2 = _t29;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0808AF17;
                            Funcs.ItemIdToItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF16)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // GetLeader is called with no argument set up here, and its R0 result
                            // flows unchanged into SpawnDroppedItemWrapper as the first argument.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0808AF1B;
                            Funcs.GetLeader(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF1A)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // SpawnDroppedItemWrapper gets the leader in R0, the saved third
                            // argument from R6 in R1, and the SP+4 item address in R2.
                            ctx.R1 = ctx.R6;
                            uint _t30 = ctx.R4;
                            uint _t31 = 0u;
                            uint _t32 = _t30 + _t31;
                            ctx.N = (int)_t32 < 0;
                            ctx.Z = _t32 == 0;
                            ctx.C = _t32 < _t30;
                            ctx.V = (int)((_t30 ^ _t32) & (_t31 ^ _t32)) < 0;
                            ctx.R2 = _t32;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0808AF23;
                            Funcs.SpawnDroppedItemWrapper(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF22)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // The value 114 is passed to DungeonStartNewBGM in R0.
                            uint _t33 = 114u;
                            ctx.N = (int)_t33 < 0;
                            ctx.Z = _t33 == 0;
                            ctx.R0 = _t33;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0808AF29;
                            Funcs.DungeonStartNewBGM(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF28)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            // The constant address 0x0810510C goes straight into R0 for
                            // DisplayDungeonDialogue_Async, which is the last step of the event.
                            ctx.R0 = 0x0810510Cu;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0808AF2F;
                            Funcs.DisplayDungeonDialogue_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF2E)) {
                                return;
                            }
                        }
                    }
                }
            }
            // All paths meet here. Releasing the 8-byte area, popping 12 bytes of R4–R6 and then
            // the 4-byte saved R14 brings R13 back to its entry value: −16 − 8 + 8 + 12 + 4 = 0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 8;
            uint _t34 = ctx.R13;
            uint _t35 = _t34;
            ctx.R4 = Memory.Read32(_t35, 0x47004700u);
            ctx.R5 = Memory.Read32(_t35 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(_t35 + 8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t35, 3);
            ctx.R13 = _t34 + 12;
            uint _t36 = ctx.R13;
            uint _t37 = _t36;
            // The saved R14 is loaded into R0 rather than R14, so R0 carries the return target and
            // its earlier value is lost to the caller.
            ctx.R0 = Memory.Read32(_t37, 0u);
            ctx.R13 = _t36 + 4;
            uint _t38 = ctx.R0;
            // The jump cost depends on the target address and on whether its bit 0 is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(_t38, (_t38 & 1) != 0);
            // A target equal to the entry link value needs no action, and the method simply
            // returns; any other target must be dispatched.
            if ((_t38 & ~1u) != r14_entry) {
                // The unsigned subtraction makes this a single range test: targets from 0x808AECA
                // up to 0x808AECA + 113 fall inside this routine's own code and raise a JumpError,
                // while lower targets wrap to large values and go to IndirectJump.
                if ((_t38 & ~1u) - 0x808AECA < 114) {
                    throw Recomp.JumpError("HandleRegiceBossFaint_Async", 0x0808AF2F + 4 + 1, _t38);
                }
                Recomp.IndirectJump(ctx, _t38);
            }
        }

        /// <summary>
        /// This method follows the same steps as HandleRegiceBossFaint_Async with other constants.
        /// It needs an R1 low byte of 48 and an R0 low byte of 25, uses item id 120 and dialogue
        /// address 0x081051D0, and has its own resume points and guarded range.
        /// </summary>
        public static void HandleRegisteelBossFaint_Async(RecompContext ctx) {
            // The entry link value with bit 0 cleared decides at the end between a plain return
            // and an indirect jump.
            uint r14_entry = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Saves R4–R6 and R14 in four words below the incoming stack pointer, and the epilogue
            // reloads them from the same offsets.
            uint _t1 = ctx.R13;
            uint _t2 = _t1 - 16;
            Memory.Write32(_t2, ctx.R4);
            Memory.Write32(_t2 + 4, ctx.R5);
            Memory.Write32(_t2 + 8, ctx.R6);
            Memory.Write32(_t2 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t2, 4);
            ctx.R13 = _t1 - 16;
            // The same 8-byte local area: SP+0 goes to BufferCutsceneProtagonists and SP+4 to
            // ItemIdToItem.
            ctx.R13 = (uint)ctx.R13 - 8;
            uint _t3 = ctx.R2;
            uint _t4 = 0u;
            uint _t5 = _t3 + _t4;
            ctx.V = (int)((_t3 ^ _t5) & (_t4 ^ _t5)) < 0;
            ctx.R6 = _t5;
            // Low-byte extraction of R0 into R5 and of R1 into R4; for example, 0x130 becomes 0x30
            // (48).
            ctx.R0 = (uint)ctx.R0 << 24;
            ctx.R5 = ctx.R0 >> 24;
            ctx.R1 = (uint)ctx.R1 << 24;
            uint _t6 = ctx.R1 >> 24;
            ctx.N = (int)_t6 < 0;
            ctx.Z = _t6 == 0;
            ctx.C = (ctx.R1 & 8388608u) != 0;
            ctx.R4 = _t6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AF4F;
            Funcs.CutsceneGetLeader(ctx);
            // Every call here is followed by the same unwinding guard, which can return early and
            // leave the stack frame pushed.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF4E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            uint _t7 = ctx.R0;
            uint _t8 = 0u;
            uint _t9 = _t7 + _t8;
            ctx.C = _t9 < _t7;
            ctx.V = (int)((_t7 ^ _t9) & (_t8 ^ _t9)) < 0;
            ctx.R1 = _t9;
            ctx.R0 = ctx.R13;
            uint _t10 = 0u;
            ctx.N = (int)_t10 < 0;
            ctx.Z = _t10 == 0;
            ctx.R2 = _t10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AF59;
            Funcs.BufferCutsceneProtagonists(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF58)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _t11 = 34u;
            ctx.N = (int)_t11 < 0;
            ctx.Z = _t11 == 0;
            ctx.R0 = _t11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808AF5F;
            // Flag 34 must read zero in its low byte for the boss checks to run.
            Funcs.GetCutsceneFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF5E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)ctx.R0 << 24;
            uint _t12 = ctx.R0;
            uint _t13 = 0u;
            uint _t14 = _t12 - _t13;
            ctx.N = (int)_t14 < 0;
            ctx.Z = _t14 == 0;
            ctx.C = _t12 >= _t13;
            ctx.V = (int)((_t12 ^ _t13) & (_t12 ^ _t14)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R4 must equal 48 here, where HandleRegiceBossFaint_Async requires 47.
                uint _t15 = ctx.R4;
                uint _t16 = 48u;
                uint _t17 = _t15 - _t16;
                ctx.N = (int)_t17 < 0;
                ctx.Z = _t17 == 0;
                ctx.C = _t15 >= _t16;
                ctx.V = (int)((_t15 ^ _t16) & (_t15 ^ _t17)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R5 must equal 25 here, where HandleRegiceBossFaint_Async requires 24.
                    uint _t18 = ctx.R5;
                    uint _t19 = 25u;
                    uint _t20 = _t18 - _t19;
                    ctx.N = (int)_t20 < 0;
                    ctx.Z = _t20 == 0;
                    ctx.C = _t18 >= _t19;
                    ctx.V = (int)((_t18 ^ _t19) & (_t18 ^ _t20)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint _t21 = 0u;
                        ctx.N = (int)_t21 < 0;
                        ctx.Z = _t21 == 0;
                        ctx.R0 = _t21;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0808AF73;
                        // sub_808B1CC(0) runs before flag 29 is checked, so it takes effect even
                        // if that check then ends the event.
                        Funcs.sub_808B1CC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF72)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint _t22 = 29u;
                        ctx.N = (int)_t22 < 0;
                        ctx.Z = _t22 == 0;
                        ctx.R0 = _t22;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0808AF79;
                        Funcs.GetCutsceneFlag(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF78)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = (uint)ctx.R0 << 24;
                        uint _t23 = ctx.R0;
                        uint _t24 = 0u;
                        uint _t25 = _t23 - _t24;
                        ctx.N = (int)_t25 < 0;
                        ctx.Z = _t25 == 0;
                        ctx.C = _t23 >= _t24;
                        ctx.V = (int)((_t23 ^ _t24) & (_t23 ^ _t25)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            // SP+4 is kept in R4 and filled through ItemIdToItem with item id 120,
                            // then passed on as the third argument of SpawnDroppedItemWrapper.
                            ctx.R4 = ctx.R13 + 4;
                            uint _t26 = ctx.R4;
                            uint _t27 = 0u;
                            uint _t28 = _t26 + _t27;
                            ctx.C = _t28 < _t26;
                            ctx.V = (int)((_t26 ^ _t28) & (_t27 ^ _t28)) < 0;
                            ctx.R0 = _t28;
                            ctx.R1 = 120u;
                            uint _t29 = 0u;
                            ctx.N = (int)_t29 < 0;
                            ctx.Z = _t29 == 0;
                            ctx.R2 = _t29;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0808AF8B;
                            Funcs.ItemIdToItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF8A)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0808AF8F;
                            Funcs.GetLeader(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF8E)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // R1 takes the entry R2 that was saved in R6, and R2 takes the item
                            // address.
                            ctx.R1 = ctx.R6;
                            uint _t30 = ctx.R4;
                            uint _t31 = 0u;
                            uint _t32 = _t30 + _t31;
                            ctx.N = (int)_t32 < 0;
                            ctx.Z = _t32 == 0;
                            ctx.C = _t32 < _t30;
                            ctx.V = (int)((_t30 ^ _t32) & (_t31 ^ _t32)) < 0;
                            ctx.R2 = _t32;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0808AF97;
                            Funcs.SpawnDroppedItemWrapper(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF96)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint _t33 = 114u;
                            ctx.N = (int)_t33 < 0;
                            ctx.Z = _t33 == 0;
                            ctx.R0 = _t33;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0808AF9D;
                            Funcs.DungeonStartNewBGM(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AF9C)) {
                                return;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            // The dialogue address 0x081051D0 is loaded directly into R0 for
                            // DisplayDungeonDialogue_Async.
                            ctx.R0 = 0x081051D0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0808AFA3;
                            Funcs.DisplayDungeonDialogue_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808AFA2)) {
                                return;
                            }
                        }
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Unwinds the frame in reverse: 8 local bytes, then R4–R6, then the saved link into
            // R0, leaving R13 at its entry value.
            ctx.R13 = ctx.R13 + 8;
            uint _t34 = ctx.R13;
            uint _t35 = _t34;
            ctx.R4 = Memory.Read32(_t35, 0x47004700u);
            ctx.R5 = Memory.Read32(_t35 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(_t35 + 8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t35, 3);
            ctx.R13 = _t34 + 12;
            uint _t36 = ctx.R13;
            uint _t37 = _t36;
            ctx.R0 = Memory.Read32(_t37, 0u);
            ctx.R13 = _t36 + 4;
            uint _t38 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_t38, (_t38 & 1) != 0);
            // A saved link equal to the entry link means a plain return; other values are
            // range-checked and dispatched.
            if ((_t38 & ~1u) != r14_entry) {
                // Targets from 0x808AF3E through 0x808AF3E + 113 lie inside this routine and
                // throw, while all others go to IndirectJump.
                if ((_t38 & ~1u) - 0x808AF3E < 114) {
                    throw Recomp.JumpError("HandleRegisteelBossFaint_Async", 0x0808AFA3 + 4 + 1, _t38);
                }
                Recomp.IndirectJump(ctx, _t38);
            }
        }

    }

}
