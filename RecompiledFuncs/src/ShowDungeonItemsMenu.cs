/*
 * Runs an in-dungeon items menu for the entity passed in R0, with an optional four-byte option
 * block in R1, on the emulated ARM register context ctx, and advances Scheduler.Cycles for every
 * step. It builds a list of signed halfword page codes with sub_8060D64 into EntryList and
 * EntryCount. It then jumps to the page of any newly flagged bag or teammate item, prints that
 * page and points the camera at its owner. A per-frame input loop turns pages, moves the cursor,
 * rebuilds the list, confirms, starts or cancels, and leaves its outcome in R9. The outer loop
 * uses R9 to redraw, to run an action submenu, to write action fields into the structure cached
 * from entity+112, or to leave. Every nested call goes through the local Call helper, and the
 * locals on the emulated stack at R13 must stay intact across calls because callees get their
 * addresses.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using CPUTiming = LibRecomp.CPUTiming;
using Loads = LibRecomp.Loads;
using Memory = AGBModern.Memory;
using Recomp = LibRecomp.Recomp;
using RecompContext = LibRecomp.RecompContext;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the entity pointer in R0 and either a pointer to four option bytes or zero in R1.
        /// It leaves 0 or 1 in R0 and restores R4–R10 and R13 from the emulated stack before
        /// returning or jumping to the popped link value.
        /// </summary>
        public static void ShowDungeonItemsMenu(RecompContext ctx) {
            // Fixed guest addresses of shared menu state. ActionData gets its first byte and its
            // halfwords at +4 and +6 cleared, and later has its first 8 bytes copied out;
            // EntryList holds signed halfword page codes 2 bytes apart; EntryCount holds how many
            // of them are valid.
            const uint ActionData = 33747512u;
            const uint CursorIndex = 33747520u;
            const uint EntryList = 33747528u;
            const uint EntryCount = 33747544u;
            const uint MenuWindow = 33746448u;
            // Two halfwords are read here: bits 1, 2, 4, 8, 16 and 32 of the one at +2 and bits 64
            // and 128 of the one at +4 drive the branches below.
            const uint InputState = 33707504u;
            // Both addresses hold pointers, and each use reads the pointer again instead of
            // keeping a copy in a register.
            const uint DungeonPointer = 33797144u;
            const uint ItemsPointer = 33797216u;
            const uint MessageIdAddress = 135236388u;
            // EntityTableOffset locates four 4-byte entity pointers, slots 0 to 3, inside the
            // structure DungeonPointer points to. MenuFlagOffset is a byte in that structure that
            // is cleared after a submenu and again on leaving the menu.
            const uint EntityTableOffset = 79228u;
            const uint MenuFlagOffset = 98834u;

            // Runs due scheduler events once the cycle count reaches the next event time. It is
            // called at the head of each loop, so a long stay in the menu still lets timed events
            // run.
            void Poll() {
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
            }

            // Charges the cycles of one instruction fetch. The branches call it on the side they
            // take, so each path is charged its own cost.
            void Fetch() {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Sets the link register to returnAddress with bit 0 set, runs the callee, and reports
            // whether execution may continue here. TryResumeAt is consulted only while
            // Recomp.IsUnwinding is set. A false result makes every caller below return at once,
            // which skips the epilogue and leaves the saved registers and the 228-byte frame on
            // the emulated stack.
            bool Call(Action<RecompContext> function, uint returnAddress) {
                Fetch();
                ctx.R14 = returnAddress + 1u;
                function(ctx);
                return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnAddress);
            }

            // The incoming link register with bit 0 cleared. At the end it is compared with the
            // popped link value to choose between a plain C# return and an indirect jump.
            uint returnTarget = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12, 5, 6, 2, 1);
            Poll();
            // The first push stores R4–R7 and the link register in 20 bytes below R13. R8–R10 are
            // then moved through R5–R7 and pushed as 12 more bytes, so the epilogue must pop three
            // words into R8–R10 first, then R4–R7, then the link value.
            uint frame = ctx.R13 - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            // Sequential stores cost less than separate ones, so the saving for five words is
            // taken back off the cycle count; the same is done for three words below.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;
            // R8–R10 cannot be pushed directly in this sequence, so they are copied into R5–R7,
            // which were already saved.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            frame = ctx.R13 - 12u;
            Memory.Write32(frame, ctx.R5);
            Memory.Write32(frame + 4u, ctx.R6);
            Memory.Write32(frame + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            // Reserves 228 bytes of locals. sp+0 and sp+4 carry stack arguments, sp+8..103 the
            // copied window layout, sp+104..199 a 96-byte scratch buffer, sp+200 and sp+204 small
            // out-buffers, sp+208..220 four option flags and sp+224 a cached pointer.
            ctx.R13 -= 228u;

            // R10 keeps the entity for the whole call and R7 keeps the option pointer until the
            // options are read. R9 holds the loop outcome and starts at 0.
            ctx.R10 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R0 = 0u;
            ctx.R9 = ctx.R0;
            ctx.R1 = 1u;
            // Defaults used when the option pointer is zero: sp+208 = 1, sp+212 = 0, sp+216 = 0
            // and sp+220 = 0.
            Memory.Write32(ctx.R13 + 208u, ctx.R1);
            ctx.R2 = 0u;
            Memory.Write32(ctx.R13 + 212u, ctx.R2);
            ctx.R5 = 0u;
            Memory.Write32(ctx.R13 + 216u, ctx.R5);
            Memory.Write32(ctx.R13 + 220u, ctx.R0);
            // Caches the word at entity+112. The action id is later read at offset 68 from it, and
            // action bytes are written at offsets 72 and 80.
            ctx.R1 = Loads.Word(ctx.R10 + 112u, 2887429146u);
            Memory.Write32(ctx.R13 + 224u, ctx.R1);
            ctx.R4 = ctx.R13 + 104u;
            ctx.R0 = ctx.R4;
            ctx.R1 = 0u;
            ctx.R2 = 96u;
            // Zeroes the 96-byte scratch buffer at sp+104, so every layout field not set below
            // reads as zero in the copy.
            if (!Call(Funcs.memset, 134610344u)) return;

            // Window layout is built in the scratch buffer and copied to the menu header
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 9, 9, 1, 0);
            // Offsets relative to sp+104: +4 = 6, +8 and +10 = 2, +12 = 18, +14 and +16 = 16, +20
            // = the address sp+200, and 3 at +28, +52 and +76. The last three sit 24 bytes apart,
            // as does +4 from +28.
            ctx.R0 = 6u;
            Memory.Write32(ctx.R13 + 108u, ctx.R0);
            ctx.R0 = ctx.R13 + 112u;
            ctx.R6 = 0u;
            ctx.R1 = 2u;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            Memory.Write16(ctx.R0 + 2u, (ushort)ctx.R1);
            ctx.R1 = ctx.R13 + 116u;
            ctx.R0 = 18u;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R0 = ctx.R13 + 118u;
            ctx.R1 = 16u;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R0 = ctx.R13 + 120u;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            // The address of sp+200 is stored inside the layout, so the copy at sp+8 and the later
            // calls that get sp+200 directly refer to the same 4 bytes.
            ctx.R5 = ctx.R13 + 200u;
            Memory.Write32(ctx.R13 + 124u, ctx.R5);
            ctx.R1 = 3u;
            Memory.Write32(ctx.R13 + 132u, ctx.R1);
            Memory.Write32(ctx.R13 + 156u, ctx.R1);
            Memory.Write32(ctx.R13 + 180u, ctx.R1);
            ctx.R0 = ctx.R13 + 8u;
            ctx.R1 = ctx.R4;
            ctx.R2 = 96u;
            // Only sp+8 keeps the layout from here on. The scratch at sp+104 is overwritten when
            // Select rebuilds the list, because it becomes sub_8060D64's second output buffer.
            if (!Call(Funcs.memcpy, 134610402u)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            // R6 and R9 are both 0 here, so this clears the byte at ActionData and its halfwords
            // at +4 and +6.
            ctx.R0 = ActionData;
            Memory.Write8(ctx.R0, (byte)ctx.R6);
            ctx.R2 = ctx.R9;
            Memory.Write16(ctx.R0 + 4u, (ushort)ctx.R2);
            Memory.Write16(ctx.R0 + 6u, (ushort)ctx.R2);
            // A zero option pointer keeps the defaults set above.
            if (ctx.R7 == 0u) {
                Fetch();
            } else {
                // Menu options are passed as four byte flags
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 4, 4, 3, 1);
                // Each byte is normalized to 0 or 1. Byte 0 goes to sp+216, byte 1 to sp+208, byte
                // 2 to sp+212 and byte 3 to sp+220; for example bytes {5, 0, 0, 1} give 1 at 216,
                // 0 at 208, 0 at 212 and 1 at 220.
                ctx.R1 = Memory.Read8(ctx.R7, 1124614920u);
                ctx.R0 = ctx.R1 != 0u ? 1u : 0u;
                Memory.Write32(ctx.R13 + 216u, ctx.R0);
                ctx.R1 = Memory.Read8(ctx.R7 + 1u, 1124614920u);
                ctx.R0 = ctx.R1 != 0u ? 1u : 0u;
                Memory.Write32(ctx.R13 + 208u, ctx.R0);
                ctx.R1 = Memory.Read8(ctx.R7 + 2u, 1124614920u);
                ctx.R0 = ctx.R1 != 0u ? 1u : 0u;
                Memory.Write32(ctx.R13 + 212u, ctx.R0);
                ctx.R1 = Memory.Read8(ctx.R7 + 3u, 1124614920u);
                ctx.R0 = ctx.R1 != 0u ? 1u : 0u;
                Memory.Write32(ctx.R13 + 220u, ctx.R0);
            }

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 2, 3, 3, 1);
            ctx.R0 = EntryList;
            ctx.R5 = ctx.R10;
            // sub_8060D64 gets EntryList in R0, the 212, 208 and 220 flags in R1–R3, and the
            // entity as a fifth argument at sp+0. Its R0 result is stored as the entry count.
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R1 = Loads.Word(ctx.R13 + 212u, 2604112695u);
            ctx.R2 = Loads.Word(ctx.R13 + 208u, 4026593280u);
            ctx.R3 = Loads.Word(ctx.R13 + 220u, 4288610206u);
            if (!Call(Funcs.sub_8060D64, 134610472u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R1 = EntryCount;
            // The count is stored before it is tested, so EntryCount reads 0 when there is nothing
            // to show.
            Memory.Write32(ctx.R1, ctx.R0);

            if (ctx.R0 == 0u) {
                // Nothing to show
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // Shows the message whose id is the word stored at MessageIdAddress. It then
                // returns 1 without entering any menu loop; R0 stays 1 because the epilogue
                // reloads only R1 and R3–R10.
                ctx.R0 = MessageIdAddress;
                ctx.R1 = Loads.Word(ctx.R0, 570499585u);
                ctx.R0 = 0u;
                ctx.R2 = 1u;
                if (!Call(Funcs.DisplayDungeonMessage_Async, 134610492u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1u;
                Fetch();
            } else {
                Fetch();
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 0, 1);
                // R8 is the current page, an index into EntryList, and stays live across every
                // loop below. The cursor row stored at CursorIndex starts at R9 = 0.
                ctx.R1 = 0u;
                ctx.R8 = ctx.R1;
                ctx.R0 = CursorIndex;
                ctx.R2 = ctx.R9;
                Memory.Write32(ctx.R0, ctx.R2);

                // Each pass resets R9 to 0, rescans for newly flagged items, prints the page and
                // runs the input loop. The R9 left afterwards decides whether to redraw, commit an
                // action or leave.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 0, 0, 1);
                    Poll();
                    ctx.R5 = 0u;
                    ctx.R9 = ctx.R5;
                    ctx.R4 = 0u;
                    // R6 holds the address of the bag pointer, which is read again on each entry
                    // of the scan.
                    ctx.R6 = ItemsPointer;

                    // Jump to the page of a newly marked bag item
                    while (true) {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                        Poll();
                        // There are twenty bag entries, 4 bytes apart, at indices 0 to 19. Only
                        // entries whose flag byte has both bit 0 and bit 2 set count, and bit 2 is
                        // cleared with mask 251, so the same entry does not match on the next
                        // pass.
                        ctx.R1 = ctx.R4 << 2;
                        ctx.R0 = Loads.Word(ctx.R6, 2014410769u);
                        ctx.R2 = ctx.R0 + ctx.R1;
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                        ctx.R0 = 1u & ctx.R1;
                        if (ctx.R0 == 0u) {
                            Fetch();
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 4u & ctx.R1;
                            if (ctx.R0 == 0u) {
                                Fetch();
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                                ctx.R0 = 251u & ctx.R1;
                                Memory.Write8(ctx.R2, (byte)ctx.R0);
                                ctx.R0 = ctx.R4;
                                ctx.R1 = 10u;
                                // Ten entries per page: entry 13 gives page 13/10 = 1 and row
                                // 13%10 = 3. When several entries are flagged, the last one
                                // scanned sets the page and row.
                                if (!Call(Funcs.__divsi3, 134610654u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R8 = ctx.R0;
                                ctx.R0 = ctx.R4;
                                ctx.R1 = 10u;
                                // The remainder is stored as the cursor row, while the quotient
                                // saved in R8 becomes the page.
                                if (!Call(Funcs.__modsi3, 134610664u)) return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                                ctx.R1 = CursorIndex;
                                Memory.Write32(ctx.R1, ctx.R0);
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R4 += 1u;
                        // A signed compare, so the scan stops after index 19.
                        if ((int)ctx.R4 > 19) {
                            break;
                        }
                        Fetch();
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Slot index for the entity-table scan, 0 to 3.
                    ctx.R6 = 0u;

                    // Or to the page of a teammate's newly marked held item
                    while (true) {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                        Poll();
                        // Entity pointer for slot R6: the address is *DungeonPointer +
                        // EntityTableOffset + 4*R6, so slot 2 sits 8 bytes into the table.
                        ctx.R0 = Loads.Word(DungeonPointer, 1244547630u);
                        ctx.R1 = ctx.R6 << 2;
                        ctx.R2 = EntityTableOffset;
                        ctx.R0 = ctx.R0 + ctx.R2 + ctx.R1;
                        ctx.R4 = Loads.Word(ctx.R0, 4159043557u);
                        ctx.R0 = ctx.R4;
                        if (!Call(Funcs.EntityIsValid, 134610696u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Only the low byte of EntityIsValid's result is tested.
                        ctx.R0 <<= 24;
                        // R12 carries the next slot number across the search below, which reuses
                        // R5, and is copied back into R6 at the end of the loop.
                        ctx.R5 = ctx.R6 + 1u;
                        ctx.R12 = ctx.R5;
                        if (ctx.R0 == 0u) {
                            Fetch();
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                            // Same flag test as for the bag, applied to the byte at offset 96 of
                            // the structure that the entity's +112 word points to.
                            ctx.R0 = Loads.Word(ctx.R4 + 112u, 845165152u);
                            ctx.R2 = ctx.R0 + 96u;
                            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                            ctx.R0 = 1u & ctx.R1;
                            if (ctx.R0 == 0u) {
                                Fetch();
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = 4u & ctx.R1;
                                if (ctx.R0 == 0u) {
                                    Fetch();
                                } else {
                                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 3, 1, 2);
                                    ctx.R0 = 251u & ctx.R1;
                                    Memory.Write8(ctx.R2, (byte)ctx.R0);
                                    ctx.R4 = 0u;
                                    // Searches EntryList for the code slot+4, so slot 0 matches
                                    // code 4 and slot 3 matches code 7, and makes the matching
                                    // index the page. EntryCount is read again on each step.
                                    ctx.R0 = EntryCount;
                                    ctx.R1 = Loads.Word(ctx.R0, 1327189787u);
                                    ctx.R5 = ctx.R0;
                                    ctx.R7 = CursorIndex;
                                    // When the count is 0 or less no search is made, but the
                                    // cursor row is still reset below.
                                    if ((int)ctx.R4 >= (int)ctx.R1) {
                                        Fetch();
                                    } else {
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                                        ctx.R0 = EntryList;
                                        ctx.R2 = 0u;
                                        // Entries are signed halfwords, compared here against R2 =
                                        // slot+4.
                                        ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 489823538u);
                                        ctx.R3 = ctx.R0;
                                        ctx.R2 = ctx.R6 + 4u;
                                        bool found = true;
                                        if (ctx.R1 == ctx.R2) {
                                            Fetch();
                                        } else {
                                            while (true) {
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                                Poll();
                                                ctx.R4 += 1u;
                                                ctx.R0 = Loads.Word(ctx.R5, 3657882118u);
                                                // Running past the count clears found, so R8 keeps
                                                // the page it had before.
                                                if ((int)ctx.R4 >= (int)ctx.R0) {
                                                    Fetch();
                                                    found = false;
                                                    break;
                                                }
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                                ctx.R0 = (ctx.R4 << 1) + ctx.R3;
                                                ctx.R1 = 0u;
                                                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3522548213u);
                                                if (ctx.R0 == ctx.R2) {
                                                    break;
                                                }
                                                Fetch();
                                            }
                                        }
                                        // A match leaves R4 at the matching index, which becomes
                                        // the page.
                                        if (found) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R8 = ctx.R4;
                                        }
                                    }
                                    // The cursor row goes to 0 whether or not a matching page was
                                    // found.
                                    Fetch();
                                    ctx.R0 = 0u;
                                    Memory.Write32(ctx.R7, ctx.R0);
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R6 = ctx.R12;
                        if ((int)ctx.R6 > 3) {
                            break;
                        }
                        Fetch();
                    }

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 4, 1, 1);
                    // PrintOnDungeonItemsMenu gets the page in R0, the entity in R1, and flags 216
                    // and 212 in R2 and R3. The layout address sp+8 and the out-buffer sp+200 are
                    // passed as stack arguments at sp+0 and sp+4.
                    ctx.R2 = ctx.R13 + 8u;
                    Memory.Write32(ctx.R13, ctx.R2);
                    ctx.R5 = ctx.R13 + 200u;
                    Memory.Write32(ctx.R13 + 4u, ctx.R5);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = ctx.R10;
                    ctx.R2 = Loads.Word(ctx.R13 + 216u, 4026593280u);
                    ctx.R3 = Loads.Word(ctx.R13 + 212u, 4197251628u);
                    if (!Call(Funcs.PrintOnDungeonItemsMenu, 134610816u)) return;

                    // Point the camera at the owner of the shown page
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    // The page code is taken from EntryList at the index given by the signed
                    // halfword at MenuWindow+30, not at R8.
                    ctx.R1 = EntryList;
                    ctx.R0 = MenuWindow;
                    ctx.R2 = 30u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 406853696u);
                    ctx.R0 = (ctx.R0 << 1) + ctx.R1;
                    ctx.R5 = 0u;
                    ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 3710442792u);
                    // Codes up to 3 keep the camera on the menu's own entity. Larger codes name
                    // entity slot code−4: code 6 gives slot 2, read from *DungeonPointer +
                    // EntityTableOffset + 8.
                    if ((int)ctx.R2 <= 3) {
                        Fetch();
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = ctx.R10;
                    } else {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 3, 1, 3);
                        ctx.R0 = DungeonPointer;
                        ctx.R1 = Loads.Word(ctx.R0, 8388736u);
                        // For example, code 5 gives (5 − 4) × 4 = 4, the second table entry.
                        ctx.R0 = (ctx.R2 - 4u) << 2;
                        ctx.R2 = EntityTableOffset;
                        ctx.R1 = ctx.R1 + ctx.R2 + ctx.R0;
                        ctx.R4 = Loads.Word(ctx.R1, 0u);
                        Fetch();
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = 0u;
                    // The chosen entity stays in R4 for both camera calls.
                    if (!Call(Funcs.TryPointCameraToMonster, 134610928u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // ChangeDungeonCameraPos gets the address 4 bytes into the chosen entity, with
                    // 0, 1 and 1 as its other arguments.
                    ctx.R0 = ctx.R4 + 4u;
                    ctx.R1 = 0u;
                    ctx.R2 = 1u;
                    ctx.R3 = 1u;
                    if (!Call(Funcs.ChangeDungeonCameraPos, 134610940u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 0);
                    // The window bytes at +41, +42, +43 and +44 act as extra confirm, cancel,
                    // right and left triggers beside the InputState bits. R7 keeps the +43 address
                    // for the right test.
                    ctx.R6 = MenuWindow;
                    ctx.R7 = ctx.R6 + 43u;

                    // Per-frame input loop. Each pass draws the cursor sprite and runs one frame
                    // of dungeon actions with 20 before any input is tested.
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        Poll();
                        ctx.R0 = ctx.R6;
                        if (!Call(Funcs.AddMenuCursorSprite, 134610952u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 20u;
                        // Input is read only after this frame has run, so each test sees the state
                        // for the current frame.
                        if (!Call(Funcs.DungeonRunFrameActions, 134610958u)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R1 = Loads.Word(ctx.R13 + 212u, 3489714176u);
                        // With flag 212 set the loop does not wait for input. After one frame it
                        // calls sub_8060890 on entity+4 and leaves with R9 = 1.
                        if (ctx.R1 != 0u) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Fetch();
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R10 + 4u;
                            if (!Call(Funcs.sub_8060890, 134611452u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 1u;
                            ctx.R9 = ctx.R0;
                            break;
                        }
                        Fetch();

                        // Left and right turn the page
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        // Paging is offered only with more than one entry. R1 keeps the
                        // InputState+2 halfword so the right test can reuse it.
                        ctx.R4 = EntryCount;
                        ctx.R0 = Loads.Word(ctx.R4, 3711360310u);
                        if ((int)ctx.R0 <= 1) {
                            Fetch();
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = InputState;
                            ctx.R1 = Loads.Halfword(ctx.R0 + 2u, 1074282504u);
                            ctx.R0 = 32u & ctx.R1;
                            // Left comes from bit 32 of InputState+2 or from a nonzero byte at
                            // MenuWindow+44; right is checked only when left is absent.
                            bool left = ctx.R0 != 0u;
                            if (left) {
                                Fetch();
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = Memory.Read8(ctx.R6 + 44u, 3490959379u);
                                left = ctx.R0 != 0u;
                                if (!left) {
                                    Fetch();
                                }
                            }
                            bool pageChanged = left;
                            if (left) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 0u;
                                if (!Call(Funcs.PlayDungeonCursorSE, 134611002u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                // Adding 0xFFFFFFFF subtracts one from the page.
                                ctx.R2 = 0xFFFFFFFFu;
                                ctx.R8 += ctx.R2;
                                ctx.R5 = ctx.R8;
                                // Going below 0 wraps to count−1, so with 3 pages page 0 turns to
                                // page 2.
                                if ((int)ctx.R5 >= 0) {
                                    Fetch();
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R0 = Loads.Word(ctx.R4, 1182811776u) - 1u;
                                    ctx.R8 = ctx.R0;
                                    Fetch();
                                }
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // Right comes from bit 16 of InputState+2 or from the byte at
                                // MenuWindow+43.
                                ctx.R0 = 16u & ctx.R1;
                                bool right = ctx.R0 != 0u;
                                if (right) {
                                    Fetch();
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R7, 3490762768u);
                                    right = ctx.R0 != 0u;
                                    if (!right) {
                                        Fetch();
                                    }
                                }
                                if (right) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = 0u;
                                    if (!Call(Funcs.PlayDungeonCursorSE, 134611056u)) return;
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R2 = 1u;
                                    // Reaching the count wraps to page 0, so with 3 pages page 2
                                    // turns to page 0.
                                    ctx.R8 += ctx.R2;
                                    ctx.R0 = Loads.Word(ctx.R4, 3506557185u);
                                    if (ctx.R8 != ctx.R0) {
                                        Fetch();
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        ctx.R5 = 0u;
                                        ctx.R8 = ctx.R5;
                                    }
                                    pageChanged = true;
                                }
                            }
                            // A page turn stores flag 212 as the cursor row, which is always 0
                            // here because a set flag leaves the loop earlier. It breaks with R9
                            // still 0, so the outer loop reprints the new page.
                            if (pageChanged) {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
                                ctx.R0 = Loads.Word(ctx.R13 + 212u, 1611161608u);
                                ctx.R1 = CursorIndex;
                                Memory.Write32(ctx.R1, ctx.R0);
                                Fetch();
                                break;
                            }
                        }

                        // Down and up move the cursor
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = InputState;
                        ctx.R1 = Loads.Halfword(ctx.R0 + 4u, 1074282504u);
                        // Bit 128 of InputState+4 moves the cursor down, and bit 64 in the next
                        // block moves it up. Each move happens only when sub_8060860 for the
                        // current page returns a nonzero low byte, and it plays cursor sound 1.
                        ctx.R0 = 128u & ctx.R1;
                        if (ctx.R0 == 0u) {
                            Fetch();
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R8;
                            // sub_8060860 gets the page in R8.
                            if (!Call(Funcs.sub_8060860, 134611102u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 <<= 24;
                            if (ctx.R0 == 0u) {
                                Fetch();
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 1u;
                                if (!Call(Funcs.PlayDungeonCursorSE, 134611114u)) return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                                ctx.R0 = MenuWindow;
                                ctx.R1 = 1u;
                                if (!Call(Funcs.MoveMenuCursorDownWrapAround, 134611122u)) return;
                            }
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = InputState;
                        ctx.R1 = Loads.Halfword(ctx.R0 + 4u, 1074282504u);
                        ctx.R0 = 64u & ctx.R1;
                        if (ctx.R0 == 0u) {
                            Fetch();
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R8;
                            if (!Call(Funcs.sub_8060860, 134611140u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 <<= 24;
                            if (ctx.R0 == 0u) {
                                Fetch();
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 1u;
                                if (!Call(Funcs.PlayDungeonCursorSE, 134611152u)) return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                                ctx.R0 = MenuWindow;
                                ctx.R1 = 1u;
                                if (!Call(Funcs.MoveMenuCursorUpWrapAround, 134611160u)) return;
                            }
                        }

                        // Select rebuilds the bag page list
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                        ctx.R0 = InputState;
                        // Select is bit 4 of InputState+2. R2 is left holding InputState so the
                        // confirm test below can read through it.
                        ctx.R2 = Loads.Halfword(ctx.R0 + 2u, 1074872337u);
                        ctx.R1 = 4u & ctx.R2;
                        ctx.R2 = ctx.R0;
                        if (ctx.R1 == 0u) {
                            Fetch();
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                            ctx.R4 = EntryList;
                            ctx.R5 = ctx.R8;
                            ctx.R0 = (ctx.R5 << 1) + ctx.R4;
                            ctx.R1 = 0u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3696548948u);
                            // Only page codes of 1 or less start a rebuild. Other codes fall
                            // through to the confirm test in the same frame.
                            if ((int)ctx.R0 > 1) {
                                Fetch();
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                // R7 = 1 marks the list as changed until the comparison below
                                // shows otherwise.
                                ctx.R7 = 1u;
                                // Sound id 153 << 1 = 306.
                                ctx.R0 = 153u << 1;
                                if (!Call(Funcs.PlaySoundEffect, 134611200u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Item clean-up runs before the new list is built, so the rebuilt
                                // list reflects it.
                                if (!Call(Funcs.ClearUnpaidFlagFromAllItems, 134611204u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                if (!Call(Funcs.ConvertMoneyItemToMoney, 134611208u)) return;
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 4, 3, 2);
                                ctx.R0 = 0u;
                                ctx.R2 = CursorIndex;
                                Memory.Write32(ctx.R2, ctx.R0);
                                ctx.R5 = ctx.R10;
                                Memory.Write32(ctx.R13, ctx.R5);
                                // Builds a fresh list into the scratch buffer at sp+104 with the
                                // same flags and fifth argument as the first build. R3 keeps the
                                // new count.
                                ctx.R0 = ctx.R13 + 104u;
                                ctx.R1 = Loads.Word(ctx.R13 + 212u, 2604112695u);
                                ctx.R2 = Loads.Word(ctx.R13 + 208u, 4026593280u);
                                ctx.R3 = Loads.Word(ctx.R13 + 220u, 4263771683u);
                                if (!Call(Funcs.sub_8060D64, 134611230u)) return;
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                // A different count counts as changed without comparing entries.
                                ctx.R3 = ctx.R0;
                                ctx.R0 = Loads.Word(EntryCount, 3508392221u);
                                if (ctx.R0 != ctx.R3) {
                                    Fetch();
                                } else {
                                    // Same length: keep the page if every entry is unchanged
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R6 = 0u;
                                    if ((int)ctx.R6 >= (int)ctx.R3) {
                                        Fetch();
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        ctx.R2 = ctx.R13 + 104u;
                                        Fetch();
                                        while (true) {
                                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                                            ctx.R0 = 0u;
                                            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 1600151392u);
                                            ctx.R5 = 0u;
                                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 3505705204u);
                                            // The first mismatch stops the loop with R6 below R3,
                                            // which keeps R7 = 1.
                                            if (ctx.R1 != ctx.R0) {
                                                break;
                                            }
                                            Fetch();
                                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                            Poll();
                                            ctx.R4 += 2u;
                                            ctx.R2 += 2u;
                                            ctx.R6 += 1u;
                                            if ((int)ctx.R6 >= (int)ctx.R3) {
                                                Fetch();
                                                break;
                                            }
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // R6 reaching R3 means every entry matched.
                                    if (ctx.R6 != ctx.R3) {
                                        Fetch();
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R7 = 0u;
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Unchanged list: leaves with R9 = 0, so the page is kept and
                                // redrawn, though CursorIndex was already set to 0 above.
                                if (ctx.R7 == 0u) {
                                    Fetch();
                                    break;
                                }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 1, 3, 1);
                                // Changed list: the page and cursor go to 0, and the new count is
                                // stored before copying because the copy loop reads EntryCount as
                                // its bound on each step.
                                ctx.R0 = 0u;
                                ctx.R8 = ctx.R0;
                                ctx.R1 = CursorIndex;
                                Memory.Write32(ctx.R1, ctx.R0);
                                ctx.R0 = EntryCount;
                                Memory.Write32(ctx.R0, ctx.R3);
                                ctx.R6 = 0u;
                                ctx.R5 = ctx.R0;
                                // A new count of 0 leaves EntryList as it was, while EntryCount
                                // now reads 0.
                                if ((int)ctx.R6 >= (int)ctx.R3) {
                                    Fetch();
                                    break;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 0, 0, 1);
                                ctx.R3 = ctx.R5;
                                ctx.R1 = ctx.R13 + 104u;
                                ctx.R2 = EntryList;
                                // Copies halfwords from sp+104 into EntryList; a count of 3 copies
                                // 6 bytes. Both the rebuild and the no-change path leave with R9 =
                                // 0.
                                while (true) {
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                                    Poll();
                                    ctx.R0 = Loads.Halfword(ctx.R1, 822227202u);
                                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                                    ctx.R1 += 2u;
                                    ctx.R2 += 2u;
                                    ctx.R6 += 1u;
                                    // R3 holds the address of EntryCount here, not the count.
                                    ctx.R0 = Loads.Word(ctx.R3, 3690454007u);
                                    if ((int)ctx.R6 >= (int)ctx.R0) {
                                        break;
                                    }
                                    Fetch();
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Fetch();
                                break;
                            }
                        }

                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // R2 is InputState on every path that reaches this line. Confirm is bit 1
                        // of InputState+2 or a nonzero byte at MenuWindow+41.
                        ctx.R1 = Loads.Halfword(ctx.R2 + 2u, 1074282504u);
                        ctx.R0 = 1u & ctx.R1;
                        bool confirm = ctx.R0 != 0u;
                        if (confirm) {
                            Fetch();
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                            // From here R2 is MenuWindow, so the cancel test further down reads
                            // MenuWindow+42 through it.
                            ctx.R2 = MenuWindow;
                            ctx.R0 = Memory.Read8(ctx.R2 + 41u, 3490369546u);
                            confirm = ctx.R0 != 0u;
                            if (!confirm) {
                                Fetch();
                            }
                        }
                        if (confirm) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Confirm calls sub_8060890 on entity+4 and leaves with R9 = 1, the
                            // same exit as flag 212.
                            if (!Call(Funcs.PlayDungeonConfirmationSE, 134611386u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R10 + 4u;
                            if (!Call(Funcs.sub_8060890, 134611394u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R2 = 1u;
                            ctx.R9 = ctx.R2;
                            Fetch();
                            break;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Bit 8 of the same halfword plays the start sound, calls sub_8060890 and
                        // leaves with R9 = 3.
                        ctx.R0 = 8u & ctx.R1;
                        if (ctx.R0 != 0u) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Fetch();
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Poll();
                            if (!Call(Funcs.PlayDungeonStartButtonSE, 134610888u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R10 + 4u;
                            if (!Call(Funcs.sub_8060890, 134610896u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R5 = 3u;
                            ctx.R9 = ctx.R5;
                            Fetch();
                            break;
                        }
                        Fetch();

                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Cancel is bit 2 or the byte at MenuWindow+42. It leaves with R9 = 2 and
                        // without calling sub_8060890.
                        ctx.R0 = 2u & ctx.R1;
                        bool cancel = ctx.R0 != 0u;
                        if (!cancel) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R2 + 42u, 3506491648u);
                            cancel = ctx.R0 != 0u;
                        }
                        if (cancel) {
                            Fetch();
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            if (!Call(Funcs.PlayDungeonCancelSE, 134611438u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R5 = 2u;
                            ctx.R9 = ctx.R5;
                            Fetch();
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Fetch();
                    }

                    // One more cursor-sprite frame runs after any exit from the input loop.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R4 = MenuWindow;
                    ctx.R0 = ctx.R4;
                    if (!Call(Funcs.AddMenuCursorSprite, 134611464u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 20u;
                    if (!Call(Funcs.DungeonRunFrameActions, 134611470u)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                    ctx.R1 = EntryList;
                    ctx.R2 = 30u;
                    // Indexes EntryList again by the halfword at MenuWindow+30.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 406853696u);
                    ctx.R0 = (ctx.R0 << 1) + ctx.R1;
                    ctx.R5 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R5, 3691568136u);
                    if ((int)ctx.R0 > 1) {
                        Fetch();
                    } else {
                        // Bag page with an empty bag closes the menu
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
                        // Only the first bag entry's bit 0 is checked. When it is clear R9 becomes
                        // 2, replacing whatever the input loop chose, even a confirm.
                        ctx.R0 = Loads.Word(ItemsPointer, 536944641u);
                        ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                        ctx.R0 = 1u & ctx.R1;
                        if (ctx.R0 != 0u) {
                            Fetch();
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 2u;
                            ctx.R9 = ctx.R0;
                        }
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R9;
                    // R9 = 2 calls sub_803EAF0(0, 0) and leaves the outer loop with 1 as the
                    // result.
                    if (ctx.R1 == 2u) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Fetch();
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        Poll();
                        ctx.R0 = 0u;
                        ctx.R1 = 0u;
                        if (!Call(Funcs.sub_803EAF0, 134610520u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 1u;
                        ctx.R9 = ctx.R0;
                        Fetch();
                        break;
                    }
                    Fetch();
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R9 = 0, left by a page turn or a rebuild, goes back to redraw.
                    if (ctx.R1 == 0u) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Fetch();
                        continue;
                    }
                    Fetch();
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Only R9 = 3 reaches this branch; R9 = 1 goes to the else part.
                    if (ctx.R1 == 3u) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Fetch();
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        Poll();
                        // R9 = 3 calls SetMonsterActionFields on the cached pointer plus 68 with
                        // 12.
                        ctx.R0 = Loads.Word(ctx.R13 + 224u, 554443020u) + 68u;
                        ctx.R1 = 12u;
                        if (!Call(Funcs.SetMonsterActionFields, 134610536u)) return;
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 1, 1, 5, 1);
                        ctx.R0 = ActionData;
                        // The two words at ActionData, 8 bytes, are copied to the cached pointer
                        // plus 72..79, and then the common exit returns 0.
                        ctx.R1 = Loads.Word(ctx.R0 + 4u, 2587400760u);
                        ctx.R0 = Loads.Word(ctx.R0, 1687184528u);
                        ctx.R2 = Loads.Word(ctx.R13 + 224u, 1691444433u);
                        Memory.Write32(ctx.R2 + 72u, ctx.R0);
                        Memory.Write32(ctx.R2 + 76u, ctx.R1);
                        Fetch();
                    } else {
                        Fetch();
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 3, 2);
                        // R9 = 1: the signed row at MenuWindow+24 becomes CursorIndex. Flag 216
                        // then chooses between the action submenu (clear) and a direct copy of
                        // ActionData to the cached pointer plus 80 (set).
                        ctx.R4 = MenuWindow;
                        ctx.R2 = 24u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1613258792u);
                        ctx.R5 = CursorIndex;
                        Memory.Write32(ctx.R5, ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R13 + 216u, 3489714176u);
                        if (ctx.R0 == 0u) {
                            Fetch();

                            // Action submenu for the chosen item
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R10;
                            // Submenu setup: actions are set for the entity, then sub_8060800 gets
                            // the out-buffer sp+200 and the index from MenuWindow+30.
                            if (!Call(Funcs.SetSubMenuActions, 134611550u)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R2 = 30u;
                            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4026593280u);
                            ctx.R0 = ctx.R13 + 200u;
                            if (!Call(Funcs.sub_8060800, 134611560u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R13 + 8u;
                            ctx.R1 = 22u;
                            // The sub window is created from the layout at sp+8, with 22 as its
                            // second argument.
                            if (!Call(Funcs.CreateDungeonMenuSubWindow, 134611568u)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                            ctx.R6 = InputState;
                            ctx.R7 = ctx.R4 + 42u;
                            bool chosen = false;
                            // Submenu loop. Up and down are not gated by sub_8060840-style checks
                            // here; they move the cursor whenever bits 64 or 128 of InputState+4
                            // are set.
                            while (true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                Poll();
                                ctx.R0 = ctx.R4;
                                if (!Call(Funcs.AddMenuCursorSprite, 134611580u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 20u;
                                if (!Call(Funcs.DungeonRunFrameActions, 134611586u)) return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                // R6 is InputState and R4 is MenuWindow throughout this loop.
                                ctx.R1 = Loads.Halfword(ctx.R6 + 4u, 1074282504u);
                                ctx.R0 = 128u & ctx.R1;
                                if (ctx.R0 == 0u) {
                                    Fetch();
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = 1u;
                                    if (!Call(Funcs.PlayDungeonCursorSE, 134611602u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R4;
                                    ctx.R1 = 1u;
                                    if (!Call(Funcs.MoveMenuCursorDownWrapAround, 134611610u)) return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R1 = Loads.Halfword(ctx.R6 + 4u, 1074282504u);
                                ctx.R0 = 64u & ctx.R1;
                                if (ctx.R0 == 0u) {
                                    Fetch();
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = 1u;
                                    if (!Call(Funcs.PlayDungeonCursorSE, 134611626u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R4;
                                    ctx.R1 = 1u;
                                    if (!Call(Funcs.MoveMenuCursorUpWrapAround, 134611634u)) return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                // Select is bit 1 of InputState+2 or the byte at MenuWindow+41.
                                ctx.R1 = Loads.Halfword(ctx.R6 + 2u, 1074282504u);
                                ctx.R0 = 1u & ctx.R1;
                                bool select = ctx.R0 != 0u;
                                if (select) {
                                    Fetch();
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R4 + 41u, 3490304009u);
                                    select = ctx.R0 != 0u;
                                    if (!select) {
                                        Fetch();
                                    }
                                }
                                if (select) {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                    ctx.R5 = 24u;
                                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 4265082423u);
                                    // CanSubMenuItemBeChosen gets the row at MenuWindow+24. A
                                    // rejected choice plays the cancel sound and the loop goes on
                                    // to the cancel test without ending.
                                    if (!Call(Funcs.CanSubMenuItemBeChosen, 134611662u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 <<= 24;
                                    if (ctx.R0 != 0u) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Fetch();
                                        chosen = true;
                                        break;
                                    }
                                    Fetch();
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    if (!Call(Funcs.PlayDungeonCancelSE, 134611674u)) return;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R1 = Loads.Halfword(ctx.R6 + 2u, 1074282504u);
                                ctx.R0 = 2u & ctx.R1;
                                // Cancel is bit 2 or the byte at MenuWindow+42 (through R7), and
                                // ends the loop with chosen false.
                                if (ctx.R0 != 0u) {
                                    Fetch();
                                    break;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Memory.Read8(ctx.R7, 3502624965u);
                                if (ctx.R0 != 0u) {
                                    break;
                                }
                                Fetch();
                            }
                            // Chosen: ChosenSubMenuToAction gets the cached pointer plus 68 and R0
                            // = 0. Cancelled: R0 = 1. R0 then becomes R9.
                            if (chosen) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Poll();
                                if (!Call(Funcs.PlayDungeonConfirmationSE, 134610906u)) return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R0 = Loads.Word(ctx.R13 + 224u, 4026593280u) + 68u;
                                if (!Call(Funcs.ChosenSubMenuToAction, 134610914u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R0 = 0u;
                                Fetch();
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                if (!Call(Funcs.PlayDungeonCancelSE, 134611694u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R0 = 1u;
                            }

                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                            ctx.R9 = ctx.R0;
                            ctx.R0 = MenuWindow;
                            if (!Call(Funcs.AddMenuCursorSprite, 134611704u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 20u;
                            if (!Call(Funcs.DungeonRunFrameActions, 134611710u)) return;
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 2, 2, 1);
                            // Clears the byte at *DungeonPointer + MenuFlagOffset before acting on
                            // the result.
                            ctx.R0 = Loads.Word(DungeonPointer, 406853696u);
                            ctx.R1 = MenuFlagOffset;
                            ctx.R0 += ctx.R1;
                            ctx.R1 = 0u;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                            ctx.R2 = ctx.R9;
                            // A cancelled submenu goes back to the item list unless flag 212 is
                            // set; in that case it goes on as if an item had been chosen.
                            if (ctx.R2 != 1u) {
                                Fetch();
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R5 = Loads.Word(ctx.R13 + 212u, 3506491648u);
                                if (ctx.R5 != 0u) {
                                    Fetch();
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Fetch();
                                    continue;
                                }
                            }

                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                            // The action id is the halfword at the cached pointer plus 68. (id −
                            // 55) masked to 16 bits is at most 1 only for 55 and 56, since 54
                            // gives 0xFFFF. Ids 55, 56 and 62 store a byte at offset 72.
                            ctx.R0 = Loads.Word(ctx.R13 + 224u, 2281801729u) + 68u;
                            ctx.R1 = Loads.Halfword(ctx.R0, 943142967u);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = (ctx.R0 - 55u) & 0xFFFFu;
                            bool storeItem = ctx.R0 <= 1u;
                            if (storeItem) {
                                Fetch();
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R1;
                                storeItem = ctx.R0 == 62u;
                                if (!storeItem) {
                                    Fetch();
                                }
                            }
                            if (storeItem) {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 1, 2);
                                // The byte at ActionData minus 144, kept as a byte: 150 gives 6
                                // and 10 gives 122.
                                ctx.R0 = Memory.Read8(ActionData, 2570623288u) - 144u;
                                ctx.R1 = Loads.Word(ctx.R13 + 224u, 1879601160u) + 72u;
                                Memory.Write8(ctx.R1, (byte)ctx.R0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // R0 holds the id again here, copied from R1 above. Ids other than
                                // 54 call sub_803EAF0 here and break out directly with R9 = 0, so
                                // the common call further down is skipped.
                                if (ctx.R0 != 54u) {
                                    Fetch();
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = 0u;
                                    ctx.R1 = 0u;
                                    if (!Call(Funcs.sub_803EAF0, 134611864u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R1 = 0u;
                                    ctx.R9 = ctx.R1;
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R13 + 204u;
                                ctx.R1 = 2u;
                                // Id 54 calls ShowDungeonToWhichMonMenu with buffer sp+204 and 2.
                                // A zero result calls sub_803EAF0, sets the leader's action to
                                // nothing and redraws the item list.
                                if (!Call(Funcs.ShowDungeonToWhichMonMenu, 134611832u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R1 = ctx.R13 + 204u;
                                if (ctx.R0 == 0u) {
                                    Fetch();
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = 0u;
                                    ctx.R1 = 0u;
                                    if (!Call(Funcs.sub_803EAF0, 134611848u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = 1u;
                                    if (!Call(Funcs.SetLeaderActionToNothing, 134611854u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Fetch();
                                    continue;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Fetch();
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
                                Poll();
                                // R1 was set to sp+204 before the branch, so this reads the word
                                // there and stores its low byte at the cached pointer plus 80.
                                ctx.R1 = Loads.Word(ctx.R1, 810561616u);
                                ctx.R0 = Loads.Word(ctx.R13 + 224u, 1879142401u) + 80u;
                                Memory.Write8(ctx.R0, (byte)ctx.R1);
                                Fetch();
                            }
                            // Common end of a committed submenu action: sub_803EAF0(0, 0), then R9
                            // = 0 as the result.
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                            ctx.R1 = 0u;
                            if (!Call(Funcs.sub_803EAF0, 134611780u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                            ctx.R9 = ctx.R0;
                            Fetch();
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Fetch();
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 1, 0, 5, 1);
                        Poll();
                        // Flag 216 set: the 8 bytes at ActionData go to the cached pointer plus
                        // 80..87 without a submenu.
                        ctx.R0 = ActionData;
                        ctx.R1 = Loads.Word(ctx.R0 + 4u, 2587400760u);
                        ctx.R0 = Loads.Word(ctx.R0, 1695573264u);
                        ctx.R2 = Loads.Word(ctx.R13 + 224u, 1699833169u);
                        Memory.Write32(ctx.R2 + 80u, ctx.R0);
                        Memory.Write32(ctx.R2 + 84u, ctx.R1);
                    }
                    // Shared exit for R9 = 3 and the flag-216 path. It calls sub_803EAF0(0, 0) and
                    // sets R9 = 0, so the menu returns 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.R1 = 0u;
                    if (!Call(Funcs.sub_803EAF0, 134610576u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = 0u;
                    ctx.R9 = ctx.R5;
                    Fetch();
                    break;
                }

                // On leaving the menu, the byte at *DungeonPointer + MenuFlagOffset is cleared
                // again. The method then waits 2 frames before and after sub_804AA60, passing 97
                // as the second argument each time.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 2, 2, 1);
                ctx.R0 = Loads.Word(DungeonPointer, 411048064u);
                ctx.R2 = MenuFlagOffset;
                ctx.R0 += ctx.R2;
                ctx.R1 = 0u;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = 2u;
                ctx.R1 = 97u;
                if (!Call(Funcs.DungeonWaitFrames_Async, 134611888u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (!Call(Funcs.sub_804AA60, 134611892u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 2u;
                ctx.R1 = 97u;
                if (!Call(Funcs.DungeonWaitFrames_Async, 134611900u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R0 = R9: 1 after a cancel or an empty-bag close, 0 after an action was set.
                ctx.R0 = ctx.R9;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 += 228u;
            frame = ctx.R13;
            // After the 228 bytes of locals are dropped, the three words popped first are the
            // saved R8–R10, moved back through R3–R5.
            ctx.R3 = Memory.Read32(frame, 1184974497u);
            ctx.R4 = Memory.Read32(frame + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(frame + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            frame = ctx.R13;
            // Then R4–R7 from the first push.
            ctx.R4 = Memory.Read32(frame, 1191724808u);
            ctx.R5 = Memory.Read32(frame + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(frame + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(frame + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame + 16u;
            frame = ctx.R13;
            // The saved link value is popped into R1. R0 is not touched, so the result survives.
            ctx.R1 = Memory.Read32(frame, 0u);
            ctx.R13 = frame + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the caller's return address just returns to the C# caller.
            // Otherwise, a target in the 1634-byte range starting at 134610294 raises JumpError,
            // and any other target goes to Recomp.IndirectJump.
            if ((target & 4294967294u) != returnTarget) {
                if ((target & 4294967294u) - 134610294u < 1634u) {
                    throw Recomp.JumpError("ShowDungeonItemsMenu", 134611916u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
