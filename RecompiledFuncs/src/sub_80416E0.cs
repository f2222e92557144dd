/*
 * Two emulated Thumb routines that run on a shared RecompContext, emulated memory and the
 * Scheduler cycle counter. sub_80416E0 builds a 40-byte record on the emulated stack from its R0
 * pointer and R1 value, then has sub_8004E8C fill the record's tail. It then passes the record to
 * sub_8041764, whose result comes back in R0, and, when R2's low byte is nonzero, polls
 * sub_800E9A8 between calls to DungeonRunFrameActions(0x42). sub_8041764 feeds the record's first
 * word through sub_800EE5C and sub_800EF64, may run one frame action, and finishes with
 * sub_800E890. Before each call R14 is set to the return address. After the call, the routine
 * returns early if an unwind is in progress and cannot resume at that address.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_80416E0(RecompContext ctx) {
            // The return address with the Thumb bit cleared. The epilogue compares the popped
            // target against it to decide between a plain return and IndirectJump.
            uint __lr = ctx.R14 & 0xfffffffe;
            // Cycles for the prologue are charged first, so pending scheduler events run before
            // any emulated state changes.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 4, 5, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Emulates push {r4, r5, lr}: three words sit below SP in ascending order.
            // SequentialSaving then refunds cycles because the stores are sequential.
            uint __sp = ctx.R13;
            uint __addr = __sp - 12;
            Memory.Write32(__addr, (uint)ctx.R4);
            Memory.Write32(__addr + 4, (uint)ctx.R5);
            Memory.Write32(__addr + 8, (uint)ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
            ctx.R13 = __sp - 12;
            // Reserves a 40-byte local record. Offsets: +0 the R1 value, +4 zero, +8 -1, +12 and
            // +14 scaled halfwords, +16 and +18 zero, +20 -1, +24 0xFFFF, +28 onward filled by
            // sub_8004E8C.
            ctx.R13 = ctx.R13 - 40;
            ctx.R3 = (uint)ctx.R0;
            // Shifting left then right by 24 on an unsigned value keeps only the low byte, for
            // example 0x1234 becomes 0x34. R5 is later used as the polling switch.
            ctx.R2 = ctx.R2 << 24;
            ctx.R5 = ctx.R2 >> 24;
            Memory.Write32(ctx.R13, (uint)ctx.R1);
            ctx.R2 = 0;
            Memory.Write32(ctx.R13 + 4, (uint)ctx.R2);
            ctx.R4 = 1;
            // 0 minus 1 wraps to 0xFFFFFFFF (-1). R4 keeps this value until the call to
            // sub_8041764.
            ctx.R4 = 0 - ctx.R4;
            Memory.Write32(ctx.R13 + 8, (uint)ctx.R4);
            ctx.R1 = ctx.R13;
            ctx.R0 = Loads.Word(ctx.R3, 0xDA00DA00);
            {
                // Compare with zero. V can't be set when subtracting 0, so N equal to V means the
                // word is non-negative.
                uint a = (uint)ctx.R0;
                uint b = 0;
                uint result = (uint)(a - b);
                ctx.N = (int)result < 0;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Adding 255 to negative values before the arithmetic shift makes it a signed
                    // division by 256 that rounds toward zero. For example -300 + 255 = -45, and
                    // -45 >> 8 = -1 rather than the -2 a bare shift gives.
                    ctx.R0 = (uint)(ctx.R0 + 255);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            // Only the low 16 bits of the quotient are stored at offset 12.
            Memory.Write16(ctx.R1 + 12, (ushort)ctx.R0);
            ctx.R1 = ctx.R13;
            // Second word of the R0 structure, scaled the same way and stored at offset 14.
            ctx.R0 = Loads.Word(ctx.R3 + 4, 0xDA00DA00);
            {
                uint a = (uint)ctx.R0;
                uint b = 0;
                uint result = (uint)(a - b);
                ctx.N = (int)result < 0;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                }
            }
            // Uses the flags from the comparison just above, so only a negative word gets the +255
            // rounding bias.
            if (!(ctx.N == ctx.V)) {
                uint a = (uint)ctx.R0;
                uint b = 0x000000FF;
                uint result = (uint)(a + b);
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = (uint)(ctx.R0 + 255);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 2, 4, 0);
            {
                uint result = (uint)((int)ctx.R0 >> 8);
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                // C receives bit 7, the last bit shifted out by the shift of 8.
                ctx.C = (ctx.R0 & 0x80) != 0;
                ctx.R0 = result;
            }
            Memory.Write16(ctx.R1 + 14, (ushort)ctx.R0);
            // R4 still holds -1 and R2 still holds 0 from the earlier stores, so they are reused
            // here.
            Memory.Write32(ctx.R13 + 20, (uint)ctx.R4);
            ctx.R0 = ctx.R13;
            Memory.Write16(ctx.R0 + 16, (ushort)ctx.R2);
            Memory.Write16(ctx.R0 + 18, (ushort)ctx.R2);
            ctx.R0 = 0x0000FFFF;
            Memory.Write32(ctx.R13 + 24, (uint)ctx.R0);
            // R0 points at offset 28, the 12-byte tail of the record, which sub_8004E8C receives.
            ctx.R0 = ctx.R13 + 28;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address carries the Thumb bit. TryResumeAt uses the same address without
            // that bit.
            ctx.R14 = 0x08041725;
            Funcs.sub_8004E8C(ctx);
            if (IsUnwinding && !TryResumeAt(0x08041724)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The whole record is passed to sub_8041764 with R1 = 0, so that routine skips its
            // optional frame action.
            ctx.R0 = ctx.R13;
            ctx.N = ((int)0) < 0;
            ctx.Z = 0 == 0;
            ctx.R1 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0804172D;
            Funcs.sub_8041764(ctx);
            if (IsUnwinding && !TryResumeAt(0x0804172C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The result of sub_8041764 is kept in R4 and becomes the return value when R5 is
            // zero.
            ctx.R4 = ctx.R0;
            // A zero low byte in the original R2 skips the polling loop entirely.
            ctx.Z = ctx.R5 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R5 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R5 counts rounds from 0. The signed greater-than test against 99 exits when R5
                // reaches 100, so at most 100 polls run.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint a = (uint)ctx.R5;
                        uint b = 0x00000063;
                        uint result = (uint)(a - b);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                    }
                    // Greater-than holds when Z is clear and N equals V. At R5 = 99 the result is
                    // 0, so the loop continues once more.
                    if (ctx.Z == false && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Copies R4 into R0 as the argument to sub_800E9A8. Only flags and R0
                        // change.
                        uint a = (uint)ctx.R4;
                        uint b = 0;
                        uint result = (uint)(a + b);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < a;
                        ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804174F;
                    Funcs.sub_800E9A8(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0804174E)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the returned value matters: shifting left by 24 leaves
                    // zero exactly when that byte is zero, which ends the loop.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Each round checks for pending scheduler events before the frame action, so
                    // time advances while polling.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    // 0x42 is the argument passed to DungeonRunFrameActions on each round.
                    ctx.R0 = 0x00000042;
                    ctx.N = ((int)ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08041743;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08041742)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = (uint)(ctx.R5 + 1);
                }
                // R4 becomes -1 on leaving the loop, and this value is returned in R0.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = 1;
                ctx.R4 = 0 - ctx.R4;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // Returns R4 in R0. The flags are set as an add of zero would set them.
            ctx.R0 = ctx.R4 + 0;
            ctx.N = ((int)(ctx.R0 + 0)) < 0;
            ctx.Z = (ctx.R0 + 0) == 0;
            ctx.C = (uint)(ctx.R0 + 0) < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ (ctx.R0 + 0)) & (0 ^ (ctx.R0 + 0))) < 0;
            // Frees the 40-byte record, then pops R4 and R5 and the saved return address.
            ctx.R13 = ctx.R13 + 40;
            uint __sp0 = ctx.R13;
            uint __addr0 = __sp0;
            ctx.R4 = Memory.Read32(__addr0, 0x47084708);
            ctx.R5 = Memory.Read32(__addr0 + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr0, 2);
            ctx.R13 = __sp0 + 8;
            uint __sp1 = ctx.R13;
            uint __addr1 = __sp1;
            ctx.R1 = Memory.Read32(__addr1, 0);
            ctx.R13 = __sp1 + 4;
            uint __target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
            // A target equal to the caller's return address just returns. Any other target goes
            // through IndirectJump.
            if ((__target & 0xfffffffe) != __lr) {
                // A target inside this routine's own body, 0x080416E2 up to 0x08041761, raises
                // JumpError instead.
                if ((__target & 0xfffffffe) - 0x080416E2u < 128u) {
                    throw JumpError("sub_80416E0", 0x08041760u, __target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, __target);
            }
        }

        /// <summary>
        /// Same stack discipline as the routine above. R0 is a record pointer kept in R5, and R1's
        /// low byte, kept in R4, decides whether one frame action runs.
        /// </summary>
        public static void sub_8041764(RecompContext ctx) {
            uint __lr = ctx.R14 & 0xfffffffe;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint __sp = ctx.R13;
            uint __addr = __sp - 12;
            Memory.Write32(__addr, (uint)ctx.R4);
            Memory.Write32(__addr + 4, (uint)ctx.R5);
            Memory.Write32(__addr + 8, (uint)ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
            ctx.R13 = __sp - 12;
            {
                uint a = (uint)ctx.R0;
                uint b = 0;
                uint result = (uint)(a + b);
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R5 = result;
            }
            // Shifting left then right by 24 keeps R1's low byte. C gets bit 23 of the shifted
            // value, the last bit shifted out.
            ctx.R4 = ctx.R1 << 24;
            {
                uint result = ctx.R4 >> 24;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R4 & 0x800000) != 0;
                ctx.R4 = result;
            }
            // The record's first word goes to sub_800EE5C. Whatever that call leaves in R0 goes
            // straight on to sub_800EF64.
            ctx.R0 = Loads.Word(ctx.R5, 0xFB75FB75);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08041773;
            Funcs.sub_800EE5C(ctx);
            if (IsUnwinding && !TryResumeAt(0x08041772)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08041777;
            Funcs.sub_800EF64(ctx);
            if (IsUnwinding && !TryResumeAt(0x08041776)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A zero byte in R4 skips DungeonRunFrameActions. sub_80416E0 passes zero, so on that
            // path the action never runs here.
            ctx.Z = (ctx.R4 - 0) == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z == true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x00000042;
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08041781;
                Funcs.DungeonRunFrameActions(ctx);
                if (IsUnwinding && !TryResumeAt(0x08041780)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // Restores the record pointer into R0 for sub_800E890. That call's R0 is left as
                // this routine's result.
                uint a = (uint)ctx.R5;
                uint b = 0;
                uint result = (uint)(a + b);
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08041787;
            Funcs.sub_800E890(ctx);
            if (IsUnwinding && !TryResumeAt(0x08041786)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint __sp0 = ctx.R13;
            uint __addr0 = __sp0;
            ctx.R4 = Memory.Read32(__addr0, 0x47084708);
            ctx.R5 = Memory.Read32(__addr0 + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr0, 2);
            ctx.R13 = __sp0 + 8;
            uint __sp1 = ctx.R13;
            uint __addr1 = __sp1;
            ctx.R1 = Memory.Read32(__addr1, 0xB5F0B5F0);
            ctx.R13 = __sp1 + 4;
            uint __target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
            if ((__target & 0xfffffffe) != __lr) {
                // Targets from 0x08041766 up to 0x0804178B lie inside this routine and raise
                // JumpError.
                if ((__target & 0xfffffffe) - 0x08041766u < 38u) {
                    throw JumpError("sub_8041764", 0x0804178Au, __target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, __target);
            }
        }
    }
}
