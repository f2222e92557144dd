/*
 * Writes 1 to the byte at offset 2 of the structure whose address is stored at 0x203B418, but only
 * when the low byte of R1 is 0x33 and the low byte of R0 is 0x1B; any other pair leaves memory
 * untouched. R14 is pushed at entry and popped into R0 at exit, so R0 carries the return address,
 * not a result, when control leaves.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs{
public static partial class Original {
    public static void HandleLugiaBossFaint(LibRecomp.RecompContext ctx) {
        // ra is the caller's return address with the Thumb bit cleared; the exit compares the
        // popped target against it to choose between a plain C# return and IndirectJump.
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        // PUSH {r14}
        {
            uint addr = ctx.R13 - 4u;
            Memory.Write32(addr, ctx.R14);
            ctx.R13 = addr;
        }
        // LSL R0, R0, #24
        ctx.R0 = (uint)((int)(ctx.R0 << 24));
        // LSR R0, R0, #24
        ctx.R0 = ctx.R0 >> 24;
        // LSL R1, R1, #24
        ctx.R1 = (uint)((int)(ctx.R1 << 24));
        // LSR R1, R1, #24
        ctx.R1 = ctx.R1 >> 24;
        // CMP R1, #0x33 ; set flags
        {
            uint op1=ctx.R1, op2=51u, res=(uint)(op1-op2);
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = op1 >= op2;
            ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
        }
        // Only Z from the CMP picks the path, and the two arms charge different fetch cycles, so
        // taken and fall-through timings differ.
        if (!(ctx.Z)) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // CMP R0, #0x1B ; set flags
        {
            uint op1=ctx.R0, op2=27u, res=(uint)(op1-op2);
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.C = op1 >= op2;
            ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
        }
        // Reached only when R1's low byte was 0x33 (51); R0's low byte must now also equal 0x1B
        // (27) for the store to run.
        if (!(ctx.Z)) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
        // LDR R0, =0x203B418
        ctx.R0 = 0x203B418u;
        // LDR R1, [R0]
        ctx.R1 = Loads.Word(ctx.R0, 0x70887088u);
        // MOV R0, #0x1 ; set flags
        {
            uint res=1u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0;
            ctx.R0 = res;
        }
        // STRB R0, [R1, #0x2]
        Memory.Write8(ctx.R1 + 0x2u, (byte)ctx.R0);
        }
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        // POP {r0}; BX R0
        {
            uint _pcaddr = ctx.R13;
            ctx.R0 = Memory.Read32(_pcaddr, 0u);
            ctx.R13 = _pcaddr + 4u;
            uint _pc = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_pc, (_pc & 1u) != 0u);
            // A mismatched target inside this routine's own address range throws JumpError instead
            // of being dispatched; any other mismatch goes to IndirectJump.
            if ((_pc & ~1u) != ra) {
                if ((_pc & ~1u) >= 0x808BE72u && (_pc & ~1u) < 0x808BE94u) throw Recomp.JumpError("HandleLugiaBossFaint", 0x808BE8Cu, _pc);
                Recomp.IndirectJump(ctx, _pc);
            }
        }
    }
}
}
