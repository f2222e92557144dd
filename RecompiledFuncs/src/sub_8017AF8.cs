/*
 * Calls sub_801A6E8 with 1 and dispatches on its result to choose a follow-up action and a value
 * for UpdateKangaskhanStorageState. Result 2 runs sub_801A928 and passes 1. Result 3 runs
 * sub_801AEA8: a nonzero answer leads to sub_8099690 with 0 and the value 18, and zero leads to
 * the sub_801A8AC path with 15. Result 4 takes the sub_801A8AC path with 16, and any other result
 * returns with no further calls. The sub_801A8AC path stores that call's result at offset 16 of a
 * structure reached through one fixed pointer, and stores the table word that result selects, from
 * a base reached through a second fixed pointer, at offset 12.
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
        /// Takes R13 as the stack pointer and R14 as the return address. Only R14 is pushed, so R1
        /// to R3 keep whatever the callees left, and R0 ends up holding the popped return address.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void sub_8017AF8(RecompContext ctx) {
            // Kept so the epilogue can tell a normal return from a jump elsewhere.
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Named lr but holds the stack pointer. Only one word, the caller's R14, is pushed.
            uint lr = ctx.R13;
            uint sp = lr;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = lr - 4;
            // Passes 1 to sub_801A6E8, with N and Z set as a flag-setting move would.
            ctx.R0 = 1;
            uint _result = (uint)(int)ctx.R0;
            ctx.N = (int)_result < 0;
            ctx.Z = _result == 0;
            ctx.R0 = _result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017b01;
            Funcs.sub_801A6E8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8017b00)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A result equal to 3 continues below to sub_801AEA8. Otherwise an unsigned test
            // separates the values above 3 from those below it.
            uint _reg = ctx.R0;
            uint _imm = 3;
            uint _result_1 = (_reg - _imm);
            ctx.N = (int)_result_1 < 0;
            ctx.Z = _result_1 == 0;
            ctx.C = _reg >= _imm;
            ctx.V = (int)((_reg ^ _imm) & (_reg ^ _result_1)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                _reg = ctx.R0;
                _imm = 3;
                _result_1 = (_reg - _imm);
                ctx.Z = _result_1 == 0;
                ctx.C = _reg >= _imm;
                // C set with Z clear means unsigned higher, so results above 3, including very
                // large ones, are compared with 4, and results below 3 are compared with 2.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    _reg = ctx.R0;
                    _imm = 2;
                    _result_1 = (_reg - _imm);
                    ctx.N = (int)_result_1 < 0;
                    ctx.Z = _result_1 == 0;
                    ctx.C = _reg >= _imm;
                    ctx.V = (int)((_reg ^ _imm) & (_reg ^ _result_1)) < 0;
                    // Result 2 goes to l_0x801a9e8, while 0 and 1 go straight to the epilogue.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l_0x801a9e8;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_0x801a95c;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                _reg = ctx.R0;
                _imm = 4;
                _result_1 = (_reg - _imm);
                ctx.N = (int)_result_1 < 0;
                ctx.Z = _result_1 == 0;
                ctx.C = _reg >= _imm;
                ctx.V = (int)((_reg ^ _imm) & (_reg ^ _result_1)) < 0;
                // Result 4 goes to l_0x801a920, and 5 or higher returns without further calls.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_0x801a920;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_0x801a95c;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017b19;
            // Only result 3 gets here.
            Funcs.sub_801AEA8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8017b18)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            _reg = ctx.R0;
            _imm = 0;
            _result_1 = (_reg - _imm);
            ctx.N = (int)_result_1 < 0;
            ctx.Z = _result_1 == 0;
            ctx.C = _reg >= _imm;
            ctx.V = (int)((_reg ^ _imm) & (_reg ^ _result_1)) < 0;
            // A nonzero result from sub_801AEA8 calls sub_8099690 with 0 and passes 18, skipping
            // sub_801A8AC entirely.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                _result_1 = (uint)(int)ctx.R0;
                ctx.N = (int)_result_1 < 0;
                ctx.Z = _result_1 == 0;
                ctx.R0 = _result_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8017b23;
                Funcs.sub_8099690(ctx);
                if (IsUnwinding && !TryResumeAt(0x8017b22)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                _reg = 18;
                ctx.N = (int)_reg < 0;
                ctx.Z = _reg == 0;
                ctx.R0 = _reg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8017b29;
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (IsUnwinding && !TryResumeAt(0x8017b28)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_0x801a95c;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017b2f;
            // A zero result leads here: the value returned by sub_801A8AC is both stored and used
            // as a table index.
            Funcs.sub_801A8AC(ctx);
            if (IsUnwinding && !TryResumeAt(0x8017b2e)) return;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 2, 5, 2);
            // R2 becomes a pointer loaded from a fixed address, and the sub_801A8AC result is
            // written to R2+16.
            ctx.R1 = (int)(33796616);
            ctx.R2 = Word(ctx.R1, 1225083141u);
            Write32(ctx.R2 + 16, ctx.R0);
            ctx.R1 = (int)(33797216);
            ctx.R1 = Word(ctx.R1, 403249161u);
            // The result times 4 indexes words from a base loaded through a second fixed address.
            // For example, a result of 5 reads base+20, and that word goes to R2+12. Only C and V
            // are updated by this add.
            ctx.R0 = ctx.R0 << 2;
            _reg = (uint)(int)(ctx.R1);
            _imm = (uint)(int)(ctx.R0);
            _result_1 = (_reg + _imm);
            ctx.C = _result_1 < _reg;
            ctx.V = (int)((_reg ^ _result_1) & (_imm ^ _result_1)) < 0;
            ctx.R1 = _result_1;
            ctx.R0 = Word(ctx.R1, 537862159u);
            Write32(ctx.R2 + 12, ctx.R0);
            // Passes 15 for result 3 when sub_801AEA8 returned zero.
            _reg = 15;
            ctx.N = (int)_reg < 0;
            ctx.Z = _reg == 0;
            ctx.R0 = _reg;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017b47;
            Funcs.UpdateKangaskhanStorageState(ctx);
            if (IsUnwinding && !TryResumeAt(0x8017b46)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_0x801a95c;
            l_0x801a920:;
            // Result 4 makes the same two stores with a fresh sub_801A8AC call but passes 16
            // instead of 15.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017b55;
            Funcs.sub_801A8AC(ctx);
            if (IsUnwinding && !TryResumeAt(0x8017b54)) return;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 2, 5, 2);
            ctx.R1 = (int)(33796616);
            ctx.R2 = Word(ctx.R1, 1225148678u);
            Write32(ctx.R2 + 16, ctx.R0);
            ctx.R1 = (int)(33797216);
            ctx.R1 = Word(ctx.R1, 403249161u);
            ctx.R0 = ctx.R0 << 2;
            _reg = (uint)(int)(ctx.R1);
            _imm = (uint)(int)(ctx.R0);
            _result_1 = (_reg + _imm);
            ctx.C = _result_1 < _reg;
            ctx.V = (int)((_reg ^ _result_1) & (_imm ^ _result_1)) < 0;
            ctx.R1 = _result_1;
            ctx.R0 = Word(ctx.R1, 537927696u);
            Write32(ctx.R2 + 12, ctx.R0);
            _reg = 16;
            ctx.N = (int)_reg < 0;
            ctx.Z = _reg == 0;
            ctx.R0 = _reg;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017b6d;
            Funcs.UpdateKangaskhanStorageState(ctx);
            if (IsUnwinding && !TryResumeAt(0x8017b6c)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_0x801a95c;
            l_0x801a9e8:;
            // Result 2 calls sub_801A928 and then passes 1, falling through into the epilogue.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017b7d;
            Funcs.sub_801A928(ctx);
            if (IsUnwinding && !TryResumeAt(0x8017b7c)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            _reg = 1;
            ctx.N = (int)_reg < 0;
            ctx.Z = _reg == 0;
            ctx.R0 = _reg;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017b83;
            Funcs.UpdateKangaskhanStorageState(ctx);
            if (IsUnwinding && !TryResumeAt(0x8017b82)) return;
            l_0x801a95c:;
            // Every path meets here. The saved R14 is popped into R0 and R13 returns to its entry
            // value.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _seg_sp = ctx.R13;
            uint _addr = _seg_sp;
            ctx.R0 = Read32(_addr, 0);
            ctx.R13 = _seg_sp + 4;
            uint _returnAddress_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_returnAddress_1, (_returnAddress_1 & 1) != 0);
            // A match with the entry link register is a plain return. A target within the 0x8c
            // bytes starting at 0x8017afa raises a jump error, and anything else goes through
            // IndirectJump.
            if ((_returnAddress_1 & ~1U) == returnAddress)
                return;
            if ((_returnAddress_1 & ~1U) - 0x8017afa < 0x8c)
                throw Recomp.JumpError("sub_8017AF8", 0x8017b84, _returnAddress_1);
            IndirectJump(ctx, _returnAddress_1);
        }
    }
}
