/*
 * Initializes the small structure R0 points to from the zero-extended low halfword of R1. A zero
 * value writes 0 to the first byte and nothing else. Otherwise it writes 5 and 0 to bytes 0 and 1
 * and the value to the halfword at +2. It then calls Funcs.GetMoveBasePP on the same pointer and
 * stores the returned byte at +4 and 0 at +5. R4, R5 and R14 are pushed, R4 and R5 are restored,
 * and the saved return address is popped into R0, so R0 is not a result on exit.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs 
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void InitPokemonMoveOrNullObject(RecompContext ctx)
            {
                uint R14z = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint stackTop = ctx.R13;
                // A 12-byte frame holds R4, R5 and R14 in rising addresses; the epilogue reads
                // them back in the same layout.
                uint frame = stackTop - 12u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R14);
                // Cycles are subtracted here for the sequential stores to the consecutive frame
                // words.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = stackTop - 12u;
                // R5 keeps the structure pointer across the call, where R0 is overwritten.
                ctx.R5 = ctx.R0;
                // Shifting left then logical right 16 zero-extends the low halfword: 0x12340007
                // becomes 7.
                ctx.R1 = ctx.R1 << 16;
                ctx.R2 = ctx.R1 >> 16;
                uint moveId = ctx.R2;
                ctx.N = (int)moveId < 0;
                ctx.Z = moveId == 0u;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    // R2 is zero here, so only byte 0 is cleared; bytes 1 to 5 are left unchanged.
                    Memory.Write8(ctx.R5, (byte)ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 1, 0);
                    ctx.R1 = 0u;
                    ctx.R0 = 5u;
                    Memory.Write8(ctx.R5, (byte)ctx.R0);
                    Memory.Write8(ctx.R5 + 1u, (byte)ctx.R1);
                    // R4 is zeroed so the byte written at +5 after the call is 0; the epilogue
                    // restores R4.
                    ctx.R4 = 0u;
                    // The value must be stored before the call, because the shown GetMoveBasePP
                    // reads its index from the halfword at R0+2.
                    Memory.Write16(ctx.R5 + 2u, (ushort)ctx.R2);
                    uint move = ctx.R5;
                    ctx.N = (int)move < 0;
                    ctx.Z = move == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = move;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The return address is set to just past the call site (bit 0 set), which is
                    // where execution resumes after the call.
                    ctx.R14 = 0x08092ACBu;
                    Funcs.GetMoveBasePP(ctx);
                    // While an unwind is in progress this frame stops at once, unless execution
                    // can resume at the call site; the stack frame is then not popped here.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092ACAu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 1, 0);
                    // The byte returned in R0 is stored at +4.
                    Memory.Write8(ctx.R5 + 4u, (byte)ctx.R0);
                    Memory.Write8(ctx.R5 + 5u, (byte)ctx.R4);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint savedBase = ctx.R13;
                // Restores R4 and R5 from the first two frame words; the cycle adjustment below
                // accounts for the paired sequential loads.
                ctx.R4 = Memory.Read32(savedBase, 0x47004700u);
                ctx.R5 = Memory.Read32(savedBase + 4u, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(savedBase, 2);
                ctx.R13 = savedBase + 8u;
                uint returnBase = ctx.R13;
                // The saved R14 is popped into R0 and used as the jump target.
                ctx.R0 = Memory.Read32(returnBase, 0x22052205u);
                ctx.R13 = returnBase + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) == R14z) return;
                // A return landing in the 42 bytes from 0x08092AAA throws instead of being
                // dispatched.
                if ((uint)((target & ~1u) - 0x08092AAAu) < 42u) throw Recomp.JumpError(nameof(InitPokemonMoveOrNullObject), 0x08092AD2u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
