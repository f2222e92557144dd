/*
 * Runs four Thumb-mode routines against a shared register context, charging fetch and bus cycles
 * to the scheduler and handling events that come due on entry. TwoEdgeMoveAction builds a stack
 * frame and calls GetDungeonExitReasonFromMoveOrItem and sub_806F370_Async twice. The first pass
 * targets the second argument with one less than a halfword read through the first argument. The
 * second pass targets the first argument itself with half of another halfword. It then returns in
 * R0 whether either of two local flag bytes, whose addresses those calls receive, is zero. The
 * three orb actions each call one handler and return 1, and every routine ends by popping a return
 * target and either returning or dispatching through IndirectJump.
 */
using CPUTiming = LibRecomp.CPUTiming;
using Loads = LibRecomp.Loads;
using Recomp = LibRecomp.Recomp;
using RecompContext = LibRecomp.RecompContext;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes four arguments in R0–R3 and leaves a 0 or 1 result in R0; R4–R10 are restored
        /// before exit.
        /// </summary>
        public static void TwoEdgeMoveAction(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared; the final jump compares the
            // popped target against it to choose between a plain return and an indirect jump.
            uint _retAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 5, 7, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and the link register as one 20-byte block, and the following
            // subtraction reduces the charge for five back-to-back word stores.
            uint _oldSP1 = ctx.R13 - 20u;
            Memory.Write32(_oldSP1, ctx.R4);
            Memory.Write32(_oldSP1 + 4, ctx.R5);
            Memory.Write32(_oldSP1 + 8, ctx.R6);
            Memory.Write32(_oldSP1 + 12, ctx.R7);
            Memory.Write32(_oldSP1 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_oldSP1, 5);
            ctx.R13 -= 20u;
            // Thumb push cannot name R8–R10, so they are copied into R5–R7 and saved as a second
            // 12-byte block that the epilogue reverses.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _oldSP2 = ctx.R13 - 12u;
            Memory.Write32(_oldSP2, ctx.R5);
            Memory.Write32(_oldSP2 + 4, ctx.R6);
            Memory.Write32(_oldSP2 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_oldSP2, 3);
            ctx.R13 -= 12u;
            // Reserves a 32-byte frame: offsets 0–20 hold six stacked arguments for
            // sub_806F370_Async, 24 and 25 are two flag bytes, and 28 keeps the incoming R3.
            ctx.R13 -= 32u;
            // Arguments move into R6, R8 and R10 so they survive the calls; R3 is spilled because
            // it is reloaded before each exit-reason lookup.
            ctx.R6 = ctx.R0;
            ctx.R8 = ctx.R1;
            ctx.R10 = ctx.R2;
            Memory.Write32(ctx.R13 + 28, ctx.R3);
            // R5 stays zero through the body, clearing both flag bytes here and filling the zero
            // stack arguments later.
            ctx.R5 = 0u;
            ctx.R0 = ctx.R13 + 24u;
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            // R7 keeps the address of flag byte 25 for the second call and the final check.
            ctx.R7 = ctx.R13;
            ctx.R7 = ctx.R7 + 25u;
            Memory.Write8(ctx.R7, (byte)ctx.R5);
            // R9 keeps the word at offset 112 of the first argument's structure, which supplies
            // the second amount.
            ctx.R0 = Loads.Word(ctx.R6 + 112u, 0x6f086f08u);
            ctx.R9 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R1 + 112u, 0x5e405e40u);
            ctx.R1 = 14u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x2c002c00u);
            // The amount is the signed halfword at offset 14 minus one, clamped at zero: 5 gives
            // 4, while 0 gives -1, which the signed less-than test (N != V) replaces with 0.
            ctx.R4 = ctx.R0 - 1u;
            { uint _a = ctx.R4, _b = 0u, _d = (uint)(_a - _b); ctx.N = (int)_d < 0; ctx.Z = _d == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _d)) < 0; }
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0u;
                ctx.N = (int)0u < 0; ctx.Z = 0u == 0;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = ctx.R10;
            // Reloads the spilled fourth argument; with the third argument in R0 these are the
            // lookup's two inputs.
            ctx.R1 = Loads.Word(ctx.R13 + 28u, 0xfc97fc97u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805bcd3u;
            // If the context is unwinding and cannot resume at the return address, this routine
            // exits at once with its frame still on the stack.
            GetDungeonExitReasonFromMoveOrItem(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805bcd2u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 5, 0);
            // The shift pair sign-extends the low 16 bits of the result, so 0xFFFF becomes
            // 0xFFFFFFFF.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
            // Stacked arguments are the address of flag byte 24, a zero, the exit reason, then
            // three zeros; the register arguments are the first and second arguments, the clamped
            // amount and zero.
            ctx.R2 = ctx.R13 + 24u;
            Memory.Write32(ctx.R13, ctx.R2);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            Memory.Write32(ctx.R13 + 12, ctx.R5);
            Memory.Write32(ctx.R13 + 16, ctx.R5);
            Memory.Write32(ctx.R13 + 20, ctx.R5);
            ctx.R0 = ctx.R6;
            ctx.R1 = ctx.R8;
            { uint _a = ctx.R4, _b = 0u, _d = (uint)(_a + _b); ctx.C = _d < _a; ctx.V = (int)((_a ^ _d) & (_b ^ _d)) < 0; }
            ctx.R2 = ctx.R4 + 0u;
            ctx.R3 = 0u;
            ctx.N = (int)0u < 0; ctx.Z = 0u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805bcf1u;
            sub_806F370_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805bcf0u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R1 = ctx.R9;
            ctx.R2 = 14u;
            // Halves the halfword at offset 14 of R9's structure, rounding toward zero: adding the
            // sign bit first turns -5 into -4 before the arithmetic shift, giving -2 rather than
            // -3, while 7 gives 3.
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x18401840u);
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R4 = unchecked((uint)((int)ctx.R0 >> 1));
            { uint _a = ctx.R4, _b = 0u, _d = (uint)(_a - _b); ctx.N = (int)_d < 0; ctx.Z = _d == 0; ctx.C = _a >= _b; ctx.V = (int)((_a ^ _b) & (_a ^ _d)) < 0; }
            // Negative halves are clamped to zero exactly as the first amount was.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0u;
                ctx.N = (int)0u < 0; ctx.Z = 0u == 0;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = ctx.R10;
            // The lookup runs again with the same third and fourth arguments, so its result is
            // recomputed rather than reused.
            ctx.R1 = Loads.Word(ctx.R13 + 28u, 0xfc7bfc7bu);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805bd0bu;
            GetDungeonExitReasonFromMoveOrItem(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805bd0au)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 5, 0);
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
            // This pass stacks the address of flag byte 25, and R1 equals R0, so the first
            // argument is also the target.
            Memory.Write32(ctx.R13, ctx.R7);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            Memory.Write32(ctx.R13 + 12, ctx.R5);
            Memory.Write32(ctx.R13 + 16, ctx.R5);
            Memory.Write32(ctx.R13 + 20, ctx.R5);
            ctx.R0 = ctx.R6;
            ctx.R1 = ctx.R6;
            { uint _a = ctx.R4, _b = 0u, _d = (uint)(_a + _b); ctx.C = _d < _a; ctx.V = (int)((_a ^ _d) & (_b ^ _d)) < 0; }
            ctx.R2 = ctx.R4 + 0u;
            ctx.R3 = 0u;
            ctx.N = (int)0u < 0; ctx.Z = 0u == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805bd27u;
            sub_806F370_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805bd26u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // Each flag byte is replaced by its logical negation: zero becomes 1 and any nonzero
            // value becomes 0.
            ctx.R1 = ctx.R13 + 24u;
            ctx.R2 = 0u;
            ctx.R0 = ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 0xd100d100u);
            { uint _t = ctx.R0; ctx.Z = _t == 0; }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 1u;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            Memory.Write8(ctx.R1, (byte)ctx.R2);
            ctx.R1 = 0u;
            ctx.R0 = Memory.Read8(ctx.R7, 0xd100d100u);
            { uint _t = ctx.R0; ctx.Z = _t == 0; }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1u;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            Memory.Write8(ctx.R7, (byte)ctx.R1);
            // R2 becomes 1 if either negated flag is nonzero, meaning either byte was zero; when
            // byte 24 is nonzero the test of R1 is skipped. Bytes 1 and 0 negate to 0 and 1,
            // giving 1.
            ctx.R2 = 0u;
            ctx.R0 = ctx.R13 + 24u;
            ctx.R0 = Memory.Read8(ctx.R0, 0xd101d101u);
            { uint _t = ctx.R0; ctx.Z = _t == 0; }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { uint _t = ctx.R1; ctx.Z = _t == 0; }
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 1u;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            { uint _a = ctx.R2, _b = 0u, _d = (uint)(_a + _b); ctx.N = (int)_d < 0; ctx.Z = _d == 0; ctx.C = _d < _a; ctx.V = (int)((_a ^ _d) & (_b ^ _d)) < 0; }
            ctx.R0 = ctx.R2 + 0u;
            // The epilogue mirrors the prologue: drop the frame, pop the high-register copies into
            // R3–R5 and move them back to R8–R10, then pop R4–R7.
            ctx.R13 += 32u;
            { uint _addr = ctx.R13, _w0 = _addr, _w4 = _addr + 4u, _w8 = _addr + 8u; ctx.R3 = Memory.Read32(_w0, 0x46a146a1u); ctx.R4 = Memory.Read32(_w4, 0x46a146a1u); ctx.R5 = Memory.Read32(_w8, 0x46a146a1u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3); }
            ctx.R13 += 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            { uint _addr = ctx.R13, _w0 = _addr, _w4 = _addr + 4u, _w8 = _addr + 8u, _w12 = _addr + 12u; ctx.R4 = Memory.Read32(_w0, 0x47084708u); ctx.R5 = Memory.Read32(_w4, 0x47084708u); ctx.R6 = Memory.Read32(_w8, 0x47084708u); ctx.R7 = Memory.Read32(_w12, 0x47084708u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4); }
            ctx.R13 += 16u;
            { uint _addr = ctx.R13, _w0 = _addr; ctx.R1 = Memory.Read32(_w0, 0xb500b500u); }
            ctx.R13 += 4u;
            { uint _tgt = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, (_tgt & 1u) != 0); if ((_tgt & ~1u) != _retAddr) { if ((_tgt & ~1u) >= 0x805bc9au && (_tgt & ~1u) <= 0x805bd63u) { throw Recomp.JumpError("TwoEdgeMoveAction", 0x805bd62u, _tgt); } Recomp.IndirectJump(ctx, _tgt); return; } }
        }
        /// <summary>
        /// Saves the link register, calls MuzzleTarget with R14 set to the odd Thumb return
        /// address, and returns 1 in R0 whatever the call left there.
        /// </summary>
        public static void SilenceOrbAction(RecompContext ctx)
        {
            uint _retAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805bd6bu;
            // The resume address is the return address with its low bit cleared; failing to resume
            // leaves the pushed link register on the stack.
            MuzzleTarget(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805bd6au)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = 1;
            ctx.N = (int)1u < 0; ctx.Z = 1u == 0;
            { uint _addr = ctx.R13, _w0 = _addr; ctx.R1 = Memory.Read32(_w0, 0xb500b500u); }
            ctx.R13 += 4u;
            { uint _tgt = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, (_tgt & 1u) != 0); if ((_tgt & ~1u) != _retAddr) { if ((_tgt & ~1u) >= 0x805bd66u && (_tgt & ~1u) <= 0x805bd6fu) { throw Recomp.JumpError("SilenceOrbAction", 0x805bd6eu, _tgt); } Recomp.IndirectJump(ctx, _tgt); return; } }
        }
        /// <summary>
        /// Same shape as SilenceOrbAction, calling HandleScannerOrb and returning 1.
        /// </summary>
        public static void ScannerOrbAction(RecompContext ctx)
        {
            uint _retAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805bd77u;
            HandleScannerOrb(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805bd76u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = 1;
            ctx.N = (int)1u < 0; ctx.Z = 1u == 0;
            { uint _addr = ctx.R13, _w0 = _addr; ctx.R1 = Memory.Read32(_w0, 0xb500b500u); }
            ctx.R13 += 4u;
            { uint _tgt = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, (_tgt & 1u) != 0); if ((_tgt & ~1u) != _retAddr) { if ((_tgt & ~1u) >= 0x805bd72u && (_tgt & ~1u) <= 0x805bd7bu) { throw Recomp.JumpError("ScannerOrbAction", 0x805bd7au, _tgt); } Recomp.IndirectJump(ctx, _tgt); return; } }
        }
        /// <summary>
        /// Same shape again with HandleRadarOrb; only the handler, the resume address and the range
        /// checked before the jump differ.
        /// </summary>
        public static void RadarOrbAction(RecompContext ctx)
        {
            uint _retAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805bd83u;
            HandleRadarOrb(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805bd82u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = 1;
            ctx.N = (int)1u < 0; ctx.Z = 1u == 0;
            { uint _addr = ctx.R13, _w0 = _addr; ctx.R1 = Memory.Read32(_w0, 0xb5f0b5f0u); }
            ctx.R13 += 4u;
            { uint _tgt = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, (_tgt & 1u) != 0); if ((_tgt & ~1u) != _retAddr) { if ((_tgt & ~1u) >= 0x805bd7eu && (_tgt & ~1u) <= 0x805bd87u) { throw Recomp.JumpError("RadarOrbAction", 0x805bd86u, _tgt); } Recomp.IndirectJump(ctx, _tgt); return; } }
        }
    }
}
