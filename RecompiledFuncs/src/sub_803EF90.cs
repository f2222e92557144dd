using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.Shifter;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Draws a value as glyphs into consecutive 32-byte tiles and returns the number of glyphs
        /// in R0. R0 is the value, read as a signed word. Only the low byte of R1 is used, as a
        /// flag. The value 9999 draws the four glyphs listed at 0x080f6478 and returns 4. Any other
        /// value is clamped to -999..999 and drawn as one leading glyph plus up to three digits,
        /// which returns 2 to 4.
        /// </summary>
        public static void sub_803EF90(RecompContext ctx)
        {
            // Bit 0 is the Thumb state bit. Clearing it lets the exit compare the popped address
            // regardless of state.
            var _returnAddress = ctx.R14 & ~1u;
            Cycles += 13 + ROMFetch(15, 14, 14, 11, 2);
            // Pending scheduler events run before the body. The same check heads every loop, so a
            // long draw does not hold events back.
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            // push {r4-r7,lr}
            ctx.R13 -= 20u;
            // Saves r4-r7 and the return address. The address popped on exit is compared with
            // _returnAddress.
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4u, ctx.R5);
            Write32(ctx.R13 + 8u, ctx.R6);
            Write32(ctx.R13 + 12u, ctx.R7);
            Write32(ctx.R13 + 16u, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 5);
            // mov r7, r10
            ctx.R7 = ctx.R10;
            // mov r6, r9
            ctx.R6 = ctx.R9;
            // mov r5, r8
            ctx.R5 = ctx.R8;
            // push {r5-r7}
            ctx.R13 -= 12u;
            // Thumb push cannot name r8-r10, so they were moved into r5-r7 and are pushed as a
            // second group. The epilogue restores them through r3-r5 in the reverse order.
            Write32(ctx.R13, ctx.R5);
            Write32(ctx.R13 + 4u, ctx.R6);
            Write32(ctx.R13 + 8u, ctx.R7);
            Cycles -= SequentialSaving(ctx.R13, 3);
            // sub sp, sp, #88
            ctx.R13 -= 88u;
            // str r0, [sp, #72]
            Write32(ctx.R13 + 72u, ctx.R0);
            // lsl r1, r1, #24
            ctx.R1 = ctx.R1 << 24;
            // lsr r5, r1, #24
            ctx.R5 = ctx.R1 >> 24;
            // ldr r0, =0x0203b418
            ctx.R0 = 0x0203b418u;
            // ldr r0, [r0, #0]
            ctx.R0 = Word(ctx.R0, 1182811776u);
            // add r0, #24
            ctx.R0 += 24u;
            // mov r8, r0
            ctx.R8 = ctx.R0;
            // ldr r0, =0x0202ec9c
            ctx.R0 = 0x0202ec9cu;
            // ldr r1, [r0, #0]
            ctx.R1 = Word(ctx.R0, 580002450u);
            // ldr r0, [r1, #4]
            ctx.R0 = Word(ctx.R1 + 4u, 5374034u);
            // mov r2, #146
            ctx.R2 = 146u;
            // lsl r2, r2, #1
            ctx.R2 = ctx.R2 << 1;
            // add r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // str r0, [sp, #36]
            Write32(ctx.R13 + 36u, ctx.R0);
            // ldr r0, [r1, #4]
            ctx.R0 = Word(ctx.R1 + 4u, 5963867u);
            // mov r3, #130
            ctx.R3 = 130u;
            // lsl r3, r3, #1
            ctx.R3 = ctx.R3 << 1;
            // add r0, r3
            ctx.R0 = ctx.R0 + ctx.R3;
            // str r0, [sp, #40]
            Write32(ctx.R13 + 40u, ctx.R0);
            // ldr r0, [r1, #4]
            ctx.R0 = Word(ctx.R1 + 4u, 2416676875u);
            // add r0, #228
            ctx.R0 += 228u;
            // str r0, [sp, #44]
            Write32(ctx.R13 + 44u, ctx.R0);
            // ldr r0, [r1, #4]
            ctx.R0 = Word(ctx.R1 + 4u, 2416742412u);
            // add r0, #196
            ctx.R0 += 196u;
            // str r0, [sp, #48]
            Write32(ctx.R13 + 48u, ctx.R0);
            // ldr r0, [r1, #4]
            ctx.R0 = Word(ctx.R1 + 4u, 2416807949u);
            // add r0, #164
            ctx.R0 += 164u;
            // str r0, [sp, #52]
            Write32(ctx.R13 + 52u, ctx.R0);
            // ldr r0, [r1, #4]
            ctx.R0 = Word(ctx.R1 + 4u, 2416873486u);
            // add r0, #132
            ctx.R0 += 132u;
            // str r0, [sp, #56]
            Write32(ctx.R13 + 56u, ctx.R0);
            // ldr r0, [r1, #4]
            ctx.R0 = Word(ctx.R1 + 4u, 2416939023u);
            // add r0, #100
            ctx.R0 += 100u;
            // str r0, [sp, #60]
            Write32(ctx.R13 + 60u, ctx.R0);
            // ldr r0, [r1, #4]
            ctx.R0 = Word(ctx.R1 + 4u, 2417004560u);
            // add r0, #68
            ctx.R0 += 68u;
            // str r0, [sp, #64]
            Write32(ctx.R13 + 64u, ctx.R0);
            // ldr r0, [r1, #4]
            ctx.R0 = Word(ctx.R1 + 4u, 2417070097u);
            // add r0, #36
            ctx.R0 += 36u;
            // str r0, [sp, #68]
            Write32(ctx.R13 + 68u, ctx.R0);
            // add r4, sp, #36
            ctx.R4 = ctx.R13 + 36u;
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // mov r1, r4
            ctx.R1 = ctx.R4 + 0u;
            // The nine pointers at sp+36..sp+68 are base+292 down to base+36 in steps of 32. Here
            // base is the word at offset 4 of the structure that 0x0202ec9c points to. Each equals
            // base + 32*n + 4 for n = 9 down to 1, the same address the final step computes for
            // remaining value n. So entry k of the table is the glyph for 9-k.
            ctx.C = ctx.R1 < ctx.R4;
            ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
            // mov r2, #36
            ctx.R2 = 36u;
            // 36 is the byte count for the copy, nine 4-byte pointers.
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0u;
            // bl memcpy
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Copies those nine pointers (36 bytes) to sp+0..35, ending before the value at sp+72.
            // The digit path reads only the copy at sp. The 9999 path overwrites sp+36 onward with
            // its label's indices.
            ctx.R14 = 0x0803eff9u;
            Funcs.memcpy(ctx);
            // If memcpy started an unwind, this resumes at the instruction after the call when it
            // can. Otherwise it returns at once, without running this routine's epilogue.
            if (IsUnwinding && !TryResumeAt(0x0803eff8u)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // mov r1, #0
            ctx.R1 = 0u;
            // mov r6, #3
            ctx.R6 = 3u;
            // mov r0, r8
            ctx.R0 = ctx.R8;
            // Zeroes 128 bytes (four tiles) at r8, which is the word at 0x0203b418 plus 24. The
            // loop runs with r6 = 3, 2, 1, 0, eight words each. The widest output on either path
            // reaches tile 3, as the offset examples show, so all of it lands in cleared space.
            while (true)
            {
                Cycles += ROMFetch(2, 1, 1, 7, 0);
                if (Cycles >= NextEvent) { HandleEvents(ctx); }
                // str r1, [r0, #0]
                Write32(ctx.R0 + 0u, ctx.R1);
                // str r1, [r0, #4]
                Write32(ctx.R0 + 4u, ctx.R1);
                // str r1, [r0, #8]
                Write32(ctx.R0 + 8u, ctx.R1);
                // str r1, [r0, #12]
                Write32(ctx.R0 + 12u, ctx.R1);
                // str r1, [r0, #16]
                Write32(ctx.R0 + 16u, ctx.R1);
                // str r1, [r0, #20]
                Write32(ctx.R0 + 20u, ctx.R1);
                // str r1, [r0, #24]
                Write32(ctx.R0 + 24u, ctx.R1);
                // str r1, [r0, #28]
                Write32(ctx.R0 + 28u, ctx.R1);
                // add r0, #32
                ctx.R0 += 32u;
                // sub r6, #1
                ctx.R6 = ctx.R6 - 1u;
                // cmp r6, #0
                ctx.N = (int)ctx.R6 < 0; ctx.V = (int)((ctx.R6 ^ 0u) & (ctx.R6 ^ (ctx.R6 - 0u))) < 0;
                // bge
                if (ctx.N != ctx.V) { break; }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // The 9999 test comes before the clamp, so 9999 is never reduced to 999 and always
            // takes the fixed four-glyph path.
            Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            // ldr r0, =0x270f
            ctx.R0 = 9999u;
            // ldr r1, [sp, #72]
            ctx.R1 = Word(ctx.R13 + 72u, 3510948164u);
            // cmp r1, r0
            ctx.Z = ctx.R1 == ctx.R0;
            // bne
            if (ctx.Z)
            {
                // Copies four words from 0x080f6478 over sp+36..sp+51. Each word n selects the
                // glyph at base + 32*n + 4.
                Cycles += 3 + ROMFetch(6, 1, 1, 4, 1);
                // mov r0, r4
                ctx.R0 = ctx.R4;
                // ldr r1, =0x080f6478
                ctx.R1 = 0x080f6478u;
                // ldmia r1!, {r2, r3, r5}
                {
                    var ___addr = ctx.R1;
                    ctx.R2 = Read32(___addr, 1745446921u);
                    ctx.R3 = Read32(___addr + 4u, 1745446921u);
                    ctx.R5 = Read32(___addr + 8u, 1745446921u);
                    Cycles -= SequentialSaving(___addr, 3);
                    ctx.R1 = ___addr + 12u;
                }
                // stmia r0!, {r2, r3, r5}
                {
                    var ___addr = ctx.R0;
                    Write32(___addr + 0u, ctx.R2);
                    Write32(___addr + 4u, ctx.R3);
                    Write32(___addr + 8u, ctx.R5);
                    Cycles -= SequentialSaving(___addr, 3);
                    ctx.R0 = ___addr + 12u;
                }
                // ldr r1, [r1, #0]
                ctx.R1 = Word(ctx.R1, 620766464u);
                // str r1, [r0, #0]
                Write32(ctx.R0 + 0u, ctx.R1);
                // mov r5, #0
                ctx.R5 = 0u;
                // mov r2, #0
                ctx.R2 = 0u;
                // mov ip, r4
                ctx.R12 = ctx.R4;
                // mov r0, #32
                ctx.R0 = 32u;
                // mov r10, r0
                ctx.R10 = ctx.R0;
                // Draw loop for the label. r2 is the glyph index 0..3, r5 is the bit offset inside
                // the tile at r8, and r10 stays 32 so that r7 = 32 - r5 is the spill shift.
                while (true)
                {
                    // r2 is reused inside the row loop, so index+1 is kept at sp+84 and reloaded
                    // for the exit test.
                    Cycles += 4 + ROMFetch(10, 2, 4, 1, 3);
                    if (Cycles >= NextEvent) { HandleEvents(ctx); }
                    // mov r3, r8
                    ctx.R3 = ctx.R8;
                    // ldr r0, =0x0202ec9c
                    ctx.R0 = 0x0202ec9cu;
                    // ldr r1, [r0, #0]
                    ctx.R1 = Word(ctx.R0, 1147159648u);
                    // lsl r0, r2, #2
                    ctx.R0 = ctx.R2 << 2;
                    // add r0, ip
                    ctx.R0 += ctx.R12;
                    // ldr r0, [r0, #0]
                    ctx.R0 = Word(ctx.R0, 805580804u);
                    // lsl r0, r0, #5
                    ctx.R0 = ctx.R0 << 5;
                    // add r0, r0, #4
                    ctx.R0 += 4u;
                    // ldr r1, [r1, #4]
                    ctx.R1 = Word(ctx.R1 + 4u, 555229464u);
                    // add r4, r1, r0
                    ctx.R4 = ctx.R1 + ctx.R0;
                    // mov r1, #24
                    ctx.R1 = 24u;
                    // add r1, r1, r5
                    ctx.R1 = ctx.R1 + ctx.R5;
                    // mov r9, r1
                    ctx.R9 = ctx.R1;
                    // add r2, #1
                    ctx.R2 = ctx.R2 + 1u;
                    // str r2, [sp, #84]
                    Write32(ctx.R13 + 84u, ctx.R2);
                    // mov r2, r10
                    ctx.R2 = ctx.R10;
                    // sub r7, r2, r5
                    ctx.R7 = ctx.R2 - ctx.R5;
                    // mov r6, #7
                    ctx.R6 = 7u;
                    // Eight rows, since r6 runs from 7 down to 0. Each source row word is split at
                    // bit r5. Shifted left by r5, it is ORed into this tile's row. The top r5
                    // bits, shifted right by 32-r5, are ORed into the same row of the next tile
                    // (+32). r5 stays in 1..31 on the shift path, so the right shift is 1..31.
                    while (true)
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        if (Cycles >= NextEvent) { HandleEvents(ctx); }
                        // cmp r5, #0
                        ctx.Z = ctx.R5 == 0u;
                        // bne
                        if (!ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Cycles += 3 + ROMFetch(0, 0, 2, 0, 3);
                            // ldr r0, [r4, #0]
                            ctx.R0 = Word(ctx.R4, 1090076921u);
                            // mov r1, r0
                            ctx.R1 = ctx.R0 + 0u;
                            ctx.C = ctx.R1 < ctx.R0;
                            // lsr r1, r7
                            ctx.R1 = LSR(ctx.R1, ctx.R7 & 255u);
                            // mov r2, r0
                            ctx.R2 = ctx.R0 + 0u;
                            ctx.C = ctx.R2 < ctx.R0;
                            // lsl r2, r5
                            ctx.R2 = LSL(ctx.R2, ctx.R5 & 255u);
                        }
                        else
                        {
                            // With r5 zero the whole row word stays in this tile, and the spill
                            // into the next tile is zero. The spill tile is still ORed, which
                            // leaves it unchanged.
                            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                            // mov r1, #0
                            ctx.R1 = 0u;
                            // ldr r2, [r4, #0]
                            ctx.R2 = Word(ctx.R4, 3021517848u);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        // The stores OR instead of writing, so pixels that the previous glyph
                        // spilled into this tile survive. This is also why the four tiles are
                        // zeroed first.
                        Cycles += 2 + ROMFetch(4, 2, 3, 1, 1);
                        // add r4, #4
                        ctx.R4 = ctx.R4 + 4u;
                        // ldr r0, [r3, #0]
                        ctx.R0 = Word(ctx.R3, 1612210200u);
                        // orr r0, r2
                        ctx.R0 = ctx.R0 | ctx.R2;
                        // str r0, [r3, #0]
                        Write32(ctx.R3 + 0u, ctx.R0);
                        // ldr r0, [r3, #32]
                        ctx.R0 = Word(ctx.R3 + 32u, 1645765144u);
                        // orr r0, r1
                        ctx.R0 = ctx.R0 | ctx.R1;
                        // str r0, [r3, #32]
                        Write32(ctx.R3 + 32u, ctx.R0);
                        // add r3, #4
                        ctx.R3 = ctx.R3 + 4u;
                        // sub r6, #1
                        ctx.R6 = ctx.R6 - 1u;
                        // cmp r6, #0
                        ctx.N = (int)ctx.R6 < 0; ctx.V = (int)((ctx.R6 ^ 0u) & (ctx.R6 ^ (ctx.R6 - 0u))) < 0;
                        // bge
                        if (ctx.N != ctx.V) { break; }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Each glyph advances r5 by 24 bits, which is six 4-bit pixels. Once r5 passes
                    // 31 it drops by 32 and r8 moves to the next tile. Worked example: the glyphs
                    // start at bit 0 and 24 of tile 0, bit 16 of tile 1, and bit 8 of tile 2. The
                    // last one spills into tile 3.
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // mov r5, r9
                    ctx.R5 = ctx.R9;
                    // cmp r5, #31
                    ctx.N = (int)(ctx.R5 - 31u) < 0; ctx.Z = ctx.R5 == 31u; ctx.V = (int)((ctx.R5 ^ 31u) & (ctx.R5 ^ (ctx.R5 - 31u))) < 0;
                    // ble
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // The tile pointer only ever moves forward, by 32 bytes, one tile.
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // sub r5, #32
                        ctx.R5 = ctx.R5 - 32u;
                        // mov r3, #32
                        ctx.R3 = 32u;
                        // add r8, r3
                        ctx.R8 = ctx.R8 + ctx.R3;
                    }
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // ldr r2, [sp, #84]
                    ctx.R2 = Word(ctx.R13 + 84u, 3720863175u);
                    // cmp r2, #3
                    ctx.N = (int)(ctx.R2 - 3u) < 0; ctx.Z = ctx.R2 == 3u; ctx.C = ctx.R2 >= 3u;
                    // Exits once index+1 exceeds 3, after exactly four glyphs. Their offsets are
                    // 0, 24, 16 and 8, and r5 ends at 0 in tile 3.
                    ctx.V = (int)((ctx.R2 ^ 3u) & (ctx.R2 ^ (ctx.R2 - 3u))) < 0;
                    // ble
                    if (!ctx.Z && ctx.N == ctx.V) { break; }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // mov r0, #4
                ctx.R0 = 4u;
                // The label path always returns 4, whatever the table words are.
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Clamps with signed compares, first to at most 999 and then to at least -999;
                // 0xfffffc19 is -999 as a 32-bit word. For example, 1500 becomes 999 and -2000
                // becomes -999. The clamped value is written back to sp+72, and every later step
                // reads and reduces that slot.
                Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
                // ldr r0, =999
                ctx.R0 = 999u;
                // ldr r1, [sp, #72]
                ctx.R1 = Word(ctx.R13 + 72u, 3707821312u);
                // cmp r1, r0
                ctx.N = ((int)ctx.R1 - (int)ctx.R0) < 0; ctx.Z = ctx.R1 == ctx.R0; ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
                // ble
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(0, 1, 0, 0, 0);
                    // str r0, [sp, #72]
                    Write32(ctx.R13 + 72u, ctx.R0);
                }
                Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
                // ldr r0, =0xfffffc19
                ctx.R0 = 4294966297u;
                // ldr r2, [sp, #72]
                ctx.R2 = Word(ctx.R13 + 72u, 3657488896u);
                // cmp r2, r0
                ctx.N = ((int)ctx.R2 - (int)ctx.R0) < 0; ctx.V = (int)((ctx.R2 ^ ctx.R0) & (ctx.R2 ^ (ctx.R2 - ctx.R0))) < 0;
                // bge
                if (ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(0, 1, 0, 0, 0);
                    // str r0, [sp, #72]
                    Write32(ctx.R13 + 72u, ctx.R0);
                }
                // Picks the leading glyph. The default is base+388. With the flag nonzero, a
                // positive value uses base+324, and a negative value uses base+356 and is negated
                // so the digit steps see its magnitude. A zero value, or a zero flag, keeps
                // base+388. In the base + 32*n + 4 pattern used for every glyph, these are n = 12,
                // 10 and 11.
                Cycles += 3 + ROMFetch(5, 1, 1, 2, 1);
                // ldr r1, =0x0202ec9c
                ctx.R1 = 0x0202ec9cu;
                // ldr r0, [r1, #0]
                ctx.R0 = Word(ctx.R1, 599925698u);
                // ldr r0, [r0, #4]
                ctx.R0 = Word(ctx.R0 + 4u, 5963867u);
                // mov r3, #194
                ctx.R3 = 194u;
                // lsl r3, r3, #1
                ctx.R3 = ctx.R3 << 1;
                // add r2, r0, r3
                ctx.R2 = ctx.R0 + ctx.R3;
                // cmp r5, #0
                ctx.Z = ctx.R5 == 0u;
                // beq
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // ldr r5, [sp, #72]
                    ctx.R5 = Word(ctx.R13 + 72u, 3708411145u);
                    // cmp r5, #0
                    ctx.N = (int)ctx.R5 < 0; ctx.Z = ctx.R5 == 0u; ctx.V = (int)((ctx.R5 ^ 0u) & (ctx.R5 ^ (ctx.R5 - 0u))) < 0;
                    // ble
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // ldr r3, [sp, #72]
                        ctx.R3 = Word(ctx.R13 + 72u, 3657751044u);
                        // cmp r3, #0
                        ctx.N = (int)ctx.R3 < 0; ctx.V = (int)((ctx.R3 ^ 0u) & (ctx.R3 ^ (ctx.R3 - 0u))) < 0;
                        // bge
                        if (ctx.N == ctx.V)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(4, 1, 0, 0, 0);
                            // mov r5, #178
                            ctx.R5 = 178u;
                            // lsl r5, r5, #1
                            ctx.R5 = ctx.R5 << 1;
                            // add r2, r0, r5
                            ctx.R2 = ctx.R0 + ctx.R5;
                            // neg r3, r3
                            ctx.R3 = 0u - ctx.R3;
                            // str r3, [sp, #72]
                            Write32(ctx.R13 + 72u, ctx.R3);
                        }
                    }
                    else
                    {
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        // mov r1, #162
                        ctx.R1 = 162u;
                        // lsl r1, r1, #1
                        ctx.R1 = ctx.R1 << 1;
                        // add r2, r0, r1
                        ctx.R2 = ctx.R0 + ctx.R1;
                        // b
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // The leading glyph goes into tile 0 with plain stores that replace whole row
                // words. That is why it must come before any digit is ORed in at bit 24 of the
                // same tile; done afterwards, it would erase that digit. It is counted in sp+76,
                // which starts at 1. sp+80 starts at 0, meaning no digit has been drawn yet.
                Cycles += 8 + ROMFetch(1, 3, 4, 14, 1);
                // ldmia r2!, {r0}
                {
                    var ___addr = ctx.R2;
                    ctx.R0 = Read32(___addr, 1611161608u);
                    ctx.R2 = ___addr + 4u;
                }
                // mov r1, r8
                ctx.R1 = ctx.R8;
                // str r0, [r1, #0]
                Write32(ctx.R1 + 0u, ctx.R0);
                // ldmia r2!, {r0}
                {
                    var ___addr = ctx.R2;
                    ctx.R0 = Read32(___addr, 3389114881u);
                    ctx.R2 = ___addr + 4u;
                }
                // str r0, [r1, #4]
                Write32(ctx.R1 + 4u, ctx.R0);
                // ldmia r2!, {r0}
                {
                    var ___addr = ctx.R2;
                    ctx.R0 = Read32(___addr, 3389114881u);
                    ctx.R2 = ___addr + 4u;
                }
                // str r0, [r1, #8]
                Write32(ctx.R1 + 8u, ctx.R0);
                // ldmia r2!, {r0}
                {
                    var ___addr = ctx.R2;
                    ctx.R0 = Read32(___addr, 3389114881u);
                    ctx.R2 = ___addr + 4u;
                }
                // str r0, [r1, #12]
                Write32(ctx.R1 + 12u, ctx.R0);
                // ldmia r2!, {r0}
                {
                    var ___addr = ctx.R2;
                    ctx.R0 = Read32(___addr, 3389114881u);
                    ctx.R2 = ___addr + 4u;
                }
                // str r0, [r1, #16]
                Write32(ctx.R1 + 16u, ctx.R0);
                // ldmia r2!, {r0}
                {
                    var ___addr = ctx.R2;
                    ctx.R0 = Read32(___addr, 3389114881u);
                    ctx.R2 = ___addr + 4u;
                }
                // str r0, [r1, #20]
                Write32(ctx.R1 + 20u, ctx.R0);
                // ldmia r2!, {r0}
                {
                    var ___addr = ctx.R2;
                    ctx.R0 = Read32(___addr, 1745905680u);
                    ctx.R2 = ___addr + 4u;
                }
                // str r0, [r1, #24]
                Write32(ctx.R1 + 24u, ctx.R0);
                // ldr r0, [r2, #0]
                ctx.R0 = Word(ctx.R2, 622339352u);
                // str r0, [r1, #28]
                Write32(ctx.R1 + 28u, ctx.R0);
                // mov r5, #24
                ctx.R5 = 24u;
                // mov r2, #1
                ctx.R2 = 1u;
                // str r2, [sp, #76]
                Write32(ctx.R13 + 76u, ctx.R2);
                // mov r3, #0
                ctx.R3 = 0u;
                // str r3, [sp, #80]
                Write32(ctx.R13 + 80u, ctx.R3);
                // mov r2, #0
                ctx.R2 = 0u;
                // Handles two places, r2 = 0 and 1. Each place scans one 9-word row of the table
                // at 0x080f6430, and rows are 36 bytes apart (r2*9*4). r10 counts the entries
                // skipped, and r1 walks the glyph pointers at sp in step with r7.
                while (true)
                {
                    Cycles += 1 + ROMFetch(7, 2, 2, 0, 1);
                    if (Cycles >= NextEvent) { HandleEvents(ctx); }
                    // mov r0, #0
                    ctx.R0 = 0u;
                    // mov r10, r0
                    ctx.R10 = ctx.R0;
                    // add r1, r2, #1
                    ctx.R1 = ctx.R2 + 1u;
                    // str r1, [sp, #84]
                    Write32(ctx.R13 + 84u, ctx.R1);
                    // lsl r0, r2, #3
                    ctx.R0 = ctx.R2 << 3;
                    // add r0, r0, r2
                    ctx.R0 += ctx.R2;
                    // lsl r0, r0, #2
                    ctx.R0 = ctx.R0 << 2;
                    // mov r1, sp
                    ctx.R1 = ctx.R13;
                    // ldr r2, =0x080f6430
                    ctx.R2 = 0x080f6430u;
                    // add r7, r0, r2
                    ctx.R7 = ctx.R0 + ctx.R2;
                    // Stops at the first entry that is not greater than the remaining value, using
                    // a signed compare. r10 then selects sp[r10], the glyph for 9-r10. If all nine
                    // entries are greater, the loop ends with r10 = 9 and nothing is drawn.
                    while (true)
                    {
                        Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                        if (Cycles >= NextEvent) { HandleEvents(ctx); }
                        // ldr r0, [r7, #0]
                        ctx.R0 = Word(ctx.R7, 1117274776u);
                        // ldr r3, [sp, #72]
                        ctx.R3 = Word(ctx.R13 + 72u, 3694255153u);
                        // cmp r0, r3
                        ctx.N = ((int)ctx.R0 - (int)ctx.R3) < 0; ctx.Z = ctx.R0 == ctx.R3; ctx.V = (int)((ctx.R0 ^ ctx.R3) & (ctx.R0 ^ (ctx.R0 - ctx.R3))) < 0;
                        // bgt
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Draws the chosen glyph with the same row split and OR as the label
                            // path. The shift count sits in ip because r1 is also used to build
                            // the row halves.
                            Cycles += 1 + ROMFetch(7, 0, 1, 0, 1);
                            // ldr r4, [r1, #0]
                            ctx.R4 = Word(ctx.R1, 538451992u);
                            // mov r2, r8
                            ctx.R2 = ctx.R8;
                            // mov r0, #24
                            ctx.R0 = 24u;
                            // add r0, r0, r5
                            ctx.R0 = ctx.R0 + ctx.R5;
                            // mov r9, r0
                            ctx.R9 = ctx.R0;
                            // mov r1, #32
                            ctx.R1 = 32u;
                            // sub r1, r1, r5
                            ctx.R1 = ctx.R1 - ctx.R5;
                            // mov ip, r1
                            ctx.R12 = ctx.R1;
                            // mov r6, #7
                            ctx.R6 = 7u;
                            while (true)
                            {
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                if (Cycles >= NextEvent) { HandleEvents(ctx); }
                                // cmp r5, #0
                                ctx.Z = ctx.R5 == 0u;
                                // bne
                                if (!ctx.Z)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    Cycles += 3 + ROMFetch(1, 0, 2, 0, 3);
                                    // ldr r0, [r4, #0]
                                    ctx.R0 = Word(ctx.R4, 1180780129u);
                                    // mov r3, r0
                                    ctx.R3 = ctx.R0 + 0u;
                                    ctx.C = ctx.R3 < ctx.R0;
                                    // mov r1, ip
                                    ctx.R1 = ctx.R12;
                                    // lsr r3, r1
                                    ctx.R3 = LSR(ctx.R3, ctx.R1 & 255u);
                                    // mov r1, r0
                                    ctx.R1 = ctx.R0 + 0u;
                                    ctx.C = ctx.R1 < ctx.R0;
                                    // lsl r1, r5
                                    ctx.R1 = LSL(ctx.R1, ctx.R5 & 255u);
                                }
                                else
                                {
                                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                    // mov r3, #0
                                    ctx.R3 = 0u;
                                    // ldr r1, [r4, #0]
                                    ctx.R1 = Word(ctx.R4, 0u);
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                // Setting sp+80 marks that a digit has been drawn, so a later
                                // place with no fitting entry draws base+4 instead of nothing.
                                Cycles += 2 + ROMFetch(4, 3, 4, 1, 1);
                                // add r4, #4
                                ctx.R4 = ctx.R4 + 4u;
                                // ldr r0, [r2, #0]
                                ctx.R0 = Word(ctx.R2, 1611685904u);
                                // orr r0, r1
                                ctx.R0 = ctx.R0 | ctx.R1;
                                // str r0, [r2, #0]
                                Write32(ctx.R2 + 0u, ctx.R0);
                                // ldr r0, [r2, #32]
                                ctx.R0 = Word(ctx.R2 + 32u, 1645240848u);
                                // orr r0, r3
                                ctx.R0 = ctx.R0 | ctx.R3;
                                // str r0, [r2, #32]
                                Write32(ctx.R2 + 32u, ctx.R0);
                                // add r2, #4
                                ctx.R2 = ctx.R2 + 4u;
                                // mov r3, #1
                                ctx.R3 = 1u;
                                // str r3, [sp, #80]
                                Write32(ctx.R13 + 80u, ctx.R3);
                                // sub r6, #1
                                ctx.R6 = ctx.R6 - 1u;
                                // cmp r6, #0
                                ctx.N = (int)ctx.R6 < 0; ctx.V = (int)((ctx.R6 ^ 0u) & (ctx.R6 ^ (ctx.R6 - 0u))) < 0;
                                // bge
                                if (ctx.N != ctx.V) { break; }
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // mov r5, r9
                            ctx.R5 = ctx.R9;
                            // cmp r5, #31
                            ctx.N = (int)(ctx.R5 - 31u) < 0; ctx.Z = ctx.R5 == 31u; ctx.V = (int)((ctx.R5 ^ 31u) & (ctx.R5 ^ (ctx.R5 - 31u))) < 0;
                            // ble
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                // sub r5, #32
                                ctx.R5 = ctx.R5 - 32u;
                                // mov r0, #32
                                ctx.R0 = 32u;
                                // add r8, r0
                                ctx.R8 = ctx.R8 + ctx.R0;
                            }
                            // Exactly one table entry is subtracted per place, and the glyph count
                            // at sp+76 grows by one.
                            Cycles += 3 + ROMFetch(0, 2, 3, 2, 1);
                            // ldr r0, [r7, #0]
                            ctx.R0 = Word(ctx.R7, 436804105u);
                            // ldr r1, [sp, #72]
                            ctx.R1 = Word(ctx.R13 + 72u, 2433913106u);
                            // sub r1, r1, r0
                            ctx.R1 = ctx.R1 - ctx.R0;
                            // str r1, [sp, #72]
                            Write32(ctx.R13 + 72u, ctx.R1);
                            // ldr r2, [sp, #76]
                            ctx.R2 = Word(ctx.R13 + 76u, 2450756115u);
                            // add r2, #1
                            ctx.R2 = ctx.R2 + 1u;
                            // str r2, [sp, #76]
                            Write32(ctx.R13 + 76u, ctx.R2);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // b
                            break;
                        }
                        Cycles += ROMFetch(7, 0, 0, 0, 0);
                        // add r1, r1, #4
                        ctx.R1 = ctx.R1 + 4u;
                        // add r7, r7, #4
                        ctx.R7 = ctx.R7 + 4u;
                        // mov r3, #1
                        ctx.R3 = 1u;
                        // add r10, r3
                        ctx.R10 = ctx.R10 + ctx.R3;
                        // mov r0, r10
                        ctx.R0 = ctx.R10;
                        // cmp r0, #8
                        ctx.N = (int)(ctx.R0 - 8u) < 0; ctx.Z = ctx.R0 == 8u; ctx.V = (int)((ctx.R0 ^ 8u) & (ctx.R0 ^ (ctx.R0 - 8u))) < 0;
                        // ble
                        if (!ctx.Z && ctx.N == ctx.V) { break; }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    // r10 = 9 means no entry fitted. Until some digit has been drawn (sp+80 still
                    // 0), such a place adds no glyph and does not advance r5. This is how leading
                    // positions are dropped.
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // mov r1, r10
                    ctx.R1 = ctx.R10;
                    // cmp r1, #9
                    ctx.Z = ctx.R1 == 9u;
                    // bne
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // ldr r2, [sp, #80]
                        ctx.R2 = Word(ctx.R13 + 80u, 3492466730u);
                        // cmp r2, #0
                        ctx.Z = ctx.R2 == 0u;
                        // beq
                        if (ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Draws the glyph at base+4, the one the final step uses for remaining
                            // value 0. It also counts it and advances the bit offset the same way
                            // a found digit does.
                            Cycles += 3 + ROMFetch(8, 1, 1, 2, 1);
                            // ldr r3, =0x0202ec9c
                            ctx.R3 = 0x0202ec9cu;
                            // ldr r0, [r3, #0]
                            ctx.R0 = Word(ctx.R3, 486808836u);
                            // ldr r0, [r0, #4]
                            ctx.R0 = Word(ctx.R0 + 4u, 1178748482u);
                            // add r4, r0, #4
                            ctx.R4 = ctx.R0 + 4u;
                            // mov r2, r8
                            ctx.R2 = ctx.R8;
                            // mov r0, #24
                            ctx.R0 = 24u;
                            // add r0, r0, r5
                            ctx.R0 = ctx.R0 + ctx.R5;
                            // mov r9, r0
                            ctx.R9 = ctx.R0;
                            // mov r1, #32
                            ctx.R1 = 32u;
                            // sub r7, r1, r5
                            ctx.R7 = ctx.R1 - ctx.R5;
                            // mov r6, #7
                            ctx.R6 = 7u;
                            while (true)
                            {
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                if (Cycles >= NextEvent) { HandleEvents(ctx); }
                                // cmp r5, #0
                                ctx.Z = ctx.R5 == 0u;
                                // bne
                                if (!ctx.Z)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    Cycles += 3 + ROMFetch(0, 0, 2, 0, 3);
                                    // ldr r0, [r4, #0]
                                    ctx.R0 = Word(ctx.R4, 1090207995u);
                                    // mov r3, r0
                                    ctx.R3 = ctx.R0 + 0u;
                                    ctx.C = ctx.R3 < ctx.R0;
                                    // lsr r3, r7
                                    ctx.R3 = LSR(ctx.R3, ctx.R7 & 255u);
                                    // mov r1, r0
                                    ctx.R1 = ctx.R0 + 0u;
                                    ctx.C = ctx.R1 < ctx.R0;
                                    // lsl r1, r5
                                    ctx.R1 = LSL(ctx.R1, ctx.R5 & 255u);
                                }
                                else
                                {
                                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                                    // mov r3, #0
                                    ctx.R3 = 0u;
                                    // ldr r1, [r4, #0]
                                    ctx.R1 = Word(ctx.R4, 3969707164u);
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                Cycles += 2 + ROMFetch(4, 2, 3, 1, 1);
                                // add r4, #4
                                ctx.R4 = ctx.R4 + 4u;
                                // ldr r0, [r2, #0]
                                ctx.R0 = Word(ctx.R2, 1611685904u);
                                // orr r0, r1
                                ctx.R0 = ctx.R0 | ctx.R1;
                                // str r0, [r2, #0]
                                Write32(ctx.R2 + 0u, ctx.R0);
                                // ldr r0, [r2, #32]
                                ctx.R0 = Word(ctx.R2 + 32u, 1645240848u);
                                // orr r0, r3
                                ctx.R0 = ctx.R0 | ctx.R3;
                                // str r0, [r2, #32]
                                Write32(ctx.R2 + 32u, ctx.R0);
                                // add r2, #4
                                ctx.R2 = ctx.R2 + 4u;
                                // sub r6, #1
                                ctx.R6 = ctx.R6 - 1u;
                                // cmp r6, #0
                                ctx.N = (int)ctx.R6 < 0; ctx.V = (int)((ctx.R6 ^ 0u) & (ctx.R6 ^ (ctx.R6 - 0u))) < 0;
                                // bge
                                if (ctx.N != ctx.V) { break; }
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // mov r5, r9
                            ctx.R5 = ctx.R9;
                            // cmp r5, #31
                            ctx.N = (int)(ctx.R5 - 31u) < 0; ctx.Z = ctx.R5 == 31u; ctx.V = (int)((ctx.R5 ^ 31u) & (ctx.R5 ^ (ctx.R5 - 31u))) < 0;
                            // ble
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                // sub r5, #32
                                ctx.R5 = ctx.R5 - 32u;
                                // mov r2, #32
                                ctx.R2 = 32u;
                                // add r8, r2
                                ctx.R8 = ctx.R8 + ctx.R2;
                            }
                            Cycles += 1 + ROMFetch(0, 1, 1, 0, 1);
                            // ldr r3, [sp, #76]
                            ctx.R3 = Word(ctx.R13 + 76u, 2467533587u);
                            // add r3, #1
                            ctx.R3 = ctx.R3 + 1u;
                            // str r3, [sp, #76]
                            Write32(ctx.R13 + 76u, ctx.R3);
                        }
                    }
                    // Exits once index+1 exceeds 1, after exactly two places.
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // ldr r2, [sp, #84]
                    ctx.R2 = Word(ctx.R13 + 84u, 3716472196u);
                    // cmp r2, #1
                    ctx.N = (int)(ctx.R2 - 1u) < 0; ctx.Z = ctx.R2 == 1u; ctx.V = (int)((ctx.R2 ^ 1u) & (ctx.R2 ^ (ctx.R2 - 1u))) < 0;
                    // ble
                    if (!ctx.Z && ctx.N == ctx.V) { break; }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // The last position uses the remaining value directly as the glyph index, base +
                // 32*value + 4. It is always drawn. Its count, sp+76 plus 1, is held in r8 because
                // r3 now carries the tile pointer.
                Cycles += 5 + ROMFetch(7, 1, 3, 2, 3);
                // ldr r0, =0x0202ec9c
                ctx.R0 = 0x0202ec9cu;
                // ldr r1, [r0, #0]
                ctx.R1 = Word(ctx.R0, 22020432u);
                // ldr r2, [sp, #72]
                ctx.R2 = Word(ctx.R13 + 72u, 805580804u);
                // lsl r0, r2, #5
                ctx.R0 = ctx.R2 << 5;
                // add r0, r0, #4
                ctx.R0 += 4u;
                // ldr r1, [r1, #4]
                ctx.R1 = Word(ctx.R1 + 4u, 1178814019u);
                // add r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // mov r3, r8
                ctx.R3 = ctx.R8;
                // ldr r0, [sp, #76]
                ctx.R0 = Word(ctx.R13 + 76u, 1182811776u);
                // add r0, #1
                ctx.R0 = ctx.R0 + 1u;
                // mov r8, r0
                ctx.R8 = ctx.R0;
                // mov r0, #32
                ctx.R0 = 32u;
                // sub r7, r0, r5
                ctx.R7 = ctx.R0 - ctx.R5;
                // mov r6, #7
                ctx.R6 = 7u;
                // Same row split and OR as above, at whatever bit offset the earlier glyphs left.
                // When both places were drawn, this starts at bit 8 of tile 2 and spills into tile
                // 3.
                while (true)
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) { HandleEvents(ctx); }
                    // cmp r5, #0
                    ctx.Z = ctx.R5 == 0u;
                    // bne
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 3 + ROMFetch(0, 0, 2, 0, 3);
                        // ldr r0, [r1, #0]
                        ctx.R0 = Word(ctx.R1, 1090273532u);
                        // mov r4, r0
                        ctx.R4 = ctx.R0 + 0u;
                        ctx.C = ctx.R4 < ctx.R0;
                        // lsr r4, r7
                        ctx.R4 = LSR(ctx.R4, ctx.R7 & 255u);
                        // mov r2, r0
                        ctx.R2 = ctx.R0 + 0u;
                        ctx.C = ctx.R2 < ctx.R0;
                        // lsl r2, r5
                        ctx.R2 = LSL(ctx.R2, ctx.R5 & 255u);
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // mov r4, #0
                        ctx.R4 = 0u;
                        // ldr r2, [r1, #0]
                        ctx.R2 = Word(ctx.R1, 0u);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    Cycles += 2 + ROMFetch(4, 2, 3, 1, 1);
                    // add r1, #4
                    ctx.R1 = ctx.R1 + 4u;
                    // ldr r0, [r3, #0]
                    ctx.R0 = Word(ctx.R3, 1612210200u);
                    // orr r0, r2
                    ctx.R0 = ctx.R0 | ctx.R2;
                    // str r0, [r3, #0]
                    Write32(ctx.R3 + 0u, ctx.R0);
                    // ldr r0, [r3, #32]
                    ctx.R0 = Word(ctx.R3 + 32u, 1645765144u);
                    // orr r0, r4
                    ctx.R0 = ctx.R0 | ctx.R4;
                    // str r0, [r3, #32]
                    Write32(ctx.R3 + 32u, ctx.R0);
                    // add r3, #4
                    ctx.R3 = ctx.R3 + 4u;
                    // sub r6, #1
                    ctx.R6 = ctx.R6 - 1u;
                    // cmp r6, #0
                    ctx.N = (int)ctx.R6 < 0; ctx.V = (int)((ctx.R6 ^ 0u) & (ctx.R6 ^ (ctx.R6 - 0u))) < 0;
                    // bge
                    if (ctx.N != ctx.V) { break; }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // The glyph count becomes the return value. It is 2 with only the leading glyph
                // and last digit, and 4 with both places drawn.
                Cycles += ROMFetch(1, 1, 1, 0, 0);
                // mov r1, r8
                ctx.R1 = ctx.R8;
                // str r1, [sp, #76]
                Write32(ctx.R13 + 76u, ctx.R1);
                // add r0, r1, #0
                ctx.R0 = ctx.R1 + 0u;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = ctx.R0 < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            }
            // Frees the 88-byte frame before popping, so the pops read the saved registers in the
            // order they were pushed.
            Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            // add sp, sp, #88
            ctx.R13 += 88u;
            // pop {r3-r5}
            {
                var ___addr = ctx.R13;
                ctx.R3 = Read32(___addr + 0u, 1184974497u);
                ctx.R4 = Read32(___addr + 4u, 1184974497u);
                ctx.R5 = Read32(___addr + 8u, 1184974497u);
                Cycles -= SequentialSaving(___addr, 3);
                ctx.R13 = ___addr + 12u;
            }
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // mov r9, r4
            ctx.R9 = ctx.R4;
            // mov r10, r5
            ctx.R10 = ctx.R5;
            // pop {r4-r7}
            {
                var ___addr = ctx.R13;
                ctx.R4 = Read32(___addr + 0u, 1191724808u);
                ctx.R5 = Read32(___addr + 4u, 1191724808u);
                ctx.R6 = Read32(___addr + 8u, 1191724808u);
                ctx.R7 = Read32(___addr + 12u, 1191724808u);
                Cycles -= SequentialSaving(___addr, 4);
                ctx.R13 = ___addr + 16u;
            }
            // pop {r1}
            {
                // The saved return address is popped into r1 and left there.
                var ___addr = ctx.R13;
                ctx.R1 = Read32(___addr + 0u, 0u);
                ctx.R13 = ___addr + 4u;
            }
            // bx r1
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            // A match returns normally. Otherwise, a target inside this routine, 0x0803ef92 up to
            // but not including 0x0803f27a, throws JumpError. Unsigned wraparound keeps lower
            // addresses out of that test. Every other target is dispatched through IndirectJump.
            if ((ctx.R1 & ~1u) != _returnAddress)
            {
                if ((ctx.R1 & ~1u) - 0x0803ef92u < 0x2E8u) throw JumpError("sub_803EF90", 0x0803f278u, ctx.R1);
                IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
