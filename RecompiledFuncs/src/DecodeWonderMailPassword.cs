/*
 * Checks a 24-byte password in guest memory and, if it passes, unpacks it into the record at R1,
 * returning 1 in R0 on success and 0 on failure. The input is copied to sp+40 and reordered
 * through a ROM byte table into sp+16. It then goes to sub_803D110 with sp as the second buffer
 * and is checked against a byte sum stored at sp[0]. Only then do InitBitReader,
 * ReadWonderMailBits and FinishBitSerializer run in that order over sp+1. Cycle costs are added
 * throughout so HandleEvents runs whenever Cycles reaches NextEvent.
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
    public static void DecodeWonderMailPassword(RecompContext ctx)
    {
        // The return address is kept with bit 0 cleared so the link register popped at the end can
        // be compared with it; a match means an ordinary return.
        uint returnAddress = ctx.R14 & ~1U;
        SchedulerT.Cycles += CPUTiming.ROMFetch(11, 2, 2, 0, 0);
        // Pending scheduler events run before the body once Cycles reaches NextEvent; the same
        // check repeats at the top of every loop iteration.
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
        {
            LibRecomp.Recomp.HandleEvents(ctx);
        }
        // Pushes R4-R7 and the link register as five words below sp, lowest register at the lowest
        // address; SequentialSaving then lowers the charged cost for the sequential accesses.
        uint sp = ctx.R13;
        uint addr = sp - 20;
        Memory.Write32(addr, ctx.R4);
        Memory.Write32(addr + 4, ctx.R5);
        Memory.Write32(addr + 8, ctx.R6);
        Memory.Write32(addr + 12, ctx.R7);
        Memory.Write32(addr + 16, ctx.R14);
        SchedulerT.Cycles -= CPUTiming.SequentialSaving(addr, 5);
        ctx.R13 = sp - 20;
        // Thumb PUSH takes only low registers, so R8-R10 are copied into R5-R7 and pushed as a
        // second three-word block; the epilogue restores them through R3-R5.
        ctx.R7 = ctx.R10;
        ctx.R6 = ctx.R9;
        ctx.R5 = ctx.R8;
        sp = ctx.R13;
        addr = sp - 12;
        Memory.Write32(addr, ctx.R5);
        Memory.Write32(addr + 4, ctx.R6);
        Memory.Write32(addr + 8, ctx.R7);
        SchedulerT.Cycles -= CPUTiming.SequentialSaving(addr, 3);
        ctx.R13 = sp - 12;
        // The 80-byte frame holds the checksum byte and payload at sp+0, reordered bytes at sp+16,
        // the copied input at sp+40 and the bit reader state at sp+64.
        ctx.R13 = ctx.R13 - 80;
        // R2 keeps the input pointer and R9 the output record across calls; R6 starts the checksum
        // at 0.
        ctx.R2 = ctx.R0;
        ctx.R9 = ctx.R1;
        ctx.R6 = 0;
        ctx.R4 = ctx.R13 + 40;
        ctx.R0 = ctx.R4;
        uint v0 = ctx.R2;
        uint v1 = 0;
        uint v2 = v0 + v1;
        ctx.C = v2 < v0;
        ctx.V = (int)((v0 ^ v2) & (v1 ^ v2)) < 0;
        ctx.R1 = v2;
        uint v3 = 0x18;
        ctx.N = (int)v3 < 0;
        ctx.Z = v3 == 0;
        ctx.R2 = v3;
        SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The return address carries bit 0 set for Thumb; the resume check after the call uses it
        // with the bit cleared, so 134468471 becomes 134468470.
        ctx.R14 = 134468471;
        // Copies 0x18 = 24 bytes from the input (R1) to sp+40 (R0).
        Funcs.MemoryCopy8(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134468470))
        {
            return;
        }
        SchedulerT.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
        // R4 and R12 point at the ROM byte table at 0x080F4426, R8 at the copied input and R10 at
        // the destination sp+16; R2 is the index i, running from 0 to 23.
        ctx.R2 = 0;
        ctx.R8 = ctx.R4;
        ctx.R5 = ctx.R13 + 16;
        ctx.R4 = 0x080F4426;
        ctx.R12 = ctx.R4;
        ctx.R10 = ctx.R5;
        while (true)
        {
            SchedulerT.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            ctx.R1 = 0;
            // The source index for slot i comes from table[i]: a zero byte leaves R1 at 0,
            // otherwise the inner loop counts R1 up until it equals table[i] or passes 23.
            ctx.R3 = ctx.R12;
            ctx.R0 = ctx.R2 + ctx.R3;
            ctx.R3 = ctx.R2 + 1;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD006D006);
            uint v4 = ctx.R1;
            uint v5 = ctx.R0;
            uint v6 = v4 - v5;
            ctx.Z = v6 == 0;
            if (ctx.Z)
            {
                SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                SchedulerT.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R2 + ctx.R4;
                // The same table byte is re-read on every pass. For table[i] = 5, R1 stops at 5;
                // for a value of 24 or more, R1 reaches 24 and the range test ends the loop.
                while (true)
                {
                    SchedulerT.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = ctx.R1 + 1;
                    uint v7 = ctx.R1;
                    uint v8 = 0x17;
                    uint v9 = v7 - v8;
                    ctx.N = ((int)v9) < 0;
                    ctx.Z = v9 == 0;
                    ctx.V = ((((v7 ^ v8) & (v7 ^ v9)) & 0x80000000) != 0);
                    // !Z && N == V is a signed greater-than test. With R1 = 24, 24 - 23 = 1 leaves
                    // Z, N and V all clear, so the loop exits.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    SchedulerT.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R7 = Memory.Read8(ctx.R0, 0xD1F9D1F9);
                    uint v10 = ctx.R1;
                    uint v11 = ctx.R7;
                    uint v12 = v10 - v11;
                    ctx.Z = v12 == 0;
                    if (ctx.Z)
                    {
                        break;
                    }
                    SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            SchedulerT.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
            // This is a gather: sp[16 + i] = copy[R1], so each table entry names which input byte
            // lands in output slot i.
            ctx.R7 = ctx.R10;
            ctx.R0 = ctx.R7 + ctx.R2;
            ctx.R1 = ctx.R1 + ctx.R8;
            ctx.R1 = Memory.Read8(ctx.R1, 0x1C1A1C1A);
            Memory.Write8(ctx.R0, (byte)(ctx.R1));
            ctx.R2 = ctx.R3;
            uint v13 = ctx.R2;
            uint v14 = 0x17;
            uint v15 = v13 - v14;
            ctx.N = ((int)v15) < 0;
            ctx.Z = v15 == 0;
            ctx.V = ((((v13 ^ v14) & (v13 ^ v15)) & 0x80000000) != 0);
            // The loop exits once the incremented index passes 23, after 24 bytes have been
            // written.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                break;
            }
            SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        SchedulerT.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // sub_803D110 gets the reordered bytes at sp+16, the buffer at sp and a length of 24; only
        // the low byte of its R0 result is tested.
        uint v16 = ctx.R5;
        uint v17 = 0;
        uint v18 = v16 + v17;
        ctx.C = v18 < v16;
        ctx.V = (int)((v16 ^ v18) & (v17 ^ v18)) < 0;
        ctx.R0 = v18;
        ctx.R1 = ctx.R13;
        uint v19 = 0x18;
        ctx.N = (int)v19 < 0;
        ctx.Z = v19 == 0;
        ctx.R2 = v19;
        SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134468537;
        Funcs.sub_803D110(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134468536))
        {
            return;
        }
        SchedulerT.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Shifting left by 24 leaves only the low byte for the zero test; a zero byte goes
        // straight to the 0 result.
        ctx.R0 = ctx.R0 << 24;
        uint v20 = ctx.R0;
        uint v21 = 0;
        uint v22 = v20 - v21;
        ctx.Z = v22 == 0;
        ctx.C = v20 >= v21;
        ctx.V = (int)((v20 ^ v21) & (v20 ^ v22)) < 0;
        bool decoded = false;
        if (ctx.Z)
        {
            SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            SchedulerT.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Checksum: for i = 1 to 14, R6 = (R6 + sp[i] + i) & 0xFF, with the shift pair doing
            // the mod 256. For example, bytes 3 and 7 at i = 1 and 2 give 4 and then 4 + 7 + 2 =
            // 13.
            ctx.R2 = 0x1;
            while (true)
            {
                SchedulerT.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R1 = ctx.R13;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 0x18301830);
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R6 + ctx.R0;
                ctx.R0 = ctx.R0 << 24;
                ctx.R6 = ctx.R0 >> 24;
                ctx.R2 = ctx.R2 + 1;
                uint v23 = ctx.R2;
                uint v24 = 0xE;
                uint v25 = v23 - v24;
                ctx.N = ((int)v25) < 0;
                ctx.Z = v25 == 0;
                ctx.V = ((((v23 ^ v24) & (v23 ^ v25)) & 0x80000000) != 0);
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            SchedulerT.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = ctx.R13;
            // The byte stored at sp[0] must equal the computed sum; any mismatch gives the 0
            // result.
            ctx.R0 = Memory.Read8(ctx.R0, 0xD111D111);
            uint v26 = ctx.R0;
            uint v27 = ctx.R6;
            uint v28 = v26 - v27;
            ctx.Z = v28 == 0;
            ctx.C = v26 >= v27;
            ctx.V = (int)((v26 ^ v27) & (v26 ^ v28)) < 0;
            if (!ctx.Z)
            {
                SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                SchedulerT.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // InitBitReader gets the reader state at sp+64, the data at sp+1 (R1 still holds
                // sp from the sum loop) and 12. ReadWonderMailBits then receives the same state
                // with the output record from R9, and FinishBitSerializer closes it.
                ctx.R4 = ctx.R13 + 64;
                ctx.R1 = ctx.R1 + 1;
                uint v29 = ctx.R4;
                uint v30 = 0;
                uint v31 = v29 + v30;
                ctx.C = v31 < v29;
                ctx.V = (int)((v29 ^ v31) & (v30 ^ v31)) < 0;
                ctx.R0 = v31;
                uint v32 = 0xC;
                ctx.N = (int)v32 < 0;
                ctx.Z = v32 == 0;
                ctx.R2 = v32;
                SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134468585;
                Funcs.InitBitReader(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134468584))
                {
                    return;
                }
                SchedulerT.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint v33 = ctx.R4;
                uint v34 = 0;
                uint v35 = v33 + v34;
                ctx.N = (int)v35 < 0;
                ctx.Z = v35 == 0;
                ctx.C = v35 < v33;
                ctx.V = (int)((v33 ^ v35) & (v34 ^ v35)) < 0;
                ctx.R0 = v35;
                ctx.R1 = ctx.R9;
                SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134468593;
                Funcs.ReadWonderMailBits(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134468592))
                {
                    return;
                }
                SchedulerT.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint v36 = ctx.R4;
                uint v37 = 0;
                uint v38 = v36 + v37;
                ctx.N = (int)v38 < 0;
                ctx.Z = v38 == 0;
                ctx.C = v38 < v36;
                ctx.V = (int)((v36 ^ v38) & (v37 ^ v38)) < 0;
                ctx.R0 = v38;
                SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134468599;
                Funcs.FinishBitSerializer(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134468598))
                {
                    return;
                }
                SchedulerT.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint v39 = 0x1;
                ctx.N = (int)v39 < 0;
                ctx.Z = v39 == 0;
                ctx.R0 = v39;
                SchedulerT.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Sets the flag so the shared epilogue keeps R0 = 1 rather than the 0 written on
                // every failure path.
                decoded = true;
            }
        }
        if (!decoded)
        {
            SchedulerT.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint v40 = 0;
            ctx.N = (int)v40 < 0;
            ctx.Z = v40 == 0;
            ctx.R0 = v40;
        }
        SchedulerT.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
        // Unwinding runs in reverse order: the 80-byte frame is dropped, three words are popped
        // into R3-R5 and moved to R8-R10, R4-R7 are popped, and the saved link register becomes
        // the jump target.
        ctx.R13 = ctx.R13 + 80;
        uint v41 = ctx.R13;
        uint v42 = v41;
        ctx.R3 = Memory.Read32(v42, 0x46A146A1);
        ctx.R4 = Memory.Read32(v42 + 4, 0x46A146A1);
        ctx.R5 = Memory.Read32(v42 + 8, 0x46A146A1);
        SchedulerT.Cycles -= CPUTiming.SequentialSaving(v42, 3);
        ctx.R13 = v41 + 12;
        ctx.R8 = ctx.R3;
        ctx.R9 = ctx.R4;
        ctx.R10 = ctx.R5;
        uint v43 = ctx.R13;
        uint v44 = v43;
        ctx.R4 = Memory.Read32(v44, 0x47084708);
        ctx.R5 = Memory.Read32(v44 + 4, 0x47084708);
        ctx.R6 = Memory.Read32(v44 + 8, 0x47084708);
        ctx.R7 = Memory.Read32(v44 + 12, 0x47084708);
        SchedulerT.Cycles -= CPUTiming.SequentialSaving(v44, 4);
        ctx.R13 = v43 + 16;
        uint v45 = ctx.R13;
        uint v46 = v45;
        ctx.R1 = Memory.Read32(v46, 0x0);
        ctx.R13 = v45 + 4;
        uint target = ctx.R1;
        SchedulerT.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
        // A target equal to the saved return address simply returns. A target inside this method's
        // own address range raises JumpError; the unsigned subtraction makes lower addresses wrap
        // large and fail that test. Any other target goes to IndirectJump.
        if ((target & ~1U) != returnAddress)
        {
            if ((target & ~1U) - 134468442 < 0xB8) throw LibRecomp.Recomp.JumpError("DecodeWonderMailPassword", 134468624, target);
            LibRecomp.Recomp.IndirectJump(ctx, target);
        }
    }
}
}
