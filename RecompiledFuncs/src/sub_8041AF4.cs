/*
 * Each method models one guest ARM routine over the shared RecompContext registers and the global
 * Cycles counter. It first charges fetch cycles and lets HandleEvents run once Cycles reaches
 * NextEvent, then runs the routine body. The non-leaf routines push R14 (and R4 in sub_8041AF4)
 * onto the emulated stack at R13, load fixed constants into R1 and sometimes R2, and call
 * sub_804151C or sub_80421C0 with the caller's R0 passed through. Before each call R14 is set to a
 * resume address with bit 0 set; afterwards IsUnwinding and TryResumeAt decide whether the method
 * may continue. Each routine ends by popping the saved return address into R0, returning to its
 * host caller on a match with the entry R14 and handing any other target to IndirectJump.
 */
using System;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Saves R4 and R14 and keeps the incoming R0 in R4. It calls sub_804151C with R1 = 37
            /// and R2 = 1, then calls sub_80421C0 with the original R0 and R1 = 407, and returns
            /// through the popped R14 value.
            /// </summary>
            public static void sub_8041AF4(RecompContext ctx) {
                // function_mask is 0xFFFFFFFE; ANDing with it clears bit 0, so 0x8041B01 and
                // 0x8041B00 both compare as 0x8041B00.
                const uint function_mask = unchecked((uint)~1);
                // Captured at entry, before R14 is overwritten for the calls below; the final pop
                // is compared against it to choose between a plain host return and IndirectJump.
                uint return_address = ctx.R14 & function_mask;
                // The cycles for the entry fetches are added before the event check, so
                // HandleEvents sees the time spent up to this point.
                Cycles += ROMFetch(4, 1, 1, 0, 0);
                // Pending scheduler events are serviced once the accumulated Cycles reach
                // NextEvent; HandleEvents receives ctx and runs before any of the routine body.
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // Two-word push: R4 goes to the lower slot at R13 - 8 and R14 to R13 - 4, so the
                // pops below read R4 first and the return address second.
                Write32(unchecked(ctx.R13 - 8u), ctx.R4);
                Write32(unchecked(ctx.R13 - 4u), ctx.R14);
                // The two stores are charged as one sequential run starting at R13 - 8, so the
                // amount SequentialSaving returns is taken back off Cycles.
                Cycles -= CPUTiming.SequentialSaving(unchecked(ctx.R13 - 8u), 2);
                // R13 is lowered only after both writes, because those writes address their slots
                // relative to the old R13.
                ctx.R13 -= 8u;
                {
                    // R4 = R0 + 0 keeps the incoming R0 alive across the first call, and R4 itself
                    // is restored from the stack on exit. Adding zero makes tmp equal R0, so C and
                    // V always come out false; N and Z are left as they were.
                    uint tmp = ctx.R0 + 0u; ctx.C = tmp < ctx.R0; ctx.V = (int)((ctx.R0 ^ tmp) & (0u ^ tmp)) < 0; ctx.R4 = tmp;
                }
                // R1 and R2 are the fixed arguments for sub_804151C, while R0 still holds the
                // caller's value.
                ctx.R1 = 37u;
                {
                    // Moving 1 into R2 sets N false and Z false.
                    uint tmp = 1u; ctx.N = (int)tmp < 0; ctx.Z = tmp == 0u; ctx.R2 = tmp;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The return address 0x8041B01 has bit 0 set; the resume check below uses the same
                // address with bit 0 cleared.
                ctx.R14 = 0x8041b01u;
                Funcs.sub_804151C(ctx);
                // If IsUnwinding is set after the callee returns and TryResumeAt(0x8041B00) gives
                // false, this method returns at once. It then skips the second call and the stack
                // pop.
                if (IsUnwinding && !TryResumeAt(0x8041b00u)) return;
                Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                // For the second call R1 = 407, and R0 is reloaded from R4, the value R0 had on
                // entry, because sub_804151C may have changed R0.
                ctx.R1 = 407u;
                {
                    // With a zero operand tmp equals R4, so N and Z follow that value while C and
                    // V are always false; for example R4 = 0 gives Z true and N false.
                    uint tmp = ctx.R4 + 0u; ctx.N = (int)tmp < 0; ctx.Z = tmp == 0u; ctx.C = tmp < ctx.R4; ctx.V = (int)((ctx.R4 ^ tmp) & (0u ^ tmp)) < 0; ctx.R0 = tmp;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Same return convention as the first call: R14 = 0x8041B09, with the resume check
                // at 0x8041B08.
                ctx.R14 = 0x8041b09u;
                Funcs.sub_80421C0(ctx);
                if (IsUnwinding && !TryResumeAt(0x8041b08u)) return;
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                // Pop: R4 is restored from the lower slot, then R13 moves up by 4 to the slot that
                // holds the saved R14.
                ctx.R4 = Read32(ctx.R13, 0x47004700u); ctx.R13 += 4u;
                // The saved R14 is read into R0 rather than into R14, and R13 ends back at its
                // entry value.
                ctx.R0 = Read32(ctx.R13, 0u); ctx.R13 += 4u;
                // The return cost depends on the target address and on whether its bit 0 is set.
                Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0u);
                // When the popped address, with bit 0 cleared, equals the entry return address,
                // the method simply returns to its host caller; any other value is treated as a
                // computed jump.
                if ((ctx.R0 & function_mask) != return_address) {
                    // The unsigned subtraction turns this into a window test that holds only for
                    // masked targets 134486774 through 134486803. A lower target wraps to a huge
                    // value and fails; for example 134486770 - 134486774 gives 4294967292.
                    if ((ctx.R0 & function_mask) - 134486774u < 30u) {
                        // Recompiler detected a jump within the same function. Throw an exception to avoid a stack overflow.
                        throw Recomp.JumpError("sub_8041AF4", 134486796u, ctx.R0);
                    }
                    // Targets outside the window go to IndirectJump with the unmasked R0, so bit 0
                    // still reaches the dispatcher.
                    IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Leaf routine with no stack use: it charges one fetch, services due events, then
            /// charges the return through R14 and compares R14 with its entry value.
            /// </summary>
            public static void nullsub_57(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // bx r14
                Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0u);
                if ((ctx.R14 & function_mask) != return_address) {
                    IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Pushes only R14 and calls sub_804151C with R1 = 321, R2 = 1 and the caller's R0
            /// untouched, then pops the return address into R0.
            /// </summary>
            public static void sub_8041B18(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += 1 + ROMFetch(3, 2, 1, 1, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // Single-word push of R14 at R13 - 4, with R13 lowered in the same statement;
                // unlike the two-word push in sub_8041AF4, no SequentialSaving adjustment is made.
                Write32(unchecked(ctx.R13 - 4u), ctx.R14); ctx.R13 -= 4u;
                ctx.R1 = 321u;
                {
                    uint tmp = 1u; ctx.N = (int)tmp < 0; ctx.Z = tmp == 0u; ctx.R2 = tmp;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Resume pair for this call: R14 = 0x8041B23, with the check below at 0x8041B22.
                ctx.R14 = 0x8041b23u;
                Funcs.sub_804151C(ctx);
                // An unwind that cannot resume here leaves the saved R14 on the emulated stack and
                // R13 still lowered by 4.
                if (IsUnwinding && !TryResumeAt(0x8041b22u)) return;
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                // The pop brings R13 back to its entry value; the popped word is the R14 saved at
                // entry.
                ctx.R0 = Read32(ctx.R13, 0u); ctx.R13 += 4u;
                Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0u);
                if ((ctx.R0 & function_mask) != return_address) {
                    // The window covers 134486810 through 134486827. A masked target of 134486812
                    // gives 2 < 18 and throws, while 134486800 wraps to 4294967286 and goes to
                    // IndirectJump.
                    if ((ctx.R0 & function_mask) - 134486810u < 18u) {
                        // Recompiler detected a jump within the same function. Throw an exception to avoid a stack overflow.
                        throw Recomp.JumpError("sub_8041B18", 134486820u, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Same leaf shape as nullsub_57: one fetch, an event check, then the return through
            /// R14.
            /// </summary>
            public static void nullsub_58(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // bx r14
                Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0u);
                if ((ctx.R14 & function_mask) != return_address) {
                    IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Same leaf shape as nullsub_57, with no register or memory changes of its own.
            /// </summary>
            public static void nullsub_59(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // bx r14
                Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0u);
                if ((ctx.R14 & function_mask) != return_address) {
                    IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Wrapper around sub_804151C with R1 = 7 and R2 = 1; R0 passes through from the
            /// caller.
            /// </summary>
            public static void sub_8041B34(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                Write32(unchecked(ctx.R13 - 4u), ctx.R14); ctx.R13 -= 4u;
                ctx.R1 = 7u;
                {
                    // Moving 1 into R2 leaves N and Z both false.
                    uint tmp = 1u; ctx.N = (int)tmp < 0; ctx.Z = tmp == 0u; ctx.R2 = tmp;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8041b3fu;
                Funcs.sub_804151C(ctx);
                // If the unwind cannot resume at 0x8041B3E, the method returns before popping.
                if (IsUnwinding && !TryResumeAt(0x8041b3eu)) return;
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Read32(ctx.R13, 0u); ctx.R13 += 4u;
                Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0u);
                if ((ctx.R0 & function_mask) != return_address) {
                    // The self-jump window here is 134486838 through 134486849.
                    if ((ctx.R0 & function_mask) - 134486838u < 12u) {
                        // Recompiler detected a jump within the same function. Throw an exception to avoid a stack overflow.
                        throw Recomp.JumpError("sub_8041B34", 134486848u, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Same leaf shape as nullsub_57.
            /// </summary>
            public static void nullsub_60(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // bx r14
                Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0u);
                if ((ctx.R14 & function_mask) != return_address) {
                    IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Wrapper around sub_804151C with R1 = 4 and R2 = 0; sub_8041BA8 passes the same R1
            /// with R2 = 1.
            /// </summary>
            public static void sub_8041B48(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                Write32(unchecked(ctx.R13 - 4u), ctx.R14); ctx.R13 -= 4u;
                ctx.R1 = 4u;
                {
                    // Moving 0 into R2 sets Z true and N false; this is the only value that
                    // differs from the setup in sub_8041BA8.
                    uint tmp = 0u; ctx.N = (int)tmp < 0; ctx.Z = tmp == 0u; ctx.R2 = tmp;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8041b53u;
                Funcs.sub_804151C(ctx);
                if (IsUnwinding && !TryResumeAt(0x8041b52u)) return;
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Read32(ctx.R13, 0u); ctx.R13 += 4u;
                Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0u);
                if ((ctx.R0 & function_mask) != return_address) {
                    // The self-jump window here is 134486858 through 134486869.
                    if ((ctx.R0 & function_mask) - 134486858u < 12u) {
                        // Recompiler detected a jump within the same function. Throw an exception to avoid a stack overflow.
                        throw Recomp.JumpError("sub_8041B48", 134486868u, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Same leaf shape as nullsub_57.
            /// </summary>
            public static void nullsub_61(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // bx r14
                Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0u);
                if ((ctx.R14 & function_mask) != return_address) {
                    IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Wrapper around sub_804151C with R1 = 369 and R2 = 1; sub_8041B74 passes the same R1
            /// with R2 = 0.
            /// </summary>
            public static void sub_8041B5C(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += 1 + ROMFetch(3, 2, 1, 1, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                Write32(unchecked(ctx.R13 - 4u), ctx.R14); ctx.R13 -= 4u;
                ctx.R1 = 369u;
                {
                    uint tmp = 1u; ctx.N = (int)tmp < 0; ctx.Z = tmp == 0u; ctx.R2 = tmp;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8041b67u;
                Funcs.sub_804151C(ctx);
                // If the unwind cannot resume at 0x8041B66, the method returns before popping.
                if (IsUnwinding && !TryResumeAt(0x8041b66u)) return;
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Read32(ctx.R13, 0u); ctx.R13 += 4u;
                Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0u);
                if ((ctx.R0 & function_mask) != return_address) {
                    // The self-jump window here is 134486878 through 134486895.
                    if ((ctx.R0 & function_mask) - 134486878u < 18u) {
                        // Recompiler detected a jump within the same function. Throw an exception to avoid a stack overflow.
                        throw Recomp.JumpError("sub_8041B5C", 134486888u, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Same leaf shape as nullsub_57.
            /// </summary>
            public static void nullsub_62(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // bx r14
                Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0u);
                if ((ctx.R14 & function_mask) != return_address) {
                    IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Wrapper around sub_804151C with R1 = 369 and R2 = 0, the R2 = 0 counterpart of
            /// sub_8041B5C.
            /// </summary>
            public static void sub_8041B74(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += 1 + ROMFetch(3, 2, 1, 1, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                Write32(unchecked(ctx.R13 - 4u), ctx.R14); ctx.R13 -= 4u;
                ctx.R1 = 369u;
                {
                    // Moving 0 into R2 sets Z true and N false.
                    uint tmp = 0u; ctx.N = (int)tmp < 0; ctx.Z = tmp == 0u; ctx.R2 = tmp;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8041b7fu;
                Funcs.sub_804151C(ctx);
                if (IsUnwinding && !TryResumeAt(0x8041b7eu)) return;
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Read32(ctx.R13, 0u); ctx.R13 += 4u;
                Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0u);
                if ((ctx.R0 & function_mask) != return_address) {
                    // The self-jump window here is 134486902 through 134486919.
                    if ((ctx.R0 & function_mask) - 134486902u < 18u) {
                        // Recompiler detected a jump within the same function. Throw an exception to avoid a stack overflow.
                        throw Recomp.JumpError("sub_8041B74", 134486912u, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Same leaf shape as nullsub_57.
            /// </summary>
            public static void nullsub_63(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // bx r14
                Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0u);
                if ((ctx.R14 & function_mask) != return_address) {
                    IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Same leaf shape as nullsub_57.
            /// </summary>
            public static void nullsub_64(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // bx r14
                Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0u);
                if ((ctx.R14 & function_mask) != return_address) {
                    IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Wrapper around sub_804151C with R1 = 428, built as 214 shifted left once, and R2 =
            /// 0.
            /// </summary>
            public static void sub_8041B90(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(4, 1, 1, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                Write32(unchecked(ctx.R13 - 4u), ctx.R14); ctx.R13 -= 4u;
                ctx.R1 = 214u;
                {
                    // A left shift by one turns 214 into 428. C takes old bit 31 of R1, which is 0
                    // for 214, so C is false; N and Z are not updated by this shift.
                    uint tmp = ctx.R1 << 1; ctx.C = (ctx.R1 & 0x80000000u) != 0; ctx.R1 = tmp;
                }
                {
                    // R2 = 0 then sets Z true and N false.
                    uint tmp = 0u; ctx.N = (int)tmp < 0; ctx.Z = tmp == 0u; ctx.R2 = tmp;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8041b9du;
                Funcs.sub_804151C(ctx);
                if (IsUnwinding && !TryResumeAt(0x8041b9cu)) return;
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Read32(ctx.R13, 0x47704770u); ctx.R13 += 4u;
                Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0u);
                if ((ctx.R0 & function_mask) != return_address) {
                    // The self-jump window here is 134486930 through 134486943.
                    if ((ctx.R0 & function_mask) - 134486930u < 14u) {
                        // Recompiler detected a jump within the same function. Throw an exception to avoid a stack overflow.
                        throw Recomp.JumpError("sub_8041B90", 134486942u, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Same leaf shape as nullsub_57.
            /// </summary>
            public static void nullsub_65(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // bx r14
                Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0u);
                if ((ctx.R14 & function_mask) != return_address) {
                    IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Same leaf shape as nullsub_57.
            /// </summary>
            public static void nullsub_66(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // bx r14
                Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0u);
                if ((ctx.R14 & function_mask) != return_address) {
                    IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Wrapper around sub_804151C with R1 = 4 and R2 = 1, the R2 = 1 counterpart of
            /// sub_8041B48.
            /// </summary>
            public static void sub_8041BA8(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                Write32(unchecked(ctx.R13 - 4u), ctx.R14); ctx.R13 -= 4u;
                ctx.R1 = 4u;
                {
                    uint tmp = 1u; ctx.N = (int)tmp < 0; ctx.Z = tmp == 0u; ctx.R2 = tmp;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8041bb3u;
                Funcs.sub_804151C(ctx);
                if (IsUnwinding && !TryResumeAt(0x8041bb2u)) return;
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Read32(ctx.R13, 0u); ctx.R13 += 4u;
                Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0u);
                if ((ctx.R0 & function_mask) != return_address) {
                    // The self-jump window here is 134486954 through 134486965.
                    if ((ctx.R0 & function_mask) - 134486954u < 12u) {
                        // Recompiler detected a jump within the same function. Throw an exception to avoid a stack overflow.
                        throw Recomp.JumpError("sub_8041BA8", 134486964u, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Same leaf shape as nullsub_57.
            /// </summary>
            public static void nullsub_67(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // bx r14
                Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0u);
                if ((ctx.R14 & function_mask) != return_address) {
                    IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Wrapper around sub_804151C with R1 = 424, built as 212 shifted left once, and R2 =
            /// 1.
            /// </summary>
            public static void sub_8041BBC(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(4, 1, 1, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                Write32(unchecked(ctx.R13 - 4u), ctx.R14); ctx.R13 -= 4u;
                ctx.R1 = 212u;
                {
                    // 212 shifted left once is 424, and C is false because bit 31 of 212 is 0; N
                    // and Z are not updated here.
                    uint tmp = ctx.R1 << 1; ctx.C = (ctx.R1 & 0x80000000u) != 0; ctx.R1 = tmp;
                }
                {
                    // R2 = 1 sets N and Z both false.
                    uint tmp = 1u; ctx.N = (int)tmp < 0; ctx.Z = tmp == 0u; ctx.R2 = tmp;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8041bc9u;
                Funcs.sub_804151C(ctx);
                if (IsUnwinding && !TryResumeAt(0x8041bc8u)) return;
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Read32(ctx.R13, 0x47704770u); ctx.R13 += 4u;
                Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0u);
                if ((ctx.R0 & function_mask) != return_address) {
                    // The self-jump window here is 134486974 through 134486987.
                    if ((ctx.R0 & function_mask) - 134486974u < 14u) {
                        // Recompiler detected a jump within the same function. Throw an exception to avoid a stack overflow.
                        throw Recomp.JumpError("sub_8041BBC", 134486986u, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Same leaf shape as nullsub_57.
            /// </summary>
            public static void nullsub_68(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // bx r14
                Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0u);
                if ((ctx.R14 & function_mask) != return_address) {
                    IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Calls sub_80421C0 with R1 = 421 and the caller's R0 only when the low byte of the
            /// incoming R1 is nonzero. Both paths then pop and return.
            /// </summary>
            public static void sub_8041BD0(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(2, 1, 1, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                Write32(unchecked(ctx.R13 - 4u), ctx.R14); ctx.R13 -= 4u;
                // Shifting left by 24 keeps only the low 8 bits of R1 and moves them into the top
                // byte; for example 0x1FF00 becomes 0 and 0x12345 becomes 0x45000000.
                ctx.R1 = unchecked(ctx.R1 << 24);
                {
                    // Compare with zero: Z is true exactly when that low byte was zero, and N
                    // copies bit 7 of the byte. C is always true and V always false, since zero is
                    // subtracted.
                    uint tmp = ctx.R1 - 0u; ctx.N = (int)tmp < 0; ctx.Z = tmp == 0u; ctx.C = ctx.R1 >= 0u; ctx.V = (int)((ctx.R1 ^ 0u) & (ctx.R1 ^ tmp)) < 0;
                }
                // Zero byte: only the fetch for the skipped block is charged and no call is made,
                // so R1 keeps the shifted value.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Nonzero byte: an extra cycle and the branch fetches are charged, then R1 is
                    // overwritten with 421 while R0 still holds the caller's value.
                    Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                    ctx.R1 = 421u;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8041bdfu;
                    Funcs.sub_80421C0(ctx);
                    // An unwind that cannot resume at 0x8041BDE leaves from inside the branch and
                    // skips the pop.
                    if (IsUnwinding && !TryResumeAt(0x8041bdeu)) return;
                }
                // Both paths join here to pop the saved return address.
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Read32(ctx.R13, 0u); ctx.R13 += 4u;
                Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0u);
                if ((ctx.R0 & function_mask) != return_address) {
                    // The self-jump window here is 134486994 through 134487015.
                    if ((ctx.R0 & function_mask) - 134486994u < 22u) {
                        // Recompiler detected a jump within the same function. Throw an exception to avoid a stack overflow.
                        throw Recomp.JumpError("sub_8041BD0", 134487008u, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Calls sub_80421C0 with R1 = 406, built as 203 shifted left once, and the caller's
            /// R0, then pops and returns.
            /// </summary>
            public static void sub_8041BE8(RecompContext ctx) {
                const uint function_mask = unchecked((uint)~1);
                uint return_address = ctx.R14 & function_mask;
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                Write32(unchecked(ctx.R13 - 4u), ctx.R14); ctx.R13 -= 4u;
                ctx.R1 = 203u;
                {
                    // 203 shifted left once is 406. Unlike the shifts in sub_8041B90 and
                    // sub_8041BBC, this one also sets N and Z, both false for 406, and C is false.
                    uint tmp = ctx.R1 << 1; ctx.N = (int)tmp < 0; ctx.Z = tmp == 0u; ctx.C = (ctx.R1 & 0x80000000u) != 0; ctx.R1 = tmp;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8041bf3u;
                Funcs.sub_80421C0(ctx);
                // If the unwind cannot resume at 0x8041BF2, the method returns before popping.
                if (IsUnwinding && !TryResumeAt(0x8041bf2u)) return;
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Read32(ctx.R13, 0u); ctx.R13 += 4u;
                Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0u);
                if ((ctx.R0 & function_mask) != return_address) {
                    // The self-jump window here is 134487018 through 134487029.
                    if ((ctx.R0 & function_mask) - 134487018u < 12u) {
                        // Recompiler detected a jump within the same function. Throw an exception to avoid a stack overflow.
                        throw Recomp.JumpError("sub_8041BE8", 134487028u, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
