/*
 * Three routines work on a shared machine state held in RecompContext. That state is registers
 * R0–R14 and flags N/Z/C/V, with memory reached through Memory and Loads and a running cycle count
 * in Scheduler. ShiftCameraToPosition moves the camera from its current X/Y toward a target point
 * in a given number of equal steps, runs frame actions after each step, and ends with an exact
 * move to the target. SetFacingDirection writes a 3-bit value into a byte of an entity's data
 * block and passes the value on to sub_806CE68. sub_8085930 does the same kind of update for valid
 * entities found in two pointer tables, and picks a value through RandInt when its argument is
 * above 7. Each method pushes the registers it uses plus R14 below R13, adds cycles per block,
 * loads R14 before every call, leaves early when Recomp reports unwinding, and finally pops and
 * jumps to the popped address.
 */
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.CompilerServices;
using System.Runtime;
using System;
using LibRecomp;
using AGBModern;
using size_t = System.UInt32;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// R0 points at two consecutive 32-bit words: the one at offset 0 is paired with the
        /// GetCameraXPos result and the one at offset 4 with the GetCameraYPos result. R1 is the
        /// number of steps.
        /// </summary>
        public static void ShiftCameraToPosition(RecompContext ctx) {
            // Bit 0 is masked off here and again on the popped target at the end, so the final
            // comparison ignores that bit on both sides.
            uint _return = ctx.R14 & ~1u;
            // Entry cycle charge; once the count reaches Scheduler.NextEvent, pending events are
            // handled before any register is changed.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Stores R4–R7 and then R14 at rising addresses in the 20 bytes (5 words) below
                // R13; R13 is lowered only after the stores, and the epilogue reads them back in
                // the same order.
                uint sp = ctx.R13;
                uint ea = sp - 20u;
                Memory.Write32(ea, ctx.R4);
                Memory.Write32(ea + 4, ctx.R5);
                Memory.Write32(ea + 8, ctx.R6);
                Memory.Write32(ea + 12, ctx.R7);
                Memory.Write32(ea + 16, ctx.R14);
                // The five-word run starting at ea is discounted by CPUTiming.SequentialSaving
                // after the write cycles were already charged.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
            }
            ctx.R13 = ctx.R13 - 20u;
            // R8 and R9 are moved through R7/R6 into a second 8-byte frame, freeing R9 and R8 to
            // hold the per-step X and Y deltas; the epilogue restores them from this frame first.
            ctx.R7 = (uint)(ctx.R9);
            ctx.R6 = (uint)(ctx.R8);
            {
                uint sp = ctx.R13;
                uint ea = sp - 8u;
                Memory.Write32(ea, ctx.R6);
                Memory.Write32(ea + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 2);
            }
            ctx.R13 = ctx.R13 - 8u;
            // From here on, R7 keeps the target pointer and R4 the step count across every call.
            // The flags set by the copy into R4 have an addend of 0, so C and V always come out
            // false.
            ctx.R7 = (uint)(ctx.R0);
            ctx.R4 = unchecked((uint)((ctx.R1 + 0u + 0u) & 0xFFFFFFFFu));
            ctx.N = (int)(ctx.R4) < 0;
            ctx.Z = (uint)(ctx.R4) == 0;
            ctx.C = (uint)(ctx.R4) < (uint)(ctx.R1);
            ctx.V = ((~(ctx.R1 ^ 0u) & (ctx.R1 ^ ctx.R4) & 0x80000000u) != 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is loaded with the address the callee returns to. If Recomp.IsUnwinding is set
            // afterwards, the method exits at once unless TryResumeAt (given the value one below
            // R14) accepts this call site, so an unwind passes up through each caller.
            ctx.R14 = 134764733u;
            Funcs.GetCameraXPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764732u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R6 takes the GetCameraXPos result and serves as the running X for the whole loop.
            ctx.R6 = unchecked((uint)((ctx.R0 + 0u + 0u) & 0xFFFFFFFFu));
            ctx.N = (int)(ctx.R6) < 0;
            ctx.Z = (uint)(ctx.R6) == 0;
            ctx.C = (uint)(ctx.R6) < (uint)(ctx.R0);
            ctx.V = ((~(ctx.R0 ^ 0u) & (ctx.R0 ^ ctx.R6) & 0x80000000u) != 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134764739u;
            Funcs.GetCameraYPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764738u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R5 keeps the GetCameraYPos result as the running Y. Next, R0 becomes the word at
            // offset 0 minus current X, and R1 becomes the step count, ready for the division.
            ctx.R5 = (uint)(ctx.R0);
            ctx.R0 = Loads.Word(ctx.R7 + 0, 471931937u);
            // Example: current X 100, word at offset 0 = 205, R4 = 10: R0 = 105, and __divsi3
            // returns 10 as the X step.
            ctx.R0 = unchecked((uint)((ctx.R0 - ctx.R6) & 0xFFFFFFFFu));
            ctx.R1 = unchecked((uint)((ctx.R4 + 0u + 0u) & 0xFFFFFFFFu));
            ctx.N = (int)(ctx.R1) < 0;
            ctx.Z = (uint)(ctx.R1) == 0;
            ctx.C = (uint)(ctx.R1) < (uint)(ctx.R4);
            ctx.V = ((~(ctx.R4 ^ 0u) & (ctx.R4 ^ ctx.R1) & 0x80000000u) != 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134764751u;
            // __divsi3 takes the dividend in R0 and the divisor in R1 and returns the quotient in
            // R0. A step count of zero or below still reaches both divisions; the loop is skipped
            // only afterwards.
            Funcs.__divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764750u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R9 = X step. The remainder is dropped here; the final move after the loop puts the
            // camera exactly on the target.
            ctx.R9 = (uint)(ctx.R0);
            // Same for Y: the word at offset 4 minus current Y in R5, divided by R4, gives the Y
            // step that ends up in R8.
            ctx.R0 = Loads.Word(ctx.R7 + 4u, 471931937u);
            ctx.R0 = unchecked((uint)((ctx.R0 - ctx.R5) & 0xFFFFFFFFu));
            ctx.R1 = unchecked((uint)((ctx.R4 + 0u + 0u) & 0xFFFFFFFFu));
            ctx.N = (int)(ctx.R1) < 0;
            ctx.Z = (uint)(ctx.R1) == 0;
            ctx.C = (uint)(ctx.R1) < (uint)(ctx.R4);
            ctx.V = ((~(ctx.R4 ^ 0u) & (ctx.R4 ^ ctx.R1) & 0x80000000u) != 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134764763u;
            Funcs.__divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764762u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R8 = (uint)(ctx.R0);
            ctx.N = (int)(0u) < 0;
            ctx.Z = (uint)(0u) == 0;
            // sub_803F4A0 is called once with R0 = 0 before any step is taken.
            ctx.R0 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134764771u;
            Funcs.sub_803F4A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764770u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Signed test of the step count: R4 ≤ 0 (Z set, or N differs from V) skips the
                // loop entirely, so a zero or negative count leads straight to the final exact
                // move.
                uint lhs = ctx.R4;
                uint rhs = 0u;
                uint sum = unchecked(lhs - rhs);
                ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = lhs >= rhs; ctx.V = (((lhs ^ rhs) & (lhs ^ sum)) & 0x80000000u) != 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // Each pass adds R9 to R6 and R8 to R5, hands the new X/Y to sub_803F878 in R0/R1,
                // then calls DungeonRunFrameActions with R0 = 70. Events are checked at the top of
                // each pass. With X 100, step 10 and R4 = 10, the passes put X at 110, 120, … 200.
                do {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R6 = unchecked((uint)((ctx.R6 + ctx.R9) & 0xFFFFFFFFu));
                    ctx.R5 = unchecked((uint)((ctx.R5 + ctx.R8 + 0u) & 0xFFFFFFFFu));
                    ctx.R0 = (uint)(ctx.R6);
                    ctx.R1 = unchecked((uint)((ctx.R5 + 0u + 0u) & 0xFFFFFFFFu));
                    ctx.N = (int)(ctx.R1) < 0;
                    ctx.Z = (uint)(ctx.R1) == 0;
                    ctx.C = (uint)(ctx.R1) < (uint)(ctx.R5);
                    ctx.V = ((~(ctx.R5 ^ 0u) & (ctx.R5 ^ ctx.R1) & 0x80000000u) != 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134764787u;
                    Funcs.sub_803F878(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764786u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = (int)(70u) < 0;
                    ctx.Z = (uint)(70u) == 0;
                    ctx.R0 = 70u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134764793u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764792u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The loop can only be entered with R4 > 0, and it ends when the decremented
                    // count reaches zero, so it runs exactly R4 passes.
                    ctx.R4 = unchecked((uint)((ctx.R4 - 1u) & 0xFFFFFFFFu));
                    {
                        uint lhs = ctx.R4;
                        uint rhs = 0u;
                        uint sum = unchecked(lhs - rhs);
                        ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = lhs >= rhs; ctx.V = (((lhs ^ rhs) & (lhs ^ sum)) & 0x80000000u) != 0;
                    }
                    if (ctx.Z) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            // The final move reads both target words directly, covering what the division dropped
            // (205 instead of 200 in the example). It then runs DungeonRunFrameActions with R0 =
            // 70 once more.
            ctx.R0 = Loads.Word(ctx.R7 + 0, 4156159929u);
            ctx.R1 = Loads.Word(ctx.R7 + 4u, 4290379705u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134764807u;
            Funcs.sub_803F878(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764806u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = (int)(70u) < 0;
            ctx.Z = (uint)(70u) == 0;
            ctx.R0 = 70u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134764813u;
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764812u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            {
                // Pops the R8/R9 frame through R3/R4, then R4–R7, then the saved R14 into R0,
                // undoing both pushes in reverse; R13 rises by 8 + 16 + 4 = 28 bytes, back to its
                // entry value.
                uint hiAddr = ctx.R13;
                uint ea = hiAddr;
                ctx.R3 = Memory.Read32(ea, 1184974497u);
                ctx.R4 = Memory.Read32(ea + 4, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 2);
            }
            ctx.R13 = ctx.R13 + 8u;
            ctx.R8 = (uint)(ctx.R3);
            ctx.R9 = (uint)(ctx.R4);
            {
                uint hiAddr = ctx.R13;
                uint ea = hiAddr;
                ctx.R4 = Memory.Read32(ea, 1191200512u);
                ctx.R5 = Memory.Read32(ea + 4, 1191200512u);
                ctx.R6 = Memory.Read32(ea + 8, 1191200512u);
                ctx.R7 = Memory.Read32(ea + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 4);
            }
            ctx.R13 = ctx.R13 + 16u;
            {
                uint ea = ctx.R13;
                ctx.R0 = Memory.Read32(ea, 3037771024u);
                ctx.R13 = ctx.R13 + 4u;
            }
            {
                // A target equal to _return (bit 0 ignored) is a plain return. Otherwise the
                // unsigned subtraction turns any target below 134764718 into a huge value, so only
                // targets in the 106-address window from there raise Recomp.JumpError. Every other
                // target goes to Recomp.IndirectJump.
                uint __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1u) != 0);
                if ((__target & ~1u) != _return) {
                    if ((__target & ~1u) - 134764718u < 106u) throw Recomp.JumpError("ShiftCameraToPosition", 134764822u, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
            }
        }

        /// <summary>
        /// R0 is an entity pointer and R1 a value. The word at R0 + 112 points to a data block
        /// whose byte at offset 70 receives R1 &amp; 7, and sub_806CE68 is then called with R0 and
        /// R1 unchanged. Example: R1 = 10 stores 2 in the byte but passes 10 on.
        /// </summary>
        public static void SetFacingDirection(RecompContext ctx) {
            uint _return = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 3, 1, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Only R4 and R14 are pushed (8 bytes), since R4 is the only register among R4–R7
                // that this method changes.
                uint sp = ctx.R13;
                uint ea = sp - 8u;
                Memory.Write32(ea, ctx.R4);
                Memory.Write32(ea + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 2);
            }
            ctx.R13 = ctx.R13 - 8u;
            // R3 = data block pointer read from offset 112 of the entity at R0.
            ctx.R3 = Loads.Word(ctx.R0 + 112u, 470424586u);
            ctx.R4 = 7u;
            ctx.R2 = (uint)(ctx.R1);
            // R2 keeps only the low three bits of R1 (range 0–7); R1 itself stays intact for the
            // call below.
            ctx.R2 = (uint)(ctx.R2 & ctx.R4);
            {
                uint lhs = ctx.R3;
                uint sum = unchecked(lhs + 70u);
                ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < lhs; ctx.V = (((lhs ^ sum) & (70u ^ sum)) & 0x80000000u) != 0;
                ctx.R3 = sum;
            }
            // Only the low byte of R2 is stored, at data block + 70.
            Memory.Write8(ctx.R3, (byte)(ctx.R2));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134764843u;
            // sub_806CE68 receives exactly the R0 and R1 this method was given, since neither
            // register was written before this point.
            Funcs.sub_806CE68(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764842u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint hiAddr = ctx.R13;
                uint ea = hiAddr;
                // Pops R4 and then the saved R14 into R0; R13 rises 8 bytes, back to its entry
                // value.
                ctx.R4 = Memory.Read32(ea, 1191200512u);
                ctx.R13 = ctx.R13 + 4u;
            }
            {
                uint ea = ctx.R13;
                ctx.R0 = Memory.Read32(ea, 3052451312u);
                ctx.R13 = ctx.R13 + 4u;
            }
            {
                uint __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1u) != 0);
                if ((__target & ~1u) != _return) {
                    // Same return check as in ShiftCameraToPosition, here with a 22-address window
                    // starting at 134764826.
                    if ((__target & ~1u) - 134764826u < 22u) throw Recomp.JumpError("SetFacingDirection", 134764846u, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
            }
        }

        /// <summary>
        /// R0 is a value applied to entities listed in two tables: four slots at offset 79228 and
        /// sixteen at offset 79244 of the block whose address is stored at 33797144. 79244 − 79228
        /// = 16 bytes, exactly four 4-byte slots, so the second table begins right after the first.
        /// </summary>
        public static void sub_8085930(RecompContext ctx) {
            uint _return = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                uint ea = sp - 20u;
                Memory.Write32(ea, ctx.R4);
                Memory.Write32(ea + 4, ctx.R5);
                Memory.Write32(ea + 8, ctx.R6);
                Memory.Write32(ea + 12, ctx.R7);
                Memory.Write32(ea + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
            }
            ctx.R13 = ctx.R13 - 20u;
            // R6 holds the argument for the whole method, R7 its low three bits (R6 & 7), and R5
            // the slot index, starting at 0.
            ctx.R6 = (uint)(ctx.R0);
            ctx.R5 = 0u;
            ctx.R0 = 7u;
            ctx.R7 = (uint)(ctx.R6);
            ctx.R7 = (uint)(ctx.R7 & ctx.R0);
            do {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The table base is re-read from 33797144 on every pass, then offset by 79228 and
                // by R5 × 4 (R5 << 2); for example, R5 = 2 reads the word at base + 79236.
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R0, 1242253835u);
                ctx.R1 = (uint)(ctx.R5 << 2);
                ctx.R2 = 79228u;
                ctx.R0 = unchecked((uint)((ctx.R0 + ctx.R2 + 0u) & 0xFFFFFFFFu));
                ctx.R0 = unchecked((uint)((ctx.R0 + ctx.R1 + 0u) & 0xFFFFFFFFu));
                ctx.R4 = Loads.Word(ctx.R0 + 0, 4156553151u);
                ctx.R0 = unchecked((uint)((ctx.R4 + 0u + 0u) & 0xFFFFFFFFu));
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
                ctx.C = (uint)(ctx.R0) < (uint)(ctx.R4);
                ctx.V = ((~(ctx.R4 ^ 0u) & (ctx.R4 ^ ctx.R0) & 0x80000000u) != 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134764881u;
                // EntityIsValid gets the slot's pointer in R0. Shifting its result left by 24
                // keeps only the low byte, so the entity is used only when that byte is nonzero.
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764880u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                ctx.Z = (uint)(ctx.R0) == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R6;
                        uint rhs = 7u;
                        uint sum = unchecked(lhs - rhs);
                        ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = lhs >= rhs; ctx.V = (((lhs ^ rhs) & (lhs ^ sum)) & 0x80000000u) != 0;
                    }
                    // Signed compare of R6 with 7: values up to 7, negatives included, write R6 &
                    // 7 to byte 70 of the entity's data block and call sub_806CE68(entity, R6),
                    // the same work SetFacingDirection does. Example: R6 = −3 stores 5 and passes
                    // −3.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R4 + 112u, 1879535623u);
                        ctx.R0 = unchecked((uint)((ctx.R0 + 70u + 0u) & 0xFFFFFFFFu));
                        Memory.Write8(ctx.R0, (byte)(ctx.R7));
                        ctx.R0 = (uint)(ctx.R4);
                        ctx.R1 = unchecked((uint)((ctx.R6 + 0u + 0u) & 0xFFFFFFFFu));
                        ctx.N = (int)(ctx.R1) < 0;
                        ctx.Z = (uint)(ctx.R1) == 0;
                        ctx.C = (uint)(ctx.R1) < (uint)(ctx.R6);
                        ctx.V = ((~(ctx.R6 ^ 0u) & (ctx.R6 ^ ctx.R1) & 0x80000000u) != 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134764931u;
                        Funcs.sub_806CE68(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764930u)) return;
                    }
                    else {
                        // Above 7, RandInt is called with R0 = 8 once per valid entity, and its R0
                        // result goes to sub_806CE68 as R1. Byte 70 is not written on this path.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = (int)(8u) < 0;
                        ctx.Z = (uint)(8u) == 0;
                        ctx.R0 = 8u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134764897u;
                        Funcs.RandInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764896u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R1 = (uint)(ctx.R0);
                        ctx.R0 = unchecked((uint)((ctx.R4 + 0u + 0u) & 0xFFFFFFFFu));
                        ctx.N = (int)(ctx.R0) < 0;
                        ctx.Z = (uint)(ctx.R0) == 0;
                        ctx.C = (uint)(ctx.R0) < (uint)(ctx.R4);
                        ctx.V = ((~(ctx.R4 ^ 0u) & (ctx.R4 ^ ctx.R0) & 0x80000000u) != 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134764905u;
                        Funcs.sub_806CE68(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764904u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The index goes up by one, and the loop exits once R5 > 3 (signed), so slots 0–3
                // are visited: four in all.
                ctx.R5 = unchecked((uint)((ctx.R5 + 1u) & 0xFFFFFFFFu));
                {
                    uint lhs = ctx.R5;
                    uint rhs = 3u;
                    uint sum = unchecked(lhs - rhs);
                    ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.V = (((lhs ^ rhs) & (lhs ^ sum)) & 0x80000000u) != 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The index and masked value are set up again for the second table, with the same
            // values as before the first loop.
            ctx.R5 = 0u;
            ctx.R0 = 7u;
            ctx.R7 = (uint)(ctx.R6);
            ctx.R7 = (uint)(ctx.R7 & ctx.R0);
            do {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R0, 1242450446u);
                ctx.R1 = (uint)(ctx.R5 << 2);
                // Second table: same base, offset 79244, so slot R5 is read from base + 79244 + 4
                // × R5.
                ctx.R2 = 79244u;
                ctx.R0 = unchecked((uint)((ctx.R0 + ctx.R2 + 0u) & 0xFFFFFFFFu));
                ctx.R0 = unchecked((uint)((ctx.R0 + ctx.R1 + 0u) & 0xFFFFFFFFu));
                ctx.R4 = Loads.Word(ctx.R0 + 0, 4156553151u);
                ctx.R0 = unchecked((uint)((ctx.R4 + 0u + 0u) & 0xFFFFFFFFu));
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
                ctx.C = (uint)(ctx.R0) < (uint)(ctx.R4);
                ctx.V = ((~(ctx.R4 ^ 0u) & (ctx.R4 ^ ctx.R0) & 0x80000000u) != 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134764965u;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764964u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                ctx.Z = (uint)(ctx.R0) == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // R1 keeps the data block pointer, both for the byte test at offset 164 and
                    // for the later write at offset 70.
                    ctx.R1 = Loads.Word(ctx.R4 + 112u, 816066724u);
                    ctx.R0 = (uint)(ctx.R1);
                    ctx.R0 = unchecked((uint)((ctx.R0 + 164u + 0u) & 0xFFFFFFFFu));
                    ctx.R0 = Memory.Read8(ctx.R0, 3507867925u);
                    // Besides passing EntityIsValid, an entity in this table is handled only when
                    // its byte at offset 164 equals 2; any other value skips it.
                    ctx.Z = unchecked(ctx.R0 - 2u) == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R6;
                            uint rhs = 7u;
                            uint sum = unchecked(lhs - rhs);
                            ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = lhs >= rhs; ctx.V = (((lhs ^ rhs) & (lhs ^ sum)) & 0x80000000u) != 0;
                        }
                        // Same split on R6 as in the first table: up to 7 writes the masked value
                        // and passes R6, while above 7 passes the result of RandInt with R0 = 8.
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                            ctx.R0 = (uint)(ctx.R1);
                            ctx.R0 = unchecked((uint)((ctx.R0 + 70u + 0u) & 0xFFFFFFFFu));
                            Memory.Write8(ctx.R0, (byte)(ctx.R7));
                            ctx.R0 = (uint)(ctx.R4);
                            ctx.R1 = unchecked((uint)((ctx.R6 + 0u + 0u) & 0xFFFFFFFFu));
                            ctx.N = (int)(ctx.R1) < 0;
                            ctx.Z = (uint)(ctx.R1) == 0;
                            ctx.C = (uint)(ctx.R1) < (uint)(ctx.R6);
                            ctx.V = ((~(ctx.R6 ^ 0u) & (ctx.R6 ^ ctx.R1) & 0x80000000u) != 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134765027u;
                            Funcs.sub_806CE68(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134765026u)) return;
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.N = (int)(8u) < 0;
                            ctx.Z = (uint)(8u) == 0;
                            ctx.R0 = 8u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134764993u;
                            Funcs.RandInt(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764992u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R1 = (uint)(ctx.R0);
                            ctx.R0 = unchecked((uint)((ctx.R4 + 0u + 0u) & 0xFFFFFFFFu));
                            ctx.N = (int)(ctx.R0) < 0;
                            ctx.Z = (uint)(ctx.R0) == 0;
                            ctx.C = (uint)(ctx.R0) < (uint)(ctx.R4);
                            ctx.V = ((~(ctx.R4 ^ 0u) & (ctx.R4 ^ ctx.R0) & 0x80000000u) != 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134765001u;
                            Funcs.sub_806CE68(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134765000u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The loop exits once R5 > 15, so slots 0–15 are visited: sixteen in all.
                ctx.R5 = unchecked((uint)((ctx.R5 + 1u) & 0xFFFFFFFFu));
                {
                    uint lhs = ctx.R5;
                    uint rhs = 15u;
                    uint sum = unchecked(lhs - rhs);
                    ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = lhs >= rhs; ctx.V = (((lhs ^ rhs) & (lhs ^ sum)) & 0x80000000u) != 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint hiAddr = ctx.R13;
                uint ea = hiAddr;
                // Pops R4–R7 and then the saved R14 into R0, 20 bytes in all, matching the entry
                // push.
                ctx.R4 = Memory.Read32(ea, 1191200512u);
                ctx.R5 = Memory.Read32(ea + 4, 1191200512u);
                ctx.R6 = Memory.Read32(ea + 8, 1191200512u);
                ctx.R7 = Memory.Read32(ea + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 4);
            }
            ctx.R13 = ctx.R13 + 16u;
            {
                uint ea = ctx.R13;
                ctx.R0 = Memory.Read32(ea, 0u);
                ctx.R13 = ctx.R13 + 4u;
            }
            {
                uint __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1u) != 0);
                if ((__target & ~1u) != _return) {
                    // Same return check as the methods above; here the window is 188 addresses
                    // starting at 134764850.
                    if ((__target & ~1u) - 134764850u < 188u) throw Recomp.JumpError("sub_8085930", 134765036u, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
            }
        }

    }
}
