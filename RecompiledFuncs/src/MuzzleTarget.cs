/*
 * Runs one routine on the CPU state in ctx by replaying its instructions. It saves r4-r6 and lr on
 * the stack, keeps the first argument in r5 and the second in r4, and calls EntityIsValid on r4;
 * if that passes, it calls SafeguardIsActive, and only when that returns zero does it update two
 * status bytes at offsets 0xEC and 0xED from the word at r4+0x70, show one of two messages and
 * call UpdateStatusIconFlags. Cycles are added to Scheduler.Cycles as blocks run, and after every
 * call an unwinding check may end the method early.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void MuzzleTarget(RecompContext ctx) {
            // Clears bit 0 of the incoming link register so the exit jump can be compared with it;
            // for example, an lr of 0x08001235 gives 0x08001234.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            // Charges the fetch cost of the entry block first, so pending scheduler events whose
            // time has arrived are handled before any register or memory changes.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            //push    {r4-r6,lr}
            {
                // The stack grows downward, so the four words go to SP-0x10 through SP-4 in
                // register order, with lr at the highest address; SequentialSaving is then
                // subtracted as a discount for the four consecutive stores.
                uint __temp_3 = ctx.R13 - 0x10;
                Memory.Write32(__temp_3, ctx.R4);
                Memory.Write32(__temp_3 + 4, ctx.R5);
                Memory.Write32(__temp_3 + 8, ctx.R6);
                Memory.Write32(__temp_3 + 0xC, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__temp_3, 4);
            }
            // SP is lowered only after all four stores, which are addressed from the temporary
            // rather than from SP.
            ctx.R13 = ctx.R13 - 0x10;
            //mov     r5, r0
            ctx.R5 = ctx.R0;
            //mov     r4, r1
            ctx.R4 = ctx.R1;
            //add     r0, r4, #0
            {
                uint __temp_4 = ctx.R4;
                uint __temp_5 = 0 & 0xFFFFFFFF;
                uint __temp_6 = __temp_4 + __temp_5;
                // Adding zero copies r4 into r0 while setting the flags: N and Z follow r4, and C
                // and V always come out false.
                ctx.N = (int)(__temp_6) < 0;
                ctx.Z = __temp_6 == 0;
                ctx.C = __temp_6 < __temp_4;
                ctx.V = (int)((__temp_4 ^ __temp_6) & (__temp_5 ^ __temp_6)) < 0;
                ctx.R0 = (__temp_6) & 0xFFFFFFFF;
            }
            //bl      EntityIsValid
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value keeps bit 0 set to mark a Thumb return, while TryResumeAt below takes
            // the same address with bit 0 cleared.
            ctx.R14 = 0x8078D99;
            Funcs.EntityIsValid(ctx);
            // If the callee left an unwind in progress, execution continues here only when
            // TryResumeAt accepts this resume address; otherwise the method returns at once and
            // passes the unwind up.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078D98)) {
                return;
            }
            //lsl     r0, #0x18
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so the compare tests a
            // byte-sized boolean: 0x01 becomes 0x01000000 and is nonzero, while 0x100 wraps to 0
            // and counts as false.
            ctx.R0 = (ctx.R0 << 0x18) & 0xFFFFFFFF;
            //cmp     r0, #0
            {
                uint __temp_7 = ctx.R0;
                uint __temp_8 = 0 & 0xFFFFFFFF;
                uint __temp_9 = (__temp_7 - __temp_8) & 0xFFFFFFFF;
                ctx.N = (int)(__temp_9) < 0;
                ctx.Z = __temp_9 == 0;
                ctx.C = __temp_7 >= __temp_8;
                ctx.V = (int)((__temp_7 ^ __temp_8) & (__temp_7 ^ __temp_9)) < 0;
            }
            // A zero byte from EntityIsValid skips the rest of the body and goes straight to the
            // epilogue.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                //mov     r0, r5
                ctx.R0 = ctx.R5;
                //add     r1, r4, #0
                {
                    uint __temp_A = ctx.R4;
                    uint __temp_B = 0 & 0xFFFFFFFF;
                    uint __temp_C = __temp_A + __temp_B;
                    // This add updates only C and V, so N and Z still hold the result of the
                    // compare above until the mov below sets them.
                    ctx.C = __temp_C < __temp_A;
                    ctx.V = (int)((__temp_A ^ __temp_C) & (__temp_B ^ __temp_C)) < 0;
                    ctx.R1 = (__temp_C) & 0xFFFFFFFF;
                }
                //mov     r2, #1
                {
                    uint __temp_D = 1 & 0xFFFFFFFF;
                    ctx.N = (int)(__temp_D) < 0;
                    ctx.Z = __temp_D == 0;
                    ctx.R2 = (__temp_D) & 0xFFFFFFFF;
                }
                //bl      SafeguardIsActive
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8078DA9;
                // SafeguardIsActive is called with r0 set to the saved first argument, r1 to r4
                // and r2 to 1.
                Funcs.SafeguardIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078DA8)) {
                    return;
                }
                //lsl     r0, #0x18
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (ctx.R0 << 0x18) & 0xFFFFFFFF;
                //cmp     r0, #0
                {
                    uint __temp_E = ctx.R0;
                    uint __temp_F = 0 & 0xFFFFFFFF;
                    uint __temp_G = (__temp_E - __temp_F) & 0xFFFFFFFF;
                    ctx.N = (int)(__temp_G) < 0;
                    ctx.Z = __temp_G == 0;
                    ctx.C = __temp_E >= __temp_F;
                    ctx.V = (int)((__temp_E ^ __temp_F) & (__temp_E ^ __temp_G)) < 0;
                }
                // A nonzero low byte from SafeguardIsActive also skips the whole update and goes
                // to the epilogue.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    //ldr     r6, [r4, #0x70]
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // r6 is one of the registers saved in the prologue, so the pointer loaded from
                    // offset 0x70 of r4 survives the calls below and is used for the byte accesses
                    // at 0xEC and 0xED.
                    ctx.R6 = Word(ctx.R4 + 0x70, 0x1C211C21);
                    //ldr     r0, =0x202df98
                    ctx.R0 = 0x202DF98;
                    //add     r1, r4, #0
                    {
                        uint __temp_H = ctx.R4;
                        uint __temp_I = 0 & 0xFFFFFFFF;
                        uint __temp_J = __temp_H + __temp_I;
                        ctx.C = __temp_J < __temp_H;
                        ctx.V = (int)((__temp_H ^ __temp_J) & (__temp_I ^ __temp_J)) < 0;
                        ctx.R1 = (__temp_J) & 0xFFFFFFFF;
                    }
                    //mov     r2, #0
                    {
                        uint __temp_K = 0 & 0xFFFFFFFF;
                        ctx.N = (int)(__temp_K) < 0;
                        ctx.Z = __temp_K == 0;
                        ctx.R2 = (__temp_K) & 0xFFFFFFFF;
                    }
                    //bl      SubstitutePlaceholderStringTags
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078DBB;
                    // Called with r0 = 0x202DF98, r1 = r4 and r2 = 0; its return value is not
                    // used, because r0 is reloaded right after.
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078DBA)) {
                        return;
                    }
                    // One charge covers four instructions: copy r6 to r1, add 0xEC, read that byte
                    // and compare it with 1.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R6;
                    ctx.R1 = ctx.R1 + 0xEC;
                    ctx.R0 = Memory.Read8(ctx.R1, 0xD01BD01B);
                    {
                        uint __temp_L = ctx.R0;
                        uint __temp_M = 1 & 0xFFFFFFFF;
                        uint __temp_N = (__temp_L - __temp_M) & 0xFFFFFFFF;
                        // Only Z is kept from the compare with 1; for example, a byte of 0 gives
                        // 0xFFFFFFFF, so Z is false and the first branch runs.
                        ctx.Z = __temp_N == 0;
                    }
                    // When the byte is not 1, it is set to 1, a turn count is calculated and
                    // stored, and the message word from 0x80FBF68 is used.
                    if (!ctx.Z) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                        //mov     r0, #1
                        ctx.R0 = 0x1 & 0xFFFFFFFF;
                        Memory.Write8(ctx.R1, (byte)(ctx.R0));
                        //ldr     r1, =0x80f4f1c
                        ctx.R1 = 0x80F4F1C;
                        //add     r0, r4, #0
                        {
                            uint __temp_O = ctx.R4;
                            uint __temp_P = 0 & 0xFFFFFFFF;
                            uint __temp_Q = __temp_O + __temp_P;
                            ctx.C = __temp_Q < __temp_O;
                            ctx.V = (int)((__temp_O ^ __temp_Q) & (__temp_P ^ __temp_Q)) < 0;
                            ctx.R0 = (__temp_Q) & 0xFFFFFFFF;
                        }
                        //mov     r2, #1
                        {
                            uint __temp_R = 1 & 0xFFFFFFFF;
                            ctx.N = (int)(__temp_R) < 0;
                            ctx.Z = __temp_R == 0;
                            ctx.R2 = (__temp_R) & 0xFFFFFFFF;
                        }
                        //bl      CalculateStatusTurns
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8078DD3;
                        // CalculateStatusTurns is called with r0 = r4, r1 = 0x80F4F1C and r2 = 1,
                        // and its result comes back in r0.
                        Funcs.CalculateStatusTurns(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078DD2)) {
                            return;
                        }
                        //add     r0, #1
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                        // One is added to the returned count before the byte store at r6+0xED; for
                        // example, 3 is stored as 4, and 0xFF becomes 0x100, which the byte cast
                        // stores as 0.
                        ctx.R0 = (ctx.R0 + 0x1) & 0xFFFFFFFF;
                        ctx.R1 = ctx.R6;
                        ctx.R1 = ctx.R1 + 0xED;
                        Memory.Write8(ctx.R1, (byte)(ctx.R0));
                        //add     r0, r4, #0
                        {
                            uint __temp_S = ctx.R4;
                            uint __temp_T = 0 & 0xFFFFFFFF;
                            uint __temp_U = __temp_S + __temp_T;
                            ctx.N = (int)(__temp_U) < 0;
                            ctx.Z = __temp_U == 0;
                            ctx.C = __temp_U < __temp_S;
                            ctx.V = (int)((__temp_S ^ __temp_U) & (__temp_T ^ __temp_U)) < 0;
                            ctx.R0 = (__temp_U) & 0xFFFFFFFF;
                        }
                        //bl      nullsub_86
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8078DE1;
                        // Called with r0 = r4; nothing it returns is used, because r0 and r2 are
                        // reloaded right after.
                        Funcs.nullsub_86(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078DE0)) {
                            return;
                        }
                        //ldr     r0, =0x80fbf68
                        //ldr     r2, [r0]
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 0x80FBF68;
                        // r2 gets the word stored at 0x80FBF68 and is passed as the third argument
                        // of the message call, after the saved first argument in r0 and r4 in r1.
                        ctx.R2 = Word(ctx.R0, 0x1C211C21);
                        //mov     r0, r5
                        ctx.R0 = ctx.R5;
                        //add     r1, r4, #0
                        {
                            uint __temp_V = ctx.R4;
                            uint __temp_W = 0 & 0xFFFFFFFF;
                            uint __temp_X = __temp_V + __temp_W;
                            ctx.N = (int)(__temp_X) < 0;
                            ctx.Z = __temp_X == 0;
                            ctx.C = __temp_X < __temp_V;
                            ctx.V = (int)((__temp_V ^ __temp_X) & (__temp_W ^ __temp_X)) < 0;
                            ctx.R1 = (__temp_X) & 0xFFFFFFFF;
                        }
                        //bl      TryDisplayDungeonLoggableMessage3_Async
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8078DED;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078DEC)) {
                            return;
                        }
                        // These two charges cover the unconditional branch that jumps over the
                        // else block to the common tail.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        //ldr     r0, =0x80fbf84
                        //ldr     r2, [r0]
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 0x80FBF84;
                        // When the byte at r6+0xEC is already 1, it is left unchanged, no turn
                        // count is computed, and the message word is read from 0x80FBF84 instead.
                        ctx.R2 = Word(ctx.R0, 0x1C211C21);
                        //mov     r0, r5
                        ctx.R0 = ctx.R5;
                        //add     r1, r4, #0
                        {
                            uint __temp_Y = ctx.R4;
                            uint __temp_Z = 0 & 0xFFFFFFFF;
                            uint __temp_AA = __temp_Y + __temp_Z;
                            ctx.N = (int)(__temp_AA) < 0;
                            ctx.Z = __temp_AA == 0;
                            ctx.C = __temp_AA < __temp_Y;
                            ctx.V = (int)((__temp_Y ^ __temp_AA) & (__temp_Z ^ __temp_AA)) < 0;
                            ctx.R1 = (__temp_AA) & 0xFFFFFFFF;
                        }
                        //bl      TryDisplayDungeonLoggableMessage3_Async
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8078E09;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078E08)) {
                            return;
                        }
                    }
                    //add     r0, r4, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint __temp_AB = ctx.R4;
                        uint __temp_AC = 0 & 0xFFFFFFFF;
                        uint __temp_AD = __temp_AB + __temp_AC;
                        ctx.N = (int)(__temp_AD) < 0;
                        ctx.Z = __temp_AD == 0;
                        ctx.C = __temp_AD < __temp_AB;
                        ctx.V = (int)((__temp_AB ^ __temp_AD) & (__temp_AC ^ __temp_AD)) < 0;
                        ctx.R0 = (__temp_AD) & 0xFFFFFFFF;
                    }
                    //bl      UpdateStatusIconFlags
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078E0F;
                    // UpdateStatusIconFlags runs on both paths after the message, with r0 = r4.
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078E0E)) {
                        return;
                    }
                }
            }
            //pop     {r4-r6}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint __temp_AE = ctx.R13;
                uint __temp_AF = __temp_AE;
                // Reads back the three saved registers from SP, SP+4 and SP+8, in the order they
                // were pushed, and applies the same sequential discount before moving SP up by 12.
                ctx.R4 = Memory.Read32(__temp_AF, 0x47004700);
                ctx.R5 = Memory.Read32(__temp_AF + 4, 0x47004700);
                ctx.R6 = Memory.Read32(__temp_AF + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__temp_AF, 3);
                ctx.R13 = __temp_AE + 12;
            }
            //pop     {r0}
            {
                uint __temp_AG = ctx.R13;
                uint __temp_AH = __temp_AG;
                // The saved lr word is popped into r0, not into pc, so the return goes through the
                // bx below.
                ctx.R0 = Memory.Read32(__temp_AH, 0xBF84BF84);
                ctx.R13 = __temp_AG + 4;
            }
            //bx      r0
            {
                uint target = ctx.R0;
                // Bit 0 of the target picks the instruction set used to price the jump.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
                // A target equal to the masked entry lr is a normal return, and the method simply
                // ends.
                if ((target & ~1U) != returnAddress) {
                    // The unsigned subtraction wraps for addresses below 0x8078D8E, so only
                    // targets in 0x8078D8E..0x8078E17 throw; for example, 0x8078E00 gives 0x72 and
                    // throws, and any other address goes to IndirectJump.
                    if ((target & ~1U) - 0x8078D8Eu < 0x8A) {
                        throw Recomp.JumpError("MuzzleTarget", 0x8078E12, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
