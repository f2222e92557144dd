/*
 * Calls SetupBossFightHP with R1 = 0x3B6 (950) and R2 = 32, leaving R0 as the caller passed it,
 * then pops the saved LR into R0 and returns through it.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Original function: 0x808C5AC
        /// </summary>
        public static void SetupDeoxysFightHP(RecompContext ctx) {
            // Caller's return address without the Thumb bit; a popped address that matches it
            // needs no jump.
            uint savedReturn = ctx.R14 & ~1u;

            // Prologue
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // PUSH {R14}
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;

            // LDR R1, =0x3B6 (950)
            ctx.R1 = 0x3B6;
            // MOVS R2, #32
            uint imm2 = 32;
            ctx.N = (int)imm2 < 0; ctx.Z = imm2 == 0;
            ctx.R2 = imm2;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // BL SetupBossFightHP
            ctx.R14 = 0x808C5B7; // next instruction
            // R14 holds 0x808C5B7, the instruction after the BL at 0x808C5B2 with bit 0 set, and
            // an unwind must resume at 0x808C5B6.
            Funcs.SetupBossFightHP(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808C5B6))
                return;

            // Epilogue
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint spPop = ctx.R13;
            ctx.R0 = Memory.Read32(spPop, 0u);
            ctx.R13 = spPop + 4;

            // Return via indirect jump
            uint retAddr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(retAddr, (retAddr & 1u) != 0);
            if ((retAddr & ~1u) != savedReturn)
            {
                // Return targets from 0x808C5AE to 0x808C5BF lie inside this function and raise a
                // jump error at the BX at 0x808C5B8; others go to IndirectJump.
                if ((retAddr & ~1u) is >= 0x808C5AEu and <= 0x808C5BFu)
                    throw Recomp.JumpError("SetupDeoxysFightHP", 0x808C5B8, retAddr);
                Recomp.IndirectJump(ctx, retAddr);
            }
        }
    }
}
