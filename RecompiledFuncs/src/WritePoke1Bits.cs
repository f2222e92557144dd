/*
 * Spills R4, R5 and the link register to the emulated stack, then makes seventeen helper calls,
 * each given the entry R0 and an address at a fixed offset from the entry R1. R0 is kept in R4 and
 * R1 in R5 so both survive the calls. Each WriteBits call also gets a count in R2, set to a
 * constant just before it. Every call site sets R14 to its return point, charges ROM fetch cycles
 * to Scheduler.Cycles and checks Recomp's unwinding state afterwards. At the end R4 and R5 are
 * restored, the saved link register is popped into R0, and control either returns normally or is
 * dispatched through Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes all arguments in ctx registers and returns nothing of its own. On exit R0 holds
        /// the popped return address, and R1, R2 and the flags hold whatever the last WriteBits
        /// call left.
        /// </summary>
        public static void WritePoke1Bits(RecompContext ctx)
        {
            // Records the caller's return address with the Thumb bit cleared. The epilogue
            // compares the popped address with it to choose between a plain C# return and an
            // indirect jump.
            uint addr1 = (ctx.R14 & 0xFFFFFFFEu);
            // Entry cost is charged before the event check, so pending scheduler events run before
            // any emulated memory is touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 to the three words just below the current stack pointer,
            // lowest address first. The epilogue reads them back from those same offsets.
            uint frame_base = ctx.R13;
            uint write_addr = frame_base - 12;
            Memory.Write32(write_addr, ctx.R4);
            Memory.Write32(write_addr + 4, ctx.R5);
            Memory.Write32(write_addr + 8, ctx.R14);
            // Subtracts SequentialSaving for the three consecutive stores, which lowers the cost
            // already added for this block.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(write_addr, 3);
            // R13 is only lowered after the stores, so write_addr and the new stack pointer are
            // the same value.
            ctx.R13 = frame_base - 12;
            // Copies the two arguments into callee-saved registers. Every later call takes R0 from
            // R4 and builds R1 from R5, so clobbering either register in a callee would corrupt
            // the following calls.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            uint a = ctx.R5;
            uint b = 0x00000003u;
            // Emulates a flag-setting add of R5 + 3 into R1. C is set only when the unsigned sum
            // wraps, and V only when both operands share a sign the result lacks.
            uint result = unchecked(a + b);
            ctx.C = result < a;
            ctx.V = ((int)((a ^ result) & (b ^ result)) < 0);
            ctx.R1 = result;
            // Loads the first count for WriteBits. Loading a constant updates only N and Z, so C
            // and V keep their values from the add above. For 7, N and Z are both false.
            uint result2 = 0x00000007u;
            ctx.N = ((int)result2 < 0);
            ctx.Z = (result2 == 0);
            ctx.R2 = result2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value has bit 0 set to mark Thumb code. TryResumeAt below is given the same
            // address with bit 0 cleared.
            ctx.R14 = 0x0808EFAF;
            Funcs.WriteBits(ctx);
            // After each callee, if Recomp is unwinding, execution continues only when TryResumeAt
            // accepts this call's return address. Otherwise the method returns at once, skipping
            // the epilogue, so R4, R5 and R13 stay as the unwinding left them.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EFAE)) { return; }
            // Fields are visited in call order, not offset order: offset 3 with count 7, then 8
            // with 9, then 4 with WriteDungeonLocationBits. Reordering these blocks changes the
            // sequence of arguments the helpers see.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x8;
            uint h = ctx.R4;
            uint i = 0x00000000u;
            // Adding zero moves R4 into R0 in flag-setting form. C and V always come out false
            // here, while N and Z are set by the following constant load.
            uint j = unchecked(h + i);
            ctx.C = j < h;
            ctx.V = ((int)((h ^ j) & (i ^ j)) < 0);
            ctx.R0 = j;
            uint res2 = 0x00000009u;
            ctx.N = ((int)res2 < 0);
            ctx.Z = (res2 == 0);
            ctx.R2 = res2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808EFBB;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EFBA)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // This block computes N and Z from R0 itself rather than from a count, because no R2
            // load follows before the call.
            ctx.R1 = ctx.R5 + 0x4;
            uint x3 = ctx.R4;
            uint y4 = 0x00000000u;
            uint z5 = unchecked(x3 + y4);
            ctx.N = ((int)z5 < 0);
            ctx.Z = (z5 == 0);
            ctx.C = z5 < x3;
            ctx.V = ((int)((x3 ^ z5) & (y4 ^ z5)) < 0);
            ctx.R0 = z5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808EFC3;
            // WriteDungeonLocationBits, WritePoke1LevelBits, WriteHeldItemBits and
            // WritePoke1MovesBits get no fresh R2; only R0 and R1 are set for them.
            Funcs.WriteDungeonLocationBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EFC2)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0xC;
            uint x6 = ctx.R4;
            uint y7 = 0x00000000u;
            uint z8 = unchecked(x6 + y7);
            ctx.N = ((int)z8 < 0);
            ctx.Z = (z8 == 0);
            ctx.C = z8 < x6;
            ctx.V = ((int)((x6 ^ z8) & (y7 ^ z8)) < 0);
            ctx.R0 = z8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808EFCD;
            // WritePoke1LevelBits is called twice, once for offset 0xC and once for 0x10, with the
            // same R0.
            Funcs.WritePoke1LevelBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EFCC)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x10;
            uint x9 = ctx.R4;
            uint y10 = 0x00000000u;
            uint z11 = unchecked(x9 + y10);
            ctx.N = ((int)z11 < 0);
            ctx.Z = (z11 == 0);
            ctx.C = z11 < x9;
            ctx.V = ((int)((x9 ^ z11) & (y10 ^ z11)) < 0);
            ctx.R0 = z11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808EFD7;
            Funcs.WritePoke1LevelBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EFD6)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x14;
            uint a12 = ctx.R4;
            uint b13 = 0x00000000u;
            uint result14 = unchecked(a12 + b13);
            ctx.C = result14 < a12;
            ctx.V = ((int)((a12 ^ result14) & (b13 ^ result14)) < 0);
            ctx.R0 = result14;
            // Offsets 0x14 and 0x16 each pass a count of 10. Offsets 0x18 through 0x1B are
            // consecutive single-byte steps that each pass 8.
            uint result15 = 0x0000000Au;
            ctx.N = ((int)result15 < 0);
            ctx.Z = (result15 == 0);
            ctx.R2 = result15;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808EFE3;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EFE2)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x16;
            uint x16 = ctx.R4;
            uint y17 = 0x00000000u;
            uint z18 = unchecked(x16 + y17);
            ctx.C = z18 < x16;
            ctx.V = ((int)((x16 ^ z18) & (y17 ^ z18)) < 0);
            ctx.R0 = z18;
            uint x19 = 0x0000000Au;
            ctx.N = ((int)x19 < 0);
            ctx.Z = (x19 == 0);
            ctx.R2 = x19;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808EFEF;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EFEE)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x18;
            uint x20 = ctx.R4;
            uint y21 = 0x00000000u;
            uint z22 = unchecked(x20 + y21);
            ctx.C = z22 < x20;
            ctx.V = ((int)((x20 ^ z22) & (y21 ^ z22)) < 0);
            ctx.R0 = z22;
            uint x23 = 0x00000008u;
            ctx.N = ((int)x23 < 0);
            ctx.Z = (x23 == 0);
            ctx.R2 = x23;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808EFFB;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EFFA)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x19;
            uint x24 = ctx.R4;
            uint y25 = 0x00000000u;
            uint z26 = unchecked(x24 + y25);
            ctx.C = z26 < x24;
            ctx.V = ((int)((x24 ^ z26) & (y25 ^ z26)) < 0);
            ctx.R0 = z26;
            uint x27 = 0x00000008u;
            ctx.N = ((int)x27 < 0);
            ctx.Z = (x27 == 0);
            ctx.R2 = x27;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808F007;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F006)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x1A;
            uint x28 = ctx.R4;
            uint y29 = 0x00000000u;
            uint z30 = unchecked(x28 + y29);
            ctx.C = z30 < x28;
            ctx.V = ((int)((x28 ^ z30) & (y29 ^ z30)) < 0);
            ctx.R0 = z30;
            uint x31 = 0x00000008u;
            ctx.N = ((int)x31 < 0);
            ctx.Z = (x31 == 0);
            ctx.R2 = x31;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808F013;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F012)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x1B;
            uint x32 = ctx.R4;
            uint y33 = 0x00000000u;
            uint z34 = unchecked(x32 + y33);
            ctx.C = z34 < x32;
            ctx.V = ((int)((x32 ^ z34) & (y33 ^ z34)) < 0);
            ctx.R0 = z34;
            uint x35 = 0x00000008u;
            ctx.N = ((int)x35 < 0);
            ctx.Z = (x35 == 0);
            ctx.R2 = x35;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808F01F;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F01E)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x1C;
            uint x36 = ctx.R4;
            uint y37 = 0x00000000u;
            uint z38 = unchecked(x36 + y37);
            ctx.C = z38 < x36;
            ctx.V = ((int)((x36 ^ z38) & (y37 ^ z38)) < 0);
            ctx.R0 = z38;
            // Offsets 0x1C and 0x20 each pass 24, and offset 0x24 passes 4.
            uint x39 = 0x00000018u;
            ctx.N = ((int)x39 < 0);
            ctx.Z = (x39 == 0);
            ctx.R2 = x39;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808F02B;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F02A)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x20;
            uint x40 = ctx.R4;
            uint y41 = 0x00000000u;
            uint z42 = unchecked(x40 + y41);
            ctx.C = z42 < x40;
            ctx.V = ((int)((x40 ^ z42) & (y41 ^ z42)) < 0);
            ctx.R0 = z42;
            uint x43 = 0x00000018u;
            ctx.N = ((int)x43 < 0);
            ctx.Z = (x43 == 0);
            ctx.R2 = x43;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808F037;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F036)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x24;
            uint x44 = ctx.R4;
            uint y45 = 0x00000000u;
            uint z46 = unchecked(x44 + y45);
            ctx.C = z46 < x44;
            ctx.V = ((int)((x44 ^ z46) & (y45 ^ z46)) < 0);
            ctx.R0 = z46;
            uint x47 = 0x00000004u;
            ctx.N = ((int)x47 < 0);
            ctx.Z = (x47 == 0);
            ctx.R2 = x47;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808F043;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F042)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x28;
            uint x48 = ctx.R4;
            uint y49 = 0x00000000u;
            uint z50 = unchecked(x48 + y49);
            ctx.N = ((int)z50 < 0);
            ctx.Z = (z50 == 0);
            ctx.C = z50 < x48;
            ctx.V = ((int)((x48 ^ z50) & (y49 ^ z50)) < 0);
            ctx.R0 = z50;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808F04D;
            Funcs.WriteHeldItemBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F04C)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x2C;
            uint x51 = ctx.R4;
            uint y52 = 0x00000000u;
            uint z53 = unchecked(x51 + y52);
            ctx.N = ((int)z53 < 0);
            ctx.Z = (z53 == 0);
            ctx.C = z53 < x51;
            ctx.V = ((int)((x51 ^ z53) & (y52 ^ z53)) < 0);
            ctx.R0 = z53;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808F057;
            // Offset 0x2C goes to WritePoke1MovesBits, and the next WriteBits call starts at 0x4C,
            // a gap of 0x20 bytes.
            Funcs.WritePoke1MovesBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F056)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x4C;
            uint x54 = ctx.R4;
            uint y55 = 0x00000000u;
            uint z56 = unchecked(x54 + y55);
            ctx.C = z56 < x54;
            ctx.V = ((int)((x54 ^ z56) & (y55 ^ z56)) < 0);
            ctx.R0 = z56;
            // The last WriteBits call passes a count of 80 for offset 0x4C.
            uint res5 = 0x00000050u;
            ctx.N = ((int)res5 < 0);
            ctx.Z = (res5 == 0);
            ctx.R2 = res5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808F063;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F062)) { return; }
            // Charges the epilogue's fixed cost plus its fetch cost before the stack reads.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and R5 from the two words pushed first, then discounts the second access as
            // sequential.
            uint sp56 = ctx.R13;
            uint addr56 = sp56;
            ctx.R4 = Memory.Read32(addr56, 0x47004700u);
            ctx.R5 = Memory.Read32(addr56 + 4, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr56, 2);
            ctx.R13 = sp56 + 8;
            uint sp57 = ctx.R13;
            uint addr57 = sp57;
            // Pops the word stored from R14 at entry into R0 and raises R13 by 4. This returns the
            // stack pointer to its value at entry: 12 bytes were pushed and 8 + 4 are popped.
            ctx.R0 = Memory.Read32(addr57, 0xB570B570u);
            ctx.R13 = sp57 + 4;
            uint dest56 = ctx.R0;
            // Whether bit 0 of the target is set is passed to JumpCycles along with the target
            // itself.
            Scheduler.Cycles += CPUTiming.JumpCycles(dest56, (dest56 & 1) != 0);
            // When the popped address equals the entry return address, the C# method simply
            // returns to its caller, which continues from that point.
            if ((dest56 & 0xFFFFFFFEu) != addr1)
            {
                // Unsigned subtraction checks both bounds at once. For example, target 0x0808EFB0
                // gives 14, which is below 198, so JumpError is thrown. A target below 0x0808EFA2
                // wraps to a huge value and fails the test. The 198-byte range from 0x0808EFA2
                // covers every return point used in this method.
                if ((dest56 & 0xFFFFFFFEu) - 0x0808EFA2u < 198u) throw Recomp.JumpError("WritePoke1Bits", 0x0808F066, dest56);
                // Any other target is handed to Recomp.IndirectJump with the full address,
                // including bit 0.
                Recomp.IndirectJump(ctx, dest56);
            }
        }
    }
}
