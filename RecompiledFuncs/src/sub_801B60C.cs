/*
 * Allocates a 340-byte block with MemoryAlloc (R0 = 170 shifted left once, R1 = 8) and stores its
 * address at a fixed location. It fills fields from the three arguments: R0 goes to the word at
 * offset 0 and the low byte of R1 to offset 18. The low byte of R2 goes to offsets 17 and 12
 * unless IsThrownItem returns zero for the byte at 18. It then sets fields at 16, 20, 24 and 28,
 * passes GetLeaderMon1's result to PrintColoredPokeNameToBuffer, calls sub_8090E14 and
 * sub_801B748, and returns 1 in R0.
 */
using LibRecomp;
using static LibRecomp.Loads;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // thumb_func_start sub_801B60C
        public static void sub_801B60C(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xfffffffeU;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackTop = ctx.R13;
            uint frame = stackTop - 20;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4, ctx.R5);
            Memory.Write32(frame + 8, ctx.R6);
            Memory.Write32(frame + 12, ctx.R7);
            Memory.Write32(frame + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stackTop - 20;
            // R5 holds the first argument across MemoryAlloc. R4 and R7 get the low bytes of R1
            // and R2, zero-extended by shifting left then right by 24; for example, 0x1234 becomes
            // 0x34.
            ctx.R5 = ctx.R0;
            {
                uint before = ctx.R1;
                uint sum = before + 0;
                ctx.V = ((before ^ sum) & (0 ^ sum)) >= 0x80000000;
                ctx.R4 = sum;
            }
            ctx.R4 <<= 24;
            ctx.R4 >>= 24;
            ctx.R2 <<= 24;
            ctx.R7 = ctx.R2 >> 24;
            ctx.R6 = 33796660;
            ctx.R0 = 170;
            {
                // 170 << 1 = 340 is the size argument; carry takes bit 31 of the old value, which
                // is 0 here.
                uint shifted = ctx.R0 << 1;
                ctx.C = (ctx.R0 & 0x80000000) != 0;
                ctx.R0 = shifted;
            }
            ctx.R1 = 8;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134329895;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329894)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 4, 0);
            // Every later field access reloads the block address from this fixed location through
            // R6 or R5 rather than keeping it in a register.
            Memory.Write32(ctx.R6, ctx.R0);
            ctx.R2 = ctx.R0;
            {
                uint before = ctx.R2;
                uint sum = before + 200;
                ctx.C = sum < before;
                ctx.V = ((before ^ sum) & (200 ^ sum)) >= 0x80000000;
                ctx.R2 = sum;
            }
            ctx.R1 = 0;
            ctx.N = false;
            ctx.Z = true;
            // Zero the word at offset 200 of the new block, then store the first argument at
            // offset 0 and the R1 byte at offset 18.
            Memory.Write32(ctx.R2, ctx.R1);
            Memory.Write32(ctx.R0, ctx.R5);
            Memory.Write8(ctx.R0 + 18, (byte)ctx.R4);
            // IsThrownItem receives the byte just stored at offset 18, read back from the block.
            ctx.R0 = Word(ctx.R6, 4034261109);
            ctx.R0 = Memory.Read8(ctx.R0 + 18, 4195547666);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134329917;
            Funcs.IsThrownItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329916)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Only the low byte of the result is tested; for 0x100 the masked value is 0 and the
            // first branch is taken.
            ctx.R0 <<= 24;
            ctx.R1 = ctx.R0 >> 24;
            {
                uint left = ctx.R1;
                uint diff = left - 0;
                ctx.Z = diff == 0;
                ctx.C = left >= 0;
                ctx.V = ((left ^ 0) & (left ^ diff)) >= 0x80000000;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2, 1);
                // On a zero result R1 is still zero here, so offset 17 gets 0 and offset 12 gets
                // 1; otherwise both offsets get the R2 byte.
                ctx.R0 = Word(ctx.R6, 1748068401);
                Memory.Write8(ctx.R0 + 17, (byte)ctx.R1);
                ctx.R1 = Word(ctx.R6, 1929933576);
                ctx.R0 = 1;
                Memory.Write8(ctx.R1 + 12, (byte)ctx.R0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 3, 1);
                ctx.R0 = Word(ctx.R6, 1748002864);
                Memory.Write8(ctx.R0 + 17, (byte)ctx.R7);
                ctx.R0 = Word(ctx.R6, 3758612487);
                Memory.Write8(ctx.R0 + 12, (byte)ctx.R7);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 3, 3, 7, 1);
            // Fixed settings: byte 1 at offset 16, word 0 at offset 20, byte 0 at offset 24 and
            // byte 1 at offset 28.
            ctx.R5 = 33796660;
            ctx.R0 = Word(ctx.R5, 570499585);
            ctx.R1 = 0;
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = false;
            Memory.Write8(ctx.R0 + 16, (byte)ctx.R2);
            ctx.R0 = Word(ctx.R5, 1979807233);
            Memory.Write32(ctx.R0 + 20, ctx.R1);
            Memory.Write8(ctx.R0 + 24, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R5, 1275874316);
            Memory.Write8(ctx.R0 + 28, (byte)ctx.R2);
            ctx.R4 = 33742744;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134329977;
            Funcs.GetLeaderMon1(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329976)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // PrintColoredPokeNameToBuffer gets R0 = a fixed buffer address, R1 = GetLeaderMon1's
            // result and R2 = 6.
            ctx.R1 = ctx.R0;
            {
                uint before = ctx.R4;
                uint sum = before + 0;
                ctx.C = sum < before;
                ctx.V = ((before ^ sum) & (0 ^ sum)) >= 0x80000000;
                ctx.R0 = sum;
            }
            ctx.R2 = 6;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134329987;
            Funcs.PrintColoredPokeNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329986)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R0 = 33742424;
            // sub_8090E14 gets a second fixed address in R0, the block address plus 16 in R1 and
            // the block address plus 20 in R2.
            ctx.R2 = Word(ctx.R5, 823144720);
            ctx.R1 = ctx.R2;
            ctx.R1 += 16;
            {
                uint before = ctx.R2;
                uint sum = before + 20;
                ctx.N = sum >= 0x80000000;
                ctx.Z = sum == 0;
                ctx.C = sum < before;
                ctx.V = ((before ^ sum) & (20 ^ sum)) >= 0x80000000;
                ctx.R2 = sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134330001;
            Funcs.sub_8090E14(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330000)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134330007;
            Funcs.sub_801B748(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330006)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The return value 1 is set before the pops, which restore only R4 to R7 and R1, so it
            // survives to the caller.
            ctx.R0 = 1;
            ctx.N = false;
            ctx.Z = false;
            uint popAddress = ctx.R13;
            ctx.R4 = Memory.Read32(popAddress, 1191724808);
            ctx.R5 = Memory.Read32(popAddress + 4, 1191724808);
            ctx.R6 = Memory.Read32(popAddress + 8, 1191724808);
            ctx.R7 = Memory.Read32(popAddress + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
            ctx.R13 = popAddress + 16;
            popAddress = ctx.R13;
            ctx.R1 = Memory.Read32(popAddress, 0);
            ctx.R13 = popAddress + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target other than the caller's return address throws the exception built by
            // JumpError if it lands in this function's 158 bytes from 134329870, and otherwise
            // goes to IndirectJump.
            if ((target & 0xfffffffeU) != returnAddress)
            {
                if ((target & 0xfffffffeU) - 134329870U < 158U)
                    throw Recomp.JumpError("sub_801B60C", 134330012, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
