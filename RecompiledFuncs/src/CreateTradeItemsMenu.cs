/*
 * Sets up a zeroed 928-byte block in guest memory and hands it to a chain of guest routines,
 * driving everything through the shared RecompContext registers. It resets input and shows
 * windows, then allocates 928 bytes with 8 in R1, stores the returned pointer at 0x0203B358, and
 * passes that pointer, 0 and 928 to MemoryFill8. Next it runs sub_8035C1C and sub_8035DA0, writes
 * 19 at pointer+4 and calls SetTradeItemMenu with R0 = 0. Every step adds its cost to
 * Scheduler.Cycles, and every call is followed by an unwinding check. The function returns 1 in
 * R0.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void CreateTradeItemsMenu(RecompContext ctx) {
            // Entry LR with the Thumb bit cleared; the epilogue compares the popped return address
            // with it to tell a plain return from a jump elsewhere.
            uint savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events are serviced once the cycle count reaches NextEvent, before
            // any guest state is touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint stackSlot;
                // Pushes R4, R5 and LR as a 12-byte frame with R4 at the lowest address, which
                // matches the two-step pop at the end: R4 and R5 first, then the saved LR.
                stackSlot = ctx.R13 - 12;
                Memory.Write32(stackSlot, ctx.R4);
                Memory.Write32(stackSlot + 4, ctx.R5);
                Memory.Write32(stackSlot + 8, ctx.R14);
                // The push charge is reduced by what SequentialSaving returns for a run of three
                // words.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackSlot, 3);
                ctx.R13 = ctx.R13 - 12;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address after the call with bit 0 set, as a Thumb call would leave it.
            ctx.R14 = 0x08036407;
            Funcs.ResetUnusedInputStruct(ctx);
            // If a callee started unwinding, execution continues only when this return point is
            // accepted; otherwise the function returns at once and leaves its pushed frame on the
            // guest stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036406)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Arguments for ShowWindows are R0 = 0, R1 = 1 and R2 = 1; N and Z mirror a
            // flag-setting move of R2.
            ctx.R0 = 0x00000000u;
            ctx.R1 = 0x00000001u;
            ctx.R2 = 0x00000001u;
            ctx.N = ((int)ctx.R2 < 0);
            ctx.Z = (ctx.R2 == 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08036411;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036410)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
            ctx.R5 = 0x0203B358u;
            ctx.R4 = 0x000000E8u;
            // 0xE8 << 2 = 928, kept in R4 and reused below as the fill length.
            ctx.R4 = ctx.R4 << 2;
            ctx.R0 = ctx.R4 + 0x00000000u;
            // Adding zero can neither carry nor overflow, so C and V both end up false; they are
            // computed only to mirror the flag-setting add.
            ctx.C = (ctx.R0 < ctx.R4);
            {
                uint a = ctx.R4;
                uint b2 = 0x00000000u;
                uint c = a + b2;
                ctx.V = ((int)((a ^ c) & (b2 ^ c)) < 0);
            }
            ctx.R1 = 0x00000008u;
            ctx.N = ((int)ctx.R1 < 0);
            ctx.Z = (ctx.R1 == 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803641F;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803641E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // The pointer returned in R0 is stored at 0x0203B358 and also left in R0 as the first
            // argument to MemoryFill8.
            Memory.Write32(ctx.R5, ctx.R0);
            ctx.R1 = 0x00000000u;
            // MemoryFill8 gets R1 = 0 and R2 = 928, the same length that was allocated.
            ctx.R2 = ctx.R4 + 0x00000000u;
            ctx.N = ((int)ctx.R2 < 0);
            ctx.Z = (ctx.R2 == 0u);
            ctx.C = (ctx.R2 < ctx.R4);
            {
                uint a = ctx.R4;
                uint b2 = 0x00000000u;
                uint c = a + b2;
                ctx.V = ((int)((a ^ c) & (b2 ^ c)) < 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08036429;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036428)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803642D;
            Funcs.sub_8035C1C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803642C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08036431;
            Funcs.sub_8035DA0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08036430)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            // The pointer is read back from 0x0203B358 instead of being taken from a register,
            // because the calls in between may change R0 and R1.
            ctx.R1 = Loads.Word(ctx.R5, 0x60486048u);
            ctx.R0 = 0x00000013u;
            Memory.Write32(ctx.R1 + 0x00000004, ctx.R0);
            ctx.R0 = 0x00000000u;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803643D;
            Funcs.SetTradeItemMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803643C)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Return value 1 in R0.
            ctx.R0 = 0x00000001u;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0u);
            {
                uint frameAddr = ctx.R13;
                // Pops R4 and R5 and moves SP past them; the saved LR is popped separately into R1
                // next.
                ctx.R4 = Memory.Read32(frameAddr, 0x47084708u);
                ctx.R5 = Memory.Read32(frameAddr + 4, 0x47084708u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frameAddr, 2);
                ctx.R13 = frameAddr + 8;
            }
            {
                uint frameAddr = ctx.R13;
                ctx.R1 = Memory.Read32(frameAddr, 0xB358B358u);
                ctx.R13 = frameAddr + 4;
            }
            // The popped LR is the jump target. A target equal to the entry LR is a normal return.
            // A target inside this function's own range (0x08036402 and the 70 bytes after it)
            // raises JumpError. Because the subtraction is unsigned, lower addresses wrap to large
            // values and pass the check. Any other target goes to IndirectJump.
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != savedLr) {
                if ((target & ~1u) - (0x0803640Au - 8u) < 70) throw Recomp.JumpError("CreateTradeItemsMenu", 0x08036442u, target);
                Recomp.IndirectJump(ctx, target);
            }
            return;
        }
    }
}
