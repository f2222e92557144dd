/*
 * Operates on the register state in ctx, with R0 pointing to a structure and R1 holding a 16-bit
 * request. The request's low byte and its 0xF00 bits are stored into the halfwords at offsets
 * 0x160 and 0x15E, each only when nonzero. The method then picks a value for the halfword at 0x168
 * from one of four sources: the mode halfword at 0x160, the word at 0x164, a jump table indexed
 * from the halfword at offset 8, or a fixed halfword table. It adjusts that value using the
 * halfword at 0x15E. If the field at 0x168 changes, or its old value has bit 0x1000 set, the byte
 * at 0x15C is set to 1; R0 returns 0.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// R12 keeps the structure pointer for the whole method because R0 is reused as scratch,
        /// and R4 keeps the truncated request for the later 0x1000 comparison.
        /// </summary>
        public static void sub_80A9750(RecompContext ctx)
        {
            // Return address with its low bit cleared; the epilogue compares the popped return
            // address against it to choose between a plain return and IndirectJump.
            uint lr = ctx.R14 & ~1U;
            uint diff;
            Scheduler.Cycles += ROMFetch(10, 1, 1, 0, 0);
            // Each block adds its cost to Scheduler.Cycles, and pending events run whenever the
            // count reaches Scheduler.NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4 and R14 into an 8-byte frame; R13 is lowered only after both stores, and
            // the epilogue pops them in the same order.
            uint sp = ctx.R13 - 8;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(sp, 2);
            ctx.R13 -= 8;
            ctx.R12 = ctx.R0;
            // The shift pair keeps only the low 16 bits, e.g. 0x12345 becomes 0x2345.
            ctx.R1 <<= 16;
            ctx.R1 >>= 16;
            ctx.R4 = ctx.R1;
            // R3 gets the low byte and R2 the bits 0xF00 (0xF0 << 4); for request 0x0912, R3 =
            // 0x12 and R2 = 0x900.
            ctx.R3 = 0xFF;
            ctx.R3 &= ctx.R1;
            ctx.R2 = 0xF0;
            ctx.R2 <<= 4;
            ctx.R2 &= ctx.R1;
            ctx.Z = ctx.R3 == 0;
            // A zero part leaves its field untouched, so a request with only one nonzero part
            // updates only that field.
            if (ctx.Z)
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += ROMFetch(3, 1, 0, 0, 0);
                // 0xB0 << 1 gives offset 0x160.
                ctx.R0 = 0xB0;
                ctx.R0 <<= 1;
                ctx.R0 += ctx.R12;
                Memory.Write16(ctx.R0, (ushort)ctx.R3);
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R2 == 0;
            if (ctx.Z)
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += ROMFetch(3, 1, 0, 0, 0);
                // 0xAF << 1 gives offset 0x15E.
                ctx.R0 = 0xAF;
                ctx.R0 <<= 1;
                ctx.R0 += ctx.R12;
                Memory.Write16(ctx.R0, (ushort)ctx.R2);
            }
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R2 = 0xB0;
            ctx.R2 <<= 1;
            ctx.R2 += ctx.R12;
            // Rereads the mode halfword at 0x160, possibly just written above. Modes 1 and 2 get
            // their own paths, and every other mode indexes the table at LookupTable. R2 is left
            // pointing at the field so LookupTable can read it again.
            ctx.R0 = Halfword(ctx.R2, 3507474703u);
            ctx.Z = ctx.R0 - 1 == 0;
            if (!ctx.Z)
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                // Mode 1: a request of exactly 0x1000 (0x80 << 5) stores 4 into the word at 0x164
                // and then uses 0x800.
                ctx.R0 = 0x80;
                ctx.R0 <<= 5;
                ctx.Z = ctx.R1 - ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto StoreFour;
                }
                Scheduler.Cycles += 2 + ROMFetch(5, 1, 1, 1, 1);
                ctx.R0 = 0xB2;
                ctx.R0 <<= 1;
                ctx.R0 += ctx.R12;
                // Otherwise the word at offset 0x164 (0xB2 << 1) decides. With V cleared, !Z && N
                // == V is a signed greater-than-zero test, so a positive word selects 0x800 at
                // Load800, while zero or a negative word keeps R2 = 0x807.
                ctx.R0 = Word(ctx.R0, 671098880u);
                ctx.R2 = 0x807;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.V = false;
                if (!ctx.Z && ctx.N == ctx.V)
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto ApplyMask;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto Load800;
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Any mode other than 1 or 2 goes to LookupTable; for mode 2, a request of 0x1000
            // takes StoreFour and anything else goes to CheckWord.
            ctx.Z = ctx.R0 - 2 == 0;
            if (ctx.Z)
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto LookupTable;
            }
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x80;
            ctx.R0 <<= 5;
            ctx.Z = ctx.R4 - ctx.R0 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto CheckWord;
            }
        // Reached by modes 1 and 2 when the request is 0x1000: writes 4 to the word at 0x164 and
        // falls through to Load800.
        StoreFour:
            Scheduler.Cycles += ROMFetch(4, 1, 0, 0, 0);
            ctx.R1 = 0xB2;
            ctx.R1 <<= 1;
            ctx.R1 += ctx.R12;
            ctx.R0 = 4;
            Memory.Write32(ctx.R1, ctx.R0);
        Load800:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Pending events are checked again here because this point is reached both by falling
            // through from StoreFour and by jumps from CheckWord and the mode-1 branch.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R2 = 0x80;
            ctx.R2 <<= 4;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto ApplyMask;
        CheckWord:
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = 0xB2;
            ctx.R0 <<= 1;
            ctx.R0 += ctx.R12;
            // Mode 2 with any other request: a positive word at 0x164 again selects 0x800;
            // otherwise the halfword at offset 8 selects a case.
            ctx.R0 = Word(ctx.R0, 3707165942u);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.V = false;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto Load800;
            }
            Scheduler.Cycles += 2 + ROMFetch(5, 1, 2, 0, 2);
            ctx.R1 = ctx.R12;
            // The case index is the halfword at offset 8 minus 0xC, sign-extended from 16 bits.
            // The unsigned compare against 0x197 sends both large and negative indices to Use300;
            // e.g. a halfword of 5 gives -7, which reads as 0xFFFFFFF9.
            ctx.R0 = Halfword(ctx.R1 + 8, 67109888u);
            ctx.R0 -= 0xC;
            ctx.R0 <<= 16;
            ctx.R1 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 = 0x197;
            ctx.Z = ctx.R1 == ctx.R0;
            ctx.C = ctx.R1 >= ctx.R0;
            if (!ctx.C || ctx.Z)
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto Use300;
            }
            Scheduler.Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
            // Indices 0 to 0x197 read a 4-byte entry from a fixed table address. With its low bit
            // dropped, the entry must equal one of the four targets below, or SwitchError is
            // thrown.
            ctx.R0 = ctx.R1 << 2;
            ctx.R1 = 134911992u;
            ctx.R0 += ctx.R1;
            ctx.R0 = Word(ctx.R0, 0u);
            uint entry = ctx.R0;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            uint target = entry & ~1U;
            if (target <= 134913632u)
            {
                switch (target)
                {
                    case 134913624:
                        goto Use807;
                    case 134913632:
                        goto Use307;
                }
            }
            else
            {
                switch (target)
                {
                    case 134913640:
                        goto CheckCurrent;
                    case 134913662:
                        goto Use300;
                }
            }
            throw Recomp.SwitchError("sub_80A9750", 134911980u, entry);
        // These two case targets fix the result directly: 0x807 here and 0x307 at Use307.
        Use807:
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            ctx.R2 = 0x807;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto ApplyMask;
        Use307:
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            ctx.R2 = 0x307;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto ApplyMask;
        // This case reads the current signed halfword at offset 0x168 (0xB4 << 1); a value of
        // 0x807 or 0x307 skips Use300.
        CheckCurrent:
            Scheduler.Cycles += 2 + ROMFetch(6, 1, 1, 1, 1);
            ctx.R0 = 0xB4;
            ctx.R0 <<= 1;
            ctx.R0 += ctx.R12;
            ctx.R2 = 0;
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 1116816017u);
            ctx.R2 = 0x807;
            ctx.Z = ctx.R1 - ctx.R2 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto ApplyMask;
            }
            Scheduler.Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
            ctx.R0 = 0x307;
            ctx.Z = ctx.R1 - ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto ApplyMask;
            }
        Use300:
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // 0xC0 << 2 = 0x300, which is also the result for out-of-range indices.
            ctx.R2 = 0xC0;
            ctx.R2 <<= 2;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto ApplyMask;
        LookupTable:
            Scheduler.Cycles += 3 + ROMFetch(3, 1, 1, 1, 2);
            // For modes other than 1 and 2, the mode is reread through R2 and used as a halfword
            // index into a fixed table; e.g. mode 3 reads the signed halfword 6 bytes past the
            // table start.
            ctx.R1 = 135364452u;
            ctx.R0 = Halfword(ctx.R2, 406853696u);
            ctx.R0 <<= 1;
            ctx.R0 += ctx.R1;
            ctx.R4 = 0;
            ctx.R2 = SignedHalfword(ctx.R0 + ctx.R4, 12583104u);
        ApplyMask:
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            // A value with any of the bits 0x700 (0xE0 << 3) is stored as is. For example, 0x307 &
            // 0x700 = 0x300 goes straight to StoreResult, while 0x807 & 0x700 = 0 is adjusted
            // below.
            ctx.R0 = 0xE0;
            ctx.R0 <<= 3;
            ctx.R0 &= ctx.R2;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z)
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
                ctx.R0 = 0xAF;
                ctx.R0 <<= 1;
                ctx.R0 += ctx.R12;
                // The halfword at 0x15E adds one bit: 0x100 adds 0x300, 0x200 adds 0x100, 0x400
                // adds 0x200, and 0x800 adds 0x400. A value of 0x300, or any value not listed,
                // adds nothing.
                ctx.R1 = Halfword(ctx.R0, 8388736u);
                ctx.R0 = 0xC0;
                ctx.R0 <<= 2;
                ctx.Z = ctx.R1 - ctx.R0 == 0;
                if (ctx.Z)
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // A signed compare against 0x300 splits the search: values above 0x300 are
                    // tested against 0x400 and 0x800, and values below against 0x100 and 0x200.
                    diff = ctx.R1 - ctx.R0;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ diff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R3 = 0x80;
                        ctx.R3 <<= 1;
                        ctx.Z = ctx.R1 - ctx.R3 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto OrLow;
                        }
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0x80;
                        ctx.R0 <<= 2;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto CompareHigh;
                    }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R3 = 0x80;
                    ctx.R3 <<= 3;
                    ctx.Z = ctx.R1 - ctx.R3 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto OrShifted;
                    }
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x80;
                    ctx.R0 <<= 4;
                // Shared by both halves: R0 holds 0x200 or 0x800, and R3 holds the bit to add,
                // 0x100 or 0x400.
                CompareHigh:
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R1 - ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto OrHigh;
                    }
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto StoreResult;
                // R0 is still 0x300 from the compare, so a halfword of 0x100 gains 0x300.
                OrLow:
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R2 |= ctx.R0;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto StoreResult;
                // ORs in 0x200 (0x80 << 2), then sign-extends from 16 bits, which changes the
                // value only when bit 15 is set.
                OrShifted:
                    Scheduler.Cycles += ROMFetch(7, 0, 0, 0, 0);
                    ctx.R1 = 0x80;
                    ctx.R1 <<= 2;
                    ctx.R0 = ctx.R1;
                    ctx.R2 |= ctx.R0;
                    ctx.R0 = ctx.R2 << 16;
                    ctx.R2 = (uint)((int)ctx.R0 >> 16);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto StoreResult;
                OrHigh:
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 |= ctx.R3;
                }
            }
        StoreResult:
            Scheduler.Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
            ctx.R1 = 0xB4;
            ctx.R1 <<= 1;
            ctx.R1 += ctx.R12;
            // Reads the field at 0x168 twice: zero-extended into R3 for the 0x1000 test, and
            // sign-extended into R0 so it can be compared with the full 32-bit value in R2.
            ctx.R3 = Halfword(ctx.R1, 1594384136u);
            ctx.R4 = 0;
            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R4, 3489779713u);
            diff = ctx.R0 - ctx.R2;
            ctx.Z = diff == 0;
            ctx.V = (int)((ctx.R0 ^ ctx.R2) & (ctx.R0 ^ diff)) < 0;
            if (ctx.Z)
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += ROMFetch(0, 1, 1, 0, 0);
                // A differing value is written back as 16 bits and always sets the flag byte.
                Memory.Write16(ctx.R1, (ushort)ctx.R2);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto MarkChanged;
            }
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            // An unchanged value still sets the flag when bit 0x1000 (0x80 << 5) of the stored
            // halfword is set.
            ctx.R0 = 0x80;
            ctx.R0 <<= 5;
            ctx.R0 &= ctx.R3;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            }
        MarkChanged:
            Scheduler.Cycles += ROMFetch(4, 1, 0, 0, 0);
            // Writes 1 to the byte at offset 0x15C (0xAE << 1); the C update mirrors the shift's
            // carry-out, which is 0 for 0xAE.
            ctx.R1 = 0xAE;
            ctx.C = (ctx.R1 & 0x80000000) != 0;
            ctx.R1 <<= 1;
            ctx.R1 += ctx.R12;
            ctx.R0 = 1;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
        Epilogue:
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Every path returns 0 in R0.
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            // Pops R4, then the saved return address into R1, undoing the entry frame.
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R13 += 4;
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint addr1 = ctx.R1;
            Scheduler.Cycles += JumpCycles(addr1, (addr1 & 1U) != 0);
            // A popped address equal to the entry lr returns normally. Otherwise, the unsigned
            // subtraction tests in one comparison whether the address lies in [134911826,
            // 134911826 + 1996); such an address throws JumpError, and any other continues through
            // IndirectJump.
            if ((addr1 & ~1U) != lr)
            {
                if ((addr1 & ~1U) - 134911826u < 1996u)
                    throw Recomp.JumpError("sub_80A9750", 134913820u, addr1);
                Recomp.IndirectJump(ctx, addr1);
            }
        }
    }
}
