/*
 * Looks up a record by the index that sub_800E2C0 returns and, unless that index is -1, stores
 * into the record values read through the pointers passed in R1 and R2. Records are 0xD0 bytes
 * apart, starting at the address held in the word at 0x203B0CC. R4 and R5 carry the two pointers
 * across the call and are restored from the stack before the routine jumps to the saved return
 * address, which ends up in R0.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_800E698(RecompContext ctx)
        {
            // The return address with its low bit cleared; if the address popped at the end equals
            // it, the method simply returns to its caller.
            uint tgt = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint sptr = ctx.R13;
            // Pushes R4, R5 and R14 as a 12-byte frame, lowest address first; R13 is lowered only
            // after the three stores, and the epilogue pops them back in the same order.
            uint saddr = sptr - 12;
            Memory.Write32(saddr + 0, ctx.R4);
            Memory.Write32(saddr + 4, ctx.R5);
            Memory.Write32(saddr + 8, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(saddr, 3);
            ctx.R13 = sptr - 12;
            // R4 and R5 take copies of R1 and R2 so the pointers outlive the call below; adding
            // zero also sets N and Z from R2 and clears C and V.
            ctx.R4 = ctx.R1;
            {
                uint op1 = ctx.R2;
                uint op2 = 0x0;
                uint res = op1 + op2;
                ctx.N = unchecked((int)res < 0);
                ctx.Z = res == 0;
                ctx.C = res < op1;
                ctx.V = ((op1 ^ res) & (op2 ^ res)) >> 31 != 0;
                ctx.R5 = res;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return site with its low bit set; after the call, if unwinding is in
            // progress and resuming at that site fails, the method returns at once without
            // touching any record.
            ctx.R14 = 0x800E6A3u;
            Funcs.sub_800E2C0(ctx);
            if (IsUnwinding && !TryResumeAt(0x800E6A2u)) return;
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R3 = 0x1;
            // R3 becomes 0xFFFFFFFF (-1), the value tested both against the call's result here and
            // against the record's word at offset 32 below.
            ctx.R3 = 0u - ctx.R3;
            {
                uint op1 = ctx.R1;
                uint op2 = ctx.R3;
                uint res = op1 - op2;
                ctx.N = unchecked((int)res < 0);
                ctx.Z = res == 0;
                ctx.C = op1 >= op2;
                ctx.V = ((op1 ^ op2) & (op1 ^ res)) >> 31 != 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 4 + ROMFetch(2, 1, 3, 3, 3);
                ctx.R2 = 0x203B0CCu;
                ctx.R0 = 0xD0;
                // Record address = base word at 0x203B0CC + index * 0xD0; for index 2 the offset
                // is 0x1A0 (416).
                Scheduler.Cycles += Multiply(ctx.R1);
                {
                    uint result = ctx.R0 * ctx.R1;
                    ctx.R1 = result;
                }
                ctx.R0 = Word(ctx.R2, 0x68206820u);
                ctx.R1 = ctx.R0 + ctx.R1;
                ctx.R0 = Word(ctx.R4, 0x6A086A08u);
                // The word that R4 points to is copied into offset 24 of the selected record.
                Memory.Write32(ctx.R1 + 24, ctx.R0);
                ctx.R0 = Word(ctx.R1 + 32, 0xD005D005u);
                {
                    uint op1 = ctx.R0;
                    uint op2 = ctx.R3;
                    uint res = op1 - op2;
                    ctx.N = unchecked((int)res < 0);
                    ctx.Z = res == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = ((op1 ^ op2) & (op1 ^ res)) >> 31 != 0;
                }
                // When the record's word at offset 32 is -1, the halfwords at offsets 28 and 30
                // are both zeroed; otherwise the word that R5 points to is stored at offset 28.
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 1, 0);
                    ctx.R0 = 0;
                    ctx.N = unchecked((int)ctx.R0 < 0);
                    ctx.Z = ctx.R0 == 0;
                    Memory.Write16(ctx.R1 + 28, (ushort)ctx.R0);
                    Memory.Write16(ctx.R1 + 30, (ushort)ctx.R0);
                }
                else
                {
                    Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 1, 1);
                    ctx.R0 = Word(ctx.R5, 0xE005E005u);
                    Memory.Write32(ctx.R1 + 28, ctx.R0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 0x47004700u);
                ctx.R5 = Memory.Read32(sp + 4, 0x47004700u);
                Scheduler.Cycles -= SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
            }
            {
                uint sp = ctx.R13;
                // The popped return address lands in R0, so the value R0 held above is not passed
                // back to the caller.
                ctx.R0 = Memory.Read32(sp, 0xB500B500u);
                ctx.R13 = sp + 4;
            }
            {
                uint dest = ctx.R0;
                Scheduler.Cycles += JumpCycles(dest, (dest & 1u) != 0);
                // A destination other than the caller's return address goes through IndirectJump,
                // except one inside this routine's own range 0x800E69A to 0x800E6D7, which raises
                // JumpError.
                if ((dest & ~1u) != tgt)
                {
                    if ((dest & ~1u) - 0x800E69Au < 0x3Eu) throw JumpError("sub_800E698", 0x800E6D6u, dest);
                    IndirectJump(ctx, dest);
                }
            }
        }
    }
}
