/*
 * Runs one guest routine against the emulated CPU context: it saves R4 and the link register on
 * the emulated stack, calls sub_802BDEC with R0 = 1, and uses the returned R0 to pick a branch
 * from a word table at 0x802e594. Each branch calls further helpers, may write bytes through a
 * pointer loaded from 0x203b304, and then passes a state code in R0 to SetMailboxState. Every
 * helper call is followed by the same unwind check, so an in-progress unwind ends this method
 * early unless it resumes at that point. Timing is added to Scheduler.Cycles throughout. On exit
 * the saved values are popped and control either returns normally or jumps indirectly.
 */
using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // sub_802E578
            public static void sub_802E578(RecompContext ctx) {
                // Captured before any call overwrites R14; the low bit is cleared so the exit
                // comparison ignores it.
                uint returnAddress = ctx.R14 & ~0x1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // Pending events are handled only here, on entry; later cycle additions in this
                // method do not trigger this check.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Stores R4 at the lower address and R14 above it, and only then lowers R13 by 8,
                // matching a two-register push.
                Memory.Write32(ctx.R13 - 0x8, ctx.R4);
                Memory.Write32(ctx.R13 - 0x4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 0x8, 0x2);
                ctx.R13 = ctx.R13 - 0x8;
                // R0 = 1 is the argument to sub_802BDEC; SetFlagsLogical also updates the flags
                // from that value.
                ctx.SetFlagsLogical(ctx.R0 = 1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value carries the low bit set; the matching resume address below is the
                // same value with that bit cleared (0x802e581 becomes 0x802e580).
                ctx.R14 = 0x802e581;
                Funcs.sub_802BDEC(ctx);

                // If an unwind is in progress and cannot resume at this address, the method
                // returns immediately without popping the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802e580)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.CompareAndSetFlags(ctx.R0, 4);
                // C set with Z clear means R0 > 4 unsigned, so results such as 5 or 0xFFFFFFFF
                // skip the table and go straight to the exit; 0 through 4 use the table.
                if (ctx.C == true && ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // The index is scaled by 4 bytes per entry, e.g. R0 = 2 gives offset 8 and
                    // entry address 0x802e59c.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 0x802e594;
                    uint tableOffset = ctx.R0;
                    uint tableBase = ctx.R1;
                    uint tableEntry = tableOffset + tableBase;
                    ctx.SetFlagsAdd(tableOffset, tableBase, tableEntry);
                    ctx.R0 = tableEntry;
                    ctx.R0 = Loads.Word(ctx.R0, 0x0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The loaded entry has its low bit cleared before matching; an address
                    // matching none of the case labels throws.
                    switch (ctx.R0 & ~0x1u) {
                        case 0x802e5a8: // 802e5a8
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802e5ad;
                            Funcs.sub_802BE74(ctx);

                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802e5ac)) {
                                return;
                            }

                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                            ctx.R1 = 0x203b304;
                            // R1 becomes the pointer stored at 0x203b304, and byte 8 of what it
                            // points to receives the low byte returned by sub_802BE74.
                            ctx.R1 = Loads.Word(ctx.R1, 0x20062006);
                            Memory.Write8(ctx.R1 + 0x8, (byte)(ctx.R0));
                            ctx.SetFlagsLogical(ctx.R0 = 6);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802e5b9;
                            Funcs.SetMailboxState(ctx);

                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802e5b8)) {
                                return;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x802e5c0: // 802e5c0
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802e5c5;
                            Funcs.sub_802BE74(ctx);

                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802e5c4)) {
                                return;
                            }

                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 1, 2, 4, 1);
                            ctx.R4 = 0x203b304;
                            // The pointer is fetched from 0x203b304 again through R4, which holds
                            // that address for the rest of this branch.
                            ctx.R1 = Loads.Word(ctx.R4, 0x68206820);
                            Memory.Write8(ctx.R1 + 0x8, (byte)(ctx.R0));
                            ctx.R0 = Loads.Word(ctx.R4, 0xf067f067);
                            // The byte just stored at offset 8 is read back and becomes the
                            // argument to GetMailboxSlotInfo.
                            ctx.R0 = Memory.Read8(ctx.R0 + 8, 0xfd0bfd0b);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802e5d3;
                            Funcs.GetMailboxSlotInfo(ctx);

                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802e5d2)) {
                                return;
                            }

                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            // R2 keeps the returned address so offset 5 can still be read after R0
                            // is overwritten.
                            ctx.R2 = ctx.R0;
                            ctx.R0 = Memory.Read8(ctx.R2, 0xd10cd10c);
                            uint slotState = ctx.R0;
                            uint expectedState = 1;
                            // Compare of the slot byte with 1; only Z is consulted, so a byte of 1
                            // takes the else path and any other value sets state 7.
                            uint stateDiff = slotState - expectedState;
                            ctx.Z = stateDiff == 0;
                            ctx.C = slotState >= expectedState;
                            ctx.V = (int)((slotState ^ expectedState) & (slotState ^ stateDiff)) < 0;
                            if (ctx.Z == false) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.SetFlagsLogical(ctx.R0 = 7);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x802e5fb;
                                Funcs.SetMailboxState(ctx);

                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802e5fa)) {
                                    return;
                                }

                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 3, 1);
                                // Copies byte 5 of the slot into byte 9 of the structure, stores
                                // the word 5 at offset 4, then sets state 11.
                                ctx.R1 = Loads.Word(ctx.R4, 0x72487248);
                                ctx.R0 = Memory.Read8(ctx.R2 + 0x5, 0x68216821);
                                Memory.Write8(ctx.R1 + 0x9, (byte)(ctx.R0));
                                ctx.R1 = Loads.Word(ctx.R4, 0x60486048);
                                ctx.R0 = 5;
                                Memory.Write32(ctx.R1 + 4, ctx.R0);
                                ctx.SetFlagsLogical(ctx.R0 = 11);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x802e5ed;
                                Funcs.SetMailboxState(ctx);

                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802e5ec)) {
                                    return;
                                }

                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            break;
                        case 0x802e5fc: // 802e5fc
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802e601;
                            Funcs.sub_802BEDC(ctx);

                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802e600)) {
                                return;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.SetFlagsLogical(ctx.R0 = 1);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802e607;
                            Funcs.SetMailboxState(ctx);

                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802e606)) {
                                return;
                            }

                            break;
                        // This entry points at the exit label itself, so it adds no work.
                        case 0x802e606: // 802e606
                            break;
                        default:
                            throw Recomp.SwitchError("sub_802E578", 0x802e58c, ctx.R0);
                    }
                }

                // 802e606
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pops R4 first, then the saved link value into R0 rather than R14.
                ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
                ctx.R13 = ctx.R13 + 4;
                ctx.R0 = Memory.Read32(ctx.R13, 0xb510b510);
                ctx.R13 = ctx.R13 + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
                // A popped target equal to the saved return address ends the method with a normal
                // C# return.
                if ((target & ~0x1u) != returnAddress) {
                    // Unsigned subtraction makes addresses below 0x802e57a wrap to large values,
                    // so only targets from 0x802e57a up to 0x802e60b fall inside this routine and
                    // throw; any other target goes to IndirectJump.
                    if ((target & ~0x1u) - 0x802e57a < 0x92) {
                        throw Recomp.JumpError("sub_802E578", 0x802e60a, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
