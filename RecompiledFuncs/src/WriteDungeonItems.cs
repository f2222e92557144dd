/*
 * Writes two 64-slot tables of entity pointers into a stream by running guest register code on a
 * RecompContext, adding cycle costs and polling the scheduler at each block. Both methods follow
 * the same path. They save R4–R7 and the link register on the guest stack, fill a 5-byte filler
 * buffer in an 8-byte stack local, call WriteBlame on the stream, and then walk the table slot by
 * slot. A slot whose entity has the wanted type is written field by field through helper calls,
 * while every other slot, including an empty one, emits the 5 filler bytes. After each helper call
 * the unwinding state is checked, and the epilogue either returns, raises a jump error or
 * dispatches indirectly, depending on the popped return address.
 */
using System;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Writes one record per slot of a 64-entry table into the stream whose address arrives in
        /// R0. Slots holding a type-3 entity get an item record, and all others get 5 zero bytes.
        /// On exit R0 holds the popped return address, and R4–R7 are restored to their entry
        /// values.
        /// </summary>
        public static void WriteDungeonItems(RecompContext ctx) {
            // Entry link value with its low mode bit cleared; the epilogue compares the popped
            // return address against it to decide whether a plain C# return is enough.
            var ret = ctx.R14 & ~1u;
            // The entry block's cost is charged and pending events run before anything is pushed
            // onto the guest stack.
            Cycles += 1 + ROMFetch(3, 2, 2, 0, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and the link register as five words at ascending offsets from the new
            // stack pointer, R4 lowest; the epilogue reads them back from the same offsets.
            var oldSp = ctx.R13;
            var sp = oldSp - 20u;
            Write32(sp, ctx.R4);
            Write32(sp + 0x4u, ctx.R5);
            Write32(sp + 0x8u, ctx.R6);
            Write32(sp + 0xCu, ctx.R7);
            Write32(sp + 0x10u, ctx.R14);
            Cycles -= SequentialSaving(sp, 5);
            ctx.R13 = oldSp - 20u;
            // Reserves 8 more bytes as a local buffer; only its first 5 bytes are used, as the
            // filler record for slots that get no item record.
            ctx.R13 = ctx.R13 - 8u;
            // R6 keeps the stream address across every helper call, since R0–R3 are reused for
            // arguments and results.
            ctx.R6 = ctx.R0;
            ctx.R1 = 0x81071E0u;
            ctx.R2 = 0u;
            // The zero-fill runs from the buffer's byte at offset 4 downward with R2 fixed at 0;
            // R1 is still holding its constant when WriteBlame is called.
            ctx.R0 = ctx.R13 + 4u;
            while (true) {
                Cycles += ROMFetch(2, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = ctx.R0 - 1u;
                var ptr = ctx.R0;
                var bottom = ctx.R13;
                // Exit test is a signed R0 < stack pointer (N differs from V). Trace: sp+4, sp+3,
                // sp+2, sp+1 and sp each get a zero, and the decrement after sp gives sp-1, so
                // exactly 5 bytes are cleared.
                var diff = ptr - bottom;
                ctx.N = (int)diff < 0;
                ctx.V = (int)((ptr ^ bottom) & (ptr ^ diff)) < 0;
                if (ctx.N != ctx.V) {
                    break;
                }
                // This cost is charged only when the loop branches back, not on exit.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            var stream = ctx.R6;
            // Adding zero copies R6 into R0 and sets the flags as a flag-setting move would; with
            // nothing added, C and V always come out false and only N and Z depend on the stream
            // value.
            var result = stream + 0u;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < stream;
            ctx.V = (int)((stream ^ result) & (0u ^ result)) < 0;
            ctx.R0 = result;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Link value for the call; the resume address given to TryResumeAt is this value with
            // its low bit cleared, and the same pattern follows every call below.
            ctx.R14 = 0x8080BD7u;
            Funcs.WriteBlame(ctx);
            // If unwinding is in progress and this return point cannot resume it, the method
            // leaves at once without running the epilogue, so R4–R7 and R13 are not restored here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080BD6u)) {
                return;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            // R7 is the slot index, running 0 through 63.
            ctx.R7 = 0u;
            while (true) {
                Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Slot address = word loaded from 0x203B418, plus 0x1361C, plus index × 4; index
                // 5, for example, reads the word 0x14 bytes past the table start. R4 receives that
                // slot's entity pointer.
                ctx.R0 = 0x203B418u;
                ctx.R0 = Loads.Word(ctx.R0, 0x4A184A18u);
                ctx.R1 = ctx.R7 << 2;
                ctx.R2 = 0x1361Cu;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 0x2C002C00u);
                // R5 is the written flag and stays 0 unless the full item record is written.
                ctx.R5 = 0u;
                ctx.Z = ctx.R4 == 0u;
                // A null slot skips every helper call and goes straight to the filler check.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    var entity = ctx.R4;
                    var entityCopy = entity + 0u;
                    ctx.N = (int)entityCopy < 0;
                    ctx.Z = entityCopy == 0u;
                    ctx.C = entityCopy < entity;
                    ctx.V = (int)((entity ^ entityCopy) & (0u ^ entityCopy)) < 0;
                    ctx.R0 = entityCopy;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8080BF3u;
                    // GetEntityType takes the entity in R0 and returns its type in R0.
                    Funcs.GetEntityType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080BF2u)) {
                        return;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // Only type 3 proceeds to the item record; any other type falls through with
                    // R5 still 0, so the filler is written.
                    ctx.Z = ctx.R0 - 3u == 0u;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        entity = ctx.R4;
                        entityCopy = entity + 0u;
                        ctx.N = (int)entityCopy < 0;
                        ctx.Z = entityCopy == 0u;
                        ctx.C = entityCopy < entity;
                        ctx.V = (int)((entity ^ entityCopy) & (0u ^ entityCopy)) < 0;
                        ctx.R0 = entityCopy;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8080BFDu;
                        // GetItemInfo's result in R0 is moved to R1 and becomes WriteItem's second
                        // argument, with the stream as the first.
                        Funcs.GetItemInfo(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080BFCu)) {
                            return;
                        }
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R1 = ctx.R0;
                        stream = ctx.R6;
                        result = stream + 0u;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < stream;
                        ctx.V = (int)((stream ^ result) & (0u ^ result)) < 0;
                        ctx.R0 = result;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8080C05u;
                        Funcs.WriteItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080C04u)) {
                            return;
                        }
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        // WriteBytes is called with the stream, a source address and a byte count;
                        // this call writes the byte at offset 4 of the entity, and the next call
                        // writes the one at offset 6.
                        ctx.R1 = ctx.R4 + 4u;
                        stream = ctx.R6;
                        result = stream + 0u;
                        ctx.C = result < stream;
                        ctx.V = (int)((stream ^ result) & (0u ^ result)) < 0;
                        ctx.R0 = result;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R2 = 1u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8080C0Fu;
                        Funcs.WriteBytes(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080C0Eu)) {
                            return;
                        }
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R1 = ctx.R4 + 6u;
                        stream = ctx.R6;
                        result = stream + 0u;
                        ctx.C = result < stream;
                        ctx.V = (int)((stream ^ result) & (0u ^ result)) < 0;
                        ctx.R0 = result;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R2 = 1u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8080C19u;
                        Funcs.WriteBytes(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080C18u)) {
                            return;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // Setting the flag means the filler is not emitted for this slot.
                        ctx.R5 = 1u;
                    }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R5 == 0u;
                // Filler path, taken for null slots and for entities whose type is not 3.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    stream = ctx.R6;
                    result = stream + 0u;
                    ctx.C = result < stream;
                    ctx.V = (int)((stream ^ result) & (0u ^ result)) < 0;
                    ctx.R0 = result;
                    // Source is the 5-byte zeroed buffer at the current stack pointer.
                    ctx.R1 = ctx.R13;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R2 = 5u;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8080C29u;
                    Funcs.WriteBytes(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080C28u)) {
                        return;
                    }
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Increments first, then leaves when the index is greater than 63 as a signed
                // compare (Z clear and N equal to V). After slot 63, R7 becomes 64 and 64 − 63 = 1
                // is positive and non-zero, so the loop ends after exactly 64 slots.
                ctx.R7 = ctx.R7 + 1u;
                var index = ctx.R7;
                var limit = 63u;
                var remaining = index - limit;
                ctx.N = (int)remaining < 0;
                ctx.Z = remaining == 0u;
                ctx.C = index >= limit;
                ctx.V = (int)((index ^ limit) & (index ^ remaining)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Drops the 8-byte local buffer so R13 points at the saved R4 again.
            ctx.R13 = ctx.R13 + 8u;
            var popBase = ctx.R13;
            // Restores R4–R7 from the offsets used on entry.
            ctx.R4 = Read32(popBase, 0x47004700u);
            ctx.R5 = Read32(popBase + 0x4u, 0x47004700u);
            ctx.R6 = Read32(popBase + 0x8u, 0x47004700u);
            ctx.R7 = Read32(popBase + 0xCu, 0x47004700u);
            Cycles -= SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16u;
            var retSlot = ctx.R13;
            // The saved link value is read into R0, so R0 carries no result back to the caller.
            ctx.R0 = Read32(retSlot, 0u);
            ctx.R13 = retSlot + 4u;
            var target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            // A target matching the entry link value is a normal return, and the C# method simply
            // ends. A different target from 0x8080BBE up to 0x86 bytes beyond raises JumpError
            // naming this method, and any other target goes to IndirectJump.
            if ((target & ~1u) != ret) {
                if ((target & ~1u) - 0x8080BBEu < 0x86u) {
                    throw Recomp.JumpError("WriteDungeonItems", 0x8080C34u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same structure as WriteDungeonItems over a second table. The filler buffer holds 0xFF
        /// bytes, type 2 selects the entries, and each entry gets five one-byte writes, so a
        /// written slot and a filler slot both come to 5 bytes.
        /// </summary>
        public static void WriteDungeonTraps(RecompContext ctx) {
            var ret = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(3, 2, 2, 0, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var oldSp = ctx.R13;
            var sp = oldSp - 20u;
            Write32(sp, ctx.R4);
            Write32(sp + 0x4u, ctx.R5);
            Write32(sp + 0x8u, ctx.R6);
            Write32(sp + 0xCu, ctx.R7);
            Write32(sp + 0x10u, ctx.R14);
            Cycles -= SequentialSaving(sp, 5);
            ctx.R13 = oldSp - 20u;
            ctx.R13 = ctx.R13 - 8u;
            ctx.R6 = ctx.R0;
            // R7 serves first as the buffer offset; R3 holds the constant later passed to
            // WriteBlame in R1, and R2 is the fill mask.
            ctx.R7 = 0u;
            ctx.R3 = 0x81071E0u;
            ctx.R2 = 0xFFu;
            while (true) {
                Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = ctx.R13;
                ctx.R1 = ctx.R0 + ctx.R7;
                // Reading the byte and ORing in 0xFF always stores 0xFF, whatever the stack held
                // before.
                ctx.R0 = Read8(ctx.R1, 0x70087008u);
                ctx.R0 = ctx.R0 | ctx.R2;
                Write8(ctx.R1, (byte)ctx.R0);
                ctx.R7 = ctx.R7 + 1u;
                // Exits when the incremented offset exceeds 4 as a signed compare: offsets 0 to 4
                // are filled, then 5 > 4 ends the loop, leaving 5 bytes of 0xFF at sp through
                // sp+4.
                var count = ctx.R7;
                var end = 4u;
                var diff = count - end;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.V = (int)((count ^ end) & (count ^ diff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // WriteBlame gets the stream in R0 and, through a flag-setting move, the R3 constant
            // in R1.
            ctx.R0 = ctx.R6;
            var source = ctx.R3;
            var sourceCopy = source + 0u;
            ctx.N = (int)sourceCopy < 0;
            ctx.Z = sourceCopy == 0u;
            ctx.C = sourceCopy < source;
            ctx.V = (int)((source ^ sourceCopy) & (0u ^ sourceCopy)) < 0;
            ctx.R1 = sourceCopy;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8080C69u;
            Funcs.WriteBlame(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080C68u)) {
                return;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R7 = 0u;
            while (true) {
                Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Slot address = word at 0x203B418 + 0x1371C + index × 4. That is 0x100 bytes past
                // the items table base, exactly 64 words, so this table starts where the items
                // table ends.
                ctx.R0 = 0x203B418u;
                ctx.R0 = Loads.Word(ctx.R0, 0x4A1E4A1Eu);
                ctx.R1 = ctx.R7 << 2;
                ctx.R2 = 0x1371Cu;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R5 = Loads.Word(ctx.R0, 0x2D002D00u);
                // R4 is the written flag here, but inside the type-2 branch it first holds
                // GetTrapInfo's pointer before being set to 1.
                ctx.R4 = 0u;
                ctx.Z = ctx.R5 == 0u;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    var entity = ctx.R5;
                    var entityCopy = entity + 0u;
                    ctx.N = (int)entityCopy < 0;
                    ctx.Z = entityCopy == 0u;
                    ctx.C = entityCopy < entity;
                    ctx.V = (int)((entity ^ entityCopy) & (0u ^ entityCopy)) < 0;
                    ctx.R0 = entityCopy;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8080C85u;
                    Funcs.GetEntityType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080C84u)) {
                        return;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // Only type 2 gets a trap record; any other type leaves R4 at 0 and gets the
                    // filler.
                    ctx.Z = ctx.R0 - 2u == 0u;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        entity = ctx.R5;
                        entityCopy = entity + 0u;
                        ctx.N = (int)entityCopy < 0;
                        ctx.Z = entityCopy == 0u;
                        ctx.C = entityCopy < entity;
                        ctx.V = (int)((entity ^ entityCopy) & (0u ^ entityCopy)) < 0;
                        ctx.R0 = entityCopy;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8080C8Fu;
                        Funcs.GetTrapInfo(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080C8Eu)) {
                            return;
                        }
                        Cycles += ROMFetch(6, 0, 0, 0, 0);
                        // R4 keeps the info pointer across the WriteBytes calls, which reuse
                        // R0–R3; its bytes at offsets 0 and 1 are written first.
                        ctx.R4 = ctx.R0;
                        ctx.R0 = ctx.R6;
                        var info = ctx.R4;
                        var infoCopy = info + 0u;
                        ctx.C = infoCopy < info;
                        ctx.V = (int)((info ^ infoCopy) & (0u ^ infoCopy)) < 0;
                        ctx.R1 = infoCopy;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R2 = 1u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8080C9Bu;
                        Funcs.WriteBytes(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080C9Au)) {
                            return;
                        }
                        Cycles += ROMFetch(6, 0, 0, 0, 0);
                        // R4 is advanced in place to the second info byte; it is overwritten with
                        // the flag value 1 once the record is complete.
                        ctx.R4 = ctx.R4 + 1u;
                        ctx.R0 = ctx.R6;
                        info = ctx.R4;
                        infoCopy = info + 0u;
                        ctx.C = infoCopy < info;
                        ctx.V = (int)((info ^ infoCopy) & (0u ^ infoCopy)) < 0;
                        ctx.R1 = infoCopy;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R2 = 1u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8080CA7u;
                        Funcs.WriteBytes(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080CA6u)) {
                            return;
                        }
                        Cycles += ROMFetch(6, 0, 0, 0, 0);
                        // The remaining three bytes come from the entity itself, at offsets 0x20,
                        // 4 and 6, in that order.
                        ctx.R1 = ctx.R5;
                        ctx.R1 = ctx.R1 + 0x20u;
                        var stream = ctx.R6;
                        var result = stream + 0u;
                        ctx.C = result < stream;
                        ctx.V = (int)((stream ^ result) & (0u ^ result)) < 0;
                        ctx.R0 = result;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R2 = 1u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8080CB3u;
                        Funcs.WriteBytes(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080CB2u)) {
                            return;
                        }
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R1 = ctx.R5 + 4u;
                        stream = ctx.R6;
                        result = stream + 0u;
                        ctx.C = result < stream;
                        ctx.V = (int)((stream ^ result) & (0u ^ result)) < 0;
                        ctx.R0 = result;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R2 = 1u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8080CBDu;
                        Funcs.WriteBytes(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080CBCu)) {
                            return;
                        }
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R1 = ctx.R5 + 6u;
                        stream = ctx.R6;
                        result = stream + 0u;
                        ctx.C = result < stream;
                        ctx.V = (int)((stream ^ result) & (0u ^ result)) < 0;
                        ctx.R0 = result;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R2 = 1u;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8080CC7u;
                        Funcs.WriteBytes(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080CC6u)) {
                            return;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // Setting the flag means the filler is not emitted for this slot.
                        ctx.R4 = 1u;
                    }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R4 == 0u;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    var stream = ctx.R6;
                    var result = stream + 0u;
                    ctx.C = result < stream;
                    ctx.V = (int)((stream ^ result) & (0u ^ result)) < 0;
                    ctx.R0 = result;
                    // Source is the 0xFF-filled buffer at the stack pointer.
                    ctx.R1 = ctx.R13;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R2 = 5u;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8080CD7u;
                    Funcs.WriteBytes(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080CD6u)) {
                        return;
                    }
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Same exit test as the items loop: after slot 63 the index is 64, which is
                // greater than 63, so 64 slots are processed.
                ctx.R7 = ctx.R7 + 1u;
                var index = ctx.R7;
                var limit = 63u;
                var remaining = index - limit;
                ctx.N = (int)remaining < 0;
                ctx.Z = remaining == 0u;
                ctx.C = index >= limit;
                ctx.V = (int)((index ^ limit) & (index ^ remaining)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Drops the 8-byte buffer before restoring R4–R7 from their entry offsets.
            ctx.R13 = ctx.R13 + 8u;
            var popBase = ctx.R13;
            ctx.R4 = Read32(popBase, 0x47004700u);
            ctx.R5 = Read32(popBase + 0x4u, 0x47004700u);
            ctx.R6 = Read32(popBase + 0x8u, 0x47004700u);
            ctx.R7 = Read32(popBase + 0xCu, 0x47004700u);
            Cycles -= SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16u;
            var retSlot = ctx.R13;
            // The saved link value is read into R0, so R0 carries no result back to the caller.
            ctx.R0 = Read32(retSlot, 0x71E071E0u);
            ctx.R13 = retSlot + 4u;
            var target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            // A target matching the entry link value returns normally. A different target from
            // 0x8080C46 up to 0xAA bytes beyond raises JumpError naming this method, and any other
            // target goes to IndirectJump.
            if ((target & ~1u) != ret) {
                if ((target & ~1u) - 0x8080C46u < 0xAAu) {
                    throw Recomp.JumpError("WriteDungeonTraps", 0x8080CE2u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
