using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // sub_802D690 (134403728, 0x802D690), min=134403728 max=134403898
        public static void sub_802D690(RecompContext ctx) {
            // The Thumb bit is cleared for the return comparison at the end.
            uint returnAddr = ctx.R14 & ~1u;
            // The straight-line table fill is charged in one step. The loop charges its own cycles
            // per pass.
            Scheduler.Cycles += 9 + CPUTiming.ROMFetch(36, 12, 12, 8, 5);
            // Scheduler/interrupt check
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                // PUSH {R4-R5, LR}
                var sp = ctx.R13;
                // R4 and R5 are callee-saved here. R4 is reused for the selection value and R5 for
                // the entry count.
                Memory.Write32(sp - 12, ctx.R4);
                Memory.Write32(sp - 8, ctx.R5);
                Memory.Write32(sp - 4, ctx.R14);
                // The three pushed words count as a single sequential burst.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 12, 3);
                // SP moves down by 12 only after the stores, so R4 sits at SP and LR at SP+8.
                ctx.R13 = sp - 12;
            }
            // 802d692: LDR R2, [PC, #168]
            ctx.R2 = ((33796856u));  // =0x2036038
            // 802d694: LDR R0, [R2]
            ctx.R0 = Loads.Word(ctx.R2, 603988992u);
            // 802d696: MOV R12, R0
            ctx.R12 = ((uint)(ctx.R0));
            // 802d698: MOVS R4, #0
            ctx.R4 = ((uint)((int)(0u)));  // =0
            // 802d69a: MOVS R1, #0xAC
            ctx.R1 = ((uint)((int)(172u)));  // =0xac
            // 802d69c: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d69e: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d6a0: LDR R0, [PC, #156]
            ctx.R0 = ((135088416u));  // =0x80a7e20
            // 802d6a2: LDR R0, [R0]
            ctx.R0 = Loads.Word(ctx.R0, 565060014u);
            // 802d6a4: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d6a6: MOVS R1, #0xAE
            ctx.R1 = ((uint)((int)(174u)));  // =0xae
            // 802d6a8: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d6aa: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d6ac: MOVS R0, #3
            ctx.R0 = ((uint)((int)(3u)));  // =0x3
            // 802d6ae: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d6b0: MOVS R3, #1
            ctx.R3 = ((uint)((int)(1u)));  // =0x1
            // 802d6b2: MOVS R1, #0xB0
            ctx.R1 = ((uint)((int)(176u)));  // =0xb0
            // 802d6b4: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d6b6: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d6b8: LDR R0, [PC, #104]
            ctx.R0 = ((135088424u));  // =0x80a7e28
            // 802d6ba: LDR R0, [R0]
            ctx.R0 = Loads.Word(ctx.R0, 565322162u);
            // 802d6bc: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d6be: MOVS R1, #0xB2
            ctx.R1 = ((uint)((int)(178u)));  // =0xb2
            // 802d6c0: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d6c2: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d6c4: MOVS R0, #4
            ctx.R0 = ((uint)((int)(4u)));  // =0x4
            // 802d6c6: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d6c8: MOVS R1, #0xB4
            ctx.R1 = ((uint)((int)(180u)));  // =0xb4
            // 802d6ca: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d6cc: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d6ce: LDR R0, [PC, #84]
            ctx.R0 = ((135135564u));  // =0x80f784c
            // 802d6d0: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d6d2: MOVS R1, #0xB6
            ctx.R1 = ((uint)((int)(182u)));  // =0xb6
            // 802d6d4: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d6d6: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d6d8: MOVS R0, #6
            ctx.R0 = ((uint)((int)(6u)));  // =0x6
            // 802d6da: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d6dc: MOVS R1, #0xB8
            ctx.R1 = ((uint)((int)(184u)));  // =0xb8
            // 802d6de: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d6e0: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d6e2: LDR R0, [PC, #64]
            ctx.R0 = ((135135576u));  // =0x80f7858
            // 802d6e4: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d6e6: MOVS R1, #0xBA
            ctx.R1 = ((uint)((int)(186u)));  // =0xba
            // 802d6e8: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d6ea: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d6ec: MOVS R0, #7
            ctx.R0 = ((uint)((int)(7u)));  // =0x7
            // 802d6ee: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d6f0: MOVS R5, #4
            ctx.R5 = ((uint)((int)(4u)));  // =0x4
            // 802d6f2: MOVS R0, #0xBC
            ctx.R0 = ((uint)((int)(188u)));  // =0xbc
            // 802d6f4: LSLS R0, R0, #1
            ctx.R0 = ctx.R0 << 1;
            // 802d6f6: ADD R0, R12
            ctx.R0 = ctx.R0 + ctx.R12;
            // 802d6f8: STR R4, [R0]
            Memory.Write32(ctx.R0, ctx.R4);
            // 802d6fa: MOVS R0, #0xBE
            ctx.R0 = ((uint)((int)(190u)));  // =0xbe
            // 802d6fc: LSLS R0, R0, #1
            ctx.R0 = ctx.R0 << 1;
            // 802d6fe: ADD R0, R12
            ctx.R0 = ctx.R0 + ctx.R12;
            // 802d700: STR R3, [R0]
            Memory.Write32(ctx.R0, ctx.R3);
            // 802d702: MOVS R3, #0
            ctx.R3 = ((uint)((int)(0u)));  // =0
            // 802d704: MOV R0, R12
            ctx.R0 = ((uint)(ctx.R12));
            // 802d706: LDR R4, [R0, #0x74]
            ctx.R4 = Loads.Word(ctx.R0 + 116u, 4784201u);
            // 802d708: MOVS R1, #0xAE
            ctx.R1 = ((uint)((int)(174u)));  // =0xae
            // 802d70a: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d70c: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // This scans four 8-byte entries (R5 = 4). R1 starts at base+0x15C (0xAE<<1) and
            // checks the values 3, 4, 6 and 7 against the selection word at base+0x74.
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Scheduler/interrupt check
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // 802d70e: LDR R0, [R1]
                    ctx.R0 = Loads.Word(ctx.R1, 3490107398u);
                    // 802d710: CMP R0, R4
                    {
                        // These are standard CMP flags. Only Z ends the search early.
                        uint _a = ctx.R0, _b = ctx.R4, _r = _a - _b;
                        ctx.N = (int)_r < 0; ctx.Z = _r == 0u; ctx.C = _a >= _b;
                        ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
                    }
                    // 802d712: BEQ 0x802d736
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // Branch taken
                        // A matching selection is kept as is.
                        goto L_802D736;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);  // Branch not taken
                    // 802d714: ADDS R1, #8
                    ctx.R1 = ctx.R1 + 8u;
                    // 802d716: ADDS R3, #1
                    ctx.R3 = ctx.R3 + 1u;
                    // 802d718: CMP R3, R5
                    {
                        // A signed less-than compare: R3 counts 1..4, and the loop stops after the
                        // fourth entry.
                        uint _a = ctx.R3, _b = ctx.R5, _r = _a - _b;
                        ctx.N = (int)_r < 0; ctx.C = _a >= _b;
                        ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
                    }
                    // 802d71a: BLT 0x802d70e
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // Branch taken
                        continue;
                    }
                    break;
            }
            // This is reached only when the selection matched none of the four values.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
            // 802d71c: LDR R1, [R2]
            ctx.R1 = Loads.Word(ctx.R2, 1732798280u);
            // 802d71e: MOVS R0, #4
            {
                // The reset value 4 is entry 1's value, so a later scan matches it. For example, a
                // stored 5 matches none of 3/4/6/7 and becomes 4.
                uint _r = 4u;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0u;
                ctx.R0 = _r;
            }
            // 802d722: STR R0, [R1, #0x74]
            Memory.Write32(ctx.R1 + 116u, ctx.R0);
// Both the match exit and the reset path join here.
L_802D736:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // POP {R4-R5}
                var sp = ctx.R13;
                // R4 and R5 come back from SP and SP+4. The LR slot at SP+8 is read by the POP
                // {PC} that follows.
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
                // Bit 0 of the popped value picks ARM or Thumb jump timing.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the caller's return address is a plain return.
                if ((target & ~1u) != returnAddr)
                {
                    // The span 0x802D692..0x802D73B is this routine's own body, and a jump into it
                    // is an error.
                    if ((target & ~1u) >= 134403730u && (target & ~1u) <= 134403899u)
                    {
                        throw Recomp.JumpError("sub_802D690", 134403878, target);
                    }
                    // Any other target is dispatched indirectly.
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }
    }
}
