/*
 * Runs a fixed per-frame sequence of routines on a shared RecompContext, then reads back one
 * stored word. sub_80373C4 pushes its return address, calls the routines in order and pops the
 * saved address to decide where to go next. sub_80373F4 loads a 32-bit word from a fixed address
 * into R0 and returns it. Both add the cost of each step to Cycles. sub_80373C4 also calls
 * HandleEvents once on entry if Cycles has reached NextEvent.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_80373C4(RecompContext ctx)
            {
                // The caller's return address with bit 0 cleared is kept so the final jump can be
                // compared against it.
                uint _jr_target = ctx.R14 & ~1u;
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                uint _r13 = ctx.R13;
                Write32(_r13 - 4, ctx.R14);
                ctx.R13 = _r13 - 4;
                // R0 and R1 are both set to 0, with N and Z taken from that zero, as arguments to
                // CopyWindowBgBuffer.
                ctx.R0 = 0;
                uint _r0 = ctx.R0;
                ctx.N = (int)(_r0) < 0;
                ctx.Z = (_r0) == 0;
                ctx.R1 = _r0;
                Cycles += ROMFetch(0 + 1, 1, 0, 0, 0);
                // Before each call R14 is set to the following address with bit 0 set, e.g.
                // 0x80373CF. If the callee leaves IsUnwinding set, execution continues only if
                // TryResumeAt accepts that address with bit 0 cleared (0x80373CE); otherwise this
                // routine returns at once.
                ctx.R14 = 0x80373CFu;
                do { CopyWindowBgBuffer(ctx); if (IsUnwinding && !TryResumeAt(0x80373CEu)) return; } while (false);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(0 + 1, 1, 0, 0, 0);
                ctx.R14 = 0x80373D3u;
                do { ToggleWindowBgBuffer(ctx); if (IsUnwinding && !TryResumeAt(0x80373D2u)) return; } while (false);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(0 + 1, 1, 0, 0, 0);
                ctx.R14 = 0x80373D7u;
                do { WaitForNextFrameAndAdvanceRNG(ctx); if (IsUnwinding && !TryResumeAt(0x80373D6u)) return; } while (false);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(0 + 1, 1, 0, 0, 0);
                ctx.R14 = 0x80373DBu;
                do { LoadBufferedInputs(ctx); if (IsUnwinding && !TryResumeAt(0x80373DAu)) return; } while (false);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(0 + 1, 1, 0, 0, 0);
                ctx.R14 = 0x80373DFu;
                do { TransferBGPaletteBuffer(ctx); if (IsUnwinding && !TryResumeAt(0x80373DEu)) return; } while (false);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(0 + 1, 1, 0, 0, 0);
                ctx.R14 = 0x80373E3u;
                do { xxx_call_update_bg_vram(ctx); if (IsUnwinding && !TryResumeAt(0x80373E2u)) return; } while (false);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(0 + 1, 1, 0, 0, 0);
                ctx.R14 = 0x80373E7u;
                do { DoScheduledMemCopies(ctx); if (IsUnwinding && !TryResumeAt(0x80373E6u)) return; } while (false);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(0 + 1, 1, 0, 0, 0);
                ctx.R14 = 0x80373EBu;
                do { xxx_call_update_bg_sound_input(ctx); if (IsUnwinding && !TryResumeAt(0x80373EAu)) return; } while (false);
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R0 is set to 0 again as the argument to ResetSprites, because the earlier calls
                // may have changed it.
                uint _r0_3 = ctx.R0 =  0x0;
                ctx.N = (int)(_r0_3) < 0;
                ctx.Z = (_r0_3) == 0;
                Cycles += ROMFetch(0 + 1, 1, 0, 0, 0);
                ctx.R14 = 0x80373F1u;
                do { ResetSprites(ctx); if (IsUnwinding && !TryResumeAt(0x80373F0u)) return; } while (false);
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                uint _r13_9 = ctx.R13;
                uint _addr_sp = _r13_9;
                // The pushed R14 is read back into R0 and becomes the jump target.
                ctx.R0 = Read32(_addr_sp, 0x48014801u);
                ctx.R13 = _r13_9 + 4;
                uint _jr_target_11 = ctx.R0;
                Cycles += JumpCycles(_jr_target_11, (_jr_target_11 & 1u) != 0u);
                // When the popped address matches the saved return target, nothing more runs and
                // control returns to the caller.
                if ((_jr_target_11 & ~1u) != _jr_target)
                {
                    // Because the subtraction is unsigned, only targets 0x80373C6 through
                    // 0x80373F3 throw; lower addresses wrap to large values and go to
                    // IndirectJump.
                    if ((_jr_target_11 & ~1u) - 0x80373C6u < 0x2eu) throw JumpError("sub_80373C4", 0x80373F2u, _jr_target_11);
                    IndirectJump(ctx, _jr_target_11);
                }
            }
            public static void sub_80373F4(RecompContext ctx)
            {
                uint _jr_target = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(1, 1, 1, 1, 1);
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                ctx.R0 = 0x203B35Cu;
                // R0 becomes the 32-bit word at 0x203B35C, which is what the caller receives.
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint _r14 = ctx.R14;
                Cycles += JumpCycles(_r14, (_r14 & 1u) != 0u);
                if ((_r14 & ~1u) != _jr_target)
                {
                    // Only targets 0x80373F6 through 0x80373FF throw; other mismatched targets go
                    // to IndirectJump.
                    if ((_r14 & ~1u) - 0x80373F6u < 0xau) throw JumpError("sub_80373F4", 0x80373F8u, _r14);
                    IndirectJump(ctx, _r14);
                }
            }
        }
    }
}
