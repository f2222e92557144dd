/*
 * Runs a group of routines as static methods over a shared RecompContext, which holds registers
 * R0–R14 and the N/Z/C/V flags. Each method adds its cost to the shared Scheduler Cycles counter
 * and calls Recomp.HandleEvents once Cycles reaches NextEvent. Each method saves its incoming R14
 * with bit 0 cleared as the expected return address and checks the final jump target against it.
 * On a mismatch it throws Recomp.JumpError if the target lies inside the routine's own address
 * span, and otherwise passes control to Recomp.IndirectJump. sub_8005770 saves registers below
 * R13, calls SetBGPaletteBufferColorRGB in a loop and then restores them. WindowBgBufferInit
 * stores fixed values at fixed addresses, sub_80057D8 and sub_80057DC set R0 to zero, and every
 * nullsub only returns.
 */
using LibRecomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Calls SetBGPaletteBufferColorRGB sixteen times. Each call gets R0 = ((entry R0 + 16)
            /// &lt;&lt; 4) + i for i from 0 to 15, an R1 that starts at entry R1 and grows by 4 per
            /// call, and the entry R2 and R3 unchanged. For example, entry R0 = 2 gives R6 = 18
            /// &lt;&lt; 4 = 288, so the calls receive R0 = 288 through 303 and R1 through R1 + 60.
            /// </summary>
            public static void sub_8005770(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(5, 2, 2, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Opens a 20-byte frame and stores R4–R7 and R14 upward from the new R13. The
                // later pop reads them back in the same order, so these offsets and that pop must
                // change together.
                ctx.R13 = (uint)(ctx.R13 - 20);
                Memory.Write32(ctx.R13, ctx.R4);
                Memory.Write32((uint)(ctx.R13 + 4), ctx.R5);
                Memory.Write32((uint)(ctx.R13 + 8), ctx.R6);
                Memory.Write32((uint)(ctx.R13 + 12), ctx.R7);
                Memory.Write32((uint)(ctx.R13 + 16), ctx.R14);
                // Takes back part of the store cost, using an amount computed for five consecutive
                // words starting at R13.
                Cycles -= SequentialSaving(ctx.R13, 5);
                // R8 is pushed through R7 into a separate 4-byte slot below the first frame,
                // making 24 bytes in all. This slot is the first one popped after the loop.
                ctx.R7 = ctx.R8;
                ctx.R13 = (uint)(ctx.R13 - 4);
                Memory.Write32(ctx.R13, ctx.R7);
                // R0–R3 are rebuilt before every call, so the loop state lives in R4–R8: R8 and R7
                // keep the entry R2 and R3, R6 the base index, R5 the counter and R4 the moving R1
                // value.
                ctx.R8 = ctx.R2;
                ctx.R7 = ctx.R3;
                ctx.R5 = 0;
                ctx.R0 = ctx.R0 + 16;
                ctx.R6 = ctx.R0 << 4;
                ctx.R4 = ctx.R1;
                do
                {
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = (uint)(ctx.R6 + ctx.R5);
                    ctx.R1 = ctx.R4;
                    ctx.R2 = ctx.R8;
                    // Adding zero copies R7 into R3 and sets flags from it. The compare after the
                    // call overwrites all four flags before the loop test reads them.
                    uint addValue0 = ctx.R7;
                    uint addOperand0 = 0;
                    uint addResult0 = (uint)(addValue0 + addOperand0);
                    ctx.N = ((addResult0 & 0x80000000) == 0x80000000);
                    ctx.Z = (addResult0 == 0);
                    ctx.C = addResult0 < addValue0;
                    ctx.V = ((int)(addValue0 ^ addResult0) < 0) && ((int)(addValue0 ^ addOperand0) >= 0);
                    ctx.R3 = addResult0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // The return point is set with bit 0 on. SetBGPaletteBufferColorRGB reads R14
                    // as its expected return address, so this value must match the resume address
                    // used just below, with bit 0 cleared.
                    ctx.R14 = 0x800578fu;
                    Funcs.SetBGPaletteBufferColorRGB(ctx);
                    // If an unwind is under way and cannot resume at this call site, the method
                    // exits here. The pushed registers stay on the stack and R13 stays lowered.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800578eu)) {
                        return;
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // The counter and R1 source advance after the call. The exit test therefore
                    // sees the counter already incremented.
                    ctx.R4 = (uint)(ctx.R4 + 4);
                    ctx.R5 = ctx.R5 + 1;
                    uint compareLeft0 = ctx.R5;
                    uint compareRight0 = 15;
                    uint compareResult0 = (uint)(compareLeft0 - compareRight0);
                    ctx.N = (int)compareResult0 < 0;
                    ctx.Z = compareResult0 == 0;
                    ctx.C = compareLeft0 >= compareRight0;
                    ctx.V = ((int)(compareLeft0 ^ compareRight0) < 0) && ((int)(compareLeft0 ^ compareResult0) < 0);
                    // Exits when R5 > 15 as a signed compare. At R5 = 15, Z is set, so the loop
                    // runs once more. At R5 = 16, the result is 1, with Z clear and N = V = false,
                    // so the loop ends after the sixteenth call.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    // Back-branch cost, charged only when the loop goes around again.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
                // The first popped slot holds the saved R8, so R8 is restored through R3 and R3
                // does not keep its entry value.
                ctx.R3 = Memory.Read32(ctx.R13, 0xBCF0BCF0u);
                ctx.R13 = (uint)(ctx.R13 + 4);
                ctx.R8 = ctx.R3;
                // R4–R7 come back from the five-word frame, and the adjusted cost mirrors the
                // saving made when they were stored.
                ctx.R4 = Memory.Read32(ctx.R13, 0x47004700u);
                ctx.R5 = Memory.Read32((uint)(ctx.R13 + 4), 0x47004700u);
                ctx.R6 = Memory.Read32((uint)(ctx.R13 + 8), 0x47004700u);
                ctx.R7 = Memory.Read32((uint)(ctx.R13 + 12), 0x47004700u);
                Cycles -= SequentialSaving(ctx.R13, 4);
                ctx.R13 = (uint)(ctx.R13 + 16);
                // The slot that held the entry R14 is popped into R0 and becomes the jump target.
                // R0 therefore returns holding that address, not a result.
                ctx.R0 = Memory.Read32(ctx.R13, 0x47704770u);
                ctx.R13 = (uint)(ctx.R13 + 4);
                uint jumpReturnValue = ctx.R0;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    // The unsigned subtraction makes this a single range test for 0x8005772 up to
                    // 0x8005772 + 45. For example, 0x8005780 gives 14, which is below 46, so the
                    // method throws. A target below 0x8005772 wraps to a huge value and goes to
                    // IndirectJump.
                    if ((jumpReturnValue & ~1u) - 0x8005772u < 46u) {
                        throw Recomp.JumpError("sub_8005770", 0x800579eu, jumpReturnValue);
                    } else {
                        Recomp.IndirectJump(ctx, jumpReturnValue);
                    }
                }
            }

            /// <summary>
            /// Spends one fetch and returns. Because the target is R14 itself, the mismatch branch
            /// can only run if HandleEvents changed R14.
            /// </summary>
            public static void nullsub_7(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Same body as nullsub_7: one fetch, an event check, and a return through R14.
            /// </summary>
            public static void nullsub_8(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Same body as nullsub_7. IndirectJump is reached only if R14 changes during
            /// HandleEvents.
            /// </summary>
            public static void nullsub_9(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Same body as nullsub_7.
            /// </summary>
            public static void nullsub_10(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Same body as nullsub_7. It charges the same single fetch as the other nullsubs.
            /// </summary>
            public static void nullsub_144(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Same body as nullsub_7.
            /// </summary>
            public static void nullsub_11(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Same body as nullsub_7.
            /// </summary>
            public static void nullsub_12(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Same body as nullsub_7.
            /// </summary>
            public static void nullsub_13(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Same body as nullsub_7.
            /// </summary>
            public static void nullsub_145(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Same body as nullsub_7.
            /// </summary>
            public static void nullsub_14(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Same body as nullsub_7.
            /// </summary>
            public static void nullsub_146(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Same body as nullsub_7.
            /// </summary>
            public static void nullsub_147(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Same body as nullsub_7.
            /// </summary>
            public static void nullsub_148(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Same body as nullsub_7.
            /// </summary>
            public static void nullsub_149(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Returns zero in R0 after two fetches. Loading the constant sets N to false and Z to
            /// true and leaves C and V unchanged, so a caller testing flags sees a zero result.
            /// </summary>
            public static void sub_80057D8(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint dataRegister = 0;
                ctx.N = (int)(dataRegister) < 0;
                ctx.Z = (dataRegister) == 0;
                ctx.R0 = dataRegister;
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    // The routine's own span is only the two bytes at 0x80057da–0x80057db, so only
                    // targets there count as an internal jump error.
                    if ((jumpReturnValue & ~1u) - 0x80057dau < 2u) {
                        throw Recomp.JumpError("sub_80057D8", 0x80057dau, jumpReturnValue);
                    } else {
                        Recomp.IndirectJump(ctx, jumpReturnValue);
                    }
                }
            }

            /// <summary>
            /// Same as sub_80057D8 at the next address: R0 becomes zero, N is cleared and Z is set,
            /// and C and V are kept.
            /// </summary>
            public static void sub_80057DC(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint dataRegister = 0;
                ctx.N = (int)(dataRegister) < 0;
                ctx.Z = (dataRegister) == 0;
                ctx.R0 = dataRegister;
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    // The internal range here is 0x80057de–0x80057df. Any other mismatching target
                    // goes to IndirectJump.
                    if ((jumpReturnValue & ~1u) - 0x80057deu < 2u) {
                        throw Recomp.JumpError("sub_80057DC", 0x80057deu, jumpReturnValue);
                    } else {
                        Recomp.IndirectJump(ctx, jumpReturnValue);
                    }
                }
            }

            public static void nullsub_150(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            public static void nullsub_151(RecompContext ctx) {
                uint returnAddress = (ctx.R14 & ~1u);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint jumpReturnValue = ctx.R14;
                Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
                if ((jumpReturnValue & ~1u) != returnAddress) {
                    Recomp.IndirectJump(ctx, jumpReturnValue);
                }
            }

            /// <summary>
            /// Stores a fixed set of start values at fixed addresses and takes no input registers.
            /// It writes 1 as a byte at 0x2026e4c and as a word at 0x2026e50, and 1548 as a
            /// halfword at 0x2026e4e. It writes 0 as words at 0x2026e54, 0x2026e58, 0x2026e3c and
            /// 0x203b078, and as a byte at 0x2026e38.
            /// </summary>
            public static void WindowBgBufferInit(RecompContext ctx) {
uint returnAddress = (ctx.R14 & ~1u);
// The whole body's cost is charged in one sum before any store, so the event check runs once,
// ahead of all the writes.
Cycles += 9 + ROMFetch(9, 13, 5, 12, 1);
if (Cycles >= NextEvent) {
Recomp.HandleEvents(ctx);
}
ctx.R1 = 0x2026e4cu;
ctx.R0 = 1;
Memory.Write8(ctx.R1, (byte)(ctx.R0));
ctx.R0 = 0x2026e54u;
// R2 stays zero from here on and is the source for every zero store below. Changing it would alter
// all six of those writes.
ctx.R2 = 0;
Memory.Write32(ctx.R0, ctx.R2);
ctx.R1 = 0x2026e50u;
ctx.R0 = 1;
// A full 32-bit word is written here, while the 1 at 0x2026e4c is a single byte. The widths must
// stay as they are, because neighbouring stores at 0x2026e4e sit between them.
Memory.Write32(ctx.R1, (uint)(ctx.R0));
ctx.R0 = 0x2026e58u;
Memory.Write32(ctx.R0, ctx.R2);
ctx.R0 = 0x2026e3cu;
Memory.Write32(ctx.R0, ctx.R2);
ctx.R0 = 0x2026e38u;
Memory.Write8(ctx.R0, (byte)(ctx.R2));
ctx.R1 = 0x2026e4eu;
ctx.R3 = 1548;
// add_reg
uint a0 = ctx.R3;
uint b0 = 0;
// Adding zero moves 1548 into R0 and sets the flags from it: N, Z, C and V all end false. These
// are the flags the caller sees on return.
uint result0 = (uint)(a0 + b0);
ctx.N = ((result0 & 0x80000000) == 0x80000000);
ctx.Z = (result0 == 0);
ctx.C = result0 < a0;
ctx.V = ((int)(a0 ^ result0) < 0) && ((int)(a0 ^ b0) >= 0);
ctx.R0 = result0;
// Only the low 16 bits are stored. 1548 fits in a halfword, so the value is written unchanged.
Memory.Write16(ctx.R1, (ushort)(ctx.R0));
ctx.R0 = 0x203b078u;
Memory.Write32(ctx.R0, ctx.R2);
// On return, R0 holds 0x203b078, R1 holds 0x2026e4e, R2 holds zero and R3 holds 1548.
uint jumpReturnValue = ctx.R14;
Cycles += JumpCycles(jumpReturnValue, (jumpReturnValue & 1u) != 0);
if ((jumpReturnValue & ~1u) != returnAddress) {
    // The internal span is 0x80057ea up to 0x80057ea + 77. Targets below it wrap to large unsigned
    // values and go to IndirectJump instead.
    if ((jumpReturnValue & ~1u) - 0x80057eau < 78u) {
        throw Recomp.JumpError("WindowBgBufferInit", 0x8005812u, jumpReturnValue);
    } else {
        Recomp.IndirectJump(ctx, jumpReturnValue);
    }
}
            }
        }
    }
}
