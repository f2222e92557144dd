using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // sub_802D5A4 (134403492, 0x802D5A4), min=134403492 max=134403632
        public static void sub_802D5A4(RecompContext ctx) {
            // The Thumb bit is cleared so the return check at the end can compare against a plain
            // halfword address.
            uint returnAddr = ctx.R14 & ~1u;
            // This charges the cost of the entry PUSH and its fetch, and the event check follows
            // it so that pending events see this time.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 1, 2, 0);
            // Scheduler/interrupt check
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                // PUSH {R4-R7, LR}
                var sp = ctx.R13;
                Memory.Write32(sp - 20, ctx.R4);
                Memory.Write32(sp - 16, ctx.R5);
                Memory.Write32(sp - 12, ctx.R6);
                Memory.Write32(sp - 8, ctx.R7);
                Memory.Write32(sp - 4, ctx.R14);
                // The five stores go out as one burst, so the sequential-access saving is refunded
                // once for all of them.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 20, 5);
                // SP is lowered only after the writes, keeping the full-descending layout: R4 at
                // the lowest address and LR at SP+16. The POP at the end reads them back in this
                // same order.
                ctx.R13 = sp - 20;
            }
            // 802d5a6: LDR R4, [PC, #168]
            ctx.R4 = ((33796856u));  // =0x2036038
            // 802d5a8: LDR R0, [R4]
            ctx.R0 = Loads.Word(ctx.R4, 7143533u);
            // 802d5aa: MOVS R5, #0xCC
            ctx.R5 = ((uint)((int)(204u)));  // =0xcc
            // 802d5ac: LSLS R5, R5, #1
            ctx.R5 = ctx.R5 << 1;
            // 802d5ae: ADDS R0, R0, R5
            {
                uint _a = ctx.R0, _b = ctx.R5, _r = _a + _b;
                // C is set when the unsigned 32-bit sum wraps. V is set when both operands share a
                // sign that the result lacks. For example, base 0x02000000 + 0x198 sets neither.
                ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0;
                ctx.R0 = _r;
            }
            // 802d5b0: R1 = 0
            ctx.R1 = ((uint)((int)(0u)));  // =0
            // 802d5b2: MOVS R2, #0x10
            {
                uint _r = 16u;
                // MOVS sets N and Z from the immediate, and 16 clears both.
                ctx.N = (int)_r < 0; ctx.Z = _r == 0u;
                ctx.R2 = _r;
            }
            // This covers the fetch of the BL pair ahead of the call.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 802d5b6: BL MemoryFill16 (0x832B0AA)
            ctx.R14 = 134403513u;
            Funcs.MemoryFill16(ctx);
            // If the callee started an unwind that cannot resume at 0x802D5B8, control leaves here
            // without running the rest.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134403512))
            {
                return;
            }

            // From here on, R0–R3 are treated as clobbered by the call and reloaded. R4 (pointer
            // 0x2036038) and R5 (0x198) are kept, because the code relies on them surviving the
            // call.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(25, 6, 7, 4, 3);
            // 802d5ba: LDR R0, [R4]
            ctx.R0 = Loads.Word(ctx.R4, 587211520u);
            // 802d5bc: MOV R12, R0
            ctx.R12 = ((uint)(ctx.R0));
            // 802d5be: MOVS R3, #0
            ctx.R3 = ((uint)((int)(0u)));  // =0
            // 802d5c0: MOVS R1, #0x8C
            ctx.R1 = ((uint)((int)(140u)));  // =0x8c
            // 802d5c2: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d5c4: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d5c6: LDR R0, [PC, #112]
            ctx.R0 = ((135088460u));  // =0x80a7e4c
            // 802d5c8: LDR R0, [R0]
            ctx.R0 = Loads.Word(ctx.R0, 562962830u);
            // 802d5ca: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d5cc: MOVS R1, #0x8E
            ctx.R1 = ((uint)((int)(142u)));  // =0x8e
            // 802d5ce: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d5d0: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d5d2: MOVS R0, #2
            ctx.R0 = ((uint)((int)(2u)));  // =0x2
            // 802d5d4: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d5d6: MOVS R2, #1
            ctx.R2 = ((uint)((int)(1u)));  // =0x1
            // 802d5d8: MOVS R1, #0x90
            ctx.R1 = ((uint)((int)(144u)));  // =0x90
            // 802d5da: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d5dc: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d5de: LDR R0, [PC, #80]
            ctx.R0 = ((135088496u));  // =0x80a7e70
            // 802d5e0: LDR R0, [R0]
            ctx.R0 = Loads.Word(ctx.R0, 563224978u);
            // 802d5e2: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d5e4: MOVS R1, #0x92
            ctx.R1 = ((uint)((int)(146u)));  // =0x92
            // 802d5e6: LSLS R1, R1, #1
            ctx.R1 = ctx.R1 << 1;
            // 802d5e8: ADD R1, R12
            ctx.R1 = ctx.R1 + ctx.R12;
            // 802d5ea: MOVS R0, #5
            ctx.R0 = ((uint)((int)(5u)));  // =0x5
            // 802d5ec: STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
            // 802d5ee: MOVS R7, #2
            ctx.R7 = ((uint)((int)(2u)));  // =0x2
            // 802d5f0: MOVS R0, #0x94
            ctx.R0 = ((uint)((int)(148u)));  // =0x94
            // 802d5f2: LSLS R0, R0, #1
            ctx.R0 = ctx.R0 << 1;
            // 802d5f4: ADD R0, R12
            ctx.R0 = ctx.R0 + ctx.R12;
            // 802d5f6: STR R3, [R0]
            Memory.Write32(ctx.R0, ctx.R3);
            // 802d5f8: MOVS R0, #0x96
            ctx.R0 = ((uint)((int)(150u)));  // =0x96
            // 802d5fa: LSLS R0, R0, #1
            ctx.R0 = ctx.R0 << 1;
            // 802d5fc: ADD R0, R12
            ctx.R0 = ctx.R0 + ctx.R12;
            // 802d5fe: STR R2, [R0]
            Memory.Write32(ctx.R0, ctx.R2);
            // 802d600: MOVS R6, #0
            ctx.R6 = ((uint)((int)(0u)));  // =0
            // 802d602: MOVS R3, #0x8E
            ctx.R3 = ((uint)((int)(142u)));  // =0x8e
            // 802d604: LSLS R3, R3, #1
            ctx.R3 = ctx.R3 << 1;
            // 802d606: ADD R3, R12
            ctx.R3 = ctx.R3 + ctx.R12;
            // 802d608: MOV R0, R12
            ctx.R0 = ((uint)(ctx.R12));
            // 802d60a: ADDS R2, R0, R5
            ctx.R2 = ctx.R0 + ctx.R5;
            // This scans two entries (R7 = 2), with R6 as the index. R2 walks halfwords from
            // base+0x198 in steps of 2. R3 walks the second word of each 8-byte entry, starting at
            // base+0x11C (0x8E<<1), whose values are 2 and 5.
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Scheduler/interrupt check
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // 802d60c: LDRH R0, [R2]
                    ctx.R0 = Loads.Halfword(ctx.R2, 3506753796u);
                    // 802d610: test R0 for zero
                    ctx.Z = ctx.R0 == 0u;
                    // 802d612: skip the entry when non-zero
                    if (!ctx.Z)
                    {
                        // A non-zero halfword rejects the entry without looking at its value.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // Branch taken
                    }
                    else
                    {
                        // With a zero halfword, the entry's value is compared with the stored
                        // selection at base+0x6C.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        // 802d614: LDR R1, [R3]
                        ctx.R1 = Loads.Word(ctx.R3, 1860726504u);
                        // 802d616: MOV R5, R12
                        ctx.R5 = ((uint)(ctx.R12));
                        // 802d618: LDR R0, [R5, #0x6C]
                        ctx.R0 = Loads.Word(ctx.R5 + 108u, 3490172935u);
                        // 802d61a: CMP R1, R0
                        {
                            // These are standard CMP flags. Only Z decides the exit here.
                            uint _a = ctx.R1, _b = ctx.R0, _r = _a - _b;
                            ctx.N = (int)_r < 0; ctx.Z = _r == 0u; ctx.C = _a >= _b;
                            ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
                        }
                        // 802d61c: BEQ 0x802d63a
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // Branch taken
                            // A match leaves base+0x6C untouched and goes straight to the
                            // epilogue.
                            goto L_802D63A;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // 802d61e: ADDS R3, #8
                    ctx.R3 = ctx.R3 + 8u;
                    // 802d620: ADDS R2, #2
                    ctx.R2 = ctx.R2 + 2u;
                    // 802d622: ADDS R6, #1
                    ctx.R6 = ctx.R6 + 1u;
                    // 802d624: CMP R6, R7
                    {
                        // A signed less-than means N != V. With R7 = 2, the loop repeats only
                        // after the first entry (R6 = 1) and falls out at R6 = 2.
                        uint _a = ctx.R6, _b = ctx.R7, _r = _a - _b;
                        ctx.N = (int)_r < 0; ctx.C = _a >= _b;
                        ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0;
                    }
                    // 802d626: BLT 0x802d60c
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // Branch taken
                        continue;
                    }
                    break;
            }
            // This is reached only when neither entry was accepted.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
            // 802d628: LDR R1, [R4]
            ctx.R1 = Loads.Word(ctx.R4, 1724409544u);
            // 802d62a: MOVS R0, #2
            {
                // The selection is reset to 2, which is the value of entry 0. The pointer is
                // re-read through R4 rather than reusing R12.
                uint _r = 2u;
                ctx.N = (int)_r < 0; ctx.Z = _r == 0u;
                ctx.R0 = _r;
            }
            // 802d62e: STR R0, [R1, #0x6C]
            Memory.Write32(ctx.R1 + 108u, ctx.R0);
