/*
 * Runs one guest routine against a register context: it saves R4–R6 and the link register on the
 * guest stack and calls sub_8021700 with the incoming R0 and R1 unchanged. Only when the low byte
 * of that result is zero does it get a block from MemoryAlloc(224, 8) and store the block's
 * pointer at a fixed guest address. It then fills the block with the arguments and a 24-byte
 * record, and passes parts of it to window, input and menu helpers in a fixed order. R0 ends as 1
 * when the block was set up and 0 otherwise. Cycle costs go into the shared Scheduler counter
 * throughout.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Address: 0x080211ac
        /// </summary>
        public static void sub_80211AC(RecompContext ctx) {
            // Bit 0 of the incoming link value is masked off so the exit check can compare
            // addresses whatever their state bit.
            uint returnAddress = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Pending scheduler events are serviced once the charged cycles reach NextEvent,
            // before any guest memory is touched.
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5, R6 and R14 as 16 bytes, lowest register at the lowest address, so
                // the pops at the end read them back in the same order.
                uint oldSp = ctx.R13;
                uint newSp = oldSp - 16u;
                Write32(newSp, ctx.R4);
                Write32(newSp + 4u, ctx.R5);
                Write32(newSp + 8u, ctx.R6);
                Write32(newSp + 12u, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(newSp, 4);
                // SP is lowered only after all four stores.
                ctx.R13 = oldSp - 16u;
            }
            // The first argument moves to R4 because R0–R3 are not kept across the calls that
            // follow; R4 is stored into the block before R4 is reused.
            ctx.R4 = ctx.R0;
            {
                // Copies the second argument into R6 with flags as for an add of zero, so C and V
                // always come out false here.
                uint source = ctx.R1;
                uint imm = 0u;
                uint result = source + imm;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < source;
                ctx.V = (int)((source ^ result) & (imm ^ result)) < 0;
                ctx.R6 = result;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the next instruction's address with bit 0 set (134353335). TryResumeAt gets
            // the same address with bit 0 clear (134353334). If unwinding is active and cannot
            // resume here, this routine returns at once.
            ctx.R14 = 134353335u;
            Funcs.sub_8021700(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134353334u)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the returned value. For example,
            // 0x100 becomes 0, so a result whose low byte is zero counts as zero.
            ctx.R0 = ctx.R0 << 24;
            {
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint diff = lhs - rhs;
                ctx.Z = diff == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            }
            // The set-up path runs only for a zero low byte; otherwise the else branch returns 0.
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // R5 holds a fixed guest address whose word receives the block pointer. R5 is
                // saved, so it survives every later call and is used to reload the pointer after
                // each one.
                ctx.R5 = 33796736u;
                // MemoryAlloc is called with R0 = 224 and R1 = 8, and the block address comes back
                // in R0.
                ctx.R0 = 224u;
                {
                    uint value = 8u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R1 = value;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134353355u;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134353354u)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(6, 2, 2, 2, 0);
                Write32(ctx.R5, ctx.R0);
                Write32(ctx.R0 + 60u, ctx.R4);
                Write32(ctx.R0 + 116u, ctx.R6);
                // R1 = R0 + 124 + 24·R6, built as ((R6·2 + R6) << 3). For R6 = 2 that gives 48,
                // and R1 becomes block + 172, which is stored at offset 120.
                ctx.R1 = ctx.R6 << 1;
                ctx.R1 = ctx.R1 + ctx.R6;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R1 + 124u;
                ctx.R1 = ctx.R0 + ctx.R1;
                Write32(ctx.R0 + 120u, ctx.R1);
                {
                    // RestoreSavedWindows receives block + 124.
                    uint source = ctx.R0;
                    uint imm = 124u;
                    uint result = source + imm;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < source;
                    ctx.V = (int)((source ^ result) & (imm ^ result)) < 0;
                    ctx.R0 = result;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134353379u;
                Funcs.RestoreSavedWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134353378u)) {
                    return;
                }
                Cycles += 7 + CPUTiming.ROMFetch(5, 2, 4, 7, 2);
                // The block pointer and the count at offset 116 are reloaded because the call may
                // change R0–R3. This rebuilds the same block + 124 + 24·count address stored at
                // offset 120.
                ctx.R1 = Loads.Word(ctx.R5, 5242960u);
                ctx.R2 = Loads.Word(ctx.R1 + 116u, 411048064u);
                ctx.R0 = ctx.R2 << 1;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 + 124u;
                // The two three-word load/store pairs copy 24 bytes from this fixed source to that
                // address. They overwrite R4, which is safe because the first argument is already
                // at offset 60 and R4 is reloaded later.
                ctx.R0 = 135119996u;
                {
                    uint src = ctx.R0;
                    ctx.R2 = Read32(src, 3357329436u);
                    ctx.R3 = Read32(src + 4u, 3357329436u);
                    ctx.R4 = Read32(src + 8u, 3357329436u);
                    Cycles -= CPUTiming.SequentialSaving(src, 3);
                    ctx.R0 = src + 12u;
                }
                {
                    uint dst = ctx.R1;
                    Write32(dst, ctx.R2);
                    Write32(dst + 4u, ctx.R3);
                    Write32(dst + 8u, ctx.R4);
                    Cycles -= CPUTiming.SequentialSaving(dst, 3);
                    ctx.R1 = dst + 12u;
                }
                {
                    uint src = ctx.R0;
                    ctx.R2 = Read32(src, 1747478568u);
                    ctx.R3 = Read32(src + 4u, 1747478568u);
                    ctx.R4 = Read32(src + 8u, 1747478568u);
                    Cycles -= CPUTiming.SequentialSaving(src, 3);
                    ctx.R0 = src + 12u;
                }
                {
                    uint dst = ctx.R1;
                    Write32(dst, ctx.R2);
                    Write32(dst + 4u, ctx.R3);
                    Write32(dst + 8u, ctx.R4);
                    Cycles -= CPUTiming.SequentialSaving(dst, 3);
                    ctx.R1 = dst + 12u;
                }
                // The pointer at offset 120 is the start of the 24 bytes just copied; block + 220
                // goes into word 20 of that record.
                ctx.R0 = Loads.Word(ctx.R5, 819736796u);
                ctx.R1 = Loads.Word(ctx.R0 + 120u, 1632133448u);
                {
                    uint source = ctx.R0;
                    uint imm = 220u;
                    uint result = source + imm;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < source;
                    ctx.V = (int)((source ^ result) & (imm ^ result)) < 0;
                    ctx.R0 = result;
                }
                Write32(ctx.R1 + 20u, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134353415u;
                // ResetUnusedInputStruct gets R0 = block + 220 and R1 = the record pointer.
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134353414u)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // ShowWindows gets R0 = block + 124, R1 = 1 and R2 = 1.
                ctx.R0 = Loads.Word(ctx.R5, 553722113u);
                {
                    uint source = ctx.R0;
                    uint imm = 124u;
                    uint result = source + imm;
                    ctx.C = result < source;
                    ctx.V = (int)((source ^ result) & (imm ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R1 = 1u;
                {
                    uint value = 1u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R2 = value;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134353427u;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134353426u)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // block + 64 is kept in the saved register R4 so it outlives sub_8021664, whose
                // result comes back in R0.
                ctx.R4 = Loads.Word(ctx.R5, 4026593280u);
                {
                    uint source = ctx.R4;
                    uint imm = 64u;
                    uint result = source + imm;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < source;
                    ctx.V = (int)((source ^ result) & (imm ^ result)) < 0;
                    ctx.R4 = result;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134353435u;
                Funcs.sub_8021664(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134353434u)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // CreateMenuOnWindow gets R0 = block + 64, R1 = the sub_8021664 result, R2 = 10
                // and R3 = the second argument.
                ctx.R1 = ctx.R0;
                ctx.R0 = ctx.R4;
                ctx.R2 = 10u;
                {
                    uint source = ctx.R6;
                    uint imm = 0u;
                    uint result = source + imm;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < source;
                    ctx.V = (int)((source ^ result) & (imm ^ result)) < 0;
                    ctx.R3 = result;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134353447u;
                Funcs.CreateMenuOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134353446u)) {
                    return;
                }
                Cycles += 4 + CPUTiming.ROMFetch(2, 1, 1, 3, 1);
                // The word 4 bytes past the pointer's address is compared with the first argument
                // kept at offset 60.
                ctx.R0 = 33796740u;
                ctx.R2 = Loads.Word(ctx.R5, 1808821200u);
                ctx.R1 = Loads.Word(ctx.R0, 1115767425u);
                ctx.R0 = Loads.Word(ctx.R2 + 60u, 3507343629u);
                {
                    uint lhs = ctx.R1;
                    uint rhs = ctx.R0;
                    uint diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }
                // When they differ, the halfword copies and page update are skipped.
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 4 + CPUTiming.ROMFetch(7, 4, 3, 3, 1);
                    ctx.R0 = 33796744u;
                    // Halfwords from 8 and 10 bytes past R5's address are copied to block offsets
                    // 88 and 94 before MenuUpdatePagesData runs on block + 64.
                    ctx.R1 = Loads.Halfword(ctx.R0, 811085912u);
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 88u;
                    Write16(ctx.R0, (ushort)ctx.R1);
                    ctx.R0 = 33796746u;
                    ctx.R0 = Loads.Halfword(ctx.R0, 828256606u);
                    ctx.R1 = ctx.R2;
                    ctx.R1 = ctx.R1 + 94u;
                    Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R0 = ctx.R2;
                    {
                        uint source = ctx.R0;
                        uint imm = 64u;
                        uint result = source + imm;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < source;
                        ctx.V = (int)((source ^ result) & (imm ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134353487u;
                    Funcs.MenuUpdatePagesData(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134353486u)) {
                        return;
                    }
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134353491u;
                // sub_8021410 and then sub_8021494 run with no arguments set here; R0 still holds
                // what the previous call left.
                Funcs.sub_8021410(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134353490u)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134353495u;
                Funcs.sub_8021494(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134353494u)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    // A result of 1 reports that the block was set up.
                    uint value = 1u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R0 = value;
                }
            } else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // A result of 0 reports that the set-up was skipped.
                    uint value = 0u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R0 = value;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // R4–R6 are popped from the 12 bytes pushed first, restoring the caller's values.
                uint sp = ctx.R13;
                ctx.R4 = Read32(sp, 1191724808u);
                ctx.R5 = Read32(sp + 4u, 1191724808u);
                ctx.R6 = Read32(sp + 8u, 1191724808u);
                Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12u;
            }
            {
                // The pushed link value comes back in R1 rather than R14, which leaves SP 16 bytes
                // higher, where it was on entry.
                uint sp = ctx.R13;
                ctx.R1 = Read32(sp, 0u);
                ctx.R13 = sp + 4u;
            }
            uint target = ctx.R1;
            Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the popped address equals the entry link address, ignoring bit 0, the C# method
            // simply returns to its caller.
            if ((target & 4294967294u) != returnAddress) {
                // The unsigned subtraction wraps lower addresses to large values, so only targets
                // from 134353326 to 134353523 throw. A target of 134353400 gives 74 < 198 and is
                // reported as a jump into this routine. Other targets go to IndirectJump.
                if ((target & 4294967294u) - 134353326u < 198u) {
                    throw Recomp.JumpError("sub_80211AC", 134353500u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
