/*
 * Runs the player's use-move action for the entity pointer passed in R0, as a Thumb routine
 * replayed on a RecompContext with cycle accounting. A loop runs while its counter is below what
 * sub_8070828 returns. Each pass calls TryUseMoveInMoveset, and the loop stops early when
 * IsFloorOver reports true or the byte at info+0x159 becomes nonzero. After the loop it calls
 * sub_8057588. If the floor is still not over, it calls sub_806A9B4, but only for a valid entity,
 * and then calls sub_806A1B0. Registers R4–R6, the return address and a one-word argument slot all
 * live on the emulated stack at R13.
 */
#nullable disable

namespace RecompiledFuncs;

using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

public static partial class Funcs {
    public static partial class Original {
        public static void HandleUseMovePlayerAction(RecompContext ctx) {
            // Keeps the caller's return address without the Thumb bit, so the epilogue can tell
            // whether the popped return target is the normal return.
            uint __savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1,0, 0);

            // Scheduled events run as soon as the cycle count reaches the next event, before any
            // of the function's own memory traffic.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5, R6 and LR as four ascending words below R13, and the next lines
            // credit back the sequential-access discount for them.
            Memory.Write32(ctx.R13 -0x10, ctx.R4);
            Memory.Write32(ctx.R13 -0xC, ctx.R5);
            Memory.Write32(ctx.R13 -0x8, ctx.R6);
            Memory.Write32(ctx.R13 -0x4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 -0x10, 4);
            ctx.R13 = ctx.R13 -0x10;
            // Reserves one extra word at [R13]; it later carries the fifth argument (0) to
            // TryUseMoveInMoveset.
            ctx.R13 = ctx.R13 -0x4;
            // R5 holds the entity pointer for the whole function and R6 is the attempt counter
            // starting at 0.
            ctx.R5 = ctx.R0;
            ctx.R6 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
            // Enters at the bound check first, so the loop body can run zero times.
            goto L_0806789A;

            L_0806788E:
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(2, 1,2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            ctx.R1 = 0x159;
            ctx.R0 = ctx.R4 + ctx.R1;
            // Reads the byte at info+0x159, using R4 as set in the loop body; nonzero ends the
            // loop.
            ctx.R0 = Memory.Read8(ctx.R0+0x0, 3507933462);
            uint tmp27 = ctx.R0;
            ctx.Z = tmp27 == 0x0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                goto L_080678C6;

            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0,0, 0, 0);
            // Counts one more attempt before rechecking the bound.
            ctx.R6 = ctx.R6 + 0x1;

