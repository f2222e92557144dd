/*
 * Allocates a block through MemoryAlloc, then stores its pointer in the word at 0x0203B2B8 and
 * stores the caller's R0 at offset 24 of that block. It then finds the index i, from 0 to 412, for
 * which the word at 0x0203B45C plus i*88 equals that argument, and stores i as a halfword at
 * offset 10. It clears offsets 112–123 and the byte at offset 8, calls SetPartyListMenuState with
 * 0 and returns 1 in R0. R4–R6 and the return address live on the stack at R13 across both calls.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void CreatePartyListMenu(LibRecomp.RecompContext ctx)
        {
            // Kept so the return address popped at the end can be compared with it.
            var __return_address = ctx.R14;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, unchecked(0), unchecked(1));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5, R6 and R14 as four consecutive words, lowest first; the pops at
                // the end read them back in this layout.
                var old_sp = ctx.R13;
                var new_sp = unchecked(old_sp - 16);
                Memory.Write32(unchecked((uint)(new_sp + 0)), ctx.R4);
                Memory.Write32(unchecked((uint)(new_sp + 4)), ctx.R5);
                Memory.Write32(unchecked((uint)(new_sp + 8)), ctx.R6);
                Memory.Write32(unchecked((uint)(new_sp + 12)), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(new_sp, 4);
                ctx.R13 = (uint)(old_sp - 16);
            }
            {
                // Keeps the R0 argument in R4 while R0 and R1 are loaded with MemoryAlloc's
                // inputs.
                var tmp0 = ctx.R0;
                var tmp1 = 0u;
                ctx.R4 = unchecked(tmp0 + tmp1);
                ctx.V = unchecked((int)((tmp0 ^ ctx.R4) & (tmp1 ^ ctx.R4))) < 0;
            }
            ctx.R6 = unchecked(0x0203B2B8);
            // R0 = 0xA0 << 2 = 640 and R1 = 8 are the values handed to MemoryAlloc; C takes bit 30
            // of 0xA0, which is 0.
            ctx.R0 = unchecked(0xA0);
            ctx.C = (ctx.R0 & (1 << 30)) != 0;
            ctx.R0 = unchecked(ctx.R0 << 2);
            ctx.R1 = unchecked(0x08);
            ctx.N = unchecked((int)ctx.R1) < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, unchecked(0), unchecked(0));
            // If Recomp is unwinding and cannot resume at the address after the call, the method
            // returns at once with its frame still pushed.
            ctx.R14 = 0x08025F05;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08025F04))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            // The returned pointer is published at 0x0203B2B8, where the loop and the code after
            // it reload it.
            ctx.R1 = unchecked(ctx.R0);
            Memory.Write32(unchecked((uint)(ctx.R6 + 0)), ctx.R1);
            Memory.Write32(unchecked((uint)(ctx.R1 + 24)), ctx.R4);
            ctx.R5 = unchecked(0);
            ctx.R0 = unchecked(0x0203B45C);
            ctx.R0 = Loads.Word(ctx.R0, 0xD107D107);
            // An argument equal to the base word itself means index 0 and skips the search.
            ctx.Z = unchecked(ctx.R4 - ctx.R0) == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                var found = false;
                // Tries R5 = 1 to 412 (0xCE << 1); the exit test is a signed R5 > 412, and when
                // nothing matches no halfword is written at offset 10.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, unchecked(0), unchecked(1));
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R5 = unchecked(ctx.R5 + 1);
                    ctx.R0 = unchecked(0xCE);
                    ctx.R0 = unchecked(ctx.R0 << 1);
                    // Set on every pass so R4 holds 0x0203B2B8 after the loop, matching the else
                    // branch, for the reload below.
                    ctx.R4 = unchecked(0x0203B2B8);
                    {
                        var tmp0 = ctx.R5;
                        var tmp1 = ctx.R0;
                        var tmp2 = unchecked(tmp0 - tmp1);
                        ctx.N = unchecked((int)tmp2) < 0;
                        ctx.Z = tmp2 == 0;
                        ctx.C = tmp0 >= tmp1;
                        ctx.V = unchecked((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2))) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                        break;
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 3, 2, 3);
                    ctx.R3 = Loads.Word(ctx.R4, 0x04280428);
                    ctx.R2 = unchecked(0x0203B45C);
                    // The shift pair sign-extends the low 16 bits of R5, which leaves 1–412
                    // unchanged. Example: R5 = 3 gives 3 * 0x58 = 264, so base + 264 is compared.
                    ctx.R0 = unchecked(ctx.R5 << 16);
                    ctx.R0 = unchecked((uint)(((int)ctx.R0) >> 16));
                    ctx.R1 = unchecked(0x58);
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    ctx.R0 = unchecked((uint)((int)ctx.R0 * (int)ctx.R1));
                    ctx.R1 = unchecked(ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R2, 0x69996999);
                    ctx.R0 = unchecked(ctx.R0 + ctx.R1);
                    // The argument is read back from offset 24 because R4 no longer holds it.
                    ctx.R1 = Loads.Word(unchecked(ctx.R3 + 24), 0xD1EED1EE);
                    {
                        var tmp0 = ctx.R1;
                        var tmp1 = ctx.R0;
                        var tmp2 = unchecked(tmp0 - tmp1);
                        ctx.Z = tmp2 == 0;
                        ctx.C = tmp0 >= tmp1;
                        ctx.V = unchecked((int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2))) < 0;
                    }
                    if (ctx.Z)
                    {
                        found = true;
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
                }
                if (found)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, unchecked(0), unchecked(0), unchecked(0));
                    Memory.Write16(unchecked((uint)(ctx.R3 + 10)), unchecked((ushort)(ctx.R5 + 0)));
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, unchecked(0), unchecked(0));
                // R1 still holds the freshly allocated pointer, so index 0 goes to offset 10 of
                // the same block.
                Memory.Write16(unchecked((uint)(ctx.R1 + 10)), unchecked((ushort)(ctx.R5 + 0)));
                {
                    var tmp0 = ctx.R6;
                    var tmp1 = 0u;
                    ctx.R4 = unchecked(tmp0 + tmp1);
                    ctx.C = ctx.R4 < tmp0;
                    ctx.V = unchecked((int)((tmp0 ^ ctx.R4) & (tmp1 ^ ctx.R4))) < 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 3, 1);
            // R0 = 0 serves both as the value stored and as the argument to SetPartyListMenuState.
            ctx.R1 = Loads.Word(ctx.R4, 0x67086708);
            ctx.R0 = unchecked(0);
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Memory.Write32(unchecked((uint)(ctx.R1 + 112)), unchecked(ctx.R0));
            Memory.Write32(unchecked((uint)(ctx.R1 + 116)), unchecked(ctx.R0));
            Memory.Write32(unchecked((uint)(ctx.R1 + 120)), unchecked(ctx.R0));
            Memory.Write8(unchecked((uint)(ctx.R1 + 8)), unchecked((byte)(ctx.R0 + 0)));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, unchecked(0), unchecked(0), unchecked(0));
            ctx.R14 = 0x08025F59;
            Funcs.SetPartyListMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08025F58))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, unchecked(0), 1, 1, unchecked(1));
            // R0 = 1 is left as the result.
            ctx.R0 = unchecked(0x01);
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            {
                // Restores R4–R6, then pops the saved return address into R1 instead of branching
                // on it directly.
                var old_sp = ctx.R13;
                ctx.R4 = Memory.Read32(unchecked((uint)(old_sp + 0)), 0x47084708);
                ctx.R5 = Memory.Read32(unchecked((uint)(old_sp + 4)), 0x47084708);
                ctx.R6 = Memory.Read32(unchecked((uint)(old_sp + 8)), 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(old_sp, 3);
                ctx.R13 = (uint)(old_sp + 12);
            }
            {
                var old_sp = ctx.R13;
                ctx.R1 = Memory.Read32(unchecked((uint)old_sp), 0xB2B8B2B8);
                ctx.R13 = (uint)(old_sp + 4);
            }
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A popped address unlike the entry R14 (bit 0 ignored) is a JumpError if it lies from
            // 0x08025EF6 up to but not including 0x08025F68, and otherwise goes through
            // Recomp.IndirectJump.
            if ((target & ~1u) != (__return_address & ~1u))
            {
                if (unchecked((target & ~1u) - 0x08025EF6) < 114)
                {
                    throw Recomp.JumpError("CreatePartyListMenu", 0x08025F5E, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
