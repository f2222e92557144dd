/*
 * Fills in one entry of an array of 452-byte slots whose base address is held in the word at
 * 0x3001B8C. It is Thumb code turned into C#, with guest registers and flags kept in RecompContext
 * and time kept in Scheduler.Cycles. A negative index in R0 makes it search slots 0 to 15 for the
 * first whose signed halfword at offset 6 is -1, and it returns -1 if none is found. Otherwise the
 * given index is used without a range check. The slot is built from a 4-byte table entry chosen by
 * the byte at R1 and from more bytes at R1, then it is logged and passed to
 * GetCurrentDungeonBounds, optionally sub_80A7688, InitActionWithParams and, when a script word is
 * found, SetPredefinedScript and ExecutePredefinedScript. The slot index is returned in R0.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Arguments: R0 is a signed 16-bit slot index (negative means search), R1 is a pointer to
        /// a byte record, R2 is a signed 16-bit value and R3 is a signed 8-bit value. R4 to R10 and
        /// R14 are saved on entry and restored at L10.
        /// </summary>
        public static void GroundEffect_Add(RecompContext ctx) {
            // Bit 0 of a return address is the Thumb state bit, so it is cleared here and at the
            // exit check. The final pop can then be compared with the caller's address whatever
            // state bit it carries.
            uint oldLR = ctx.R14 & ~1u;

            // Each block adds its own cost before running. A call into Recomp.HandleEvents only
            // happens once the total reaches Scheduler.NextEvent, so pending events run at block
            // boundaries rather than at each instruction.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(15, 4, 5, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // This is push {r4-r7, lr}. Five words go below the old stack pointer in ascending
            // register order, and R13 is lowered only after all five are stored. SequentialSaving
            // then takes back the cost of the burst that the single writes overcharge.
            uint _sp = ctx.R13;
            Memory.Write32(_sp - 20 + 0, ctx.R4);
            Memory.Write32(_sp - 20 + 4, ctx.R5);
            Memory.Write32(_sp - 20 + 8, ctx.R6);
            Memory.Write32(_sp - 20 + 12, ctx.R7);
            Memory.Write32(_sp - 20 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 20, 5);
            ctx.R13 = _sp - 20;
            // The high registers R8 to R10 cannot be pushed directly in Thumb code, so they are
            // first copied into R5 to R7 and pushed as three more words. The pops at L10 undo this
            // in reverse order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _sp2 = ctx.R13;
            Memory.Write32(_sp2 - 12 + 0, ctx.R5);
            Memory.Write32(_sp2 - 12 + 4, ctx.R6);
            Memory.Write32(_sp2 - 12 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp2 - 12, 3);
            ctx.R13 = _sp2 - 12;
            // Opens a 16-byte local area. Offsets 0, 4 and 8 hold outgoing stack arguments for
            // calls that take more than four arguments, and offset 12 holds the flag that says the
            // chosen slot was empty.
            ctx.R13 = ctx.R13 - 16u;
            // R7 keeps the record pointer for the rest of the function, because R1 is overwritten
            // by each call.
            ctx.R7 = ctx.R1;
            // The shift up by 16 and arithmetic shift back down sign-extends the low halfword. For
            // example, 0x0000FFFF becomes -1, which sends the code into the search path.
            ctx.R0 = ctx.R0 << 16;
            ctx.R6 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = ctx.R2 << 16;
            ctx.R2 = (uint)((int)ctx.R2 >> 16);
            ctx.R10 = ctx.R2;
            // Same trick with a shift of 24, so R9 keeps only the sign-extended low byte. For
            // example, 0x80 becomes -128.
            ctx.R3 = ctx.R3 << 24;
            ctx.R3 = (uint)((int)ctx.R3 >> 24);
            ctx.R9 = ctx.R3;
            // The first byte of the record indexes a table at 0x811EE38 with 4-byte entries. For
            // example, byte 3 gives 0x811EE44. R8 keeps that entry pointer and later reads its
            // halfword at 0 and its bytes at 2 and 3.
            ctx.R0 = Memory.Read8(ctx.R7, 1225279752u);
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x811EE38u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R8 = ctx.R0;
            // R3 holds the address of the word that stores the slot array base. It is still live
            // when L2 is reached from either path.
            ctx.R3 = 0x3001B8Cu;
            // Comparing with zero leaves N == V exactly when R6 is signed non-negative. A
            // caller-supplied index then falls straight through to L2, and only a negative index
            // enters the search.
            uint _cmp4_a = ctx.R6;
            uint _cmp4_b = 0u;
            uint _cmp4_res = _cmp4_a - _cmp4_b;
            ctx.N = (int)_cmp4_res < 0;
            ctx.V = (int)((_cmp4_a ^ _cmp4_b) & (_cmp4_a ^ _cmp4_res)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                ctx.R2 = 0u;
                // The search starts at slot 0. A signed halfword of -1 at offset 6 marks a free
                // slot, and the same mark sets the flag at offset 12 later on.
                ctx.R5 = Loads.Word(ctx.R3, 1579769385u);
                ctx.R0 = 6u;
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1111507520u);
                ctx.R0 = 1u;
                ctx.R0 = 0u - ctx.R0;
                uint _cmp7_a = ctx.R1 - ctx.R0;
                ctx.Z = _cmp7_a == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R6 = 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Slot 0 is free, so the index becomes 0 and the loop is skipped.
                    goto L2;
                }
                // The loop steps through slots 1 to 15. It ends either with break, when a free
                // slot is found, or with goto loop_L0 once the counter passes 15, which leaves R6
                // still negative.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // The counter is kept as a sign-extended 16-bit value, matching the halfword
                    // type the index has everywhere else.
                    ctx.R0 = ctx.R2 + 1u;
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R2 = (uint)((int)ctx.R0 >> 16);
                    // 226 << 1 is 452, the slot size, so R5 moves to the next slot in step with
                    // R2.
                    ctx.R1 = 226u;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R5 = ctx.R5 + ctx.R1;
                    uint _cmp17_a = ctx.R2;
                    uint _cmp17_b = 15u;
                    uint _cmp17_res = _cmp17_a - _cmp17_b;
                    ctx.N = (int)_cmp17_res < 0;
                    ctx.Z = _cmp17_res == 0u;
                    ctx.V = (int)((_cmp17_a ^ _cmp17_b) & (_cmp17_a ^ _cmp17_res)) < 0;
                    // The branch is taken when the result is not zero and N == V, which is a
                    // signed greater-than. When R2 reaches 16, it leaves the loop with no free
                    // slot found.
                    bool _cond18 = ctx.Z;
                    bool _cmp19_res = ctx.N == ctx.V;
                    bool _cmp19_nonzero = !_cond18;
                    if (_cmp19_nonzero && _cmp19_res == true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto loop_L0;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R4 = 6u;
                    ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R4, 1111507520u);
                    ctx.R0 = 1u;
                    ctx.R0 = 0u - ctx.R0;
                    uint _cmp22_a = ctx.R1 - ctx.R0;
                    ctx.Z = _cmp22_a == 0u;
                    if (ctx.Z) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R6 takes the found index. The check below then finds it non-negative and falls
                // through to L2.
                ctx.R6 = ctx.R2;
                loop_L0:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // This check matters only when the loop ran out of slots. In that case R6 is still
                // the caller's negative value.
                uint _cmp23_a = ctx.R6;
                uint _cmp23_b = 0u;
                uint _cmp23_res = _cmp23_a - _cmp23_b;
                ctx.N = (int)_cmp23_res < 0;
                ctx.V = (int)((_cmp23_a ^ _cmp23_b) & (_cmp23_a ^ _cmp23_res)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // No free slot: 0 minus 1 makes R0 equal -1 (0xFFFFFFFF), with flags set as a
                    // Thumb negate would set them. The code skips all setup and goes straight to
                    // the epilogue, returning -1.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                    uint _cmp28_a = ctx.R0;
                    uint _cmp28_b = 0u;
                    uint _cmp28_res = _cmp28_b - _cmp28_a;
                    ctx.N = (int)_cmp28_res < 0;
                    ctx.Z = _cmp28_res == 0u;
                    ctx.C = _cmp28_b >= _cmp28_a;
                    ctx.V = (int)((_cmp28_b ^ _cmp28_a) & (_cmp28_b ^ _cmp28_res)) < 0;
                    ctx.R0 = _cmp28_res;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L10;
                }
            }
            // Every path that reaches here has R6 as a non-negative slot index and R3 still
            // pointing at the base word.
            L2:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 3, 5, 2, 3);
            // The shifts compute 452 * R6 as ((R6 * 8 - R6) * 16 + R6) * 4. For example, R6 = 2
            // gives (14 * 16 + 2) * 4 = 904, the offset of slot 2.
            ctx.R0 = ctx.R6 << 3;
            ctx.R0 = ctx.R0 - ctx.R6;
            ctx.R0 = ctx.R0 << 4;
            ctx.R0 = ctx.R0 + ctx.R6;
            ctx.R0 = ctx.R0 << 2;
            // The base is read again from memory at this point rather than reused from the search.
            // The search pointer in R5 exists only on the negative-index path.
            ctx.R1 = Loads.Word(ctx.R3, 1226131733u);
            ctx.R5 = ctx.R1 + ctx.R0;
            // This sets up the Log call. R0 = 0, R1 = 0x8118674, R2 = the slot index and R3 = the
            // record's first byte. Stack words 0, 4 and 8 hold the table entry's signed halfword,
            // R10 and R9.
            ctx.R1 = 0x8118674u;
            ctx.R3 = Memory.Read8(ctx.R7, 603988992u);
            ctx.R2 = ctx.R8;
            ctx.R4 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 1179666000u);
            Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = ctx.R10;
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            ctx.R2 = ctx.R9;
            Memory.Write32(ctx.R13 + 8, ctx.R2);
            // The add of zero copies R6 into R2 and sets flags the same way a Thumb adds would.
            ctx.R0 = 0u;
            uint _add39_a = ctx.R6;
            uint _add39_b = 0u;
            uint _add39_res = _add39_a + _add39_b;
            ctx.N = (int)_add39_res < 0;
            ctx.Z = _add39_res == 0u;
            ctx.C = _add39_res < _add39_a;
            ctx.V = (int)((_add39_a ^ _add39_res) & (_add39_b ^ _add39_res)) < 0;
            ctx.R2 = _add39_res;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80ACE63u;
            // R14 is set to the odd return address, so the callee returns in Thumb state. The
            // resume check that follows uses the same address with bit 0 cleared.
            Funcs.Log(ctx);
            // If the runtime is unwinding and cannot resume at this return point, the function
            // returns at once. The epilogue is skipped and the stack is not restored.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ACE62u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // R2 becomes 1 only if offset 6 of the chosen slot still holds -1, meaning the slot
            // was empty before this call. This is the flag that controls the setup blocks further
            // down.
            ctx.R2 = 0u;
            ctx.R3 = 6u;
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1111507520u);
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            uint _cmp46_a = ctx.R1 - ctx.R0;
            ctx.Z = _cmp46_a == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 1u;
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 4, 3, 1);
            // The empty-slot flag is stored in the local area at offset 12, because R2 is reused
            // before the flag is read again at the two later checks.
            Memory.Write32(ctx.R13 + 12, ctx.R2);
            // Offset 6 is overwritten with the record's first byte. This replaces the -1 free
            // mark, so a later search skips this slot.
            Memory.Write16(ctx.R5 + 4, (ushort)ctx.R6);
            ctx.R0 = Memory.Read8(ctx.R7, 1179928148u);
            Memory.Write16(ctx.R5 + 6, (ushort)ctx.R0);
            ctx.R4 = ctx.R10;
            Memory.Write16(ctx.R5 + 8, (ushort)ctx.R4);
            ctx.R0 = ctx.R9;
            Memory.Write8(ctx.R5 + 10, (byte)ctx.R0);
            ctx.R1 = ctx.R8;
            // The table halfword minus 1 is sign-extended and compared as unsigned with 4. A
            // halfword of 0 gives -1, which compares as 0xFFFFFFFF and is also higher than 4. So
            // only halfwords 1 to 5 reach the jump table, and all other values use L6.
            ctx.R0 = Loads.Halfword(ctx.R1, 67109888u);
            ctx.R0 = ctx.R0 - 1u;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            uint _cmp53_a = ctx.R0;
            uint _cmp53_b = 4u;
            uint _cmp53_res = _cmp53_a - _cmp53_b;
            ctx.Z = _cmp53_res == 0u;
            ctx.C = _cmp53_a >= _cmp53_b;
            bool _cmp54_nonzero = ctx.C && !ctx.Z;
            if (_cmp54_nonzero == true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            // R0 * 4 is added to 0x80ACEA4 to find the jump-table word, which is the guest address
            // of the case to run.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x80ACEA4u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            uint _sw56 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each case sets R1 to R5 + 284 (142 << 1) and places a case-specific constant in R0,
            // which is written at caseend.
            switch (_sw56 & ~1u) {
                case 0x80ACEB8u: {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R2 = 142u;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R1 = ctx.R5 + ctx.R2;
                    ctx.R0 = 129u;
                    ctx.R0 = ctx.R0 << 22;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                case 0x80ACEC4u: {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R4 = 142u;
                    ctx.R4 = ctx.R4 << 1;
                    ctx.R1 = ctx.R5 + ctx.R4;
                    ctx.R0 = 131u;
                    ctx.R0 = ctx.R0 << 18;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                case 0x80ACED0u: {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = 142u;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R5 + ctx.R0;
                    ctx.R0 = 136u;
                    ctx.R0 = ctx.R0 << 22;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                case 0x80ACEDCu: {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R2 = 142u;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R1 = ctx.R5 + ctx.R2;
                    ctx.R0 = 570556416u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                // This case shares its code with the out-of-range path at L6.
                case 0x80ACEECu:
                    goto L6;
                // A table word that matches none of the known targets cannot be followed here, so
                // it throws rather than jumping to an arbitrary address.
                default:
                    throw Recomp.SwitchError("GroundEffect_Add", 0x80ACE98u, _sw56);
            }
            goto caseend;
            // Default value for halfwords outside 1 to 5, also used by the last case. R1 is again
            // the slot's offset 284.
            L6:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 0, 0, 1);
            ctx.R3 = 142u;
            ctx.R3 = ctx.R3 << 1;
            ctx.R1 = ctx.R5 + ctx.R3;
            ctx.R0 = 571211776u;
            // R1 and R0 arrive here from whichever case or L6 ran, and the chosen constant becomes
            // the slot word at offset 284.
            caseend:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R4 = ctx.R8;
            // If the table entry's byte at offset 2 is non-zero, both sizes come from the entry's
            // bytes 2 and 3. Otherwise both come from the record's bytes 2 and 3. Only byte 2
            // decides the source.
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 3506884870u);
            uint _cmp70eq_a = ctx.R0;
            ctx.Z = _cmp70eq_a == 0u;
            bool _cmp70eq_set = ctx.Z;
            if (_cmp70eq_set == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
                // Each byte is shifted left by 11, which multiplies it by 2048. For example, a
                // byte of 3 becomes 6144.
                ctx.R0 = Memory.Read8(ctx.R7 + 2, 1625841896u);
                ctx.R0 = ctx.R0 << 11;
                Memory.Write32(ctx.R5 + 12, ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R7 + 3, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto R75;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            ctx.R1 = ctx.R8;
            ctx.R0 = Memory.Read8(ctx.R1 + 2, 1625841896u);
            ctx.R0 = ctx.R0 << 11;
            Memory.Write32(ctx.R5 + 12, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R1 + 3, 1630036264u);
            // R0 holds byte 3 from whichever source was chosen. It becomes the word at offset 16,
            // in the same 2048-per-unit scale as offset 12.
            R75:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 3, 4, 4, 1);
            ctx.R0 = ctx.R0 << 11;
            Memory.Write32(ctx.R5 + 16, ctx.R0);
            // Adding the sign bit before the arithmetic shift divides by 2 rounding toward zero.
            // For example, 6144 becomes 3072, and -3 would become -1. Offsets 20 and 24 hold half
            // of offsets 12 and 16.
            ctx.R0 = Loads.Word(ctx.R5 + 12, 406853696u);
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            Memory.Write32(ctx.R5 + 20, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R5 + 16, 406853696u);
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            Memory.Write32(ctx.R5 + 24, ctx.R0);
            // The record's byte at offset 1 is copied to slot offset 28, which is later copied
            // again to offset 288 for an empty slot.
            ctx.R0 = Memory.Read8(ctx.R7 + 1, 490347834u);
            Memory.Write8(ctx.R5 + 28, (byte)ctx.R0);
            // R2 points at record offset 4, and R4 at slot offset 32. Record bytes 4 and 5 are
            // paired with flag bytes 6 and 7.
            ctx.R2 = ctx.R7 + 4;
            ctx.R4 = ctx.R5;
            ctx.R4 = ctx.R4 + 32;
            // If bit value 4 of record byte 6 is set, slot offset 32 is left untouched.
            ctx.R1 = Memory.Read8(ctx.R2 + 2, 1074282504u);
            ctx.R0 = 4u;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint _cmp78eq_a = ctx.R0;
            ctx.Z = _cmp78eq_a == 0u;
            bool _cmp78eq_set = ctx.Z;
            if (_cmp78eq_set == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                // Record byte 4 times 2048 gives a position in the same scale. If bit value 2 of
                // byte 6 is also set, 1024, which is half of one unit, is added. For example, byte
                // 5 with that bit set gives 10240 + 1024 = 11264.
                ctx.R0 = Memory.Read8(ctx.R7 + 4, 1647010347u);
                ctx.R3 = ctx.R0 << 11;
                Memory.Write32(ctx.R5 + 32, ctx.R3);
                ctx.R1 = Memory.Read8(ctx.R2 + 2, 1074282504u);
                ctx.R0 = 2u;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint _cmp80eq_a = ctx.R0;
                ctx.Z = _cmp80eq_a == 0u;
                bool _cmp80eq_set = ctx.Z;
                if (_cmp80eq_set == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                    ctx.R1 = 128u;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R0 = ctx.R3 + ctx.R1;
                    Memory.Write32(ctx.R5 + 32, ctx.R0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // This is the same pattern for slot offset 36 (R4 + 4), using record byte 5 and flag
            // byte 7.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Memory.Read8(ctx.R2 + 3, 1074282504u);
            ctx.R0 = 4u;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint _cmp82eq_a = ctx.R0;
            ctx.Z = _cmp82eq_a == 0u;
            bool _cmp82eq_set = ctx.Z;
            if (_cmp82eq_set == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                ctx.R0 = Memory.Read8(ctx.R2 + 1, 1617125475u);
                ctx.R3 = ctx.R0 << 11;
                Memory.Write32(ctx.R4 + 4, ctx.R3);
                ctx.R1 = Memory.Read8(ctx.R2 + 3, 1074282504u);
                ctx.R0 = 2u;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint _cmp84eq_a = ctx.R0;
                ctx.Z = _cmp84eq_a == 0u;
                bool _cmp84eq_set = ctx.Z;
                if (_cmp84eq_set == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                    ctx.R2 = 128u;
                    ctx.R2 = ctx.R2 << 3;
                    ctx.R0 = ctx.R3 + ctx.R2;
                    Memory.Write32(ctx.R4 + 4, ctx.R0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The empty-slot flag saved at offset 12 is reloaded. Only a slot that was empty on
            // entry gets the bounds block below.
            ctx.R3 = Loads.Word(ctx.R13 + 12, 3492270119u);
            uint _cmp86eq_a = ctx.R3;
            ctx.Z = _cmp86eq_a == 0u;
            bool _cmp86eq_set = ctx.Z;
            if (_cmp86eq_set == true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // The word at 292 is set to offset 32 minus offset 20, and 300 to offset 32 plus
                // offset 20. Likewise 296 and 304 use 36 and 24. This gives a range of half a size
                // on each side of the positions. For example, a position of 20480 with half-size
                // 3072 gives 17408 and 23552.
                Scheduler.Cycles += 9 + CPUTiming.ROMFetch(14, 6, 10, 5, 5);
                ctx.R1 = Memory.Read8(ctx.R5 + 28, 6553700u);
                ctx.R4 = 144u;
                ctx.R4 = ctx.R4 << 1;
                ctx.R0 = ctx.R5 + ctx.R4;
                ctx.R3 = 0u;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = 146u;
                ctx.R0 = ctx.R0 << 1;
                ctx.R2 = ctx.R5 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R5 + 32, 440408640u);
                ctx.R1 = Loads.Word(ctx.R5 + 20, 1611685904u);
                ctx.R0 = ctx.R0 - ctx.R1;
                Memory.Write32(ctx.R2, ctx.R0);
                ctx.R1 = 150u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R2 = ctx.R5 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R5 + 32, 406853696u);
                ctx.R1 = Loads.Word(ctx.R5 + 20, 1611685904u);
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R2, ctx.R0);
                // R4 moves from 288 to 296 here and from 296 to 312 below. The offsets are built
                // by adding to R4 rather than loading constants.
                ctx.R4 = ctx.R4 + 8;
                ctx.R2 = ctx.R5 + ctx.R4;
                ctx.R0 = Loads.Word(ctx.R5 + 36, 440408640u);
                ctx.R1 = Loads.Word(ctx.R5 + 24, 1611685904u);
                ctx.R0 = ctx.R0 - ctx.R1;
                Memory.Write32(ctx.R2, ctx.R0);
                ctx.R0 = 152u;
                ctx.R0 = ctx.R0 << 1;
                ctx.R2 = ctx.R5 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R5 + 36, 406853696u);
                ctx.R1 = Loads.Word(ctx.R5 + 24, 1611685904u);
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R2, ctx.R0);
                // Offsets 308 and 312 are both set to zero through R3, which has held 0 since the
                // start of this block.
                ctx.R2 = 154u;
                ctx.R2 = ctx.R2 << 1;
                ctx.R1 = ctx.R5 + ctx.R2;
                ctx.R4 = ctx.R4 + 16;
                ctx.R0 = ctx.R5 + ctx.R4;
                Memory.Write32(ctx.R0, ctx.R3);
                Memory.Write32(ctx.R1, ctx.R3);
            }
            // GetCurrentDungeonBounds receives pointers to slot offsets 40 in R0 and 48 in R1.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 40u;
            ctx.R1 = ctx.R5;
            uint _add141_a = ctx.R1;
            uint _add141_b = 48u;
            uint _add141_res = _add141_a + _add141_b;
            ctx.N = (int)_add141_res < 0;
            ctx.Z = _add141_res == 0u;
            ctx.C = _add141_res < _add141_a;
            ctx.V = (int)((_add141_a ^ _add141_res) & (_add141_b ^ _add141_res)) < 0;
            ctx.R1 = _add141_res;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80ACFDFu;
            Funcs.GetCurrentDungeonBounds(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ACFDEu)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The empty-slot flag is read again, because the call above may have changed R0 to R3.
            ctx.R0 = Loads.Word(ctx.R13 + 12, 3491418138u);
            uint _cmp146eq_a = ctx.R0;
            ctx.Z = _cmp146eq_a == 0u;
            bool _cmp146eq_set = ctx.Z;
            if (_cmp146eq_set == true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // For an empty slot, the halfword at 318 is set to 2048 (128 << 4), the byte at
                // 316 to 1 and the halfword at 320 to 0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(17, 3, 5, 0, 2);
                ctx.R2 = 159u;
                ctx.R2 = ctx.R2 << 1;
                ctx.R1 = ctx.R5 + ctx.R2;
                ctx.R2 = 0u;
                ctx.R0 = 128u;
                ctx.R0 = ctx.R0 << 4;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R3 = 158u;
                ctx.R3 = ctx.R3 << 1;
                ctx.R1 = ctx.R5 + ctx.R3;
                ctx.R0 = 1u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R4 = 160u;
                ctx.R4 = ctx.R4 << 1;
                ctx.R0 = ctx.R5 + ctx.R4;
                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                ctx.R1 = 162u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R5 + ctx.R1;
                // This prepares sub_80A7688 with R0 = slot + 324, R1 = the slot index, R2 = the
                // signed halfword at offset 6 and R3 = the offset 284 word chosen by the jump
                // table.
                ctx.R3 = 6u;
                ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 422123817u);
                ctx.R4 = ctx.R4 - 36u;
                ctx.R1 = ctx.R5 + ctx.R4;
                ctx.R3 = Loads.Word(ctx.R1, 4160419834u);
                uint _add170_a = ctx.R6;
                uint _add170_b = 0u;
                uint _add170_res = _add170_a + _add170_b;
                ctx.N = (int)_add170_res < 0;
                ctx.Z = _add170_res == 0u;
                ctx.C = _add170_res < _add170_a;
                ctx.V = (int)((_add170_a ^ _add170_res) & (_add170_b ^ _add170_res)) < 0;
                ctx.R1 = _add170_res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80AD01Bu;
                Funcs.sub_80A7688(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AD01Au)) {
                    return;
                }
            }
            // InitActionWithParams takes R0 = slot + 56, R1 = 0x8118544, R2 = the slot, R3 = R10
            // and stack word 0 = R9. R4 keeps slot + 56 for the script calls.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 2, 0, 1);
            ctx.R4 = ctx.R5;
            ctx.R4 = ctx.R4 + 56u;
            ctx.R1 = 0x8118544u;
            ctx.R0 = ctx.R9;
            Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = ctx.R4;
            uint _add183_a = ctx.R5;
            uint _add183_b = 0u;
            uint _add183_res = _add183_a + _add183_b;
            ctx.N = (int)_add183_res < 0;
            ctx.Z = _add183_res == 0u;
            ctx.C = _add183_res < _add183_a;
            ctx.V = (int)((_add183_a ^ _add183_res) & (_add183_b ^ _add183_res)) < 0;
            ctx.R2 = _add183_res;
            ctx.R3 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80AD02Fu;
            Funcs.InitActionWithParams(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AD02Eu)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A non-zero word at record offset 8 is used as the script directly. Otherwise a table
            // halfword of 1 loads the word at 0x812F1F8 + 704 (176 << 2). If R2 is still zero,
            // both script calls are skipped.
            ctx.R2 = Loads.Word(ctx.R7 + 8, 3507212555u);
            uint _cmp189eq_a = ctx.R2;
            ctx.Z = _cmp189eq_a == 0u;
            bool _cmp189eq_set = ctx.Z;
            if (_cmp189eq_set == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R8;
                ctx.R3 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 3506753796u);
                uint _cmp191eq_a = ctx.R0 - 1u;
                ctx.Z = _cmp191eq_a == 0u;
                bool _cmp191_set = ctx.Z;
                if (_cmp191_set == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 0, 2);
                    ctx.R0 = 0x812F1F8u;
                    ctx.R1 = 176u;
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R2 = Loads.Word(ctx.R0, 3490304009u);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _cmp195eq_a = ctx.R2;
                ctx.Z = _cmp195eq_a == 0u;
                bool _cmp195eq_set = ctx.Z;
                if (_cmp195eq_set == true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto R197;
                }
            }
            // SetPredefinedScript gets R0 = slot + 56, R1 = 0 and R2 = the script word found
            // above.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint _add201_a = ctx.R4;
            uint _add201_b = 0u;
            uint _add201_res = _add201_a + _add201_b;
            ctx.C = _add201_res < _add201_a;
            ctx.V = (int)((_add201_a ^ _add201_res) & (_add201_b ^ _add201_res)) < 0;
            ctx.R0 = _add201_res;
            uint _mov202 = 0u;
            ctx.N = (int)_mov202 < 0;
            ctx.Z = _mov202 == 0u;
            ctx.R1 = _mov202;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80AD055u;
            Funcs.SetPredefinedScript(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AD054u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // ExecutePredefinedScript gets the same slot + 56 pointer, R1 = 0, R2 = 0 and R3 =
            // 0x81186CC.
            ctx.R3 = 0x81186CCu;
            uint _add203_a = ctx.R4;
            uint _add203_b = 0u;
            uint _add203_res = _add203_a + _add203_b;
            ctx.C = _add203_res < _add203_a;
            ctx.V = (int)((_add203_a ^ _add203_res) & (_add203_b ^ _add203_res)) < 0;
            ctx.R0 = _add203_res;
            ctx.R1 = 0u;
            uint _mov204 = 0u;
            ctx.N = (int)_mov204 < 0;
            ctx.Z = _mov204 == 0u;
            ctx.R2 = _mov204;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80AD061u;
            Funcs.ExecutePredefinedScript(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AD060u)) {
                return;
            }
            // Every successful path reaches here and returns the slot index in R0. The flags are
            // set as a Thumb adds of zero would set them.
            R197:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint _add205_a = ctx.R6;
            uint _add205_b = 0u;
            uint _add205_res = _add205_a + _add205_b;
            ctx.N = (int)_add205_res < 0;
            ctx.Z = _add205_res == 0u;
            ctx.C = _add205_res < _add205_a;
            ctx.V = (int)((_add205_a ^ _add205_res) & (_add205_b ^ _add205_res)) < 0;
            ctx.R0 = _add205_res;
            // The no-free-slot path joins here with R0 = -1.
            L10:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // The 16-byte local area is released first, so the pops read the saved R8 to R10
            // copies, then R4 to R7, and then the saved return address.
            ctx.R13 = ctx.R13 + 16u;
            uint _pop_base = ctx.R13;
            uint _popaddr = _pop_base;
            ctx.R3 = Memory.Read32(_popaddr + 0, 1184974497u);
            ctx.R4 = Memory.Read32(_popaddr + 4, 1184974497u);
            ctx.R5 = Memory.Read32(_popaddr + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_popaddr, 3);
            ctx.R13 = _pop_base + 12u;
            // The three words popped into R3 to R5 are the old R8, R9 and R10. They are copied
            // back before R4 and R5 are popped again with their own saved values.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _pop_base2 = ctx.R13;
            uint _popaddr2 = _pop_base2;
            ctx.R4 = Memory.Read32(_popaddr2 + 0, 1191724808u);
            ctx.R5 = Memory.Read32(_popaddr2 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(_popaddr2 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(_popaddr2 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_popaddr2, 4);
            ctx.R13 = _pop_base2 + 16u;
            uint _pop_base3 = ctx.R13;
            uint _popaddr3 = _pop_base3;
            // The saved R14 is popped into R1 and used as the return target, so R0 still carries
            // the result.
            ctx.R1 = Memory.Read32(_popaddr3 + 0, 0u);
            ctx.R13 = _pop_base3 + 4u;
            uint _jump_target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_jump_target, (_jump_target & 1u) != 0);
            // If the target equals the return address captured on entry, the method simply returns
            // to its C# caller. Any other target is treated as an indirect jump.
            if ((_jump_target & ~1u) != oldLR) {
                // A target inside this function's own guest range (698 bytes from 0x80ACDC6)
                // cannot be resumed here, so it throws.
                if ((_jump_target & ~1u) >= 0x80ACDC6u && (_jump_target & ~1u) < 0x80ACDC6u + 698u) {
                    throw Recomp.JumpError("GroundEffect_Add", 0x80AD070u, _jump_target);
                }
                // Other targets go to the runtime's indirect-jump dispatcher. This method then
                // returns without running further guest code itself.
                Recomp.IndirectJump(ctx, _jump_target);
                return;
            }
        }
    }
}
