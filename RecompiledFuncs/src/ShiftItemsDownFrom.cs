/*
 * Maintains a table of 4-byte item slots found through the pointer stored at 0x203B460, working on
 * an emulated register context: arguments and results travel in ctx.R0–R2, registers are saved and
 * restored on the stack at R13, every step charges cycles to Scheduler, and pending events run
 * once Scheduler.Cycles reaches Scheduler.NextEvent. AddItemToInventory copies a 4-byte item into
 * the first of slots 0–19 whose first byte has bit 0 clear, returning 0, or returns 1 when none is
 * free. AddItemIdToInventory and AddHeldItemToInventory first fill a stack buffer through
 * ItemIdToItem or BulkItemToItem and then call it. ClearItemSlotAt zeroes bytes 0 and 2 of one
 * slot, and ShiftItemsDownFrom moves later slots down one place and then clears slot 19 that way.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ShiftItemsDownFrom(RecompContext ctx)
        {
            // The entry return address with bit 0 cleared; the final jump compares against it to
            // decide whether control can simply return to the caller.
            var start = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
            // Events are serviced after the entry cost is charged, so pending scheduler work runs
            // before the routine touches memory.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var sp = ctx.R13;
            // Pushes R4, R5 and LR as three words, lowest address first; the pops near the end
            // read them back in the same order.
            ctx.R13 -= (uint)(3 * sizeof(uint));
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 = sp - 12;
            ctx.R2 = ctx.R0;
            ctx.R4 = 0x203B460;
            // Compares the start index with 18 as a signed CMP would; the branch below skips the
            // copy loop when the index is greater than 18.
            var lhs = ctx.R2;
            var rhs = 18U;
            var diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            // Taken when R2 is signed-greater than 18, so an index of 19 or more moves nothing and
            // only the clearing of slot 19 follows.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R4;
                ctx.R0 = ctx.R2 << 2;
                // R3 holds the byte offset of the slot after R2, so each pass reads slot R2+1 and
                // writes slot R2.
                ctx.R3 = ctx.R0 + 4;
                do
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // The table base is reloaded from the pointer at R5 on every pass rather than
                    // kept in a register.
                    ctx.R0 = Loads.Word(ctx.R5, 0x18411841);
                    ctx.R1 = ctx.R2 << 2;
                    ctx.R1 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R0 = Loads.Word(ctx.R0, 0x33043304);
                    // Example: starting at 17, the first pass copies slot 18 into slot 17, the
                    // second copies slot 19 into slot 18, then R2 becomes 19 and the loop stops.
                    Memory.Write32(ctx.R1, ctx.R0);
                    ctx.R3 = ctx.R3 + 4;
                    ctx.R2 = ctx.R2 + 1;
                    var index = ctx.R2;
                    var limit = 18U;
                    var remaining = index - limit;
                    ctx.N = (int)remaining < 0;
                    ctx.Z = remaining == 0;
                    ctx.V = (int)((index ^ limit) & (index ^ remaining)) < 0;
                    // Exits once R2 passes 18, so the last copy always reads slot 19.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 2, 3, 3, 1);
            // Offsets 78 and 76 are bytes 2 and 0 of slot 19 (19 × 4 = 76), the same two bytes
            // ClearItemSlotAt clears for its slot.
            ctx.R0 = Loads.Word(ctx.R4, 0x21002100);
            ctx.R0 = ctx.R0 + 78;
            ctx.R1 = 0;
            Memory.Write8(ctx.R0, (byte)(ctx.R1 >> 0));
            ctx.R0 = Loads.Word(ctx.R4, 0x70017001);
            var baseAddr = ctx.R0;
            var offset = 76U;
            var sum = baseAddr + offset;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < baseAddr;
            ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
            ctx.R0 = sum;
            Memory.Write8(ctx.R0, (byte)(ctx.R1 >> 0));
            var frame = ctx.R13;
            // Restores R4 and R5 from where they were pushed, then pops the saved LR into R0 as
            // the return target.
            ctx.R4 = Memory.Read32(frame, 0x47004700);
            ctx.R5 = Memory.Read32(frame + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = frame + 2 * sizeof(uint);
            var top = ctx.R13;
            ctx.R0 = Memory.Read32(top, 0xB460B460);
            ctx.R13 = top + sizeof(uint);
            var jumpAddr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1) != 0);
            // When the target equals the entry return address the method just returns; any other
            // target goes to Recomp.IndirectJump, except a target inside this routine's own
            // address range, which raises Recomp.JumpError.
            if ((jumpAddr & ~1U) != start)
            {
                if ((jumpAddr & ~1U) is >= 0x80911FA and < 0x8091234) throw Recomp.JumpError("ShiftItemsDownFrom", 0x809122E, jumpAddr);
                Recomp.IndirectJump(ctx, jumpAddr);
            }
        }


        public static void ClearItemSlotAt(RecompContext ctx)
        {
            // Nothing is pushed here; the routine returns through R14 directly.
            var start = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R3 = 0x203B460;
            ctx.R1 = Loads.Word(ctx.R3, 0x18091809);
            // R0 becomes the slot's byte offset; example: slot 3 gives 12, so the bytes at base+14
            // and base+12 are cleared while bytes 1 and 3 keep their values.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R2 = 0;
            Memory.Write8(ctx.R1 + 2, (byte)(ctx.R2 >> 0));
            // The base pointer is loaded again before the second store; the sum sets flags as ADDS
            // would, but only R1 is used afterwards.
            ctx.R1 = Loads.Word(ctx.R3, 0x700A700A);
            var baseAddr = ctx.R1;
            var offset = ctx.R0;
            var sum = baseAddr + offset;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < baseAddr;
            ctx.V = (int)((baseAddr ^ sum) & (offset ^ sum)) < 0;
            ctx.R1 = sum;
            Memory.Write8(ctx.R1, (byte)(ctx.R2 >> 0));
            // The return rule matches ShiftItemsDownFrom: a plain return when R14 equals the entry
            // address, otherwise an indirect jump or a JumpError.
            var jumpAddr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1) != 0);
            if ((jumpAddr & ~1U) != start)
            {
                if ((jumpAddr & ~1U) is >= 0x8091236 and < 0x809124C) throw Recomp.JumpError("ClearItemSlotAt", 0x8091246, jumpAddr);
                Recomp.IndirectJump(ctx, jumpAddr);
            }
        }


        public static void AddItemIdToInventory(RecompContext ctx)
        {
            var start = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var sp = ctx.R13;
            // Pushes LR, then reserves one more word; that word at R13 is the 4-byte item buffer
            // passed to both calls.
            var slot = sp - 4;
            Memory.Write32(slot, ctx.R14);
            ctx.R13 = slot;
            ctx.R13 = ctx.R13 - sizeof(uint);
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            // Shifting left then right by 24 keeps only the low byte of each argument, e.g. 0x1234
            // becomes 0x34.
            ctx.R3 = ctx.R3 << (4 * 6);
            ctx.R3 = ctx.R3 >> (4 * 6);
            ctx.R2 = ctx.R2 << (4 * 6);
            ctx.R2 = ctx.R2 >> (4 * 6);
            ctx.R0 = ctx.R13;
            // Adding zero copies R3 into R1 while setting flags, so ItemIdToItem receives R0 =
            // buffer, R1 = masked first argument, R2 = masked second argument.
            var value = ctx.R3;
            var zero = 0U;
            var sum = value + zero;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < value;
            ctx.V = (int)((value ^ sum) & (zero ^ sum)) < 0;
            ctx.R1 = sum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address carries bit 0 set; the resume check after the call uses the same
            // address with bit 0 cleared.
            ctx.R14 = 0x8091265;
            Funcs.ItemIdToItem(ctx);
            // While Recomp.IsUnwinding is set, the method goes on only if TryResumeAt accepts this
            // return point; otherwise it returns at once, skipping the rest including the stack
            // cleanup.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8091264)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809126B;
            // AddItemToInventory reads the word from the buffer and leaves 0 in R0 when it stored
            // it, or 1 when every slot was taken.
            Funcs.AddItemToInventory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809126A)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // The result is cut to its low byte; C takes bit 23 of the shifted value, the last bit
            // a 24-bit right shift moves out.
            ctx.R0 = ctx.R0 << (4 * 6);
            var result = ctx.R0 >> (4 * 6);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = (ctx.R0 & 0x800000) != 0;
            ctx.R0 = result;
            // Drops the buffer word, then pops the saved LR into R1 and jumps to it.
            ctx.R13 = ctx.R13 + sizeof(uint);
            var frame = ctx.R13;
            ctx.R1 = Memory.Read32(frame, 0xB500B500);
            ctx.R13 = frame + sizeof(uint);
            var jumpAddr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1) != 0);
            if ((jumpAddr & ~1U) != start)
            {
                if ((jumpAddr & ~1U) is >= 0x809124E and < 0x8091274) throw Recomp.JumpError("AddItemIdToInventory", 0x8091272, jumpAddr);
                Recomp.IndirectJump(ctx, jumpAddr);
            }
        }


        public static void AddHeldItemToInventory(RecompContext ctx)
        {
            var start = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var sp = ctx.R13;
            var slot = sp - 4;
            Memory.Write32(slot, ctx.R14);
            ctx.R13 = slot;
            ctx.R13 = ctx.R13 - sizeof(uint);
            // Unlike AddItemIdToInventory, the argument is not masked: R1 gets all 32 bits of R0,
            // and R0 becomes the buffer pointer for BulkItemToItem.
            var value = ctx.R0;
            var zero = 0U;
            var sum = value + zero;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < value;
            ctx.V = (int)((value ^ sum) & (zero ^ sum)) < 0;
            ctx.R1 = sum;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8091281;
            Funcs.BulkItemToItem(ctx);
            // The same unwinding rule as in AddItemIdToInventory applies after each call, each
            // with its own return point.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8091280)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8091287;
            Funcs.AddItemToInventory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8091286)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // The add result is reduced to its low byte and the return goes through the popped LR,
            // exactly as in AddItemIdToInventory.
            ctx.R0 = ctx.R0 << (4 * 6);
            var result = ctx.R0 >> (4 * 6);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = (ctx.R0 & 0x800000) != 0;
            ctx.R0 = result;
            ctx.R13 = ctx.R13 + sizeof(uint);
            var frame = ctx.R13;
            ctx.R1 = Memory.Read32(frame, 0xB570B570);
            ctx.R13 = frame + sizeof(uint);
            var jumpAddr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1) != 0);
            if ((jumpAddr & ~1U) != start)
            {
                if ((jumpAddr & ~1U) is >= 0x8091276 and < 0x8091290) throw Recomp.JumpError("AddHeldItemToInventory", 0x809128E, jumpAddr);
                Recomp.IndirectJump(ctx, jumpAddr);
            }
        }


        public static void AddItemToInventory(RecompContext ctx)
        {
            var start = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var sp = ctx.R13;
            // Four words are pushed below R13: R4, R5, R6 and LR from low to high; the pops at the
            // end restore the first three and then take LR as the jump target.
            var saveArea = sp - 16;
            Memory.Write32(saveArea, ctx.R4);
            Memory.Write32(saveArea + 4, ctx.R5);
            Memory.Write32(saveArea + 8, ctx.R6);
            Memory.Write32(saveArea + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saveArea, 4);
            ctx.R13 = sp - 16;
            // R4 keeps the caller's item pointer, R3 is the slot index from 0, and R6 holds the
            // mask 1 for testing bit 0.
            ctx.R4 = ctx.R0;
            ctx.R3 = 0;
            ctx.R5 = 0x203B460;
            ctx.R6 = 1;
            var stored = false;
            do
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = ctx.R3 << 2;
                ctx.R0 = Loads.Word(ctx.R5, 0x78117811);
                ctx.R2 = ctx.R1 + ctx.R0;
                // A slot counts as used when bit 0 of its first byte is set; the other bits of
                // that byte are ignored.
                ctx.R1 = Memory.Read8(ctx.R2, 0x40084008);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 & ctx.R1;
                var occupied = ctx.R0;
                var zero = 0U;
                var diff = occupied - zero;
                ctx.Z = diff == 0;
                ctx.C = occupied >= zero;
                ctx.V = (int)((occupied ^ zero) & (occupied ^ diff)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // The whole 4-byte item is copied from the caller's buffer into the free slot,
                    // and R0 is set to 0 to report success.
                    ctx.R0 = Loads.Word(ctx.R4, 0x20002000);
                    Memory.Write32(ctx.R2, ctx.R0);
                    var success = 0U;
                    ctx.N = (int)success < 0;
                    ctx.Z = success == 0;
                    ctx.R0 = success;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // stored marks that the loop ended on the store path, so the failure value
                    // below is not applied.
                    stored = true;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = ctx.R3 + 1;
                var index = ctx.R3;
                var limit = 19U;
                var remaining = index - limit;
                ctx.N = (int)remaining < 0;
                ctx.Z = remaining == 0;
                ctx.C = index >= limit;
                ctx.V = (int)((index ^ limit) & (index ^ remaining)) < 0;
                // Stops after R3 passes 19, so slots 0 through 19 are tried; example: with slots 0
                // and 1 used and slot 2 free, the item lands at base+8 and 0 is returned.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            // Reached with stored false only when all 20 slots had bit 0 set; R0 = 1 reports that
            // nothing was written.
            if (!stored)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                var failure = 1U;
                ctx.N = (int)failure < 0;
                ctx.Z = failure == 0;
                ctx.R0 = failure;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var frame = ctx.R13;
            ctx.R4 = Memory.Read32(frame, 0x47084708);
            ctx.R5 = Memory.Read32(frame + 4, 0x47084708);
            ctx.R6 = Memory.Read32(frame + 8, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame + 3 * sizeof(uint);
            var top = ctx.R13;
            ctx.R1 = Memory.Read32(top, 0);
            ctx.R13 = top + sizeof(uint);
            var jumpAddr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1) != 0);
            // A plain return when the popped address equals the entry LR; otherwise an indirect
            // jump, or a JumpError for a target inside this routine.
            if ((jumpAddr & ~1U) != start)
            {
                if ((jumpAddr & ~1U) is >= 0x8091292 and < 0x80912C6) throw Recomp.JumpError("AddItemToInventory", 0x80912C4, jumpAddr);
                Recomp.IndirectJump(ctx, jumpAddr);
            }
        }
    }
}
