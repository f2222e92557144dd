/*
 * Three routines that each save R14 on the emulated stack, call a menu routine, and branch on the
 * value it leaves in R0 to run cleanup and pass a code in R0 to sub_801FDA8. Every step adds its
 * fetch cost to Scheduler.Cycles, and the entry step runs pending events once that count reaches
 * Scheduler.NextEvent. After each call, an unwind in progress makes the method return at once
 * unless TryResumeAt accepts that call's return address. The epilogue pops the saved word into R0
 * and returns normally when it matches the caller's R14; any other target is thrown on if it lies
 * inside the method's own address window, and otherwise goes to Recomp.IndirectJump.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using LibRecomp;

using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;

using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Calls RecruitedMonSummaryMenu_Input; only a result of 2 or 3 leads to
            /// RecruitedMonSummaryMenu_Destroy followed by sub_801FDA8 with R0 = 16, and every
            /// other result goes straight to the epilogue.
            /// </summary>
            public static void sub_8020C2C(RecompContext ctx) {
                // The caller's return address with bit 0 cleared is captured before R14 is
                // overwritten by the calls below, so the epilogue can tell an ordinary return from
                // a redirected one.
                uint targetAddress = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
                // Events fall due only after the entry cost is counted, so a scheduler deadline
                // reached here is handled before the body runs.
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                uint tmpSP = ctx.R13;
                // Pre-decrementing push of R14; the matching pop at L_8020C44 reads this slot back
                // and adds 4, leaving R13 as it was on entry.
                Memory.Write32(tmpSP - 4, ctx.R14); ctx.R13 = tmpSP -= 4;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 is set on the return address, the same low-bit marking that the epilogue
                // passes to JumpCycles from the popped value.
                ctx.R14 = 0x8020C32 | 1;
                Funcs.RecruitedMonSummaryMenu_Input(ctx);
                // If an unwind is running and this return address is not the resume point, the
                // rest of the body is skipped so the unwind carries on to outer frames.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C32u)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _v1 = ctx.R0;
                uint _v2 = 1;
                uint _v3 = _v1 - _v2;
                ctx.N = unchecked((int)_v3) < 0;
                ctx.Z = _v3 == 0;
                ctx.C = _v1 >= _v2;
                ctx.V = unchecked((int)((_v1 ^ _v2) & (_v1 ^ _v3))) < 0;
                // Unsigned R0 > 1 continues to the next test. For example, R0 = 0 gives 0 - 1 with
                // no carry, so C is false and control goes to the epilogue.
                if (ctx.C && !(ctx.Z)) goto L_8020C36;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_8020C44;
L_8020C36:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _v4 = ctx.R0;
                uint _v5 = 3;
                uint _v6 = _v4 - _v5;
                ctx.N = unchecked((int)_v6) < 0;
                ctx.Z = _v6 == 0;
                ctx.C = _v4 >= _v5;
                ctx.V = unchecked((int)((_v4 ^ _v5) & (_v4 ^ _v6))) < 0;
                // R0 <= 3 unsigned reaches the cleanup. Tracing R0 = 2: 2 - 3 borrows, so C is
                // false and control jumps to L_8020C3A. With R0 = 4, 4 - 3 = 1 sets C and clears
                // Z, so control falls to the epilogue.
                if (!ctx.C || ctx.Z) goto L_8020C3A;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_8020C44;
L_8020C3A:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8020C3E | 1;
                Funcs.RecruitedMonSummaryMenu_Destroy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C3Eu)) {
                    return;
                }
                // R0 is set to 16 as the argument for sub_801FDA8, and the flag updates mirror a
                // flag-setting move.
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint _v7 = 16;
                ctx.N = unchecked((int)_v7) < 0;
                ctx.Z = _v7 == 0;
                ctx.R0 = _v7;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8020C44 | 1;
                Funcs.sub_801FDA8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C44u)) {
                    return;
                }
L_8020C44:
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                tmpSP = ctx.R13;
                uint _v8 = tmpSP;
                // The saved return word is popped into R0, not straight into the program counter,
                // so R0 holds that address after the method returns.
                ctx.R0 = Memory.Read32(_v8, 0xB500B500);
                ctx.R13 = tmpSP + 4;
                uint popPC = ctx.R0;
                Scheduler.Cycles += JumpCycles(popPC, (popPC & 1) != 0);
                // A mismatch means the saved slot no longer holds the caller's R14, so the real
                // target has to be dispatched instead of returning.
                if ((popPC & 0xFFFFFFFE) != targetAddress) {
                    // The unsigned subtraction checks 0x8020C2E to 0x8020C47 in one compare; a
                    // target inside this method's own body raises JumpError, while any lower
                    // address wraps to a large value and goes to IndirectJump.
                    if (((popPC & 0xFFFFFFFE) - 0x8020C2E < 26)) throw Recomp.JumpError("sub_8020C2C", 0x8020C46, popPC);
                    Recomp.IndirectJump(ctx, popPC);
                }
            }

            /// <summary>
            /// Same shape as sub_8020C2C, with sub_801BF48 supplying the result and
            /// CleanIQSkillMenu as the cleanup for results 2 and 3.
            /// </summary>
            public static void sub_8020C48(RecompContext ctx) {
                uint targetAddress = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                uint tmpSP = ctx.R13;
                Memory.Write32(tmpSP - 4, ctx.R14); ctx.R13 = tmpSP -= 4;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8020C4E | 1;
                Funcs.sub_801BF48(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C4Eu)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _v9 = ctx.R0;
                uint _v10 = 1;
                uint _v11 = _v9 - _v10;
                ctx.N = unchecked((int)_v11) < 0;
                ctx.Z = _v11 == 0;
                ctx.C = _v9 >= _v10;
                ctx.V = unchecked((int)((_v9 ^ _v10) & (_v9 ^ _v11))) < 0;
                // Only results above 1 go on to the upper-bound test; 0 and 1 fall to the
                // epilogue.
                if (ctx.C && !(ctx.Z)) goto L_8020C52;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_8020C60;
L_8020C52:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _v12 = ctx.R0;
                uint _v13 = 3;
                uint _v14 = _v12 - _v13;
                ctx.N = unchecked((int)_v14) < 0;
                ctx.Z = _v14 == 0;
                ctx.C = _v12 >= _v13;
                ctx.V = unchecked((int)((_v12 ^ _v13) & (_v12 ^ _v14))) < 0;
                // Results greater than 3 skip the cleanup, so the window is exactly 2 to 3.
                if (!ctx.C || ctx.Z) goto L_8020C56;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_8020C60;
L_8020C56:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8020C5A | 1;
                Funcs.CleanIQSkillMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C5Au)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint _v15 = 16;
                ctx.N = unchecked((int)_v15) < 0;
                ctx.Z = _v15 == 0;
                ctx.R0 = _v15;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8020C60 | 1;
                Funcs.sub_801FDA8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C60u)) {
                    return;
                }
L_8020C60:
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                tmpSP = ctx.R13;
                uint _v16 = tmpSP;
                ctx.R0 = Memory.Read32(_v16, 0xB500B500);
                ctx.R13 = tmpSP + 4;
                uint popPC_1 = ctx.R0;
                Scheduler.Cycles += JumpCycles(popPC_1, (popPC_1 & 1) != 0);
                if ((popPC_1 & 0xFFFFFFFE) != targetAddress) {
                    // The window here is 0x8020C4A to 0x8020C63, this method's own address span.
                    if (((popPC_1 & 0xFFFFFFFE) - 0x8020C4A < 26)) throw Recomp.JumpError("sub_8020C48", 0x8020C62, popPC_1);
                    Recomp.IndirectJump(ctx, popPC_1);
                }
            }

            /// <summary>
            /// Calls sub_801F520 with R0 = 1 and dispatches on its result: 3 and 4 call
            /// sub_801F5B4, store its result and pass 23 or 24 to sub_801FDA8; 2 calls sub_801F63C
            /// and passes 16; any other value returns without further calls.
            /// </summary>
            public static void sub_8020C64(RecompContext ctx) {
                uint targetAddress = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                uint tmpSP = ctx.R13;
                Memory.Write32(tmpSP - 4, ctx.R14); ctx.R13 = tmpSP -= 4;
                uint _v17 = 1;
                ctx.N = unchecked((int)_v17) < 0;
                ctx.Z = _v17 == 0;
                ctx.R0 = _v17;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8020C6C | 1;
                Funcs.sub_801F520(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C6Cu)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _v18 = ctx.R0;
                uint _v19 = 3;
                uint _v20 = _v18 - _v19;
                ctx.N = unchecked((int)_v20) < 0;
                ctx.Z = _v20 == 0;
                ctx.C = _v18 >= _v19;
                ctx.V = unchecked((int)((_v18 ^ _v19) & (_v18 ^ _v20))) < 0;
                // Equality with 3 goes to L_8020C80; every other value is split into below-3 and
                // above-3 paths next.
                if (!ctx.Z) goto L_8020C70;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_8020C80;
L_8020C70:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _v21 = ctx.R0;
                uint _v22 = 3;
                uint _v23 = _v21 - _v22;
                ctx.Z = _v23 == 0;
                ctx.C = _v21 >= _v22;
                // 3 is already excluded, so this branch is taken only for values below 3. Only Z
                // and C are updated in this compare, so N and V keep what the previous compare
                // wrote.
                if (!ctx.C || ctx.Z) goto L_8020C74;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_8020C7A;
L_8020C74:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _v24 = ctx.R0;
                uint _v25 = 2;
                uint _v26 = _v24 - _v25;
                ctx.N = unchecked((int)_v26) < 0;
                ctx.Z = _v26 == 0;
                ctx.C = _v24 >= _v25;
                ctx.V = unchecked((int)((_v24 ^ _v25) & (_v24 ^ _v26))) < 0;
                // Among values below 3, only 2 goes to L_8020CB0; 0 and 1 return through
                // L_8020C78.
                if (!ctx.Z) goto L_8020C78;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_8020CB0;
L_8020C78:
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_8020CBA;
L_8020C7A:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _v27 = ctx.R0;
                uint _v28 = 4;
                uint _v29 = _v27 - _v28;
                ctx.N = unchecked((int)_v29) < 0;
                ctx.Z = _v29 == 0;
                ctx.C = _v27 >= _v28;
                ctx.V = unchecked((int)((_v27 ^ _v28) & (_v27 ^ _v29))) < 0;
                // Among values above 3, only 4 goes to L_8020C98; 5 and up return through
                // L_8020C7E.
                if (!ctx.Z) goto L_8020C7E;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_8020C98;
L_8020C7E:
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_8020CBA;
L_8020C80:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8020C84 | 1;
                Funcs.sub_801F5B4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C84u)) {
                    return;
                }
                Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 3, 1);
                ctx.R1 = 0x203B27C;
                // R1 is replaced by the word that Word returns for address 0x203B27C, and is then
                // used as the base for the two stores below.
                ctx.R1 = Word((ctx.R1), 0x83C883C8);
                // The low 16 bits of sub_801F5B4's result are written to the halfwords at offsets
                // 28 and 30 of that base, so both fields hold the same value.
                Memory.Write16(ctx.R1 + 28, (ushort)(ctx.R0));
                Memory.Write16(ctx.R1 + 30, (ushort)(ctx.R0));
                // The result-3 path passes 23; the result-4 path below differs only in passing 24.
                uint _v30 = 23;
                ctx.N = unchecked((int)_v30) < 0;
                ctx.Z = _v30 == 0;
                ctx.R0 = _v30;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8020C92 | 1;
                Funcs.sub_801FDA8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C92u)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_8020CBA;
L_8020C98:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8020C9C | 1;
                Funcs.sub_801F5B4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C9Cu)) {
                    return;
                }
                Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 3, 1);
                ctx.R1 = 0x203B27C;
                ctx.R1 = Word((ctx.R1), 0x83C883C8);
                Memory.Write16(ctx.R1 + 28, (ushort)(ctx.R0));
                Memory.Write16(ctx.R1 + 30, (ushort)(ctx.R0));
                uint _v31 = 24;
                ctx.N = unchecked((int)_v31) < 0;
                ctx.Z = _v31 == 0;
                ctx.R0 = _v31;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8020CAA | 1;
                Funcs.sub_801FDA8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020CAAu)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_8020CBA;
L_8020CB0:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8020CB4 | 1;
                Funcs.sub_801F63C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020CB4u)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // The result-2 path skips the halfword stores and passes 16, the same code used by
                // the two menu routines above.
                uint _v32 = 16;
                ctx.N = unchecked((int)_v32) < 0;
                ctx.Z = _v32 == 0;
                ctx.R0 = _v32;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8020CBA | 1;
                Funcs.sub_801FDA8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020CBAu)) {
                    return;
                }
L_8020CBA:
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                tmpSP = ctx.R13;
                uint _v33 = tmpSP;
                // The four paths that call sub_801FDA8 and the two returns for other results all
                // end here, and R13 goes back up by 4.
                ctx.R0 = Memory.Read32(_v33, 0x00000000);
                ctx.R13 = tmpSP + 4;
                uint popPC_2 = ctx.R0;
                Scheduler.Cycles += JumpCycles(popPC_2, (popPC_2 & 1) != 0);
                if ((popPC_2 & 0xFFFFFFFE) != targetAddress) {
                    // 88 bytes from 0x8020C66 cover 0x8020C66 to 0x8020CBD, the whole span of this
                    // longer method.
                    if (((popPC_2 & 0xFFFFFFFE) - 0x8020C66 < 88)) throw Recomp.JumpError("sub_8020C64", 0x8020CBC, popPC_2);
                    Recomp.IndirectJump(ctx, popPC_2);
                }
            }
        }
    }
}
