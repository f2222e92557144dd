/*
 * Runs one step of a sell-all menu as translated Thumb code on a RecompContext, adding to Cycles
 * as it goes and calling HandleEvents whenever Cycles reaches NextEvent. It saves R4, R5 and R14
 * on the emulated stack, reserves a four-byte slot, and passes that slot's address to sub_80144A4;
 * only a zero result leads to the slot being read back, and that word picks the action. A value of
 * 5 walks 20 four-byte inventory entries calling ClearItemSlotAt for flagged, accepted ones, then
 * calls FillInventoryGaps, AddToTeamMoney and PlaySound and sets the state to 32. A value of 1 or
 * 6 sets the state to 1, and any other value skips both. Every path ends at L_Exit, which restores
 * the registers and returns or jumps to the saved R14.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void HandleKecleonBrosSellAllItemsMenu(RecompContext ctx) {
                // Keeps the return address from R14 with the Thumb bit cleared, so the final jump
                // can tell a normal return from any other target.
                var __startAddr = ctx.R14 & ~1u;
                Cycles += ROMFetch(3, 1, 1, 0, 0); if (Cycles >= NextEvent) HandleEvents(ctx);
                var __slot0 = ctx.R13;
                // Pushes R4, R5 and R14 as three ascending words below the entry stack pointer,
                // the layout L_Exit pops them back from.
                var __memberPtr = __slot0 - 0xCu;
                Write32(__memberPtr, ctx.R4);
                Write32(__memberPtr + 4u, ctx.R5);
                Write32(__memberPtr + 8u, ctx.R14);
                Cycles -= SequentialSaving(__memberPtr, 3);
                // Lowers R13 by 12 for the saved words and 4 more for a scratch slot; R0 gets that
                // slot's address for sub_80144A4, and the slot is read back after the call.
                ctx.R13 = __slot0 - 0xCu;
                ctx.R13 = ctx.R13 - 4u;
                ctx.R0 = ctx.R13;
                // R14 holds the return address with bit 0 set for Thumb, while TryResumeAt uses
                // the same address with the bit cleared.
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x801994Fu;
                Funcs.sub_80144A4(ctx);
                // If an unwind is in progress and execution cannot resume at this call's return
                // point, the method returns at once and skips all later steps; each later call
                // repeats this check.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801994Eu)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var __res2 = ctx.R0;
                var __op2 = 0u;
                var __rhs2 = __res2 - __op2;
                ctx.N = (int)__rhs2 < 0;
                ctx.Z = __rhs2 == 0u;
                ctx.C = __res2 >= __op2;
                ctx.V = (int)((__res2 ^ __op2) & (__res2 ^ __rhs2)) < 0;
                // A nonzero result from sub_80144A4 leaves every state alone and goes straight to
                // L_Exit.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // Reads the word that sits in the scratch slot after the call; 5, 1 and 6 are
                    // the only values that lead to further work.
                    ctx.R0 = Word(ctx.R13, 3490172935u);
                    var __res7 = ctx.R0;
                    var __op7 = 5u;
                    var __rhs7 = __res7 - __op7;
                    ctx.Z = __rhs7 == 0u;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        var __res8 = ctx.R0;
                        var __op8 = 5u;
                        var __rhs8 = __res8 - __op8;
                        ctx.N = (int)__rhs8 < 0;
                        ctx.Z = __rhs8 == 0u;
                        ctx.V = (int)((__res8 ^ __op8) & (__res8 ^ __rhs8)) < 0;
                        // Z clear with N equal to V means a signed greater-than: 7 gives 7-5=2
                        // with N and V both clear, so it is taken and then fails the test against
                        // 6, while 3 gives a negative result with V clear and goes on to the test
                        // against 1.
                        if (ctx.Z == false && ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            var __res12 = ctx.R0;
                            var __op12 = 1u;
                            var __rhs12 = __res12 - __op12;
                            ctx.N = (int)__rhs12 < 0;
                            ctx.Z = __rhs12 == 0u;
                            ctx.C = __res12 >= __op12;
                            ctx.V = (int)((__res12 ^ __op12) & (__res12 ^ __rhs12)) < 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto L_ResetState;
                            } else {
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto L_Exit;
                            }
                        }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        var __res13 = ctx.R0;
                        var __op13 = 6u;
                        var __rhs13 = __res13 - __op13;
                        ctx.N = (int)__rhs13 < 0;
                        ctx.Z = __rhs13 == 0u;
                        ctx.C = __res13 >= __op13;
                        ctx.V = (int)((__res13 ^ __op13) & (__res13 ^ __rhs13)) < 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L_ResetState;
                        } else {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L_Exit;
                        }
                    }
                    // Reached only when the slot value is 5; R4 counts entries from 0, and R5
                    // holds the address of a pointer to the entry table.
                    Cycles += 1 + ROMFetch(2, 1, 0, 0, 1);
                    ctx.R4 = 0u;
                    ctx.R5 = 0x203B460u;
                    do {
                        Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                        // Checking for events on every pass lets scheduled work run during the
                        // 20-iteration loop.
                        if (Cycles >= NextEvent) HandleEvents(ctx);
                        // Entry i starts at the table pointer plus i*4; bit 0 of its first byte
                        // must be set before the entry is checked further.
                        ctx.R1 = ctx.R4 << 2;
                        ctx.R0 = Word(ctx.R5, 2014410769u);
                        ctx.R2 = ctx.R0 + ctx.R1;
                        ctx.R1 = Read8(ctx.R2, 1074282504u);
                        ctx.R0 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        var __res16 = ctx.R0;
                        var __op16 = 0u;
                        var __rhs16 = __res16 - __op16;
                        ctx.N = (int)__rhs16 < 0;
                        ctx.Z = __rhs16 == 0u;
                        ctx.C = __res16 >= __op16;
                        ctx.V = (int)((__res16 ^ __op16) & (__res16 ^ __rhs16)) < 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                            // The byte at offset 2 of the entry is the argument passed to
                            // IsShoppableItem.
                            ctx.R0 = Read8(ctx.R2 + 2u, 4256300465u);
                            Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8019983u;
                            Funcs.IsShoppableItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8019982u)) return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // Shifting left by 24 keeps only the low byte of the result, so 0x100
                            // counts as zero and skips the entry.
                            ctx.R0 = ctx.R0 << 24;
                            var __res21 = ctx.R0;
                            ctx.Z = __res21 == 0u;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                // Adding zero copies the entry index into R0 with flags set,
                                // giving ClearItemSlotAt the index of the entry just tested.
                                var __res26 = ctx.R4;
                                var __op26 = 0u;
                                var __res25 = __res26 + __op26;
                                ctx.N = (int)__res25 < 0;
                                ctx.Z = __res25 == 0u;
                                ctx.C = __res25 < __res26;
                                ctx.V = (int)((__res26 ^ __res25) & (__op26 ^ __res25)) < 0;
                                ctx.R0 = __res25;
                                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x801998Fu;
                                Funcs.ClearItemSlotAt(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801998Eu)) return;
                            }
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 1u;
                        var __res37 = ctx.R4;
                        var __rhs38 = 19u;
                        var __diff38 = __res37 - __rhs38;
                        ctx.N = (int)__diff38 < 0;
                        ctx.Z = __diff38 == 0u;
                        ctx.C = __res37 >= __rhs38;
                        ctx.V = (int)((__res37 ^ __rhs38) & (__res37 ^ __diff38)) < 0;
                        // Breaks once R4 exceeds 19 as a signed value, so entries 0 through 19 are
                        // each visited exactly once.
                        if (ctx.Z == false && ctx.N == ctx.V) {
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8019999u;
                    // Runs once after the whole pass, not after each entry.
                    Funcs.FillInventoryGaps(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8019998u)) return;
                    Cycles += 3 + ROMFetch(1, 1, 2, 2, 1);
                    // Two loads: the word at 0x203B210 is itself an address, and the word 0x18
                    // bytes past it is the value handed to AddToTeamMoney.
                    ctx.R0 = 0x203B210u;
                    ctx.R0 = Word(ctx.R0, 4034392183u);
                    ctx.R0 = Word(ctx.R0 + 0x18u, 4244634879u);
                    Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80199A3u;
                    Funcs.AddToTeamMoney(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80199A2u)) return;
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // 0xA6 shifted left by one gives 0x14C, which is 332, as the PlaySound
                    // argument; bit 31 of 0xA6 is clear, so C ends up false.
                    ctx.R0 = 0xA6u;
                    var __res48 = ctx.R0 << 1;
                    ctx.N = (int)__res48 < 0;
                    ctx.Z = __res48 == 0u;
                    ctx.C = (ctx.R0 & 0x80000000u) != 0u;
                    ctx.R0 = __res48;
                    Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80199ABu;
                    Funcs.PlaySound(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80199AAu)) return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Moving 0x20 sets N and Z as the Thumb move would, then passes 32 to
                    // SetKecleonBrosState.
                    var __res57 = 0x20u;
                    ctx.N = (int)__res57 < 0;
                    ctx.Z = __res57 == 0u;
                    ctx.R0 = __res57;
                    Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80199B1u;
                    Funcs.SetKecleonBrosState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80199B0u)) return;
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                goto L_Exit;
                // Shared by slot values 1 and 6; it passes 1 to SetKecleonBrosState and then falls
                // through into L_Exit.
                L_ResetState:
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                var __res60 = 1u;
                ctx.N = (int)__res60 < 0;
                ctx.Z = __res60 == 0u;
                ctx.R0 = __res60;
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80199C3u;
                Funcs.SetKecleonBrosState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80199C2u)) return;
                L_Exit:
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // Traced from an entry stack pointer S: the pushes start at S-12 and R13 drops to
                // S-16, adding 4 gives S-12 for R4 and R5, adding 8 gives S-4 for the saved R14,
                // and adding 4 more restores S.
                ctx.R13 = ctx.R13 + 4u;
                var __memberAddr = ctx.R13;
                var __ptr = __memberAddr;
                ctx.R4 = Read32(__ptr, 1191200512u);
                ctx.R5 = Read32(__ptr + 4u, 1191200512u);
                Cycles -= SequentialSaving(__ptr, 2);
                ctx.R13 = __memberAddr + 8u;
                var __memberAddr_2 = ctx.R13;
                var __ptr_2 = __memberAddr_2;
                ctx.R0 = Read32(__ptr_2, 0u);
                ctx.R13 = __memberAddr_2 + 4u;
                var __target = ctx.R0;
                Cycles += JumpCycles(__target, (__target & 1u) != 0u);
                // Returning to the address saved on entry just leaves the method; any other target
                // is handled as a jump.
                if ((__target & ~1u) != __startAddr) {
                    // The unsigned subtraction wraps for lower addresses, so one comparison throws
                    // JumpError for any target from 0x8019946 up to but not including 0x80199CA,
                    // while targets outside that range go to IndirectJump.
                    if ((__target & ~1u) - 0x8019946u < 0x84u) {
                        throw Recomp.JumpError(nameof(HandleKecleonBrosSellAllItemsMenu), 0x80199C8u, __target);
                    }
                    Recomp.IndirectJump(ctx, __target);
                }
                return;
            }
        }
    }
}
