/*
 * Runs a guest routine that saves R4, R5 and the link register, calls sub_802D0E0, and acts only
 * when that call returns 3. In that case it calls GetWonderMailAccepted and stores the low byte of
 * the result at offset 0x498 into the block whose pointer is held at 0x203B3E8. It then calls
 * sub_802D184 and reads that same byte back. A byte of 0 leads to SetWonderMailMainMenuState with
 * 16 and any other byte to 14; for any result other than 3 no state is set. The saved registers
 * are then restored and control returns through the popped link register.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void HandlePasswordSuccess(RecompContext ctx)
        {
            // Bit 0 is cleared so that the return-address comparison at the end ignores it.
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes three words: R4 at the lowest address, then R5, then the link register.
            // SequentialSaving takes back cycles for the sequential burst. R4 and R5 are saved
            // because this routine uses them to hold values across its later calls.
            var btmp139242 = ctx.R13;
            var sptmp139242 = btmp139242 - 12;
            Memory.Write32(sptmp139242, ctx.R4);
            Memory.Write32(sptmp139242 + 0x4, ctx.R5);
            Memory.Write32(sptmp139242 + 0x8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sptmp139242, 3);
            ctx.R13 = btmp139242 - 12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8039D2F;
            sub_802D0E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039D2E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var tmp139243 = ctx.R0;
            var tmp139244 = 3u;
            var result139242 = tmp139243 - tmp139244;
            ctx.N = (int)result139242 < 0;
            ctx.Z = result139242 == 0;
            ctx.C = tmp139243 >= tmp139244;
            ctx.V = (int)((tmp139243 ^ tmp139244) & (tmp139243 ^ result139242)) < 0;
            // Z is set only when R0 is exactly 3; for example, a result of 3 gives 3 - 3 = 0. Any
            // other value goes straight to the exit.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8039D37;
                GetWonderMailAccepted(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039D36)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 3, 1, 1);
                // R5 keeps the address of the pointer word and R4 keeps the offset, so both stay
                // valid across sub_802D184 under the ARM calling convention, while R1 must be
                // rebuilt.
                ctx.R5 = 0x203B3E8;
                ctx.R1 = Loads.Word(ctx.R5, 0xE400E4);
                ctx.R4 = 0x93;
                // 0x93 shifted left by 3 gives 0x498 (1176), the byte offset used both for the
                // store and for the later read.
                ctx.R4 = ctx.R4 << 3;
                var tmp139245 = ctx.R1;
                var tmp139246 = ctx.R4;
                var result139243 = tmp139245 + tmp139246;
                ctx.N = (int)result139243 < 0;
                ctx.Z = result139243 == 0;
                ctx.C = result139243 < tmp139245;
                ctx.V = (int)((tmp139245 ^ result139243) & (tmp139246 ^ result139243)) < 0;
                ctx.R1 = result139243;
                // Only the low 8 bits of GetWonderMailAccepted's R0 are written.
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8039D47;
                sub_802D184(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039D46)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                // After sub_802D184 returns, the pointer is loaded again from the word at R5
                // rather than taken from R1. The 0x498 offset in R4 is added before reading one
                // byte.
                ctx.R0 = Loads.Word(ctx.R5, 0x78007800);
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD005D005);
                var tmp139247 = ctx.R0;
                var tmp139248 = 0u;
                var result139244 = tmp139247 - tmp139248;
                ctx.Z = result139244 == 0;
                ctx.C = tmp139247 >= tmp139248;
                ctx.V = (int)((tmp139247 ^ tmp139248) & (tmp139247 ^ result139244)) < 0;
                // A byte of 0 selects state 16; any nonzero byte selects state 14.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var tmp139250 = 16u;
                    ctx.N = (int)tmp139250 < 0;
                    ctx.Z = tmp139250 == 0;
                    ctx.R0 = tmp139250;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8039D63;
                    SetWonderMailMainMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039D62)) return;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var tmp139249 = 14u;
                    ctx.N = (int)tmp139249 < 0;
                    ctx.Z = tmp139249 == 0;
                    ctx.R0 = tmp139249;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8039D57;
                    SetWonderMailMainMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039D56)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Pops R4 and R5 from the two lowest saved words, then pops the link-register word
            // into R0 as the jump target. This leaves R13 back at its value on entry.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var btmp139251 = ctx.R13;
            var sptmp139251 = btmp139251;
            ctx.R4 = Memory.Read32(sptmp139251, 0x47004700);
            ctx.R5 = Memory.Read32(sptmp139251 + 0x4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sptmp139251, 2);
            ctx.R13 = btmp139251 + 8;
            var btmp139252 = ctx.R13;
            var sptmp139252 = btmp139252;
            ctx.R0 = Memory.Read32(sptmp139252, 0xB500B500);
            ctx.R13 = btmp139252 + 4;
            var jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // A match with the caller's return address ends the method. A target inside this
            // routine raises JumpError, and any other target is passed to IndirectJump.
            if ((jumpTarget & ~1u) != returnAddr)
            {
                switch (jumpTarget & ~1u)
                {
                    case 0x8039D2A or 0x8039D2C or 0x8039D2E or 0x8039D30 or 0x8039D32 or 0x8039D34 or 0x8039D36 or 0x8039D38 or 0x8039D3A or 0x8039D3C or 0x8039D3E or 0x8039D40 or 0x8039D42 or 0x8039D44 or 0x8039D46 or 0x8039D48 or 0x8039D4A or 0x8039D4C or 0x8039D4E or 0x8039D50 or 0x8039D52 or 0x8039D54 or 0x8039D56 or 0x8039D58 or 0x8039D5A or 0x8039D5C or 0x8039D5E or 0x8039D60 or 0x8039D62 or 0x8039D64 or 0x8039D66: throw Recomp.JumpError("HandlePasswordSuccess", 0x8039D66, jumpTarget);
                    default: Recomp.IndirectJump(ctx, jumpTarget); break;
                }
            }
        }
    }
}
