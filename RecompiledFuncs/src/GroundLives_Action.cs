/*
 * Runs one pass over 24 fixed-size entries, working on an emulated register context, then updates
 * a small ring of position-pair records. The entry base is read from the word at 50338692 and
 * steps 496 bytes per pass. An entry whose signed halfword at offset 2 is -1 is skipped. For any
 * other entry, HandleAction's result decides what happens next: the entry is deleted through
 * GroundLives_Delete, or bits of its word at offset 284 choose among sub_809CDC8 with a jump
 * table, ExecutePredefinedScript and sub_80AB5D4. A pending byte at offset 348 can then trigger
 * sub_80A6EFC. After the loop, the first entry's halfword and flag bits choose between calling
 * sub_80AB5A4 and appending to a 64-slot ring of 12-byte records behind the pointer read from
 * 50338688. Each block adds its cost to Scheduler.Cycles, and after every call an active unwind
 * ends the method unless Recomp.TryResumeAt accepts that return point.
 */
using LibRecomp;
using AGBModern;

#pragma warning disable CS0649, CS0169

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void GroundLives_Action(RecompContext ctx) {
                // Clears bit 0 of the incoming link register so that the return target popped at
                // the end can be compared with it. A mismatch sends control through
                // Recomp.IndirectJump instead of a plain return.
                uint r14 = ctx.R14 & ~1u;
                // Each block charges a fixed count plus CPUTiming.ROMFetch for its instructions to
                // Scheduler.Cycles. Once the total reaches Scheduler.NextEvent, pending events run
                // before any register or memory work.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 3, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint r13 = ctx.R13;
                // Pushes R4–R7 and the link register as five consecutive words below the stack
                // pointer, lowest register at the lowest address. The epilogue reads them back in
                // the same layout.
                uint r12 = r13 - 20u;
                Memory.Write32(r12, ctx.R4);
                Memory.Write32(r12 + 4u, ctx.R5);
                Memory.Write32(r12 + 8u, ctx.R6);
                Memory.Write32(r12 + 12u, ctx.R7);
                Memory.Write32(r12 + 16u, ctx.R14);
                // The five back-to-back writes are billed as one sequential burst, so
                // CPUTiming.SequentialSaving is subtracted from the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r12, 5);
                ctx.R13 = r13 - 20u;
                // R8 and R9 are copied into R6 and R7 and pushed as a second pair. This frees them
                // for use as a scratch value and the loop index, and the epilogue pops this pair
                // back into R8 and R9.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                r13 = ctx.R13;
                uint r12_1 = r13 - 8u;
                Memory.Write32(r12_1, ctx.R6);
                Memory.Write32(r12_1 + 4u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r12_1, 2);
                ctx.R13 = r13 - 8u;
                // Reserves 60 bytes of locals. Words 0 and 4 carry extra call arguments, byte 8 is
                // a signed value, and words 12, 16, 20–24 and 28–32 receive out-values. Words
                // 36–40 hold a difference pair and words 44–59 hold a four-word box.
                ctx.R13 = ctx.R13 - 60u;
                ctx.R0 = 50338692u;
                // R5 is the current entry's base for the whole loop. It starts at the word stored
                // at 50338692 and advances 496 bytes per pass.
                ctx.R5 = Loads.Word(ctx.R0, 1182877313u);
                ctx.R0 = 0u;
                // R9 is the entry index, counting 0 through 23.
                ctx.R9 = ctx.R0;
                uint lhs;
                uint rhs;
                uint result;
                uint tableEntry;
                uint caseAddress;
                while (true) {
                    // With the event check at the loop head, pending events run once per entry,
                    // before the entry's halfword at offset 2 is read.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R2 = 2u;
                    // A signed halfword of -1 at offset 2 marks an entry to skip. Sign extension
                    // makes it 0xFFFFFFFF, which equals R0 (0 - 1), so Z is set and control goes
                    // straight to the advance at L5.
                    ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 1113277019u);
                    ctx.R3 = 1u;
                    ctx.R3 = 0u - ctx.R3;
                    // R8 keeps -1. Its low byte, 0xFF, becomes the starting value of the signed
                    // byte at sp+8 when the bit-11 path runs.
                    ctx.R8 = ctx.R3;
                    ctx.R0 = ctx.R3;
                    result = ctx.R1 - ctx.R0;
                    ctx.Z = result == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L5;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    ctx.R4 = ctx.R5;
                    // R4 = entry + 56 is HandleAction's first argument. The L3 path later passes
                    // R4 as ExecutePredefinedScript's first argument.
                    ctx.R4 = ctx.R4 + 56u;
                    ctx.R1 = 135365248u;
                    // Adding zero copies R4 into R0 and sets N and Z from it. C and V always come
                    // out false because lhs + 0 never wraps.
                    lhs = ctx.R4;
                    rhs = 0u;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Before each call, R14 gets the return address with bit 0 set, and
                    // TryResumeAt is given the same address minus one (here 134918789 and
                    // 134918788).
                    ctx.R14 = 134918789u;
                    Funcs.HandleAction(ctx);
                    // When an unwind is in progress and this return point cannot resume it, the
                    // method returns at once without running the epilogue.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134918788u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Sign-extends the low 16 bits of HandleAction's result. For example,
                    // 0x0001FFFC becomes -4 and 0x00010000 becomes 0.
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R3 = (uint)(((int)ctx.R0) >> 16);
                    result = ctx.R3;
                    ctx.Z = result == 0u;
                    // Three outcomes. Zero goes on to the flag checks at offset 284, exactly 4
                    // deletes the entry, and any other value jumps to the pending-byte check at
                    // L4.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R3;
                        rhs = 4u;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L4;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // GroundLives_Delete receives the entry index from R9. Afterwards the
                        // entry skips L4 and goes straight to the advance.
                        ctx.R0 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134918809u;
                        Funcs.GroundLives_Delete(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134918808u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L5;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                    // 142 << 1 = 284. R2 keeps the address entry + 284 so the flag word can be
                    // read again later as a stack argument.
                    ctx.R0 = 142u;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R2 = ctx.R5 + ctx.R0;
                    ctx.R1 = Loads.Word(ctx.R2, 16777472u);
                    // 128 << 4 = 2048 tests bit 11. When that bit is clear, L3 tests bit 12 of the
                    // same word, which is still held in R1.
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 << 4;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    result = ctx.R0;
                    ctx.Z = result == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L3;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 3, 3, 3, 0);
                    // Prepares three out-slots: sp+12 and sp+16 start at 0 (R3 is 0 on this path)
                    // and the byte at sp+8 starts at 0xFF from R8.
                    Memory.Write32(ctx.R13 + 12u, ctx.R3);
                    ctx.R0 = ctx.R13 + 8u;
                    ctx.R1 = ctx.R8;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    Memory.Write32(ctx.R13 + 16u, ctx.R3);
                    ctx.R3 = 144u;
                    // 144 << 1 = 288, so R0 = entry + 288 is sub_809CDC8's first argument.
                    ctx.R3 = ctx.R3 << 1;
                    lhs = ctx.R5;
                    rhs = ctx.R3;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    ctx.R1 = ctx.R13 + 12u;
                    ctx.R3 = ctx.R13 + 16u;
                    ctx.R4 = ctx.R13 + 20u;
                    // Argument layout for sub_809CDC8: R1 = sp+12, R2 = sp+8, R3 = sp+16, the word
                    // at sp+0 holds sp+20, and the word at sp+4 holds the flag word.
                    Memory.Write32(ctx.R13, ctx.R4);
                    // Rereads the flag word from entry + 284 through R2, because R1 now holds
                    // sp+12.
                    ctx.R2 = Loads.Word(ctx.R2, 2852301314u);
                    Memory.Write32(ctx.R13 + 4u, ctx.R2);
                    ctx.R2 = ctx.R13 + 8u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134918875u;
                    Funcs.sub_809CDC8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134918874u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Return values 1 through 8 become table indexes 0 through 7. The unsigned
                    // test sends 0 (which wraps to 0xFFFFFFFF) and anything above 8 to L4.
                    ctx.R0 = ctx.R0 - 1u;
                    // R8 now points at sp+20. The word after it, at sp+24, is read later as part
                    // of R7.
                    ctx.R8 = ctx.R4;
                    lhs = ctx.R0;
                    rhs = 7u;
                    result = lhs - rhs;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    if (!ctx.C || ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Index times 4 plus the base 134918900 selects a jump-table word. For
                    // example, a return value of 3 reads the word at 134918908.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134918900u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 0u);
                    tableEntry = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 is cleared before matching. A table word whose address matches no case
                    // throws Recomp.SwitchError.
                    caseAddress = tableEntry & ~1u;
                    switch (caseAddress) {
                        case 134918932u:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                            // Passes sub_809CDC8's out-values straight on to sub_80AAAE8: R1 =
                            // word at sp+12, R2 = byte at sp+8 sign-extended, and R3 = word at
                            // sp+16, with the entry base in R0.
                            ctx.R1 = Loads.Word(ctx.R13 + 12u, 570434048u);
                            ctx.R0 = ctx.R13 + 8u;
                            ctx.R2 = 0u;
                            ctx.R2 = (uint)(sbyte)(Memory.Read8(ctx.R0 + ctx.R2, 472390696u));
                            ctx.R3 = Loads.Word(ctx.R13 + 16u, 4160747519u);
                            lhs = ctx.R5;
                            rhs = 0u;
                            result = lhs + rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134918949u;
                            Funcs.sub_80AAAE8(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134918948u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L4;
                        case 134918950u:
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // sub_809D248 fills a second pair at sp+28, which is added to the pair
                            // sub_809CDC8 left at sp+20.
                            ctx.R4 = ctx.R13 + 28u;
                            lhs = ctx.R4;
                            rhs = 0u;
                            result = lhs + rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134918959u;
                            Funcs.sub_809D248(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134918958u)) return;
                            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 0, 4, 2, 4);
                            // R6 = word at sp+28 + word at sp+20, and R7 = word at sp+32 + word at
                            // sp+24 (read through R8 = sp+20).
                            ctx.R1 = Loads.Word(ctx.R13 + 28u, 403576846u);
                            ctx.R0 = Loads.Word(ctx.R13 + 20u, 1751214177u);
                            ctx.R6 = ctx.R1 + ctx.R0;
                            ctx.R1 = Loads.Word(ctx.R4 + 4u, 1750100048u);
                            ctx.R2 = ctx.R8;
                            ctx.R0 = Loads.Word(ctx.R2 + 4u, 597828514u);
                            ctx.R7 = ctx.R1 + ctx.R0;
                            // 162 << 1 = 324. The entry's words at 324 and 20 are summed and
                            // scaled down by 256; the words at 328 (164 << 1) and 24 get the same
                            // treatment below.
                            ctx.R3 = 162u;
                            ctx.R3 = ctx.R3 << 1;
                            ctx.R0 = ctx.R5 + ctx.R3;
                            ctx.R1 = Loads.Word(ctx.R0, 403183624u);
                            ctx.R0 = Loads.Word(ctx.R5 + 20u, 671098880u);
                            ctx.R0 = ctx.R1 + ctx.R0;
                            lhs = ctx.R0;
                            rhs = 0u;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            // Signed division by 256 that rounds toward zero. A negative sum gets
                            // 255 added before the arithmetic shift, so -300 gives -45 >> 8 = -1
                            // rather than -2, while 600 gives 2.
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 + 255u;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
                            ctx.R0 = (uint)(((int)ctx.R0) >> 8);
                            // sp+36 = R6 minus the scaled sum from offsets 324 and 20. sp+40 later
                            // gets R7 minus the scaled sum from offsets 328 and 24.
                            ctx.R0 = ctx.R6 - ctx.R0;
                            Memory.Write32(ctx.R13 + 36u, ctx.R0);
                            ctx.R1 = 164u;
                            ctx.R1 = ctx.R1 << 1;
                            ctx.R0 = ctx.R5 + ctx.R1;
                            ctx.R1 = Loads.Word(ctx.R0, 403183624u);
                            ctx.R0 = Loads.Word(ctx.R5 + 24u, 671098880u);
                            ctx.R0 = ctx.R1 + ctx.R0;
                            lhs = ctx.R0;
                            rhs = 0u;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 + 255u;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(14, 5, 5, 1, 0);
                            ctx.R0 = (uint)(((int)ctx.R0) >> 8);
                            ctx.R0 = ctx.R7 - ctx.R0;
                            ctx.R1 = ctx.R13 + 36u;
                            Memory.Write32(ctx.R1 + 4u, ctx.R0);
                            ctx.R0 = ctx.R6;
                            // Builds a box, each value shifted left by 8: sp+44 = (R6 - 16) << 8,
                            // sp+52 = (R6 + 16) << 8, sp+48 = (R7 - 4) << 8 and sp+56 = (R7 + 28)
                            // << 8.
                            ctx.R0 = ctx.R0 - 16u;
                            ctx.R0 = ctx.R0 << 8;
                            Memory.Write32(ctx.R13 + 44u, ctx.R0);
                            ctx.R0 = ctx.R6;
                            ctx.R0 = ctx.R0 + 16u;
                            ctx.R0 = ctx.R0 << 8;
                            Memory.Write32(ctx.R13 + 52u, ctx.R0);
                            ctx.R0 = ctx.R7 - 4u;
                            ctx.R0 = ctx.R0 << 8;
                            ctx.R2 = ctx.R13 + 44u;
                            Memory.Write32(ctx.R2 + 4u, ctx.R0);
                            ctx.R0 = ctx.R7;
                            ctx.R0 = ctx.R0 + 28u;
                            ctx.R0 = ctx.R0 << 8;
                            ctx.R3 = ctx.R13 + 52u;
                            Memory.Write32(ctx.R3 + 4u, ctx.R0);
                            // R4 is left pointing at the difference pair at sp+36. The out-value
                            // at sp+12 then chooses between the path for value 12 and the path for
                            // every other value.
                            ctx.R0 = Loads.Word(ctx.R13 + 12u, 671885324u);
                            ctx.R4 = ctx.R1;
                            // For value 12, sub_80AA180(entry, 12) runs first, and any nonzero
                            // result ends the work for this entry.
                            result = ctx.R0 - 12u;
                            ctx.Z = result == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                lhs = ctx.R5;
                                rhs = 0u;
                                result = lhs + rhs;
                                ctx.C = result < lhs;
                                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                ctx.R0 = result;
                                result = 12u;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.R1 = result;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134919073u;
                                Funcs.sub_80AA180(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134919072u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                result = ctx.R0;
                                ctx.Z = result == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L4;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R0 = Loads.Word(ctx.R13 + 36u, 673196064u);
                                // Window test on the first difference: adding 16 and comparing
                                // unsigned against 32 accepts -16 to 16 in one step. For example,
                                // -17 + 16 wraps to 0xFFFFFFFF, which is above 32.
                                ctx.R0 = ctx.R0 + 16u;
                                lhs = ctx.R0;
                                rhs = 32u;
                                result = lhs - rhs;
                                ctx.Z = result == 0u;
                                ctx.C = lhs >= rhs;
                                if (ctx.C && !ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L4;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = 28u;
                                // The second difference at sp+40 must lie within -28 to 4
                                // inclusive. The test is signed, with -28 built as 0 - 28.
                                ctx.R0 = 0u - ctx.R0;
                                ctx.R1 = Loads.Word(ctx.R4 + 4u, 3679116106u);
                                lhs = ctx.R1;
                                rhs = ctx.R0;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L4;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                lhs = ctx.R1;
                                rhs = 4u;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L4;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                // When value 12 lands inside the window, L2 calls sub_80AAAE8 with
                                // R0 = entry, R1 = 19, R2 = -1 and R3 = 0.
                                ctx.R2 = 1u;
                                ctx.R2 = 0u - ctx.R2;
                                lhs = ctx.R5;
                                rhs = 0u;
                                result = lhs + rhs;
                                ctx.C = result < lhs;
                                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                ctx.R0 = result;
                                ctx.R1 = 19u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L2;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            // For values other than 12, the same window test is inverted. A pair
                            // inside -16 to 16 and -28 to 4 ends at L4, and any pair outside it
                            // goes on to VecDirection8Radial.
                            ctx.R0 = Loads.Word(ctx.R13 + 36u, 673196064u);
                            ctx.R0 = ctx.R0 + 16u;
                            lhs = ctx.R0;
                            rhs = 32u;
                            result = lhs - rhs;
                            ctx.Z = result == 0u;
                            ctx.C = lhs >= rhs;
                            if (ctx.C && !ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = 28u;
                                ctx.R0 = 0u - ctx.R0;
                                ctx.R1 = Loads.Word(ctx.R4 + 4u, 3674331905u);
                                lhs = ctx.R1;
                                rhs = ctx.R0;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                if (ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    lhs = ctx.R1;
                                    rhs = 4u;
                                    result = lhs - rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0u;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                    if (ctx.Z || ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L4;
                                    }
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            lhs = ctx.R4;
                            rhs = 0u;
                            result = lhs + rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134919137u;
                            // VecDirection8Radial gets a pointer to the difference pair at sp+36.
                            // Its result is stored in the byte at sp+8, and a low byte of 0xFF
                            // (compared as 0xFF000000 after a shift left by 24) skips to L4.
                            Funcs.VecDirection8Radial(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134919136u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                            ctx.R1 = ctx.R13 + 8u;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R1 = 255u;
                            ctx.R1 = ctx.R1 << 24;
                            result = ctx.R0 - ctx.R1;
                            ctx.Z = result == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L4;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // Maps the out-value at sp+12 to a code for sub_80AAAE8: 16 gives 6 at
                            // L0, 17 gives 7, and 18 gives 8 at L1. Any other value goes to L4
                            // with no call, and the unsigned comparison with 17 picks which single
                            // value to test next.
                            ctx.R0 = Loads.Word(ctx.R13 + 12u, 3490566157u);
                            result = ctx.R0 - 17u;
                            ctx.Z = result == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                lhs = ctx.R0;
                                rhs = 17u;
                                result = lhs - rhs;
                                ctx.Z = result == 0u;
                                ctx.C = lhs >= rhs;
                                if (ctx.C && !ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    result = ctx.R0 - 16u;
                                    ctx.Z = result == 0u;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L0;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L4;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                result = ctx.R0 - 18u;
                                ctx.Z = result == 0u;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L1;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L4;
                            L0:
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                // Each mapped path passes the entry base in R0, the code in R1 and
                                // the sign-extended byte from sp+8 in R2. L2 then sets R3 = 0 and
                                // calls sub_80AAAE8.
                                ctx.R0 = ctx.R13 + 8u;
                                ctx.R2 = 0u;
                                ctx.R2 = (uint)(sbyte)(Memory.Read8(ctx.R0 + ctx.R2, 554049798u));
                                lhs = ctx.R5;
                                rhs = 0u;
                                result = lhs + rhs;
                                ctx.C = result < lhs;
                                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                ctx.R0 = result;
                                ctx.R1 = 6u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L2;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R0 = ctx.R13 + 8u;
                            ctx.R2 = 0u;
                            ctx.R2 = (uint)(sbyte)(Memory.Read8(ctx.R0 + ctx.R2, 554115335u));
                            lhs = ctx.R5;
                            rhs = 0u;
                            result = lhs + rhs;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            ctx.R1 = 7u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        L1:
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R13 + 8u;
                            ctx.R2 = 0u;
                            ctx.R2 = (uint)(sbyte)(Memory.Read8(ctx.R0 + ctx.R2, 554180872u));
                            lhs = ctx.R5;
                            rhs = 0u;
                            result = lhs + rhs;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R0 = result;
                            ctx.R1 = 8u;
                        L2:
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            result = 0u;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.R3 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134919213u;
                            Funcs.sub_80AAAE8(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134919212u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L4;
                        // This table target is the same address as L4, so it jumps there with no
                        // work.
                        case 134919244u:
                            goto L4;
                    }
                    throw Recomp.SwitchError("GroundLives_Action", 134918892u, tableEntry);
                L3:
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // 128 << 5 = 4096 tests bit 12 of the flag word still in R1. If the bit is
                    // set, sub_80AB5D4 is called with the entry base; if it is clear,
                    // ExecutePredefinedScript runs.
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    result = ctx.R1;
                    ctx.Z = result == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        lhs = ctx.R5;
                        rhs = 0u;
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134919231u;
                        Funcs.sub_80AB5D4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134919230u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    // ExecutePredefinedScript receives R0 = R4 (set to entry + 56 before
                    // HandleAction), R1 = 0, R2 = 1 and R3 = 135365260, and control then falls
                    // into L4.
                    ctx.R3 = 135365260u;
                    lhs = ctx.R4;
                    rhs = 0u;
                    result = lhs + rhs;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    ctx.R1 = 0u;
                    result = 1u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.R2 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134919245u;
                    Funcs.ExecutePredefinedScript(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134919244u)) return;
                L4:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // 174 << 1 = 348. A nonzero byte at entry + 348 is cleared to 0 before
                    // sub_80A6EFC runs, so later passes skip the call until the byte is set again.
                    ctx.R2 = 174u;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R1 = ctx.R5 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R1, 3490828305u);
                    result = ctx.R0;
                    ctx.Z = result == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 2, 5, 2, 3);
                        ctx.R0 = 0u;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R3 = 184u;
                        ctx.R3 = ctx.R3 << 1;
                        ctx.R0 = ctx.R5 + ctx.R3;
                        // Offsets derived from R2 = 348: R0 = entry + 368 (184 << 1), R1 = signed
                        // halfword at 348 + 12 = 360, and R4 = entry + (360 - 38) = 322. The byte
                        // at 322 is copied to entry + 349 and also passed sign-extended in R2.
                        ctx.R2 = ctx.R2 + 12u;
                        ctx.R1 = ctx.R5 + ctx.R2;
                        ctx.R3 = 0u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 413931692u);
                        ctx.R2 = ctx.R2 - 38u;
                        lhs = ctx.R5;
                        rhs = ctx.R2;
                        result = lhs + rhs;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R4 = result;
                        ctx.R2 = Memory.Read8(ctx.R4, 1431983450u);
                        ctx.R3 = 349u;
                        Memory.Write8(ctx.R3 + ctx.R5, (byte)ctx.R2);
                        result = 0u;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.R2 = result;
                        ctx.R2 = (uint)(sbyte)(Memory.Read8(ctx.R4 + ctx.R2, 4248894784u));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134919293u;
                        Funcs.sub_80A6EFC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134919292u)) return;
                    }
                L5:
                    Scheduler.Cycles += CPUTiming.ROMFetch(11, 0, 0, 0, 0);
                    ctx.R0 = ctx.R9;
                    // R9 advances with 16-bit sign extension, and the entry pointer advances by
                    // 248 << 1 = 496 bytes.
                    ctx.R0 = ctx.R0 + 1u;
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = (uint)(((int)ctx.R0) >> 16);
                    ctx.R9 = ctx.R0;
                    ctx.R0 = 248u;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R5 = ctx.R5 + ctx.R0;
                    ctx.R1 = ctx.R9;
                    // The loop stops once the index exceeds 23 (signed), so exactly 24 passes run,
                    // indexes 0 through 23, skipped entries included.
                    lhs = ctx.R1;
                    rhs = 23u;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 3, 3, 4, 2);
                // The words at 50338688 and 50338692 are reloaded: R6 becomes the base of the
                // history record and R5 the first entry again.
                ctx.R0 = 50338688u;
                ctx.R6 = Loads.Word(ctx.R0, 1745184773u);
                ctx.R0 = 50338692u;
                ctx.R5 = Loads.Word(ctx.R0, 1613783088u);
                ctx.R0 = 0u;
                // The words at R6 and R6 + 4 are reset to 0 on every call. R6 gets a distance only
                // when the history advances.
                Memory.Write32(ctx.R6, ctx.R0);
                Memory.Write32(ctx.R6 + 4u, ctx.R0);
                ctx.R2 = 2u;
                // If the first entry's halfword at offset 2 is -1, or bit 13 (128 << 6 = 8192) of
                // its word at 284 is set, sub_80AB5A4 is called and the history is left alone.
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 1115767425u);
                ctx.R0 = ctx.R0 - 1u;
                lhs = ctx.R1;
                rhs = ctx.R0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                    ctx.R3 = 142u;
                    ctx.R3 = ctx.R3 << 1;
                    ctx.R0 = ctx.R5 + ctx.R3;
                    ctx.R1 = Loads.Word(ctx.R0, 26935707u);
                    ctx.R3 = 128u;
                    ctx.R3 = ctx.R3 << 6;
                    ctx.R3 = ctx.R3 & ctx.R1;
                    lhs = ctx.R3;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // Z here also means R3 is 0, and that 0 is the value the reset branch writes
                    // to R6 + 36 and R6 + 44.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L6;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134919363u;
                Funcs.sub_80AB5A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134919362u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            L6:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // With bit 13 clear, a clear bit 12 also ends in sub_80AB5A4, while a set bit 12
                // updates the history.
                ctx.R0 = 128u;
                ctx.R0 = ctx.R0 << 5;
                ctx.R1 = ctx.R1 & ctx.R0;
                lhs = ctx.R1;
                rhs = 0u;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The index at R6 + 36 is negative before the first update, and that case
                    // resets the history instead of appending.
                    ctx.R7 = Loads.Word(ctx.R6 + 36u, 3659323932u);
                    lhs = ctx.R7;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Reset: the index becomes 0, and slot 0 gets the entry's unscaled sums
                        // (words 324 + 20 and 328 + 24). The loop below then zeroes the 36 bytes
                        // at R6, leaving the index and the slots untouched.
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 3, 5, 3, 2);
                        ctx.R2 = ctx.R6;
                        ctx.R2 = ctx.R2 + 44u;
                        Memory.Write32(ctx.R6 + 36u, ctx.R3);
                        Memory.Write32(ctx.R6 + 44u, ctx.R3);
                        ctx.R1 = 162u;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R0 = ctx.R5 + ctx.R1;
                        ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                        ctx.R1 = Loads.Word(ctx.R5 + 20u, 1615880272u);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Memory.Write32(ctx.R2 + 4u, ctx.R0);
                        ctx.R3 = 164u;
                        ctx.R3 = ctx.R3 << 1;
                        ctx.R0 = ctx.R5 + ctx.R3;
                        ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                        ctx.R1 = Loads.Word(ctx.R5 + 24u, 1620074640u);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Memory.Write32(ctx.R2 + 8u, ctx.R0);
                        ctx.R0 = ctx.R6;
                        ctx.R2 = 0u;
                        ctx.R1 = 2u;
                        // R1 counts 2, 1, 0, and the loop exits when the decrement makes it -1, so
                        // it runs three times, 12 bytes per pass.
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 2, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            Memory.Write32(ctx.R0 + 8u, ctx.R2);
                            Memory.Write32(ctx.R0, ctx.R2);
                            Memory.Write32(ctx.R0 + 4u, ctx.R2);
                            ctx.R1 = ctx.R1 - 1u;
                            ctx.R0 = ctx.R0 + 12u;
                            lhs = ctx.R1;
                            rhs = 0u;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.N != ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L7;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Next index = (R7 + 1) mod 64, using division by 64 rounded toward zero. For
                    // example, R7 = 63 gives 64 >> 6 = 1 and 64 - 64 = 0, so the ring wraps; the
                    // new index is stored before the distance is known.
                    ctx.R2 = ctx.R7 + 1u;
                    ctx.R0 = ctx.R2;
                    lhs = ctx.R2;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = ctx.R7;
                        ctx.R0 = ctx.R0 + 64u;
                    }
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(20, 3, 6, 3, 3);
                    ctx.R1 = (uint)(((int)ctx.R0) >> 6);
                    ctx.R0 = ctx.R1 << 6;
                    ctx.R1 = ctx.R2 - ctx.R0;
                    Memory.Write32(ctx.R6 + 36u, ctx.R1);
                    // Slot address = R6 + 44 + index * 12, computed as ((i << 1) + i) << 2. For
                    // example, index 5 gives 60 + 44 = 104.
                    ctx.R0 = ctx.R1 << 1;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + 44u;
                    ctx.R0 = ctx.R0 + ctx.R6;
                    ctx.R8 = ctx.R0;
                    ctx.R1 = 162u;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R0 = ctx.R5 + ctx.R1;
                    // Words 4 and 8 of the new slot get the entry's current unscaled sums, and the
                    // previous slot at index R7 is read back to form the differences.
                    ctx.R2 = Loads.Word(ctx.R0, 403838994u);
                    ctx.R0 = Loads.Word(ctx.R5 + 20u, 1178814019u);
                    ctx.R2 = ctx.R2 + ctx.R0;
                    ctx.R3 = ctx.R8;
                    Memory.Write32(ctx.R3 + 4u, ctx.R2);
                    ctx.R1 = ctx.R1 + 4u;
                    ctx.R0 = ctx.R5 + ctx.R1;
                    ctx.R1 = Loads.Word(ctx.R0, 403249161u);
                    ctx.R0 = Loads.Word(ctx.R5 + 24u, 1620664473u);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    Memory.Write32(ctx.R3 + 8u, ctx.R1);
                    ctx.R0 = ctx.R7 << 1;
                    ctx.R0 = ctx.R0 + ctx.R7;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + 44u;
                    ctx.R0 = ctx.R6 + ctx.R0;
                    ctx.R3 = Loads.Word(ctx.R0 + 4u, 436738568u);
                    ctx.R0 = Loads.Word(ctx.R0 + 8u, 449977042u);
                    ctx.R0 = ctx.R1 - ctx.R0;
                    // Both differences (new minus previous) are made absolute and the larger one
                    // is kept. For example, differences of -3 and 7 give 7.
                    ctx.R2 = ctx.R2 - ctx.R3;
                    lhs = ctx.R2;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 0u - ctx.R2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R2;
                    lhs = ctx.R0;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 0u - ctx.R0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    rhs = ctx.R4;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    ctx.R2 = ctx.R8;
                    // The distance is stored in word 0 of the new slot. If it is positive it is
                    // also stored at R6; otherwise the old index is written back, so the next
                    // update reuses the slot just filled.
                    Memory.Write32(ctx.R2, ctx.R0);
                    lhs = ctx.R0;
                    rhs = 0u;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write32(ctx.R6 + 36u, ctx.R7);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L7;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write32(ctx.R6, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L7;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134919573u;
                Funcs.sub_80AB5A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134919572u)) return;
            L7:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                // Epilogue: drops the 60-byte frame, pops the pair saved from R8/R9 through R3/R4,
                // then pops R4–R7, and finally pops the return address into R0.
                ctx.R13 = ctx.R13 + 60u;
                uint r13_1 = ctx.R13;
                uint r12_2 = r13_1;
                ctx.R3 = Memory.Read32(r12_2, 1184974497u);
                ctx.R4 = Memory.Read32(r12_2 + 4u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r12_2, 2);
                ctx.R13 = r13_1 + 8u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                uint r13_2 = ctx.R13;
                uint r12_3 = r13_2;
                ctx.R4 = Memory.Read32(r12_3, 1191200512u);
                ctx.R5 = Memory.Read32(r12_3 + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(r12_3 + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(r12_3 + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r12_3, 4);
                ctx.R13 = r13_2 + 16u;
                uint r13_3 = ctx.R13;
                uint r12_4 = r13_3;
                ctx.R0 = Memory.Read32(r12_4, 0u);
                ctx.R13 = r13_3 + 4u;
                uint target = ctx.R0;
                // The return target is charged with CPUTiming.JumpCycles, with its bit 0 passed as
                // the flag.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                // A target equal to the masked link value saved at entry is a normal return.
                // Otherwise, a target within the 844 bytes from 134918742 throws Recomp.JumpError,
                // because the unsigned subtraction wraps lower addresses to large values; any
                // other target goes to Recomp.IndirectJump.
                if ((target & ~1u) != r14) {
                    if ((target & ~1u) - 134918742u < 844u) {
                        throw Recomp.JumpError("GroundLives_Action", 134919584u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
