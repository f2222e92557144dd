/*
 * Runs one of four actions chosen by an index, then returns through the saved link register. The
 * index is the first word of the structure whose pointer is stored at 0x0203B22C. It selects an
 * entry in a five-word jump table read from emulated memory, and the address found there picks a
 * switch case; any index above 4 skips every case. One case first calls sub_801B178, which fills a
 * list of pairs at offset 0x64 of that structure, then hands the list to
 * CreateMenuDialogueBoxAndPortrait; the others call CreateGulpinShop, a sub_8094060, IsHMItem,
 * PlaySound and CreateDialogueBoxAndPortrait sequence, or CreateDialogueBoxAndPortrait alone.
 * Every step adds to Scheduler.Cycles, and after each call an unwind in progress can make this
 * method return early.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Expects ctx.R13 to point into writable emulated memory and ctx.R14 to hold the
            /// caller's return address; it uses 28 bytes below R13 (8 for R4 and R14, 20 for
            /// outgoing stack arguments) and puts R13 and R4 back before returning.
            /// </summary>
            public static void sub_801B080(RecompContext ctx) {
                // Bit 0 of R14 only marks the instruction set, so it is cleared here, and the
                // address popped at the end is compared with the same bit cleared.
                uint returnAddress = ctx.R14 & ~1u;
                // The block's cycle cost is charged first; once the running count reaches the next
                // scheduled event, pending events are handled before any register or memory
                // changes.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // Pushes R4 and the link register, R4 at the lower address, then moves R13
                    // down by 8; the pops at the end read them back in the same order.
                    uint targetEA = ctx.R13;
                    Memory.Write32(targetEA - 8, ctx.R4);
                    Memory.Write32(targetEA - 4, ctx.R14);
                    ctx.R13 = targetEA - 8;
                }
                // Takes back the cycles that CPUTiming.SequentialSaving reports for the two stores
                // being done as one sequential run.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                // Reserves 20 bytes for the five words that case 0x0801B0B8 stores at R13+0
                // through R13+16 as stack arguments.
                ctx.R13 -= 20u;
                ctx.R1 = 0x0203B22C;
                // R0 becomes the structure pointer stored at 0x0203B22C, then the word at offset 0
                // of that structure, which is the dispatch index; R4 keeps the address 0x0203B22C
                // so cases can reload the pointer after their calls.
                ctx.R0 = Loads.Word(ctx.R1, 0x1C0C1C0C);
                ctx.R0 = Loads.Word(ctx.R0, 0x28042804);
                ctx.R4 = ctx.R1;
                // Flags of comparing R0 with 4: C set with Z clear means R0 is above 4 unsigned,
                // so index 5 or more, or any value negative as a signed number, goes straight to
                // the epilogue.
                ctx.Z = ctx.R0 == 0x00000004;
                ctx.N = (int)(ctx.R0 - 0x00000004) < 0;
                ctx.C = ctx.R0 >= 0x00000004;
                ctx.V = (int)((ctx.R0 ^ 0x00000004) & (ctx.R0 ^ ctx.R0 - 0x00000004)) < 0;
                uint tmp_addr;
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Scales the index to a byte offset into the word table at 0x0801B0A4; index 3
                    // reads its entry from 0x0801B0A4 + 12 = 0x0801B0B0.
                    ctx.R0 <<= 2;
                    ctx.R1 = 0x0801B0A4;
                    uint tmp_sum = ctx.R0 + ctx.R1;
                    ctx.Z = tmp_sum == 0x0;
                    ctx.N = (int)tmp_sum < 0;
                    ctx.C = tmp_sum < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ tmp_sum) & (ctx.R1 ^ tmp_sum)) < 0;
                    ctx.R0 = tmp_sum;
                    ctx.R0 = Loads.Word(ctx.R0, 0u);
                    tmp_addr = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The table entry is the code address to continue at, with bit 0 ignored; an
                    // address matching no case throws a SwitchError naming this method and the
                    // dispatch location.
                    switch (tmp_addr & ~1u) {
                        case 0x0801B0B8:
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // R14 is given the address after the call with bit 0 set; if the
                            // callee leaves an unwind that cannot resume at 0x0801B0BC, this
                            // method returns at once without running its epilogue, and each later
                            // call is handled the same way.
                            ctx.R14 = 0x0801B0BD;
                            Funcs.sub_801B178(ctx);
                            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801B0BC)) {
                                return;
                            }
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 5, 4, 5, 1);
                            // CreateMenuDialogueBoxAndPortrait gets R0 = 0x080DB9BC, R1 = 0, R2 =
                            // the word at structure offset 0x60, and R3 = structure + 0x64, the
                            // pair list sub_801B178 has just written.
                            ctx.R0 = 0x080DB9BC;
                            ctx.R1 = 0x0203B22C;
                            ctx.R3 = Loads.Word(ctx.R1, 0x33643364);
                            ctx.R2 = Loads.Word(ctx.R3 + 0x00000060, 0x24002400);
                            uint tmp_0 = ctx.R3;
                            ctx.R3 = tmp_0 + 0x00000064;
                            ctx.C = ctx.R3 < tmp_0;
                            ctx.V = (int)((tmp_0 ^ ctx.R3) & (0x00000064 ^ ctx.R3)) < 0;
                            ctx.R4 = 0;
                            // The five stack arguments are, in order, 0, 4, 0, 0 and 32; R4 serves
                            // as the zero source, and its caller's value comes back from the stack
                            // in the epilogue.
                            Memory.Write32(ctx.R13 + 0x00000000, ctx.R4);
                            ctx.R1 = 4;
                            Memory.Write32(ctx.R13 + 0x00000004, ctx.R1);
                            Memory.Write32(ctx.R13 + 0x00000008, ctx.R4);
                            Memory.Write32(ctx.R13 + 0x0000000C, ctx.R4);
                            ctx.R1 = 32;
                            Memory.Write32(ctx.R13 + 0x00000010, ctx.R1);
                            uint tmp_1 = 0;
                            ctx.N = (int)(tmp_1) < 0;
                            ctx.Z = tmp_1 == 0x0;
                            ctx.R1 = tmp_1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0801B0DD;
                            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801B0DC)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x0801B0E8:
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                            // Reloads the structure pointer through R4; CreateGulpinShop gets R0 =
                            // 2, R1 = the sign-extended halfword at offset 0x58, and R2 = the
                            // address of offset 0x0C.
                            ctx.R2 = Loads.Word(ctx.R4, 0x30583058);
                            ctx.R0 = ctx.R2 + 0x00000058;
                            ctx.R3 = 0;
                            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x20022002);
                            uint tmp_2 = ctx.R2;
                            ctx.R2 = tmp_2 + 0x0000000c;
                            ctx.C = ctx.R2 < tmp_2;
                            ctx.V = (int)((tmp_2 ^ ctx.R2) & (0x0000000c ^ ctx.R2)) < 0;
                            uint tmp_3 = 2;
                            ctx.N = (int)(tmp_3) < 0;
                            ctx.Z = tmp_3 == 0x0;
                            ctx.R0 = tmp_3;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0801B0FB;
                            Funcs.CreateGulpinShop(ctx);
                            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801B0FA)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x0801B0FC:
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                            // sub_8094060 gets R0 = structure + 0x0C and R1 = (word at structure +
                            // 0x5C) + 0x2C.
                            ctx.R1 = Loads.Word(ctx.R4, 0x300C300C);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 + 0x0000000c;
                            ctx.R1 = Loads.Word(ctx.R1 + 0x0000005c, 0xF078F078);
                            uint tmp_4 = ctx.R1;
                            uint tmp_5 = tmp_4 + 0x0000002c;
                            ctx.N = (int)(tmp_5) < 0;
                            ctx.Z = tmp_5 == 0x0;
                            ctx.C = tmp_5 < tmp_4;
                            ctx.V = (int)((tmp_4 ^ tmp_5) & (0x0000002c ^ tmp_5)) < 0;
                            ctx.R1 = tmp_5;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0801B10B;
                            Funcs.sub_8094060(ctx);
                            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801B10A)) {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                            // The structure pointer is read again through R4 after the call, and
                            // the byte at its offset 8 becomes IsHMItem's argument.
                            ctx.R0 = Loads.Word(ctx.R4, 0xF076F076);
                            ctx.R0 = Memory.Read8(ctx.R0 + 0x00000008, 0xFA47FA47);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0801B113;
                            Funcs.IsHMItem(ctx);
                            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801B112)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Shifting left by 24 leaves only the low byte of the result for the
                            // zero test, so the block below runs only when that byte is 0.
                            ctx.R0 <<= 24;
                            uint tmp_6 = ctx.R0;
                            uint tmp_7 = 0;
                            ctx.Z = tmp_6 - 0x00000000 == 0x0;
                            ctx.V = (~(tmp_6 ^ tmp_7) & (tmp_6 ^ tmp_6 - 0x00000000)) >> 31 != 0;
                            if(!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(4, 3, 3, 6, 2);
                                // Updates a 4-byte record in the table whose base is the word at
                                // 0x0203B460, indexed by the word at structure offset 4: byte 1
                                // gets the byte at structure offset 8 minus 125, kept to 8 bits,
                                // and byte 2 gets 124. With index 3 and byte 130, 5 goes to base +
                                // 13 and 124 to base + 14; a byte of 120 would wrap to 251.
                                ctx.R3 = 0x0203B460;
                                ctx.R1 = Loads.Word(ctx.R3, 0x68506850);
                                ctx.R2 = Loads.Word(ctx.R4, 0x00800080);
                                ctx.R0 = Loads.Word(ctx.R2 + 0x00000004, 0x18091809);
                                uint tmp_8 = ctx.R0;
                                ctx.R0 = tmp_8 << 0x00000002;
                                ctx.R1 = ctx.R1 + ctx.R0;
                                ctx.R0 = Memory.Read8(ctx.R2 + 0x00000008, 0x70487048);
                                uint tmp_9 = 125;
                                ctx.R0 = ctx.R0 - tmp_9;
                                Memory.Write8(ctx.R1 + 0x00000001, (byte)(ctx.R0));
                                // Base and index are read from memory a second time to reach byte
                                // 2 of the record.
                                ctx.R1 = Loads.Word(ctx.R3, 0x68406840);
                                ctx.R0 = Loads.Word(ctx.R4, 0x00800080);
                                ctx.R0 = Loads.Word(ctx.R0 + 0x00000004, 0x18091809);
                                uint tmp_10 = ctx.R0;
                                ctx.R0 = tmp_10 << 0x00000002;
                                uint tmp_11 = ctx.R1;
                                uint tmp_12 = ctx.R0;
                                uint tmp_13 = tmp_11 + tmp_12;
                                ctx.V = (int)((tmp_11 ^ tmp_13) & (tmp_12 ^ tmp_13)) < 0;
                                ctx.R1 = tmp_13;
                                ctx.R0 = 124;
                                Memory.Write8(ctx.R1 + 0x00000002, (byte)(ctx.R0));
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // 0x9C shifted left once gives 0x138 (312), the value passed to
                            // PlaySound in R0.
                            ctx.R0 = 0x0000009c;
                            uint tmp_14 = ctx.R0 << 1;
                            ctx.N = (int)(tmp_14) < 0;
                            ctx.Z = tmp_14 == 0x0;
                            ctx.C = (ctx.R0 & 0x80000000) != 0;
                            ctx.R0 = tmp_14;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0801B141;
                            Funcs.PlaySound(ctx);
                            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801B140)) {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                            // CreateDialogueBoxAndPortrait gets R0 = 0x080DB9E4, R1 = 0, R2 = 0
                            // and R3 = 0x121; case 0x0801B15C makes the same call with 0x080DBA0C
                            // in R0.
                            ctx.R0 = 0x080DB9E4;
                            ctx.R3 = 0x00000121;
                            ctx.R1 = 0x00000000;
                            uint tmp_15 = 0;
                            ctx.N = (int)(tmp_15) < 0;
                            ctx.Z = tmp_15 == 0x0;
                            ctx.R2 = tmp_15;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0801B14D;
                            Funcs.CreateDialogueBoxAndPortrait(ctx);
                            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801B14C)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x0801B15C:
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                            ctx.R0 = 0x080DBA0C;
                            ctx.R3 = 0x00000121;
                            ctx.R1 = 0x00000000;
                            uint tmp_16 = 0;
                            ctx.N = (int)(tmp_16) < 0;
                            ctx.Z = tmp_16 == 0x0;
                            ctx.R2 = tmp_16;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0801B169;
                            Funcs.CreateDialogueBoxAndPortrait(ctx);
                            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801B168)) {
                                return;
                            }
                            break;
                        }
                        // This table target does nothing and falls through to the epilogue.
                        case 0x0801B168:
                            break;
                        default:
                            throw Recomp.SwitchError(nameof(sub_801B080), 0x0801B098, tmp_addr);
                    }
                }
                // Frees the 20-byte argument area, then pops R4 and the saved return address,
                // leaving R13 where it was on entry.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 += 0x14u;
                uint targetEA_0 = ctx.R13;
                ctx.R4 = Memory.Read32(targetEA_0, 0x47004700);
                ctx.R13 = targetEA_0 + 0x4;
                uint targetEA_1 = ctx.R13;
                ctx.R0 = Memory.Read32(targetEA_1, 0xBA0CBA0C);
                ctx.R13 = targetEA_1 + 0x4;
                tmp_addr = ctx.R0;
                {
                    // A popped address equal to the one captured at entry ends as a plain C#
                    // return; any other target is treated as an indirect jump.
                    Scheduler.Cycles += CPUTiming.JumpCycles(tmp_addr, (tmp_addr & 1u) != 0u);
                    if ((tmp_addr & 0xfffffffe) != returnAddress) {
                        // Unsigned subtraction folds both bounds into one test: targets from
                        // 0x0801B082 up to but not including 0x0801B178 throw a JumpError, while
                        // lower ones wrap to large values and pass on to IndirectJump. For example
                        // 0x0801B100 gives 0x7E, below 0xF6, and throws.
                        if ((tmp_addr & 0xfffffffe) - 0x0801B082 < 0xf6) {
                            throw Recomp.JumpError(nameof(sub_801B080), 0x0801B16E, tmp_addr);
                        }
                        Recomp.IndirectJump(ctx, tmp_addr);
                    }
                }
            }
        }
    }
}
