/*
 * Builds a 15-bit color from a 20-byte record at a fixed base and passes it, with a palette index,
 * to SetBGPaletteBufferColor, working only on the emulated registers and memory in a
 * RecompContext. Each method masks R0 to 16 bits as a record number, reads the halfword factor at
 * record offset 2, picks or scales source color bytes, and packs each byte's top five bits into
 * fields at bits 10, 5 and 0. FadeToBlackSingle and PerEntryBlendSingle write one entry indexed by
 * the low 16 bits of R1, while FadeToBlackRow writes sixteen consecutive entries. Each method
 * pushes its registers and the link register on the emulated stack and charges cycles to the
 * Scheduler. It then pops the saved return address and either returns, throws or makes an indirect
 * jump.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // Note: `ctx->lr & ~1` has been hoisted as `returnId`. Jumping to `returnId` will return.
            public static void FadeToBlackSingle(RecompContext ctx) {
                // FadeToBlackSingle scales record R0's color by the record's factor and writes it
                // to entry R1. Factors above 255 keep the color, 1 to 255 scale each field by
                // factor/256, and 0 writes black.
                uint returnId = ctx.R14 &4294967294;
                // Entry cycles are charged before the event check, so an event that falls due
                // within them runs before any register or memory is changed.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 4, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var _ctx__sp__32p = ctx.R13;
                // Pushes R4, R5, R6 and the link register into the 16 bytes below SP, in the order
                // they are read back on exit; SequentialSaving then subtracts the discount for the
                // burst of stores.
                var _fakestack0 = _ctx__sp__32p - 16U;
                Memory.Write32(_fakestack0, (uint)(ctx.R4)); // address: ctx->sp + 0
                Memory.Write32(_fakestack0 + 4U, (uint)(ctx.R5)); // address: ctx->sp + 4
                Memory.Write32(_fakestack0 + 8U, (uint)(ctx.R6)); // address: ctx->sp + 8
                Memory.Write32(_fakestack0 + 12U, (uint)(ctx.R14)); // address: ctx->sp + 12
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_fakestack0, 4);
                ctx.R13 = _ctx__sp__32p - 16U;
                // Eight scratch bytes: the word at SP holds the record's four color bytes and the
                // halfword at SP+4 receives the packed color passed to the callee.
                ctx.R13 = ctx.R13 - 8;
                ctx.R0 = ((ushort)ctx.R0);
                // R6 keeps the zero-extended low 16 bits of R1, the palette index; e.g. R1 =
                // 0x12345 gives 0x2345.
                ctx.R1 = ctx.R1 << 16;
                ctx.R6 = ctx.R1 >> 16;
                // Computes R0 * 20 as (R0*4 + R0)*4, the offset of a 20-byte record; e.g. record 3
                // lies 60 bytes past the base.
                ctx.R1 = ctx.R0 << 2;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = 50334720U;
                ctx.R1 = ctx.R1 + ctx.R0;
                // The halfword at record offset 2 is the factor; R5 keeps a copy that the last
                // multiply uses.
                ctx.R2 = Loads.Halfword(ctx.R1 + 2U, 1749575752U);
                ctx.R5 = ctx.R2;
                // The word at record offset 4 is stored at SP, so its bytes 0, 1 and 2 can be read
                // one at a time as the low, middle and high fields.
                ctx.R0 = Loads.Word(ctx.R1 + 4U, 721365759U);
                Memory.Write32(ctx.R13, (uint)(ctx.R0));
                var _ctx__r2_1 = ctx.R2;
                // An unsigned compare with 255: C is set when R2 >= 255 and Z when equal. So
                // factors 0 to 255 branch to l_L36, and only factors above 255 fall through.
                var _ctx__r2_2 = _ctx__r2_1 - 255U;
                ctx.Z = _ctx__r2_2 == 0U;
                ctx.C = _ctx__r2_1 >= 255U;
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_L36;
                } else {
                    // Above 255 the bytes are packed unscaled: (byte2 & 0xF8) << 7, (byte1 & 0xF8)
                    // << 2 and (byte0 & 0xF8) >> 3. Bytes FF FF FF give 0x7C00 | 0x3E0 | 0x1F =
                    // 0x7FFF.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 0, 3, 0, 3);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = 0xF8U;
                    ctx.R0 = Memory.Read8((ctx.R0 + 2U), 470424586U);
                    ctx.R2 = ctx.R0 & ctx.R1;
                    ctx.R2 = (uint)(ctx.R2 << 7);
                    ctx.R0 = ctx.R13;
                    ctx.R3 = Memory.Read8(ctx.R0 + 1U, 1075331096U);
                    ctx.R0 = ctx.R1 & ctx.R3;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R2 = ctx.R2 | ctx.R0;
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Memory.Read8(ctx.R0, 147392713U);
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R1 = (uint)(ctx.R1 >> 3);
                    ctx.R1 = ctx.R1 | ctx.R2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_ND0;
                }
                l_L36:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var _ctx__r2_4 = ctx.R2;
                // A zero factor skips the multiplies and stores R2, which is zero here, so the
                // entry becomes black; R0 still ends up pointing at the halfword, as on the other
                // paths.
                ctx.Z = _ctx__r2_4 == 0U;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = ctx.R13 + 4U;
                    Memory.Write16(ctx.R0, (ushort)ctx.R2); // address: ctx->r0 + 0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_NULL;
                }
                // For factors 1 to 255, each byte is multiplied by the factor, shifted right 8 and
                // masked to its top five bits. E.g. factor 128 with byte 0xFF gives 32640 >> 8 =
                // 127, & 0xF8 = 0x78, so the high field is 0x3C00.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 0, 3, 3, 3);
                ctx.R0 = ctx.R13;
                ctx.R0 = Memory.Read8((ctx.R0 + 2U), 301994496U);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var _ctx__r2_6 = ctx.R2 * ctx.R0;
                ctx.R0 = _ctx__r2_6;
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R3 = 0xF8U;
                ctx.R0 = ctx.R0 & ctx.R3;
                // R4 holds the high field while R0 is reused; R4 was saved on entry and is
                // restored before return.
                ctx.R4 = ctx.R0 << 7;
                ctx.R0 = ctx.R13;
                ctx.R0 = Memory.Read8(ctx.R0 + 1U, 301994496U);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var _ctx__r2_7 = ctx.R2 * ctx.R0;
                ctx.R0 = _ctx__r2_7;
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 = ctx.R0 & 0xF8;
                ctx.R1 = ctx.R0 << 2;
                ctx.R1 = ctx.R1 | ctx.R4;
                ctx.R0 = ctx.R13;
                ctx.R0 = Memory.Read8(ctx.R0, 301994496U);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                // The low field multiplies by R5, which equals R2 here, so all three bytes are
                // scaled alike. Factor 255 gives 0xFF*255 >> 8 = 254, masked to 0xF8, the same as
                // the unscaled path.
                var _ctx__r2_8 = ctx.R5 * ctx.R0;
                ctx.R0 = _ctx__r2_8;
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 = ctx.R0 & 0xF8;
                ctx.R0 = (uint)(ctx.R0 >> 3);
                ctx.R1 = ctx.R1 | ctx.R0;
                l_ND0:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Both nonzero paths store the packed color at SP+4 and leave R0 pointing at it.
                ctx.R0 = ctx.R13 + 4U;
                Memory.Write16(ctx.R0, (ushort)ctx.R1); // address: ctx->r0 + 0
                l_NULL:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Sets up the call: R1 gets the address of the packed halfword and R0 the palette
                // index from R6.
                ctx.R1 = ctx.R0;
                var _ctx__r6_9 = ctx.R6;
                var _ctx__r0_10 = _ctx__r6_9 + 0U;
                // The flags follow a move done as an add of zero: N and Z reflect R6, and C and V
                // come out false because the sum equals the operand.
                ctx.N = (int)(_ctx__r0_10) < 0;
                ctx.Z = _ctx__r0_10 == 0U;
                ctx.C = _ctx__r0_10 < _ctx__r6_9;
                ctx.V = (int)((_ctx__r6_9 ^ _ctx__r0_10) & _ctx__r0_10) < 0;
                ctx.R0 = _ctx__r0_10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is the emulated return address for the callee; it is the resume address
                // below with bit 0 set, and that bit is the one returnId masks off.
                ctx.R14 = 134233785U;
                Funcs.SetBGPaletteBufferColor(ctx);
                // If the callee left the runtime unwinding and TryResumeAt fails for this call
                // site, the method returns at once, without restoring registers or SP.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134233784U)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the 8 scratch bytes, pops R4 to R6 from the addresses they were pushed
                // to, and steps SP past them.
                ctx.R13 = ctx.R13 + 8;
                var _ctx__sp__32p_25 = ctx.R13;
                var _fakestack27 = _ctx__sp__32p_25;
                ctx.R4 = Memory.Read32(_fakestack27, 1191200512U); // address: ctx->sp + 0
                ctx.R5 = Memory.Read32(_fakestack27 + 4U, 1191200512U); // address: ctx->sp + 4
                ctx.R6 = Memory.Read32(_fakestack27 + 8U, 1191200512U); // address: ctx->sp + 8
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_fakestack27, 3);
                ctx.R13 = _ctx__sp__32p_25 + 12;
                var _ctx__sp__32p_28 = ctx.R13;
                var _fakestack29 = _ctx__sp__32p_28;
                // The saved link register is popped into R0; a target equal to returnId ends this
                // C# method normally.
                ctx.R0 = Memory.Read32(_fakestack29, 3044062576U);
                ctx.R13 = _ctx__sp__32p_28 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // Any other target is a computed jump. One inside the 146-address window tested
                // below throws a JumpError naming this method, and any other is passed to
                // Recomp.IndirectJump.
                if ((ctx.R0 & ~1U) != returnId) {
                    if ((ctx.R0 & ~1U) - 134233646U < 146U) {
                        throw Recomp.JumpError("FadeToBlackSingle", 134233790U, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, (uint)ctx.R0);
                }
            }

            // Note: `ctx->lr & ~1` has been hoisted as `returnId`. Jumping to `returnId` will return.
            public static void FadeToBlackRow(RecompContext ctx) {
                // FadeToBlackRow computes the same faded color as FadeToBlackSingle from record
                // R0, but writes it to sixteen entries starting at an index derived from the
                // record number, not from R1.
                uint returnId = ctx.R14 &4294967294;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 4, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var _ctx__sp__48p = ctx.R13;
                var _fakestack30 = _ctx__sp__48p - 16U;
                Memory.Write32(_fakestack30, (uint)(ctx.R4)); // address: ctx->sp + 0
                Memory.Write32(_fakestack30 + 4U, (uint)(ctx.R5)); // address: ctx->sp + 4
                Memory.Write32(_fakestack30 + 8U, (uint)(ctx.R6)); // address: ctx->sp + 8
                Memory.Write32(_fakestack30 + 12U, (uint)(ctx.R14)); // address: ctx->sp + 12
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_fakestack30, 4);
                ctx.R13 = _ctx__sp__48p - 16U;
                // Same scratch layout as FadeToBlackSingle: the color word at SP and the packed
                // halfword at SP+4.
                ctx.R13 = ctx.R13 - 8;
                ctx.R0 = ((ushort)ctx.R0);
                ctx.R1 = ctx.R0 << 2;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 2;
                // The base goes into R2 rather than R0, because R0 still holds the record number
                // needed for the start index.
                ctx.R2 = 50334720U;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R2 = Loads.Halfword(ctx.R1 + 2U, 1749641289U);
                ctx.R5 = ctx.R2;
                // The record's color word passes through R1 to SP; its bytes 0, 1 and 2 become the
                // low, middle and high fields.
                ctx.R1 = Loads.Word(ctx.R1 + 4U, 83887360U);
                Memory.Write32(ctx.R13, (uint)(ctx.R1));
                // Shifting left 20, then logically right 16, gives the low 12 bits of the record
                // number times 16; record 3 and record 0x1003 both start at index 48.
                ctx.R0 = ctx.R0 << 20;
                ctx.R6 = (uint)(ctx.R0 >> 16);
                var _ctx__r2_1 = ctx.R2;
                // Same factor test as FadeToBlackSingle: 0 to 255 go to l_L36, and larger factors
                // pack the bytes unscaled.
                var _ctx__r2_2 = _ctx__r2_1 - 255U;
                ctx.Z = _ctx__r2_2 == 0U;
                ctx.C = _ctx__r2_1 >= 255U;
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_L36;
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 0, 3, 0, 3);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = 0xF8U;
                    ctx.R0 = Memory.Read8((ctx.R0 + 2U), 470424586U);
                    ctx.R2 = ctx.R0 & ctx.R1;
                    ctx.R2 = (uint)(ctx.R2 << 7);
                    ctx.R0 = ctx.R13;
                    ctx.R3 = Memory.Read8(ctx.R0 + 1U, 1075331096U);
                    ctx.R0 = ctx.R1 & ctx.R3;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R2 = ctx.R2 | ctx.R0;
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Memory.Read8(ctx.R0, 147392713U);
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R1 = (uint)(ctx.R1 >> 3);
                    ctx.R1 = ctx.R1 | ctx.R2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_ND0;
                }
                l_L36:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var _ctx__r2_4 = ctx.R2;
                ctx.Z = _ctx__r2_4 == 0U;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // A zero factor stores zero, the black color, and skips the scaling.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = ctx.R13 + 4U;
                    Memory.Write16(ctx.R0, (ushort)ctx.R2); // address: ctx->r0 + 0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_NULL;
                }
                // Scales by the factor for 1 to 255 as in FadeToBlackSingle; R5's copy of the
                // factor is read for the low field before R5 is reused below.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 0, 3, 3, 3);
                ctx.R0 = ctx.R13;
                ctx.R0 = Memory.Read8((ctx.R0 + 2U), 301994496U);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var _ctx__r2_6 = ctx.R2 * ctx.R0;
                ctx.R0 = _ctx__r2_6;
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R3 = 0xF8U;
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R4 = ctx.R0 << 7;
                ctx.R0 = ctx.R13;
                ctx.R0 = Memory.Read8(ctx.R0 + 1U, 301994496U);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var _ctx__r2_7 = ctx.R2 * ctx.R0;
                ctx.R0 = _ctx__r2_7;
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 = ctx.R0 & 0xF8;
                ctx.R1 = ctx.R0 << 2;
                ctx.R1 = ctx.R1 | ctx.R4;
                ctx.R0 = ctx.R13;
                ctx.R0 = Memory.Read8(ctx.R0, 301994496U);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var _ctx__r2_8 = ctx.R5 * ctx.R0;
                ctx.R0 = _ctx__r2_8;
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 = ctx.R0 & 0xF8;
                ctx.R0 = (uint)(ctx.R0 >> 3);
                ctx.R1 = ctx.R1 | ctx.R0;
                l_ND0:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = ctx.R13 + 4U;
                Memory.Write16(ctx.R0, (ushort)ctx.R1); // address: ctx->r0 + 0
                l_NULL:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R5 keeps the color's address across the calls and R4 counts from 0; both were
                // saved on entry and are restored on exit.
                ctx.R5 = ctx.R0;
                ctx.R4 = 0;
                // The body runs for R4 = 0 through 15, passing index R6 + R4 and the same color
                // address each time; start 48 covers entries 48 to 63.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Checking events inside the loop lets scheduler events run between the
                    // sixteen calls, not only on entry.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R6 + ctx.R4;
                    var _ctx__r5_24 = ctx.R5;
                    var _ctx__r1_25 = _ctx__r5_24 + 0U;
                    // Flags of a move as an add of zero; C and V end up false.
                    ctx.N = (int)(_ctx__r1_25) < 0;
                    ctx.Z = _ctx__r1_25 == 0U;
                    ctx.C = _ctx__r1_25 < _ctx__r5_24;
                    ctx.V = (int)((_ctx__r5_24 ^ _ctx__r1_25) & _ctx__r1_25) < 0;
                    ctx.R1 = _ctx__r1_25;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134233937U;
                    Funcs.SetBGPaletteBufferColor(ctx);
                    // An unwind that cannot resume inside the loop abandons the remaining
                    // iterations and returns without restoring registers.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134233936U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1U;
                    var _ctx__r4_27 = ctx.R4;
                    // A signed compare of the incremented counter with 15: the loop exits when Z
                    // is clear and N equals V, i.e. R4 > 15, after the call made with R4 = 15.
                    var _ctx__r4_28 = _ctx__r4_27 - 15U;
                    ctx.N = (int)(_ctx__r4_28) < 0;
                    ctx.Z = _ctx__r4_28 == 0U;
                    ctx.C = (_ctx__r4_27 >= 15U);
                    ctx.V = (int)(((_ctx__r4_27 ^ 15U) & (_ctx__r4_27 ^ _ctx__r4_28))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Drops the 8 scratch bytes and pops R4 to R6 in push order.
                ctx.R13 = ctx.R13 + 8;
                var _ctx__sp__32p_39 = ctx.R13;
                var _fakestack36 = _ctx__sp__32p_39;
                ctx.R4 = Memory.Read32(_fakestack36, 1191200512U); // address: ctx->sp + 0
                ctx.R5 = Memory.Read32(_fakestack36 + 4U, 1191200512U); // address: ctx->sp + 4
                ctx.R6 = Memory.Read32(_fakestack36 + 8U, 1191200512U); // address: ctx->sp + 8
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_fakestack36, 3);
                ctx.R13 = _ctx__sp__32p_39 + 12;
                var _ctx__sp__32p_42 = ctx.R13;
                var _fakestack43 = _ctx__sp__32p_42;
                // Pops the saved link register into R0; a target equal to returnId returns
                // normally.
                ctx.R0 = Memory.Read32(_fakestack43, 0U);
                ctx.R13 = _ctx__sp__32p_42 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // A non-returning target inside the 156-address window throws a JumpError naming
                // this method; any other goes to Recomp.IndirectJump.
                if ((ctx.R0 & ~1U) != returnId) {
                    if ((ctx.R0 & ~1U) - 134233794U < 156U) {
                        throw Recomp.JumpError("FadeToBlackRow", 134233948U, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, (uint)ctx.R0);
                }
            }

            // Note: `ctx->lr & ~1` has been hoisted as `returnId`. Jumping to `returnId` will return.
            public static void PerEntryBlendSingle(RecompContext ctx) {
                // PerEntryBlendSingle sets entry R1 by choosing between two 4-byte color entries
                // with the record's factor. Zero takes the entry from the record's own table,
                // above 255 takes the one from the fixed table, and 1 to 255 blends the two.
                uint returnId = ctx.R14 &4294967294;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(15, 3, 5, 0, 4);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var _ctx__sp__36p = ctx.R13;
                // Pushes R4 to R7 and the link register into 20 bytes, then reserves 4 scratch
                // bytes; the halfword at SP receives the color.
                var _fakestack48 = _ctx__sp__36p - 20U;
                Memory.Write32(_fakestack48, (uint)(ctx.R4)); // address: ctx->sp + 0
                Memory.Write32(_fakestack48 + 4U, (uint)(ctx.R5)); // address: ctx->sp + 4
                Memory.Write32(_fakestack48 + 8U, (uint)(ctx.R6)); // address: ctx->sp + 8
                Memory.Write32(_fakestack48 + 12U, (uint)(ctx.R7)); // address: ctx->sp + 12
                Memory.Write32(_fakestack48 + 16U, (uint)(ctx.R14)); // address: ctx->sp + 16
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_fakestack48, 5);
                ctx.R13 = _ctx__sp__36p - 20U;
                ctx.R13 = ctx.R13 - 4;
                ctx.R0 = ((ushort)ctx.R0);
                ctx.R1 = ctx.R1 << 16;
                ctx.R7 = ctx.R1 >> 16;
                // Record offset is R0 * 20, computed as in FadeToBlackSingle.
                ctx.R1 = ctx.R0 << 2;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = 50334720U;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = Loads.Halfword(ctx.R1 + 2U, 537862159U);
                // R3 keeps the factor for the blend, because R2 is overwritten during the
                // multiplies.
                ctx.R3 = ctx.R2;
                // R5 points at entry (R7 & 15) of the table whose address is the word at record
                // offset 8; e.g. index 0x23 selects entry 3, 12 bytes in.
                ctx.R0 = 15U;
                ctx.R0 = ctx.R0 & ctx.R7;
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = Loads.Word(ctx.R1 + 8U, 12124345U);
                ctx.R5 = ctx.R1 + ctx.R0;
                // R4 points at the R7-th 4-byte entry of the table at the fixed base, indexed by
                // the full 16-bit index rather than its low four bits.
                ctx.R1 = ctx.R7 << 2;
                ctx.R0 = 50332672U;
                ctx.R4 = ctx.R1 + ctx.R0;
                var _ctx__r2_1 = ctx.R2;
                // Same unsigned test: 0 to 255 go to l_L36, and above 255 the R4 entry is packed
                // unscaled.
                var _ctx__r2_2 = _ctx__r2_1 - 255U;
                ctx.Z = _ctx__r2_2 == 0U;
                ctx.C = _ctx__r2_1 >= 255U;
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_L36;
                } else {
                    // The low byte of the R4 entry is left in R0 and finished at l_ND, which both
                    // unscaled paths share.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 3, 0, 3);
                    ctx.R0 = Memory.Read8(ctx.R4 + 2U, 470424586U);
                    ctx.R1 = 0xF8U;
                    ctx.R2 = ctx.R0 & ctx.R1;
                    ctx.R2 = (uint)(ctx.R2 << 7);
                    ctx.R3 = Memory.Read8(ctx.R4 + 1U, 1075331096U);
                    ctx.R0 = ctx.R1 & ctx.R3;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R2 = ctx.R2 | ctx.R0;
                    ctx.R0 = Memory.Read8(ctx.R4, 0U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_ND;
                }
                l_L36:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var _ctx__r2_4 = ctx.R2;
                ctx.Z = _ctx__r2_4 == 0U;
                // Factors 1 to 255 jump to the blend at l_ND0; zero falls through and packs the R5
                // entry unscaled.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_ND0;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 0, 3);
                ctx.R0 = Memory.Read8(ctx.R5 + 2U, 470424586U);
                ctx.R1 = 0xF8U;
                ctx.R2 = ctx.R0 & ctx.R1;
                ctx.R2 = (uint)(ctx.R2 << 7);
                ctx.R3 = Memory.Read8(ctx.R5 + 1U, 1075331096U);
                ctx.R0 = ctx.R1 & ctx.R3;
                ctx.R0 = ctx.R0 << 2;
                ctx.R2 = ctx.R2 | ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R5, 147392713U);
                l_ND:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                // Shared tail: R1 still holds 0xF8, R0 the low byte and R2 the upper fields; the
                // result is stored at SP.
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.R1 = (uint)(ctx.R1 >> 3);
                ctx.R1 = ctx.R1 | ctx.R2;
                ctx.R0 = ctx.R13;
                Memory.Write16(ctx.R0, (ushort)ctx.R1); // address: ctx->r0 + 0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_NULL;
                l_ND0:
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(21, 1, 5, 7, 5);
                // Blend: R0 = 256 - factor, and each field is (R5 byte * (256 - factor) + R4 byte
                // * factor) >> 8. E.g. factor 64 with R5 byte 0 and R4 byte 0xFF gives 16320 >> 8
                // = 63, masked to 0x38.
                ctx.R1 = 0xFF;
                ctx.R1 = ctx.R1 + 1;
                ctx.R0 = ctx.R1 + 0;
                ctx.R0 = ctx.R0 - ctx.R3;
                // The factor is 1 to 255 on this path, so 256 - factor stays within 1 to 255 after
                // the 16-bit mask.
                ctx.R0 = ((ushort)ctx.R0);
                ctx.R1 = Memory.Read8(ctx.R5, 1128416066U); // address: ctx->r5 + 0
                ctx.R2 = ctx.R1;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                var _ctx__r2_29 = ctx.R0 * ctx.R2;
                ctx.R2 = _ctx__r2_29;
                ctx.R1 = Memory.Read8(ctx.R4, 408295510U); // address: ctx->r4 + 0
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                var _ctx__r3_30 = ctx.R3 * ctx.R1;
                ctx.R1 = _ctx__r3_30;
                // R6 holds the low field's sum until packing, R2 the middle field's, and the high
                // sum is formed last in R0.
                ctx.R6 = ctx.R2 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R5 + 1U, 1128416066U); // address: ctx->r5 + 1
                ctx.R2 = ctx.R1;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                var _ctx__r2_31 = ctx.R0 * ctx.R2;
                ctx.R2 = _ctx__r2_31;
                ctx.R1 = Memory.Read8(ctx.R4 + 1U, 408033362U); // address: ctx->r4 + 1
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                var _ctx__r3_32 = ctx.R3 * ctx.R1;
                ctx.R1 = _ctx__r3_32;
                ctx.R2 = ctx.R2 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R5 + 2U, 2023782560U); // address: ctx->r5 + 2
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                var _ctx__r0_33 = ctx.R0 * ctx.R1;
                ctx.R1 = _ctx__r0_33;
                ctx.R0 = Memory.Read8(ctx.R4 + 2U, 403183624U); // address: ctx->r4 + 2
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                var _ctx__r3_34 = ctx.R3 * ctx.R0;
                ctx.R0 = _ctx__r3_34;
                ctx.R0 = ctx.R1 + ctx.R0;
                // Each sum is shifted right 8, masked with 0xF8 and placed at bits 10, 5 and 0, as
                // on the other paths.
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R3 = 0xF8U;
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R1 = ctx.R0 << 7;
                ctx.R0 = ctx.R2;
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R2 = ctx.R0 << 2;
                ctx.R2 = ctx.R2 | ctx.R1;
                ctx.R0 = ctx.R6;
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R0 = (uint)(ctx.R0 >> 3);
                ctx.R2 = ctx.R2 | ctx.R0;
                ctx.R0 = ctx.R13;
                // The blended color is stored at SP, the same slot the unscaled paths use.
                Memory.Write16(ctx.R0, (ushort)ctx.R2); // address: ctx->r0 + 0
                l_NULL:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                var _ctx__r7_40 = ctx.R7;
                var _ctx__r0_41 = _ctx__r7_40 + 0U;
                ctx.N = (int)(_ctx__r0_41) < 0;
                ctx.Z = _ctx__r0_41 == 0U;
                ctx.C = _ctx__r0_41 < _ctx__r7_40;
                ctx.V = (int)((_ctx__r7_40 ^ _ctx__r0_41) & _ctx__r0_41) < 0;
                // The call receives the palette index from R7 in R0, and R1 = SP as the color's
                // address.
                ctx.R0 = _ctx__r0_41;
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134234157U;
                Funcs.SetBGPaletteBufferColor(ctx);
                // If an unwind cannot resume at this call site, the method returns without
                // restoring registers or SP.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134234156U)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the 4 scratch bytes and pops R4 to R7 in push order.
                ctx.R13 = ctx.R13 + 4;
                var _ctx__sp__32p_46 = ctx.R13;
                var _fakestack44 = _ctx__sp__32p_46;
                ctx.R4 = Memory.Read32(_fakestack44, 1191200512U); // address: ctx->sp + 0
                ctx.R5 = Memory.Read32(_fakestack44 + 4U, 1191200512U); // address: ctx->sp + 4
                ctx.R6 = Memory.Read32(_fakestack44 + 8U, 1191200512U); // address: ctx->sp + 8
                ctx.R7 = Memory.Read32(_fakestack44 + 12U, 1191200512U); // address: ctx->sp + 12
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_fakestack44, 4);
                ctx.R13 = _ctx__sp__32p_46 + 16;
                var _ctx__sp__32p_49 = ctx.R13;
                var _fakestack50 = _ctx__sp__32p_49;
                // The saved link register is popped into R0; returnId ends the method normally.
                ctx.R0 = Memory.Read32(_fakestack50, 3052451312U);
                ctx.R13 = _ctx__sp__32p_49 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // A non-returning target inside the 210-address window throws a JumpError naming
                // this method; any other goes to Recomp.IndirectJump.
                if ((ctx.R0 & ~1U) != returnId) {
                    if ((ctx.R0 & ~1U) - 134233954U < 210U) {
                        throw Recomp.JumpError("PerEntryBlendSingle", 134234162U, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, (uint)ctx.R0);
                }
            }
        }
    }
}
