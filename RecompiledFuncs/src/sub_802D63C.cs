using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // sub_802D63C (134403644, 0x802D63C), min=134403644 max=134403730
        public static void sub_802D63C(RecompContext ctx) {
            // The Thumb bit is dropped for the comparison made at BX LR.
            uint returnAddr = ctx.R14 & ~1u;
            // This is a leaf routine with no push. The whole straight-line body is charged up
            // front, before the event check.
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(20, 7, 7, 5, 3);
            // Scheduler/interrupt check
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // 802d63c: LDR R0, [PC, #52]
            ctx.R0 = ((33796856u));  // =0x2036038
            // 802d63e: LDR R0, [R0]
            ctx.R0 = Loads.Word(ctx.R0, 587211520u);
            // 802d640: MOV R12, R0
            ctx.R12 = ((uint)(ctx.R0));
            // 802d642: MOVS R3, #0
            ctx.R3 = ((uint)((int)(0u)));  // =0
            // 802d644: MOVS R1, #0xAC
            ctx.R1 = ((uint)((int)(172u)));  // =0xac
            // 802d646: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d648: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d64a: LDR R0, [PC, #40]
            ctx.R0 = ((135088416u));  // =0x80a7e20
            // 802d64c: LDR R0, [R0]
            ctx.R0 = Loads.Word(ctx.R0, 565060014u);
            // 802d64e: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d650: MOVS R1, #0xAE
            ctx.R1 = ((uint)((int)(174u)));  // =0xae
            // 802d652: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d654: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d656: MOVS R0, #3
            ctx.R0 = ((uint)((int)(3u)));  // =0x3
            // 802d658: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d65a: MOVS R2, #1
            ctx.R2 = ((uint)((int)(1u)));  // =0x1
            // 802d65c: MOVS R1, #0xB0
            ctx.R1 = ((uint)((int)(176u)));  // =0xb0
            // 802d65e: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d660: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d662: LDR R0, [PC, #8]
            ctx.R0 = ((135088424u));  // =0x80a7e28
            // 802d664: LDR R0, [R0]
            ctx.R0 = Loads.Word(ctx.R0, 565322162u);
            // 802d666: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d668: MOVS R1, #0xB2
            ctx.R1 = ((uint)((int)(178u)));  // =0xb2
            // 802d66a: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d66c: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d66e: MOVS R0, #4
            ctx.R0 = ((uint)((int)(4u)));  // =0x4
            // 802d670: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d672: MOVS R0, #0xB4
            ctx.R0 = ((uint)((int)(180u)));  // =0xb4
            // 802d674: LSLS R0, R0, #1
            ctx.R0 = ctx.R0 << 1;
            // 802d676: ADD R0, R12
            ctx.R0 = ctx.R0 + ctx.R12;
            // 802d678: STR R3, [R0]
            Memory.Write32(ctx.R0, ctx.R3);
            // 802d67a: MOVS R0, #0xB6
            ctx.R0 = ((uint)((int)(182u)));  // =0xb6
            // 802d67c: LSLS R0, R0, #1
            {
                // This LSLS sets flags: C takes bit 31 of the input. 0xB6<<1 = 0x16C, so C, N and
                // Z all end up false.
                uint _r = ctx.R0 << 1;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0u; ctx.C = (ctx.R0 & 0x80000000u) != 0;
                ctx.R0 = _r;
            }
            // 802d67e: ADD R0, R12
            ctx.R0 = ctx.R0 + ctx.R12;
            // 802d680: STR R2, [R0]
            Memory.Write32(ctx.R0, ctx.R2);
            {
                // BX LR
                uint target = ctx.R14;
                // LR was never spilled, so the return goes straight through R14.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // Returning to the caller recorded at entry is the normal path.
                if ((target & ~1u) != returnAddr)
                {
                    // The span 0x802D63E..0x802D68F belongs to this routine. A jump into it is
                    // reported instead of followed.
                    if ((target & ~1u) >= 134403646u && (target & ~1u) <= 134403727u)
                    {
                        throw Recomp.JumpError("sub_802D63C", 134403714, target);
                    }
                    // Targets outside this routine go through the indirect-jump handler.
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }
    }
}
