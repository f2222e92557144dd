/*
 * Runs two Thumb routines on the emulated CPU state in ctx. Each writes window-frame tile entries
 * into a tilemap in emulated memory and charges every step to the shared Cycles counter. Both take
 * a structure pointer in r0, a column in r1, a row in r2, a fourth value in r3 and a tilemap base
 * on the stack. They reject rows outside 0..28 and style words (offset 12 of the structure) above
 * 7. They then read a ROM jump table indexed by style, switch on the loaded target and store one
 * or two halfwords, the second 0x800 bytes past the first. Every path ends in the same
 * pop-and-return epilogue.
 */
using System;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Writes the left-border tile for one row: r6 holds the structure, r4 the column, r5
            /// the value from r3 that picks the top, bottom or middle variant, and r3 the tilemap
            /// base read from the stack.
            /// </summary>
            public static void PutWindowLeftBorderTilemap(RecompContext ctx) { uint ____saved_lr = ctx.R14 & ~1u; // save LR before prologue overwrites it
                // Pending scheduler events are serviced only here at entry, once the entry cost
                // pushes Cycles to NextEvent; later steps only add cycles.
                Cycles += 1 + ROMFetch(3, 1, 2, 0, 1); if (Cycles >= NextEvent) HandleEvents(ctx);
                // Pushes r4, r5, r6 and LR at offsets 0, 4, 8 and 12 of the new stack frame; the
                // epilogue at L7 reads them back from the same offsets, so the two must change
                // together.
                ctx.R13 = ctx.R13 - 16; Write32(ctx.R13, ctx.R4); Write32(ctx.R13 + 4, ctx.R5); Write32(ctx.R13 + 8, ctx.R6); Write32(ctx.R13 + 12, ctx.R14);
                Cycles -= SequentialSaving(ctx.R13, 4);
            // mov r6,r0
            ctx.R6 = ctx.R0;
            // mov r4,r1
            ctx.R4 = ctx.R1;
            // mov r5,r3
            ctx.R5 = ctx.R3;
            // ldr r3,[sp,#0x10]
            ctx.R3 = Word(ctx.R13 + 16U, 0xDC6FDC6FU);
            // cmp r2,#0x1C
            {
                // Signed compare of the row with 28: bgt below skips drawing for row 29 and up,
                // and the later blt skips negative rows, so only rows 0..28 are drawn.
                uint ____a = ctx.R2;
                uint ____b = 28U;
                uint ____r = ____a - ____b;
                ctx.N = (int)____r < 0;
                ctx.Z = ____r == 0;
                ctx.C = ____a >= ____b;
                ctx.V = (int)((____a ^ ____b) & (____a ^ ____r)) < 0;
            }
            // bgt
            if (!ctx.Z && ctx.N == ctx.V)
            {
                // Out-of-range rows only pay the taken-branch fetch and then fall out of the
                // nested blocks to the L7 epilogue without writing anything.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // cmp r2,#0
            {
                // Rows that arrive as negative signed values, for example 0xFFFFFFFF (-1), set N
                // without V, so blt is taken.
                uint ____a = ctx.R2;
                uint ____b = 0U;
                uint ____r = ____a - ____b;
                ctx.N = (int)____r < 0;
                ctx.Z = ____r == 0;
                ctx.C = ____a >= ____b;
                ctx.V = (int)((____a ^ ____b) & (____a ^ ____r)) < 0;
            }
            // blt
            if (ctx.N != ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // ldr r0,[r6,#0xC]
            ctx.R0 = Word(ctx.R6 + 12U, 0xD86AD86AU);
            // cmp r0,#7
            {
                // bhi tests C && !Z, an unsigned greater-than, so any style word above 7,
                // including values that would be negative if signed, skips the table lookup.
                uint ____a = ctx.R0;
                uint ____b = 7U;
                uint ____r = ____a - ____b;
                ctx.N = (int)____r < 0;
                ctx.Z = ____r == 0;
                ctx.C = ____a >= ____b;
                ctx.V = (int)((____a ^ ____b) & (____a ^ ____r)) < 0;
            }
            // bhi
            if (ctx.C && !ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The style picks a 4-byte entry in the jump table at 0x080069F4: style 3 gives 3
                // << 2 = 12, so the entry read is at 0x08006A00.
                Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                // lsl r0,r0,#2
                ctx.R0 = ctx.R0 << 2;
                // ldr r1,[pc,#16]
                ctx.R1 = 0x080069F4U;
            {
                uint ____a = ctx.R0;
                uint ____b = ctx.R1;
                uint ____r = ____a + ____b;
                ctx.N = (int)____r < 0;
                ctx.Z = ____r == 0;
                ctx.C = ____r < ____a;
                ctx.V = (int)((____a ^ ____r) & (____b ^ ____r)) < 0;
                ctx.R0 = ____r;
            }
            // This loads the handler address stored in the table; the switch below maps it onto
            // one of the labels in this method.
            ctx.R0 = Word(ctx.R0, 0U); // ldr r0,[r0,#0]
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The Thumb bit is masked off before matching, and a table entry that matches no
                // case throws SwitchError instead of jumping somewhere unknown.
                switch ((ctx.R0 & ~1u))
                {
                    case 0x08006A14:
                        goto L0;
                    case 0x08006A60:
                        goto L1;
                    case 0x08006A7C:
                        goto L2;
                    case 0x08006A9C:
                        goto L4;
                    case 0x08006AAC:
                        goto L5;
                    case 0x08006ABA:
                        goto L7;
                default: throw SwitchError("PutWindowLeftBorderTilemap", 0x080069ECU, ctx.R0);
                }
                // Chooses by r5: zero takes the first block, a value equal to the halfword at r6+6
                // minus 1 takes the second, and anything else falls through into L1.
                L0:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // cmp r5,#0
                ctx.Z = ctx.R5 == 0;
                // bne
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                // Both stores of this variant are charged here in one go, since this path ends at
                // L3.
                Cycles += 1 + ROMFetch(9, 2, 2, 0, 1);
                // lsl r1,r4,#1
                ctx.R1 = ctx.R4 << 1;
                // lsl r0,r2,#6
                ctx.R0 = ctx.R2 << 6;
                // Entry address = base + row*64 + column*2, so rows are 32 halfwords apart: row 3,
                // column 5 gives base + 192 + 10 = base + 202.
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R1 = ctx.R1 + ctx.R0;
                // 0xF297 goes to the entry itself; adding 0x44 gives 0xF2DB, which L3 stores 0x800
                // bytes further on.
                ctx.R2 = 0xF297U;
                // mov r0,r2
                ctx.R0 = ctx.R2;
                // strh r0,[r1,#0]
                Write16(ctx.R1, (ushort)ctx.R0);
                // mov r0,#0x80
                ctx.R0 = 0x80U;
                // lsl r0,r0,#4
                ctx.R0 = ctx.R0 << 4;
                // add r1,r1,r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // add r2,#0x44
                ctx.R2 = ctx.R2 + 0x44U;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // L3 performs the second store through r1, which already points 0x800 bytes
                    // past the first entry.
                    goto L3;
                }
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                // mov r1,#6
                ctx.R1 = 6U;
                // ldrsh r0,[r6,r1]
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0x42854285U);
                // sub r0,#1
                ctx.R0 = ctx.R0 - 1U;
                // The halfword at r6+6 is read sign-extended and reduced by 1: a value of 20 makes
                // r5 = 19 the match. Only Z is set here, and it alone drives the bne.
                ctx.Z = ctx.R5 == ctx.R0;
                // bne
                if (!ctx.Z)
                {
                    // Without a match control leaves this if and runs straight into the L1 code,
                    // so middle values get the L1 tiles.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                Cycles += 2 + ROMFetch(8, 3, 3, 0, 2);
                // lsl r1,r4,#1
                ctx.R1 = ctx.R4 << 1;
                // lsl r0,r2,#6
                ctx.R0 = ctx.R2 << 6;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R1 = ctx.R1 + ctx.R0;
                // The matching variant stores 0xFA97 at the entry and sets r2 directly to 0xF2DB
                // for the second store.
                ctx.R2 = 0xFA97U;
                // mov r0,r2
                ctx.R0 = ctx.R2;
                // strh r0,[r1,#0]
                Write16(ctx.R1, (ushort)ctx.R0);
                // mov r0,#0x80
                ctx.R0 = 0x80U;
                // lsl r0,r0,#4
                ctx.R0 = ctx.R0 << 4;
                // add r1,r1,r0
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = 0xF2DBU;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                // L1 stores 0xF2DA and then 0xF2DA + 1 = 0xF2DB; both the middle case of L0 and
                // style entries that point here reach this code.
                L1:
                Cycles += 1 + ROMFetch(9, 2, 2, 0, 1);
                // lsl r1,r4,#1
                ctx.R1 = ctx.R4 << 1;
                // lsl r0,r2,#6
                ctx.R0 = ctx.R2 << 6;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = 0xF2DAU;
                // mov r0,r2
                ctx.R0 = ctx.R2;
                // strh r0,[r1,#0]
                Write16(ctx.R1, (ushort)ctx.R0);
                // mov r0,#0x80
                ctx.R0 = 0x80U;
                // lsl r0,r0,#4
                ctx.R0 = ctx.R0 << 4;
                // add r1,r1,r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // add r2,r2,#1
                ctx.R2 = ctx.R2 + 1U;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L3;
                // L2 stores 0xF2EA at the entry, and subtracting 0xF leaves 0xF2DB for the second
                // store.
                L2:
                Cycles += 1 + ROMFetch(8, 2, 2, 0, 1);
                // lsl r1,r4,#1
                ctx.R1 = ctx.R4 << 1;
                // lsl r0,r2,#6
                ctx.R0 = ctx.R2 << 6;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = 0xF2EAU;
                // mov r0,r2
                ctx.R0 = ctx.R2;
                // strh r0,[r1,#0]
                Write16(ctx.R1, (ushort)ctx.R0);
                // mov r0,#0x80
                ctx.R0 = 0x80U;
                // lsl r0,r0,#4
                ctx.R0 = ctx.R0 << 4;
                // add r1,r1,r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // sub r2,#0xF
                ctx.R2 = ctx.R2 - 0xFU;
                // Shared tail for L0, L1 and L2: r2 is copied to r0 with flags set, then stored as
                // a halfword at r1, so only its low 16 bits land in memory.
                L3:
                Cycles += ROMFetch(1, 1, 1, 0, 0);
            {
                uint ____a = ctx.R2;
                uint ____b = 0U;
                uint ____r = ____a + ____b;
                ctx.N = (int)____r < 0;
                ctx.Z = ____r == 0;
                ctx.C = ____r < ____a;
                ctx.V = (int)((____a ^ ____r) & (____b ^ ____r)) < 0;
                ctx.R0 = ____r;
            }
            Write16(ctx.R1, (ushort)ctx.R0); // strh r0,[r1,#0]
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L7;
                // L4 makes a single store of 0xF2DE at the entry, with no write at +0x800; here r0
                // holds the address and r1 the value, the reverse of L0 to L3.
                L4:
                Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                // lsl r0,r4,#1
                ctx.R0 = ctx.R4 << 1;
                // lsl r1,r2,#6
                ctx.R1 = ctx.R2 << 6;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0xF2DEU;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L6;
                // L5 has the same layout as L4 but stores 0xF2B6, and it falls directly into the
                // shared store at L6.
                L5:
                Cycles += 1 + ROMFetch(5, 1, 0, 0, 1);
                // lsl r0,r4,#1
                ctx.R0 = ctx.R4 << 1;
                // lsl r1,r2,#6
                ctx.R1 = ctx.R2 << 6;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0xF2B6U;
                // Shared store for L4 and L5: r2 is copied into r1 with flags set and written as a
                // halfword to the address in r0.
                L6:
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                uint ____a = ctx.R2;
                uint ____b = 0U;
                uint ____r = ____a + ____b;
                ctx.N = (int)____r < 0;
                ctx.Z = ____r == 0;
                ctx.C = ____r < ____a;
                ctx.V = (int)((____a ^ ____r) & (____b ^ ____r)) < 0;
                ctx.R1 = ____r;
            }
            Write16(ctx.R0, (ushort)ctx.R1); // strh r1,[r0,#0]
            }
            }
            }
            // Every path reaches here, including the skipped rows and styles and the table entry
            // 0x08006ABA, which draws nothing.
            L7:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); uint _lrv = ctx.R13;
            // r4, r5 and r6 come back from offsets 0, 4 and 8; the saved LR at offset 12 is then
            // popped into r0 and used as the return target.
            ctx.R4 = Read32(_lrv, 0x47004700U);
            ctx.R5 = Read32(_lrv + 4, 0x47004700U);
            ctx.R6 = Read32(_lrv + 8, 0x47004700U);
            Cycles -= SequentialSaving(_lrv, 3); ctx.R13 = _lrv + 0xC;
            {
                uint _loap = ctx.R13;
                {
                    uint addr = _loap;
                    ctx.R0 = Read32(addr, 0xF2B6F2B6U); // ldr r0,[sp],#4
                }
                ctx.R13 = _loap + 4;
            }
                uint _target = ctx.R0;
                Cycles += JumpCycles(_target, (_target & 1u) != 0);
                // A target equal to the caller's LR is a plain return to the C# caller. A target
                // inside this routine's own range (0x080069CE up to 0xF6 bytes on) throws
                // JumpError, and any other address is handed to IndirectJump.
                if ((_target & ~1u) != ____saved_lr) { if ((_target & ~1u) - 0x080069CEU < 0xF6U) throw JumpError("PutWindowLeftBorderTilemap", 0x08006ABEU, _target); IndirectJump(ctx, _target); }
            }
            /// <summary>
            /// Writes the fill tile for one row. r3 supplies the tile bits that get 0xF000 ORed in,
            /// and the tilemap base is read from the stack into r5; r1 is kept in r4 and the
            /// structure is read through r0 directly.
            /// </summary>
            public static void PutWindowFillTilemap(RecompContext ctx) { uint ____saved_lr = ctx.R14 & ~1u; // save LR before prologue overwrites it
                // Pending scheduler events are serviced only at entry; the push below saves only
                // r4, r5 and LR, at offsets 0, 4 and 8.
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1); if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R13 = ctx.R13 - 12; Write32(ctx.R13, ctx.R4); Write32(ctx.R13 + 4, ctx.R5); Write32(ctx.R13 + 8, ctx.R14);
                Cycles -= SequentialSaving(ctx.R13, 3);
            // mov r4,r1
            ctx.R4 = ctx.R1;
            // ldr r5,[sp,#0xC]
            ctx.R5 = Word(ctx.R13 + 12U, 0xDC4ADC4AU);
            // cmp r2,#0x1C
            {
                // Same row limits as the border routine: rows above 28 or below 0 skip straight to
                // the L4 epilogue.
                uint ____a = ctx.R2;
                uint ____b = 28U;
                uint ____r = ____a - ____b;
                ctx.N = (int)____r < 0;
                ctx.Z = ____r == 0;
                ctx.C = ____a >= ____b;
                ctx.V = (int)((____a ^ ____b) & (____a ^ ____r)) < 0;
            }
            // bgt
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // cmp r2,#0
            {
                uint ____a = ctx.R2;
                uint ____b = 0U;
                uint ____r = ____a - ____b;
                ctx.N = (int)____r < 0;
                ctx.Z = ____r == 0;
                ctx.C = ____a >= ____b;
                ctx.V = (int)((____a ^ ____b) & (____a ^ ____r)) < 0;
            }
            // blt
            if (ctx.N != ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // ldr r0,[r0,#0xC]
            ctx.R0 = Word(ctx.R0 + 12U, 0xD845D845U);
            // cmp r0,#7
            {
                // The style word sits at offset 12 of the structure in r0; styles above 7 unsigned
                // skip drawing.
                uint ____a = ctx.R0;
                uint ____b = 7U;
                uint ____r = ____a - ____b;
                ctx.N = (int)____r < 0;
                ctx.Z = ____r == 0;
                ctx.C = ____a >= ____b;
                ctx.V = (int)((____a ^ ____b) & (____a ^ ____r)) < 0;
            }
            // bhi
            if (ctx.C && !ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                // lsl r0,r0,#2
                ctx.R0 = ctx.R0 << 2;
                // ldr r1,[pc,#16]
                ctx.R1 = 0x08006AE8U;
            // Style selects a 4-byte entry in the table at 0x08006AE8, for example style 2 reads
            // 0x08006AF0.
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Word(ctx.R0, 0U); // ldr r0,[r0,#0]
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Styles whose entry is 0x08006B64 draw nothing.
                switch ((ctx.R0 & ~1u))
                {
                    case 0x08006B08:
                        goto L0;
                    case 0x08006B2C:
                        goto L1;
                    case 0x08006B54:
                        goto L3;
                    case 0x08006B64:
                        goto L4;
                default: throw SwitchError("PutWindowFillTilemap", 0x08006AE0U, ctx.R0);
                }
                L0:
                Cycles += 2 + ROMFetch(9, 3, 3, 0, 2);
                // lsl r1,r4,#1
                ctx.R1 = ctx.R4 << 1;
                // lsl r0,r2,#6
                ctx.R0 = ctx.R2 << 6;
                // Same addressing as the border routine, but the base is r5 here: base + row*64 +
                // column*2.
                ctx.R0 = ctx.R0 + ctx.R5;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = 0xFFFFF000U;
                ctx.R0 = ctx.R2;
                // ORing with 0xFFFFF000 sets bits 12 and up of r3, and Write16 keeps the low half:
                // r3 = 0x0012 stores 0xF012.
                ctx.R3 = ctx.R3 | ctx.R0;
                // strh r3,[r1,#0]
                Write16(ctx.R1, (ushort)ctx.R3);
                // mov r0,#0x80
                ctx.R0 = 0x80U;
                // lsl r0,r0,#4
                ctx.R0 = ctx.R0 << 4;
                // add r1,r1,r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // L0 then stores 0xF278 0x800 bytes after the entry, through the shared store at
                // L2.
                ctx.R2 = 0xF278U;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L2;
                // L1 repeats the L0 first store with the same r3 | 0xF000 value, then stores
                // 0xF2DB at +0x800.
                L1:
                Cycles += 2 + ROMFetch(9, 3, 2, 0, 2);
                // lsl r1,r4,#1
                ctx.R1 = ctx.R4 << 1;
                // lsl r0,r2,#6
                ctx.R0 = ctx.R2 << 6;
                ctx.R0 = ctx.R0 + ctx.R5;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = 0xFFFFF000U;
                ctx.R0 = ctx.R2;
                ctx.R3 = ctx.R3 | ctx.R0;
                // strh r3,[r1,#0]
                Write16(ctx.R1, (ushort)ctx.R3);
                // mov r0,#0x80
                ctx.R0 = 0x80U;
                // lsl r0,r0,#4
                ctx.R0 = ctx.R0 << 4;
                // add r1,r1,r0
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = 0xF2DBU;
                // Shared second store for L0 and L1: r2 is copied to r0 with flags set and its low
                // halfword is written at r1.
                L2:
                Cycles += ROMFetch(1, 1, 1, 0, 0);
            {
                uint ____a = ctx.R2;
                uint ____b = 0U;
                uint ____r = ____a + ____b;
                ctx.N = (int)____r < 0;
                ctx.Z = ____r == 0;
                ctx.C = ____r < ____a;
                ctx.V = (int)((____a ^ ____r) & (____b ^ ____r)) < 0;
                ctx.R0 = ____r;
            }
            Write16(ctx.R1, (ushort)ctx.R0); // strh r0,[r1,#0]
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L4;
                // L3 makes only the single r3 | 0xF000 store at the entry, with nothing written at
                // +0x800; N and Z come from the OR result.
                L3:
                Cycles += 1 + ROMFetch(6, 2, 1, 0, 1);
                // lsl r0,r4,#1
                ctx.R0 = ctx.R4 << 1;
                // lsl r1,r2,#6
                ctx.R1 = ctx.R2 << 6;
                ctx.R1 = ctx.R1 + ctx.R5;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0xFFFFF000U;
            {
                uint ____a = ctx.R2;
                uint ____b = 0U;
                uint ____r = ____a + ____b;
                ctx.C = ____r < ____a;
                ctx.V = (int)((____a ^ ____r) & (____b ^ ____r)) < 0;
                ctx.R1 = ____r;
            }
            {
                uint ____r = ctx.R3 | ctx.R1;
                ctx.N = (int)____r < 0;
                ctx.Z = ____r == 0;
                ctx.R3 = ____r;
            }
                // strh r3,[r0,#0]
                Write16(ctx.R0, (ushort)ctx.R3);
            }
            }
            }
            // Every path ends here. Only r4 and r5 are restored, from offsets 0 and 4, before the
            // saved LR is popped into r0.
            L4:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); uint _lrv = ctx.R13;
            ctx.R4 = Read32(_lrv, 0x47004700U);
            ctx.R5 = Read32(_lrv + 4, 0x47004700U);
            Cycles -= SequentialSaving(_lrv, 2); ctx.R13 = _lrv + 0x8;
            {
                uint _loap = ctx.R13;
                {
                    uint addr = _loap;
                    ctx.R0 = Read32(addr, 0U); // ldr r0,[sp],#4
                }
                ctx.R13 = _loap + 4;
            }
                uint _target = ctx.R0;
                Cycles += JumpCycles(_target, (_target & 1u) != 0);
                // Returns to the C# caller when r0 equals the saved LR. A target inside this
                // routine (0x08006AC6 up to 0xAA bytes on) throws JumpError, and any other address
                // goes to IndirectJump.
                if ((_target & ~1u) != ____saved_lr) { if ((_target & ~1u) - 0x08006AC6U < 0xAAU) throw JumpError("PutWindowFillTilemap", 0x08006B68U, _target); IndirectJump(ctx, _target); }
            }
        }
    }
}
