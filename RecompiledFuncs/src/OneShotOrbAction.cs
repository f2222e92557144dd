/*
 * Runs an action through sub_806F370_Async and returns a single flag byte in R0. The caller's
 * R0–R3 are parked in R9, R10, R6 and R8; the earlier contents of those registers, along with
 * R4–R6 and R14, are saved on the emulated stack first and restored in reverse at the end. The
 * value in R2 feeds GetMoveType, and R2 and R3 feed GetDungeonExitReasonFromMoveOrItem. Both
 * results go into a six-word argument block at the stack top for the final call, together with a
 * pointer to a flag byte in the same frame.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs
{
    public static partial class Funcs {
        public static partial class Original {
            public static void OneShotOrbAction(RecompContext ctx)
            {
                uint r169 = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(10, 3, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint r170 = ctx.R13;
                uint r171 = r170 - 16;
                Memory.Write32(r171, ctx.R4);
                Memory.Write32(r171 + 4, ctx.R5);
                Memory.Write32(r171 + 8, ctx.R6);
                // The saved return address sits highest in this 16-byte block, so it is the last
                // word popped in the epilogue.
                Memory.Write32(r171 + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r171, 4);
                ctx.R13 = r170 - 16;
                ctx.R6 = ctx.R10;
                ctx.R5 = ctx.R9;
                // R8–R10 are pushed by first copying them into R4–R6, which were already saved
                // above.
                ctx.R4 = ctx.R8;
                uint r176 = ctx.R13;
                uint r177 = r176 - 12;
                Memory.Write32(r177, ctx.R4);
                Memory.Write32(r177 + 4, ctx.R5);
                Memory.Write32(r177 + 8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r177, 3);
                ctx.R13 = r176 - 12;
                // Reserves 28 bytes. The words at offsets 0–20 carry stacked arguments for
                // sub_806F370_Async, and the byte at offset 24 is the flag read back after that
                // call.
                ctx.R13 = ((ctx.R13 - 28));
                ctx.R9 = ctx.R0;
                ctx.R10 = ctx.R1;
                ctx.R6 = ctx.R2;
                ctx.R8 = ctx.R3;
                ctx.R5 = 0;
                ctx.R0 = ((ctx.R13 + 24));
                // The flag byte starts at 0 so the later read sees a defined value even if the
                // call leaves it untouched.
                Memory.Write8(ctx.R0, ((byte)(ctx.R5)));
                uint r184 = ctx.R6;
                uint r186 = 0;
                uint r185 = r184 + r186;
                ctx.N = (int)(r185) < 0;
                ctx.Z = r185 == 0;
                ctx.C = r185 < r184;
                ctx.V = (int)((r184 ^ r185) & (r186 ^ r185)) < 0;
                ctx.R0 = r185;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C158 | 1;
                Funcs.GetMoveType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C158))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R4 = ctx.R0;
                // A left shift then a logical right shift by 24 keeps only the low byte of
                // GetMoveType's result, zero-extended. For example, 0x1FF becomes 0xFF.
                ctx.R4 = ctx.R4 << 24;
                ctx.R4 = ctx.R4 >> 24;
                uint r191 = ctx.R6;
                uint r193 = 0;
                uint r192 = r191 + r193;
                ctx.N = (int)(r192) < 0;
                ctx.Z = r192 == 0;
                ctx.C = r192 < r191;
                ctx.V = (int)((r191 ^ r192) & (r193 ^ r192)) < 0;
                ctx.R0 = r192;
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C166 | 1;
                Funcs.GetDungeonExitReasonFromMoveOrItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C166))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 3, 3, 4, 1);
                ctx.R0 = ctx.R0 << 16;
                // Sign-extends the low 16 bits. For example, 0x0000FFFF shifts to 0xFFFF0000, and
                // the arithmetic shift back gives 0xFFFFFFFF, which is -1. C comes out false
                // because bit 15 is zero after the left shift.
                uint r197 = (uint)(((int)(ctx.R0)) >> 16);
                ctx.C = (ctx.R0 & 0x8000) != 0;
                ctx.R0 = r197;
                ctx.R2 = 9999;
                ctx.R1 = ctx.R13 + 24;
                // The stacked arguments are, in order: the flag pointer, the move-type byte, the
                // exit reason, 0, 1 and 0. In registers, R0 and R1 are the caller's original first
                // two arguments, R2 is 9999 and R3 is 1.
                Memory.Write32(ctx.R13, ctx.R1);
                Memory.Write32(ctx.R13 + 4, ctx.R4);
                Memory.Write32(ctx.R13 + 8, ctx.R0);
                Memory.Write32(ctx.R13 + 12, ctx.R5);
                ctx.R0 = 1;
                Memory.Write32(ctx.R13 + 16, ctx.R0);
                Memory.Write32(ctx.R13 + 20, ctx.R5);
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R10;
                uint r210 = 1;
                ctx.N = (int)(r210) < 0;
                ctx.Z = r210 == 0;
                ctx.R3 = r210;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C186 | 1;
                Funcs.sub_806F370_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C186))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = ctx.R13 + 24;
                ctx.R2 = 0;
                ctx.R0 = ctx.R1;
                // R2 defaults to 0 and becomes 1 only when the flag byte is zero. The byte is
                // therefore inverted in place: 0 becomes 1, and any nonzero value becomes 0.
                ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100);
                uint r219 = ctx.R0;
                uint r221 = 0;
                uint r220 = r219 - r221;
                ctx.N = (int)(r220) < 0;
                ctx.Z = r220 == 0;
                ctx.C = r219 >= r221;
                ctx.V = (int)((r219 ^ r221) & (r219 ^ r220)) < 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x80DFA31;}
                else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                }
                uint r217 = 1;
                ctx.N = (int)(r217) < 0;
                ctx.Z = r217 == 0;
                ctx.R2 = r217;
L_0x80DFA31:
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 4, 1, 3);
                Memory.Write8(ctx.R1, ((byte)(ctx.R2)));
                ctx.R0 = ((ctx.R13 + 24));
                // The inverted byte, read back from the frame, becomes the return value in R0.
                ctx.R0 = Memory.Read8(ctx.R0, 0xBC38BC38);
                ctx.R13 = ((ctx.R13 + 28));
                uint r230 = ctx.R13;
                uint r231 = r230;
                // The second pushed block is popped into R3–R5 and moved into R8–R10 before R4–R6
                // are restored, reversing the push order. R3 is left holding the popped value.
                ctx.R3 = Memory.Read32(r231, 0x46A146A1);
                ctx.R4 = Memory.Read32(r231 + 4, 0x46A146A1);
                ctx.R5 = Memory.Read32(r231 + 8, 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r231, 3);
                ctx.R13 = r230 + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint r239 = ctx.R13;
                uint r240 = r239;
                ctx.R4 = Memory.Read32(r240, 0x47084708);
                ctx.R5 = Memory.Read32(r240 + 4, 0x47084708);
                ctx.R6 = Memory.Read32(r240 + 8, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r240, 3);
                ctx.R13 = r239 + 12;
                uint r244 = ctx.R13;
                uint r245 = r244;
                // The return address is popped into R1, so only R0 carries the result back.
                ctx.R1 = ((Memory.Read32(r245)));
                ctx.R13 = r244 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                if ((ctx.R1 & 0xFFFFFFFE) == r169) { /*tail*/return; }
                // A popped address inside this method's own span throws a jump error instead of
                // being dispatched.
                if ((ctx.R1 & 0xFFFFFFFE) >= 0x805C13A && (ctx.R1 & 0xFFFFFFFE) <= 0x805C1AF) throw Recomp.JumpError("OneShotOrbAction", 0x805C1A8, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
