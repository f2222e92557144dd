/*
 * Runs a routine on an emulated CPU context. It pushes R4, R5 and the link register onto the
 * emulated stack and keeps the incoming R0 object pointer in R5. It then calls
 * GetDirectionTowardsPosition with R0 as object+4 and R1 as the incoming R1 plus 4, and stores the
 * low three bits of the result as a byte at offset 70 of the address read from object+112. Next it
 * calls sub_806CE68 on the object, restores the registers and returns through the popped address,
 * charging cycles to Scheduler throughout.
 */
using static LibRecomp.Recomp;
using System.Runtime.CompilerServices;
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_80559DC(RecompContext ctx) {
            // The entry return address with its Thumb bit cleared; the exit compares the popped
            // address against it.
            uint r14 = ctx.R14 & ~1u;
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            void _branch0(RecompContext ctx) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                // Pending events run before any stack writes take effect.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                Memory.Write32(ctx.R13 - 12, ctx.R4);
                Memory.Write32(ctx.R13 - 8, ctx.R5);
                Memory.Write32(ctx.R13 - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 12, 3);
                ctx.R13 = ctx.R13 - 12;
                ctx.R5 = ctx.R0;
                ctx.R4 = Loads.Word(ctx.R5 + 112, 822358276u);
                ctx.R0 = ctx.R5 + 4u;
                // Flags follow an add-with-flags, so R1 = 0xFFFFFFFC gives a sum of 0 with Z and C
                // set.
                uint addend = ctx.R1;
                uint sum = addend + 4u;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < addend;
                ctx.V = (int)((addend ^ sum) & (4u ^ sum)) < 0;
                ctx.R1 = sum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (134568426) | 1;
                Funcs.GetDirectionTowardsPosition(ctx);
                // If unwinding cannot resume at this return point, the routine is abandoned.
                if (IsUnwinding && !TryResumeAt(134568426u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                ctx.R1 = ctx.R0;
                ctx.R2 = 7;
                // R1 keeps the full result and R0 keeps 0 to 7, so 13 becomes 5.
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.R4 = ctx.R4 + 70u;
                Memory.Write8(ctx.R4, (byte)ctx.R0);
                uint source = ctx.R5;
                // Adding zero copies R5 while setting N and Z from it; C and V always end up
                // clear.
                uint result = source + 0u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < source;
                ctx.V = (int)((source ^ result) & (0u ^ result)) < 0;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (134568442) | 1;
                Funcs.sub_806CE68(ctx);
                if (IsUnwinding && !TryResumeAt(134568442u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
                ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R13 = ctx.R13 + 8;
                // The saved link register is popped into R0 rather than the program counter.
                ctx.R0 = Memory.Read32(ctx.R13, 3052451312u);
                ctx.R13 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                // A matching address returns normally; a target inside the 34-byte window throws
                // JumpError, and any other target goes to IndirectJump.
                if ((ctx.R0 & ~1u) != r14) {
                    if (((ctx.R0 & ~1u) - 134568414u) < 34u) {
                        throw JumpError("sub_80559DC", 134568446u, ctx.R0);
                    }

                    IndirectJump(ctx, ctx.R0);
                    return;
                }
            }

            _branch0(ctx);
        }
    }
}
