/*
 * Menu helper routines that work on a shared register context (R0–R14 and the N, Z, C and V
 * flags). Each method adds its cycle cost to the scheduler and services pending events on entry.
 * Methods with a frame save their registers on a memory-backed stack at R13, and every method
 * returns by comparing the return address it pops or holds with the caller's R14. All four read a
 * pointer from the fixed word at 33796896: sub_8030894 returns it, sub_803084C passes it to
 * MemoryFree and clears the slot, and sub_80308A0 fills fields in the structure it points to.
 * sub_8030810 stores a value in that structure, then runs a page update, sub_80308A0, sub_803092C
 * and, when asked, a cursor sprite.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {

    public static unsafe partial class Original {

        /// <summary>
        /// Takes a value in R0 and keeps its low byte in R4 across the calls. At the end that byte
        /// decides whether AddMenuCursorSprite runs. R0 on return holds the popped return address,
        /// not a result.
        /// </summary>
        public static void sub_8030810(RecompContext ctx) {
            // The caller's return address with bit 0 cleared. The epilogue compares the popped
            // target with it to tell an ordinary return from a jump elsewhere.
            var recipReturnAddress = ctx.R14 & ~1U;
            ref var _cyclesRef = ref Scheduler.Cycles;
            _cyclesRef += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Pending scheduler events are serviced before any register or memory work, so they
            // see the state as it was on entry.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var original_R13 = ctx.R13;
            // Pushes R4, R5 and R14 as a 12-byte block below the stack pointer. The epilogue pops
            // them in the same order, so this layout must stay in step with the reads there.
            var sp_m12 = ctx.R13 - 12U;
            Memory.Write32(sp_m12, ctx.R4);
            Memory.Write32(sp_m12 + 4U, ctx.R5);
            Memory.Write32(sp_m12 + 8U, ctx.R14);
            // The three consecutive word writes are charged as one sequential burst, so the saving
            // is subtracted from the running count.
            _cyclesRef -= CPUTiming.SequentialSaving(sp_m12, 3);
            ctx.R13 = original_R13 - 12;
            // Adding zero leaves the value unchanged. The sum is computed only to set V, which
            // stays false because the sum equals the nonzero operand.
            var _srcValue = ctx.R0;
            var _srcValue0 = 0U;
            var _sumValue = _srcValue + _srcValue0;
            ctx.V = ((int)((_srcValue ^ _sumValue) & (_srcValue0 ^ _sumValue)) < 0) != false;
            ctx.R4 = _sumValue;
            // Shifting left 24 and then logically right 24 keeps only the low byte, so R0 = 0x1234
            // leaves R4 = 0x34 (52). N is always false here because the top bits are cleared.
            ctx.R4 = (uint)((int)ctx.R4 << 24);
            _sumValue = ctx.R4 >> 24;
            ctx.N = ((int)_sumValue) < 0;
            ctx.Z = _sumValue == 0U;
            ctx.C = (((uint)((int)ctx.R4 << 1) & 16777216U) != 0U);
            ctx.R4 = _sumValue;
            _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume point plus one, which the callee's bit-0 masking turns back into
            // the address it compares against.
            ctx.R14 = 134416413U;
            // If the callee is unwinding and no resume is possible at this point, the method
            // returns at once without restoring its saved registers.
            Funcs.sub_8030A74(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416412U)) return;
            _cyclesRef += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);  //+11c
            // The result of sub_8030A74 in R0 becomes the halfword stored at offset 70 of the
            // shared structure.
            ctx.R1 = ctx.R0;
            // R5 keeps the address of the pointer slot across the later calls, so the pointer can
            // be reloaded after they overwrite R0.
            ctx.R5 = 33796896U;
            ctx.R0 = Loads.Word(ctx.R5, 843461190U);
            ctx.R2 = ctx.R0;
            ctx.R2 = ctx.R2 + 70U;
            Memory.Write16(ctx.R2, (ushort)(ctx.R1));
            _sumValue = ctx.R0;
            var _srcValue1 = 36U;
            // MenuUpdatePagesData receives a pointer 36 bytes into the structure.
            var _sumValue1 = _sumValue + _srcValue1;
            ctx.N = ((int)_sumValue1) < 0;
            ctx.Z = _sumValue1 == 0U;
            ctx.C = _sumValue1 < _sumValue;
            ctx.V = ((int)((_sumValue ^ _sumValue1) & (_srcValue1 ^ _sumValue1)) < 0) != false;
            ctx.R0 = _sumValue1;
            _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416431U;
            Funcs.MenuUpdatePagesData(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416430U)) return;
            _cyclesRef += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416435U;
            Funcs.sub_80308A0(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416434U)) return;
            _cyclesRef += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416439U;
            Funcs.sub_803092C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416438U)) return;
            _cyclesRef += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Compares the saved low byte with zero. Zero skips the cursor sprite, so R0 = 0x100
            // (low byte 0) skips it while R0 = 0x101 adds it.
            _srcValue = ctx.R4;
            _srcValue0 = 0U;
            _sumValue = _srcValue - _srcValue0;
            ctx.N = ((int)_sumValue) < 0;
            ctx.Z = _sumValue == 0U;
            ctx.C = _srcValue >= _srcValue0;
            ctx.V = ((int)((_srcValue ^ _srcValue0) & (_srcValue ^ _sumValue)) < 0) != false;
            if (ctx.Z) {
                _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                _cyclesRef += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The pointer is reloaded through R5 because the three calls leave their own
                // values in R0.
                ctx.R0 = Loads.Word(ctx.R5, 4158846946U);

                _srcValue1 = 36U;
                _sumValue = ctx.R0 + _srcValue1;
                ctx.N = ((int)_sumValue) < 0;
                ctx.Z = _sumValue == 0U;
                ctx.C = _sumValue < ctx.R0;
                ctx.V = ((int)((ctx.R0 ^ _sumValue) & (_srcValue1 ^ _sumValue)) < 0) != false;
                ctx.R0 = _sumValue;
                _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134416451U;
                Funcs.AddMenuCursorSprite(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416450U)) return;
            }
            _cyclesRef += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var sp_0 = ctx.R13;
            // Restores R4 and R5 from the frame. The third saved word, the caller's R14, is then
            // popped into R0 as the jump target.
            ctx.R4 = Memory.Read32(sp_0, 1191200512U);
            ctx.R5 = Memory.Read32(sp_0 + 4, 1191200512U);
            _cyclesRef -= CPUTiming.SequentialSaving(sp_0, 2);
            ctx.R13 = sp_0 + 8;
            var sp_28 = ctx.R13;
            ctx.R0 = Memory.Read32(sp_28, 3005264672U);
            ctx.R13 = sp_28 + 4;
            var _targetAddress = ctx.R0;
            _cyclesRef += CPUTiming.JumpCycles(_targetAddress, (_targetAddress & 1U) != 0);
            // A target equal to the caller's return address ends the method by falling out. A
            // target inside this method's own range is reported through JumpError. Any other
            // target is handed to IndirectJump.
            if ((_targetAddress & ~1U) != recipReturnAddress) {
                if ((_targetAddress & ~1U) is >= 134416402U and < 134416460U) {
                    throw Recomp.JumpError("sub_8030810", 134416454U, _targetAddress);
                }
                { Recomp.IndirectJump(ctx, _targetAddress);
                    return;
                }
            }
        }

        /// <summary>
        /// If the pointer in the fixed slot is zero, nothing happens. Otherwise a 24-byte block is
        /// copied into the structure, windows are shown, the structure is passed to MemoryFree and
        /// the slot is set to zero.
        /// </summary>
        public static void sub_803084C(RecompContext ctx) {
            var recipReturnAddress = ctx.R14 & ~1U;
            ref var _cyclesRef = ref Scheduler.Cycles;
            _cyclesRef += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var original_R13 = ctx.R13;
            var sp_m12 = ctx.R13 - 12U;
            Memory.Write32(sp_m12, ctx.R4);
            Memory.Write32(sp_m12 + 4U, ctx.R5);
            Memory.Write32(sp_m12 + 8U, ctx.R14);
            _cyclesRef -= CPUTiming.SequentialSaving(sp_m12, 3);
            ctx.R13 = original_R13 - 12;
            ctx.R4 = 33796896U;
            ctx.R2 = Loads.Word(ctx.R4, 3491221527U);
            var _sumValue = ctx.R2;
            var _srcValue0 = 0U;
            var _sumValue0 = _sumValue - _srcValue0;
            ctx.N = ((int)_sumValue0) < 0;
            ctx.Z = _sumValue0 == 0U;
            ctx.C = _sumValue >= _srcValue0;
            ctx.V = ((int)((_sumValue ^ _srcValue0) & (_sumValue ^ _sumValue0)) < 0) != false;
            // With a zero pointer, only the fetch cost is charged and control goes straight to the
            // epilogue.
            if (ctx.Z) {
                _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                _cyclesRef += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2);
                // The index at offset 88 selects a 24-byte entry: (i << 1) + i gives 3i, and << 3
                // gives 24i. Index 2 lands at base + 48, and the add of 96 below puts the
                // destination at base + 144.
                ctx.R0 = Loads.Word(ctx.R2 + 88U, 403249161U);
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                _sumValue = ctx.R1;
                var _srcValue = 96U;
                _sumValue0 = _sumValue + _srcValue;
                ctx.N = ((int)_sumValue0) < 0;
                ctx.Z = _sumValue0 == 0U;
                ctx.C = _sumValue0 < _sumValue;
                ctx.V = ((int)((_sumValue ^ _sumValue0) & (_srcValue ^ _sumValue0)) < 0) != false;
                ctx.R1 = _sumValue0;
                // Two three-word loads and stores copy 24 bytes from the fixed table address into
                // the entry, advancing R0 and R1 by 12 after each half. R5 serves as scratch here,
                // which is why it is saved in the prologue.
                ctx.R0 = 135137340U;
                var __src = ctx.R0;
                ctx.R2 = Memory.Read32(__src, 3358378028U);
                ctx.R3 = Memory.Read32(__src + 4U, 3358378028U);
                ctx.R5 = Memory.Read32(__src + 8U, 3358378028U);
                _cyclesRef -= CPUTiming.SequentialSaving(__src, 3);
                ctx.R0 = ctx.R0 + 12U;
                var __dest = ctx.R1;
                Memory.Write32(__dest, ctx.R2);
                Memory.Write32(__dest + 4U, ctx.R3);
                Memory.Write32(__dest + 8U, ctx.R5);
                _cyclesRef -= CPUTiming.SequentialSaving(__dest, 3);
                ctx.R1 = ctx.R1 + 12U;
                __src = ctx.R0;
                ctx.R2 = Memory.Read32(__src, 4157929428U);
                ctx.R3 = Memory.Read32(__src + 4U, 4157929428U);
                ctx.R5 = Memory.Read32(__src + 8U, 4157929428U);
                _cyclesRef -= CPUTiming.SequentialSaving(__src, 3);
                ctx.R0 = ctx.R0 + 12U;
                __dest = ctx.R1;
                Memory.Write32(__dest, ctx.R2);
                Memory.Write32(__dest + 4U, ctx.R3);
                Memory.Write32(__dest + 8U, ctx.R5);
                _cyclesRef -= CPUTiming.SequentialSaving(__dest, 3);
                ctx.R1 = ctx.R1 + 12U;
                _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134416497U;
                // At this call, R0 and R1 point just past the copied source and destination.
                Funcs.ResetUnusedInputStruct(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416496U)) return;
                _cyclesRef += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // The pointer is reloaded from R4, which the code relies on still holding the slot
                // address after the calls. ShowWindows receives the structure plus 96, with R1 = 1
                // and R2 = 1.
                ctx.R0 = Loads.Word(ctx.R4, 553722113U);
                _sumValue = ctx.R0;
                _srcValue = 96U;
                _sumValue0 = _sumValue + _srcValue;
                ctx.C = _sumValue0 < _sumValue;
                ctx.V = ((int)((_sumValue ^ _sumValue0) & (_srcValue ^ _sumValue0)) < 0) != false;
                ctx.R0 = _sumValue0;
                ctx.R1 = 1U;
                _sumValue = 1U;
                ctx.N = ((int)_sumValue) < 0;
                ctx.Z = _sumValue == 0U;
                ctx.R2 = _sumValue;
                _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134416509U;
                Funcs.ShowWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416508U)) return;
                _cyclesRef += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The pointer is read once more and passed to MemoryFree before the slot is
                // cleared; clearing first would lose the pointer to free.
                ctx.R0 = Loads.Word(ctx.R4, 4256562613U);
                _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134416515U;
                Funcs.MemoryFree(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416514U)) return;
                _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                _sumValue = 0U;
                ctx.N = ((int)_sumValue) < 0;
                ctx.Z = _sumValue == 0U;
                ctx.R0 = _sumValue;
                // Writing zero to the slot makes sub_8030894 return zero, and a second call of
                // this method skips the teardown block.
                Memory.Write32(ctx.R4, ctx.R0);
            }
            _cyclesRef += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);  //+2c+1s
            var sp_0 = ctx.R13;
            ctx.R4 = Memory.Read32(sp_0, 1191200512U);
            ctx.R5 = Memory.Read32(sp_0 + 4, 1191200512U);
            _cyclesRef -= CPUTiming.SequentialSaving(sp_0, 2);
            ctx.R13 = sp_0 + 8;
            var sp_28 = ctx.R13;
            ctx.R0 = Memory.Read32(sp_28, 3005264672U);
            ctx.R13 = sp_28 + 4;
            var _targetAddress = ctx.R0;
            _cyclesRef += CPUTiming.JumpCycles(_targetAddress, (_targetAddress & 1U) != 0);
            if ((_targetAddress & ~1U) != recipReturnAddress) {
                if ((_targetAddress & ~1U) is >= 134416462U and < 134416532U) {
                    throw Recomp.JumpError("sub_803084C", 134416522U, _targetAddress);
                }
                { Recomp.IndirectJump(ctx, _targetAddress);
                    return;
                }
            }
        }

        /// <summary>
        /// Leaf routine that loads the pointer stored at the fixed slot into R0 and returns through
        /// R14 without touching the stack.
        /// </summary>
        public static void sub_8030894(RecompContext ctx) {
            var recipReturnAddress = ctx.R14 & ~1U;
            ref var _cyclesRef = ref Scheduler.Cycles;
            _cyclesRef += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);  //+6c
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = 33796896U;
            ctx.R0 = Loads.Word(ctx.R0, 0U);
            // With no frame, the return target is R14 itself. It is checked against the value
            // captured on entry in the same way as in the methods that have frames.
            _cyclesRef += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1U) != 0);
            if ((ctx.R14 & ~1U) != recipReturnAddress) {
                if ((ctx.R14 & ~1U) is >= 134416534U and < 134416544U) {
                    throw Recomp.JumpError("sub_8030894", 134416536U, ctx.R14);
                }
                { Recomp.IndirectJump(ctx, ctx.R14);
                    return;
                }
            }
        }

        /// <summary>
        /// Fills bytes 192 to 195 of the structure, shows windows, and sizes the current entry with
        /// CalcEntriesTotalHeight. It then writes two halfwords into that entry and shows windows
        /// again. Only R4 and R14 are saved, so R5 is never changed.
        /// </summary>
        public static void sub_80308A0(RecompContext ctx) {
            var recipReturnAddress = ctx.R14 & ~1U;
            ref var _cyclesRef = ref Scheduler.Cycles;
            _cyclesRef += 7 + CPUTiming.ROMFetch(5, 6, 8, 5, 2);  //+33c
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var original_R13 = ctx.R13;
            var sp_m8 = ctx.R13 - 8U;
            Memory.Write32(sp_m8, ctx.R4);
            Memory.Write32(sp_m8 + 4U, ctx.R14);
            _cyclesRef -= CPUTiming.SequentialSaving(sp_m8, 2);
            ctx.R13 = original_R13 - 8;
            ctx.R4 = 33796896U;
            // Each field write reloads the pointer through R4, since R0 is reused for the field
            // address.
            ctx.R0 = Loads.Word(ctx.R4, 826552644U);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 68U;
            // The halfword at offset 68 is truncated to its low byte and stored at offset 192, so
            // 0x0134 stores 0x34; offset 193 gets the same treatment from offset 66.
            ctx.R1 = Loads.Halfword(ctx.R1, 570434048U);
            ctx.R0 = ctx.R0 + 192U;
            // R2 is cleared here and later stored as the zero byte at offset 195, after offset 194
            // gets the constant 12.
            ctx.R2 = 0U;
            Memory.Write8(ctx.R0, (byte)(ctx.R1));
            ctx.R0 = Loads.Word(ctx.R4, 826421570U);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 66U;
            ctx.R1 = Loads.Halfword(ctx.R1, 1879142401U);
            ctx.R0 = ctx.R0 + 193U;
            Memory.Write8(ctx.R0, (byte)(ctx.R1));
            ctx.R0 = Loads.Word(ctx.R4, 554443020U);
            ctx.R0 = ctx.R0 + 194U;
            ctx.R1 = 12U;
            Memory.Write8(ctx.R0, (byte)(ctx.R1));
            ctx.R0 = Loads.Word(ctx.R4, 1879207938U);
            var _sumValue = ctx.R0;
            var _srcValue1 = 195U;
            var _sumValue1 = _sumValue + _srcValue1;
            ctx.N = ((int)_sumValue1) < 0;
            ctx.Z = _sumValue1 == 0U;
            ctx.C = _sumValue1 < _sumValue;
            ctx.V = ((int)((_sumValue ^ _sumValue1) & (_srcValue1 ^ _sumValue1)) < 0) != false;
            ctx.R0 = _sumValue1;
            Memory.Write8(ctx.R0, (byte)(ctx.R2));
            _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416593U;
            Funcs.ResetUnusedInputStruct(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416592U)) return;
            _cyclesRef += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 553722113U);
            _sumValue = ctx.R0;
            var _srcValue = 96U;
            _sumValue1 = _sumValue + _srcValue;
            ctx.C = _sumValue1 < _sumValue;
            ctx.V = ((int)((_sumValue ^ _sumValue1) & (_srcValue ^ _sumValue1)) < 0) != false;
            ctx.R0 = _sumValue1;
            ctx.R1 = 1U;
            _sumValue = 1U;
            ctx.N = ((int)_sumValue) < 0;
            ctx.Z = _sumValue == 0U;
            ctx.R2 = _sumValue;
            _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416605U;
            Funcs.ShowWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416604U)) return;
            _cyclesRef += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R4, 1581276736U);
            ctx.R1 = 62U;
            // The signed halfword at offset 62 and the constant 12 go to CalcEntriesTotalHeight in
            // R0 and R1. Its result comes back in R0.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4158191576U);
            _sumValue = 12U;
            ctx.N = ((int)_sumValue) < 0;
            ctx.Z = _sumValue == 0U;
            ctx.R1 = _sumValue;
            _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416617U;
            Funcs.CalcEntriesTotalHeight(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416616U)) return;
            _cyclesRef += 3 + CPUTiming.ROMFetch(13, 2, 4, 2, 1);  //+22c
            // The height plus 2 is shifted left 16 so the two right shifts below can read it as a
            // zero-extended halfword (R0) and a sign-extended one (R3). A height of 40 gives 42 in
            // both.
            ctx.R0 = ctx.R0 + 2U;
            ctx.R0 = ctx.R0 << 16;
            ctx.R2 = Loads.Word(ctx.R4, 5832793U);
            ctx.R3 = Loads.Word(ctx.R2 + 88U, 415832265U);
            ctx.R1 = ctx.R3 << 1;
            ctx.R1 = ctx.R1 + ctx.R3;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R2 + ctx.R1;
            ctx.R1 = ctx.R1 + 110U;
            // The two shifts differ only when bit 15 is set. A value of 0xFFFF gives R0 = 65535
            // but R3 = -1, so the second field gets 1 after the add of 2.
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 = ctx.R0 >> 16;
            // R0 goes to offset 110 of the entry selected by the index at offset 88 (24 bytes
            // each), and R3 + 2 goes to offset 112. A height of 40 writes 42 and 44 there.
            Memory.Write16(ctx.R1, (ushort)(ctx.R0));
            // The index at offset 88 is read again rather than reused, because R3 now holds the
            // height.
            ctx.R1 = Loads.Word(ctx.R2 + 88U, 406853696U);
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 3;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R3 = ctx.R3 + 2U;
            _sumValue = ctx.R2;
            var _srcValue2 = 112U;
            _sumValue1 = _sumValue + _srcValue2;
            ctx.N = ((int)_sumValue1) < 0;
            ctx.Z = _sumValue1 == 0U;
            ctx.C = _sumValue1 < _sumValue;
            ctx.V = ((int)((_sumValue ^ _sumValue1) & (_srcValue2 ^ _sumValue1)) < 0) != false;
            ctx.R2 = _sumValue1;
            Memory.Write16(ctx.R2, (ushort)(ctx.R3));
            _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416661U;
            // The ResetUnusedInputStruct and ShowWindows pair repeats after the entry fields are
            // written. ShowWindows again gets the structure plus 96, with R1 = R2 = 1.
            Funcs.ResetUnusedInputStruct(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416660U)) return;
            _cyclesRef += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 553722113U);
            _sumValue = ctx.R0;
            _srcValue = 96U;
            _sumValue1 = _sumValue + _srcValue;
            ctx.C = _sumValue1 < _sumValue;
            ctx.V = ((int)((_sumValue ^ _sumValue1) & (_srcValue ^ _sumValue1)) < 0) != false;
            ctx.R0 = _sumValue1;
            ctx.R1 = 1U;
            _sumValue = 1U;
            ctx.N = ((int)_sumValue) < 0;
            ctx.Z = _sumValue == 0U;
            ctx.R2 = _sumValue;
            _cyclesRef += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416673U;
            Funcs.ShowWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416672U)) return;
            _cyclesRef += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);  //+2c+1s
            var sp_0 = ctx.R13;
            // Pops R4 only. The second saved word, the caller's R14, becomes the jump target in
            // R0.
            ctx.R4 = Memory.Read32(sp_0, 1191200512U);
            ctx.R13 = sp_0 + 4;
            var sp_m4 = ctx.R13;
            ctx.R0 = Memory.Read32(sp_m4, 0U);
            ctx.R13 = sp_m4 + 4;
            var _targetAddress = ctx.R0;
            _cyclesRef += CPUTiming.JumpCycles(_targetAddress, (_targetAddress & 1U) != 0);
            // As in the other methods, only a target that differs from the caller's return address
            // leads to JumpError or IndirectJump.
            if ((_targetAddress & ~1U) != recipReturnAddress) {
                if ((_targetAddress & ~1U) is >= 134416546U and < 134416684U) {
                    throw Recomp.JumpError("sub_80308A0", 134416676U, _targetAddress);
                }
                { Recomp.IndirectJump(ctx, _targetAddress);
                    return;
                }
            }
        }
    }
}
