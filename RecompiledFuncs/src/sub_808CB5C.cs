/*
 * Two routines here mirror each other on the emulated CPU, and a third only returns. sub_808CB5C
 * and sub_808CBB0 save R4, R5 and R14 on the emulated stack. They then keep the CutsceneGetLeader
 * result in R5 and a GetEntityFromMonsterBehavior result in R4, call a fixed chain of helpers, and
 * pass the leader's halfword position to sub_8085860. Before each call they load R14 with the odd
 * return address, and afterwards they stop early if an unwind cannot resume at the even form of
 * that address. Each ends by popping the saved R14 and either returning to the C# caller or
 * dispatching through Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Runs GetEntityFromMonsterBehavior with behavior 7, then DungeonStartNewBGM,
            /// sub_80854D4, sub_8085930, HandleFaint_Async on that entity, sub_8085860 at the
            /// leader's position and CopyMonsterNameToBuffer, with the arguments loaded in R0 to R2
            /// before each call.
            /// </summary>
            public static void sub_808CB5C(RecompContext ctx) {
                // Captured before any call overwrites R14; the epilogue compares the popped value
                // against it to tell a plain return from an indirect jump.
                uint returnAddress = ctx.R14 & ~1u;

                // push {r4, r5, lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                // Pending scheduler events are handled once at entry, after the push's fetch cost
                // is charged.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Frame layout is R4 at frame, R5 at frame+4 and R14 at frame+8; the epilogue
                // reads the words back in this same order.
                uint frame = ctx.R13 - 12u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R14);
                // Three consecutive words are written, so part of the per-word cost is refunded as
                // sequential access.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = frame;

                // r5 = leader
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address carries bit 0 set as a Thumb return, while TryResumeAt below
                // takes the same address with bit 0 cleared, here 0x808CB62.
                ctx.R14 = 0x808CB63u;
                Funcs.CutsceneGetLeader(ctx);
                // During an unwind, if execution cannot resume after this call, the method returns
                // at once and leaves registers and the emulated stack as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CB62u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.C = false;
                ctx.V = false;
                // The leader pointer moves into R5 because R0 to R3 are reused as arguments by
                // every later call, while R5 was saved in the prologue and is restored in the
                // epilogue.
                ctx.R5 = ctx.R0;
                ctx.N = false;
                ctx.Z = false;
                // Behavior id 7 is the argument for GetEntityFromMonsterBehavior.
                ctx.R0 = 7u;

                // r4 = entity for behavior 7
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CB6Bu;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CB6Au)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.C = false;
                ctx.V = false;
                // The entity result is kept in R4 for the HandleFaint_Async call further down.
                ctx.R4 = ctx.R0;
                ctx.N = false;
                ctx.Z = false;
                // 114 is passed in R0 to DungeonStartNewBGM.
                ctx.R0 = 114u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CB73u;
                Funcs.DungeonStartNewBGM(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CB72u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CB77u;
                Funcs.sub_80854D4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CB76u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                // 4 is passed in R0 to sub_8085930.
                ctx.R0 = 4u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CB7Du;
                Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CB7Cu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // 135 << 2 gives 540 in R1; with R0 = entity and R2 = 0 these are the three
                // arguments to HandleFaint_Async.
                ctx.R1 = 135u << 2;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R4;
                ctx.N = false;
                ctx.Z = true;
                ctx.R2 = 0u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CB89u;
                Funcs.HandleFaint_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CB88u)) {
                    return;
                }

                // leader position (x, y)
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                ctx.R1 = 4u;
                // Signed halfword loads from leader+4 and leader+6 keep negative coordinates
                // negative in R0 and R1, for example 0xFFFE becomes -2.
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 6u;
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4268162662u);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CB95u;
                Funcs.sub_8085860(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CB94u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                // Fixed destination address in R0 and 333 in R1 are the arguments to
                // CopyMonsterNameToBuffer.
                ctx.R0 = 0x0202E038u;
                ctx.R1 = 333u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CB9Du;
                Funcs.CopyMonsterNameToBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CB9Cu)) {
                    return;
                }

                // pop {r4, r5}; pop {r0}; bx r0
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // The first two words restore R4 and R5, and the third word, the R14 saved by the
                // push, becomes the branch target in R0.
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 1191200512u);
                ctx.R5 = Memory.Read32(sp + 4u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8u;
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target matching the entry return address simply returns to the C# caller; any
                // other target is dispatched.
                if ((target & ~1u) != returnAddress) {
                    // Unsigned subtraction wraps for targets below the start, so one compare
                    // checks the window 0x808CB5E through 0x808CBAB (0x808CB5E + 0x4E = 0x808CBAC
                    // exclusive); targets there raise JumpError instead of being dispatched.
                    if ((target & ~1u) - 0x808CB5Eu < 0x4Eu) {
                        throw Recomp.JumpError("sub_808CB5C", 0x808CBA0u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Only charges one fetch, handles due events and branches to R14, so it has no effect
            /// on registers or the emulated stack.
            /// </summary>
            public static void DummyFightDialogue(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // If R14 still holds its entry value, this compare fails and the method just
                // returns; otherwise IndirectJump continues at the new target.
                if ((target & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Same sequence as sub_808CB5C but with behavior 31, an extra sub_80855E4 call, and a
            /// SetFacingDirection call in place of HandleFaint_Async. It also lowers the leader's y
            /// by 3 before sub_8085860 and passes 260 instead of 333 to CopyMonsterNameToBuffer.
            /// </summary>
            public static void sub_808CBB0(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;

                // push {r4, r5, lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint frame = ctx.R13 - 12u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = frame;

                // r5 = leader
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CBB7u;
                Funcs.CutsceneGetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CBB6u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.C = false;
                ctx.V = false;
                ctx.R5 = ctx.R0;
                ctx.N = false;
                ctx.Z = false;
                // Behavior id 31 is the argument for GetEntityFromMonsterBehavior.
                ctx.R0 = 31u;

                // r4 = entity for behavior 31
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CBBFu;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CBBEu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.C = false;
                ctx.V = false;
                ctx.R4 = ctx.R0;
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 114u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CBC7u;
                Funcs.DungeonStartNewBGM(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CBC6u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CBCBu;
                Funcs.sub_80854D4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CBCAu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 4u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CBD1u;
                Funcs.sub_8085930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CBD0u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // This constant is passed unchanged in R0 as the only loaded argument to
                // sub_80855E4.
                ctx.R0 = 0x8086A3Du;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CBD7u;
                Funcs.sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CBD6u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.C = false;
                ctx.V = false;
                // SetFacingDirection receives the behavior-31 entity in R0 and 0 in R1.
                ctx.R0 = ctx.R4;
                ctx.N = false;
                ctx.Z = true;
                ctx.R1 = 0u;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CBDFu;
                Funcs.SetFacingDirection(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CBDEu)) {
                    return;
                }

                // leader position (x, y - 3)
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R1 = 4u;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
                ctx.R2 = 6u;
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4160288760u);
                uint y = ctx.R1;
                // Flags follow a Thumb subtract of 3. For y = 10 the result is 7 with C set. For y
                // = 2 the result is 0xFFFFFFFF with N set and C clear. For y = -1 (0xFFFFFFFF) C
                // is set, because the unsigned value is at least 3.
                uint shiftedY = y - 3u;
                ctx.N = (int)shiftedY < 0;
                ctx.Z = shiftedY == 0u;
                ctx.C = y >= 3u;
                // Signed overflow would need y within 3 of int.MinValue, which a sign-extended
                // halfword never is, so V is always false here.
                ctx.V = (int)((y ^ 3u) & (y ^ shiftedY)) < 0;
                ctx.R1 = shiftedY;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CBEDu;
                Funcs.sub_8085860(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CBECu)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 0x0202E038u;
                ctx.N = false;
                ctx.Z = false;
                ctx.C = false;
                // 130 << 1 gives 260 in R1 as the second CopyMonsterNameToBuffer argument.
                ctx.R1 = 130u << 1;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808CBF7u;
                Funcs.CopyMonsterNameToBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808CBF6u)) {
                    return;
                }

                // pop {r4, r5}; pop {r0}; bx r0
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 1191200512u);
                ctx.R5 = Memory.Read32(sp + 4u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8u;
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 1782409789u);
                ctx.R13 = sp + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // The window checked here is 0x808CBB2 through 0x808CC03, since 0x808CBB2 +
                    // 0x52 = 0x808CC04 exclusive; wrapping makes lower targets fail the compare.
                    if ((target & ~1u) - 0x808CBB2u < 0x52u) {
                        throw Recomp.JumpError("sub_808CBB0", 0x808CBFAu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
