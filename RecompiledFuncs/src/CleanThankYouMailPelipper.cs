/*
 * Tears down the state reached through the pointer word at 0x0203B2C4, running on emulated ARM
 * registers held in a RecompContext and charging each step to Scheduler.Cycles. When that word is
 * zero, only the prologue and epilogue run. Otherwise the word at pointer+0x420 goes to CloseFile,
 * the pointer itself goes to MemoryFree, the global is zeroed, and seven more teardown routines
 * are called in a fixed order. R4 is saved on entry so it can hold the global's address across
 * those calls, and it is restored before the saved R14 is popped and jumped to.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        public static void CleanThankYouMailPelipper(RecompContext ctx) {
            // Bit 0 is masked off so that the popped return target can be compared with this
            // address at the end, whatever its mode bit.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            // Pending scheduler events are serviced once on entry, before any register or memory
            // state changes.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint calleeSavedSP = ctx.R13;
            // Eight bytes are reserved, with R4 in the lower word and R14 above it, which matches
            // the order in which the epilogue pops them.
            uint frame = calleeSavedSP - 8u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = calleeSavedSP - 8u;
            // R4 keeps the global's address for the whole body, so the pointer can be reloaded
            // after calls and the global cleared later.
            ctx.R4 = 0x0203B2C4u;
            ctx.R0 = Loads.Word(ctx.R4, 0xD018D018u);
            uint workPointer = ctx.R0;
            // The flags follow a compare of the pointer with zero: Z alone decides the branch, C
            // is set and V is cleared.
            ctx.N = (int)workPointer < 0;
            ctx.Z = workPointer == 0u;
            ctx.C = true;
            ctx.V = false;
            // A zero pointer skips every teardown call, and because the global is zeroed below, a
            // second call after a completed one also takes this branch.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                ctx.R1 = 0x00000084u;
                // 0x84 << 3 = 0x420, the byte offset of the word passed to CloseFile;
                // PrintThankYouMailLinkError adds the same offset to the same pointer.
                ctx.R1 <<= 3;
                uint augend = ctx.R0;
                uint addend = ctx.R1;
                uint sum = augend + addend;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < augend;
                ctx.V = (int)((augend ^ sum) & (addend ^ sum)) < 0;
                ctx.R0 = sum;
                // This field is read before MemoryFree releases the block; moving the load after
                // that call would read freed memory.
                ctx.R0 = Loads.Word(ctx.R0, 0xFDCFFDCFu);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return addresses carry bit 0 set, while TryResumeAt is given the same address
                // with bit 0 cleared. If an unwind is in progress and cannot resume here, the
                // method returns at once.
                ctx.R14 = 0x08029E77u;
                Funcs.CloseFile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029E76u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The pointer is reloaded through R4 because R0 after CloseFile holds whatever
                // that call left there.
                ctx.R0 = Loads.Word(ctx.R4, 0xFAB8FAB8u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08029E7Du;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029E7Cu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                // Storing zero makes the null test above skip the teardown on a later call;
                // sub_8030DE4 then starts with R0 = 0.
                ctx.R0 = 0x00000000u;
                Memory.Write32(ctx.R4, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08029E85u;
                Funcs.sub_8030DE4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029E84u)) return;
                // No argument registers are set between the remaining calls, so each callee sees
                // R0 to R3 as the previous call left them.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08029E89u;
                Funcs.FreeItemDescriptionWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029E88u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08029E8Du;
                Funcs.sub_803084C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029E8Cu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08029E91u;
                Funcs.sub_801CBB8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029E90u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08029E95u;
                Funcs.NamingScreen_Free(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029E94u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08029E99u;
                Funcs.sub_8031E10(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029E98u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08029E9Du;
                Funcs.MR_Destroy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029E9Cu)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint stackTop = ctx.R13;
            // The pops follow the push order: R4 comes from the lower word, then the saved R14
            // goes into R0, and R13 ends back at its entry value.
            ctx.R4 = Memory.Read32(stackTop, 0x47004700u);
            ctx.R13 = stackTop + 4u;
            stackTop = ctx.R13;
            ctx.R0 = Memory.Read32(stackTop, 0x00000000u);
            ctx.R13 = stackTop + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address is a plain return. A target inside
            // 0x08029E62..0x08029EA7 throws JumpError, and any other target is dispatched through
            // IndirectJump.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x08029E62u < 0x46u) throw Recomp.JumpError("CleanThankYouMailPelipper", 0x08029EA0u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
