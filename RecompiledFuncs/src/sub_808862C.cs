/*
 * Two routines drive scripted scene steps by moving values through the shared RecompContext
 * registers, the emulated stack addressed by R13, and the Scheduler cycle counter. Each one saves
 * registers on the stack and fetches the cutscene leader. It then calls
 * GetEntityFromMonsterBehavior with 10 and with 14 and calls helper routines in a fixed order,
 * passing arguments in R0–R2 and reading results back from R0. Before every call R14 is loaded
 * with an odd return address, and after every call an unwinding check may end the method early. At
 * the end the saved registers are popped, and the popped return address is compared with the entry
 * R14 to choose between a plain return and Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Saves R4–R6, R14 and also R8, keeps the CutsceneGetLeader result in R8, the
            /// behavior-10 entity in R5 and the behavior-14 entity in R6, and reuses them across
            /// later calls: facing changes, sub_80861D4, a call through _call_via_r4 with R6,
            /// sub_8085860 with two halfwords read from the leader, and two CopyMonsterNameToBuffer
            /// calls.
            /// </summary>
            public static void sub_808862C(RecompContext ctx) {
                // Snapshot of the caller's return address with bit 0 cleared; the epilogue
                // compares the popped return address against it, so it must be taken before the
                // first call setup overwrites R14.
                uint r14 = ctx.R14 & ~1u;
                // The entry fetch cost is charged first; if that reaches Scheduler.NextEvent,
                // pending events are handled before any register is pushed.
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5, R6 and R14 as a 16-byte block below R13 in ascending address
                // order: with R13 = 1000, R4 goes to 984, R14 to 996, and R13 ends at 984.
                uint r13 = ctx.R13;
                Memory.Write32((r13 - 16u), ctx.R4);
                Memory.Write32(((r13 - 16u) + 4u), ctx.R5);
                Memory.Write32(((r13 - 16u) + 8u), ctx.R6);
                Memory.Write32(((r13 - 16u) + 12u), ctx.R14);
                // The four stores hit consecutive addresses, so SequentialSaving for 4 words from
                // the block base is subtracted from the cycle count; R13 is only moved after the
                // stores.
                Scheduler.Cycles -= CPUTiming.SequentialSaving((r13 - 16u), 4);
                ctx.R13 = (r13 - 16u);
                // R8 is routed through R6, which is already saved, and pushed as one more word
                // below the block; R13 then sits 20 bytes under its entry value, and the epilogue
                // pops this word first to restore R8.
                ctx.R6 = ctx.R8;
                Memory.Write32((ctx.R13 - 4u), ctx.R6);
                ctx.R13 = (ctx.R13 - 4u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address is odd (bit 0 set) and the resume address handed to
                // TryResumeAt is one less, 134776374; every call site below uses the same pairing.
                ctx.R14 = 134776375u;
                Funcs.CutsceneGetLeader(ctx);
                // If an unwind is in progress and it does not resume at this site, the method
                // returns at once, leaving its stack frame pushed and R8 unrestored.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776374u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The leader result in R0 is moved to R8 because R0 is reused for every following
                // argument and result.
                ctx.R8 = ctx.R0;
                ctx.N = ((int)(10u) < 0); ctx.Z = (10u == 0u);
                ctx.R0 = 10u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776383u;
                // The selector goes in R0 and the entity comes back in R0, which is why the result
                // is copied out straight after.
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776382u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Copies R0 into R5 with add-zero flag rules, so C and V always come out false; N
                // and Z are taken from the constant move that follows.
                uint _r5_5 = ctx.R0 + 0u; ctx.C = (_r5_5 < ctx.R0); ctx.V = (int)((ctx.R0 ^ _r5_5) & (0u ^ _r5_5)) < 0;
                ctx.R5 = _r5_5;
                ctx.N = ((int)(14u) < 0); ctx.Z = (14u == 0u);
                ctx.R0 = 14u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776391u;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776390u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint _r6_6 = ctx.R0 + 0u; ctx.C = (_r6_6 < ctx.R0); ctx.V = (int)((ctx.R0 ^ _r6_6) & (0u ^ _r6_6)) < 0;
                ctx.R6 = _r6_6;
                // 114 is the only argument set for DungeonStartNewBGM; the three calls after it
                // set no registers, so they receive whatever DungeonStartNewBGM leaves.
                ctx.N = ((int)(114u) < 0); ctx.Z = (114u == 0u);
                ctx.R0 = 114u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776399u;
                Funcs.DungeonStartNewBGM(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776398u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776403u;
                Funcs.sub_80867F4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776402u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776407u;
                Funcs.sub_8085374(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776406u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776411u;
                Funcs.sub_80854D4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776410u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = ((int)(4u) < 0); ctx.Z = (4u == 0u);
                ctx.R0 = 4u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776417u;
                Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776416u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // R4 and R0 both get 134769213 for sub_80855E4; the flag-setting add of zero
                // leaves Z and N false, since the value is nonzero and positive as an int.
                ctx.R4 = 134769213u;
                uint _r4_4 = ctx.R4 + 0u; ctx.N = ((int)_r4_4 < 0); ctx.Z = (_r4_4 == 0u); ctx.C = (_r4_4 < ctx.R4); ctx.V = (int)((ctx.R4 ^ _r4_4) & (0u ^ _r4_4)) < 0;
                ctx.R0 = _r4_4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776425u;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776424u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // SetFacingDirection receives the behavior-10 entity from R5 and 4 in R1.
                uint _r0_0 = ctx.R5 + 0u; ctx.C = (_r0_0 < ctx.R5); ctx.V = (int)((ctx.R5 ^ _r0_0) & (0u ^ _r0_0)) < 0;
                ctx.R0 = _r0_0;
                ctx.N = ((int)(4u) < 0); ctx.Z = (4u == 0u);
                ctx.R1 = 4u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776433u;
                Funcs.SetFacingDirection(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776432u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // sub_80861D4 receives the behavior-10 entity, 13 and 4 in R0, R1 and R2.
                uint _r0_2 = ctx.R5 + 0u; ctx.C = (_r0_2 < ctx.R5); ctx.V = (int)((ctx.R5 ^ _r0_2) & (0u ^ _r0_2)) < 0;
                ctx.R0 = _r0_2;
                ctx.R1 = 13u;
                ctx.N = ((int)(4u) < 0); ctx.Z = (4u == 0u);
                ctx.R2 = 4u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776443u;
                Funcs.sub_80861D4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776442u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Same facing call for the behavior-14 entity held in R6, this time with 0.
                uint _r0_4 = ctx.R6 + 0u; ctx.C = (_r0_4 < ctx.R6); ctx.V = (int)((ctx.R6 ^ _r0_4) & (0u ^ _r0_4)) < 0;
                ctx.R0 = _r0_4;
                ctx.N = ((int)(0u) < 0); ctx.Z = (0u == 0u);
                ctx.R1 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776451u;
                Funcs.SetFacingDirection(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776450u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // _call_via_r4 receives R6 in R0; R4 is not reloaded here, so it holds what the
                // intervening calls left, its last assignment in this method being 134769213.
                uint _r4_9 = ctx.R6 + 0u; ctx.N = ((int)_r4_9 < 0); ctx.Z = (_r4_9 == 0u); ctx.C = (_r4_9 < ctx.R6); ctx.V = (int)((ctx.R6 ^ _r4_9) & (0u ^ _r4_9)) < 0;
                ctx.R0 = _r4_9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776457u;
                Funcs._call_via_r4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776456u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                // The leader pointer saved in R8 is read again; the signed halfwords at offsets 4
                // and 6 from it become R0 and R1, and R1 is lowered by 3 before sub_8085860.
                ctx.R1 = ctx.R8;
                ctx.R2 = 4u;
                ctx.R0 = Loads.SignedHalfword((ctx.R1 + ctx.R2), 1590255305u);
                ctx.R3 = 6u;
                ctx.R1 = Loads.SignedHalfword((ctx.R1 + ctx.R3), 4160616445u);
                // Flags follow subtraction rules, with C set when no borrow occurs (R1 >= 3): a
                // halfword of 2 gives R1 = 4294967295 with N set and C clear, a halfword of 10
                // gives 7 with C set.
                uint _r1_8 = ctx.R1 - 3u; ctx.N = ((int)_r1_8 < 0); ctx.Z = (_r1_8 == 0u); ctx.C = (ctx.R1 >= 3u); ctx.V = (int)((ctx.R1 ^ 3u) & (ctx.R1 ^ _r1_8)) < 0;
                ctx.R1 = _r1_8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776473u;
                Funcs.sub_8085860(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776472u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                // Both CopyMonsterNameToBuffer calls share the base in R4: the first targets
                // 33742904 with 411 in R1, the second targets 80 bytes further on, 33742984, with
                // 65.
                ctx.R4 = 33742904u;
                ctx.R1 = 411u;
                uint _r4_14 = ctx.R4 + 0u; ctx.N = ((int)_r4_14 < 0); ctx.Z = (_r4_14 == 0u); ctx.C = (_r4_14 < ctx.R4); ctx.V = (int)((ctx.R4 ^ _r4_14) & (0u ^ _r4_14)) < 0;
                ctx.R0 = _r4_14;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776483u;
                Funcs.CopyMonsterNameToBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776482u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R4 is advanced in place, so the second destination is derived from the first
                // instead of being loaded again.
                ctx.R4 = (ctx.R4 + 80u);
                uint _r0_6 = ctx.R4 + 0u; ctx.C = (_r0_6 < ctx.R4); ctx.V = (int)((ctx.R4 ^ _r0_6) & (0u ^ _r0_6)) < 0;
                ctx.R0 = _r0_6;
                ctx.N = ((int)(65u) < 0); ctx.Z = (65u == 0u);
                ctx.R1 = 65u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776493u;
                Funcs.CopyMonsterNameToBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776492u)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                // The epilogue pops in reverse push order: first the R8 word via R3, then R4–R6,
                // then the return address into R0, which adds 4 + 12 + 4 = 20 bytes and brings R13
                // back to its entry value.
                uint r13_1 = ctx.R13;
                ctx.R3 = Memory.Read32(r13_1, 3161504880u);
                ctx.R13 = (r13_1 + 4u);
                ctx.R8 = ctx.R3;
                uint r13_2 = ctx.R13;
                // The three loads are consecutive, so SequentialSaving for 3 words is subtracted,
                // as it is for the push.
                ctx.R4 = Memory.Read32(r13_2, 1191200512u);
                ctx.R5 = Memory.Read32((r13_2 + 4u), 1191200512u);
                ctx.R6 = Memory.Read32((r13_2 + 8u), 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_2, 3);
                ctx.R13 = (r13_2 + 12u);
                uint r13_3 = ctx.R13;
                // The saved return address is popped into R0, so any result a callee left in R0 is
                // overwritten on the way out.
                ctx.R0 = Memory.Read32(r13_3, 0u);
                ctx.R13 = (r13_3 + 4u);
                uint jump_target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1u) != 0);
                // When the popped address matches the entry R14 (bit 0 ignored), the method just
                // returns to its C# caller; otherwise control leaves through Recomp.IndirectJump.
                if ((jump_target & ~1u) != r14) {
                    // Unsigned subtraction wraps for addresses below 134776366, so only targets
                    // from 134776366 to 134776515 fall in this window, and those raise
                    // Recomp.JumpError instead of jumping.
                    if ((jump_target & ~1u) - 134776366u < 150u)
                        throw Recomp.JumpError("sub_808862C", 134776500u, jump_target);
                    Recomp.IndirectJump(ctx, jump_target);
                }
            }
            /// <summary>
            /// Uses the same frame pattern but does not save R8. The leader goes to R6, the
            /// behavior-10 entity to R5 and the behavior-14 entity to R4. It plays sound 997, runs
            /// the same three setup calls and sub_8085930(4), then passes R5 to HandleFaint_Async
            /// and R4 to the facing and sub_8086A3C calls. After that it works from the camera
            /// position and copies the names.
            /// </summary>
            public static void sub_80886C4(RecompContext ctx) {
                uint r14 = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5, R6 and R14 as one 16-byte block, the only frame this method
                // builds.
                uint r13 = ctx.R13;
                Memory.Write32((r13 - 16u), ctx.R4);
                Memory.Write32(((r13 - 16u) + 4u), ctx.R5);
                Memory.Write32(((r13 - 16u) + 8u), ctx.R6);
                Memory.Write32(((r13 - 16u) + 12u), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((r13 - 16u), 4);
                ctx.R13 = (r13 - 16u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776523u;
                Funcs.CutsceneGetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776522u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The leader is kept in R6 here instead of R8, so the frame needs only the
                // four-word push.
                uint _r6_1 = ctx.R0 + 0u; ctx.C = (_r6_1 < ctx.R0); ctx.V = (int)((ctx.R0 ^ _r6_1) & (0u ^ _r6_1)) < 0;
                ctx.R6 = _r6_1;
                ctx.N = ((int)(10u) < 0); ctx.Z = (10u == 0u);
                ctx.R0 = 10u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776531u;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776530u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint _r5_5 = ctx.R0 + 0u; ctx.C = (_r5_5 < ctx.R0); ctx.V = (int)((ctx.R0 ^ _r5_5) & (0u ^ _r5_5)) < 0;
                ctx.R5 = _r5_5;
                ctx.N = ((int)(14u) < 0); ctx.Z = (14u == 0u);
                ctx.R0 = 14u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776539u;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776538u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                // R4 takes the behavior-14 entity with full flags; R0 is then replaced by 997 for
                // PlaySoundEffect, so the flags reflect the entity value and not the sound
                // argument.
                uint _r4_2 = ctx.R0 + 0u; ctx.N = ((int)_r4_2 < 0); ctx.Z = (_r4_2 == 0u); ctx.C = (_r4_2 < ctx.R0); ctx.V = (int)((ctx.R0 ^ _r4_2) & (0u ^ _r4_2)) < 0;
                ctx.R4 = _r4_2;
                ctx.R0 = 997u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776547u;
                Funcs.PlaySoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776546u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776551u;
                Funcs.sub_80867F4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776550u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776555u;
                Funcs.sub_8085374(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776554u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776559u;
                Funcs.sub_80854D4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776558u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = ((int)(4u) < 0); ctx.Z = (4u == 0u);
                ctx.R0 = 4u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776565u;
                Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776564u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R1 = 135 << 2 = 540; with R0 holding the behavior-10 entity and R2 = 0, these
                // are the three arguments to HandleFaint_Async, and N and Z come from the move of
                // 0.
                ctx.R1 = 135u;
                ctx.R1 = ctx.R1 << 2;
                uint _r0_3 = ctx.R5 + 0u; ctx.C = (_r0_3 < ctx.R5); ctx.V = (int)((ctx.R5 ^ _r0_3) & (0u ^ _r0_3)) < 0;
                ctx.R0 = _r0_3;
                ctx.N = ((int)(0u) < 0); ctx.Z = (0u == 0u);
                ctx.R2 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776577u;
                Funcs.HandleFaint_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776576u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The behavior-14 entity in R4 is turned to facing 0, then passed alone to
                // sub_8086A3C.
                uint _r0_8 = ctx.R4 + 0u; ctx.C = (_r0_8 < ctx.R4); ctx.V = (int)((ctx.R4 ^ _r0_8) & (0u ^ _r0_8)) < 0;
                ctx.R0 = _r0_8;
                ctx.N = ((int)(0u) < 0); ctx.Z = (0u == 0u);
                ctx.R1 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776585u;
                Funcs.SetFacingDirection(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776584u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint _r4_7 = ctx.R4 + 0u; ctx.N = ((int)_r4_7 < 0); ctx.Z = (_r4_7 == 0u); ctx.C = (_r4_7 < ctx.R4); ctx.V = (int)((ctx.R4 ^ _r4_7) & (0u ^ _r4_7)) < 0;
                ctx.R0 = _r4_7;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776591u;
                Funcs.sub_8086A3C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776590u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                ctx.R1 = 4u;
                // Unlike sub_808862C, the signed halfwords at leader offsets 4 and 6 go to
                // sub_8085860 unchanged, with no 3 subtracted.
                ctx.R0 = Loads.SignedHalfword((ctx.R6 + ctx.R1), 1588682417u);
                ctx.N = ((int)(6u) < 0); ctx.Z = (6u == 0u);
                ctx.R2 = 6u;
                ctx.R1 = Loads.SignedHalfword((ctx.R6 + ctx.R2), 4171495587u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776603u;
                Funcs.sub_8085860(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776602u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776607u;
                Funcs.GetCameraXPos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776606u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The camera X result is moved to R4 because the next call returns its value in R0
                // as well.
                uint _r4_9 = ctx.R0 + 0u; ctx.N = ((int)_r4_9 < 0); ctx.Z = (_r4_9 == 0u); ctx.C = (_r4_9 < ctx.R0); ctx.V = (int)((ctx.R0 ^ _r4_9) & (0u ^ _r4_9)) < 0;
                ctx.R4 = _r4_9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776613u;
                Funcs.GetCameraYPos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776612u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                // R1 = camera Y + 4294963200, which in 32-bit wraparound subtracts 4096: Y = 5000
                // gives 904, and Y = 1000 gives 4294963096 (-3096 as an int). R0 then takes the
                // saved X for sub_803F878.
                ctx.R1 = ctx.R0;
                ctx.R0 = 4294963200u;
                ctx.R1 = (ctx.R1 + ctx.R0);
                uint _r0_0 = ctx.R4 + 0u; ctx.N = ((int)_r0_0 < 0); ctx.Z = (_r0_0 == 0u); ctx.C = (_r0_0 < ctx.R4); ctx.V = (int)((ctx.R4 ^ _r0_0) & (0u ^ _r0_0)) < 0;
                ctx.R0 = _r0_0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776625u;
                Funcs.sub_803F878(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776624u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                // Same two-destination name copy as in sub_808862C: base 33742904 with 411, then
                // 80 bytes on with 65.
                ctx.R4 = 33742904u;
                ctx.R1 = 411u;
                uint _r4_16 = ctx.R4 + 0u; ctx.N = ((int)_r4_16 < 0); ctx.Z = (_r4_16 == 0u); ctx.C = (_r4_16 < ctx.R4); ctx.V = (int)((ctx.R4 ^ _r4_16) & (0u ^ _r4_16)) < 0;
                ctx.R0 = _r4_16;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776635u;
                Funcs.CopyMonsterNameToBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776634u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = (ctx.R4 + 80u);
                uint _r0_14 = ctx.R4 + 0u; ctx.C = (_r0_14 < ctx.R4); ctx.V = (int)((ctx.R4 ^ _r0_14) & (0u ^ _r0_14)) < 0;
                ctx.R0 = _r0_14;
                ctx.N = ((int)(65u) < 0); ctx.Z = (65u == 0u);
                ctx.R1 = 65u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134776645u;
                Funcs.CopyMonsterNameToBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134776644u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pops only R4–R6 and the return address, matching the 16-byte push, since this
                // frame holds no R8 word.
                uint r13_5 = ctx.R13;
                ctx.R4 = Memory.Read32(r13_5, 1191200512u);
                ctx.R5 = Memory.Read32((r13_5 + 4u), 1191200512u);
                ctx.R6 = Memory.Read32((r13_5 + 8u), 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_5, 3);
                ctx.R13 = (r13_5 + 12u);
                uint r13_6 = ctx.R13;
                ctx.R0 = Memory.Read32(r13_6, 0u);
                ctx.R13 = (r13_6 + 4u);
                uint jump_target_2 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_target_2, (jump_target_2 & 1u) != 0);
                if ((jump_target_2 & ~1u) != r14) {
                    // Here the window runs from 134776518 to 134776667, and targets inside it
                    // raise Recomp.JumpError instead of going to Recomp.IndirectJump.
                    if ((jump_target_2 & ~1u) - 134776518u < 150u)
                        throw Recomp.JumpError("sub_80886C4", 134776648u, jump_target_2);
                    Recomp.IndirectJump(ctx, jump_target_2);
                }
            }
        }
    }
}
