/*
 * Each routine below steps through a Thumb instruction sequence, noted in the inline comments,
 * against the registers and N/Z/C/V flags held in RecompContext. Fetches and branches are charged
 * to Scheduler.Cycles, and due events are serviced on entry. Each call sets R14 to a return
 * address with bit 0 set; afterwards a pending unwind either resumes at that address or abandons
 * the routine. sub_8035210 passes a stack slot's address to sub_80144A4 and, only when R0 comes
 * back zero, stores the slot's word into a structure reached through the pointer at 0x203B33C,
 * then picks a menu state from it for SetFriendRescueMenuState. sub_80352A4 polls MR_Update and,
 * only on result 3, calls MR_Destroy, copies a name and a species string, deletes one mail entry
 * and sets menu state 0x70; the nullsub routines just return through LR.
 */
#pragma warning disable CS0219 // The compiler will often warn about variables being assigned without being read, since normally recompilers can optimize these away. Recompilers do not always do this, so suppress the warning instead.
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Keeps one word of scratch stack just below the saved LR; R0 points at it for
            /// sub_80144A4, and that word is read back before any branching on its value.
            /// </summary>
            public static void sub_8035210(RecompContext ctx) {
                // ra is the caller's return address with the Thumb bit cleared; the epilogue
                // compares the popped target against it to decide whether a plain C# return is
                // enough.
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // This routine checks for due events only here, at entry; the body afterwards just
                // keeps adding cycles.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                // push {lr}
                uint sp = ctx.R13;
                // The caller's LR is saved first so the epilogue can pop it into R0 and branch
                // through it.
                Memory.Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
                // sub sp, #4
                ctx.R13 = ctx.R13 - 4u;
                // mov r0, sp
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address 0x803521B is the next instruction with bit 0 set for Thumb; the
                // resume address on the next line is the same value with bit 0 cleared, 0x803521A.
                ctx.R14 = 0x803521Bu;
                Funcs.sub_80144A4(ctx);
                // If an unwind is in progress and cannot resume here, the routine returns at once
                // without running the epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803521Au)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, #0
                uint status = ctx.R0;
                // Comparing against zero leaves C always set and V always clear, since status >=
                // 0u holds for any unsigned value; only Z feeds the branch below.
                uint statusDiff = status - 0u;
                ctx.N = (int)statusDiff < 0;
                ctx.Z = statusDiff == 0u;
                ctx.C = status >= 0u;
                ctx.V = (int)((status ^ 0u) & (status ^ statusDiff)) < 0;
                // bne funcEnd
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // R2 receives the word stored at 0x203B33C and is kept as the structure base
                    // for the rest of this branch, including the read at offset 0x528 further
                    // down.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 3, 2);
                    ctx.R0 = 0x203B33Cu;
                    ctx.R2 = Loads.Word(ctx.R0, 407902288u);
                    ctx.R1 = 0x524u;
                    ctx.R0 = ctx.R2 + ctx.R1;
                    // Reads back the word in the stack scratch slot and stores it at base + 0x524;
                    // R1 keeps that value as the type tested by the compare chain.
                    ctx.R1 = Loads.Word(ctx.R13, 688728333u);
                    Memory.Write32(ctx.R0, ctx.R1);
                    // cmp r1, #13
                    uint mailType = ctx.R1;
                    uint diff13 = mailType - 13u;
                    ctx.N = (int)diff13 < 0;
                    ctx.Z = diff13 == 0u;
                    ctx.C = mailType >= 13u;
                    ctx.V = (int)((mailType ^ 13u) & (mailType ^ diff13)) < 0;
                    // bgt funcEnd
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r1, #11
                        uint lhs11 = ctx.R1;
                        uint diff11 = lhs11 - 11u;
                        ctx.N = (int)diff11 < 0;
                        // Only N and V are refreshed here; the signed less-than test below reads
                        // nothing else, so Z and C keep the values from the compare against 13.
                        ctx.V = (int)((lhs11 ^ 11u) & (lhs11 ^ diff11)) < 0;
                        // bge
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // cmp r1, #8
                            uint lhs8 = ctx.R1;
                            uint diff8 = lhs8 - 8u;
                            ctx.N = (int)diff8 < 0;
                            ctx.Z = diff8 == 0u;
                            ctx.C = lhs8 >= 8u;
                            ctx.V = (int)((lhs8 ^ 8u) & (lhs8 ^ diff8)) < 0;
                            // beq
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // mov r0, #1
                                uint menuState = 1u;
                                ctx.N = (int)menuState < 0;
                                ctx.Z = menuState == 0u;
                                ctx.R0 = menuState;
                                // bl SetFriendRescueMenuState
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // As with every call here, the unwind resume address is this
                                // return address minus one, 0x803528C.
                                ctx.R14 = 0x803528Du;
                                Funcs.SetFriendRescueMenuState(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803528Cu)) return;
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                // b funcEnd
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // 165 << 3 = 1320 = 0x528, the word just after the 0x524 slot written
                            // above, read through the base still held in R2.
                            ctx.R3 = 165u;
                            ctx.R3 = ctx.R3 << 3;
                            ctx.R0 = ctx.R2 + ctx.R3;
                            ctx.R0 = Loads.Word(ctx.R0, 3507671314u);
                            // cmp r0, #19
                            uint lhs19 = ctx.R0;
                            uint diff19 = lhs19 - 19u;
                            ctx.Z = diff19 == 0u;
                            ctx.C = lhs19 >= 19u;
                            ctx.V = (int)((lhs19 ^ 19u) & (lhs19 ^ diff19)) < 0;
                            // A word equal to 19 at base + 0x528 leads to the mail lookup; any
                            // other value chooses between 0x72 and 0x69 from the type in R1.
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // mov r0, #5
                                uint mailKind = 5u;
                                ctx.N = (int)mailKind < 0;
                                ctx.Z = mailKind == 0u;
                                ctx.R0 = mailKind;
                                // bl GetFirstIndexofMailType
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8035253u;
                                Funcs.GetFirstIndexofMailType(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8035252u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // lsl r0, r0, #0x18
                                ctx.R0 = ctx.R0 << 24;
                                uint mailIndex = ctx.R0 >> 24;
                                ctx.N = (int)mailIndex < 0;
                                ctx.Z = mailIndex == 0u;
                                ctx.C = (ctx.R0 & 0x800000u) != 0u;
                                ctx.R0 = mailIndex;
                                // bl GetMailatIndex
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x803525Bu;
                                // GetMailatIndex's R0 result is treated as an address: the byte at
                                // offset 0x22 from it selects the next menu state.
                                Funcs.GetMailatIndex(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803525Au)) return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                // add r0, #0x22
                                ctx.R0 = ctx.R0 + 0x22u;
                                // ldrb r0, [r0]
                                ctx.R0 = Memory.Read8(ctx.R0, 3489910787u);
                                // cmp r0, #0
                                uint attachment = ctx.R0;
                                uint attachmentDiff = attachment - 0u;
                                ctx.Z = attachmentDiff == 0u;
                                ctx.C = attachment >= 0u;
                                ctx.V = (int)((attachment ^ 0u) & (attachment ^ attachmentDiff)) < 0;
                                // A zero byte selects menu state 0x55 and a nonzero byte selects
                                // 0x53; both then fall to the common epilogue.
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // mov r0, #0x55
                                    uint menuState = 0x55u;
                                    ctx.N = (int)menuState < 0;
                                    ctx.Z = menuState == 0u;
                                    ctx.R0 = menuState;
                                    // bl SetFriendRescueMenuState
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8035271u;
                                    Funcs.SetFriendRescueMenuState(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8035270u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    // b funcEnd
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // mov r0, #0x53
                                    uint menuState = 0x53u;
                                    ctx.N = (int)menuState < 0;
                                    ctx.Z = menuState == 0u;
                                    ctx.R0 = menuState;
                                    // bl SetFriendRescueMenuState
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8035269u;
                                    Funcs.SetFriendRescueMenuState(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8035268u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    // b funcEnd
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // cmp r1, #13
                                uint typeAgain = ctx.R1;
                                uint typeDiff = typeAgain - 13u;
                                ctx.Z = typeDiff == 0u;
                                ctx.C = typeAgain >= 13u;
                                ctx.V = (int)((typeAgain ^ 13u) & (typeAgain ^ typeDiff)) < 0;
                                // beq case_13
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // mov r0, #0x72
                                    uint menuState = 0x72u;
                                    ctx.N = (int)menuState < 0;
                                    ctx.Z = menuState == 0u;
                                    ctx.R0 = menuState;
                                    // bl SetFriendRescueMenuState
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8035285u;
                                    Funcs.SetFriendRescueMenuState(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8035284u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    // b funcEnd
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // mov r0, #0x69
                                    uint menuState = 0x69u;
                                    ctx.N = (int)menuState < 0;
                                    ctx.Z = menuState == 0u;
                                    ctx.R0 = menuState;
                                    // bl SetFriendRescueMenuState
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x803527Du;
                                    Funcs.SetFriendRescueMenuState(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803527Cu)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    // b funcEnd
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        }
                    }
                }

                // funcEnd
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // add sp, #4
                ctx.R13 = ctx.R13 + 4u;
                // pop {r0}
                uint popAddress = ctx.R13;
                // With the scratch word released, SP points at the saved LR, which is loaded into
                // R0 rather than PC and then branched to with bx.
                ctx.R0 = Memory.Read32(popAddress, 0u);
                ctx.R13 = popAddress + 4u;
                // bx r0
                uint target = ctx.R0;
                // JumpCycles is charged with the target and with whether bit 0 selects Thumb
                // state.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // When the popped address matches the caller's return address, returning from the
                // C# method is the branch; any other target needs explicit handling.
                if ((target & ~1u) != ra) {
                    // Unsigned wrap-around makes this a single range test. Targets from 0x8035212
                    // up to 0x8035291 count as jumps back into this routine and throw JumpError,
                    // while an address below 0x8035212 wraps to a huge value and goes to
                    // IndirectJump.
                    if ((target & ~1u) - 0x8035212u < 128u) {
                        throw Recomp.JumpError("sub_8035210", 0x8035290u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// The four nullsub routines have identical bodies: charge one fetch, service due
            /// events, and return through LR.
            /// </summary>
            public static void nullsub_46(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                // bx lr
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // target and ra both come from R14, so IndirectJump runs only if R14 no longer
                // matches ra once events have been handled.
                if ((target & ~1u) != ra) Recomp.IndirectJump(ctx, target);
            }
            public static void nullsub_47(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                // bx lr
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != ra) Recomp.IndirectJump(ctx, target);
            }
            public static void nullsub_48(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                // bx lr
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != ra) Recomp.IndirectJump(ctx, target);
            }
            public static void nullsub_49(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                // bx lr
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != ra) Recomp.IndirectJump(ctx, target);
            }
            /// <summary>
            /// Calls MR_Update on each entry and does further work only when it returns 3; R4 is
            /// pushed because that branch uses it to hold 304 across two calls.
            /// </summary>
            public static void sub_80352A4(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                // push {r4, lr}
                uint sp = ctx.R13;
                // Both registers go into one 8-byte frame, R4 at the lower address and LR above
                // it, matching the epilogue's pop order of R4 first, then the saved LR.
                uint frame = sp - 8u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R14);
                // Cycles are deducted here using the frame address and a count of two consecutive
                // words stored.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = sp - 8u;
                // bl MR_Update
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80352ABu;
                Funcs.MR_Update(ctx);
                // If an unwind cannot resume after MR_Update, the routine returns before R4 and LR
                // are popped.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80352AAu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, #3
                uint updateResult = ctx.R0;
                uint updateDiff = updateResult - 3u;
                ctx.N = (int)updateDiff < 0;
                ctx.Z = updateDiff == 0u;
                ctx.C = updateResult >= 3u;
                ctx.V = (int)((updateResult ^ 3u) & (updateResult ^ updateDiff)) < 0;
                // bne
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // bl MR_Destroy
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80352B3u;
                    Funcs.MR_Destroy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80352B2u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    // CopyYellowMonsterNametoBuffer receives 0x202E5D8 in R0 and 304 in R1, which
                    // comes from 152 << 1.
                    ctx.R0 = 0x202E5D8u;
                    // mov r4, #152
                    ctx.R4 = 152u;
                    // lsl r4, r4, #1
                    ctx.R4 = ctx.R4 << 1;
                    // add r1, r4, #0
                    uint nameLhs = ctx.R4;
                    uint nameRhs = 0u;
                    uint nameSum = nameLhs + nameRhs;
                    ctx.N = (int)nameSum < 0;
                    ctx.Z = nameSum == 0u;
                    ctx.C = nameSum < nameLhs;
                    ctx.V = (int)((nameLhs ^ nameSum) & (nameRhs ^ nameSum)) < 0;
                    ctx.R1 = nameSum;
                    // bl CopyYellowMonsterNametoBuffer
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80352BFu;
                    Funcs.CopyYellowMonsterNametoBuffer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80352BEu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // add r0, r4, #0
                    uint speciesLhs = ctx.R4;
                    uint speciesRhs = 0u;
                    uint speciesSum = speciesLhs + speciesRhs;
                    ctx.N = (int)speciesSum < 0;
                    ctx.Z = speciesSum == 0u;
                    ctx.C = speciesSum < speciesLhs;
                    ctx.V = (int)((speciesLhs ^ speciesSum) & (speciesRhs ^ speciesSum)) < 0;
                    ctx.R0 = speciesSum;
                    // bl GetMonSpecies
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80352C5u;
                    Funcs.GetMonSpecies(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80352C4u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    // add r1, r0, #0
                    uint sourceLhs = ctx.R0;
                    uint sourceRhs = 0u;
                    uint sourceSum = sourceLhs + sourceRhs;
                    ctx.N = (int)sourceSum < 0;
                    ctx.Z = sourceSum == 0u;
                    ctx.C = sourceSum < sourceLhs;
                    ctx.V = (int)((sourceLhs ^ sourceSum) & (sourceRhs ^ sourceSum)) < 0;
                    ctx.R1 = sourceSum;
                    ctx.R0 = 0x202DF98u;
                    // bl strcpy
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80352CDu;
                    Funcs.strcpy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80352CCu)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                    ctx.R0 = 0x203B33Cu;
                    // The base pointer is loaded fresh from 0x203B33C; 132 << 3 = 1056 = 0x420 is
                    // the offset of the word that becomes GetMailIndex's second argument.
                    ctx.R0 = Loads.Word(ctx.R0, 13172937u);
                    ctx.R1 = 132u;
                    ctx.R1 = ctx.R1 << 3;
                    // add r0, r1
                    uint dataBase = ctx.R0;
                    uint dataOffset = ctx.R1;
                    uint dataAddress = dataBase + dataOffset;
                    // Only C and V are written for this add; N and Z are set again by the movs
                    // that follows.
                    ctx.C = dataAddress < dataBase;
                    ctx.V = (int)((dataBase ^ dataAddress) & (dataOffset ^ dataAddress)) < 0;
                    ctx.R0 = dataAddress;
                    ctx.R1 = Loads.Word(ctx.R0, 4032884832u);
                    // movs r0, #6
                    uint mailKind = 6u;
                    ctx.N = (int)mailKind < 0;
                    ctx.Z = mailKind == 0u;
                    ctx.R0 = mailKind;
                    // bl GetMailIndex
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80352DFu;
                    Funcs.GetMailIndex(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80352DEu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // lsl r0, r0, #0x18
                    ctx.R0 = ctx.R0 << 24;
                    // The same shift pair as in sub_8035210 keeps just the low byte of the
                    // returned index before DeleteMailAtIndex uses it.
                    uint mailIndex = ctx.R0 >> 24;
                    ctx.N = (int)mailIndex < 0;
                    ctx.Z = mailIndex == 0u;
                    ctx.C = (ctx.R0 & 0x800000u) != 0u;
                    ctx.R0 = mailIndex;
                    // bl DeleteMailAtIndex
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80352E7u;
                    Funcs.DeleteMailAtIndex(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80352E6u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // mov r0, #0x70
                    uint menuState = 0x70u;
                    ctx.N = (int)menuState < 0;
                    ctx.Z = menuState == 0u;
                    ctx.R0 = menuState;
                    // bl SetFriendRescueMenuState
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80352EDu;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80352ECu)) return;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4}
                uint r4Address = ctx.R13;
                // Pops restore R4 first and then move the saved LR into R0, releasing the 8-byte
                // frame.
                ctx.R4 = Memory.Read32(r4Address, 1191200512u);
                ctx.R13 = r4Address + 4u;
                // pop {r0}
                uint r0Address = ctx.R13;
                ctx.R0 = Memory.Read32(r0Address, 0u);
                ctx.R13 = r0Address + 4u;
                // bx r0
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != ra) {
                    // This is the same wrap-around range test as in sub_8035210. Targets from
                    // 0x80352A6 up to 0x80352FF throw JumpError, and other mismatched targets go
                    // through IndirectJump.
                    if ((target & ~1u) - 0x80352A6u < 90u) {
                        throw Recomp.JumpError("sub_80352A4", 0x80352F0u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
