/*
 * Fills a menu of slots inside a structure whose pointer P is read from a fixed address, working
 * entirely through emulated registers, flags and memory. Slot i holds two words at P+284+8i and
 * P+288+8i, plus a halfword at P+364+2i that is set to 1 for slots the cursor search passes over.
 * The first one or two slots depend on a bit in an 88-byte record and on helper results; then
 * fixed slots are appended, with R7 tracking the current slot index. Finally the word at P+112 is
 * kept if it matches an unflagged slot's second word, or else replaced by the first unflagged one.
 * Cycles accumulate throughout, HandleEvents runs whenever Cycles reaches NextEvent, and after
 * each call an unwinding check may end the method early.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using System.Diagnostics.CodeAnalysis;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using AGBModern;

#pragma warning disable CS0626

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void CreateFriendActionMenu(RecompContext ctx)
            {
                // Bit 0 is cleared so that the exit code can compare the popped return target
                // against this value with its own bit 0 masked off.
                uint savedLR = ctx.R14 & 0xFFFFFFFE;
                Cycles += 5 + ROMFetch(9, 3, 3, 4, 2);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // Pushes R4, R5, R6, R7 and R14 as five words, lowest address first, into the 20
                // bytes below the entry SP, then lowers R13; the exit code reads them back in the
                // same order.
                uint spEntry = ctx.R13;
                uint sp_0 = spEntry - 20;
                Write32(sp_0, ctx.R4); Write32(sp_0 + 4, ctx.R5); Write32(sp_0 + 8, ctx.R6); Write32(sp_0 + 12, ctx.R7); Write32(sp_0 + 16, ctx.R14);
                Cycles -= SequentialSaving(sp_0, 5);
                ctx.R13 = spEntry - 20;
                ctx.R3 = 33797212;
                ctx.R4 = 33796796;
                // R0 becomes P, read from the word at the address held in R4; R4 keeps that
                // address so that later steps can reread P after calls.
                ctx.R0 = Word(ctx.R4, 1581407810u);
                ctx.R1 = 8;
                // The signed halfword at P+8 selects a record in a table whose base is the word at
                // the address in R3.
                ctx.R2 = SignedHalfword(ctx.R0 + ctx.R1, 1128940362u);
                ctx.R1 = 88;
                Cycles += Multiply(ctx.R2);
                // Records are 88 bytes apart, so R5 = base + 88 * index; for example, index 3
                // gives base + 264.
                uint product = ctx.R1 * ctx.R2;
                ctx.R2 = product;
                ctx.R1 = Word(ctx.R3, 582361782u);
                ctx.R5 = ctx.R1 + ctx.R2;
                ctx.R2 = 182;
                // 182 << 1 = 364, the start of the per-slot halfword flags.
                ctx.R2 = ctx.R2 << 1;
                uint tmp1 = ctx.R0; uint tmp2 = ctx.R2; uint tmp3 = tmp1 + tmp2;
                ctx.C = tmp3 < tmp1;
                ctx.V = (int)((tmp1 ^ tmp3) & (tmp2 ^ tmp3)) < 0;
                ctx.R0 = tmp3;
                // MemoryFill16 is called with destination P+364, value 0 and count 20 before any
                // flag is written.
                ctx.R1 = 0;
                ctx.R2 = 20;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return address with bit 0 set; after the call, the method returns
                // if IsUnwinding is set and TryResumeAt rejects the address one lower.
                ctx.R14 = 134378623;
                Funcs.MemoryFill16(ctx);
                if (IsUnwinding && !TryResumeAt(134378622)) return;
                // Tests bit 1 of the record's first halfword as (h >> 1) & 1: h = 5 gives 0 and
                // takes this branch, while h = 6 gives 1 and takes the else branch. R6 stays 1 and
                // is the value later stored into flags.
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1); ctx.R0 = Halfword(ctx.R5, 637609473u);
                ctx.R0 = ctx.R0 >> 1;
                ctx.R6 = 1;
                ctx.R0 = ctx.R0 & ctx.R6;
                ctx.Z = ctx.R0 == 0;
                // Stays true only on paths that wrote slot 1, so the fixed slots that follow begin
                // at index 2 instead of 1.
                bool startAtTwo = true;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 3 + ROMFetch(6, 2, 5, 1, 3); ctx.R2 = Word(ctx.R4, 5963867u);
                    // 142 << 1 = 284 and 144 << 1 = 288 are the two word columns of slot 0, which
                    // here receives 135125264 and 6.
                    ctx.R3 = 142; ctx.R3 = ctx.R3 << 1;
                    ctx.R1 = ctx.R2 + ctx.R3;
                    ctx.R0 = 135125264;
                    Write32(ctx.R1, ctx.R0);
                    ctx.R0 = 144; ctx.R0 = ctx.R0 << 1;
                    uint tmp21 = ctx.R2; uint tmp22 = ctx.R0; uint tmp23 = tmp21 + tmp22;
                    ctx.C = tmp23 < tmp21;
                    ctx.V = (int)((tmp21 ^ tmp23) & (tmp22 ^ tmp23)) < 0;
                    ctx.R1 = tmp23;
                    ctx.R0 = 6;
                    Write32(ctx.R1, ctx.R0);
                    ctx.R1 = 8;
                    ctx.N = (((int)ctx.R1) < 0); ctx.Z = (ctx.R1 == 0);
                    // With R1 = 8, the argument is the same signed record index from P+8.
                    ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 4179622175u);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134378771;
                    Funcs.sub_808D750(ctx);
                    if (IsUnwinding && !TryResumeAt(134378770)) return;
                    // Shifting left by 24 keeps only the low byte of the result, so a return of
                    // 0x100 also counts as zero here.
                    Cycles += ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // A zero low byte flags slot 0: P is reloaded from the address in R4, and
                        // 1 from R6 is stored at P+364.
                        Cycles += 1 + ROMFetch(2, 1, 1, 0, 1); ctx.R0 = Word(ctx.R4, 5374034u);
                        ctx.R2 = 182; ctx.R2 = ctx.R2 << 1;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        Write16(ctx.R0, (ushort)ctx.R6);
                    }
                    Cycles += 2 + ROMFetch(9, 2, 3, 1, 2);
                    // Slot 1 (offsets 292 and 296) receives 135125276 and 9, and R7 = 1 is the
                    // value for its flag.
                    ctx.R7 = 1;
                    ctx.R2 = Word(ctx.R4, 5963867u);
                    ctx.R3 = 146; ctx.R3 = ctx.R3 << 1;
                    ctx.R1 = ctx.R2 + ctx.R3;
                    ctx.R0 = 135125276;
                    Write32(ctx.R1, ctx.R0);
                    ctx.R0 = 148; ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R2 + ctx.R0;
                    ctx.R0 = 9;
                    Write32(ctx.R1, ctx.R0);
                    // Adding 0 copies the record address into R0 as the argument and sets the
                    // flags as an add would.
                    uint tmp24 = ctx.R5; uint tmp25 = 0; uint tmp26 = tmp24 + tmp25;
                    ctx.N = ((int)tmp26) < 0;
                    ctx.Z = tmp26 == 0;
                    ctx.C = tmp26 < tmp24;
                    ctx.V = (int)((tmp24 ^ tmp26) & (tmp25 ^ tmp26)) < 0;
                    ctx.R0 = tmp26;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134378817;
                    // If the low byte of sub_8027DCC's result is zero, slot 1's flag at P+366 (183
                    // << 1) is set to 1.
                    Funcs.sub_8027DCC(ctx);
                    if (IsUnwinding && !TryResumeAt(134378816)) return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(2, 1, 1, 0, 1); ctx.R0 = Word(ctx.R4, 4784201u);
                        ctx.R1 = 183; ctx.R1 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Write16(ctx.R0, (ushort)ctx.R7);
                    }
                }
                else
                {
                    // Bit 1 set: slot 0 receives 135125240 and 7 instead.
                    Cycles += 2 + ROMFetch(8, 2, 3, 1, 2); ctx.R2 = Word(ctx.R4, 5963867u);
                    ctx.R3 = 142; ctx.R3 = ctx.R3 << 1;
                    ctx.R1 = ctx.R2 + ctx.R3;
                    ctx.R0 = 135125240;
                    Write32(ctx.R1, ctx.R0);
                    ctx.R0 = 144; ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R2 + ctx.R0;
                    ctx.R0 = 7;
                    Write32(ctx.R1, ctx.R0);
                    uint tmp4 = ctx.R5; uint tmp5 = 0; uint tmp6 = tmp4 + tmp5;
                    ctx.N = ((int)tmp6) < 0;
                    ctx.Z = tmp6 == 0;
                    ctx.C = tmp6 < tmp4;
                    ctx.V = (int)((tmp4 ^ tmp6) & (tmp5 ^ tmp6)) < 0;
                    ctx.R0 = tmp6;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134378663;
                    // sub_8027D9C receives the record address; a zero low byte in its result flags
                    // slot 0 at P+364.
                    Funcs.sub_8027D9C(ctx);
                    if (IsUnwinding && !TryResumeAt(134378662)) return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R0 << 24;
                    uint tmp7 = ctx.R0; uint tmp8 = 0; uint tmp9 = tmp7 - tmp8;
                    ctx.Z = tmp9 == 0;
                    ctx.C = tmp7 >= tmp8;
                    ctx.V = (int)((tmp7 ^ tmp8) & (tmp7 ^ tmp9)) < 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(2, 1, 1, 0, 1); ctx.R0 = Word(ctx.R4, 4784201u);
                        ctx.R1 = 182; ctx.R1 = ctx.R1 << 1;
                        uint tmp10 = ctx.R0; uint tmp11 = ctx.R1; uint tmp12 = tmp10 + tmp11;
                        ctx.C = tmp12 < tmp10;
                        ctx.V = (int)((tmp10 ^ tmp12) & (tmp11 ^ tmp12)) < 0;
                        ctx.R0 = tmp12;
                        Write16(ctx.R0, (ushort)ctx.R6);
                    }
                    // R7 = 1 is the slot index if slot 1 stays empty; R0 = 8 is the argument to
                    // CheckQuest.
                    Cycles += ROMFetch(4, 0, 0, 0, 0); ctx.R7 = 1;
                    ctx.R0 = 8;
                    ctx.N = (((int)ctx.R0) < 0); ctx.Z = (ctx.R0 == 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134378687;
                    Funcs.CheckQuest(ctx);
                    if (IsUnwinding && !TryResumeAt(134378686)) return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    // A zero low byte from CheckQuest leaves slot 1 unwritten, so the fixed slots
                    // start at index 1.
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        startAtTwo = false;
                    }
                    else
                    {
                        // Otherwise, slot 1 is written only if the byte at record+2 is zero; a
                        // nonzero byte also leaves the start at index 1.
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1); ctx.R0 = Read8(ctx.R5 + 2, 3510882627u);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            startAtTwo = false;
                        }
                        else
                        {
                            Cycles += 2 + ROMFetch(6, 2, 3, 1, 2); ctx.R3 = Word(ctx.R4, 613557394u);
                            ctx.R2 = 8;
                            // R4 is reused as the offset 292 here; it is reset to the fixed
                            // address before it is used again.
                            ctx.R4 = 146; ctx.R4 = ctx.R4 << 1;
                            ctx.R1 = ctx.R3 + ctx.R4;
                            ctx.R0 = 135125252;
                            Write32(ctx.R1, ctx.R0);
                            ctx.R1 = 148; ctx.R1 = ctx.R1 << 1;
                            ctx.R0 = ctx.R3 + ctx.R1;
                            Write32(ctx.R0, ctx.R2);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // Reached with startAtTwo still true only when slot 1 was written, moving R7 to 2.
                if (startAtTwo)
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = 2;
                }
                // Slot R7 receives 135125292 and 10 at P+284+8*R7 and P+288+8*R7; for R7 = 2 these
                // are P+300 and P+304. R6 = 284 and R5 = 288 keep the column offsets for the next
                // slot.
                Cycles += 3 + ROMFetch(10, 3, 4, 2, 2);
                ctx.R4 = 33796796;
                ctx.R2 = Word(ctx.R4, 646850190u);
                ctx.R3 = ctx.R7 << 3;
                ctx.R6 = 142; ctx.R6 = ctx.R6 << 1;
                ctx.R0 = ctx.R2 + ctx.R6;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R1 = 135125292;
                Write32(ctx.R0, ctx.R1);
                ctx.R5 = 144; ctx.R5 = ctx.R5 << 1;
                ctx.R2 = ctx.R2 + ctx.R5;
                uint tmp27 = ctx.R2; uint tmp28 = ctx.R3; uint tmp29 = tmp27 + tmp28;
                ctx.C = tmp29 < tmp27;
                ctx.V = (int)((tmp27 ^ tmp29) & (tmp28 ^ tmp29)) < 0;
                ctx.R2 = tmp29;
                ctx.R0 = 10;
                ctx.N = (((int)ctx.R0) < 0); ctx.Z = (ctx.R0 == 0);
                Write32(ctx.R2, ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134378869;
                // A zero result from GetNumberOfFilledInventorySlots sets the flag at P+364+2*R7
                // to 1.
                Funcs.GetNumberOfFilledInventorySlots(ctx);
                if (IsUnwinding && !TryResumeAt(134378868)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(5, 1, 1, 0, 1); ctx.R0 = Word(ctx.R4, 582361782u);
                    ctx.R1 = ctx.R7 << 1;
                    ctx.R2 = 182; ctx.R2 = ctx.R2 << 1;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = 1;
                    Write16(ctx.R0, (ushort)ctx.R1);
                }
                Cycles += 2 + ROMFetch(6, 2, 4, 1, 2);
                // Moves on to the next slot, which receives 135125300 and 11.
                ctx.R7 = ctx.R7 + 1;
                ctx.R2 = Word(ctx.R4, 428874128u);
                ctx.R3 = ctx.R7 << 3;
                ctx.R0 = ctx.R2 + ctx.R6;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R1 = 135125300;
                Write32(ctx.R0, ctx.R1);
                ctx.R2 = ctx.R2 + ctx.R5;
                uint tmp30 = ctx.R2; uint tmp31 = ctx.R3; uint tmp32 = tmp30 + tmp31;
                ctx.C = tmp32 < tmp30;
                ctx.V = (int)((tmp30 ^ tmp32) & (tmp31 ^ tmp32)) < 0;
                ctx.R2 = tmp32;
                ctx.R0 = 11;
                ctx.N = (((int)ctx.R0) < 0); ctx.Z = (ctx.R0 == 0);
                Write32(ctx.R2, ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134378915;
                Funcs.GetNumberOfFilledInventorySlots(ctx);
                if (IsUnwinding && !TryResumeAt(134378914)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Signed comparison of R0 with 19: the first branch runs only when R0 > 19. For
                // 20, the difference is 1, so Z is false and N equals V; for 19, Z is set.
                uint tmp33 = ctx.R0; uint tmp34 = 19; uint tmp35 = tmp33 - tmp34;
                ctx.N = ((int)tmp35) < 0;
                ctx.Z = tmp35 == 0;
                ctx.V = (int)((tmp33 ^ tmp34) & (tmp33 ^ tmp35)) < 0;
                bool skipEnable = false;
                if (!ctx.Z && (ctx.N == ctx.V))
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // When the count is 19 or less, the byte at P+20 decides: nonzero leaves the
                    // slot unflagged, and zero flags it.
                    Cycles += 2 + ROMFetch(1, 0, 1, 1, 1); ctx.R0 = Word(ctx.R4, 671098880u);
                    ctx.R0 = Read8(ctx.R0 + 20, 3506950407u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        skipEnable = true;
                    }
                }
                // The slot is therefore flagged when the count is above 19, or when the byte at
                // P+20 is zero.
                if (!skipEnable)
                {
                    Cycles += 1 + ROMFetch(5, 1, 1, 0, 1); ctx.R0 = Word(ctx.R4, 599139254u);
                    ctx.R1 = ctx.R7 << 1;
                    ctx.R3 = 182; ctx.R3 = ctx.R3 << 1;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = 1;
                    Write16(ctx.R0, (ushort)ctx.R1);
                }
                // Appends four slots at R7+1 through R7+4 with pairs (135125308, 4), (135125316,
                // 12), (135125324, 5) and (0, 1), using R3 = P+284 and R6 = P+288 as column bases.
                // Starting from R7 = 2, the final R7 is 7; starting from 1, it is 6.
                Cycles += 5 + ROMFetch(26, 9, 9, 4, 4);
                ctx.R7 = ctx.R7 + 1;
                ctx.R4 = 33796796;
                ctx.R5 = Word(ctx.R4, 546185358u);
                ctx.R1 = ctx.R7 << 3;
                ctx.R0 = 142; ctx.R0 = ctx.R0 << 1;
                ctx.R3 = ctx.R5 + ctx.R0;
                ctx.R2 = ctx.R3 + ctx.R1;
                ctx.R0 = 135125308;
                Write32(ctx.R2, ctx.R0);
                ctx.R2 = 144; ctx.R2 = ctx.R2 << 1;
                ctx.R6 = ctx.R5 + ctx.R2;
                ctx.R1 = ctx.R6 + ctx.R1;
                ctx.R0 = 4;
                Write32(ctx.R1, ctx.R0);
                ctx.R7 = ctx.R7 + 1;
                ctx.R1 = ctx.R7 << 3;
                ctx.R2 = ctx.R3 + ctx.R1;
                ctx.R0 = 135125316;
                Write32(ctx.R2, ctx.R0);
                ctx.R1 = ctx.R6 + ctx.R1;
                ctx.R0 = 12;
                Write32(ctx.R1, ctx.R0);
                ctx.R7 = ctx.R7 + 1;
                ctx.R1 = ctx.R7 << 3;
                ctx.R2 = ctx.R3 + ctx.R1;
                ctx.R0 = 135125324;
                Write32(ctx.R2, ctx.R0);
                ctx.R1 = ctx.R6 + ctx.R1;
                ctx.R0 = 5;
                Write32(ctx.R1, ctx.R0);
                ctx.R7 = ctx.R7 + 1;
                ctx.R1 = ctx.R7 << 3;
                ctx.R3 = ctx.R3 + ctx.R1;
                ctx.R0 = 0;
                Write32(ctx.R3, ctx.R0);
                ctx.R1 = ctx.R6 + ctx.R1;
                ctx.R0 = 1;
                Write32(ctx.R1, ctx.R0);

                // R12 keeps the fixed address for rereading P. The search runs only when 0 < R7 as
                // signed values, which holds because R7 is at least 6 here.
                ctx.R3 = 0;
                ctx.R12 = ctx.R4;
                uint tmp36 = ctx.R3; uint tmp37 = ctx.R7; uint tmp38 = tmp36 - tmp37;
                ctx.N = ((int)tmp38) < 0;
                ctx.V = (int)((tmp36 ^ tmp37) & (tmp36 ^ tmp38)) < 0;
                bool cursorValid = false;
                if (ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // R4 walks the second words at P+288+8i, and R2 walks the flags at P+364+2i.
                    ctx.R4 = ctx.R6;
                    ctx.R0 = 182; ctx.R0 = ctx.R0 << 1;
                    ctx.R2 = ctx.R5 + ctx.R0;
                    while (true)
                    {
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        if (Cycles >= NextEvent) HandleEvents(ctx);
                        // Slot i matches when its flag is zero and its second word equals the word
                        // at P+112; in that case P+112 is left as it is.
                        ctx.R0 = Halfword(ctx.R2, 3506688259u);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1); ctx.R1 = Word(ctx.R4, 1115767425u);
                            ctx.R0 = Word(ctx.R5 + 112, 3493449785u);
                            uint tmp39 = ctx.R1; uint tmp40 = ctx.R0; uint tmp41 = tmp39 - tmp40;
                            ctx.N = ((int)tmp41) < 0;
                            ctx.Z = tmp41 == 0;
                            ctx.C = tmp39 >= tmp40;
                            ctx.V = (int)((tmp39 ^ tmp40) & (tmp39 ^ tmp41)) < 0;
                            if (ctx.Z)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                cursorValid = true;
                                break;
                            }
                        }
                        // The loop ends after i = R7-1, so the last slot, at index R7, is never
                        // compared.
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 8;
                        ctx.R2 = ctx.R2 + 2;
                        ctx.R3 = ctx.R3 + 1;
                        uint tmp42 = ctx.R3; uint tmp43 = ctx.R7; uint tmp44 = tmp42 - tmp43;
                        ctx.N = ((int)tmp44) < 0;
                        ctx.V = (int)((tmp42 ^ tmp43) & (tmp42 ^ tmp44)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // With no match, the cursor search instead takes the first unflagged slot among
                // indexes 0 to R7-1.
                if (!cursorValid)
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = 0;
                    uint tmp45 = ctx.R3; uint tmp46 = ctx.R7; uint tmp47 = tmp45 - tmp46;
                    ctx.N = ((int)tmp47) < 0;
                    ctx.Z = tmp47 == 0;
                    ctx.C = tmp45 >= tmp46;
                    ctx.V = (int)((tmp45 ^ tmp46) & (tmp45 ^ tmp47)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 2 + ROMFetch(4, 0, 2, 0, 2); ctx.R2 = ctx.R12;
                        // If slot 0's flag at P+364 is zero, its second word at P+288 is copied
                        // into P+112.
                        ctx.R1 = Word(ctx.R2, 6553700u);
                        ctx.R4 = 182; ctx.R4 = ctx.R4 << 1;
                        ctx.R0 = ctx.R1 + ctx.R4;
                        ctx.R0 = Halfword(ctx.R0, 3507867925u);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Cycles += 1 + ROMFetch(3, 0, 1, 1, 1);
                            ctx.R2 = 144; ctx.R2 = ctx.R2 << 1;
                            uint tmp48 = ctx.R1; uint tmp49 = ctx.R2; uint tmp50 = tmp48 + tmp49;
                            ctx.N = ((int)tmp50) < 0;
                            ctx.Z = tmp50 == 0;
                            ctx.C = tmp50 < tmp48;
                            ctx.V = (int)((tmp48 ^ tmp50) & (tmp49 ^ tmp50)) < 0;
                            ctx.R0 = tmp50;
                            ctx.R0 = Word(ctx.R0, 3760447523u);
                            Write32(ctx.R1 + 112, ctx.R0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            bool foundEnabled = false;
                            while (true)
                            {
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                if (Cycles >= NextEvent) HandleEvents(ctx);
                                // Scans from i = 1 upward and stops without writing once i reaches
                                // R7, leaving P+112 unchanged if every scanned slot is flagged.
                                ctx.R3 = ctx.R3 + 1;
                                uint tmp51 = ctx.R3; uint tmp52 = ctx.R7; uint tmp53 = tmp51 - tmp52;
                                ctx.N = ((int)tmp53) < 0;
                                ctx.Z = tmp53 == 0;
                                ctx.C = tmp51 >= tmp52;
                                ctx.V = (int)((tmp51 ^ tmp52) & (tmp51 ^ tmp53)) < 0;
                                if (ctx.N == ctx.V)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Cycles += 2 + ROMFetch(6, 0, 2, 0, 2); ctx.R4 = ctx.R12;
                                // P is reread through R12 on each pass because R4 is used as
                                // scratch.
                                ctx.R2 = Word(ctx.R4, 615916726u);
                                ctx.R0 = ctx.R3 << 1;
                                ctx.R4 = 182; ctx.R4 = ctx.R4 << 1;
                                ctx.R1 = ctx.R2 + ctx.R4;
                                ctx.R1 = ctx.R1 + ctx.R0;
                                ctx.R0 = Halfword(ctx.R1, 3522351602u);
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z)
                                {
                                    foundEnabled = true;
                                    break;
                                }
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            if (foundEnabled)
                            {
                                Cycles += 1 + ROMFetch(5, 0, 0, 1, 1);
                                // For the found slot i, the word at P+288+8i is copied into P+112;
                                // for example, i = 3 reads P+312.
                                ctx.R0 = ctx.R3 << 3;
                                ctx.R3 = 144; ctx.R3 = ctx.R3 << 1;
                                ctx.R1 = ctx.R2 + ctx.R3;
                                uint tmp54 = ctx.R1; uint tmp55 = ctx.R0; uint tmp56 = tmp54 + tmp55;
                                ctx.N = ((int)tmp56) < 0;
                                ctx.Z = tmp56 == 0;
                                ctx.C = tmp56 < tmp54;
                                ctx.V = (int)((tmp54 ^ tmp56) & (tmp55 ^ tmp56)) < 0;
                                ctx.R1 = tmp56;
                                ctx.R0 = Word(ctx.R1, 3169893616u);
                                Write32(ctx.R2 + 112, ctx.R0);
                            }
                        }
                    }
                }
                // Restores R4 to R7 from the four lowest stacked words, then pops the stacked R14
                // into R0, returning SP to its entry value.
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); uint sp = ctx.R13;
                ctx.R4 = Read32(sp, 1191200512u); ctx.R5 = Read32(sp + 4, 1191200512u); ctx.R6 = Read32(sp + 8, 1191200512u); ctx.R7 = Read32(sp + 12, 1191200512u);
                Cycles -= SequentialSaving(sp, 4);
                ctx.R13 = sp + 16;
                uint spRet = ctx.R13;
                ctx.R0 = Read32(spRet, 0u);
                ctx.R13 = spRet + 4;
                uint targ = ctx.R0;
                Cycles += JumpCycles(targ, (targ & 1) != 0);
                // A target that equals savedLR once bit 0 is masked simply returns. Otherwise, a
                // target in [134378590, 134378590+584) raises JumpError and any other target goes
                // to IndirectJump; because the subtraction is unsigned, targets below 134378590
                // wrap to large values and fall outside the range.
                if ((targ & ~1u) != savedLR)
                {
                    if ((targ & ~1u) - 134378590u < 584u) { throw JumpError("CreateFriendActionMenu", 134379172u, targ); }
                    IndirectJump(ctx, targ);
                }
            }
        }
    }
}
