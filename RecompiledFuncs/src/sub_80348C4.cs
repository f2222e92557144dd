/*
 * Calls sub_80144A4 with the address of a 4-byte guest stack slot, and continues only when it
 * returns 0 in R0. On that path it clears and sets a few bytes in the structure whose address is
 * stored at 0x203B33C. It then reads fields of that structure to choose between
 * PrintFriendRescueError, an optional CreateDialogueBoxAndPortrait call and
 * SetFriendRescueMenuState. All state lives in the shared context ctx: R0–R3 carry arguments and
 * results, R4–R6 are saved on the guest stack at entry and restored at exit, R13 is the guest
 * stack pointer and R14 the return address. Each block charges its cost to Scheduler.Cycles, and
 * each call is followed by an unwind check that can end the method early.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects R13 to point at a guest stack with room for 20 bytes below it. On a normal
        /// return, R4–R6 and R13 hold their entry values, while R0–R3, R14 and the flags are left
        /// as the last step set them.
        /// </summary>
        public static void sub_80348C4(RecompContext ctx) {
            // The caller's return address with bit 0 cleared, kept so the exit can tell whether
            // the address popped from the stack still matches it.
            uint addr0 = ctx.R14 & 0xFFFFFFFE;
            // The entry cost is charged first; if the counter reaches or passes the next scheduled
            // event, pending events run before anything is pushed.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            
            {
                // Pushes R4, R5, R6 and R14 with the lowest register at the lowest address: with
                // R13 = S they land at S-16, S-12, S-8 and S-4. R13 is lowered only after all four
                // writes, which are addressed from the old value.
                uint sp = ctx.R13;
                uint wrAddr = sp - 16;
                Memory.Write32(wrAddr, ctx.R4);
                Memory.Write32(wrAddr + 4, ctx.R5);
                Memory.Write32(wrAddr + 8, ctx.R6);
                Memory.Write32(wrAddr + 12, ctx.R14);
                // The four stores are charged as one sequential burst by subtracting what
                // SequentialSaving returns for 4 words at wrAddr.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(wrAddr, 4);
                ctx.R13 = sp - 0x10;
            }
            
            // Reserves one more word below the saved registers and passes its address in R0 to
            // sub_80144A4. The exit releases this slot with R13 += 4 before popping.
            ctx.R13 -= 0x4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address with bit 0 set for Thumb state; the address given to
            // TryResumeAt below is the same one with bit 0 clear.
            ctx.R14 = 0x80348CF;
            Funcs.sub_80144A4(ctx);
            // If the callee left the runtime unwinding and TryResumeAt does not accept this point,
            // the method returns at once, skipping everything after it including the register
            // restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80348CE)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The result is kept in R6, whose caller value was pushed above. The compare with 0
            // sets all four flags, but only Z picks the branch.
            ctx.R6 = ctx.R0;
            {
                uint rn = ctx.R6;
                uint op2 = 0;
                uint res = rn - op2;
                ctx.N = (int)res < 0; ctx.Z = res == 0;
                ctx.C = rn >= op2;
                ctx.V = (int)((rn ^ op2) & (rn ^ res)) < 0;
            }
            // A non-zero result goes straight to the exit; only a zero result runs the else
            // branch.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 1, 2, 1);
                // R4 holds the address 0x203B33C, and the word stored there serves as a base
                // pointer. It is re-read from memory before each use below rather than kept in a
                // register.
                ctx.R4 = 0x203B33C;
                ctx.R0 = Loads.Word(ctx.R4, 0x19401940);
                // Sets up R0 = base + 0x41C, R1 = 0 and R2 = 4 for MemoryFill8, while R5 keeps
                // 0x41C for a later byte write. The move of 4 into R2 also sets N and Z from that
                // value.
                ctx.R5 = 0x41C;
                {
                    uint rn = ctx.R0;
                    uint op2 = ctx.R5;
                    uint res = rn + op2;
                    ctx.C = res < rn;
                    ctx.V = (int)((rn ^ res) & (op2 ^ res)) < 0;
                    ctx.R0 = res;
                }
                ctx.R1 = 0;
                {
                    uint val = 4;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R2 = val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80348E5;
                Funcs.MemoryFill8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80348E4)) return;
                // Writes bytes at base + 0x41E and base + 0x41D, with R1 stepped down from 0x41E.
                // The first gets the low byte of R6, which is zero here because only R6 == 0
                // reaches this path; the second gets 1.
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 4, 4, 5, 1);
                ctx.R0 = Loads.Word(ctx.R4, 0x18401840);
                ctx.R1 = 0x41E;
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write8(ctx.R0, (byte)(ctx.R6 & 0xFF));
                ctx.R0 = Loads.Word(ctx.R4, 0x18401840);
                ctx.R1 = ctx.R1 - 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 1;
                Memory.Write8(ctx.R0, (byte)(ctx.R1 & 0xFF));
                // The byte at base + 0x41C, inside the range filled above, is written again with
                // the low byte of R6.
                ctx.R0 = Loads.Word(ctx.R4, 0x70067006);
                ctx.R0 = ctx.R0 + ctx.R5;
                Memory.Write8(ctx.R0, (byte)(ctx.R6 & 0xFF));
                // From here R0 is the base pointer. The word at base + 0x44 picks the path: zero
                // goes on to test base + 0x40, while any other value is passed to
                // PrintFriendRescueError.
                ctx.R0 = Loads.Word(ctx.R4, 0x29002900);
                ctx.R1 = Loads.Word(ctx.R0 + 0x44, 0xD12BD12B);
                uint ndice0 = ctx.R1;
                ctx.Z = ndice0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Only Z is set by this subtraction. A base + 0x40 word of 6 takes the
                    // dialogue path; any other value is compared with 7.
                    ctx.R1 = Loads.Word(ctx.R0 + 0x40, 0xD008D008);
                    {
                        uint res = ctx.R1 - 6;
                        ctx.Z = res == 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        // R0 becomes the word at base + 0x524, which decides whether a dialogue
                        // box is shown.
                        ctx.R1 = 0x524;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Loads.Word(ctx.R0, 0xD00ED00E);
                        // showDialogue ends true only for 11, 13 and 14, using unsigned compares.
                        // For 12 it is false. Above 12, values up to 14 are true. Below 12, only
                        // 11 is true. For example, 13 against 12 gives C set and Z clear, then 13
                        // is not above 14, so it is true.
                        bool showDialogue;
                        {
                            uint rn = ctx.R0;
                            uint op2 = 12;
                            uint res = rn - op2;
                            ctx.Z = res == 0;
                            ctx.C = rn >= op2;
                            ctx.V = (int)((rn ^ op2) & (rn ^ res)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            showDialogue = false;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint rn2 = ctx.R0;
                                uint op22 = 12;
                                uint res2 = rn2 - op22;
                                ctx.Z = res2 == 0;
                                ctx.C = rn2 >= op22;
                            }
                            // C set with Z clear is unsigned "higher", meaning R0 > 12.
                            if (ctx.C && !ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint rn3 = ctx.R0;
                                    uint op23 = 14;
                                    uint res3 = rn3 - op23;
                                    ctx.Z = res3 == 0;
                                    ctx.C = rn3 >= op23;
                                    ctx.V = (int)((rn3 ^ op23) & (rn3 ^ res3)) < 0;
                                }
                                if (ctx.C && !ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    showDialogue = false;
                                } else {
                                    showDialogue = true;
                                }
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint rn4 = ctx.R0;
                                    uint op24 = 11;
                                    uint res4 = rn4 - op24;
                                    ctx.Z = res4 == 0;
                                    ctx.C = rn4 >= op24;
                                    ctx.V = (int)((rn4 ^ op24) & (rn4 ^ res4)) < 0;
                                }
                                // Below 12, only an exact 11 shows the dialogue; every other value
                                // gives false.
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    showDialogue = true;
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    showDialogue = false;
                                }
                            }
                        }
                        if (showDialogue) {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                            // Passes R0 = 0x80E31FC, R1 = 0, R2 = 0 and R3 = 0x101 to
                            // CreateDialogueBoxAndPortrait; moving 0 into R2 also sets N and Z.
                            ctx.R0 = 0x80E31FC;
                            ctx.R3 = 0x101;
                            ctx.R1 = 0;
                            {
                                uint val = 0;
                                ctx.N = (int)val < 0;
                                ctx.Z = val == 0;
                                ctx.R2 = val;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8034945;
                            Funcs.CreateDialogueBoxAndPortrait(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034944)) return;
                        }
                        // Whether or not the dialogue was shown, a base + 0x40 word of 6 ends with
                        // SetFriendRescueMenuState called with R0 = 0x77.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint val1 = 0x77;
                        ctx.N = (int)val1 < 0;
                        ctx.Z = val1 == 0;
                        ctx.R0 = val1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803494B;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803494A)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Compares the base + 0x40 word with 7 and sets all flags, but only
                            // equality matters. A 7 calls SetFriendRescueMenuState with 0x6D; any
                            // other value reaches the exit with no call.
                            uint rn2 = ctx.R1;
                            uint op22 = 7;
                            uint res2 = rn2 - op22;
                            ctx.N = (int)res2 < 0;
                            ctx.Z = res2 == 0;
                            ctx.C = rn2 >= op22;
                            ctx.V = (int)((rn2 ^ op22) & (rn2 ^ res2)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint val1 = 0x6D;
                            ctx.N = (int)val1 < 0;
                            ctx.Z = val1 == 0;
                            ctx.R0 = val1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x803495B;
                            Funcs.SetFriendRescueMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803495A)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                } else {
                    // Adding 0 copies the non-zero base + 0x44 word into R0 and sets flags from
                    // it; C and V always end clear. This R0 is the argument to
                    // PrintFriendRescueError.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint rv = ctx.R1;
                    uint ra = 0;
                    uint val = rv + ra;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.C = val < rv;
                    ctx.V = (int)((rv ^ val) & (ra ^ val)) < 0;
                    ctx.R0 = val;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8034963;
                    Funcs.PrintFriendRescueError(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034962)) return;
                    // After PrintFriendRescueError returns, SetFriendRescueMenuState is called
                    // with R0 = 0x6B.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint val1 = 0x6B;
                    ctx.N = (int)val1 < 0;
                    ctx.Z = val1 == 0;
                    ctx.R0 = val1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8034969;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034968)) return;
                }
            }
            
            // Releases the slot reserved before the sub_80144A4 call, so R13 points back at the
            // saved R4.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 4;
            {
                // Pops R4, R5 and R6 from the addresses they were pushed to, then reads the saved
                // R14 into R0 rather than a register of its own. R13 ends 16 bytes higher, back at
                // its entry value.
                uint sp = ctx.R13;
                uint rdAddr = sp;
                ctx.R4 = Memory.Read32(rdAddr, 0x47004700);
                ctx.R5 = Memory.Read32(rdAddr + 4, 0x47004700);
                ctx.R6 = Memory.Read32(rdAddr + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(rdAddr, 3);
                ctx.R13 = sp + 12;
                uint pcAddr = sp + 12;
                ctx.R0 = Memory.Read32(pcAddr, 0xB500B500);
                ctx.R13 = sp + 16;
                // If the popped address equals addr0, the method simply returns to its C# caller.
                // Otherwise a target inside 0x80348C6–0x803496F throws JumpError, and any other
                // target goes to Recomp.IndirectJump. The unsigned subtraction wraps addresses
                // below the start to large values, so one compare covers both ends.
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != addr0) {
                    if ((target & ~1u) - 0x80348C6 < 170u) throw Recomp.JumpError("sub_80348C4", (uint)0x803496E, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
