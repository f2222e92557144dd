using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Per-frame update for the object in r0. r1 is an optional pointer that receives the
        /// screen x and y when the object is drawn. r2 points to x and y words with 8 fractional
        /// bits, and r3 is a vertical offset in the same format. Returns 1 in r0 when drawn at its
        /// screen position, else 0. r4 to r10 are restored on exit.
        /// </summary>
        public static void sub_80A7094(RecompContext ctx)
        {
            // This is the caller's return address with the Thumb bit cleared. It is compared with
            // the popped target at the end to choose between a plain return and an indirect jump.
            uint _a = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 4, 5, 4, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint t7 = ctx.R13;
            uint t9 = t7 - 20u;
            Memory.Write32(t9, ctx.R4);
            Memory.Write32(t9 + 4u, ctx.R5);
            Memory.Write32(t9 + 8u, ctx.R6);
            Memory.Write32(t9 + 12u, ctx.R7);
            Memory.Write32(t9 + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t9, 5);
            ctx.R13 = t7 - 20u; // push {r4, r5, r6, r7, lr}
            // Thumb push cannot name r8 to r10, so they are moved to low registers first. The
            // epilogue reverses this.
            ctx.R7 = ctx.R10; // mov r7, r10
            ctx.R6 = ctx.R9; // mov r6, r9
            ctx.R5 = ctx.R8; // mov r5, r8
            uint t8 = ctx.R13;
            uint t10 = t8 - 12u;
            Memory.Write32(t10, ctx.R5);
            Memory.Write32(t10 + 4u, ctx.R6);
            Memory.Write32(t10 + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t10, 3);
            ctx.R13 = t8 - 12u; // push {r5, r6, r7}
            // This reserves 64 bytes of locals. sp+0 and sp+4 are stack arguments to
            // DoAxFrame_800558C, sp+8 holds the template, sp+0x14 to sp+0x3B is the block for
            // sub_800E890, and sp+0x3C holds the fourth argument.
            ctx.R13 -= 64u; // sub sp, #0x40
            ctx.R7 = ctx.R0; // mov r7, r0
            ctx.R10 = ctx.R1; // mov r10, r1
            ctx.R8 = ctx.R2; // mov r8, r2
            // r3 is reused below, so the fourth argument is kept at sp+0x3C for the range check.
            Memory.Write32(ctx.R13 + 60u, ctx.R3); // str r3, [sp, #0x3c]
            // The position is copied into +0x74 and +0x78 and +0x7C is zeroed before any early
            // exit, so this happens on every call.
            ctx.R0 = Loads.Word(ctx.R2, 1735944056u); // ldr r0, [r2]
            ctx.R1 = Loads.Word(ctx.R2 + 4u, 1740203961u); // ldr r1, [r2, #4]
            Memory.Write32(ctx.R7 + 116u, ctx.R0); // str r0, [r7, #0x74]
            Memory.Write32(ctx.R7 + 120u, ctx.R1); // str r1, [r7, #0x78]
            ctx.R6 = 0x00000000u; // movs r6, #0
            Memory.Write32(ctx.R7 + 124u, ctx.R6); // str r6, [r7, #0x7c]
            ctx.R0 = ctx.R7;
            ctx.R0 += 0x50u; // adds r0, #0x50
            ctx.R1 = Loads.Halfword(ctx.R0, 8388736u); // ldrh r1, [r0]
            ctx.R0 = 0x00000080u; // movs r0, #0x80
            // 0x80 << 2 builds 0x200, which is beyond the 8-bit immediate of movs. When this bit
            // is clear, effect handling is skipped.
            ctx.R0 <<= 2; // lsls r0, r0, #2
            ctx.R0 &= ctx.R1; // ands r0, r1
            uint _cond7 = ctx.R0;
            ctx.Z = _cond7 == 0;
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7172; } // beq 0x80A7172
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R4 = ctx.R7;
            ctx.R4 += 0x58u; // adds r4, #0x58
            ctx.R0 = 0x00000000u; // movs r0, #0
            ctx.R1 = (uint)Loads.SignedHalfword(ctx.R4 + ctx.R0, 3494957136u); // ldrsh r1, [r4, r0]
            uint _g1 = ctx.R1;
            ctx.Z = _g1 == 0;
            // An id of 0 at +0x58 means no effect request.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7172; } // beq 0x80A7172
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x000000E0u; // movs r0, #0xe0
            // 0xE0 << 1 = 0x1C0 (448). This id stops the current effect instead of starting one.
            ctx.R0 <<= 1; // lsls r0, r0, #1
            uint _diff8 = ctx.R1 - ctx.R0;
            ctx.Z = _diff8 == 0;
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A70EC; } // bne 0x80A70EC
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R7 + 0x5Cu, 1114456685u); // ldr r0, [r7, #0x5c]
            ctx.R5 = 0x00000001u; // movs r5, #1
            ctx.R5 = (uint)(0 - ctx.R5); // negs r5, r5
            uint _lhs9 = ctx.R0;
            uint _rhs9 = ctx.R5;
            uint _diff9 = _lhs9 - _rhs9;
            ctx.N = (int)_diff9 < 0;
            ctx.Z = _diff9 == 0;
            ctx.C = _lhs9 >= _rhs9;
            ctx.V = (int)((_lhs9 ^ _rhs9) & (_lhs9 ^ _diff9)) < 0;
            // A handle of -1 means there is nothing to stop, so sub_800DC14 is skipped. The id at
            // +0x58 is cleared either way.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A70E8; } // beq 0x80A70E8
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl sub_800DC14
            ctx.R14 = 134901991u;
            Funcs.sub_800DC14(ctx);
            // LR gets the return address with the Thumb bit set, and the resume check uses the
            // same address without it. If the callee is unwinding and resuming fails, this routine
            // ends at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134901990u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write32(ctx.R7 + 0x5Cu, ctx.R5); // str r5, [r7, #0x5c]
        l_80A70E8:;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            // r6 still holds the 0 set before the flag test, so this clears the request id.
            Memory.Write16(ctx.R4, unchecked((ushort)ctx.R6)); // strh r6, [r4]
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_80A7172; // b 0x80A7172
        l_80A70EC:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R7 + 0x5Cu, 1112097353u); // ldr r0, [r7, #0x5c]
            ctx.R1 = 0x00000001u; // movs r1, #1
            ctx.R1 = (uint)(0 - ctx.R1); // negs r1, r1
            ctx.R9 = ctx.R1; // mov r9, r1
            uint _lhs10 = ctx.R0;
            uint _rhs10 = ctx.R9;
            uint _diff10 = _lhs10 - _rhs10;
            ctx.N = (int)_diff10 < 0;
            ctx.Z = _diff10 == 0;
            ctx.C = _lhs10 >= _rhs10;
            ctx.V = (int)((_lhs10 ^ _rhs10) & (_lhs10 ^ _diff10)) < 0;
            // With no active handle a new effect is started. Otherwise the current one is polled
            // through sub_800E9E4.
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7160; } // bne 0x80A7160
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 2, 2);
            ctx.R1 = ctx.R13 + 8u; // add r1, sp, #8
            ctx.R0 = 0x081178E0u; // ldr r0, =0x81178E0
            uint _r0_80A70FC = ctx.R0;
            uint _l80A70FC = _r0_80A70FC;
            // The 12-byte template from 0x81178E0 is staged at sp+8 before the two calls and
            // copied into the block afterwards.
            ctx.R2 = Memory.Read32(_l80A70FC, 553656576u);
            ctx.R3 = Memory.Read32(_l80A70FC + 4u, 553656576u);
            ctx.R5 = Memory.Read32(_l80A70FC + 8u, 553656576u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_l80A70FC, 3); // ldmia r0!, {r2, r3, r5}
            ctx.R0 = _r0_80A70FC + 12u;
            uint _r1_80A70FE = ctx.R1;
            uint _l80A70FE = _r1_80A70FE;
            Memory.Write32(_l80A70FE, ctx.R2);
            Memory.Write32(_l80A70FE + 4u, ctx.R3);
            Memory.Write32(_l80A70FE + 8u, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_l80A70FE, 3); // stmia r1!, {r2, r3, r5}
            ctx.R1 = _r1_80A70FE + 12u;
            uint _m11 = 0x00000000u; // movs r1, #0
            ctx.N = (int)_m11 < 0;
            ctx.Z = _m11 == 0;
            ctx.R1 = _m11;
            ctx.R0 = (uint)Loads.SignedHalfword(ctx.R4 + ctx.R1, 4272619178u); // ldrsh r0, [r4, r1]
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl sub_800EE5C
            ctx.R14 = 134902025u;
            Funcs.sub_800EE5C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902024u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl sub_800EF64
            ctx.R14 = 134902029u;
            Funcs.sub_800EF64(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902028u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 4, 2, 3);
            // The block at sp+0x14 goes to sub_800E890 by pointer. It holds words at +0, +4 and
            // +8, then halfwords x, y, 0 and 0 at +0xC through +0x12, then -1 at +0x14 and 0 at
            // +0x18. The 12-byte template copied to sp+0x30 lands at +0x1C. The block ends at
            // sp+0x3C, just below the saved fourth argument, so it has no room to grow.
            ctx.R2 = ctx.R13 + 20u; // add r2, sp, #0x14
            ctx.R3 = 0x00000000u; // movs r3, #0
            ctx.R0 = (uint)Loads.SignedHalfword(ctx.R4 + ctx.R3, 1616273494u); // ldrsh r0, [r4, r3]
            Memory.Write32(ctx.R13 + 20u, ctx.R0); // str r0, [sp, #0x14]
            Memory.Write32(ctx.R2 + 4u, ctx.R6); // str r6, [r2, #4]
            ctx.R0 = ctx.R7;
            ctx.R0 += 0x5Au; // adds r0, #0x5a
            // The byte at +0x5A is sign-extended, so 0xFF becomes -1 and 0x7F stays 127.
            ctx.R0 = Memory.Read8(ctx.R0, 369104384u); // ldrb r0, [r0]
            ctx.R0 <<= 24; // lsls r0, r0, #0x18
            ctx.R0 = (uint)((int)ctx.R0 >> 24); // asrs r0, r0, #0x18
            Memory.Write32(ctx.R2 + 8u, ctx.R0); // str r0, [r2, #8]
            // r4 is reused for the position pointer here. The common label reloads what it needs.
            ctx.R4 = ctx.R8; // mov r4, r8
            ctx.R0 = Loads.Word(ctx.R4, 3657488896u); // ldr r0, [r4]
            uint _s11 = ctx.R0;
            uint _su11 = 0x00000000u;
            uint _d11 = _s11 - _su11;
            ctx.N = (int)_d11 < 0;
            ctx.V = (int)((_s11 ^ _su11) & (_s11 ^ _d11)) < 0;
            if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A712C; } // bge 0x80A712C
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Adding 0xFF to a negative value before the arithmetic shift makes the divide by 256
            // truncate toward zero. For example, -384 becomes -129 and shifts to -1, where a plain
            // shift would give -2. Positive values shift unchanged.
            ctx.R0 = ctx.R0 + 0xFFu; // adds r0, #0xff
        l_80A712C:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            ctx.R0 = (uint)((int)ctx.R0 >> 8); // asrs r0, r0, #8
            Memory.Write16(ctx.R2 + 12u, unchecked((ushort)ctx.R0)); // strh r0, [r2, #0xc]
            ctx.R5 = ctx.R8; // mov r5, r8
            ctx.R0 = Loads.Word(ctx.R5 + 4u, 3657488896u); // ldr r0, [r5, #4]
            uint _s12 = ctx.R0;
            uint _su12 = 0x00000000u;
            uint _d12 = _s12 - _su12;
            ctx.N = (int)_d12 < 0;
            ctx.V = (int)((_s12 ^ _su12) & (_s12 ^ _d12)) < 0;
            if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A713A; } // bge 0x80A713A
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 + 0xFFu; // adds r0, #0xff
        l_80A713A:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 4, 1);
            ctx.R0 = (uint)((int)ctx.R0 >> 8); // asrs r0, r0, #8
            Memory.Write16(ctx.R2 + 14u, unchecked((ushort)ctx.R0)); // strh r0, [r2, #0xe]
            Memory.Write16(ctx.R2 + 16u, unchecked((ushort)ctx.R6)); // strh r6, [r2, #0x10]
            Memory.Write16(ctx.R2 + 18u, unchecked((ushort)ctx.R6)); // strh r6, [r2, #0x12]
            ctx.R0 = ctx.R9; // mov r0, r9
            // r9 still holds -1 from the handle check.
            Memory.Write32(ctx.R2 + 20u, ctx.R0); // str r0, [r2, #0x14]
            Memory.Write32(ctx.R2 + 24u, ctx.R6); // str r6, [r2, #0x18]
            ctx.R1 = ctx.R13 + 48u; // add r1, sp, #0x30
            ctx.R0 = ctx.R13 + 8u; // add r0, sp, #8
            uint _r0_80A714C = ctx.R0;
            uint _l80A714C = _r0_80A714C;
            ctx.R3 = Memory.Read32(_l80A714C, 470817808u);
            ctx.R4 = Memory.Read32(_l80A714C + 4u, 470817808u);
            ctx.R5 = Memory.Read32(_l80A714C + 8u, 470817808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_l80A714C, 3); // ldmia r0!, {r3, r4, r5}
            ctx.R0 = _r0_80A714C + 12u;
            uint _r1_80A714E = ctx.R1;
            uint _l80A714E = _r1_80A714E;
            Memory.Write32(_l80A714E, ctx.R3);
            Memory.Write32(_l80A714E + 4u, ctx.R4);
            Memory.Write32(_l80A714E + 8u, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_l80A714E, 3); // stmia r1!, {r3, r4, r5}
            ctx.R1 = _r1_80A714E + 12u;
            uint _s13 = ctx.R2;
            uint _su13 = 0x00000000u;
            uint _d13 = _s13 + _su13;
            ctx.N = (int)_d13 < 0;
            ctx.Z = _d13 == 0;
            ctx.C = _d13 < _s13;
            ctx.V = (int)((_s13 ^ _d13) & (_su13 ^ _d13)) < 0;
            ctx.R0 = _d13; // adds r0, r2, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl sub_800E890
            ctx.R14 = 134902103u;
            Funcs.sub_800E890(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902102u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            // +0x5C holds the effect handle, with -1 meaning none. A new effect is started only
            // when it is -1. It is set back to -1 after sub_800DC14 is called, or when sub_800E9E4
            // returns 0 in its low byte.
            Memory.Write32(ctx.R7 + 0x5Cu, ctx.R0); // str r0, [r7, #0x5c]
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_80A7172; // b 0x80A7172
        l_80A7160:;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl sub_800E9E4
            ctx.R14 = 134902117u;
            Funcs.sub_800E9E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902116u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Only the low byte of sub_800E9E4's result is tested. When it is 0, the handle is
            // reset to -1 and the id cleared, with r0 supplying the 0.
            ctx.R0 <<= 24; // lsls r0, r0, #0x18
            ctx.R0 >>= 24; // lsrs r0, r0, #0x18
            uint _cond14 = ctx.R0;
            ctx.Z = _cond14 == 0;
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7172; } // bne 0x80A7172
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 1, 0);
            ctx.R1 = ctx.R9; // mov r1, r9
            Memory.Write32(ctx.R7 + 0x5Cu, ctx.R1); // str r1, [r7, #0x5c]
            Memory.Write16(ctx.R4, unchecked((ushort)ctx.R0)); // strh r0, [r4]
        l_80A7172:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R7;
            ctx.R0 += 0x52u; // adds r0, #0x52
            ctx.R2 = 0x00000000u; // movs r2, #0
            ctx.R0 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R2, 3679574865u); // ldrsh r0, [r0, r2]
            uint _lhs15 = ctx.R0;
            uint _rhs15 = 0x00000000u;
            uint _diff15 = _lhs15 - _rhs15;
            ctx.N = (int)_diff15 < 0;
            ctx.C = _lhs15 >= _rhs15;
            ctx.V = (int)((_lhs15 ^ _rhs15) & (_lhs15 ^ _diff15)) < 0;
            // A negative halfword at +0x52 returns 0 without drawing and without the out-of-range
            // cleanup.
            if (ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7222; } // blt 0x80A7222
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
            ctx.R0 = ctx.R7;
            ctx.R0 += 0x50u; // adds r0, #0x50
            ctx.R4 = Loads.Halfword(ctx.R0, 1075855392u); // ldrh r4, [r0]
            ctx.R0 = 0x00000040u; // movs r0, #0x40
            ctx.R0 &= ctx.R4; // ands r0, r4
            ctx.R0 <<= 16; // lsls r0, r0, #0x10
            ctx.R0 >>= 16; // lsrs r0, r0, #0x10
            // The masked bit is kept in r9. If it is set, the routine returns 0 without drawing.
            ctx.R9 = ctx.R0; // mov r9, r0
            uint _lhs16 = ctx.R0;
            uint _rhs16 = 0x00000000u;
            uint _diff16 = _lhs16 - _rhs16;
            ctx.Z = _diff16 == 0;
            ctx.C = _lhs16 >= _rhs16;
            ctx.V = (int)((_lhs16 ^ _rhs16) & (_lhs16 ^ _diff16)) < 0;
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7222; } // bne 0x80A7222
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R3 = ctx.R8; // mov r3, r8
            ctx.R1 = Loads.Word(ctx.R3, 3657488896u); // ldr r1, [r3]
            uint _s22 = ctx.R1;
            uint _su22 = 0x00000000u;
            uint _d22 = _s22 - _su22;
            ctx.N = (int)_d22 < 0;
            ctx.V = (int)((_s22 ^ _su22) & (_s22 ^ _d22)) < 0;
            if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A719C; } // bge 0x80A719C
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R1 = ctx.R1 + 0xFFu; // adds r1, #0xff
        l_80A719C:;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R1 = (uint)((int)ctx.R1 >> 8); // asrs r1, r1, #8
            // The words at 0x2039DD8 and +4 are subtracted after the shift, so they are whole
            // pixels. r5 and r6 end up as screen x and y.
            ctx.R2 = 0x02039DD8u; // ldr r2, =0x2039DD8
            ctx.R0 = Loads.Word(ctx.R2, 1178682945u); // ldr r0, [r2]
            ctx.R5 = ctx.R1 - ctx.R0; // subs r5, r1, r0
            ctx.R1 = ctx.R8; // mov r1, r8
            ctx.R0 = Loads.Word(ctx.R1 + 4u, 3657488896u); // ldr r0, [r1, #4]
            uint _s24 = ctx.R0;
            uint _su24 = 0x00000000u;
            uint _d24 = _s24 - _su24;
            ctx.N = (int)_d24 < 0;
            ctx.V = (int)((_s24 ^ _su24) & (_s24 ^ _d24)) < 0;
            if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A71AE; } // bge 0x80A71AE
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 + 0xFFu; // adds r0, #0xff
        l_80A71AE:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R1 = (uint)((int)ctx.R0 >> 8); // asrs r1, r0, #8
            ctx.R0 = Loads.Word(ctx.R2 + 4u, 2601491215u); // ldr r0, [r2, #4]
            ctx.R6 = ctx.R1 - ctx.R0; // subs r6, r1, r0
            // This reloads the saved fourth argument. It is divided the same way and subtracted
            // from screen y, giving the drawing y in r8.
            ctx.R3 = Loads.Word(ctx.R13 + 60u, 3657488896u); // ldr r3, [sp, #0x3c]
            uint _s25 = ctx.R3;
            uint _su25 = 0x00000000u;
            uint _d25 = _s25 - _su25;
            ctx.N = (int)_d25 < 0;
            ctx.V = (int)((_s25 ^ _su25) & (_s25 ^ _d25)) < 0;
            if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A71BC; } // bge 0x80A71BC
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R3 = ctx.R3 + 0xFFu; // adds r3, #0xff
        l_80A71BC:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 1, 0, 1);
            ctx.R0 = (uint)((int)ctx.R3 >> 8); // asrs r0, r3, #8
            ctx.R0 = ctx.R6 - ctx.R0; // subs r0, r6, r0
            // From here r8 no longer points to the position; it holds the drawing y until the
            // epilogue restores it.
            ctx.R8 = ctx.R0; // mov r8, r0
            ctx.R1 = ctx.R5;
            // The unsigned compare below accepts x from -64 through 303 in one test. -64 + 64 = 0
            // and 303 + 64 = 367 pass. -65 wraps to 0xFFFFFFFF and 304 gives 368, and both are
            // above 0x16F.
            ctx.R1 += 64u; // adds r1, #0x40
            ctx.R0 = 0x0000016Fu; // ldr r0, =0x16F
            uint _lhs26 = ctx.R1;
            uint _rhs26 = ctx.R0;
            uint _diff26 = _lhs26 - _rhs26;
            ctx.Z = _diff26 == 0;
            ctx.C = _lhs26 >= _rhs26;
            if (ctx.C && !ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7274; } // bhi 0x80A7274
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x00000010u; // movs r0, #0x10
            ctx.R0 = (uint)(0 - ctx.R0); // negs r0, r0
            uint _lhs27 = ctx.R6;
            uint _rhs27 = ctx.R0;
            uint _diff27 = _lhs27 - _rhs27;
            ctx.N = (int)_diff27 < 0;
            ctx.V = (int)((_lhs27 ^ _rhs27) & (_lhs27 ^ _diff27)) < 0;
            // r0 stays -16 for the second lower bound below. Screen y and drawing y must both lie
            // in -16 through 207.
            if (ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7274; } // blt 0x80A7274
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _lhs28 = ctx.R6;
            uint _rhs28 = 0x000000CFu;
            uint _diff28 = _lhs28 - _rhs28;
            ctx.N = (int)_diff28 < 0;
            ctx.Z = _diff28 == 0;
            ctx.V = (int)((_lhs28 ^ _rhs28) & (_lhs28 ^ _diff28)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7274; } // bgt 0x80A7274
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _lhs29 = ctx.R8;
            uint _rhs29 = ctx.R0;
            uint _diff29 = _lhs29 - _rhs29;
            ctx.N = (int)_diff29 < 0;
            ctx.V = (int)((_lhs29 ^ _rhs29) & (_lhs29 ^ _diff29)) < 0;
            if (ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7274; } // blt 0x80A7274
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R2 = ctx.R8; // mov r2, r8
            uint _lhs30 = ctx.R2;
            uint _rhs30 = 0x000000CFu;
            uint _diff30 = _lhs30 - _rhs30;
            ctx.N = (int)_diff30 < 0;
            ctx.Z = _diff30 == 0;
            ctx.V = (int)((_lhs30 ^ _rhs30) & (_lhs30 ^ _diff30)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7274; } // bgt 0x80A7274
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x00000010u; // movs r0, #0x10
            ctx.R0 &= ctx.R4; // ands r0, r4
            uint _cond31 = ctx.R0;
            ctx.Z = _cond31 == 0;
            // When flag bit 0x10 and bit 0 of the halfword at 0x2039DCC are both set, the frame is
            // drawn at 0x130, 0xD0 (304, 208) and the call returns 0. Those coordinates are one
            // past the largest x and y the range check accepts. Otherwise the frame is drawn at
            // its screen position.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7234; } // beq 0x80A7234
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x02039DCCu; // ldr r0, =0x2039DCC
            ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u); // ldrh r1, [r0]
            ctx.R0 = 0x00000001u; // movs r0, #1
            ctx.R0 &= ctx.R1; // ands r0, r1
            uint _cond32 = ctx.R0;
            ctx.Z = _cond32 == 0;
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7234; } // beq 0x80A7234
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint _lhs33 = ctx.R7;
            uint _rhs33 = 0x00000000u;
            uint _diff33 = _lhs33 + _rhs33;
            ctx.C = _diff33 < _lhs33;
            ctx.V = (int)((_lhs33 ^ _diff33) & (_rhs33 ^ _diff33)) < 0;
            ctx.R0 = _diff33; // adds r0, r7, #0
            uint _m33 = 0x00000000u; // movs r1, #0
            ctx.N = (int)_m33 < 0;
            ctx.Z = _m33 == 0;
            ctx.R1 = _m33;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl sub_80A72B8
            ctx.R14 = 134902271u;
            Funcs.sub_80A72B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902270u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 1, 2, 1, 1);
            ctx.R1 = 0x00000098u; // movs r1, #0x98
            // 0x98 << 1 = 0x130 (304).
            ctx.R1 <<= 1; // lsls r1, r1, #1
            ctx.R0 = ctx.R7;
            ctx.R0 += 0x68u; // adds r0, #0x68
            ctx.R0 = Loads.Halfword(ctx.R0, 473439288u); // ldrh r0, [r0]
            Memory.Write32(ctx.R13, ctx.R0); // str r0, [sp]
            ctx.R0 = ctx.R7;
            ctx.R0 += 0x3Cu; // adds r0, #0x3c
            Memory.Write32(ctx.R13 + 4u, ctx.R0); // str r0, [sp, #4]
            uint _lhs34 = ctx.R7;
            uint _rhs34 = 0x00000000u;
            uint _diff34 = _lhs34 + _rhs34;
            ctx.C = _diff34 < _lhs34;
            ctx.V = (int)((_lhs34 ^ _diff34) & (_rhs34 ^ _diff34)) < 0;
            ctx.R0 = _diff34; // adds r0, r7, #0
            ctx.R2 = 0x000000D0u; // movs r2, #0xd0
            uint _m34 = 0x00000000u; // movs r3, #0
            ctx.N = (int)_m34 < 0;
            ctx.Z = _m34 == 0;
            ctx.R3 = _m34;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl DoAxFrame_800558C
            ctx.R14 = 134902299u;
            Funcs.DoAxFrame_800558C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902298u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
            ctx.R0 = ctx.R7;
            uint _lhs35 = ctx.R0;
            uint _rhs35 = 0x00000070u;
            uint _diff35 = _lhs35 + _rhs35;
            ctx.C = _diff35 < _lhs35;
            ctx.V = (int)((_lhs35 ^ _diff35) & (_rhs35 ^ _diff35)) < 0;
            ctx.R0 = _diff35; // adds r0, #0x70
            ctx.R3 = ctx.R9; // mov r3, r9
            // r9 is 0 on this path because bit 0x40 was clear, so this store clears the byte at
            // +0x70.
            Memory.Write8(ctx.R0, unchecked((byte)ctx.R3)); // strb r3, [r0]
        l_80A7222:;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The out-of-range path branches back to this label, so pending scheduler events are
            // serviced here as well.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _m36 = 0x00000000u; // movs r0, #0
            ctx.N = (int)_m36 < 0;
            ctx.Z = _m36 == 0;
            ctx.R0 = _m36;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_80A72A6; // b 0x80A72A6
        l_80A7234:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R4 = ctx.R7;
            ctx.R4 += 0x70u; // adds r4, #0x70
            ctx.R1 = Memory.Read8(ctx.R4, 4026593280u); // ldrb r1, [r4]
            uint _lhs37 = ctx.R7;
            uint _rhs37 = 0x00000000u;
            uint _diff37 = _lhs37 + _rhs37;
            ctx.N = (int)_diff37 < 0;
            ctx.Z = _diff37 == 0;
            ctx.C = _diff37 < _lhs37;
            ctx.V = (int)((_lhs37 ^ _diff37) & (_rhs37 ^ _diff37)) < 0;
            ctx.R0 = _diff37; // adds r0, r7, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl sub_80A72B8
            ctx.R14 = 134902337u;
            Funcs.sub_80A72B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902336u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 1, 3, 1, 2);
            ctx.R0 = ctx.R7;
            ctx.R0 += 0x6Au; // adds r0, #0x6a
            ctx.R1 = 0x00000000u; // movs r1, #0
            ctx.R3 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R1, 939669506u); // ldrsh r3, [r0, r1]
            // The last register argument is the halfword at +0x6A plus screen y without the
            // vertical offset, while r2 carries the offset drawing y.
            ctx.R3 += ctx.R6; // adds r3, r3, r6
            ctx.R0 -= 2u; // subs r0, #2
            ctx.R0 = Loads.Halfword(ctx.R0, 473439288u); // ldrh r0, [r0]
            Memory.Write32(ctx.R13, ctx.R0); // str r0, [sp]
            ctx.R0 = ctx.R7;
            ctx.R0 += 0x3Cu; // adds r0, #0x3c
            Memory.Write32(ctx.R13 + 4u, ctx.R0); // str r0, [sp, #4]
            ctx.R0 = ctx.R7;
            uint _lhs38 = ctx.R5;
            uint _rhs38 = 0x00000000u;
            uint _diff38 = _lhs38 + _rhs38;
            ctx.N = (int)_diff38 < 0;
            ctx.Z = _diff38 == 0;
            ctx.C = _diff38 < _lhs38;
            ctx.V = (int)((_lhs38 ^ _diff38) & (_rhs38 ^ _diff38)) < 0;
            ctx.R1 = _diff38; // adds r1, r5, #0
            ctx.R2 = ctx.R8; // mov r2, r8
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl DoAxFrame_800558C
            ctx.R14 = 134902369u;
            Funcs.DoAxFrame_800558C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902368u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            ctx.R0 = 0x00000000u; // movs r0, #0
            // +0x70 is cleared after every draw, so the value passed to sub_80A72B8 is used once.
            Memory.Write8(ctx.R4, unchecked((byte)ctx.R0)); // strb r0, [r4]
            ctx.R2 = ctx.R10; // mov r2, r10
            uint _lhs39 = ctx.R2;
            uint _rhs39 = 0x00000000u;
            uint _diff39 = _lhs39 - _rhs39;
            ctx.Z = _diff39 == 0;
            ctx.C = _lhs39 >= _rhs39;
            ctx.V = (int)((_lhs39 ^ _rhs39) & (_lhs39 ^ _diff39)) < 0;
            // The r1 argument may be null. The screen position is stored only when it is nonzero.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7270; } // beq 0x80A7270
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 1, 0);
            ctx.R3 = ctx.R10; // mov r3, r10
            Memory.Write32(ctx.R3, ctx.R5); // str r5, [r3]
            Memory.Write32(ctx.R3 + 4u, ctx.R6); // str r6, [r3, #4]
        l_80A7270:;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _m40 = 0x00000001u; // movs r0, #1
            ctx.N = (int)_m40 < 0;
            ctx.Z = _m40 == 0;
            ctx.R0 = _m40;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_80A72A6; // b 0x80A72A6
        l_80A7274:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R4 = ctx.R7;
            ctx.R4 += 0x70u; // adds r4, #0x70
            ctx.R0 = Memory.Read8(ctx.R4, 3503411409u); // ldrb r0, [r4]
            uint _lhs41 = ctx.R0;
            uint _rhs41 = 0x00000000u;
            uint _diff41 = _lhs41 - _rhs41;
            ctx.Z = _diff41 == 0;
            ctx.C = _lhs41 >= _rhs41;
            ctx.V = (int)((_lhs41 ^ _rhs41) & (_lhs41 ^ _diff41)) < 0;
            // A nonzero byte at +0x70 while out of range gets one more sub_80A72B8 call with 1 and
            // a draw at 304, 208, and then the byte is cleared. A zero byte returns 0 with nothing
            // drawn.
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto l_80A7222; } // beq 0x80A7222
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint _lhs42 = ctx.R7;
            uint _rhs42 = 0x00000000u;
            uint _diff42 = _lhs42 + _rhs42;
            ctx.C = _diff42 < _lhs42;
            ctx.V = (int)((_lhs42 ^ _diff42) & (_rhs42 ^ _diff42)) < 0;
            ctx.R0 = _diff42; // adds r0, r7, #0
            uint _m42 = 0x00000001u; // movs r1, #1
            ctx.N = (int)_m42 < 0;
            ctx.Z = _m42 == 0;
            ctx.R1 = _m42;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl sub_80A72B8
            ctx.R14 = 134902407u;
            Funcs.sub_80A72B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902406u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 1, 2, 1, 1);
            ctx.R1 = 0x00000098u; // movs r1, #0x98
            ctx.R1 <<= 1; // lsls r1, r1, #1
            ctx.R0 = ctx.R7;
            ctx.R0 += 0x68u; // adds r0, #0x68
            ctx.R0 = Loads.Halfword(ctx.R0, 473439288u); // ldrh r0, [r0]
            Memory.Write32(ctx.R13, ctx.R0); // str r0, [sp]
            ctx.R0 = ctx.R7;
            ctx.R0 += 0x3Cu; // adds r0, #0x3c
            Memory.Write32(ctx.R13 + 4u, ctx.R0); // str r0, [sp, #4]
            uint _lhs43 = ctx.R7;
            uint _rhs43 = 0x00000000u;
            uint _diff43 = _lhs43 + _rhs43;
            ctx.C = _diff43 < _lhs43;
            ctx.V = (int)((_lhs43 ^ _diff43) & (_rhs43 ^ _diff43)) < 0;
            ctx.R0 = _diff43; // adds r0, r7, #0
            ctx.R2 = 0x000000D0u; // movs r2, #0xd0
            uint _m43 = 0x00000000u; // movs r3, #0
            ctx.N = (int)_m43 < 0;
            ctx.Z = _m43 == 0;
            ctx.R3 = _m43;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl DoAxFrame_800558C
            ctx.R14 = 134902435u;
            Funcs.DoAxFrame_800558C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134902434u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            uint _m44 = 0x00000000u; // movs r0, #0
            ctx.N = (int)_m44 < 0;
            ctx.Z = _m44 == 0;
            ctx.R0 = _m44;
            Memory.Write8(ctx.R4, unchecked((byte)ctx.R0)); // strb r0, [r4]
        l_80A72A6:;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Restores r8 to r10 and then r4 to r7, the reverse of the prologue. The return target
            // is popped into r1 so r0 keeps the result.
            ctx.R13 = ctx.R13 + 64u; // add sp, #0x40
            uint _l58 = ctx.R13;
            uint _r58 = _l58;
            ctx.R3 = Memory.Read32(_r58, 1184974497u);
            ctx.R4 = Memory.Read32(_r58 + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(_r58 + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_r58, 3);
            ctx.R13 = _l58 + 12u; // pop {r3, r4, r5}
            ctx.R8 = ctx.R3; // mov r8, r3
            ctx.R9 = ctx.R4; // mov r9, r4
            ctx.R10 = ctx.R5; // mov r10, r5
            uint _l59 = ctx.R13;
            uint _r59 = _l59;
            ctx.R4 = Memory.Read32(_r59, 1191724808u);
            ctx.R5 = Memory.Read32(_r59 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(_r59 + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(_r59 + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_r59, 4);
            ctx.R13 = _l59 + 16u; // pop {r4, r5, r6, r7}
            uint _l60 = ctx.R13;
            uint _r60 = _l60;
            ctx.R1 = Memory.Read32(_r60, 0u);
            ctx.R13 = _l60 + 4u; // pop {r1}
            uint _target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);
            if ((_target & ~1u) != _a)
            {
                if ((_target & ~1u) - 0x080A7096u < 0x220u)
                {
                    // A return target inside this routine's own body, other than the caller's
                    // address, cannot be entered here, so it raises a jump error. Any target
                    // outside the body is dispatched as an indirect jump.
                    throw Recomp.JumpError("sub_80A7094", 134902452u, _target);
                }
                Recomp.IndirectJump(ctx, _target);
            }
        }
    }
}
