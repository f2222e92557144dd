/*
 * Two Thumb routines run on a shared RecompContext register file, adding instruction-fetch and
 * memory costs to Scheduler.Cycles and running pending events at entry. sub_8086B94 saves R4-R6
 * and R14, looks up a cutscene leader and the entities for behaviors 4 and 3, and runs
 * HandleFaint_Async on each entity with R1 = 540 and R2 = 0. It then calls sub_80854D4,
 * sub_8085930 with 4, and sub_8085860 with two halfwords read from the leader.
 * HandleSkarmoryBossFaint checks two byte arguments and, in one case, sets a temp cutscene flag
 * and a byte through a pointer. Every call first stores a return address in R14 and stops early if
 * an unwind cannot resume after it.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Entry: 0x8086B94
        public static void sub_8086B94(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared. It is compared at exit to
            // decide whether the popped value is a plain return.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Reserves 16 bytes for R4, R5, R6 and R14 at offsets 0, 4, 8 and 12. The restore at
            // the end reads them back from the same offsets.
            ctx.R13 = ctx.R13 - 16;
            Memory.Write32(ctx.R13 + 0, ctx.R4); // STR R4, 0x0(SP), AGBModern.Memory.Write32(ctx.R13 + 0, ctx.R4)
            Memory.Write32(ctx.R13 + 4, ctx.R5); // STR R5, 0x4(SP), AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R5)
            Memory.Write32(ctx.R13 + 8, ctx.R6); // STR R6, 0x8(SP), AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R6)
            Memory.Write32(ctx.R13 + 12, ctx.R14); // STR R14, 0xC(SP), AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R14)
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is the next instruction with bit 0 set for Thumb. The resume
            // check below uses the same address without that bit.
            ctx.R14 = 0x8086B9B;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8086B9A)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R6 keeps the leader result across the later calls. It is read at offsets 4 and 6
            // before sub_8085860.
            ctx.R6 = ctx.R0 + 0; // ADDS R6, R0, 0
            // Adding zero can neither carry nor overflow, so C and V are cleared. N and Z are not
            // set because the MOVS below overwrites them.
            ctx.C = false; ctx.V = false;
            ctx.R0 = 4;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // MOVS R0, 4, MOV R0, 4
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8086BA3;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8086BA2)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R5 keeps the entity for behavior 4 until its own HandleFaint_Async call.
            ctx.R5 = ctx.R0 + 0; // ADDS R5, R0, 0
            ctx.C = false; ctx.V = false;
            ctx.R0 = 3;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // MOVS R0, 3, MOV R0, 3
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8086BAB;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8086BAA)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R4 = 135 << 2 = 540. It is kept in a callee-saved register so that both
            // HandleFaint_Async calls get the same R1.
            ctx.R4 = 135;
            ctx.R4 = ctx.R4 << 2; // LSLS R4, R4, 2
            // R0 still holds the entity for behavior 3, so that entity is handled first.
            ctx.R1 = ctx.R4 + 0; // ADDS R1, R4, 0
            ctx.C = false; ctx.V = false;
            ctx.R2 = 0;
            ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0; // MOVS R2, 0, MOV R2, 0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8086BB7;
            Funcs.HandleFaint_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8086BB6)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.R1 = ctx.R4 + 0; // ADDS R1, R4, 0
            ctx.C = false; ctx.V = false;
            ctx.R2 = 0;
            ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0; // MOVS R2, 0, MOV R2, 0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8086BC1;
            Funcs.HandleFaint_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8086BC0)) return;

            // No arguments are set up here, so sub_80854D4 receives whatever the second
            // HandleFaint_Async call left in R0-R3.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8086BC5;
            Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8086BC4)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 4;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // MOVS R0, 4, MOV R0, 4
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8086BCB;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8086BCA)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            ctx.R1 = 4;
            // Sign-extended halfwords at leader+4 and leader+6 become R0 and R1 for sub_8085860;
            // for example, a stored 0xFFFF arrives as -1.
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 1588682417u); // LDRSH R0, [R6, R1], AGBModern.Memory.SignedHalfword(ctx.R6 + ctx.R1)
            ctx.R2 = 6;
            ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0; // MOVS R2, 6, MOV R2, 6
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4265999941u); // LDRSH R1, [R6, R2], AGBModern.Memory.SignedHalfword(ctx.R6 + ctx.R2)
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8086BD7;
            Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8086BD6)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191200512u); // LDR R4, [SP, 0], AGBModern.Memory.Read32(ctx.R13 + 0)
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512u); // LDR R5, [SP, 0x4], AGBModern.Memory.Read32(ctx.R13 + 4)
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191200512u); // LDR R6, [SP, 0x8], AGBModern.Memory.Read32(ctx.R13 + 8)
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 3);
            ctx.R13 = ctx.R13 + 12;
            // The saved R14 is popped into R0 instead of the PC, so the exit goes through the
            // target check below.
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 3036722432u); // LDR R0, [SP, 0xC], AGBModern.Memory.Read32(ctx.R13 + 0)
            ctx.R13 = ctx.R13 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // A popped address equal to the caller's return address simply returns from the C#
            // method.
            if ((target & ~1u) != returnAddress)
            {
                // Unsigned subtraction makes this true only for targets from 0x8086B96 through
                // 0x8086BDB, inside this routine, and those raise a JumpError. Any other address
                // is dispatched through IndirectJump.
                if ((target & ~1u) - 0x8086B96u < 70u) throw Recomp.JumpError("sub_8086B94", 0x8086BDA, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Pushes only R14 and reduces both arguments to bytes. The flag-setting path runs only
        /// when R0's low byte is 3 and R1's low byte is 1 or 2.
        /// </summary>
        public static void HandleSkarmoryBossFaint(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14); // STR R14, [SP, -0x4]!, AGBModern.Memory.Write32(ctx.R13 - 4, ctx.R14)
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R0 << 24;
            // Keeps only the low byte of R0; for example, 0x103 becomes 3.
            ctx.R0 = ctx.R0 >> 24; // LSLS R0, R0, 24, LSRS R0, R0, 24
            ctx.R1 = ctx.R1 << 24;
            ctx.R2 = 255;
            ctx.R2 = ctx.R2 << 24;
            ctx.R1 = ctx.R1 + ctx.R2; // LSLS R1, R1, 24, ADDS R1, R1, R2
            // R1 becomes (R1 - 1) & 0xFF, because adding 255 << 24 subtracts one in the top byte.
            // So R1 = 2 gives 1, R1 = 1 gives 0, and R1 = 0 wraps to 255.
            ctx.R1 = ctx.R1 >> 24; // LSRS R1, R1, 24
            uint diff = ctx.R1 - 1;
            ctx.N = (int)diff < 0; ctx.Z = diff == 0; ctx.C = ctx.R1 >= 1;
            ctx.V = (int)((ctx.R1 ^ 1) & (ctx.R1 ^ diff)) < 0; // CMP R1, 1
            // Carry set with Z clear means unsigned higher than 1. So R1 = 0 (now 255) or R1 >= 3
            // skips to the return, while R1 of 1 or 2 falls through.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint cmp = ctx.R0 - 3;
                ctx.N = (int)cmp < 0; ctx.Z = cmp == 0; ctx.C = ctx.R0 >= 3;
                ctx.V = (int)((ctx.R0 ^ 3) & (ctx.R0 ^ cmp)) < 0; // CMP R0, 3
                // Any R0 byte other than 3 also skips to the return without setting anything.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // MOVS R0, 1, MOV R0, 1
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8086BFB;
                    Funcs.SetTempCutsceneFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8086BFA)) return;

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                    // A word is loaded from this fixed address and used as a pointer, and byte 2
                    // of the data it points to is set to 1.
                    ctx.R0 = 33797144;
                    ctx.R1 = Loads.Word(ctx.R0, 1887989896u); // LDR R1, [R0, 0], AGBModern.Memory.Word(ctx.R0)
                    ctx.R0 = 1;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; // MOVS R0, 1, MOV R0, 1
                    Memory.Write8(ctx.R1 + 2, (byte)ctx.R0); // STRB R0, [R1, 0x2], AGBModern.Memory.Write8(ctx.R1 + 2, (byte)ctx.R0)
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pops the saved R14 into R0. Both branches above reach this exit with the stack back
            // where it was after the push.
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0); // LDR R0, [SP], 0x4, AGBModern.Memory.Read32(ctx.R13 + 0)
            ctx.R13 = ctx.R13 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress)
            {
                // Targets from 0x8086BDE through 0x8086C0B lie inside this routine and raise a
                // JumpError. Any other address goes through IndirectJump.
                if ((target & ~1u) - 0x8086BDEu < 46u) throw Recomp.JumpError("HandleSkarmoryBossFaint", 0x8086C04, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