            L_0806789A:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0,0, 0, 0);
            uint tmp30 = ctx.R5;
            uint tmp31 = 0x0;
            uint tmp32 = tmp30 + tmp31;
            ctx.C = tmp32 < tmp30;
            ctx.V = (int)((tmp30 ^ tmp32) & (tmp31 ^ tmp32)) < 0;
            ctx.R0 = tmp32;
            uint tmp33 = 0x1;
            ctx.N = (int)tmp33 < 0;
            ctx.Z = tmp33 == 0x0;
            ctx.R1 = tmp33;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
            // The return address is 0x80678A3, and its even form 0x80678A2 (134641826) is the
            // resume point handed to TryResumeAt if the callee is unwinding.
            ctx.R14 = (uint)( /* Ret */ 0x80678A3);
            Funcs.sub_8070828(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641826)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0,0, 0, 0);

            uint tmp34 = ctx.R6;
            uint tmp35 = ctx.R0;
            uint tmp36 = tmp34 - tmp35;
            ctx.N = (int)tmp36 < 0;
            ctx.V = (int)((tmp34 ^ tmp35) & (tmp34 ^ tmp36)) < 0;
            // N==V after R6−R0 means R6 >= R0 as signed numbers. For example, a bound of 0 skips
            // the loop at once, and a bound of 2 allows attempts with R6=0 and R6=1.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
            } else
            {
                Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(5, 1,3, 0, 2);
                // R4 is the word at entity+0x70, and the byte at R4+0x50 becomes the second
                // argument.
                ctx.R4 = Word(ctx.R5 + 0x70, 810561616);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 0x50;
                ctx.R1 = Memory.Read8(ctx.R0, 2415955968);
                ctx.R0 = 0x0;
                // Stores 0 into the reserved stack slot, which serves as the stack-passed
                // argument.
                Memory.Write32(ctx.R13, ctx.R0);
                uint tmp37 = ctx.R5;
                uint tmp38 = 0x0;
                uint tmp39 = tmp37 + tmp38;
                ctx.C = tmp39 < tmp37;
                ctx.V = (int)((tmp37 ^ tmp39) & (tmp38 ^ tmp39)) < 0;
                ctx.R0 = tmp39;
                ctx.R2 = 0x1;
                uint tmp40 = 0x0;
                ctx.N = (int)tmp40 < 0;
                ctx.Z = tmp40 == 0x0;
                ctx.R3 = tmp40;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                ctx.R14 = (uint)( /* Ret */ 0x80678BD);
                // Called with R0=entity, R1=that byte, R2=1, R3=0 and 0 on the stack.
                Funcs.TryUseMoveInMoveset(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641852)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0,0, 0, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                ctx.R14 = (uint)( /* Ret */ 0x80678C1);
                Funcs.IsFloorOver(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641856)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,0, 0, 0);

                // Shifting left by 24 keeps only the low byte, so only the returned byte's value
                // decides the branch.
                ctx.R0 = ctx.R0 << 0x18;
                uint tmp43 = ctx.R0;
                ctx.Z = tmp43 == 0x0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                    // Floor not over: goes back to the info+0x159 check and then the counter
                    // increment.
                    goto L_0806788E;
                }
            }

            // Reached when the bound is hit, the floor ends, or the +0x159 byte is set.
            L_080678C6:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0,0, 0, 0);
            uint tmp45 = ctx.R5;
            uint tmp46 = 0x0;
            uint tmp47 = tmp45 + tmp46;
            ctx.C = tmp47 < tmp45;
            ctx.V = (int)((tmp45 ^ tmp47) & (tmp46 ^ tmp47)) < 0;
            ctx.R0 = tmp47;
            uint tmp49 = 0x1;
            ctx.N = (int)tmp49 < 0;
            ctx.Z = tmp49 == 0x0;
            ctx.R1 = tmp49;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
            ctx.R14 = (uint)( /* Ret */ 0x80678CF);
            // Called with the entity and 1, the same argument pair given to sub_8070828.
            Funcs.sub_8057588(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641870)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0,0, 0, 0);

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
            ctx.R14 = (uint)( /* Ret */ 0x80678D3);
            Funcs.IsFloorOver(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641874)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,0, 0, 0);

            ctx.R0 = ctx.R0 << 0x18;
            uint tmp59 = ctx.R0;
            uint tmp60 = 0x0;
            uint tmp61 = tmp59 - tmp60;
            ctx.N = (int)tmp61 < 0;
            ctx.Z = tmp61 == 0x0;
            ctx.C = tmp59 >= tmp60;
            ctx.V = (int)((tmp59 ^ tmp60) & (tmp59 ^ tmp61)) < 0;
            // A nonzero low byte from IsFloorOver skips the rest and goes straight to the
            // epilogue.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
            } else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,0, 0, 0);
                uint tmp63 = ctx.R5;
                uint tmp64 = 0x0;
                uint tmp65 = tmp63 + tmp64;
                ctx.N = (int)tmp65 < 0;
                ctx.Z = tmp65 == 0x0;
                ctx.C = tmp65 < tmp63;
                ctx.V = (int)((tmp63 ^ tmp65) & (tmp64 ^ tmp65)) < 0;
                ctx.R0 = tmp65;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                ctx.R14 = (uint)( /* Ret */ 0x80678DF);
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641886)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,0, 0, 0);

                ctx.R0 = ctx.R0 << 0x18;
                uint tmp72 = ctx.R0;
                ctx.Z = tmp72 == 0x0;
                // An invalid entity skips only the sub_806A9B4 call; sub_806A1B0 still runs.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                } else
                {
                    Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(2, 0,2, 0, 2);
                    // Re-reads the info pointer from entity+0x70, because R4 may not have been set
                    // if the loop never ran.
                    ctx.R0 = Word(ctx.R5 + 0x70, 2013362177);
                    ctx.R0 = ctx.R0 + 0x50;
                    ctx.R1 = Memory.Read8(ctx.R0, 4026789891);
                    uint tmp79 = ctx.R5;
                    uint tmp80 = 0x0;
                    uint tmp81 = tmp79 + tmp80;
                    ctx.N = (int)tmp81 < 0;
                    ctx.Z = tmp81 == 0x0;
                    ctx.C = tmp81 < tmp79;
                    ctx.V = (int)((tmp79 ^ tmp81) & (tmp80 ^ tmp81)) < 0;
                    ctx.R0 = tmp81;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                    ctx.R14 = (uint)( /* Ret */ 0x80678F1);
                    Funcs.sub_806A9B4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641904)) { return; }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0,0, 0, 0);
                uint tmp85 = ctx.R5;
                uint tmp86 = 0x0;
                uint tmp87 = tmp85 + tmp86;
                ctx.N = (int)tmp87 < 0;
                ctx.Z = tmp87 == 0x0;
                ctx.C = tmp87 < tmp85;
                ctx.V = (int)((tmp85 ^ tmp87) & (tmp86 ^ tmp87)) < 0;
                ctx.R0 = tmp87;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                ctx.R14 = (uint)( /* Ret */ 0x80678F7);
                // Runs for every entity when the floor is not over, whether or not it is valid.
                Funcs.sub_806A1B0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641910)) { return; }
            }

            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(1, 0,1, 1, 1);
            // Drops the argument slot, then pops R4–R6 and finally the saved LR into R0.
            ctx.R13 = ctx.R13 + 0x4;
            uint tmp89 = ctx.R13;
            uint addr92 = tmp89;
            ctx.R4 = Memory.Read32( /* POP */ addr92, 1191200512);
            ctx.R5 = Memory.Read32( /* POP */ addr92 + 0x4, 1191200512);
            ctx.R6 = Memory.Read32( /* POP */ addr92 + 0x8, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr92, 3);
            ctx.R13 = tmp89 + 0xC;
            uint tmp97 = ctx.R13;
            uint addr99 = tmp97;
            ctx.R0 = Memory.Read32( /* POP */ addr99, 0x0);
            ctx.R13 = tmp97 + 0x4;
            uint tmp98 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp98, (ctx.R0 & 0x1) != 0);
            // A matching return target just returns from the C# method. A different target inside
            // this function's own range 0x8067886–0x8067903 raises JumpError. Any other target is
            // dispatched through IndirectJump.
            if ((tmp98 & ~1u) != __savedLR) {
                if ((tmp98 & ~1u) >= 0x8067886 && (tmp98 & ~1u) <= 0x8067903) {
                    throw Recomp.JumpError("HandleUseMovePlayerAction", 0x80678FC, tmp98);
                }
                Recomp.IndirectJump(ctx, tmp98);
            }
        }
    }
}
