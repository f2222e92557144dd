/*
 * Runs a guest Thumb routine against the shared register context ctx, emulated memory and the
 * cycle scheduler. It saves R4-R6 and the return address on the emulated stack, then writes three
 * flag bytes at offsets 0x41E, 0x41D and 0x41C from pointers obtained through Loads.Word with base
 * 0x203B2C4. It then calls sub_801CA08 with R0 = 1 and branches on its result. Results 2, 3 and 4
 * each select a different sequence of calls ending in SetThankYouMailMenuState, and any other
 * result goes straight to the exit. Every call stores a return address in R14 and checks
 * Recomp.IsUnwinding afterwards, and the epilogue pops the saved registers and returns through the
 * popped address.
 */
using System.Runtime.CompilerServices;
using static RecompiledFuncs.Funcs;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_802A28C(RecompContext ctx) {
            // Entry return address with the Thumb bit cleared; the epilogue compares the popped
            // target against it to choose between a plain return and an indirect jump.
            uint lr = ctx.R14 & ~1u;
            // Charges the entry cost, then lets pending scheduler events run before any guest
            // state changes once the cycle count has reached NextEvent.
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(8, 8, 4, 7, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // Push of R4, R5, R6 and LR: the four words go to sp-16 through sp-4 in register
            // order, and R13 is lowered only after all stores, giving the layout that L2 pops.
            uint addr = sp - 4u * 4;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R6);
            Memory.Write32(addr + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
            ctx.R13 = sp - 4u * 4;
            // R4 keeps the base 0x203B2C4 for the whole routine; the later paths reuse it after
            // calls, relying on callees preserving R4 as the ARM calling convention requires.
            ctx.R4 = 0x203B2C4u;
            ctx.R0 = Loads.Word(ctx.R4, 0x19401940u);
            // R5 = 0x41E is also kept across calls and is added again as the byte offset in the
            // result-4 path.
            ctx.R5 = 0x41Eu;
            ctx.R0 += ctx.R5;
            ctx.R2 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            ctx.R0 = Loads.Word(ctx.R4, 0x18401840u);
            ctx.R1 = 0x41Du;
            ctx.R0 += ctx.R1;
            ctx.R1 = 1u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R4, 0x19801980u);
            // R6 = 0x41C is kept for the result-4 path, where it is again added to a Loads.Word
            // pointer.
            ctx.R6 = 0x41Cu;
            uint r3 = ctx.R6;
            {
                // Flag-setting add: C is the unsigned carry (the result is smaller than an
                // operand) and V the signed overflow (both operands differ in sign from the
                // result); N and Z are left unchanged here.
                uint _a = ctx.R0, _b = r3, _r = unchecked(_a + _b);
                ctx.C = _r < _a;
                
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            // R2 is still 0, so this byte is cleared, like the one at offset 0x41E; only the 0x41D
            // byte is set to 1.
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            uint r0 = 1u;
            ctx.N = ((int)r0) < 0;
            ctx.Z = r0 == 0;
            ctx.R0 = r0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address plus 1, the low bit marking Thumb state; if the callee
            // unwinds, execution continues here only when TryResumeAt accepts the even address
            // 0x802A2B2, and otherwise this routine returns at once.
            ctx.R14 = 0x802A2B3u;
            sub_801CA08(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A2B2u)) {
                return;
            }
            
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Dispatch on the value sub_801CA08 left in R0: a result equal to 3 falls to the block
            // after the else, a result above 3 tests for 4, and a result below 3 tests for 2.
            uint r1 = ctx.R0;
            uint r0_1 = 3u;
            uint reg_cmp = unchecked(r1 - r0_1);
            
            ctx.N = ((int)reg_cmp) < 0;
            ctx.Z = reg_cmp == 0;
            ctx.C = r1 >= r0_1;
            
            ctx.V = (int)((r1 ^ r0_1) & (r1 ^ reg_cmp)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r5_1 = ctx.R0;
                uint r4 = 3u;
                uint reg_cmp_1 = unchecked(r5_1 - r4);
                
                ctx.Z = reg_cmp_1 == 0;
                ctx.C = r5_1 >= r4;
                
                // Unsigned higher test (C set, Z clear): for R0 = 5, 5-3 = 2 with carry set and
                // the code moves on to the test for 4; for R0 = 1, the difference wraps, C is
                // clear and the code tests for 2.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r6 = ctx.R0;
                    uint r5 = 2u;
                    uint reg_cmp_2 = unchecked(r6 - r5);
                    
                    ctx.N = ((int)reg_cmp_2) < 0;
                    ctx.Z = reg_cmp_2 == 0;
                    ctx.C = r6 >= r5;
                    
                    ctx.V = (int)((r6 ^ r5) & (r6 ^ reg_cmp_2)) < 0;
                    // Result 2 runs L0; results 0 and 1 skip to the epilogue.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r0_2 = ctx.R0;
                uint r1_1 = 4u;
                uint reg_cmp_3 = unchecked(r0_2 - r1_1);
                
                ctx.N = ((int)reg_cmp_3) < 0;
                ctx.Z = reg_cmp_3 == 0;
                ctx.C = r0_2 >= r1_1;
                
                ctx.V = (int)((r0_2 ^ r1_1) & (r0_2 ^ reg_cmp_3)) < 0;
                // Result 4 runs L1; any other value above 3 leaves through L2.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
                
                // Result 2 path: sub_801CBB8 receives R0 still equal to 2, then
                // SetThankYouMailMenuState is called with 1.
                L0:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802A2DBu;
                sub_801CBB8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A2DAu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint r0_4 = 1u;
                ctx.N = ((int)r0_4) < 0;
                ctx.Z = r0_4 == 0;
                ctx.R0 = r0_4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802A2E1u;
                SetThankYouMailMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A2E0u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            
            // Result 3 path: sub_801CB24 receives R0 = 3, and the value it returns in R0 is stored
            // as a byte at a Loads.Word pointer plus 0x41E before SetThankYouMailMenuState is
            // called with 20.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802A2E7u;
            sub_801CB24(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A2E6u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x41Eu;
            uint r1_3 = ctx.R1;
            uint r2_2 = ctx.R2;
            {
                uint _a = r1_3, _b = r2_2, _r = unchecked(_a + _b);
                ctx.C = _r < _a;
                
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R1 = _r;
            }
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            uint r0_5 = 20u;
            ctx.N = ((int)r0_5) < 0;
            ctx.Z = r0_5 == 0;
            ctx.R0 = r0_5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802A2F5u;
            SetThankYouMailMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A2F4u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            
            // Result 4 path: stores 19 as a word at a Loads.Word pointer plus 4 and also passes 19
            // in R0 to sub_801CB24; the R0 it returns is then written as a byte at another pointer
            // plus R5 (0x41E).
            L1:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x60486048u);
            uint r2 = 19u;
            ctx.N = ((int)r2) < 0;
            ctx.Z = r2 == 0;
            ctx.R0 = r2;
            Memory.Write32(ctx.R1 + 4, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802A307u;
            sub_801CB24(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A306u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x70087008u);
            ctx.R1 += ctx.R5;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = Loads.Word(ctx.R4, 0x890089u);
            ctx.R1 = 0xEFu;
            // 0xEF shifted left by 2 gives 0x3BC (956), the offset added to the pointer passed to
            // RestoreSavedWindows.
            ctx.R1 <<= 2;
            uint r0_7 = ctx.R0;
            uint r1_5 = ctx.R1;
            {
                uint _a = r0_7, _b = r1_5, _r = unchecked(_a + _b);
                ctx.N = ((int)_r) < 0;
                ctx.Z = _r == 0;
                ctx.C = _r < _a;
                
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802A319u;
            RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A318u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802A31Du;
            ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A31Cu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // ShowWindows arguments: R0 = 0, R1 = 1, R2 = 1.
            ctx.R0 = 0x0u;
            ctx.R1 = 1u;
            uint r2_3 = 1u;
            ctx.N = ((int)r2_3) < 0;
            ctx.Z = r2_3 == 0;
            ctx.R2 = r2_3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802A327u;
            ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A326u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 0xF7F1F7F1u);
            uint r0_9 = ctx.R0;
            // Adds R6 (0x41C) to the loaded pointer to form the argument for
            // InitItemDescriptionWindow.
            uint r1_7 = ctx.R6;
            {
                uint _a = r0_9, _b = r1_7, _r = unchecked(_a + _b);
                ctx.N = ((int)_r) < 0;
                ctx.Z = _r == 0;
                ctx.C = _r < _a;
                
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802A32Fu;
            InitItemDescriptionWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A32Eu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint r2_4 = 21u;
            ctx.N = ((int)r2_4) < 0;
            ctx.Z = r2_4 == 0;
            ctx.R0 = r2_4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802A335u;
            // After this last call the code falls straight through into L2 with the state set to
            // 21.
            SetThankYouMailMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A334u)) {
                return;
            }
            
            // Shared exit for all paths: restores R4-R6 from the three lowest stack words, then
            // reads the saved LR into R0, releasing all 16 bytes.
            L2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp_1 = ctx.R13;
            uint pop_base = sp_1;
            ctx.R4 = Memory.Read32(pop_base, 0x47004700u);
            ctx.R5 = Memory.Read32(pop_base + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(pop_base + 8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_base, 3);
            ctx.R13 = sp_1 + 12;
            uint sp_2 = ctx.R13;
            uint pop_base_1 = sp_2;
            ctx.R0 = Memory.Read32(pop_base_1, 0u);
            ctx.R13 = sp_2 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // A target equal to the entry LR is an ordinary return to the caller.
            if ((target & ~1u) == lr) return;
            // Unsigned range test: targets from 0x802A28E up to 171 bytes beyond it lie inside
            // this routine and throw. For example, 0x802A290 gives 2 < 172, while an address below
            // the base wraps to a huge value and goes on to IndirectJump.
            if ((target & ~1u) - 0x802A28Eu < 172u) throw Recomp.JumpError("sub_802A28C", 0x802A338u, target);
            Recomp.IndirectJump(ctx, target);
        }
    }
}
