/*
 * Maps a 16-bit value passed in ctx.R0 to a result in ctx.R0, working directly on the emulated
 * registers and stack held in ctx. The input is sign-extended and then tested for equality against
 * a chain of constants. Inputs 0x179, 0x17A and 0x17B return 0x178; 0x1A1, 0x1A2 and 0x1A3 return
 * 0x19E; 0x1A7 returns 0x19C; any other value is returned as its sign-extended self. Each block
 * adds its cost to Scheduler.Cycles. The return address pushed on entry is popped at the end and
 * either matched against the saved link register or sent through Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs 
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            // GetBaseSpeciesNoUnown
            public static void GetBaseSpeciesNoUnown(RecompContext ctx)
            {
                // The caller's return address with bit 0 cleared, kept so the address popped at
                // exit can be compared without regard to that bit.
                uint r14 = ctx.R14 & ~(1u);

                // The entry cost is charged before the event check so that the check sees this
                // block's cycles.
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1));

                // Pending scheduler events are serviced here, before any register or memory
                // change, once the cycle count has reached the next event deadline.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                uint uVar1 = ctx.R13;
                // Pushes the link register onto the emulated descending stack, and R13 is lowered
                // only after the write; block_15 reads this same slot back into R1.
                Memory.Write32(uVar1 - 4, ctx.R14);
                ctx.R13 = uVar1 - 4;

                // Shifting left and then arithmetic-right by 16 sign-extends the low halfword, so
                // 0x0001017A becomes 0x17A and 0x0000FFFF becomes 0xFFFFFFFF; R2 keeps a copy for
                // block_18.
                ctx.R0 = (ctx.R0 << 16);
                ctx.R1 = ((uint)(((int)(ctx.R0) >> ((int)16))));
                ctx.R2 = ctx.R1;

                ctx.R0 = (0x179);

                {
                    uint Op1 = ctx.R1;
                    uint Op2 = ctx.R0;
                    uint Result = Op1 - Op2;
                    // Only Z decides the branch that follows, and an input equal to 0x179 jumps to
                    // block_e.
                    ctx.Z = (Result == 0);
                    ctx.V = ((((((Op1) ^ (Op2))) & (((Op1) ^ (Result)))) >> ((int)(31))) != 0);
                }

                if (ctx.Z == true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_e;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                ctx.R0 = (0xbd);
                // 0xBD << 1 is 0x17A.
                ctx.R0 = (ctx.R0 << 1);

                {
                    uint Op1 = ctx.R1;
                    uint Op2 = ctx.R0;
                    uint Result = Op1 - Op2;
                    ctx.Z = (Result == 0);
                }

                // For an input of exactly 0x17A, R0 already holds 0x17A, so subtracting 2 below
                // yields 0x178, the same result block_e gives.
                if (ctx.Z == false)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_f;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                {
                    uint Op1 = ctx.R0;
                    uint Op2 = 2u;
                    uint Result = Op1 - Op2;
                    ctx.N = ((int)Result < 0);
                    ctx.Z = (Result == 0);
                    ctx.C = Op1 >= Op2;
                    ctx.V = (((((Op1) ^ (Op2))) & (((Op1) ^ (Result)))) & (1u << 31)) != 0;
                    ctx.R0 = Result;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Jumps straight to the shared exit in block_15, with R0 holding the return value.
                goto block_15;

            block_f:

                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1));

                // Reached when the input was neither 0x179 nor 0x17A; 0x17B falls through into
                // block_e, and any other value continues down the chain.
                ctx.R0 = (0x17b);

                {
                    uint Op1 = ctx.R1;
                    uint Op2 = ctx.R0;
                    uint Result = Op1 - Op2;
                    ctx.Z = (Result == 0);
                    ctx.V = ((((((Op1) ^ (Op2))) & (((Op1) ^ (Result)))) >> ((int)(31))) != 0);
                }

                if (ctx.Z == false)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block___last_block___small_block;
                }

            block_e:

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                ctx.R0 = (0xbc);

                {
                    uint Op1 = ctx.R0;
                    // 0xBC << 1 gives 0x178. The flags set here do not steer control, which jumps
                    // to the exit.
                    uint Result = Op1 << 1;
                    ctx.N = ((int)Result < 0);
                    ctx.Z = (Result == 0);
                    ctx.C = (Op1 >> 31) != 0;
                    ctx.R0 = Result;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                goto block_15;

            block___last_block___small_block:

                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1));

                // Starts the second group, where an input of 0x1A1 branches to block_16 for a
                // result of 0x19E.
                ctx.R0 = (0x1a1);

                {
                    uint Op1 = ctx.R1;
                    uint Op2 = ctx.R0;
                    uint Result = Op1 - Op2;
                    ctx.Z = (Result == 0);
                    ctx.V = ((((((Op1) ^ (Op2))) & (((Op1) ^ (Result)))) >> ((int)(31))) != 0);
                }

                if (ctx.Z == true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_16;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                ctx.R0 = (0xd1);
                // 0xD1 << 1 is 0x1A2, so an input of 0x1A2 has 4 subtracted below and returns
                // 0x19E.
                ctx.R0 = (ctx.R0 << 1);

                {
                    uint Op1 = ctx.R1;
                    uint Op2 = ctx.R0;
                    uint Result = Op1 - Op2;
                    ctx.Z = (Result == 0);
                }

                if (ctx.Z == false)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_17;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                {
                    uint Op1 = ctx.R0;
                    uint Op2 = 4u;
                    uint Result = Op1 - Op2;
                    ctx.N = ((int)Result < 0);
                    ctx.Z = (Result == 0);
                    ctx.C = Op1 >= Op2;
                    ctx.V = (((((Op1) ^ (Op2))) & (((Op1) ^ (Result)))) & (1u << 31)) != 0;
                    ctx.R0 = Result;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                goto block_15;

            block_17:

                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1));

                // 0x1A3 falls through into block_16 and also returns 0x19E, while other values go
                // on to block_18.
                ctx.R0 = (0x1a3);

                {
                    uint Op1 = ctx.R1;
                    uint Op2 = ctx.R0;
                    uint Result = Op1 - Op2;
                    ctx.Z = (Result == 0);
                    ctx.V = ((((((Op1) ^ (Op2))) & (((Op1) ^ (Result)))) >> ((int)(31))) != 0);
                }

                if (ctx.Z == false)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_18;
                }

            block_16:

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                // 0xCF << 1 is 0x19E.
                ctx.R0 = (0xcf);

                {
                    uint Op1 = ctx.R0;
                    uint Result = Op1 << 1;
                    ctx.N = ((int)Result < 0);
                    ctx.Z = (Result == 0);
                    ctx.C = (Op1 >> 31) != 0;
                    ctx.R0 = Result;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                goto block_15;

            block_18:

                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1));

                ctx.R0 = (0x1a7);

                {
                    // R2 is compared here; it equals R1 because R1 is not written between the sign
                    // extension and the pop at exit.
                    uint Op1 = ctx.R2;
                    uint Op2 = ctx.R0;
                    uint Result = Op1 - Op2;
                    ctx.Z = (Result == 0);
                    ctx.V = ((((((Op1) ^ (Op2))) & (((Op1) ^ (Result)))) >> ((int)(31))) != 0);
                }

                if (ctx.Z == true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_19;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                {
                    uint Op1 = ctx.R2;
                    uint Op2 = 0u;
                    // Adding zero copies the sign-extended input into R0 as the result for every
                    // value not matched above, so 0x10 returns 0x10.
                    uint Result = Op1 + Op2;
                    ctx.N = ((int)Result < 0);
                    ctx.Z = (Result == 0);
                    ctx.C = Result < Op1;
                    ctx.V = (((((Op1) ^ (Result))) & (((Op2) ^ (Result)))) >> 31) != 0;
                    ctx.R0 = Result;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                goto block_15;

            block_19:

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                // 0xCE << 1 gives 0x19C, the result for 0x1A7. This block has no jump and falls
                // through into block_15.
                ctx.R0 = (0xce);

                {
                    uint Op1 = ctx.R0;
                    uint Result = Op1 << 1;
                    ctx.N = ((int)Result < 0);
                    ctx.Z = (Result == 0);
                    ctx.C = (Op1 >> 31) != 0;
                    ctx.R0 = Result;
                }

            block_15:

                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));

                {
                    uint Address = ctx.R13;
                    // Pops the return address pushed at entry into R1 and restores R13, leaving R0
                    // untouched because it carries the result.
                    ctx.R1 = Memory.Read32(Address, 0xB500B500);
                    ctx.R13 = Address + 4;
                }

                // bx
                {
                    uint Value = ctx.R1;
                    // Bit 0 of the target selects the instruction set used for the branch cost
                    // charged by CPUTiming.JumpCycles.
                    Scheduler.Cycles += CPUTiming.JumpCycles(Value, (Value & 1) != 0);

                    // When the popped address matches the saved link register, ignoring bit 0, the
                    // method just returns to its C# caller.
                    if ((Value & ~1u) != r14)
                    {           
                        const uint jump_table_address = 0x0808E85A;
                        const int jump_table_length = 110;

                        // Check if the target is within the jump table range but unknown
                        if ((Value & ~1u) - jump_table_address < jump_table_length)
                        {
                            // The unsigned subtraction wraps for targets below the table start, so
                            // one comparison bounds both ends. A target of 0x0808E860 gives 6 and
                            // throws, while 0x08000000 wraps to a huge value and goes to
                            // IndirectJump.
                            throw Recomp.JumpError("GetBaseSpeciesNoUnown", 0x0808E8C6, Value);
                        }

                        // Any other mismatched target is dispatched through Recomp.IndirectJump on
                        // the same ctx, with R13 already restored.
                        Recomp.IndirectJump(ctx, Value);

                        return;
                    }

                    return;
                }
            }

        }
    }
}
