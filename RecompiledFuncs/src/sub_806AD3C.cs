using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_806AD3C(RecompContext ctx)
        {
            // The return address is captured before the prologue, with the Thumb bit cleared, so
            // the value popped at the end can be checked against it.
            uint savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 5, 3, 3, 1);

            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // 806AD3C: push {r4, r5, r6, r7, lr}
            {uint __R13_1 = ctx.R13;
            // Five words are stored from the lowest address up, r4 first and lr last, and sp drops
            // by 20. The pops at the end rely on this layout.
            uint __addr_1 = __R13_1 - (uint)(4*5);
            Memory.Write32(__addr_1 + 0, ctx.R4);
            Memory.Write32(__addr_1 + 4, ctx.R5);
            Memory.Write32(__addr_1 + 8, ctx.R6);
            Memory.Write32(__addr_1 + 12, ctx.R7);
            Memory.Write32(__addr_1 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_1, 5);
            ctx.R13 = __R13_1 - (uint)(4*5);}

            // 806AD3E: mov r7, r10
            ctx.R7 = ctx.R10;
            // 806AD40: mov r6, r9
            ctx.R6 = ctx.R9;
            // 806AD42: mov r5, r8
            ctx.R5 = ctx.R8;
            // 806AD44: push {r5, r6, r7}
            {uint __R13_2 = ctx.R13;
            uint __addr_2 = __R13_2 - (uint)(4*3);
            Memory.Write32(__addr_2 + 0, ctx.R5);
            Memory.Write32(__addr_2 + 4, ctx.R6);
            Memory.Write32(__addr_2 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_2, 3);
            ctx.R13 = __R13_2 - (uint)(4*3);}

            // 806AD46: ldr r4, =0xFFFFFDFC
            ctx.R4 = 0xFFFFFDFCu;
            // 806AD48: add sp, sp, r4
            ctx.R13 = ctx.R13 + ctx.R4;
            // 806AD4A: ldr r0, =0x203B418
            ctx.R0 = 0x0203B418u;
            // 806AD4C: ldr r0, [r0]
            ctx.R0 = Loads.Word(ctx.R0, 407115844u);
            // 806AD4E: ldr r1, =0x2F3C
            ctx.R1 = 0x2F3Cu;
            // 806AD50: add r4, r0, r1
            {uint _a = ctx.R0, _b = ctx.R1, _r = _a + _b;
            // r4 is the base pointer read from 0x203B418 plus 0x2F3C. It is the first of the
            // 20-byte records this routine fills, and it moves on by 0x14 per record.
            ctx.C = _r < _a;
            ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
            ctx.R4 = _r;}
            // 806AD52: mov r0, sp
            ctx.R0 = ctx.R13;
            // 806AD54: mov r1, #0
            ctx.R1 = 0x0u;
            // A Thumb mov with an immediate sets N and Z, so those flags are updated even though
            // no later code here reads them.
            ctx.N = ((int)0u) < 0; ctx.Z = 0u == 0;
            // 806AD56: bl SetMonsterSpawnsArray
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // sp was lowered by 0x204 (the 0xFFFFFDFC added above). The 0x200 bytes at sp take the
            // spawn entries, 8 bytes each, so 64 fit, and the count returned in r0 is kept at
            // sp+0x200. The return address has bit 0 set for Thumb state.
            ctx.R14 = 0x806AD5Bu;
            Funcs.SetMonsterSpawnsArray(ctx);
            // If the callee is unwinding and execution cannot resume after the call, the routine
            // returns at once. The stack and r4 to r10 are then left as they were at that point.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806AD5Au)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // 806AD5A: str r0, [sp, #0x200]
            Memory.Write32(ctx.R13 + (uint)(0x200), ctx.R0);
            // 806AD5C: mov r7, #0
            ctx.R7 = 0x0u;
            // 806AD5E: cmp r7, r0
            {uint _a = ctx.R7, _b = ctx.R0, _r = _a - _b;
            // Only N and V are computed because bge reads only those. A count of zero or below
            // (signed) skips the first loop.
            ctx.N = ((int)_r) < 0;
            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;}
            // 806AD60: bge #0x806ADEA
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // 806AD62: mov r6, sp
                ctx.R6 = ctx.R13;
                // 806AD64: mov r7, r0
                ctx.R7 = ctx.R0;
                // r7 counts down from the entry count. Entry is only made when the count is above
                // zero (signed), so the countdown reaches zero and ends.
                while (true)
                {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Pending scheduler events are serviced at the top of each loop pass, so long
                // loops do not hold them back.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // 806AD66: add r0, r6, #0
                {uint _a = ctx.R6, _b = 0x0u, _r = _a + _b;
                ctx.N = ((int)_r) < 0; ctx.Z = (_r) == 0;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;}
                // 806AD68: bl ExtractSpeciesIndex
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806AD6Du;
                Funcs.ExtractSpeciesIndex(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806AD6Cu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // 806AD6C: strh r0, [r4]
                Memory.Write16(ctx.R4 + (uint)(0), (ushort)ctx.R0);
                // 806AD6E: add r0, r6, #0
                {uint _a = ctx.R6, _b = 0x0u, _r = _a + _b;
                ctx.N = ((int)_r) < 0; ctx.Z = (_r) == 0;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;}
                // 806AD70: bl ExtractLevel
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806AD75u;
                Funcs.ExtractLevel(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806AD74u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 4, 0, 2);
                // 806AD74: strh r0, [r4, #2]
                Memory.Write16(ctx.R4 + (uint)(2), (ushort)ctx.R0);
                // 806AD76: add r0, r4, #4
                {uint _a = ctx.R4, _b = 0x4u, _r = _a + _b;
                // r0 points at +4 of the current record. It is passed with the signed species (+0)
                // and level (+2) just stored, so both stores must come before this call.
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;}
                // 806AD78: mov r2, #0
                ctx.R2 = 0x0u;
                // 806AD7A: ldrsh r1, [r4, r2]
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1591893730u);
                // 806AD7C: mov r3, #2
                ctx.R3 = 0x2u;
                ctx.N = ((int)(2u)) < 0; ctx.Z = (2u) == 0;
                // 806AD7E: ldrsh r2, [r4, r3]
                ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 4272094882u);
                // 806AD80: bl 0x8072AC8
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806AD85u;
                Funcs.sub_8072AC8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806AD84u)) return;
                // sub_8072AC8 was given r0 = record+4, r1 = species and r2 = level. The halfword
                // at +4 is read back from the record after the call, not taken from r0.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // 806AD84: ldrh r0, [r4, #4]
                ctx.R0 = Loads.Halfword(ctx.R4 + (uint)(4), 3506622722u);
                // 806AD86: cmp r0, #0
                {uint _a = ctx.R0, _b = 0x0u, _r = _a - _b;
                ctx.Z = (_r) == 0;
                ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;}
                // 806AD88: bne #0x806AD90
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                // A zero halfword at +4 is replaced by 0xB8 << 1 = 0x170 (368), so that field is
                // never left at zero.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                // 806AD8A: mov r0, #0xb8
                ctx.R0 = 0xB8u;
                // 806AD8C: lsl r0, r0, #1
                {uint _s = 1 & 0xFF; uint _v = ctx.R0;
                if (_s > 0)
                {
                ctx.C = ((_v >> ((int)(32 - _s))) & 1u) != 0;
                ctx.R0 = _v << (int)(_s);
                }}
                // 806AD8E: strh r0, [r4, #4]
                Memory.Write16(ctx.R4 + (uint)(4), (ushort)ctx.R0);}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                // 806AD90: mov r1, #0
                ctx.R1 = 0x0u;
                // 806AD92: ldrsh r0, [r4, r1]
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
                // 806AD94: mov r2, #2
                ctx.R2 = 0x2u;
                ctx.N = ((int)(2u)) < 0; ctx.Z = (2u) == 0;
                // 806AD96: ldrsh r1, [r4, r2]
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4216650580u);
                // 806AD98: bl CalcSpeciesHPAtLevel
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806AD9Du;
                Funcs.CalcSpeciesHPAtLevel(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806AD9Cu)) return;
                // HP is stored as a halfword at +0xC and so is truncated to 16 bits. The inner
                // loop then fills the bytes +0xE/+0xF with attack and +0x10/+0x11 with defence.
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
                // 806AD9C: strh r0, [r4, #0xC]
                Memory.Write16(ctx.R4 + (uint)(12), (ushort)ctx.R0);
                // 806AD9E: mov r5, #0
                ctx.R5 = 0x0u;
                // 806ADA0: mov r3, #0xe
                ctx.R3 = 0xEu;
                // 806ADA2: add r3, r3, r4
                ctx.R3 = ctx.R3 + ctx.R4;
                // 806ADA4: mov r9, r3
                ctx.R9 = ctx.R3;
                // 806ADA6: mov r0, #0x10
                ctx.R0 = 0x10u;
                // 806ADA8: add r0, r0, r4
                ctx.R0 = ctx.R0 + ctx.R4;
                // 806ADAA: mov r8, r0
                ctx.R8 = ctx.R0;
                // 806ADAC: mov r1, #0x14
                ctx.R1 = 0x14u;
                // 806ADAE: add r1, r1, r4
                ctx.R1 = ctx.R1 + ctx.R4;
                // 806ADB0: mov r10, r1
                ctx.R10 = ctx.R1;
                // This runs for r5 = 0 and 1, passing r5 as the third argument. Each result is
                // truncated to a byte and written at the base plus r5.
                while (true)
                {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // 806ADB2: mov r2, #0
                ctx.R2 = 0x0u;
                // 806ADB4: ldrsh r0, [r4, r2]
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1591828193u);
                // 806ADB6: mov r3, #2
                ctx.R3 = 0x2u;
                // 806ADB8: ldrsh r1, [r4, r3]
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 4026658817u);
                // 806ADBA: add r2, r5, #0
                {uint _a = ctx.R5, _b = 0x0u, _r = _a + _b;
                ctx.N = ((int)_r) < 0; ctx.Z = (_r) == 0;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R2 = _r;}
                // 806ADBC: bl CalcSpeciesAtkAtLevel
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806ADC1u;
                Funcs.CalcSpeciesAtkAtLevel(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806ADC0u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                // 806ADC0: mov r2, r9
                ctx.R2 = ctx.R9;
                // 806ADC2: add r1, r2, r5
                ctx.R1 = ctx.R2 + ctx.R5;
                // 806ADC4: strb r0, [r1]
                Memory.Write8(ctx.R1 + (uint)(0), (byte)ctx.R0);
                // 806ADC6: mov r3, #0
                ctx.R3 = 0x0u;
                // 806ADC8: ldrsh r0, [r4, r3]
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 1587633825u);
                // 806ADCA: mov r2, #2
                ctx.R2 = 0x2u;
                // 806ADCC: ldrsh r1, [r4, r2]
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4026658817u);
                // 806ADCE: add r2, r5, #0
                {uint _a = ctx.R5, _b = 0x0u, _r = _a + _b;
                ctx.N = ((int)_r) < 0; ctx.Z = (_r) == 0;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R2 = _r;}
                // 806ADD0: bl CalcSpeciesDefAtLevel
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806ADD5u;
                Funcs.CalcSpeciesDefAtLevel(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806ADD4u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                // 806ADD4: mov r3, r8
                ctx.R3 = ctx.R8;
                // 806ADD6: add r1, r3, r5
                ctx.R1 = ctx.R3 + ctx.R5;
                // 806ADD8: strb r0, [r1]
                Memory.Write8(ctx.R1 + (uint)(0), (byte)ctx.R0);
                // 806ADDA: add r5, r5, #1
                ctx.R5 = ctx.R5 + (uint)(1);
                // 806ADDC: cmp r5, #1
                {uint _a = ctx.R5, _b = 0x1u, _r = _a - _b;
                // The loop ends once r5 passes 1, so exactly two stat pairs are written per
                // record.
                ctx.N = ((int)_r) < 0; ctx.Z = (_r) == 0;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;}
                // 806ADDE: ble #0x806ADB2
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // r10 held record+0x14, so r4 now points at the next 20-byte record. r6 moves to
                // the next 8-byte spawn entry.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // 806ADE0: mov r4, r10
                ctx.R4 = ctx.R10;
                // 806ADE2: add r6, r6, #8
                ctx.R6 = (uint)((uint)(ctx.R6 + (uint)(8)));
                // 806ADE4: sub r7, r7, #1
                ctx.R7 = (uint)((uint)(ctx.R7 - (uint)(1)));
                {uint _r = ctx.R7;
                ctx.Z = (_r) == 0;}
                // 806ADE6: bne #0x806AD66
                if (ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // The countdown used up r7, so the count is reloaded here. On the skip path r7 is
                // still 0, so a count of zero or below starts the clearing from slot 0. In both
                // cases r4 already points at the first record not filled.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                // 806ADE8: ldr r7, [sp, #0x200]
                ctx.R7 = Loads.Word(ctx.R13 + (uint)(0x200), 3691371525u);
            }
            // A count above 63 (signed) skips the clearing, since every one of the 64 slots was
            // then written by the first loop.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // 806ADEA: cmp r7, #0x3f
            {uint _a = ctx.R7, _b = 0x3Fu, _r = _a - _b;
            ctx.N = ((int)_r) < 0; ctx.Z = (_r) == 0;
            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;}
            // 806ADEC: bgt #0x806ADFA
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // 806ADEE: mov r0, #0
                ctx.R0 = 0x0u;
                // This loop clears slots count through 63 inclusive, giving 64 records in all. For
                // example, a count of 10 clears slots 10 to 63, which is 54 records. Only the
                // species halfword at +0 is zeroed; the other fields keep what they held.
                while (true)
                {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // 806ADF0: strh r0, [r4]
                Memory.Write16(ctx.R4 + (uint)(0), (ushort)ctx.R0);
                // 806ADF2: add r4, r4, #0x14
                ctx.R4 = ctx.R4 + (uint)(20);
                // 806ADF4: add r7, r7, #1
                ctx.R7 = ctx.R7 + (uint)(1);
                // 806ADF6: cmp r7, #0x3f
                {uint _a = ctx.R7, _b = 0x3Fu, _r = _a - _b;
                ctx.N = ((int)_r) < 0; ctx.Z = (_r) == 0;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;}
                // 806ADF8: ble #0x806ADF0
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 1, 2, 1);
            // 806ADFA: mov r7, #0
            ctx.R7 = 0x0u;
            // 806ADFC: ldr r4, =0x1A7
            ctx.R4 = 0x1A7u;
            // 806ADFE: ldr r3, =0x203B418
            ctx.R3 = 0x0203B418u;
            // 806AE00: ldr r2, =0x363C
            ctx.R2 = 0x363Cu;
            // 806AE02: mov r1, #0
            ctx.R1 = 0x0u;
            
            // This clears 0x1A8 (424) bytes at base+0x363C, one per species index from 0 to 0x1A7
            // inclusive. The ranking below treats a zero byte as "not yet ranked", so this must
            // run before it. The table pointer is read from 0x203B418 on every pass.
            while (true)
            {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // 806AE04: ldr r0, [r3]
            ctx.R0 = Loads.Word(ctx.R3, 432019904u);
            // 806AE06: add r0, r0, r2
            ctx.R0 = (uint)((uint)(ctx.R0 + ctx.R2));
            // 806AE08: add r0, r0, r7
            ctx.R0 = (uint)((uint)(ctx.R0 + ctx.R7));
            // 806AE0A: strb r1, [r0]
            Memory.Write8(ctx.R0 + (uint)(0), (byte)ctx.R1);
            // 806AE0C: add r7, r7, #1
            ctx.R7 = ctx.R7 + (uint)(1);
            // 806AE0E: cmp r7, r4
            {uint _a = ctx.R7, _b = ctx.R4, _r = _a - _b;
            ctx.N = ((int)_r) < 0; ctx.Z = (_r) == 0;
            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;}
            // 806AE10: ble #0x806AE04
            if (!ctx.Z && ctx.N == ctx.V) break;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 806AE12: mov r0, #1
            ctx.R0 = 0x1u;
            // 806AE14: mov r10, r0
            ctx.R10 = ctx.R0;
            // 806AE16: mov r7, #0
            ctx.R7 = 0x0u;
            // 806AE18: b #0x806AE92
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            while (true)
            {
            // The ranking loop runs while the ranks given (r7) stay below the count at sp+0x200,
            // compared as signed values. A count of zero or below gives no ranks.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // 806AE92: ldr r1, [sp, #0x200]
            ctx.R1 = Loads.Word(ctx.R13 + (uint)(0x200), 3687504842u);
            // 806AE94: cmp r7, r1
            {uint _a = ctx.R7, _b = ctx.R1, _r = _a - _b;
            ctx.N = ((int)_r) < 0;
            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;}
            // 806AE96: blt #0x806AE30
            if (ctx.N == ctx.V) break;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Each ranking round rescans all count entries from sp. r8 (best species) and r9 (best
            // yield) both start at -1, so a round that finds no unranked species leaves r8
            // negative.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // 806AE30: mov r2, #1
            ctx.R2 = 0x1u;
            // 806AE32: neg r2, r2
            ctx.R2 = 0u - ctx.R2;
            // 806AE34: mov r8, r2
            ctx.R8 = ctx.R2;
            // 806AE36: mov r9, r8
            ctx.R9 = ctx.R8;
            // 806AE38: ldr r3, [sp, #0x200]
            ctx.R3 = Loads.Word(ctx.R13 + (uint)(0x200), 3709721885u);
            // 806AE3A: cmp r3, #0
            {uint _a = ctx.R3, _b = 0x0u, _r = _a - _b;
            ctx.N = ((int)_r) < 0; ctx.Z = (_r) == 0;
            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;}
            // 806AE3C: ble #0x806AE78
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // 806AE3E: mov r5, sp
                ctx.R5 = ctx.R13;
                // 806AE40: mov r6, r3
                ctx.R6 = ctx.R3;
                // r5 walks the spawn entries 8 bytes at a time and r6 counts down from the count.
                // This inner loop only runs when the count is above zero.
                while (true)
                {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // 806AE42: add r0, r5, #0
                {uint _a = ctx.R5, _b = 0x0u, _r = _a + _b;
                ctx.N = ((int)_r) < 0; ctx.Z = (_r) == 0;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;}
                // 806AE44: bl ExtractSpeciesIndex
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806AE49u;
                Funcs.ExtractSpeciesIndex(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806AE48u)) return;
                // The species index is sign-extended from 16 bits and used as a byte offset into
                // the table at base+0x363C. A nonzero byte there means the species already got a
                // rank in an earlier round, so it is skipped without computing its yield.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 2, 2, 2);
                // 806AE48: lsl r0, r0, #0x10
                ctx.R0 = ctx.R0 << 16;
                // 806AE4A: asr r4, r0, #0x10
                ctx.R4 = (uint)((int)ctx.R0 >> 16);
                // 806AE4C: ldr r1, =0x203B418
                ctx.R1 = 0x0203B418u;
                // 806AE4E: ldr r0, [r1]
                ctx.R0 = Loads.Word(ctx.R1, 411048064u);
                // 806AE50: ldr r2, =0x363C
                ctx.R2 = 0x363Cu;
                // 806AE52: add r0, r0, r2
                ctx.R0 = (uint)((uint)(ctx.R0 + ctx.R2));
                // 806AE54: add r0, r0, r4
                ctx.R0 = (uint)((uint)(ctx.R0 + ctx.R4));
                // 806AE56: ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0 + (uint)(0), 3507147018u);
                // 806AE58: cmp r0, #0
                ctx.Z = (ctx.R0) == 0;
                // 806AE5A: bne #0x806AE72
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 806AE5C: add r0, r5, #0
                {uint _a = ctx.R5, _b = 0x0u, _r = _a + _b;
                ctx.N = ((int)_r) < 0; ctx.Z = (_r) == 0;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;}
                // 806AE5E: bl ExtractLevel
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806AE63u;
                Funcs.ExtractLevel(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806AE62u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 806AE62: mov r1, r0
                ctx.R1 = ctx.R0;
                // 806AE64: add r0, r4, #0
                {uint _a = ctx.R4, _b = 0x0u, _r = _a + _b;
                ctx.N = ((int)_r) < 0; ctx.Z = (_r) == 0;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;}
                // 806AE66: bl CalculateEXPGain
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806AE6Bu;
                Funcs.CalculateEXPGain(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806AE6Au)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // 806AE6A: cmp r9, r0
                {uint _a = ctx.R9, _b = ctx.R0, _r = _a - _b;
                // This is a signed compare and the best value only changes on a strictly greater
                // yield. On a tie the entry met first keeps the place, and a yield of -1 or lower
                // (as signed) never beats the starting -1.
                ctx.N = ((int)_r) < 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;}
                // 806AE6C: bge #0x806AE72
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // 806AE6E: mov r9, r0
                    ctx.R9 = ctx.R0;
                    // 806AE70: mov r8, r4
                    ctx.R8 = ctx.R4;
                }}
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 806AE72: add r5, r5, #8
                ctx.R5 = (uint)((uint)(ctx.R5 + (uint)(8)));
                // 806AE74: sub r6, r6, #1
                ctx.R6 = (uint)((uint)(ctx.R6 - (uint)(1)));
                {uint _r = ctx.R6;
                ctx.Z = (_r) == 0;}
                // 806AE76: bne #0x806AE42
                if (ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // If r8 is still -1, every species in the entries already has a rank, so ranking ends
            // early. For example, 10 entries holding 4 distinct species give 4 ranks and then
            // stop, even though the count is 10.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 806AE78: mov r3, r8
            ctx.R3 = ctx.R8;
            // 806AE7A: cmp r3, #0
            {uint _a = ctx.R3, _b = 0x0u, _r = _a - _b;
            ctx.N = ((int)_r) < 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;}
            // 806AE7C: blt #0x806AE98
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            }
            // The byte written is the rank: r10 starts at 1 and grows by 2 per pick, so the first
            // species chosen gets 1, the second 3, the third 5. With 64 picks the largest value is
            // 127, which still fits in the byte that strb stores.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 2, 2, 1);
            // 806AE7E: ldr r1, =0x203B418
            ctx.R1 = 0x0203B418u;
            // 806AE80: ldr r0, [r1]
            ctx.R0 = Loads.Word(ctx.R1, 411048064u);
            // 806AE82: ldr r2, =0x363C
            ctx.R2 = 0x363Cu;
            // 806AE84: add r0, r0, r2
            ctx.R0 = (uint)((uint)(ctx.R0 + ctx.R2));
            // 806AE86: add r0, r0, r8
            ctx.R0 = (uint)((uint)(ctx.R0 + ctx.R8));
            // 806AE88: mov r3, r10
            ctx.R3 = ctx.R10;
            // 806AE8A: strb r3, [r0]
            Memory.Write8(ctx.R0 + (uint)(0), (byte)ctx.R3);
            // 806AE8C: mov r0, #2
            ctx.R0 = 0x2u;
            // 806AE8E: add r10, r10, r0
            ctx.R10 = ctx.R10 + ctx.R0;
            // 806AE90: add r7, r7, #1
            ctx.R7 = ctx.R7 + (uint)(1);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 1, 1, 2);
            // 806AE98: mov r7, #0
            ctx.R7 = 0x0u;
            // 806AE9A: ldr r5, =0x203B418
            ctx.R5 = 0x0203B418u;
            // 806AE9C: ldr r4, =0x363C
            ctx.R4 = 0x363Cu;
            // 806AE9E: mov r3, #1
            ctx.R3 = 0x1u;
            // 806AEA0: ldr r2, =0x1A7
            ctx.R2 = 0x1A7u;
            while (true)
            {
            // After ranking, any byte still zero becomes 1, so no species index from 0 to 0x1A7 is
            // left at zero. Ranked species keep their odd values, and the first-ranked one also
            // holds 1.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // 806AEA2: ldr r0, [r5]
            ctx.R0 = Loads.Word(ctx.R5, 432085441u);
            // 806AEA4: add r0, r0, r4
            ctx.R0 = (uint)((uint)(ctx.R0 + ctx.R4));
            // 806AEA6: add r1, r0, r7
            ctx.R1 = ctx.R0 + ctx.R7;
            // 806AEA8: ldrb r0, [r1]
            ctx.R0 = Memory.Read8(ctx.R1 + (uint)(0), 3506491648u);
            // 806AEAA: cmp r0, #0
            ctx.Z = (ctx.R0) == 0;
            // 806AEAC: bne #0x806AEB0
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                // 806AEAE: strb r3, [r1]
                Memory.Write8(ctx.R1 + (uint)(0), (byte)ctx.R3);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 806AEB0: add r7, r7, #1
            ctx.R7 = ctx.R7 + (uint)(1);
            // 806AEB2: cmp r7, r2
            {uint _a = ctx.R7, _b = ctx.R2, _r = _a - _b;
            ctx.N = ((int)_r) < 0; ctx.Z = (_r) == 0;
            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;}
            // 806AEB4: ble #0x806AEA2
            if (!ctx.Z && ctx.N == ctx.V) break;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // 0x81 << 2 = 0x204 gives back exactly the reservation made after the prologue. It
            // must match it, or the pops below read the wrong words.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
            // 806AEB6: mov r3, #0x81
            ctx.R3 = 0x81u;
            // 806AEB8: lsl r3, r3, #2
            {uint _s = 2 & 0xFF; uint _v = ctx.R3;
            if (_s > 0)
            {
            ctx.C = ((_v >> ((int)(32 - _s))) & 1u) != 0;
            ctx.R3 = _v << (int)(_s);
            }
            ctx.N = ((int)ctx.R3) < 0; ctx.Z = (ctx.R3) == 0;}
            // 806AEBA: add sp, sp, r3
            ctx.R13 = ctx.R13 + ctx.R3;
            // 806AEBC: pop {r3, r4, r5}
            {uint __R13 = ctx.R13;
            // These pops take back r8, r9 and r10 through r3 to r5, in the reverse order of the
            // prologue. The loops used r8 to r10 as scratch.
            uint __addr = __R13;
            ctx.R3 = Memory.Read32(__addr + 0, 1184974497u);
            ctx.R4 = Memory.Read32(__addr + 4, 1184974497u);
            ctx.R5 = Memory.Read32(__addr + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
            ctx.R13 = __R13 + (uint)(4*3);}

            // 806AEBE: mov r8, r3
            ctx.R8 = ctx.R3;
            // 806AEC0: mov r9, r4
            ctx.R9 = ctx.R4;
            // 806AEC2: mov r10, r5
            ctx.R10 = ctx.R5;
            // 806AEC4: pop {r4, r5, r6, r7}
            {uint __R13 = ctx.R13;
            uint __addr = __R13;
            ctx.R4 = Memory.Read32(__addr + 0, 1191200512u);
            ctx.R5 = Memory.Read32(__addr + 4, 1191200512u);
            ctx.R6 = Memory.Read32(__addr + 8, 1191200512u);
            ctx.R7 = Memory.Read32(__addr + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 4);
            ctx.R13 = __R13 + (uint)(4*4);}

            // 806AEC6: pop {r0}
            {uint __R13 = ctx.R13;
            // The return address is popped into r0, not pc. If it equals savedLR the routine
            // returns normally. Otherwise a target inside this routine throws, and any other
            // target is run as an indirect jump.
            uint __addr = __R13;
            ctx.R0 = Memory.Read32(__addr + 0, 3021517848u);
            ctx.R13 = __R13 + (uint)(4);}

            {uint _t = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0); if ((_t & ~1u) != savedLR) { if ((_t & ~1u) is >= 0x806AD3Eu and <= 0x806AED7u) throw Recomp.JumpError("sub_806AD3C", 0x806AECAu, _t); Recomp.IndirectJump(ctx, _t); return; }}
        }
    }
}
