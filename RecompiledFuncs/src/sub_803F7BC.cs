using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;
public static partial class Funcs
{
public static partial class Original
{
public static void sub_803F7BC(LibRecomp.RecompContext ctx)
    {
        // Captured before any call overwrites R14, this is the caller's return address without the
        // Thumb bit; the final BX compares against it to return natively.
        var tailTarget = ctx.R14 & ~1u;
        // This charges the entry block's cycles up front, so pending events run before the body
        // whenever the budget has passed NextEvent.
        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 3, 5, 2, 3);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
        {
            Recomp.HandleEvents(ctx);
        }
        // 803F7BC: PUSH {R4-R6,LR}
        {
            uint ea = ctx.R13;
            uint spBefore = ea;
            ea -= 16;
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4, ctx.R5);
            Memory.Write32(ea + 8, ctx.R6);
            Memory.Write32(ea + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 4);
            // SP moves only after all four words are stored, so the writes address the new frame
            // while R13 still holds the old top.
            ctx.R13 = spBefore - 16;
        }
        // 803F7BE: SUB SP, #16
        ctx.R13 -= 16;
        // 803F7C0: LDR R6, [PC, #72]
        ctx.R6 = (uint)0x0203B418;
        // 803F7C2: LDR R4, [R6]
        ctx.R4 = Loads.Word(ctx.R6, 405084197u);
        // 803F7C4: LDR R0, [PC, #72]
        ctx.R0 = (uint)0x000181E8;
        // 803F7C6: ADD R5, R4, R0
        {
            uint ra = ctx.R4;
            uint rb = ctx.R0;
            uint result = ra + rb;
            ctx.C = result < ra;
            ctx.V = (int)((ra ^ result) & (rb ^ result)) < 0;
            // R5 points 0x181E8 bytes past the base word read from 0x0203B418. Its signed
            // halfwords at +0 and +2 become GetTile's arguments, and those at +8 and +10 offset
            // the region below.
            ctx.R5 = result;
        }
        // 803F7C8: MOVS R1, #0
        ctx.R1 = (uint)0;
        // 803F7CA: LDRSH R0, [R5, R1]
        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
        // 803F7CC: MOVS R2, #2
        {
            uint rb_2 = (uint)0x00000002;
            ctx.N = (int)rb_2 < 0;
            ctx.Z = rb_2 == 0;
            ctx.R2 = rb_2;
        }
        // 803F7CE: LDRSH R1, [R5, R2]
        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4273798844u);
        // 803F7D0: BL GetTile
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The return address is 0x803F7D4 with the Thumb bit set. It must match the TryResumeAt
        // address so an unwind can come back here.
        ctx.R14 = 134477781u;
        Funcs.GetTile(ctx);
        // If an unwind cannot resume at this call site, it is passed up by returning at once.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134477780u)) { return; }
        // 803F7D6: LDRB R1, [R0, #9]
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
        // Tile byte 9 stays in R1 through the flag checks and is compared with 255 once all three
        // flags are zero.
        ctx.R1 = Memory.Read8(ctx.R0 + 9, 413145248u);
        // 803F7D8: LDR R2, [PC, #68]
        ctx.R2 = (uint)0x0001820B;
        // 803F7DA: ADD R0, R4, R2
        ctx.R0 = ctx.R4 + ctx.R2;
        // 803F7DC: LDRB R0, [R0]
        ctx.R0 = Memory.Read8(ctx.R0, 3507081481u);
        // 803F7DE: CMP R0, #0
        {
            uint ra_2 = ctx.R0;
            uint rb_4 = (uint)0x00000000;
            uint result_2 = ra_2 - rb_4;
            ctx.Z = result_2 == 0;
            ctx.C = ra_2 >= rb_4;
            ctx.V = (int)((ra_2 ^ rb_4) & (ra_2 ^ result_2)) < 0;
        }
        // 803F7E0: BNE loc_803F7F2
        if (!ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // 803F7E2: ADDS R2, R2, #1
            ctx.R2 = ctx.R2 + 1;
            // 803F7E4: ADD R0, R4, R2
            ctx.R0 = ctx.R4 + ctx.R2;
            // 803F7E6: LDRB R0, [R0]
            ctx.R0 = Memory.Read8(ctx.R0, 3506753796u);
            // 803F7E8: CMP R0, #0
            {
                uint ra_3 = ctx.R0;
                uint rb_5 = (uint)0x00000000;
                uint result_3 = ra_3 - rb_5;
                ctx.Z = result_3 == 0;
                ctx.C = ra_3 >= rb_5;
                ctx.V = (int)((ra_3 ^ rb_5) & (ra_3 ^ result_3)) < 0;
            }
            // 803F7EA: BNE loc_803F7F2
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // 803F7EC: ADDS R2, R2, #11
                ctx.R2 = ctx.R2 + 11;
                // 803F7EE: ADD R0, R4, R2
                ctx.R0 = ctx.R4 + ctx.R2;
                // 803F7F0: LDRB R0, [R0]
                ctx.R0 = Memory.Read8(ctx.R0, 3490435083u);
                // 803F7F2: CMP R0, #0
                {
                    uint ra_4 = ctx.R0;
                    uint rb_6 = (uint)0x00000000;
                    uint result_4 = ra_4 - rb_6;
                    ctx.Z = result_4 == 0;
                    ctx.C = ra_4 >= rb_6;
                    ctx.V = (int)((ra_4 ^ rb_6) & (ra_4 ^ result_4)) < 0;
                }
                // 803F7F4: BEQ loc_803F802
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
        }
        // This point is reached only with a nonzero flag byte, so the CMP at 803F7F2 is not
        // repeated.
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // 803F7F6: MOVS R0, #0
        ctx.R0 = (uint)0;
        // 803F7F8: MOVS R1, #0
        {
            uint rb_7 = (uint)0x00000000;
            ctx.N = (int)rb_7 < 0;
            ctx.Z = rb_7 == 0;
            ctx.R1 = rb_7;
        }
        // 803F7FA: BL CopyWindowBgBuffer
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134477821u;
        Funcs.CopyWindowBgBuffer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134477820u)) { return; }
        // 803F7FE: B loc_803F860
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L1;
        L0:
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // 803F804: CMP R1, #255
        {
            // Only Z is computed because only the following BNE reads it.
            uint result_5 = ctx.R1 - 255;
            ctx.Z = result_5 == 0;
        }
        // 803F806: BNE loc_803F822
        if (!ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            // A tile byte of 255 selects area 2 when the byte at base+0x18209 equals 2 and area 1
            // otherwise. It is passed with R0 = 0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            // 803F808: LDR R1, [PC, #48]
            ctx.R1 = (uint)0x00018209;
            // 803F80A: ADD R0, R4, R1
            ctx.R0 = ctx.R4 + ctx.R1;
            // 803F80C: LDRB R0, [R0]
            ctx.R0 = Memory.Read8(ctx.R0, 671229954u);
            // 803F80E: MOVS R1, #2
            ctx.R1 = (uint)0x00000002;
            // 803F810: CMP R0, #2
            {
                uint ra_6 = ctx.R0;
                uint rb_9 = (uint)0x00000002;
                uint result_6 = ra_6 - rb_9;
                ctx.Z = result_6 == 0;
                ctx.C = ra_6 >= rb_9;
                ctx.V = (int)((ra_6 ^ rb_9) & (ra_6 ^ result_6)) < 0;
            }
            // 803F812: BEQ loc_803F818
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // 803F814: MOVS R1, #1
                ctx.R1 = (uint)0x00000001;
            }
            // 803F816: B loc_803F81C
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 803F818: MOVS R0, #0
            {
                uint rb_10 = (uint)0x00000000;
                ctx.N = (int)rb_10 < 0;
                ctx.Z = rb_10 == 0;
                ctx.R0 = rb_10;
            }
            // 803F81A: BL CopyWindowBgBuffer
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134477861u;
            Funcs.CopyWindowBgBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134477860u)) { return; }
            // 803F81E: B loc_803F860
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
        }
        // Here the tile byte is 0..254 and indexes 28-byte entries starting at base+0x104C4. For
        // example, byte 3 gives (3*8-3)*4 = 84, so the entry is at base+0x10518.
        Scheduler.Cycles += 10 + CPUTiming.ROMFetch(8, 5, 10, 4, 6);
        // 803F822: LSLS R0, R1, #3
        ctx.R0 = ctx.R1 << 3;
        // 803F824: SUBS R0, R0, R1
        ctx.R0 = ctx.R0 - ctx.R1;
        // 803F826: LSLS R0, R0, #2
        ctx.R0 = ctx.R0 << 2;
        // 803F828: LDR R2, [PC, #24]
        ctx.R2 = (uint)0x000104C4;
        // 803F82A: ADD R0, R0, R2
        ctx.R0 = ctx.R0 + ctx.R2;
        // 803F82C: LDR R2, [R6]
        ctx.R2 = Loads.Word(ctx.R6, 537403400u);
        // 803F82E: ADD R2, R2, R0
        ctx.R2 = ctx.R2 + ctx.R0;
        // 803F830: MOVS R0, #8
        ctx.R0 = (uint)0x00000008;
        // 803F832: LDRSH R1, [R5, R0]
        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 440408640u);
        // 803F834: LDR R0, [R2, #12]
        ctx.R0 = Loads.Word(ctx.R2 + 12, 2415955968u);
        // 803F836: SUBS R0, R0, R1
        ctx.R0 = ctx.R0 - ctx.R1;
        // 803F838: STR R0, [SP]
        Memory.Write32(ctx.R13, ctx.R0);
        // 803F83A: MOVS R0, #10
        ctx.R0 = (uint)0x0000000A;
        // 803F83C: LDRSH R1, [R5, R0]
        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 440408640u);
        // 803F83E: LDR R0, [R2, #16]
        ctx.R0 = Loads.Word(ctx.R2 + 16, 2416021505u);
        // 803F840: SUBS R0, R0, R1
        ctx.R0 = ctx.R0 - ctx.R1;
        // 803F842: STR R0, [SP, #4]
        Memory.Write32(ctx.R13 + 4, ctx.R0);
        // 803F844: MOVS R0, #8
        ctx.R0 = (uint)0x00000008;
        // 803F846: LDRSH R1, [R5, R0]
        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 440408640u);
        // 803F848: LDR R0, [R2, #20]
        ctx.R0 = Loads.Word(ctx.R2 + 20, 2416087042u);
        // 803F84A: SUBS R0, R0, R1
        ctx.R0 = ctx.R0 - ctx.R1;
        // 803F84C: STR R0, [SP, #8]
        Memory.Write32(ctx.R13 + 8, ctx.R0);
        // 803F84E: MOVS R0, #10
        ctx.R0 = (uint)0x0000000A;
        // 803F850: LDRSH R1, [R5, R0]
        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 440408640u);
        // 803F852: LDR R0, [R2, #24]
        ctx.R0 = Loads.Word(ctx.R2 + 24, 2416152579u);
        // 803F854: SUBS R0, R0, R1
        {
            uint ra_7 = ctx.R0;
            uint rb_11 = ctx.R1;
            uint result_7 = ra_7 - rb_11;
            ctx.C = ra_7 >= rb_11;
            ctx.V = (int)((ra_7 ^ rb_11) & (ra_7 ^ result_7)) < 0;
            ctx.R0 = result_7;
        }
        // 803F856: STR R0, [SP, #12]
        Memory.Write32(ctx.R13 + 12, ctx.R0);
        // 803F858: MOV R0, SP
        ctx.R0 = ctx.R13;
        // 803F85A: MOVS R1, #3
        {
            uint rb_12 = (uint)0x00000003;
            ctx.N = (int)rb_12 < 0;
            ctx.Z = rb_12 == 0;
            ctx.R1 = rb_12;
        }
        // 803F85C: BL CopyWindowBgBuffer
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134477931u;
        Funcs.CopyWindowBgBuffer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134477930u)) { return; }
        L1:
        // 803F860: ADD SP, #16
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        // The local buffer is released before the saved registers are popped, so the pops read the
        // pushed frame.
        ctx.R13 = ctx.R13 + 16;
        // 803F862: POP {R4-R6}
        {
            uint eb = ctx.R13;
            ctx.R4 = Memory.Read32(eb + 0, 1191200512u);
            ctx.R5 = Memory.Read32(eb + 4, 1191200512u);
            ctx.R6 = Memory.Read32(eb + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(eb, 3);
            eb = eb + 12;
            ctx.R13 = eb;
        }
        // 803F864: POP {R0}
        {
            uint ec = ctx.R13;
            // The saved LR is popped into R0 and used only as the jump target.
            ctx.R0 = Memory.Read32(ec, 0);
            ctx.R13 = ec + 4;
            // 803F866: BX R0
            {
                uint localTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(localTarget, (localTarget & 1) != 0);
                if ((localTarget & ~1u) != tailTarget)
                {
                    // The unsigned subtraction wraps addresses below 0x803F7BE to large values, so
                    // one compare rejects any target inside 0x803F7BE..0x803F877. A return into
                    // this routine's own body cannot be resumed.
                    if (((localTarget & ~1u) - (uint)0x0803F7BE) < unchecked((uint)0x000000BA))
                    {
                        throw Recomp.JumpError("sub_803F7BC", 134477936u, localTarget);
                    }
                    Recomp.IndirectJump(ctx, localTarget);
                }
            }
            return;
        }
    }
}
}
