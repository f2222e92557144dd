using System;
using System.Runtime.CompilerServices;
namespace RecompiledFuncs;

using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using AGBModern;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

/// <summary>
/// Recompiled functions.
/// </summary>
public static partial class Funcs
{
    public static partial class Original
    {
        public static void SaveRecruitedPokemon(RecompContext ctx)
        {
            // This is the return address with the Thumb bit cleared. At exit it is compared with
            // the popped return target to choose between a plain return and an indirect jump.
            var lr = ctx.R14 & ~1u;
            // Cycles accumulates the modelled cost of each block. Whenever it reaches NextEvent,
            // HandleEvents runs the scheduled hardware events before execution goes on.
            Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Pushes R4–R7 and the link register as five consecutive words below the stack
            // pointer, lowest register at the lowest address, as an ARM push does. The pops at the
            // end read them back in the same order.
            var tmp = ctx.R13;
            var pushAddr = tmp - 20;
            Write32(pushAddr, ctx.R4);
            Write32(pushAddr + 4, ctx.R5);
            Write32(pushAddr + 8, ctx.R6);
            Write32(pushAddr + 12, ctx.R7);
            Write32(pushAddr + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(pushAddr, 5);
            ctx.R13 = tmp - 20;
            // Thumb cannot push R8–R10 directly, so they are copied into R5–R7 and pushed as a
            // second three-word block. After that, R8, R9 and R10 can hold locals until the
            // epilogue restores them.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var tmp2 = ctx.R13;
            var pushAddr2 = tmp2 - 12;
            Write32(pushAddr2, ctx.R5);
            Write32(pushAddr2 + 4, ctx.R6);
            Write32(pushAddr2 + 8, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(pushAddr2, 3);
            ctx.R13 = tmp2 - 12;
            // Reserves 36 bytes of locals, used as follows: six halfword slots at SP+0..SP+11,
            // bit-writer state from SP+12, a scratch byte at SP+28, a halfword at SP+30, and at
            // SP+32 a word holding the address SP+30.
            ctx.R13 = (uint)(ctx.R13 - 36);
            // The two incoming arguments are moved so that InitBitWriter receives R0 = SP+12 (the
            // bit-writer state), R1 = first argument and R2 = second argument. Adding zero to R3
            // only sets the condition flags.
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R4 = (uint)(ctx.R13 + 12);
            ctx.R0 = ctx.R4;
            var tmp3 = ctx.R3;
            var tmp4 = tmp3 + 0;
            ctx.N = (int)(tmp4) < 0;
            ctx.Z = tmp4 == 0;
            ctx.C = tmp4 < tmp3;
            ctx.V = ((int)(((tmp3 ^ tmp4) & ((0 ^ tmp4)))) < 0);
            ctx.R1 = tmp4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the return address, which is odd because bit 0 marks Thumb state.
            // After the call, if an unwind is in progress and cannot resume at that address minus
            // one, the function returns at once.
            ctx.R14 = 0x0808ed93;
            Funcs.InitBitWriter(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ed92)) return;
            Cycles += 1 + CPUTiming.ROMFetch(7, 2, 2, 0, 1);
            // R10 keeps the bit-writer address for the rest of the function. Every later
            // WriteBits, WritePoke1Bits and FinishBitSerializer call receives it in R0.
            ctx.R10 = ctx.R4;
            ctx.R0 = ctx.R13;
            var tmp5 = ctx.R0;
            ctx.R0 = tmp5 + 30u;
            // The address SP+30 is stored at SP+32, so later code writes and reads that halfword
            // through a loaded pointer.
            Write32(ctx.R13 + 32, ctx.R0);
            ctx.R1 = (uint)(ctx.R13 + 28);
            ctx.R8 = ctx.R1;
            ctx.R0 = 0xffff;
            ctx.R2 = ctx.R0;
            ctx.R1 = ctx.R13;
            // Fills the six halfwords at SP+0..SP+10 with 0xFFFF. R5 runs 5,4,…,0 and the loop
            // leaves once the decrement makes it -1 (N differs from V, a signed less-than), so the
            // body runs six times. ORing with 0xFFFF yields 0xFFFF whatever the slot held.
            ctx.R5 = 5;
            while (true)
            {
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = Halfword(ctx.R1, 0x80088008);
                ctx.R0 |= ctx.R2;
                Write16(ctx.R1, (ushort)(ctx.R0));
                ctx.R1 += 2;
                ctx.R5 -= 1;
                var tmp6 = ctx.R5;
                var tmp7 = 0u;
                var tmp8 = tmp6 - tmp7;
                ctx.N = (int)(tmp8) < 0;
                ctx.V = ((int)(((tmp6 ^ tmp7) & ((tmp6 ^ tmp8)))) < 0);
                if (ctx.N != ctx.V) break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            // R0 = 0 - 1 = 0xFFFFFFFF. Storing its low half sets the halfword at SP+30 to 0xFFFF,
            // the value it keeps if no entry overwrites it.
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            ctx.R1 = Word(ctx.R13 + 32, 0x25002500);
            Write16(ctx.R1, (ushort)(ctx.R0));
            // Walks a table whose base pointer is read from the word at 0x0203B45C. R5 is the
            // entry index, and R4 is a write cursor into the six slots at SP.
            ctx.R5 = 0;
            ctx.R4 = ctx.R13;
            while (true)
            {
                Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R2 = 0x0203b45c;
                ctx.R0 = 0x00000058;
                ctx.R1 = ctx.R5;
                // Each entry is 0x58 = 88 bytes, so entry n starts at base + n*88; for example, n
                // = 3 gives base + 264.
                Cycles += CPUTiming.Multiply(ctx.R1);
                var tmp9 = ctx.R0 * ctx.R1;
                ctx.R1 = tmp9;
                ctx.R0 = Word(ctx.R2, 0x880a880a);
                ctx.R0 = (uint)((int)ctx.R0 + (int)ctx.R1);
                ctx.R1 = ctx.R0;
                ctx.R0 = Halfword(ctx.R1, 0x40104010);
                ctx.R2 = ctx.R0;
                ctx.R0 = 0x00000001;
                // Bit 0 of the entry's first halfword picks the path. When it is clear, R0 is
                // zero, and that zero is stored to the entry's byte at offset 3.
                var tmp10 = ctx.R0 & ctx.R2;
                ctx.R0 = tmp10;
                var tmp11 = ctx.R0;
                var tmp12 = 0u;
                var tmp13 = tmp11 - tmp12;
                ctx.N = (int)(tmp13) < 0;
                ctx.Z = tmp13 == 0;
                ctx.C = tmp11 >= tmp12;
                ctx.V = ((int)(((tmp11 ^ tmp12) & ((tmp11 ^ tmp13)))) < 0);
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Write8(ctx.R1 + 3, (byte)(ctx.R0));
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // With bit 0 set, a set bit 1 records the entry index in the next slot at SP
                    // and advances the cursor by two bytes. Slots left unfilled keep 0xFFFF.
                    ctx.R0 = 0x00000002;
                    var tmp14 = ctx.R0 & ctx.R2;
                    ctx.R0 = tmp14;
                    var tmp15 = ctx.R0;
                    ctx.Z = tmp15 == 0;
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Write16(ctx.R4, (ushort)(ctx.R5));
                        ctx.R4 += 2;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A nonzero byte at entry offset 2 stores the index into the halfword at SP+30
                    // through the pointer at SP+32. A later matching entry therefore replaces an
                    // earlier one.
                    ctx.R0 = Read8(ctx.R1 + 2, 0xd008d008);
                    var tmp16 = ctx.R0;
                    var tmp17 = 0u;
                    var tmp18 = tmp16 - tmp17;
                    ctx.N = (int)(tmp18) < 0;
                    ctx.Z = tmp18 == 0;
                    ctx.C = tmp16 >= tmp17;
                    ctx.V = ((int)(((tmp16 ^ tmp17) & ((tmp16 ^ tmp18)))) < 0);
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                        ctx.R0 = Word(ctx.R13 + 32, 0xe005e005);
                        Write16(ctx.R0, (ushort)(ctx.R5));
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Every entry, whichever path it took, is then serialised by WritePoke1Bits with
                // R0 = bit writer and R1 = entry address.
                ctx.R0 = ctx.R10;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ee01;
                Funcs.WritePoke1Bits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ee00)) return;
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R5 += 1u;
                // 0xCE << 1 = 412. The loop leaves once R5 > 412 (Z clear and N equal to V, a
                // signed greater-than), so it covers 413 entries, indices 0 through 412.
                ctx.R0 = 0x000000ce;
                ctx.R0 = (uint)(ctx.R0 << 1);
                var tmp19 = ctx.R5;
                var tmp20 = ctx.R0;
                var tmp21 = tmp19 - tmp20;
                ctx.N = (int)(tmp21) < 0;
                ctx.Z = tmp21 == 0;
                ctx.V = ((int)(((tmp19 ^ tmp20) & ((tmp19 ^ tmp21)))) < 0);
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // A second pass covers four more 88-byte records starting 0x8F88 bytes past the same
            // base pointer. R6 reads each record's flag byte and R7 forms the record address, both
            // stepping by 88. R5 counts 3 down to -1, giving four iterations.
            Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 0, 2);
            ctx.R1 = 0x0203b45c;
            ctx.R9 = ctx.R1;
            ctx.R4 = ctx.R10;
            ctx.R7 = 0x00008f88;
            ctx.R6 = 0;
            ctx.R5 = 3;
            while (true)
            {
                Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 0, 3);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R1 = ctx.R9;
                ctx.R0 = Word(ctx.R1, 0x49064906);
                ctx.R0 = (uint)((int)ctx.R6 + (int)ctx.R0);
                ctx.R1 = 0x00008f88;
                ctx.R0 = (uint)((int)ctx.R0 + (int)ctx.R1);
                ctx.R0 = Read8(ctx.R0, 0x40014001);
                ctx.R1 = 0x00000001;
                // Bit 0 of the record's first byte becomes 0x00 or 0xFF in the scratch byte at
                // SP+28 (R8). WriteBits emits it as a single bit (R2 = 1) before the record itself
                // is written.
                var tmp22 = ctx.R1 & ctx.R0;
                ctx.R1 = tmp22;
                var tmp23 = ctx.R1;
                ctx.Z = tmp23 == 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    Write8(ctx.R0, (byte)(ctx.R1));
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    ctx.R0 = 0x000000ff;
                    ctx.R1 = ctx.R8;
                    Write8(ctx.R1, (byte)(ctx.R0));
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                var tmp24 = ctx.R0;
                var tmp25 = 0u;
                var tmp26 = tmp24 + tmp25;
                ctx.C = tmp26 < tmp24;
                ctx.V = ((int)(((tmp24 ^ tmp26) & ((tmp25 ^ tmp26)))) < 0);
                ctx.R0 = tmp26;
                ctx.R1 = ctx.R8;
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 0x00000001;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ee4b;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ee4a)) return;
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R9;
                // The table base is reloaded on each iteration and R7 is added to it. R7 equals R6
                // + 0x8F88 at every step, so this is the same record whose flag byte was just
                // read.
                ctx.R1 = Word(ctx.R0, 0x1c201c20);
                ctx.R1 = (uint)((int)ctx.R1 + (int)ctx.R7);
                ctx.R0 = ctx.R4;
                var tmp27 = ctx.R0;
                var tmp28 = 0u;
                var tmp29 = tmp27 + tmp28;
                ctx.N = (int)(tmp29) < 0;
                ctx.Z = tmp29 == 0;
                ctx.C = tmp29 < tmp27;
                ctx.V = ((int)(((tmp27 ^ tmp29) & ((tmp28 ^ tmp29)))) < 0);
                ctx.R0 = tmp29;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ee57;
                Funcs.WritePoke1Bits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ee56)) return;
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R7 = (uint)((int)ctx.R7 + 0x00000058);
                ctx.R6 = (uint)((int)ctx.R6 + 0x00000058);
                ctx.R5 -= 1;
                var tmp30 = ctx.R5;
                var tmp31 = 0u;
                var tmp32 = tmp30 - tmp31;
                ctx.N = (int)(tmp32) < 0;
                ctx.V = ((int)(((tmp30 ^ tmp31) & ((tmp30 ^ tmp32)))) < 0);
                if (ctx.N != ctx.V) break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Emits the six halfword slots at SP as 16-bit values. R5 runs 5 down to -1 for six
            // calls, and R4 steps two bytes each time.
            ctx.R4 = ctx.R13;
            ctx.R5 = 5;
            while (true)
            {
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = ctx.R10;
                ctx.R1 = ctx.R4;
                var tmp33 = ctx.R1;
                var tmp34 = 0u;
                var tmp35 = tmp33 + tmp34;
                ctx.C = tmp35 < tmp33;
                ctx.V = ((int)(((tmp33 ^ tmp35) & ((tmp34 ^ tmp35)))) < 0);
                ctx.R1 = tmp35;
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 0x00000010;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808ee6f;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ee6e)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = (uint)((int)ctx.R4 + 0x00000002);
                ctx.R5 -= 1;
                var tmp36 = ctx.R5;
                var tmp37 = 0u;
                var tmp38 = tmp36 - tmp37;
                ctx.N = (int)(tmp38) < 0;
                ctx.C = tmp36 >= tmp37;
                ctx.V = ((int)(((tmp36 ^ tmp37) & ((tmp36 ^ tmp38)))) < 0);
                if (ctx.N != ctx.V) break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Emits the halfword at SP+30, reached through the pointer at SP+32, as one more
            // 16-bit value after the six slots.
            ctx.R0 = ctx.R10;
            var tmp39 = Word(ctx.R13 + 32, 0xf005f005);
            ctx.R1 = tmp39;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 16;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808ee81;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ee80)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // FinishBitSerializer runs after all writes. The function then returns in R0 the word
            // at offset 8 of the bit-writer state.
            ctx.R0 = ctx.R10;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808ee87;
            Funcs.FinishBitSerializer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808ee86)) return;
            Cycles += 4 + CPUTiming.ROMFetch(3, 0, 3, 1, 3);
            ctx.R1 = ctx.R10;
            ctx.R0 = Word(ctx.R1 + 8, 0xbc38bc38);
            // Releases the 36-byte frame and pops the high-register block into R3–R5, copying it
            // back to R8–R10. It then pops R4–R7, mirroring the two pushes in the prologue in
            // reverse.
            ctx.R13 = (uint)((int)ctx.R13 + 36);
            var tmp40 = ctx.R13;
            var tmp41 = tmp40;
            ctx.R3 = Memory.Read32(tmp41, 0x46a146a1);
            ctx.R4 = Memory.Read32(tmp41 + 4, 0x46a146a1);
            ctx.R5 = Memory.Read32(tmp41 + 8, 0x46a146a1);
            Cycles -= CPUTiming.SequentialSaving(tmp41, 3);
            ctx.R13 = tmp40 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var tmp42 = ctx.R13;
            var tmp43 = tmp42;
            ctx.R4 = Memory.Read32(tmp43, 0x47084708);
            ctx.R5 = Memory.Read32(tmp43 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(tmp43 + 8, 0x47084708);
            ctx.R7 = Memory.Read32(tmp43 + 12, 0x47084708);
            Cycles -= CPUTiming.SequentialSaving(tmp43, 4);
            ctx.R13 = tmp42 + 16;
            var tmp44 = ctx.R13;
            var tmp45 = tmp44;
            // Pops the saved link register as the return target. If it matches the return address
            // seen on entry, the function simply returns. A different target inside this
            // function's own address range raises a jump error, and any other target goes to
            // IndirectJump.
            ctx.R1 = Memory.Read32(tmp45, 0u);
            ctx.R13 = tmp44 + 4;
            var tmp46 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(tmp46, (tmp46 & 1) != 0);
            if ((tmp46 & ~1u) != lr)
            {
                if ((tmp46 & ~1u) >= 0x0808ed7a && (tmp46 & ~1u) < 0x0808ee9a)
                {
                    throw Recomp.JumpError("SaveRecruitedPokemon", 0x0808ee98, tmp46);
                }
                Recomp.IndirectJump(ctx, tmp46);
            }
        }
    }
}
