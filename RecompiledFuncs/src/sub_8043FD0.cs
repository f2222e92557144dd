/*
 * Scans a table of 88-byte records whose base address is the word stored at 0x0203B45C. It makes
 * four passes over records 0 to 412 with a pass value R9 of 2, 3, 4 and 5. For each record whose
 * first halfword has bits 0 and 1 set, RaiseLevel calls GetLvlUpEntry and applies the result: it
 * writes R9 into the record, adds to a capped halfword and four capped byte fields, then calls
 * GetMovesLearnedAtLevel. LearnMoves places each returned halfword into the first of four slots
 * whose bit 0 is clear. The ctx registers act as the CPU state, and the stack lives in Memory at
 * R13. Every stretch of code charges Scheduler.Cycles, and PollEvents lets due events run inside
 * the loops.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // 0x08043FD0
        public static void sub_8043FD0(RecompContext ctx) {
            // Bit 0 is cleared so this value can be compared with the popped R14 at exit, which
            // decides between a plain return and Recomp.IndirectJump.
            uint returnAddress = ctx.R14 & ~1u;
            // PollEvents runs Recomp.HandleEvents once Cycles reaches Scheduler.NextEvent, so
            // calling it at each loop head keeps events flowing during the long scans below.
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
            Sub8043FD0Steps.PollEvents(ctx);

            uint entrySp = ctx.R13;
            // R4–R7 and R14 fill the 20 bytes below the entry SP, lowest address first; the
            // epilogue reads them back in the same layout.
            uint lowBase = entrySp - 20u;
            Memory.Write32(lowBase, ctx.R4);
            Memory.Write32(lowBase + 4u, ctx.R5);
            Memory.Write32(lowBase + 8u, ctx.R6);
            Memory.Write32(lowBase + 12u, ctx.R7);
            Memory.Write32(lowBase + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowBase, 5);
            ctx.R13 = entrySp - 20u;

            // R8–R10 are copied into R5–R7 so they can be stored as a second 12-byte block, which
            // the epilogue restores through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;

            uint highSp = ctx.R13;
            uint highBase = highSp - 12u;
            Memory.Write32(highBase, ctx.R5);
            Memory.Write32(highBase + 4u, ctx.R6);
            Memory.Write32(highBase + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highBase, 3);
            ctx.R13 = highSp - 12u;

            // Locals take 68 bytes. SP+0 is the buffer for GetMovesLearnedAtLevel, read as
            // halfwords. SP+32 is the buffer for GetLvlUpEntry, SP+44 to SP+56 are four word
            // temporaries, SP+60 holds the next R9 and SP+64 the record counter.
            ctx.R13 = ctx.R13 - 68u;

            // R9 = 2 is the first pass value, R10 = 1 is the bit mask used in the tests, and R8 =
            // 255 is the cap for the byte fields.
            ctx.R0 = 2u;
            ctx.R9 = ctx.R0;
            ctx.R1 = 1u;
            ctx.R10 = ctx.R1;
            ctx.R0 = 255u;
            ctx.R8 = ctx.R0;

            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                Sub8043FD0Steps.PollEvents(ctx);
                ctx.R3 = 0u;
                // The next pass value is parked at SP+60, and R9 is updated from it only after the
                // inner loop, so every record in a pass sees the same R9.
                ctx.R1 = ctx.R9;
                ctx.R1 = ctx.R1 + 1u;
                Memory.Write32(ctx.R13 + 60u, ctx.R1);

                while (true) {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 4, 1, 3);
                    Sub8043FD0Steps.PollEvents(ctx);
                    // R4 is the word at 0x0203B45C plus R3*88, the R3-th record; for example, R3 =
                    // 2 gives an offset of 176.
                    ctx.R2 = 0x0203B45Cu;
                    ctx.R0 = 88u;
                    ctx.R1 = ctx.R3;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    ctx.R1 = ctx.R0 * ctx.R1;

                    ctx.R0 = Loads.Word(ctx.R2, 2283898913u);
                    ctx.R4 = ctx.R0 + ctx.R1;

                    ctx.R1 = Loads.Halfword(ctx.R4, 1074282504u);
                    ctx.R0 = ctx.R10;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    // The counter is advanced before the body and kept at SP+64 because the calls
                    // inside can change R3; it is reloaded once the record is done.
                    ctx.R3 = ctx.R3 + 1u;
                    Memory.Write32(ctx.R13 + 64u, ctx.R3);
                    ctx.Z = ctx.R0 == 0u;
                    // A record is handled only when bit 0 of its first halfword is set and then
                    // bit 1 (R1 >> 1) is set too; 0x0003 qualifies, while 0x0001 and 0x0002 do
                    // not.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R1 >> 1;
                        ctx.R1 = ctx.R10;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else if (!Sub8043FD0Steps.RaiseLevel(ctx)) {
                            return;
                        }
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R3 = Loads.Word(ctx.R13 + 64u, 4194368u);
                    ctx.R0 = 206u;
                    ctx.R0 = ctx.R0 << 1;
                    // 206 << 1 is 412, and the loop leaves once the counter is signed-greater than
                    // 412, so records 0 through 412 (413 per pass) are visited.
                    Sub8043FD0Steps.Compare(ctx, ctx.R3, ctx.R0);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R9 takes the parked value and the loop ends once it exceeds 5, so passes run
                // with R9 = 2, 3, 4 and 5. C is set as a compare would set it.
                ctx.R0 = Loads.Word(ctx.R13 + 60u, 671426565u);
                ctx.R9 = ctx.R0;
                Sub8043FD0Steps.Compare(ctx, ctx.R0, 5u);
                ctx.C = ctx.R0 >= 5u;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the locals, pops the second block into R3–R5 and moves it into R8–R10, then
            // pops R4–R7.
            ctx.R13 = ctx.R13 + 68u;

            uint highSlot = ctx.R13;
            ctx.R3 = Memory.Read32(highSlot, 1184974497u);
            ctx.R4 = Memory.Read32(highSlot + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(highSlot + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highSlot, 3);
            ctx.R13 = highSlot + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            uint lowSlot = ctx.R13;
            ctx.R4 = Memory.Read32(lowSlot, 1191200512u);
            ctx.R5 = Memory.Read32(lowSlot + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(lowSlot + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(lowSlot + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowSlot, 4);
            ctx.R13 = lowSlot + 16u;

            uint lrSlot = ctx.R13;
            // The saved R14 is popped into R0, so R0 does not carry a result out of this function.
            ctx.R0 = Memory.Read32(lrSlot, 3039868208u);
            ctx.R13 = lrSlot + 4u;

            uint lrValue = ctx.R0;
            uint target = lrValue & ~1u;
            Scheduler.Cycles += CPUTiming.JumpCycles(lrValue, (lrValue & 1u) != 0u);

            // A target equal to the entry return address returns plainly. Otherwise the unsigned
            // subtraction is below 338 only for targets 0x08043FD2 through 0x08044123; for
            // example, 0x08044000 gives 46 and throws. A lower target wraps to a huge value and
            // goes to IndirectJump.
            if (target != returnAddress) {
                if (target - 0x08043FD2u < 338u) {
                    throw Recomp.JumpError("sub_8043FD0", 0x08044122u, lrValue);
                }
                Recomp.IndirectJump(ctx, lrValue);
            }
        }

        private static class Sub8043FD0Steps {
            public static void PollEvents(RecompContext ctx) {
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
            }

            /// <summary>
            /// Sets N, Z and V as a subtraction lhs - rhs would, leaving C alone; callers that need
            /// C set it beside the call. Callers read !Z &amp;&amp; N == V as signed greater-than
            /// and Z || N != V as signed less-or-equal. For example, Compare(413, 412) gives diff 1
            /// with N, Z and V all clear, which reads as greater.
            /// </summary>
            public static void Compare(RecompContext ctx, uint lhs, uint rhs) {
                uint diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            }

            /// <summary>
            /// Returns value unchanged, with N and Z taken from it and C and V cleared.
            /// </summary>
            public static uint MoveWithFlags(RecompContext ctx, uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.C = false;
                ctx.V = false;
                return value;
            }

            /// <summary>
            /// Works on record R4 with pass value R9. It returns true to continue the scan, and
            /// false only when a callee leaves Recomp unwinding and TryResumeAt refuses the resume
            /// address.
            /// </summary>
            public static bool RaiseLevel(RecompContext ctx) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // The GetLvlUpEntry arguments are R0 = the SP+32 buffer, R1 = the signed halfword
                // at record+8 and R2 = R9. R14 gets the odd return address, matching the bit-0
                // handling seen at entry.
                ctx.R5 = ctx.R13 + 32u;
                ctx.R0 = 8u;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1179272778u);
                ctx.R0 = MoveWithFlags(ctx, ctx.R5);
                ctx.R2 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08044023u;
                Funcs.GetLvlUpEntry(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044022u)) {
                    return false;
                }

                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 3, 4, 1);
                ctx.R1 = ctx.R9;
                // The low byte of R9 goes to record+3, and the first word of the SP+32 buffer is
                // copied to record+28.
                Memory.Write8(ctx.R4 + 3u, (byte)ctx.R1);

                ctx.R0 = Loads.Word(ctx.R13 + 32u, 2292746408u);
                Memory.Write32(ctx.R4 + 28u, ctx.R0);

                // The halfword at record+22 gains the halfword at SP+36. Both sides are shifted
                // left 16 so the compare is signed 16-bit, and anything above 998 becomes 999; for
                // example, 990 + 20 = 1010 is stored as 999. A sum with bit 15 set reads as
                // negative and is left as is.
                ctx.R0 = Loads.Halfword(ctx.R5 + 4u, 406853696u);
                ctx.R1 = Loads.Halfword(ctx.R4 + 22u, 570434048u);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0u;
                Memory.Write16(ctx.R4 + 22u, (ushort)ctx.R0);
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = 998u << 16;
                Compare(ctx, ctx.R0, ctx.R1);
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                    ctx.R0 = 999u;
                    Memory.Write16(ctx.R4 + 22u, (ushort)ctx.R0);
                }

                Scheduler.Cycles += 13 + CPUTiming.ROMFetch(1, 4, 5, 16, 1);
                // Bytes record+24 to record+27 are widened into the words SP+44 to SP+56, and each
                // then gains the matching byte at SP+38 to SP+41.
                ctx.R0 = Memory.Read8(ctx.R4 + 24u, 2120253024u);
                Memory.Write32(ctx.R13 + 44u, ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R4 + 25u, 2124447392u);
                Memory.Write32(ctx.R13 + 48u, ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R4 + 26u, 2128641760u);
                Memory.Write32(ctx.R13 + 52u, ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R4 + 27u, 2041149865u);
                Memory.Write32(ctx.R13 + 56u, ctx.R0);

                ctx.R1 = Memory.Read8(ctx.R5 + 6u, 406853696u);
                ctx.R0 = Loads.Word(ctx.R13 + 44u, 2416676875u);
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R13 + 44u, ctx.R0);

                ctx.R1 = Memory.Read8(ctx.R5 + 7u, 406853696u);
                ctx.R0 = Loads.Word(ctx.R13 + 48u, 2416742412u);
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R13 + 48u, ctx.R0);

                ctx.R1 = Memory.Read8(ctx.R5 + 8u, 406853696u);
                ctx.R0 = Loads.Word(ctx.R13 + 52u, 2416807949u);
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R13 + 52u, ctx.R0);

                ctx.R1 = Memory.Read8(ctx.R5 + 9u, 406853696u);
                ctx.R0 = Loads.Word(ctx.R13 + 56u, 2416873486u);
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R13 + 56u, ctx.R0);

                // Each sum above 254 is replaced by R8, which was set to 255 before the loops; for
                // example, 250 + 10 = 260 becomes 255. Sums never exceed 510, so the signed
                // compare behaves as unsigned here.
                ctx.R0 = Loads.Word(ctx.R13 + 44u, 3707886849u);
                Compare(ctx, ctx.R0, 254u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!(ctx.Z || ctx.N != ctx.V)) {
                    ctx.R0 = ctx.R8;
                    Memory.Write32(ctx.R13 + 44u, ctx.R0);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 48u, 3707886849u);
                Compare(ctx, ctx.R0, 254u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!(ctx.Z || ctx.N != ctx.V)) {
                    ctx.R1 = ctx.R8;
                    Memory.Write32(ctx.R13 + 48u, ctx.R1);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 52u, 3707886849u);
                Compare(ctx, ctx.R0, 254u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!(ctx.Z || ctx.N != ctx.V)) {
                    ctx.R0 = ctx.R8;
                    Memory.Write32(ctx.R13 + 52u, ctx.R0);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 56u, 3707886849u);
                Compare(ctx, ctx.R0, 254u);
                ctx.C = ctx.R0 >= 254u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!(ctx.Z || ctx.N != ctx.V)) {
                    ctx.R1 = ctx.R8;
                    Memory.Write32(ctx.R13 + 56u, ctx.R1);
                }

                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(1, 1, 4, 8, 3);
                // Only the low byte of each capped temporary is written back to record+24 to
                // record+27.
                ctx.R0 = Loads.Word(ctx.R13 + 44u, 2550962188u);
                Memory.Write8(ctx.R4 + 24u, (byte)ctx.R0);
                ctx.R0 = Loads.Word(ctx.R13 + 48u, 2551027725u);
                Memory.Write8(ctx.R4 + 25u, (byte)ctx.R0);
                ctx.R0 = Loads.Word(ctx.R13 + 52u, 2551093262u);
                Memory.Write8(ctx.R4 + 26u, (byte)ctx.R0);
                ctx.R0 = Loads.Word(ctx.R13 + 56u, 537403400u);
                Memory.Write8(ctx.R4 + 27u, (byte)ctx.R0);

                // The GetMovesLearnedAtLevel arguments are R0 = the SP+0 buffer, R1 = the signed
                // halfword at record+8, R2 = the byte just written at record+3 and R3 = 999.
                ctx.R0 = 8u;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1181238888u);
                ctx.R2 = Memory.Read8(ctx.R4 + 3u, 1259227918u);
                ctx.R0 = ctx.R13;
                ctx.R3 = 999u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080440B7u;
                Funcs.GetMovesLearnedAtLevel(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080440B6u)) {
                    return false;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The returned R0 becomes R6, the count of halfwords LearnMoves reads from the
                // SP+0 buffer; zero ends the record here.
                ctx.R6 = ctx.R0;
                ctx.Z = ctx.R6 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                return LearnMoves(ctx);
            }

            private static bool LearnMoves(RecompContext ctx) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0u;
                // Signed 0 - R6 test: the method returns when R6 <= 0, so a negative count also
                // ends without any work.
                uint startDiff = ctx.R0 - ctx.R6;
                ctx.N = (int)startDiff < 0;
                ctx.V = (int)((ctx.R0 ^ ctx.R6) & (ctx.R0 ^ startDiff)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }

                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    PollEvents(ctx);
                    ctx.R3 = 0u;
                    // R7 is the next index. R5 = SP + 2*i addresses the i-th halfword, and R2
                    // starts at record+44, the first of four 8-byte slots.
                    ctx.R7 = ctx.R0 + 1u;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R13;
                    ctx.R5 = ctx.R1 + ctx.R0;
                    ctx.R2 = ctx.R4;
                    ctx.R2 = ctx.R2 + 44u;

                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        PollEvents(ctx);
                        // A slot counts as free when bit 0 of its first byte is clear.
                        // InitZeroedPPPokemonMove is called with R0 = the slot and R1 = the
                        // halfword, and only the first free slot is used.
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                        ctx.R0 = ctx.R10;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = Loads.Halfword(ctx.R5, 4031705166u);
                            ctx.R0 = MoveWithFlags(ctx, ctx.R2);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080440E3u;
                            Funcs.InitZeroedPPPokemonMove(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080440E2u)) {
                                return false;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Steps to the next slot, 8 bytes on. After slots +44, +52, +60 and +68,
                        // R3 reaches 4 and the inner loop ends, so the halfword is dropped when
                        // all four slots have bit 0 set.
                        ctx.R2 = ctx.R2 + 8u;
                        ctx.R3 = ctx.R3 + 1u;
                        Compare(ctx, ctx.R3, 3u);
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The outer loop continues while R7 < R6 (signed); for example, R6 = 2 visits
                    // indices 0 and 1.
                    ctx.R0 = ctx.R7;
                    uint nextDiff = ctx.R0 - ctx.R6;
                    ctx.N = (int)nextDiff < 0;
                    ctx.V = (int)((ctx.R0 ^ ctx.R6) & (ctx.R0 ^ nextDiff)) < 0;
                    if (ctx.N == ctx.V) {
                        return true;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
        }
    }
}
