namespace RecompiledFuncs;

using System;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Loads;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        // 0x0807348C - HandleSnore: 384 bytes | Address range: 0x0807348C -> 0x0807360C
        public static void HandleSnore(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared, kept so the final BX can be
            // told apart from an ordinary return.
            uint R14_SAVE = (uint)(ctx.R14 & ~1);
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            // Pending scheduler events run here, at each loop head and after calls, so a long walk
            // over entities does not delay them.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // PUSH {R4, R5, R6, R7, R14}
            ctx.R13 = ctx.R13 - 20;
            Memory.Write32((uint)(ctx.R13 + 0), (uint)ctx.R4);
            Memory.Write32((uint)(ctx.R13 + 4), (uint)ctx.R5);
            Memory.Write32((uint)(ctx.R13 + 8), (uint)ctx.R6);
            Memory.Write32((uint)(ctx.R13 + 12), (uint)ctx.R7);
            Memory.Write32((uint)(ctx.R13 + 16), (uint)ctx.R14);
            // The five stores form one burst, so the sequential-access saving is taken back from
            // the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // MOV R7, R10
            ctx.R7 = ctx.R10;
            // MOV R6, R9
            ctx.R6 = ctx.R9;
            // MOV R5, R8
            ctx.R5 = ctx.R8;
            // PUSH {R5, R6, R7}
            ctx.R13 = ctx.R13 - 12;
            // Thumb PUSH only takes low registers, so R8-R10 are saved through R5-R7. The epilogue
            // pops them back through R3-R5 in the same order.
            Memory.Write32((uint)(ctx.R13 + 0), (uint)ctx.R5);
            Memory.Write32((uint)(ctx.R13 + 4), (uint)ctx.R6);
            Memory.Write32((uint)(ctx.R13 + 8), (uint)ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // SUB SP, 24
            ctx.R13 = ctx.R13 - 24;
            // MOVS R4, 0
            ctx.R4 = 0;
            // MOVS R0, 255
            ctx.R0 = 255;
            // MOV R9, R0
            ctx.R9 = ctx.R0;
        // Loop body for entity index R4 = 0..19. The entity pointer is the word at (word at
        // 0x203B418) + 0x135CC + 4*R4; for index 3 the offset is 0x135CC + 12 = 0x135D8.
        L_0807349E:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // LDR R0, =#0x203B418
            ctx.R0 = 0x203B418;
            // LDR R0, [R0]
            ctx.R0 = Loads.Word(ctx.R0, 1242647057u);
            // LSLS R1, R4, 2
            ctx.R1 = ctx.R4 << 2;
            // LDR R2, =#0x135CC
            ctx.R2 = 0x135CC;
            // ADDS R0, R0, R2
            unchecked { ctx.R0 = ctx.R0 + ctx.R2; }
            // ADDS R0, R0, R1
            unchecked { ctx.R0 = ctx.R0 + ctx.R1; }
            // LDR R7, [R0]
            ctx.R7 = Loads.Word(ctx.R0, 4157732817u);
            // ADDS R0, R7, 0
            uint f4014 = ctx.R7, f4015 = 0, f4016 = unchecked(f4014 + f4015);
            ctx.N = (int)(f4016) < 0; ctx.Z = f4016 == 0; ctx.C = f4016 < f4014; ctx.V = (int)((f4014 ^ f4016) & (f4015 ^ f4016)) < 0;
            ctx.R0 = f4016;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return point goes in R14 before the call. If the callee leaves the context
            // unwinding and it cannot resume here, this routine returns at once.
            ctx.R14 = 0x80734B2 + 1;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80734B2)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // LSLS R0, 24
            ctx.R0 = ctx.R0 << 24;
            // ADDS R4, 1
            unchecked { ctx.R4 = ctx.R4 + 1; }
            // STR R4, [SP, 0x10]
            Memory.Write32((uint)(ctx.R13 + 16), (uint)ctx.R4);
            // CMP R0, 0
            uint f4017 = ctx.R0;
            ctx.Z = f4017 == 0;
            // BNE #0x80734BE
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080735E6;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
            // LDR R6, [R7, 0x70]
            ctx.R6 = Loads.Word(ctx.R7 + 112, 406067252u);
            // LDR R0, =#0x165
            ctx.R0 = 357;
            // ADDS R4, R6, R0
            unchecked { ctx.R4 = ctx.R6 + ctx.R0; }
            // LDRB R0, [R4]
            ctx.R0 = Memory.Read8(ctx.R4, 3506491648u);
            // CMP R0, 0xFF
            uint f4018 = unchecked(ctx.R0 - 255);
            // A byte of 0xFF at R6+357 means the entity was already marked, so it is skipped with
            // nothing written.
            ctx.Z = f4018 == 0;
            // BNE #0x80734CC
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080735E6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // ADDS R1, R0, 0
            ctx.R1 = ctx.R0;
            // MOV R8, R1
            ctx.R8 = ctx.R1;
            // ADDS R0, R7, 0
            uint f4019 = ctx.R7, f4020 = 0, f4021 = unchecked(f4019 + f4020);
            ctx.C = f4021 < f4019; ctx.V = (int)((f4019 ^ f4021) & (f4020 ^ f4021)) < 0;
            ctx.R0 = f4021;
            // MOVS R1, 1
            ctx.R1 = 1;
            ctx.N = (int)(ctx.R1) < 0; ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80734D8 + 1;
            Funcs.CannotAttack(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80734D8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // LSLS R0, 24
            ctx.R0 = ctx.R0 << 24;
            // CMP R0, 0
            uint f4022 = ctx.R0;
            ctx.Z = f4022 == 0;
            // BEQ #0x80734F4
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080734F4;
            } else {
                // When the entity cannot act, R6+357 is set to 0xFF here. L_080735DA then sets
                // R6+356 to 0xFF too.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // LDRB R0, [R4]
                ctx.R0 = Memory.Read8(ctx.R4, 1125139216u);
                // MOV R2, R9
                ctx.R2 = ctx.R9;
                // ORRS R0, R2
                ctx.R0 = ctx.R0 | ctx.R2;
                // STRB R0, [R4]
                Memory.Write8((uint)ctx.R4, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080735DA;
            }
        L_080734F4:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // ADDS R0, R7, 0
            uint f4023 = ctx.R7, f4024 = 0, f4025 = unchecked(f4023 + f4024);
            ctx.N = (int)(f4025) < 0; ctx.Z = f4025 == 0; ctx.C = f4025 < f4023; ctx.V = (int)((f4023 ^ f4025) & (f4024 ^ f4025)) < 0;
            ctx.R0 = f4025;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80734FA + 1;
            Funcs.IsMonsterSleeping(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80734FA)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // LSLS R0, 24
            ctx.R0 = ctx.R0 << 24;
            // CMP R0, 0
            uint f4026 = ctx.R0;
            ctx.Z = f4026 == 0;
            // BNE #0x8073514
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08073514;
            } else {
                // Not asleep: both marker bytes get 0xFF. 0xB2 << 1 = 356, and L_080735E2 does the
                // OR and store at R6+356 with R2 = 0xFF.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                // LDRB R0, [R4]
                ctx.R0 = Memory.Read8(ctx.R4, 1124614920u);
                // MOV R1, R9
                ctx.R1 = ctx.R9;
                // ORRS R0, R1
                ctx.R0 = ctx.R0 | ctx.R1;
                // STRB R0, [R4]
                Memory.Write8((uint)ctx.R4, (byte)ctx.R0);
                // MOVS R2, 0xB2
                ctx.R2 = 178;
                // LSLS R2, 1
                ctx.R2 = ctx.R2 << 1;
                // ADDS R1, R6, R2
                unchecked { ctx.R1 = ctx.R6 + ctx.R2; }
                // LDRB R0, [R1]
                ctx.R0 = Memory.Read8(ctx.R1, 3764838502u);
                // MOV R2, R9
                ctx.R2 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080735E2;
            }
        L_08073514:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // MOVS R0, R6
            ctx.R0 = ctx.R6;
            // ADDS R0, 0xEC
            unchecked { ctx.R0 = ctx.R0 + 236; }
            // LDRB R0, [R0]
            ctx.R0 = Memory.Read8(ctx.R0, 3507867925u);
            // CMP R0, 0x1
            uint f4027 = unchecked(ctx.R0 - 1);
            // When the byte at R6+236 is 1, the entity is marked like a non-sleeper and no slot is
            // scanned.
            ctx.Z = f4027 == 0;
            // BNE #0x807354A
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0807354A;
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                // LDRB R0, [R4]
                ctx.R0 = Memory.Read8(ctx.R4, 1124614920u);
                // MOV R1, R9
                ctx.R1 = ctx.R9;
                // ORRS R0, R1
                ctx.R0 = ctx.R0 | ctx.R1;
                // STRB R0, [R4]
                Memory.Write8((uint)ctx.R4, (byte)ctx.R0);
                // MOVS R2, 0xB2
                ctx.R2 = 178;
                // LSLS R2, 1
                ctx.R2 = ctx.R2 << 1;
                // ADDS R1, R6, R2
                unchecked { ctx.R1 = ctx.R6 + ctx.R2; }
                // LDRB R0, [R1]
                ctx.R0 = Memory.Read8(ctx.R1, 3763855447u);
                // MOV R2, R9
                ctx.R2 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080735E2;
            }
        // A matching slot, with R5 pointing at its 8 bytes. They are copied to SP+8..SP+15, and
        // SP+4 later passes that copy's address to TryUseChosenMove.
        L_08073532:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // LDR R0, [R5]
            ctx.R0 = Loads.Word(ctx.R5, 2416087042u);
            // LDR R1, [R5, 0x4]
            ctx.R1 = Loads.Word(ctx.R5 + 4, 2432930051u);
            // STR R0, [SP, 0x8]
            Memory.Write32((uint)(ctx.R13 + 8), (uint)ctx.R0);
            // STR R1, [SP, 0xC]
            Memory.Write32((uint)(ctx.R13 + 12), (uint)ctx.R1);
            // ADDS R0, R5, 4
            uint f4028 = ctx.R5, f4029 = 4, f4030 = unchecked(f4028 + f4029);
            ctx.N = (int)(f4030) < 0; ctx.Z = f4030 == 0; ctx.C = f4030 < f4028; ctx.V = (int)((f4028 ^ f4030) & (f4029 ^ f4030)) < 0;
            ctx.R0 = f4030;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8073540 + 1;
            Funcs.sub_80838EC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073540)) return;
            // R0 and R1 are rebuilt after the call because R0-R3 are not preserved across calls.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // ADDS R0, R7, 0
            ctx.R0 = ctx.R7;
            // ADDS R1, R5, 0
            uint f4034 = ctx.R5, f4035 = 0, f4036 = unchecked(f4034 + f4035);
            ctx.N = (int)(f4036) < 0; ctx.Z = f4036 == 0; ctx.C = f4036 < f4034; ctx.V = (int)((f4034 ^ f4036) & (f4035 ^ f4036)) < 0;
            ctx.R1 = f4036;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8073548 + 1;
            Funcs.MarkLastUsedMonMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073548)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0807359C;
        // Slot scan set-up: R3 = slot 0..3. R4 and R5 both point at R6 + 280 + 8*R3, so slot 2
        // lies at R6+296. R10 = R6+70 is kept for the write after the message.
        L_0807354A:
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            // MOVS R3, 0
            ctx.R3 = 0;
            // MOVS R0, 0x46
            ctx.R0 = 70;
            // ADDS R0, R6
            unchecked { ctx.R0 = ctx.R0 + ctx.R6; }
            // MOV R10, R0
            ctx.R10 = ctx.R0;
            // MOVS R1, 0x8C
            ctx.R1 = 140;
            // LSLS R1, 1
            ctx.R1 = ctx.R1 << 1;
            // ADDS R4, R6, R1
            unchecked { ctx.R4 = ctx.R6 + ctx.R1; }
        L_08073558:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // LSLS R0, R3, 3
            ctx.R0 = ctx.R3 << 3;
            // MOVS R2, 0x8C
            ctx.R2 = 140;
            // LSLS R2, 1
            ctx.R2 = ctx.R2 << 1;
            // ADDS R0, R2
            unchecked { ctx.R0 = ctx.R0 + ctx.R2; }
            // ADDS R5, R6, R0
            unchecked { ctx.R5 = ctx.R6 + ctx.R0; }
            // LDRB R1, [R4]
            ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
            // MOVS R0, 0x1
            ctx.R0 = 1;
            // ANDS R0, R1
            ctx.R0 = ctx.R0 & ctx.R1;
            // CMP R0, 0
            uint f4037 = ctx.R0;
            ctx.Z = f4037 == 0;
            // BEQ #0x8073594
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08073594;
            } else {
                // When the byte at R6+7 is zero, bit 2 of the slot's first byte must also be set.
                // When it is nonzero, bit 2 is not checked.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // LDRB R0, [R6, 0x7]
                ctx.R0 = Memory.Read8(ctx.R6 + 7, 3506688259u);
                // CMP R0, 0
                uint f4038 = ctx.R0;
                ctx.Z = f4038 == 0;
                // BNE #0x807357A
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0807357A;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // MOVS R0, 0x4
                    ctx.R0 = 4;
                    // ANDS R0, R1
                    ctx.R0 = ctx.R0 & ctx.R1;
                    // CMP R0, 0
                    uint f4039 = ctx.R0;
                    ctx.Z = f4039 == 0;
                    // BEQ #0x8073594
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_08073594;
                    }
                }
            }
        L_0807357A:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // LDRH R0, [R4, 0x2]
            ctx.R0 = Loads.Halfword(ctx.R4 + 2, 3507081481u);
            // CMP R0, 0x19
            uint f4040 = unchecked(ctx.R0 - 25);
            ctx.Z = f4040 == 0;
            // BNE #0x8073594
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08073594;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 2, 0, 0);
                // ADDS R0, R7, 0
                ctx.R0 = ctx.R7;
                // ADDS R1, R5, 0
                uint f4044 = ctx.R5, f4045 = 0, f4046 = unchecked(f4044 + f4045);
                ctx.C = f4046 < f4044; ctx.V = (int)((f4044 ^ f4046) & (f4045 ^ f4046)) < 0;
                ctx.R1 = f4046;
                // MOVS R2, 0x1
                ctx.R2 = 1;
                ctx.N = (int)(ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
                // STR R3, [SP, 0x14]
                Memory.Write32((uint)(ctx.R13 + 20), (uint)ctx.R3);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807358C + 1;
                Funcs.CanMonsterUseMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807358C)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // LSLS R0, 24
                ctx.R0 = ctx.R0 << 24;
                // LDR R3, [SP, 0x14]
                ctx.R3 = Loads.Word(ctx.R13 + 20, 3519992270u);
                // CMP R0, 0
                uint f4047 = ctx.R0;
                ctx.Z = f4047 == 0;
                // BNE #0x8073532
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_08073532;
                }
            }
        L_08073594:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // ADDS R4, 8
            unchecked { ctx.R4 = ctx.R4 + 8; }
            // ADDS R3, 0x1
            unchecked { ctx.R3 = ctx.R3 + 1; }
            // CMP R3, 0x3
            uint f4048 = unchecked(ctx.R3 - 3);
            // BLE gives a signed R3 <= 3 test, so at most four slots are examined.
            ctx.N = (int)(f4048) < 0; ctx.Z = f4048 == 0; ctx.V = (int)((ctx.R3 ^ unchecked((uint)3)) & (ctx.R3 ^ f4048)) < 0;
            // BLE #0x8073558
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08073558;
            }
        // Reached both by a matching slot (after MarkLastUsedMonMove) and by falling out of the
        // slot loop after slot 3.
        L_0807359C:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // LDR R0, =#0x202DF98
            ctx.R0 = 0x202DF98;
            // ADDS R1, R7, 0
            uint f4049 = ctx.R7, f4050 = 0, f4051 = unchecked(f4049 + f4050);
            ctx.C = f4051 < f4049; ctx.V = (int)((f4049 ^ f4051) & (f4050 ^ f4051)) < 0;
            ctx.R1 = f4051;
            // MOVS R2, 0x0
            ctx.R2 = 0;
            ctx.N = (int)(ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80735A6 + 1;
            // Arguments are R0 = 0x202DF98, R1 = the entity, R2 = 0.
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80735A6)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // LDR R0, =#0x80FCF50
            ctx.R0 = 0x80FCF50;
            // LDR R1, [R0]
            ctx.R1 = Loads.Word(ctx.R0, 4158584798u);
            // ADDS R0, R7, 0
            uint f4052 = ctx.R7, f4053 = 0, f4054 = unchecked(f4052 + f4053);
            ctx.N = (int)(f4054) < 0; ctx.Z = f4054 == 0; ctx.C = f4054 < f4052; ctx.V = (int)((f4052 ^ f4054) & (f4053 ^ f4054)) < 0;
            ctx.R0 = f4054;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80735B0 + 1;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80735B0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 2, 2, 1, 0);
            // MOVS R0, 0x7
            ctx.R0 = 7;
            // MOV R1, R8
            ctx.R1 = ctx.R8;
            // ANDS R1, R0
            ctx.R1 = ctx.R1 & ctx.R0;
            // MOVS R0, 0
            ctx.R0 = 0;
            // MOV R2, R10
            ctx.R2 = ctx.R10;
            // STRB R1, [R2]
            Memory.Write8((uint)ctx.R2, (byte)ctx.R1);
            // STR R0, [SP]
            Memory.Write32((uint)(ctx.R13 + 0), (uint)ctx.R0);
            // ADD R0, SP, 0x8
            ctx.R0 = ctx.R13 + 8;
            // STR R0, [SP, 0x4]
            Memory.Write32((uint)(ctx.R13 + 4), (uint)ctx.R0);
            // ADDS R0, R7, 0
            uint f4055 = ctx.R7, f4056 = 0, f4057 = unchecked(f4055 + f4056);
            ctx.C = f4057 < f4055; ctx.V = (int)((f4055 ^ f4057) & (f4056 ^ f4057)) < 0;
            ctx.R0 = f4057;
            // MOVS R1, 0x0
            ctx.R1 = 0;
            // MOVS R2, 0x0
            ctx.R2 = 0;
            // MOVS R3, 0x1
            ctx.R3 = 1;
            ctx.N = (int)(ctx.R3) < 0; ctx.Z = ctx.R3 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80735CE + 1;
            Funcs.TryUseChosenMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80735CE)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 0, 2);
            // LDR R2, =#0x165
            ctx.R2 = 357;
            // ADDS R1, R6, R2
            unchecked { ctx.R1 = ctx.R6 + ctx.R2; }
            // LDRB R0, [R1]
            ctx.R0 = Memory.Read8(ctx.R1, 1125139216u);
            // MOV R2, R9
            ctx.R2 = ctx.R9;
            // ORRS R0, R2
            ctx.R0 = ctx.R0 | ctx.R2;
            // STRB R0, [R1]
            Memory.Write8((uint)ctx.R1, (byte)ctx.R0);
        L_080735DA:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 0, 0, 1);
            // MOVS R0, 0xB2
            ctx.R0 = 178;
            // LSLS R0, 1
            ctx.R0 = ctx.R0 << 1;
            // ADDS R1, R6, R0
            unchecked { ctx.R1 = ctx.R6 + ctx.R0; }
            // LDRB R0, [R1]
            ctx.R0 = Memory.Read8(ctx.R1, 1879601160u);
        // Shared tail: R1 must point at the R6+356 byte and R2 must hold 0xFF on every path that
        // jumps here.
        L_080735E2:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // ORRS R0, R2
            ctx.R0 = ctx.R0 | ctx.R2;
            // STRB R0, [R1]
            Memory.Write8((uint)ctx.R1, (byte)ctx.R0);
        // The index was already incremented, so the loop runs while it is <= 19 (signed): indexes
        // 0 through 19, twenty entities.
        L_080735E6:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // LDR R4, [SP, 0x10]
            ctx.R4 = Loads.Word(ctx.R13 + 16, 3691043840u);
            // CMP R4, 0x13
            uint f4058 = unchecked(ctx.R4 - 19);
            ctx.N = (int)(f4058) < 0; ctx.Z = f4058 == 0; ctx.C = ctx.R4 >= 19; ctx.V = (int)((ctx.R4 ^ unchecked((uint)19)) & (ctx.R4 ^ f4058)) < 0;
            // BGT #0x80735EE
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080735EE;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0807349E;
        L_080735EE:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // ADD SP, 24
            ctx.R13 = ctx.R13 + 24;
            // POP {R3, R4, R5}
            uint f4059 = ctx.R13;
            uint f4060 = f4059;
            ctx.R3 = Memory.Read32((uint)f4060, 1184974497u);
            ctx.R4 = Memory.Read32((uint)(f4060 + 4), 1184974497u);
            ctx.R5 = Memory.Read32((uint)(f4060 + 8), 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(f4060, 3);
            ctx.R13 = f4059 + 12;
            // MOV R8, R3
            ctx.R8 = ctx.R3;
            // MOV R9, R4
            ctx.R9 = ctx.R4;
            // MOV R10, R5
            ctx.R10 = ctx.R5;
            // POP {R4, R5, R6, R7}
            uint f4061 = ctx.R13;
            uint f4062 = f4061;
            ctx.R4 = Memory.Read32((uint)f4062, 1191200512u);
            ctx.R5 = Memory.Read32((uint)(f4062 + 4), 1191200512u);
            ctx.R6 = Memory.Read32((uint)(f4062 + 8), 1191200512u);
            ctx.R7 = Memory.Read32((uint)(f4062 + 12), 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(f4062, 4);
            ctx.R13 = f4061 + 16;
            // POP {R0}
            uint f4063 = ctx.R13;
            // The saved R14 comes back in R0, and the branch goes through it.
            ctx.R0 = Memory.Read32((uint)f4063, 0u);
            ctx.R13 = f4063 + 4;
            // BX R0
            uint f4064 = (uint)ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(f4064, (f4064 & 1) != 0);
            // A target other than the saved return address is dispatched as an indirect jump.
            if ((f4064 & ~(uint)1) != R14_SAVE) {
                // A target inside this routine's own range, 0x0807348E up to 0x0807360C, throws a
                // jump error instead of being dispatched.
                if ((f4064 & ~(uint)1) - 134689934u < 382) throw Recomp.JumpError("HandleSnore", 0x80735FC, f4064);
                Recomp.IndirectJump(ctx, f4064);
            }
            return;
        }

    }
}
