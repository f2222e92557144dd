/*
 * Calls sub_80144A4 with a pointer to a four-byte stack slot and, only when that call returns 0,
 * branches on the word read back from the slot. Values 1 and 3 set the friend-area action menu
 * state to 2. Value 2 reads a byte through a pointer chain that starts at a fixed address and then
 * either sets state 9 or calls sub_8027EB8 followed by TryResetPokemonFlags. All other values, and
 * any nonzero result from the first call, do nothing further. Every path meets at join_1, which
 * frees the slot, pops the saved link register into R0 and returns or jumps through it.
 */
using System;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8027A78(RecompContext ctx) {
            unchecked {
                // The saved caller address is kept without bit 0 for the exit comparison.
                uint savedLr = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                        // The saved R14 goes on the stack first, so it sits just above the slot
                        // reserved next.
                        uint __targetAddress = ctx.R13 - 4u;
                        AGBModern.Memory.Write32(__targetAddress, ctx.R14);
                        ctx.R13 = __targetAddress;
                    }
                // This reserves one word below the saved R14, and R0 points at it as the argument.
                // join_1 undoes this with a matching add of 4 before popping, so the two must stay
                // paired.
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = ctx.R13;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134380163u;
                Funcs.sub_80144A4(ctx);
                // If the callee is unwinding and resumption does not land at this call site, the
                // function returns at once.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380162u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // cmp r0, #0
                    uint input = ctx.R0;
                    uint operand = 0x0u;
                    uint math = input - operand;
                    ctx.N = (int)math < 0;
                    ctx.Z = math == 0;
                    ctx.C = input >= operand;
                    ctx.V = (int)((input ^ operand) & (input ^ math)) < 0;
                }
                // Any nonzero result skips the whole dispatch and goes to join_1.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                    // This reads back the word in the reserved slot, which is the value the
                    // branches below test.
                    ctx.R0 = Loads.Word(ctx.R13 + 0u, 3490369546u);
                    {
                        // cmp r0, #2
                        uint math = ctx.R0 - 2u;
                        // Only Z is needed here, because this test just separates the value 2.
                        ctx.Z = math == 0;
                    }
                    // Equal to 2 jumps over the whole else block to the pointer-chain check that
                    // follows it.
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // cmp r0, #2
                            uint input = ctx.R0;
                            uint operand = 0x2u;
                            uint math = input - operand;
                            ctx.N = (int)math < 0;
                            ctx.Z = math == 0;
                            ctx.V = (int)((input ^ operand) & (input ^ math)) < 0;
                        }
                        // Z clear with N equal to V is a signed greater-than-2 test. For example,
                        // R0 = 5 gives math = 3 with N and V clear, so it falls through to the
                        // compare with 3. Negative words set N and clear V, so they go to the
                        // compare with 1 instead.
                        if (!ctx.Z && (ctx.N == ctx.V)) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                // cmp r0, #1
                                uint input = ctx.R0;
                                uint operand = 0x1u;
                                uint math = input - operand;
                                ctx.N = (int)math < 0;
                                ctx.Z = math == 0;
                                ctx.C = input >= operand;
                                ctx.V = (int)((input ^ operand) & (input ^ math)) < 0;
                            }
                            // Exactly 1 goes to join_0. Zero and negative values take the else
                            // path and leave through join_1.
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto join_0;
                            } else {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto join_1;
                            }
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // cmp r0, #3
                            uint input = ctx.R0;
                            uint operand = 0x3u;
                            uint math = input - operand;
                            ctx.N = (int)math < 0;
                            ctx.Z = math == 0;
                            ctx.C = input >= operand;
                            ctx.V = (int)((input ^ operand) & (input ^ math)) < 0;
                        }
                        // Values above 3 leave through join_1, and exactly 3 falls into join_0.
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto join_1;
                        }
                    // join_0 is reached only for slot values 1 and 3, from the two gotos above.
                    join_0:
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // movs r0, #2
                            uint value = 0x2u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R0 = value;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // As at every call site, R14 holds the resume point with bit 0 set and
                        // TryResumeAt gets it with bit 0 clear.
                        ctx.R14 = 134380193u;
                        Funcs.SetFriendAreaActionMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380192u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // After setting state 2 nothing else runs, and control goes to the shared
                        // exit.
                        goto join_1;
                    }
                    // This block handles slot value 2. It loads the word at a fixed address, then
                    // the word 24 bytes into what that points at, then the byte 4 bytes further
                    // into the result.
                    AGBModern.Scheduler.Cycles += (4 + CPUTiming.ROMFetch(5, 1, 1, 3, 1));
                    ctx.R0 = 33796796u;
                    ctx.R0 = Loads.Word(ctx.R0, 2030074112u);
                    ctx.R0 = Loads.Word(ctx.R0 + 24u, 943994948u);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 4u, 100664832u);
                    // Subtracting 68 and keeping the low 8 bits through a left then unsigned right
                    // shift by 24 maps 68 to 0 and 69 to 1. It maps 70 to 2 and makes 67 wrap to
                    // 255.
                    ctx.R0 = ctx.R0 - 68u;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    {
                        // cmp r0, #1
                        uint input = ctx.R0;
                        uint operand = 0x1u;
                        uint math = input - operand;
                        ctx.Z = math == 0;
                        ctx.C = input >= operand;
                    }
                    // An unsigned result above 1 goes to L490cb8 and yields 0. Otherwise R0
                    // becomes 1, so R0 is 1 only when the byte was 68 or 69.
                    if (ctx.C && !ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L490cb8;
                    }
                    else AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x1u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L490ccc;
                L490cb8:
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0x0u;
                L490ccc:
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // cmp r0, #0
                        uint input = ctx.R0;
                        uint operand = 0x0u;
                        uint math = input - operand;
                        ctx.N = (int)math < 0;
                        ctx.Z = math == 0;
                        ctx.C = input >= operand;
                        ctx.V = (int)((input ^ operand) & (input ^ math)) < 0;
                    }
                    // R0 = 0 falls through to sub_8027EB8. R0 = 1 sets state 9 and leaves.
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // movs r0, #9
                            uint value = 0x9u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R0 = value;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134380233u;
                        Funcs.SetFriendAreaActionMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380232u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto join_1;
                    }
                    // This point is reached only with R0 = 0, so sub_8027EB8 is entered with R0
                    // holding 0.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134380239u;
                    Funcs.sub_8027EB8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380238u)) return;
                    AGBModern.Scheduler.Cycles += (3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1));
                    // The first two links of the same chain are walked again, and the resulting
                    // pointer is passed in R0 to TryResetPokemonFlags.
                    ctx.R0 = 33796796u;
                    ctx.R0 = Loads.Word(ctx.R0, 4033212517u);
                    ctx.R0 = Loads.Word(ctx.R0 + 24u, 4230151202u);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134380249u;
                    Funcs.TryResetPokemonFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380248u)) return;
                }
            // All paths arrive here with the reserved slot still below the saved R14.
            join_1:
                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                // Releasing the slot leaves R13 on the saved R14, which the next read pops into
                // R0.
                ctx.R13 += 0x00000004u;
                {
                        uint __targetAddress = ctx.R13;
                        ctx.R0 = AGBModern.Memory.Read32(__targetAddress, 0u);
                        ctx.R13 = __targetAddress + 4;
                    }
                {
                    uint target = ctx.R0;
                    AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                    uint actualTarget = target & ~1u;
                    // A popped address equal to the entry R14, ignoring bit 0, ends in a normal
                    // return.
                    if (actualTarget != savedLr) {
                        // Because of unsigned wraparound, only targets less than 106 bytes above
                        // the base throw. Anything below the base or beyond that range goes to
                        // IndirectJump.
                        if (actualTarget - 134380154u < 106u) {
                            throw Recomp.JumpError("sub_8027A78", 134380252u, target);
                        }
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }

    }
}
