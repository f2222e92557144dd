/*
 * Resets a structure whose base address arrives in R0, working on emulated registers and memory
 * and charging cycles to Scheduler as it goes. It saves R4–R7, R14 and R8–R10 on the emulated
 * stack, reserves 60 bytes of locals, and clears or sets a long run of fixed byte, halfword and
 * word offsets. It then makes two passes over slot indices 0 and 1, calling out each time with the
 * signed halfword at offset 2 and the index. The first pass stores each GetPokemonAbility result
 * at offset 94 plus the index and notes whether any result's low byte is 37. That note decides
 * whether offsets 92 and 93 come from GetPokemonType for each slot, or from a byte table indexed
 * by GetApparentWeather followed by a 0. After more resets it restores the saved registers and
 * either returns or hands the popped address to Recomp.IndirectJump.
 */
using static AGBModern.Memory;
using static LibRecomp.Loads;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects R4 as the base only after the copy from R0, R1's low byte as a flag, and room
        /// for 92 bytes below R13 (20 + 12 + 60) for saved registers and locals.
        /// </summary>
        public static void ResetMonEntityData(RecompContext ctx) {
            // Bit 0 marks Thumb state and is cleared so the address popped at the end can be
            // compared with it; only a match returns straight to the C# caller.
            uint return_address = ctx.R14 & ~1u;

            // Charges the opening block and lets due scheduler events run before any register or
            // memory is changed.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(20, 39, 38, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Stores R4–R7 and R14 as five words from R13-20 upward, R4 lowest, then lowers R13;
            // the pops near the end read them in the same order, so changing one side alone shifts
            // every restored value.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 20, 5);
            Write32(ctx.R13 - 20, ctx.R4);
            Write32(ctx.R13 - 16, ctx.R5);
            Write32(ctx.R13 - 12, ctx.R6);
            Write32(ctx.R13 - 8, ctx.R7);
            Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 20;
            // R8–R10 are copied through R5–R7 and stored as a second group of three with R8
            // lowest, so the later pop into R3–R5 and the moves back restore each to its own
            // register.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 12, 3);
            Write32(ctx.R13 - 12, ctx.R5);
            Write32(ctx.R13 - 8, ctx.R6);
            Write32(ctx.R13 - 4, ctx.R7);
            ctx.R13 -= 12;
            // Reserves fifteen word slots, R13+0 through R13+56: +0 holds the R1 flag, +4 the
            // match flag, +48 and +52 keep R2 and R3 across calls, and the rest hold precomputed
            // addresses inside the structure.
            ctx.R13 -= 60;
            // R4 holds the structure base for the whole routine; every offset below is relative to
            // it.
            ctx.R4 = ctx.R0;
            {
                // The shift pair keeps only the low byte of R1, e.g. 0x1234 becomes 0x34; a
                // nonzero value later makes each slot pass write R9 into bytes 20+i and 22+i.
                uint value = ctx.R1;
                value <<= 24;
                value >>= 24;
                Write32(ctx.R13 + 0, value);
            }
            // R0 stays 0 through the next block, so each store clears one byte; the steps visit
            // offsets 168, 169, 172 to 176, 184 and 185.
            ctx.R1 = ctx.R4;
            ctx.R1 += 168u;
            ctx.R0 = 0;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 3u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 8u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            // Offset 180 gets the word 34, the only nonzero value in this early block.
            ctx.R2 = ctx.R4;
            ctx.R2 += 180u;
            ctx.R1 = 34;
            Write32(ctx.R2, ctx.R1);
            // Clears 23 bytes from offset 188 to 242 with gaps: 188, 189, 192, 196, 197, 200, 203,
            // 204, 208, 217, 218, 220, 221, 224, 228, 229, 232, 233, 236, 237, 240, 241 and 242.
            ctx.R1 = ctx.R4;
            ctx.R1 += 188u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 3u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 4u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 3u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 3u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 4u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 9u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 2u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 3u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 4u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 3u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 3u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 3u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 += 1u;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            // 178 shifted left once gives offset 356, which receives 255.
            ctx.R0 = 178u;
            ctx.R0 <<= 1;
            ctx.R1 = (uint)ctx.R4 + ctx.R0;
            ctx.R0 = 255;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            // 0 minus 1 wraps to 0xFFFFFFFF, so offset 357 also receives 0xFF.
            ctx.R2 = 357;
            ctx.R1 = (uint)ctx.R4 + ctx.R2;
            ctx.R0 = 1;
            ctx.R0 = 0u - ctx.R0;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R1 = 0;
            // R0 points at offset 264 (132 doubled) and R5 counts down from 4 for the clearing
            // loop.
            ctx.R7 = 132u;
            ctx.R7 <<= 1;
            ctx.R0 = (uint)ctx.R4 + ctx.R7;
            ctx.R5 = 4u;
            // Each pass clears the byte at R0 and the one five bytes further on; R5 runs 3, 2, 1,
            // 0, -1 over five passes, so offsets 264 to 273 all become 0.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Write8(ctx.R0, (byte)(ctx.R1 & 0xFF));
                Write8(ctx.R0 + 5u, (byte)(ctx.R1 & 0xFF));
                ctx.R0 += 1u;
                ctx.R5 = unchecked(ctx.R5 - 1u);
                {
                    uint test__temp = ctx.R5;
                    uint test__imm = 0u;
                    uint test__res = unchecked(test__temp - test__imm);
                    // Signed compare of R5 with 0: N differs from V only when R5 is below 0, which
                    // first happens on the pass that started with R5 at 0.
                    ctx.N = (int)test__res < 0;
                    ctx.V =
                        ((int)((test__temp ^ test__imm) & (test__temp ^ test__res)) < 0);
                }
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(18, 12, 12, 0, 0);
            // Slot +4 starts at 0 and becomes 1 if any slot's result byte equals 37.
            ctx.R0 = 0u;
            Write32(ctx.R13 + 4, ctx.R0);
            ctx.R5 = 0u;
            // Slot +8 holds base+94, where the first pass stores each call result; R1 keeps that
            // value and is reused below to reach further offsets.
            ctx.R1 = ctx.R4;
            ctx.R1 += 94u;
            Write32(ctx.R13 + 8, ctx.R1);
            // R10 keeps base+92 across the calls, as the target for the second pass's per-slot
            // results.
            ctx.R2 = 92u;
            ctx.R2 += ctx.R4;
            ctx.R10 = ctx.R2;
            ctx.R7 = ctx.R4;
            ctx.R7 += 253u;
            Write32(ctx.R13 + 32, ctx.R7);
            ctx.R0 = ctx.R4;
            ctx.R0 += 244u;
            Write32(ctx.R13 + 12, ctx.R0);
            ctx.R1 += 157u;
            Write32(ctx.R13 + 28, ctx.R1);
            ctx.R2 = ctx.R4;
            ctx.R2 += 245u;
            Write32(ctx.R13 + 16, ctx.R2);
            // Worked trace of the running registers: R7 goes base+253 to base+246 here and base+52
            // at the later subtract of 194; R0 goes 244, 247, then 44; R1 goes 94, 251, 255, then
            // 32.
            ctx.R7 -= 7u;
            Write32(ctx.R13 + 20, ctx.R7);
            ctx.R0 += 3u;
            Write32(ctx.R13 + 24, ctx.R0);
            ctx.R1 += 4u;
            Write32(ctx.R13 + 36, ctx.R1);
            // R9 = 1 is the byte written when the entry flag is set, R3 = 10 the halfword written
            // per slot, and R8 = 256 (128 doubled) the word written per slot.
            ctx.R2 = 1;
            ctx.R9 = ctx.R2;
            ctx.R3 = 10;
            ctx.R7 -= 194u;
            Write32(ctx.R13 + 40, ctx.R7);
            ctx.R0 -= 203u;
            Write32(ctx.R13 + 44, ctx.R0);
            ctx.R2 = ctx.R4;
            ctx.R2 += 36u;
            ctx.R1 -= 223u;
            Write32(ctx.R13 + 56, ctx.R1);
            // R6 and R2 start at base+28 and base+36, and slot +56 at base+32; each slot pass
            // writes a halfword at each and steps all three by 2.
            ctx.R6 = ctx.R4;
            ctx.R6 += 28u;
            ctx.R7 = 128u;
            ctx.R7 <<= 1;
            ctx.R8 = ctx.R7;
            // Runs once for slot index 0 and once for index 1.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 3, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = 2u;
                // R0 is the sign-extended halfword at offset 2 and R1 the slot index; adding 0
                // below copies R5 into R1 and sets the flags from it.
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 2450297356u);
                {
                    uint test_a_temp = ctx.R5;
                    uint test_b_temp = 0u;
                    uint test_res = unchecked(test_a_temp + test_b_temp);
                    ctx.N = (int)test_res < 0;
                    ctx.Z = test_res == 0;
                    ctx.C = test_res < test_a_temp;
                    ctx.V =
                        ((int)((test_a_temp ^ test_res) & (test_b_temp ^ test_res)) < 0);
                    ctx.R1 = test_res;
                }
                // R2 and R3 go to slots +48 and +52 because the call may change them; they are
                // reloaded right after it.
                Write32(ctx.R13 + 48, ctx.R2);
                Write32(ctx.R13 + 52, ctx.R3);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is the address after the call with bit 0 set; TryResumeAt gets the same
                // address with bit 0 cleared, and if unwinding cannot resume there the routine
                // returns at once without restoring the saved registers.
                ctx.R14 = 0x0806C0EF;
                Funcs.GetPokemonAbility(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806C0EE)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 1, 2);
                // Stores the result's low byte at base+94+i.
                ctx.R7 = Word(ctx.R13 + 8, 1879601160u);
                ctx.R1 = (uint)ctx.R7 + ctx.R5;
                Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
                // Only the low byte is compared, so a result of 0x125 reduces to 0x25, which is 37
                // and sets the match flag.
                ctx.R0 <<= 24;
                ctx.R0 >>= 24;
                ctx.R2 = Word(ctx.R13 + 48, 673523749u);
                ctx.R3 = Word(ctx.R13 + 52, 3506557185u);
                {
                    uint test__temp = ctx.R0;
                    uint test__imm = 37u;
                    uint test__res = unchecked(test__temp - test__imm);
                    ctx.Z = test__res == 0;
                    if (ctx.Z == false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = 1;
                        Write32(ctx.R13 + 4, ctx.R0);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Slot +0 holds the R1 flag byte taken at entry.
                ctx.R1 = Word(ctx.R13 + 0, unchecked((uint)-804663287));
                {
                    uint test__temp = ctx.R1;
                    uint test__imm = 0u;
                    uint test__res = unchecked(test__temp - test__imm);
                    ctx.Z = test__res == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 1, 0, 0);
                        // With the flag set, R9 (1) goes to base+20+i and base+22+i.
                        ctx.R0 = ctx.R4;
                        ctx.R0 = unchecked(ctx.R0 + 20u);
                        ctx.R0 = unchecked(ctx.R0 + ctx.R5);
                        ctx.R7 = ctx.R9;
                        Write8(ctx.R0, (byte)(ctx.R7 & 0xFF));
                        ctx.R0 = ctx.R4;
                        ctx.R0 = unchecked(ctx.R0 + 22u);
                        ctx.R0 = unchecked(ctx.R0 + ctx.R5);
                        ctx.R1 = ctx.R9;
                        Write8(ctx.R0, (byte)(ctx.R1 & 0xFF));
                    }
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 4, 8, 1);
                // Halfword 10 is written at three cursors: slot 0 hits offsets 28, 32 and 36, slot
                // 1 hits 30, 34 and 38.
                Write16(ctx.R6, (ushort)(ctx.R3 & 0xFFFF));
                ctx.R7 = Word(ctx.R13 + 56, 2148761619u);
                Write16(ctx.R7, (ushort)(ctx.R3 & 0xFFFF));
                Write16(ctx.R2, (ushort)(ctx.R3 & 0xFFFF));
                {
                    // Word 256 goes through the pointer in slot +44, which is then advanced by 4
                    // and written back, so slot 0 writes base+44 and slot 1 base+48.
                    uint load_address = Word(ctx.R13 + 44, 3238117633u);
                    ctx.R1 = load_address;
                    ctx.R0 = ctx.R8;
                    Write32(ctx.R1, ctx.R0);
                    ctx.R1 =
                        (uint)ctx.R1 + 4u;
                    Write32(ctx.R13 + 44, ctx.R1);
                }
                {
                    // Same pattern through slot +40, writing 256 at base+52 and then base+56.
                    uint load_address = Word(ctx.R13 + 40, 2534053642u);
                    ctx.R7 = load_address;
                    ctx.R0 = ctx.R8;
                    Write32(ctx.R7, ctx.R0);
                    ctx.R7 =
                        (uint)ctx.R7 + 4u;
                    Write32(ctx.R13 + 40, ctx.R7);
                }
                ctx.R2 = unchecked(ctx.R2 + 2u);
                ctx.R0 = Word(ctx.R13 + 56, 2416873486u);
                ctx.R0 = unchecked(ctx.R0 + 2u);
                Write32(ctx.R13 + 56, ctx.R0);
                ctx.R6 = unchecked(ctx.R6 + 2u);
                ctx.R5 = unchecked(ctx.R5 + 1u);
                {
                    uint test__temp = ctx.R5;
                    uint test__imm = 1;
                    uint test__res = unchecked(test__temp - test__imm);
                    ctx.N = (int)test__res < 0;
                    ctx.Z = test__res == 0;
                    ctx.V =
                        ((int)((test__temp ^ test__imm) & (test__temp ^ test__res)) < 0);
                }
                // Z clear with N equal to V is a signed greater-than, so the loop ends once R5
                // exceeds 1, after indices 0 and 1.
                if (ctx.Z == false && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A zero match flag takes the per-slot GetPokemonType loop; any match takes the
            // GetApparentWeather branch instead.
            ctx.R1 = Word(ctx.R13 + 4, 3490893842u);
            {
                uint test__temp = ctx.R1;
                uint test__imm = 0u;
                uint test__res = unchecked(test__temp - test__imm);
                ctx.Z = test__res == 0;
                ctx.C = test__temp >= test__imm;
                ctx.V =
                    ((int)((test__temp ^ test__imm) & (test__temp ^ test__res)) < 0);
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 0;
                // Same arguments as the first pass; each result byte goes to base+92+i, so slot 0
                // fills offset 92 and slot 1 offset 93.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R7 = 2u;
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R7, 4028756001u);
                    {
                        uint test_a_temp = ctx.R5;
                        uint test_b_temp = 0u;
                        uint test_res = unchecked(test_a_temp + test_b_temp);
                        ctx.N = (int)test_res < 0;
                        ctx.Z = test_res == 0;
                        ctx.C = test_res < test_a_temp;
                        ctx.V =
                            ((int)((test_a_temp ^ test_res) & (test_b_temp ^ test_res)) < 0);
                        ctx.R1 = test_res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0806C17D;
                    Funcs.GetPokemonType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806C17C)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    ctx.R2 = ctx.R10;
                    ctx.R1 = (uint)ctx.R2 + ctx.R5;
                    Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
                    ctx.R5 = unchecked(ctx.R5 + 1u);
                    {
                        uint test__temp = ctx.R5;
                        uint test__imm = 1;
                        uint test__res = unchecked(test__temp - test__imm);
                        ctx.N = (int)test__res < 0;
                        ctx.Z = test__res == 0;
                        ctx.V =
                            ((int)((test__temp ^ test__imm) & (test__temp ^ test__res)) < 0);
                    }
                    if (ctx.Z == false && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The call is made with R0 = 0, and N and Z are set from that zero.
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806C151;
                Funcs.GetApparentWeather(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806C150)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 4, 0, 2);
                // The shift pair keeps the low byte and multiplies it by 4, so the table at
                // 0x080F520C is read in 4-byte steps: a result of 3 reads the byte at
                // 0x080F520C+12.
                ctx.R1 = 0x080F520C;
                ctx.R0 <<= 24;
                ctx.R0 >>= 22;
                {
                    uint load_address = ctx.R1 + ctx.R0;
                    ctx.R0 = Read8(load_address, 1179797074u);
                }
                // Offset 92 gets the table byte and offset 93 gets 0 from R1.
                ctx.R1 = 0;
                ctx.R2 = ctx.R10;
                Write8(ctx.R2, (byte)(ctx.R0 & 0xFF));
                ctx.R0 = ctx.R4;
                ctx.R0 += 93u;
                Write8(ctx.R0, (byte)(ctx.R1 & 0xFF));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 13 + CPUTiming.ROMFetch(7, 6, 7, 17, 3);
            // Loads a pointer from the word at 0x0203B418 and sets byte 12 of the memory it points
            // to to 1.
            ctx.R0 = 0x0203B418;
            ctx.R1 = Word(ctx.R0, 536944641u);
            ctx.R2 = 0u;
            ctx.R0 = 1;
            Write8(ctx.R1 + 12, (byte)(ctx.R0 & 0xFF));
            ctx.R0 = 0u;
            // R2 and R0 are both 0 here: the halfword at base+40 is cleared, then bytes at
            // base+274 (137 doubled) and base+253.
            Write16(ctx.R4 + 40, (ushort)(ctx.R2 & 0xFFFF));
            ctx.R7 = 137u;
            ctx.R7 <<= 1;
            ctx.R1 = (uint)ctx.R4 + ctx.R7;
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            {
                uint load_address = Word(ctx.R13 + 32, 1242319372u);
                ctx.R1 = load_address;
                Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            }
            ctx.R2 = 275;
            {
                // The add also sets flags, but only the sum base+275 is used, as the next byte to
                // clear.
                uint a = ctx.R4;
                uint b = ctx.R2;
                uint r_full = a + b;
                ctx.N = r_full >= 0x80000000;
                ctx.Z = r_full == 0;
                ctx.C = r_full < a;
                ctx.V = (((a ^ r_full) & (b ^ r_full)) >> 31) != 0;
                uint result = (uint)r_full;
                ctx.R1 = result;
            }
            Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            {
                // The remaining stored addresses get 0 in turn: base+244, 251, 245, 246, 247 and
                // 255.
                uint load_address = Word(ctx.R13 + 12, 2567411975u);
                ctx.R7 = load_address;
                Write8(ctx.R7, (byte)(ctx.R0 & 0xFF));
            }
            {
                uint load_address = Word(ctx.R13 + 28, 2583992836u);
                ctx.R1 = load_address;
                Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            }
            {
                uint load_address = Word(ctx.R13 + 16, 2667945733u);
                ctx.R2 = load_address;
                Write8(ctx.R2, (byte)(ctx.R0 & 0xFF));
            }
            {
                uint load_address = Word(ctx.R13 + 20, 2567346438u);
                ctx.R7 = load_address;
                Write8(ctx.R7, (byte)(ctx.R0 & 0xFF));
            }
            {
                uint load_address = Word(ctx.R13 + 24, 2584320521u);
                ctx.R1 = load_address;
                Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            }
            {
                uint load_address = Word(ctx.R13 + 36, unchecked((uint)-1341149169));
                ctx.R2 = load_address;
                Write8(ctx.R2, (byte)(ctx.R0 & 0xFF));
            }
            // Frees the locals, then pops in reverse order of the pushes: three words into R3–R5
            // moved to R8–R10, then R4–R7, then the saved R14 into R0.
            ctx.R13 += 60u;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R3 = Read32(ctx.R13 + 0, 1184974497u);
            ctx.R4 = Read32(ctx.R13 + 4, 1184974497u);
            ctx.R5 = Read32(ctx.R13 + 8, 1184974497u);
            ctx.R13 += 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R4 = Read32(ctx.R13 + 0, 1191200512u);
            ctx.R5 = Read32(ctx.R13 + 4, 1191200512u);
            ctx.R6 = Read32(ctx.R13 + 8, 1191200512u);
            ctx.R7 = Read32(ctx.R13 + 12, 1191200512u);
            ctx.R13 += 16u;
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 1);
            ctx.R0 = Read32(ctx.R13 + 0, 3021517848u);
            ctx.R13 += 4u;
            {
                // On a mismatch the unsigned subtraction does the range test: 0x0806C000 gives 62,
                // below 534, and throws JumpError; a target below 0x0806BFC2 wraps to a huge value
                // and, like any at or past 0x0806C1D8, goes to IndirectJump.
                uint target_address = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target_address, (target_address & 1) != 0);
                if ((target_address & ~1u) != return_address) {
                    if ((target_address & ~1u) - 0x0806BFC2u < 534u) {
                        throw Recomp.JumpError(nameof(ResetMonEntityData), 0x0806C1CE, target_address);
                    }
                    Recomp.IndirectJump(ctx, target_address);
                    return;
                }
            }
        }
    }
}
