/*
 * Double-to-integer, double negation, record packing, double-to-single narrowing, 64-bit logical
 * right shift and 64-bit negation routines, all working on a `RecompContext` whose fields act as
 * registers R0–R14 plus N, Z, C and V flags, with memory reached through `Write32`, `Read32` and
 * `Loads.Word`. Each routine adds cycle costs to `Scheduler.Cycles` and calls
 * `Recomp.HandleEvents` once the count reaches `Scheduler.NextEvent`. 64-bit values travel with
 * the low word in R0 and the high word in R1. The double routines spill R0/R1 to the stack and
 * have `__unpack_d` fill a record at the stack pointer whose words at offsets 0 to 16 they then
 * read. `__fixdfsi` relies on `__lshrdi3` for its shift.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Converts R0/R1 to a signed 32-bit integer in R0 by unpacking it, classifying the
        /// record's first word, and then returning zero, a saturated value, or a shifted and
        /// optionally negated value.
        /// </summary>
        public static void __fixdfsi(RecompContext ctx)
        {
            // The low bit is cleared so that the epilogue, which also masks its popped target,
            // compares whole addresses only.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackPointer = ctx.R13;
            // Frame after these steps: record at sp+0..19, spilled R0/R1 at sp+20 and sp+24, and
            // the entry R14 at sp+28, which the epilogue pops.
            Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            ctx.R13 -= 28u;
            Write32(ctx.R13 + 20u, ctx.R0);
            Write32(ctx.R13 + 24u, ctx.R1);
            // These are `__unpack_d`'s inputs: R0 points at the spilled pair and R1 at the empty
            // record to fill.
            ctx.R0 = ctx.R13 + 20u;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is loaded before each call, and the value passed to `TryResumeAt` afterwards is
            // the resume point checked when unwinding.
            ctx.R14 = 134948221u;
            Funcs.__unpack_d(ctx);
            // If an unwind is in progress and cannot resume at this call site, the method returns
            // at once, leaving the stack frame in place.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134948220u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0u;
            // A first record word of 2 sets R1 to 1, and the following compare of R1 with zero
            // then routes to the zero result.
            ctx.R0 = Loads.Word(ctx.R13, 3506491648u);
            ctx.Z = ctx.R0 - 2u == 0u;
            if (!ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); ctx.R1 = 1u; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint left = ctx.R1; uint right = 0u; uint diff = left - right;
            ctx.Z = diff == 0u; ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ diff)) < 0; }

            bool returnZero = false;
            bool saturate = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                returnZero = true;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0u;
                { uint left = ctx.R0; uint right = 1u; uint diff = left - right;
                // This is an unsigned compare with 1: C set and Z clear means the word is above 1,
                // so words 0 and 1 set R1 and also give zero.
                ctx.Z = diff == 0u; ctx.C = left >= right; }
                if (ctx.C && !ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); ctx.R1 = 1u; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { uint left = ctx.R1; uint right = 0u; uint diff = left - right;
                ctx.Z = diff == 0u; ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ diff)) < 0; }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    returnZero = true;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = 0u;
                    // A first word of exactly 4 selects saturation. Any other value reaches the
                    // exponent checks below.
                    ctx.Z = ctx.R0 - 4u == 0u;
                    if (!ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); ctx.R1 = 1u; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R1 == 0u;
                    if (!ctx.Z)
                    {
                        saturate = true;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The word at sp+8 is tested as a signed number: N differing from V means
                        // it is below zero, and every negative value returns 0.
                        ctx.R0 = Loads.Word(ctx.R13 + 8u, 3657554433u);
                        { uint left = ctx.R0; uint right = 0u; uint diff = left - right;
                        ctx.N = (int)diff < 0; ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ diff)) < 0; }
                        if (ctx.N != ctx.V)
                        {
                            returnZero = true;
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            { uint left = ctx.R0; uint right = 30u; uint diff = left - right;
                            ctx.N = (int)diff < 0; ctx.Z = diff == 0u;
                            ctx.V = (int)((left ^ right) & (left ^ diff)) < 0; }
                            // Values strictly greater than 30 saturate. Exactly 30 falls through
                            // to the shift path, with a shift of 30.
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                saturate = true;
                            }
                            else
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 1, 1);
                                // R2 becomes the right-shift count 60 minus the word, so words 0
                                // to 30 give counts 60 down to 30.
                                ctx.R2 = 60u;
                                { uint left = ctx.R2; uint right = ctx.R0; uint diff = left - right;
                                ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = left >= right;
                                ctx.V = (int)((left ^ right) & (left ^ diff)) < 0; ctx.R2 = diff; }
                                // The 64-bit value at sp+12 (low) and sp+16 (high) goes into
                                // R0/R1, the order `__lshrdi3` expects. With word 3 the count is
                                // 57, so 0x1400000000000000 shifts down to 10.
                                ctx.R0 = Loads.Word(ctx.R13 + 12u, 4026593280u);
                                ctx.R1 = Loads.Word(ctx.R13 + 16u, 4166252627u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134948303u;
                                Funcs.__lshrdi3(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134948302u)) return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                // Only the low word of the shifted result is kept, and it is moved
                                // to R1 because R0 is reloaded with the sign word.
                                ctx.R1 = ctx.R0;
                                ctx.R0 = Loads.Word(ctx.R13 + 4u, 3489714176u);
                                ctx.Z = ctx.R0 == 0u;
                                // A nonzero word at sp+4 negates R1 in two's complement, e.g. 10
                                // becomes 0xFFFFFFF6.
                                if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); ctx.R1 = 0u - ctx.R1; }
                            }
                        }
                    }
                }
            }

            // R1 starts at 0x7FFFFFFF. A nonzero word at sp+4 adds 1, wrapping it to 0x80000000.
            if (saturate)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Loads.Word(ctx.R13 + 4u, 671098880U);
                ctx.R1 = 2147483647U;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R1 += 1u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // Zero cases store 0 in R0 and set N and Z from it. Every other case copies R1 to R0
            // with flags from adding zero.
            if (returnZero)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint result = 0u;
                ctx.N = (int)result < 0; ctx.Z = result == 0u;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint left = ctx.R1; uint right = 0u; uint sum = left + right;
                ctx.N = (int)sum < 0; ctx.Z = sum == 0u; ctx.C = sum < left;
                ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                ctx.R0 = sum;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The 28 bytes of locals are released first, so `frame` points at the R14 pushed on
            // entry.
            ctx.R13 += 28u;
            uint frame = ctx.R13;
            uint returnTarget = Read32(frame, 3036722432u);
            ctx.R13 = frame + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, true);
            // When the popped target differs from the entry R14, control goes elsewhere. A target
            // inside the 112-byte window starting at 134948206 raises `JumpError`. Any other
            // target goes to `IndirectJump`.
            if ((returnTarget & ~1u) != returnAddress)
            {
                if ((returnTarget & ~1u) - 134948206u < 112u)
                    throw Recomp.JumpError("__fixdfsi", 134948316u, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }
        /// <summary>
        /// Negates R0/R1 by unpacking into the stack record, inverting its word at sp+4, and
        /// packing the record again with `__pack_d`. The stack frame matches `__fixdfsi`.
        /// </summary>
        public static void __negdf2(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackPointer = ctx.R13;
            Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            ctx.R13 -= 28u;
            Write32(ctx.R13 + 20u, ctx.R0);
            Write32(ctx.R13 + 24u, ctx.R1);
            ctx.R0 = ctx.R13 + 20u;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134948337u;
            Funcs.__unpack_d(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134948336u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = (0);
            // The word at sp+4 is inverted as a flag: nonzero becomes 0, and zero becomes 1
            // through the else branch.
            ctx.R0 = Loads.Word(ctx.R13 + 4U, 3506491648U);
            { uint __l3959 = ctx.R0; uint __r3960 = 0;
            { uint __r3962 = (unchecked(__l3959 - __r3960));
            ctx.N = (int)__r3962 < 0; ctx.Z = __r3962 == 0; ctx.C = __l3959 >= __r3960;
            ctx.V = (int)((__l3959 ^ __r3960) & (__l3959 ^ __r3962)) < 0; } }
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint __result = 1;
            ctx.N = (int)(__result) < 0; ctx.Z = __result == 0;
            ctx.R1 = (__result); }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // The inverted word replaces the old one before `__pack_d` reads the whole record
            // through R0.
            Write32(ctx.R13 + 4U, ctx.R1);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134948355;
            Funcs.__pack_d(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134948354u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R13 += 28u;
            uint frame = ctx.R13;
            uint returnTarget = Read32(frame, 2961289345u);
            ctx.R13 = frame + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, true);
            // Same epilogue rule as `__fixdfsi`, with a 36-byte window at 134948322 for targets
            // that raise `JumpError`.
            if ((returnTarget & ~1u) != returnAddress)
            {
                if ((returnTarget & ~1u) - 134948322u < 36u)
                    throw Recomp.JumpError("__negdf2", 134948356u, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }
        /// <summary>
        /// Builds a five-word record from R0, R1, R2, R3 and the first word on the caller's stack,
        /// then hands it to `__pack_d`.
        /// </summary>
        public static void __make_dp(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 7, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // An extra 4-byte slot is reserved above the pushed R4 and R14. After 20 more bytes,
            // sp+28 is that slot and sp+32 is the stack pointer on entry.
            ctx.R13 -= 4u;
            { uint __addr = ctx.R13;
            uint __addr0 = __addr - 8; Write32(__addr0, ctx.R4); Write32(__addr0 + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr0, 2);
            ctx.R13 = __addr - 8; }
            ctx.R13 -= 20;
            Write32(ctx.R13 + 28U, ctx.R3);
            // R3 goes through the slot and comes back unchanged. R4 receives the word at the entry
            // stack pointer, the fifth input.
            ctx.R3 = Loads.Word(ctx.R13 + 28U, 2415955968U);
            ctx.R4 = Loads.Word(ctx.R13 + 32U, 2432798977U);
            // Record layout at sp+0..16: R0, R1, R2, R3, then the stack word. R0 then points at it
            // for `__pack_d`.
            Write32(ctx.R13 + 0U, ctx.R0);
            Write32(ctx.R13 + 4U, ctx.R1);
            Write32(ctx.R13 + 8U, ctx.R2);
            Write32(ctx.R13 + 12U, ctx.R3);
            Write32(ctx.R13 + 16U, ctx.R4);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134948389;
            Funcs.__pack_d(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134948388u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // Unwinding happens in reverse: drop the 20 bytes, pop R4, pop the saved link into R3,
            // then skip the 4-byte slot.
            ctx.R13 += 20;
            { uint __addr = ctx.R13; ctx.R4 = Read32(__addr + 0, 2952900609U);
            ctx.R13 = __addr + 4;
            __addr = ctx.R13; ctx.R3 = Read32(__addr + 0, 1192773400U);
            ctx.R13 = __addr + 4; }
            ctx.R13 += 4;
            uint returnTarget = ctx.R3;
            // Unlike the others, this routine passes the target's low bit to `JumpCycles` instead
            // of `true`.
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            if ((returnTarget & ~1u) != returnAddress)
            {
                if ((returnTarget & ~1u) - 134948362u < 36u)
                    throw Recomp.JumpError("__make_dp", 134948396u, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }
        /// <summary>
        /// Narrows R0/R1 by unpacking it, compressing the record's 64-bit field into one word, and
        /// passing that word with the first three record words to `__make_fp`.
        /// </summary>
        public static void __truncdfsf2(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { uint __addr = ctx.R13;
            // R4, R5 and R14 are pushed because R4 and R5 are used as scratch. The 28 bytes of
            // locals below use the same layout as `__fixdfsi`.
            uint __addr0 = __addr - 12; Write32(__addr0, ctx.R4); Write32(__addr0 + 4u, ctx.R5); Write32(__addr0 + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr0, 3);
            ctx.R13 = __addr - 12; }
            ctx.R13 -= 28;
            Write32(ctx.R13 + 20U, ctx.R0);
            Write32(ctx.R13 + 24U, ctx.R1);
            ctx.R0 = ctx.R13 + 20U;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134948417;
            Funcs.__unpack_d(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134948416u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 1, 2, 1, 2);
            ctx.R2 = Loads.Word(ctx.R13 + 12U, 10289309U);
            ctx.R3 = Loads.Word(ctx.R13 + 16U, 261361556U);
            // R5 becomes the 64-bit value high:low shifted right by 30 and cut to 32 bits.
            ctx.R5 = ctx.R3 << 2;
            ctx.R4 = ctx.R2 >> 30;
            ctx.R0 = ctx.R5;
            ctx.R0 |= ctx.R4;
            ctx.R5 = ctx.R0;
            ctx.R4 = (1073741823);
            ctx.R0 = ctx.R2;
            ctx.R0 &= ctx.R4;
            ctx.R1 = (0);
            ctx.R0 |= ctx.R1;
            // R0 holds the 30 low bits that the shift dropped. If any is set, bit 0 of R5 is
            // forced on. For example, high 0x10000000 with low 0x80000001 gives 0x40000002 | 1 =
            // 0x40000003.
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = (1);
            ctx.R5 |= ctx.R0; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
            // `__make_fp` receives record words 0, 4 and 8 in R0–R2 and the folded word in R3,
            // whose flags come from adding zero.
            ctx.R0 = Loads.Word(ctx.R13 + 0U, 2583861762U);
            ctx.R1 = Loads.Word(ctx.R13 + 4U, 472587307U);
            ctx.R2 = Loads.Word(ctx.R13 + 8U, 4160747519U);
            { uint __l3961 = ctx.R5; uint __r3962 = (0); uint __r3963 = (unchecked(__l3961 + __r3962));
            ctx.N = (int)(__r3963) < 0; ctx.Z = __r3963 == 0; ctx.C = __r3963 < __l3961;
            ctx.V = (int)((__l3961 ^ __r3963) & (__r3962 ^ __r3963)) < 0; ctx.R3 = __r3963; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134948461;
            Funcs.__make_fp(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134948460u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Dropping the locals leaves `frame` at the saved R4, R5 and link, which are popped in
            // push order.
            ctx.R13 += 28u;
            uint frame = ctx.R13;
            ctx.R4 = Read32(frame, 1073692671u);
            ctx.R5 = Read32(frame + 4u, 1073692671u);
            uint returnTarget = Read32(frame + 8u, 1073692671u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame + 12u;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, true);
            if ((returnTarget & ~1u) != returnAddress)
            {
                if ((returnTarget & ~1u) - 134948402u < 66u)
                    throw Recomp.JumpError("__truncdfsf2", 134948462u, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }
        /// <summary>
        /// Shifts the 64-bit value in R1:R0 right by the count in R2, filling with zeros, and
        /// returns it in R1:R0.
        /// </summary>
        public static void __lshrdi3(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { uint __addr = ctx.R13;
            uint __addr0 = __addr - 16; Write32(__addr0, ctx.R4); Write32(__addr0 + 4u, ctx.R5); Write32(__addr0 + 8u, ctx.R6); Write32(__addr0 + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr0, 4);
            ctx.R13 = __addr - 16; }
            // The inputs are copied to R6 (high) and R5 (low) because R0 and R1 are overwritten
            // while the result is built.
            ctx.R6 = ctx.R1;
            ctx.R5 = ctx.R0;
            { uint __l3935 = ctx.R2; uint __r3936 = (0);
            { uint __r3938 = (unchecked(__l3935 - __r3936));
            ctx.N = (int)__r3938 < 0; ctx.Z = __r3938 == 0; ctx.C = __l3935 >= __r3936;
            ctx.V = (int)((__l3935 ^ __r3936) & (__l3935 ^ __r3938)) < 0; } }
            // A count of 0 skips all work, so R0 and R1 come back unchanged.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else
            { Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 = 32 minus the count. The signed test below takes the first path only when this
            // is positive, that is, for counts below 32.
            ctx.R0 = (32);
            ctx.R0 = ctx.R0 - ctx.R2;
            { uint __l3927 = ctx.R0; uint __r3928 = (0);
            { uint __r3930 = (unchecked(__l3927 - __r3928));
            ctx.N = (int)__r3930 < 0; ctx.Z = __r3930 == 0;
            ctx.V = (int)((__l3927 ^ __r3928) & (__l3927 ^ __r3930)) < 0; } }
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // For counts under 32, the low result is the low word shifted right, OR'd with the
                // high word shifted left by 32 minus the count. For example, a count of 4 turns
                // 0x12345678:9ABCDEF0 into 0x01234567:89ABCDEF.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 3, 0, 3);
                { uint __l3939 = ctx.R6; uint __r3940 = (0);
                uint __r3943 = (unchecked(__l3939 + __r3940));
                ctx.C = __r3943 < __l3939; ctx.R1 = (__r3943); }
                ctx.R1 = Shifter.LSL(ctx.R1, ctx.R0 & 255u);
                { uint __l3946 = ctx.R6; uint __r3947 = (0);
                uint __r3950 = (unchecked(__l3946 + __r3947));
                ctx.C = __r3950 < __l3946; ctx.R4 = (__r3950); }
                ctx.R4 = Shifter.LSR(ctx.R4, ctx.R2 & 255u);
                { uint __l3953 = ctx.R5; uint __r3954 = (0);
                uint __r3957 = (unchecked(__l3953 + __r3954));
                ctx.C = __r3957 < __l3953; ctx.R0 = (__r3957); }
                ctx.R0 = Shifter.LSR(ctx.R0, ctx.R2 & 255u);
                ctx.R3 = ctx.R0;
                ctx.R3 |= ctx.R1;
            }
            else
            { Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R4 = (0);
            ctx.R0 = 0 - ctx.R0;
            { uint __l3931 = ctx.R6; uint __r3932 = (0);
            uint __r3933 = (unchecked(__l3931 + __r3932));
            ctx.C = __r3933 < __l3931; ctx.R3 = (__r3933); }
            ctx.R3 = Shifter.LSR(ctx.R3, ctx.R0 & 255u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The high part (R4) goes to R1 and the low part (R3) to R0, with flags taken from the
            // low part.
            ctx.R1 = ctx.R4;
            { uint __l3962 = ctx.R3; uint __r3963 = (0);
            uint __r3966 = (unchecked(__l3962 + __r3963));
            ctx.N = (int)(__r3966) < 0; ctx.Z = __r3966 == 0; ctx.C = __r3966 < __l3962;
            ctx.V = (int)((__l3962 ^ __r3966) & (__r3963 ^ __r3966)) < 0; ctx.R0 = (__r3966); } }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint frame = ctx.R13;
            // The saved R4–R6 and the link are popped in the order they were pushed.
            ctx.R4 = Read32(frame, 3037771024U);
            ctx.R5 = Read32(frame + 4u, 3037771024U);
            ctx.R6 = Read32(frame + 8u, 3037771024U);
            uint returnTarget = Read32(frame + 12u, 3037771024U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame + 16u;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, true);
            if ((returnTarget & ~1u) != returnAddress)
            {
                if ((returnTarget & ~1u) - 134948470u < 48u)
                    throw Recomp.JumpError("__lshrdi3", 134948516u, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }
        /// <summary>
        /// Negates the 64-bit value in R1:R0 in two's complement and returns it in R1:R0.
        /// </summary>
        public static void __negdi2(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { uint __addr = ctx.R13;
            uint __addr0 = __addr - 8; Write32(__addr0, ctx.R4); Write32(__addr0 + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr0, 2);
            ctx.R13 = __addr - 8; }
            // Each half is negated separately. A nonzero negated low word means a borrow, so 1 is
            // then taken from the high word.
            ctx.R2 = 0 - ctx.R0;
            ctx.R3 = ctx.R2;
            ctx.R1 = 0 - ctx.R1;
            ctx.Z = ctx.R2 == 0;
            // Example: the value 1 gives low 0xFFFFFFFF with a borrow, so the high word is 0 − 1 =
            // 0xFFFFFFFF, which is −1 overall. For 0x1_00000000 the low word stays 0 and the high
            // word becomes 0xFFFFFFFF.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else
            { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R1 = ctx.R1 - (1); }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R4 = ctx.R1;
            ctx.R1 = ctx.R4;
            { uint __l3937 = ctx.R3; uint __r3938 = (0);
            uint __r3941 = (unchecked(__l3937 + __r3938));
            ctx.N = (int)(__r3941) < 0; ctx.Z = __r3941 == 0; ctx.C = __r3941 < __l3937;
            ctx.V = (int)((__l3937 ^ __r3941) & (__r3938 ^ __r3941)) < 0; ctx.R0 = (__r3941); }
            uint frame = ctx.R13;
            ctx.R4 = Read32(frame, 3039868208U);
            uint returnTarget = Read32(frame + 4u, 3039868208U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = frame + 8u;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, true);
            if ((returnTarget & ~1u) != returnAddress)
            {
                // Same epilogue rule as the other routines: mismatched targets inside the 20-byte
                // window at 134948522 raise `JumpError`, and all others go to `IndirectJump`.
                if ((returnTarget & ~1u) - 134948522u < 20u)
                    throw Recomp.JumpError("__negdi2", 134948540u, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }
    }
}
