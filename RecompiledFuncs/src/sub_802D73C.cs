using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // sub_802D73C (134403900, 0x802D73C), min=134403900 max=134404046
        public static void sub_802D73C(RecompContext ctx) {
            // The Thumb bit is cleared for the return comparison at the end.
            uint returnAddr = ctx.R14 & ~1u;
            // The straight-line table fill is charged at once. The loop charges its own cycles per
            // pass.
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(30, 10, 10, 7, 4);
            // Scheduler/interrupt check
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                // PUSH {R4-R5, LR}
                var sp = ctx.R13;
                // R4 and R5 are saved because they are reused, R4 for the selection value and R5
                // for the entry count.
                Memory.Write32(sp - 12, ctx.R4);
                Memory.Write32(sp - 8, ctx.R5);
                Memory.Write32(sp - 4, ctx.R14);
                // The three pushed words are refunded as one sequential burst.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 12, 3);
                // SP is lowered by 12 after the stores, leaving LR at SP+8.
                ctx.R13 = sp - 12;
            }
            // 802d73e: LDR R3, [PC, #160]
            ctx.R3 = ((33796856u));  // =0x2036038
            // 802d740: LDR R0, [R3]
            ctx.R0 = Loads.Word(ctx.R3, 603988992u);
            // 802d742: MOV R12, R0
            ctx.R12 = ((uint)(ctx.R0));
            // 802d744: MOVS R4, #0
            ctx.R4 = ((uint)((int)(0u)));  // =0
            // 802d746: MOVS R1, #0xAC
            ctx.R1 = ((uint)((int)(172u)));  // =0xac
            // 802d748: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d74a: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d74c: LDR R0, [PC, #148]
            ctx.R0 = ((135088416u));  // =0x80a7e20
            // 802d74e: LDR R0, [R0]
            ctx.R0 = Loads.Word(ctx.R0, 565060014u);
            // 802d750: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d752: MOVS R1, #0xAE
            ctx.R1 = ((uint)((int)(174u)));  // =0xae
            // 802d754: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d756: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d758: MOVS R0, #3
            ctx.R0 = ((uint)((int)(3u)));  // =0x3
            // 802d75a: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d75c: MOVS R2, #1
            ctx.R2 = ((uint)((int)(1u)));  // =0x1
            // 802d75e: MOVS R1, #0xB0
            ctx.R1 = ((uint)((int)(176u)));  // =0xb0
            // 802d760: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d762: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d764: LDR R0, [PC, #116]
            ctx.R0 = ((135088424u));  // =0x80a7e28
            // 802d766: LDR R0, [R0]
            ctx.R0 = Loads.Word(ctx.R0, 565322162u);
            // 802d768: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d76a: MOVS R1, #0xB2
            ctx.R1 = ((uint)((int)(178u)));  // =0xb2
            // 802d76c: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d76e: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d770: MOVS R0, #4
            ctx.R0 = ((uint)((int)(4u)));  // =0x4
            // 802d772: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d774: MOVS R1, #0xB4
            ctx.R1 = ((uint)((int)(180u)));  // =0xb4
            // 802d776: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d778: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d77a: LDR R0, [PC, #96]
            ctx.R0 = ((135135564u));  // =0x80f784c
            // 802d77c: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d77e: MOVS R1, #0xB6
            ctx.R1 = ((uint)((int)(182u)));  // =0xb6
            // 802d780: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d782: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d784: MOVS R0, #6
            ctx.R0 = ((uint)((int)(6u)));  // =0x6
            // 802d786: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d788: MOVS R5, #3
            ctx.R5 = ((uint)((int)(3u)));  // =0x3
            // 802d78a: MOVS R0, #0xB8
            ctx.R0 = ((uint)((int)(184u)));  // =0xb8
            // 802d78c: LSLS R0, R0, #1
            ctx.R0 = ctx.R0 << 1;
            // 802d78e: ADD R0, R12
            ctx.R0 = ctx.R0 + ctx.R12;
            // 802d790: STR R4, [R0]
            Memory.Write32(ctx.R0, ctx.R4);
            // 802d792: MOVS R0, #0xBA
            ctx.R0 = ((uint)((int)(186u)));  // =0xba
            // 802d794: LSLS R0, R0, #1
            ctx.R0 = ctx.R0 << 1;
            // 802d796: ADD R0, R12
            ctx.R0 = ctx.R0 + ctx.R12;
            // 802d798: STR R2, [R0]
            Memory.Write32(ctx.R0, ctx.R2);
            // 802d79a: MOVS R2, #0
            ctx.R2 = ((uint)((int)(0u)));  // =0
            // 802d79c: MOV R0, R12
            ctx.R0 = ((uint)(ctx.R12));
            // 802d79e: LDR R4, [R0, #0x70]
            ctx.R4 = Loads.Word(ctx.R0 + 112u, 4784201u);
            // 802d7a0: MOVS R1, #0xAE
            ctx.R1 = ((uint)((int)(174u)));  // =0xae
            // 802d7a2: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d7a4: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // Only three entries are scanned here (R5 = 3), against the values 3, 4 and 6 at
            // base+0x15C, +0x164 and +0x16C. The selection word is at base+0x70.
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Scheduler/interrupt check
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // 802d7a6: LDR R0, [R1]
                    ctx.R0 = Loads.Word(ctx.R1, 3490107398u);
                    // 802d7a8: CMP R0, R4
                    {
                        // These are standard CMP flags. Z alone decides an early exit.
                        uint _a = ctx.R0, _b = ctx.R4, _r = _a - _b;
                        ctx.N = (int)_r < 0; ctx.Z = _r == 0u; ctx.C = _a >= _b;
                        ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
                    }
                    // 802d7aa: BEQ 0x802d7ce
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // Branch taken
                        // A selection that matches is left unchanged.
                        goto L_802D7CE;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);  // Branch not taken
                    // 802d7ac: ADDS R1, #8
                    ctx.R1 = ctx.R1 + 8u;
                    // 802d7ae: ADDS R2, #1
                    ctx.R2 = ctx.R2 + 1u;
                    // 802d7b0: CMP R2, R5
                    {
                        // A signed less-than compare: R2 counts 1..3, and the loop ends after the
                        // third entry.
                        uint _a = ctx.R2, _b = ctx.R5, _r = _a - _b;
                        ctx.N = (int)_r < 0; ctx.C = _a >= _b;
                        ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
                    }
                    // 802d7b2: BLT 0x802d7a6
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // Branch taken
                        continue;
                    }
                    break;
            }
            // This is reached only when no entry matched.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
            // 802d7b4: LDR R1, [R3]
            ctx.R1 = Loads.Word(ctx.R3, 1728603912u);
            // 802d7b6: MOVS R0, #4
            {
                // The reset value 4 is entry 1's value. For example, a stored 7 is not among 3/4/6
                // here and is reset to 4.
                uint _r = 4u;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0u;
                ctx.R0 = _r;
            }
            // 802d7ba: STR R0, [R1, #0x70]
            Memory.Write32(ctx.R1 + 112u, ctx.R0);
// The match exit and the reset path join here.
L_802D7CE:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // POP {R4-R5}
                var sp = ctx.R13;
                // R4 and R5 are restored from SP and SP+4, and the saved LR at SP+8 is handled
                // next.
                ctx.R4 = Memory.Read32(sp, 1191200512u);
                ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
            }
            {
                // POP {PC}
                ctx.R0 = Memory.Read32(ctx.R13, 3002643192u);
                ctx.R13 = ctx.R13 + 4;
                uint target = ctx.R0;
                // Bit 0 of the popped value selects the ARM or Thumb jump timing.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the entry-time return address means a plain return.
                if ((target & ~1u) != returnAddr)
                {
                    // The span 0x802D73E..0x802D7CF lies inside this routine, so a jump into it is
                    // raised as an error.
                    if ((target & ~1u) >= 134403902u && (target & ~1u) <= 134404047u)
                    {
                        throw Recomp.JumpError("sub_802D73C", 134404030, target);
                    }
                    // Targets outside this routine are dispatched indirectly.
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }
    }
}
