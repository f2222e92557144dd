/*
 * Calls sub_80144A4 with the address of a reserved stack word and, only if it returns 0, reads
 * that word and acts on it. Values 1 and 3 set the friend-area action menu state to 2. Value 2
 * calls sub_8027EB8 and then TryResetPokemonFlags on a pointer taken 24 bytes into the word at a
 * fixed address. All other values skip to the exit. The exit at join_1 drops the reserved word,
 * pops the entry R14 into R0 and either returns or dispatches through Recomp.IndirectJump.
 */
using System;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8027AE4(RecompContext ctx) {
            unchecked {
                // Bit 0 is masked off so the exit comparison works on plain addresses.
                uint savedLr = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                        // R14 is pushed before the slot is reserved, so after the slot is freed it
                        // is the next word on the stack.
                        uint __targetAddress = ctx.R13 - 4u;
                        AGBModern.Memory.Write32(__targetAddress, ctx.R14);
                        ctx.R13 = __targetAddress;
                    }
                // This single word is the out-slot whose address is passed to sub_80144A4 in R0.
                // The add of 4 at join_1 must match it.
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = ctx.R13;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134380271u;
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380270u)) return;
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
                // A nonzero return from sub_80144A4 bypasses every branch below.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                    // The slot is read at offset 0 from R13, which still points at the reserved
                    // word here.
                    ctx.R0 = Loads.Word(ctx.R13 + 0u, 3490369546u);
                    {
                        // cmp r0, #2
                        uint input = ctx.R0;
                        uint operand = 0x2u;
                        uint math = input - operand;
                        ctx.N = (int)math < 0;
                        ctx.Z = math == 0;
                        ctx.C = input >= operand;
                        ctx.V = (int)((input ^ operand) & (input ^ math)) < 0;
                    }
                    // A slot value of 2 skips the else block and lands on the sub_8027EB8 call.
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
                        // This is a signed greater-than test. For example, 4 gives math = 2 with N
                        // and V both clear and goes on to the compare with 3, while a negative
                        // word sets N only and falls to the compare with 1.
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
                            // Only 1 takes join_0. Values 0 and below go to join_1 with no action.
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
                        // Only 3 continues into join_0, and anything larger exits.
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto join_1;
                        }
                    // This label is shared by slot values 1 and 3.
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
                        ctx.R14 = 134380301u;
                        // State 2 is passed in R0. An unsuccessful resume during unwinding ends
                        // the function here.
                        Funcs.SetFriendAreaActionMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380300u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Nothing else runs on this path after the state is set.
                        goto join_1;
                    }
                    // This point is reached only for slot value 2.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134380307u;
                    Funcs.sub_8027EB8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380306u)) return;
                    AGBModern.Scheduler.Cycles += (3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1));
                    // The pointer argument is the word 24 bytes into the structure addressed by
                    // the word at a fixed address.
                    ctx.R0 = 33796796u;
                    ctx.R0 = Loads.Word(ctx.R0, 4033212517u);
                    ctx.R0 = Loads.Word(ctx.R0 + 24u, 4227922944u);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134380317u;
                    Funcs.TryResetPokemonFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380316u)) return;
                }
            // Every path converges here with the reserved word still on top of the stack.
            join_1:
                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                // Dropping the reserved word first makes the following read return the R14 saved
                // on entry.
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
                    if (actualTarget != savedLr) {
                        // Unsigned wraparound limits the error to targets within 66 bytes at or
                        // above the base. Other mismatching targets are dispatched.
                        if (actualTarget - 134380262u < 66u) {
                            throw Recomp.JumpError("sub_8027AE4", 134380320u, target);
                        }
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }

    }
}
