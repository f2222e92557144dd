/*
 * Each method emulates one guest routine on a shared RecompContext. Arguments and results travel
 * in R0–R3, R13 is the stack pointer, R14 holds the return address, and N/Z/C/V mirror the
 * condition flags. Most routines take an object pointer in R0 and read or write fields at fixed
 * byte offsets from it, so they share a layout. The byte at +322 set by CallbackLivesSetDirection
 * is what CallbackLivesGetDirection reads. The flag byte it raises at +348 is tested by
 * CallbackLivesSpriteRelatedCheck_80AB1C0, and the halfword at +362 written by
 * CallbackLivesSetUnk_80AB194 is tested by CallbackLivesSpriteRelated_80AB1E4. Every method
 * charges cycles to Scheduler.Cycles and, on exit, either returns to its host caller or hands the
 * return target to Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics;
using System.Numerics;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Stores the word in R1 at R0 + 340. Unlike most methods here it makes no call, so it
        /// never pushes the link register and returns straight through R14.
        /// </summary>
        public static void CallbackLivesSetPosHeight(RecompContext ctx)
        {
            // Link address with bit 0 cleared. The exit compares the final return target against
            // it: a match is an ordinary host return, anything else must be rejected or
            // dispatched.
            uint _savedLR = ctx.R14 & ~1u;
            // Cycles are charged before the body runs, and pending scheduler events are serviced
            // at entry once the count reaches NextEvent.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // 170 << 1 = 340 (0x154). The offset is built in two steps because a move immediate
            // holds at most 255.
            ctx.R2 = 170;
            ctx.R2 <<= 1;
            uint lhs = ctx.R0;
            uint rhs = ctx.R2;
            uint sum = lhs + rhs;
            // ADDS flags: C is the unsigned carry (the sum wrapped below lhs). V is signed
            // overflow, set when both operands share a sign that the sum lacks.
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < lhs;
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
            Memory.Write32((uint)ctx.R0, ctx.R1);
            uint r14 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            // A target equal to the saved link means a normal return, and the method simply ends.
            if ((r14 & ~1u) != _savedLR)
            {
                // One unsigned compare tests the window. After subtracting 0x80AB12E, only targets
                // 0x80AB12E through 0x80AB135 give a result below 8; lower targets wrap to huge
                // values and fall through to IndirectJump.
                if ((r14 & ~1u) - 0x80AB12Eu < 8u)
                    throw Recomp.JumpError(nameof(CallbackLivesSetPosHeight), 0x80AB134u, r14);
                // r14 is passed with bit 0 intact, the same bit JumpCycles reads as its mode flag.
                Recomp.IndirectJump(ctx, r14);
            }
        }

        /// <summary>
        /// Copies the byte at R0 + 322 (161 &lt;&lt; 1) to the address in R1. R0 ends holding that
        /// byte zero-extended.
        /// </summary>
        public static void CallbackLivesGetDirection(RecompContext ctx)
        {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            ctx.R2 = 161;
            ctx.R2 <<= 1;
            uint lhs = ctx.R0;
            uint rhs = ctx.R2;
            uint sum = lhs + rhs;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < lhs;
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
            ctx.R0 = Memory.Read8((uint)ctx.R0, 1198540656u);
            Memory.Write8((uint)ctx.R1, (byte)ctx.R0);
            uint r14 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            if ((r14 & ~1u) != _savedLR)
            {
                if ((r14 & ~1u) - 0x80AB13Au < 10u)
                    throw Recomp.JumpError(nameof(CallbackLivesGetDirection), 0x80AB142u, r14);
                Recomp.IndirectJump(ctx, r14);
            }
        }

        /// <summary>
        /// Records a signed byte direction from R1 into the object in R0. It raises the byte at
        /// +348 to 1 only when the new value differs from the byte at +349; a direction of -1
        /// changes nothing.
        /// </summary>
        public static void CallbackLivesSetDirection(RecompContext ctx)
        {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Pushes the link register onto the guest stack. It is popped into R0 before
            // returning, so R13 stays balanced on every branch.
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            // R3 keeps the object pointer because R0 is reused for constants below.
            ctx.R3 = ctx.R0;
            // Shifting left 24 and then arithmetic right 24 sign-extends the low byte: 0xFF
            // becomes 0xFFFFFFFF (-1), while 0x7F stays 127.
            ctx.R1 <<= 24;
            ctx.R1 = (uint)((int)ctx.R1 >> 24);
            // R0 = -1 (0xFFFFFFFF), the value the direction is compared with.
            ctx.R0 = 1;
            ctx.R0 = (uint)-ctx.R0;
            uint lhs = ctx.R1;
            uint rhs = ctx.R0;
            uint diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            // CMP flags: C is set when no borrow occurs, that is when lhs >= rhs unsigned.
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            // A direction of -1 skips every store and goes straight to the pop.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 2, 2, 1, 1);
                ctx.R0 = 161;
                ctx.R0 <<= 1;
                // R2 = object + 322, the byte CallbackLivesGetDirection reads back.
                ctx.R2 = ctx.R3 + ctx.R0;
                // R0 = low byte of R1, zero-extended. For example, a sign-extended -2 (0xFFFFFFFE)
                // gives 0xFE, which is what the byte store writes.
                ctx.R0 = ctx.R1 << 24;
                ctx.R0 >>= 24;
                Memory.Write8((uint)ctx.R2, (byte)ctx.R0);
                ctx.R2 = 349;
                ctx.R1 = ctx.R3 + ctx.R2;
                // Reads the byte at object + 349 and sign-extends it, so the compare is between
                // two signed bytes.
                ctx.R1 = Memory.Read8((uint)ctx.R1, 369694217u);
                ctx.R1 <<= 24;
                ctx.R1 = (uint)((int)ctx.R1 >> 24);
                // R0 is sign-extended again: 0xFE becomes -2, matching the form of the byte read
                // from +349.
                ctx.R0 <<= 24;
                ctx.R0 = (uint)((int)ctx.R0 >> 24);
                lhs = ctx.R1;
                rhs = ctx.R0;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                // Same value as the byte at +349: no flag is written.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                    // The values differ, so 1 is stored into the byte at object + 348 (174 << 1),
                    // the byte CallbackLivesSpriteRelatedCheck_80AB1C0 tests.
                    ctx.R0 = 174;
                    ctx.R0 <<= 1;
                    lhs = ctx.R3;
                    rhs = ctx.R0;
                    uint sum = lhs + rhs;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    ctx.R1 = sum;
                    // N and Z reflect the MOVS of 1 that follows the add, so they are cleared here
                    // while C and V keep the add's result.
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 1;
                    Memory.Write8((uint)ctx.R1, (byte)ctx.R0);
                }
            }
            // All three paths rejoin here to pop the saved link into R0 and return through it.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32((uint)ctx.R13, 22872413u);
            ctx.R13 += 4;
            uint r14 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            if ((r14 & ~1u) != _savedLR)
            {
                // The window runs from 0x80AB146 to 0x80AB183 (62 bytes).
                if ((r14 & ~1u) - 0x80AB146u < 62u)
                    throw Recomp.JumpError(nameof(CallbackLivesSetDirection), 0x80AB17Eu, r14);
                Recomp.IndirectJump(ctx, r14);
            }
        }

        /// <summary>
        /// Truncates R1 to an unsigned 16-bit value and passes it, with R0 unchanged, to
        /// sub_80A9750.
        /// </summary>
        public static void CallbackLivesSetEventIndex(RecompContext ctx)
        {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            // Shifting left 16 and then logically right 16 zero-extends: 0x12345 becomes 0x2345.
            ctx.R1 <<= 16;
            uint value = ctx.R1 >> 16;
            ctx.N = (int)value < 0;
            ctx.Z = value == 0;
            ctx.C = (ctx.R1 & 0x8000u) != 0;
            ctx.R1 = value;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address for the call, with bit 0 set. If an unwind is in progress afterwards,
            // the method carries on only when TryResumeAt accepts 0x80AB18E; otherwise it exits at
            // once without popping the stack.
            ctx.R14 = 0x80AB18Fu;
            sub_80A9750(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AB18Eu)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pops the saved link into R0, so whatever sub_80A9750 left in R0 is overwritten.
            ctx.R0 = Memory.Read32((uint)ctx.R13, 0u);
            ctx.R13 += 4;
            uint r14 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            if ((r14 & ~1u) != _savedLR)
            {
                if ((r14 & ~1u) - 0x80AB186u < 12u)
                    throw Recomp.JumpError(nameof(CallbackLivesSetEventIndex), 0x80AB190u, r14);
                Recomp.IndirectJump(ctx, r14);
            }
        }

        /// <summary>
        /// Stores the sign-extended halfword from R1 at object + 362 and the word in R2 at object +
        /// 364. A halfword of zero is replaced by 448.
        /// </summary>
        public static void CallbackLivesSetUnk_80AB194(RecompContext ctx)
        {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            // R12 holds the object pointer because R0 is reused to build offsets.
            ctx.R12 = ctx.R0;
            ctx.R1 <<= 16;
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            ctx.R3 = ctx.R1;
            // Zero test on the sign-extended halfword. For example, an R1 of 0x10000 truncates to
            // 0 and takes the default.
            ctx.Z = ctx.R1 == 0;
            ctx.V = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 224 << 1 = 448, the value stored in place of zero.
                ctx.R0 = 224;
                ctx.R0 <<= 1;
                ctx.V = false;
                ctx.R3 = ctx.R0;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 1, 0);
            ctx.R0 = 181;
            ctx.R0 <<= 1;
            // 181 << 1 = 362, the same field CallbackLivesSpriteRelated_80AB1E4 loads.
            ctx.R0 = ctx.R0 + ctx.R12;
            Memory.Write16((uint)ctx.R0, (ushort)ctx.R3);
            ctx.R0 = 182;
            // 182 << 1 = 364. Bit 31 of 182 is clear, so C ends false.
            uint shifted = ctx.R0 << 1;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0;
            ctx.C = (ctx.R0 & 0x80000000u) != 0;
            ctx.R0 = shifted;
            ctx.R0 = ctx.R0 + ctx.R12;
            Memory.Write32((uint)ctx.R0, ctx.R2);
            // Pops the saved link into R0; this routine returns no value.
            ctx.R0 = Memory.Read32((uint)ctx.R13, 1198540656u);
            ctx.R13 += 4;
            uint r14 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            if ((r14 & ~1u) != _savedLR)
            {
                if ((r14 & ~1u) - 0x80AB196u < 38u)
                    throw Recomp.JumpError(nameof(CallbackLivesSetUnk_80AB194), 0x80AB1BAu, r14);
                Recomp.IndirectJump(ctx, r14);
            }
        }

        /// <summary>
        /// Only charges one fetch and returns. It has no address-window check, so a mismatched link
        /// goes straight to IndirectJump.
        /// </summary>
        public static void nullsub_211(RecompContext ctx)
        {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint r14 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            if ((r14 & ~1u) != _savedLR)
            {
                Recomp.IndirectJump(ctx, r14);
            }
        }

        /// <summary>
        /// Returns 1 in R0 if the byte at object + 348 is nonzero. Otherwise it returns the low
        /// byte of what sub_80A66F8 yields for object + 368.
        /// </summary>
        public static void CallbackLivesSpriteRelatedCheck_80AB1C0(RecompContext ctx)
        {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            // R1 keeps the object pointer because R0 receives the loaded byte.
            ctx.R1 = ctx.R0;
            ctx.R2 = 174;
            ctx.R2 <<= 1;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = Memory.Read8((uint)ctx.R0, 3506884870u);
            // C is forced set and V clear, as a compare with zero leaves them.
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 348 + 20 = 368, the same offset that 184 << 1 builds in the neighbouring
                // methods.
                ctx.R2 = ctx.R2 + 20;
                uint lhs = ctx.R1;
                uint rhs = ctx.R2;
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R0 = sum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80AB1D9u;
                sub_80A66F8(ctx);
                // On an unwind the rest is skipped unless execution can resume at 0x80AB1D8.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AB1D8u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Keeps only the low byte of the callee's result: 0x1FF becomes 0xFF.
                ctx.R0 = ctx.R0 << 24;
                uint value = ctx.R0 >> 24;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.C = (ctx.R0 & 0x800000u) != 0;
                ctx.R0 = value;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pops the link into R1, not R0, so the result in R0 survives the return.
            ctx.R1 = Memory.Read32((uint)ctx.R13, 3036722432u);
            ctx.R13 += 4;
            uint r14 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            if ((r14 & ~1u) != _savedLR)
            {
                if ((r14 & ~1u) - 0x80AB1C2u < 34u)
                    throw Recomp.JumpError(nameof(CallbackLivesSpriteRelatedCheck_80AB1C0), 0x80AB1E2u, r14);
                Recomp.IndirectJump(ctx, r14);
            }
        }

        /// <summary>
        /// Same pattern on the signed halfword at object + 362, written by
        /// CallbackLivesSetUnk_80AB194. Nonzero returns 1; zero returns the low byte of
        /// sub_80A671C's result for object + 368.
        /// </summary>
        public static void CallbackLivesSpriteRelated_80AB1E4(RecompContext ctx)
        {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            ctx.R1 = ctx.R0;
            ctx.R2 = 181;
            ctx.R2 <<= 1;
            ctx.R0 = ctx.R1 + ctx.R2;
            // R2 = 0 is the index register of a register-offset signed halfword load.
            ctx.R2 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3506950407u);
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R2 = 184;
                ctx.R2 <<= 1;
                uint lhs = ctx.R1;
                uint rhs = ctx.R2;
                uint sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R0 = sum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80AB201u;
                sub_80A671C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AB200u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Truncates the callee's result to a byte, so for example 0x100 becomes 0.
                ctx.R0 = ctx.R0 << 24;
                uint value = ctx.R0 >> 24;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.C = (ctx.R0 & 0x800000u) != 0;
                ctx.R0 = value;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // The link is popped into R1 so the result in R0 is preserved.
            ctx.R1 = Memory.Read32((uint)ctx.R13, 579740302u);
            ctx.R13 += 4;
            uint r14 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            if ((r14 & ~1u) != _savedLR)
            {
                if ((r14 & ~1u) - 0x80AB1E6u < 38u)
                    throw Recomp.JumpError(nameof(CallbackLivesSpriteRelated_80AB1E4), 0x80AB20Au, r14);
                Recomp.IndirectJump(ctx, r14);
            }
        }

        /// <summary>
        /// Copies the word at object + 284 (142 &lt;&lt; 1) to the address in R1. R0 keeps the
        /// copied value.
        /// </summary>
        public static void CallbackLivesGetFlags(RecompContext ctx)
        {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            ctx.R2 = 142;
            ctx.R2 <<= 1;
            uint lhs = ctx.R0;
            uint rhs = ctx.R2;
            uint sum = lhs + rhs;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < lhs;
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
            // Loads.Word is used for this word read, where the other methods call Memory.Read32.
            ctx.R0 = Loads.Word((uint)ctx.R0, 1198540656u);
            Memory.Write32((uint)ctx.R1, ctx.R0);
            uint r14 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            if ((r14 & ~1u) != _savedLR)
            {
                if ((r14 & ~1u) - 0x80AB20Eu < 10u)
                    throw Recomp.JumpError(nameof(CallbackLivesGetFlags), 0x80AB216u, r14);
                Recomp.IndirectJump(ctx, r14);
            }
        }

        /// <summary>
        /// Replaces R0 with the signed halfword it points to and passes it, with R1 unchanged and
        /// R2 = 0, to sub_80A86C8.
        /// </summary>
        public static void CallbackLivesSetFlags(RecompContext ctx)
        {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            // Flags as left by the MOVS that zeroes R2.
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4199807571u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80AB223u;
            sub_80A86C8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AB222u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Popping into R0 discards anything sub_80A86C8 returned in R0.
            ctx.R0 = Memory.Read32((uint)ctx.R13, 0u);
            ctx.R13 += 4;
            uint r14 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            if ((r14 & ~1u) != _savedLR)
            {
                if ((r14 & ~1u) - 0x80AB21Au < 12u)
                    throw Recomp.JumpError(nameof(CallbackLivesSetFlags), 0x80AB224u, r14);
                Recomp.IndirectJump(ctx, r14);
            }
        }

        /// <summary>
        /// Same sequence as CallbackLivesSetFlags, except the halfword is forwarded to sub_80A8750.
        /// </summary>
        public static void CallbackLivesClearFlags(RecompContext ctx)
        {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4203739791u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80AB233u;
            sub_80A8750(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AB232u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Popping into R0 discards anything sub_80A8750 returned in R0.
            ctx.R0 = Memory.Read32((uint)ctx.R13, 0u);
            ctx.R13 += 4;
            uint r14 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            if ((r14 & ~1u) != _savedLR)
            {
                if ((r14 & ~1u) - 0x80AB22Au < 12u)
                    throw Recomp.JumpError(nameof(CallbackLivesClearFlags), 0x80AB234u, r14);
                Recomp.IndirectJump(ctx, r14);
            }
        }

        /// <summary>
        /// Passes object + 368 (184 &lt;&lt; 1) to sub_80A6EC8. R1–R3 reach the callee unchanged.
        /// </summary>
        public static void CallbackLivesSpriteRelated_80AB238(RecompContext ctx)
        {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            ctx.R2 = 184;
            ctx.R2 <<= 1;
            uint lhs = ctx.R0;
            uint rhs = ctx.R2;
            uint sum = lhs + rhs;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < lhs;
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80AB245u;
            sub_80A6EC8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AB244u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // The pop into R0 overwrites the callee's result, so this routine returns nothing.
            ctx.R0 = Memory.Read32((uint)ctx.R13, 3036722432u);
            ctx.R13 += 4;
            uint r14 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            if ((r14 & ~1u) != _savedLR)
            {
                if ((r14 & ~1u) - 0x80AB23Au < 14u)
                    throw Recomp.JumpError(nameof(CallbackLivesSpriteRelated_80AB238), 0x80AB246u, r14);
                Recomp.IndirectJump(ctx, r14);
            }
        }

        /// <summary>
        /// Forwards R0–R3 untouched to sub_80A9F94, saving only the link register around the call.
        /// </summary>
        public static void CallbackLivesMoveRelative(RecompContext ctx)
        {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80AB24Fu;
            sub_80A9F94(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AB24Eu)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Popping into R1 lets the callee's R0 pass through as this routine's result.
            ctx.R1 = Memory.Read32((uint)ctx.R13, 0u);
            ctx.R13 += 4;
            uint r14 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            if ((r14 & ~1u) != _savedLR)
            {
                // The window runs from 0x80AB24A to 0x80AB251.
                if ((r14 & ~1u) - 0x80AB24Au < 8u)
                    throw Recomp.JumpError(nameof(CallbackLivesMoveRelative), 0x80AB250u, r14);
                Recomp.IndirectJump(ctx, r14);
            }
        }
    }
}
