/*
 * Emulates, over a shared RecompContext, short routines that push the link register, set up
 * argument registers, call one helper in Funcs, then pop the saved return address into R0 and
 * leave through it. Warp, Slumber, Slow and Poison first test an incoming register against zero
 * and skip the call when it is zero. Each method adds instruction costs to Scheduler.Cycles and
 * runs pending events once, at entry, if the count has reached Scheduler.NextEvent. After a helper
 * returns during unwinding, the method continues only if Recomp.TryResumeAt accepts its resume
 * address. Otherwise it returns at once, without popping the stack.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        public static void HandleWarpTrap(RecompContext ctx) {
            // Bit 0 is cleared so this entry return address can be compared with the popped target
            // at the end, which is also masked the same way.
            uint lr = ctx.R14 & ~(uint)0x1;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // R14 is stored at sp-4 before R13 is lowered, so the stack grows downward and R13
            // ends pointing at the saved word.
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // Comparing R1 with zero: subtracting 0 leaves diff equal to R1, so C is always true
            // and V always false. For R1 = 5, N and Z are false; for R1 = 0, Z is true.
            uint lhs = ctx.R1;
            uint rhs = 0;
            uint diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            // Z true means R1 was zero: the helper call is skipped and only the branch fetch is
            // charged.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R2 and R3 are both zeroed as helper arguments, while R0 and R1 pass through
                // unchanged; moving 0 leaves Z true and N false.
                ctx.R2 = 0;
                uint value = 0;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R3 = value;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address 0x8080382 plus one, matching the value the callee
                // would receive as its return address.
                ctx.R14 = 0x8080383;
                Funcs.WarpTarget(ctx);
                // If TryResumeAt refuses, the method returns here with R13 still 4 below its entry
                // value and the saved word unpopped.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080382)) return;
            }
            // The saved R14 is popped into R0, not straight into the program counter, so R13
            // returns to its entry value before the target is examined.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popSp = ctx.R13;
            ctx.R0 = Memory.Read32(popSp, 0);
            ctx.R13 = popSp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
            // A target equal to the entry return address needs no jump: returning from this C#
            // method resumes the caller.
            if ((target & ~(uint)0x1) != lr) {
                // Unsigned wraparound makes this a single range test: throw only for targets from
                // 0x8080376 up to 0x8080385. For example, 0x8080380 gives 0xA and throws, while
                // 0x8000000 wraps to a huge value and goes to IndirectJump.
                if ((target & ~(uint)0x1) - 0x8080376 < 0x10) {
                    throw Recomp.JumpError("HandleWarpTrap", 0x8080384, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        public static void HandleSlumberTrap(RecompContext ctx) {
            uint lr = ctx.R14 & ~(uint)0x1;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Three words, R4, R5 and R14, are written upward from sp-12. SequentialSaving then
            // refunds the cost for consecutive stores, and R13 is lowered only after all writes.
            uint sp = ctx.R13;
            uint frame = sp - 0xC;
            Memory.Write32(frame + 0x0, ctx.R4);
            Memory.Write32(frame + 0x4, ctx.R5);
            Memory.Write32(frame + 0x8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = sp - 0xC;
            // R0 and R1 are copied into R5 and R4, which are restored on exit, so both survive the
            // two calls; R4 is the value tested against zero.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            uint lhs = ctx.R4;
            uint rhs = 0;
            uint diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // This block prepares CalculateStatusTurns: R1 gets a fixed address, R0 a copy of
                // R4 and R2 the value 1. Adding 0 clears C and V; for R4 = 7, sum = 7 and 7 < 7 is
                // false.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R1 = 0x80F4E74;
                uint addLhs = ctx.R4;
                uint addRhs = 0;
                uint sum = addLhs + addRhs;
                ctx.C = sum < addLhs;
                ctx.V = (int)((addLhs ^ sum) & (addRhs ^ sum)) < 0;
                ctx.R0 = sum;
                uint value = 1;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808039D;
                Funcs.CalculateStatusTurns(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808039C)) return;
                // The result in R0 becomes the third argument, R2. The original R0 and R1 are
                // reloaded from R5 and R4, and R3 is 1 for SleepStatusTarget.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R2 = ctx.R0;
                ctx.R0 = ctx.R5;
                uint addLhs2 = ctx.R4;
                uint addRhs2 = 0;
                uint sum2 = addLhs2 + addRhs2;
                ctx.C = sum2 < addLhs2;
                ctx.V = (int)((addLhs2 ^ sum2) & (addRhs2 ^ sum2)) < 0;
                ctx.R1 = sum2;
                uint value2 = 1;
                ctx.N = (int)value2 < 0;
                ctx.Z = value2 == 0;
                ctx.R3 = value2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80803A9;
                Funcs.SleepStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80803A8)) return;
            }
            // R4 and R5 are popped first and refunded as two sequential reads. The return address
            // follows at sp+8, leaving R13 12 above its post-push value.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popSp = ctx.R13;
            ctx.R4 = Memory.Read32(popSp + 0x0, 0x47004700);
            ctx.R5 = Memory.Read32(popSp + 0x4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popSp, 2);
            ctx.R13 = popSp + 0x8;
            uint retSp = ctx.R13;
            ctx.R0 = Memory.Read32(retSp, 0);
            ctx.R13 = retSp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
            if ((target & ~(uint)0x1) != lr) {
                // Throws for masked targets from 0x808038A through 0x80803B3 (0x2A bytes); for
                // example, 0x80803A0 minus 0x808038A is 0x16, which is below 0x2A.
                if ((target & ~(uint)0x1) - 0x808038A < 0x2A) {
                    throw Recomp.JumpError("HandleSlumberTrap", 0x80803AC, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        public static void HandleSlowTrap(RecompContext ctx) {
            uint lr = ctx.R14 & ~(uint)0x1;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            uint lhs = ctx.R1;
            uint rhs = 0;
            uint diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // R2 and R3 are both set to 1 for LowerSpeed; R0 and R1 reach it unchanged.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = 1;
                uint value = 1;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R3 = value;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80803C3;
                Funcs.LowerSpeed(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80803C2)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popSp = ctx.R13;
            ctx.R0 = Memory.Read32(popSp, 0);
            ctx.R13 = popSp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
            if ((target & ~(uint)0x1) != lr) {
                // Throws for masked targets from 0x80803B6 through 0x80803C5.
                if ((target & ~(uint)0x1) - 0x80803B6 < 0x10) {
                    throw Recomp.JumpError("HandleSlowTrap", 0x80803C4, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        public static void HandlePoisonTrap(RecompContext ctx) {
            uint lr = ctx.R14 & ~(uint)0x1;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            uint lhs = ctx.R1;
            uint rhs = 0;
            uint diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Only R2 is set, to 1, before PoisonedStatusTarget; R0, R1 and R3 pass through as
                // received.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint value = 1;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80803D5;
                Funcs.PoisonedStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80803D4)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popSp = ctx.R13;
            ctx.R0 = Memory.Read32(popSp, 0xB500B500);
            ctx.R13 = popSp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
            if ((target & ~(uint)0x1) != lr) {
                // Throws for masked targets from 0x80803CA through 0x80803D7 (0xE bytes).
                if ((target & ~(uint)0x1) - 0x80803CA < 0xE) {
                    throw Recomp.JumpError("HandlePoisonTrap", 0x80803D6, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        public static void HandleSelfdestructTrap(RecompContext ctx) {
            uint lr = ctx.R14 & ~(uint)0x1;

            // There is no zero test here: HandleExplosion is always called.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // Eight extra bytes below the saved R14 hold two stacked arguments: 0 at R13+0 and 530
            // at R13+4. They are written through R3, which is then overwritten.
            ctx.R13 = ctx.R13 - 8;
            // R2 = R1 + 4 with C and V set as an add; for R1 = 0xFFFFFFFE, the sum wraps to 2 and
            // C is true.
            uint addLhs = ctx.R1;
            uint addRhs = 4;
            uint sum = addLhs + addRhs;
            ctx.C = sum < addLhs;
            ctx.V = (int)((addLhs ^ sum) & (addRhs ^ sum)) < 0;
            ctx.R2 = sum;
            ctx.R3 = 0;
            Memory.Write32(ctx.R13 + 0x0, ctx.R3);
            ctx.R3 = 530;
            Memory.Write32(ctx.R13 + 0x4, ctx.R3);
            uint value = 1;
            ctx.N = (int)value < 0;
            ctx.Z = value == 0;
            // R3 = 1 here; HandleExplosionTrap passes 2 instead, and the rest of the setup is
            // identical.
            ctx.R3 = value;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80803ED;
            Funcs.HandleExplosion(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80803EC)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The 8 argument bytes are released before popping, so the pop reads the R14 saved at
            // entry.
            ctx.R13 = ctx.R13 + 8;
            uint popSp = ctx.R13;
            ctx.R0 = Memory.Read32(popSp, 0);
            ctx.R13 = popSp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
            if ((target & ~(uint)0x1) != lr) {
                // Throws for masked targets from 0x80803DA through 0x80803F7.
                if ((target & ~(uint)0x1) - 0x80803DA < 0x1E) {
                    throw Recomp.JumpError("HandleSelfdestructTrap", 0x80803F0, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        public static void HandleExplosionTrap(RecompContext ctx) {
            uint lr = ctx.R14 & ~(uint)0x1;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // As in HandleSelfdestructTrap, 8 bytes are reserved for the stacked arguments 0 and
            // 530 after R14 is pushed.
            ctx.R13 = ctx.R13 - 8;
            uint addLhs = ctx.R1;
            uint addRhs = 4;
            uint sum = addLhs + addRhs;
            ctx.C = sum < addLhs;
            ctx.V = (int)((addLhs ^ sum) & (addRhs ^ sum)) < 0;
            ctx.R2 = sum;
            ctx.R3 = 0;
            Memory.Write32(ctx.R13 + 0x0, ctx.R3);
            ctx.R3 = 530;
            Memory.Write32(ctx.R13 + 0x4, ctx.R3);
            // R3 = 2 is the only setup value that differs from HandleSelfdestructTrap.
            uint value = 2;
            ctx.N = (int)value < 0;
            ctx.Z = value == 0;
            ctx.R3 = value;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808040D;
            Funcs.HandleExplosion(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808040C)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The argument area is freed before the return address is popped, restoring R13 to its
            // entry value.
            ctx.R13 = ctx.R13 + 8;
            uint popSp = ctx.R13;
            ctx.R0 = Memory.Read32(popSp, 0);
            ctx.R13 = popSp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
            if ((target & ~(uint)0x1) != lr) {
                // Throws for masked targets from 0x80803FA through 0x8080417; all other mismatches
                // go to IndirectJump.
                if ((target & ~(uint)0x1) - 0x80803FA < 0x1E) {
                    throw Recomp.JumpError("HandleExplosionTrap", 0x8080410, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

    }
}
}
