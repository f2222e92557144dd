/*
 * Fills a four-entry table inside a structure p, whose address is read from the word at 0x203B304,
 * and then checks the selection word at p + 0x64. Each of the first three entries gets a constant
 * at p + 0xBC + 8k and an id (2, 3, 4) at p + 0xC0 + 8k. Its halfword flag at p + 0xFC + 2k is set
 * to 1 when HasNoMailinMailbox, HasNoAcceptedJobs or HasNoPKMNNews reports true. The selection is
 * kept if it equals the id of an unflagged entry among the first three. Otherwise it becomes the
 * id of the first unflagged entry, or stays unchanged if all three are flagged.
 */
namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Flags;

public static partial class Funcs
{
    public static partial class Original
    {
        // 0x802E2B6
        public static void CreateMailboxMenu(RecompContext ctx)
        {
            // The caller's return address is captured now, with bit 0 cleared, because R14 is
            // overwritten before each of the four calls below; the epilogue compares the popped
            // link word against it.
            var ra = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
            // Cycle charges accumulate in Scheduler.Cycles, and once they reach
            // Scheduler.NextEvent pending events run before more work is done; the same check
            // repeats at the head of each loop below.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            // Pushes R4–R7 and R14 as five words in a 20-byte frame, R4 at the lowest address and
            // R14 at offset 16; the epilogue reads them back in the same layout.
            var stack = (ctx.R13 - 20);
            Memory.Write32(stack + 0, ctx.R4);
            Memory.Write32(stack + 4, ctx.R5);
            Memory.Write32(stack + 8, ctx.R6);
            Memory.Write32(stack + 12, ctx.R7);
            Memory.Write32(stack + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 5);
            ctx.R13 -= 20;
            // R4 keeps this fixed address so that p can be reloaded from it after each call
            // instead of being held in a low register.
            ctx.R4 = 0x203B304u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x21002100u);
            {
                // R0 = p + 0xFC, the first flag halfword; C is set when the unsigned sum wraps
                // below rn, and V when both operands share a sign that the result lacks.
                System.UInt32 rn = ctx.R0, rm = 0xfcu, res = rn + rm;
                ctx.C = res < rn;
                ctx.V = (int)((rn ^ res) & (rm ^ res)) < 0;
                ctx.R0 = res;
            }
            // MemoryFill16 receives R0 = p + 0xFC, R1 = 0 and R2 = 0x10, before any flag below is
            // written.
            ctx.R1 = 0u;
            ctx.R2 = 0x10u;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value has bit 0 set, while TryResumeAt gets the same address without it; if
            // unwinding is under way and resuming fails, the method returns without restoring
            // registers or the stack.
            ctx.R14 = 0x802E2C5u;
            MemoryFill16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E2C4u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 4, 1, 2);
            // Entry 0 gets its constant at p + 0xBC and id 2 at p + 0xC0.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 0x32BC32BCu);
            ctx.R2 = ctx.R1;
            ctx.R2 = ctx.R2 + 0xbcu;
            ctx.R0 = 0x80E02E4u;
            Memory.Write32(ctx.R2, ctx.R0);
            {
                System.UInt32 rn = ctx.R1, rm = 0xc0u, res = rn + rm;
                ctx.C = res < rn;
                ctx.V = (int)((rn ^ res) & (rm ^ res)) < 0;
                ctx.R1 = res;
            }
            ctx.R0 = 0x2u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Memory.Write32(ctx.R1, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802E2D9u;
            Funcs.HasNoMailinMailbox(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E2D8u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts: shifting left by 24 turns 0 or 0x100 into
            // zero, which skips the flag write, while 0x01 becomes 0x01000000 and sets the flag at
            // p + 0xFC to 1.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x21012101u);
                ctx.R0 = ctx.R0 + 0xfcu;
                ctx.R1 = 0x1u;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 4, 1, 2);
            // R5 supplies the value 1 for the second entry's flag; R6 supplies it for the third
            // entry's flag and for the fourth entry's id.
            ctx.R5 = 0x1u;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 0x1C0A1C0Au);
            ctx.R6 = 0x1u;
            ctx.R2 = ctx.R1;
            ctx.R2 = ctx.R2 + 0xc4u;
            // Entry 1 gets its constant at p + 0xC4 and id 3 at p + 0xC8; its flag is the halfword
            // at p + 0xFE.
            ctx.R0 = 0x80E02F0u;
            Memory.Write32(ctx.R2, ctx.R0);
            {
                System.UInt32 rn = ctx.R1, rm = 0xc8u, res = rn + rm;
                ctx.C = res < rn;
                ctx.V = (int)((rn ^ res) & (rm ^ res)) < 0;
                ctx.R1 = res;
            }
            ctx.R0 = 0x3u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Memory.Write32(ctx.R1, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802E2FFu;
            Funcs.HasNoAcceptedJobs(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E2FEu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x80058005u);
                ctx.R0 = ctx.R0 + 0xfeu;
                Memory.Write16(ctx.R0, (ushort)ctx.R5);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 4, 1, 2);
            // Entry 2 gets its constant at p + 0xCC and id 4 at p + 0xD0; its flag lives at p +
            // 0x100, the offset that 0x80 << 1 supplies below.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 0x32CC32CCu);
            ctx.R2 = ctx.R1;
            ctx.R2 = ctx.R2 + 0xccu;
            ctx.R0 = 0x80E02FCu;
            Memory.Write32(ctx.R2, ctx.R0);
            {
                System.UInt32 rn = ctx.R1, rm = 0xd0u, res = rn + rm;
                ctx.C = res < rn;
                ctx.V = (int)((rn ^ res) & (rm ^ res)) < 0;
                ctx.R1 = res;
            }
            ctx.R0 = 0x4u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Memory.Write32(ctx.R1, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802E31Fu;
            Funcs.HasNoPKMNNews(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E31Eu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x00490049u);
                ctx.R1 = 0x80u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write16(ctx.R0, (ushort)ctx.R6);
            }
            // Entry 3 gets 0 at p + 0xD4 and id 1 at p + 0xD8 but has no flag. R5 = 3 limits both
            // searches to entries 0–2, so a selection of 1 never matches and is replaced unless
            // all three entries are flagged.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 2, 3, 0, 1);
            ctx.R5 = 0x3u;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 0x30D430D4u);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0xd4u;
            ctx.R1 = 0x0u;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = ctx.R0 + 4u;
            Memory.Write32(ctx.R0, ctx.R6);
            ctx.R3 = 0x0u;
            // R6 keeps 0x203B304 for reloading p, and R12 holds p. R4 steps through the flags by 2
            // bytes and R2 through the ids by 8 bytes, in step with the index R3.
            ctx.R6 = ctx.R4;
            ctx.R12 = ctx.R2;
            ctx.R4 = ctx.R12;
            ctx.R4 = ctx.R4 + 0xfcu;
            ctx.R2 = ctx.R2 + 0xc0u;
            // First search: for i = 0, 1, 2, an entry whose flag is zero and whose id equals the
            // word at p + 0x64 ends the method with the selection unchanged. A nonzero flag skips
            // the id comparison.
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4, 0xD104D104u);
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R2, 0x6E786E78u);
                    ctx.R7 = ctx.R12;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R7 + 0x64u, 0xD02BD02Bu);
                    {
                        System.UInt32 rn = ctx.R1, rm = ctx.R0, res = rn - rm;
                        ctx.N = BinArithUpdateN(res);
                        ctx.Z = BinArithUpdateZ(res);
                        ctx.C = BinArithUpdateSubC(rn, rm);
                        ctx.V = BinArithUpdateSubV(rn, rm, res);
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto Done;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 0x2u;
                ctx.R2 = ctx.R2 + 0x8u;
                ctx.R3 = ctx.R3 + 0x1u;
                {
                    // The signed compare R3 − 3 gives N == V once R3 ≥ 3; after i = 2, R3 becomes
                    // 3, and 3 − 3 = 0 leaves N = V = 0, ending the loop.
                    System.UInt32 rn = ctx.R3, rm = ctx.R5, res = rn - rm;
                    ctx.N = BinArithUpdateN(res);
                    ctx.V = BinArithUpdateSubV(rn, rm, res);
                }
                if (ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // This point is reached when no unflagged entry matched; 0 − 3 gives N = 1 and V = 0,
            // so execution continues to the fallback.
            ctx.R3 = 0x0u;
            {
                System.UInt32 rn = ctx.R3, rm = ctx.R5, res = rn - rm;
                ctx.N = BinArithUpdateN(res);
                ctx.Z = BinArithUpdateZ(res);
                ctx.C = BinArithUpdateSubC(rn, rm);
                ctx.V = BinArithUpdateSubV(rn, rm, res);
            }
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Done;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // Fallback: if entry 0 is unflagged, its id at p + 0xC0 is copied into p + 0x64.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R6, 0x30FC30FCu);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 0xfcu;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 0xD10CD10Cu);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                ctx.R0 = ctx.R1;
                {
                    System.UInt32 rn = ctx.R0, rm = 0xc0u, res = rn + rm;
                    ctx.N = BinArithUpdateN(res);
                    ctx.Z = BinArithUpdateZ(res);
                    ctx.C = res < rn;
                    ctx.V = (int)((rn ^ res) & (rm ^ res)) < 0;
                    ctx.R0 = res;
                }
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xE018E018u);
                Memory.Write32(ctx.R1 + 0x64u, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Done;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Otherwise R3 steps to 1 and then 2, looking for the first zero flag at p + 0xFC +
            // 2·R3. Reaching 3 with every flag set ends the method with p + 0x64 unchanged.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                ctx.R3 = ctx.R3 + 0x1u;
                {
                    System.UInt32 rn = ctx.R3, rm = ctx.R5, res = rn - rm;
                    ctx.N = BinArithUpdateN(res);
                    ctx.Z = BinArithUpdateZ(res);
                    ctx.C = BinArithUpdateSubC(rn, rm);
                    ctx.V = BinArithUpdateSubV(rn, rm, res);
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Done;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                ctx.R2 = LibRecomp.Loads.Word(ctx.R6, 0x1C111C11u);
                ctx.R0 = ctx.R3 << 1;
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 0xfcu;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 0xD1F4D1F4u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 1, 1);
            // The id of entry R3 is at p + 0xC0 + 8·R3. For example, with flags [1, 0, 1] and a
            // selection other than 3, this point is reached with R3 = 1, so the word at p + 0xC8,
            // id 3, becomes the selection.
            ctx.R0 = ctx.R3 << 3;
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 0xc0u;
            {
                System.UInt32 rn = ctx.R1, rm = ctx.R0, res = rn + rm;
                ctx.N = BinArithUpdateN(res);
                ctx.Z = BinArithUpdateZ(res);
                ctx.C = res < rn;
                ctx.V = (int)((rn ^ res) & (rm ^ res)) < 0;
                ctx.R1 = res;
            }
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 0xBCF0BCF0u);
            Memory.Write32(ctx.R2 + 0x64u, ctx.R0);
        // Every exit joins here; R13 has not moved since the prologue, so the frame is still at
        // R13.
        Done:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var ___SP = ctx.R13;
            // The four saved registers are read first and R13 rises by 16; the saved R14 word is
            // then read into R0 and R13 rises by 4 more, restoring its value on entry.
            ctx.R4 = Memory.Read32(___SP + 0, 0x47004700u);
            ctx.R5 = Memory.Read32(___SP + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(___SP + 8, 0x47004700u);
            ctx.R7 = Memory.Read32(___SP + 12, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(___SP, 4);
            ctx.R13 = ___SP + 0x10;
            {
                var dest = Memory.Read32(ctx.R13, 0xB5F0B5F0u);
                ctx.R0 = dest;
                ctx.R13 += 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(dest, (dest & 1) != 0);
                // A popped address equal to the captured return address returns normally; any
                // other target goes through IndirectJump.
                if ((dest & ~1u) != ra)
                {
                    // The unsigned subtraction makes addresses below 0x802E2B6 wrap to large
                    // values, so only targets from 0x802E2B6 through 0x802E3B7 count as landing
                    // inside this method and raise JumpError.
                    if ((dest & ~1u) - 0x802E2B6u < 0x102u)
                    {
                        throw Recomp.JumpError("CreateMailboxMenu", 0x802E3B6u, dest);
                    }
                    Recomp.IndirectJump(ctx, dest);
                }
                return;
            }
        }
    }
}
