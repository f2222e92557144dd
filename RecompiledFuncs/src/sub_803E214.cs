/*
 * Three routines and a return stub run on an emulated register context and share the Scheduler
 * cycle counter. Each charges cycles before a block and calls HandleEvents once the count reaches
 * NextEvent, keeping its stack in emulated memory through R13. One routine passes four stored
 * words to CloseFile in turn. Another resets two halfword records, fills twelve more from fixed
 * tables and calls SetBGPaletteBufferColorRGB. DungeonRunFrameActions picks one of two callees
 * from a flag byte. Every call is followed by an unwind check, and each routine returns normally
 * when its final target matches the R14 it saw on entry.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        public static void sub_803E214(RecompContext ctx)
        {
            // Entry return address with bit 0 cleared. The popped target is compared against it at
            // the end, so an ordinary return to the caller simply leaves the C# method.
            uint ctrRts_1 = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint estackaddr_11 = ctx.R13;
            // R14 is pushed because each CloseFile call below overwrites R14; the saved value is
            // popped into R0 at the end and used as the return target.
            Memory.Write32((estackaddr_11 - 4), ctx.R14);
            ctx.R13 = (estackaddr_11 - 4);
            ctx.R0 = (uint)(33746068);
            // First of four words read from addresses 4 bytes apart (33746068, 72, 76, 80); each
            // is handed to CloseFile in R0.
            ctx.R0 = Word(ctx.R0, 4227595259);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the resume value with bit 0 set, while TryResumeAt receives the same
            // value minus one, e.g. 134472223 against 134472222.
            ctx.R14 = (uint)(134472223);
            Funcs.CloseFile(ctx);
            // If the callee started an unwind and execution cannot resume at this point, the
            // method returns immediately and skips the rest of its steps.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134472222)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            ctx.R0 = (uint)(33746072);
            ctx.R0 = Word(ctx.R0, 4227333111);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134472231);
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134472230)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            ctx.R0 = (uint)(33746076);
            ctx.R0 = Word(ctx.R0, 4227070963);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134472239);
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134472238)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            ctx.R0 = (uint)(33746080);
            ctx.R0 = Word(ctx.R0, 4226808815);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134472247);
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134472246)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint estackaddr_35 = ctx.R13;
            uint strTmp_0 = estackaddr_35;
            // Pops the saved R14 into R0 and releases its 4-byte stack slot.
            ctx.R0 = Memory.Read32(strTmp_0, 0);
            ctx.R13 = (estackaddr_35 + 4);
            uint jptmp_0 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jptmp_0, jptmp_0 % 2 != 0);
            if ((jptmp_0 & ~(uint)1) != ctrRts_1)
            {
                // Unsigned subtraction makes this true only for targets in [134472214, 134472268).
                // Lower targets wrap to huge values and pass through to IndirectJump. For example,
                // a cleared target of 134472224 gives 10 < 54 and throws.
                if ((jptmp_0 & ~(uint)1) - 134472214 < 54) throw Recomp.JumpError("sub_803E214", 134472248, jptmp_0);
                Recomp.IndirectJump(ctx, jptmp_0);
            }
        }

        public static void nullsub_56(RecompContext ctx)
        {
            // No stack use: the stub only charges one fetch, services events and returns through
            // R14.
            uint ctrRts_3 = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint jptmp_1 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jptmp_1, jptmp_1 % 2 != 0);
            // jptmp_1 is R14 read after HandleEvents, so the branch is taken only if R14 changed
            // since entry.
            if ((jptmp_1 & ~(uint)1) != ctrRts_3)
            {
                Recomp.IndirectJump(ctx, jptmp_1);
            }
        }

        public static void sub_803E250(RecompContext ctx)
        {
            uint ctrRts_5 = ctx.R14 & ~(uint)1;
            // Charges the whole prologue and both record resets as one block before any of them
            // run.
            Scheduler.Cycles += 19 + CPUTiming.ROMFetch(41, 26, 20, 13, 9);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint estackaddr_89 = ctx.R13;
            uint strTmp_1 = (estackaddr_89 - 20);
            // Stores R4–R7 and R14 as five ascending words below the old stack top.
            Memory.Write32(strTmp_1, ctx.R4);
            Memory.Write32((strTmp_1 + 4), ctx.R5);
            Memory.Write32((strTmp_1 + 8), ctx.R6);
            Memory.Write32((strTmp_1 + 12), ctx.R7);
            Memory.Write32((strTmp_1 + 16), ctx.R14);
            // SequentialSaving is subtracted after each multi-word store or load, adjusting the
            // cycle count for the burst.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(strTmp_1, 5);
            ctx.R13 = (estackaddr_89 - 20);
            // R8–R10 are copied into R5–R7 so they can be pushed with plain stores; the epilogue
            // reverses this copy.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint estackaddr_94 = ctx.R13;
            uint strTmp_1_1 = (estackaddr_94 - 12);
            Memory.Write32(strTmp_1_1, ctx.R5);
            Memory.Write32((strTmp_1_1 + 4), ctx.R6);
            Memory.Write32((strTmp_1_1 + 8), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(strTmp_1_1, 3);
            ctx.R13 = (estackaddr_94 - 12);
            // Eight bytes of locals: [R13] holds the next outer counter and [R13+4] the running
            // destination pointer of the inner loop.
            ctx.R13 -= 8;
            ctx.R1 = (uint)(33746384);
            ctx.R0 = (uint)(999);
            // Writes 999 to one word, then zero to a word, a byte and a halfword.
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = (uint)(33746388);
            ctx.R1 = (uint)(0);
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = (uint)(33797133);
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = (uint)(33746408);
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R5 = (uint)(33746368);
            // Keeps bits 0–3 of the halfword at +6 in R2; R3 stays 15 and is reused for the second
            // record.
            ctx.R0 = Halfword((ctx.R5 + 6), 471473178);
            ctx.R3 = 15;
            ctx.R2 = ctx.R3;
            ctx.R2 &= ctx.R0;
            ctx.R4 = Halfword(ctx.R5, 470293512);
            ctx.R1 = (uint)(65279);
            ctx.R0 = ctx.R1;
            // This AND chain clears bits 8, 9, 10–11, 12, 13 and 14–15 of the halfword at the
            // record start, leaving only bits 0–7.
            ctx.R0 &= ctx.R4;
            ctx.R4 = (uint)(65023);
            ctx.R0 &= ctx.R4;
            ctx.R6 = (uint)(62463);
            ctx.R0 &= ctx.R6;
            ctx.R7 = (uint)(61439);
            ctx.R0 &= ctx.R7;
            ctx.R4 = (uint)(57343);
            ctx.R12 = ctx.R4;
            ctx.R0 &= ctx.R4;
            ctx.R4 = (uint)(16383);
            ctx.R0 &= ctx.R4;
            Memory.Write16(ctx.R5, (ushort)ctx.R0);
            ctx.R0 = 128;
            // 128 << 7 = 16384, so the halfword at +2 becomes bit 14 alone.
            ctx.R0 <<= 7;
            Memory.Write16((ctx.R5 + 2), (ushort)ctx.R0);
            ctx.R0 = 0;
            Memory.Write16((ctx.R5 + 4), (ushort)ctx.R0);
            ctx.R0 = (uint)(65534);
            ctx.R10 = ctx.R0;
            // R10, R9 and R8 get 65534, 65533 and 65531, clearing bits 0, 1 and 2 in turn; with
            // the earlier 15 mask only bit 3 of the old +6 value survives. These masks are reused
            // for the second record.
            ctx.R2 &= ctx.R0;
            ctx.R0 -= 1;
            ctx.R9 = ctx.R0;
            ctx.R2 &= ctx.R0;
            ctx.R0 -= 2;
            ctx.R8 = ctx.R0;
            ctx.R2 &= ctx.R0;
            Memory.Write16((ctx.R5 + 6), (ushort)ctx.R2);
            // The second record sits 8 bytes below the first and is reset the same way, except
            // that +2 becomes 0 and +4 becomes 184 << 7 = 23552.
            ctx.R2 = (uint)(33746360);
            ctx.R0 = Halfword((ctx.R2 + 6), 2282784784);
            ctx.R3 &= ctx.R0;
            ctx.R0 = Halfword(ctx.R2, 1213548629);
            ctx.R1 &= ctx.R0;
            ctx.R0 = (uint)(65023);
            ctx.R1 &= ctx.R0;
            ctx.R1 &= ctx.R6;
            ctx.R1 &= ctx.R7;
            // R12 still holds 57343 from the first record, so bit 13 is cleared here too.
            ctx.R7 = ctx.R12;
            ctx.R1 &= ctx.R7;
            ctx.R1 &= ctx.R4;
            Memory.Write16(ctx.R2, (ushort)ctx.R1);
            ctx.R0 = 0;
            Memory.Write16((ctx.R2 + 2), (ushort)ctx.R0);
            ctx.R0 = 184;
            ctx.R0 <<= 7;
            Memory.Write16((ctx.R2 + 4), (ushort)ctx.R0);
            ctx.R0 = ctx.R10;
            ctx.R3 &= ctx.R0;
            ctx.R1 = ctx.R9;
            ctx.R3 &= ctx.R1;
            ctx.R7 = ctx.R8;
            ctx.R3 &= ctx.R7;
            Memory.Write16((ctx.R2 + 6), (ushort)ctx.R3);
            ctx.R0 = 0;
            // R8 is the outer row index and starts at 0.
            ctx.R8 = ctx.R0;
            while (true)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(14, 6, 5, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R1 = 0;
                ctx.R9 = ctx.R1;
                // R12 = 2·row and R5 = (8·row + row)·8 = 72·row, the byte offset of a row of six
                // 12-byte entries; row 1 gives 72.
                ctx.R2 = ctx.R8;
                ctx.R0 = ctx.R2;
                ctx.R0 <<= 3;
                ctx.R2 <<= 1;
                ctx.R12 = ctx.R2;
                ctx.R3 = ctx.R8;
                ctx.R3 += 1;
                uint estackaddr_168 = ctx.R13;
                // Row + 1 is saved on the stack because R3 is reused as a pointer below; the outer
                // exit test reloads it.
                Memory.Write32(estackaddr_168, ctx.R3);
                ctx.R10 = ctx.R1;
                ctx.R0 += ctx.R8;
                ctx.R5 = ctx.R0;
                ctx.R5 <<= 3;
                ctx.R4 = (uint)(33746224);
                // Destination pointer for this row (33746224 + 72·row), written into the stack
                // slot that the inner loop advances.
                ctx.R4 = ctx.R5 + ctx.R4;
                uint estackaddr_172 = ctx.R13;
                Memory.Write32((estackaddr_172 + 4), ctx.R4);
                ctx.R7 = (uint)(135225892);
                // R4, R4 + 4 and R6 track three consecutive source words of each 12-byte table
                // entry. R3 is the matching 12-byte destination entry.
                ctx.R6 = ctx.R5 + ctx.R7;
                ctx.R0 = (uint)(33746216);
                ctx.R3 = ctx.R5 + ctx.R0;
                ctx.R1 = (uint)(135225884);
                ctx.R4 = ctx.R5 + ctx.R1;
                while (true)
                {
                    Scheduler.Cycles += 23 + CPUTiming.ROMFetch(46, 21, 20, 11, 13);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R7 = ctx.R10;
                    ctx.R2 = ctx.R5 + ctx.R7;
                    // Clears bits 8–13 of the entry's first halfword, then puts the low two bits
                    // of the first source word into bits 14–15.
                    ctx.R1 = Halfword(ctx.R3, 1074282504);
                    ctx.R0 = (uint)(65279);
                    ctx.R0 &= ctx.R1;
                    ctx.R1 = (uint)(65023);
                    ctx.R0 &= ctx.R1;
                    ctx.R1 = (uint)(62463);
                    ctx.R0 &= ctx.R1;
                    ctx.R1 = (uint)(61439);
                    ctx.R0 &= ctx.R1;
                    ctx.R1 = (uint)(57343);
                    ctx.R0 &= ctx.R1;
                    Memory.Write16(ctx.R3, (ushort)ctx.R0);
                    ctx.R1 = Word(ctx.R4, 1077493817);
                    ctx.R7 = 3;
                    ctx.R1 &= ctx.R7;
                    ctx.R1 <<= 14;
                    ctx.R7 = (uint)(16383);
                    ctx.R0 &= ctx.R7;
                    ctx.R0 |= ctx.R1;
                    Memory.Write16(ctx.R3, (ushort)ctx.R0);
                    // Second halfword: 49663 clears bits 9–13. Bits 14–15 then take the low two
                    // bits of the word at R4 + 4, which the code reaches as R5 + R10 + 135225888.
                    ctx.R1 = Halfword((ctx.R3 + 2), 1074282504);
                    ctx.R0 = (uint)(49663);
                    ctx.R0 &= ctx.R1;
                    Memory.Write16((ctx.R3 + 2), (ushort)ctx.R0);
                    ctx.R1 = (uint)(135225884);
                    ctx.R1 += 4;
                    ctx.R2 += ctx.R1;
                    ctx.R1 = Word(ctx.R2, 1074872337);
                    ctx.R2 = 3;
                    ctx.R1 &= ctx.R2;
                    ctx.R1 <<= 14;
                    // R7 is 16383 here, so the earlier bits 14–15 are dropped before the new ones
                    // are ORed in.
                    ctx.R0 &= ctx.R7;
                    ctx.R0 |= ctx.R1;
                    Memory.Write16((ctx.R3 + 2), (ushort)ctx.R0);
                    // Third halfword keeps its old top six bits (252 << 8 = 0xFC00) and takes its
                    // low ten bits from the third source word. It then forces bits 10–11 on (192
                    // << 4 = 3072), and the final 4095 mask clears bits 12–15.
                    ctx.R1 = Word(ctx.R6, 1073823745);
                    ctx.R0 = (uint)(1023);
                    ctx.R1 &= ctx.R0;
                    ctx.R2 = Halfword((ctx.R3 + 4), 33554944);
                    ctx.R0 = (uint)(252);
                    ctx.R0 <<= 8;
                    ctx.R0 &= ctx.R2;
                    ctx.R0 |= ctx.R1;
                    ctx.R7 = (uint)(62463);
                    ctx.R0 &= ctx.R7;
                    ctx.R1 = 192;
                    ctx.R1 <<= 4;
                    ctx.R0 |= ctx.R1;
                    ctx.R2 = 0;
                    ctx.R0 |= ctx.R2;
                    ctx.R1 = 4095;
                    ctx.R0 &= ctx.R1;
                    Memory.Write16((ctx.R3 + 4), (ushort)ctx.R0);
                    ctx.R1 = Halfword((ctx.R3 + 6), 1074282504);
                    // Fourth halfword: clears bits 0 and 1 only.
                    ctx.R0 = (uint)(65534);
                    ctx.R0 &= ctx.R1;
                    ctx.R1 = (uint)(65533);
                    ctx.R0 &= ctx.R1;
                    Memory.Write16((ctx.R3 + 6), (ushort)ctx.R0);
                    ctx.R7 = ctx.R9;
                    ctx.R1 = ctx.R7;
                    // Index 4·column + 24·row selects one word from a table with six words per
                    // row. The word is stored through the saved destination pointer, which then
                    // advances by 12.
                    ctx.R1 <<= 2;
                    ctx.R0 = ctx.R12;
                    ctx.R0 += ctx.R8;
                    ctx.R0 <<= 3;
                    ctx.R1 += ctx.R0;
                    ctx.R0 = (uint)(135225836);
                    ctx.R1 = ctx.R0 + ctx.R1;
                    ctx.R0 = Word(ctx.R1, 1611161608);
                    ctx.R1 = Word((ctx.R13 + 4), 822882572);
                    Memory.Write32(ctx.R1, ctx.R0);
                    ctx.R1 += 12;
                    uint estackaddr_207 = ctx.R13;
                    Memory.Write32((estackaddr_207 + 4), ctx.R1);
                    // All source, destination and offset cursors step by one 12-byte entry, and
                    // the column counter R9 by one.
                    ctx.R6 += 12;
                    ctx.R3 += 12;
                    ctx.R4 += 12;
                    ctx.R2 = 12;
                    ctx.R10 += ctx.R2;
                    ctx.R7 = 1;
                    ctx.R9 += ctx.R7;
                    ctx.R0 = ctx.R9;
                    uint cmpTmp_0 = ctx.R0;
                    uint cmpRes_0 = cmpTmp_0 - 5;
                    ctx.N = (int)cmpRes_0 < 0;
                    ctx.Z = cmpRes_0 == 0;
                    ctx.V = (int)((cmpTmp_0 ^ 5u) & (cmpTmp_0 ^ cmpRes_0)) < 0;
                    // Signed "greater than" from the N, Z and V flags of R9 − 5: columns 0 to 5
                    // run and the loop leaves when R9 reaches 6.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Reloads row + 1 into R8; the same signed test against 1 exits after row 1, so
                // exactly two rows (twelve entries) are filled.
                ctx.R1 = Word(ctx.R13, 687941889);
                ctx.R8 = ctx.R1;
                uint cmpTmp_1 = ctx.R1;
                uint cmpRes_1 = cmpTmp_1 - 1;
                ctx.N = (int)cmpRes_1 < 0;
                ctx.Z = cmpRes_1 == 0;
                ctx.V = (int)((cmpTmp_1 ^ 1u) & (cmpTmp_1 ^ cmpRes_1)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(9, 7, 4, 6, 2);
            ctx.R2 = 0;
            ctx.R3 = (uint)(33797144);
            // Both bytes are addressed from the same loaded base word, at offsets 98839 and 98840,
            // and each receives 1. The add sets C and V as a flag-setting add would.
            ctx.R0 = Word(ctx.R3, 419436800);
            ctx.R4 = (uint)(98839);
            ctx.R0 += ctx.R4;
            ctx.R1 = 1;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R3, 432019904);
            ctx.R7 = (uint)(98840);
            uint addSrc_0 = ctx.R0;
            uint addOp_0 = ctx.R7;
            uint addRes_0 = addSrc_0 + addOp_0;
            ctx.C = addRes_0 < addSrc_0;
            ctx.V = (int)((addSrc_0 ^ addRes_0) & (addOp_0 ^ addRes_0)) < 0;
            ctx.R0 = addRes_0;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = (uint)(33746376);
            Memory.Write32(ctx.R0, ctx.R2);
            // Sets up R0–R3 and the N and Z flags as the state SetBGPaletteBufferColorRGB is
            // entered with.
            ctx.R0 = 248;
            ctx.R1 = (uint)(33738840);
            ctx.N = false;
            ctx.Z = true;
            ctx.R3 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134472683);
            Funcs.SetBGPaletteBufferColorRGB(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134472682)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the 8 bytes of locals before the saved registers are popped.
            ctx.R13 += 8;
            uint estackaddr_215 = ctx.R13;
            uint strTmp_3 = estackaddr_215;
            ctx.R3 = Memory.Read32(strTmp_3, 1184974497);
            ctx.R4 = Memory.Read32((strTmp_3 + 4), 1184974497);
            ctx.R5 = Memory.Read32((strTmp_3 + 8), 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(strTmp_3, 3);
            ctx.R13 = (estackaddr_215 + 12);
            // Restores R8–R10 through R3–R5, reversing the copy made at entry, then pops R4–R7.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint estackaddr_246 = ctx.R13;
            uint strTmp_3_1 = estackaddr_246;
            ctx.R4 = Memory.Read32(strTmp_3_1, 1191200512);
            ctx.R5 = Memory.Read32((strTmp_3_1 + 4), 1191200512);
            ctx.R6 = Memory.Read32((strTmp_3_1 + 8), 1191200512);
            ctx.R7 = Memory.Read32((strTmp_3_1 + 12), 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(strTmp_3_1, 4);
            ctx.R13 = (estackaddr_246 + 16);
            uint estackaddr_256 = ctx.R13;
            uint strTmp_4 = estackaddr_256;
            ctx.R0 = Memory.Read32(strTmp_4, 0);
            ctx.R13 = (estackaddr_256 + 4);
            uint jptmp_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jptmp_2, jptmp_2 % 2 != 0);
            if ((jptmp_2 & ~(uint)1) != ctrRts_5)
            {
                // Same self-range guard as above, here covering [134472274, 134472812).
                if ((jptmp_2 & ~(uint)1) - 134472274 < 538) throw Recomp.JumpError("sub_803E250", 134472696, jptmp_2);
                Recomp.IndirectJump(ctx, jptmp_2);
            }
        }

        public static void DungeonRunFrameActions(RecompContext ctx)
        {
            uint ctrRts_8 = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint estackaddr_270 = ctx.R13;
            Memory.Write32((estackaddr_270 - 4), ctx.R14);
            ctx.R13 = (estackaddr_270 - 4);
            // The incoming argument is parked in R1 because R0 is reused to read the flag byte; it
            // is moved back into R0 for either callee.
            ctx.R1 = ctx.R0;
            ctx.R0 = (uint)(33797132);
            ctx.R0 = Memory.Read8(ctx.R0, 3490041861);
            ctx.Z = ctx.R0 == 0;
            // A zero byte at 33797132 selects sub_803E668; any other value selects sub_803E490.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint movSrc_1 = ctx.R1;
                // Adding 0 models a flag-setting move: N and Z follow the value, while C and V
                // always end up false.
                uint movRes_1 = movSrc_1 + 0;
                ctx.N = (int)movRes_1 < 0;
                ctx.Z = movRes_1 == 0;
                ctx.C = movRes_1 < movSrc_1;
                ctx.V = (int)((movSrc_1 ^ movRes_1) & movRes_1) < 0;
                ctx.R0 = movRes_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(134472843);
                Funcs.sub_803E668(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134472842)) return;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint movSrc_0 = ctx.R1;
                uint movRes_0 = movSrc_0 + 0;
                ctx.N = (int)movRes_0 < 0;
                ctx.Z = movRes_0 == 0;
                ctx.C = movRes_0 < movSrc_0;
                ctx.V = (int)((movSrc_0 ^ movRes_0) & movRes_0) < 0;
                ctx.R0 = movRes_0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(134472831);
                Funcs.sub_803E490(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134472830)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // The non-zero path charges two extra fetches that the zero path does not.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint estackaddr_282 = ctx.R13;
            uint strTmp_5 = estackaddr_282;
            ctx.R0 = Memory.Read32(strTmp_5, 0);
            ctx.R13 = (estackaddr_282 + 4);
            uint jptmp_3 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jptmp_3, jptmp_3 % 2 != 0);
            if ((jptmp_3 & ~(uint)1) != ctrRts_8)
            {
                // Self-range guard covering [134472814, 134472846).
                if ((jptmp_3 & ~(uint)1) - 134472814 < 32) throw Recomp.JumpError("DungeonRunFrameActions", 134472844, jptmp_3);
                Recomp.IndirectJump(ctx, jptmp_3);
            }
        }
    }
}
