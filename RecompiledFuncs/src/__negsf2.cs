/*
 * Four arithmetic helpers work on an emulated register context and a stack kept in emulated
 * memory. Float negation and float-to-double widening unpack their argument into a stack struct
 * through __unpack_f, change it, and rebuild it with __pack_f or __make_dp; __make_fp packs four
 * register arguments straight through __pack_f; __muldi3 multiplies two 64-bit values from 16-bit
 * partial products. Each one charges cycles to Scheduler as it runs, services pending events at
 * entry, pushes the link register onto the memory stack, and at exit pops it back to either return
 * normally or dispatch an indirect jump.
 */
using LibRecomp;
using AGBModern;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Negates a float passed in R0 and returns it in R0. The value is stored at sp+0x10 and
        /// unpacked into a struct at sp. The word at sp+4 is flipped so that zero becomes 1 and any
        /// nonzero value becomes 0, and the struct is packed again; the result __pack_f leaves in
        /// R0 is the return value.
        /// </summary>
        public static void __negsf2(RecompContext ctx) {
            // Entry link register with bit 0 cleared; compared with the popped return address at
            // exit to choose between a plain return and an indirect jump.
            ulong return_address = ctx.R14 & ~1ul;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2);
            // Events are serviced before any state changes, once the accumulated cycles reach the
            // next scheduled event.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint var_R13 = ctx.R13;
            // Pushes the link register; the epilogue reads it back from this same slot after
            // releasing the 0x14-byte frame.
            Memory.Write32(var_R13 - 0x4, ctx.R14);
            ctx.R13 = var_R13 - 0x4;
            ctx.R13 = ctx.R13 - 0x14;
            Memory.Write32(ctx.R13 + 0x10, ctx.R0);
            ctx.R0 = ctx.R13 + 0x10;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // Return address for the nested call with bit 0 set; the resume address passed to
            // TryResumeAt below is the same value with bit 0 clear.
            ctx.R14 = 0x80b180f;
            __unpack_f(ctx);
            // If the callee left execution unwinding and it cannot resume at this point, the rest
            // of this body is abandoned.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b180e)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0x0;
            ctx.R0 = Loads.Word(ctx.R13 + 0x4, 0xD100D100);
            {
                uint __neg = ctx.R0;
                uint __imm = 0x0;
                uint __sum = __neg - __imm;
                // Flags mirror a compare of R0 against zero; only Z decides the branch below.
                ctx.N = (int)__sum < 0;
                ctx.Z = __sum == 0;
                ctx.C = __neg >= __imm;
                ctx.V = (int)((__neg ^ __imm) & (__neg ^ __sum)) < 0;
            }
            // Example: a loaded word of 0 gives R1 = 1, while 1 or 5 gives R1 = 0 because R1 was
            // cleared before the load.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                {
                    uint __value = 0x1;
                    ctx.N = (int)__value < 0;
                    ctx.Z = __value == 0;
                    ctx.R1 = __value;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1);
            // Writes the flipped word back into the unpacked struct before it is repacked from sp.
            Memory.Write32(ctx.R13 + 0x4, ctx.R1);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 0x80b1821;
            __pack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b1820)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0);
            ctx.R13 = ctx.R13 + 0x14;
            {
                uint __pop_addr = ctx.R13;
                ulong return_value = Memory.Read32(__pop_addr, 0xB084B084u);
                ctx.R13 = __pop_addr + 0x4;
                Scheduler.Cycles += CPUTiming.JumpCycles((uint)return_value, true);
                // A return address other than the entry one is followed as an indirect jump,
                // unless it points back inside this function's own address range, which raises a
                // jump error instead.
                if ((return_value & ~1u) != return_address) {
                    if ((return_value & ~1u) >= 0x80B1802u && (return_value & ~1u) <= 0x80B1823u)
                        throw Recomp.JumpError("__negsf2", 0x80B1822u, (uint)return_value);
                    Recomp.IndirectJump(ctx, (uint)return_value);
                }
            }
        }
        /// <summary>
        /// Builds a float from four words in R0 to R3. They are stored in that order as a 16-byte
        /// struct at sp, and __pack_f is called with R0 pointing at it, so the packed float comes
        /// back in R0.
        /// </summary>
        public static void __make_fp(RecompContext ctx) {
            ulong return_address = ctx.R14 & ~1ul;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint var_R13 = ctx.R13;
            Memory.Write32(var_R13 - 0x4, ctx.R14);
            ctx.R13 = var_R13 - 0x4;
            ctx.R13 = ctx.R13 - 0x10;
            Memory.Write32(ctx.R13 + 0x0, ctx.R0);
            Memory.Write32(ctx.R13 + 0x4, ctx.R1);
            Memory.Write32(ctx.R13 + 0x8, ctx.R2);
            Memory.Write32(ctx.R13 + 0xC, ctx.R3);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 0x80b1837;
            __pack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b1836)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0);
            // Releases the struct frame so the saved link register is the next word on the stack.
            ctx.R13 = ctx.R13 + 0x10;
            {
                uint __pop_addr = ctx.R13;
                ulong return_value = Memory.Read32(__pop_addr, 0xB570B570u);
                ctx.R13 = __pop_addr + 0x4;
                Scheduler.Cycles += CPUTiming.JumpCycles((uint)return_value, true);
                if ((return_value & ~1u) != return_address) {
                    if ((return_value & ~1u) >= 0x80B1826u && (return_value & ~1u) <= 0x80B1839u)
                        throw Recomp.JumpError("__make_fp", 0x80B1838u, (uint)return_value);
                    Recomp.IndirectJump(ctx, (uint)return_value);
                }
            }
        }
        /// <summary>
        /// Widens a float in R0 to a double through __make_dp. The float is unpacked into four
        /// words at sp+4..sp+0x13. The first three go to R0-R2, and the fourth becomes a 64-bit
        /// value shifted left by 30, with its low word in R3 and its high word stored at sp as a
        /// stack argument.
        /// </summary>
        public static void __extendsfdf2(RecompContext ctx) {
            ulong return_address = ctx.R14 & ~1ul;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint var_R13 = ctx.R13;
            {
                // Saves R4, R5, R6 and the link register in ascending order below sp, with the
                // cycle charge reduced for the sequential stores; the epilogue restores them from
                // the same layout.
                uint __temp = var_R13 - 0x10;
                Memory.Write32(__temp, ctx.R4);
                Memory.Write32(__temp + 0x4, ctx.R5);
                Memory.Write32(__temp + 0x8, ctx.R6);
                Memory.Write32(__temp + 0xC, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)__temp, 4);
            }
            ctx.R13 = var_R13 - 0x10;
            ctx.R13 = ctx.R13 - 0x18;
            Memory.Write32(ctx.R13 + 0x14, ctx.R0);
            // Unpacks from the float just stored at sp+0x14 into a struct starting at sp+4,
            // leaving sp+0 free for the outgoing stack argument.
            ctx.R0 = ctx.R13 + 0x14;
            ctx.R1 = ctx.R13 + 0x4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 0x80b184b;
            __unpack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b184a)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 3, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 0x4, 0x9A039A03);
            ctx.R1 = Loads.Word(ctx.R13 + 0x8, 0x9B049B04);
            ctx.R2 = Loads.Word(ctx.R13 + 0xC, 0x24002400);
            ctx.R3 = Loads.Word(ctx.R13 + 0x10, 0x089E089E);
            ctx.R4 = 0x0;
            // R4 is zero here, so R5 is zero and the OR below leaves R4 equal to R3 shifted right
            // by 2, which is the high word of R3 times 2^30.
            ctx.R6 = ctx.R3 >> 2;
            ctx.R5 = ctx.R4 << 30;
            {
                uint __neg = ctx.R6;
                uint __imm = 0x0;
                ctx.R4 = __neg + __imm;
                ctx.V = (int)((__neg ^ ctx.R4) & (__imm ^ ctx.R4)) < 0;
            }
            ctx.R4 = ctx.R4 | ctx.R5;
            {
                // Low word of the same 64-bit shift; C takes bit 2, the last bit shifted out.
                // Example: R3 = 0x40000003 gives high 0x10000000 and low 0xC0000000.
                uint __result = ctx.R3 << 30;
                ctx.N = (int)__result < 0;
                ctx.Z = __result == 0;
                ctx.C = (ctx.R3 & 0x4) != 0;
                ctx.R3 = __result;
            }
            // The high word goes at sp, where __make_dp takes its fifth argument word.
            Memory.Write32(ctx.R13 + 0x0, ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 0x80b1865;
            __make_dp(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80b1864)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0);
            ctx.R13 = ctx.R13 + 0x18;
            // The saved link register is read into a local rather than a register, so the return
            // target can be checked before leaving.
            uint __temp2;
            {
                uint __temp = ctx.R13;
                ctx.R4 = Memory.Read32(__temp, 0xB084B084u);
                ctx.R5 = Memory.Read32(__temp + 0x4, 0xB084B084u);
                ctx.R6 = Memory.Read32(__temp + 0x8, 0xB084B084u);
                __temp2 = Memory.Read32(__temp + 0xC, 0xB084B084u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)__temp, 4);
                ctx.R13 = __temp + 0x10;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles((uint)__temp2, true);
            if ((__temp2 & ~1u) != return_address) {
                if ((__temp2 & ~1u) >= 0x80B183Eu && (__temp2 & ~1u) <= 0x80B1867u)
                    throw Recomp.JumpError("__extendsfdf2", 0x80B1866u, (uint)__temp2);
                Recomp.IndirectJump(ctx, (uint)__temp2);
            }
        }
        /// <summary>
        /// Multiplies two 64-bit values, the first in R0 (low) and R1 (high) and the second in R2
        /// (low) and R3 (high), and returns the product modulo 2^64 in R0 and R1. The low words are
        /// split into 16-bit halves to build their full 64-bit product. The two low-times-high
        /// cross products are then added into the high word; the high-times-high product cannot
        /// affect the result.
        /// </summary>
        public static void __muldi3(RecompContext ctx) {
            ulong return_address = ctx.R14 & ~1ul;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 3, 6, 6, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint var_R13 = ctx.R13;
            {
                uint __temp = var_R13 - 0x14;
                Memory.Write32(__temp, ctx.R4);
                Memory.Write32(__temp + 0x4, ctx.R5);
                Memory.Write32(__temp + 0x8, ctx.R6);
                Memory.Write32(__temp + 0xC, ctx.R7);
                Memory.Write32(__temp + 0x10, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)__temp, 5);
            }
            ctx.R13 = var_R13 - 0x14;
            ctx.R13 = ctx.R13 - 0x10;
            Memory.Write32(ctx.R13 + 0x0, ctx.R0);
            Memory.Write32(ctx.R13 + 0x4, ctx.R1);
            Memory.Write32(ctx.R13 + 0x8, ctx.R2);
            Memory.Write32(ctx.R13 + 0xC, ctx.R3);
            // Splits the first low word into its low half (R2) and high half (R3); R12 keeps the
            // 0xFFFF mask for reuse.
            ctx.R3 = Loads.Word(ctx.R13 + 0x0, 0x46844684);
            ctx.R0 = 0xFFFF;
            ctx.R12 = ctx.R0;
            ctx.R2 = ctx.R3;
            ctx.R2 = ctx.R2 & ctx.R0;
            ctx.R3 = ctx.R3 >> 16;
            ctx.R1 = Loads.Word(ctx.R13 + 0x8, 0x46644664);
            ctx.R0 = ctx.R1;
            ctx.R4 = ctx.R12;
            ctx.R0 = ctx.R0 & ctx.R4;
            ctx.R1 = ctx.R1 >> 16;
            ctx.R5 = ctx.R2;
            // Four 16x16 partial products that each fit in 32 bits: R5 is low times low, R4 is the
            // second high half times the first low half, R2 is the second low half times the first
            // high half, and R3 is high times high.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R5);
            {
                uint __result = ctx.R0 * ctx.R5;
                ctx.R5 = __result;
            }
            ctx.R4 = ctx.R2;
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R4);
            {
                uint __result = ctx.R1 * ctx.R4;
                ctx.R4 = __result;
            }
            ctx.R2 = ctx.R3;
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
            {
                uint __result = ctx.R0 * ctx.R2;
                ctx.R2 = __result;
            }
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R3);
            {
                uint __result = ctx.R1 * ctx.R3;
                ctx.R3 = __result;
            }
            ctx.R0 = ctx.R5 >> 16;
            // Middle sum: the upper half of the low product plus both mixed products. R4 plus R0
            // is at most 0xFFFF0000 and cannot wrap, so only adding R2 can; a wrapped result is
            // smaller than R2, which clears C.
            ctx.R4 = ctx.R4 + ctx.R0;
            ctx.R4 = ctx.R4 + ctx.R2;
            {
                uint __left = ctx.R4;
                uint __right = ctx.R2;
                ctx.C = __left >= __right;
            }
            if (ctx.C)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                // On wrap, the lost 2^32 of the middle sum is worth 2^48 in the full product,
                // which is 0x10000 in the high word, hence 0x80 shifted left by 9.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                ctx.R0 = 0x80;
                ctx.R0 = ctx.R0 << 9;
                ctx.R3 = ctx.R3 + ctx.R0;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(13, 0, 3, 3, 3);
            // High word is R3 plus the upper half of the middle sum; the low word joins the middle
            // sum's low half with the low half of R5. Example: low words 0x00010000 and 0x00010000
            // with zero high words give R7 = 1 and R6 = 0, the product 2^32.
            ctx.R0 = ctx.R4 >> 16;
            ctx.R7 = ctx.R3 + ctx.R0;
            ctx.R1 = ctx.R12;
            ctx.R4 = ctx.R4 & ctx.R1;
            ctx.R0 = ctx.R4 << 16;
            ctx.R5 = ctx.R5 & ctx.R1;
            ctx.R6 = ctx.R0;
            ctx.R6 = ctx.R6 | ctx.R5;
            ctx.R1 = ctx.R7;
            ctx.R0 = ctx.R6;
            // Cross terms: first low word times second high word, plus first high word times
            // second low word. Only their low 32 bits matter, because they land entirely in the
            // high result word.
            ctx.R3 = Loads.Word(ctx.R13 + 0x0, 0x1C1A1C1A);
            ctx.R4 = Loads.Word(ctx.R13 + 0xC, 0x43624362);
            ctx.R2 = ctx.R3;
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
            {
                uint __result = ctx.R4 * ctx.R2;
                ctx.R2 = __result;
            }
            ctx.R5 = Loads.Word(ctx.R13 + 0x4, 0x1C2B1C2B);
            ctx.R4 = Loads.Word(ctx.R13 + 0x8, 0x43634363);
            ctx.R3 = ctx.R5;
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R3);
            {
                uint __result = ctx.R4 * ctx.R3;
                ctx.R3 = __result;
            }
            ctx.R2 = ctx.R2 + ctx.R3;
            {
                // Adds the cross terms to the high word with flags set and produces R1; any carry
                // out of bit 31 is dropped.
                uint __left = ctx.R7;
                uint __right = ctx.R2;
                uint __sum = __left + __right;
                ctx.N = (int)__sum < 0;
                ctx.Z = __sum == 0;
                ctx.C = __sum < __left;
                ctx.V = (int)((__left ^ __sum) & (__right ^ __sum)) < 0;
                ctx.R1 = __sum;
            }
            ctx.R13 = ctx.R13 + 0x10;
            uint __temp2;
            {
                uint __temp = ctx.R13;
                // Restores R4-R7, fetches the saved link register from the fifth slot, then frees
                // the 0x14-byte save area.
                ctx.R4 = Memory.Read32(__temp, 0u);
                ctx.R5 = Memory.Read32(__temp + 0x4, 0u);
                ctx.R6 = Memory.Read32(__temp + 0x8, 0u);
                ctx.R7 = Memory.Read32(__temp + 0xC, 0u);
                __temp2 = Memory.Read32(__temp + 0x10, 0u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)__temp, 5);
                ctx.R13 = __temp + 0x14;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles((uint)__temp2, true);
            if ((__temp2 & ~1u) != return_address) {
                if ((__temp2 & ~1u) >= 0x80B186Au && (__temp2 & ~1u) <= 0x80B18D7u)
                    throw Recomp.JumpError("__muldi3", 0x80B18D2u, (uint)__temp2);
                Recomp.IndirectJump(ctx, (uint)__temp2);
            }
        }
    }
}
