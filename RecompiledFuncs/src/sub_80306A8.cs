/*
 * Builds a menu state block and returns 1 in R0 when the low byte returned by HasNoWonderMailType
 * is zero; any other low byte returns 0 without allocating anything. The four arguments arrive in
 * R0–R3 and are kept in R4, R5, R7 and R8 across all the calls, which is why those registers are
 * pushed first and popped last. A 196-byte block from MemoryAlloc is published through the word at
 * 33796896, and after each call the block pointer is reloaded from that word rather than kept in a
 * register. The block's 24-byte entry at the index given by the second argument is filled from a
 * fixed 24-byte template. The window, menu and follow-up routines then run against that entry in a
 * fixed order.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// R0 holds the result: 0 when the check fails, 1 after the menu is built. Each block's
        /// fetch cost is added to Scheduler.Cycles as it runs, and pending events are handled once
        /// at entry.
        /// </summary>
        public static void sub_80306A8(RecompContext ctx)
        {
            // The incoming return address with bit 0 cleared. The epilogue compares the popped
            // address with it to choose between a plain C# return and an indirect jump.
            uint _141 = ctx.R14 & ~1u;
            // Charge the entry block's cost first, then service any scheduler event that has come
            // due before memory is touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Push R4–R7 and R14 as five consecutive words below the stack pointer, with the
            // lowest register at the lowest address. SequentialSaving subtracts a timing
            // adjustment for the back-to-back stores.
            uint _142 = ctx.R13;
            uint _143 = _142 - 20u;
            Memory.Write32(_143, ctx.R4);
            Memory.Write32(_143 + 4u, ctx.R5);
            Memory.Write32(_143 + 8u, ctx.R6);
            Memory.Write32(_143 + 12u, ctx.R7);
            Memory.Write32(_143 + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_143, 5);
            ctx.R13 = _142 - 20u;
            // R8 is moved through R7 and stored as its own word below the first five. The epilogue
            // restores it the same way through R3.
            ctx.R7 = ctx.R8;
            uint _144 = ctx.R13;
            Memory.Write32(_144 - 4, ctx.R7);
            ctx.R13 = _144 - 4u;
            // The arguments are kept in registers that survive the calls: R4 = first, R5 = second
            // (used as an entry index), R7 = third (tested for zero, then dereferenced), R8 =
            // fourth. Adding 0 to R2 only copies it; the flags it sets are overwritten before
            // anything reads them.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            uint sum58 = ctx.R2;
            uint _145 = 0;
            uint sum59 = sum58 + _145;
            ctx.N = (int)sum59 < 0;
            ctx.Z = sum59 == 0;
            ctx.C = sum59 < sum58;
            ctx.V = (((sum58 ^ sum59) & (_145 ^ sum59)) >> 31 != 0);
            ctx.R7 = sum59;
            ctx.R8 = ctx.R3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address 134416058 with bit 0 set. After the call, if an
            // unwind is in progress and cannot resume here, the method returns at once. Every call
            // below follows the same pattern.
            ctx.R14 = 134416059;
            Funcs.HasNoWonderMailType(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416058)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result. Any nonzero low byte
            // takes the early exit with R0 = 0.
            ctx.R0 = ctx.R0 << 24;
            uint _146 = ctx.R0;
            uint _147 = 0;
            uint _148 = _146 - _147;
            ctx.Z = _148 == 0;
            ctx.C = _146 >= _147;
            ctx.V = (((_146 ^ _147) & (_146 ^ _148)) >> 31 != 0);
            uint _149;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                _149 = 0;
                ctx.N = (int)_149 < 0;
                ctx.Z = _149 == 0;
                ctx.R0 = _149;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LOC_8030722;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // 33796896 is the word that holds the block pointer. sub_8030768 and sub_80307EC read
            // the same word.
            ctx.R6 = 33796896u;
            // MemoryAlloc is called with R0 = 196 (the block size used below) and R1 = 8.
            ctx.R0 = 196;
            uint _150 = 8;
            ctx.N = (int)_150 < 0;
            ctx.Z = _150 == 0;
            ctx.R1 = _150;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416079;
            Funcs.MemoryAlloc(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416078)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 2, 0);
            // Store the new pointer, then the first argument at +32 and the second at +88. At +92
            // goes the address of entry number R5 in the 24-byte array at +96. The shifts compute
            // R5*3*8, so R5 = 2 gives 96 + 48 = offset 144.
            Memory.Write32(ctx.R6, ctx.R0);
            Memory.Write32(ctx.R0 + 32, ctx.R4);
            Memory.Write32(ctx.R0 + 88, ctx.R5);
            ctx.R1 = ctx.R5 << 1;
            ctx.R1 = ctx.R1 + ctx.R5;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 96;
            ctx.R1 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R0 + 92, ctx.R1);
            // R0 = block + 96, the start of the entry array, is passed to RestoreSavedWindows.
            uint _151 = ctx.R0;
            uint _152 = 96u;
            uint _153 = _151 + _152;
            ctx.N = (int)_153 < 0;
            ctx.Z = _153 == 0;
            ctx.C = _153 < _151;
            ctx.V = (((_151 ^ _153) & (_152 ^ _153)) >> 31 != 0);
            ctx.R0 = _153;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416103;
            Funcs.RestoreSavedWindows(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416102)) {
                    return;
                }
            }
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 2, 3, 7, 2);
            // Recompute the same entry address from the stored pointer and the index at +88,
            // because the call may have changed R0–R3.
            ctx.R1 = Loads.Word(ctx.R6, 5242960u);
            ctx.R2 = Loads.Word(ctx.R1 + 88, 411048064u);
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 + 96;
            // Copy 24 bytes from the table at 135137364 into that entry, as two groups of three
            // words. R4 can serve as scratch here because the first argument is already saved at
            // +32.
            ctx.R0 = 135137364u;
            uint _154 = ctx.R0;
            uint _155 = _154;
            ctx.R2 = Memory.Read32(_155, 3357329436u);
            ctx.R3 = Memory.Read32(_155 + 4, 3357329436u);
            ctx.R4 = Memory.Read32(_155 + 8, 3357329436u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_155, 3);
            ctx.R0 = _154 + 12u;
            uint _156 = ctx.R1;
            uint _157 = _156;
            Memory.Write32(_157, ctx.R2);
            Memory.Write32(_157 + 4, ctx.R3);
            Memory.Write32(_157 + 8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_157, 3);
            ctx.R1 = _156 + 12u;
            uint _158 = ctx.R0;
            uint _159 = _158;
            ctx.R2 = Memory.Read32(_159, 1748133938u);
            ctx.R3 = Memory.Read32(_159 + 4, 1748133938u);
            ctx.R4 = Memory.Read32(_159 + 8, 1748133938u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_159, 3);
            ctx.R0 = _158 + 12u;
            uint _160 = ctx.R1;
            uint _161 = _160;
            Memory.Write32(_161, ctx.R2);
            Memory.Write32(_161 + 4, ctx.R3);
            Memory.Write32(_161 + 8, ctx.R4);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_161, 3);
            ctx.R1 = _160 + 12u;
            // The word at offset 20 of the entry that +92 points to is set to block + 192, the
            // last four bytes of the 196-byte allocation.
            ctx.R2 = Loads.Word(ctx.R6, 470817808u);
            ctx.R1 = Loads.Word(ctx.R2 + 92, 817901760u);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 192;
            Memory.Write32(ctx.R1 + 20, ctx.R0);
            // Only a nonzero third argument is dereferenced. Its word is copied to offset 8 of the
            // entry (block + 104 + index*24). When the argument is zero, the template value stays
            // in place.
            uint _162 = ctx.R7;
            uint _163 = 0;
            uint _164 = _162 - _163;
            ctx.N = (int)_164 < 0;
            ctx.Z = _164 == 0;
            ctx.C = _162 >= _163;
            ctx.V = (((_162 ^ _163) & (_162 ^ _164)) >> 31 != 0);
            uint _165;
            uint _166;
            uint _167;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 2);
                ctx.R1 = Loads.Word(ctx.R2 + 88, 406853696u);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 104;
                _165 = ctx.R1;
                _166 = ctx.R0;
                _167 = _165 + _166;
                ctx.N = (int)_167 < 0;
                ctx.Z = _167 == 0;
                ctx.C = _167 < _165;
                ctx.V = (((_165 ^ _167) & (_166 ^ _167)) >> 31 != 0);
                ctx.R1 = _167;
                ctx.R0 = Loads.Word(ctx.R7, 1748002864u);
                Memory.Write32(ctx.R1, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // sub_8012D08 receives the entry pointer stored at +92 and the fourth argument.
            ctx.R0 = Loads.Word(ctx.R6, 1178682945u);
            ctx.R0 = Loads.Word(ctx.R0 + 92, 4158846946u);
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416169;
            Funcs.sub_8012D08(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416168)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416173;
            Funcs.ResetUnusedInputStruct(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416172)) {
                    return;
                }
            }
            // ShowWindows receives the entry array at block + 96, with R1 = 1 and R2 = 1.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, 553722113u);
            uint _168 = ctx.R0;
            uint _169 = 96u;
            uint _170 = _168 + _169;
            ctx.C = _170 < _168;
            ctx.V = (((_168 ^ _170) & (_169 ^ _170)) >> 31 != 0);
            ctx.R0 = _170;
            ctx.R1 = 1;
            uint _171 = 1;
            ctx.N = (int)_171 < 0;
            ctx.Z = _171 == 0;
            ctx.R2 = _171;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416185;
            Funcs.ShowWindows(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416184)) {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // R4 now holds block + 36 and is preserved across the sub_8030A74 call. The R0 that
            // call returns becomes the second argument to CreateMenuOnWindow.
            ctx.R4 = Loads.Word(ctx.R6, 4026593280u);
            uint _172 = ctx.R4;
            uint _173 = 36u;
            uint _174 = _172 + _173;
            ctx.N = (int)_174 < 0;
            ctx.Z = _174 == 0;
            ctx.C = _174 < _172;
            ctx.V = (((_172 ^ _174) & (_173 ^ _174)) >> 31 != 0);
            ctx.R4 = _174;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416193;
            Funcs.sub_8030A74(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416192)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // CreateMenuOnWindow receives block + 36, that result, the fourth argument and the
            // index from the second argument.
            ctx.R1 = ctx.R0;
            ctx.R0 = ctx.R4;
            ctx.R2 = ctx.R8;
            uint _175 = ctx.R5;
            uint _176 = 0;
            uint _177 = _175 + _176;
            ctx.N = (int)_177 < 0;
            ctx.Z = _177 == 0;
            ctx.C = _177 < _175;
            ctx.V = (((_175 ^ _177) & (_176 ^ _177)) >> 31 != 0);
            ctx.R3 = _177;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416205;
            Funcs.CreateMenuOnWindow(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416204)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416209;
            Funcs.sub_80308A0(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416208)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134416213;
            Funcs.sub_803092C(ctx);
            {
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134416212)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // The success path ends with R0 = 1. The early exit reaches the shared epilogue below
            // with R0 = 0.
            uint _178 = 1;
            ctx.N = (int)_178 < 0;
            ctx.Z = _178 == 0;
            ctx.R0 = _178;
        // Both paths meet here. The saved R8 is popped through R3, then R4–R7, undoing the pushes
        // in reverse order.
        LOC_8030722:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            uint _179 = ctx.R13;
            uint _180 = _179;
            ctx.R3 = Memory.Read32(_180, 3169893616u);
            ctx.R13 = _179 + 4u;
            ctx.R8 = ctx.R3;
            uint _181 = ctx.R13;
            uint _182 = _181;
            ctx.R4 = Memory.Read32(_182, 1191724808u);
            ctx.R5 = Memory.Read32(_182 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(_182 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(_182 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_182, 4);
            ctx.R13 = _181 + 16u;
            uint _183 = ctx.R13;
            uint _184 = _183;
            // The return address saved at entry is popped into R1, and the stack pointer is left
            // where the caller had it.
            ctx.R1 = Memory.Read32(_184, 3005264672u);
            ctx.R13 = _183 + 4u;
            var addr0 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(addr0, (addr0 & 1) != 0);
            // When the popped address matches the one masked at entry, a plain C# return resumes
            // the caller. Otherwise, a target inside this function's own 190 bytes raises
            // JumpError. The unsigned subtraction makes addresses below the start wrap to large
            // values, so one comparison covers both bounds. Any other target is dispatched through
            // IndirectJump.
            if ((addr0 & ~1u) != _141) {
                if ((addr0 & ~1u) - 134416042u < 190u) {
                    throw Recomp.JumpError("sub_80306A8", 134416222u, addr0);
                }
                Recomp.IndirectJump(ctx, addr0);
            }
        }
    }
}
