/*
 * Two routines work on the same structure, whose address arrives in R0, and mimic Thumb register
 * use on the emulated stack at R13. sub_8013AA0 rewrites the halfwords at +40..+46 to fixed
 * patterns and clears the counter byte at +38. It then converts the words at +12 and +4 with
 * Funcs.ConvertToDecimal and, by scanning the 40-byte stack buffer for zero words, stores a length
 * at +37 and an index at +36. sub_8013BBC advances the +38 counter and draws two sprites in
 * alternating runs of eight calls, bumping the +46 field between them. It then returns 0–3 in R0
 * from sub_8013DD0 and GetMenuInput. Both charge cycles to AGBModern.Scheduler, stop after any
 * call whose unwind cannot resume here, and finish with an indirect jump unless the popped target
 * is the caller's return address.
 */
using System;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the structure in R0 and keeps it in R5 throughout; R0 is not a meaningful result
        /// on exit, since the epilogue pops the return address into it.
        /// </summary>
        public static void sub_8013AA0(RecompContext ctx) {
            // next is the caller's return address with the Thumb bit cleared, compared against the
            // popped target at the end; events are serviced as soon as the cycle count reaches
            // NextEvent.
            uint next = ctx.R14 & 0xFFFFFFFE; AGBModern.Scheduler.Cycles += 14 + CPUTiming.ROMFetch(34, 14, 16, 4, 10); if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Saves R4, R5 and LR in ascending order below SP, then reserves 40 more bytes, which
            // hold ten words that the trimming loops index as buffer[n].
            uint entrySp = ctx.R13;
            uint pushBase = entrySp - 12u;
            AGBModern.Memory.Write32(pushBase, ctx.R4);
            AGBModern.Memory.Write32(pushBase + 4u, ctx.R5);
            AGBModern.Memory.Write32(pushBase + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
            ctx.R13 = entrySp - 12u;
            ctx.R13 = ctx.R13 - 40u;

            ctx.R5 = ctx.R0;

            // The mask chain clears bits 8–13, then 14–15, then sets bit 14, so only the low byte
            // survives: 0xFFFF becomes 0x40FF.
            ctx.R1 = Loads.Halfword(ctx.R5 + 40u, 1074282504u);

            ctx.R0 = 65279U & ctx.R1;

            ctx.R1 = 65023U;
            ctx.R0 = ctx.R0 & ctx.R1;

            ctx.R4 = 62463U;
            ctx.R0 = ctx.R0 & ctx.R4;

            ctx.R1 = 61439U;
            ctx.R0 = ctx.R0 & ctx.R1;

            ctx.R1 = 57343U;
            ctx.R0 = ctx.R0 & ctx.R1;

            ctx.R1 = 128U;

            ctx.R1 = ctx.R1 << 7;

            ctx.R3 = 16383U;
            ctx.R0 = ctx.R0 & ctx.R3;

            ctx.R0 = ctx.R0 | ctx.R1;

            AGBModern.Memory.Write16(ctx.R5 + 40u, (ushort)(ctx.R0));

            ctx.R1 = 128U;

            ctx.R1 = ctx.R1 << 6;

            // Every bit of the old +42 value is masked away (0xC1FF, then 0x3FFF, then 0xFE00), so
            // +42 always ends as 0x2000 | 0xF0 = 0x20F0.
            ctx.R0 = Loads.Halfword(ctx.R5 + 42u, 1073889282u);

            ctx.R2 = 49663U & ctx.R0;

            ctx.R2 = ctx.R2 | ctx.R1;

            ctx.R2 = ctx.R2 & ctx.R3;

            ctx.R3 = 252U;

            ctx.R3 = ctx.R3 << 2;

            // Likewise +44 always ends as 0xF3F0: the kept bits 10–15 are cleared by 0xF3FF and
            // 0x0FFF before 0xF000 is ORed in.
            ctx.R1 = Loads.Halfword(ctx.R5 + 44u, 33554944u);

            ctx.R0 = 252U;

            ctx.R0 = ctx.R0 << 8;

            ctx.R0 = ctx.R0 & ctx.R1;

            ctx.R0 = ctx.R0 | ctx.R3;

            ctx.R0 = ctx.R0 & ctx.R4;

            ctx.R3 = 15U;

            ctx.R4 = 240U;

            ctx.R4 = ctx.R4 << 8;

            ctx.R1 = 4095U;
            ctx.R0 = ctx.R0 & ctx.R1;

            ctx.R0 = ctx.R0 | ctx.R4;

            AGBModern.Memory.Write16(ctx.R5 + 44u, (ushort)(ctx.R0));

            ctx.R0 = 254U;

            ctx.R0 = ctx.R0 << 8;

            ctx.R2 = ctx.R2 & ctx.R0;

            ctx.R0 = 240U;

            ctx.R2 = ctx.R2 | ctx.R0;

            AGBModern.Memory.Write16(ctx.R5 + 42u, (ushort)(ctx.R2));

            // R1 was set to 4095 just above, so this yields 0xF00; +46 keeps only its low nibble,
            // e.g. 0x1234 becomes 0x0F04.
            ctx.R1 = ctx.R1 - 255U;

            ctx.R0 = Loads.Halfword(ctx.R5 + 46u, 536879104u);

            ctx.R3 = ctx.R3 & ctx.R0;

            ctx.R0 = 0U;

            ctx.R3 = ctx.R3 | ctx.R1;

            AGBModern.Memory.Write16(ctx.R5 + 46u, (ushort)(ctx.R3));

            ctx.R1 = ctx.R5;

            uint slotBase = ctx.R1;
            uint slotAddress = slotBase + 38u;
            // The flags copy what a Thumb add-with-flags would set; the address itself is used for
            // the byte store below.
            ctx.N = (int)slotAddress < 0; ctx.Z = slotAddress == 0u; ctx.C = slotAddress < slotBase; ctx.V = (int)((slotBase ^ slotAddress) & (38u ^ slotAddress)) < 0;
            ctx.R1 = slotAddress;

            // Zeroes the byte at +38, the counter that sub_8013BBC increments on every call.
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0));

            // ConvertToDecimal is called with R0 = the stack buffer, R1 = the word at +12 and R2 =
            // the word at +16; R14 is one above the resume address passed to TryResumeAt, so bit 0
            // marks a Thumb return.
            ctx.R1 = Loads.Word(ctx.R5 + 12u, 1181238888u);

            ctx.R2 = Loads.Word(ctx.R5 + 16u, 4159764464u);

            ctx.R0 = ctx.R13;

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134298397u; Funcs.ConvertToDecimal(ctx);
            // If an unwind is in progress and cannot resume at this call site, the function stops
            // here without restoring registers or SP.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298396u)) return;

            // Only the low byte of the word at +16 survives the byte store at +37; it is read back
            // so later steps see that truncated count.
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 1, 2); ctx.R0 = Loads.Word(ctx.R5 + 16u, 824520997u);

            ctx.R1 = ctx.R5;

            ctx.R1 = ctx.R1 + 37U;

            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0));

            ctx.R2 = AGBModern.Memory.Read8(ctx.R1, 8388736u);

            ctx.R0 = ctx.R2 - 1U;

            ctx.R0 = ctx.R0 << 2;

            ctx.R0 = ctx.R0 + ctx.R13;

            // Fetches buffer[count - 1]; if it is zero the count is shrunk below.
            ctx.R0 = Loads.Word(ctx.R0, 3507409166u);
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;

            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint firstCount = ctx.R2;
                uint firstCountLess = firstCount - 1u;
                ctx.N = (int)firstCountLess < 0; ctx.Z = firstCountLess == 0u; ctx.C = firstCount >= 1u; ctx.V = (int)((firstCount ^ 1u) & (firstCount ^ firstCountLess)) < 0;
                // Unsigned count ≤ 1 skips trimming, so a count that starts above 1 never drops
                // below 1.
                if (!ctx.C || ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = ctx.R1;
                    // Each pass decrements +37 and stops at the first non-zero buffer[count - 1]
                    // or at count 1: with count 5 and words 7,0,0,0,0 it goes 5→4→3→2→1 and stops
                    // on the 7; with all zeros it also ends at 1.
                    while (true) {
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 1, 2);
                        // Events are checked inside the loop too, so a long trim still services
                        // the scheduler.
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                        ctx.R0 = AGBModern.Memory.Read8(ctx.R2, 1880125456u);
                        ctx.R0 = ctx.R0 - 1U;
                        AGBModern.Memory.Write8(ctx.R2, (byte)(ctx.R0));
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R2, 8388736u);
                        ctx.R0 = ctx.R1 - 1U;
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = ctx.R0 + ctx.R13;
                        ctx.R0 = Loads.Word(ctx.R0, 3506557185u);
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint loopCount = ctx.R1;
                        uint loopCountLess = loopCount - 1u;
                        ctx.N = (int)loopCountLess < 0; ctx.Z = loopCountLess == 0u; ctx.C = loopCount >= 1u; ctx.V = (int)((loopCount ^ 1u) & (loopCount ^ loopCountLess)) < 0;
                        if (!ctx.C || ctx.Z) break;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
            // Copies the word at +4 into +0, then converts that same value into the buffer, again
            // with the word at +16 in R2.
            ctx.R1 = Loads.Word(ctx.R5 + 4u, 1764387114u);
            AGBModern.Memory.Write32(ctx.R5, ctx.R1);
            ctx.R2 = Loads.Word(ctx.R5 + 16u, 4159764464u);
            ctx.R0 = ctx.R13;

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134298461u; Funcs.ConvertToDecimal(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298460u)) return;

            // The zero-based index at +36 starts at the +37 length minus one and is stored as a
            // byte.
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 1, 2);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 37U;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 472456233u);
            ctx.R0 = ctx.R0 - 1U;
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 36U;
            AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0));
            ctx.R2 = AGBModern.Memory.Read8(ctx.R1, 1147683944u);
            ctx.R0 = ctx.R2 << 2;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R0 = Loads.Word(ctx.R0, 3507343629u);
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;

            // Unlike the first scan this one reads buffer[index] and may go down to 0: with index
            // 2 and words 4,0,0 it steps 2→1→0 and stops on the 4; with all zeros it ends at 0.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0u; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = ctx.R1;
                    while (true) {
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 1, 2);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                        ctx.R0 = AGBModern.Memory.Read8(ctx.R2, 1880125456u);
                        ctx.R0 = ctx.R0 - 1U;
                        AGBModern.Memory.Write8(ctx.R2, (byte)(ctx.R0));
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R2, 1147683944u);
                        ctx.R0 = ctx.R1 << 2;
                        ctx.R0 = ctx.R0 + ctx.R13;
                        ctx.R0 = Loads.Word(ctx.R0, 3506557185u);
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = true; ctx.V = false;
                        if (ctx.Z) break;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the 40-byte buffer, then restores R4 and R5 from the two saved words.
            ctx.R13 = ctx.R13 + 40U;

            uint popBase = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popBase, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(popBase + 4u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
            ctx.R13 = popBase + 8u;

            // LR's saved copy is popped into R0, matching the Thumb pop-to-R0-then-branch
            // sequence.
            uint returnSlot = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4u;

            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the target equals next, returning from C# resumes the caller directly; a target
            // inside the address window checked here throws JumpError, and any other target goes
            // through Recomp.IndirectJump.
            if ((target & 0xFFFFFFFE) != next) { if ((target & 0xFFFFFFFE) - 134298274u < 282u) throw Recomp.JumpError(nameof(sub_8013AA0), 134298520u, target); Recomp.IndirectJump(ctx, target); }
        }

        /// <summary>
        /// Takes the structure in R0, keeps it in R7 across all calls, and returns 0, 1, 2 or 3 in
        /// R0.
        /// </summary>
        public static void sub_8013BBC(RecompContext ctx) {
            // Saves R4–R7 and LR, 20 bytes, with no local buffer.
            uint next = ctx.R14 & 0xFFFFFFFE; AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 0, 1); if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint entrySp = ctx.R13;
            uint pushBase = entrySp - 20u;
            AGBModern.Memory.Write32(pushBase, ctx.R4);
            AGBModern.Memory.Write32(pushBase + 4u, ctx.R5);
            AGBModern.Memory.Write32(pushBase + 8u, ctx.R6);
            AGBModern.Memory.Write32(pushBase + 12u, ctx.R7);
            AGBModern.Memory.Write32(pushBase + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = entrySp - 20u;

            ctx.R7 = ctx.R0;

            // The byte at +38 is incremented; the byte store makes it wrap from 255 to 0.
            ctx.R4 = ctx.R7 + 38U;

            ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 1881174048u);

            ctx.R0 = ctx.R0 + 1U;

            AGBModern.Memory.Write8(ctx.R4, (byte)(ctx.R0));

            ctx.N = (int)ctx.R7 < 0; ctx.Z = ctx.R7 == 0u; ctx.C = false; ctx.V = false;
            ctx.R0 = ctx.R7;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134298577u; Funcs.sub_8013D10(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298576u)) return;

            // Re-reads the counter through R4 after sub_8013D10; bit 3 is set for counts 8–15,
            // 24–31 and so on, so sprites are drawn in alternating runs of eight calls.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); ctx.R1 = AGBModern.Memory.Read8(ctx.R4, 1074282504u);

            ctx.R0 = 8U;

            ctx.R0 = ctx.R0 & ctx.R1;

            ctx.Z = (ctx.R0 == 0);

            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(14, 2, 2, 1, 1); ctx.R2 = 128U;

                ctx.R2 = ctx.R2 << 6;

                // Clears bits 9–13 of +42 and sets bit 13, then calls AddSprite with R0 =
                // structure + 40, R1 = 256 and R2 = R3 = 0; R4 keeps the 0xC1FF mask for reuse
                // below.
                ctx.R1 = Loads.Halfword(ctx.R7 + 42u, 471866400u); ctx.R4 = 49663U; ctx.R0 = ctx.R4; ctx.R0 = ctx.R0 & ctx.R1; ctx.R0 = ctx.R0 | ctx.R2; AGBModern.Memory.Write16(ctx.R7 + 42u, (ushort)(ctx.R0)); ctx.R5 = ctx.R7; ctx.R5 = ctx.R5 + 40u; ctx.R6 = 128U; ctx.R6 = ctx.R6 << 1; ctx.R0 = ctx.R5; ctx.C = false; ctx.V = false; ctx.R1 = ctx.R6 + 0U; ctx.R2 = 0U; ctx.N = false; ctx.Z = true; ctx.R3 = 0U; AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134298623u;
                Funcs.AddSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298622u)) return;

                AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(11, 3, 4, 2, 2);
                // Clears bits 9–13 of +42 again, removing the 0x2000 set for the first sprite.
                ctx.R0 = Loads.Halfword(ctx.R7 + 42u, 2239530364u);
                ctx.R4 = ctx.R4 & ctx.R0;
                AGBModern.Memory.Write16(ctx.R7 + 42u, (ushort)(ctx.R4));

                // Adds 1 to the 12-bit field in bits 4–15 of +46 and keeps the low nibble: 0x0F05
                // becomes 0x1005, and 0xFF05 wraps to 0x0005.
                ctx.R1 = Loads.Halfword(ctx.R7 + 46u, 151587081u);
                ctx.R0 = 4095U;
                ctx.R1 = ctx.R1 >> 4;
                ctx.R1 = ctx.R1 + 16U;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.R1 = ctx.R1 << 4;
                ctx.R2 = Loads.Halfword(ctx.R7 + 46u, 1074806800u);
                ctx.R0 = 15U;
                ctx.R0 = ctx.R0 & ctx.R2;
                ctx.R0 = ctx.R0 | ctx.R1;
                AGBModern.Memory.Write16(ctx.R7 + 46u, (ushort)(ctx.R0));

                // The second AddSprite uses the same arguments, so it differs from the first only
                // through the changed +42 and +46 fields.
                ctx.R0 = ctx.R5; ctx.C = false; ctx.V = false; ctx.R1 = ctx.R6 + 0U; ctx.R2 = 0U; ctx.N = false; ctx.Z = true; ctx.R3 = 0U; AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134298663u;
                Funcs.AddSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298662u)) return;
            }

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = (int)ctx.R7 < 0; ctx.Z = ctx.R7 == 0u; ctx.C = false; ctx.V = false;
            ctx.R0 = ctx.R7;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134298669u; Funcs.sub_8013DD0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298668u)) return;

            // Only the low byte of sub_8013DD0's result is tested; any non-zero byte makes this
            // function return 1 without reading input.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;

            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false; ctx.Z = false; ctx.R0 = 1U;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // GetMenuInput's R0 picks the result: 1 gives 3, 2 gives 2, anything else gives 0.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134298693u; Funcs.GetMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298692u)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint input = ctx.R0;
                uint inputLessOne = input - 1u;
                ctx.Z = inputLessOne == 0u; ctx.C = input >= 1u; ctx.V = (int)((input ^ 1u) & (input ^ inputLessOne)) < 0;

                // Input 1 plays PlayMenuSoundEffect with R0 = 0, then sets the result to 3.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false; ctx.Z = true; ctx.R0 = 0U;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134298717u;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298716u)) return;

                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = false; ctx.Z = false; ctx.R0 = 3U;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint choice = ctx.R0;
                    uint choiceLessTwo = choice - 2u;
                    ctx.Z = choiceLessTwo == 0u; ctx.C = choice >= 2u; ctx.V = (int)((choice ^ 2u) & (choice ^ choiceLessTwo)) < 0;

                    // Any input other than 1 or 2 returns 0 with no sound.
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.N = false; ctx.Z = true; ctx.R0 = 0U;
                    } else {
                        // Input 2 plays PlayMenuSoundEffect with R0 = 1, then sets the result to
                        // 2.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false; ctx.Z = false; ctx.R0 = 1U;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134298707u;
                        Funcs.PlayMenuSoundEffect(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134298706u)) return;

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.N = false; ctx.Z = false; ctx.R0 = 2U;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            // Restores R4–R7 from the four saved words.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popBase = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(popBase, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(popBase + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(popBase + 8u, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(popBase + 12u, 1191724808u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16u;

            // The return address is popped into R1 so the result in R0 survives the return.
            uint returnSlot = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(returnSlot, 3044062576u);
            ctx.R13 = returnSlot + 4u;

            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Same exit rule as sub_8013AA0, with this function's own address window for
            // JumpError.
            if ((target & 0xFFFFFFFE) != next) { if ((target & 0xFFFFFFFE) - 134298558u < 170u) throw Recomp.JumpError(nameof(sub_8013BBC), 134298726u, target); Recomp.IndirectJump(ctx, target); }
        }
    }
}
