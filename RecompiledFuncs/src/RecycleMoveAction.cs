/*
 * Scans records reached from the second argument, converts qualifying ones with ItemIdToItem, and
 * then shows a message through TryDisplayDungeonLoggableMessage3_Async. It returns 0 or 1 in R0.
 * The word at offset 0x70 of the second argument gives the base R5. If byte 6 at that base is
 * zero, the routine walks 20 four-byte entries of a table whose base is read from 0x0203b460, and
 * then checks the single record at R5+0x60. R7 records whether any conversion happened, and it
 * decides both the message word and the return value. Events are serviced at entry and on each
 * loop pass.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void RecycleMoveAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint rsp = ctx.R13;
            Memory.Write32(rsp - 20, ctx.R4);
            Memory.Write32(rsp - 16, ctx.R5);
            Memory.Write32(rsp - 12, ctx.R6);
            Memory.Write32(rsp - 8, ctx.R7);
            Memory.Write32(rsp - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rsp - 20, 5);
            ctx.R13 = rsp - 20;
            // R8 and R9 are pushed as a second group so their caller values survive. They are
            // restored through R3 and R4 at the end.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            rsp = ctx.R13;
            Memory.Write32(rsp - 8, ctx.R6);
            Memory.Write32(rsp - 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rsp - 8, 2);
            ctx.R13 = rsp - 8;
            ctx.R9 = ctx.R0;
            ctx.R6 = ctx.R1;
            // R5 is the word at offset 0x70 of the second argument, and every later record read is
            // an offset from it. R7 is the result flag, set to 1 once any ItemIdToItem call runs.
            ctx.R5 = Loads.Word(ctx.R6 + 0x70, 0x79a879a8);
            ctx.R7 = 0x0;
            // When the byte at R5+6 is nonzero, both the table scan and the R5+0x60 check are
            // skipped, so R7 stays 0.
            ctx.R0 = Memory.Read8(ctx.R5 + 0x6, 0xd135d135);
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = 0x0;
                ctx.R0 = 0x60;
                ctx.R0 = ctx.R0 + ctx.R5;
                // R8 keeps R5+0x60 for use after the loop, because the ARM calling convention does
                // not preserve R0–R3 across the ItemIdToItem calls.
                ctx.R8 = ctx.R0;
                while (true)
                {
                    // Each pass is charged and checks for pending events, so a long scan still
                    // reaches scheduled events on time.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // Addresses entry R4 of a table of 4-byte records. The table base is reloaded
                    // from 0x0203b460 on every pass, so index 3 lands at base+12.
                    ctx.R1 = ctx.R4 << 2;
                    ctx.R0 = 0x0203b460;
                    ctx.R0 = Loads.Word(ctx.R0, 0x78117811);
                    ctx.R2 = ctx.R1 + ctx.R0;
                    ctx.R1 = Memory.Read8(ctx.R2, 0x40084008);
                    ctx.R0 = 0x1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    // An entry is passed on only if bit 0 of its first byte is set, bit 1 is
                    // clear, and its third byte is 0x7c.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0x2;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R2 + 0x2, 0xd108d108);
                            ctx.Z = ctx.R0 == 0x7c;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                ctx.R1 = Memory.Read8(ctx.R2 + 0x1, 0x06090609);
                                // ItemIdToItem gets the entry address in R0, the second byte plus
                                // 0x7d truncated to 8 bits in R1, and 0 in R2. For example, a byte
                                // of 0x90 gives 0x10d, which truncates to 0x0d.
                                ctx.R1 = ctx.R1 + 0x7d;
                                ctx.R1 = ctx.R1 << 24;
                                ctx.R1 = ctx.R1 >> 24;
                                ctx.R0 = ctx.R2;
                                ctx.C = false;
                                ctx.V = false;
                                ctx.R2 = 0x0;
                                ctx.N = false;
                                ctx.Z = true;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0805b78f;
                                ItemIdToItem(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805b78e)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                // Records that at least one entry was converted.
                                ctx.R7 = 0x1;
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 0x1;
                    // Compares the incremented index with 19 as a signed value, and the loop exits
                    // once R4 > 19, so indices 0 to 19 (20 entries) are visited. At R4 = 20 the
                    // difference is 1, so Z, N and V are clear and the loop breaks. At R4 = 19 Z
                    // is set, so it continues.
                    uint diff = ctx.R4 - 0x13;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.V = (int)((ctx.R4 ^ 0x13u) & (ctx.R4 ^ diff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // The record at R5+0x60 has the same layout. Here only bit 0 of its first byte is
                // tested, not bit 1, before the 0x7c check on its third byte.
                ctx.R0 = ctx.R8;
                ctx.R1 = Memory.Read8(ctx.R0, 0x40084008);
                ctx.R0 = 0x1;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 + 0x62;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xd10ad10a);
                    ctx.Z = ctx.R0 == 0x7c;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                        ctx.R0 = ctx.R5;
                        ctx.R0 = ctx.R0 + 0x61;
                        ctx.R1 = Memory.Read8(ctx.R0, 0x06090609);
                        // Uses the same 8-bit +0x7d mapping as in the loop, with R0 pointing at
                        // the R5+0x60 record.
                        uint sum = ctx.R1 + 0x7d;
                        ctx.V = (int)((ctx.R1 ^ sum) & (0x7du ^ sum)) < 0;
                        ctx.R1 = sum;
                        ctx.R1 = ctx.R1 << 24;
                        ctx.C = (ctx.R1 & 0x800000) != 0;
                        ctx.R1 = ctx.R1 >> 24;
                        ctx.R0 = ctx.R8;
                        ctx.R2 = 0x0;
                        ctx.N = false;
                        ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0805b7c1;
                        ItemIdToItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805b7c0)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R7 = 0x1;
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R7 picks the message word. A value of 0 loads the word at 0x080fdca0 into R2, and 1
            // loads the word at 0x080fdc9c. Both branches pass the first and second entry
            // arguments in R0 and R1.
            ctx.Z = ctx.R7 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x080fdca0;
                ctx.R2 = Loads.Word(ctx.R0, 0x1c311c31);
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R6;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805b7e9;
                TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805b7e8)) return;
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x080fdc9c;
                ctx.R2 = Loads.Word(ctx.R0, 0x1c311c31);
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R6;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805b7d3;
                TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805b7d2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Returns R7 in R0: 1 if any record went to ItemIdToItem, otherwise 0.
            ctx.R0 = ctx.R7;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            rsp = ctx.R13;
            // Pops the saved R8 and R9 through R3 and R4, then R4–R7, then the saved LR into R1.
            ctx.R3 = Memory.Read32(rsp, 0x46a146a1);
            ctx.R4 = Memory.Read32(rsp + 0x4, 0x46a146a1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rsp, 2);
            ctx.R13 = rsp + 0x8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            rsp = ctx.R13;
            ctx.R4 = Memory.Read32(rsp, 0x47084708);
            ctx.R5 = Memory.Read32(rsp + 0x4, 0x47084708);
            ctx.R6 = Memory.Read32(rsp + 0x8, 0x47084708);
            ctx.R7 = Memory.Read32(rsp + 0xc, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rsp, 4);
            ctx.R13 = rsp + 0x10;
            rsp = ctx.R13;
            ctx.R1 = Memory.Read32(rsp, 0x00000000);
            ctx.R13 = rsp + 0x4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress)
            {
                // Targets from 0x0805b742 to 0x0805b7fb would land inside this routine and throw.
                // Other targets that are not the entry LR go to IndirectJump.
                if ((target & ~1u) - 0x0805b742 < 0xba)
                    throw Recomp.JumpError("RecycleMoveAction", 0x0805b7f4, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
