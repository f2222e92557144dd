/*
 * Both methods run guest Thumb routines against ctx. Each one charges ROM fetch cycles to
 * AGBModern.Scheduler and services any due events. The guest stack lives in ctx.R13, guest memory
 * is reached through AGBModern.Memory, and each method ends by popping its return address.
 * InitSprites pushes the link register, calls ResetSprites with R0 = 1 so the optional second
 * table is built, then calls SetSavingIconCoords with R0 = 0. After each call it checks whether an
 * unwind should stop it. ResetSprites fills two tables of 8-byte entries in guest RAM and closes
 * the first with a zero entry.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void InitSprites(LibRecomp.RecompContext ctx)
        {
            // Bit 0 (the Thumb bit) is cleared so the popped return value can be compared by
            // address alone at the end.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint temp_sp_0 = ctx.R13;
            uint temp_sp_1 = temp_sp_0;
            // push {lr}: the caller's link register is stored one word below the stack pointer,
            // and R13 is lowered so the callee's own pushes land beneath it.
            AGBModern.Memory.Write32(temp_sp_1 - 4, ctx.R14);
            ctx.R13 = temp_sp_0 - 4;
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The callee compares its popped return value against this R14, with bit 0 set for
            // Thumb, so it must be set before the call.
            ctx.R14 = 0x08004d81;
            Funcs.ResetSprites(ctx);
            // During an unwind, execution continues here only if TryResumeAt accepts 0x08004d80
            // (R14 without the Thumb bit); otherwise this method returns at once and leaves its
            // pushed word on the stack.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08004d80u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08004d87;
            Funcs.SetSavingIconCoords(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08004d86u))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint temp_sp_2 = ctx.R13;
            uint temp_sp_3 = temp_sp_2;
            // pop {r0}: the pushed link register comes back into R0 as the jump target, so R0
            // carries no result to the caller.
            ctx.R0 = AGBModern.Memory.Read32(temp_sp_3, 0u);
            ctx.R13 = temp_sp_2 + 4;
            var ret = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ret, (ret & 0x01) != 0);
            // A return to the address the caller passed in simply falls out of the method.
            if ((ret & 0xFFFFFFFEu) != returnAddress)
            {
                // Unsigned subtraction folds both bounds into one test: a target in [0x08004d7a,
                // 0x08004d8a) raises JumpError, while 0x08004d70, for example, wraps to 0xFFFFFFF6
                // and goes to IndirectJump.
                if ((ret & 0xFFFFFFFEu) - 0x08004d7au < 16)
                {
                    throw LibRecomp.Recomp.JumpError("InitSprites", 0x08004d88u, ret);
                }
                LibRecomp.Recomp.IndirectJump(ctx, ret);
            }
        }

        /// <summary>
        /// R0 is a flag whose low byte decides whether the second table is built; R4 and R5 are
        /// restored before returning.
        /// </summary>
        public static void ResetSprites(LibRecomp.RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(11, 8, 3, 7, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint temp_sp_0 = ctx.R13;
            // push {r4, r5, lr}: three words go below the stack pointer, lowest address first, so
            // the pops later read R4, R5 and then the return address.
            uint temp_sp_1 = temp_sp_0 - 12;
            AGBModern.Memory.Write32(temp_sp_1, ctx.R4);
            AGBModern.Memory.Write32(temp_sp_1 + 4, ctx.R5);
            AGBModern.Memory.Write32(temp_sp_1 + 8, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_sp_1, 3);
            ctx.R13 = temp_sp_0 - 12;
            // lsl     r0, r0, 24
            ctx.R0 = ctx.R0 << 24;
            // lsr     r4, r0, 24
            ctx.R4 = ctx.R0 >> 24;
            // The two shifts above keep only bits 0-7 of R0 in R4, so an argument of 0x100 counts
            // as zero.
            ctx.R1 = 0x020266A8;
            ctx.R0 = 0;
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 0x02026E30;
            ctx.R0 = 0x06010000;
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 0x0203B074;
            ctx.R0 = 0x020266B0;
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            // R5 keeps the base 0x020256A0 for the terminator writes after the loops; R1 starts
            // one entry (8 bytes) ahead, so each entry's first word points at the next entry.
            ctx.R0 = 0x020256A0;
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 8;
            ctx.R5 = ctx.R0;
            ctx.R2 = 0;
            // R3 counts entries down: each pass writes 16 and subtracts 16. From 240 the values
            // 224, ..., 0 continue and -16 stops, so 16 passes give 256 entries, 0x800 bytes, from
            // 0x020256A0 to 0x02025E9F.
            ctx.R3 = 240;
            while (true)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(19, 16, 16, 16, 0);
                // Events are checked once per pass so scheduled work can run during the long fill.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // stmia   r0!, {r1, r2} (16 times)
                for (int i = 0; i < 16; i++)
                {
                    AGBModern.Memory.Write32(ctx.R0, ctx.R1);
                    AGBModern.Memory.Write32(ctx.R0 + 4, ctx.R2);
                    ctx.R0 = ctx.R0 + 8;
                    ctx.R1 = ctx.R1 + 8;
                }
                ctx.R3 = ctx.R3 - 16;
                var vec_1 = ctx.R3;
                var vec_2 = 0u;
                var vec_3 = vec_1 - vec_2;
                ctx.N = (int)(vec_3) < 0;
                ctx.V = (int)((vec_1 ^ vec_2) & (vec_1 ^ vec_3)) < 0;
                // N != V after comparing R3 with 0 is the signed less-than test, so a count of 0
                // still loops and only a negative count ends it.
                if (ctx.N != ctx.V)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Z set means the flag's low byte was zero; the second table is then skipped and only
            // the terminator writes follow.
            ctx.Z = ctx.R4 == 0;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 2, 1, 1, 1);
                ctx.R2 = 0;
                ctx.R1 = 0x020262A8;
                ctx.R0 = 0x02025EA8;
                // Same countdown with one entry per pass: 126 down to 0 continue and -1 stops,
                // giving 128 entries from 0x02025EA8 to 0x020262A7. Each entry is a zero word
                // followed by a pointer that starts at 0x020262A8 and steps by 8.
                ctx.R3 = 127;
                while (true)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    AGBModern.Memory.Write32(ctx.R0, ctx.R2);
                    AGBModern.Memory.Write32(ctx.R0 + 4, ctx.R1);
                    ctx.R1 = ctx.R1 + 8;
                    ctx.R0 = ctx.R0 + 8;
                    ctx.R3 = ctx.R3 - 1;
                    var vec_4 = ctx.R3;
                    var vec_5 = 0u;
                    var vec_6 = vec_4 - vec_5;
                    ctx.N = (int)(vec_6) < 0;
                    ctx.V = (int)((vec_4 ^ vec_5) & (vec_4 ^ vec_6)) < 0;
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5, 3, 2, 3, 0);
            // 128 << 4 is 0x800, so the two zero words land at 0x02025EA0 and 0x02025EA4, the 8
            // bytes the last first-table entry points to.
            ctx.R1 = 128;
            // lsl     r1, r1, 4
            ctx.R1 = ctx.R1 << 4;
            ctx.R0 = ctx.R5 + ctx.R1;
            ctx.R1 = 0;
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            ctx.R2 = 0x804;
            var vec_7 = ctx.R5;
            var vec_8 = ctx.R2;
            var vec_9 = vec_7 + vec_8;
            ctx.N = (int)(vec_9) < 0;
            ctx.Z = vec_9 == 0;
            ctx.C = vec_9 < vec_7;
            ctx.V = (int)((vec_7 ^ vec_9) & (vec_8 ^ vec_9)) < 0;
            ctx.R0 = vec_9;
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            uint temp_sp_2 = ctx.R13;
            uint temp_sp_3 = temp_sp_2;
            // pop {r4, r5} restores the registers saved on entry.
            ctx.R4 = AGBModern.Memory.Read32(temp_sp_3, 0x47004700u);
            ctx.R5 = AGBModern.Memory.Read32(temp_sp_3 + 4, 0x47004700u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_sp_3, 2);
            ctx.R13 = temp_sp_2 + 8;
            uint temp_sp_4 = ctx.R13;
            uint temp_sp_5 = temp_sp_4;
            // pop {r0} takes the saved link register as the return target.
            ctx.R0 = AGBModern.Memory.Read32(temp_sp_5, 0u);
            ctx.R13 = temp_sp_4 + 4;
            var ret = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ret, (ret & 0x01) != 0);
            if ((ret & 0xFFFFFFFEu) != returnAddress)
            {
                // Targets in [0x08004d8e, 0x08004e8c) lie within this routine and raise JumpError;
                // other mismatches are followed with IndirectJump.
                if ((ret & 0xFFFFFFFEu) - 0x08004d8eu < 254)
                {
                    throw LibRecomp.Recomp.JumpError("ResetSprites", 0x08004e64u, ret);
                }
                LibRecomp.Recomp.IndirectJump(ctx, ret);
            }
        }
    }
}
