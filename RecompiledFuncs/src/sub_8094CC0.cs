/*
 * Emulated Thumb routines that work on a shared RecompContext register file, the AGBModern memory
 * map and the global Scheduler cycle counter. Each method first adds its cost to Cycles and runs
 * HandleEvents once Cycles reaches NextEvent, then does its register and memory work. Each ends by
 * comparing the return target with the entry R14 to choose between a plain C# return, a JumpError
 * and an IndirectJump. Five small routines write 0xFFFF to the two halfwords at R0, and six more
 * clear R0. MersenneTwister_InitializeState seeds a 624-word table at a fixed address from R0 and
 * keeps a running index at a second fixed address. MersenneTwister_MixSeeds reseeds through
 * Funcs.MersenneTwister_InitializeState with 19650218, folds the key array at R0 (R1 words) into
 * the same table, and finally forces word 0 to 0x80000000.
 */
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
using System;
using System.Collections.Immutable;
using LibRecomp;
using System.Runtime.CompilerServices;
using RecompiledFuncs;

namespace RecompiledFuncs {
    public static partial class Funcs {

        public static partial class Original {
        /// <summary>
        /// Leaves the halfwords at R0 and R0+2 both holding 0xFFFF, R1 holding 0xFFFFFFFF and the
        /// flags set by the subtraction 0 - 1. R0 must point at the two halfwords to fill, and it
        /// is left unchanged.
        /// </summary>
        public static void sub_8094CC0(RecompContext ctx) {
            UInt32 temp_r14 = ctx.R14;
            // Entry return address with bit 0 cleared. The exit compares the final target against
            // it, so the low bit never decides whether the method returns normally; that bit is
            // passed separately to JumpCycles.
            UInt32 temp_r14_2 = temp_r14 & unchecked((UInt32)4294967294);
            // Fetch cost is added before any register or memory effect, so pending events run
            // first and see the registers as they were on entry.
            global::AGBModern.Scheduler.Cycles += (1U + global::LibRecomp.CPUTiming.ROMFetch(2U, 2U, 2U, 1U, 1U));
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
              global::LibRecomp.Recomp.HandleEvents(ctx);
            }
            // 65535 fits in 16 bits, so the UInt16 cast below stores 0xFFFF unchanged.
            ctx.R1 = unchecked((UInt32)65535U);
            global::AGBModern.Memory.Write16(ctx.R0, unchecked((UInt16)ctx.R1));
            ctx.R1 = 1U;
    // R1 is reset to 1 and then subtracted from zero, which negates it at register level: 0 - 1
    // wraps to 0xFFFFFFFF.
    UInt32 cmp_src = (UInt32)ctx.R1;
    UInt32 cmp_dst = (UInt32)0u;
    UInt32 cmp_result = cmp_dst - cmp_src;
    // Traced: the result as Int32 is -1, so N is set and Z is clear. C is clear because 0 >= 1 is
    // false. V is clear because (0 ^ 1) & (0 ^ 0xFFFFFFFF) is 1, whose sign bit is zero.
    ctx.N = (Int32)cmp_result < 0;
    ctx.Z = cmp_result == 0u;
    ctx.C = cmp_dst >= cmp_src;
    ctx.V = (Int32)((cmp_dst ^ cmp_src) & (cmp_dst ^ cmp_result)) < 0;
            ctx.R1 = (UInt32)cmp_result;
            // The UInt16 cast keeps the low 16 bits of 0xFFFFFFFF, so R0+2 receives the same
            // 0xFFFF as R0 and all four bytes from R0 end up all ones.
            global::AGBModern.Memory.Write16(ctx.R0 + 2U, unchecked((UInt16)ctx.R1));
            // R14 is read again at exit. Nothing in this body assigns it, so it is compared
            // against the copy taken on entry.
            UInt32 temp_r14_3 = ctx.R14;
            // The jump cost of the return is charged whatever path follows, with bit 0 of the
            // target passed as the flag argument.
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(temp_r14_3, (temp_r14_3 & 1U) != 0U);
            // A matching target falls through, and the method simply returns to its C# caller. Any
            // other target goes through the checks below.
            if ((temp_r14_3 & unchecked((UInt32)4294967294)) != temp_r14_2) {
              // The unsigned subtraction makes this a range test, since a target below the base
              // wraps to a huge value and fails. Only the even addresses from the base to 12 past
              // it throw JumpError. For example, base+6 gives 6 < 14 and throws, while base-2
              // gives 4294967294 and does not.
              if ((temp_r14_3 & unchecked((UInt32)4294967294)) - 134827202U < 14) {
                throw Recomp.JumpError("sub_8094CC0", 134827210U, temp_r14_3);
              }
              // Targets outside the window are dispatched through IndirectJump with the same
              // context.
              Recomp.IndirectJump(ctx, temp_r14_3);
            }
        }
        /// <summary>
        /// Same halfword fill and exit as sub_8094CC0; only the window base and the address given
        /// to JumpError differ.
        /// </summary>
        public static void sub_8094CD0(RecompContext ctx) {
            UInt32 temp_r14 = ctx.R14;
            UInt32 temp_r14_2 = temp_r14 & unchecked((UInt32)4294967294);
            global::AGBModern.Scheduler.Cycles += (1U + global::LibRecomp.CPUTiming.ROMFetch(2U, 2U, 2U, 1U, 1U));
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
              global::LibRecomp.Recomp.HandleEvents(ctx);
            }
            ctx.R1 = unchecked((UInt32)65535U);
            global::AGBModern.Memory.Write16(ctx.R0, unchecked((UInt16)ctx.R1));
            ctx.R1 = 1U;
    UInt32 cmp_src = (UInt32)ctx.R1;
    UInt32 cmp_dst = (UInt32)0u;
    UInt32 cmp_result = cmp_dst - cmp_src;
    ctx.N = (Int32)cmp_result < 0;
    ctx.Z = cmp_result == 0u;
    ctx.C = cmp_dst >= cmp_src;
    ctx.V = (Int32)((cmp_dst ^ cmp_src) & (cmp_dst ^ cmp_result)) < 0;
            ctx.R1 = (UInt32)cmp_result;
            global::AGBModern.Memory.Write16(ctx.R0 + 2U, unchecked((UInt16)ctx.R1));
            UInt32 temp_r14_3 = ctx.R14;
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(temp_r14_3, (temp_r14_3 & 1U) != 0U);
            if ((temp_r14_3 & unchecked((UInt32)4294967294)) != temp_r14_2) {
              if ((temp_r14_3 & unchecked((UInt32)4294967294)) - 134827218U < 14) {
                throw Recomp.JumpError("sub_8094CD0", 134827226U, temp_r14_3);
              }
              Recomp.IndirectJump(ctx, temp_r14_3);
            }
        }
        /// <summary>
        /// Identical in effect to sub_8094CC0: 0xFFFF goes into the halfwords at R0 and R0+2, R1
        /// becomes 0xFFFFFFFF, and the flags come from 0 - 1.
        /// </summary>
        public static void sub_8094CE0(RecompContext ctx) {
            UInt32 temp_r14 = ctx.R14;
            UInt32 temp_r14_2 = temp_r14 & unchecked((UInt32)4294967294);
            global::AGBModern.Scheduler.Cycles += (1U + global::LibRecomp.CPUTiming.ROMFetch(2U, 2U, 2U, 1U, 1U));
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
              global::LibRecomp.Recomp.HandleEvents(ctx);
            }
            ctx.R1 = unchecked((UInt32)65535U);
            global::AGBModern.Memory.Write16(ctx.R0, unchecked((UInt16)ctx.R1));
            ctx.R1 = 1U;
    UInt32 cmp_src = (UInt32)ctx.R1;
    UInt32 cmp_dst = (UInt32)0u;
    UInt32 cmp_result = cmp_dst - cmp_src;
    ctx.N = (Int32)cmp_result < 0;
    ctx.Z = cmp_result == 0u;
    ctx.C = cmp_dst >= cmp_src;
    ctx.V = (Int32)((cmp_dst ^ cmp_src) & (cmp_dst ^ cmp_result)) < 0;
            ctx.R1 = (UInt32)cmp_result;
            global::AGBModern.Memory.Write16(ctx.R0 + 2U, unchecked((UInt16)ctx.R1));
            UInt32 temp_r14_3 = ctx.R14;
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(temp_r14_3, (temp_r14_3 & 1U) != 0U);
            if ((temp_r14_3 & unchecked((UInt32)4294967294)) != temp_r14_2) {
              if ((temp_r14_3 & unchecked((UInt32)4294967294)) - 134827234U < 14) {
                throw Recomp.JumpError("sub_8094CE0", 134827242U, temp_r14_3);
              }
              Recomp.IndirectJump(ctx, temp_r14_3);
            }
        }
        /// <summary>
        /// Another copy of the halfword fill; its exit window starts at 134827250 and spans 14
        /// bytes.
        /// </summary>
        public static void sub_8094CF0(RecompContext ctx) {
            UInt32 temp_r14 = ctx.R14;
            UInt32 temp_r14_2 = temp_r14 & unchecked((UInt32)4294967294);
            global::AGBModern.Scheduler.Cycles += (1U + global::LibRecomp.CPUTiming.ROMFetch(2U, 2U, 2U, 1U, 1U));
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
              global::LibRecomp.Recomp.HandleEvents(ctx);
            }
            ctx.R1 = unchecked((UInt32)65535U);
            global::AGBModern.Memory.Write16(ctx.R0, unchecked((UInt16)ctx.R1));
            ctx.R1 = 1U;
    UInt32 cmp_src = (UInt32)ctx.R1;
    UInt32 cmp_dst = (UInt32)0u;
    UInt32 cmp_result = cmp_dst - cmp_src;
    ctx.N = (Int32)cmp_result < 0;
    ctx.Z = cmp_result == 0u;
    ctx.C = cmp_dst >= cmp_src;
    ctx.V = (Int32)((cmp_dst ^ cmp_src) & (cmp_dst ^ cmp_result)) < 0;
            ctx.R1 = (UInt32)cmp_result;
            global::AGBModern.Memory.Write16(ctx.R0 + 2U, unchecked((UInt16)ctx.R1));
            UInt32 temp_r14_3 = ctx.R14;
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(temp_r14_3, (temp_r14_3 & 1U) != 0U);
            if ((temp_r14_3 & unchecked((UInt32)4294967294)) != temp_r14_2) {
              if ((temp_r14_3 & unchecked((UInt32)4294967294)) - 134827250U < 14) {
                throw Recomp.JumpError("sub_8094CF0", 134827258U, temp_r14_3);
              }
              Recomp.IndirectJump(ctx, temp_r14_3);
            }
        }
        /// <summary>
        /// Last of the five halfword-fill copies, with its window beginning at 134827266.
        /// </summary>
        public static void sub_8094D00(RecompContext ctx) {
            UInt32 temp_r14 = ctx.R14;
            UInt32 temp_r14_2 = temp_r14 & unchecked((UInt32)4294967294);
            global::AGBModern.Scheduler.Cycles += (1U + global::LibRecomp.CPUTiming.ROMFetch(2U, 2U, 2U, 1U, 1U));
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
              global::LibRecomp.Recomp.HandleEvents(ctx);
            }
            ctx.R1 = unchecked((UInt32)65535U);
            global::AGBModern.Memory.Write16(ctx.R0, unchecked((UInt16)ctx.R1));
            ctx.R1 = 1U;
    UInt32 cmp_src = (UInt32)ctx.R1;
    UInt32 cmp_dst = (UInt32)0u;
    UInt32 cmp_result = cmp_dst - cmp_src;
    ctx.N = (Int32)cmp_result < 0;
    ctx.Z = cmp_result == 0u;
    ctx.C = cmp_dst >= cmp_src;
    ctx.V = (Int32)((cmp_dst ^ cmp_src) & (cmp_dst ^ cmp_result)) < 0;
            ctx.R1 = (UInt32)cmp_result;
            global::AGBModern.Memory.Write16(ctx.R0 + 2U, unchecked((UInt16)ctx.R1));
            UInt32 temp_r14_3 = ctx.R14;
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(temp_r14_3, (temp_r14_3 & 1U) != 0U);
            if ((temp_r14_3 & unchecked((UInt32)4294967294)) != temp_r14_2) {
              if ((temp_r14_3 & unchecked((UInt32)4294967294)) - 134827266U < 14) {
                throw Recomp.JumpError("sub_8094D00", 134827274U, temp_r14_3);
              }
              Recomp.IndirectJump(ctx, temp_r14_3);
            }
        }
        /// <summary>
        /// Returns zero in R0 with N cleared and Z set, while C and V keep whatever values they had
        /// on entry. The cost is a single ROMFetch with no extra internal cycle.
        /// </summary>
        public static void sub_8094D10(RecompContext ctx) {
            UInt32 temp_r14 = ctx.R14;
            UInt32 temp_r14_2 = temp_r14 & unchecked((UInt32)4294967294);
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
              global::LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Convert.ToInt32 of 0U is 0, so N is always false here. The flag writes mirror a move
            // of zero that sets only N and Z.
            UInt32 temp_r1 = 0U;
            ctx.N = Convert.ToInt32(temp_r1) < 0;
            ctx.Z = temp_r1 == 0U;
            ctx.R0 = (UInt32)temp_r1;
            UInt32 temp_r14_3 = ctx.R14;
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(temp_r14_3, (temp_r14_3 & 1U) != 0U);
            if ((temp_r14_3 & unchecked((UInt32)4294967294)) != temp_r14_2) {
              // Bit 0 is masked off, so the target is even. With an even base and a width of 2,
              // only a target equal to the base itself throws JumpError.
              if ((temp_r14_3 & unchecked((UInt32)4294967294)) - 134827282U < 2) {
                throw Recomp.JumpError("sub_8094D10", 134827282U, temp_r14_3);
              }
              Recomp.IndirectJump(ctx, temp_r14_3);
            }
        }
        /// <summary>
        /// Same zero-return body as sub_8094D10, with its own one-address exit check.
        /// </summary>
        public static void sub_8094D14(RecompContext ctx) {
            UInt32 temp_r14 = ctx.R14;
            UInt32 temp_r14_2 = temp_r14 & unchecked((UInt32)4294967294);
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
              global::LibRecomp.Recomp.HandleEvents(ctx);
            }
            UInt32 temp_r1 = 0U;
            ctx.N = Convert.ToInt32(temp_r1) < 0;
            ctx.Z = temp_r1 == 0U;
            ctx.R0 = (UInt32)temp_r1;
            UInt32 temp_r14_3 = ctx.R14;
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(temp_r14_3, (temp_r14_3 & 1U) != 0U);
            if ((temp_r14_3 & unchecked((UInt32)4294967294)) != temp_r14_2) {
              if ((temp_r14_3 & unchecked((UInt32)4294967294)) - 134827286U < 2) {
                throw Recomp.JumpError("sub_8094D14", 134827286U, temp_r14_3);
              }
              Recomp.IndirectJump(ctx, temp_r14_3);
            }
        }
        /// <summary>
        /// Zero-return copy; only its exit address constant differs from the previous ones.
        /// </summary>
        public static void sub_8094D18(RecompContext ctx) {
            UInt32 temp_r14 = ctx.R14;
            UInt32 temp_r14_2 = temp_r14 & unchecked((UInt32)4294967294);
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
              global::LibRecomp.Recomp.HandleEvents(ctx);
            }
            UInt32 temp_r1 = 0U;
            ctx.N = Convert.ToInt32(temp_r1) < 0;
            ctx.Z = temp_r1 == 0U;
            ctx.R0 = (UInt32)temp_r1;
            UInt32 temp_r14_3 = ctx.R14;
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(temp_r14_3, (temp_r14_3 & 1U) != 0U);
            if ((temp_r14_3 & unchecked((UInt32)4294967294)) != temp_r14_2) {
              if ((temp_r14_3 & unchecked((UInt32)4294967294)) - 134827290U < 2) {
                throw Recomp.JumpError("sub_8094D18", 134827290U, temp_r14_3);
              }
              Recomp.IndirectJump(ctx, temp_r14_3);
            }
        }
        /// <summary>
        /// Zero-return copy with the same flag effects: N clear, Z set, C and V untouched.
        /// </summary>
        public static void sub_8094D1C(RecompContext ctx) {
            UInt32 temp_r14 = ctx.R14;
            UInt32 temp_r14_2 = temp_r14 & unchecked((UInt32)4294967294);
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
              global::LibRecomp.Recomp.HandleEvents(ctx);
            }
            UInt32 temp_r1 = 0U;
            ctx.N = Convert.ToInt32(temp_r1) < 0;
            ctx.Z = temp_r1 == 0U;
            ctx.R0 = (UInt32)temp_r1;
            UInt32 temp_r14_3 = ctx.R14;
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(temp_r14_3, (temp_r14_3 & 1U) != 0U);
            if ((temp_r14_3 & unchecked((UInt32)4294967294)) != temp_r14_2) {
              if ((temp_r14_3 & unchecked((UInt32)4294967294)) - 134827294U < 2) {
                throw Recomp.JumpError("sub_8094D1C", 134827294U, temp_r14_3);
              }
              Recomp.IndirectJump(ctx, temp_r14_3);
            }
        }
        /// <summary>
        /// Zero-return copy. A return target that differs from the entry R14 goes to IndirectJump
        /// unless it equals this routine's base.
        /// </summary>
        public static void sub_8094D20(RecompContext ctx) {
            UInt32 temp_r14 = ctx.R14;
            UInt32 temp_r14_2 = temp_r14 & unchecked((UInt32)4294967294);
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
              global::LibRecomp.Recomp.HandleEvents(ctx);
            }
            UInt32 temp_r1 = 0U;
            ctx.N = Convert.ToInt32(temp_r1) < 0;
            ctx.Z = temp_r1 == 0U;
            ctx.R0 = (UInt32)temp_r1;
            UInt32 temp_r14_3 = ctx.R14;
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(temp_r14_3, (temp_r14_3 & 1U) != 0U);
            if ((temp_r14_3 & unchecked((UInt32)4294967294)) != temp_r14_2) {
              if ((temp_r14_3 & unchecked((UInt32)4294967294)) - 134827298U < 2) {
                throw Recomp.JumpError("sub_8094D20", 134827298U, temp_r14_3);
              }
              Recomp.IndirectJump(ctx, temp_r14_3);
            }
        }
        /// <summary>
        /// Final zero-return copy; setting R0 to 0 is the whole body.
        /// </summary>
        public static void sub_8094D24(RecompContext ctx) {
            UInt32 temp_r14 = ctx.R14;
            UInt32 temp_r14_2 = temp_r14 & unchecked((UInt32)4294967294);
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
              global::LibRecomp.Recomp.HandleEvents(ctx);
            }
            UInt32 temp_r1 = 0U;
            ctx.N = Convert.ToInt32(temp_r1) < 0;
            ctx.Z = temp_r1 == 0U;
            ctx.R0 = (UInt32)temp_r1;
            UInt32 temp_r14_3 = ctx.R14;
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(temp_r14_3, (temp_r14_3 & 1U) != 0U);
            if ((temp_r14_3 & unchecked((UInt32)4294967294)) != temp_r14_2) {
              if ((temp_r14_3 & unchecked((UInt32)4294967294)) - 134827302U < 2) {
                throw Recomp.JumpError("sub_8094D24", 134827302U, temp_r14_3);
              }
              Recomp.IndirectJump(ctx, temp_r14_3);
            }
        }

        /// <summary>
        /// Expects the seed in R0 and writes it as word 0 of the table at 50336152. It then fills
        /// words 1 to 623 with mt[i] = 1812433253 * (mt[i-1] ^ (mt[i-1] &gt;&gt; 30)) + i modulo
        /// 2^32, the MT19937 seeding recurrence. The running index lives in memory at 33797232 and
        /// is 624 on return. R4 to R7 are preserved through the stack; R0 to R3 are clobbered, and
        /// R0 finally holds the popped return address.
        /// </summary>
        public static void MersenneTwister_InitializeState(RecompContext ctx) {
            UInt32 temp_r14 = ctx.R14;
            UInt32 temp_r14_2 = temp_r14 & unchecked((UInt32)4294967294);
            // Entry cost covers the prologue and setup; the loop charges its own cost on each
            // pass.
            global::AGBModern.Scheduler.Cycles += (4U + global::LibRecomp.CPUTiming.ROMFetch(5U, 6U, 2U, 4U, 1U));
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
              global::LibRecomp.Recomp.HandleEvents(ctx);
            }
            UInt32 old_r13_1 = ctx.R13;
            // Five words are stored below SP in ascending order R4, R5, R6, R7, R14, so R14 sits
            // highest and is the last word popped at exit.
            UInt32 stack_pointer_1 = (old_r13_1 - 20U);
            global::AGBModern.Memory.Write32(stack_pointer_1, ctx.R4);
            global::AGBModern.Memory.Write32(stack_pointer_1 + 4U, ctx.R5);
            global::AGBModern.Memory.Write32(stack_pointer_1 + 8U, ctx.R6);
            global::AGBModern.Memory.Write32(stack_pointer_1 + 12U, ctx.R7);
            global::AGBModern.Memory.Write32(stack_pointer_1 + 16U, ctx.R14);
            // Cycles is reduced by SequentialSaving for the run of five consecutive stores.
            global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(stack_pointer_1, 5);
            // SP is lowered only after the stores, which all address from the precomputed base.
            ctx.R13 = (old_r13_1 - 20U);
            ctx.R2 = 50336152U;
            // The seed becomes table word 0, and every later word depends on it through the
            // recurrence.
            global::AGBModern.Memory.Write32(ctx.R2, ctx.R0);
            ctx.R1 = 33797232U;
            ctx.R0 = 1U;
            // The index word is set to 1 before the loop, which reads it back on its first pass.
            global::AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            // Held for the whole loop: R7 is the last index to write, R5 the table base, R4 the
            // index word's address and R6 the multiplier.
            ctx.R7 = 623U;
            ctx.R5 = ctx.R2;
            ctx.R4 = ctx.R1;
            ctx.R6 = unchecked((UInt32)1812433253U);
            // The body runs at least once; the exit test sits at the bottom, after the index is
            // stored.
            while (true) {
              global::AGBModern.Scheduler.Cycles += (2U + global::LibRecomp.CPUTiming.ROMFetch(6U, 2U, 5U, 0U, 3U));
              if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
                global::LibRecomp.Recomp.HandleEvents(ctx);
              }
              // The index is reloaded from memory on every pass, so the word at 33797232 always
              // holds the next index to fill.
              ctx.R2 = global::LibRecomp.Loads.Word(ctx.R4, 425400667U);
              // R3 = base + 4*i, the slot being written; for i = 1 that is base + 4.
              ctx.R3 = (UInt32)(ctx.R2 << 2);
              ctx.R3 = (UInt32)(ctx.R3 + ctx.R5);
              // R0 = base + 4*(i - 1), the previous slot; for i = 1 this reads the seed.
              ctx.R0 = (UInt32)(ctx.R2 - 1U);
              ctx.R0 = (UInt32)(ctx.R0 << 2);
              ctx.R0 = (UInt32)(ctx.R0 + ctx.R5);
              ctx.R0 = global::LibRecomp.Loads.Word(ctx.R0, 1078476872U);
              // XOR with the top two bits shifted down; for example, 0xC0000000 becomes
              // 0xC0000003.
              ctx.R1 = (UInt32)(ctx.R0 >> 30);
              ctx.R0 = (UInt32)(ctx.R0 ^ ctx.R1);
              // The multiply cost is taken from the operand value before the product is formed.
              global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.Multiply(ctx.R0);
              // UInt32 multiplication wraps modulo 2^32, like a 32-bit MUL; the index i is then
              // added.
              uint mul_result_1 = (UInt32)(ctx.R6 * ctx.R0);
              ctx.R0 = (UInt32)mul_result_1;
              ctx.R0 = (UInt32)(ctx.R0 + ctx.R2);
              // The new word is stored, then i + 1 is written back so the in-memory index tracks
              // progress.
              global::AGBModern.Memory.Write32(ctx.R3, ctx.R0);
              ctx.R2 = (UInt32)(ctx.R2 + 1U);
              global::AGBModern.Memory.Write32(ctx.R4, ctx.R2);
    UInt32 cmp_src = (UInt32)ctx.R7;
    UInt32 cmp_dst = (UInt32)ctx.R2;
    UInt32 cmp_result = cmp_dst - cmp_src;
    ctx.N = (Int32)cmp_result < 0;
    ctx.Z = cmp_result == 0u;
    ctx.C = cmp_dst >= cmp_src;
    ctx.V = (Int32)((cmp_dst ^ cmp_src) & (cmp_dst ^ cmp_result)) < 0;
              // !Z && N == V is signed greater-than, so the loop stops once i > 623. At i = 623
              // the last slot is written, i becomes 624, and 624 - 623 = 1 ends the loop, so 623
              // passes run.
              if (!ctx.Z && ctx.N == ctx.V) break;
              // Extra fetch cost charged only when the loop goes round again.
              global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            }

            // The epilogue restores R4 to R7 from the four lowest saved words.
            global::AGBModern.Scheduler.Cycles += (2U + global::LibRecomp.CPUTiming.ROMFetch(0U, 0U, 1U, 1U, 1U));
            UInt32 old_r13_2 = ctx.R13;
            UInt32 stack_pointer_2 = old_r13_2;
            ctx.R4 = global::AGBModern.Memory.Read32(stack_pointer_2, 1191200512U);
            ctx.R5 = global::AGBModern.Memory.Read32(stack_pointer_2 + 4U, 1191200512U);
            ctx.R6 = global::AGBModern.Memory.Read32(stack_pointer_2 + 8U, 1191200512U);
            ctx.R7 = global::AGBModern.Memory.Read32(stack_pointer_2 + 12U, 1191200512U);
            global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(stack_pointer_2, 4);
            ctx.R13 = (old_r13_2 + 16U);
            // The saved R14 is popped into R0, not into R14.
            UInt32 pop_sp_1 = ctx.R13;
            UInt32 stack_pointer_3 = pop_sp_1;
            ctx.R0 = global::AGBModern.Memory.Read32(stack_pointer_3, 0U);
            ctx.R13 = (pop_sp_1 + 4U);
            UInt32 temp_r0 = (UInt32)ctx.R0;
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(temp_r0, (temp_r0 & 1U) != 0U);
            // The return check compares the popped value with the entry R14; the JumpError window
            // here is 74 bytes.
            if ((temp_r0 & unchecked((UInt32)4294967294)) != temp_r14_2) {
              if ((temp_r0 & unchecked((UInt32)4294967294)) - 134827306U < 74) {
                throw Recomp.JumpError("MersenneTwister_InitializeState", 134827360U, temp_r0);
              }
              Recomp.IndirectJump(ctx, temp_r0);
            }
        }
        /// <summary>
        /// Takes a key array pointer in R0 and its word count in R1. After reseeding with 19650218,
        /// it runs max(624, length) passes that fold key words cyclically into table words 1 to
        /// 623. It then runs 623 passes of a second recurrence and sets word 0 to 0x80000000. R4 to
        /// R9 are preserved.
        /// </summary>
        public static void MersenneTwister_MixSeeds(RecompContext ctx) {
            UInt32 temp_r14 = ctx.R14;
            UInt32 temp_r14_2 = temp_r14 & unchecked((UInt32)4294967294);
            global::AGBModern.Scheduler.Cycles += (1U + global::LibRecomp.CPUTiming.ROMFetch(3U, 3U, 4U, 0U, 1U));
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
              global::LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Low registers and R14 are pushed first, 20 bytes, in the same layout as
            // InitializeState.
            UInt32 old_r13_1 = ctx.R13;
            UInt32 stack_pointer_1 = (old_r13_1 - 20U);
            global::AGBModern.Memory.Write32(stack_pointer_1, ctx.R4);
            global::AGBModern.Memory.Write32(stack_pointer_1 + 4U, ctx.R5);
            global::AGBModern.Memory.Write32(stack_pointer_1 + 8U, ctx.R6);
            global::AGBModern.Memory.Write32(stack_pointer_1 + 12U, ctx.R7);
            global::AGBModern.Memory.Write32(stack_pointer_1 + 16U, ctx.R14);
            global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(stack_pointer_1, 5);
            ctx.R13 = (old_r13_1 - 20U);
            // R8 and R9 are copied to R6 and R7 and pushed as a second 8-byte block, with R8 at
            // the lower address. The epilogue undoes this in reverse order.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            UInt32 old_r13_2 = ctx.R13;
            UInt32 stack_pointer_2 = (old_r13_2 - 8U);
            global::AGBModern.Memory.Write32(stack_pointer_2, ctx.R6);
            global::AGBModern.Memory.Write32(stack_pointer_2 + 4U, ctx.R7);
            global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(stack_pointer_2, 2);
            ctx.R13 = (old_r13_2 - 8U);
            // R8 holds the key array pointer for the rest of the method.
            ctx.R8 = ctx.R0;
            // Adding zero copies the length into R7 and sets N and Z from it; C and V come out
            // clear.
            UInt32 temp_r0 = ctx.R1;
            UInt32 add_dst_1 = temp_r0;
            UInt32 add_src_1 = 0U;
            UInt32 add_result_1 = add_dst_1 + add_src_1;
            ctx.N = (Int32)add_result_1 < 0;
            ctx.Z = add_result_1 == 0U;
            ctx.C = add_result_1 < add_dst_1;
            ctx.V = (Int32)((add_dst_1 ^ add_result_1) & (add_src_1 ^ add_result_1)) < 0;
            UInt32 temp_r7 = add_result_1;
            ctx.R7 = (UInt32)temp_r7;
            // Seed 19650218 is passed in R0 for the call.
            ctx.R0 = 19650218U;
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            // Return address 134827399 has bit 0 set; with that bit cleared it is 134827398, the
            // resume point handed to TryResumeAt.
            ctx.R14 = 134827399U;
            global::RecompiledFuncs.Funcs.MersenneTwister_InitializeState(ctx);
            // If an unwind is in progress and cannot resume here, the method returns at once
            // without touching the table.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134827398U)) return;

            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(7U, 0U, 0U, 0U, 0U);
            // R4 is i, starting at 1, and R5 is j, the key index, starting at 0.
            ctx.R4 = 1U;
            ctx.R5 = 0U;
            ctx.R3 = ctx.R7;
            // 156 << 2 = 624.
            ctx.R0 = 156U;
            ctx.R0 = (UInt32)(ctx.R0 << 2);
    UInt32 cmp_src = (UInt32)ctx.R0;
    UInt32 cmp_dst = (UInt32)ctx.R3;
    UInt32 cmp_result = cmp_dst - cmp_src;
    ctx.N = (Int32)cmp_result < 0;
    ctx.V = (Int32)((cmp_dst ^ cmp_src) & (cmp_dst ^ cmp_result)) < 0;
            // N == V means length >= 624 (signed), so R3 keeps the length; otherwise R3 becomes
            // 624. R3 is the pass count: a length of 3 gives 624 passes, and a length of 1000
            // gives 1000.
            if (ctx.N == ctx.V) {
              global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            } else {
              global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1U, 0U, 0U, 0U, 0U);
              ctx.R3 = ctx.R0;
            }
            global::AGBModern.Scheduler.Cycles += (1U + global::LibRecomp.CPUTiming.ROMFetch(2U, 1U, 1U, 0U, 1U));
            // R6 keeps the table base for the rest of the method, and word 0 is written through
            // it.
            ctx.R6 = 50336152U;
            UInt32 temp_r3 = ctx.R3;
            UInt32 logic_result_1 = temp_r3;
            ctx.Z = logic_result_1 == 0U;
            bool temp_jump_1 = ctx.Z;
            ctx.R3 = (UInt32)temp_r3;
            // A zero pass count skips the first loop and leaves i at 1 for the second.
            if (temp_jump_1) {
              global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            } else {
              global::AGBModern.Scheduler.Cycles += (1U + global::LibRecomp.CPUTiming.ROMFetch(4U, 1U, 1U, 0U, 1U));
              // R9 = base, used to reset the pointer on wrap. R12 = base + 2492 = base + 4*623,
              // the address of word 623. R2 points at word i - 1.
              ctx.R9 = ctx.R6;
              ctx.R0 = 2492U;
              ctx.R0 = (UInt32)(ctx.R0 + ctx.R6);
              ctx.R12 = ctx.R0;
              ctx.R2 = ctx.R6;
              while (true) {
                global::AGBModern.Scheduler.Cycles += (5U + global::LibRecomp.CPUTiming.ROMFetch(9U, 3U, 5U, 2U, 4U));
                if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
                  global::LibRecomp.Recomp.HandleEvents(ctx);
                }
                UInt32 temp_r2_1 = ctx.R2;
                // Reads word i - 1 and mixes in its top two bits.
                ctx.R1 = global::LibRecomp.Loads.Word(temp_r2_1, 1078018113U);
                UInt32 temp_r1_1 = (UInt32)ctx.R1;
                ctx.R0 = (UInt32)(temp_r1_1 >> 30);
                ctx.R1 = (UInt32)(temp_r1_1 ^ ctx.R0);
                // The product of that value and 1664525 is taken modulo 2^32.
                ctx.R0 = 1664525U;
                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.Multiply(ctx.R0);
                uint mul_result_2 = (UInt32)(ctx.R1 * ctx.R0);
                ctx.R0 = (UInt32)mul_result_2;
                // Word i is XORed with the product, then key[j] and j are added: mt[i] = (mt[i] ^
                // (x * 1664525)) + key[j] + j.
                ctx.R1 = global::LibRecomp.Loads.Word(temp_r2_1 + 4U, 11010216U);
                ctx.R1 = (UInt32)(ctx.R1 ^ ctx.R0);
                ctx.R0 = (UInt32)(ctx.R5 << 2);
                ctx.R0 = (UInt32)(ctx.R0 + ctx.R8);
                // key[j] is read from R8 + 4*j.
                ctx.R0 = global::LibRecomp.Loads.Word(ctx.R0, 424221001U);
                ctx.R1 = (UInt32)(ctx.R1 + ctx.R0);
                ctx.R1 = (UInt32)(ctx.R1 + ctx.R5);
                // The result is stored back to word i, and the pointer, i and j all advance.
                global::AGBModern.Memory.Write32(temp_r2_1 + 4U, ctx.R1);
                ctx.R2 = (UInt32)(temp_r2_1 + 4U);
                ctx.R4 = (UInt32)(ctx.R4 + 1U);
                ctx.R5 = (UInt32)(ctx.R5 + 1U);
                ctx.R0 = 623U;
    UInt32 cmp_src_1 = (UInt32)ctx.R0;
    UInt32 cmp_dst_1 = (UInt32)ctx.R4;
    UInt32 cmp_result_1 = cmp_dst_1 - cmp_src_1;
    ctx.N = (Int32)cmp_result_1 < 0;
    ctx.Z = cmp_result_1 == 0u;
    ctx.V = (Int32)((cmp_dst_1 ^ cmp_src_1) & (cmp_dst_1 ^ cmp_result_1)) < 0;
                // Z || N != V is signed i <= 623, meaning no wrap is needed.
                if (ctx.Z || ctx.N != ctx.V) {
                  global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                } else {
                  // Once i reaches 624, word 623 is copied to word 0, the pointer returns to base,
                  // and i restarts at 1. The next pass therefore updates word 1 from the new word
                  // 0.
                  global::AGBModern.Scheduler.Cycles += (1U + global::LibRecomp.CPUTiming.ROMFetch(2U, 0U, 1U, 1U, 1U));
                  UInt32 temp_r1_2 = ctx.R12;
                  ctx.R0 = global::LibRecomp.Loads.Word(temp_r1_2, 1179272778U);
                  global::AGBModern.Memory.Write32(ctx.R6, ctx.R0);
                  ctx.R2 = ctx.R9;
                  ctx.R4 = 1U;
                  ctx.R1 = (UInt32)temp_r1_2;
                }
                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
    UInt32 cmp_src_4 = (UInt32)ctx.R7;
    UInt32 cmp_dst_4 = (UInt32)ctx.R5;
    UInt32 cmp_result_4 = cmp_dst_4 - cmp_src_4;
    ctx.N = (Int32)cmp_result_4 < 0;
    ctx.V = (Int32)((cmp_dst_4 ^ cmp_src_4) & (cmp_dst_4 ^ cmp_result_4)) < 0;
                // N != V is signed j < length, which keeps j; otherwise j resets to 0. With a
                // length of 3, j cycles 0, 1, 2, 0. With a length of 0, j is reset on every pass,
                // so key[0] is read each time.
                if (ctx.N != ctx.V) {
                  global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                } else {
                  global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1U, 0U, 0U, 0U, 0U);
                  ctx.R5 = 0U;
                }
                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(3U, 0U, 0U, 0U, 0U);
                // The pass count drops by one, and the loop ends when it reaches zero.
                ctx.R3 = (UInt32)(ctx.R3 - 1U);
                UInt32 temp_r3_1 = ctx.R3;
                ctx.Z = temp_r3_1 == 0U;
                bool temp_jump_2 = ctx.Z;
                ctx.R3 = (UInt32)temp_r3_1;
                if (temp_jump_2) break;
                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
              }
            }

            // Second phase: R5 = base, R8 = base + 2492 (word 623), R12 = multiplier 1566083941,
            // R7 = 623 as the wrap limit, and R3 = 623 passes. R4 keeps the i reached by the first
            // loop instead of restarting.
            global::AGBModern.Scheduler.Cycles += (4U + global::LibRecomp.CPUTiming.ROMFetch(9U, 4U, 2U, 2U, 2U));
            ctx.R3 = 623U;
            ctx.R5 = 50336152U;
            ctx.R0 = 2492U;
            ctx.R0 = (UInt32)(ctx.R0 + ctx.R5);
            ctx.R8 = ctx.R0;
            // R2 = base + 4*(i - 1), the word before the next one to update; for example, i = 5
            // gives base + 16.
            ctx.R0 = (UInt32)(ctx.R4 << 2);
            ctx.R0 = (UInt32)(ctx.R0 - 4U);
            ctx.R2 = (UInt32)(ctx.R0 + ctx.R5);
            ctx.R1 = 1566083941U;
            ctx.R12 = ctx.R1;
            ctx.R7 = ctx.R3;

            while (true) {
              global::AGBModern.Scheduler.Cycles += (2U + global::LibRecomp.CPUTiming.ROMFetch(6U, 1U, 3U, 1U, 2U));
              if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
                global::LibRecomp.Recomp.HandleEvents(ctx);
              }
              // Computes mt[i] = (mt[i] ^ ((x ^ (x >> 30)) * 1566083941)) - i, with x = mt[i-1]
              // and wraparound modulo 2^32.
              ctx.R0 = global::LibRecomp.Loads.Word(ctx.R2, 1078476872U);
              UInt32 temp_r0_1 = (UInt32)ctx.R0;
              ctx.R1 = (UInt32)(temp_r0_1 >> 30);
              ctx.R0 = (UInt32)(temp_r0_1 ^ ctx.R1);
              ctx.R1 = ctx.R12;
              global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.Multiply(ctx.R1);
              uint mul_result_3 = (UInt32)(ctx.R0 * ctx.R1);
              ctx.R1 = (UInt32)mul_result_3;
              ctx.R0 = global::LibRecomp.Loads.Word(ctx.R2 + 4U, 452991744U);
              ctx.R0 = (UInt32)(ctx.R0 ^ ctx.R1);
              ctx.R0 = (UInt32)(ctx.R0 - ctx.R4);
              global::AGBModern.Memory.Write32(ctx.R2 + 4U, ctx.R0);
              ctx.R2 = (UInt32)(ctx.R2 + 4U);
              ctx.R4 = (UInt32)(ctx.R4 + 1U);
    UInt32 cmp_src_2 = (UInt32)ctx.R7;
    UInt32 cmp_dst_2 = (UInt32)ctx.R4;
    UInt32 cmp_result_2 = cmp_dst_2 - cmp_src_2;
    ctx.N = (Int32)cmp_result_2 < 0;
    ctx.Z = cmp_result_2 == 0u;
    ctx.V = (Int32)((cmp_dst_2 ^ cmp_src_2) & (cmp_dst_2 ^ cmp_result_2)) < 0;
              // Same wrap rule as the first loop: past 623, word 623 goes to word 0, i restarts at
              // 1, and R2 goes back to base.
              if (ctx.Z || ctx.N != ctx.V) {
                global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
              } else {
                global::AGBModern.Scheduler.Cycles += (1U + global::LibRecomp.CPUTiming.ROMFetch(2U, 0U, 1U, 1U, 1U));
                UInt32 temp_r1_3 = ctx.R8;
                ctx.R0 = global::LibRecomp.Loads.Word(temp_r1_3, 472521770U);
                global::AGBModern.Memory.Write32(ctx.R6, ctx.R0);
                ctx.R2 = ctx.R5;
                ctx.R4 = 1U;
                ctx.R1 = (UInt32)temp_r1_3;
              }
              global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(3U, 0U, 0U, 0U, 0U);
              // Exactly 623 passes run, counted down from R3 = 623.
              ctx.R3 = (UInt32)(ctx.R3 - 1U);
    UInt32 cmp_src_3 = (UInt32)0U;
    UInt32 cmp_dst_3 = (UInt32)ctx.R3;
    UInt32 cmp_result_3 = cmp_dst_3 - cmp_src_3;
    ctx.Z = cmp_result_3 == 0u;
    ctx.V = (Int32)((cmp_dst_3 ^ cmp_src_3) & (cmp_dst_3 ^ cmp_result_3)) < 0;
              if (ctx.Z) break;
              global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            }

            global::AGBModern.Scheduler.Cycles += (3U + global::LibRecomp.CPUTiming.ROMFetch(3U, 1U, 2U, 2U, 1U));
            // 128 << 24 = 0x80000000, which is stored into word 0 through R6, replacing what the
            // loops left there. From this value N is set and Z and C are clear.
            ctx.R0 = 128U;
            ctx.R0 = (UInt32)(ctx.R0 << 24);
            UInt32 logic_result_2 = ctx.R0;
            ctx.N = (Int32)logic_result_2 < 0;
            ctx.Z = logic_result_2 == 0U;
            ctx.C = (ctx.R0 & 256U) != 0U;
            global::AGBModern.Memory.Write32(ctx.R6, ctx.R0);
            // R8 and R9 are restored from the second block pushed at entry, passing through R3 and
            // R4.
            UInt32 old_r13_3 = ctx.R13;
            UInt32 stack_pointer_3 = old_r13_3;
            ctx.R3 = global::AGBModern.Memory.Read32(stack_pointer_3, 1184974497U);
            ctx.R4 = global::AGBModern.Memory.Read32(stack_pointer_3 + 4U, 1184974497U);
            global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(stack_pointer_3, 2);
            ctx.R13 = (old_r13_3 + 8U);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            // Then R4 to R7 are restored from the first block.
            UInt32 old_r13_4 = ctx.R13;
            UInt32 stack_pointer_4 = old_r13_4;
            ctx.R4 = global::AGBModern.Memory.Read32(stack_pointer_4, 1191200512U);
            ctx.R5 = global::AGBModern.Memory.Read32(stack_pointer_4 + 4U, 1191200512U);
            ctx.R6 = global::AGBModern.Memory.Read32(stack_pointer_4 + 8U, 1191200512U);
            ctx.R7 = global::AGBModern.Memory.Read32(stack_pointer_4 + 12U, 1191200512U);
            global::AGBModern.Scheduler.Cycles -= global::LibRecomp.CPUTiming.SequentialSaving(stack_pointer_4, 4);
            ctx.R13 = (old_r13_4 + 16U);
            // The saved R14 is popped into R0 and used as the return target.
            UInt32 pop_sp_2 = ctx.R13;
            UInt32 stack_pointer_5 = pop_sp_2;
            ctx.R0 = global::AGBModern.Memory.Read32(stack_pointer_5, 3601520298U);
            ctx.R13 = (pop_sp_2 + 4U);
            UInt32 temp_r0_2 = (UInt32)ctx.R0;
            global::AGBModern.Scheduler.Cycles += global::LibRecomp.CPUTiming.JumpCycles(temp_r0_2, (temp_r0_2 & 1U) != 0U);
            if ((temp_r0_2 & unchecked((UInt32)4294967294)) != temp_r14_2) {
              // The JumpError window for this routine spans 214 bytes.
              if ((temp_r0_2 & unchecked((UInt32)4294967294)) - 134827382U < 214) {
                throw Recomp.JumpError("MersenneTwister_MixSeeds", 134827570U, temp_r0_2);
              }
              Recomp.IndirectJump(ctx, temp_r0_2);
            }
        }
    }
    }
}
