/*
 * Runs a routine over the register file in a RecompContext. It saves R4–R6 and the return address
 * on the emulated stack and keeps the incoming R0 in R6. It then makes sure the word at 0x203b0cc
 * holds a fresh block from MemoryAlloc, cleared with MemoryClear8 over 0x1a18 bytes, calling
 * sub_800DB7C first when that word was already nonzero. It fills a 32-entry table in the block
 * with -1, stores the incoming R0 at block+0x1a04, and calls sub_800ED38 and sub_800F034. If the
 * word at block+0x1a04 is then 0 or 1, it passes one of two addresses to
 * Call_OpenFileAndGetFileDataPtr, and for a nonzero result calls sub_8005610 and CloseFile.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes its argument in ctx.R0 and leaves by jumping to the address it pushed from R14. On
        /// the normal exit path, R4–R6 and R13 get back their entry values.
        /// </summary>
        public static void sub_800DAC0(RecompContext ctx)
        {
            // The entry return address with bit 0 cleared, captured before any call below
            // overwrites R14. The exit compares the popped address with it to choose between a
            // plain return and Recomp.IndirectJump.
            uint target = ctx.R14 & 0xFFFFFFFEu;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            // Pending scheduler events are handled here once the cycle count reaches NextEvent,
            // before any memory access is made.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            {
                // Pushes R4, R5, R6 and R14 as four consecutive words from SP-16 to SP-4, lowest
                // register at the lowest address. The sequential discount is subtracted once for
                // all four stores, and SP is lowered only after the writes.
                uint addr = ctx.R13;
                Memory.Write32(addr - 0x10u, ctx.R4);
                Memory.Write32(addr - 0xCu, ctx.R5);
                Memory.Write32(addr - 0x8u, ctx.R6);
                Memory.Write32(addr - 0x4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 0x10u, 4);
                ctx.R13 = addr - 0x10u;
            }
            // R6 keeps the caller's R0 across the calls below, since R0 is reused for arguments
            // and results.
            ctx.R6 = ctx.R0;
            ctx.R5 = 0x203b0ccu;
            // R5 holds the slot address for the rest of the function, and the word now in the slot
            // is compared with zero.
            ctx.R0 = Loads.Word(ctx.R5, 0xd001d001u);
            {
                uint a = ctx.R0; uint b = 0u; var r = unchecked(a - b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b; ctx.V = ((int)((a ^ b) & (a ^ r))) < 0;
            }
            // A zero slot skips sub_800DB7C, and any nonzero word makes it run first.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address after the call with bit 0 set, and the resume check uses
                // the same address with bit 0 clear. If unwinding cannot resume here, the function
                // returns at once without popping its stack frame.
                ctx.R14 = 0x800dad1u;
                sub_800DB7C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800dad0u)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // R4 = 0x1a18 is used twice: as R0 for MemoryAlloc and as R1 for MemoryClear8.
            ctx.R4 = 0x1a18u;
            {
                uint a = ctx.R4; uint b = (0u); var r = unchecked(a + b); ctx.C = r < a; ctx.V = ((int)((a ^ r) & (b ^ r))) < 0; ctx.R0 = r;
            }
            {
                uint r = 0xbu; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.R1 = r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800dadbu;
            MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800dadau)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // The R0 result of MemoryAlloc is stored into the slot. MemoryClear8 then receives
            // that same pointer in R0, because only R1 changes in between.
            Memory.Write32(ctx.R5, ctx.R0);
            {
                uint a = ctx.R4; uint b = (0u); var r = unchecked(a + b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = ((int)((a ^ r) & (b ^ r))) < 0; ctx.R1 = r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800dae3u;
            MemoryClear8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800dae2u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            // Reloads the block pointer from the slot into R1, which then serves as the table
            // cursor.
            ctx.R1 = Loads.Word(ctx.R5, 0x18881888u);
            ctx.R2 = 0x1a04u;
            ctx.R0 = ctx.R1 + ctx.R2;
            // The caller's argument lands at block+0x1a04, the same offset that is read back after
            // sub_800F034.
            Memory.Write32(ctx.R0, ctx.R6);
            ctx.R2 = 0x1u;
            // R2 = 0 - 1 = 0xFFFFFFFF, the value written to every table entry.
            ctx.R2 = 0u - ctx.R2;
            ctx.R0 = 0x1fu;
            // R0 starts at 0x1f and is decremented before the signed test, so writes happen as R0
            // goes from 30 to -1, and the loop exits when N != V (signed below zero), making 32
            // writes. Each write goes to R1+4, and R1 advances by 0xd0 each time: block+0x4,
            // block+0xd4, and so on up to block+0x1934. Since 32 × 0xd0 = 0x1a00, the writes stay
            // below the word at 0x1a04.
            do
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Events are checked on every iteration, so the loop does not run far past
                // NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                Memory.Write32(ctx.R1 + 4u, ctx.R2);
                ctx.R0 = ctx.R0 - 0x1u;
                ctx.R1 = ctx.R1 + 0xd0u;
                {
                    uint a = ctx.R0; uint b = 0u; var r = unchecked(a - b); ctx.N = (int)r < 0; ctx.V = ((int)((a ^ b) & (a ^ r))) < 0;
                }
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // R0 = R6 hands the caller's argument to sub_800ED38. sub_800F034 gets whatever R0
                // sub_800ED38 leaves behind.
                uint a = ctx.R6; uint b = (0u); var r = unchecked(a + b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = ((int)((a ^ r) & (b ^ r))) < 0; ctx.R0 = r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800db01u;
            sub_800ED38(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800db00u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800db05u;
            sub_800F034(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800db04u)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            // Re-reads the slot and then the word at block+0x1a04 from memory, so any change the
            // two callees made to either one is seen here.
            ctx.R0 = 0x203b0ccu;
            ctx.R0 = Loads.Word(ctx.R0, 0x18401840u);
            ctx.R1 = 0x1a04u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 0xd01cd01cu);
            {
                uint a = ctx.R0; uint b = 0u; var r = unchecked(a - b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b; ctx.V = ((int)((a ^ b) & (a ^ r))) < 0;
            }
            // The value 0 takes the 0x80b9c74 path, the value 1 takes the 0x80b9c6c path in the
            // else branch, and any other value takes neither.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                ctx.R0 = 0x80b9c74u;
                ctx.R1 = 0x09740000u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800db55u;
                Call_OpenFileAndGetFileDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800db54u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R4 keeps the returned pointer, and a zero result skips both sub_8005610 and
                // CloseFile.
                ctx.R4 = ctx.R0;
                {
                    uint a = ctx.R4; uint b = 0u; var r = unchecked(a - b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b; ctx.V = ((int)((a ^ b) & (a ^ r))) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = 0x92u;
                    {
                        // Shifting 0x92 left by 2 gives R1 = 0x248. C takes bit 30 of the old
                        // value, the last bit shifted out, which is 0 here.
                        uint r = ctx.R1 << 0x2; ctx.C = (ctx.R1 & 0x40000000u) != 0; ctx.R1 = r;
                    }
                    ctx.R2 = 0x1fu;
                    {
                        uint r = (0u); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.R3 = r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800db67u;
                    // Called with R0 = the returned pointer (unchanged since the call), R1 =
                    // 0x248, R2 = 0x1f and R3 = 0.
                    sub_8005610(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800db66u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // R0 = R4 passes the same pointer to CloseFile.
                        uint a = ctx.R4; uint b = (0u); var r = unchecked(a + b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = ((int)((a ^ r) & (b ^ r))) < 0; ctx.R0 = r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800db6du;
                    CloseFile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800db6cu)) return;
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Compares the word with 1, so Z is set only on equality.
                    uint a = ctx.R0; uint b = 0x1u; var r = unchecked(a - b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b; ctx.V = ((int)((a ^ b) & (a ^ r))) < 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                    ctx.R0 = 0x80b9c6cu;
                    ctx.R1 = 0x09740000u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800db1fu;
                    Call_OpenFileAndGetFileDataPtr(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800db1eu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Follows the same sequence as the zero case and differs only in the address
                    // passed in R0.
                    ctx.R4 = ctx.R0;
                    {
                        uint a = ctx.R4; uint b = 0u; var r = unchecked(a - b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b; ctx.V = ((int)((a ^ b) & (a ^ r))) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R1 = 0x92u;
                        {
                            uint r = ctx.R1 << 0x2; ctx.C = (ctx.R1 & 0x40000000u) != 0; ctx.R1 = r;
                        }
                        ctx.R2 = 0x1fu;
                        {
                            uint r = (0u); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.R3 = r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x800db31u;
                        sub_8005610(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800db30u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint a = ctx.R4; uint b = (0u); var r = unchecked(a + b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = ((int)((a ^ r) & (b ^ r))) < 0; ctx.R0 = r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x800db37u;
                        CloseFile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800db36u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Pops R4, R5 and R6 from SP, SP+4 and SP+8 and raises SP by 12, matching the push
            // order.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr + 0x0u, 0x47004700u);
                ctx.R5 = Memory.Read32(addr + 0x4u, 0x47004700u);
                ctx.R6 = Memory.Read32(addr + 0x8u, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = addr + 0xCu;
            }
            {
                // The pushed R14 word is popped into R0 and then used as the jump address.
                uint addr = ctx.R13;
                ctx.R0 = Memory.Read32(addr + 0x0u, 0u);
                ctx.R13 = addr + 0x4u;
            }
            {
                uint t = ctx.R0;
                // Bit 0 of the popped value selects the instruction-set state for the jump cost,
                // as in an ARM BX.
                Scheduler.Cycles += CPUTiming.JumpCycles(t, (t & 1u) != 0u);
                // A match with the entry return address simply returns to the caller. A mismatch
                // that falls inside this function's own range, 0x800DAC2–0x800DB7B, throws
                // Recomp.JumpError, and any other address is dispatched through
                // Recomp.IndirectJump.
                if ((t & ~1u) != target)
                {
                    if ((t & ~1u) >= 0x800DAC2u && (t & ~1u) <= 0x800DB7Bu) throw Recomp.JumpError("sub_800DAC0", 0x800DB70u, t);
                    Recomp.IndirectJump(ctx, t);
                }
            }
        }
    }
}
