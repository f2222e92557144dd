/*
 * Sets up four 24-byte entries in a structure reached through the pointer stored at 0x0203B2B4,
 * choosing the source data by the mode word at offset 4 of that structure, and then shows windows.
 * The ARM register state lives in ctx: R4 keeps the pointer's address for the whole body, and
 * R4–R7 are saved on entry and restored before returning. Mode 3 fills the entries at offsets
 * 0x160 and 0x148 from ROM tables around a call to sub_8025728, mode 13 fills offset 0x148 around
 * sub_802591C, and any other mode copies one ROM entry into all four slots. Modes 3 and 13 then
 * call sub_8012CAC with pointers into the structure, and every path ends with
 * ResetUnusedInputStruct and ShowWindows. Each step adds its cost to Scheduler.Cycles.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using AGBModern;

using static LibRecomp.Recomp;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_802544C(RecompContext ctx)
        {
            // The return address is kept with bit 0 cleared so the final jump can compare against
            // it. Pending scheduler events run before any guest state changes.
            uint lr = ctx.R14 & ~(uint)1; AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0); if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { HandleEvents(ctx); }
            {
                // Builds a 20-byte frame holding R4, R5, R6, R7 and R14 in that order, lowest
                // address first. The restore at the end reads them back at the same offsets.
                uint _sp = ctx.R13; uint _frame = _sp - 20;
                AGBModern.Memory.Write32(_frame, ctx.R4); AGBModern.Memory.Write32(_frame + 4, ctx.R5); AGBModern.Memory.Write32(_frame + 8, ctx.R6); AGBModern.Memory.Write32(_frame + 12, ctx.R7); AGBModern.Memory.Write32(_frame + 16, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_frame, 5);
                // SP moves down only after all five words are stored, so the frame lies entirely
                // below the caller's stack pointer.
                ctx.R13 = _sp - 20;
            }
            ctx.R4 = 0x0203B2B4U;
            // R0 becomes the structure pointer plus 0x118, since 0x8C shifted left once is 0x118.
            // The same offset is the first of the four 24-byte slots written later.
            ctx.R0 = Loads.Word(ctx.R4, 4784201U);
            ctx.R1 = 0x8cU;
            ctx.R1 <<= 0x1;
            {
                uint _add_lhs = ctx.R0; uint _add_rhs = ctx.R1; uint _add_result = _add_lhs + _add_rhs;
                ctx.N = (int)_add_result < 0; ctx.Z = _add_result == 0; ctx.C = _add_result < _add_lhs;
                ctx.V = (int)((_add_lhs ^ _add_result) & (_add_rhs ^ _add_result)) < 0;
                ctx.R0 = _add_result;
            }
            // R14 is set to the guest return address with the Thumb bit set before each call.
            // After the call, the unwinding check resumes at that address or leaves this method at
            // once.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0802545DU;
            Funcs.RestoreSavedWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x0802545CU)) return;
            // R1 is reloaded from memory after the call and not taken from a register, because the
            // callee may change R0–R3. The word at offset 4 chooses among three paths.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1); ctx.R1 = Loads.Word(ctx.R4, 671295491U);
            ctx.R0 = Loads.Word(ctx.R1 + 4, 3490304009U);
            // Only Z is computed here, which is all the branch that follows needs. A value of 3
            // takes the first path.
            ctx.Z = ctx.R0 - 3U == 0;
            bool fromTable = true;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // In mode 3, the word at offset 0 of the structure decides whether the slot at
                // 0x160 is filled. It is filled only when that word is zero.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); ctx.R0 = Loads.Word(ctx.R1, 3506950407U);
                {
                    uint _cmp_lhs = ctx.R0; uint _cmp_rhs = 0x0U; uint _cmp_result = _cmp_lhs - _cmp_rhs;
                    ctx.Z = _cmp_result == 0; ctx.N = (int)_cmp_result < 0; ctx.C = _cmp_lhs >= _cmp_rhs;
                    ctx.V = (int)((_cmp_lhs ^ _cmp_rhs) & (_cmp_lhs ^ _cmp_result)) < 0;
                }
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // 0xB0 shifted left once is 0x160, which is 0x118 + 3 × 24. This is the fourth
                    // slot of the same array the default path fills.
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 0, 4, 1); ctx.R2 = 0xb0U;
                    ctx.R2 <<= 0x1;
                    {
                        uint _add_lhs = ctx.R1; uint _add_rhs = ctx.R2; uint _add_result = _add_lhs + _add_rhs;
                        ctx.N = (int)_add_result < 0; ctx.Z = _add_result == 0; ctx.C = _add_result < _add_lhs;
                        ctx.V = (int)((_add_lhs ^ _add_result) & (_add_rhs ^ _add_result)) < 0;
                        ctx.R1 = _add_result;
                    }
                    // Two load-multiple and store-multiple pairs copy six words, 24 bytes, from
                    // this ROM table into the slot. R0 and R1 step by 12 after each pair, so the
                    // second pair continues where the first stopped.
                    ctx.R0 = 0x080DD190U;
                    {
                        uint _ldm_base = ctx.R0;
                        ctx.R3 = AGBModern.Memory.Read32(_ldm_base + 0x0, 3364669580U); ctx.R5 = AGBModern.Memory.Read32(_ldm_base + 0x4, 3364669580U); ctx.R6 = AGBModern.Memory.Read32(_ldm_base + 0x8, 3364669580U); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldm_base, 3);
                        ctx.R0 = _ldm_base + 0xc;
                    }
                    {
                        uint _stm_base = ctx.R1;
                        AGBModern.Memory.Write32(_stm_base + 0x0, ctx.R3); AGBModern.Memory.Write32(_stm_base + 0x4, ctx.R5); AGBModern.Memory.Write32(_stm_base + 0x8, ctx.R6); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stm_base, 3);
                        ctx.R1 = _stm_base + 0xc;
                    }
                    {
                        uint _ldm_base = ctx.R0;
                        ctx.R2 = AGBModern.Memory.Read32(_ldm_base + 0x0, 4026593280U); ctx.R3 = AGBModern.Memory.Read32(_ldm_base + 0x4, 4026593280U); ctx.R7 = AGBModern.Memory.Read32(_ldm_base + 0x8, 4026593280U); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldm_base, 3);
                        ctx.R0 = _ldm_base + 0xc;
                    }
                    {
                        uint _stm_base = ctx.R1;
                        AGBModern.Memory.Write32(_stm_base + 0x0, ctx.R2); AGBModern.Memory.Write32(_stm_base + 0x4, ctx.R3); AGBModern.Memory.Write32(_stm_base + 0x8, ctx.R7); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stm_base, 3);
                        ctx.R1 = _stm_base + 0xc;
                    }
                }
                // This call runs in mode 3 whether or not the slot at 0x160 was copied.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x08025493U;
                Funcs.sub_8025728(ctx);
                if (IsUnwinding && !TryResumeAt(0x08025492U)) return;
                // R2 becomes the structure pointer plus 0x148, since 0xA4 << 1 = 0x148, which is
                // the third slot. R0 keeps the value 0x148 through the copy, and the shared tail
                // below relies on it.
                AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 2, 4, 2); ctx.R2 = Loads.Word(ctx.R4, 4194368U);
                ctx.R0 = 0xa4U;
                ctx.R0 <<= 0x1;
                ctx.R2 = ctx.R2 + ctx.R0;
                // The 24 bytes at 0x080DD160 go into the slot at 0x148 for mode 3, and the mode-13
                // path uses 0x080DD178 instead.
                ctx.R1 = 0x080DD160U;
                {
                    uint _ldm_base = ctx.R1;
                    ctx.R5 = AGBModern.Memory.Read32(_ldm_base + 0x0, 3379087720U); ctx.R6 = AGBModern.Memory.Read32(_ldm_base + 0x4, 3379087720U); ctx.R7 = AGBModern.Memory.Read32(_ldm_base + 0x8, 3379087720U); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldm_base, 3);
                    ctx.R1 = _ldm_base + 0xc;
                }
                {
                    uint _stm_base = ctx.R2;
                    AGBModern.Memory.Write32(_stm_base + 0x0, ctx.R5); AGBModern.Memory.Write32(_stm_base + 0x4, ctx.R6); AGBModern.Memory.Write32(_stm_base + 0x8, ctx.R7); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stm_base, 3);
                    ctx.R2 = _stm_base + 0xc;
                }
                {
                    uint _ldm_base = ctx.R1;
                    ctx.R3 = AGBModern.Memory.Read32(_ldm_base + 0x0, 3759136783U); ctx.R5 = AGBModern.Memory.Read32(_ldm_base + 0x4, 3759136783U); ctx.R6 = AGBModern.Memory.Read32(_ldm_base + 0x8, 3759136783U); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldm_base, 3);
                    ctx.R1 = _ldm_base + 0xc;
                }
                {
                    uint _stm_base = ctx.R2;
                    AGBModern.Memory.Write32(_stm_base + 0x0, ctx.R3); AGBModern.Memory.Write32(_stm_base + 0x4, ctx.R5); AGBModern.Memory.Write32(_stm_base + 0x8, ctx.R6); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stm_base, 3);
                    ctx.R2 = _stm_base + 0xc;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Reached for every mode other than 3. Only 13 is handled specially, and
                    // anything else falls through to the four-slot fill.
                    uint _cmp_lhs = ctx.R0; uint _cmp_rhs = 0xdU; uint _cmp_result = _cmp_lhs - _cmp_rhs;
                    ctx.Z = _cmp_result == 0; ctx.N = (int)_cmp_result < 0; ctx.C = _cmp_lhs >= _cmp_rhs;
                    ctx.V = (int)((_cmp_lhs ^ _cmp_rhs) & (_cmp_lhs ^ _cmp_result)) < 0;
                }
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x080254B5U;
                    Funcs.sub_802591C(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080254B4U)) return;
                    // The structure pointer is reloaded after sub_802591C returns. R0 is again
                    // left at 0x148 so the shared tail sees the same value as in mode 3.
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 1, 4, 2); ctx.R2 = Loads.Word(ctx.R4, 4194368U);
                    ctx.R0 = 0xa4U;
                    ctx.R0 <<= 0x1;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    ctx.R1 = 0x080DD178U;
                    {
                        uint _ldm_base = ctx.R1;
                        ctx.R3 = AGBModern.Memory.Read32(_ldm_base + 0x0, 3385379272U); ctx.R5 = AGBModern.Memory.Read32(_ldm_base + 0x4, 3385379272U); ctx.R7 = AGBModern.Memory.Read32(_ldm_base + 0x8, 3385379272U); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldm_base, 3);
                        ctx.R1 = _ldm_base + 0xc;
                    }
                    {
                        uint _stm_base = ctx.R2;
                        AGBModern.Memory.Write32(_stm_base + 0x0, ctx.R3); AGBModern.Memory.Write32(_stm_base + 0x4, ctx.R5); AGBModern.Memory.Write32(_stm_base + 0x8, ctx.R7); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stm_base, 3);
                        ctx.R2 = _stm_base + 0xc;
                    }
                    {
                        uint _ldm_base = ctx.R1;
                        ctx.R3 = AGBModern.Memory.Read32(_ldm_base + 0x0, 1747019809U); ctx.R6 = AGBModern.Memory.Read32(_ldm_base + 0x4, 1747019809U); ctx.R7 = AGBModern.Memory.Read32(_ldm_base + 0x8, 1747019809U); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldm_base, 3);
                        ctx.R1 = _ldm_base + 0xc;
                    }
                    {
                        uint _stm_base = ctx.R2;
                        AGBModern.Memory.Write32(_stm_base + 0x0, ctx.R3); AGBModern.Memory.Write32(_stm_base + 0x4, ctx.R6); AGBModern.Memory.Write32(_stm_base + 0x8, ctx.R7); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stm_base, 3);
                        ctx.R2 = _stm_base + 0xc;
                    }
                }
                else
                {
                    // Clearing the flag makes the default path skip the sub_8012CAC call and go
                    // straight to the window calls.
                    fromTable = false;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1); ctx.R2 = 0x0U;
                    // R3 holds the source address and is never advanced. Every iteration therefore
                    // copies the same 24 bytes from 0x080DD148.
                    ctx.R3 = 0x080DD148U;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    while (true)
                    {
                        // The loop charges its cycles and checks for pending events on every pass,
                        // so long fills still let the scheduler run.
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 0, 2, 3, 2);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { HandleEvents(ctx); }
                        // The structure pointer is read again on each pass, not kept in a
                        // register.
                        ctx.R0 = Loads.Word(ctx.R4, 411637897U);
                        // The destination offset is R2 × 24 computed with shifts, (R2·2 + R2) <<
                        // 3. For R2 = 2 that gives 6 << 3 = 48 = 0x30, so the target is base +
                        // 0x30 + 0x118 = base + 0x148.
                        ctx.R1 = ctx.R2 << 0x1;
                        ctx.R1 = ctx.R1 + ctx.R2;
                        ctx.R1 <<= 0x3;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R5 = 0x8cU;
                        ctx.R5 <<= 0x1;
                        ctx.R0 = ctx.R0 + ctx.R5;
                        ctx.R1 = ctx.R3;
                        {
                            uint _ldm_base = ctx.R1;
                            ctx.R5 = AGBModern.Memory.Read32(_ldm_base + 0x0, 3386952160U); ctx.R6 = AGBModern.Memory.Read32(_ldm_base + 0x4, 3386952160U); ctx.R7 = AGBModern.Memory.Read32(_ldm_base + 0x8, 3386952160U); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldm_base, 3);
                            ctx.R1 = _ldm_base + 0xc;
                        }
                        {
                            uint _stm_base = ctx.R0;
                            AGBModern.Memory.Write32(_stm_base + 0x0, ctx.R5); AGBModern.Memory.Write32(_stm_base + 0x4, ctx.R6); AGBModern.Memory.Write32(_stm_base + 0x8, ctx.R7); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stm_base, 3);
                            ctx.R0 = _stm_base + 0xc;
                        }
                        {
                            uint _ldm_base = ctx.R1;
                            ctx.R5 = AGBModern.Memory.Read32(_ldm_base + 0x0, 838939137U); ctx.R6 = AGBModern.Memory.Read32(_ldm_base + 0x4, 838939137U); ctx.R7 = AGBModern.Memory.Read32(_ldm_base + 0x8, 838939137U); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldm_base, 3);
                            ctx.R1 = _ldm_base + 0xc;
                        }
                        {
                            uint _stm_base = ctx.R0;
                            AGBModern.Memory.Write32(_stm_base + 0x0, ctx.R5); AGBModern.Memory.Write32(_stm_base + 0x4, ctx.R6); AGBModern.Memory.Write32(_stm_base + 0x8, ctx.R7); AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stm_base, 3);
                            ctx.R0 = _stm_base + 0xc;
                        }
                        // The counter is incremented before the comparison, so the test sees the
                        // next index.
                        ctx.R2 = ctx.R2 + 1;
                        {
                            uint _cmp_lhs = ctx.R2; uint _cmp_rhs = 0x3U; uint _cmp_result = _cmp_lhs - _cmp_rhs;
                            ctx.Z = _cmp_result == 0; ctx.N = (int)_cmp_result < 0; ctx.C = _cmp_lhs >= _cmp_rhs;
                            ctx.V = (int)((_cmp_lhs ^ _cmp_rhs) & (_cmp_lhs ^ _cmp_result)) < 0;
                        }
                        // The loop exits on a signed greater-than result. It compares R2 = 1, 2
                        // and 3 without leaving and exits at 4, so slots 0 through 3 are written,
                        // at offsets 0x118, 0x130, 0x148 and 0x160.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Only modes 3 and 13 reach this block. Both arrive with R0 still holding 0x148.
            if (fromTable)
            {
                // R0 becomes the structure pointer plus 0x148 and R1 the pointer plus 0xC8. These
                // are the two arguments passed to sub_8012CAC.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); ctx.R1 = Loads.Word(ctx.R4, 835203528U);
                ctx.R0 = ctx.R1 + ctx.R0;
                {
                    uint _add_lhs = ctx.R1; uint _add_rhs = 0xc8U; uint _add_result = _add_lhs + _add_rhs;
                    ctx.N = (int)_add_result < 0; ctx.Z = _add_result == 0; ctx.C = _add_result < _add_lhs;
                    ctx.V = (int)((_add_lhs ^ _add_result) & (_add_rhs ^ _add_result)) < 0;
                    ctx.R1 = _add_result;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x080254D1U;
                Funcs.sub_8012CAC(ctx);
                if (IsUnwinding && !TryResumeAt(0x080254D0U)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x080254FDU;
            // Every path runs these final calls, whatever mode was found.
            Funcs.ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(0x080254FCU)) return;
            // R0 is rebuilt as the structure pointer plus 0x118 and passed with R1 = 1 and R2 = 1
            // to ShowWindows.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1); ctx.R0 = 0x0203B2B4U;
            ctx.R0 = Loads.Word(ctx.R0, 7733366U);
            ctx.R6 = 0x8cU;
            ctx.R6 <<= 0x1;
            {
                uint _add_lhs = ctx.R0; uint _add_rhs = ctx.R6; uint _add_result = _add_lhs + _add_rhs;
                ctx.C = _add_result < _add_lhs;
                ctx.V = (int)((_add_lhs ^ _add_result) & (_add_rhs ^ _add_result)) < 0;
                ctx.R0 = _add_result;
            }
            ctx.R1 = 0x1U;
            // N and Z are fixed to false after loading the constant 1, as the flag-setting move
            // requires. C and V keep the values from the addition above.
            ctx.N = false; ctx.Z = false;
            ctx.R2 = 0x1U;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0802550FU;
            Funcs.ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x0802550EU)) return;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores R4–R7 from the first 16 bytes of the frame and moves SP past them. The
                // saved return address stays on top of the stack for the next read.
                uint _pop_base = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(_pop_base, 1191200512U); ctx.R5 = AGBModern.Memory.Read32(_pop_base + 4, 1191200512U); ctx.R6 = AGBModern.Memory.Read32(_pop_base + 8, 1191200512U); ctx.R7 = AGBModern.Memory.Read32(_pop_base + 12, 1191200512U);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_pop_base, 4);
                ctx.R13 = _pop_base + 16;
            }
            // The saved R14 is popped into R0, the frame is fully released, and SP returns to its
            // value on entry.
            ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 2998186676U); ctx.R13 = ctx.R13 + 4;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
            // A popped address equal to the entry return address simply returns to the host
            // caller. Any other target below 0x0802544E wraps to a large unsigned difference and
            // goes to IndirectJump. A target from 0x0802544E up to 0x08025517, inside this
            // function, throws JumpError.
            if ((target & ~(uint)1) != lr) { if ((target & ~(uint)1) - 0x0802544EU < 0xCAU) { throw JumpError("sub_802544C", 0x08025512U, target); } IndirectJump(ctx, target); }
        }
    }
}
