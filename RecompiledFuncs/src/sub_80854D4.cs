/*
 * Walks the four entries of a table reached through a base pointer stored at a fixed address,
 * keeps those for which EntityIsValid returns a nonzero low byte, and then calls sub_80856C8 on
 * each kept entry in a set order. That order is built on the stack in two four-word lists. The
 * first list holds the valid entries packed to the front and zero-padded. Three passes move its
 * nonzero slots into the second list: first those whose byte at offset 7 of the block pointed to
 * by word +112 is nonzero, then those whose byte at offset 64 of that block equals 65, then all
 * the rest. The final loop passes slot i of the ordered list to sub_80856C8, together with two
 * signed halfwords read from index i of a second table under the same base pointer.
 */
using AGBModern;
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Address: 0x80854D4

        public static void sub_80854D4(RecompContext ctx)
        {
            // The caller's return address with its low (Thumb) bit cleared. The epilogue compares
            // the popped target against it to choose between a plain return and an indirect jump.
            uint r14_entry = ctx.R14 & ~1u;
            // Each block first charges its instruction-fetch cost to the scheduler and runs
            // pending events once the cycle count reaches the next event, so emulated timing
            // advances with the code.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 as five words, with the lowest register at the lowest address.
            // The SequentialSaving subtraction below credits the burst timing of that multi-word
            // store.
            ctx.R13 -= 5u * 4;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R8 is pushed separately through R7, then 32 bytes of locals are reserved. sp+0..15
            // is the first four-slot list, and sp+16..31, whose address is kept in R8, is the
            // second.
            ctx.R7 = ctx.R8;
            ctx.R13 -= 4u;
            Memory.Write32(ctx.R13, ctx.R7);
            ctx.R13 -= 32u;
            // R6 counts entries written to the first list, R5 is the table index and R7 is the
            // next free slot of the first list.
            ctx.R6 = 0;
            ctx.R5 = 0;
            ctx.R0 = ctx.R13 + 16u;
            ctx.R8 = ctx.R0;
            ctx.R7 = ctx.R13;

            // Runs for R5 = 0..3. The exit test after the increment breaks once R5 is
            // signed-greater than 3, so when 3 becomes 4 the loop ends after four passes.
            while (true)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The entry is read from the base pointer plus 79228 plus R5*4; for example, index
                // 2 reads the word at base+79236.
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R0, 0x4A3B4A3Bu);
                ctx.R1 = ctx.R5;
                ctx.R1 <<= 2;
                ctx.R2 = 79228;
                ctx.R0 += ctx.R2;
                ctx.R0 += ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 0xF7BFF7BFu);
                {
                    // Copies the entry into R0 as EntityIsValid's argument and sets the flags the
                    // way an add of zero would.
                    uint a = ctx.R4;
                    uint bVal = 0u;
                    ctx.R0 = a + bVal;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < a; ctx.V = (int)((a ^ ctx.R0) & (bVal ^ ctx.R0)) < 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the return address with its low bit set. If the call starts unwinding
                // and TryResumeAt cannot resume at the even address, this function returns at
                // once.
                ctx.R14 = 134763771u;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134763770u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts: shifting left by 24 leaves zero unless
                // one of bits 0..7 was set.
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    // A valid entry is appended at R7 and counted in R6, so invalid entries leave
                    // no gap in the first list.
                    Memory.Write32(ctx.R7, ctx.R4);
                    ctx.R7 += 4;
                    ctx.R6 = ctx.R6 + 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                ctx.N = ((int)ctx.R5 - (int)(3)) < 0; ctx.Z = (ctx.R5 - (3)) == 0; ctx.V = (int)((ctx.R5 ^ (3)) & (ctx.R5 ^ (ctx.R5 - (3)))) < 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Skipped when all four slots were filled (R6 = 4). Otherwise the slots from index R6
            // up to 3 are zeroed; for example, R6 = 1 clears slots 1, 2 and 3.
            ctx.N = ((int)ctx.R6 - (int)(3)) < 0; ctx.Z = (ctx.R6 - (3)) == 0; ctx.V = (int)((ctx.R6 ^ (3)) & (ctx.R6 ^ (ctx.R6 - (3)))) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0u;
                ctx.R0 = ctx.R6 << 2;
                ctx.R0 += ctx.R13;

                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    {
                        uint addr = ctx.R0;
                        Memory.Write32(addr, ctx.R1);
                        ctx.R0 = addr + 4;
                    }
                    // R6 keeps counting up so the loop stops right after writing slot 3. It is
                    // reset before the sorting passes reuse it.
                    ctx.R6 = ctx.R6 + 1;
                    ctx.N = ((int)ctx.R6 - (int)(3)) < 0; ctx.Z = (ctx.R6 - (3)) == 0; ctx.V = (int)((ctx.R6 ^ (3)) & (ctx.R6 ^ (ctx.R6 - (3)))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // First sorting pass: R2 walks the first list and R3 is the append point in the second
            // list. R5 counts down 3..0 for four passes, and R6 restarts as the count of entries
            // in the second list.
            ctx.R6 = 0u;
            ctx.R4 = 0u;
            ctx.R2 = ctx.R13;
            ctx.R3 = ctx.R8;
            ctx.R5 = 3u;

            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = Loads.Word(ctx.R2, 0xD006D006u);
                // Empty slots are skipped. For a nonempty entry, the word at offset 112 is used as
                // a pointer, and the byte at offset 7 of its target decides whether the entry goes
                // first.
                ctx.Z = ctx.R1 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R1 + 112, 0x28002800u);
                    ctx.R0 = Memory.Read8(ctx.R0 + 7, 0xD002D002u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 1, 0);
                        // The slot is cleared (R4 is 0) before the entry is appended, so no later
                        // pass can move the same entry again.
                        Memory.Write32(ctx.R2, ctx.R4);
                        {
                            uint addr = ctx.R3;
                            Memory.Write32(addr, ctx.R1);
                            ctx.R3 = addr + 4;
                        }
                        ctx.R6 = ctx.R6 + 1;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 4;
                // Decrement-and-test exits once R5 goes negative: passes run for 3, 2, 1 and 0,
                // and the decrement from 0 to -1 breaks.
                ctx.R5 = ctx.R5 - 1;
                ctx.N = ((int)ctx.R5 - (int)(0)) < 0; ctx.V = (int)((ctx.R5 ^ (0)) & (ctx.R5 ^ (ctx.R5 - (0)))) < 0;
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The second pass continues appending at R8 + R6*4, after the entries the first pass
            // placed; for example, one earlier match puts the next one at R8+4.
            ctx.R4 = 0u;
            ctx.R2 = ctx.R13;
            ctx.R0 = ctx.R6 << 2;
            ctx.R1 = ctx.R8;
            ctx.R3 = ctx.R0 + ctx.R1;
            ctx.R5 = 3u;

            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = Loads.Word(ctx.R2, 0xD007D007u);
                ctx.Z = ctx.R1 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R0 = Loads.Word(ctx.R1 + 112, 0x78007800u);
                    ctx.R0 = ctx.R0 + 64;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD102D102u);
                    // Only a byte exactly equal to 65, at offset 64 of the pointed-to block,
                    // selects the entry in this pass.
                    ctx.Z = (ctx.R0 - 65) == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 1, 0);
                        Memory.Write32(ctx.R2, ctx.R4);
                        {
                            uint addr = ctx.R3;
                            Memory.Write32(addr, ctx.R1);
                            ctx.R3 = addr + 4;
                        }
                        ctx.R6 = ctx.R6 + 1;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 4;
                ctx.R5 = ctx.R5 - 1;
                ctx.N = ((int)ctx.R5 - (int)(0)) < 0; ctx.V = (int)((ctx.R5 ^ (0)) & (ctx.R5 ^ (ctx.R5 - (0)))) < 0;
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R3 = 0u;
            // The last pass appends every slot that is still nonzero, keeping first-list order,
            // and clears it with R3 = 0. Afterwards R6 counts every valid entry, at most four,
            // since each entry was moved exactly once.
            ctx.R2 = ctx.R13;
            ctx.R0 = ctx.R6 << 2;
            ctx.R0 = ctx.R0 + ctx.R8;
            ctx.R5 = 3u;

            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = Loads.Word(ctx.R2, 0xD002D002u);
                ctx.Z = ctx.R1 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 1, 0);
                    Memory.Write32(ctx.R2, ctx.R3);
                    {
                        uint addr = ctx.R0;
                        Memory.Write32(addr, ctx.R1);
                        ctx.R0 = addr + 4;
                    }
                    ctx.R6 = ctx.R6 + 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 4;
                ctx.R5 = ctx.R5 - 1;
                ctx.N = ((int)ctx.R5 - (int)(0)) < 0; ctx.V = (int)((ctx.R5 ^ (0)) & (ctx.R5 ^ (ctx.R5 - (0)))) < 0;
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Same padding rule as for the first list: skipped when R6 is 4, otherwise slots R6..3
            // of the second list are zeroed so the final loop sees only entries or zeros.
            ctx.N = ((int)ctx.R6 - (int)(3)) < 0; ctx.Z = (ctx.R6 - (3)) == 0; ctx.V = (int)((ctx.R6 ^ (3)) & (ctx.R6 ^ (ctx.R6 - (3)))) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0u;
                ctx.R0 = ctx.R6 << 2;
                ctx.R0 = ctx.R0 + ctx.R8;

                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    {
                        uint addr = ctx.R0;
                        Memory.Write32(addr, ctx.R1);
                        ctx.R0 = addr + 4;
                    }
                    ctx.R6 = ctx.R6 + 1;
                    ctx.N = ((int)ctx.R6 - (int)(3)) < 0; ctx.Z = (ctx.R6 - (3)) == 0; ctx.V = (int)((ctx.R6 ^ (3)) & (ctx.R6 ^ (ctx.R6 - (3)))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Final loop: R4 walks the ordered list and R5 is the slot index 0..3, which also
            // indexes the second table.
            ctx.R5 = 0u;
            ctx.R4 = ctx.R8;

            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = ctx.R5 << 2;
                ctx.R3 = Loads.Word(ctx.R4, 0xD00DD00Du);
                ctx.Z = ctx.R3 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 2, 4, 1, 4);
                    // For a nonempty slot, the signed halfwords at base+57888+R5*4 and
                    // base+57890+R5*4 go into R1 and R2, and the entry into R0, as arguments for
                    // sub_80856C8. R6 is zeroed only to serve as the register offset of the loads.
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 0x4A0C4A0Cu);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R2 = 57888u;
                    ctx.R1 = ctx.R0 + ctx.R2;
                    ctx.R6 = 0u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 0x18801880u);
                    ctx.R2 = ctx.R2 + 2;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R6 = 0u;
                    ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R6, 0xF000F000u);
                    {
                        uint a = ctx.R3;
                        uint bVal = 0u;
                        ctx.R0 = a + bVal;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < a; ctx.V = (int)((a ^ ctx.R0) & (bVal ^ ctx.R0)) < 0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134763973u;
                    Funcs.sub_80856C8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134763972u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 4;
                ctx.R5 = ctx.R5 + 1;
                // The carry flag is also set here, but the exit test reads only Z, N and V; the
                // loop runs four passes, as in the first loop.
                ctx.N = ((int)ctx.R5 - (int)(3)) < 0; ctx.Z = (ctx.R5 - (3)) == 0; ctx.C = ctx.R5 >= (3); ctx.V = (int)((ctx.R5 ^ (3)) & (ctx.R5 ^ (ctx.R5 - (3)))) < 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Frees the 32 bytes of locals, pops the saved R8 value through R3, then R4–R7, and
            // finally the return address into R0, mirroring the push order of the prologue.
            ctx.R13 = ctx.R13 + 32;
            ctx.R3 = Memory.Read32(ctx.R13, 0xBCF0BCF0u);
            ctx.R13 += 4;
            ctx.R8 = ctx.R3;
            ctx.R4 = Memory.Read32(ctx.R13, 0x47004700u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47004700u);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16;
            ctx.R0 = Memory.Read32(ctx.R13, 0xB418B418u);
            ctx.R13 += 4;
            {
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                // A target equal to the entry return address simply returns to the caller. A
                // target inside this function's own address range raises JumpError, and any other
                // target is dispatched by IndirectJump.
                if ((target & ~1u) != r14_entry)
                {
                    if ((target & ~1u) >= 0x80854D6u && (target & ~1u) < 0x80855E4u)
                        throw Recomp.JumpError("sub_80854D4", 134763990u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
