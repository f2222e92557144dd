/*
 * Calls GetMoveType on the third argument and GetDungeonExitReasonFromMoveOrItem on the third and
 * fourth arguments. It then passes both results, together with the first two arguments, to
 * sub_806F370_Async. It returns 1 if that callee left a local stack byte at zero, and 0 otherwise.
 * The arguments are parked in R9, R10, R6 and R8 so they outlive the calls. R4–R6 and R8–R10 are
 * saved on entry and restored before the return.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void DragonRageMoveAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 3, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint rsp = ctx.R13;
            Memory.Write32(rsp - 16, ctx.R4);
            Memory.Write32(rsp - 12, ctx.R5);
            Memory.Write32(rsp - 8, ctx.R6);
            Memory.Write32(rsp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rsp - 16, 4);
            ctx.R13 = rsp - 16;
            // R8–R10 are copied into R4–R6 and pushed as a second group so their caller values
            // survive. The epilogue brings them back through R3–R5.
            ctx.R6 = ctx.R10;
            ctx.R5 = ctx.R9;
            ctx.R4 = ctx.R8;
            rsp = ctx.R13;
            Memory.Write32(rsp - 12, ctx.R4);
            Memory.Write32(rsp - 8, ctx.R5);
            Memory.Write32(rsp - 4, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rsp - 12, 3);
            ctx.R13 = rsp - 12;
            // Reserves 28 bytes: six argument words at SP+0 to SP+0x14 for sub_806F370_Async, and
            // a one-byte local at SP+0x18, which is cleared just below.
            ctx.R13 = ctx.R13 - 0x1c;
            ctx.R9 = ctx.R0;
            ctx.R10 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R8 = ctx.R3;
            ctx.R5 = 0x0;
            ctx.R0 = ctx.R13 + 0x18;
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            ctx.R0 = ctx.R6 + 0x0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805b829;
            GetMoveType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805b828)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            ctx.R4 = ctx.R0;
            // Shifting left and then right by 24 keeps only the low byte of the move type. For
            // example, 0x1234 becomes 0x34.
            ctx.R4 = ctx.R4 << 24;
            ctx.R4 = ctx.R4 >> 24;
            ctx.R0 = ctx.R6 + 0x0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805b837;
            GetDungeonExitReasonFromMoveOrItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805b836)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 4, 4, 2);
            // Sign-extends the low 16 bits of the result. For example, 0xffff becomes 0xffffffff
            // (-1), while 0x0005 stays 5.
            ctx.R0 = ctx.R0 << 16;
            ctx.C = (ctx.R0 & 0x8000) != 0;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = 0x080f4f7e;
            ctx.R3 = 0x0;
            ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0x91009100);
            ctx.R1 = ctx.R13 + 0x18;
            // The stack arguments are, in order: the local byte's address, the move type, the exit
            // reason, 0, 1 and 0. The register arguments are the first two entry arguments, the
            // ROM halfword and 1.
            Memory.Write32(ctx.R13 + 0x0, ctx.R1);
            Memory.Write32(ctx.R13 + 0x4, ctx.R4);
            Memory.Write32(ctx.R13 + 0x8, ctx.R0);
            Memory.Write32(ctx.R13 + 0xc, ctx.R5);
            ctx.R0 = 0x1;
            Memory.Write32(ctx.R13 + 0x10, ctx.R0);
            Memory.Write32(ctx.R13 + 0x14, ctx.R5);
            ctx.R0 = ctx.R9;
            ctx.R1 = ctx.R10;
            ctx.R3 = 0x1;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805b85b;
            sub_806F370_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805b85a)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // The local byte is turned into a 0/1 value. If the callee left it nonzero it becomes
            // 0, and if it was zero it becomes 1. That byte is then returned in R0.
            ctx.R1 = ctx.R13 + 0x18;
            ctx.R2 = 0x0;
            ctx.R0 = ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 0xd100d100);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 0x1;
                ctx.N = false;
                ctx.Z = false;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 4, 1, 3);
            Memory.Write8(ctx.R1, (byte)ctx.R2);
            ctx.R0 = ctx.R13 + 0x18;
            ctx.R0 = Memory.Read8(ctx.R0, 0xbc38bc38);
            // Frees the 28-byte frame, then pops R8–R10 through R3–R5, then R4–R6, then the saved
            // LR into R1. This reverses the entry pushes.
            ctx.R13 = ctx.R13 + 0x1c;
            rsp = ctx.R13;
            ctx.R3 = Memory.Read32(rsp, 0x46a146a1);
            ctx.R4 = Memory.Read32(rsp + 0x4, 0x46a146a1);
            ctx.R5 = Memory.Read32(rsp + 0x8, 0x46a146a1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rsp, 3);
            ctx.R13 = rsp + 0xc;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            rsp = ctx.R13;
            ctx.R4 = Memory.Read32(rsp, 0x47084708);
            ctx.R5 = Memory.Read32(rsp + 0x4, 0x47084708);
            ctx.R6 = Memory.Read32(rsp + 0x8, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rsp, 3);
            ctx.R13 = rsp + 0xc;
            rsp = ctx.R13;
            ctx.R1 = Memory.Read32(rsp, 0x00000000);
            ctx.R13 = rsp + 0x4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress)
            {
                // A popped target from 0x0805b80a to 0x0805b883 lies inside this routine and
                // throws. Any other target that is not the entry LR goes to IndirectJump.
                if ((target & ~1u) - 0x0805b80a < 0x7a)
                    throw Recomp.JumpError("DragonRageMoveAction", 0x0805b87c, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
