/*
 * Runs a recompiled Thumb routine that takes a state pointer in R0 and follows a chain of loads
 * from a fixed address through a table indexed by the state's byte at offset 4. It sets bit 1 of a
 * per-slot flags byte, then calls ShowMovesInfoWindow with R0 advanced by 280, R1 holding the slot
 * byte and R2 set to 4. The saved return address is pushed on the emulated stack and popped
 * afterwards to decide between returning and an indirect jump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

/// <summary>
/// Recompiled game functions.
/// </summary>
public static partial class Funcs
{
    public static partial class Original
    {
        // Action function called when a move is confirmed: flags the selected
        // move entry, then shows the move info window.
        // In: R0=state pointer, R14=return
        public static void ActionShowMoveInfo(RecompContext ctx)
        {
            // Bit 0 is the Thumb bit, so it is masked to compare the popped target by address
            // alone.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;

            Scheduler.Cycles += 10 + CPUTiming.ROMFetch(12, 5, 8, 4, 6);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // push {lr}
            uint stackPointer = ctx.R13;
            Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;

            // R3 keeps the state pointer because R0 is reused below.
            ctx.R3 = ctx.R0;

            // Look up the entry table for the current index.
            ctx.R0 = 0x0203B418u;
            ctx.R1 = Loads.Word(ctx.R0, 8388736u);
            ctx.R0 = Memory.Read8(ctx.R3 + 4u, 1242384909u);
            // The index times 4 selects a word, e.g. index 3 reads 12 bytes past the base plus
            // 0x1357C.
            ctx.R0 = ctx.R0 << 2;
            ctx.R2 = 0x1357Cu;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = Loads.Word(ctx.R1, 2065267481u);
            ctx.R0 = Loads.Word(ctx.R0 + 112u, 13172937u);

            // Set bit 1 in the flags byte of the selected slot.
            ctx.R1 = Memory.Read8(ctx.R3 + 12u, 406919233u);
            // Each slot spans 8 bytes and its flags sit at 0x119, so slot 2 gives R0 + 0x129.
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R0 + ctx.R1;
            ctx.R2 = 0x119u;
            ctx.R2 = ctx.R2 + ctx.R1;
            // R12 keeps the address because the read overwrites R2.
            ctx.R12 = ctx.R2;
            ctx.R2 = Memory.Read8(ctx.R2, 1125204753u);
            ctx.R1 = 2u;
            ctx.R1 = ctx.R1 | ctx.R2;
            ctx.R2 = ctx.R12;
            Memory.Write8(ctx.R2, (byte)ctx.R1);

            // adds r0, r0, r1 (r1 = 280)
            ctx.R1 = 140u;
            ctx.R1 = ctx.R1 << 1;
            uint baseValue = ctx.R0;
            uint offset = ctx.R1;
            uint sum = baseValue + offset;
            // Carry is unsigned overflow; V is set when the sum's sign differs from both operands.
            ctx.C = sum < baseValue;
            ctx.V = (int)((baseValue ^ sum) & (offset ^ sum)) < 0;
            ctx.R0 = sum;

            ctx.R1 = Memory.Read8(ctx.R3 + 12u, 4026593280u);

            // movs r2, #4
            uint windowArg = 4u;
            ctx.N = (int)windowArg < 0;
            ctx.Z = windowArg == 0u;
            ctx.R2 = windowArg;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08063823u;
            Funcs.ShowMovesInfoWindow(ctx);
            // If unwinding cannot resume at the call's return point, this frame exits at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08063822u))
            {
                return;
            }

            // pop {r0}; bx r0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popPointer = ctx.R13;
            ctx.R0 = Memory.Read32(popPointer, 0u);
            ctx.R13 = popPointer + 4u;

            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                // Unsigned subtraction wraps lower addresses, so one compare catches targets
                // inside this routine.
                if ((target & 0xFFFFFFFEu) - 0x080637EAu < 74u)
                {
                    throw Recomp.JumpError("ActionShowMoveInfo", 0x08063824u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
