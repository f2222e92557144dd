/*
 * Packs the record at R1 into 54 bytes written to the buffer at R0. It zeroes 34 bytes at sp and
 * bit-writes the record into sp+1 through InitBitWriter, sub_8095824 and FinishBitSerializer. It
 * stores a byte sum at sp[0] and passes sp to sub_803D1A8 along with sp+36. It then scatters the
 * 54 bytes at sp+36 through a ROM table into sp+92 and copies them out. Calls, resume checks,
 * cycle accounting and the final jump follow the same pattern as DecodeWonderMailPassword.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;
using Memory = AGBModern.Memory;
using SchedulerT = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
public static partial class Original
{
    public static void sub_803D2C0(RecompContext ctx)
    {
        // The return address is kept without the Thumb bit, for comparison with the link register
        // popped at the end.
        uint returnAddress = ctx.R14 & ~1U;
        SchedulerT.Cycles += CPUTiming.ROMFetch(13, 2, 2, 0, 0);
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
        {
            LibRecomp.Recomp.HandleEvents(ctx);
        }
        uint sp = ctx.R13;
        uint addr = sp - 20;
        Memory.Write32(addr, ctx.R4);
        Memory.Write32(addr + 4, ctx.R5);
        Memory.Write32(addr + 8, ctx.R6);
        Memory.Write32(addr + 12, ctx.R7);
        Memory.Write32(addr + 16, ctx.R14);
        SchedulerT.Cycles -= CPUTiming.SequentialSaving(addr, 5);
        ctx.R13 = sp - 20;
        // Only R8 and R9 are saved here, through R6 and R7, as one two-word block.
        ctx.R7 = ctx.R9;
        ctx.R6 = ctx.R8;
        sp = ctx.R13;
        addr = sp - 8;
        Memory.Write32(addr, ctx.R6);
        Memory.Write32(addr + 4, ctx.R7);
        SchedulerT.Cycles -= CPUTiming.SequentialSaving(addr, 2);
        ctx.R13 = sp - 8;
        // The 164-byte frame holds the checksum and bit data at sp+0 to sp+33, the 54 bytes from
        // sub_803D1A8 at sp+36, the reordered output at sp+92 and the bit writer state at sp+148.
        ctx.R13 = ctx.R13 - 164;
        // R9 holds the destination and R6 the source record across calls; R5 starts the checksum
        // at 0.
        ctx.R9 = ctx.R0;
        ctx.R6 = ctx.R1;
        ctx.R5 = 0;
        ctx.R4 = ctx.R13 + 148;
        ctx.R1 = ctx.R13;
        ctx.R1 = ctx.R1 + 1;
        ctx.R7 = ctx.R13 + 36;
        ctx.R0 = ctx.R13 + 92;
        ctx.R8 = ctx.R0;
        ctx.R2 = 0;
        ctx.R0 = ctx.R13;
        ctx.R0 = ctx.R0 + 33;
        // Zeroes sp+33 down to sp+0, 34 bytes in all. After sp+0 is written, R0 becomes sp-1, R0 -
        // sp is negative so N != V, and the loop ends.
        while (true)
        {
            SchedulerT.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            Memory.Write8(ctx.R0, (byte)(ctx.R2));
            ctx.R0 = ctx.R0 - 1;
            uint v0 = ctx.R0;
            uint v1 = ctx.R13;
            uint v2 = v0 - v1;
            ctx.N = (int)v2 < 0;
            ctx.V = (int)((v0 ^ v1) & (v0 ^ v2)) < 0;
            if (ctx.N != ctx.V)
            {
                break;
            }
            SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        SchedulerT.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // InitBitWriter gets the writer state at sp+148, the output at sp+1 (set in R1 earlier)
        // and 33.
        uint v3 = ctx.R4;
        uint v4 = 0;
        uint v5 = v3 + v4;
        ctx.C = v5 < v3;
        ctx.V = (int)((v3 ^ v5) & (v4 ^ v5)) < 0;
        ctx.R0 = v5;
        uint v6 = 33;
        ctx.N = (int)v6 < 0;
        ctx.Z = v6 == 0;
        ctx.R2 = v6;
        SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134468339;
        Funcs.InitBitWriter(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134468338))
        {
            return;
        }
        SchedulerT.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = ctx.R4;
        // sub_8095824 receives the writer state and the source record; FinishBitSerializer then
        // closes the same state.
        uint v7 = ctx.R6;
        uint v8 = 0;
        uint v9 = v7 + v8;
        ctx.N = (int)v9 < 0;
        ctx.Z = v9 == 0;
        ctx.C = v9 < v7;
        ctx.V = (int)((v7 ^ v9) & (v8 ^ v9)) < 0;
        ctx.R1 = v9;
        SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134468347;
        Funcs.sub_8095824(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134468346))
        {
            return;
        }
        SchedulerT.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        uint v13 = ctx.R4;
        uint v14 = 0;
        uint v15 = v13 + v14;
        ctx.N = (int)v15 < 0;
        ctx.Z = v15 == 0;
        ctx.C = v15 < v13;
        ctx.V = (int)((v13 ^ v15) & (v14 ^ v15)) < 0;
        ctx.R0 = v15;
        SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134468353;
        Funcs.FinishBitSerializer(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134468352))
        {
            return;
        }
        SchedulerT.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        // Byte sum over 33 bytes: for i = 1 to 33, R5 = (R5 + sp[i] + i) & 0xFF. The loop exits
        // when R2 reaches 34, since 34 - 33 = 1 is signed greater than 0.
        ctx.R2 = 1;
        while (true)
        {
            SchedulerT.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            ctx.R1 = ctx.R13;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0, 0x18281828);
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R5 + ctx.R0;
            ctx.R0 = ctx.R0 << 24;
            ctx.R5 = ctx.R0 >> 24;
            ctx.R2 = ctx.R2 + 1;
            uint v16 = ctx.R2;
            uint v17 = 0x21;
            uint v18 = v16 - v17;
            ctx.N = ((int)v18) < 0;
            ctx.Z = v18 == 0;
            ctx.V = ((((v16 ^ v17) & (v16 ^ v18)) & 0x80000000) != 0);
            if (!ctx.Z && ctx.N == ctx.V)
            {
                break;
            }
            SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        SchedulerT.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
        ctx.R0 = ctx.R13;
        // The sum is stored in sp[0], ahead of the 33 bit-written bytes.
        Memory.Write8(ctx.R0, (byte)(ctx.R5));
        // sub_803D1A8 is called with sp+36, the 34-byte buffer at sp (R1 still holds sp from the
        // sum loop) and 0x36 = 54.
        uint v19 = ctx.R7;
        uint v20 = 0;
        uint v21 = v19 + v20;
        ctx.C = v21 < v19;
        ctx.V = (int)((v19 ^ v21) & (v20 ^ v21)) < 0;
        ctx.R0 = v21;
        uint v22 = 0x36;
        ctx.N = (int)v22 < 0;
        ctx.Z = v22 == 0;
        ctx.R2 = v22;
        SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134468387;
        Funcs.sub_803D1A8(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134468386))
        {
            return;
        }
        SchedulerT.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
        // This is a scatter: sp[92 + table[i]] = sp[36 + i] for i = 0 to 53, using the table at
        // 0x080F43F0. The exit test is signed i > 53, so 54 bytes move.
        ctx.R2 = 0;
        ctx.R4 = ctx.R8;
        ctx.R5 = 0x080F43F0;
        ctx.R3 = ctx.R7;
        while (true)
        {
            SchedulerT.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            ctx.R0 = ctx.R2 + ctx.R5;
            ctx.R1 = Memory.Read8(ctx.R0, 0x18981898);
            ctx.R1 = ctx.R4 + ctx.R1;
            ctx.R0 = ctx.R3 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0, 0x32013201);
            Memory.Write8(ctx.R1, (byte)(ctx.R0));
            ctx.R2 = ctx.R2 + 1;
            uint v23 = ctx.R2;
            uint v24 = 0x35;
            uint v25 = v23 - v24;
            ctx.N = ((int)v25) < 0;
            ctx.Z = v25 == 0;
            ctx.C = v23 >= v24;
            ctx.V = ((((v23 ^ v24) & (v23 ^ v25)) & 0x80000000) != 0);
            if (!ctx.Z && ctx.N == ctx.V)
            {
                break;
            }
            SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        SchedulerT.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // Copies the 54 reordered bytes from sp+92 to the destination held in R9.
        ctx.R0 = ctx.R9;
        ctx.R1 = ctx.R8;
        uint v26 = 0x36;
        ctx.N = (int)v26 < 0;
        ctx.Z = v26 == 0;
        ctx.R2 = v26;
        SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134468423;
        Funcs.MemoryCopy8(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134468422))
        {
            return;
        }
        SchedulerT.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
        // The frame is freed, R8-R9 are restored through R3-R4 and then R4-R7, and the saved link
        // register is popped into R0 as the jump target.
        ctx.R13 = ctx.R13 + 164;
        uint v27 = ctx.R13;
        uint v28 = v27;
        ctx.R3 = Memory.Read32(v28, 0x46A146A1);
        ctx.R4 = Memory.Read32(v28 + 4, 0x46A146A1);
        SchedulerT.Cycles -= CPUTiming.SequentialSaving(v28, 2);
        ctx.R13 = v27 + 8;
        ctx.R8 = ctx.R3;
        ctx.R9 = ctx.R4;
        uint v29 = ctx.R13;
        uint v30 = v29;
        ctx.R4 = Memory.Read32(v30, 0x47004700);
        ctx.R5 = Memory.Read32(v30 + 4, 0x47004700);
        ctx.R6 = Memory.Read32(v30 + 8, 0x47004700);
        ctx.R7 = Memory.Read32(v30 + 12, 0x47004700);
        SchedulerT.Cycles -= CPUTiming.SequentialSaving(v30, 4);
        ctx.R13 = v29 + 16;
        uint v31 = ctx.R13;
        uint v32 = v31;
        ctx.R0 = Memory.Read32(v32, 0x43F043F0);
        ctx.R13 = v31 + 4;
        uint target = ctx.R0;
        SchedulerT.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
        // Same exit rule as the decoder: a match returns, a target inside this method's range
        // raises JumpError, and anything else goes to IndirectJump.
        if ((target & ~1U) != returnAddress)
        {
            if ((target & ~1U) - 134468290 < 0x96) throw LibRecomp.Recomp.JumpError("sub_803D2C0", 134468434, target);
            LibRecomp.Recomp.IndirectJump(ctx, target);
        }
    }
}
}
