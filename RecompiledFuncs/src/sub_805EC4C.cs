/*
 * Decides whether the monster entity passed in R0 may trade places with the entity on the tile it
 * faces and, if so, sets up a swap action for both. The main body saves R4-R10 and the link
 * register on the simulated stack, then computes the neighbouring tile's coordinates and calls
 * GetTile. CheckSwap then tests that tile and returns its verdict, leaving the target entity in
 * R8, the target's data block in R6 and the address of the leader's facing byte in R9 for the main
 * body. Every step charges cycles to the scheduler, and all helpers share state only through ctx
 * registers and flags.
 */
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using static RecompiledFuncs.Funcs;
using LibRecomp;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs are R0, the acting monster's entity, and R1, whose low byte becomes R10 and
        /// decides whether CheckSwap runs its last two checks. R0 ends as 0 when no swap is set up
        /// and as 1 when one is.
        /// </summary>
        public static void sub_805EC4C(LibRecomp.RecompContext ctx) {
            // Clearing bit 0 drops the Thumb state bit so the value popped at the end can be
            // compared with it directly.
            uint returnAddress = ctx.R14 & ~1u;
            // Cycles are charged before the body runs, and pending scheduler events are handled
            // first if the count has reached NextEvent.
            AGBModern.Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(17, 3, 6, 3, 4);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }

            // push {r4-r7, lr}
            uint sp = ctx.R13 - 20u;
            // The five words go to ascending addresses from the new sp in R4, R5, R6, R7, LR
            // order, which is the order the pops at the end read them back.
            AGBModern.Memory.Write32(sp, ctx.R4);
            AGBModern.Memory.Write32(sp + 4u, ctx.R5);
            AGBModern.Memory.Write32(sp + 8u, ctx.R6);
            AGBModern.Memory.Write32(sp + 12u, ctx.R7);
            AGBModern.Memory.Write32(sp + 16u, ctx.R14);
            // The charged cycles are reduced by whatever SequentialSaving returns for five
            // consecutive words starting at sp.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;

            // push {r8-r10}
            ctx.R7 = ctx.R10;
            // A Thumb push can only store low registers, so R8-R10 are first copied into R5-R7,
            // whose own values are already saved.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            sp = ctx.R13 - 12u;
            AGBModern.Memory.Write32(sp, ctx.R5);
            AGBModern.Memory.Write32(sp + 4u, ctx.R6);
            AGBModern.Memory.Write32(sp + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp;

            // Look up the tile in front of the monster
            ctx.R5 = ctx.R0;
            // Only the low byte of R1 counts. It is kept in R10 because CheckSwap tests it after
            // several calls that may change R1.
            ctx.R1 = ctx.R1 & 0xFFu;
            ctx.R10 = ctx.R1;
            // R7 is the leader's data block, read from the word at entity offset 112. CheckSwap
            // reads R7 for the leader's state bytes.
            ctx.R7 = LibRecomp.Loads.Word(ctx.R5 + 112u, 473439288u);
            ctx.R1 = 135218248u;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 70u, 406853696u);
            // The byte at block offset 70 indexes a table of 4-byte entries, so a value of 3
            // selects the entry 12 bytes past the table base. The entry's two halfwords are added
            // to the entity's halfwords at offsets 4 and 6.
            ctx.R0 = (ctx.R0 << 2) + ctx.R1;
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 415832265u);
            ctx.R3 = LibRecomp.Loads.Halfword(ctx.R5 + 4u, 67699721u);
            // Shifting left by 16 keeps only the low 16 bits of the sum. For example, 5 + 0xFFFF
            // gives 0x10004, which leaves 4 in the upper half, so an entry value of 0xFFFF acts as
            // -1.
            ctx.R1 = (ctx.R1 + ctx.R3) << 16;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0 + 2u, 415242432u);
            ctx.R3 = LibRecomp.Loads.Halfword(ctx.R5 + 6u, 67109888u);
            uint sum = ctx.R0 + ctx.R3;
            // V is set from the 32-bit add the same way a flag-setting add would set it, so
            // GetTile sees the same flags.
            ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R3 ^ sum)) < 0;
            ctx.R0 = sum << 16;
            // R2 packs the new x into its low half and the new y into its high half. Both are then
            // sign-extended, so R2 = 0xFFFF0003 gives R0 = 3 and R1 = 0xFFFFFFFF.
            ctx.R2 = (ctx.R1 >> 16) | ctx.R0;
            ctx.R0 = (uint)((int)(ctx.R2 << 16) >> 16);
            ctx.R1 = (uint)((int)ctx.R2 >> 16);
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            // C is bit 15 of R2, the last bit shifted out by the arithmetic shift right by 16. N
            // and Z come from the y result.
            ctx.C = (ctx.R2 & 0x8000u) != 0u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the guest return address before each call. If the callee leaves
            // IsUnwinding set and TryResumeAt refuses the address, the method returns at once and
            // skips the register restore.
            ctx.R14 = 134605963u;
            Funcs.GetTile(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134605962u)) {
                return;
            }

            // CheckSwap reads GetTile's result from R0 as a tile pointer. A null result means an
            // unwind stopped inside CheckSwap, so the method leaves without popping.
            bool? canSwap = CheckSwap(ctx);
            if (canSwap == null) {
                return;
            }

            // When the swap is refused, R0 = 0 with Z set and no memory is written.
            if (canSwap == false) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Set up the leader's action
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // SetMonsterActionFields is given the address 68 bytes into the leader's block and
                // the value 2.
                ctx.R0 = Add(ctx, ctx.R7, 68u);
                ctx.R1 = 2u;
                ctx.N = false;
                ctx.Z = false;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134606251u;
                Funcs.SetMonsterActionFields(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134606250u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 33707504u;
                // Bit 1 of the halfword at a fixed address decides the leader's byte at block
                // offset 72: 1 when the bit is clear and 0 when it is set.
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1074282504u);
                ctx.R0 = 2u & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R7 + 72u;
                    ctx.R0 = 1u;
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = ctx.R7 + 72u;
                    ctx.R0 = 0u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(8, 2, 2, 1, 0);
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R7, 34734610u);
                // 128 << 8 is 0x8000. It is ORed into the first halfword of the leader's block
                // here and the partner's block later. R5 keeps it for that reuse, and R4 = 0 is
                // stored in the partner's byte at offset 72.
                ctx.R2 = 128u << 8;
                ctx.R5 = ctx.R2;
                ctx.R4 = 0u;
                ctx.R0 = ctx.R0 | ctx.R5;
                AGBModern.Memory.Write16(ctx.R7, (ushort)ctx.R0);

                // Set up the partner's action
                ctx.R0 = Add(ctx, ctx.R6, 68u);
                ctx.R1 = 2u;
                ctx.N = false;
                ctx.Z = false;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134606309u;
                Funcs.SetMonsterActionFields(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134606308u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(10, 7, 8, 3, 3);
                ctx.R0 = ctx.R6 + 72u;
                // Unlike the leader's byte, the partner's byte at offset 72 is set to 0 regardless
                // of the fixed-address bit.
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R4);

                // Partner faces the opposite direction
                ctx.R3 = ctx.R9;
                // R9 is the leader's byte at offset 70, set by CheckSwap. Adding 4 and masking
                // with 7 keeps the result in 0..7, so 6 becomes 10 & 7 = 2.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R3, 554115335u) + 4u;
                ctx.R1 = 7u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R6 + 70u;
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R6, 2150662192u) | ctx.R5;
                AGBModern.Memory.Write16(ctx.R6, (ushort)ctx.R0);

                // Target position is the partner's tile
                ctx.R0 = ctx.R8;
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0 + 4u, 5374034u);
                // 182 << 1 is 364. The partner entity's halfwords at offsets 4 and 6 are copied to
                // offsets 364 and 366 of its block.
                ctx.R2 = 182u << 1;
                ctx.R0 = ctx.R6 + ctx.R2;
                AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R3 = ctx.R8;
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3 + 6u, 414259377u);
                ctx.R2 = ctx.R2 + 2u;
                ctx.R1 = Add(ctx, ctx.R6, ctx.R2);
                AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = 33797144u;
                // The word at a fixed address is used as a pointer, and the byte 14 bytes past it
                // is set to 1. R0 keeps that 1 as the method's result.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1938322312u);
                ctx.R0 = 1u;
                ctx.N = false;
                ctx.Z = false;
                AGBModern.Memory.Write8(ctx.R1 + 14u, (byte)ctx.R0);
            }

            // pop {r8-r10}
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            sp = ctx.R13;
            // Thumb pop also reaches only low registers, so the saved R8-R10 are read into R3-R5
            // and then moved up. This mirrors the push order.
            ctx.R3 = AGBModern.Memory.Read32(sp, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(sp + 4u, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 8u, 1184974497u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // pop {r4-r7}
            sp = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(sp, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(sp + 8u, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(sp + 12u, 1191724808u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16u;

            // pop {r1}; bx r1
            sp = ctx.R13;
            // The saved link register is popped into R1, and its bit 0 tells JumpCycles the target
            // state.
            ctx.R1 = AGBModern.Memory.Read32(sp, 3021517848u);
            ctx.R13 = sp + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the caller's return address is a normal return. A target inside
            // the 482-address window starting at the checked base throws JumpError, and any other
            // target is handed to IndirectJump.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 134605902u < 482u) {
                    throw LibRecomp.Recomp.JumpError("sub_805EC4C", 134606378u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }

            // Returns null when unwinding, true when the monsters may swap places.
            static bool? CheckSwap(LibRecomp.RecompContext ctx) {
                // R0 is the tile from GetTile, and the word at its offset 16 is the entity on it.
                // If that word is zero, no entity stands there and the swap is refused.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 16u, 671098880u);
                ctx.R8 = ctx.R0;
                Compare(ctx, ctx.R0, 0u);
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return false;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134605979u;
                // GetEntityType must return 1 for the swap to go ahead. Any other type refuses it.
                Funcs.GetEntityType(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134605978u)) {
                    return null;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Compare(ctx, ctx.R0, 1u);
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return false;
                }

                // The entity is a monster
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                ctx.R0 = ctx.R8;
                // R6 is the target's data block at entity offset 112, the same layout R7 has for
                // the leader.
                ctx.R6 = LibRecomp.Loads.Word(ctx.R0 + 112u, 671098880u);
                // If the target's byte at offset 6 is zero, the next group of tests is skipped.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R6 + 6u, 3491352601u);
                Compare(ctx, ctx.R0, 0u);
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // Subtracting 1 and masking to a byte maps 0 to 255, so the unsigned test (!C
                    // || Z), meaning R0 <= 1, skips the tests only for original values 1 and 2.
                    // For example, 3 becomes 2, which is above 1, so the tests run.
                    ctx.R0 = (AGBModern.Memory.Read8(ctx.R6 + 8u, 100664832u) - 1u) & 0xFFu;
                    Compare(ctx, ctx.R0, 1u);
                    if (!ctx.C || ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // If the byte at offset 64 is 74 or 71, the target passes. Otherwise its
                        // byte at offset 164 must equal 1.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R6 + 64u, 3489779713u);
                        bool special;
                        if (BranchIfAny(ctx, 74u)) {
                            special = true;
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Compare(ctx, ctx.R0, 71u);
                            special = ctx.Z;
                            if (!special) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        if (special) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 1u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Compare(ctx, ctx.R0, 0u);
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            LoadByte(ctx, ctx.R6, 164u, 3512521052u);
                            Compare(ctx, ctx.R0, 1u);
                            if (!ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                return false;
                            }
                        }
                    }
                }

                // Neither monster may be in one of the blocking states
                LoadByte(ctx, ctx.R7, 176u, 3495415895u);
                if (BranchIfAny(ctx, 2u, 1u, 7u, 5u, 3u, 4u)) {
                    return false;
                }
                LoadByte(ctx, ctx.R6, 176u, 3494432840u);
                if (BranchIfAny(ctx, 2u, 1u, 7u, 5u, 3u, 4u)) {
                    return false;
                }
                LoadByte(ctx, ctx.R7, 188u, 3493449785u);
                if (BranchIfAny(ctx, 2u)) {
                    return false;
                }
                LoadByte(ctx, ctx.R6, 188u, 3493122100u);
                if (BranchIfAny(ctx, 2u)) {
                    return false;
                }
                LoadByte(ctx, ctx.R6, 168u, 3489910787u);
                if (!MatchesZeroTwoFour(ctx)) {
                    return false;
                }
                LoadByte(ctx, ctx.R7, 168u, 3489910787u);
                if (!MatchesZeroTwoFour(ctx)) {
                    return false;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                ctx.R1 = 0u;
                ctx.N = false;
                ctx.Z = true;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134606169u;
                // IsChargingAnyTwoTurnMove is called for the target entity with R1 = 0. Shifting
                // left by 24 tests only the low byte of the result, and a nonzero byte refuses the
                // swap.
                Funcs.IsChargingAnyTwoTurnMove(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134606168u)) {
                    return null;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                Compare(ctx, ctx.R0, 0u);
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return false;
                }

                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // sub_8070F80 receives the leader entity in R0 and its facing byte in R1, and must
                // return a nonzero low byte. R9 keeps that byte's address for the main body either
                // way.
                ctx.R4 = ctx.R7 + 70u;
                ctx.R1 = AGBModern.Memory.Read8(ctx.R4, 4027772946u);
                // Adding 0 copies R5 into R0 and sets flags the same way a flag-setting move
                // would.
                ctx.R0 = Add(ctx, ctx.R5, 0u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134606187u;
                Funcs.sub_8070F80(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134606186u)) {
                    return null;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R9 = ctx.R4;
                Compare(ctx, ctx.R0, 0u);
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return false;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // When the caller's low byte in R10 is zero, the swap is allowed without the last
                // two checks.
                ctx.R1 = ctx.R10;
                Compare(ctx, ctx.R1, 0u);
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // sub_807049C receives the target entity and the leader entity's address plus 4. A
                // zero low byte allows the swap with no prompt.
                ctx.R1 = Add(ctx, ctx.R5, 4u);
                ctx.R0 = ctx.R8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134606209u;
                Funcs.sub_807049C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134606208u)) {
                    return null;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                Compare(ctx, ctx.R0, 0u);
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }

                // Ask the player for confirmation
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // The word at a fixed address is passed in R1 to DisplayDungeonYesNoMessage_Async,
                // with R0 and R2 set to 0. A nonzero answer in R0 allows the swap.
                ctx.R0 = 135266824u;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 570434048u);
                ctx.R0 = 0u;
                ctx.R2 = 0u;
                ctx.N = false;
                ctx.Z = true;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134606227u;
                Funcs.DisplayDungeonYesNoMessage_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134606226u)) {
                    return null;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Compare(ctx, ctx.R0, 0u);
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                return false;
            }

            // Loads one byte at baseAddress + offset into R0 and charges the load's cycles. The
            // flags are left unchanged.
            static void LoadByte(LibRecomp.RecompContext ctx, uint baseAddress, uint offset, uint tag) {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = AGBModern.Memory.Read8(baseAddress + offset, tag);
            }

            // Compares R0 against each value in turn and branches on the first match.
            static bool BranchIfAny(LibRecomp.RecompContext ctx, params uint[] values) {
                for (int i = 0; i < values.Length; i++) {
                    if (i > 0) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    }
                    Compare(ctx, ctx.R0, values[i]);
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return true;
                    }
                }
                return false;
            }

            // Returns true when R0 is 0, 2 or 4. Z and the other flags reflect the last comparison
            // made.
            static bool MatchesZeroTwoFour(LibRecomp.RecompContext ctx) {
                if (BranchIfAny(ctx, 0u, 2u)) {
                    return true;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Compare(ctx, ctx.R0, 4u);
                if (ctx.Z) {
                    return true;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return false;
            }

            // Sets the flags the same way CMP does. C means no borrow, so 1 - 2 gives 0xFFFFFFFF
            // with N set and C clear.
            static void Compare(LibRecomp.RecompContext ctx, uint left, uint right) {
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            }

            // Returns the 32-bit sum and sets the flags the same way a flag-setting add does. For
            // example, 0xFFFFFFFF + 1 gives 0 with both Z and C set.
            static uint Add(LibRecomp.RecompContext ctx, uint left, uint right) {
                uint result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }
        }
    }
}
