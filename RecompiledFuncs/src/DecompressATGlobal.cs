/*
 * Decodes the byte stream at R2. DecompressAT_Init runs first, DecompressAT_AppendByte receives
 * each produced byte, and DecompressAT_Finish runs on success. R0 returns the produced-byte count,
 * or 0 when a header or size check fails. Bytes 0 to 3 pick one of two header layouts. Byte 4
 * equal to 78 selects a plain copy; any other value runs a flag-bit loop that mixes literals,
 * two-byte nibble patterns chosen through a nine-entry table built from bytes 7 to 15, and
 * back-copies read through DecompressAT_GetByte. Working state lives in R4 to R10 and a 52-byte
 * stack frame.
 */
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Works entirely through ctx. R2 holds the source address and R1 a size bound, where 0
        /// disables the bound. A nonzero bound must equal the 16-bit field at bytes 16 and 17 of a
        /// first-layout header, and it caps the produced count in the compressed loop. R0 carries
        /// the result out, and R4 to R10 are restored from the stack on the normal exit.
        /// </summary>
        public static void DecompressATGlobal(LibRecomp.RecompContext ctx)
        {
            // _jumpFrame is the caller's return address with bit 0 cleared. The epilogue compares
            // the address it pops against it to choose between an ordinary return and an
            // IndirectJump.
            var _jumpFrame = ctx.R14 & ~1u;
            uint _result;
            // Charges the entry cost and lets any due scheduler events run before registers or
            // memory change. The same Cycles versus NextEvent check recurs at each loop head, so
            // long loops still yield to events.
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 6, 9, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Pushes R4 to R7 and then R14 as five consecutive words below R13, lowest register at
            // the lowest address. R14 sits in the top slot, which the last pop of the epilogue
            // reads into R1 as the return address.
            var _stackTop = ctx.R13;
            var _stackBase = _stackTop - 20;
            Memory.Write32(_stackBase, ctx.R4);
            Memory.Write32(_stackBase + 4, ctx.R5);
            Memory.Write32(_stackBase + 8, ctx.R6);
            Memory.Write32(_stackBase + 12, ctx.R7);
            Memory.Write32(_stackBase + 16, ctx.R14);
            // Applies the SequentialSaving adjustment for this five-word burst; the two pops at
            // the end apply it for three and four words.
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_stackBase, 5);
            ctx.R13 = _stackTop - 20;
            // R8 to R10 are copied into R5 to R7 and pushed as a second group of three words so
            // the epilogue can bring them back. From here on R5 to R7 are free scratch registers,
            // and R8 to R10 take new roles.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            _stackTop = ctx.R13;
            _stackBase = _stackTop - 12;
            Memory.Write32(_stackBase, ctx.R5);
            Memory.Write32(_stackBase + 4, ctx.R6);
            Memory.Write32(_stackBase + 8, ctx.R7);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_stackBase, 3);
            ctx.R13 = _stackTop - 12;
            // Reserves 52 bytes of locals. Words at +0 to +32 hold the nine-entry table, +36 the
            // incoming size bound from R1, +40 the 16-bit source length, +44 the current flag
            // byte, and +48 how many of its bits are used. The loops reload these slots after
            // helper calls instead of keeping the values in R0 to R3.
            ctx.R13 -= 52;
            Memory.Write32(ctx.R13 + 36, ctx.R1);
            // R10 keeps the source address from here to the epilogue; every source read below is
            // R10 plus an index held in R8 or a fixed offset.
            ctx.R10 = ctx.R2;
            // The source length is byte 5 plus byte 6 shifted left 8, little-endian: bytes 0x34
            // and 0x12 give 0x1234. It is stored at +40 and bounds R8 in both decoding loops.
            ctx.R2 = Memory.Read8(ctx.R2 + 5, 2040101273u);
            ctx.R3 = ctx.R10;
            ctx.R1 = Memory.Read8(ctx.R3 + 6, 408033362u);
            ctx.R1 <<= 8;
            _result = ctx.R2 + ctx.R1;
            // The add flags follow 32-bit rules: C when the sum wraps, V when both operands share
            // a sign the sum lacks. A sum of at most 0xFFFF, as here, sets neither.
            ctx.C = _result < ctx.R2;
            ctx.V = (int)((ctx.R2 ^ _result) & (ctx.R1 ^ _result)) < 0;
            ctx.R2 = _result;
            Memory.Write32(ctx.R13 + 40, ctx.R2);
            // R9, the count of produced bytes, starts at 0. The flag byte at +44 starts at 0 and
            // its used-bit count at +48 starts at 8, which forces the first compressed pass to
            // load a fresh flag byte before it tests any bit.
            ctx.R1 = 0;
            ctx.R9 = ctx.R1;
            ctx.R2 = 0;
            Memory.Write32(ctx.R13 + 44, ctx.R2);
            // With C and V already false from the length add, clearing N and Z leaves all four
            // flags false at the Init call.
            ctx.N = false;
            ctx.Z = false;
            ctx.R3 = 8;
            Memory.Write32(ctx.R13 + 48, ctx.R3);
            // R14 gets the resume address plus 1 before each helper call. After the call, if an
            // unwind is in progress and TryResumeAt rejects that resume address, the method
            // returns immediately and skips the epilogue, so the stack frame and saved registers
            // are left as they are. Every helper call below repeats this pattern with its own
            // address.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800AE61;
            Funcs.DecompressAT_Init(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800AE60))
            {
                return;
            }
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // First header layout: bytes 0 to 3 must be 65, 84, 52 and 80. A mismatch at byte 0
            // fails at once, while a mismatch at byte 1, 2 or 3 sets _tryAlternateHeader so the
            // second layout gets checked.
            ctx.R1 = ctx.R10;
            ctx.R0 = Memory.Read8(ctx.R1, 3507736851u);
            // These flags follow a compare of byte 0 with 65: Z on equality, C when byte 0 is at
            // least 65 unsigned, and V by the signed-overflow rule for R0 minus 65. Only Z decides
            // the branch, and the same compare pattern recurs at the header bytes below.
            ctx.Z = ctx.R0 == 65;
            ctx.C = ctx.R0 >= 65;
            ctx.V = (int)((ctx.R0 ^ 65u) & (ctx.R0 ^ (ctx.R0 - 65))) < 0;
            // These two flags carry the outcome of the nested byte tests past the if chain. When
            // both stay false, control falls through to the failure result with R0 = 0.
            var _headerMatched = false;
            var _tryAlternateHeader = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R1 + 1, 693381460u);
                // R1 keeps byte 1 from here on; the alternate check reuses it instead of rereading
                // byte 1.
                ctx.R1 = ctx.R0;
                ctx.Z = ctx.R1 == 84;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    _tryAlternateHeader = true;
                }
                else
                {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = ctx.R10;
                    ctx.R0 = Memory.Read8(ctx.R2 + 2, 3507474703u);
                    ctx.Z = ctx.R0 == 52;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        _tryAlternateHeader = true;
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R2 + 3, 3507278092u);
                        ctx.Z = ctx.R0 == 80;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            _tryAlternateHeader = true;
                        }
                        else
                        {
                            // All four bytes matched, so R1 becomes byte 16 plus byte 17 shifted
                            // left 8. The header is accepted when the bound at +36 is 0 or equals
                            // that value. For example, bytes 0x00 and 0x10 give 0x1000, so an
                            // entry R1 of 0x1000 or 0 passes. Any other bound sets neither flag,
                            // and the method returns 0.
                            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                            ctx.R1 = Memory.Read8(ctx.R2 + 16, 33554944u);
                            ctx.R0 = Memory.Read8(ctx.R2 + 17, 403249161u);
                            ctx.R0 <<= 8;
                            ctx.R1 += ctx.R0;
                            // The bound comes from +36 because R1 was overwritten right after
                            // being saved there.
                            ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 36, 3489910787u);
                            ctx.Z = ctx.R3 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                _headerMatched = true;
                            }
                            else
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = ctx.R3 == ctx.R1;
                                ctx.C = ctx.R3 >= ctx.R1;
                                ctx.V = (int)((ctx.R3 ^ ctx.R1) & (ctx.R3 ^ (ctx.R3 - ctx.R1))) < 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    _headerMatched = true;
                                }
                            }
                        }
                    }
                }
            }
            if (_headerMatched)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R1 = 0x12 marks the first token index after an 18-byte header. The compressed
                // branch copies it into R8, while the plain-copy branch ignores it.
                ctx.R1 = 0x12;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else if (_tryAlternateHeader)
            {
                // Second layout: byte 0 is reread and must be 65, R1 (byte 1 kept from above) must
                // be 84, and bytes 2 and 3 must be 51 and 80. Since R1 holds byte 1 unchanged,
                // arriving here from a byte-1 mismatch always fails. A byte-2 or byte-3 mismatch
                // gets a real second check.
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = ctx.R10;
                ctx.R0 = Memory.Read8(ctx.R2, 3522679287u);
                ctx.Z = ctx.R0 == 65;
                ctx.C = ctx.R0 >= 65;
                ctx.V = (int)((ctx.R0 ^ 65u) & (ctx.R0 ^ (ctx.R0 - 65))) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R1 == 84;
                    ctx.C = ctx.R1 >= 84;
                    ctx.V = (int)((ctx.R1 ^ 84u) & (ctx.R1 ^ (ctx.R1 - 84))) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R2 + 2, 3522351602u);
                        ctx.Z = ctx.R0 == 51;
                        ctx.C = ctx.R0 >= 51;
                        ctx.V = (int)((ctx.R0 ^ 51u) & (ctx.R0 ^ (ctx.R0 - 51))) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R2 + 3, 3522154991u);
                            ctx.Z = ctx.R0 == 80;
                            ctx.C = ctx.R0 >= 80;
                            ctx.V = (int)((ctx.R0 ^ 80u) & (ctx.R0 ^ (ctx.R0 - 80))) < 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                // R1 = 0x10 marks the first token index after a 16-byte header;
                                // this layout makes no comparison against the bound at +36.
                                ctx.R1 = 0x10;
                                _headerMatched = true;
                            }
                        }
                    }
                }
            }
            // _failed starts true only when neither layout matched; the compressed loop may also
            // set it later when the output bound is reached.
            var _failed = !_headerMatched;
            if (_headerMatched)
            {
                // Byte 4 picks the mode: 78 selects the plain copy below, and any other value
                // selects the compressed decoder further down.
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R3 = ctx.R10;
                ctx.R0 = Memory.Read8(ctx.R3 + 4, 3507671314u);
                ctx.Z = ctx.R0 == 78;
                if (ctx.Z)
                {
                    // Plain copy: R8 runs upward from 0, and each pass sends source byte 7 + R8 to
                    // AppendByte, so length bytes are copied starting at offset 7. The header
                    // index in R1 and the bound at +36 play no part here.
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = 0;
                    ctx.R8 = ctx.R0;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 40, 3658078729u);
                    ctx.N = (int)(ctx.R8 - ctx.R1) < 0;
                    ctx.Z = ctx.R8 == ctx.R1;
                    ctx.C = ctx.R8 >= ctx.R1;
                    ctx.V = (int)((ctx.R8 ^ ctx.R1) & (ctx.R8 ^ (ctx.R8 - ctx.R1))) < 0;
                    // N equal to V after R8 minus length is the signed at-least test. With R8 = 0
                    // and a length that is never negative, the loop is skipped only when the
                    // length is 0; Finish still runs, and the result is 0.
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        while (true)
                        {
                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            // Example: with R10 = 0x02000000 and R8 = 3, the byte at 0x0200000A,
                            // the eleventh source byte, is appended.
                            ctx.R0 = ctx.R8;
                            ctx.R0 += ctx.R10;
                            ctx.R0 = Memory.Read8(ctx.R0 + 7, 4188666281u);
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0800AECF;
                            Funcs.DecompressAT_AppendByte(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800AECE))
                            {
                                return;
                            }
                            // R8 advances, and the length is reloaded from +40 on every pass
                            // instead of being kept in a register across the AppendByte call.
                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R2 = 1;
                            ctx.R8 += ctx.R2;
                            ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 40, 3690322933u);
                            ctx.N = (int)(ctx.R8 - ctx.R3) < 0;
                            ctx.Z = ctx.R8 == ctx.R3;
                            ctx.C = ctx.R8 >= ctx.R3;
                            ctx.V = (int)((ctx.R8 ^ ctx.R3) & (ctx.R8 ^ (ctx.R8 - ctx.R3))) < 0;
                            if (ctx.N == ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800AEDD;
                    // Finish runs after the copy, then R0 = R8, which is the number of bytes
                    // copied: the length, or 0 when the loop did not run.
                    Funcs.DecompressAT_Finish(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800AEDC))
                    {
                        return;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Compressed setup: bytes 7 to 15, each plus 3, are stored as nine words at +0
                    // to +32. For example, byte 7 = 0x05 stores 8, so any token whose high nibble
                    // is 5 (5 + 3 = 8) matches entry 0. The stored values lie in 3 to 258.
                    Scheduler.Cycles += 10 + LibRecomp.CPUTiming.ROMFetch(2, 9, 11, 8, 2);
                    ctx.R2 = ctx.R10;
                    ctx.R0 = Memory.Read8(ctx.R2 + 7, 2415955968u) + 3u;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = Memory.Read8(ctx.R2 + 8, 2416021505u) + 3u;
                    Memory.Write32(ctx.R13 + 4, ctx.R0);
                    ctx.R0 = Memory.Read8(ctx.R2 + 9, 2416087042u) + 3u;
                    Memory.Write32(ctx.R13 + 8, ctx.R0);
                    ctx.R0 = Memory.Read8(ctx.R2 + 10, 2416152579u) + 3u;
                    Memory.Write32(ctx.R13 + 12, ctx.R0);
                    ctx.R0 = Memory.Read8(ctx.R2 + 11, 2416218116u) + 3u;
                    Memory.Write32(ctx.R13 + 16, ctx.R0);
                    ctx.R0 = Memory.Read8(ctx.R2 + 12, 2416283653u) + 3u;
                    Memory.Write32(ctx.R13 + 20, ctx.R0);
                    ctx.R0 = Memory.Read8(ctx.R2 + 13, 2416349190u) + 3u;
                    Memory.Write32(ctx.R13 + 24, ctx.R0);
                    ctx.R0 = Memory.Read8(ctx.R2 + 14, 2416414727u) + 3u;
                    Memory.Write32(ctx.R13 + 28, ctx.R0);
                    ctx.R0 = Memory.Read8(ctx.R2 + 15, 2416480264u) + 3u;
                    Memory.Write32(ctx.R13 + 32, ctx.R0);
                    // R8, the source index, starts just past the header at 0x12 or 0x10. When the
                    // length at +40 is not beyond that, the loop is skipped, and the method calls
                    // Finish and returns 0.
                    ctx.R8 = ctx.R1;
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 40, 3674266368u);
                    ctx.N = (int)(ctx.R8 - ctx.R3) < 0;
                    ctx.Z = ctx.R8 == ctx.R3;
                    ctx.C = ctx.R8 >= ctx.R3;
                    ctx.V = (int)((ctx.R8 ^ ctx.R3) & (ctx.R8 ^ (ctx.R8 - ctx.R3))) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Each pass decodes one token chosen by one flag bit. The loop ends after
                        // a pass that leaves R8 at or past the length, or earlier when the output
                        // bound stops it.
                        while (true)
                        {
                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            // Output bound: when +36 is nonzero and R9 has reached it (signed R9
                            // at least bound), the loop stops with _failed set, so Finish is
                            // skipped and R0 becomes 0. A bound of 0 never stops the loop. The
                            // test runs before each token, so a single token can carry R9 past the
                            // bound.
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 36, 3489779713u);
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Only N and V decide this test; Z keeps its value from the zero
                                // check just above.
                                ctx.N = (int)(ctx.R9 - ctx.R0) < 0;
                                ctx.C = ctx.R9 >= ctx.R0;
                                ctx.V = (int)((ctx.R9 ^ ctx.R0) & (ctx.R9 ^ (ctx.R9 - ctx.R0))) < 0;
                                if (ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    _failed = true;
                                    break;
                                }
                            }
                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // Once 8 bits of the flag byte are used, the byte at R8 becomes the
                            // new flag byte at +44, R8 steps past it, and the used-bit count
                            // restarts at 0. The initial count of 8 makes this happen on the first
                            // pass.
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 48, 3506950407u);
                            ctx.Z = ctx.R1 == 8;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                                ctx.R0 = ctx.R10;
                                ctx.R0 += ctx.R8;
                                ctx.R0 = Memory.Read8(ctx.R0, 570499585u);
                                Memory.Write32(ctx.R13 + 44, ctx.R0);
                                ctx.R2 = 1;
                                ctx.R8 += ctx.R2;
                                ctx.R3 = 0;
                                Memory.Write32(ctx.R13 + 48, ctx.R3);
                            }
                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // Tests bit 7 of the stored flag byte. The tail writes it back shifted
                            // left by one after each token, so bits are consumed from bit 7
                            // downward: 0xA0 reads as set, clear, set, then clear five times.
                            // Higher bits pile up in the stored word but are never tested.
                            ctx.R0 = 0x80;
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 44, 671098880u);
                            ctx.R0 &= ctx.R1;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            ctx.C = true;
                            ctx.V = false;
                            if (!ctx.Z)
                            {
                                // Set bit: a literal. The byte at R8 goes to AppendByte, then R9
                                // and R8 each advance by one.
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                                ctx.R0 = ctx.R10;
                                ctx.R0 += ctx.R8;
                                ctx.R0 = Memory.Read8(ctx.R0, 4165728331u);
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0800B18B;
                                Funcs.DecompressAT_AppendByte(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B18A))
                                {
                                    return;
                                }
                                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                                ctx.R2 = 1;
                                ctx.R9 += ctx.R2;
                                ctx.R8 += ctx.R2;
                                // R5 and R4 take the next used-bit count and the flag byte shifted
                                // left by one, and the tail writes them to +48 and +44. Each of
                                // the three token paths sets both before the tail.
                                ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 48, 2601229067u);
                                ctx.R5 += 1;
                                ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 44, 2500629772u);
                                ctx.R4 = ctx.R3 << 1;
                            }
                            else
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // Clear bit: the token byte at R8 is split. R3 = high nibble + 3,
                                // giving 3 to 18, and R7 = low nibble shifted left 8. R2 keeps the
                                // token address because the table cases reread it. Token 0x52
                                // gives R3 = 8 and R7 = 0x200.
                                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 0, 2, 0, 2);
                                ctx.R2 = ctx.R10;
                                ctx.R2 += ctx.R8;
                                ctx.R1 = Memory.Read8(ctx.R2, 482548931u);
                                ctx.R0 = ctx.R1 >> 4;
                                ctx.R3 = ctx.R0 + 3;
                                ctx.R0 = 0x0F;
                                ctx.R0 &= ctx.R1;
                                ctx.R7 = ctx.R0 << 8;
                                // R3 is compared with the nine table words in order, and a match
                                // with entry k replaces R3 with 0x1F minus k. Every later
                                // comparison uses the current R3, so a replaced value can match a
                                // later entry and be replaced again. Only the value left after
                                // entry 8 counts.
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3506491648u);
                                ctx.Z = ctx.R3 == ctx.R0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    // Entry 0 maps to 0x1F. The eight tests that follow map
                                    // entries 1 to 8 at +4 to +32 onto 0x1E down to 0x17 in the
                                    // same way.
                                    ctx.R3 = 0x1F;
                                }
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x04, 3506491648u);
                                ctx.Z = ctx.R3 == ctx.R0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = 0x1E;
                                }
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x08, 3506491648u);
                                ctx.Z = ctx.R3 == ctx.R0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = 0x1D;
                                }
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x0C, 3506491648u);
                                ctx.Z = ctx.R3 == ctx.R0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = 0x1C;
                                }
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x10, 3506491648u);
                                ctx.Z = ctx.R3 == ctx.R0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = 0x1B;
                                }
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x14, 3506491648u);
                                ctx.Z = ctx.R3 == ctx.R0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = 0x1A;
                                }
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x18, 3506491648u);
                                ctx.Z = ctx.R3 == ctx.R0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = 0x19;
                                }
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x1C, 3506491648u);
                                ctx.Z = ctx.R3 == ctx.R0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = 0x18;
                                }
                                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x20, 3506491648u);
                                ctx.Z = ctx.R3 == ctx.R0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = 0x17;
                                }
                                // R0 = R3 minus 0x17 in unsigned arithmetic. The table branch is
                                // taken for 0 to 8, which only a table hit (0x17 to 0x1F) yields.
                                // An untouched R3 of 3 to 18 wraps to a large value (8 gives
                                // 0xFFFFFFF1) and goes to the back-copy branch.
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R3;
                                ctx.R0 -= 0x17;
                                // On this compare, C clear means R0 is below 8 and Z means R0
                                // equals 8, so the two together accept 0 through 8.
                                ctx.Z = ctx.R0 == 8;
                                ctx.C = ctx.R0 >= 8;
                                if (!ctx.C || ctx.Z)
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                    // The handler is the word read at 0x0800AFC0 plus 4 times R0.
                                    // The switch matches it, with bit 0 cleared, against nine
                                    // handler addresses, and any other value throws SwitchError
                                    // naming this method.
                                    ctx.R0 <<= 2;
                                    ctx.R1 = 0x0800AFC0;
                                    ctx.R0 += ctx.R1;
                                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0u);
                                    var _target = ctx.R0;
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // Every case rereads the token byte through R2, keeps its low
                                    // nibble n, steps R8 past the token, and produces two bytes
                                    // built from n and from n plus or minus 1 wrapped to 4 bits.
                                    // The first byte is appended inside the case, the second after
                                    // the switch. The cases rely on R4, R5 and R6 keeping their
                                    // values across AppendByte.
                                    var _maskNibble = false;
                                    var _emitPair = false;
                                    switch (_target & ~1u)
                                    {
                                        // Both bytes repeat n in both nibbles: n = 7 gives 0x77
                                        // then 0x77. R4 holds the byte, and _emitPair sends it
                                        // again.
                                        case 0x0800AFE4:
                                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R2, 570499585u);
                                            ctx.R1 = 0x0F;
                                            ctx.R2 = 0x01;
                                            ctx.R8 += ctx.R2;
                                            ctx.R1 &= ctx.R0;
                                            ctx.R4 = ctx.R1 << 4;
                                            ctx.R4 |= ctx.R1;
                                            ctx.N = (int)ctx.R4 < 0;
                                            ctx.Z = ctx.R4 == 0;
                                            ctx.C = false;
                                            ctx.V = false;
                                            ctx.R0 = ctx.R4;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0800AFF9;
                                            Funcs.DecompressAT_AppendByte(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800AFF8))
                                            {
                                                return;
                                            }
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R3 = 0x01;
                                            ctx.R9 += ctx.R3;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            _emitPair = true;
                                            break;
                                        // The first byte has n high and (n + 1) & 15 low; the
                                        // second repeats (n + 1) & 15 in both nibbles. The second
                                        // stays in R0, so neither pair flag is set. n = 7 gives
                                        // 0x78, 0x88, and n = 15 gives 0xF0, 0x00.
                                        case 0x0800AFFE:
                                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(10, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R2, 1074151430u);
                                            ctx.R6 = 0x0F;
                                            ctx.R6 &= ctx.R0;
                                            ctx.R2 = 0x01;
                                            ctx.R8 += ctx.R2;
                                            ctx.R1 = 0x0F;
                                            ctx.R0 = ctx.R6 << 4;
                                            // For n = 15, R6 + 1 is 16, and the & 15 below wraps
                                            // it to 0.
                                            _result = ctx.R6 + 1;
                                            ctx.C = _result < ctx.R6;
                                            ctx.V = (int)((ctx.R6 ^ _result) & (1u ^ _result)) < 0;
                                            ctx.R4 = _result;
                                            ctx.R4 &= ctx.R1;
                                            ctx.R0 |= ctx.R4;
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.Z = ctx.R0 == 0;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0800B017;
                                            Funcs.DecompressAT_AppendByte(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B016))
                                            {
                                                return;
                                            }
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                            ctx.R3 = 0x01;
                                            ctx.R9 += ctx.R3;
                                            ctx.R0 = ctx.R4 << 4;
                                            ctx.R0 |= ctx.R4;
                                            // The shift pair keeps only the low 8 bits; the value
                                            // here never exceeds 0xFF.
                                            ctx.R0 <<= 24;
                                            _result = ctx.R0 >> 24;
                                            ctx.N = (int)_result < 0;
                                            ctx.Z = _result == 0;
                                            ctx.C = (ctx.R0 & 0x800000) != 0;
                                            ctx.R0 = _result;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            break;
                                        // The first byte has n high and (n - 1) & 15 low. R4 is
                                        // then completed as n in both nibbles and sent second
                                        // through _emitPair. n = 7 gives 0x76, 0x77, and n = 0
                                        // gives 0x0F, 0x00.
                                        case 0x0800B024:
                                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(12, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R2, 638526991u);
                                            ctx.R1 = 0x0F;
                                            ctx.R6 = 0x0F;
                                            ctx.R6 &= ctx.R0;
                                            ctx.R2 = 0x01;
                                            ctx.R8 += ctx.R2;
                                            ctx.R5 = ctx.R6;
                                            ctx.R5 &= ctx.R1;
                                            ctx.R4 = ctx.R5 << 4;
                                            // For n = 0, R6 - 1 wraps to 0xFFFFFFFF with C clear,
                                            // and the & 15 below turns it into 15.
                                            _result = ctx.R6 - 1;
                                            ctx.C = ctx.R6 >= 1;
                                            ctx.V = (int)((ctx.R6 ^ 1u) & (ctx.R6 ^ _result)) < 0;
                                            ctx.R0 = _result;
                                            ctx.R0 &= ctx.R1;
                                            ctx.R0 |= ctx.R4;
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.Z = ctx.R0 == 0;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0800B041;
                                            Funcs.DecompressAT_AppendByte(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B040))
                                            {
                                                return;
                                            }
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                            ctx.R3 = 0x01;
                                            ctx.R9 += ctx.R3;
                                            ctx.R4 |= ctx.R5;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            _emitPair = true;
                                            break;
                                        // The first byte is n in both nibbles; the second has (n -
                                        // 1) & 15 high and n low and stays in R0. n = 7 gives
                                        // 0x77, 0x67, and n = 0 gives 0x00, 0xF0.
                                        case 0x0800B048:
                                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(10, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R2, 638526991u);
                                            ctx.R5 = 0x0F;
                                            ctx.R6 = 0x0F;
                                            ctx.R6 &= ctx.R0;
                                            ctx.R2 = 0x01;
                                            ctx.R8 += ctx.R2;
                                            ctx.V = false;
                                            ctx.R4 = ctx.R6;
                                            ctx.R4 &= ctx.R5;
                                            // C takes bit 28 of R4, the bit a four-place left
                                            // shift pushes out; with R4 at most 15 it is clear.
                                            ctx.C = (ctx.R4 & 0x10000000) != 0;
                                            ctx.R0 = ctx.R4 << 4;
                                            ctx.R0 |= ctx.R4;
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.Z = ctx.R0 == 0;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0800B061;
                                            Funcs.DecompressAT_AppendByte(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B060))
                                            {
                                                return;
                                            }
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                            ctx.R3 = 0x01;
                                            ctx.R9 += ctx.R3;
                                            _result = ctx.R6 - 1;
                                            ctx.V = (int)((ctx.R6 ^ 1u) & (ctx.R6 ^ _result)) < 0;
                                            ctx.R0 = _result;
                                            ctx.R0 &= ctx.R5;
                                            ctx.C = (ctx.R0 & 0x10000000) != 0;
                                            ctx.R0 <<= 4;
                                            ctx.R0 |= ctx.R4;
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.Z = ctx.R0 == 0;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            break;
                                        // The first byte is n in both nibbles. R0 is left as n -
                                        // 1, and _maskNibble builds the second byte in R4 as n
                                        // high and (n - 1) & 15 low, using R5 = 15. n = 7 gives
                                        // 0x77, 0x76.
                                        case 0x0800B06E:
                                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(11, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R2, 638526991u);
                                            ctx.R5 = 0x0F;
                                            ctx.R6 = 0x0F;
                                            ctx.R6 &= ctx.R0;
                                            ctx.R2 = 0x01;
                                            ctx.R8 += ctx.R2;
                                            ctx.R1 = ctx.R6;
                                            ctx.R1 &= ctx.R5;
                                            ctx.R4 = ctx.R1 << 4;
                                            ctx.C = false;
                                            ctx.V = false;
                                            ctx.R0 = ctx.R4;
                                            ctx.R0 |= ctx.R1;
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.Z = ctx.R0 == 0;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0800B089;
                                            Funcs.DecompressAT_AppendByte(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B088))
                                            {
                                                return;
                                            }
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                            ctx.R3 = 0x01;
                                            ctx.R9 += ctx.R3;
                                            ctx.R0 = ctx.R6 - 1;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            _maskNibble = true;
                                            _emitPair = true;
                                            break;
                                        // The first byte has n high and (n - 1) & 15 low; the
                                        // second repeats (n - 1) & 15 in both nibbles and stays in
                                        // R0. n = 7 gives 0x76, 0x66, and n = 0 gives 0x0F, 0xFF.
                                        case 0x0800B090:
                                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(12, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R2, 1074151430u);
                                            ctx.R6 = 0x0F;
                                            ctx.R6 &= ctx.R0;
                                            ctx.R2 = 0x01;
                                            ctx.R8 += ctx.R2;
                                            ctx.R1 = 0x0F;
                                            ctx.R0 = ctx.R6 << 4;
                                            _result = ctx.R6 - 1;
                                            ctx.V = (int)((ctx.R6 ^ 1u) & (ctx.R6 ^ _result)) < 0;
                                            ctx.R4 = _result;
                                            ctx.R4 &= ctx.R1;
                                            ctx.R0 |= ctx.R4;
                                            ctx.R0 <<= 24;
                                            _result = ctx.R0 >> 24;
                                            ctx.N = (int)_result < 0;
                                            ctx.Z = _result == 0;
                                            ctx.C = (ctx.R0 & 0x800000) != 0;
                                            ctx.R0 = _result;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0800B0AD;
                                            Funcs.DecompressAT_AppendByte(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B0AC))
                                            {
                                                return;
                                            }
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                            ctx.R3 = 0x01;
                                            ctx.R9 += ctx.R3;
                                            ctx.R0 = ctx.R4 << 4;
                                            ctx.R0 |= ctx.R4;
                                            ctx.R0 <<= 24;
                                            _result = ctx.R0 >> 24;
                                            ctx.N = (int)_result < 0;
                                            ctx.Z = _result == 0;
                                            ctx.C = (ctx.R0 & 0x800000) != 0;
                                            ctx.R0 = _result;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            break;
                                        // The first byte has n high and (n + 1) & 15 low. R4 then
                                        // becomes n in both nibbles and goes out second through
                                        // _emitPair. n = 7 gives 0x78, 0x77, and n = 15 gives
                                        // 0xF0, 0xFF.
                                        case 0x0800B0BA:
                                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(12, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R2, 638526991u);
                                            ctx.R1 = 0x0F;
                                            ctx.R6 = 0x0F;
                                            ctx.R6 &= ctx.R0;
                                            ctx.R2 = 0x01;
                                            ctx.R8 += ctx.R2;
                                            ctx.R5 = ctx.R6;
                                            ctx.R5 &= ctx.R1;
                                            ctx.R4 = ctx.R5 << 4;
                                            _result = ctx.R6 + 1;
                                            ctx.C = _result < ctx.R6;
                                            ctx.V = (int)((ctx.R6 ^ _result) & (1u ^ _result)) < 0;
                                            ctx.R0 = _result;
                                            ctx.R0 &= ctx.R1;
                                            ctx.R0 |= ctx.R4;
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.Z = ctx.R0 == 0;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0800B0D7;
                                            Funcs.DecompressAT_AppendByte(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B0D6))
                                            {
                                                return;
                                            }
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                            ctx.R3 = 0x01;
                                            ctx.R9 += ctx.R3;
                                            ctx.R4 |= ctx.R5;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            _emitPair = true;
                                            break;
                                        // The first byte is n in both nibbles; the second has (n +
                                        // 1) & 15 high and n low and stays in R0. n = 7 gives
                                        // 0x77, 0x87, and n = 15 gives 0xFF, 0x0F.
                                        case 0x0800B0DE:
                                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(10, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R2, 638526991u);
                                            ctx.R5 = 0x0F;
                                            ctx.R6 = 0x0F;
                                            ctx.R6 &= ctx.R0;
                                            ctx.R2 = 0x01;
                                            ctx.R8 += ctx.R2;
                                            ctx.V = false;
                                            ctx.R4 = ctx.R6;
                                            ctx.R4 &= ctx.R5;
                                            ctx.C = (ctx.R4 & 0x10000000) != 0;
                                            ctx.R0 = ctx.R4 << 4;
                                            ctx.R0 |= ctx.R4;
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.Z = ctx.R0 == 0;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0800B0F7;
                                            Funcs.DecompressAT_AppendByte(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B0F6))
                                            {
                                                return;
                                            }
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                            ctx.R3 = 0x01;
                                            ctx.R9 += ctx.R3;
                                            _result = ctx.R6 + 1;
                                            ctx.V = (int)((ctx.R6 ^ _result) & (1u ^ _result)) < 0;
                                            ctx.R0 = _result;
                                            ctx.R0 &= ctx.R5;
                                            ctx.C = (ctx.R0 & 0x10000000) != 0;
                                            ctx.R0 <<= 4;
                                            ctx.R0 |= ctx.R4;
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.Z = ctx.R0 == 0;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            break;
                                        // The first byte is n in both nibbles. R0 is left as n +
                                        // 1, and _maskNibble builds the second byte in R4 as n
                                        // high and (n + 1) & 15 low. n = 7 gives 0x77, 0x78, and n
                                        // = 15 gives 0xFF, 0xF0.
                                        case 0x0800B104:
                                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(11, 0, 1, 0, 1);
                                            ctx.R0 = Memory.Read8(ctx.R2, 638526991u);
                                            ctx.R5 = 0x0F;
                                            ctx.R6 = 0x0F;
                                            ctx.R6 &= ctx.R0;
                                            ctx.R2 = 0x01;
                                            ctx.R8 += ctx.R2;
                                            ctx.R1 = ctx.R6;
                                            ctx.R1 &= ctx.R5;
                                            ctx.R4 = ctx.R1 << 4;
                                            ctx.C = false;
                                            ctx.V = false;
                                            ctx.R0 = ctx.R4;
                                            ctx.R0 |= ctx.R1;
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.Z = ctx.R0 == 0;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0800B11F;
                                            Funcs.DecompressAT_AppendByte(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B11E))
                                            {
                                                return;
                                            }
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R3 = 0x01;
                                            ctx.R9 += ctx.R3;
                                            ctx.R0 = ctx.R6 + 1;
                                            _maskNibble = true;
                                            _emitPair = true;
                                            break;
                                        default:
                                            throw LibRecomp.Recomp.SwitchError("DecompressATGlobal", 0x0800AFB8u, _target);
                                    }
                                    // Only the two cases that leave n ± 1 in R0 set _maskNibble.
                                    // It wraps R0 to 4 bits with R5 = 15 and ORs it into R4, which
                                    // already holds n shifted left 4.
                                    if (_maskNibble)
                                    {
                                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        ctx.R0 &= ctx.R5;
                                        ctx.R4 |= ctx.R0;
                                    }
                                    // _emitPair copies the finished second byte from R4 into R0;
                                    // cases that leave it unset already hold the second byte in
                                    // R0.
                                    if (_emitPair)
                                    {
                                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.N = (int)ctx.R4 < 0;
                                        ctx.Z = ctx.R4 == 0;
                                        ctx.C = false;
                                        ctx.V = false;
                                        ctx.R0 = ctx.R4;
                                    }
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // Appends the second byte of the pair. Counting the R9 step
                                    // inside the case and the one after this call, each table
                                    // token adds 2 to R9 while R8 moves by 1.
                                    ctx.R14 = 0x0800B12F;
                                    Funcs.DecompressAT_AppendByte(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B12E))
                                    {
                                        return;
                                    }
                                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                                    ctx.R0 = 0x01;
                                    ctx.R9 += ctx.R0;
                                    // As in the literal path, R5 and R4 receive the next used-bit
                                    // count and the shifted flag byte for the tail.
                                    ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 48, 2567674123u);
                                    ctx.R5 += 1;
                                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 44, 3761102893u);
                                    ctx.R4 = ctx.R1 << 1;
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // Back-copy: R8 steps past the token, the following byte is
                                    // added to R7 to give a 12-bit value d = (low nibble << 8) +
                                    // that byte, and R8 steps past that byte too. The start index
                                    // is R9 + d - 0x1000. Token 0x52 then 0xFF gives d = 0x2FF;
                                    // with R9 = 0xE00 the start is 0xE00 + 0x2FF - 0x1000 = 0xFF,
                                    // and R3 = 8 bytes follow.
                                    Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(10, 1, 4, 0, 4);
                                    ctx.R2 = 0x01;
                                    ctx.R8 += ctx.R2;
                                    ctx.R0 = ctx.R10;
                                    ctx.R0 += ctx.R8;
                                    ctx.R0 = Memory.Read8(ctx.R0, 1150305424u);
                                    ctx.R7 += ctx.R0;
                                    ctx.R8 += ctx.R2;
                                    // Adding 0xFFFFF000 subtracts 0x1000 in 32-bit wrap-around
                                    // arithmetic, so the start index lies 0x1000 - d positions
                                    // before R9, which is 1 to 4096 back.
                                    ctx.R1 = 0xFFFFF000;
                                    ctx.R0 = ctx.R7 + ctx.R1;
                                    ctx.R2 = ctx.R9;
                                    ctx.R7 = ctx.R0 + ctx.R2;
                                    // R5 and R4 are set before the copy loop and written back only
                                    // in the tail, so the code relies on GetByte and AppendByte
                                    // leaving R4 and R5 unchanged. R6 and R7 are relied on the
                                    // same way inside the loop.
                                    ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 48, 2550896651u);
                                    ctx.R5 += 1;
                                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 44, 721431296u);
                                    ctx.R4 = ctx.R0 << 1;
                                    // R3 holds the copy length, 3 to 18 on this path, and R6
                                    // counts it down one per byte.
                                    ctx.Z = ctx.R3 == 0;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R6 = ctx.R3;
                                        // Each pass gives index R7 to DecompressAT_GetByte in R0,
                                        // keeps the low 8 bits of the returned R0, and passes that
                                        // to AppendByte. Then R9 and R7 advance and R6 drops by
                                        // one. Because R7 and R9 move together, R9 minus R7 stays
                                        // at the distance computed above for the whole copy.
                                        while (true)
                                        {
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                            {
                                                LibRecomp.Recomp.HandleEvents(ctx);
                                            }
                                            ctx.N = (int)ctx.R7 < 0;
                                            ctx.Z = ctx.R7 == 0;
                                            ctx.C = false;
                                            ctx.V = false;
                                            ctx.R0 = ctx.R7;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0800B167;
                                            Funcs.DecompressAT_GetByte(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B166))
                                            {
                                                return;
                                            }
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                            // Only the low 8 bits of the GetByte result reach
                                            // AppendByte.
                                            ctx.R0 <<= 24;
                                            _result = ctx.R0 >> 24;
                                            ctx.N = (int)_result < 0;
                                            ctx.Z = _result == 0;
                                            ctx.C = (ctx.R0 & 0x800000) != 0;
                                            ctx.R0 = _result;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x0800B16F;
                                            Funcs.DecompressAT_AppendByte(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B16E))
                                            {
                                                return;
                                            }
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                            ctx.R1 = 0x01;
                                            ctx.R9 += ctx.R1;
                                            // R7 moves to the next source index. The loop exits
                                            // when the down-counter R6 reaches 0 after the last
                                            // byte, so exactly R3 bytes are appended.
                                            ctx.R7 += 1;
                                            ctx.R6 -= 1;
                                            ctx.Z = ctx.R6 == 0;
                                            if (ctx.Z)
                                            {
                                                break;
                                            }
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            }
                            // Shared tail for all three token kinds: stores the used-bit count and
                            // shifted flag byte to +48 and +44. It then ends the loop when R8, the
                            // source index, is at or past the length at +40 (signed compare via N
                            // == V).
                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 2, 0);
                            Memory.Write32(ctx.R13 + 48, ctx.R5);
                            Memory.Write32(ctx.R13 + 44, ctx.R4);
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 40, 3657488896u);
                            ctx.N = (int)(ctx.R8 - ctx.R0) < 0;
                            ctx.Z = ctx.R8 == ctx.R0;
                            ctx.C = ctx.R8 >= ctx.R0;
                            ctx.V = (int)((ctx.R8 ^ ctx.R0) & (ctx.R8 ^ (ctx.R8 - ctx.R0))) < 0;
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Finish runs only when the bound did not stop the loop; R0 then returns R9,
                    // the number of bytes produced.
                    if (!_failed)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0800B1A9;
                        Funcs.DecompressAT_Finish(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800B1A8))
                        {
                            return;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R9;
                    }
                }
            }
            // Failure result: R0 = 0 with Z set and N clear. It is reached on a header mismatch,
            // on a first-layout bound mismatch, or when the bound stops the compressed loop. Init
            // has already run on each of these paths, and Finish has not.
            if (_failed)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Epilogue: drops the 52-byte frame, pops three words into R3 to R5 and moves them to
            // R8 to R10, pops R4 to R7, then pops the saved R14 into R1. This undoes the two entry
            // pushes in reverse order and returns R13 to its entry value, 84 bytes higher than the
            // frame base.
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 += 52;
            _stackBase = ctx.R13;
            ctx.R3 = Memory.Read32(_stackBase, 1184974497u);
            ctx.R4 = Memory.Read32(_stackBase + 4, 1184974497u);
            ctx.R5 = Memory.Read32(_stackBase + 8, 1184974497u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_stackBase, 3);
            ctx.R13 = _stackBase + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            _stackBase = ctx.R13;
            ctx.R4 = Memory.Read32(_stackBase, 1191724808u);
            ctx.R5 = Memory.Read32(_stackBase + 4, 1191724808u);
            ctx.R6 = Memory.Read32(_stackBase + 8, 1191724808u);
            ctx.R7 = Memory.Read32(_stackBase + 12, 1191724808u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_stackBase, 4);
            ctx.R13 = _stackBase + 16;
            _stackBase = ctx.R13;
            ctx.R1 = Memory.Read32(_stackBase, 0u);
            ctx.R13 = _stackBase + 4;
            // When the popped address with bit 0 cleared equals the entry R14 with bit 0 cleared,
            // nothing more happens and the method returns to its caller. Any other target from
            // 0x0800AE36 up to 899 bytes past it, the span containing every resume address used
            // above, throws JumpError. All other targets go to IndirectJump.
            var _addr = ctx.R1;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_addr, (_addr & 1) != 0);
            if ((_addr & ~1u) != _jumpFrame)
            {
                if ((_addr & ~1u) - 0x0800AE36 < 900)
                {
                    throw LibRecomp.Recomp.JumpError("DecompressATGlobal", 0x0800B1B8u, _addr);
                }
                LibRecomp.Recomp.IndirectJump(ctx, _addr);
            }
        }
    }
}
