/*
 * Decompresses a byte stream with a header, from the source in R2 into the destination in R0,
 * working on the emulated registers, memory and cycle scheduler, and returns in R0 the number of
 * bytes written, or 0 when the input is rejected. Header bytes 0–3 must match one of two constant
 * signatures. The first starts tokens at offset 0x12 and checks a 16-bit size at offsets 16–17
 * against the limit passed in R1; the second starts them at 0x10. Byte 4 selects either a plain
 * copy from offset 7 or a token decoder that emits literals, back-references into the output, and
 * two-byte nibble patterns selected through nine codes built from header bytes 7–15. Cycles are
 * charged on every path and events are serviced at entry and in each loop. Saved registers are
 * restored before control returns to the caller or passes through IndirectJump.
 */
using AGBModern;
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Arguments arrive in registers: R0 is the destination, R1 an output limit where 0 means
        /// none, and R2 the source header; the result is left in R0. The 44-byte frame holds the
        /// nine pattern codes at sp+0..sp+32, the limit at sp+36 and the source end index at sp+40.
        /// R6 output count, R7 source index, R9 flag bit counter, R10 flag byte, R12 destination
        /// and R8 source keep those roles throughout.
        /// </summary>
        public static void DecompressAT(RecompContext ctx) {
            // The entry link address with its Thumb bit cleared; the epilogue compares the popped
            // return address against it to choose between a plain C# return and an indirect jump.
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8,4,6,1,2);
            // The same check recurs at L0 and at the head of every loop, so pending events are
            // never held off for the whole decompression.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var sp = ctx.R13;
            // Pushes R4–R7 and the link register as five consecutive words below sp, lowest
            // register at the lowest address, matching the order in which the epilogue pops them.
            var addr = sp - 20;
            Memory.Write32(addr + 0, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R6);
            Memory.Write32(addr + 12, ctx.R7);
            Memory.Write32(addr + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr,5);
            ctx.R13 = sp - 20;
            // R8–R10 are copied through R5–R7 and pushed as a second block because the body reuses
            // them as source pointer, bit counter and flag byte; the epilogue restores them the
            // same way in reverse.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var sp1 = ctx.R13;
            var _addr = sp1 - 12;
            Memory.Write32(_addr + 0, ctx.R5);
            Memory.Write32(_addr + 4, ctx.R6);
            Memory.Write32(_addr + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr,3);
            ctx.R13 = sp1 - 12;
            // Reserves the 44-byte frame; every sp-relative slot used below lies inside it.
            ctx.R13 -= 44;
            ctx.R12 = ctx.R0;
            // The caller's R1 is parked at sp+36 as the output limit and reread whenever it is
            // needed, since R1 is reused immediately.
            Memory.Write32(ctx.R13+36, ctx.R1);
            ctx.R8 = ctx.R2;
            // Header bytes 5 and 6 form a little-endian 16-bit end index for the source; for
            // example 0x34 then 0x12 gives 0x1234, and R7 is compared against it after every token
            // or copied byte.
            ctx.R0 = Memory.Read8(ctx.R2+5, 34144777u);
            ctx.R1 = Memory.Read8(ctx.R2+6, 406853696u);
            ctx.R1 <<= 8;
            ctx.R0 += ctx.R1;
            Memory.Write32(ctx.R13+40, ctx.R0);
            // Output count R6 and flag byte R10 start at 0, and the bit counter R9 starts at 8 so
            // that the first token loads a fresh flag byte.
            ctx.R6 = 0;
            ctx.R10 = ctx.R6;
            ctx.R0 = 8;
            ctx.R9 = ctx.R0;
            // Byte 0 must equal 0x41 for both header variants; any other value skips the else
            // block, falls to L0 and returns 0.
            ctx.R0 = Memory.Read8(ctx.R2, 3507671314u);
            var val = ctx.R0;
            var imm = (uint)0x41;
            var res = val - imm;
            // Flags are set the way the Thumb compare would set them; later compares keep only the
            // flags their branch reads.
            ctx.Z = res == 0;
            ctx.C = val >= imm;
            ctx.V = ((val ^ imm) & (val ^ res)) >> 31 != 0;
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                // Byte 1 is kept in R1 so that L2 can test it again without another read; a
                // mismatch here or in bytes 2–3 moves on to the second-variant check at L2.
                ctx.R0 = Memory.Read8(ctx.R2+1, 693381460u);
                ctx.R1 = ctx.R0;
                var val2 = ctx.R1;
                var imm2 = (uint)0x54;
                var res2 = val2 - imm2;
                ctx.Z = res2 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); goto L2; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                // Byte 2 equal to 0x34 marks the first variant, while L2 expects 0x33 in the same
                // position.
                ctx.R0 = Memory.Read8(ctx.R2+2, 3507474703u);
                var val3 = ctx.R0;
                var imm3 = (uint)0x34;
                var res3 = val3 - imm3;
                ctx.Z = res3 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); goto L2; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                ctx.R0 = Memory.Read8(ctx.R2+3, 3507278092u);
                var val4 = ctx.R0;
                var imm4 = (uint)0x50;
                var res4 = val4 - imm4;
                ctx.Z = res4 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); goto L2; }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2,0,2,1,2);
                // First variant: header bytes 16–17 give a little-endian 16-bit size that must
                // equal the caller's limit unless that limit is 0; on a mismatch, control leaves
                // the block and L0 returns 0.
                ctx.R1 = Memory.Read8(ctx.R2+16, 33554944u);
                ctx.R0 = Memory.Read8(ctx.R2+17, 403249161u);
                ctx.R0 <<= 8;
                ctx.R1 += ctx.R0;
                ctx.R2 = Loads.Word(ctx.R13+36, 3489910787u);
                var val5 = ctx.R2;
                ctx.Z = val5 == 0;
                // A zero limit skips the size comparison entirely.
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); goto L1; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                var val6 = ctx.R2;
                var val7 = ctx.R1;
                var res5 = val6 - val7;
                ctx.Z = res5 == 0;
                ctx.C = val6 >= val7;
                ctx.V = ((val6 ^ val7) & (val6 ^ res5)) >> 31 != 0;
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); goto L1; }
            }
        // Rejection exit: returns 0, with N and Z set as a zero move leaves them, and jumps
        // directly to the epilogue.
        L0:
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var val8 = 0;
            ctx.N = (int)val8 < 0;
            ctx.Z = val8 == 0;
            ctx.R0 = (uint)val8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L22 */ goto L22;
        // First-variant tokens begin at source offset 0x12, just past the 16-bit size field.
        L1:
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            ctx.R1 = 0x12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L3 */ goto L3;
        // Second-variant check, reached only after byte 0 has already matched; byte 1 is tested
        // from R1, and any mismatch returns 0 through L0.
        L2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
            ctx.R3 = ctx.R8;
            ctx.R0 = Memory.Read8(ctx.R3, 3522679287u);
            var val9 = ctx.R0;
            var imm5 = (uint)0x41;
            var res6 = val9 - imm5;
            ctx.Z = res6 == 0;
            ctx.C = val9 >= imm5;
            ctx.V = ((val9 ^ imm5) & (val9 ^ res6)) >> 31 != 0;
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); goto L0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            var val10 = ctx.R1;
            var imm6 = (uint)0x54;
            var res7 = val10 - imm6;
            ctx.Z = res7 == 0;
            ctx.C = val10 >= imm6;
            ctx.V = ((val10 ^ imm6) & (val10 ^ res7)) >> 31 != 0;
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); goto L0; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
            ctx.R0 = Memory.Read8(ctx.R3+2, 3522351602u);
            var val11 = ctx.R0;
            var imm7 = (uint)0x33;
            var res8 = val11 - imm7;
            ctx.Z = res8 == 0;
            ctx.C = val11 >= imm7;
            ctx.V = ((val11 ^ imm7) & (val11 ^ res8)) >> 31 != 0;
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); goto L0; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
            ctx.R0 = Memory.Read8(ctx.R3+3, 3522154991u);
            var val12 = ctx.R0;
            var imm8 = (uint)0x50;
            var res9 = val12 - imm8;
            ctx.Z = res9 == 0;
            ctx.C = val12 >= imm8;
            ctx.V = ((val12 ^ imm8) & (val12 ^ res9)) >> 31 != 0;
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); goto L0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            // Second-variant tokens begin at source offset 0x10.
            ctx.R1 = 0x10;
        // From here R1 holds the starting source index; byte 4 equal to 0x4E selects an
        // uncompressed copy, and any other value selects token decoding.
        L3:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
            ctx.R2 = ctx.R8;
            ctx.R0 = Memory.Read8(ctx.R2+4, 3507343629u);
            var val13 = ctx.R0;
            var imm9 = (uint)0x4E;
            var res10 = val13 - imm9;
            ctx.Z = res10 == 0;
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                // Uncompressed path: sets dest[i] = src[i+7] for i from 0 while i is below the end
                // index, so an end index of 0 copies nothing and returns 0; the variant's starting
                // index in R1 is not used here.
                ctx.R7 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L5 */ goto L5;
            L4:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4,0,1,1,1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R1 = ctx.R12;
                ctx.R0 = ctx.R1 + ctx.R7;
                ctx.R2 = ctx.R8;
                ctx.R1 = ctx.R7 + ctx.R2;
                ctx.R1 = Memory.Read8(ctx.R1+7, 922826497u);
                Memory.Write8(ctx.R0,(byte)ctx.R1);
                ctx.R7 = ctx.R7 + 1;
            L5:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                ctx.R3 = Loads.Word(ctx.R13+40, 3690322933u);
                var val14 = ctx.R7;
                var val15 = ctx.R3;
                var res11 = val14 - val15;
                ctx.N = (int)res11 < 0;
                ctx.V = ((val14 ^ val15) & (val14 ^ res11)) >> 31 != 0;
                // A signed less-than (N != V) keeps copying; once i reaches the end index, the
                // count copied is returned.
                if (ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L4 */ goto L4; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                var val16 = ctx.R7;
                var val17 = 0u;
                // Adding 0 copies R7 into R0 and sets N, Z, C and V from it, as the Thumb
                // add-immediate does.
                var res12 = val16 + val17;
                ctx.N = (int)res12 < 0;
                ctx.Z = res12 == 0;
                ctx.C = res12 < val16;
                ctx.V = ((val16 ^ res12) & (val17 ^ res12)) >> 31 != 0;
                ctx.R0 = res12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); goto L22;
            }
            // Header bytes 7–15, each plus 3, become the nine codes at sp+0..sp+32; a token length
            // equal to one of them selects a pattern handler instead of a back-reference.
            Scheduler.Cycles += 10 + CPUTiming.ROMFetch(2,9,11,8,2);
            ctx.R2 = ctx.R8;
            ctx.R0 = Memory.Read8(ctx.R2+7, 2415955968u);
            ctx.R0 += 3;
            Memory.Write32(ctx.R13+0, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R2+8, 2416021505u);
            ctx.R0 += 3;
            Memory.Write32(ctx.R13+4, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R2+9, 2416087042u);
            ctx.R0 += 3;
            Memory.Write32(ctx.R13+8, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R2+10, 2416152579u);
            ctx.R0 += 3;
            Memory.Write32(ctx.R13+12, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R2+11, 2416218116u);
            ctx.R0 += 3;
            Memory.Write32(ctx.R13+16, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R2+12, 2416283653u);
            ctx.R0 += 3;
            Memory.Write32(ctx.R13+20, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R2+13, 2416349190u);
            ctx.R0 += 3;
            Memory.Write32(ctx.R13+24, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R2+14, 2416414727u);
            ctx.R0 += 3;
            Memory.Write32(ctx.R13+28, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R2+15, 2416480264u);
            ctx.R0 += 3;
            Memory.Write32(ctx.R13+32, ctx.R0);
            // Decoding starts at the variant's start index; if that is already at or past the end
            // index, the loop is skipped and 0 is returned through L21.
            ctx.R7 = ctx.R1;
            ctx.R3 = Loads.Word(ctx.R13+40, 3674266368u);
            var val18 = ctx.R7;
            var val19 = ctx.R3;
            var res13 = val18 - val19;
            ctx.N = (int)res13 < 0;
            ctx.V = ((val18 ^ val19) & (val18 ^ res13)) >> 31 != 0;
            if (ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L21 */ goto L21;
            }
            // Main loop, one token per pass; every pass ends at L20, which leaves the loop when R7
            // reaches the end index.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // With a nonzero limit, output at or beyond that limit returns 0 instead of a
                // count; the test runs once per token, so a single token can take the count past
                // the limit before the next test.
                ctx.R0 = Loads.Word(ctx.R13+36, 3489779713u);
                var val20 = ctx.R0;
                ctx.Z = val20 == 0;
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    var val21 = ctx.R6;
                    var val22 = ctx.R0;
                    var res14 = val21 - val22;
                    ctx.N = (int)res14 < 0;
                    ctx.C = val21 >= val22;
                    ctx.V = ((val21 ^ val22) & (val21 ^ res14)) >> 31 != 0;
                    if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); goto L0; }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                // After eight tokens (R9 == 8) the next source byte becomes the flag byte and the
                // counter resets to 0; the initial value of 8 forces this on the first token.
                ctx.R1 = ctx.R9;
                var val23 = ctx.R1;
                var imm10 = (uint)0x8;
                var res15 = val23 - imm10;
                ctx.Z = res15 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5,0,1,0,1);
                    ctx.R2 = ctx.R8;
                    ctx.R0 = ctx.R2 + ctx.R7;
                    ctx.R0 = Memory.Read8(ctx.R0, 922826497u);
                    ctx.R10 = ctx.R0;
                    ctx.R7 = ctx.R7 + 1;
                    ctx.R3 = 0;
                    ctx.R9 = ctx.R3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
                // Bit 7 of the flag byte set means a literal at L19, and clear means a command
                // byte; L20 shifts R10 left after each token, so flags are consumed most
                // significant bit first.
                ctx.R0 = 0x80;
                ctx.R1 = ctx.R10;
                ctx.R0 &= ctx.R1;
                var val24 = ctx.R0;
                ctx.Z = val24 == 0;
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L19 */ goto L19;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7,0,2,0,2);
                ctx.R3 = ctx.R8;
                ctx.R2 = ctx.R3 + ctx.R7;
                // The command byte is not consumed yet, and R2 keeps its address for the pattern
                // handlers; its high nibble plus 3 gives a length of 3–18, and its low nibble
                // shifted left by 8 gives the high part of a back-reference distance.
                ctx.R1 = Memory.Read8(ctx.R2, 482548931u);
                ctx.R0 = ctx.R1 >> 4;
                ctx.R3 = ctx.R0 + 3;
                ctx.R0 = 0xF;
                ctx.R0 &= ctx.R1;
                ctx.R5 = ctx.R0 << 8;
                // The length is compared with each of the nine codes in turn, and a match replaces
                // it with 31 down to 23; each test uses the current value, so a replacement that
                // equals a later code is replaced again.
                ctx.R0 = Loads.Word(ctx.R13+0, 3506491648u);
                var res16 = ctx.R3 - ctx.R0;
                ctx.Z = res16 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0); ctx.R3 = 31; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                ctx.R0 = Loads.Word(ctx.R13+4, 3506491648u);
                var res17 = ctx.R3 - ctx.R0;
                ctx.Z = res17 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0); ctx.R3 = 30; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                ctx.R0 = Loads.Word(ctx.R13+8, 3506491648u);
                var res18 = ctx.R3 - ctx.R0;
                ctx.Z = res18 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0); ctx.R3 = 29; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                ctx.R0 = Loads.Word(ctx.R13+12, 3506491648u);
                var res19 = ctx.R3 - ctx.R0;
                ctx.Z = res19 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0); ctx.R3 = 28; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                ctx.R0 = Loads.Word(ctx.R13+16, 3506491648u);
                var res20 = ctx.R3 - ctx.R0;
                ctx.Z = res20 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0); ctx.R3 = 27; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                ctx.R0 = Loads.Word(ctx.R13+20, 3506491648u);
                var res21 = ctx.R3 - ctx.R0;
                ctx.Z = res21 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0); ctx.R3 = 26; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                ctx.R0 = Loads.Word(ctx.R13+24, 3506491648u);
                var res22 = ctx.R3 - ctx.R0;
                ctx.Z = res22 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0); ctx.R3 = 25; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                ctx.R0 = Loads.Word(ctx.R13+28, 3506491648u);
                var res23 = ctx.R3 - ctx.R0;
                ctx.Z = res23 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0); ctx.R3 = 24; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                ctx.R0 = Loads.Word(ctx.R13+32, 3506491648u);
                var res24 = ctx.R3 - ctx.R0;
                ctx.Z = res24 == 0;
                if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else { Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0); ctx.R3 = 23; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                ctx.R0 = ctx.R3;
                // Values 23–31 become jump-table indices 0–8; lengths 3–18 wrap around to huge
                // values in the unsigned subtraction, exceed 8, and go to the back-reference copy
                // at L18.
                ctx.R0 -= 23;
                var val25 = ctx.R0;
                var imm11 = (uint)0x8;
                var res25 = val25 - imm11;
                ctx.Z = res25 == 0;
                ctx.C = val25 >= imm11;
                if (!ctx.C || ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L18 */ goto L18;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,1,2,0,2);
                ctx.R0 <<= 2;
                // Indexes a table of four-byte entries at a fixed emulated address and dispatches
                // on the stored target with its low bit cleared; any target other than the nine
                // known handlers throws SwitchError.
                ctx.R1 = 134261800u;
                ctx.R0 += ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                var jump = target & ~1u;
                if (jump <= 134261940u) {
                    switch (jump) {
                    case 134261836: goto L6;
                    case 134261862: goto L7;
                    case 134261900: goto L8;
                    case 134261940: goto L9;
                    }
                } else if (jump <= 134262010u) {
                    switch (jump) {
                    case 134261974: goto L10;
                    case 134262010: goto L11;
                    }
                } else {
                    switch (jump) {
                    case 134262048: goto L12;
                    case 134262088: goto L13;
                    case 134262140: goto L15;
                    }
                }
                throw Recomp.SwitchError("DecompressAT", 134261792u, target);
            // Each pattern handler reads the command byte again through R2, takes its low nibble
            // n, consumes the byte, and writes two bytes built from n and from n±1 masked to four
            // bits. This one writes n<<4|n twice; n = 5 gives 0x55, 0x55.
            L6:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7,2,3,0,1);
                ctx.R1 = Memory.Read8(ctx.R2, 922826497u);
                ctx.R0 = 0xF;
                ctx.R7 = ctx.R7 + 1;
                ctx.R3 = ctx.R12;
                ctx.R2 = ctx.R3 + ctx.R6;
                ctx.R0 &= ctx.R1;
                ctx.R1 = ctx.R0 << 4;
                ctx.R1 |= ctx.R0;
                Memory.Write8(ctx.R2,(byte)ctx.R1);
                ctx.R6 = ctx.R6 + 1;
                ctx.R0 = ctx.R3 + ctx.R6;
                Memory.Write8(ctx.R0,(byte)ctx.R1);
                // L17 performs the second R6 increment, so this handler, like every pattern
                // handler, advances the output by exactly two bytes.
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L17 */ goto L17;
            // Writes n<<4|(n+1) and then (n+1)<<4|(n+1), with n+1 wrapped to four bits; n = 5
            // gives 0x56, 0x66, and n = 15 gives 0xF0, 0x00.
            L7:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(13,2,3,0,1);
                ctx.R0 = Memory.Read8(ctx.R2, 1074085893u);
                ctx.R5 = 0xF;
                ctx.R5 &= ctx.R0;
                ctx.R7 = ctx.R7 + 1;
                ctx.R1 = ctx.R12;
                ctx.R3 = ctx.R1 + ctx.R6;
                ctx.R2 = 0xF;
                ctx.R0 = ctx.R5 << 4;
                ctx.R1 = ctx.R5 + 1;
                ctx.R1 &= ctx.R2;
                ctx.R0 |= ctx.R1;
                Memory.Write8(ctx.R3,(byte)ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                ctx.R3 = ctx.R12;
                ctx.R2 = ctx.R3 + ctx.R6;
                ctx.R0 = ctx.R1 << 4;
                ctx.R0 |= ctx.R1;
                Memory.Write8(ctx.R2,(byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L17 */ goto L17;
            // Writes n<<4|(n-1) and then n<<4|n; n = 5 gives 0x54, 0x55, and n = 0 gives 0x0F,
            // 0x00.
            L8:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(14,2,3,0,1);
                ctx.R0 = Memory.Read8(ctx.R2, 621749519u);
                ctx.R3 = 0xF;
                ctx.R5 = 0xF;
                ctx.R5 &= ctx.R0;
                ctx.R7 = ctx.R7 + 1;
                ctx.R1 = ctx.R12;
                ctx.R4 = ctx.R1 + ctx.R6;
                ctx.R2 = ctx.R5;
                ctx.R2 &= ctx.R3;
                ctx.R1 = ctx.R2 << 4;
                ctx.R0 = ctx.R5 - 1;
                ctx.R0 &= ctx.R3;
                ctx.R0 |= ctx.R1;
                Memory.Write8(ctx.R4,(byte)ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                ctx.R3 = ctx.R12;
                ctx.R0 = ctx.R3 + ctx.R6;
                ctx.R1 |= ctx.R2;
                Memory.Write8(ctx.R0,(byte)ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L17 */ goto L17;
            // Writes n<<4|n, then jumps to L14 with n-1 in R0 to write (n-1)<<4|n; n = 5 gives
            // 0x55, 0x45.
            L9:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(13,1,2,0,1);
                ctx.R0 = Memory.Read8(ctx.R2, 621749519u);
                ctx.R3 = 0xF;
                ctx.R5 = 0xF;
                ctx.R5 &= ctx.R0;
                ctx.R7 = ctx.R7 + 1;
                ctx.R1 = ctx.R12;
                ctx.R2 = ctx.R1 + ctx.R6;
                ctx.R1 = ctx.R5;
                ctx.R1 &= ctx.R3;
                ctx.R0 = ctx.R1 << 4;
                ctx.R0 |= ctx.R1;
                Memory.Write8(ctx.R2,(byte)ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                ctx.R0 = ctx.R12;
                ctx.R2 = ctx.R0 + ctx.R6;
                ctx.R0 = ctx.R5 - 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L14 */ goto L14;
            // Writes n<<4|n, then jumps to L16 to write n<<4|(n-1); n = 5 gives 0x55, 0x54.
            L10:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(14,1,2,0,1);
                ctx.R0 = Memory.Read8(ctx.R2, 621749519u);
                ctx.R4 = 0xF;
                ctx.R5 = 0xF;
                ctx.R5 &= ctx.R0;
                ctx.R7 = ctx.R7 + 1;
                ctx.R2 = ctx.R12;
                ctx.R3 = ctx.R2 + ctx.R6;
                ctx.R1 = ctx.R5;
                ctx.R1 &= ctx.R4;
                ctx.R2 = ctx.R1 << 4;
                ctx.R0 = ctx.R2;
                ctx.R0 |= ctx.R1;
                Memory.Write8(ctx.R3,(byte)ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                ctx.R3 = ctx.R12;
                ctx.R1 = ctx.R3 + ctx.R6;
                ctx.R0 = ctx.R5 - 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L16 */ goto L16;
            // Writes n<<4|(n-1) and then (n-1)<<4|(n-1); n = 5 gives 0x54, 0x44, and n = 0 gives
            // 0x0F, 0xFF.
            L11:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(13,2,3,0,1);
                ctx.R0 = Memory.Read8(ctx.R2, 1074085893u);
                ctx.R5 = 0xF;
                ctx.R5 &= ctx.R0;
                ctx.R7 = ctx.R7 + 1;
                ctx.R1 = ctx.R12;
                ctx.R3 = ctx.R1 + ctx.R6;
                ctx.R2 = 0xF;
                ctx.R0 = ctx.R5 << 4;
                ctx.R1 = ctx.R5 - 1;
                ctx.R1 &= ctx.R2;
                ctx.R0 |= ctx.R1;
                Memory.Write8(ctx.R3,(byte)ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                ctx.R3 = ctx.R12;
                ctx.R2 = ctx.R3 + ctx.R6;
                ctx.R0 = ctx.R1 << 4;
                ctx.R0 |= ctx.R1;
                Memory.Write8(ctx.R2,(byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L17 */ goto L17;
            // Writes n<<4|(n+1) and then n<<4|n; n = 5 gives 0x56, 0x55.
            L12:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(14,2,3,0,1);
                ctx.R0 = Memory.Read8(ctx.R2, 621749519u);
                ctx.R3 = 0xF;
                ctx.R5 = 0xF;
                ctx.R5 &= ctx.R0;
                ctx.R7 = ctx.R7 + 1;
                ctx.R1 = ctx.R12;
                ctx.R4 = ctx.R1 + ctx.R6;
                ctx.R2 = ctx.R5;
                ctx.R2 &= ctx.R3;
                ctx.R1 = ctx.R2 << 4;
                ctx.R0 = ctx.R5 + 1;
                ctx.R0 &= ctx.R3;
                ctx.R0 |= ctx.R1;
                Memory.Write8(ctx.R4,(byte)ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                ctx.R3 = ctx.R12;
                ctx.R0 = ctx.R3 + ctx.R6;
                ctx.R1 |= ctx.R2;
                Memory.Write8(ctx.R0,(byte)ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L17 */ goto L17;
            // Writes n<<4|n, then falls into L14 with n+1 in R0 to write (n+1)<<4|n; n = 5 gives
            // 0x55, 0x65.
            L13:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12,1,2,0,1);
                ctx.R0 = Memory.Read8(ctx.R2, 621749519u);
                ctx.R3 = 0xF;
                ctx.R5 = 0xF;
                ctx.R5 &= ctx.R0;
                ctx.R7 = ctx.R7 + 1;
                ctx.R1 = ctx.R12;
                ctx.R2 = ctx.R1 + ctx.R6;
                ctx.R1 = ctx.R5;
                ctx.R1 &= ctx.R3;
                ctx.R0 = ctx.R1 << 4;
                ctx.R0 |= ctx.R1;
                Memory.Write8(ctx.R2,(byte)ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                ctx.R0 = ctx.R12;
                ctx.R2 = ctx.R0 + ctx.R6;
                ctx.R0 = ctx.R5 + 1;
            // Shared tail for L9 and L13: masks R0 to a nibble, puts it above n from R1 and writes
            // it. It makes the second R6 increment itself and prepares the next flag state, so it
            // goes straight to L20 and bypasses L17.
            L14:
                Scheduler.Cycles += CPUTiming.ROMFetch(8,1,1,0,0);
                ctx.R0 &= ctx.R3;
                ctx.R0 <<= 4;
                ctx.R0 |= ctx.R1;
                Memory.Write8(ctx.R2,(byte)ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                ctx.R4 = ctx.R9;
                ctx.R4 += 1;
                ctx.R1 = ctx.R10;
                ctx.R2 = ctx.R1 << 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L20 */ goto L20;
            // Writes n<<4|n, then falls into L16 with n+1 in R0 to write n<<4|(n+1); n = 5 gives
            // 0x55, 0x56.
            L15:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(13,1,2,0,1);
                ctx.R0 = Memory.Read8(ctx.R2, 621749519u);
                ctx.R4 = 0xF;
                ctx.R5 = 0xF;
                ctx.R5 &= ctx.R0;
                ctx.R7 = ctx.R7 + 1;
                ctx.R2 = ctx.R12;
                ctx.R3 = ctx.R2 + ctx.R6;
                ctx.R1 = ctx.R5;
                ctx.R1 &= ctx.R4;
                ctx.R2 = ctx.R1 << 4;
                ctx.R0 = ctx.R2;
                ctx.R0 |= ctx.R1;
                Memory.Write8(ctx.R3,(byte)ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                ctx.R3 = ctx.R12;
                ctx.R1 = ctx.R3 + ctx.R6;
                ctx.R0 = ctx.R5 + 1;
            // Shared tail for L10 and L15: R2 already holds n<<4 and R1 the output address, and
            // the second byte's R6 increment happens in L17 next.
            L16:
                Scheduler.Cycles += CPUTiming.ROMFetch(2,1,0,0,0);
                ctx.R0 &= ctx.R4;
                ctx.R2 |= ctx.R0;
                Memory.Write8(ctx.R1,(byte)ctx.R2);
            // Common end of the pattern tokens: counts the second byte and computes the next bit
            // counter and the shifted flag byte for L20.
            L17:
                Scheduler.Cycles += CPUTiming.ROMFetch(6,0,0,0,0);
                ctx.R6 = ctx.R6 + 1;
                ctx.R4 = ctx.R9;
                ctx.R4 += 1;
                ctx.R0 = ctx.R10;
                ctx.R2 = ctx.R0 << 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L20 */ goto L20;
            // Back-reference: consumes the command byte and the next source byte, then takes (low
            // nibble<<8 | next byte) minus 0x1000 plus R6 as the start position in the output. For
            // example, command 0x2F followed by 0xF0, with 5 matching no code, gives length 5 and
            // 0xFF0 - 0x1000 = -16, so 5 bytes are copied starting 16 bytes back.
            L18:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(12,1,2,0,2);
                ctx.R7 = ctx.R7 + 1;
                ctx.R1 = ctx.R8;
                ctx.R0 = ctx.R1 + ctx.R7;
                ctx.R0 = Memory.Read8(ctx.R0, 922826497u);
                ctx.R5 += ctx.R0;
                ctx.R7 = ctx.R7 + 1;
                ctx.R2 = 0xFFFFF000u;
                ctx.R0 = ctx.R5 + ctx.R2;
                ctx.R5 = ctx.R0 + ctx.R6;
                ctx.R4 = ctx.R9;
                ctx.R4 += 1;
                ctx.R0 = ctx.R10;
                ctx.R2 = ctx.R0 << 1;
                var count = ctx.R3;
                ctx.Z = count == 0;
                // A zero length would skip the copy, but every length that reaches this point is
                // in the range 3–18.
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); goto L20; }
                // Copies one byte at a time from earlier output, so a distance shorter than the
                // length repeats bytes just written; distance 1 with length 4 writes the previous
                // byte four times.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9,1,2,0,1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R1 = ctx.R12;
                    ctx.R1 += ctx.R6;
                    ctx.R10 = ctx.R1;
                    ctx.R0 = ctx.R12;
                    ctx.R0 += ctx.R5;
                    ctx.R1 = Memory.Read8(ctx.R0, 1879142401u);
                    ctx.R0 = ctx.R10;
                    Memory.Write8(ctx.R0,(byte)ctx.R1);
                    ctx.R6 = ctx.R6 + 1;
                    ctx.R5 = ctx.R5 + 1;
                    ctx.R3 -= 1;
                    var remaining = ctx.R3;
                    ctx.Z = remaining == 0;
                    if (ctx.Z) { break; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); /* goto L20 */ goto L20;
            // Literal: copies the source byte at R7 to the output unchanged and advances both
            // indices.
            L19:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9,0,1,1,1);
                ctx.R1 = ctx.R12;
                ctx.R0 = ctx.R1 + ctx.R6;
                ctx.R2 = ctx.R8;
                ctx.R1 = ctx.R2 + ctx.R7;
                ctx.R1 = Memory.Read8(ctx.R1, 906049025u);
                Memory.Write8(ctx.R0,(byte)ctx.R1);
                ctx.R6 = ctx.R6 + 1;
                ctx.R7 = ctx.R7 + 1;
                ctx.R4 = ctx.R9;
                ctx.R4 += 1;
                ctx.R3 = ctx.R10;
                ctx.R2 = ctx.R3 << 1;
            // Stores the bit counter and the left-shifted flag byte. R10 keeps bits above bit 7,
            // but only 0x80 is ever tested, and the byte is reloaded every eight tokens. The loop
            // ends once R7 is at or past the end index by signed comparison.
            L20:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,0,1,0,1);
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R2;
                ctx.R0 = Loads.Word(ctx.R13+40, 3657488896u);
                var val26 = ctx.R7;
                var val27 = ctx.R0;
                var res26 = val26 - val27;
                ctx.N = (int)res26 < 0;
                ctx.V = ((val26 ^ val27) & (val26 ^ res26)) >> 31 != 0;
                if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); break; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
        // Normal exit: the output count R6 is returned in R0, with flags set as by an add of 0.
        L21:
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            var val28 = ctx.R6;
            var val29 = 0u;
            var res27 = val28 + val29;
            ctx.N = (int)res27 < 0;
            ctx.Z = res27 == 0;
            ctx.C = res27 < val28;
            ctx.V = ((val28 ^ res27) & (val29 ^ res27)) >> 31 != 0;
            ctx.R0 = res27;
        // Epilogue shared by every exit. It drops the frame, pops three words back into R8–R10
        // through R3–R5, then R4–R7, then the saved link register into R1, leaving R0 as the
        // result.
        L22:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3,0,2,1,2);
            ctx.R13 += 44;
            var sp2 = ctx.R13;
            var popAddr = sp2;
            ctx.R3 = Memory.Read32(popAddr + 0, 1184974497u);
            ctx.R4 = Memory.Read32(popAddr + 4, 1184974497u);
            ctx.R5 = Memory.Read32(popAddr + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr,3);
            ctx.R13 = sp2 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var sp3 = ctx.R13;
            var popAddr2 = sp3;
            ctx.R4 = Memory.Read32(popAddr2 + 0, 1191724808u);
            ctx.R5 = Memory.Read32(popAddr2 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(popAddr2 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(popAddr2 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr2,4);
            ctx.R13 = sp3 + 16;
            var sp4 = ctx.R13;
            ctx.R1 = Memory.Read32(sp4, 0u);
            ctx.R13 = sp4 + 4;
            var returnTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            // A return to the entry link address ends the C# method normally; any other target
            // goes through IndirectJump, except one inside the 880-byte range from 134261430,
            // which throws JumpError. The unsigned subtraction turns the range test into one
            // comparison, because addresses below the base wrap to large values.
            if ((returnTarget & ~1u) != ra) {
                if ((returnTarget & ~1u) - 134261430u < 880u) { throw Recomp.JumpError("DecompressAT", 134262308u, returnTarget); }
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }
    }
}
