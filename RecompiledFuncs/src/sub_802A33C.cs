/*
 * Runs a guest Thumb routine that saves R4 and the return address, calls sub_801B410, and acts
 * only when the returned R0 is 2 or 3. In that case it frees the item description window, resets
 * the input struct, shows windows and calls sub_801CB5C with 1. It then reads a word through a
 * pointer kept under base 0x203B2C4. A value of 0x2B leads to sub_8035CF4 and
 * SetThankYouMailMenuState(20), while any other value is itself passed to
 * SetThankYouMailMenuState. All paths that are not cut short by unwinding leave through L0, which
 * restores R4 and returns via the saved address.
 */
using System.Runtime.CompilerServices;
using static RecompiledFuncs.Funcs;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_802A33C(RecompContext ctx) {
            // Entry return address without the Thumb bit, compared against the popped target at
            // L0.
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // Pushes R4 then LR into the two words below sp and lowers R13 by 8 afterwards; L0
            // pops them in that order.
            uint addr = sp - 2u * 4;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
            ctx.R13 = sp - 2u * 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is the resume address plus 1 (the Thumb bit); if sub_801B410 unwinds and
            // TryResumeAt(0x802A342) fails, the routine returns without running L0.
            ctx.R14 = 0x802A343u;
            sub_801B410(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A342u)) {
                return;
            }
            
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Three unsigned tests on the result of sub_801B410: equal to 1 exits, below 1 (only
            // 0) exits, and above 3 exits, so the body runs only for 2 and 3.
            uint r2 = ctx.R0;
            uint r1 = 1u;
            uint reg_cmp = unchecked(r2 - r1);
            
            ctx.N = ((int)reg_cmp) < 0;
            ctx.Z = reg_cmp == 0;
            ctx.C = r2 >= r1;
            
            ctx.V = (int)((r2 ^ r1) & (r2 ^ reg_cmp)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r0 = ctx.R0;
                uint r1_1 = 1u;
                uint reg_cmp_1 = unchecked(r0 - r1_1);
                
                ctx.N = ((int)reg_cmp_1) < 0;
                ctx.Z = reg_cmp_1 == 0;
                ctx.C = r0 >= r1_1;
                
                ctx.V = (int)((r0 ^ r1_1) & (r0 ^ reg_cmp_1)) < 0;
                // C clear means R0 < 1 unsigned; since 1 was already excluded, only 0 exits here,
                // because 0-1 wraps and clears C.
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r0_1 = ctx.R0;
                    uint r1_2 = 3u;
                    uint reg_cmp_2 = unchecked(r0_1 - r1_2);
                    
                    ctx.N = ((int)reg_cmp_2) < 0;
                    ctx.Z = reg_cmp_2 == 0;
                    ctx.C = r0_1 >= r1_2;
                    
                    ctx.V = (int)((r0_1 ^ r1_2) & (r0_1 ^ reg_cmp_2)) < 0;
                    // Values above 3 exit; for R0 = 3, Z is set and the body runs, and for R0 = 2
                    // the subtraction borrows, clears C and the body also runs.
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802A353u;
                        FreeItemDescriptionWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A352u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802A357u;
                        ResetUnusedInputStruct(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A356u)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                        // R4 is loaded with the base here and, as a callee-saved register, still
                        // holds it after ShowWindows and sub_801CB5C when it is used below.
                        ctx.R4 = 0x203B2C4u;
                        ctx.R0 = Loads.Word(ctx.R4, 0x890089u);
                        ctx.R1 = 0xEFu;
                        // 0xEF << 2 = 0x3BC, so ShowWindows gets the loaded pointer plus 956 in
                        // R0, with R1 = 1 and R2 = 1.
                        ctx.R1 <<= 2;
                        uint r1_3 = ctx.R1;
                        {
                            uint _a = ctx.R0, _b = r1_3, _r = unchecked(_a + _b);
                            ctx.C = _r < _a;
                            
                            ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                            ctx.R0 = _r;
                        }
                        ctx.R1 = 1u;
                        uint reg_cpsr = 1u;
                        ctx.N = ((int)reg_cpsr) < 0;
                        ctx.Z = reg_cpsr == 0;
                        ctx.R2 = reg_cpsr;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802A369u;
                        ShowWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A368u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint r0_2 = 1u;
                        ctx.N = ((int)r0_2) < 0;
                        ctx.Z = r0_2 == 0;
                        ctx.R0 = r0_2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802A36Fu;
                        sub_801CB5C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A36Eu)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // R4 is replaced by the pointer obtained from the base, and the word read
                        // at that pointer plus 4 decides the branch.
                        ctx.R4 = Loads.Word(ctx.R4, 0x282B282Bu);
                        ctx.R0 = Loads.Word(ctx.R4 + 4, 0xD10CD10Cu);
                        uint r3 = ctx.R0;
                        {
                            uint _a = r3, _b = 0x2Bu, _r = unchecked(_a - _b);
                            
                            ctx.N = ((int)_r) < 0;
                            ctx.Z = _r == 0;
                            ctx.C = _a >= _b;
                            
                            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                        }
                        // Any value other than 0x2B skips to the block after the else, where it is
                        // still in R0 and becomes the argument to SetThankYouMailMenuState.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                            // 0x87 << 2 = 0x21C; sub_8035CF4 gets the pointer plus 0x21C in R0,
                            // with R1 = 3 and R2 = 1.
                            ctx.R1 = 0x87u;
                            ctx.R1 <<= 2;
                            uint r1_5 = ctx.R4;
                            uint r0_3 = ctx.R1;
                            {
                                uint _a = r1_5, _b = r0_3, _r = unchecked(_a + _b);
                                ctx.C = _r < _a;
                                
                                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                                ctx.R0 = _r;
                            }
                            ctx.R1 = 3u;
                            uint reg_cpsr_1 = 1u;
                            ctx.N = ((int)reg_cpsr_1) < 0;
                            ctx.Z = reg_cpsr_1 == 0;
                            ctx.R2 = reg_cpsr_1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802A385u;
                            sub_8035CF4(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A384u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint r2_1 = 20u;
                            ctx.N = ((int)r2_1) < 0;
                            ctx.Z = r2_1 == 0;
                            ctx.R0 = r2_1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802A38Bu;
                            SetThankYouMailMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A38Au)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Jumps past the other SetThankYouMailMenuState call, so on this path
                            // the state is set to 20 only.
                            goto L0;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802A395u;
                        SetThankYouMailMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802A394u)) {
                            return;
                        }
                    }
                }
            }
            
            // Common exit: restores R4 from the stack, loads the saved LR into R0 and frees both
            // words before returning.
            L0:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp_1 = ctx.R13;
            uint pop_base = sp_1;
            ctx.R4 = Memory.Read32(pop_base, 0x47004700u);
            ctx.R13 = sp_1 + 4;
            uint sp_2 = ctx.R13;
            uint pop_base_1 = sp_2;
            ctx.R0 = Memory.Read32(pop_base_1, 0u);
            ctx.R13 = sp_2 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) == lr) return;
            // Targets from 0x802A33E up to 91 bytes beyond it are inside this routine and throw;
            // lower addresses wrap to large unsigned values and go on to IndirectJump.
            if ((target & ~1u) - 0x802A33Eu < 92u) throw Recomp.JumpError("sub_802A33C", 0x802A398u, target);
            Recomp.IndirectJump(ctx, target);
        }
    }
}
