/*
 * Draws the rows of a menu window from emulated memory, keeping the CPU registers in ctx and the
 * guest stack in emulated memory. Cycles goes up as each block runs, and pending events are
 * handled when Cycles reaches NextEvent. The method first prepares a window and prints one of two
 * header strings. It then loops R7 from zero up to a signed halfword limit. Each row index R8
 * picks an entry and a mode word, and the mode word picks one of five handlers. Each handler fills
 * a text buffer at sp+4 and prints it through shared tails, then sub_801AED0 decides whether to
 * draw extra text before the next row.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Reads R4–R8, R13 and R14 at entry. On a normal return R4–R8 and R13 are back to
            /// their entry values. R0–R3 hold whatever the body and the epilogue left in them.
            /// </summary>
            public static void sub_801A9E0(LibRecomp.RecompContext ctx)
            {
                // The return address is captured here because every call below overwrites R14. The
                // epilogue compares the popped target against this value with the low bit cleared.
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 3 + ROMFetch(1, 3, 5, 1, 2);

                // The event check runs once here and again at the head of every loop iteration, so
                // a long menu still lets scheduled events run.
                if (Cycles >= NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Pushes R4–R7 and R14 as one 20-byte block, with the lowest register at the
                // lowest address. The epilogue pops them in this same layout.
                uint r13 = ctx.R13;
                uint addr = (uint)((r13 - 20));
                Write32(addr, ctx.R4);
                Write32(addr + 4, ctx.R5);
                Write32(addr + 8, ctx.R6);
                Write32(addr + 12, ctx.R7);
                Write32(addr + 16, ctx.R14);
                {
                    uint savingsAddr = (uint)((r13 - 20));
                    // The discount for sequential access is applied once for the whole five-word
                    // block, after the writes.
                    Cycles -= SequentialSaving(savingsAddr, 5);
                }
                ctx.R13 = (uint)((r13 - 20));
                // R8 is saved by copying it into R7 and pushing that, so the stored word is R8's
                // value. The epilogue pops it into R3 and copies it back to R8.
                ctx.R7 = ctx.R8;
                r13 = ctx.R13;
                addr = (uint)((r13 - 4));
                Write32(addr, ctx.R7);
                ctx.R13 = (uint)((r13 - 4));
                // Reserves 204 bytes for locals. sp+0 is the slot for a fifth call argument. sp+4
                // is a text buffer. sp+84, sp+96, sp+108 and sp+120 hold small records, and sp+120
                // is also reused as sprintf output. sp+200 holds the current entry word.
                ctx.R13 = (uint)((ctx.R13 - 204));
                ctx.R4 = 33796644;
                ctx.R0 = Word(ctx.R4, 1744857088);
                {
                    // Adds 136 and sets all four flags like a flag-setting add. For example, op1 =
                    // 0xFFFFFFF0 wraps to 0x78, which is below op1, so C becomes true.
                    uint op1 = ctx.R0;
                    uint result = op1 + 136;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (136 ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R0 = Word(ctx.R0, 4180736304);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the resume point plus one. TryResumeAt below is given the same
                // point without that bit.
                ctx.R14 = 134326773;
                CallPrepareTextbox_8008C54(ctx);
                // If the callee leaves the runtime unwinding and this call's resume point is not
                // accepted, the method returns at once and skips its epilogue. The same pattern
                // follows every call below.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134326772))
                {
                    return;
                }

                Cycles += 2 + ROMFetch(0, 0, 3, 0, 2);
                // Reloads the same pointer chain as before the first call, so sub_80073B8 receives
                // the word found through base+136.
                ctx.R0 = Word(ctx.R4, 1744857088);
                {
                    uint op1 = ctx.R0;
                    uint result = op1 + 136;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (136 ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R0 = Word(ctx.R0, 4242406621);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134326783;
                sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134326782))
                {
                    return;
                }

                Cycles += 3 + ROMFetch(6, 0, 3, 0, 3);
                // From here R4 is the word stored at the fixed address, used as a base for offsets
                // 112, 114, 136 and 140.
                ctx.R4 = Word(ctx.R4, 829567346);
                ctx.R1 = ctx.R4;
                ctx.R1 = (uint)((ctx.R1 + 114));
                ctx.R2 = 0x0;
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 470096901);
                // R5 = halfword × 8 + 10. For example, a halfword of 3 gives 24 + 10 = 34, and R5
                // becomes the first argument of the header print.
                ctx.R0 <<= 3;
                ctx.R5 = ctx.R0;
                ctx.R5 = (uint)((ctx.R5 + 10));
                ctx.R3 = 0x0;
                // The same halfword is read again. Zero falls through to the header string at
                // 135117172, and any other value goes to L44 with 135117188.
                ctx.R1 = SignedHalfword(ctx.R1 + ctx.R3, 3507409166);
                ctx.Z = ctx.R1 == 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L44;
                }

                Cycles += 2 + ROMFetch(5, 1, 2, 1, 2);
                ctx.R2 = 135117172;
                ctx.R0 = ctx.R4;
                ctx.R0 = (uint)((ctx.R0 + 136));
                ctx.R3 = Word(ctx.R0, 472390696);
                r13 = ctx.R13;
                addr = r13;
                // The fifth argument slot at sp+0 gets R1, which is known to be zero on this path.
                // The print gets R0 = R5, R1 = 0, R2 = string address and R3 = the word at
                // base+136.
                Write32(addr, ctx.R1);
                ctx.R0 = ctx.R5;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = 0x0;
                ctx.N = false;
                ctx.Z = true;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134326825;
                PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134326824))
                {
                    return;
                }

                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Both header paths join at L138 before the row loop.
                goto L138;

            L44:
                Cycles += 2 + ROMFetch(5, 2, 3, 0, 2);
                ctx.R2 = 135117188;
                ctx.R0 = ctx.R4;
                ctx.R0 = (uint)((ctx.R0 + 136));
                ctx.R3 = Word(ctx.R0, 2415955968);
                ctx.R0 = 0x0;
                r13 = ctx.R13;
                addr = r13;
                // This path differs from the one above only in its string address and in storing
                // an explicit zero into the fifth argument slot.
                Write32(addr, ctx.R0);
                ctx.R0 = ctx.R5;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = 0x0;
                ctx.N = false;
                ctx.Z = true;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134326857;
                PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134326856))
                {
                    return;
                }

            L138:
                Cycles += 3 + ROMFetch(3, 1, 2, 1, 2);
                // R7 is the row counter. The limit is the signed halfword at base+110, reached
                // through the word at the fixed address.
                ctx.R7 = 0x0;
                ctx.R1 = 33796644;
                ctx.R0 = Word(ctx.R1, 603988992);
                ctx.R0 = (uint)((ctx.R0 + 110));
                ctx.R4 = 0x0;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R4, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Control enters at the test, so a limit of zero or less never runs the body.
                goto L1148;

            L17c:
                Cycles += 7 + ROMFetch(9, 2, 6, 3, 5);
                if (Cycles >= NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                ctx.R2 = Word(ctx.R1, 812789874);
                ctx.R0 = ctx.R2;
                ctx.R0 = (uint)((ctx.R0 + 114));
                ctx.R3 = 0x0;
                // R1 = signed halfword at base+114 and R0 = signed halfword at base+112.
                ctx.R1 = SignedHalfword(ctx.R0 + ctx.R3, 603988992);
                ctx.R0 = (uint)((ctx.R0 - 2));
                ctx.R4 = 0x0;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R4, 432019904);
                // Multiply charges a cost that depends on the multiplier operand, before the
                // product is computed.
                Cycles += Multiply(ctx.R0);
                // R8 = R1 × R0 + R7. For example, 2 × 3 + 1 gives row index 7. R8 stays fixed for
                // the whole iteration and is passed to sub_801ADA0 and sub_801AED0.
                ctx.R0 = (uint)(ctx.R1 * ctx.R0);
                ctx.R0 = (uint)((ctx.R0 + ctx.R7));
                ctx.R8 = ctx.R0;
                ctx.R0 = 33797216;
                ctx.R0 = Word(ctx.R0, 10027161);
                ctx.R3 = ctx.R8;
                ctx.R1 = (uint)(ctx.R3 << 2);
                ctx.R0 = (uint)((ctx.R0 + ctx.R1));
                // Loads the R8-th word of the table whose address is stored at 33797216, and saves
                // it at sp+200. R4 keeps sp+200 as the entry pointer for the handlers.
                ctx.R0 = Word(ctx.R0, 1611161608);
                ctx.R1 = ctx.R13;
                ctx.R1 = (uint)((ctx.R1 + 200));
                addr = ctx.R1;
                Write32(addr, ctx.R0);
                // The word at base+0 is the mode that selects the handler for this row.
                ctx.R0 = Word(ctx.R2, 671426565);
                ctx.R4 = ctx.R1;
                {
                    uint op1 = ctx.R0;
                    uint result = op1 - 5;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = op1 >= 5;
                    ctx.V = (int)((op1 ^ 5) & (op1 ^ result)) < 0;
                }
                // C set with Z clear means the mode is unsigned-greater than 5. Such rows,
                // including negative values seen as large unsigned numbers, draw nothing and go
                // straight to L1200.
                if (ctx.C && !ctx.Z)
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L1200;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                // Indexes a table of words at 134326948. For example, mode 2 reads the word at
                // 134326956.
                ctx.R0 <<= 2;
                ctx.R1 = 134326948;
                {
                    uint op1 = ctx.R0;
                    uint op2 = ctx.R1;
                    uint result = op1 + op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R0 = Word(ctx.R0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The loaded target, with its low bit cleared, must match one of five handler
                // addresses. Any other value throws SwitchError.
                switch (ctx.R0 & ~1u)
                {
                    case 134326972:
                        goto L801AABC;
                    case 134327012:
                        goto L801AAE4;
                    case 134327064:
                        goto L801AB18;
                    case 134327184:
                        goto L801AB90;
                    case 134327376:
                        goto L801AC50;
                }

                throw Recomp.SwitchError("sub_801A9E0", 134326936, ctx.R0);

            // Mode handler with no record. sub_8090E14 gets R0 = sp+4, R1 = the entry at sp+200
            // and R2 = 0.
            L801AABC:
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                ctx.R0 = (uint)((ctx.R0 + 4));
                ctx.R1 = ctx.R4;
                ctx.C = false;
                ctx.V = false;
                ctx.R2 = 0x0;
                ctx.N = false;
                ctx.Z = true;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134326983;
                sub_8090E14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134326982))
                {
                    return;
                }

                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                // R4 is switched from the entry pointer to the fixed address, because the
                // y-coordinate and print setup need the base again.
                ctx.R4 = 33796644;
                ctx.R0 = Word(ctx.R4, 473504825);
                ctx.R0 = (uint)((ctx.R0 + 84));
                ctx.R1 = ctx.R7;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134326995;
                // GetMenuEntryYCoord gets R0 = base+84 and R1 = row counter R7. Its result becomes
                // R1, the y argument of the print.
                GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134326994))
                {
                    return;
                }

                Cycles += 2 + ROMFetch(1, 1, 3, 0, 2);
                ctx.R1 = ctx.R0;
                ctx.R0 = Word(ctx.R4, 1745053699);
                {
                    uint op1 = ctx.R0;
                    uint result = op1 + 136;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (136 ^ result)) < 0;
                    ctx.R0 = result;
                }
                // R3 = the word at base+136, the same value passed to the window calls before the
                // loop.
                ctx.R3 = Word(ctx.R0, 2415955968);
                ctx.R0 = 0x0;
                r13 = ctx.R13;
                addr = r13;
                Write32(addr, ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Joins the shared tail that prints the sp+4 buffer.
                goto L1174;

            // Builds a record at sp+84: word 0 at +0, byte 0 at +4 and byte 1 at +8. It also sets
            // the entry's first byte at sp+200 to 1 before sub_8090E14 reads it.
            L801AAE4:
                Cycles += ROMFetch(5, 2, 2, 2, 0);
                ctx.R2 = ctx.R13;
                ctx.R2 = (uint)((ctx.R2 + 84));
                ctx.R5 = 0x0;
                r13 = ctx.R13;
                addr = (uint)((r13 + 84));
                Write32(addr, ctx.R5);
                addr = (uint)((ctx.R2 + 4));
                Write8(addr, (byte)ctx.R5);
                ctx.R0 = 0x1;
                ctx.N = false;
                ctx.Z = false;
                addr = (uint)((ctx.R2 + 8));
                Write8(addr, (byte)ctx.R0);
                addr = (uint)((ctx.R4 + 0));
                Write8(addr, (byte)ctx.R0);
                ctx.R1 = ctx.R13;
                ctx.R1 = (uint)((ctx.R1 + 200));
                ctx.R0 = ctx.R13;
                ctx.R0 = (uint)((ctx.R0 + 4));
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327035;
                sub_8090E14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327034))
                {
                    return;
                }

                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R4 = 33796644;
                ctx.R0 = Word(ctx.R4, 473504825);
                ctx.R0 = (uint)((ctx.R0 + 84));
                ctx.R1 = ctx.R7;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327047;
                GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327046))
                {
                    return;
                }

                Cycles += 2 + ROMFetch(1, 0, 2, 1, 2);
                ctx.R1 = ctx.R0;
                ctx.R0 = Word(ctx.R4, 1745053699);
                {
                    uint op1 = ctx.R0;
                    uint result = op1 + 136;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (136 ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R3 = Word(ctx.R0, 3770474684);
                r13 = ctx.R13;
                addr = r13;
                // The fifth argument slot gets R5, which is 0 on this path.
                Write32(addr, ctx.R5);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1174;

            // Same record layout as the previous handler, built at sp+96, with R6 = 0 kept for
            // later use as the fifth argument.
            L801AB18:
                Cycles += ROMFetch(5, 2, 2, 2, 0);
                ctx.R2 = ctx.R13;
                ctx.R2 = (uint)((ctx.R2 + 96));
                ctx.R6 = 0x0;
                r13 = ctx.R13;
                addr = (uint)((r13 + 96));
                Write32(addr, ctx.R6);
                addr = (uint)((ctx.R2 + 4));
                Write8(addr, (byte)ctx.R6);
                ctx.R0 = 0x1;
                ctx.N = false;
                ctx.Z = false;
                addr = (uint)((ctx.R2 + 8));
                Write8(addr, (byte)ctx.R0);
                addr = (uint)((ctx.R4 + 0));
                Write8(addr, (byte)ctx.R0);
                ctx.R1 = ctx.R13;
                ctx.R1 = (uint)((ctx.R1 + 200));
                ctx.R0 = ctx.R13;
                ctx.R0 = (uint)((ctx.R0 + 4));
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327087;
                sub_8090E14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327086))
                {
                    return;
                }

                Cycles += 3 + ROMFetch(5, 1, 2, 1, 2);
                ctx.R5 = 33796644;
                ctx.R0 = Word(ctx.R5, 10551457);
                ctx.R4 = ctx.R8;
                ctx.R1 = (uint)(ctx.R4 << 2);
                ctx.R0 = (uint)((ctx.R0 + 4));
                ctx.R0 = (uint)((ctx.R0 + ctx.R1));
                // Reads the word at base+4 + R8×4. For example, R8 = 3 reads base+16. A nonzero
                // word skips sub_801ADA0 and goes straight to the plain print at L273.
                ctx.R0 = Word(ctx.R0, 3506884870);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L273;
                }

                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327111;
                sub_801ADA0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327110))
                {
                    return;
                }

                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // The shift left and right by 24 keeps only the low byte of the result, as a
                // zero-extended value. For example, 0x1FF becomes 0xFF.
                ctx.R0 <<= 24;
                ctx.R4 = ctx.R0 >> 24;
                ctx.Z = ctx.R4 == 0;
                ctx.C = true;
                ctx.V = false;
                // A zero byte from sub_801ADA0 goes to L251, the formatted-print path. Any other
                // value falls into L273.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L251;
                }

            L273:
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R5, 473504825);
                ctx.R0 = (uint)((ctx.R0 + 84));
                ctx.R1 = ctx.R7;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327129;
                GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327128))
                {
                    return;
                }

                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = ctx.R0;
                // R0 gets the base pointer. L635 then adds 136 and loads the value for R3.
                ctx.R0 = Word(ctx.R5, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L635;

            L251:
                Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 33742424;
                ctx.R1 = ctx.R13;
                ctx.R1 = (uint)((ctx.R1 + 4));
                ctx.R2 = 80;
                ctx.N = false;
                ctx.Z = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327151;
                // strncpy gets R0 = 33742424, R1 = sp+4 and R2 = 80.
                strncpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327150))
                {
                    return;
                }

                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R5, 473504825);
                ctx.R0 = (uint)((ctx.R0 + 84));
                ctx.R1 = ctx.R7;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327161;
                GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327160))
                {
                    return;
                }

                Cycles += 3 + ROMFetch(2, 1, 2, 2, 2);
                ctx.R1 = ctx.R0;
                // R2 = 135117204 is the string passed to PrintFormattedStringOnWindow at L378.
                ctx.R2 = 135117204;
                ctx.R0 = Word(ctx.R5, 1745053699);
                {
                    uint op1 = ctx.R0;
                    uint result = op1 + 136;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (136 ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R3 = Word(ctx.R0, 3764052058);
                r13 = ctx.R13;
                addr = r13;
                Write32(addr, ctx.R4);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L378;

            L801AB90:
                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                // R4 = sp+200 here, so this reads the third byte of the entry.
                ctx.R0 = Read8(ctx.R4 + 2, 4238867623);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327191;
                IsShoppableItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327190))
                {
                    return;
                }

                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.R5 = ctx.R0 >> 24;
                ctx.Z = ctx.R5 == 0;
                // A zero byte from IsShoppableItem goes to L318.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L318;
                }

                // Builds a record at sp+108: word 3 at +0, byte 0 at +4, halfword 0x58 at +6 and
                // byte 1 at +8. The entry's first byte is set to 3 from R1.
                Cycles += ROMFetch(5, 4, 4, 1, 0);
                ctx.R2 = ctx.R13;
                ctx.R2 = (uint)((ctx.R2 + 108));
                ctx.R1 = 0x3;
                r13 = ctx.R13;
                addr = (uint)((r13 + 108));
                Write32(addr, ctx.R1);
                ctx.R6 = 0x0;
                addr = (uint)((ctx.R2 + 4));
                Write8(addr, (byte)ctx.R6);
                ctx.R0 = 0x58;
                addr = (uint)((ctx.R2 + 6));
                Write16(addr, (ushort)ctx.R0);
                ctx.R0 = 0x1;
                addr = (uint)((ctx.R2 + 8));
                Write8(addr, (byte)ctx.R0);
                addr = (uint)((ctx.R4 + 0));
                Write8(addr, (byte)ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R0 = (uint)((ctx.R0 + 4));
                ctx.R1 = ctx.R4;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327227;
                sub_8090E14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327226))
                {
                    return;
                }

                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327233;
                // GetActualSellPrice gets the entry pointer sp+200 in R0, and its result stays in
                // R0.
                GetActualSellPrice(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327232))
                {
                    return;
                }

                Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                ctx.R1 = 33797216;
                ctx.R1 = Word(ctx.R1, 9568402);
                ctx.R2 = 152;
                ctx.R2 <<= 2;
                // 152 << 2 = 608, so the word at (word stored at 33797216) + 608 is added to the
                // price.
                ctx.R1 = (uint)((ctx.R1 + ctx.R2));
                ctx.R1 = Word(ctx.R1, 1225607437);
                ctx.R0 = (uint)((ctx.R0 + ctx.R1));
                ctx.R1 = 99999;
                {
                    uint op1 = ctx.R0;
                    uint op2 = ctx.R1;
                    uint result = op1 - op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                }
                // Z or N≠V means a signed R0 ≤ 99999. For example, a sum of 99999 goes to L420 and
                // prints sp+4, while 100000 falls through to the sprintf path.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L420;
                }

                Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                ctx.R5 = ctx.R13;
                ctx.R5 = (uint)((ctx.R5 + 120));
                ctx.R1 = 135117216;
                ctx.R0 = ctx.R5;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                ctx.R2 = ctx.R13;
                ctx.R2 = (uint)((ctx.R2 + 4));
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327265;
                // sprintfStatic gets R0 = sp+120, R1 = 135117216 and R2 = sp+4. R5 keeps sp+120 so
                // that buffer is printed next.
                sprintfStatic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327264))
                {
                    return;
                }

                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R4 = 33796644;
                ctx.R0 = Word(ctx.R4, 473504825);
                ctx.R0 = (uint)((ctx.R0 + 84));
                ctx.R1 = ctx.R7;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327277;
                GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327276))
                {
                    return;
                }

                Cycles += 2 + ROMFetch(4, 0, 2, 1, 2);
                ctx.R1 = ctx.R0;
                ctx.R0 = Word(ctx.R4, 1745053699);
                ctx.R0 = (uint)((ctx.R0 + 136));
                ctx.R3 = Word(ctx.R0, 537403400);
                r13 = ctx.R13;
                addr = r13;
                // The fifth argument slot gets R6 = 0, and R2 = sp+120 replaces the usual sp+4
                // buffer.
                Write32(addr, ctx.R6);
                ctx.R0 = 0x8;
                ctx.R2 = ctx.R5;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327295;
                PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327294))
                {
                    return;
                }

                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1200;

            // Reached when IsShoppableItem returns zero. sub_8090E14 is called with R2 = 0, then
            // the text is copied and printed formatted.
            L318:
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                ctx.R0 = (uint)((ctx.R0 + 4));
                ctx.R1 = ctx.R4;
                ctx.C = false;
                ctx.V = false;
                ctx.R2 = 0x0;
                ctx.N = false;
                ctx.Z = true;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327323;
                sub_8090E14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327322))
                {
                    return;
                }

                Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 33742424;
                ctx.R1 = ctx.R13;
                ctx.R1 = (uint)((ctx.R1 + 4));
                ctx.R2 = 80;
                ctx.N = false;
                ctx.Z = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327333;
                strncpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327332))
                {
                    return;
                }

                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R4 = 33796644;
                ctx.R0 = Word(ctx.R4, 473504825);
                ctx.R0 = (uint)((ctx.R0 + 84));
                ctx.R1 = ctx.R7;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327345;
                GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327344))
                {
                    return;
                }

                Cycles += 3 + ROMFetch(2, 1, 1, 2, 2);
                ctx.R1 = ctx.R0;
                ctx.R2 = 135117204;
                ctx.R0 = Word(ctx.R4, 1745053699);
                {
                    uint op1 = ctx.R0;
                    uint result = op1 + 136;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (136 ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R3 = Word(ctx.R0, 537403400);
                r13 = ctx.R13;
                addr = r13;
                // R5 is zero here, because this label is reached only when its zero test
                // succeeded.
                Write32(addr, ctx.R5);

            // Shared by L251 and L318. R0 = 8, and each caller has already set R1 = y, R2 =
            // 135117204, R3 and the fifth argument slot.
            L378:
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x8;
                ctx.N = false;
                ctx.Z = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327363;
                PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327362))
                {
                    return;
                }

                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1200;

            // Builds the same three-field record as the mode handlers at L801AAE4 and L801AB18, at
            // sp+120.
            L801AC50:
                Cycles += ROMFetch(6, 2, 2, 2, 0);
                ctx.R2 = ctx.R13;
                ctx.R2 = (uint)((ctx.R2 + 120));
                ctx.R6 = 0x0;
                r13 = ctx.R13;
                addr = (uint)((r13 + 120));
                Write32(addr, ctx.R6);
                addr = (uint)((ctx.R2 + 4));
                Write8(addr, (byte)ctx.R6);
                ctx.R0 = 0x1;
                addr = (uint)((ctx.R2 + 8));
                Write8(addr, (byte)ctx.R0);
                addr = (uint)((ctx.R4 + 0));
                Write8(addr, (byte)ctx.R0);
                ctx.R4 = ctx.R13;
                ctx.R4 = (uint)((ctx.R4 + 200));
                ctx.R0 = ctx.R13;
                ctx.R0 = (uint)((ctx.R0 + 4));
                ctx.R1 = ctx.R4;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327401;
                sub_8090E14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327400))
                {
                    return;
                }

                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                // Passes the entry's third byte to IsGummiItem.
                ctx.R0 = Read8(ctx.R4 + 2, 4252761467);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327407;
                IsGummiItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327406))
                {
                    return;
                }

                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.R5 = ctx.R0 >> 24;
                ctx.Z = ctx.R5 == 0;
                ctx.C = true;
                ctx.V = false;
                // Zero goes to L341. Nonzero falls into L420, the plain print.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L341;
                }

            // Shared by a price of 99999 or less and by a nonzero IsGummiItem result. R6 is zero
            // on both paths and becomes the fifth argument at L635.
            L420:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R4 = 33796644;
                ctx.R0 = Word(ctx.R4, 473504825);
                ctx.R0 = (uint)((ctx.R0 + 84));
                ctx.R1 = ctx.R7;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327427;
                GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327426))
                {
                    return;
                }

                Cycles += 1 + ROMFetch(1, 0, 0, 0, 1);
                ctx.R1 = ctx.R0;
                ctx.R0 = Word(ctx.R4, 1745053699);

            // Also reached from L273. R0 holds the base pointer, so adding 136 gives the address
            // of the R3 argument.
            L635:
                Cycles += 1 + ROMFetch(1, 0, 0, 1, 1);
                {
                    uint op1 = ctx.R0;
                    uint result = op1 + 136;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (136 ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R3 = Word(ctx.R0, 537403400);
                r13 = ctx.R13;
                addr = r13;
                Write32(addr, ctx.R6);

            // Shared tail for every plain print of the sp+4 buffer. R1, R3 and the fifth argument
            // slot come from the path that jumped here.
            L1174:
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x8;
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = ctx.R13;
                ctx.R2 = (uint)((ctx.R2 + 4));
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327445;
                PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327444))
                {
                    return;
                }

                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1200;

            // Copies and formats like L318 but without calling sub_8090E14, which this mode
            // handler already called. R5 is zero here and becomes the fifth argument.
            L341:
                Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 33742424;
                ctx.R1 = ctx.R13;
                ctx.R1 = (uint)((ctx.R1 + 4));
                ctx.R2 = 80;
                ctx.N = false;
                ctx.Z = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327463;
                strncpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327462))
                {
                    return;
                }

                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R4 = 33796644;
                ctx.R0 = Word(ctx.R4, 473504825);
                ctx.R0 = (uint)((ctx.R0 + 84));
                ctx.R1 = ctx.R7;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327475;
                GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327474))
                {
                    return;
                }

                Cycles += 3 + ROMFetch(4, 1, 2, 2, 2);
                ctx.R1 = ctx.R0;
                ctx.R2 = 135117204;
                ctx.R0 = Word(ctx.R4, 1745053699);
                {
                    uint op1 = ctx.R0;
                    uint result = op1 + 136;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (136 ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R3 = Word(ctx.R0, 537403400);
                r13 = ctx.R13;
                addr = r13;
                Write32(addr, ctx.R5);
                ctx.R0 = 0x8;
                ctx.N = false;
                ctx.Z = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327493;
                PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327492))
                {
                    return;
                }

            // Every handler ends here, as do rows whose mode is above 5. sub_801AED0 gets the row
            // index R8.
            L1200:
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327499;
                sub_801AED0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327498))
                {
                    return;
                }

                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = 0x1;
                ctx.R1 &= ctx.R0;
                ctx.Z = ctx.R1 == 0;
                // Only bit 0 of the result matters. When it is clear, the extra drawing is
                // skipped.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L1126;
                }

                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R4 = 33796644;
                ctx.R0 = Word(ctx.R4, 473504825);
                ctx.R0 = (uint)((ctx.R0 + 84));
                ctx.R1 = ctx.R7;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327519;
                GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327518))
                {
                    return;
                }

                Cycles += 4 + ROMFetch(6, 1, 5, 0, 4);
                ctx.R2 = ctx.R0;
                ctx.R1 = Word(ctx.R4, 814231688);
                ctx.R0 = ctx.R1;
                ctx.R0 = (uint)((ctx.R0 + 136));
                ctx.R0 = Word(ctx.R0, 1745446921);
                ctx.R1 = (uint)((ctx.R1 + 140));
                ctx.R1 = Word(ctx.R1, 1594580747);
                ctx.R4 = 0xc;
                // R2 = y, R0 = the word at base+136 and R1 = the word at base+140. R3 is read from
                // that word's address plus 12.
                ctx.R3 = SignedHalfword(ctx.R1 + ctx.R4, 14352603);
                {
                    uint op1 = ctx.R3;
                    uint result = op1 - 2;
                    ctx.V = (int)((op1 ^ 2) & (op1 ^ result)) < 0;
                    ctx.R3 = result;
                }
                // C takes bit 29, the last bit shifted out by the shift left of 3. R3 = (halfword
                // − 2) × 8, so for example a halfword of 12 gives 80.
                ctx.C = (ctx.R3 & 0x20000000) != 0;
                ctx.R3 <<= 3;
                ctx.R1 = 0xa;
                r13 = ctx.R13;
                addr = r13;
                // The fifth argument is 10 and R1 is then set to 8 for sub_8007B7C.
                Write32(addr, ctx.R1);
                ctx.R1 = 0x8;
                ctx.N = false;
                ctx.Z = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327551;
                sub_8007B7C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327550))
                {
                    return;
                }

            L1126:
                Cycles += 3 + ROMFetch(3, 1, 1, 1, 2);
                // Advances the row counter. The limit is read again from memory each pass, so a
                // change to base+110 made during the body takes effect at the next test.
                ctx.R7 = (uint)(ctx.R7 + 1);

                ctx.R1 = 33796644;
                ctx.R0 = Word(ctx.R1, 570434048);
                ctx.R0 = (uint)((ctx.R0 + 110));
                ctx.R2 = 0x0;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 1116160647);

            L1148:
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R2 keeps the fixed address so L388 can reach the base again after the loop.
                ctx.R2 = ctx.R1;
                {
                    uint op1 = ctx.R7;
                    uint op2 = ctx.R0;
                    uint result = op1 - op2;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                }
                // N = V means a signed R7 ≥ limit, which ends the loop. For example, R7 = 4 with
                // limit 4 gives result 0 with N and V false, so the loop exits.
                if (ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L388;
                }

                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L17c;

            // After the last row, sub_80073E0 gets the same base+136 word used by the setup calls.
            L388:
                Cycles += 2 + ROMFetch(0, 0, 3, 0, 2);
                ctx.R0 = Word(ctx.R2, 1744857088);
                {
                    uint op1 = ctx.R0;
                    uint result = op1 + 136;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (136 ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R0 = Word(ctx.R0, 4217568098);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134327581;
                sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134327580))
                {
                    return;
                }

                Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);

                // epilogue
                {
                    // Frees the 204 bytes of locals, then pops in reverse push order: R8 first,
                    // then R4–R7, then the saved R14.
                    ctx.R13 = (uint)(ctx.R13 + 204);
                    uint epilogueAddr = ctx.R13;
                    ctx.R3 = Read32(epilogueAddr, 3169893616);
                    ctx.R13 = (uint)(epilogueAddr + 4);
                    // R8 is restored by way of R3, so R3 does not keep its earlier value.
                    ctx.R8 = ctx.R3;
                    epilogueAddr = ctx.R13;
                    ctx.R4 = Read32(epilogueAddr, 1191200512);
                    ctx.R5 = Read32(epilogueAddr + 4, 1191200512);
                    ctx.R6 = Read32(epilogueAddr + 8, 1191200512);
                    ctx.R7 = Read32(epilogueAddr + 12, 1191200512);
                    Cycles -= SequentialSaving(epilogueAddr, 4);
                    ctx.R13 = (uint)(epilogueAddr + 16);
                    epilogueAddr = ctx.R13;
                    // The saved R14 is popped into R0, so on exit R0 holds that address rather
                    // than any value returned by sub_80073E0.
                    ctx.R0 = Read32(epilogueAddr, 3730366040);
                    ctx.R13 = (uint)(epilogueAddr + 4);
                    uint epilogue_target = ctx.R0;
                    Cycles += JumpCycles(epilogue_target, (epilogue_target & 1) != 0);
                    // A popped target equal to the captured return address ends the method with a
                    // plain C# return.
                    if ((epilogue_target & ~1u) != returnAddress)
                    {
                        // The unsigned subtraction makes targets below 134326754 wrap to large
                        // values. Only a target in the 850 values starting there throws JumpError,
                        // and any other target goes to IndirectJump.
                        if ((epilogue_target & ~1u) - 134326754 < 850)
                        {
                            throw Recomp.JumpError("sub_801A9E0", 134327590, epilogue_target);
                        }
                        Recomp.IndirectJump(ctx, epilogue_target);
                    }
                }
            }
        }
    }
}
