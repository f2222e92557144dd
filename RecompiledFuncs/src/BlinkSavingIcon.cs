/*
 * Five routines share one register context; each pushes the registers it uses, adds to Cycles as
 * it goes, lets HandleEvents run whenever Cycles reaches NextEvent, and ends by popping a return
 * target that it compares with the incoming R14. BlinkSavingIcon rewrites the four halfwords of
 * the first OAM entry from a frame counter it increments. sub_800533C sets a shared VRAM cursor
 * word and calls AddAxSprite once per sprite record. RegisterSpriteParts_80052BC appends 12-byte
 * entries to a queue, reading and advancing that same cursor word. sub_8005304 walks the queue
 * from its base up to the stored end pointer and passes each entry to CpuCopy or CpuClear, and
 * WM2_Update_Seeya calls a helper and sets world-map state 5 when it returns zero.
 */
using System;
using System.Runtime;
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {

    public static partial class Original {

        // Toggles the save icon sprite in OAM every 16 frames.
        public static void BlinkSavingIcon(RecompContext ctx) {
            // R14 with bit 0 cleared is the value the final pop is checked against; bit 0 only
            // marks Thumb state.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Cycles += 2 + ROMFetch(6, 3, 3, 1, 1);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4 and R14 as one 8-byte frame, R4 at the lower word, matching the pop order
            // at the end; R13 is lowered only after both writes.
            uint stack = ctx.R13;
            uint frame = stack - 8u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R14);
            Cycles -= SequentialSaving(frame, 2);
            ctx.R13 = stack - 8u;
            // 224 << 19 is 0x07000000, the start of OAM, and both branches write from this
            // halfword upward.
            ctx.R2 = 224u;
            ctx.R2 = ctx.R2 << 19;
            ctx.R0 = 0x02025698u;
            // R3 keeps the counter value read before the increment, and that old value is what
            // gets tested.
            ctx.R1 = Word(ctx.R0, 822161665u);
            ctx.R3 = ctx.R1;
            ctx.R1 = ctx.R1 + 1u;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = 16u;
            // Bit 4 of the old counter picks the branch: values 0 to 15 show the icon, 16 to 31
            // hide it, and the pattern repeats every 32 calls.
            ctx.R3 = ctx.R3 & ctx.R0;
            ctx.Z = ctx.R3 == 0u;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += 5 + ROMFetch(5, 6, 5, 3, 3);
                ctx.R1 = 0x02025694u;
                // Attribute 0 is copied as stored from the halfword 2 bytes past the second fixed
                // word.
                ctx.R0 = Halfword(ctx.R1 + 2u, 1242122761u);
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R2 = 0x07000002u;
                // 128 << 7 is 0x4000, which is added (not ORed) to the stored halfword to form
                // attribute 1; for example a stored 100 becomes 16484.
                ctx.R4 = 128u;
                ctx.R4 = ctx.R4 << 7;
                ctx.R0 = ctx.R4;
                ctx.R1 = Halfword(ctx.R1, 2148565008u);
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R2 = ctx.R2 + 2u;
                // Attribute 2 is the fixed 62460 in both branches.
                ctx.R1 = 62460u;
                ctx.R0 = ctx.R1;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                // Moves on to the fourth halfword with a flag-setting add, so N, Z, C and V still
                // hold this add's result when the method returns.
                uint address = ctx.R2;
                uint next = address + 2u;
                ctx.N = (int)next < 0;
                ctx.Z = next == 0u;
                ctx.C = next < address;
                ctx.V = (int)((address ^ next) & (2u ^ next)) < 0;
                ctx.R2 = next;
                // R3 is zero here because the tested bit was clear, so the fourth halfword is
                // cleared.
                Memory.Write16(ctx.R2, (ushort)ctx.R3);
            } else {
                Cycles += 1 + ROMFetch(6, 5, 5, 0, 1);
                // A Y value of 160 is the first row below the 160-line screen, so the icon goes
                // out of view while attributes 1 and 2 are still written.
                ctx.R0 = 160u;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R2 = ctx.R2 + 2u;
                ctx.R1 = 128u;
                ctx.R1 = ctx.R1 << 7;
                ctx.R0 = ctx.R1;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R2 = ctx.R2 + 2u;
                ctx.R4 = 62460u;
                ctx.R0 = ctx.R4;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                uint address = ctx.R2;
                uint next = address + 2u;
                ctx.C = next < address;
                ctx.V = (int)((address ^ next) & (2u ^ next)) < 0;
                ctx.R2 = next;
                // N and Z mirror the move of zero into R0, which then clears the fourth halfword
                // as the other branch does.
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint savedTop = ctx.R13;
            ctx.R4 = Memory.Read32(savedTop, 1191200512u);
            ctx.R13 = savedTop + 4u;
            uint linkSlot = ctx.R13;
            ctx.R0 = Memory.Read32(linkSlot, 0u);
            ctx.R13 = linkSlot + 4u;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the caller's return address just returns. A target inside this
            // routine (start + 2, up to 114 bytes, tested with one unsigned subtraction that wraps
            // for lower addresses) throws JumpError. Any other target goes through IndirectJump.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 0x0800524Au < 114u) {
                    throw JumpError("BlinkSavingIcon", 0x080052ACu, target);
                }
                IndirectJump(ctx, target);
            }
        }

        // Appends the entries of a zero-terminated part list to the sprite transfer queue.
        public static void RegisterSpriteParts_80052BC(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            uint frame = stack - 16u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R14);
            Cycles -= SequentialSaving(frame, 4);
            ctx.R13 = stack - 16u;
            // R3 walks the part list in 8-byte steps. Word 0 of each part is copied into the
            // queue, and word 4 serves both as the list terminator and as the amount the cursor
            // advances.
            ctx.R3 = ctx.R0;
            // An empty list, where the first part's second word is zero, returns without touching
            // the queue or the cursor.
            ctx.R0 = Word(ctx.R3 + 4u, 3491090453u);
            uint firstSize = ctx.R0;
            uint firstDifference = firstSize - 0u;
            ctx.N = (int)firstDifference < 0;
            ctx.Z = firstDifference == 0u;
            ctx.C = firstSize >= 0u;
            ctx.V = (int)((firstSize ^ 0u) & (firstSize ^ firstDifference)) < 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 3 + ROMFetch(3, 3, 0, 2, 1);
                // R5 holds the address of the queue end pointer and R4 the address of the cursor
                // word that sub_800533C sets. R6 is the same address used as a numeric limit, so
                // queue slots must lie below the cursor word.
                ctx.R5 = 0x0203B074u;
                ctx.R6 = 0x02026E30u;
                ctx.R4 = 0x02026E30u;
                while (true) {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // The loop stops once the end pointer has reached the limit (unsigned compare,
                    // carry set), so parts beyond capacity are dropped and leave the cursor
                    // unchanged.
                    ctx.R2 = Word(ctx.R5, 3524252175u);
                    uint queueEnd = ctx.R2;
                    uint queueLimit = ctx.R6;
                    uint room = queueEnd - queueLimit;
                    ctx.N = (int)room < 0;
                    ctx.Z = room == 0u;
                    ctx.C = queueEnd >= queueLimit;
                    ctx.V = (int)((queueEnd ^ queueLimit) & (queueEnd ^ room)) < 0;
                    if (ctx.C) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += 5 + ROMFetch(2, 2, 4, 6, 2);
                    // Entry layout: word 0 is the part's second word, word 4 is the part's first
                    // word, and word 8 is the current cursor.
                    ctx.R0 = Word(ctx.R3 + 4u, 1746429976u);
                    Memory.Write32(ctx.R2, ctx.R0);
                    ctx.R0 = Word(ctx.R3, 1747019809u);
                    Memory.Write32(ctx.R2 + 4u, ctx.R0);
                    ctx.R1 = Word(ctx.R4, 1750624344u);
                    Memory.Write32(ctx.R2 + 8u, ctx.R1);
                    // The cursor moves by the part's second word, so consecutive parts get
                    // back-to-back regions; a cursor of 0x06010040 and a part value of 0x80 leaves
                    // 0x060100C0 for the next part.
                    ctx.R0 = Word(ctx.R3 + 4u, 1612800033u);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    Memory.Write32(ctx.R4, ctx.R1);
                    // The end pointer advances by one 12-byte entry.
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 12u;
                    Memory.Write32(ctx.R5, ctx.R0);
                    // The next part is 8 bytes on, and a zero second word ends the list after at
                    // least one entry has been queued.
                    ctx.R3 = ctx.R3 + 8u;
                    ctx.R0 = Word(ctx.R3 + 4u, 3521958380u);
                    uint nextSize = ctx.R0;
                    uint nextDifference = nextSize - 0u;
                    ctx.N = (int)nextDifference < 0;
                    ctx.Z = nextDifference == 0u;
                    ctx.C = nextSize >= 0u;
                    ctx.V = (int)((nextSize ^ 0u) & (nextSize ^ nextDifference)) < 0;
                    if (ctx.Z) {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint savedTop = ctx.R13;
            // Pops R4 to R6 in push order, then the saved R14 into R0 as the jump target.
            ctx.R4 = Memory.Read32(savedTop, 1191200512u);
            ctx.R5 = Memory.Read32(savedTop + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(savedTop + 8u, 1191200512u);
            Cycles -= SequentialSaving(savedTop, 3);
            ctx.R13 = savedTop + 12u;
            uint linkSlot = ctx.R13;
            ctx.R0 = Memory.Read32(linkSlot, 2960437364u);
            ctx.R13 = linkSlot + 4u;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // Same return check as the other routines; here the self range is start + 2, up to
                // 70 bytes.
                if ((target & 0xFFFFFFFEu) - 0x080052BEu < 70u) {
                    throw JumpError("RegisterSpriteParts_80052BC", 0x080052F6u, target);
                }
                IndirectJump(ctx, target);
            }
        }

        // Walks the transfer queue and copies each entry, or clears it when its size is zero.
        public static void sub_8005304(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Cycles += 1 + ROMFetch(1, 2, 1, 1, 0);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            uint frame = stack - 8u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R14);
            Cycles -= SequentialSaving(frame, 2);
            ctx.R13 = stack - 8u;
            // R4 starts at the queue base and steps 12 bytes per entry, and the end pointer is
            // reread on every pass.
            ctx.R4 = 0x020266B0u;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            while (true) {
                Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
                ctx.R0 = 0x0203B074u;
                ctx.R0 = Word(ctx.R0, 3555644398u);
                uint entry = ctx.R4;
                uint queueEnd = ctx.R0;
                // Unsigned compare: the walk stops when the entry reaches or passes the end
                // pointer, so a queue whose end pointer equals the base makes no calls.
                uint remaining = entry - queueEnd;
                ctx.N = (int)remaining < 0;
                ctx.Z = remaining == 0u;
                ctx.C = entry >= queueEnd;
                ctx.V = (int)((entry ^ queueEnd) & (entry ^ remaining)) < 0;
                if (ctx.C) {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);

                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // The branch is chosen by the entry's second word (the part's first word), not by
                // word 0.
                ctx.R1 = Word(ctx.R4 + 4u, 3489976324u);
                uint size = ctx.R1;
                uint sizeDifference = size - 0u;
                ctx.N = (int)sizeDifference < 0;
                ctx.Z = sizeDifference == 0u;
                ctx.C = size >= 0u;
                ctx.V = (int)((size ^ 0u) & (size ^ sizeDifference)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
                    // CpuClear gets R0 = word 8 (the cursor value stored for the entry) and R1 =
                    // word 0.
                    ctx.R0 = Word(ctx.R4 + 8u, 4027052039u);
                    ctx.R1 = Word(ctx.R4, 4251909486u);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R14 holds the resume address with bit 0 set, and the same address with bit 0
                    // clear goes to TryResumeAt. If unwinding is under way and cannot resume here,
                    // the method returns at once and skips its pop.
                    ctx.R14 = 0x08005329u;
                    Funcs.CpuClear(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08005328u)) {
                        return;
                    }
                } else {
                    Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
                    // CpuCopy gets R0 = word 8, R1 = word 4 (still held from the test), and R2 =
                    // word 0.
                    ctx.R0 = Word(ctx.R4 + 8u, 4027052039u);
                    ctx.R2 = Word(ctx.R4, 4251188579u);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800531Fu;
                    Funcs.CpuCopy(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0800531Eu)) {
                        return;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 12u;
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint savedTop = ctx.R13;
            ctx.R4 = Memory.Read32(savedTop, 1191200512u);
            ctx.R13 = savedTop + 4u;
            uint linkSlot = ctx.R13;
            ctx.R0 = Memory.Read32(linkSlot, 2960437364u);
            ctx.R13 = linkSlot + 4u;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The self range checked here is start + 2, up to 54 bytes.
                if ((target & 0xFFFFFFFEu) - 0x08005306u < 54u) {
                    throw JumpError("sub_8005304", 0x08005336u, target);
                }
                IndirectJump(ctx, target);
            }
        }

        // Adds every sprite of a list terminated by two 0xFFFF halfwords.
        public static void sub_800533C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Cycles += 6 + ROMFetch(7, 5, 8, 1, 5);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4 to R7 and R14 as five words, R4 lowest.
            uint stack = ctx.R13;
            uint frame = stack - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Cycles -= SequentialSaving(frame, 5);
            ctx.R13 = stack - 20u;
            // Thumb PUSH cannot take R8 directly, so it is copied through R7 into a sixth stack
            // word, and it is popped first at the end.
            ctx.R7 = ctx.R8;
            uint highFrame = ctx.R13;
            Memory.Write32(highFrame - 4u, ctx.R7);
            ctx.R13 = highFrame - 4u;
            // R0 is a table of list pointers, R1 (kept in R8) is a word table indexed by each
            // record's first halfword, R2 (kept in R5) is an object record, and R3 (kept in R7) is
            // passed unchanged to AddAxSprite.
            ctx.R8 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R7 = ctx.R3;
            // After the six pushed words, R13 + 24 is the first stack argument. Shifting left and
            // then right by 24 keeps its low byte, so 0x1FF becomes 0xFF.
            ctx.R1 = Word(ctx.R13 + 24u, 235802126u);
            ctx.R1 = ctx.R1 << 24;
            ctx.R6 = ctx.R1 >> 24;
            ctx.R2 = 24u;
            // R4 = R0[signed halfword at R5 + 24]; for example, index 3 reads the word 12 bytes
            // into the table.
            ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 403249161u);
            ctx.R1 = ctx.R1 << 2;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R4 = Word(ctx.R1, 571744788u);
            // The cursor word read by RegisterSpriteParts_80052BC is set to 0x06010000 plus 32
            // times the signed halfword at R5 + 20, so index 2 gives 0x06010040.
            ctx.R1 = 0x02026E30u;
            ctx.R2 = 20u;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 1241664002u);
            ctx.R0 = ctx.R0 << 5;
            ctx.R2 = 0x06010000u;
            ctx.R0 = ctx.R0 + ctx.R2;
            Memory.Write32(ctx.R1, ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            while (true) {
                Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                // R2 defaults to 0 for each record and gets a table word only when the lookup
                // below runs.
                ctx.R2 = 0u;
                // The list ends only when both halfwords of a record are 0xFFFF. A record whose
                // first halfword alone is 0xFFFF falls through and is added.
                ctx.R1 = Halfword(ctx.R4, 1115767425u);
                ctx.R0 = 65535u;
                ctx.Z = ctx.R1 - ctx.R0 == 0u;
                if (ctx.Z) {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Halfword(ctx.R4 + 2u, 3521696232u);
                    uint second = ctx.R0;
                    uint first = ctx.R1;
                    uint difference = second - first;
                    ctx.N = (int)difference < 0;
                    ctx.Z = difference == 0u;
                    ctx.C = second >= first;
                    ctx.V = (int)((second ^ first) & (second ^ difference)) < 0;
                    if (ctx.Z) {
                        break;
                    }
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);

                Cycles += ROMFetch(2, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // A zero low byte from the stack argument skips the lookup.
                ctx.Z = ctx.R6 == 0u;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0u;
                    // The first halfword is read signed. Negative values, including 0xFFFF as -1,
                    // keep R2 at 0, and any other value indexes R8 in 4-byte steps.
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3674397442u);
                    uint index = ctx.R0;
                    ctx.N = (int)index < 0;
                    ctx.V = false;
                    if (ctx.N != ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + ROMFetch(2, 0, 0, 0, 1);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = ctx.R0 + ctx.R8;
                        ctx.R2 = Word(ctx.R0, 472456233u);
                    }
                }
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                // AddAxSprite receives R0 = record, R1 = object, R2 = looked-up word or 0, and R3
                // = the caller's R3. N and Z reflect R3 from the flag-setting move.
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R5;
                uint attributes = ctx.R7;
                ctx.N = (int)attributes < 0;
                ctx.Z = attributes == 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R3 = attributes;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800538Du;
                Funcs.AddAxSprite(ctx);
                if (IsUnwinding && !TryResumeAt(0x0800538Cu)) {
                    return;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // Sprite records are 10 bytes apart.
                ctx.R4 = ctx.R4 + 10u;
            }
            Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
            // Restores R8 from the extra word before popping R4 to R7, the reverse of the push
            // order.
            uint highTop = ctx.R13;
            ctx.R3 = Memory.Read32(highTop, 3169893616u);
            ctx.R13 = highTop + 4u;
            ctx.R8 = ctx.R3;
            uint savedTop = ctx.R13;
            ctx.R4 = Memory.Read32(savedTop, 1191200512u);
            ctx.R5 = Memory.Read32(savedTop + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(savedTop + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(savedTop + 12u, 1191200512u);
            Cycles -= SequentialSaving(savedTop, 4);
            ctx.R13 = savedTop + 16u;
            uint linkSlot = ctx.R13;
            ctx.R0 = Memory.Read32(linkSlot, uint.MaxValue);
            ctx.R13 = linkSlot + 4u;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The self range checked here is start + 2, up to 110 bytes.
                if ((target & 0xFFFFFFFEu) - 0x0800533Eu < 110u) {
                    throw JumpError("sub_800533C", 0x080053A6u, target);
                }
                IndirectJump(ctx, target);
            }
        }

        // Switches the world map to state 5 once the helper reports zero.
        public static void WM2_Update_Seeya(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R14, then reserves one more 4-byte stack slot whose address becomes the
            // helper's only register argument in R0.
            uint stack = ctx.R13;
            Memory.Write32(stack - 4u, ctx.R14);
            ctx.R13 = stack - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802B62Fu;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x0802B62Eu)) {
                return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // A zero R0 from sub_80144A4 switches state; any other value returns with no change.
            uint result = ctx.R0;
            uint difference = result - 0u;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0u;
            ctx.C = result >= 0u;
            ctx.V = (int)((result ^ 0u) & (result ^ difference)) < 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                // State 5 is passed in R0, and N and Z are those of the flag-setting move of 5.
                ctx.R0 = 5u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802B639u;
                Funcs.WM2_SetState(ctx);
                if (IsUnwinding && !TryResumeAt(0x0802B638u)) {
                    return;
                }
            }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // Releases the reserved slot before popping the return target.
            ctx.R13 = ctx.R13 + 4u;
            uint linkSlot = ctx.R13;
            ctx.R0 = Memory.Read32(linkSlot, 0u);
            ctx.R13 = linkSlot + 4u;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The self range checked here is start + 2, up to 24 bytes.
                if ((target & 0xFFFFFFFEu) - 0x0802B626u < 24u) {
                    throw JumpError("WM2_Update_Seeya", 0x0802B63Cu, target);
                }
                IndirectJump(ctx, target);
            }
        }
    }
}
