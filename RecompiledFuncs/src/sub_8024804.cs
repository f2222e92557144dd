/*
 * Runs a translated routine that saves R4–R8 and the return address on the emulated stack and
 * calls RestoreSavedWindows on the area 276 bytes past the pointer stored at 33796784. It then
 * reads the word 32 bytes into that pointed-to block and picks a path from it. One path copies a
 * 24-byte block into four consecutive slots, one copies a different 24-byte block once, and one
 * copies nothing. It then calls ResetUnusedInputStruct and ShowWindows, pops the saved registers
 * and returns through the popped address. Each block charges its fetch cost to Scheduler.Cycles,
 * and each call is followed by an unwinding check that can end the method early.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8024804(RecompContext ctx) {
            // The return address with the Thumb bit cleared, kept so the final jump can tell a
            // normal return from a redirected one.
            uint ____savedLr = ctx.R14 & ~1u;
            // Charges the cost of the first block, and runs pending scheduler events once the
            // cycle count reaches the next event.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4–R7 and LR as one five-word store below the stack pointer, and credits back
            // the sequential-access saving for the burst.
            uint r13 = ctx.R13;
            Memory.Write32(r13 - 20, ctx.R4);
            Memory.Write32(r13 - 16, ctx.R5);
            Memory.Write32(r13 - 12, ctx.R6);
            Memory.Write32(r13 - 8, ctx.R7);
            Memory.Write32(r13 - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13 - 20, 5);
            ctx.R13 -= 20;
            // R8 cannot be pushed directly, so it is moved into R7 and pushed separately; the
            // epilogue reverses this through R3.
            ctx.R7 = ctx.R8;
            uint r13_1 = ctx.R13;
            Memory.Write32(r13_1 - 4, ctx.R7);
            ctx.R13 -= 4;
            ctx.R4 = 33796784;
            // R0 becomes the pointer at 33796784 plus 276 (138 << 1), the argument passed to
            // RestoreSavedWindows.
            ctx.R0 = Loads.Word(ctx.R4, 4784201);
            ctx.R1 = 138;
            ctx.R1 = ctx.R1 << 1;
            unchecked {
                uint ___temp = ctx.R0;
                uint ____operand = ctx.R1;
                uint ___rd = ___temp + ____operand;
                ctx.N = (int)___rd < 0;
                ctx.Z = ___rd == 0;
                ctx.C = ___rd < ___temp;
                ctx.V = (int)((___temp ^ ___rd) & (____operand ^ ___rd)) < 0;
                ctx.R0 = ___rd;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR is set to the odd return address so the callee returns in Thumb state. If
            // unwinding is active and execution cannot resume just after the call, the method
            // stops here.
            ctx.R14 = 134367257U;
            RestoreSavedWindows(ctx);
            if (IsUnwinding && !TryResumeAt(134367256U)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // R4 still holds 33796784 after the call. This reads the pointer stored there, then
            // the word 32 bytes into the block it points to.
            ctx.R0 = Loads.Word(ctx.R4, 940062728U);
            ctx.R0 = Loads.Word(ctx.R0 + 32, 672409620U);
            // The word minus 8 is compared unsigned with 20. Values below 8 wrap to huge numbers,
            // so 5 gives 0xFFFFFFFD, which counts as above 20.
            ctx.R0 = ctx.R0 - 8;
            uint ___operand_1 = ctx.R0;
            uint ___operand = 20u;
            uint ___rd_1 = ___operand_1 - ___operand;
            ctx.Z = ___rd_1 == 0;
            ctx.C = ___operand_1 >= ___operand;
            bool copyEntries = false;
            // C set and Z clear means an unsigned result above 20. That case skips the table and
            // goes straight to the four-slot copy.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                copyEntries = true;
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Scales the 0–20 index to a word offset into the jump table at 134367284. For
                // example, a word of 10 gives index 2 and reads the entry at 134367292.
                ctx.R0 <<= 2;
                ctx.R1 = 134367284U;
                unchecked {
                    uint ___temp_1 = ctx.R0;
                    uint ____operand_1 = ctx.R1;
                    uint ___rd_2 = ___temp_1 + ____operand_1;
                    ctx.N = (int)___rd_2 < 0;
                    ctx.Z = ___rd_2 == 0;
                    ctx.C = ___rd_2 < ___temp_1;
                    ctx.V = (int)((___temp_1 ^ ___rd_2) & (____operand_1 ^ ___rd_2)) < 0;
                    ctx.R0 = ___rd_2;
                }
                ctx.R0 = Loads.Word(ctx.R0, 2997924528U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Only three table targets are handled. Any other entry value throws SwitchError,
                // naming this function and the table's address.
                switch (ctx.R0 & ~1U) {
                    default:
                        throw SwitchError("sub_8024804", 134367274U, ctx.R0);
                    case 134367400U:
                        copyEntries = true;
                        break;
                    case 134367442U:
                        break;
                    case 134367368U: {
                        // This target copies one 24-byte block and then skips the four-slot copy.
                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 2, 2, 5, 2);
                        ctx.R0 = 33796784U;
                        // The destination is the pointer at 33796784 plus 324 (162 << 1).
                        ctx.R1 = Loads.Word(ctx.R0, 5374034U);
                        ctx.R2 = 162U;
                        ctx.R2 = ctx.R2 << 1;
                        unchecked {
                            uint ___temp_4 = ctx.R1;
                            uint ____operand_4 = ctx.R2;
                            uint ___rd_5 = ___temp_4 + ____operand_4;
                            ctx.N = (int)___rd_5 < 0;
                            ctx.Z = ___rd_5 == 0;
                            ctx.C = ___rd_5 < ___temp_4;
                            ctx.V = (int)((___temp_4 ^ ___rd_5) & (____operand_4 ^ ___rd_5)) < 0;
                            ctx.R1 = ___rd_5;
                        }
                        // Copies 24 bytes from 135121408 as two three-word bursts. R0 and R1
                        // advance by 12 after each burst, as a load/store-multiple with writeback
                        // would.
                        ctx.R0 = 135121408U;
                        {
                            uint source = ctx.R0;
                            ctx.R3 = Memory.Read32(source, 3368339652U);
                            ctx.R4 = Memory.Read32(source + 4, 3368339652U);
                            ctx.R5 = Memory.Read32(source + 8, 3368339652U);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                            ctx.R0 = ctx.R0 + 12;
                        }
                        {
                            uint destination = ctx.R1;
                            Memory.Write32(destination, ctx.R3);
                            Memory.Write32(destination + 4, ctx.R4);
                            Memory.Write32(destination + 8, ctx.R5);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
                            ctx.R1 = ctx.R1 + 12;
                        }
                        {
                            uint source = ctx.R0;
                            ctx.R2 = Memory.Read32(source, 3759792153U);
                            ctx.R6 = Memory.Read32(source + 4, 3759792153U);
                            ctx.R7 = Memory.Read32(source + 8, 3759792153U);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                            ctx.R0 = ctx.R0 + 12;
                        }
                        {
                            uint destination = ctx.R1;
                            Memory.Write32(destination, ctx.R2);
                            Memory.Write32(destination + 4, ctx.R6);
                            Memory.Write32(destination + 8, ctx.R7);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
                            ctx.R1 = ctx.R1 + 12;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                }
            }
            // Reached for indices above 20 or for the table target 134367400.
            if (copyEntries) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 0, 2);
                // R12 keeps 33796784 and R8 keeps the offset 276. R3 is the slot offset starting
                // at 0, R2 is the countdown starting at 3, and R4 is the fixed source address.
                ctx.R3 = 33796784U;
                ctx.R12 = ctx.R3;
                ctx.R4 = 138U;
                ctx.R4 = ctx.R4 << 1;
                ctx.R8 = ctx.R4;
                ctx.R4 = 135121384U;
                ctx.R3 = 0U;
                ctx.R2 = 3U;
                while (true) {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R5 = ctx.R12;
                    // The destination is recomputed each pass as the pointer at 33796784 plus R3
                    // plus 276. The pointer is reloaded every time, and the source stays at R4.
                    ctx.R1 = Loads.Word(ctx.R5, 1145128001U);
                    unchecked { ctx.R1 = ctx.R1 + ctx.R3; }
                    unchecked { ctx.R1 = ctx.R1 + ctx.R8; }
                    ctx.R0 = ctx.R4;
                    {
                        uint source = ctx.R0;
                        ctx.R5 = Memory.Read32(source, 3370174688U);
                        ctx.R6 = Memory.Read32(source + 4, 3370174688U);
                        ctx.R7 = Memory.Read32(source + 8, 3370174688U);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                        ctx.R0 = ctx.R0 + 12;
                    }
                    {
                        uint destination = ctx.R1;
                        Memory.Write32(destination, ctx.R5);
                        Memory.Write32(destination + 4, ctx.R6);
                        Memory.Write32(destination + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
                        ctx.R1 = ctx.R1 + 12;
                    }
                    {
                        uint source = ctx.R0;
                        ctx.R5 = Memory.Read32(source, 857223960U);
                        ctx.R6 = Memory.Read32(source + 4, 857223960U);
                        ctx.R7 = Memory.Read32(source + 8, 857223960U);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                        ctx.R0 = ctx.R0 + 12;
                    }
                    {
                        uint destination = ctx.R1;
                        Memory.Write32(destination, ctx.R5);
                        Memory.Write32(destination + 4, ctx.R6);
                        Memory.Write32(destination + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
                        ctx.R1 = ctx.R1 + 12;
                    }
                    // R3 moves to the next 24-byte slot. The loop runs for R2 values 3, 2, 1 and
                    // 0, so it fills 96 bytes.
                    ctx.R3 += 24;
                    ctx.R2 -= 1;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                    ctx.C = ctx.R2 >= 0;
                    ctx.V = (int)((ctx.R2 ^ 0) & (ctx.R2 ^ (ctx.R2 - 0))) < 0;
                    // V evaluates to false here, so this signed less-than test exits once the
                    // decrement makes R2 negative, after the fourth pass.
                    if (!ctx.N != !ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Calls ResetUnusedInputStruct with the same Thumb return and unwinding check used for
            // the other calls.
            ctx.R14 = 134367447U;
            ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(134367446U)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
            // Rebuilds the argument as the pointer at 33796784 plus 276 before ShowWindows, since
            // the registers may have changed during the earlier calls.
            ctx.R0 = 33796784U;
            ctx.R0 = Loads.Word(ctx.R0, 7733366U);
            ctx.R6 = 138U;
            ctx.R6 = ctx.R6 << 1;
            unchecked {
                uint ___temp_2 = ctx.R0;
                uint ____operand_2 = ctx.R6;
                uint ___rd_3 = ___temp_2 + ____operand_2;
                ctx.C = ___rd_3 < ___temp_2;
                ctx.V = (int)((___temp_2 ^ ___rd_3) & (____operand_2 ^ ___rd_3)) < 0;
                ctx.R0 = ___rd_3;
            }
            // R1 and R2 are both 1, and the flags are set as a move-immediate would set them.
            ctx.R1 = 1U;
            unchecked {
                uint ___rd_4 = ctx.R1;
                ctx.N = (int)___rd_4 < 0;
                ctx.Z = ___rd_4 == 0;
            }
            ctx.R2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134367465U;
            ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(134367464U)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // Pops the value pushed from R8 into R3 and moves it back into R8, then pops R4–R7 as
            // one burst.
            uint r13_2 = ctx.R13;
            ctx.R3 = Memory.Read32(r13_2, 3169893616U);
            ctx.R13 += 4;
            ctx.R8 = ctx.R3;
            uint r13_3 = ctx.R13;
            ctx.R4 = Memory.Read32(r13_3, 1191200512U);
            ctx.R5 = Memory.Read32(r13_3 + 4, 1191200512U);
            ctx.R6 = Memory.Read32(r13_3 + 8, 1191200512U);
            ctx.R7 = Memory.Read32(r13_3 + 12, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_3, 4);
            ctx.R13 += 16;
            uint r13_4 = ctx.R13;
            // The saved LR is popped into R0 rather than PC, so the return goes through an
            // explicit jump and R0 does not carry a result out.
            ctx.R0 = Memory.Read32(r13_4, 0U);
            ctx.R13 += 4;
            uint ___r15 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(___r15, (___r15 & 1U) != 0);
            // The method simply returns when the popped address matches the entry LR. Otherwise it
            // dispatches indirectly.
            if ((___r15 & ~1U) != ____savedLr) {
                // A target inside this function's 246-byte range starting at 134367238 cannot be
                // re-entered midway, so it raises JumpError.
                if ((___r15 & ~1U) - 134367238U < 246U) {
                    throw JumpError("sub_8024804", 134367472U, ___r15);
                }
                IndirectJump(ctx, ___r15);
            }
        }
    }
}
