/*
 * Scans a table of 20 four-byte records, reached through the pointer stored at 0x203B460, for
 * in-use records whose byte at offset 2 is 121, 119 and 120. When it finds all three, it clears
 * those records, passes the first one's address with value 122 to ItemIdToItem, and scans again,
 * stopping after a pass that finds no trio. It then calls FillInventoryGaps, and only if at least
 * one trio was replaced does it run a fixed sequence of messages, frame waits, cutscene calls, a
 * sound effect and a minimap update, using the value GetLeader returns. Registers, flags and stack
 * live in the shared RecompContext, and blocks add their cost to Scheduler.Cycles, calling
 * Recomp.HandleEvents once NextEvent is reached. Every call sets R14 to its return address and
 * then checks Recomp.IsUnwinding, so an unwind in progress can pass back out through this method.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void MusicBoxCreation_Async(RecompContext ctx)
        {
            // The entry link register, with the Thumb bit cleared, is kept so the exit sequence
            // can tell a normal return from any other popped target.
            uint __restorelr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
            // Pending scheduler events are serviced as soon as the cycle count reaches NextEvent,
            // before the block's effects are applied.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4-R7 and LR as five words, 0x14 bytes, with the lowest register at the
                // lowest address, so LR lands at the highest slot; SP is lowered only after all
                // the stores.
                uint sp = ctx.R13;
                uint ptr = sp - 0x14;
                Write32(ptr, ctx.R4);
                Write32(ptr + 4, ctx.R5);
                Write32(ptr + 8, ctx.R6);
                Write32(ptr + 12, ctx.R7);
                Write32(ptr + 16, ctx.R14);
                // The five-word store is charged as one sequential burst, so the SequentialSaving
                // discount is taken off the cycle total.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr, 5);
                ctx.R13 -= 0x14;
            }
            // Reserves three local words, at SP, SP+4 and SP+8, which hold the record indices
            // found for bytes 121, 119 and 120.
            ctx.R13 -= 12;
            // R6 records whether any trio was replaced across all passes, and is tested after
            // FillInventoryGaps. R5 keeps the address of the table pointer, and R4 stays 0 as the
            // value written into cleared records.
            ctx.R6 = 0;
            ctx.R5 = 0x203B460;
            ctx.R4 = 0;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // R7 is the per-pass flag: the outer loop runs again only if this pass replaced a
                // trio.
                ctx.R7 = 0;
                ctx.R0 = 1;
                // 0 - 1 gives 0xFFFFFFFF, which is -1 as a signed value, and marks each of the
                // three slots as not yet found.
                ctx.R0 = 0-ctx.R0;
                Write32(ctx.R13, ctx.R0);
                Write32(ctx.R13 + 4, ctx.R0);
                Write32(ctx.R13 + 8, ctx.R0);
                ctx.R3 = 0;
                // The table base is reloaded from the pointer on every pass, so R2 starts at
                // record 0 and R3 counts the index.
                ctx.R2 = Loads.Word(ctx.R5, 0x20012001);
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // Bit 0 of a record's first byte decides whether it is considered at all; when
                    // it is clear, the byte at offset 2 is never read.
                    ctx.R1 = Read8(ctx.R2, 0x40084008);
                    ctx.R0 = 1;
                    ctx.R0 &= ctx.R1;
                    {
                        uint op1 = ctx.R0; uint op2 = 0; uint result = op1 - op2;
                        ctx.Z = result == 0;
                    }
                    if (ctx.Z)
                    {
                        // Skipped-record path: only the branch fetch cost is charged.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // A byte of 121 stores the current index in the first slot. A later match
                        // overwrites the slot, so each slot ends the scan with the last matching
                        // index.
                        ctx.R0 = Read8(ctx.R2 + 2, 0xD100D100);
                        { uint op1 = ctx.R0; uint op2 = (uint)121; uint result = op1 - op2; ctx.Z = result == 0; }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Write32(ctx.R13, ctx.R3);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R2 + 2, 0xD100D100);
                        { uint op1 = ctx.R0; uint op2 = (uint)119; uint result = op1 - op2; ctx.Z = result == 0; }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            // A byte of 119 stores the index in the second slot.
                            Write32(ctx.R13 + 4, ctx.R3);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R2 + 2, 0xD100D100);
                        { uint op1 = ctx.R0; uint op2 = (uint)120; uint result = op1 - op2; ctx.Z = result == 0; }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            // A byte of 120 stores the index in the third slot.
                            Write32(ctx.R13 + 8, ctx.R3);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Steps to the next four-byte record and the next index.
                    ctx.R2 = ctx.R2 + 4;
                    ctx.R3 = ctx.R3 + 1;
                    {
                        // The loop exits when R3 - 19 is nonzero and N equals V, meaning R3 > 19
                        // as a signed value. That first holds when R3 reaches 20, so indices 0 to
                        // 19 are examined: 20 records, 80 bytes.
                        uint op1 = ctx.R3; uint op2 = (uint)19; uint result = op1 - op2;
                        ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.V = (((op1 ^ op2) & (op1 ^ result)) >> 31) != 0;
                    }
                    if (!ctx.Z && (ctx.N == ctx.V)) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Comparing a slot with 0 and finding N different from V means it is signed below
                // zero, still -1. Any missing slot skips the remaining checks and the replacement,
                // so a replacement needs all three bytes.
                ctx.R1 = Loads.Word(ctx.R13, 0xDB23DB23);
                {
                    uint op1 = ctx.R1; uint op2 = (uint)0; uint result = op1 - op2;
                    ctx.N = (result >> 31) != 0; ctx.V = (((op1 ^ op2) & (op1 ^ result)) >> 31) != 0;
                }
                if ((ctx.N != ctx.V))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 4, 0xDB20DB20);
                    { uint op1 = ctx.R0; uint op2 = (uint)0; uint result = op1 - op2;
                        ctx.N = (result >> 31) != 0; ctx.V = (((op1 ^ op2) & (op1 ^ result)) >> 31) != 0; }
                    if ((ctx.N != ctx.V))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 8, 0xDB1DDB1D);
                        { uint op1 = ctx.R0; uint op2 = (uint)0; uint result = op1 - op2;
                            ctx.N = (result >> 31) != 0; ctx.V = (((op1 ^ op2) & (op1 ^ result)) >> 31) != 0; }
                        if ((ctx.N != ctx.V))
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // All three indices are present: the pass flag and the overall flag
                            // are both set.
                            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 3, 7, 9, 4);
                            ctx.R7 = 1;
                            ctx.R6 = 1;
                            // Record address is index * 4 + table base. For example, index 3 gives
                            // base + 12, and its bytes 0, 1 and 2 are set to R4, which is 0.
                            // Clearing byte 0 clears the in-use bit, so the next pass will not
                            // match this record again.
                            ctx.R1 = ctx.R1 << 2;
                            ctx.R0 = Loads.Word(ctx.R5, 0x708C708C);
                            ctx.R1 = ctx.R1 + ctx.R0;
                            Write8(ctx.R1 + 2, (byte)ctx.R4);
                            Write8(ctx.R1 + 1, (byte)ctx.R4);
                            Write8(ctx.R1, (byte)ctx.R4);
                            // The same three-byte clear is applied to the record found for 119.
                            ctx.R0 = Loads.Word(ctx.R13 + 4, 0x68296829);
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R1 = Loads.Word(ctx.R5, 0x70847084);
                            ctx.R0 = ctx.R0 + ctx.R1;
                            Write8(ctx.R0 + 2, (byte)ctx.R4);
                            Write8(ctx.R0 + 1, (byte)ctx.R4);
                            Write8(ctx.R0, (byte)ctx.R4);
                            // The same clear is applied to the record found for 120.
                            ctx.R0 = Loads.Word(ctx.R13 + 8, 0x68296829);
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R1 = Loads.Word(ctx.R5, 0x70847084);
                            ctx.R0 = ctx.R0 + ctx.R1;
                            Write8(ctx.R0 + 2, (byte)ctx.R4);
                            Write8(ctx.R0 + 1, (byte)ctx.R4);
                            Write8(ctx.R0, (byte)ctx.R4);
                            // R0 becomes base + first index * 4, the address of the record just
                            // cleared for 121. With indices 3, 7 and 12, records at base+12,
                            // base+28 and base+48 are cleared and R0 = base+12, with R1 = 122 and
                            // R2 = 0 as the other arguments.
                            ctx.R1 = Loads.Word(ctx.R13, 0x68286828);
                            ctx.R1 = ctx.R1 << 2;
                            ctx.R0 = Loads.Word(ctx.R5, 0x217A217A);
                            { uint op1 = ctx.R0; uint op2 = ctx.R1; uint result = op1 + op2; ctx.C = result < op1; ctx.V = (((op1 ^ result) & (op2 ^ result)) >> 31) != 0; ctx.R0 = result; }
                            ctx.R1 = (uint)122;
                            { uint result = 0;
                                ctx.N = (result >> 31) != 0; ctx.Z = result == 0;
                                ctx.R2 = result; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08046E1F | 1u;
                            ItemIdToItem(ctx);
                            // If the call left an unwind in progress and it cannot resume at this
                            // return point, this method returns at once and lets the unwind
                            // continue outward.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046E1E)) return;
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // A nonzero R7 sends control back for a full rescan. A pass that replaced
                    // nothing leaves R7 at 0 and ends the loop, so R7 is always 0 after it.
                    uint op1 = ctx.R7; uint op2 = (uint)0; uint result = op1 - op2;
                    ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.C = op1 >= op2; ctx.V = (((op1 ^ op2) & (op1 ^ result)) >> 31) != 0;
                }
                if (ctx.Z)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08046E27 | 1u;
            // This call is made whether or not any trio was replaced, and no argument registers
            // are set up for it here.
            FillInventoryGaps(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046E26)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // R6 is still 0 if no pass replaced a trio; in that case the whole sequence below
                // is skipped and the method goes straight to its exit.
                uint op1 = ctx.R6; uint op2 = (uint)0; uint result = op1 - op2;
                ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.C = op1 >= op2; ctx.V = (((op1 ^ op2) & (op1 ^ result)) >> 31) != 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046E2F | 1u;
                GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046E2E)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                {
                    // Adding 0 copies GetLeader's R0 result into R4 and sets flags. R4, a
                    // callee-saved register, carries this value into the cutscene, sound-setup and
                    // string calls below.
                    uint op1 = ctx.R0; uint op2 = (uint)0; uint result = op1 + op2;
                    ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = (((op1 ^ result) & (op2 ^ result)) >> 31) != 0;
                    ctx.R4 = result;
                }
                // R0 is the only argument prepared for sub_80855E4.
                ctx.R0 = 0x80861A9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046E37 | 1u;
                sub_80855E4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046E36)) return;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 4, 2, 4, 1);
                // R6 and R5 are reused once their earlier roles are over: R6 now holds 0x203B418
                // and R5 the offset 0x1356c. The byte at that pointer plus offset is set to 1 here
                // and written again near the end of this block.
                ctx.R6 = 0x203B418;
                ctx.R0 = Loads.Word(ctx.R6, 0x19401940);
                ctx.R5 = 0x1356c;
                { uint op1 = ctx.R0; uint op2 = ctx.R5; uint result = op1 + op2; ctx.C = result < op1; ctx.V = (((op1 ^ result) & (op2 ^ result)) >> 31) != 0; ctx.R0 = result; }
                ctx.R1 = 1;
                Write8(ctx.R0, (byte)ctx.R1);
                // Each message call loads its text argument from a fixed word into R1, with R0 = 0
                // and R2 = 1.
                ctx.R0 = 0x810531c;
                ctx.R1 = Loads.Word(ctx.R0, 0x22012201);
                ctx.R0 = 0;
                { uint result = 1; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R2 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046E4F | 1u;
                DisplayDungeonMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046E4E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // DungeonWaitFrames_Async is passed R0 = 0x3C (60) and R1 = 0x41. Later waits in
                // this sequence pass 60 or 0xA (10) in R0 with the same R1.
                ctx.R0 = 0x3C;
                { uint result = 0x41; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R1 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046E57 | 1u;
                DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046E56)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x8105360;
                ctx.R1 = Loads.Word(ctx.R0, 0x22012201);
                ctx.R0 = 0;
                { uint result = 1; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R2 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046E63 | 1u;
                DisplayDungeonMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046E62)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                { uint op1 = ctx.R4; uint op2 = (uint)0; uint result = op1 + op2; ctx.C = result < op1; ctx.V = (((op1 ^ result) & (op2 ^ result)) >> 31) != 0; ctx.R0 = result; }
                // CutsceneLookDir_Async receives the GetLeader value in R0, with R1 = 4, R2 = 10
                // and R3 = 0.
                ctx.R1 = 4;
                ctx.R2 = 10;
                { uint result = 0; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R3 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046E6F | 1u;
                CutsceneLookDir_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046E6E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                {
                    // sub_80416E0 receives the GetLeader value plus 12, not the value itself.
                    uint op1 = ctx.R0; uint op2 = (uint)12; uint result = op1 + op2;
                    ctx.V = (((op1 ^ result) & (op2 ^ result)) >> 31) != 0;
                    ctx.R0 = result;
                }
                // Shifting 0x86 left by one gives 0x10C (268). C takes the old bit 31, which is 0.
                ctx.R1 = 0x86;
                { uint old = ctx.R1; ctx.C = (old >> 31) != 0; ctx.R1 = old << 1; }
                { uint result = 0; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R2 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046E7D | 1u;
                sub_80416E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046E7C)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                { uint op1 = ctx.R0; uint op2 = (uint)0; uint result = op1 + op2; ctx.C = result < op1; ctx.V = (((op1 ^ result) & (op2 ^ result)) >> 31) != 0; ctx.R0 = result; }
                { uint result = 0xd7; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R1 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046E85 | 1u;
                sub_80421C0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046E84)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x3C;
                { uint result = 0x41; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R1 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046E8D | 1u;
                DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046E8C)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // SubstitutePlaceholderStringTags receives 0x202DF98 in R0, the GetLeader value in
                // R1, and 0 in R2.
                ctx.R0 = 0x202DF98;
                ctx.R1 = ctx.R4;
                { uint op1 = ctx.R1; uint op2 = (uint)0; uint result = op1 + op2; ctx.C = result < op1; ctx.V = (((op1 ^ result) & (op2 ^ result)) >> 31) != 0; ctx.R1 = result; }
                { uint result = 0; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R2 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046E97 | 1u;
                SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046E96)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x81053a8;
                ctx.R1 = Loads.Word(ctx.R0, 0x22012201);
                ctx.R0 = 0;
                { uint result = 1; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R2 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046EA3 | 1u;
                DisplayDungeonMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046EA2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xA;
                { uint result = 0x41; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R1 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046EAB | 1u;
                DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046EAA)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                { uint result = 0xD4; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R0 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046EB1 | 1u;
                PlaySoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046EB0)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x8105434;
                ctx.R1 = Loads.Word(ctx.R0, 0x22012201);
                ctx.R0 = 0;
                { uint result = 1; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R2 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046EBD | 1u;
                DisplayDungeonMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046EBC)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xA;
                { uint result = 0x41; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R1 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046EC5 | 1u;
                DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046EC4)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                { uint result = 1; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.R0 = result; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046ECB | 1u;
                sub_804178C_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046ECA)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
                // The pointer at 0x203B418 is read again and R5's 0x1356c is added, addressing the
                // byte at the same offset as before. R7 is 0 after the scan loop, so the byte set
                // to 1 earlier is written back to 0, provided the calls in between keep R7 as a
                // callee-saved register.
                ctx.R0 = Loads.Word(ctx.R6, 0x70077007);
                ctx.R1 = ctx.R5;
                { uint op1 = ctx.R0; uint op2 = ctx.R1; uint result = op1 + op2; ctx.N = (result >> 31) != 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = (((op1 ^ result) & (op2 ^ result)) >> 31) != 0; ctx.R0 = result; }
                Write8(ctx.R0, (byte)ctx.R7);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08046ED5 | 1u;
                UpdateMinimap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08046ED4)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the three local slots so SP points at the saved R4-R7 and LR.
            ctx.R13 += 12;
            // pop {r4-r7}
            {
                uint sp = ctx.R13;
                uint ptr = sp;
                // Restores R4-R7 from the same layout the entry push used, lowest register first.
                ctx.R4 = Read32(ptr, 0x47004700);
                ctx.R5 = Read32(ptr + 4, 0x47004700);
                ctx.R6 = Read32(ptr + 8, 0x47004700);
                ctx.R7 = Read32(ptr + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr, 4);
                ctx.R13 += 0x10;
            }
            // pop {r0}
            {
                uint sp = ctx.R13;
                uint ptr = sp;
                // The saved LR is popped into R0 rather than straight into PC, and becomes the
                // jump target.
                ctx.R0 = Read32(ptr, 0xB460B460);
                ctx.R13 += 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                // A target equal to the entry LR is a normal return. Any other target inside this
                // method's own range, 0x08046D8E up to 0x08046F00, throws JumpError. Anything else
                // is handed to Recomp.IndirectJump.
                if ((target & ~1u) == __restorelr) return;
                // Dynamic control/flow transfer (BX reg or POP {pc}).
                if ((target & ~1u) >= 0x08046D8Eu && (target & ~1u) < 0x08046F00u) throw Recomp.JumpError(nameof(MusicBoxCreation_Async), 0x08046EDA, target);
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
    }
}
