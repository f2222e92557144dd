/*
 * Three routines that work on a shared register context and charge cycles to the Scheduler. Each
 * one saves its link register on the emulated stack and calls other routines by loading R14 and
 * invoking them directly. At the end it pops a return target and either falls out of the C# method
 * or dispatches the target through Recomp.IndirectJump. sub_802F6FC and MR_ProceedToNextState call
 * MR_SetState only when a helper's result passes a test. DungeonListMenu_Init allocates or reuses
 * a block whose pointer lives at 33796884, fills a window entry in it, and builds and prints a
 * menu sized by CountAvailableDungeons, returning 1 or 0 in R0.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Calls sub_801B6AC and, only when its R0 result is 2 or 3, calls sub_801B72C and then
            /// MR_SetState with 6.
            /// </summary>
            public static void sub_802F6FC(LibRecomp.RecompContext ctx) {
                // retAddr is the incoming link register with bit 0 cleared; the popped target is
                // compared against it at the end so an ordinary return needs no dispatch.
                uint retAddr = ctx.R14 & ~1U; // LR
                // Cycles for the entry fetch are charged first, and pending events run before any
                // work if the counter has reached NextEvent.
                Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                { uint _addr = ctx.R13; Memory.Write32(_addr - 4, ctx.R14); ctx.R13 = _addr - 4; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to an odd value one above the resume address passed to TryResumeAt
                // after the call, so the callee sees a normal link value.
                ctx.R14 = 134412035;
                Funcs.sub_801B6AC(ctx);
                // If the callee left the context unwinding and this point is not where it should
                // resume, the method returns at once and passes the unwind on to its own caller.
                if (IsUnwinding && !TryResumeAt(134412034)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _mov_src_0 = ctx.R0;
                uint _sub_b_0 = 1;
                // Subtracting 1 and testing carry and zero classifies R0 without changing it: R0 =
                // 0 gives C false and R0 = 1 gives Z true, and both skip everything.
                uint _sub_res_0 = _mov_src_0 - _sub_b_0;
                ctx.N = (int)_sub_res_0 < 0;
                ctx.Z = _sub_res_0 == 0;
                ctx.C = _mov_src_0 >= _sub_b_0;
                ctx.V = (int)((_mov_src_0 ^ _sub_b_0) & (_mov_src_0 ^ _sub_res_0)) < 0;
                // The skip branch covers R0 <= 1 as an unsigned value, so a negative result such
                // as 0xFFFFFFFF falls through to the next test.
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _val = ctx.R0;
                        uint _b = 3;
                        // Second test against 3: e.g. R0 = 4 gives 1 with C set and Z clear, which
                        // skips; R0 = 2 wraps, clearing C, and R0 = 3 sets Z, so both reach the
                        // calls.
                        uint _tmp = _val - _b;
                        ctx.N = (int)_tmp < 0;
                        ctx.Z = _tmp == 0;
                        ctx.C = _val >= _b;
                        ctx.V = (int)((_val ^ _b) & (_val ^ _tmp)) < 0;
                    }
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134412047;
                        // sub_801B72C runs before MR_SetState, and each call has its own resume
                        // check so an unwind from either one stops this routine.
                        Funcs.sub_801B72C(ctx);
                        if (IsUnwinding && !TryResumeAt(134412046)) return;
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // 6 is loaded into R0 as the sole argument to MR_SetState; N and Z are
                        // updated as a flag-setting move would.
                        uint _mov_val_0 = 6;
                        ctx.N = (int)_mov_val_0 < 0;
                        ctx.Z = _mov_val_0 == 0;
                        ctx.R0 = _mov_val_0;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134412053;
                        Funcs.MR_SetState(ctx);
                        if (IsUnwinding && !TryResumeAt(134412052)) return;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                uint __raw_r13_0 = ctx.R13;
                uint __addr_r13_0 = __raw_r13_0;
                // The saved link value is popped into R0, so on exit R0 holds that address rather
                // than a result from the calls above.
                ctx.R0 = Memory.Read32(__addr_r13_0, 3036722432u);
                ctx.R13 = __raw_r13_0 + 4;
                uint _target_0 = ctx.R0;
                Scheduler.Cycles += JumpCycles(_target_0, (_target_0 & 1) != 0);
                if ((_target_0 & ~1U) != retAddr) {
                    // A target that differs from retAddr but lies in the 26-byte window starting
                    // at 134412030, which holds this routine's resume addresses, throws instead of
                    // being dispatched.
                    if ((_target_0 & ~1U) - 134412030 < 26u) throw Recomp.JumpError("sub_802F6FC", (uint)134412054, _target_0);
                    Recomp.IndirectJump(ctx, _target_0);
                }
            }
            /// <summary>
            /// Calls sub_80144A4 with a pointer to a 4-byte stack slot and, only when it returns 0,
            /// passes a value read from a global structure to MR_SetState.
            /// </summary>
            public static void MR_ProceedToNextState(LibRecomp.RecompContext ctx) {
                uint retAddr = ctx.R14 & ~1U; // LR
                Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                { uint _addr = ctx.R13; Memory.Write32(_addr - 4, ctx.R14); ctx.R13 = _addr - 4; }
                // Reserves one word below the saved link register; R0 then points at that slot for
                // the callee.
                ctx.R13 = ctx.R13 - 4;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134412067;
                Funcs.sub_80144A4(ctx);
                if (IsUnwinding && !TryResumeAt(134412066)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    // Comparing with 0 sets Z only when sub_80144A4 returned exactly 0; any other
                    // value goes to the skip branch.
                    uint _val = ctx.R0;
                    uint _b = 0;
                    uint _tmp = _val - _b;
                    ctx.N = (int)_tmp < 0;
                    ctx.Z = _tmp == 0;
                    ctx.C = _val >= _b;
                    ctx.V = (int)((_val ^ _b) & (_val ^ _tmp)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3 + ROMFetch(1, 1, 2, 2, 1);
                    // Two loads: first the pointer stored at 33796880, then the word at offset 4
                    // of what it points to, which becomes MR_SetState's argument.
                    ctx.R0 = 33796880;
                    ctx.R0 = Word(ctx.R0, 4160747519u);
                    ctx.R0 = Word(ctx.R0 + (uint)4, 4259118556u);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134412081;
                    Funcs.MR_SetState(ctx);
                    if (IsUnwinding && !TryResumeAt(134412080)) return;
                }
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // The reserved slot is released before the saved link word is popped, so the pop
                // reads the value stored at entry.
                ctx.R13 = ctx.R13 + 4;
                uint __raw_r13_0 = ctx.R13;
                uint __addr_r13_0 = __raw_r13_0;
                ctx.R0 = Memory.Read32(__addr_r13_0, 0u);
                ctx.R13 = __raw_r13_0 + 4;
                uint _target_0 = ctx.R0;
                Scheduler.Cycles += JumpCycles(_target_0, (_target_0 & 1) != 0);
                if ((_target_0 & ~1U) != retAddr) {
                    // Targets inside the 34-byte window starting at 134412058, which holds this
                    // routine's resume addresses, throw instead of being dispatched.
                    if ((_target_0 & ~1U) - 134412058 < 34u) throw Recomp.JumpError("MR_ProceedToNextState", (uint)134412084, _target_0);
                    Recomp.IndirectJump(ctx, _target_0);
                }
            }
            /// <summary>
            /// Takes four arguments in R0–R3 and keeps them in R5, R7, R8 and R6 (R3 reduced to its
            /// low byte) so they survive the calls below.
            /// </summary>
            public static void DungeonListMenu_Init(LibRecomp.RecompContext ctx) {
                uint retAddr = ctx.R14 & ~1U; // LR
                Scheduler.Cycles += ROMFetch(6, 2, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                {
                    uint _addr = ctx.R13;
                    // R4–R7 and R14 are stored as one 20-byte frame in ascending order, R4 at the
                    // lowest address, matching the pop at the end.
                    uint _frame = _addr - 20;
                    Memory.Write32(_frame, ctx.R4);
                    Memory.Write32(_frame + 4, ctx.R5);
                    Memory.Write32(_frame + 8, ctx.R6);
                    Memory.Write32(_frame + 12, ctx.R7);
                    Memory.Write32(_frame + 16, ctx.R14);
                    // The cycles charged for the five stores are reduced by
                    // CPUTiming.SequentialSaving for a five-word block starting at the frame.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_frame, 5);
                    ctx.R13 = _addr - 20;
                }
                // R8 cannot be stored directly, so it is copied through R7 and pushed as a
                // separate word below the frame.
                ctx.R7 = ctx.R8;
                { uint _addr = ctx.R13; Memory.Write32(_addr - 4, ctx.R7); ctx.R13 = _addr - 4; }
                ctx.R5 = ctx.R0;
                {
                    uint _a = ctx.R1;
                    uint _b = 0;
                    uint _result = _a + _b;
                    ctx.V = (int)((_a ^ _result) & (_b ^ _result)) < 0;
                    ctx.R7 = _result;
                }
                ctx.R8 = ctx.R2;
                // Shifting left then right by 24 keeps only the low byte: e.g. R3 = 0x1FF becomes
                // 0xFF in R6.
                ctx.R3 = ctx.R3 << 24;
                {
                    uint _val = ctx.R3 >> 24;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.C = (ctx.R3 & (1U << 23)) != 0;
                    ctx.R6 = _val;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134412113;
                Funcs.HasZeroAvailableDungeons(ctx);
                if (IsUnwinding && !TryResumeAt(134412112)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of HasZeroAvailableDungeons' result is tested; 0x100, for
                // example, counts as zero and the menu is built.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _val = ctx.R0;
                    uint _b = 0;
                    uint _tmp = _val - _b;
                    ctx.Z = _tmp == 0;
                    ctx.C = _val >= _b;
                    ctx.V = (int)((_val ^ _b) & (_val ^ _tmp)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // A nonzero low byte ends the routine with R0 = 0 and nothing allocated or
                    // drawn.
                    uint _mov_val_0 = 0;
                    ctx.N = (int)_mov_val_0 < 0;
                    ctx.Z = _mov_val_0 == 0;
                    ctx.R0 = _mov_val_0;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
                    // R4 holds the address of the pointer global; if the pointer there is 0, a
                    // block is allocated, otherwise the existing block is reused.
                    ctx.R4 = 33796884;
                    ctx.R0 = Word(ctx.R4, 3506819333u);
                    {
                        uint _val = ctx.R0;
                        uint _b = 0;
                        uint _cmp_tmp = _val - _b;
                        ctx.Z = _cmp_tmp == 0;
                        ctx.V = (int)((_val ^ _b) & (_val ^ _cmp_tmp)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                        // 174 shifted left once gives 348 bytes as MemoryAlloc's first argument,
                        // with 8 as its second; the returned pointer is stored back into the
                        // global.
                        ctx.R0 = 174;
                        {
                            uint _val = ctx.R0;
                            ctx.R0 = _val << 1;
                            ctx.C = (_val & 0x80000000) != 0;
                        }
                        {
                            uint _val = 8;
                            ctx.N = (int)_val < 0;
                            ctx.Z = _val == 0;
                            ctx.R1 = _val;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134412141;
                        Funcs.MemoryAlloc(ctx);
                        if (IsUnwinding && !TryResumeAt(134412140)) return;
                        Scheduler.Cycles += 0 + ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write32(ctx.R4, ctx.R0);
                    }
                    Scheduler.Cycles += 2 + ROMFetch(9, 3, 4, 1, 1);
                    // Every field below is addressed from the block pointer reloaded from the
                    // global, called base here.
                    ctx.R0 = Word(ctx.R4, 1879470086u);
                    ctx.R0 = ctx.R0 + 184;
                    // The low byte taken from the fourth argument is stored at base+184.
                    Memory.Write8(ctx.R0, (byte)ctx.R6);
                    ctx.R0 = Word(ctx.R4, 837825008u);
                    ctx.R1 = ctx.R0;
                    ctx.R1 = ctx.R1 + 240;
                    Memory.Write32(ctx.R1, ctx.R5);
                    ctx.R2 = ctx.R0;
                    ctx.R2 = ctx.R2 + 244;
                    // base+244 receives the address of entry R5 in a 24-byte-per-entry array at
                    // base+248: R5*2+R5 shifted left 3 is R5*24, e.g. R5 = 2 gives base+296.
                    ctx.R1 = ctx.R5 << 1;
                    ctx.R1 = ctx.R1 + ctx.R5;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R1 = ctx.R1 + 248;
                    ctx.R1 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R2, ctx.R1);
                    {
                        uint _val = ctx.R0;
                        uint _offset = 248;
                        uint _result = _val + _offset;
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _result < _val;
                        ctx.V = (int)((_val ^ _result) & (_offset ^ _result)) < 0;
                        // RestoreSavedWindows receives base+248, the start of that array.
                        ctx.R0 = _result;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134412179;
                    Funcs.RestoreSavedWindows(ctx);
                    if (IsUnwinding && !TryResumeAt(134412178)) return;
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // R6 selects the source of a 24-byte template: 135137044 when it is 0,
                    // 135137068 otherwise; both branches compute the same destination.
                    ctx.Z = ctx.R6 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 3 + ROMFetch(6, 1, 2, 0, 3);
                        // The destination entry address is recomputed from the index stored at
                        // base+240 rather than from R5, because R0–R3 are not preserved across the
                        // call.
                        ctx.R1 = Word(ctx.R4, 821047536u);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 240;
                        ctx.R2 = Word(ctx.R0, 411048064u);
                        ctx.R0 = ctx.R2 << 1;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = ctx.R0 << 3;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R1 = ctx.R1 + 248;
                        ctx.R0 = 135137044;
                    } else {
                        Scheduler.Cycles += 3 + ROMFetch(6, 1, 3, 0, 3);
                        ctx.R1 = Word(ctx.R4, 821047536u);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 240;
                        ctx.R2 = Word(ctx.R0, 411048064u);
                        ctx.R0 = ctx.R2 << 1;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = ctx.R0 << 3;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R1 = ctx.R1 + 248;
                        ctx.R0 = 135137068;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 5 + ROMFetch(5, 2, 3, 5, 2);
                    {
                        uint _addr = ctx.R0;
                        // The 24 bytes are copied as two 12-byte load/store groups; R0 and R1
                        // advance by 12 after each, and R2–R4 are overwritten, so R4 is reloaded
                        // afterwards.
                        ctx.R2 = Memory.Read32(_addr, 3357329436u);
                        ctx.R3 = Memory.Read32(_addr + 4, 3357329436u);
                        ctx.R4 = Memory.Read32(_addr + 8, 3357329436u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                        ctx.R0 = _addr + 12;
                    }
                    {
                        uint _addr = ctx.R1;
                        Memory.Write32(_addr, ctx.R2);
                        Memory.Write32(_addr + 4, ctx.R3);
                        Memory.Write32(_addr + 8, ctx.R4);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                        ctx.R1 = _addr + 12;
                    }
                    {
                        uint _addr = ctx.R0;
                        ctx.R2 = Memory.Read32(_addr, 1276922908u);
                        ctx.R3 = Memory.Read32(_addr + 4, 1276922908u);
                        ctx.R4 = Memory.Read32(_addr + 8, 1276922908u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                        ctx.R0 = _addr + 12;
                    }
                    {
                        uint _addr = ctx.R1;
                        Memory.Write32(_addr, ctx.R2);
                        Memory.Write32(_addr + 4, ctx.R3);
                        Memory.Write32(_addr + 8, ctx.R4);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                        ctx.R1 = _addr + 12;
                    }
                    // R4 again holds the address of the pointer global, and R2 holds base for the
                    // field writes that follow.
                    ctx.R4 = 33796884;
                    ctx.R2 = Word(ctx.R4, 821309684u);
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 244;
                    ctx.R1 = Word(ctx.R0, 5963867u);
                    // 172 shifted left once is 344, so the word at offset 20 of the entry pointed
                    // to by base+244 becomes base+344.
                    ctx.R3 = 172;
                    ctx.R3 = ctx.R3 << 1;
                    ctx.R0 = ctx.R2 + ctx.R3;
                    Memory.Write32(ctx.R1 + 20, ctx.R0);
                    // When the second argument is 0, the entry's word at offset 8 is left as the
                    // template set it.
                    ctx.Z = ctx.R7 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + ROMFetch(7, 0, 1, 1, 2);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 240;
                        ctx.R1 = Word(ctx.R0, 406853696u);
                        ctx.R0 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = ctx.R0 << 3;
                        // R3 becomes 344-88 = 256 = 248+8, so the store targets offset 8 of entry
                        // [base+240] and writes the first word read from the second argument.
                        ctx.R3 = ctx.R3 - 88;
                        ctx.R1 = ctx.R2 + ctx.R3;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Word(ctx.R7, 1746954272u);
                        Memory.Write32(ctx.R1, ctx.R0);
                    }
                    Scheduler.Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                    // sub_8012D08 receives the entry pointer stored at base+244 in R0 and the
                    // third argument in R1.
                    ctx.R0 = Word(ctx.R4, 1744857088u);
                    {
                        uint _ptr = ctx.R0;
                        uint _off = 244;
                        uint _target = _ptr + _off;
                        ctx.N = (int)_target < 0;
                        ctx.Z = _target == 0;
                        ctx.C = _target < _ptr;
                        ctx.V = (int)((_ptr ^ _target) & (_off ^ _target)) < 0;
                        ctx.R0 = _target;
                    }
                    ctx.R0 = Word(ctx.R0, 4158912483u);
                    ctx.R1 = ctx.R8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134412297;
                    Funcs.sub_8012D08(ctx);
                    if (IsUnwinding && !TryResumeAt(134412296)) return;
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134412301;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (IsUnwinding && !TryResumeAt(134412300)) return;
                    Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    // ShowWindows is called with base+248 in R0 and 1 in both R1 and R2.
                    ctx.R0 = Word(ctx.R4, 553722113u);
                    {
                        uint _ptr = ctx.R0;
                        uint _off = 248;
                        uint _target = _ptr + _off;
                        ctx.C = _target < _ptr;
                        ctx.V = (int)((_ptr ^ _target) & (_off ^ _target)) < 0;
                        ctx.R0 = _target;
                    }
                    ctx.R1 = 1;
                    {
                        uint _val = 1;
                        ctx.N = (int)_val < 0;
                        ctx.Z = _val == 0;
                        ctx.R2 = _val;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134412313;
                    Funcs.ShowWindows(ctx);
                    if (IsUnwinding && !TryResumeAt(134412312)) return;
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    // base+188 is computed before CountAvailableDungeons and kept in R4 across
                    // that call, because it becomes CreateMenuOnWindow's first argument.
                    ctx.R4 = Word(ctx.R4, 4026593280u);
                    {
                        uint _ptr = ctx.R4;
                        uint _off = 188;
                        uint _target = _ptr + _off;
                        ctx.N = (int)_target < 0;
                        ctx.Z = _target == 0;
                        ctx.C = _target < _ptr;
                        ctx.V = (int)((_ptr ^ _target) & (_off ^ _target)) < 0;
                        ctx.R4 = _target;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134412321;
                    Funcs.CountAvailableDungeons(ctx);
                    if (IsUnwinding && !TryResumeAt(134412320)) return;
                    Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                    // CreateMenuOnWindow receives base+188, the dungeon count, the third argument
                    // and the first argument in R0–R3.
                    ctx.R1 = ctx.R0;
                    ctx.R0 = ctx.R4;
                    ctx.R2 = ctx.R8;
                    {
                        uint _val = ctx.R5;
                        uint _b = 0;
                        uint _res = _val + _b;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _val;
                        ctx.V = (int)((_val ^ _res) & (_b ^ _res)) < 0;
                        ctx.R3 = _res;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134412333;
                    Funcs.CreateMenuOnWindow(ctx);
                    if (IsUnwinding && !TryResumeAt(134412332)) return;
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134412337;
                    // No argument registers are loaded before ShowWindowWithHeader or
                    // PrintCurrentPage; they run in this order after the menu is created.
                    Funcs.ShowWindowWithHeader(ctx);
                    if (IsUnwinding && !TryResumeAt(134412336)) return;
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134412341;
                    Funcs.PrintCurrentPage(ctx);
                    if (IsUnwinding && !TryResumeAt(134412340)) return;
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // A menu that was built returns 1 in R0.
                    uint _mov_val_0 = 1;
                    ctx.N = (int)_mov_val_0 < 0;
                    ctx.Z = _mov_val_0 == 0;
                    ctx.R0 = _mov_val_0;
                }
                Scheduler.Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
                uint __raw_r13_0 = ctx.R13;
                uint __addr_r13_0 = __raw_r13_0;
                // R8 is restored first because it was pushed last; it passes through R3 so that R0
                // keeps the 0 or 1 result.
                ctx.R3 = Memory.Read32(__addr_r13_0, 3169893616u);
                ctx.R13 = __raw_r13_0 + 4;
                ctx.R8 = ctx.R3;
                uint __raw_r13_1 = ctx.R13;
                uint __addr_r13_1 = __raw_r13_1;
                ctx.R4 = Memory.Read32(__addr_r13_1, 1191724808u);
                ctx.R5 = Memory.Read32(__addr_r13_1 + 4, 1191724808u);
                ctx.R6 = Memory.Read32(__addr_r13_1 + 8, 1191724808u);
                ctx.R7 = Memory.Read32(__addr_r13_1 + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_r13_1, 4);
                ctx.R13 = __raw_r13_1 + 16;
                uint __raw_r13_2 = ctx.R13;
                uint __addr_r13_2 = __raw_r13_2;
                // The saved link value is popped into R1, not R0, so the result in R0 reaches the
                // caller intact.
                ctx.R1 = Memory.Read32(__addr_r13_2, 118753044u);
                ctx.R13 = __raw_r13_2 + 4;
                uint _target_0 = ctx.R1;
                Scheduler.Cycles += JumpCycles(_target_0, (_target_0 & 1) != 0);
                if ((_target_0 & ~1U) != retAddr) {
                    // A target inside the 266-byte window starting at 134412094, which holds this
                    // routine's resume addresses, throws instead of being dispatched through
                    // IndirectJump.
                    if ((_target_0 & ~1U) - 134412094 < 266u) throw Recomp.JumpError("DungeonListMenu_Init", (uint)134412350, _target_0);
                    Recomp.IndirectJump(ctx, _target_0);
                }
            }
        }
    }
}
