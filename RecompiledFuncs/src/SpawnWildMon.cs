using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
public static void SpawnWildMon(RecompContext ctx) {
    // The caller's return address with the Thumb bit cleared. The final pop compares against it: a
    // match returns normally, anything else becomes an indirect jump.
    var savedLr = (uint)(ctx.R14 & ~(uint)1);
    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 5, 0, 2);
    // Pending scheduler events run before any guest state changes, so they see the registers as
    // they were on entry.
    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    // 8045CA4: PUSH
    ctx.R13 -= 20;
    {
        var tmp_sp = ctx.R13;
        // This frame holds 5 words: R4–R7 and LR. R8 and R9 are saved next through R6 and R7,
        // because this push can only store low registers.
        AGBModern.Memory.Write32(tmp_sp + 0, ctx.R4);
        AGBModern.Memory.Write32(tmp_sp + 4, ctx.R5);
        AGBModern.Memory.Write32(tmp_sp + 8, ctx.R6);
        AGBModern.Memory.Write32(tmp_sp + 12, ctx.R7);
        AGBModern.Memory.Write32(tmp_sp + 16, ctx.R14);
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_sp, 5);
    }
    // 8045CA6: MOV R7, R9
    ctx.R7 = ctx.R9;
    // 8045CA8: MOV R6, R8
    ctx.R6 = ctx.R8;
    // 8045CAA: PUSH
    ctx.R13 -= 8;
    {
        var tmp_sp = ctx.R13;
        AGBModern.Memory.Write32(tmp_sp + 0, ctx.R6);
        AGBModern.Memory.Write32(tmp_sp + 4, ctx.R7);
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_sp, 2);
    }
    // 8045CAC: SUB SP, SP, 8
    ctx.R13 -= 8;
    // 8045CAE: ADD R6, R0
    ctx.V = false;
    // R6 keeps the spawn record pointer for the whole routine. Offsets 0, 2, 4, 12, 14 and 16 are
    // read from it.
    ctx.R6 = ctx.R0;
    // 8045CB0: LSL R1, R1, 24
    ctx.R1 = ctx.R1 << 24;
    // 8045CB2: LSR R1, R1, 24
    ctx.C = (ctx.R1 & 0x800000u) != 0;
    // Only the low byte of the second argument survives. It is kept in R8 and later has to be zero
    // before the sleep roll is allowed.
    ctx.R1 = ctx.R1 >> 24;
    // 8045CB4: MOV R8, R1
    ctx.R8 = ctx.R1;
    // 8045CB6: MOV R1, 12
    ctx.R1 = (uint)12;
    // 8045CB8: LDRSH R0, [R6, R1]
    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 1588682417u);
    // 8045CBA: MOV R2, 14
    ctx.N = (int)(14L) < 0; ctx.Z = 14L == 0;
    ctx.R2 = (uint)14;
    // 8045CBC: LDRSH R1, [R6, R2]
    ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4271636123u);
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // 8045CBE: BL 0x0807033c
    ctx.R14 = 134658071;
    // R14 holds the resume address with bit 0 set. TryResumeAt takes the even address. If an
    // unwind cannot resume here, the routine returns at once with its frame still pushed.
    Funcs.GetTile(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134658070)) return;
    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
    // 8045CC4: ADD R1, R0, 0
    ctx.C = false; ctx.V = false;
    ctx.R1 = ctx.R0;
    // 8045CC6: MOV R3, 0
    ctx.N = (int)(0L) < 0; ctx.Z = 0L == 0;
    ctx.R3 = (uint)0L;
    // 8045CC8: LDRSH R0, [R6, R3]
    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 4254530966u);
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // 8045CCA: BL 0x0807034c
    ctx.R14 = 134658081;
    Funcs.sub_807034C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134658080)) return;
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // 8045CCE: LSL R0, R0, 24
    ctx.R0 = ctx.R0 << 24;
    // 8045CD0: CMP R0, 0
    ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
    // Both failure paths lead to the single exit that returns 0: a taken tile, or a null result
    // from sub_804550C.
    var spawned = false;
    if (!ctx.Z) {
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
        // 8045CD6: MOV R4, 0
        ctx.N = (int)(0L) < 0; ctx.Z = 0L == 0;
        ctx.R4 = (uint)0L;
        // 8045CD8: LDRSH R0, [R6, R4]
        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R4, 4268752495u);
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // 8045CDA: BL 0x0804550c
        ctx.R14 = 134658095;
        Funcs.sub_804550C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134658094)) return;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // 8045CDE: MOV R7, R0
        ctx.R7 = ctx.R0;
        // 8045CE0: CMP R7, 0
        ctx.Z = ctx.R7 == 0; ctx.C = true; ctx.V = false;
        if (!ctx.Z) {
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            spawned = true;
        }
    }
    if (!spawned) {
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.N = (int)(0L) < 0; ctx.Z = 0L == 0;
        ctx.R0 = (uint)0L;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
        // 8045D02: LDR R3, =0x02021A4C
        ctx.R3 = 33746444;
        // 8045D06: MOV R0, 0
        ctx.R0 = (uint)0L;
        // 8045D08: MOV R1, R7
        ctx.R1 = ctx.R7;
        // 8045D0A: ADD R2, R6, 0
        ctx.N = (int)ctx.R6 < 0; ctx.Z = ctx.R6 == 0; ctx.C = false; ctx.V = false;
        ctx.R2 = ctx.R6;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // 8045D0C: BL 0x0806a9b8
        ctx.R14 = 134658117;
        // Arguments: R0 = 0, R1 = new entity, R2 = spawn record, R3 = the fixed address loaded
        // above.
        Funcs.InitEntityFromSpawnInfo(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134658116)) return;
        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 1, 3, 3, 2);
        // 8045D10: LDR R5, [R7, 0x70]
        ctx.R5 = Loads.Word(ctx.R7 + 112, 1906864552u);
        // 8045D12: MOV R0, 1
        ctx.R0 = (uint)1;
        // 8045D14: STRB R0, [R5, 6]
        AGBModern.Memory.Write8(ctx.R5 + 6, (byte)(ctx.R0));
        // 8045D16: MOV R1, 140
        ctx.R1 = (uint)140;
        // 8045D18: LSL R1, R1, 1
        ctx.R1 = ctx.R1 << 1;
        // 8045D1A: ADD R0, R5, R1
        ctx.R0 = ctx.R5 + ctx.R1;
        // 8045D1C: ADD R1, R5, 0
        ctx.R1 = ctx.R5;
        ctx.R1 = ctx.R1 + 16;
        // 8045D1E: ADD R2, R5, 0
        ctx.R2 = ctx.R5;
        ctx.R2 = ctx.R2 + 20;
        // 8045D20: MOV R3, 22
        ctx.R3 = (uint)22;
        {
            var sum = ctx.R3 + ctx.R5;
            ctx.C = sum < ctx.R3;
            ctx.V = (int)((ctx.R3 ^ sum) & (ctx.R5 ^ sum)) < 0;
            ctx.R3 = sum;
        }
        // R9 holds R5 + 22 only until it is moved back into R3. R9's caller value is already saved
        // on the stack.
        ctx.R9 = ctx.R3;
        // 8045D24: MOV R3, 2
        ctx.N = (int)(2L) < 0; ctx.Z = 2L == 0;
        ctx.R3 = (uint)2L;
        // 8045D26: LDRSH R4, [R5, R3]
        ctx.R4 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 2053929580u);
        // The two 8-byte scratch slots reserved above become the fifth and sixth arguments of
        // sub_806AED8: [SP] = signed halfword at R5+2, [SP+4] = byte at R5+9.
        AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4);
        // 8045D28: LDRB R4, [R5, 9]
        ctx.R4 = AGBModern.Memory.Read8(ctx.R5 + 9, 1179338315u);
        AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R4);
        // 8045D2A: MOV R3, R9
        ctx.R3 = ctx.R9;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // 8045D2C: BL 0x0806aed8
        ctx.R14 = 134658159;
        Funcs.sub_806AED8(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134658158)) return;
        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 3, 2);
        // 8045D30: LDRH R0, [R5, 0x10]
        ctx.R0 = Loads.Halfword(ctx.R5 + 16, 613033098u);
        // 8045D32: STRH R0, [R5, 0xe]
        AGBModern.Memory.Write16(ctx.R5 + 14, (ushort)(ctx.R0));
        // 8045D34: MOV R4, 138
        ctx.R4 = (uint)138;
        // 8045D36: LSL R4, R4, 1
        ctx.R4 = ctx.R4 << 1;
        // 8045D38: ADD R1, R5, R4
        ctx.R1 = ctx.R5 + ctx.R4;
        // 8045D3A: LDR R0, [R6, 4]
        ctx.R0 = Loads.Word(ctx.R6 + 4, 2024831152u);
        // 8045D3C: STR R0, [R1]
        AGBModern.Memory.Write32(ctx.R1 + 0, ctx.R0);
        // 8045D3E: LDRB R0, [R6, 2]
        ctx.R0 = AGBModern.Memory.Read8(ctx.R6 + 2, 3508130073u);
        // 8045D40: CMP R0, 0
        ctx.Z = ctx.R0 == 0;
        if (!ctx.Z) {
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            // The sleep roll happens only when all three are zero: record byte 2, the saved low
            // byte in R8, and record byte 16.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R6 + 16, 3507736851u);
                ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = (int)(100L) < 0; ctx.Z = 100L == 0;
                    // DungeonRandInt is called with 100 and the result is kept in R4 as the roll.
                    ctx.R0 = (uint)100L;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134658197;
                    Funcs.DungeonRandInt(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134658196)) return;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                    // 8045D54: ADD R4, R0, 0
                    ctx.C = false; ctx.V = false;
                    ctx.R4 = ctx.R0;
                    // 8045D56: MOV R1, 0
                    ctx.N = (int)(0L) < 0; ctx.Z = 0L == 0;
                    ctx.R1 = (uint)0L;
                    // 8045D58: LDRSH R0, [R6, R1]
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 4183947617u);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // 8045D5A: BL 0x0806cec0
                    ctx.R14 = 134658207;
                    Funcs.GetChanceAsleep(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134658206)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // 8045D5E: LSL R0, R0, 24
                    ctx.R0 = ctx.R0 << 24;
                    // 8045D60: LSR R0, R0, 24
                    ctx.R0 = ctx.R0 >> 24;
                    // 8045D62: CMP R0, R4
                    {
                        var diff = ctx.R0 - ctx.R4;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0;
                        ctx.V = (int)((ctx.R0 ^ ctx.R4) & (ctx.R0 ^ diff)) < 0;
                    }
                    // The compare is signed, and the creature stays awake when chance <= roll.
                    // With a chance of 30, a roll of 30 or more leaves it awake; a roll of 29 or
                    // less puts it to sleep.
                    if ((ctx.Z || ctx.N != ctx.V)) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // 8045D66: ADD R0, R7, 0
                        ctx.C = false; ctx.V = false;
                        // sub_8075BF4 is called with (entity, 127), then sub_806CE68 with (entity,
                        // 8).
                        ctx.R0 = ctx.R7;
                        // 8045D68: MOV R1, 127
                        ctx.N = (int)(127L) < 0; ctx.Z = 127L == 0;
                        ctx.R1 = (uint)127L;
                        // 8045D6A: BL 0x08075bf4
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134658223;
                        Funcs.sub_8075BF4(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134658222)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // 8045D6E: ADD R0, R7, 0
                        ctx.C = false; ctx.V = false;
                        ctx.R0 = ctx.R7;
                        // 8045D70: MOV R1, 8
                        ctx.N = (int)(8L) < 0; ctx.Z = 8L == 0;
                        ctx.R1 = (uint)8L;
                        // 8045D72: BL 0x0806ce68
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134658231;
                        Funcs.sub_806CE68(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134658230)) return;
                    }
                }
            }
        }
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.N = (int)ctx.R7 < 0; ctx.Z = ctx.R7 == 0; ctx.C = false; ctx.V = false;
        // On success, the entity pointer returned by sub_804550C is the result.
        ctx.R0 = ctx.R7;
    }
    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
    // 8045DC8: ADD SP, SP, 8
    ctx.R13 += 8;
    {
        var tmp_sp = ctx.R13;
        // R8 and R9 come back through R3 and R4 first. R4–R7 are restored afterwards, so R3 and R4
        // can be used as temporaries.
        ctx.R3 = AGBModern.Memory.Read32(tmp_sp + 0, 1184974497);
        ctx.R4 = AGBModern.Memory.Read32(tmp_sp + 4, 1184974497);
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_sp, 2);
        ctx.R13 += 8;
    }
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;
    // 8045DCE: POP
    {
        var tmp_sp = ctx.R13;
        ctx.R4 = AGBModern.Memory.Read32(tmp_sp + 0, 1191724808);
        ctx.R5 = AGBModern.Memory.Read32(tmp_sp + 4, 1191724808);
        ctx.R6 = AGBModern.Memory.Read32(tmp_sp + 8, 1191724808);
        ctx.R7 = AGBModern.Memory.Read32(tmp_sp + 12, 1191724808);
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_sp, 4);
        ctx.R13 += 16;
    }
    // 8045DD0: POP
    {
        var tmp_sp = ctx.R13;
        ctx.R1 = AGBModern.Memory.Read32(tmp_sp + 0, 0);
        ctx.R13 += 4;
        {
            var tmp_target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(tmp_target, (tmp_target & 1u) != 0u);
            if ((tmp_target & ~(uint)1) != savedLr) {
                // A return target inside the 210-byte window starting at 134658042 raises a jump
                // error instead of becoming an indirect jump.
                if ((tmp_target & ~(uint)1) - 134658042u < 210u) throw Recomp.JumpError("SpawnWildMon", 134658244u, tmp_target);
                Recomp.IndirectJump(ctx, tmp_target);
            }
        }
    }
}
}
}
