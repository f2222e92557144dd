/*
 * Runs a fixed sequence of fourteen routine calls in order, from UpdateSoundEffectCounters through
 * ToggleWindowBgBuffer, WaitForNextFrameAndAdvanceRNG and LoadBufferedInputs to ResetSprites.
 * Before each call it sets R14 to the return address and charges fetch cycles, and after each call
 * it checks for an unwind. An unwind raised by any callee therefore stops the rest of the
 * sequence. Only two calls get arguments set here: nullsub_8 receives a byte read through a
 * pointer stored at 0x203B46C, and ResetSprites receives zero. The entry return address is pushed
 * to the memory stack first, then popped and checked at the end.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Numerics;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
        // 0x8012A18
        public static partial class Original {
            public static void sub_8012A18(RecompContext ctx) {
            // Bit 0 is masked off so the exit check compares plain addresses.
            var temp_lr = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Events are serviced only on entry, although the chain of calls below adds many
            // cycles without another check here.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            // Pushing R14 moves the stack pointer down by 4, and the epilogue reads back this same
            // slot.
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294047U /*0x8012A1F*/;
            UpdateSoundEffectCounters(ctx);
            // Each resume check uses the return address just set minus one, here 0x8012A1E for
            // 0x8012A1F. Returning early leaves the pushed slot on the stack and skips every later
            // call.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294046U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294051U /*0x8012A23*/;
            DrawDialogueBoxString_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294050U))
            {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            // R0 first holds the word fetched from 0x203B46C, used as a pointer. It is then
            // replaced by the byte 10 bytes past that pointer, which is the value R0 holds when
            // nullsub_8 is called.
            ctx.R0 = 33797228U /*0x203B46C*/;
            ctx.R0 = Loads.Word(ctx.R0, 4159895538U);
            ctx.R0 = Memory.Read8(ctx.R0 + 10, 4273798844U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294061U /*0x8012A2D*/;
            nullsub_8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294060U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294065U /*0x8012A31*/;
            sub_8005180(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294064U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294069U /*0x8012A35*/;
            ToggleWindowBgBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294068U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294073U /*0x8012A39*/;
            WaitForNextFrameAndAdvanceRNG(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294072U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294077U /*0x8012A3D*/;
            LoadBufferedInputs(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294076U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294081U /*0x8012A41*/;
            CopySpritesToOam(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294080U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294085U /*0x8012A45*/;
            sub_8005304(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294084U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294089U /*0x8012A49*/;
            TransferBGPaletteBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294088U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294093U /*0x8012A4D*/;
            xxx_call_update_bg_vram(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294092U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294097U /*0x8012A51*/;
            DoScheduledMemCopies(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294096U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294101U /*0x8012A55*/;
            xxx_call_update_bg_sound_input(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294100U))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 is cleared and N and Z are updated as a flag-setting move would, so ResetSprites
            // is entered with R0 equal to 0.
            uint temp_r0 = 0;
            ctx.N = (int)temp_r0 < 0;
            ctx.Z = temp_r0 == 0;
            ctx.R0 = temp_r0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134294107U /*0x8012A5B*/;
            ResetSprites(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134294106U))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var temp_r13_2 = ctx.R13;
            // The saved return address is popped into R0, so whatever R0 held after ResetSprites
            // is not kept on return.
            ctx.R0 = Memory.Read32(temp_r13_2, 0);
            ctx.R13 = temp_r13_2 + 4;
            var lr_24 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles((uint)lr_24, (lr_24 & 1) != 0);
            // A popped target that differs from the entry address and lies from 0x8012A1A up to,
            // but not including, 0x8012A64 (0x8012A1A + 74) throws JumpError. Other mismatches go
            // through Recomp.IndirectJump.
            if ((lr_24 & 4294967294U) != temp_lr) {
                if ((lr_24 & 4294967294U) - 134294042U /*0x8012A1A*/ < 74) {
                    throw Recomp.JumpError("sub_8012A18", 134294108U /*0x8012A5C*/, lr_24);
                }
                Recomp.IndirectJump(ctx, lr_24);
            }
        }
    }
}
