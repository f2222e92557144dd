/*
 * Resets the entity that R0 points to. Its first word becomes 5, the halfwords at +4, +6 and +0x26
 * and the byte at +0x22 are cleared, and SetEntityPixelPos is called with zero in R1 and R2. R4–R6
 * and R14 are saved on entry and restored before leaving.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_80457DC(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 3, 3, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint stackTop = ctx.R13;
                uint frame = stackTop - 0x10u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 0x4u, ctx.R5);
                Memory.Write32(frame + 0x8u, ctx.R6);
                Memory.Write32(frame + 0xCu, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = stackTop - 0x10u;
                // R4 keeps the entity pointer across the SetEntityPixelPos call, and R5 and R6
                // hold the zeros written before and after it.
                ctx.R4 = ctx.R0;
                ctx.R0 = 0x5u;
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R6 = 0u;
                ctx.R5 = 0u;
                Memory.Write16(ctx.R4 + 0x4u, (ushort)ctx.R5);
                Memory.Write16(ctx.R4 + 0x6u, (ushort)ctx.R5);
                uint entity = ctx.R4;
                uint sum = entity + 0u;
                // Flags are set as from adding zero to the pointer passed in R0; N and Z are then
                // overwritten directly to false and true.
                ctx.C = sum < entity; ctx.V = (int)((entity ^ sum) & (0u ^ sum)) < 0;
                ctx.R0 = sum;
                ctx.R1 = 0u;
                ctx.N = false;
                ctx.Z = true;
                ctx.R2 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80457F7u;
                SetEntityPixelPos(ctx);
                // If the callee left the runtime unwinding and resuming here fails, the method
                // returns at once without the remaining stores or the restore.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80457F6u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 2, 2, 2, 0);
                Memory.Write16(ctx.R4 + 0x26u, (ushort)ctx.R5);
                uint baseAddress = ctx.R4;
                uint fieldAddress = baseAddress + 0x22u;
                // R4 becomes the address of the +0x22 byte and no longer holds the entity pointer;
                // the pop that follows restores the caller's R4.
                ctx.N = (int)fieldAddress < 0; ctx.Z = fieldAddress == 0u; ctx.C = fieldAddress < baseAddress; ctx.V = (int)((baseAddress ^ fieldAddress) & (0x22u ^ fieldAddress)) < 0;
                ctx.R4 = fieldAddress;
                Memory.Write8(ctx.R4, (byte)ctx.R6);
                stackTop = ctx.R13;
                ctx.R4 = Memory.Read32(stackTop, 1191200512u);
                ctx.R5 = Memory.Read32(stackTop + 0x4u, 1191200512u);
                ctx.R6 = Memory.Read32(stackTop + 0x8u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 3);
                ctx.R13 = stackTop + 0xCu;
                stackTop = ctx.R13;
                // The return address is popped into R0, so after a normal return R0 holds that
                // address.
                ctx.R0 = Memory.Read32(stackTop, 0u);
                ctx.R13 = stackTop + 0x4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // Matching the entry return address means a normal return. A target inside this
                // routine throws a jump error, and any other target goes through
                // Recomp.IndirectJump.
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - 0x80457DEu < 0x24u)
                        throw Recomp.JumpError("sub_80457DC", 0x8045800u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
