/*
 * Updates one 36-byte record, chosen by the signed 16-bit index in R0, as translated ARM code that
 * keeps guest registers, flags and the cycle count in RecompContext. Any nonzero word at record
 * offset 32 is passed to CloseFile first. Invalid input then resets the record and returns 0 in
 * R0. Otherwise the record gets halfwords at offsets 24 and 26 built from a ROM table. When its
 * byte at offset 4 is set, it also opens a file through OpenPokemonDialogueSpriteFile and derives
 * a four-bit value at offset 28 from R5 and the record's halfword at offset 0. R4, R5, R6 and R14
 * are pushed on entry and popped at the shared exit label L7, and every callee call sets R14 and
 * checks the scheduler's unwinding state before going on.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Register contract: R0 holds the index (low 16 bits, signed), R1's low byte is read
        /// signed and R2's low byte unsigned. The result in R0 is 0 or 1. R4 to R6 and R13 are
        /// restored before returning, and R1 ends up holding the popped return address.
        /// </summary>
        public static void ScriptSetPortraitInfo(RecompContext ctx) {
            // Bit 0 of R14 is cleared so the value popped at the end can be compared with it
            // regardless of that bit.
            uint returnAddress = ctx.R14 & ~1u;
            // The entry instructions are charged first, and pending scheduler events run before
            // any guest state changes.
            Cycles += 4 + ROMFetch(10, 3, 5, 0, 4);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 at ascending addresses below R13; the exit at L7 reads
            // them back in the same order.
            uint r13 = ctx.R13;
            uint ra = r13 - 16;
            Memory.Write32(ra, ctx.R4);
            Memory.Write32(ra + 4, ctx.R5);
            Memory.Write32(ra + 8, ctx.R6);
            Memory.Write32(ra + 12, ctx.R14);
            // The discount for the four consecutive stores is subtracted from Cycles.
            Cycles -= SequentialSaving(ra, 4);
            ctx.R13 = r13 - 16;
            // R0 keeps only its low 16 bits, sign-extended: 0x0001FFFF becomes -1 (0xFFFFFFFF).
            ctx.R0 = (uint)((int)ctx.R0 << 16 >> 16);
            ctx.R1 = ctx.R1 << 24;
            // R5 is the sign-extended low byte of R1, so input byte 0xFF gives -1 and 0xFE gives
            // -2; both values select special paths below.
            ctx.R5 = (uint)((int)ctx.R1 >> 24);
            ctx.R2 = ctx.R2 << 24;
            // R6 is the zero-extended low byte of R2, in the range 0 to 255.
            ctx.R6 = ctx.R2 >> 24;
            ctx.R2 = 50338660;
            // Computes R1 = (R0*8 + R0)*4 + 1084 = R0*36 + 1084. For example, index 2 gives 72 +
            // 1084 = 1156, the byte offset of that record from the base word loaded from 50338660.
            ctx.R1 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = 1084;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = Word(ctx.R2, 1780509216);
            // R4 stays the record pointer for the rest of the function; every later field access
            // is relative to it.
            ctx.R4 = ctx.R0 + ctx.R1;
            // A nonzero word at offset 32 is handed in R0 to CloseFile and then set to zero; a
            // zero word skips the call.
            ctx.R0 = Word(ctx.R4 + 32, 3489910787);
            {
                // Flag computation for a compare of R0 with 0; only Z decides the branch.
                uint rn = ctx.R0;
                uint shift = (uint)(0);
                uint result = rn - shift;
                ctx.N = (int)(result) < 0;
                ctx.Z = result == 0;
                ctx.C = rn >= shift;
                ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 is the guest return address for the call: the resume address 0x809ACA4 with
                // bit 0 set.
                ctx.R14 = 134851749;
                CloseFile(ctx);
                // If the callee leaves the scheduler unwinding and execution cannot resume after
                // the call, the function returns at once, skipping everything below including the
                // pop at L7.
                if (IsUnwinding && !TryResumeAt(0x809ACA4)) { return; }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 0;
                Memory.Write32(ctx.R4 + 32, ctx.R0);
            }
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = 2;
            // Signed halfword at offset 2 of the record is loaded; it is also the value passed to
            // the open call further down.
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R0, 3657488896);
            {
                uint rn = ctx.R1;
                uint shift = (uint)(0);
                uint result = rn - shift;
                ctx.N = (int)(result) < 0;
                ctx.C = rn >= shift;
                ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
            }
            // N == V after comparing with 0 means R1 >= 0 as a signed value; a negative value goes
            // to the reset path L6.
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 1;
            // R0 becomes -1, so an R5 of -1 (input byte 0xFF) is the second reset condition.
            ctx.R0 = (uint)(-ctx.R0);
            {
                uint rn = ctx.R5;
                uint shift = (uint)(ctx.R0);
                uint result = rn - shift;
                ctx.Z = result == 0;
                ctx.C = rn >= shift;
                ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // A zero halfword at offset 2 is the third reset condition, so only strictly
                // positive values continue.
                uint rn = ctx.R1;
                uint shift = (uint)(0);
                uint result = rn - shift;
                ctx.Z = result == 0;
                ctx.C = rn >= shift;
                ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // Only Z is needed here. Layout value 21 keeps the existing byte at offset 7 and
                // the words at 8 and 12; any other value stores R6 at offset 7 and zeroes both
                // words.
                uint result = ctx.R6 - 21;
                ctx.Z = result == 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 1, 0, 2, 0);
                ctx.R0 = 0;
                Memory.Write8(ctx.R4 + 7, unchecked((byte)(ctx.R6)));
                Memory.Write32(ctx.R4 + 8, ctx.R0);
                Memory.Write32(ctx.R4 + 12, ctx.R0);
            }
            // The byte at offset 7 indexes 8-byte entries of the table at 135356480. Entry
            // halfword 0 plus the word at 8 goes to offset 24, entry halfword 2 plus the word at
            // 12 goes to offset 26, and entry byte 4 goes to offset 29. Index 3, for example,
            // reads table bytes 24 to 28. The 16-bit stores keep only the low half of each sum.
            Cycles += 9 + ROMFetch(9, 3, 6, 7, 4);
            ctx.R2 = 135356480;
            ctx.R0 = Read8(ctx.R4 + 7, 411048064);
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R1 = Word(ctx.R4 + 8, 406853696);
            ctx.R0 = Halfword(ctx.R0, 637543936);
            ctx.R0 = ctx.R0 + ctx.R1;
            // R6 and R3 are zero from here on and serve as the zero source for the stores below.
            ctx.R6 = 0;
            ctx.R3 = 0;
            Memory.Write16(ctx.R4 + 24, unchecked((ushort)(ctx.R0)));
            ctx.R0 = Read8(ctx.R4 + 7, 411048064);
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R1 = Word(ctx.R4 + 12, 406853696);
            ctx.R0 = Halfword(ctx.R0 + 2, 2204140384);
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write16(ctx.R4 + 26, unchecked((ushort)(ctx.R0)));
            ctx.R0 = Read8(ctx.R4 + 7, 411048064);
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Read8(ctx.R0 + 4, 2007398310);
            Memory.Write8(ctx.R4 + 29, unchecked((byte)(ctx.R0)));
            // Offset 30 is cleared on every path that reaches this point.
            Memory.Write8(ctx.R4 + 30, unchecked((byte)(ctx.R6)));
            ctx.R0 = 2;
            // R5 == -2 (input byte 0xFE) stores R5's low byte at offset 6, zeroes offsets 16, 20
            // and 28, and returns 0 without opening a file.
            ctx.R0 = (uint)(-ctx.R0);
            {
                uint rn = ctx.R5;
                uint shift = (uint)(ctx.R0);
                uint result = rn - shift;
                ctx.Z = result == 0;
                ctx.C = rn >= shift;
                ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 1, 1, 3, 0);
                Memory.Write8(ctx.R4 + 6, unchecked((byte)(ctx.R5)));
                Memory.Write32(ctx.R4 + 16, ctx.R3);
                Memory.Write32(ctx.R4 + 20, ctx.R3);
                Memory.Write8(ctx.R4 + 28, unchecked((byte)(ctx.R6)));
                uint r0 = 0;
                ctx.N = (int)(r0) < 0;
                ctx.Z = r0 == 0;
                ctx.R0 = r0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // A zero byte at offset 4 skips opening a file: offsets 16, 20 and 28 are zeroed after
            // this block and the function returns 1.
            ctx.R0 = Read8(ctx.R4 + 4, 3494826062);
            {
                uint rn = ctx.R0;
                uint shift = (uint)(0);
                uint result = rn - shift;
                ctx.Z = result == 0;
                ctx.C = rn >= shift;
                ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
                ctx.R1 = 2;
                ctx.N = (int)(ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0;
                // The arguments are R0 = signed halfword at offset 2 and R1 = 2. The result is
                // kept at offset 32, so the entry step of a later call passes it to CloseFile.
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 4164155443);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134851883;
                OpenPokemonDialogueSpriteFile(ctx);
                if (IsUnwinding && !TryResumeAt(0x809AD2A)) { return; }
                Cycles += ROMFetch(1, 1, 1, 0, 0);
                Memory.Write32(ctx.R4 + 32, ctx.R0);
                {
                    uint rn = ctx.R0;
                    uint shift = (uint)(0);
                    uint result = rn - shift;
                    ctx.Z = result == 0;
                    ctx.C = rn >= shift;
                    ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
                }
                // A zero result falls through to the same zeroing as the zero-flag-byte case and
                // still returns 1.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 1, 1, 1, 0);
                    // With a nonzero result, R5's low byte goes to offset 6 and the result itself
                    // to offset 16.
                    Memory.Write8(ctx.R4 + 6, unchecked((byte)(ctx.R5)));
                    Memory.Write32(ctx.R4 + 16, ctx.R0);
                    ctx.R1 = 0;
                    ctx.N = (int)(ctx.R1) < 0;
                    ctx.Z = ctx.R1 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134851899;
                    // GetFileDataPtr receives the open result in R0 and 0 in R1; its own return
                    // value in R0 is overwritten right after.
                    GetFileDataPtr(ctx);
                    if (IsUnwinding && !TryResumeAt(0x809AD3A)) { return; }
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0;
                    // The signed halfword at offset 0 selects the adjustment of R5. Value 77 goes
                    // to the code after this chain, 71 to L0, 83 to L1 and 115 to L2; any other
                    // value goes to L4 with R5 unchanged.
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3490697231);
                    {
                        uint result = ctx.R0 - 77;
                        ctx.Z = result == 0;
                    }
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint rn = ctx.R0;
                            uint shift = (uint)(77);
                            uint result = rn - shift;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0;
                            ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
                        }
                        // !Z && N == V is a signed greater-than, so values above 77 are tested
                        // against 83 and 115, and those below against 71.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint rn = ctx.R0;
                                uint shift = (uint)(71);
                                uint result = rn - shift;
                                ctx.Z = result == 0;
                                ctx.C = rn >= shift;
                                ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
                            }
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto L0;
                            }
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L4;
                        }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint result = ctx.R0 - 83;
                            ctx.Z = result == 0;
                        }
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint rn = ctx.R0;
                            uint shift = (uint)(115);
                            uint result = rn - shift;
                            ctx.Z = result == 0;
                            ctx.C = rn >= shift;
                            ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
                        }
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                        L0:
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        // Case 71 needs (R5 & 15) <= 5 and adds 6; unlike the other cases it
                        // neither tests nor clears the byte at offset 29.
                        ctx.R0 = 15;
                        ctx.R0 = ctx.R0 & ctx.R5;
                        {
                            uint rn = ctx.R0;
                            uint shift = (uint)(5);
                            uint result = rn - shift;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0;
                            ctx.C = rn >= shift;
                            ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L4;
                        }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        {
                            uint rn = ctx.R0;
                            uint shift = (uint)(6);
                            ctx.R0 = rn + shift;
                            ctx.V = (int)((uint)((int)(rn ^ ctx.R0) & (int)(shift ^ ctx.R0))) < 0;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L3;
                    }
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // Case 77 requires a nonzero byte at offset 29 and (R5 & 15) <= 3. It then
                    // clears offset 29 and adds 4 to R5; failing either test leaves R5 as it is.
                    ctx.R0 = Read8(ctx.R4 + 29, 3491745823);
                    {
                        uint rn = ctx.R0;
                        uint shift = (uint)(0);
                        uint result = rn - shift;
                        ctx.Z = result == 0;
                        ctx.C = rn >= shift;
                        ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
                    }
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 15;
                    ctx.R0 = ctx.R0 & ctx.R5;
                    {
                        uint rn = ctx.R0;
                        uint shift = (uint)(3);
                        uint result = rn - shift;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = rn >= shift;
                        ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Cycles += ROMFetch(1, 1, 1, 0, 0);
                    Memory.Write8(ctx.R4 + 29, unchecked((byte)(ctx.R6)));
                    ctx.R0 = ctx.R5;
                    {
                        uint rn = ctx.R0;
                        uint shift = (uint)(4);
                        ctx.R0 = rn + shift;
                        ctx.V = (int)((uint)((int)(rn ^ ctx.R0) & (int)(shift ^ ctx.R0))) < 0;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                    L1:
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // Case 83 follows the same pattern with limit 0 and increment 1, so only an R5
                    // whose low four bits are 0 is adjusted.
                    ctx.R0 = Read8(ctx.R4 + 29, 3491090453);
                    {
                        uint rn = ctx.R0;
                        uint shift = (uint)(0);
                        uint result = rn - shift;
                        ctx.Z = result == 0;
                        ctx.C = rn >= shift;
                        ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
                    }
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 15;
                    ctx.R0 = ctx.R0 & ctx.R5;
                    {
                        uint rn = ctx.R0;
                        uint shift = (uint)(0);
                        uint result = rn - shift;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = rn >= shift;
                        ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Cycles += ROMFetch(1, 1, 1, 0, 0);
                    Memory.Write8(ctx.R4 + 29, unchecked((byte)(ctx.R6)));
                    ctx.R0 = ctx.R5;
                    {
                        uint rn = ctx.R0;
                        uint shift = (uint)(1);
                        ctx.R0 = rn + shift;
                        ctx.V = (int)((uint)((int)(rn ^ ctx.R0) & (int)(shift ^ ctx.R0))) < 0;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                    L2:
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // Case 115 follows the same pattern with limit 1 and increment 2.
                    ctx.R0 = Read8(ctx.R4 + 29, 3490435083);
                    {
                        uint rn = ctx.R0;
                        uint shift = (uint)(0);
                        uint result = rn - shift;
                        ctx.Z = result == 0;
                        ctx.C = rn >= shift;
                        ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
                    }
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 15;
                    ctx.R0 = ctx.R0 & ctx.R5;
                    {
                        uint rn = ctx.R0;
                        uint shift = (uint)(1);
                        uint result = rn - shift;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = rn >= shift;
                        ctx.V = (int)((uint)((int)(rn ^ shift) & (int)(rn ^ result))) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Cycles += ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write8(ctx.R4 + 29, unchecked((byte)(ctx.R6)));
                    ctx.R0 = ctx.R5;
                    {
                        uint rn = ctx.R0;
                        uint shift = (uint)(2);
                        ctx.R0 = rn + shift;
                        ctx.V = (int)((uint)((int)(rn ^ ctx.R0) & (int)(shift ^ ctx.R0))) < 0;
                    }
                    L3:
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    // L3 sign-extends the adjusted byte, sets bit 6 and sign-extends again. For
                    // example, R5 = 3 in case 77 gives 7, then 71, and the mask at L4 leaves 7 at
                    // offset 28.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R5 = (uint)((int)ctx.R0 >> 24);
                    ctx.R0 = 64;
                    ctx.R5 = ctx.R5 | ctx.R0;
                    ctx.R0 = ctx.R5 << 24;
                    ctx.C = (ctx.R0 & 8388608u) != 0;
                    ctx.R5 = (uint)((int)ctx.R0 >> 24);
                    L4:
                    Cycles += 2 + ROMFetch(1, 1, 2, 2, 1);
                    // L4 is reached only with a nonzero word at offset 32. It follows that pointer
                    // and copies the word at its offset 4 into record offset 20, then stores the
                    // low four bits of R5 at offset 28.
                    ctx.R0 = Word(ctx.R4 + 32, 1633706336);
                    ctx.R0 = Word(ctx.R0 + 4, 537862159);
                    Memory.Write32(ctx.R4 + 20, ctx.R0);
                    ctx.R0 = 15;
                    ctx.R5 = ctx.R5 & ctx.R0;
                    Memory.Write8(ctx.R4 + 28, unchecked((byte)(ctx.R5)));
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                // Reached when the byte at offset 4 is zero or the open call returned zero; R0 and
                // R6 are both zero here.
                Cycles += ROMFetch(0, 1, 0, 2, 0);
                Memory.Write32(ctx.R4 + 16, ctx.R0);
                Memory.Write32(ctx.R4 + 20, ctx.R0);
                Memory.Write8(ctx.R4 + 28, unchecked((byte)(ctx.R6)));
                L5:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Every path that reaches L5 returns 1 in R0.
                ctx.R0 = 1;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            }
            L6:
            Cycles += ROMFetch(1, 2, 1, 5, 0);
            // L6 resets the record: offset 6 becomes 255 and offsets 7, 8, 12, 16, 20 and 28 are
            // zeroed. Offsets 24, 26, 29 and 30 keep their old values, and R0 returns 0.
            ctx.R0 = 255;
            Memory.Write8(ctx.R4 + 6, unchecked((byte)(ctx.R0)));
            uint rx = 0;
            ctx.N = (int)(rx) < 0;
            ctx.Z = rx == 0;
            ctx.R0 = rx;
            Memory.Write8(ctx.R4 + 7, unchecked((byte)(ctx.R0)));
            Memory.Write32(ctx.R4 + 8, ctx.R0);
            Memory.Write32(ctx.R4 + 12, ctx.R0);
            Memory.Write32(ctx.R4 + 16, ctx.R0);
            Memory.Write32(ctx.R4 + 20, ctx.R0);
            Memory.Write8(ctx.R4 + 28, unchecked((byte)(ctx.R0)));
            L7:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, R5 and R6 in push order, then the saved R14 into R1, which leaves R13 at
            // its entry value.
            uint ry = ctx.R13;
            ctx.R4 = Memory.Read32(ry, 1191724808);
            ctx.R5 = Memory.Read32(ry + 4, 1191724808);
            ctx.R6 = Memory.Read32(ry + 8, 1191724808);
            Cycles -= SequentialSaving(ry, 3);
            ctx.R13 = ry + 12;
            uint rz = ctx.R13;
            ctx.R1 = Memory.Read32(rz, 3037771024);
            ctx.R13 = rz + 4;
            uint r1 = ctx.R1;
            Cycles += JumpCycles(r1, (r1 & 1u) != 0);
            // A popped address equal to the entry R14 is a plain return to the caller. Any other
            // target raises JumpError if it lies in the 346 bytes from 134851710, a span that
            // holds this routine's resume addresses; otherwise it is dispatched through
            // IndirectJump.
            if ((r1 & ~1u) != returnAddress) {
                if ((r1 & ~1u) - 134851710 < 346u) {
                    throw JumpError("ScriptSetPortraitInfo", 134852054, r1);
                }
                IndirectJump(ctx, r1);
            }
        }
    }
}
