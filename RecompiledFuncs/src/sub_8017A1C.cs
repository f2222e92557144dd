/*
 * Reads a status word from sub_80144A4 into a stack local and branches on it. For status 4 it
 * loops over indices 0 to 239: each index that sub_801CFE0 accepts is written into a second local
 * record along with an amount taken from a halfword table, that amount is subtracted from the
 * table entry, and the record is passed to AddHeldItemToInventory. After the loop it calls
 * FillInventoryGaps, then sub_801CF94, then UpdateKangaskhanStorageState with 29. Status 1 or 5
 * only calls UpdateKangaskhanStorageState with 23, and any other status, or a nonzero return from
 * sub_80144A4, goes straight to the epilogue. Cycle counts go to the scheduler as the code runs,
 * pending events are handled at entry and on each loop pass, and every call is followed by an
 * unwind check.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes R13 as the stack pointer and R14 as the return address. R4, R5, R6 and R13 are
        /// restored before leaving, and R0 ends up holding the popped return address.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void sub_8017A1C(RecompContext ctx) {
            // The entry link register with the Thumb bit cleared. The epilogue compares the popped
            // return address with it to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1U;
            // Charges the prologue's fetch cycles, then lets any pending scheduler events run
            // before the stack is written.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Named lr but holds the incoming stack pointer. R4, R5, R6 and R14 are stored at
            // ascending addresses 16 bytes below it, which is the order the epilogue reads them
            // back.
            uint lr = ctx.R13;
            uint sp = lr;
            sp = sp - 16;
            Write32(sp, ctx.R4);
            Write32(sp + 4, ctx.R5);
            Write32(sp + 8, ctx.R6);
            Write32(sp + 12, ctx.R14);
            // The four stores are sequential, so the cycle saving computed for them is subtracted.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = lr - 16;
            // Reserves 8 bytes of locals. The word at R13 receives the status from sub_80144A4,
            // and the word at R13+4 is the per-index record handed to AddHeldItemToInventory.
            ctx.R13 = ctx.R13 - 8;
            // R0 points sub_80144A4 at the first local word as its output.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The resume address with the Thumb bit set, in the form the callee's epilogue
            // compares against what it pops.
            ctx.R14 = 0x8017a27;
            Funcs.sub_80144A4(ctx);
            // If an unwind is in progress and cannot resume after this call, the method returns at
            // once and skips its own epilogue. The same check follows every call below.
            if (IsUnwinding && !TryResumeAt(0x8017a26)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Compares R0 with 0, setting N, Z, C and V as a subtract would. A nonzero return goes
            // straight to the epilogue, and only zero reads the status.
            uint _reg = ctx.R0;
            uint _imm = 0;
            uint _result = (_reg - _imm);
            ctx.N = (int)_result < 0;
            ctx.Z = _result == 0;
            ctx.C = _reg >= _imm;
            ctx.V = (int)((_reg ^ _imm) & (_reg ^ _result)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The status word written by sub_80144A4. Status 4 runs the loop, 1 and 5 reach
                // the call with 23, and any other value goes to the epilogue.
                ctx.R0 = Word(ctx.R13, 3490172935u);
                _reg = ctx.R0;
                _imm = 4;
                _result = (_reg - _imm);
                ctx.Z = _result == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    _reg = ctx.R0;
                    _imm = 4;
                    _result = (_reg - _imm);
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.V = (int)((_reg ^ _imm) & (_reg ^ _result)) < 0;
                    // Tests signed greater than 4 (Z clear and N equal to V). Larger values are
                    // then compared with 5 and smaller ones with 1, so -1, 0, 2 and 3 all end in
                    // the epilogue.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        _reg = ctx.R0;
                        _imm = 1;
                        _result = (_reg - _imm);
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _reg >= _imm;
                        ctx.V = (int)((_reg ^ _imm) & (_reg ^ _result)) < 0;
                        // Status 1 joins status 5 at l_0x801a884.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto l_0x801a884;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l_0x801a9a4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    _reg = ctx.R0;
                    _imm = 5;
                    _result = (_reg - _imm);
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _reg >= _imm;
                    ctx.V = (int)((_reg ^ _imm) & (_reg ^ _result)) < 0;
                    // Status 5 shares the call with 23, while a value such as 6 returns without
                    // any further call.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l_0x801a884;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_0x801a9a4;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                // R5 counts the indices. R6 is a mask that clears byte 1 of the record word and
                // keeps its other three bytes.
                ctx.R5 = 0;
                ctx.R6 = 0xFFFF00FF;
                while (true) {
                    // Due scheduler events run on each pass, before the callees are reached.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    // R4 is the low byte of the counter, which equals the counter because it stays
                    // below 256. The add of 0 only sets flags, and the value goes to sub_801CFE0
                    // in R0.
                    ctx.R0 = ctx.R5 << 24;
                    ctx.R4 = ctx.R0 >> 24;
                    _reg = ctx.R4;
                    _imm = 0;
                    _result = (_reg + _imm);
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _reg;
                    ctx.V = (int)((_reg ^ _result) & (_imm ^ _result)) < 0;
                    ctx.R0 = _result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8017a4f;
                    Funcs.sub_801CFE0(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8017a4e)) return;
                    // A zero result from sub_801CFE0 skips this index and goes to the increment.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    _reg = ctx.R0;
                    _imm = 0;
                    _result = (_reg - _imm);
                    ctx.Z = _result == 0;
                    ctx.C = _reg >= _imm;
                    ctx.V = (int)((_reg ^ _imm) & (_reg ^ _result)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 4, 1, 2);
                        // Writes the index into byte 0 of the record at R13+4 and keeps its upper
                        // three bytes.
                        ctx.R1 = 0xFFFFFF00;
                        ctx.R0 = Word(ctx.R13 + 4, 1126187808u);
                        ctx.R0 = ctx.R0 & ctx.R1;
                        _reg = ctx.R0 | ctx.R4;
                        ctx.N = (int)_reg < 0;
                        ctx.Z = _reg == 0;
                        ctx.R0 = _reg;
                        Write32(ctx.R13 + 4, ctx.R0);
                        // From here R4 points at the record instead of holding the index, so later
                        // reads of byte 0 through it recover the index.
                        ctx.R4 = ctx.R13 + 4;
                        ctx.R0 = Read8(ctx.R4, 4294901758u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8017a65;
                        Funcs.IsThrownItem(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8017a64)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of IsThrownItem's result counts, because shifting left
                        // by 24 sets Z exactly when that byte is zero.
                        ctx.R0 = ctx.R0 << 24;
                        uint _jumpid = ctx.R0;
                        ctx.Z = _jumpid == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 2, 2, 2);
                            ctx.R2 = (int)(33797216);
                            // Loads a base pointer from the fixed address in R2. The halfword at
                            // base + 80 + index*2 is the table entry used here; for example, index
                            // 3 gives offset 86.
                            ctx.R1 = Word(ctx.R2, 4194368u);
                            ctx.R0 = Read8(ctx.R4, 827339088u);
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R1 = ctx.R1 + 80;
                            ctx.R1 = ctx.R1 + ctx.R0;
                            ctx.R1 = Halfword(ctx.R1, 3641432331u);
                            _reg = ctx.R1;
                            _imm = 99;
                            _result = (_reg - _imm);
                            ctx.Z = _result == 0;
                            ctx.C = _reg >= _imm;
                            // Carry clear or Z set means the entry is at most 99, unsigned. Above
                            // that the amount is capped at 99, because 198 << 7 is 0x6300 and puts
                            // 99 in byte 1.
                            if (!(ctx.C) || ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = Word(ctx.R13 + 4, 566632902u);
                                ctx.R0 = ctx.R0 & ctx.R6;
                                ctx.R1 = ((int)(198 << 7));
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto l_0x801a510;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            // Moves the entry's low byte into byte 1 by shifting left 24 then
                            // right 16. For values up to 99 that byte is the whole value, so 40
                            // becomes 0x2800.
                            ctx.R1 = ctx.R1 << 24;
                            ctx.R1 = ctx.R1 >> 16;
                            ctx.R0 = Word(ctx.R13 + 4, 1124614920u);
                            ctx.R0 = ctx.R0 & ctx.R6;
                            l_0x801a510:;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            // Combines the amount in byte 1 with the masked record and stores it
                            // back.
                            ctx.R0 = ctx.R0 | ctx.R1;
                            Write32(ctx.R13 + 4, ctx.R0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto l_0x801a52e;
                        }
                        // IsThrownItem's low byte was zero, so byte 1 of the record becomes 1 (128
                        // << 1 is 0x100). R2 is loaded with the fixed address here because this
                        // path skipped the load above.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                        ctx.R0 = Word(ctx.R13 + 4, 562045312u);
                        ctx.R0 = ctx.R0 & ctx.R6;
                        ctx.R1 = ((int)(128 << 1));
                        ctx.R0 = ctx.R0 | ctx.R1;
                        Write32(ctx.R13 + 4, ctx.R0);
                        ctx.R2 = (int)(33797216);
                        l_0x801a52e:;
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 6, 0, 4);
                        // Recomputes the same table entry address from the fixed pointer and the
                        // index byte, then extracts byte 1 of the record as the amount.
                        ctx.R3 = Word(ctx.R2, 2015459361u);
                        ctx.R0 = ctx.R13 + 4;
                        ctx.R1 = Read8(ctx.R4, 860894032u);
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R3 = ctx.R3 + 80;
                        ctx.R3 = ctx.R3 + ctx.R1;
                        ctx.R1 = Word(ctx.R13 + 4, 101254665u);
                        ctx.R1 = ctx.R1 >> 8;
                        ctx.R1 = ctx.R1 << 24;
                        ctx.R1 = ctx.R1 >> 24;
                        // Subtracts the amount from the entry and writes back the low 16 bits. An
                        // entry of 150 is capped to 99 and leaves 51, while 40 leaves 0.
                        ctx.R2 = Halfword(ctx.R3, 2149220378u);
                        _reg = ctx.R2;
                        _imm = ctx.R1;
                        _result = (_reg - _imm);
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _reg >= _imm;
                        ctx.V = (int)((_reg ^ _imm) & (_reg ^ _result)) < 0;
                        ctx.R2 = _result;
                        Write16(ctx.R3, (ushort)ctx.R2);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R0 still points at the record when AddHeldItemToInventory is called.
                        ctx.R14 = 0x8017acf;
                        Funcs.AddHeldItemToInventory(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8017ace)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The loop stops once R5 is greater than 239 in a signed compare, so indices 0
                    // through 239 are visited, 240 passes in all.
                    ctx.R5 = ctx.R5 + 1;
                    _reg = ctx.R5;
                    _imm = 239;
                    _result = (_reg - _imm);
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _reg >= _imm;
                    ctx.V = (int)((_reg ^ _imm) & (_reg ^ _result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // After the loop, FillInventoryGaps runs, then sub_801CF94, then
                // UpdateKangaskhanStorageState with 29, in that order.
                ctx.R14 = 0x8017ad9;
                Funcs.FillInventoryGaps(ctx);
                if (IsUnwinding && !TryResumeAt(0x8017ad8)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8017add;
                Funcs.sub_801CF94(ctx);
                if (IsUnwinding && !TryResumeAt(0x8017adc)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                _reg = 29;
                ctx.N = (int)_reg < 0;
                ctx.Z = _reg == 0;
                ctx.R0 = _reg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8017ae3;
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (IsUnwinding && !TryResumeAt(0x8017ae2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The status 4 path ends here and skips the call with 23 below.
                goto l_0x801a9a4;
                l_0x801a884:;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Reached only for status 1 or 5.
                _reg = 23;
                ctx.N = (int)_reg < 0;
                ctx.Z = _reg == 0;
                ctx.R0 = _reg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8017aef;
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (IsUnwinding && !TryResumeAt(0x8017aee)) return;
            }
            l_0x801a9a4:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the 8 bytes of locals, then reads R4, R5 and R6 back in push order as one
            // sequential load.
            ctx.R13 = ctx.R13 + 8;
            uint _seg_sp = ctx.R13;
            uint _addr = _seg_sp;
            ctx.R4 = Read32(_addr, 1191200512u);
            ctx.R5 = Read32(_addr + 4, 1191200512u);
            ctx.R6 = Read32(_addr + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
            ctx.R13 = _seg_sp + 12;
            uint _seg_sp_1 = ctx.R13;
            uint _addr_1 = _seg_sp_1;
            // Pops the saved R14 into R0 instead of the program counter, so the target can be
            // checked below.
            ctx.R0 = Read32(_addr_1, 0);
            ctx.R13 = _seg_sp_1 + 4;
            uint _returnAddress_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_returnAddress_1, (_returnAddress_1 & 1) != 0);
            // If the popped address matches the entry return address, with the Thumb bit ignored,
            // this is a normal return.
            if ((_returnAddress_1 & ~1U) == returnAddress)
                return;
            // A target inside this function's own range, from 0x8017a1e up to 0xd8 bytes on,
            // raises a jump error. Any other address is dispatched through IndirectJump.
            if (((_returnAddress_1 & ~1U) - 0x8017a1e) < 0xd8)
                throw Recomp.JumpError("sub_8017A1C", 0x8017af4, _returnAddress_1);
            IndirectJump(ctx, _returnAddress_1);
        }
    }
}
