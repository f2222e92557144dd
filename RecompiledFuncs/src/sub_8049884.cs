/*
 * Walks a 32-by-56 grid, calling sub_80498A8 once per cell with the column index in R0 and the row
 * index in R1, for 1792 calls in all. R4, R5, R6 and the return address are pushed onto the
 * emulated stack first and popped at the end, and the popped return address picks where control
 * goes next. Cycles are charged throughout, and pending events run whenever the count reaches
 * Scheduler.NextEvent.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
	public static partial class Original {
		public static void sub_8049884(RecompContext ctx) {
        // Caller's return address with the low bit cleared, kept for comparison with the popped
        // target at the end.
        uint r14 = ctx.R14 & ~1u;

    Scheduler.Cycles += CPUTiming.ROMFetch(0x0000, 1, 1, 0, 0);

    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint r13 = ctx.R13;
    uint r12 = r13 - 16u;
    Memory.Write32(r12, ctx.R4);
    Memory.Write32((r12 + 4u), ctx.R5);
    Memory.Write32((r12 + 8u), ctx.R6);
    Memory.Write32((r12 + 12u), ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(r12, 4);
    ctx.R13 = r13 - 16u;
    // R5 is the row counter; R6 holds R5 + 1 so the next row is ready once the inner loop ends.
    ctx.R5 = 0u;
    while (true) {

    Scheduler.Cycles += CPUTiming.ROMFetch(0x0002, 0, 0, 0, 0);

    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    ctx.R4 = 0u;
    ctx.R6 = ctx.R5 + 1u;
    while (true) {

    Scheduler.Cycles += CPUTiming.ROMFetch(0x0004, 0, 0, 0, 0);

    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    ctx.R0 = ctx.R4;
    uint op1_8049892 = ctx.R5; uint op2_8049892 = 0u; uint result_8049892 = op1_8049892 + op2_8049892;
    ctx.N = (int)result_8049892 < 0;
    ctx.Z = result_8049892 == 0;
    ctx.C = result_8049892 < op1_8049892;
    ctx.V = (int)((op1_8049892 ^ result_8049892) & (op2_8049892 ^ result_8049892)) < 0;

    ctx.R1 = result_8049892;

    Scheduler.Cycles += CPUTiming.ROMFetch(0x0001, 1, 0, 0, 0);

    // Return address with the low bit set, so the callee comes back to the instruction after the
    // call.
    ctx.R14 = 0x8049895;
    Funcs.sub_80498A8(ctx);
    // If an unwind is in progress and cannot resume at 0x8049894, this function returns at once,
    // leaving registers and the stack as they are.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8049894u)) return;

    Scheduler.Cycles += CPUTiming.ROMFetch(0x0003, 0, 0, 0, 0);

    ctx.R4 = ctx.R4 + 1u;
    uint op1_804989e = ctx.R4; uint op2_804989e = 55u; uint result_804989e = op1_804989e - op2_804989e;
    ctx.N = (int)result_804989e < 0;
    ctx.Z = result_804989e == 0;
    ctx.V = (int)((op1_804989e ^ op2_804989e) & (op1_804989e ^ result_804989e)) < 0;
    // Signed greater-than: exits once R4 reaches 56, so columns 0 to 55 each get one call.
    if (!ctx.Z && ctx.N == ctx.V) break;

    Scheduler.Cycles += CPUTiming.ROMFetch(0x0001, 1, 0, 0, 0);
    }

    Scheduler.Cycles += CPUTiming.ROMFetch(0x0003, 0, 0, 0, 0);

    ctx.R5 = ctx.R6;
    uint op1_80498ae = ctx.R5; uint op2_80498ae = 31u; uint result_80498ae = op1_80498ae - op2_80498ae;
    ctx.N = (int)result_80498ae < 0;
    ctx.Z = result_80498ae == 0;
    ctx.C = op1_80498ae >= op2_80498ae;
    ctx.V = (int)((op1_80498ae ^ op2_80498ae) & (op1_80498ae ^ result_80498ae)) < 0;
    // Same test against 31: rows 0 to 31 run, ending when R5 becomes 32.
    if (!ctx.Z && ctx.N == ctx.V) break;

    Scheduler.Cycles += CPUTiming.ROMFetch(0x0001, 1, 0, 0, 0);
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x0000, 0, 1, 1, 1);

    uint r13_80498b2 = ctx.R13;
    uint src_80498b2 = r13_80498b2;
    ctx.R4 = Memory.Read32((src_80498b2), 0x47004700u);
    ctx.R5 = Memory.Read32(((src_80498b2) + 4u), 0x47004700u);
    ctx.R6 = Memory.Read32(((src_80498b2) + 8u), 0x47004700u);

    Scheduler.Cycles -= CPUTiming.SequentialSaving(src_80498b2, 3);

    // Three words were popped into R4 to R6; the fourth saved slot, the old R14, loads into R0,
    // and R13 ends 16 higher, undoing the push.
    ctx.R13 = r13_80498b2 + 12u;
    uint src_80498d2 = ctx.R13;
    ctx.R0 = Memory.Read32(src_80498d2, 0u);

    ctx.R13 = src_80498d2 + 4u;

    uint jumpAddress_80498d6 = ctx.R0;

    Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress_80498d6, ((jumpAddress_80498d6 & 0x1u) != 0u));

    // Returning to the caller's own address needs no dispatch; any other target is checked first.
    if ((jumpAddress_80498d6 & ~1u) != r14) {
        // Check for fault conditions.
        if ((((jumpAddress_80498d6 & ~1u) - 0x8049886u) < 32u)) {
            var jumpError = Recomp.JumpError("sub_8049884", 0x80498A4u, jumpAddress_80498d6);
            throw jumpError;
        }
        
        Recomp.IndirectJump(ctx, jumpAddress_80498d6);
    }
}
	}
}
