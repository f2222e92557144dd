/*
 * Draws a list of up to ten rows plus a heading and a closing message. It calls sub_80073B8 with
 * 0, writes a friend area name for the low byte of R0 into the buffer at 0x202df98, and prints a
 * heading. It then walks an array of entry pointers given in R1, starting at index R2-1 and
 * stopping at the bound in R3. For each entry it formats a name and a value into that buffer and
 * picks strings from bits 15 and 14 of the entry's first halfword. After the rows it calls
 * sub_80073E0(0) and sub_80073B8(1), compares the word at 0x202f310 with a fifth stack argument,
 * prints one of two messages and ends with sub_80073E0(1). Time is kept in the shared Cycles
 * counter, and HandleEvents runs whenever Cycles reaches NextEvent.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using AGBModern;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs{
    public static partial class Original{
        // Address: 08067F00
        public static void sub_8067F00(RecompContext ctx){
            // Keeps the caller's return address with bit 0 cleared, so the epilogue can tell
            // whether the popped return address is the one this call arrived with.
            var R14_thumbbit = ctx.R14 & 0xFFFFFFFE;
            // Charges fetch time for the prologue. If the running Cycles total has reached
            // NextEvent, pending scheduler events run before any register or memory changes here.
            Cycles += ROMFetch(11, 3, 3, 0, 0);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 in ascending address order, 20 bytes below the old R13. The
            // epilogue pops them from the same slots, so the two orders must stay matched.
            var old_r104 = ctx.R13;
            var new_r104 = old_r104 - 20;
            Memory.Write32(new_r104 + 0, ctx.R4);
            Memory.Write32(new_r104 + 4, ctx.R5);
            Memory.Write32(new_r104 + 8, ctx.R6);
            Memory.Write32(new_r104 + 12, ctx.R7);
            Memory.Write32(new_r104 + 16, ctx.R14);
            Cycles -= SequentialSaving(new_r104, 5);
            ctx.R13 = old_r104 - 20;
            // High registers R8–R10 are copied through R5–R7 and pushed as a second 12-byte block.
            // With the 8-byte local area reserved below, the frame totals 40 bytes, which is why
            // the caller's fifth argument is later read at R13+40.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var old_r105 = ctx.R13;
            var new_r105 = old_r105 - 12;
            Memory.Write32(new_r105 + 0, ctx.R5);
            Memory.Write32(new_r105 + 4, ctx.R6);
            Memory.Write32(new_r105 + 8, ctx.R7);
            Cycles -= SequentialSaving(new_r105, 3);
            ctx.R13 = old_r105 - 12;
            // Reserves 8 bytes of locals: [R13] holds the stack argument passed to each print
            // call, and [R13+4] keeps the incoming R3, which serves as the exclusive upper bound
            // for the row index.
            ctx.R13 = ctx.R13 - 8;
            ctx.R4 = ctx.R0;
            ctx.R9 = ctx.R1;
            Memory.Write32(ctx.R13 + 4, ctx.R3);
            // Shifting left and then right by 24 keeps only the low byte of R0; for example 0x1234
            // becomes 0x34.
            uint shift_r40 = (uint)ctx.R4 << 24;
            ctx.R4 = shift_r40;
            ctx.R4 = (ctx.R4 >> 24);
            // The row index R7 starts one below R2. With R2=0 the first slot gets index -1 and
            // stays blank; with R2=1 the first slot shows entry 0.
            var tmp_r220 = ctx.R2;
            var tmp_r221 = 1u;
            var tmp_r222 = tmp_r220 - tmp_r221;
            ctx.C = tmp_r220 >= tmp_r221;
            ctx.V = ((tmp_r220 ^ tmp_r221) & (tmp_r220 ^ tmp_r222)) >> 31 != 0;
            ctx.R7 = tmp_r222;
            // R8 is the vertical position handed to each row's second print; it starts at 22 and
            // grows by 12 per slot.
            ctx.R0 = 22;
            ctx.R8 = ctx.R0;
            var tmp_r230 = 0u;
            ctx.N = (int)(tmp_r230) < 0;
            ctx.Z = tmp_r230 == 0;
            ctx.R0 = tmp_r230;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address just past the call, with bit 0 set. After the call, if
            // an unwind is in progress and execution cannot resume at that address, this method
            // returns at once and skips its own epilogue.
            ctx.R14 = 0x8067f23;
            Funcs.sub_80073B8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8067f22)) return;
            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            // The buffer at 0x202df98 is passed with the masked byte and 0. The heading print that
            // follows uses string pointer 0x8106e28 with 12 and 0 in R0 and R1, R3=0 and a stack
            // word of 0.
            ctx.R0 = 0x202df98;
            var tmp_r240 = ctx.R4;
            var tmp_r242 = 0u;
            var tmp_r241 = tmp_r240 + tmp_r242;
            ctx.C = tmp_r241 < tmp_r240;
            ctx.V = ((tmp_r240 ^ tmp_r241) & (tmp_r242 ^ tmp_r241)) >> 31 != 0;
            ctx.R1 = tmp_r241;
            var tmp_r243 = 0u;
            ctx.N = (int)(tmp_r243) < 0;
            ctx.Z = tmp_r243 == 0;
            ctx.R2 = tmp_r243;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8067f2d;
            Funcs.WriteFriendAreaName(ctx);
            if (IsUnwinding && !TryResumeAt(0x8067f2c)) return;
            Cycles += 1 + ROMFetch(5, 2, 2, 0, 1);
            ctx.R2 = 0x8106e28;
            ctx.R0 = 0;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 12;
            ctx.R1 = 0;
            var tmp_r330 = 0u;
            ctx.N = (int)(tmp_r330) < 0;
            ctx.Z = tmp_r330 == 0;
            ctx.R3 = tmp_r330;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8067f3d;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (IsUnwinding && !TryResumeAt(0x8067f3c)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // R10 counts row slots from 0. The loop ends after ten slots, whether or not each slot
            // actually printed anything.
            ctx.R1 = 0;
            ctx.R10 = ctx.R1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            while (true) {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var tmp_r590 = ctx.R7;
                var tmp_r591 = 0u;
                var tmp_r592 = tmp_r590 - tmp_r591;
                ctx.N = (int)(tmp_r592) < 0;
                ctx.V = ((tmp_r590 ^ tmp_r591) & (tmp_r590 ^ tmp_r592)) >> 31 != 0;
                // A negative index skips the whole row body, but R10, R8 and R7 still advance
                // below, so that slot is left empty.
                if (ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // Reloads the bound saved from R3. Once the index reaches it (signed compare),
                    // the loop exits without using the remaining slots. For example, R2=1 and R3=4
                    // fill the first four slots with entries 0–3 and then leave.
                    ctx.R2 = Word(ctx.R13 + 4, 3685079973u);
                    var tmp_r610 = ctx.R7;
                    var tmp_r611 = ctx.R2;
                    var tmp_r612 = tmp_r610 - tmp_r611;
                    ctx.N = (int)(tmp_r612) < 0;
                    ctx.C = tmp_r610 >= tmp_r611;
                    ctx.V = ((tmp_r610 ^ tmp_r611) & (tmp_r610 ^ tmp_r612)) >> 31 != 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + ROMFetch(6, 1, 2, 0, 2);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // R5 points at array element R9 + R7*4, and R6 keeps the byte offset R7*4 for
                    // a second lookup below. The element is an entry pointer, reloaded before each
                    // use because the calls may change R0–R3.
                    ctx.R4 = 0x202df98;
                    ctx.R6 = ctx.R7 << 2;
                    ctx.R0 = ctx.R9;
                    ctx.R5 = ctx.R6 + ctx.R0;
                    ctx.R1 = Word(ctx.R5, 570434048u);
                    var tmp_r400 = ctx.R4;
                    var tmp_r401 = 0u;
                    var tmp_r402 = tmp_r400 + tmp_r401;
                    ctx.C = tmp_r402 < tmp_r400;
                    ctx.V = ((tmp_r400 ^ tmp_r402) & (tmp_r401 ^ tmp_r402)) >> 31 != 0;
                    ctx.R0 = tmp_r402;
                    var tmp_r403 = 0u;
                    ctx.N = (int)(tmp_r403) < 0;
                    ctx.Z = tmp_r403 == 0;
                    ctx.R2 = tmp_r403;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8067f5f;
                    // The entry's name is written to the start of the buffer at 0x202df98, with 0
                    // as the third argument.
                    Funcs.PrintColoredPokeNameToBuffer(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8067f5e)) return;
                    Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                    // A second field goes to buffer+80 from the signed halfword at entry offset 8.
                    // Because the value is sign-extended, 0xFFFF arrives as -1.
                    ctx.R4 = ctx.R4 + 80;
                    ctx.R0 = Word(ctx.R5, 1585536641u);
                    ctx.R2 = 8;
                    ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 4029018149u);
                    var tmp_r470 = ctx.R4;
                    var tmp_r472 = 0u;
                    var tmp_r471 = tmp_r470 + tmp_r472;
                    ctx.N = (int)(tmp_r471) < 0;
                    ctx.Z = tmp_r471 == 0;
                    ctx.C = tmp_r471 < tmp_r470;
                    ctx.V = ((tmp_r470 ^ tmp_r471) & (tmp_r472 ^ tmp_r471)) >> 31 != 0;
                    ctx.R0 = tmp_r471;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8067f6d;
                    Funcs.sub_808D930(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8067f6c)) return;
                    Cycles += 3 + ROMFetch(5, 2, 2, 2, 1);
                    // The word at 0x202de30 receives the one-based position R7+1, so index 0
                    // stores 1. It is rewritten on every printed row.
                    ctx.R1 = 0x202de30;
                    ctx.R0 = ctx.R7 + 1;
                    Memory.Write32(ctx.R1, ctx.R0);
                    ctx.R0 = Word(ctx.R5, 545267840u);
                    // Tests bit 15 (128<<8 = 0x8000) of the entry's first halfword. A clear bit
                    // copies the string at 0x8106e30 into 0x202de58, and a set bit copies the one
                    // at 0x8106e2c.
                    ctx.R1 = Halfword(ctx.R0, 33554944u);
                    ctx.R0 = 128;
                    var shift_r0190 = (ctx.R0 << 8);
                    ctx.R0 = shift_r0190;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    var tmp_r490 = ctx.R0;
                    var tmp_r491 = 0u;
                    var tmp_r492 = tmp_r490 - tmp_r491;
                    ctx.N = (int)(tmp_r492) < 0;
                    ctx.Z = tmp_r492 == 0;
                    ctx.C = tmp_r490 >= tmp_r491;
                    ctx.V = ((tmp_r490 ^ tmp_r491) & (tmp_r490 ^ tmp_r492)) >> 31 != 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
                        ctx.R0 = 0x202de58;
                        ctx.R1 = 0x8106e30;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8067fa5;
                        Funcs.strcpy(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8067fa4)) return;
                    } else {
                        Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
                        ctx.R0 = 0x202de58;
                        ctx.R1 = 0x8106e2c;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8067f89;
                        Funcs.strcpy(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8067f88)) return;
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    Cycles += 2 + ROMFetch(8, 0, 1, 1, 1);
                    ctx.R1 = ctx.R9;
                    ctx.R0 = ctx.R6 + ctx.R1;
                    ctx.R0 = Word(ctx.R0, 545267840u);
                    // Tests bit 14 (128<<7 = 0x4000) of the same halfword, reached again through
                    // R9+R6. The 16-bit shift pair leaves the masked value unchanged.
                    ctx.R1 = Halfword(ctx.R0, 29360576u);
                    ctx.R0 = 128;
                    var shift_r0191 = (ctx.R0 << 7);
                    ctx.R0 = shift_r0191;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    var shift_r010 = (uint)ctx.R0 << 16;
                    ctx.R0 = shift_r010;
                    var shift_r011 = (uint)ctx.R0 >> 16;
                    ctx.R0 = shift_r011;
                    var tmp_r520 = ctx.R0;
                    var tmp_r521 = 0u;
                    var tmp_r522 = tmp_r520 - tmp_r521;
                    ctx.Z = tmp_r522 == 0;
                    ctx.C = tmp_r520 >= tmp_r521;
                    ctx.V = ((tmp_r520 ^ tmp_r521) & (tmp_r520 ^ tmp_r522)) >> 31 != 0;
                    // Both branches print with R0=7, R1=R8 (this slot's position), R3=0 and a
                    // stack word of 0; in this branch R0 is already zero when it is stored. Only
                    // the string pointer differs: 0x8106e48 when the bit is clear and 0x8106e34
                    // when it is set.
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 1 + ROMFetch(5, 1, 1, 1, 1);
                        ctx.R2 = 0x8106e48;
                        Memory.Write32(ctx.R13, ctx.R0);
                        ctx.R0 = 7;
                        ctx.R1 = ctx.R8;
                        var tmp_r531 = 0u;
                        ctx.N = (int)(tmp_r531) < 0;
                        ctx.Z = tmp_r531 == 0;
                        ctx.R3 = tmp_r531;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8067fe7;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8067fe6)) return;
                    } else {
                        Cycles += 1 + ROMFetch(5, 2, 2, 0, 1);
                        ctx.R2 = 0x8106e34;
                        ctx.R0 = 0;
                        Memory.Write32(ctx.R13, ctx.R0);
                        ctx.R0 = 7;
                        ctx.R1 = ctx.R8;
                        var tmp_r530 = 0u;
                        ctx.N = (int)(tmp_r530) < 0;
                        ctx.Z = tmp_r530 == 0;
                        ctx.R3 = tmp_r530;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8067fcb;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8067fca)) return;
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Charges the loop tail and lets pending events run between rows.
                Cycles += ROMFetch(8, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // Advances the slot counter, the position and the index. After the tenth slot R10
                // is 10, which is greater than 9, so the loop ends. Positions run 22, 34, … up to
                // 130.
                ctx.R2 = 1;
                ctx.R10 = ctx.R10 + ctx.R2;
                ctx.R0 = 12;
                ctx.R8 = ctx.R8 + ctx.R0;
                ctx.R7 = ctx.R7 + 1;
                ctx.R1 = ctx.R10;
                var tmp_r580 = ctx.R1;
                var tmp_r581 = 9u;
                var tmp_r582 = tmp_r580 - tmp_r581;
                ctx.N = (int)(tmp_r582) < 0;
                ctx.Z = tmp_r582 == 0;
                ctx.C = tmp_r580 >= tmp_r581;
                ctx.V = ((tmp_r580 ^ tmp_r581) & (tmp_r580 ^ tmp_r582)) >> 31 != 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
            }
            // After the rows, sub_80073E0(0) is followed by sub_80073B8(1), mirroring the
            // sub_80073B8(0) call made before the heading.
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            var tmp_r620 = 0u;
            ctx.N = (int)(tmp_r620) < 0;
            ctx.Z = tmp_r620 == 0;
            ctx.R0 = tmp_r620;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8068007;
            Funcs.sub_80073E0(ctx);
            if (IsUnwinding && !TryResumeAt(0x8068006)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            var tmp_r630 = 1u;
            ctx.N = (int)(tmp_r630) < 0;
            ctx.Z = tmp_r630 == 0;
            ctx.R0 = tmp_r630;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806800d;
            Funcs.sub_80073B8(ctx);
            if (IsUnwinding && !TryResumeAt(0x806800c)) return;
            Cycles += 3 + ROMFetch(2, 1, 1, 2, 1);
            // Compares the word at 0x202f310 with the fifth argument, the caller's stack word just
            // above the 40-byte frame, using a signed test.
            ctx.R0 = 0x202f310;
            ctx.R0 = Word(ctx.R0, 1116226184u);
            ctx.R1 = Word(ctx.R13 + 40, 3675183886u);
            var tmp_r640 = ctx.R0;
            var tmp_r641 = ctx.R1;
            var tmp_r642 = tmp_r640 - tmp_r641;
            ctx.N = (int)(tmp_r642) < 0;
            ctx.C = tmp_r640 >= tmp_r641;
            ctx.V = ((tmp_r640 ^ tmp_r641) & (tmp_r640 ^ tmp_r642)) >> 31 != 0;
            // When the word is smaller, the difference fifth-argument minus word is stored at
            // 0x202de30 and string 0x8106e6c is printed; for example 10 and 7 store 3. Otherwise
            // 0x8106e5c is printed and 0x202de30 keeps the last row's value. Both prints pass
            // R0=8, R1=2, R3=1 and a stack word of 0.
            if (ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += 3 + ROMFetch(6, 4, 3, 2, 1);
                ctx.R1 = 0x202de30;
                ctx.R2 = Word(ctx.R13 + 40, 1611161608u);
                var tmp_r650 = ctx.R2;
                var tmp_r651 = ctx.R0;
                var tmp_r652 = tmp_r650 - tmp_r651;
                ctx.C = tmp_r650 >= tmp_r651;
                ctx.V = ((tmp_r650 ^ tmp_r651) & (tmp_r650 ^ tmp_r652)) >> 31 != 0;
                ctx.R0 = tmp_r652;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R2 = 0x8106e6c;
                ctx.R0 = 0;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 8;
                ctx.R1 = 2;
                var tmp_r720 = 1u;
                ctx.N = (int)(tmp_r720) < 0;
                ctx.Z = tmp_r720 == 0;
                ctx.R3 = tmp_r720;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806804d;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (IsUnwinding && !TryResumeAt(0x806804c)) return;
            } else {
                Cycles += 1 + ROMFetch(5, 2, 2, 0, 1);
                ctx.R2 = 0x8106e5c;
                ctx.R0 = 0;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 8;
                ctx.R1 = 2;
                var tmp_r760 = 1u;
                ctx.N = (int)(tmp_r760) < 0;
                ctx.Z = tmp_r760 == 0;
                ctx.R3 = tmp_r760;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8068027;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (IsUnwinding && !TryResumeAt(0x8068026)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Closes the sequence with sub_80073E0(1), pairing with the sub_80073B8(1) call above.
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            var tmp_r730 = 1u;
            ctx.N = (int)(tmp_r730) < 0;
            ctx.Z = tmp_r730 == 0;
            ctx.R0 = tmp_r730;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8068053;
            Funcs.sub_80073E0(ctx);
            if (IsUnwinding && !TryResumeAt(0x8068052)) return;
            Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            // Releases the locals, then pops the high-register block through R3–R5 into R8–R10 and
            // restores R4–R7, in the reverse of the prologue order.
            ctx.R13 = ctx.R13 + 8;
            var new_r1020 = ctx.R13;
            var old_r1020 = new_r1020;
            ctx.R3 = Memory.Read32(old_r1020 + 0, 1184974497u);
            ctx.R4 = Memory.Read32(old_r1020 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(old_r1020 + 8, 1184974497u);
            Cycles -= SequentialSaving(old_r1020, 3);
            ctx.R13 = new_r1020 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var new_r1021 = ctx.R13;
            var old_r1021 = new_r1021;
            ctx.R4 = Memory.Read32(old_r1021 + 0, 1191200512u);
            ctx.R5 = Memory.Read32(old_r1021 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(old_r1021 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(old_r1021 + 12, 1191200512u);
            Cycles -= SequentialSaving(old_r1021, 4);
            ctx.R13 = new_r1021 + 16;
            var new_r1030 = ctx.R13;
            var old_r1030 = new_r1030;
            // Pops the saved return address into R0; this becomes the jump target.
            ctx.R0 = Memory.Read32(old_r1030 + 0, 0u);
            ctx.R13 = new_r1030 + 4;
            var tmp_r1031 = ctx.R0;
            Cycles += JumpCycles(tmp_r1031, (tmp_r1031 & 1) != 0);
            // If the popped address differs from the one saved on entry, any target inside this
            // method's own range, from 0x8067F02 up to 361 bytes past it, raises JumpError. Any
            // other target continues through IndirectJump.
            if ((tmp_r1031 & ~1u) != R14_thumbbit) {
                if ((tmp_r1031 & ~1u) - 0x8067F02 < 362u) {
                    throw JumpError("sub_8067F00", 0x8068060, tmp_r1031);
                }
                IndirectJump(ctx, tmp_r1031);
            }
        }
    }
}
