/*
 * Charges an amount equal to the difference between two words in the block pointed to by address
 * 33797144, and returns a code in R0. If the amount is positive and the byte argument is nonzero,
 * it shows a yes/no prompt. On an answer of 1 it compares the amount with a word reached through
 * 33797216. If that word is large enough, it plays a sound, calls AddToTeamMoney with the negated
 * amount, clears bit 1 in shoppable item records, zeroes the difference and shows a message. R0
 * ends as 0 when nothing is owed or payment went through, 1 when the prompt is skipped or gets
 * another answer, and 2 when the compared word is too small. Every call passes values through the
 * shared ctx registers, and each step adds its cost to Scheduler.Cycles.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        public static void sub_807F19C(LibRecomp.RecompContext ctx) {
            // Keeps the incoming return address with bit 0 (the Thumb state bit) cleared, so the
            // final jump can tell a plain return from any other target.
            uint r14_316 = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(13, 6, 5, 5, 3);
            // Pending scheduler events are handled before the stack is touched whenever the
            // running cycle count has reached the next event.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and then R14 as five words starting 20 bytes below the old stack
            // pointer, so the epilogue can pop R4–R7 and then the return address from the same
            // slots in the same order.
            uint r13_316 = ctx.R13;
            r13_316 -= 20U;
            Memory.Write32(r13_316 + 0, ctx.R4);
            Memory.Write32(r13_316 + 4, ctx.R5);
            Memory.Write32(r13_316 + 8, ctx.R6);
            Memory.Write32(r13_316 + 12, ctx.R7);
            Memory.Write32(r13_316 + 16, ctx.R14);
            // The five stores form one sequential burst, so the saving computed for them is taken
            // back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_316, 5);
            ctx.R13 = r13_316;

            // Reserves a 4-byte local holding a flags word; its address (R13) is passed in R0 to
            // every message routine called below.
            ctx.R13 = ctx.R13 - 4;
            // Shifting left and then right by 24 keeps only the low byte of the argument in R2,
            // e.g. 0x1234 becomes 0x34; R2 later decides whether the yes/no prompt is shown.
            ctx.R0 = ctx.R0 << 24;
            ctx.R2 = ctx.R0 >> 24;
            ctx.R1 = 4294901760U;
            // Builds the flags word from the local's current contents: keep the high half, set the
            // low half to 380 (190 shifted left once), then clear bits 16–23 with mask 0xFF00FFFF,
            // e.g. 0xAABBCCDD becomes 0xAA00017C.
            ctx.R0 = Loads.Word(ctx.R13, 566108606u);
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = 190;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 | ctx.R1;
            ctx.R1 = 4278255615U;
            ctx.R0 = ctx.R0 & ctx.R1;
            Memory.Write32(ctx.R13, ctx.R0);
            // Reads the pointer stored at 33797144, then the words at offsets 1684 and 1676 (1684
            // minus 8) of the block it points to; R4 is their difference and drives every later
            // branch.
            ctx.R0 = 33797144;
            ctx.R0 = Loads.Word(ctx.R0, 415307969u);
            ctx.R3 = 1684;
            ctx.R1 = ctx.R0 + ctx.R3;
            ctx.R3 = ctx.R3 - 8;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R1 = Loads.Word(ctx.R1, 437000716u);
            ctx.R0 = Loads.Word(ctx.R0, 738208768u);
            ctx.R4 = ctx.R1 - ctx.R0;
            {
                // Compares the amount with zero as CMP does; the branch below is a signed
                // greater-than (Z clear and N equal to V), so a zero or negative amount goes
                // straight to returning 0.
                uint n = ctx.R4, m = 0;
                uint res = n - m;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = n >= m;
                ctx.V = ((n ^ m) & (n ^ res)) >> 31 != 0;
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Tests the byte argument. When it is zero no prompt is shown and confirmed
                    // stays false, so the function returns 1.
                    uint n = ctx.R2, m = 0;
                    uint res = n - m;
                    ctx.Z = res == 0;
                    ctx.C = n >= m;
                    ctx.V = ((n ^ m) & (n ^ res)) >> 31 != 0;
                }
                bool confirmed = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 3, 1);
                    // Stores the amount at address 33742384 before prompting, then passes the
                    // flags local in R0, the text pointer read from 135259496 in R1 and 1 in R2.
                    ctx.R0 = 33742384;
                    Memory.Write32(ctx.R0, ctx.R4);
                    ctx.R0 = 135259496;
                    ctx.R1 = Loads.Word(ctx.R0, 570499585u);
                    ctx.R0 = ctx.R13;
                    ctx.R2 = 1;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Each call first sets R14 to its return address with bit 0 set. If the callee
                    // leaves the context unwinding and resuming at the matching address fails,
                    // this function returns at once without restoring registers or the stack.
                    ctx.R14 = 134738403; Funcs.DisplayDungeonYesNoMessage_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738402)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Only a result of exactly 1 counts as confirmed; 0, 2 or any other value
                        // leads to returning 1.
                        uint n = ctx.R0, m = 1;
                        uint res = n - m;
                        ctx.Z = res == 0;
                        ctx.C = n >= m;
                        ctx.V = ((n ^ m) & (n ^ res)) >> 31 != 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        confirmed = true;
                    }
                }
                if (!confirmed) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Return value 1 for a skipped prompt or an answer other than 1.
                    ctx.R0 = 1;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                    // Reads the word at offset 608 (152 shifted left twice) of the block pointed
                    // to by 33797216. Payment runs when that word is signed greater than or equal
                    // to the amount: 500 against 300 pays, while 200 against 300 takes the branch
                    // that returns 2.
                    ctx.R0 = 33797216;
                    ctx.R0 = Loads.Word(ctx.R0, 8978569u);
                    ctx.R1 = 152;
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 3658209803u);
                    {
                        uint n = ctx.R0, m = ctx.R4;
                        uint res = n - m;
                        ctx.N = (int)res < 0;
                        ctx.C = n >= m;
                        ctx.V = ((n ^ m) & (n ^ res)) >> 31 != 0;
                    }
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Sound id 332 (166 shifted left once) goes in R0; the C flag set here
                        // only mirrors the shift's carry out.
                        ctx.R0 = 166;
                        ctx.C = (ctx.R0 & 0x80000000U) != 0;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134738485; Funcs.PlaySoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738484)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // Negates the amount (0 minus R4) into R0 for AddToTeamMoney, so 300
                            // is passed as -300 (0xFFFFFED4).
                            uint n = 0, m = ctx.R4;
                            uint res = n - m;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = n >= m;
                            ctx.V = ((n ^ m) & (n ^ res)) >> 31 != 0;
                            ctx.R0 = res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134738491; Funcs.AddToTeamMoney(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738490)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // R6 runs the outer pass from 0 to 55 and R5 the inner pass from 0 to 31,
                        // giving 56 × 32 = 1792 GetTile calls with R6 in R0 and R5 in R1. R7 keeps
                        // the next outer value across the calls.
                        ctx.R6 = 0;

                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Events are handled inside each pass so that long scans cannot run
                            // far past the next scheduled event.
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R5 = 0;
                            ctx.R7 = ctx.R6 + 1;
                            while (true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R0 = ctx.R6;
                                {
                                    uint n = ctx.R5, m = 0;
                                    uint res = n + m;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0;
                                    ctx.C = res < n;
                                    ctx.V = (((n ^ res) & (m ^ res)) >> 31) != 0;
                                    ctx.R1 = res;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134738505; Funcs.GetTile(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738504)) return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                // A tile is skipped when bit 5 (value 32) of its first halfword is
                                // set. Otherwise the word at offset 20 of the tile is an object
                                // pointer, and zero means the tile has no object.
                                ctx.R4 = ctx.R0;
                                ctx.R1 = Loads.Halfword(ctx.R4, 1074282504u);
                                ctx.R0 = 32;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = Loads.Word(ctx.R4 + 20u, 3490828305u);
                                    {
                                        uint n = ctx.R0, m = 0;
                                        uint res = n - m;
                                        ctx.N = (int)res < 0;
                                        ctx.Z = res == 0;
                                        ctx.C = n >= m;
                                        ctx.V = ((n ^ m) & (n ^ res)) >> 31 != 0;
                                    }
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134738527; Funcs.GetEntityType(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738526)) return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        {
                                            // Only objects whose GetEntityType result is 3 go on
                                            // to GetItemInfo, which gets the same pointer reloaded
                                            // from offset 20 of the tile.
                                            uint n = ctx.R0, m = 3;
                                            uint res = n - m;
                                            ctx.N = (int)res < 0;
                                            ctx.Z = res == 0;
                                            ctx.C = n >= m;
                                            ctx.V = ((n ^ m) & (n ^ res)) >> 31 != 0;
                                        }
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                            ctx.R0 = Loads.Word(ctx.R4 + 20u, 4283498320u);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134738537; Funcs.GetItemInfo(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738536)) return;
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                            {
                                                uint n = ctx.R0, m = 0;
                                                uint res = n + m;
                                                ctx.N = (int)res < 0;
                                                ctx.Z = res == 0;
                                                ctx.C = res < n;
                                                ctx.V = (((n ^ res) & (m ^ res)) >> 31) != 0;
                                                ctx.R4 = res;
                                            }
                                            // The byte at offset 2 of the record from GetItemInfo
                                            // is passed to IsShoppableItem; only the low byte of
                                            // the result counts, tested by shifting it left 24.
                                            ctx.R0 = Memory.Read8(ctx.R4 + 2u, 4181391674u);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134738545; Funcs.IsShoppableItem(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738544)) return;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R0 = ctx.R0 << 24;
                                            ctx.Z = ctx.R0 == 0;
                                            if (ctx.Z) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                                // Clears bit 1 of the record's first byte with mask
                                                // 253 and leaves the other bits, so 0x03 becomes
                                                // 0x01 and 0x01 stays 0x01.
                                                ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                                                ctx.R0 = 253;
                                                ctx.R0 = ctx.R0 & ctx.R1;
                                                Memory.Write8(ctx.R4, (byte)(ctx.R0));
                                            }
                                        }
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R5++;
                                {
                                    // The inner pass ends once R5 is signed greater than 31, that
                                    // is, right after R5 = 31 has been handled.
                                    uint n = ctx.R5, m = 31;
                                    uint res = n - m;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0;
                                    ctx.V = ((n ^ m) & (n ^ res)) >> 31 != 0;
                                }
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Advances the outer counter from the saved R7; the scan ends after R6
                            // = 55.
                            ctx.R6 = ctx.R7;
                            {
                                uint n = ctx.R6, m = 55;
                                uint res = n - m;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.V = ((n ^ m) & (n ^ res)) >> 31 != 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // Second scan: 20 four-byte records (R5 from 0 to 19) in the array whose
                        // address is stored at 33797216. Only records with bit 0 of the first byte
                        // set are checked with IsShoppableItem.
                        ctx.R5 = 0;

                        while (true) {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = 33797216;
                            // The record address is the array base plus R5 × 4, so R5 = 3
                            // addresses base + 12; the byte is read there directly, not through a
                            // further pointer.
                            ctx.R1 = ctx.R5 << 2;
                            ctx.R0 = Loads.Word(ctx.R0, 2015459361u);
                            ctx.R4 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                            ctx.R0 = 1;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            {
                                uint n = ctx.R0, m = 0;
                                uint res = n - m;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.C = n >= m;
                                ctx.V = ((n ^ m) & (n ^ res)) >> 31 != 0;
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                ctx.R0 = Memory.Read8(ctx.R4 + 2u, 4179687712u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134738597; Funcs.IsShoppableItem(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738596)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                    ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                                    ctx.R0 = 253;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    Memory.Write8(ctx.R4, (byte)(ctx.R0));
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R5++;
                            {
                                uint n = ctx.R5, m = 19;
                                uint res = n - m;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.V = ((n ^ m) & (n ^ res)) >> 31 != 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 0;

                        // Third scan: 20 words read from offset 79308 of the block pointed to by
                        // 33797144, indexed by R5 × 4. Each word goes to EntityIsValid in R0 and
                        // is only used as a pointer if the low byte of the result is nonzero.
                        while (true) {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = 33797144;
                            ctx.R0 = Loads.Word(ctx.R0, 1243236890u);
                            ctx.R1 = ctx.R5 << 2;
                            ctx.R2 = 79308u;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R4 = Loads.Word(ctx.R0, 4156946373u);
                            {
                                uint n = ctx.R4, m = 0;
                                uint res = n + m;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.C = res < n;
                                ctx.V = (((n ^ res) & (m ^ res)) >> 31) != 0;
                                ctx.R0 = res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134738639; Funcs.EntityIsValid(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738638)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                                // For a valid entity, the word at offset 112 points to its data,
                                // and the item record sits 96 bytes into that data. The same bit 0
                                // test, shoppable check and bit 1 clear as in the other scans
                                // follow.
                                ctx.R0 = Loads.Word(ctx.R4 + 112u, 878720096u);
                                ctx.R4 = ctx.R0;
                                ctx.R4 = ctx.R4 + 96;
                                ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                                ctx.R0 = 1;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                {
                                    uint n = ctx.R0, m = 0;
                                    uint res = n - m;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0;
                                    ctx.C = n >= m;
                                    ctx.V = ((n ^ m) & (n ^ res)) >> 31 != 0;
                                }
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R4 + 2u, 4177393917u);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134738667; Funcs.IsShoppableItem(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738666)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.Z = ctx.R0 == 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                        ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                                        ctx.R0 = 253;
                                        ctx.R0 = ctx.R0 & ctx.R1;
                                        Memory.Write8(ctx.R4, (byte)(ctx.R0));
                                    }
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R5++;
                            {
                                uint n = ctx.R5, m = 19;
                                uint res = n - m;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.V = ((n ^ m) & (n ^ res)) >> 31 != 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 4, 3, 5, 3);
                        // Copies the word at offset 1676 over the one at offset 1684 of the block,
                        // so the difference computed at entry is zero afterwards.
                        ctx.R0 = 33797144;
                        ctx.R0 = Loads.Word(ctx.R0, 415307969u);
                        ctx.R3 = 1684;
                        ctx.R1 = ctx.R0 + ctx.R3;
                        ctx.R2 = 1676;
                        {
                            uint n = ctx.R0, m = ctx.R2;
                            uint res = n + m;
                            ctx.C = res < n;
                            ctx.V = (((n ^ res) & (m ^ res)) >> 31) != 0;
                            ctx.R0 = res;
                        }
                        ctx.R0 = Loads.Word(ctx.R0, 1208633354u);
                        Memory.Write32(ctx.R1, ctx.R0);
                        // Shows the message whose text pointer is read from 135259348, then
                        // returns 0.
                        ctx.R0 = 135259348;
                        ctx.R1 = Loads.Word(ctx.R0, 570499585u);
                        ctx.R0 = ctx.R13;
                        ctx.R2 = 1;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134738715; Funcs.DisplayDungeonMessage_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738714)) return;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                    }
                    else {
                        // The compared word is smaller than the amount: shows the message whose
                        // text pointer is read from 135259424 and returns 2, with no change to the
                        // compared word or any item record.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135259424;
                        ctx.R1 = Loads.Word(ctx.R0, 570499585u);
                        ctx.R0 = ctx.R13;
                        ctx.R2 = 1;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134738465; Funcs.DisplayDungeonMessage_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738464)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 2;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            else {
                // Amount zero or negative: returns 0 without prompting or changing anything.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the local slot and pops R4–R7 from the first four words the prologue pushed,
            // again taking back the sequential-burst saving.
            ctx.R13 = ctx.R13 + 4;
            r13_316 = ctx.R13;
            ctx.R4 = Memory.Read32(r13_316 + 0, 1191724808u);
            ctx.R5 = Memory.Read32(r13_316 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(r13_316 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(r13_316 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_316, 4);
            ctx.R13 = r13_316 + 16;
            r13_316 = ctx.R13;
            // The saved return address is popped into R1 rather than straight into the program
            // counter, so the code below decides where control goes.
            ctx.R1 = Memory.Read32(r13_316, 3026236512u);
            ctx.R13 = r13_316 + 4;

            var jump_target = ctx.R1;
            // A target equal to the saved R14 with bit 0 cleared is a plain return to the caller.
            // Any other target that lies inside this function's own address range raises a
            // JumpError naming this function, and every remaining target goes through
            // IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
            if ((jump_target & ~1U) != r14_316) {
                if ((jump_target & ~1U) - 0x807F19EU < 0x19E) {
                    throw Recomp.JumpError("sub_807F19C", 134738722u, jump_target);
                }

                Recomp.IndirectJump(ctx, jump_target);
            }
        }
    }
}
