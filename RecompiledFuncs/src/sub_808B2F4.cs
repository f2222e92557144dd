/*
 * Two routines run a guest subroutine against the emulated register context, keeping live values
 * in R4–R6 and passing arguments in R0–R2. Each pushes R4–R6 and the link register onto the
 * emulated stack, calls a fixed sequence of helpers, then pops and returns. Both take a leader
 * from CutsceneGetLeader and an entity from GetEntityFromMonsterBehavior, start background music,
 * and end by calling sub_8085860 with two halfwords read from the leader and then
 * CopyMonsterNameToBuffer. sub_808B35C also branches on the low byte of HasRecruitedMon's result.
 * Cycle costs go into the shared Cycles counter, and after every call a pending unwind can end the
 * routine early.
 */
using System;
using LibRecomp;
using static LibRecomp.Recomp;
using static RecompiledFuncs.Funcs;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_808B2F4(RecompContext ctx) {
                /* save lr */ uint lr = ctx.R14 & ~1u;
                // Pending events are handled only here at entry, once Cycles reaches NextEvent; no
                // later step in this body checks NextEvent.
                Cycles += ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                // Push of four words in ascending order: R4 goes to sp-16, R5 to sp-12, R6 to sp-8
                // and R14 to sp-4.
                uint __sp = ctx.R13;
                uint __addr = __sp - 16;
                Write32(__addr, ctx.R4);
                __addr += 4;
                Write32(__addr, ctx.R5);
                __addr += 4;
                Write32(__addr, ctx.R6);
                __addr += 4;
                Write32(__addr, ctx.R14);
                // Cycles is reduced by what SequentialSaving reports for the four-word run
                // starting at the new stack top.
                Cycles -= SequentialSaving(__sp - 16, 4);
                // R13 is lowered only after the stores, which use addresses computed from the old
                // value.
                ctx.R13 = __sp - 16;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 gets a value with bit 0 set, and the resume point checked after the call is
                // that value minus one, so the two constants at each call site must stay paired.
                ctx.R14 = 134787835u;
                CutsceneGetLeader(ctx);
                // If a callee has started unwinding and TryResumeAt rejects this resume point, the
                // rest of the body is skipped and registers stay as the callee left them.
                if (IsUnwinding && !TryResumeAt(134787834u)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // A move done as an add of zero: C and V are always false, because the sum equals
                // R0 and R0 ^ sum is 0. N and Z are overwritten by the next move. R6 keeps the
                // leader across later calls because it is one of the pushed registers.
                uint __tmp0 = ctx.R0 + 0;
                ctx.C = __tmp0 < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ __tmp0) & (0u ^ __tmp0)) < 0;
                ctx.R6 = __tmp0;
                uint __rhs0 = 26u;
                ctx.N = (int)__rhs0 < 0;
                ctx.Z = __rhs0 == 0;
                ctx.R0 = __rhs0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787843u;
                GetEntityFromMonsterBehavior(ctx);
                if (IsUnwinding && !TryResumeAt(134787842u)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // R5 keeps the entity for SetFacingDirection and the indirect call further down.
                uint __tmp1 = ctx.R0 + 0;
                ctx.C = __tmp1 < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ __tmp1) & (0u ^ __tmp1)) < 0;
                ctx.R5 = __tmp1;
                uint __rhs1 = 121u;
                ctx.N = (int)__rhs1 < 0;
                ctx.Z = __rhs1 == 0;
                ctx.R0 = __rhs1;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787851u;
                DungeonStartNewBGM(ctx);
                if (IsUnwinding && !TryResumeAt(134787850u)) return;
                // Calls that set no argument register get whatever R0 the previous callee
                // returned.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787855u;
                CreateJirachiWishWarpTile(ctx);
                if (IsUnwinding && !TryResumeAt(134787854u)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787859u;
                UpdateTrapsVisibility(ctx);
                if (IsUnwinding && !TryResumeAt(134787858u)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787863u;
                sub_80854D4(ctx);
                if (IsUnwinding && !TryResumeAt(134787862u)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint __rhs2 = 4u;
                ctx.N = (int)__rhs2 < 0;
                ctx.Z = __rhs2 == 0;
                ctx.R0 = __rhs2;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787869u;
                sub_8085930(ctx);
                if (IsUnwinding && !TryResumeAt(134787868u)) return;
                Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                // R4 is loaded with a fixed value that serves both as R0 for sub_80855E4 and as
                // the target of _call_via_r4. In this move N and Z come from the value, while C
                // and V are false.
                ctx.R4 = 134769213u;
                uint __tmp2 = ctx.R4 + 0;
                ctx.N = (int)__tmp2 < 0;
                ctx.Z = __tmp2 == 0;
                ctx.C = __tmp2 < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ __tmp2) & (0u ^ __tmp2)) < 0;
                ctx.R0 = __tmp2;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787877u;
                sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(134787876u)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                uint __tmp3 = ctx.R5 + 0;
                ctx.C = __tmp3 < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ __tmp3) & (0u ^ __tmp3)) < 0;
                ctx.R0 = __tmp3;
                // SetFacingDirection receives the entity in R0 and 0 in R1.
                uint __rhs3 = 0u;
                ctx.N = (int)__rhs3 < 0;
                ctx.Z = __rhs3 == 0;
                ctx.R1 = __rhs3;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787885u;
                SetFacingDirection(ctx);
                if (IsUnwinding && !TryResumeAt(134787884u)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint __tmp4 = ctx.R5 + 0;
                ctx.N = (int)__tmp4 < 0;
                ctx.Z = __tmp4 == 0;
                ctx.C = __tmp4 < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ __tmp4) & (0u ^ __tmp4)) < 0;
                ctx.R0 = __tmp4;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787891u;
                // The target comes from R4, still holding the value loaded before sub_80855E4, and
                // R0 holds the entity.
                _call_via_r4(ctx);
                if (IsUnwinding && !TryResumeAt(134787890u)) return;
                Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                ctx.R1 = 4u;
                // R0 and R1 are sign-extended halfwords read at offsets 4 and 6 of the leader held
                // in R6. R1 and R2 are reused as the offset registers.
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 1588682417u);
                ctx.R2 = 6u;
                ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 4160419834u);
                // Subtraction with flags: R1 = 5 gives 2 with C set, and R1 = 1 gives 0xFFFFFFFE
                // with N set and C clear, showing a borrow. A sign-extended halfword minus 3
                // cannot overflow, so V stays false here.
                uint __rhs4 = ctx.R1 - 3u;
                ctx.N = (int)__rhs4 < 0;
                ctx.Z = __rhs4 == 0;
                ctx.C = ctx.R1 >= 3u;
                ctx.V = (int)((ctx.R1 ^ 3u) & (ctx.R1 ^ __rhs4)) < 0;
                ctx.R1 = __rhs4;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787905u;
                sub_8085860(ctx);
                if (IsUnwinding && !TryResumeAt(134787904u)) return;
                Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
                // CopyMonsterNameToBuffer gets a fixed value in R0 and 413 in R1.
                ctx.R0 = 33742904u;
                ctx.R1 = 413u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787913u;
                CopyMonsterNameToBuffer(ctx);
                if (IsUnwinding && !TryResumeAt(134787912u)) return;
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                // Pops R4, R5 and R6 from sp, sp+4 and sp+8, leaving the pushed R14 at the new
                // stack top.
                uint __addr5 = ctx.R13;
                ctx.R4 = Read32(__addr5 + 0, 1191200512u);
                ctx.R5 = Read32(__addr5 + 4, 1191200512u);
                ctx.R6 = Read32(__addr5 + 8, 1191200512u);
                Cycles -= SequentialSaving(__addr5, 3);
                ctx.R13 = __addr5 + 12;
                // The saved return target is read into R0, so R0 no longer holds the last callee's
                // result. R13 ends equal to its value at entry.
                uint __sp6 = ctx.R13;
                uint __addr6 = __sp6 + 0;
                ctx.R0 = Read32(__addr6 + 0, 0u);
                ctx.R13 = __sp6 + 4;
                uint __pc6 = ctx.R0;
                // Bit 0 of the target is passed to JumpCycles along with the address.
                Cycles += JumpCycles(__pc6, (__pc6 & 1) != 0);
                // A target equal to the entry link register is a plain return. Any other target
                // inside this routine's own address range throws JumpError, and one outside it is
                // dispatched through IndirectJump.
                if ((__pc6 & ~1u) != lr) {
                    if ((__pc6 & ~1u) >= 0x0808B2F6 && (__pc6 & ~1u) <= 0x0808B35B)
                        throw JumpError("sub_808B2F4", 0x0808B34C, __pc6);
                    IndirectJump(ctx, __pc6);
                }
                return;
            }
            /// <summary>
            /// It follows the same frame and call pattern as sub_808B2F4, but the entity lives in
            /// R4 and the fixed call-target value in R5. It also omits the first routine's
            /// unconditional warp-tile and trap calls.
            /// </summary>
            public static void sub_808B35C(RecompContext ctx) {
                /* save lr */ uint lr = ctx.R14 & ~1u;
                Cycles += ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                uint __sp = ctx.R13;
                uint __addr = __sp - 16;
                Write32(__addr, ctx.R4);
                __addr += 4;
                Write32(__addr, ctx.R5);
                __addr += 4;
                Write32(__addr, ctx.R6);
                __addr += 4;
                Write32(__addr, ctx.R14);
                Cycles -= SequentialSaving(__sp - 16, 4);
                ctx.R13 = __sp - 16;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787939u;
                CutsceneGetLeader(ctx);
                if (IsUnwinding && !TryResumeAt(134787938u)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                uint __tmp0 = ctx.R0 + 0;
                ctx.C = __tmp0 < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ __tmp0) & (0u ^ __tmp0)) < 0;
                ctx.R6 = __tmp0;
                uint __rhs0 = 26u;
                ctx.N = (int)__rhs0 < 0;
                ctx.Z = __rhs0 == 0;
                ctx.R0 = __rhs0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787947u;
                GetEntityFromMonsterBehavior(ctx);
                if (IsUnwinding && !TryResumeAt(134787946u)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                uint __tmp1 = ctx.R0 + 0;
                ctx.C = __tmp1 < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ __tmp1) & (0u ^ __tmp1)) < 0;
                // R4 keeps the entity for both branches after HasRecruitedMon.
                ctx.R4 = __tmp1;
                uint __rhs1 = 121u;
                ctx.N = (int)__rhs1 < 0;
                ctx.Z = __rhs1 == 0;
                ctx.R0 = __rhs1;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787955u;
                DungeonStartNewBGM(ctx);
                if (IsUnwinding && !TryResumeAt(134787954u)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787959u;
                sub_80854D4(ctx);
                if (IsUnwinding && !TryResumeAt(134787958u)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint __rhs2 = 4u;
                ctx.N = (int)__rhs2 < 0;
                ctx.Z = __rhs2 == 0;
                ctx.R0 = __rhs2;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787965u;
                sub_8085930(ctx);
                if (IsUnwinding && !TryResumeAt(134787964u)) return;
                Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                // R5 holds the fixed value passed to sub_80855E4, and it is later the target of
                // _call_via_r5 in the zero branch.
                ctx.R5 = 134769213u;
                uint __tmp2 = ctx.R5 + 0;
                ctx.N = (int)__tmp2 < 0;
                ctx.Z = __tmp2 == 0;
                ctx.C = __tmp2 < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ __tmp2) & (0u ^ __tmp2)) < 0;
                ctx.R0 = __tmp2;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787973u;
                sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(134787972u)) return;
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                // HasRecruitedMon is called with 413 in R0.
                ctx.R0 = 413u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134787979u;
                HasRecruitedMon(ctx);
                if (IsUnwinding && !TryResumeAt(134787978u)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte for the zero test. For example, a
                // result of 0x100 shifts to 0 and counts as zero, while 0x01 does not.
                ctx.R0 = ctx.R0 << 24;
                uint __tmp3 = ctx.R0;
                ctx.Z = __tmp3 == 0;
                // A zero low byte leads to setting the entity's facing, the indirect call through
                // R5, then CreateJirachiWishWarpTile and UpdateTrapsVisibility.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    uint __tmp5 = ctx.R4 + 0;
                    ctx.C = __tmp5 < ctx.R4;
                    ctx.V = (int)((ctx.R4 ^ __tmp5) & (0u ^ __tmp5)) < 0;
                    ctx.R0 = __tmp5;
                    uint __rhs5 = 0u;
                    ctx.N = (int)__rhs5 < 0;
                    ctx.Z = __rhs5 == 0;
                    ctx.R1 = __rhs5;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134788017u;
                    SetFacingDirection(ctx);
                    if (IsUnwinding && !TryResumeAt(134788016u)) return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    uint __tmp6 = ctx.R4 + 0;
                    ctx.N = (int)__tmp6 < 0;
                    ctx.Z = __tmp6 == 0;
                    ctx.C = __tmp6 < ctx.R4;
                    ctx.V = (int)((ctx.R4 ^ __tmp6) & (0u ^ __tmp6)) < 0;
                    ctx.R0 = __tmp6;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134788023u;
                    // R0 holds the entity, and the call target is the value kept in R5 since
                    // before sub_80855E4.
                    _call_via_r5(ctx);
                    if (IsUnwinding && !TryResumeAt(134788022u)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134788027u;
                    CreateJirachiWishWarpTile(ctx);
                    if (IsUnwinding && !TryResumeAt(134788026u)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134788031u;
                    UpdateTrapsVisibility(ctx);
                    if (IsUnwinding && !TryResumeAt(134788030u)) return;
                } else {
                    // A nonzero low byte calls HandleFaint_Async with the entity in R0, 135 << 2 =
                    // 540 in R1 and 0 in R2.
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = 135u;
                    ctx.R1 = ctx.R1 << 2;
                    uint __tmp4 = ctx.R4 + 0;
                    ctx.C = __tmp4 < ctx.R4;
                    ctx.V = (int)((ctx.R4 ^ __tmp4) & (0u ^ __tmp4)) < 0;
                    ctx.R0 = __tmp4;
                    uint __rhs4 = 0u;
                    ctx.N = (int)__rhs4 < 0;
                    ctx.Z = __rhs4 == 0;
                    ctx.R2 = __rhs4;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134787997u;
                    HandleFaint_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(134787996u)) return;
                    // This path falls through to the shared tail without running the zero branch's
                    // calls.
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // Both branches rejoin here, and the tail matches sub_808B2F4: two leader
                // halfwords go to sub_8085860, and then the name copy runs.
                Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                ctx.R1 = 4u;
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 1588682417u);
                ctx.R2 = 6u;
                ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 4160419834u);
                uint __rhs7 = ctx.R1 - 3u;
                ctx.N = (int)__rhs7 < 0;
                ctx.Z = __rhs7 == 0;
                ctx.C = ctx.R1 >= 3u;
                ctx.V = (int)((ctx.R1 ^ 3u) & (ctx.R1 ^ __rhs7)) < 0;
                ctx.R1 = __rhs7;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134788045u;
                sub_8085860(ctx);
                if (IsUnwinding && !TryResumeAt(134788044u)) return;
                Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
                ctx.R0 = 33742904u;
                ctx.R1 = 413u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134788053u;
                CopyMonsterNameToBuffer(ctx);
                if (IsUnwinding && !TryResumeAt(134788052u)) return;
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                // The pop and return mirror sub_808B2F4, restoring R4–R6 and reading the pushed
                // return target from sp+12.
                uint __addr7 = ctx.R13;
                ctx.R4 = Read32(__addr7 + 0, 1191200512u);
                ctx.R5 = Read32(__addr7 + 4, 1191200512u);
                ctx.R6 = Read32(__addr7 + 8, 1191200512u);
                Cycles -= SequentialSaving(__addr7, 3);
                ctx.R13 = __addr7 + 12;
                uint __sp8 = ctx.R13;
                uint __addr8 = __sp8 + 0;
                ctx.R0 = Read32(__addr8 + 0, 0u);
                ctx.R13 = __sp8 + 4;
                uint __pc8 = ctx.R0;
                Cycles += JumpCycles(__pc8, (__pc8 & 1) != 0);
                // The range checked here is this routine's own body, so a target inside it throws
                // JumpError instead of being dispatched.
                if ((__pc8 & ~1u) != lr) {
                    if ((__pc8 & ~1u) >= 0x0808B35E && (__pc8 & ~1u) <= 0x0808B3E3)
                        throw JumpError("sub_808B35C", 0x0808B3D8, __pc8);
                    IndirectJump(ctx, __pc8);
                }
                return;
            }
        }
    }
}
