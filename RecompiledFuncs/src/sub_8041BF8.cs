/*
 * Each method runs one short Thumb routine against a shared RecompContext. It charges fetch cycles
 * to Scheduler.Cycles and services events once the count reaches Scheduler.NextEvent. It then
 * pushes R14 onto the stack at R13, loads fixed arguments into R1 and R2, and calls a helper with
 * a new R14. Afterwards it pops the saved value into R0 and returns through it. Most methods call
 * sub_804151C with R2 set to 1 and a different R1; sub_8041BF8 and sub_8041CEC call other helpers,
 * and the nullsub methods only charge cycles and return. A popped address that matches the entry
 * R14 ends in a plain C# return; any other address goes to Recomp.IndirectJump, except addresses
 * inside the routine's own range, which throw.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using AGBModern;
using LibRecomp;

[module: SkipLocalsInit]

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls sub_806CDD4 with R1 = 10 and R2 = 8, then returns through the saved link value. On
        /// return R0 holds the popped address, not anything sub_806CDD4 left there, because the pop
        /// targets R0.
        /// </summary>
        public static void sub_8041BF8(RecompContext ctx) {
            // SkipInit, together with the module-level SkipLocalsInit, leaves these locals
            // unzeroed; each one is written before it is read.
            Unsafe.SkipInit(out uint temp_r0_2);
            Unsafe.SkipInit(out uint _thumb_return_address);
            // Bit 0 of R14 is the Thumb-state bit, so it is masked off with 4294967294U. Comparing
            // against this masked copy later lets a popped value count as a normal return whether
            // or not its low bit is set; for example, entry R14 134487001 and a popped 134487000
            // both mask to 134487000.
            _thumb_return_address = ctx.R14 & 4294967294U;
            // The entry fetch cost is added before the event check, so an event that falls due
            // within these instructions is serviced before the stack write.
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Push of the link register: R13 moves down 4 bytes first and R14 is then stored at
            // the new top, a full-descending stack. The push must come before R14 is overwritten
            // for the call, because the popped copy decides where control goes afterwards.
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            // Arguments for the helper. The flag update that follows uses R2 only, so with R2 = 8
            // both N and Z become false; no other flag is touched here.
            ctx.R1 = 10U;
            ctx.R2 = 8U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address given to the callee is one more than the resume address passed to
            // TryResumeAt, with the low bit marking a Thumb return. The callee sees this R14, not
            // the caller's.
            ctx.R14 = 134487043U;
            Funcs.sub_806CDD4(ctx);
            // If the callee is unwinding, TryResumeAt decides whether unwinding stops at this
            // call's resume point. If it does not, the method returns without the pop or the
            // return jump and leaves the unwinding to its own caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487042U)) {
                return;
            }
            // Charges the cost of the pop and the return before the stack is read.
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // The saved link value is read from the top of the stack, and R13 is then raised by 4,
            // undoing the push.
            temp_r0_2 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            // Because the pop targets R0, R0 ends up holding the return address and the helper's
            // R0 is not kept.
            ctx.R0 = temp_r0_2;
            // The jump cost is added whether the return turns out to be ordinary or dispatched.
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_2, (temp_r0_2 & 1U) != 0U);
            // Equal masked addresses mean an ordinary return to the caller, which the C# return
            // performs, so no dispatch is needed.
            if ((temp_r0_2 & 4294967294U) != _thumb_return_address) {
                // Unsigned subtraction folds a two-sided range check into one comparison. Masked
                // targets from 134487034 to 134487045 give 0 to 11 and throw; 134487040, for
                // example, gives 6. Anything below 134487034 wraps to a value near 4294967296 and
                // falls through to IndirectJump.
                if ((temp_r0_2 & 4294967294U) - 134487034U < 12U) {
                    throw Recomp.JumpError("sub_8041BF8", 134487044U, temp_r0_2);
                }
                // Any other target goes to Recomp.IndirectJump unmasked, so its bit 0 is still
                // present.
                Recomp.IndirectJump(ctx, temp_r0_2);
            }
            return;
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 423 and R2 = 1, then returns through the popped link value.
        /// The body matches PlayParalysisEffect except for its own return address, resume address
        /// and error range.
        /// </summary>
        public static void sub_8041C08(RecompContext ctx) {
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            // With R2 = 1 the flag update leaves N and Z both false.
            ctx.R1 = 423U;
            ctx.R2 = 1U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487059U;
            Funcs.sub_804151C(ctx);
            // As in sub_8041BF8, returning here skips the pop, so the pushed word is not removed
            // from the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487058U)) {
                return;
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            // jumpTarget is a copy of the popped R0, so the checks below see the value exactly as
            // it was read from the stack.
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1U) != 0U);
            if ((jumpTarget & 4294967294U) != _thumb_return_address) {
                // Own-range check: masked targets 134487050 through 134487067 give 0 to 17 and
                // throw; 134487060, for example, gives 10.
                if ((jumpTarget & 4294967294U) - 134487050U < 18U) {
                    throw Recomp.JumpError("sub_8041C08", 134487060U, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
            return;
        }

        /// <summary>
        /// Passes the same argument pair as sub_8041C08 (R1 = 423, R2 = 1) to sub_804151C; only the
        /// addresses tied to this routine differ.
        /// </summary>
        public static void PlayParalysisEffect(RecompContext ctx) {
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R1 = 423U;
            ctx.R2 = 1U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487079U;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487078U)) {
                return;
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1U) != 0U);
            if ((jumpTarget & 4294967294U) != _thumb_return_address) {
                // Masked targets 134487070 to 134487087 count as a jump back into this routine and
                // throw. A target of 134487088 gives 18, fails the test and goes to IndirectJump
                // instead.
                if ((jumpTarget & 4294967294U) - 134487070U < 18U) {
                    throw Recomp.JumpError("PlayParalysisEffect", 134487080U, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
            return;
        }

        /// <summary>
        /// Only charges a single fetch, services due events and returns; no register or memory is
        /// changed.
        /// </summary>
        public static void nullsub_69(RecompContext ctx) {
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // The return goes straight through R14, with no stack use.
            uint returnTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1U) != 0U);
            // _thumb_return_address was taken from this same R14, so this branch is reached only
            // if HandleEvents changed ctx.R14 in between; otherwise the method returns plainly.
            // There is no own-range check here.
            if ((returnTarget & 4294967294U) != _thumb_return_address) {
                Recomp.IndirectJump(ctx, returnTarget);
            }
            return;
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 76 and R2 = 1 and returns through the popped link value.
        /// </summary>
        public static void sub_8041C34(RecompContext ctx) {
            Unsafe.SkipInit(out uint temp_r0_2);
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R1 = 76U;
            ctx.R2 = 1U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487103U;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487102U)) {
                return;
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            temp_r0_2 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            ctx.R0 = temp_r0_2;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_2, (temp_r0_2 & 1U) != 0U);
            if ((temp_r0_2 & 4294967294U) != _thumb_return_address) {
                // Masked targets 134487094 through 134487105 throw.
                if ((temp_r0_2 & 4294967294U) - 134487094U < 12U) {
                    throw Recomp.JumpError("sub_8041C34", 134487104U, temp_r0_2);
                }
                Recomp.IndirectJump(ctx, temp_r0_2);
            }
            return;
        }

        /// <summary>
        /// Same behavior as nullsub_69: one fetch charge, an event check, and a return through R14.
        /// </summary>
        public static void nullsub_70(RecompContext ctx) {
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint returnTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1U) != 0U);
            // Reached only if HandleEvents altered R14, since the comparison value was derived
            // from it.
            if ((returnTarget & 4294967294U) != _thumb_return_address) {
                Recomp.IndirectJump(ctx, returnTarget);
            }
            return;
        }

        /// <summary>
        /// Same body as nullsub_69 and nullsub_70.
        /// </summary>
        public static void nullsub_71(RecompContext ctx) {
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint returnTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1U) != 0U);
            if ((returnTarget & 4294967294U) != _thumb_return_address) {
                Recomp.IndirectJump(ctx, returnTarget);
            }
            return;
        }

        /// <summary>
        /// Calls sub_804151C with R2 = 1 but never sets R1, so the helper receives whatever R1 the
        /// caller had.
        /// </summary>
        public static void sub_8041C4C(RecompContext ctx) {
            Unsafe.SkipInit(out uint temp_r0_2);
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            // Only R2 is loaded here; R1 passes through unchanged from the caller.
            ctx.R2 = 1U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487125U;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487124U)) {
                return;
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 3036722432U);
            ctx.R13 = ctx.R13 + 4;
            temp_r0_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_2, (temp_r0_2 & 1U) != 0U);
            if ((temp_r0_2 & 4294967294U) != _thumb_return_address) {
                // This routine's range is 10 bytes wide: masked targets 134487118 through
                // 134487127 throw.
                if ((temp_r0_2 & 4294967294U) - 134487118U < 10U) {
                    throw Recomp.JumpError("sub_8041C4C", 134487126U, temp_r0_2);
                }
                Recomp.IndirectJump(ctx, temp_r0_2);
            }
            return;
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 425 and R2 = 1.
        /// </summary>
        public static void sub_8041C58(RecompContext ctx) {
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R1 = 425U;
            ctx.R2 = 1U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487139U;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487138U)) {
                return;
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1U) != 0U);
            if ((jumpTarget & 4294967294U) != _thumb_return_address) {
                // Masked targets 134487130 through 134487147 throw.
                if ((jumpTarget & 4294967294U) - 134487130U < 18U) {
                    throw Recomp.JumpError("sub_8041C58", 134487140U, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
            return;
        }

        /// <summary>
        /// Builds R1 = 314 by shifting 157 left by one, sets R2 = 1, calls sub_804151C and returns
        /// through the saved link value.
        /// </summary>
        public static void sub_8041C6C(RecompContext ctx) {
            Unsafe.SkipInit(out uint temp_r0_2);
            Unsafe.SkipInit(out uint temp_r1);
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R1 = 157U;
            // The shift result is held in temp_r1 so the carry can be taken from the unshifted R1.
            // C receives bit 31 of 157, which is 0, so C is cleared and R1 becomes 314.
            temp_r1 = ctx.R1 << 1;
            ctx.C = (ctx.R1 & 2147483648U) != 0U;
            ctx.R1 = temp_r1;
            ctx.R2 = 1U;
            // Only the carry from the shift is recorded; N and Z are set from R2 = 1 and both end
            // up false.
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487161U;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487160U)) {
                return;
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 3036722432U);
            ctx.R13 = ctx.R13 + 4;
            temp_r0_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_2, (temp_r0_2 & 1U) != 0U);
            if ((temp_r0_2 & 4294967294U) != _thumb_return_address) {
                // Masked targets 134487150 through 134487163 throw.
                if ((temp_r0_2 & 4294967294U) - 134487150U < 14U) {
                    throw Recomp.JumpError("sub_8041C6C", 134487162U, temp_r0_2);
                }
                Recomp.IndirectJump(ctx, temp_r0_2);
            }
            return;
        }

        /// <summary>
        /// Same argument setup as sub_8041C6C (R1 = 314, R2 = 1, C cleared), with its own return
        /// and resume addresses.
        /// </summary>
        public static void sub_8041C7C(RecompContext ctx) {
            Unsafe.SkipInit(out uint temp_r0_2);
            Unsafe.SkipInit(out uint temp_r1);
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R1 = 157U;
            temp_r1 = ctx.R1 << 1;
            ctx.C = (ctx.R1 & 2147483648U) != 0U;
            ctx.R1 = temp_r1;
            ctx.R2 = 1U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487177U;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487176U)) {
                return;
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 1198540656U);
            ctx.R13 = ctx.R13 + 4;
            temp_r0_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_2, (temp_r0_2 & 1U) != 0U);
            if ((temp_r0_2 & 4294967294U) != _thumb_return_address) {
                // Masked targets 134487166 through 134487179 throw; 134487180 gives 14, fails the
                // test and goes to IndirectJump.
                if ((temp_r0_2 & 4294967294U) - 134487166U < 14U) {
                    throw Recomp.JumpError("sub_8041C7C", 134487178U, temp_r0_2);
                }
                Recomp.IndirectJump(ctx, temp_r0_2);
            }
            return;
        }

        /// <summary>
        /// One fetch charge, an event check, and a return through R14, like the other nullsub
        /// methods.
        /// </summary>
        public static void nullsub_72(RecompContext ctx) {
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint returnTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1U) != 0U);
            if ((returnTarget & 4294967294U) != _thumb_return_address) {
                Recomp.IndirectJump(ctx, returnTarget);
            }
            return;
        }

        /// <summary>
        /// Same as nullsub_72.
        /// </summary>
        public static void nullsub_73(RecompContext ctx) {
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint returnTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1U) != 0U);
            if ((returnTarget & 4294967294U) != _thumb_return_address) {
                Recomp.IndirectJump(ctx, returnTarget);
            }
            return;
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 369 and R2 = 1.
        /// </summary>
        public static void sub_8041C94(RecompContext ctx) {
            Unsafe.SkipInit(out uint temp_r0_2);
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R1 = 369U;
            ctx.R2 = 1U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487199U;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487198U)) {
                return;
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            temp_r0_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_2, (temp_r0_2 & 1U) != 0U);
            if ((temp_r0_2 & 4294967294U) != _thumb_return_address) {
                // Masked targets 134487190 through 134487207 throw.
                if ((temp_r0_2 & 4294967294U) - 134487190U < 18U) {
                    throw Recomp.JumpError("sub_8041C94", 134487200U, temp_r0_2);
                }
                Recomp.IndirectJump(ctx, temp_r0_2);
            }
            return;
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 7 and R2 = 1.
        /// </summary>
        public static void sub_8041CA8(RecompContext ctx) {
            Unsafe.SkipInit(out uint temp_r0_2);
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R1 = 7U;
            ctx.R2 = 1U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487219U;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487218U)) {
                return;
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            temp_r0_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_2, (temp_r0_2 & 1U) != 0U);
            if ((temp_r0_2 & 4294967294U) != _thumb_return_address) {
                // Masked targets 134487210 through 134487221 throw.
                if ((temp_r0_2 & 4294967294U) - 134487210U < 12U) {
                    throw Recomp.JumpError("sub_8041CA8", 134487220U, temp_r0_2);
                }
                Recomp.IndirectJump(ctx, temp_r0_2);
            }
            return;
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 395 and R2 = 1.
        /// </summary>
        public static void PlaySpeedUpEffect(RecompContext ctx) {
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R1 = 395U;
            ctx.R2 = 1U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487235U;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487234U)) {
                return;
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1U) != 0U);
            if ((jumpTarget & 4294967294U) != _thumb_return_address) {
                // Masked targets 134487226 through 134487243 throw.
                if ((jumpTarget & 4294967294U) - 134487226U < 18U) {
                    throw Recomp.JumpError("PlaySpeedUpEffect", 134487236U, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
            return;
        }

        /// <summary>
        /// Builds R1 = 394 by shifting 197 left by one, sets R2 = 1, and calls sub_804151C.
        /// </summary>
        public static void PlaySpeedDownEffect(RecompContext ctx) {
            Unsafe.SkipInit(out uint temp_r0_2);
            Unsafe.SkipInit(out uint temp_r1);
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R1 = 197U;
            // C takes bit 31 of 197 before R1 is replaced; that bit is 0, so carry is cleared and
            // R1 becomes 394.
            temp_r1 = ctx.R1 << 1;
            ctx.C = (ctx.R1 & 2147483648U) != 0U;
            ctx.R1 = temp_r1;
            ctx.R2 = 1U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487257U;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487256U)) {
                return;
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 3036722432U);
            ctx.R13 = ctx.R13 + 4;
            temp_r0_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_2, (temp_r0_2 & 1U) != 0U);
            if ((temp_r0_2 & 4294967294U) != _thumb_return_address) {
                // Masked targets 134487246 through 134487259 throw.
                if ((temp_r0_2 & 4294967294U) - 134487246U < 14U) {
                    throw Recomp.JumpError("PlaySpeedDownEffect", 134487258U, temp_r0_2);
                }
                Recomp.IndirectJump(ctx, temp_r0_2);
            }
            return;
        }

        /// <summary>
        /// Calls sub_804151C with R1 = 5 and R2 = 1.
        /// </summary>
        public static void sub_8041CDC(RecompContext ctx) {
            Unsafe.SkipInit(out uint temp_r0_2);
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R1 = 5U;
            ctx.R2 = 1U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487271U;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487270U)) {
                return;
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 = ctx.R13 + 4;
            temp_r0_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_2, (temp_r0_2 & 1U) != 0U);
            if ((temp_r0_2 & 4294967294U) != _thumb_return_address) {
                // Masked targets 134487262 through 134487273 throw.
                if ((temp_r0_2 & 4294967294U) - 134487262U < 12U) {
                    throw Recomp.JumpError("sub_8041CDC", 134487272U, temp_r0_2);
                }
                Recomp.IndirectJump(ctx, temp_r0_2);
            }
            return;
        }

        /// <summary>
        /// Calls sub_80421C0 with R1 = 413. R2 and the flags are not set here, so they reach the
        /// helper as the caller left them.
        /// </summary>
        public static void sub_8041CEC(RecompContext ctx) {
            Unsafe.SkipInit(out uint temp_r0_2);
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R14);
            // No flag update follows, unlike the R2 load in the sub_804151C callers.
            ctx.R1 = 413U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487285U;
            Funcs.sub_80421C0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487284U)) {
                return;
            }
            Scheduler.Cycles = Scheduler.Cycles + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 27066781U);
            ctx.R13 = ctx.R13 + 4;
            temp_r0_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_2, (temp_r0_2 & 1U) != 0U);
            if ((temp_r0_2 & 4294967294U) != _thumb_return_address) {
                // Masked targets 134487278 through 134487291 throw.
                if ((temp_r0_2 & 4294967294U) - 134487278U < 14U) {
                    throw Recomp.JumpError("sub_8041CEC", 134487286U, temp_r0_2);
                }
                Recomp.IndirectJump(ctx, temp_r0_2);
            }
            return;
        }

        /// <summary>
        /// Charges one fetch, services due events and returns through R14 without touching
        /// registers or memory.
        /// </summary>
        public static void nullsub_74(RecompContext ctx) {
            Unsafe.SkipInit(out uint _thumb_return_address);
            _thumb_return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles = Scheduler.Cycles + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint returnTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1U) != 0U);
            // As in the other nullsub methods, this branch is reached only if HandleEvents changed
            // R14.
            if ((returnTarget & 4294967294U) != _thumb_return_address) {
                Recomp.IndirectJump(ctx, returnTarget);
            }
            return;
        }
    }
}