// Both the matched path and the reset path join here.
L_802D63A:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // POP {R4-R7}
                var sp = ctx.R13;
                // Registers are restored in push order from SP..SP+12. The saved LR at SP+16 is
                // popped separately below.
                ctx.R4 = Memory.Read32(sp, 1191200512u);
                ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
                ctx.R6 = Memory.Read32(sp + 8, 1191200512u);
                ctx.R7 = Memory.Read32(sp + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
                // This step covers the four restored registers. The extra 4 for PC follows.
                ctx.R13 = sp + 16;
            }
            {
                // POP {PC}
                ctx.R0 = Memory.Read32(ctx.R13, 3002643192u);
                ctx.R13 = ctx.R13 + 4;
                uint target = ctx.R0;
                // Bit 0 of the popped word selects the Thumb or ARM timing for the jump.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // The usual case is a return to the caller recorded at entry, which is a plain
                // return.
                if ((target & ~1u) != returnAddr)
                {
                    // A target inside this routine's own span (0x802D5A6..0x802D63B) cannot be
                    // entered mid-body, so it is raised as an error.
                    if ((target & ~1u) >= 134403494u && (target & ~1u) <= 134403643u)
                    {
                        throw Recomp.JumpError("sub_802D5A4", 134403630, target);
                    }
                    // Any other target is dispatched through the indirect-jump handler before this
                    // method returns.
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }
    }
}
