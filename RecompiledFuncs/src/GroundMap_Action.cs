/*
 * Runs a guest routine on the shared context. It pushes the link register onto the emulated stack,
 * then calls nullsub_123, then calls HandleAction with R0 loaded from memory and R1 set to a
 * constant. Finally it pops the saved address and returns or jumps there, adding cycles to the
 * scheduler along the way.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            
//0x0800d3ec
public static void GroundMap_Action(RecompContext ctx) {
	// Bit 0 is cleared so the check at the end ignores it.
	uint return_addr = ctx.R14 & ~1u;
	Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
	if (Scheduler.Cycles >= Scheduler.NextEvent) {
		Recomp.HandleEvents(ctx);
	}
	
	uint addr_0 = ctx.R13;
	Memory.Write32(addr_0 - 4, ctx.R14);
	ctx.R13 = addr_0 - 4;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134896071;
	Funcs.nullsub_123(ctx);
	// While unwinding, execution continues here only if it can resume at this call site.
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134896070)) {
		return;
	}
	Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
	ctx.R0 = 50338668;
	ctx.R0 = Loads.Word(ctx.R0, 4160288760);
	ctx.R1 = 135362416;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 134896081;
	Funcs.HandleAction(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134896080)) {
		return;
	}
	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
	
	uint _sp_addr = ctx.R13;
	uint r0 = Memory.Read32(_sp_addr, 460069740);
	ctx.R13 = _sp_addr + 4;
	ctx.R0 = r0;
	Scheduler.Cycles += CPUTiming.JumpCycles(r0, (r0 & 1) != 0);
	// The subtraction is unsigned, so addresses below the start wrap to large values. Only an
	// address in the 26 bytes from the start raises a jump error, and any other mismatch goes
	// through IndirectJump.
	if ((ctx.R0 & ~1u) != return_addr) {
		if ((ctx.R0 & ~(uint)1) - 134896066 < 26) {
			throw Recomp.JumpError("GroundMap_Action", 134896082, ctx.R0);
		}
		Recomp.IndirectJump(ctx, ctx.R0);
	}
}

        }
    }
}
