/*
 * Searches a table of 32 records, each 32 bytes, whose base is read from a fixed address, using a
 * register context in which ctx holds registers and flags, Memory holds the stack and data, and
 * Scheduler.Cycles counts time. FindGroundEvent and UnusedFindGroundEvent both take a mask in R0
 * and two pointers, in R1 and R2, to pairs of signed words. They skip records whose halfword at
 * offset 2 is -1 or whose word at offset 8 shares no bit with the mask. They return in R0 the
 * index of the first record passing four strict signed comparisons, or -1. Both save registers on
 * the stack at R13, restore them, and leave through the popped return address. nullsub_124 only
 * charges cycles and returns.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Mask in R0; R1 points to two words that the record's offset-20 and offset-24 words must
        /// exceed; R2 points to two words that the offset-12 and offset-16 words must stay below.
        /// R1, R2, R3 and R12 are overwritten, and R4–R7 are restored before returning.
        /// </summary>
        public static void FindGroundEvent(RecompContext ctx) {
            // Return address from R14 with bit 0 cleared; the final pop compares its target with
            // this to tell a plain return, where the C# method just ends, from a jump elsewhere.
            uint __retAddr = ctx.R14 & ~1u;
            // Charges the entry block's cost and services scheduler events once the total reaches
            // NextEvent; the same check runs at the head of every loop pass.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
            // Pushes R4–R7 and R14 as five consecutive words, with R4 at the lowest address; the
            // exit pops in this same order, so the two must stay in step.
            uint _t8 = ctx.R13;
            uint _t9 = _t8 - 20;
            Memory.Write32(_t9, ctx.R4);
            Memory.Write32(_t9 + 4, ctx.R5);
            Memory.Write32(_t9 + 8, ctx.R6);
            Memory.Write32(_t9 + 12, ctx.R7);
            Memory.Write32(_t9 + 16, ctx.R14);
            // Subtracts the SequentialSaving amount for the five-word run from the cycles already
            // charged.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t9, 5);
            ctx.R13 = _t8 - 20;

            }
            // R7 keeps the mask and R4 the first pointer, while R2 stays as the second pointer.
            ctx.R7 = ctx.R0;
            ctx.R4 = ctx.R1;
            // R3 becomes the table base read from this fixed address, then advances 32 bytes per
            // record.
            ctx.R0 = 50338704;
            ctx.R3 = Loads.Word(ctx.R0, 536944641);
            // R5 is the record index. R12 holds 0 - 1 = 0xFFFFFFFF as the empty-slot marker. R6 =
            // 128 << 9 = 0x10000 carries the next index in its upper halfword.
            ctx.R5 = 0;
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            ctx.R12 = ctx.R0;
            ctx.R6 = 128;
            ctx.R6 = ctx.R6 << 9;
            while (true) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R1 = 2;
            // Read with SignedHalfword so that a stored -1 can equal R12.
            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 3491287064);
            {
            uint _t19 = ctx.R0;
            uint _t20 = ctx.R12;
            uint _t30 = _t19 - _t20;
            ctx.Z = _t30 == 0;
            // Z set means an empty slot, so the record is skipped and only the taken branch's
            // fetch is charged.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Z is not updated by the AND, so the test below still sees the empty-slot compare.
            ctx.R0 = Loads.Word(ctx.R3 + 8, 671098880);
            ctx.R0 = ctx.R0 & ctx.R7;
            }
            }
            // Each nested test either passes to the next one or falls out to the advance step.
            if (!ctx.Z) {
            {
            uint _t33 = ctx.R0;
            uint _t34 = 0;
            // A zero masked value means the record shares no bit with the mask and is skipped.
            uint _t42 = _t33 - _t34;
            ctx.Z = _t42 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R3 + 12, 1115767425);
            // Continues only when the offset-12 word is less than the word at R2, signed; N == V
            // means greater or equal and skips the record.
            ctx.R0 = Loads.Word(ctx.R2, 3658537488);
            {
            uint _t47 = ctx.R1;
            uint _t48 = ctx.R0;
            uint _t54 = _t47 - _t48;
            ctx.N = (int)_t54 < 0;
            ctx.V = (int)((_t47 ^ _t48) & (_t47 ^ _t54)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Continues only when the offset-20 word is greater than the word at R4; Z, or N != V,
            // means less or equal.
            ctx.R1 = Loads.Word(ctx.R3 + 20, 1115767425);
            ctx.R0 = Loads.Word(ctx.R4, 3708607756);
            {
            uint _t59 = ctx.R1;
            uint _t60 = ctx.R0;
            uint _t71 = _t59 - _t60;
            ctx.N = (int)_t71 < 0;
            ctx.Z = _t71 == 0;
            ctx.V = (int)((_t59 ^ _t60) & (_t59 ^ _t71)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The same pair of tests on the second coordinate: offset 16 must be less than R2+4,
            // then offset 24 must be greater than R4+4.
            ctx.R1 = Loads.Word(ctx.R3 + 16, 1115767425);
            ctx.R0 = Loads.Word(ctx.R2 + 4, 3658013192);
            {
            uint _t76 = ctx.R1;
            uint _t77 = ctx.R0;
            uint _t83 = _t76 - _t77;
            ctx.N = (int)_t83 < 0;
            ctx.V = (int)((_t76 ^ _t77) & (_t76 ^ _t83)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R3 + 24, 1115767425);
            ctx.R0 = Loads.Word(ctx.R4 + 4, 3708083460);
            {
            uint _t88 = ctx.R1;
            uint _t89 = ctx.R0;
            uint _t100 = _t88 - _t89;
            ctx.N = (int)_t100 < 0;
            ctx.Z = _t100 == 0;
            ctx.V = (int)((_t88 ^ _t89) & (_t88 ^ _t100)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
            // Copies the index into R0 by adding zero, which also sets flags: Z for index 0, with
            // C and V clear.
            uint _t105 = ctx.R5;
            uint _t106 = 0;
            uint _t114 = _t105 + _t106;
            ctx.N = (int)_t114 < 0;
            ctx.Z = _t114 == 0;
            ctx.C = _t114 < _t105;
            ctx.V = (int)((_t105 ^ _t114) & (_t106 ^ _t114)) < 0;
            ctx.R0 = _t114;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Leaves the loop with the index in R0, bypassing the advance step and the -1 path.
            break;
            }
            }
            }
            }
            }
            }
            }
            }
            }
            }
            }
            // Advance step, reached when any test fails. R0 takes the old R6 and R6 grows by
            // 0x10000, so R0 >> 16 gives the next index; after record 0, R0 = 0x10000 and R5 = 1.
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            ctx.R1 = 128;
            ctx.R1 = ctx.R1 << 9;
            ctx.R6 = ctx.R6 + ctx.R1;
            ctx.R5 = (uint)((int)ctx.R0 >> 16);
            ctx.R3 = ctx.R3 + 32;
            {
            // Loops while R5 <= 31, signed, so records 0..31 are examined. At R5 = 32 the code
            // sets R0 = 0 - 1 = -1, leaving N set and Z, C, V clear.
            uint _t126 = ctx.R5;
            uint _t127 = 31;
            uint _t135 = _t126 - _t127;
            ctx.N = (int)_t135 < 0;
            ctx.Z = _t135 == 0;
            ctx.V = (int)((_t126 ^ _t127) & (_t126 ^ _t135)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1;
            {
            uint _t136 = ctx.R0;
            uint _t137 = 0;
            uint _t145 = _t137 - _t136;
            ctx.N = (int)_t145 < 0;
            ctx.Z = _t145 == 0;
            ctx.C = _t137 >= _t136;
            ctx.V = (int)((_t137 ^ _t136) & (_t137 ^ _t145)) < 0;
            ctx.R0 = _t145;
            }
                break;
            }
            }
            }
            // Pops R4–R7 in push order, then the saved R14 into R1; R1 is overwritten, but R0
            // keeps the result.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
            uint _t146 = ctx.R13;
            uint _t147 = _t146;
            ctx.R4 = Memory.Read32(_t147, 1191724808);
            ctx.R5 = Memory.Read32(_t147 + 4, 1191724808);
            ctx.R6 = Memory.Read32(_t147 + 8, 1191724808);
            ctx.R7 = Memory.Read32(_t147 + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t147, 4);
            ctx.R13 = _t146 + 16;
            }
            {
            uint _t152 = ctx.R13;
            uint _t153 = _t152;
            ctx.R1 = Memory.Read32(_t153, 0);
            ctx.R13 = _t152 + 4;
            }
            {
            // A popped address equal to __retAddr just returns. A target inside this function's
            // own range throws, and any other target goes to IndirectJump. One unsigned compare
            // covers both bounds: a target below the start wraps to a huge difference, so start -
            // 2 gives 0xFFFFFFFE and fails.
            uint _t156 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_t156, (_t156 & 1) != 0);
            if ((_t156 & ~1u) != __retAddr) {
                if ((_t156 & ~1u) - (0x080ADCA2u & ~1u) < (0x80ADD0Au - 0x80ADCA2u)) {
                    throw Recomp.JumpError("FindGroundEvent", 0x080ADD08, _t156);
                }
                Recomp.IndirectJump(ctx, _t156);
            }
            }
        }
        /// <summary>
        /// Same arguments and result as FindGroundEvent, but tests the midpoints of each record's
        /// coordinate pairs. It also uses R8, R9 and R12, and saves and restores R8 and R9 as well
        /// as R4–R7.
        /// </summary>
        public static void UnusedFindGroundEvent(RecompContext ctx) {
            uint __retAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
            uint _t157 = ctx.R13;
            uint _t158 = _t157 - 20;
            Memory.Write32(_t158, ctx.R4);
            Memory.Write32(_t158 + 4, ctx.R5);
            Memory.Write32(_t158 + 8, ctx.R6);
            Memory.Write32(_t158 + 12, ctx.R7);
            Memory.Write32(_t158 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t158, 5);
            ctx.R13 = _t157 - 20;
            }
            // R8 and R9 go through R6 and R7 into a second two-word frame, which the exit pops
            // before the R4–R7 frame.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            {
            uint _t160 = ctx.R13;
            uint _t161 = _t160 - 8;
            Memory.Write32(_t161, ctx.R6);
            Memory.Write32(_t161 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t161, 2);
            ctx.R13 = _t160 - 8;
            }
            // Loop roles are as follows: R8 holds the mask, R6 the first pointer, R5 the second
            // pointer and R4 the record pointer. R7 is the index, R9 the -1 marker, and R12 the
            // upper-halfword counter starting at 0x10000.
            ctx.R8 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R0 = 50338704;
            ctx.R4 = Loads.Word(ctx.R0, 536944641);
            ctx.R7 = 0;
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            ctx.R9 = ctx.R0;
            ctx.R1 = 128;
            ctx.R1 = ctx.R1 << 9;
            ctx.R12 = ctx.R1;
            while (true) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R1 = 2;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3491876897);
            {
            uint _t171 = ctx.R0;
            uint _t172 = ctx.R9;
            uint _t182 = _t171 - _t172;
            ctx.Z = _t182 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            // Same empty-slot and mask tests as FindGroundEvent, with the mask taken from R8
            // through R1.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4 + 8, 1074282504);
            ctx.R1 = ctx.R8;
            ctx.R0 = ctx.R0 & ctx.R1;
            }
            }
            if (!ctx.Z) {
            {
            uint _t185 = ctx.R0;
            uint _t186 = 0;
            uint _t194 = _t185 - _t186;
            ctx.Z = _t194 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 0, 3, 2, 3);
            // Averages offsets 12 and 20 into R2, rounding toward zero, by adding the sign bit
            // before the arithmetic shift. For a sum of -5 this gives -4 and then -2, where -5 >>
            // 1 alone gives -3. Offsets 16 and 24 fill R3 the same way.
            ctx.R0 = Loads.Word(ctx.R4 + 12, 406853696);
            ctx.R1 = Loads.Word(ctx.R4 + 20, 264310721);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = (uint)((int)ctx.R0 >> 1);
            ctx.R0 = Loads.Word(ctx.R4 + 16, 406853696);
            ctx.R1 = Loads.Word(ctx.R4 + 24, 264310721);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = (uint)((int)ctx.R0 >> 1);
            // Continues only while R2 < [R5], R2 > [R6], R3 < [R5+4] and R3 > [R6+4], all signed
            // and strict, tested in that order.
            ctx.R0 = Loads.Word(ctx.R5, 3658340877);
            {
            uint _t199 = ctx.R2;
            uint _t200 = ctx.R0;
            uint _t206 = _t199 - _t200;
            ctx.N = (int)_t206 < 0;
            ctx.V = (int)((_t199 ^ _t200) & (_t199 ^ _t206)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, 3708476682);
            {
            uint _t207 = ctx.R2;
            uint _t208 = ctx.R0;
            uint _t219 = _t207 - _t208;
            ctx.N = (int)_t219 < 0;
            ctx.Z = _t219 == 0;
            ctx.V = (int)((_t207 ^ _t208) & (_t207 ^ _t219)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R5 + 4, 3657947655);
            {
            uint _t224 = ctx.R3;
            uint _t225 = ctx.R0;
            uint _t231 = _t224 - _t225;
            ctx.N = (int)_t231 < 0;
            ctx.V = (int)((_t224 ^ _t225) & (_t224 ^ _t231)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6 + 4, 3708083460);
            {
            uint _t236 = ctx.R3;
            uint _t237 = ctx.R0;
            uint _t248 = _t236 - _t237;
            ctx.N = (int)_t248 < 0;
            ctx.Z = _t248 == 0;
            ctx.V = (int)((_t236 ^ _t237) & (_t236 ^ _t248)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
            // Returns R7 in R0 by adding zero, which sets Z for index 0.
            uint _t253 = ctx.R7;
            uint _t254 = 0;
            uint _t262 = _t253 + _t254;
            ctx.N = (int)_t262 < 0;
            ctx.Z = _t262 == 0;
            ctx.C = _t262 < _t253;
            ctx.V = (int)((_t253 ^ _t262) & (_t254 ^ _t262)) < 0;
            ctx.R0 = _t262;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;
            }
            }
            }
            }
            }
            }
            }
            }
            }
            }
            }
            // Advances as in FindGroundEvent, using R12 as the counter and R7 as the index; after
            // record 31, R0 becomes -1.
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
            ctx.R0 = ctx.R12;
            ctx.R1 = 128;
            ctx.R1 = ctx.R1 << 9;
            ctx.R12 = ctx.R12 + ctx.R1;
            ctx.R7 = (uint)((int)ctx.R0 >> 16);
            ctx.R4 = ctx.R4 + 32;
            {
            uint _t274 = ctx.R7;
            uint _t275 = 31;
            uint _t283 = _t274 - _t275;
            ctx.N = (int)_t283 < 0;
            ctx.Z = _t283 == 0;
            ctx.V = (int)((_t274 ^ _t275) & (_t274 ^ _t283)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1;
            {
            uint _t284 = ctx.R0;
            uint _t285 = 0;
            uint _t293 = _t285 - _t284;
            ctx.N = (int)_t293 < 0;
            ctx.Z = _t293 == 0;
            ctx.C = _t285 >= _t284;
            ctx.V = (int)((_t285 ^ _t284) & (_t285 ^ _t293)) < 0;
            ctx.R0 = _t293;
            }
                break;
            }
            }
            }
            // Restores R8 and R9 through R3 and R4, so R3 is overwritten. It then pops R4–R7 and
            // moves the return address into R1.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            {
            uint _t294 = ctx.R13;
            uint _t295 = _t294;
            ctx.R3 = Memory.Read32(_t295, 1184974497);
            ctx.R4 = Memory.Read32(_t295 + 4, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t295, 2);
            ctx.R13 = _t294 + 8;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            {
            uint _t299 = ctx.R13;
            uint _t300 = _t299;
            ctx.R4 = Memory.Read32(_t300, 1191724808);
            ctx.R5 = Memory.Read32(_t300 + 4, 1191724808);
            ctx.R6 = Memory.Read32(_t300 + 8, 1191724808);
            ctx.R7 = Memory.Read32(_t300 + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t300, 4);
            ctx.R13 = _t299 + 16;
            }
            {
            uint _t305 = ctx.R13;
            uint _t306 = _t305;
            ctx.R1 = Memory.Read32(_t306, 1198540656);
            ctx.R13 = _t305 + 4;
            }
            {
            // Leaves through the same return-or-jump check as FindGroundEvent, using this
            // function's own address range.
            uint _t309 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_t309, (_t309 & 1) != 0);
            if ((_t309 & ~1u) != __retAddr) {
                if ((_t309 & ~1u) - (0x080ADD0Eu & ~1u) < (0x80ADD98u - 0x80ADD0Eu)) {
                    throw Recomp.JumpError("UnusedFindGroundEvent", 0x080ADD96, _t309);
                }
                Recomp.IndirectJump(ctx, _t309);
            }
            }
        }
        /// <summary>
        /// Charges one fetch, services due events, and returns through R14 without changing any
        /// register or flag.
        /// </summary>
        public static void nullsub_124(RecompContext ctx) {
            uint __retAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
            uint _t310 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_t310, (_t310 & 1) != 0);
            if ((_t310 & ~1u) != __retAddr) {
                Recomp.IndirectJump(ctx, _t310);
            }
            }
        }
    }
}
