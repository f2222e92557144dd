/*
 * Calls SetFacingDirection with R1 set to 0 and R0 passed on from the caller, framed by a push of
 * LR onto the emulated stack and a pop of it into R0, which then serves as the return target.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Original function: 0x808C5A0
        /// </summary>
        public static void SetupDeoxysFacingDirection(RecompContext ctx) {
            uint savedReturn = ctx.R14 & ~1u;

            // Prologue
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // PUSH {R14}
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;

            // MOVS R1, #0
            uint imm1 = 0;
            ctx.N = (int)imm1 < 0; ctx.Z = imm1 == 0;
            ctx.R1 = imm1;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // BL SetFacingDirection
            ctx.R14 = 0x808C5A9; // next instruction
            // R14 was set to 0x808C5A9, the address after the 4-byte BL at 0x808C5A4, with bit 0
            // set for Thumb state.
            Funcs.SetFacingDirection(ctx);

            // When the callee leaves an unwind in progress, the method stops here unless
            // TryResumeAt takes 0x808C5A8.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C5A8))
                return;

            // Epilogue
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint spPop = ctx.R13;
            ctx.R0 = Memory.Read32(spPop, 3036722432u);
            ctx.R13 = spPop + 4;

            // Return via indirect jump
            uint retAddr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(retAddr, (retAddr & 1u) != 0);
            if ((retAddr & ~1u) != savedReturn)
            {
                // A target inside this function, other than the entry's return address, throws a
                // jump error for the BX at 0x808C5AA.
                if ((retAddr & ~1u) is >= 0x808C5A2u and <= 0x808C5ABu)
                    throw Recomp.JumpError("SetupDeoxysFacingDirection", 0x808C5AA, retAddr);
                Recomp.IndirectJump(ctx, retAddr);
            }
        }
    }
}
