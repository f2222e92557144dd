/*
 * Checks two byte-sized arguments and acts only when the low byte of R1 is 23, 24 or 25 and the
 * low byte of R0 is 15. In that case it calls SetTempCutsceneFlag with 15, then stores 1 into the
 * byte two past a pointer loaded from a fixed address. In every other case it only counts cycles.
 * The pushed R14 is popped into R0 at the end and resolved like any indirect jump, so an unchanged
 * return address simply returns.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// 0x080893B4 - Thumb<br/>
        /// HandleRayquazaBossFaint()<br/>
        /// </summary>
        public static void HandleRayquazaBossFaint(RecompContext ctx)
        {
            // Save return address for indirect jump resolution
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += ROMFetch(8, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            // Shifting left and then right by 24 keeps only the low byte of R0, so the later
            // compare against 15 ignores the upper 24 bits.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            // These steps compute (R1 + 233) mod 256: putting both values in the top byte lets the
            // 32-bit add drop the carry. For R1 = 24, 24 + 233 = 257, which leaves 1. For R1 = 22
            // the result is 255.
            ctx.R1 = ctx.R1 << 24;
            ctx.R2 = 233;
            ctx.R2 = ctx.R2 << 24;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 >> 24;
            uint v1 = ctx.R1;
            uint v2 = 2;
            uint v3 = v1 - v2;
            ctx.N = (int)v3 < 0;
            ctx.Z = v3 == 0;
            ctx.C = v1 >= v2;
            ctx.V = (int)((v1 ^ v2) & (v1 ^ v3)) < 0;
            // An unsigned result higher than 2 skips to the exit. Only adjusted values 0, 1 or 2
            // continue, which are original low bytes 23, 24 and 25.
            if (ctx.C && !ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint v4 = ctx.R0;
                uint v5 = 15;
                uint v6 = v4 - v5;
                ctx.N = (int)v6 < 0;
                ctx.Z = v6 == 0;
                ctx.C = v4 >= v5;
                ctx.V = (int)((v4 ^ v5) & (v4 ^ v6)) < 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 15;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080893D3;
                    var __local_call_target = Funcs.SetTempCutsceneFlag;
                    __local_call_target(ctx);
                    // If the callee left execution unwinding and it cannot resume at the address
                    // after the call, the function returns at once and the byte store below is
                    // skipped.
                    if (IsUnwinding && !TryResumeAt(0x080893D2)) return;
                    Cycles += 2 + ROMFetch(1, 2, 1, 1, 1);
                    ctx.R0 = 33797144;
                    ctx.R1 = Word(ctx.R0, 1887989896u);
                    uint v8 = 1;
                    ctx.N = (int)v8 < 0;
                    ctx.Z = v8 == 0;
                    ctx.R0 = v8;
                    Write8(ctx.R1 + 2, (byte)ctx.R0);
                }
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4;
            // Indirect jump through R0;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) == returnAddress) return; // Function return
            // The range covers this function's body after its first instruction. A popped address
            // landing there cannot be served by a return or a dispatch, so it raises JumpError.
            if ((target & ~1u) >= 0x080893B6 && (target & ~1u) < 0x080893E4)
            {
                // Jump within function;
                throw JumpError("HandleRayquazaBossFaint", 0x080893DC, target);
            }
            // Dynamic dispatch to other function (tail call);
            IndirectJump(ctx, target);
            return;
        }
    }
}
