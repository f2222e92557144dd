/*
 * Runs one routine over a register context and returns 0 or 1 in R0, unless EntityIsValid reports
 * zero for the R2 argument, in which case it returns 1 straight away. Otherwise it fills a
 * two-entry result array from lookup tables and writes a table word into a record passed on the
 * stack. It then walks a chain of checks keyed by the low byte of R3. Each check can set a byte in
 * the block whose address is stored at 0x203B418 and pass the R0 argument's value through
 * F48_16_SMul. Every step charges Scheduler.Cycles, and after each helper call an unwind in
 * progress can cut the method short.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Arguments arrive in ctx.R0–R3 plus one stacked word, which sits 72 bytes above the stack
        /// pointer once the prologue ends. The result is left in ctx.R0. R4–R10 and R13 are
        /// restored from the stack before the final jump. R1 is not restored.
        /// </summary>
        public static void sub_806E100(RecompContext ctx) {
            // The return address is kept with bit 0 cleared so the epilogue can compare the popped
            // target with it whatever that bit holds. For example, R14 = 0x8001235 gives
            // 0x8001234.
            uint returnAddress = ctx.R14 & ~1u;
            uint frame, lhs, rhs, res;
            bool taken;
            // Charges the entry cost first. If the running cycle count has already reached the
            // next scheduled event, events are serviced before any register or memory is changed.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 4, 5, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as five consecutive words below the stack pointer, with R4 at
            // the lowest address. The SequentialSaving amount is subtracted because the five
            // writes form one sequential burst.
            frame = ctx.R13 - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;
            // R8–R10 are copied through R5–R7 and pushed as a second three-word block. From the
            // final stack pointer upward the layout becomes: 40 bytes of locals, R8, R9, R10,
            // R4–R7, R14.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            frame = ctx.R13 - 12u;
            Memory.Write32(frame, ctx.R5);
            Memory.Write32(frame + 4u, ctx.R6);
            Memory.Write32(frame + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            // Reserves 40 bytes of locals, making 20 + 12 + 40 = 72 bytes in all, so the caller's
            // first stacked word is at [R13 + 72]. Slots: 0–15 hold a four-word table copy, 16–23
            // two loop results, 24 the R2 argument, 28 and 32 two 0/1 flags, 36 a cached pointer.
            ctx.R13 = ctx.R13 - 40u;
            // R6 holds the first argument and R8 the second for the rest of the method. The third
            // argument is spilled to [R13 + 24] and reloaded before each call that needs it,
            // because R0–R3 are reused for call arguments.
            ctx.R6 = ctx.R0;
            ctx.R8 = ctx.R1;
            Memory.Write32(ctx.R13 + 24u, ctx.R2);
            // Shifting left then right by 24 keeps only the low byte of R3, unsigned, in R7. For
            // R3 = 0x1234 this gives 0x34. Every later branch compares R7 with small constants, so
            // R7 acts as the selector.
            ctx.R3 = (ctx.R3 << 24);
            ctx.R7 = (ctx.R3 >> 24);
            ctx.R0 = 0u;
            // R9 starts at 0. On the main path it becomes the return value, and later steps may
            // set it to 1 or back to 0.
            ctx.R9 = ctx.R0;
            ctx.R1 = 0u;
            // The flag at [R13 + 32] starts cleared and is set only when the selector is 1 or 7.
            // The loop reads it to decide whether the table lookup can be skipped.
            Memory.Write32(ctx.R13 + 32u, ctx.R1);
            ctx.R2 = ctx.R8;
            // The word at offset 112 of the second argument's record is cached at [R13 + 36]. The
            // selector 3, 4, 12, 2 and 5 blocks read halfwords and a byte through this cached
            // pointer.
            ctx.R2 = Loads.Word(ctx.R2 + 112u, 2600901382u);
            Memory.Write32(ctx.R13 + 36u, ctx.R2);
            ctx.R3 = Loads.Word(ctx.R13 + 24u, 1184515738u);
            // R10 takes the word at offset 112 of the third argument's record. The loop reads
            // bytes at R10 + 92 + index and at R10 + 245 through it.
            ctx.R3 = Loads.Word(ctx.R3 + 112u, 472914992u);
            ctx.R10 = ctx.R3;
            // Adding zero copies R6 into R0 and computes flags at the same time. Since res equals
            // lhs, C and V always come out false. The same copy-with-flags pattern comes before
            // every helper call that receives R6.
            lhs = ctx.R6;
            rhs = 0u;
            res = lhs + rhs;
            ctx.C = res < lhs;
            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
            ctx.R0 = res;
            // N and Z are set to what loading the non-zero, non-negative constant 1 into R1 gives:
            // both clear.
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Before each helper call, R14 is set to the resume address with bit 0 set. After the
            // call, if an unwind is in progress, TryResumeAt gets the same address with bit 0
            // cleared (0x806E133 versus 0x806E132 here). A false answer returns at once, skipping
            // the epilogue.
            ctx.R14 = 0x806E133;
            // Called with R0 = the first argument and R1 = 1.
            Funcs.FP48_16_FromS32(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E132)) { return; } }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 3, 3, 1);
            // R0 copies R9, which is still 0 here. So the two byte stores clear offsets 0xD and
            // 0xE of the stacked record before any check can end the method.
            ctx.R0 = ctx.R9;
            // The stacked record pointer is read from [R13 + 72], the caller's stack pointer at
            // entry. This is the same slot every later record write reloads from.
            ctx.R4 = Loads.Word(ctx.R13 + 72u, 1939895200u);
            Memory.Write8(ctx.R4 + 0xDu, (byte)ctx.R0);
            Memory.Write8(ctx.R4 + 0xEu, (byte)ctx.R0);
            // The flags match loading 0 into R1: Z set, N clear. The zero also initialises the
            // flag at [R13 + 28].
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0u;
            Memory.Write32(ctx.R13 + 28u, ctx.R1);
            // EntityIsValid receives the third argument. Only the low byte of its result is
            // tested.
            ctx.R0 = Loads.Word(ctx.R13 + 24u, 4291755982u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806E145;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E144)) { return; } }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting by 24 moves the low byte into the top bits, so comparing with zero tests
            // just that byte. C always comes out set, since every unsigned value is at least zero.
            ctx.R0 = (ctx.R0 << 24);
            lhs = ctx.R0;
            rhs = 0u;
            res = lhs - rhs;
            ctx.Z = res == 0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            // A zero low byte ends the method with R0 = 1. The loop, the table lookups and every
            // selector block sit in the else branch.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selector 1, or selector 7 after the first compare fails, sets the flag at [R13 +
                // 32]. The variable taken merges both compare paths so the store is written once.
                lhs = ctx.R7;
                rhs = 1u;
                res = lhs - rhs;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    taken = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R7;
                    rhs = 7u;
                    res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    // Here taken is the Z result of comparing with 7. A selector of neither 1 nor
                    // 7 leaves the flag at 0.
                    taken = ctx.Z;
                    if (!taken) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (taken) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R2 = 1u;
                    Memory.Write32(ctx.R13 + 32u, ctx.R2);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // AbilityIsActive is asked about the third argument with R1 = 0x35. The flag at
                // [R13 + 28] is set only when the answer's low byte is non-zero and the selector
                // is non-zero. That flag later decides whether the first argument's value is
                // overwritten from 0x8106EFC.
                ctx.R0 = Loads.Word(ctx.R13 + 24u, 4026789891u);
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = 0x35u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806E163;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E162)) { return; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (ctx.R0 << 24);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // When the ability answer is non-zero, a selector of 0 still leaves [R13 + 28]
                    // at 0.
                    ctx.Z = ctx.R7 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R3 = 1u;
                        Memory.Write32(ctx.R13 + 28u, ctx.R3);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                // Offset 8 of the stacked record is preset to 2. The lookup after the loop always
                // overwrites it on the main path.
                ctx.R0 = 2u;
                ctx.R4 = Loads.Word(ctx.R13 + 72u, 620766464u);
                Memory.Write32(ctx.R4 + 8u, ctx.R0);
                // R5 is the loop index. R9 briefly points at the two-word result array at [R13 +
                // 16] and becomes the 0/1 result again after the loop.
                ctx.R5 = 0u;
                ctx.R0 = ctx.R13 + 16u;
                ctx.R9 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The exit test computes R5 − 1 and leaves on signed greater-than (Z clear, N
                // equal to V). R5 = 0 gives 0xFFFFFFFF with N set and V clear, so the loop
                // continues. R5 = 1 gives Z set, so it continues. R5 = 2 gives 1 with N and V
                // clear, so it exits. At most two passes run.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R5;
                    rhs = 1u;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Each pass first copies four words from 0x8106F54 to [R13 + 0..15]. Three go
                    // through a multi-word load and store pair, each discounted as a sequential
                    // burst, and the fourth is copied on its own. The multiplier lookup below
                    // indexes these four stack words.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 4, 1);
                    ctx.R1 = ctx.R13;
                    ctx.R0 = 0x8106F54;
                    frame = ctx.R0;
                    ctx.R2 = Memory.Read32(frame, 1744857088u);
                    ctx.R3 = Memory.Read32(frame + 4u, 1744857088u);
                    ctx.R4 = Memory.Read32(frame + 8u, 1744857088u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                    // After the burst, R0 and R1 point just past the three copied words, at source
                    // + 12 and [R13 + 12], ready for the fourth word.
                    ctx.R0 = frame + 12u;
                    frame = ctx.R1;
                    Memory.Write32(frame, ctx.R2);
                    Memory.Write32(frame + 4u, ctx.R3);
                    Memory.Write32(frame + 8u, ctx.R4);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                    ctx.R1 = frame + 12u;
                    ctx.R0 = Loads.Word(ctx.R0, 472914992u);
                    Memory.Write32(ctx.R1, ctx.R0);
                    // F48_16_IsZero receives the first argument. A non-zero low byte in its result
                    // leaves the loop at once, so later passes do not run and their slot of the
                    // [R13 + 16] array is not written.
                    lhs = ctx.R6;
                    rhs = 0u;
                    res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806E209;
                    Funcs.F48_16_IsZero(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E208)) { return; } }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0 << 24);
                    ctx.Z = ctx.R0 == 0u;
                    if (!ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Events are checked once per pass, after the zero test and before the table
                    // row is read.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // R1 = R10 + 92 is the base of a byte row indexed by R5. taken starts true,
                    // meaning the table lookup below will produce R4.
                    ctx.R1 = ctx.R10;
                    ctx.R1 = ctx.R1 + 92u;
                    // With the [R13 + 32] flag clear, the lookup always runs. With it set, the
                    // lookup is skipped only when the byte at R10 + 92 + R5 is 14 and the byte at
                    // R10 + 245 is 0.
                    ctx.R2 = Loads.Word(ctx.R13 + 32u, 3491090453u);
                    ctx.Z = ctx.R2 == 0u;
                    taken = true;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R0 = ctx.R1 + ctx.R5;
                        ctx.R0 = Memory.Read8(ctx.R0, 3507605777u);
                        // The byte is compared with 14 by subtraction, so only an exact match
                        // continues to the R10 + 245 test.
                        ctx.Z = ctx.R0 - 14u == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R10;
                            ctx.R0 = ctx.R0 + 245u;
                            ctx.R0 = Memory.Read8(ctx.R0, 3507278092u);
                            ctx.Z = ctx.R0 == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // In the skipped case, R4 becomes 0 and byte 0x179 of the block
                                // whose address is stored at 0x203B418 is set to 1. The flow then
                                // joins the common path with R4 = 0.
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
                                ctx.R4 = 0u;
                                ctx.R0 = 0x203B418;
                                ctx.R0 = Loads.Word(ctx.R0, 415307969u);
                                ctx.R3 = 0x179u;
                                ctx.R1 = ctx.R0 + ctx.R3;
                                ctx.R0 = 1u;
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                taken = false;
                            }
                        }
                    }
                    if (taken) {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 1, 2, 0, 3);
                        // The lookup reads a signed halfword from a table at 0x80F522C with
                        // 36-byte rows. The selector picks the row via ((R7 << 3) + R7) << 2 =
                        // 36·R7, and the byte b at R10 + 92 + R5 picks the column as 2·b. For R7 =
                        // 2 and b = 5 the address is 0x80F522C + 72 + 10 = 0x80F527E.
                        ctx.R2 = 0x80F522C;
                        ctx.R0 = ctx.R1 + ctx.R5;
                        ctx.R1 = Memory.Read8(ctx.R0, 16253176u);
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R0 = ctx.R7 << 3;
                        ctx.R0 = ctx.R0 + ctx.R7;
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R1 = ctx.R1 + ctx.R2;
                        ctx.R0 = 0u;
                        // Loads.SignedHalfword sign-extends, so a negative table entry reaches R4
                        // as a negative 32-bit value.
                        ctx.R4 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 3490107398u);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // A result of 2 leaves the first argument's value as it is. Any other R4 uses
                    // the word at [R13 + 4·R4] of the copied table as the R2 operand; R4 = 1, for
                    // example, reads [R13 + 4].
                    ctx.Z = ctx.R4 - 2u == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R0 = ctx.R4 << 2;
                        ctx.R0 = ctx.R0 + ctx.R13;
                        ctx.R2 = Loads.Word(ctx.R0, 472980529u);
                        // R0 and R1 both receive the first argument, so F48_16_SMul gets the same
                        // pointer in both and the table word in R2.
                        ctx.R0 = ctx.R6;
                        lhs = ctx.R6;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R1 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E1DD;
                        Funcs.F48_16_SMul(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E1DC)) { return; } }
                    }
                    // R4 is stored twice: as a word in slot R5 of the [R13 + 16] array, and as a
                    // byte at offset 0x13C + R5 (0x9E << 1 = 0x13C) of the 0x203B418 block. Then
                    // the index advances.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 3, 2, 2, 0);
                    ctx.R0 = ctx.R5 << 2;
                    ctx.R0 = ctx.R0 + ctx.R9;
                    Memory.Write32(ctx.R0, ctx.R4);
                    ctx.R0 = 0x203B418;
                    ctx.R0 = Loads.Word(ctx.R0, 4784201u);
                    ctx.R1 = 0x9Eu;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 + ctx.R5;
                    // Only the low byte of R4 is kept in the block, while the stack slot keeps all
                    // 32 bits for the lookup after the loop.
                    Memory.Write8(ctx.R0, (byte)ctx.R4);
                    ctx.R5 = ctx.R5 + 1u;
                }
                // The two stored results index a word table at 0x80F54B4 with 16-byte rows:
                // address = 0x80F54B4 + 16·slot0 + 4·slot1. For slot0 = 1 and slot1 = 3 that is
                // 0x80F54B4 + 16 + 12 = 0x80F54D0.
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 1, 4, 2, 4);
                ctx.R2 = 0x80F54B4;
                ctx.R1 = ctx.R9;
                ctx.R0 = Loads.Word(ctx.R1 + 4u, 2567215364u);
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = Loads.Word(ctx.R13 + 16u, 406853696u);
                ctx.R1 = ctx.R1 << 4;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Loads.Word(ctx.R0, 1620074640u);
                ctx.R2 = Loads.Word(ctx.R13 + 72u, 587277057u);
                // The word read replaces the preset 2 at offset 8 of the stacked record.
                Memory.Write32(ctx.R2 + 8u, ctx.R0);
                // R9 becomes the provisional result: 1 when the looked-up word is 3, otherwise 0.
                ctx.R3 = 1u;
                ctx.R9 = ctx.R3;
                ctx.Z = ctx.R0 - 3u == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R4 = 0u;
                    ctx.R9 = ctx.R4;
                    // In the otherwise case with the [R13 + 28] flag set, the two words at
                    // 0x8106EFC overwrite the eight bytes at the first argument, the high word
                    // first.
                    ctx.R0 = Loads.Word(ctx.R13 + 28u, 3489976324u);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 0, 4, 1);
                        ctx.R0 = 0x8106EFC;
                        ctx.R1 = Loads.Word(ctx.R0 + 4u, 1613783088u);
                        ctx.R0 = Loads.Word(ctx.R0, 1618042993u);
                        Memory.Write32(ctx.R6, ctx.R0);
                        Memory.Write32(ctx.R6 + 4u, ctx.R1);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selector 2 or 6 asks AbilityIsActive about the third argument with R1 = 2. As in
                // the earlier compare pair, taken merges the two equality tests.
                lhs = ctx.R7;
                rhs = 2u;
                res = lhs - rhs;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    taken = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R7;
                    rhs = 6u;
                    res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    taken = ctx.Z;
                    if (!taken) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (taken) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 24u, 4026789891u);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = 2u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806E251;
                    Funcs.AbilityIsActive(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E250)) { return; } }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // A non-zero answer sets byte 0x16D of the 0x203B418 block and scales the
                    // first argument with the multiplier address 0x8106F1C in R2.
                    ctx.R0 = (ctx.R0 << 24);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 4, 2, 3, 1);
                        ctx.R0 = 0x203B418;
                        ctx.R0 = Loads.Word(ctx.R0, 411113601u);
                        ctx.R2 = 0x16Du;
                        ctx.R1 = ctx.R0 + ctx.R2;
                        ctx.R0 = 1u;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        // R2 is set before the flag-setting copy of R6 into R1. All three
                        // registers must be in place when F48_16_SMul is entered.
                        ctx.R2 = 0x8106F1C;
                        ctx.R0 = ctx.R6;
                        lhs = ctx.R6;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R1 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E26D;
                        Funcs.F48_16_SMul(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E26C)) { return; } }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selector 2 also consults GetFlashFireStatus on the third argument. This block
                // runs after the selector 2-or-6 block, so both can act for selector 2.
                lhs = ctx.R7;
                rhs = 2u;
                res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 24u, 4293132259u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806E277;
                    Funcs.GetFlashFireStatus(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E276)) { return; } }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0 << 24);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // On a non-zero answer, byte 0x16E (0xB7 << 1) is set. R4 = 0 and R5 = 1
                        // are loaded before FP48_16_FromS32 and read again after it for the record
                        // writes.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 1, 1);
                        ctx.R0 = 0x203B418;
                        ctx.R0 = Loads.Word(ctx.R0, 5963867u);
                        ctx.R3 = 0xB7u;
                        ctx.R3 = ctx.R3 << 1;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        ctx.R4 = 0u;
                        ctx.R5 = 1u;
                        Memory.Write8(ctx.R0, (byte)ctx.R5);
                        lhs = ctx.R6;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R0 = res;
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R1 = 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E295;
                        // FP48_16_FromS32 gets the first argument and R1 = 0. The flags before it
                        // match loading 0: Z set, N clear.
                        Funcs.FP48_16_FromS32(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E294)) { return; } }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
                        // Offsets 8, 0xD and 0xE of the stacked record get 0, 0 and 1. This
                        // replaces the looked-up table word at offset 8.
                        ctx.R0 = Loads.Word(ctx.R13 + 72u, 1933865796u);
                        Memory.Write32(ctx.R0 + 8u, ctx.R4);
                        Memory.Write8(ctx.R0 + 0xDu, (byte)ctx.R4);
                        Memory.Write8(ctx.R0 + 0xEu, (byte)ctx.R5);
                        // The result R9 is forced to 0 whatever the table lookup gave.
                        ctx.R1 = 0u;
                        ctx.R9 = ctx.R1;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selector 9 repeats the previous pattern with AbilityIsActive and R1 = 0x37. A
                // non-zero answer sets byte 0x16F, calls FP48_16_FromS32 with R1 = 0, writes 0, 0,
                // 1 to record offsets 8, 0xD, 0xE, and clears R9.
                lhs = ctx.R7;
                rhs = 9u;
                res = lhs - rhs;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 24u, 4026789891u);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = 0x37u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806E2AD;
                    Funcs.AbilityIsActive(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E2AC)) { return; } }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0 << 24);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 2, 2, 1);
                        ctx.R0 = 0x203B418;
                        ctx.R0 = Loads.Word(ctx.R0, 411048064u);
                        ctx.R2 = 0x16Fu;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R4 = 0u;
                        ctx.R5 = 1u;
                        Memory.Write8(ctx.R0, (byte)ctx.R5);
                        lhs = ctx.R6;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R0 = res;
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R1 = 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E2C9;
                        Funcs.FP48_16_FromS32(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E2C8)) { return; } }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 3, 1);
                        ctx.R3 = Loads.Word(ctx.R13 + 72u, 1935438684u);
                        Memory.Write32(ctx.R3 + 8u, ctx.R4);
                        Memory.Write8(ctx.R3 + 0xDu, (byte)ctx.R4);
                        Memory.Write8(ctx.R3 + 0xEu, (byte)ctx.R5);
                        ctx.R9 = ctx.R4;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selector 3 tests the second argument, not the third, with AbilityIsActive and R1
                // = 0x10. The selector 4, 12 and 2 blocks below have the same shape with different
                // constants.
                lhs = ctx.R7;
                rhs = 3u;
                res = lhs - rhs;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = 0x10u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806E2DF;
                    Funcs.AbilityIsActive(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E2DE)) { return; } }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0 << 24);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // R4 becomes 1 when a quarter of the signed halfword at offset 0x10 of the
                        // cached [R13 + 36] record, rounded toward zero, is at least the signed
                        // halfword at offset 0xE.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R4 = 0u;
                        ctx.R0 = Loads.Word(ctx.R13 + 36u, 1585536641u);
                        ctx.R2 = 0x10u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3657488896u);
                        lhs = ctx.R1;
                        rhs = 0u;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        // N equal to V after subtracting zero means R1 is not negative, so the
                        // rounding adjustment is skipped.
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // Adding 3 before the arithmetic shift rounds negative values toward
                            // zero: −7 becomes −4 and then −1, whereas −7 >> 2 alone would give
                            // −2.
                            ctx.R1 = ctx.R1 + 3u;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R1 = (uint)((int)ctx.R1 >> 2);
                        ctx.R3 = Loads.Word(ctx.R13 + 36u, 1587043992u);
                        ctx.R2 = 0xEu;
                        ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 3674266368u);
                        lhs = ctx.R1;
                        rhs = ctx.R0;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        // The compare is signed, and N differing from V means R1 < R0, which
                        // leaves R4 at 0. For example, 40 at offset 0x10 and 10 at offset 0xE give
                        // 10 ≥ 10, so R4 = 1.
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R4 = 1u;
                        }
                        // SetVisualFlags receives the cached record in R0, the constant 0x80 in R1
                        // and the 0/1 value R4 in R2. The low byte of its result is kept in R5 for
                        // the message step.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 36u, 471997474u);
                        ctx.R1 = 0x80u;
                        lhs = ctx.R4;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R2 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E30B;
                        Funcs.SetVisualFlags(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E30A)) { return; } }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R0 << 24);
                        ctx.R5 = (ctx.R0 >> 24);
                        // When R4 is 1, byte 0x170 (0xB8 << 1) of the 0x203B418 block is set. The
                        // first argument is then scaled with the multiplier address 0x8106F0C.
                        ctx.Z = ctx.R4 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 3, 2, 2, 1);
                            ctx.R0 = 0x203B418;
                            ctx.R0 = Loads.Word(ctx.R0, 5963867u);
                            ctx.R3 = 0xB8u;
                            ctx.R3 = ctx.R3 << 1;
                            ctx.R0 = ctx.R0 + ctx.R3;
                            ctx.R1 = 1u;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                            ctx.R2 = 0x8106F0C;
                            ctx.R0 = ctx.R6;
                            lhs = ctx.R6;
                            rhs = 0u;
                            res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R1 = res;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E32B;
                            Funcs.F48_16_SMul(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E32A)) { return; } }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // A non-zero low byte from SetVisualFlags calls sub_80428EC on the second
                        // argument. It then calls TryDisplayDungeonLoggableMessage3_Async with R0
                        // = the second argument, R1 = the third and R2 = the word stored at
                        // 0x80FEDA8.
                        lhs = ctx.R5;
                        rhs = 0u;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R8;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E335;
                            Funcs.sub_80428EC(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E334)) { return; } }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
                            ctx.R0 = 0x80FEDA8;
                            ctx.R2 = Loads.Word(ctx.R0, 2567346438u);
                            ctx.R0 = ctx.R8;
                            ctx.R1 = Loads.Word(ctx.R13 + 24u, 4292542426u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E341;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E340)) { return; } }
                        }
                    }
                }
                // Selector 4 has the same shape with AbilityIsActive constant 0x1A, SetVisualFlags
                // constant 2 and byte 0x171. It calls sub_80428D8 and uses the message word at
                // 0x80FED88.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R7;
                rhs = 4u;
                res = lhs - rhs;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = 0x1Au;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806E34D;
                    Funcs.AbilityIsActive(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E34C)) { return; } }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0 << 24);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R4 = 0u;
                        ctx.R0 = Loads.Word(ctx.R13 + 36u, 1585536641u);
                        ctx.R2 = 0x10u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3657488896u);
                        lhs = ctx.R1;
                        rhs = 0u;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = ctx.R1 + 3u;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        // The same divide-by-four with rounding toward zero as in the selector 3
                        // block decides R4.
                        ctx.R1 = (uint)((int)ctx.R1 >> 2);
                        ctx.R3 = Loads.Word(ctx.R13 + 36u, 1587043992u);
                        ctx.R2 = 0xEu;
                        ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 3674266368u);
                        lhs = ctx.R1;
                        rhs = ctx.R0;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R4 = 1u;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 36u, 471997474u);
                        ctx.R1 = 2u;
                        lhs = ctx.R4;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R2 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E379;
                        Funcs.SetVisualFlags(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E378)) { return; } }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R0 << 24);
                        ctx.R5 = (ctx.R0 >> 24);
                        ctx.Z = ctx.R4 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Byte 0x171 sits directly after 0x170, which selector 3 uses. Both
                            // blocks scale with 0x8106F0C.
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 4, 2, 3, 1);
                            ctx.R0 = 0x203B418;
                            ctx.R0 = Loads.Word(ctx.R0, 415307969u);
                            ctx.R3 = 0x171u;
                            ctx.R1 = ctx.R0 + ctx.R3;
                            ctx.R0 = 1u;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            ctx.R2 = 0x8106F0C;
                            ctx.R0 = ctx.R6;
                            lhs = ctx.R6;
                            rhs = 0u;
                            res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R1 = res;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E397;
                            Funcs.F48_16_SMul(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E396)) { return; } }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R5;
                        rhs = 0u;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R8;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E3A1;
                            Funcs.sub_80428D8(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E3A0)) { return; } }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
                            ctx.R0 = 0x80FED88;
                            ctx.R2 = Loads.Word(ctx.R0, 2567346438u);
                            ctx.R0 = ctx.R8;
                            ctx.R1 = Loads.Word(ctx.R13 + 24u, 4289003428u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E3AD;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E3AC)) { return; } }
                        }
                    }
                }
                // Selector 12 has the same shape with AbilityIsActive constant 0x43,
                // SetVisualFlags constant 0x10 and byte 0x172 (0xB9 << 1). It calls sub_8042978
                // and uses the message word at 0x80FEDC8.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R7;
                rhs = 12u;
                res = lhs - rhs;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = 0x43u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806E3B9;
                    Funcs.AbilityIsActive(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E3B8)) { return; } }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0 << 24);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R4 = 0u;
                        ctx.R0 = Loads.Word(ctx.R13 + 36u, 1585536641u);
                        ctx.R2 = 0x10u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3657488896u);
                        lhs = ctx.R1;
                        rhs = 0u;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = ctx.R1 + 3u;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R1 = (uint)((int)ctx.R1 >> 2);
                        ctx.R3 = Loads.Word(ctx.R13 + 36u, 1587043992u);
                        ctx.R2 = 0xEu;
                        ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 3674266368u);
                        lhs = ctx.R1;
                        rhs = ctx.R0;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R4 = 1u;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // R1 = 0x10 here is a SetVisualFlags operand, unrelated to the 0x10
                        // halfword offset read just above.
                        ctx.R0 = Loads.Word(ctx.R13 + 36u, 471997474u);
                        ctx.R1 = 0x10u;
                        lhs = ctx.R4;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R2 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E3E5;
                        Funcs.SetVisualFlags(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E3E4)) { return; } }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R0 << 24);
                        ctx.R5 = (ctx.R0 >> 24);
                        ctx.Z = ctx.R4 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 3, 2, 2, 1);
                            ctx.R0 = 0x203B418;
                            ctx.R0 = Loads.Word(ctx.R0, 5963867u);
                            ctx.R3 = 0xB9u;
                            ctx.R3 = ctx.R3 << 1;
                            ctx.R1 = ctx.R0 + ctx.R3;
                            ctx.R0 = 1u;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            ctx.R2 = 0x8106F0C;
                            ctx.R0 = ctx.R6;
                            lhs = ctx.R6;
                            rhs = 0u;
                            res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R1 = res;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E405;
                            Funcs.F48_16_SMul(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E404)) { return; } }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R5;
                        rhs = 0u;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R8;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E40F;
                            Funcs.sub_8042978(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E40E)) { return; } }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
                            ctx.R0 = 0x80FEDC8;
                            ctx.R2 = Loads.Word(ctx.R0, 2567346438u);
                            ctx.R0 = ctx.R8;
                            ctx.R1 = Loads.Word(ctx.R13 + 24u, 4285398893u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E41B;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E41A)) { return; } }
                        }
                    }
                }
                // This second selector 2 block uses AbilityIsActive constant 0x46, SetVisualFlags
                // constant 0x20 and byte 0x173. It calls sub_804298C with the message word at
                // 0x80FEDE8. It can act in addition to the two earlier selector 2 blocks.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R7;
                rhs = 2u;
                res = lhs - rhs;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = 0x46u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806E427;
                    Funcs.AbilityIsActive(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E426)) { return; } }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0 << 24);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R4 = 0u;
                        ctx.R0 = Loads.Word(ctx.R13 + 36u, 1585536641u);
                        ctx.R2 = 0x10u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3657488896u);
                        lhs = ctx.R1;
                        rhs = 0u;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = ctx.R1 + 3u;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R1 = (uint)((int)ctx.R1 >> 2);
                        ctx.R3 = Loads.Word(ctx.R13 + 36u, 1587043992u);
                        ctx.R2 = 0xEu;
                        ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 3674266368u);
                        lhs = ctx.R1;
                        rhs = ctx.R0;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R4 = 1u;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 36u, 471997474u);
                        ctx.R1 = 0x20u;
                        lhs = ctx.R4;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R2 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E453;
                        Funcs.SetVisualFlags(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E452)) { return; } }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R0 << 24);
                        ctx.R5 = (ctx.R0 >> 24);
                        ctx.Z = ctx.R4 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 4, 2, 3, 1);
                            ctx.R0 = 0x203B418;
                            ctx.R0 = Loads.Word(ctx.R0, 415307969u);
                            ctx.R3 = 0x173u;
                            ctx.R1 = ctx.R0 + ctx.R3;
                            ctx.R0 = 1u;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            ctx.R2 = 0x8106F0C;
                            ctx.R0 = ctx.R6;
                            lhs = ctx.R6;
                            rhs = 0u;
                            res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R1 = res;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E471;
                            Funcs.F48_16_SMul(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E470)) { return; } }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R5;
                        rhs = 0u;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R8;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E47B;
                            Funcs.sub_804298C(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E47A)) { return; } }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
                            ctx.R0 = 0x80FEDE8;
                            ctx.R2 = Loads.Word(ctx.R0, 2567346438u);
                            ctx.R0 = ctx.R8;
                            ctx.R1 = Loads.Word(ctx.R13 + 24u, 4281859895u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E487;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E486)) { return; } }
                        }
                    }
                }
                // MonsterIsType runs only when F48_16_IsZero reports a zero low byte for the first
                // argument. It receives the second argument and the selector.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                lhs = ctx.R6;
                rhs = 0u;
                res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806E48D;
                Funcs.F48_16_IsZero(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E48C)) { return; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (ctx.R0 << 24);
                lhs = ctx.R0;
                rhs = 0u;
                res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    lhs = ctx.R7;
                    rhs = 0u;
                    res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R1 = res;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806E49B;
                    Funcs.MonsterIsType(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E49A)) { return; } }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0 << 24);
                    lhs = ctx.R0;
                    rhs = 0u;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    // A non-zero MonsterIsType answer sets byte 0x174 (0xBA << 1) and scales with
                    // 0x8106F14.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 3, 2, 2, 1);
                        ctx.R0 = 0x203B418;
                        ctx.R0 = Loads.Word(ctx.R0, 6553700u);
                        ctx.R4 = 0xBAu;
                        ctx.R4 = ctx.R4 << 1;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 1u;
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R2 = 0x8106F14;
                        ctx.R0 = ctx.R6;
                        lhs = ctx.R6;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R1 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E4B9;
                        Funcs.F48_16_SMul(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E4B8)) { return; } }
                    }
                }
                // The low byte of GetApparentWeather for the second argument stays in R4. The
                // following blocks compare it with 1, 4, 3 and 6 and read R4 again after helper
                // calls in between.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806E4BF;
                Funcs.GetApparentWeather(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E4BE)) { return; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (ctx.R0 << 24);
                ctx.R4 = (ctx.R0 >> 24);
                // Weather 1 with selector 2 stores R4, which is 1, into byte 0x16C (0xB6 << 1) and
                // scales with 0x8106F14.
                ctx.Z = ctx.R4 - 1u == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R7 - 2u == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 2, 2, 1);
                        ctx.R0 = 0x203B418;
                        ctx.R0 = Loads.Word(ctx.R0, 4784201u);
                        ctx.R1 = 0xB6u;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Memory.Write8(ctx.R0, (byte)ctx.R4);
                        ctx.R2 = 0x8106F14;
                        ctx.R0 = ctx.R6;
                        lhs = ctx.R6;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R1 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E4E1;
                        Funcs.F48_16_SMul(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E4E0)) { return; } }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Weather 1 with selector 3 sets the same byte 0x16C but scales with
                        // 0x8106F1C. Selectors 2 and 3 exclude each other, so at most one scaling
                        // runs for weather 1.
                        ctx.Z = ctx.R7 - 3u == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 2, 2, 1);
                            ctx.R0 = 0x203B418;
                            ctx.R0 = Loads.Word(ctx.R0, 5374034u);
                            ctx.R2 = 0xB6u;
                            ctx.R2 = ctx.R2 << 1;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            Memory.Write8(ctx.R0, (byte)ctx.R4);
                            ctx.R2 = 0x8106F1C;
                            ctx.R0 = ctx.R6;
                            lhs = ctx.R6;
                            rhs = 0u;
                            res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R1 = res;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E53F;
                            Funcs.F48_16_SMul(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E53E)) { return; } }
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Weather 4 mirrors weather 1 with byte 0x16B and the two multiplier addresses
                // swapped: selector 2 uses 0x8106F1C and selector 3 uses 0x8106F14.
                ctx.Z = ctx.R4 - 4u == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R7 - 2u == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 4, 2, 3, 1);
                        ctx.R0 = 0x203B418;
                        ctx.R0 = Loads.Word(ctx.R0, 415307969u);
                        ctx.R3 = 0x16Bu;
                        ctx.R1 = ctx.R0 + ctx.R3;
                        ctx.R0 = 1u;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R2 = 0x8106F1C;
                        ctx.R0 = ctx.R6;
                        lhs = ctx.R6;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R1 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E55D;
                        Funcs.F48_16_SMul(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E55C)) { return; } }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R7 - 3u == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 4, 2, 3, 1);
                            ctx.R0 = 0x203B418;
                            ctx.R0 = Loads.Word(ctx.R0, 411113601u);
                            ctx.R2 = 0x16Bu;
                            ctx.R1 = ctx.R0 + ctx.R2;
                            ctx.R0 = 1u;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            ctx.R2 = 0x8106F14;
                            ctx.R0 = ctx.R6;
                            lhs = ctx.R6;
                            rhs = 0u;
                            res = lhs + rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0u;
                            ctx.C = res < lhs;
                            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                            ctx.R1 = res;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E587;
                            Funcs.F48_16_SMul(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E586)) { return; } }
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Weather 3 with any selector but 1 scales with 0x8106F64 first and only then sets
                // byte 0x16A (0xB5 << 1).
                ctx.Z = ctx.R4 - 3u == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R7 - 1u == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R2 = 0x8106F64;
                        ctx.R0 = ctx.R6;
                        lhs = ctx.R6;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R1 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E599;
                        Funcs.F48_16_SMul(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E598)) { return; } }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                        ctx.R0 = 0x203B418;
                        // The block address is reloaded from 0x203B418 after the call, not kept
                        // from before it.
                        ctx.R0 = Loads.Word(ctx.R0, 5963867u);
                        ctx.R3 = 0xB5u;
                        ctx.R3 = ctx.R3 << 1;
                        ctx.R1 = ctx.R0 + ctx.R3;
                        ctx.R0 = 1u;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                    }
                }
                // R1 keeps the block address loaded from 0x203B418, so the selector 5 store can
                // add 0x175 to it without reloading. The branch runs when the byte at offset
                // 0xE277 of that block is non-zero or the weather value is 6.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = 0x203B418;
                ctx.R1 = Loads.Word(ctx.R0, 411572360u);
                ctx.R2 = 0xE277u;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 3506557185u);
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    taken = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R4 still holds the weather value here; if it were not 6 and the byte were
                    // zero, the selector 5 check is skipped.
                    ctx.Z = ctx.R4 - 6u == 0u;
                    taken = ctx.Z;
                    if (!taken) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Only selector 5 acts: it sets byte 0x175 and scales with 0x8106F1C.
                if (taken) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R7 - 5u == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 3, 2, 1, 1);
                        ctx.R3 = 0x175u;
                        ctx.R1 = ctx.R1 + ctx.R3;
                        ctx.R0 = 1u;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R2 = 0x8106F1C;
                        ctx.R0 = ctx.R6;
                        lhs = ctx.R6;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R1 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E5CF;
                        Funcs.F48_16_SMul(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E5CE)) { return; } }
                    }
                }
                // A non-zero byte at offset 0xE278 of the block, together with selector 2, sets
                // byte 0x176 (0xBB << 1) and scales with 0x8106F1C. R1 again carries the block
                // address into the store.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = 0x203B418;
                ctx.R1 = Loads.Word(ctx.R0, 419961096u);
                // R4 is reused as the 0xE278 offset here, so the weather value is no longer held
                // after this point.
                ctx.R4 = 0xE278u;
                ctx.R0 = ctx.R1 + ctx.R4;
                ctx.R0 = Memory.Read8(ctx.R0, 3490435083u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R7 - 2u == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 2, 1, 1, 0);
                        ctx.R0 = 0xBBu;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = 1u;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R2 = 0x8106F1C;
                        ctx.R0 = ctx.R6;
                        lhs = ctx.R6;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R1 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E5F5;
                        Funcs.F48_16_SMul(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E5F4)) { return; } }
                    }
                }
                // Selector 5 also checks the byte at offset 192 of the cached [R13 + 36] record.
                // When that byte equals 0xB, byte 0x177 is set and the value is scaled with
                // 0x8106F0C.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R7;
                rhs = 5u;
                res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R0 = Loads.Word(ctx.R13 + 36u, 2013296640u);
                    ctx.R0 = ctx.R0 + 192u;
                    ctx.R0 = Memory.Read8(ctx.R0, 3507147018u);
                    lhs = ctx.R0;
                    rhs = 0xBu;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 4, 2, 3, 1);
                        ctx.R0 = 0x203B418;
                        ctx.R0 = Loads.Word(ctx.R0, 411113601u);
                        ctx.R2 = 0x177u;
                        ctx.R1 = ctx.R0 + ctx.R2;
                        ctx.R0 = 1u;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R2 = 0x8106F0C;
                        ctx.R0 = ctx.R6;
                        lhs = ctx.R6;
                        rhs = 0u;
                        res = lhs + rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                        ctx.R1 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806E619;
                        Funcs.F48_16_SMul(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x806E618)) { return; } }
                    }
                }
                // R9 becomes the return value. It is 1 only if the table word was 3 and neither
                // the GetFlashFireStatus block nor the selector 9 block cleared it.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
            }
            // The epilogue drops the 40 bytes of locals and pops three words into R3–R5, then
            // moves them to R8–R10, which undoes the high-register save.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 40u;
            frame = ctx.R13;
            ctx.R3 = Memory.Read32(frame, 1184974497u);
            ctx.R4 = Memory.Read32(frame + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(frame + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            // Four more pops restore R4–R7 from the first block pushed, leaving the saved R14 on
            // top.
            frame = ctx.R13;
            ctx.R4 = Memory.Read32(frame, 1191724808u);
            ctx.R5 = Memory.Read32(frame + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(frame + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(frame + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame + 16u;
            // The saved R14 is popped into R1 and used as the jump target, so R1 does not survive
            // the return. Only R0 carries the result.
            frame = ctx.R13;
            ctx.R1 = Memory.Read32(frame, 0u);
            ctx.R13 = frame + 4u;
            uint target = ctx.R1;
            // JumpCycles is charged using whether bit 0 of the target is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address, ignoring bit 0, returns to the caller.
            // Any other target goes to Recomp.IndirectJump, except one between 0x806E102 and
            // 0x806E653, which throws a JumpError.
            if ((target & ~1u) != returnAddress) {
                // Unsigned subtraction lets one compare cover both ends of that range. 0x806E200
                // gives 0xFE < 0x552 and throws, while 0x806E100 wraps to a large value and does
                // not throw.
                if ((target & ~1u) - 0x806E102u < 0x552u) {
                    throw Recomp.JumpError("sub_806E100", 0x806E628u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
