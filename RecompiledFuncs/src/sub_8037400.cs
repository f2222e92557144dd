/*
 * Runs one guest routine against the register and flag state held in a RecompContext, adding CPU
 * cycles to the scheduler as it goes and calling other Funcs routines through ctx, with R14 set as
 * a branch-with-link would set it. It saves R4–R6 and R14 on the guest stack, calls three setup
 * routines, and stores sub_8037B28's R0 result at offset 4 of a block whose address is the word at
 * 33796956. When that result is zero, the word at offset 0 of the block picks, through an 11-entry
 * jump table, an address pair (R6, R5) at fixed offsets from a word read from the same address
 * 33796956; some cases first fill that area with bytes taken from GetMailatIndex's result. The
 * pair goes to sub_8037D64, and a zero result repeats the choice through a second table before
 * sub_80381F4 runs. Paths that don't throw or unwind end in StartBGMusic, restore R4–R6, and
 * return to the C# caller only when the popped return address equals the one received in R14.
 */
using static LibRecomp.Recomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_8037400(LibRecomp.RecompContext ctx) // size=0x1E8
            {
                // Entry return address with bit 0 cleared; the epilogue compares the popped return
                // address against it to choose between a plain C# return and an indirect jump.
                uint r14 = ctx.R14 & ~1u;
                // Cycles are added before the event check, so a scheduler event already due is
                // handled at entry, before any guest memory is touched.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0 );
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                uint r13 = ctx.R13;
                // Push of R4, R5, R6 and R14: four words from R13-16 upward in ascending register
                // order, so the saved R14 sits highest, at R13-4. The epilogue pops them back in
                // the same layout.
                uint t_8 = r13 - 16;
                AGBModern.Memory.Write32(t_8, ctx.R4);
                AGBModern.Memory.Write32(t_8+0x4, ctx.R5);
                AGBModern.Memory.Write32(t_8+0x8, ctx.R6);
                AGBModern.Memory.Write32(t_8+0xC, ctx.R14);
                // One saving figure for the four consecutive stores is subtracted after them, not
                // one per store.
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(t_8, 4);
                // R13 is lowered only after the stores, which address memory through the
                // precomputed t_8.
                ctx.R13 = r13 - 16;
                ctx.R6 = 0;
                // R5 is cleared with N and Z updated (Z=1, N=0), as a flag-setting move would do;
                // R6 is cleared without touching flags. These zeros are what R1 and R2 carry at
                // L_11 when the selector is above 10, unless the calls in between change R5 or R6.
                uint r5_micro = 0;
                ctx.N = (int)(r5_micro) < 0; ctx.Z = r5_micro == 0;
                ctx.R5 = r5_micro;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                // R14 gets the return address with bit 0 set, while TryResumeAt gets the same
                // address with bit 0 cleared. If an unwind is in progress and cannot resume here,
                // the routine returns at once without popping the guest stack. Every call below
                // follows this pattern.
                ctx.R14 = 0x803740Bu;
                Funcs.sub_8037810(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x803740Au)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 0x803740Fu;
                Funcs.StopBGMResetSoundEffectCounters(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x803740Eu)) return;
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 2, 1 );
                ctx.R4 = 33796956u;
                // Two-level load: the word at 33796956 is used as an address, and the word found
                // there becomes R0, the argument to sub_8037B28. The second argument of each
                // Loads.Word call is passed through as given.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4026593280u);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4220058504u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 0x8037419u;
                Funcs.sub_8037B28(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8037418u)) return;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1 );
                // R4 changes from the constant to the word stored at it. This block address stays
                // in R4 through the selector test and the jump table, while R0 holds sub_8037B28's
                // result.
                ctx.R4 = LibRecomp.Loads.Word(ctx.R4, 671098880u);
                // The result is stored at block+4 before it is tested, so it is recorded whether
                // or not it is zero.
                AGBModern.Memory.Write32(ctx.R4+ 4, ctx.R0);
                uint r0_cmp1 = ctx.R0;
                uint imm_33 = 0;
                uint t_213 = r0_cmp1 - imm_33;
                ctx.N = (int)(t_213) < 0; ctx.Z = t_213 == 0; ctx.C = r0_cmp1 >= imm_33; ctx.V = (int)((r0_cmp1 ^ imm_33) & (r0_cmp1 ^ t_213)) < 0;
                // All four flags come from subtracting 0, but only Z is tested. A zero result lets
                // the selector stage run; any nonzero result goes straight to L_20, so neither
                // sub_8037D64 nor sub_80381F4 is called.
                if(ctx.Z)
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                    goto L_20;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1 );
                // The selector is the word at block+0.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 3640711424u);
                uint r0_cmp2 = ctx.R0;
                uint imm_34 = 10;
                uint t_216 = r0_cmp2 - imm_34;
                // Only C and Z are needed for an unsigned greater-than test: C && !Z means the
                // selector is above 10. Example: 11 gives C=1, Z=0 and jumps to L_11; 10 gives Z=1
                // and goes through the table.
                ctx.C = r0_cmp2 >= imm_34; ctx.Z = t_216 == 0;
                if(!ctx.C || ctx.Z)
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                    goto L_11;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2 );
                // Table address = selector*4 + 0x803743C. Example: selector 3 reads the word at
                // 0x8037448; selector 10 reads 0x8037464, the last of the 11 entries.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x803743Cu;
                uint addr_ldr_1 = ctx.R0 + ctx.R1;
                ctx.N = (int)(addr_ldr_1) < 0; ctx.Z = addr_ldr_1 == 0; ctx.C = addr_ldr_1 < ctx.R0; ctx.V = (int)((ctx.R0 ^ addr_ldr_1) & (ctx.R1 ^ addr_ldr_1)) < 0;
                ctx.R0 = addr_ldr_1;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3009196892u);
                uint r0_switch_1 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                // Bit 0 of the table word is masked off before matching, so a target with or
                // without bit 0 selects the same label. Entry 0x080375E8 leads straight to L_11
                // without setting a new R5 or R6.
                switch(r0_switch_1 & ~1U)
                {
                    case 0x08037468u: goto L_136;
                    case 0x08037480u: goto L_160;
                    case 0x08037494u: goto L_180;
                    case 0x080374B8u: goto L_216;
                    case 0x080374D0u: goto L_240;
                    case 0x080374E4u: goto L_260;
                    case 0x0803751Cu: goto L_316;
                    case 0x08037534u: goto L_340;
                    case 0x0803756Cu: goto L_396;
                    case 0x080375D8u: goto L_504;
                    case 0x080375E8u: goto L_11;
                }
                // A table word that matches none of the cases throws, carrying the dispatch
                // address and the raw word.
                throw LibRecomp.Recomp.SwitchError("sub_8037400", 0x8037432u, r0_switch_1);
                L_136:
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1 );
                // Base = word read from 33796956. R6 = base+924 (231<<2) and R5 = base+1104
                // (138<<3). Every case leaves such an address pair in R6 and R5 for the call at
                // L_11.
                ctx.R0 = 33796956u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 8978569u);
                ctx.R1 = 231;
                ctx.R1 <<= 2;
                ctx.R6 = ctx.R0 + ctx.R1;
                ctx.R2 = 138;
                ctx.R2 <<= 3;
                ctx.R5 = ctx.R0 + ctx.R2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L_11;
                L_160:
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 1, 1 );
                // Same pair as L_136: R6 = base+924, and R4 = 1104 (138<<3) is added to base at
                // L_170 to give R5.
                ctx.R0 = 33796956u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 10158235u);
                ctx.R3 = 231u;
                ctx.R3 <<= 2;
                ctx.R6 = ctx.R0 + ctx.R3;
                ctx.R4 = 138u;
                ctx.R4 <<= 3;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L_170;
                L_180:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 0x8037499u;
                // After sub_8035D94 returns, R0 is used as the address of the 8 bytes copied
                // below.
                Funcs.sub_8035D94(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8037498u)) return;
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(7, 1, 2, 4, 2 );
                ctx.R1 = 33796956u;
                // R3 = base and R2 = base+444 (222<<1), the destination of the 8-byte copy.
                ctx.R3 = LibRecomp.Loads.Word(ctx.R1, 7143533u);
                ctx.R5 = 222u;
                ctx.R5 <<= 1;
                ctx.R2 = ctx.R3 + ctx.R5;
                // The word at R0+4 is read first, and only then is R0 overwritten with the word at
                // R0. This way the source address is used before it is lost. Both words go to
                // base+444 and base+448.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0 + 4u, 1611685904u);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1615945809u);
                AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                AGBModern.Memory.Write32(ctx.R2+ 4, ctx.R1);
                // R6 = base+444 and R5 = base+452 (226<<1), the same pair that L_216 sets.
                ctx.R6 = ctx.R2;
                ctx.R0 = 226u;
                ctx.R0 <<= 1;
                ctx.R5 = ctx.R3 + ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L_11;
                L_216:
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1 );
                ctx.R0 = 33796956u;
                // R6 = base+444 (222<<1) and R5 = base+452 (226<<1).
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4784201u);
                ctx.R1 = 222;
                ctx.R1 <<= 1;
                ctx.R6 = ctx.R0 + ctx.R1;
                ctx.R2 = 226;
                ctx.R2 <<= 1;
                ctx.R5 = ctx.R0 + ctx.R2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L_11;
                L_240:
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 1, 1 );
                ctx.R0 = 33796956u;
                // R6 = base+460 (230<<1). R4 = 508 (254<<1) becomes R5 = base+508 at L_170.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 5963867u);
                ctx.R3 = 230;
                ctx.R3 <<= 1;
                ctx.R6 = ctx.R0 + ctx.R3;
                ctx.R4 = 254u;
                ctx.R4 <<= 1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L_170;
                L_260:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 0x80374E9u;
                // sub_8035D74's R0 result is cut to its low byte and passed to GetMailatIndex,
                // whose R0 result is then the source address of a 48-byte copy.
                Funcs.sub_8035D74(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80374E8u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0 );
                // Keeps bits 0–7: e.g. 0x1234 becomes 0x34000000 after the left shift and 0x34
                // after the right. C takes bit 23 of the shifted value, the last bit shifted out,
                // as a flag-setting shift would set it.
                ctx.R0 = ctx.R0 << 24;
                uint r0_cmp_8 = ctx.R0 >> 24;
                ctx.N = (int)(r0_cmp_8) < 0; ctx.Z = r0_cmp_8 == 0; ctx.C = (ctx.R0 & 0x00800000) != 0;
                ctx.R0 = r0_cmp_8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 0x80374F1u;
                Funcs.GetMailatIndex(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80374F0u)) return;
                AGBModern.Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(7, 1, 2, 9, 2 );
                ctx.R3 = 33796956u;
                // Destination R1 = base+460 (230<<1). R2 keeps 460 and R3 keeps 33796956 for use
                // after the copy, since the copy touches only R0, R1 and R4–R6.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R3, 5374034u);
                ctx.R2 = 230u;
                ctx.R2 <<= 1;
                ctx.R1 += ctx.R2;
                // Four blocks of three words move 48 bytes from the GetMailatIndex address to
                // base+460, each block advancing both pointers by 12. R4, R5 and R6 carry the
                // data, so their earlier contents are lost and R5 and R6 are recomputed after the
                // copy.
                var addr_memw_16 = ctx.R0;
                var addr_memr_16 = addr_memw_16 + 0u;
                ctx.R4 = AGBModern.Memory.Read32(addr_memr_16, 3362834544u);
                ctx.R5 = AGBModern.Memory.Read32(addr_memr_16 + 4u, 3362834544u);
                ctx.R6 = AGBModern.Memory.Read32(addr_memr_16 + 8u, 3362834544u);
                // Each three-word read or write block subtracts its own saving figure after the
                // block.
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_16, 3);
                ctx.R0 = addr_memw_16 + 12u;
                var addr_memw_44 = ctx.R1;
                var addr_memr_44 = addr_memw_44 + 0u;
                AGBModern.Memory.Write32(addr_memr_44, ctx.R4);
                AGBModern.Memory.Write32(addr_memr_44 + 4u, ctx.R5);
                AGBModern.Memory.Write32(addr_memr_44 + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_44, 3);
                ctx.R1 = addr_memw_44 + 12u;
                var addr_memw_72 = ctx.R0;
                var addr_memr_72 = addr_memw_72 + 0u;
                ctx.R4 = AGBModern.Memory.Read32(addr_memr_72, 3362834544u);
                ctx.R5 = AGBModern.Memory.Read32(addr_memr_72 + 4u, 3362834544u);
                ctx.R6 = AGBModern.Memory.Read32(addr_memr_72 + 8u, 3362834544u);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_72, 3);
                ctx.R0 = addr_memw_72 + 12u;
                var addr_memw_100 = ctx.R1;
                var addr_memr_100 = addr_memw_100 + 0u;
                AGBModern.Memory.Write32(addr_memr_100, ctx.R4);
                AGBModern.Memory.Write32(addr_memr_100 + 4u, ctx.R5);
                AGBModern.Memory.Write32(addr_memr_100 + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_100, 3);
                ctx.R1 = addr_memw_100 + 12u;
                var addr_memw_128 = ctx.R0;
                var addr_memr_128 = addr_memw_128 + 0u;
                ctx.R4 = AGBModern.Memory.Read32(addr_memr_128, 3362834544u);
                ctx.R5 = AGBModern.Memory.Read32(addr_memr_128 + 4u, 3362834544u);
                ctx.R6 = AGBModern.Memory.Read32(addr_memr_128 + 8u, 3362834544u);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_128, 3);
                ctx.R0 = addr_memw_128 + 12u;
                var addr_memw_156 = ctx.R1;
                var addr_memr_156 = addr_memw_156 + 0u;
                AGBModern.Memory.Write32(addr_memr_156, ctx.R4);
                AGBModern.Memory.Write32(addr_memr_156 + 4u, ctx.R5);
                AGBModern.Memory.Write32(addr_memr_156 + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_156, 3);
                ctx.R1 = addr_memw_156 + 12u;
                // In this last block the addresses are named in a different order, but the reads
                // are still at +0, +4 and +8, into R4, R5 and R6 in that order.
                var addr_memw_184 = ctx.R0;
                var addr_memr_184 = addr_memw_184 + 4u;
                var addr_memr_188 = addr_memw_184 + 0u;
                ctx.R4 = AGBModern.Memory.Read32(addr_memr_188, 1746429976u);
                ctx.R5 = AGBModern.Memory.Read32(addr_memr_184, 1746429976u);
                ctx.R6 = AGBModern.Memory.Read32(addr_memr_188 + 8u, 1746429976u);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_188, 3);
                ctx.R0 = addr_memw_184 + 12u;
                var addr_memw_216 = ctx.R1;
                var addr_memr_216 = addr_memw_216 + 0u;
                AGBModern.Memory.Write32(addr_memr_216, ctx.R4);
                AGBModern.Memory.Write32(addr_memr_216 + 4u, ctx.R5);
                AGBModern.Memory.Write32(addr_memr_216 + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_216, 3);
                ctx.R1 = addr_memw_216 + 12u;
                // Base is read again through R3, which still holds 33796956. R6 = base+460, the
                // area just filled, and R5 = base+508 (254<<1).
                ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 570302974u);
                ctx.R6 = ctx.R0 + ctx.R2;
                ctx.R1 = 254u;
                ctx.R1 <<= 1;
                ctx.R5 = ctx.R0 + ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L_11;
                L_316:
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1 );
                ctx.R0 = 33796956u;
                // R6 = base+556 (139<<2) and R5 = base+604 (151<<2).
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 9568402u);
                ctx.R2 = 139;
                ctx.R2 <<= 2;
                ctx.R6 = ctx.R0 + ctx.R2;
                ctx.R3 = 151u;
                ctx.R3 <<= 2;
                ctx.R5 = ctx.R0 + ctx.R3;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L_11;
                L_340:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 0x8037539u;
                // Same sequence as L_260 with another destination: the low byte of sub_8035D74's
                // result goes to GetMailatIndex, and 48 bytes are copied from its result.
                Funcs.sub_8035D74(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8037538u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0 );
                ctx.R0 = ctx.R0 << 24;
                uint r0_cmp_16 = ctx.R0 >> 24;
                ctx.N = (int)(r0_cmp_16) < 0; ctx.Z = r0_cmp_16 == 0; ctx.C = (ctx.R0 & 0x00800000) != 0;
                ctx.R0 = r0_cmp_16;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 0x8037541u;
                Funcs.GetMailatIndex(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8037540u)) return;
                AGBModern.Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(7, 1, 2, 9, 2 );
                ctx.R3 = 33796956u;
                // Destination R1 = base+556 (139<<2). R2 keeps 556 and R3 keeps 33796956 for use
                // after the copy.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R3, 9568402u);
                ctx.R2 = 139;
                ctx.R2 <<= 2;
                ctx.R1 += ctx.R2;
                var addr_memw_356 = ctx.R0;
                var addr_memr_356 = addr_memw_356 + 0u;
                ctx.R4 = AGBModern.Memory.Read32(addr_memr_356, 3362834544u);
                ctx.R5 = AGBModern.Memory.Read32(addr_memr_356 + 4u, 3362834544u);
                ctx.R6 = AGBModern.Memory.Read32(addr_memr_356 + 8u, 3362834544u);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_356, 3);
                ctx.R0 = addr_memw_356 + 12u;
                var addr_memw_384 = ctx.R1;
                var addr_memr_384 = addr_memw_384 + 0u;
                AGBModern.Memory.Write32(addr_memr_384, ctx.R4);
                AGBModern.Memory.Write32(addr_memr_384 + 4u, ctx.R5);
                AGBModern.Memory.Write32(addr_memr_384 + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_384, 3);
                ctx.R1 = addr_memw_384 + 12u;
                var addr_memw_412 = ctx.R0;
                var addr_memr_412 = addr_memw_412 + 0u;
                ctx.R4 = AGBModern.Memory.Read32(addr_memr_412, 3362834544u);
                ctx.R5 = AGBModern.Memory.Read32(addr_memr_412 + 4u, 3362834544u);
                ctx.R6 = AGBModern.Memory.Read32(addr_memr_412 + 8u, 3362834544u);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_412, 3);
                ctx.R0 = addr_memw_412 + 12u;
                var addr_memw_440 = ctx.R1;
                var addr_memr_440 = addr_memw_440 + 0u;
                AGBModern.Memory.Write32(addr_memr_440, ctx.R4);
                AGBModern.Memory.Write32(addr_memr_440 + 4u, ctx.R5);
                AGBModern.Memory.Write32(addr_memr_440 + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_440, 3);
                ctx.R1 = addr_memw_440 + 12u;
                var addr_memw_468 = ctx.R0;
                var addr_memr_468 = addr_memw_468 + 0u;
                ctx.R4 = AGBModern.Memory.Read32(addr_memr_468, 3362834544u);
                ctx.R5 = AGBModern.Memory.Read32(addr_memr_468 + 4u, 3362834544u);
                ctx.R6 = AGBModern.Memory.Read32(addr_memr_468 + 8u, 3362834544u);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_468, 3);
                ctx.R0 = addr_memw_468 + 12u;
                var addr_memw_496 = ctx.R1;
                var addr_memr_496 = addr_memw_496 + 0u;
                AGBModern.Memory.Write32(addr_memr_496, ctx.R4);
                AGBModern.Memory.Write32(addr_memr_496 + 4u, ctx.R5);
                AGBModern.Memory.Write32(addr_memr_496 + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_496, 3);
                ctx.R1 = addr_memw_496 + 12u;
                var addr_memw_524 = ctx.R0;
                var addr_memr_524 = addr_memw_524 + 4u;
                var addr_memr_528 = addr_memw_524 + 0u;
                ctx.R4 = AGBModern.Memory.Read32(addr_memr_528, 1746429976u);
                ctx.R5 = AGBModern.Memory.Read32(addr_memr_524, 1746429976u);
                ctx.R6 = AGBModern.Memory.Read32(addr_memr_528 + 8u, 1746429976u);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_528, 3);
                ctx.R0 = addr_memw_524 + 12u;
                var addr_memw_556 = ctx.R1;
                var addr_memr_556 = addr_memw_556 + 0u;
                AGBModern.Memory.Write32(addr_memr_556, ctx.R4);
                AGBModern.Memory.Write32(addr_memr_556 + 4u, ctx.R5);
                AGBModern.Memory.Write32(addr_memr_556 + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_556, 3);
                ctx.R1 = addr_memw_556 + 12u;
                // After the copy, R6 = base+556 (R2 still holds 556) and R5 = base+604 (151<<2),
                // the same pair that L_316 sets.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 563552663u);
                ctx.R6 = ctx.R0 + ctx.R2;
                ctx.R1 = 151u;
                ctx.R1 <<= 2;
                ctx.R5 = ctx.R0 + ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L_11;
                L_396:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 0x8037571u;
                // As in L_260, the low byte of sub_8035D74's result is passed to GetMailatIndex,
                // and 48 bytes are copied from its R0 result.
                Funcs.sub_8035D74(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8037570u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0 );
                ctx.R0 = ctx.R0 << 24;
                uint r0_cmp_24 = ctx.R0 >> 24;
                ctx.N = (int)(r0_cmp_24) < 0; ctx.Z = r0_cmp_24 == 0; ctx.C = (ctx.R0 & 0x00800000) != 0;
                ctx.R0 = r0_cmp_24;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 0x8037579u;
                Funcs.GetMailatIndex(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8037578u)) return;
                AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(3, 1, 3, 8, 2 );
                ctx.R4 = 33796956u;
                // R4 = 33796956 is kept for the later loads. R1 = base+652 (163<<2) is the copy
                // destination, and R5 keeps 652 for the R6 computation after the calls. The add
                // sets N, Z, C and V as a flag-setting add would.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 11337901u);
                ctx.R5 = 163;
                ctx.R5 <<= 2;
                uint r1_add_6 = ctx.R1;
                uint r1_imm_6 = ctx.R5;
                uint r1_val_6 = r1_add_6 + r1_imm_6;
                ctx.N = (int)(r1_val_6) < 0; ctx.Z = r1_val_6 == 0; ctx.C = r1_val_6 < r1_add_6;
                ctx.V = (int)((r1_add_6 ^ r1_val_6) & (r1_imm_6 ^ r1_val_6)) < 0;
                ctx.R1 = r1_val_6;
                var addr_memw_40 = ctx.R0;
                var addr_memr_40 = addr_memw_40 + 0u;
                // This copy carries data in R2, R3 and R6 instead of R4–R6, so R4 and R5 survive
                // it. 48 bytes move from the GetMailatIndex address to base+652 in four 12-byte
                // blocks.
                ctx.R2 = AGBModern.Memory.Read32(addr_memr_40, 3360475212u);
                ctx.R3 = AGBModern.Memory.Read32(addr_memr_40 + 4u, 3360475212u);
                ctx.R6 = AGBModern.Memory.Read32(addr_memr_40 + 8u, 3360475212u);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_40, 3);
                ctx.R0 = addr_memw_40 + 12u;
                var addr_memw_68 = ctx.R1;
                var addr_memr_68 = addr_memw_68 + 0u;
                AGBModern.Memory.Write32(addr_memr_68, ctx.R2);
                AGBModern.Memory.Write32(addr_memr_68 + 4u, ctx.R3);
                AGBModern.Memory.Write32(addr_memr_68 + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_68, 3);
                ctx.R1 = addr_memw_68 + 12u;
                var addr_memw_96 = ctx.R0;
                var addr_memr_96 = addr_memw_96 + 0u;
                ctx.R2 = AGBModern.Memory.Read32(addr_memr_96, 3360475212u);
                ctx.R3 = AGBModern.Memory.Read32(addr_memr_96 + 4u, 3360475212u);
                ctx.R6 = AGBModern.Memory.Read32(addr_memr_96 + 8u, 3360475212u);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_96, 3);
                ctx.R0 = addr_memw_96 + 12u;
                var addr_memw_124 = ctx.R1;
                var addr_memr_124 = addr_memw_124 + 0u;
                AGBModern.Memory.Write32(addr_memr_124, ctx.R2);
                AGBModern.Memory.Write32(addr_memr_124 + 4u, ctx.R3);
                AGBModern.Memory.Write32(addr_memr_124 + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_124, 3);
                ctx.R1 = addr_memw_124 + 12u;
                var addr_memw_152 = ctx.R0;
                var addr_memr_152 = addr_memw_152 + 0u;
                ctx.R2 = AGBModern.Memory.Read32(addr_memr_152, 3360475212u);
                ctx.R3 = AGBModern.Memory.Read32(addr_memr_152 + 4u, 3360475212u);
                ctx.R6 = AGBModern.Memory.Read32(addr_memr_152 + 8u, 3360475212u);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_152, 3);
                ctx.R0 = addr_memw_152 + 12u;
                var addr_memw_180 = ctx.R1;
                var addr_memr_180 = addr_memw_180 + 0u;
                AGBModern.Memory.Write32(addr_memr_180, ctx.R2);
                AGBModern.Memory.Write32(addr_memr_180 + 4u, ctx.R3);
                AGBModern.Memory.Write32(addr_memr_180 + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_180, 3);
                ctx.R1 = addr_memw_180 + 12u;
                var addr_memw_208 = ctx.R0;
                var addr_memr_208 = addr_memw_208 + 0u;
                ctx.R2 = AGBModern.Memory.Read32(addr_memr_208, 4160681982u);
                ctx.R3 = AGBModern.Memory.Read32(addr_memr_208 + 4u, 4160681982u);
                ctx.R6 = AGBModern.Memory.Read32(addr_memr_208 + 8u, 4160681982u);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_208, 3);
                ctx.R0 = addr_memw_208 + 12u;
                var addr_memw_236 = ctx.R1;
                var addr_memr_236 = addr_memw_236 + 0u;
                AGBModern.Memory.Write32(addr_memr_236, ctx.R2);
                AGBModern.Memory.Write32(addr_memr_236 + 4u, ctx.R3);
                AGBModern.Memory.Write32(addr_memr_236 + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_236, 3);
                ctx.R1 = addr_memw_236 + 12u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 0x8037597u;
                // Only the low halfword of sub_8035D3C's R0 result is tested.
                Funcs.sub_8035D3C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8037596u)) return;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1 );
                // Shifting left 16 and comparing with 0xFFFF0000 sets Z only when the low 16 bits
                // are all ones. Example: 0xFFFF gives equality and skips the memcpy; 0x0003 gives
                // 0x00030000, so the memcpy runs.
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = 4294901760u;
                uint r0_cmp_28 = ctx.R0;
                uint imm_30 = ctx.R1;
                uint t_510 = r0_cmp_28 - imm_30;
                ctx.N = (int)(t_510) < 0; ctx.Z = t_510 == 0; ctx.C = r0_cmp_28 >= imm_30;
                ctx.V = (int)((r0_cmp_28 ^ imm_30) & (r0_cmp_28 ^ t_510)) < 0;
                if(ctx.Z)
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                    ctx.R14 = 0x80375A3u;
                    // sub_8035D3C is called again, and its new R0 result, not the one just tested,
                    // supplies the index.
                    Funcs.sub_8035D3C(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80375A2u)) return;
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(8, 1, 3, 1, 3 );
                    // Destination R3 = base+700 (175<<2), read through R4, which still holds
                    // 33796956.
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R4, 8978569u);
                    ctx.R1 = 175u;
                    ctx.R1 <<= 2;
                    ctx.R3 = ctx.R3 + ctx.R1;
                    ctx.R1 = 33797212u;
                    // The copy source starts at the word read from 33797212.
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 335549440u);
                    // The low halfword is sign-extended before it is multiplied by 88. Example:
                    // index 2 gives 2*88 = 176, so R1 = start+176; 0xFFFE gives -2, and R1 wraps
                    // to start-176.
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    ctx.R2 = 88u;
                    // Multiply timing is charged from the operand R0 before R0 is replaced by the
                    // product.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R0);
                    ctx.R0 = ctx.R2 * ctx.R0;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    // R0 = base+700, with flags set as a flag-setting move would set them. memcpy
                    // is entered with R0 = base+700, R1 = the selected 88-byte entry and R2 = 88.
                    uint r0_add_10 = ctx.R3;
                    ctx.R0 = r0_add_10 + 0u;
                    ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < r0_add_10;
                    ctx.V = (int)((r0_add_10 ^ ctx.R0) & ((uint)0 ^ ctx.R0)) < 0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                    ctx.R14 = 0x80375BFu;
                    Funcs.memcpy(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80375BEu)) return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1 );
                // Both branches meet here: R6 = base + R5, where R5 is the 652 this path set
                // before its calls, and R5 = base+788 (197<<2).
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 583344837u);
                ctx.R6 = ctx.R0 + ctx.R5;
                ctx.R2 = 197u;
                ctx.R2 <<= 2;
                ctx.R5 = ctx.R0 + ctx.R2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L_11;
                L_504:
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1 );
                ctx.R0 = 33796956u;
                // R6 = base+652 (163<<2). R4 = 788 (197<<2) becomes R5 = base+788 at L_170.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 10158235u);
                ctx.R3 = 163;
                ctx.R3 <<= 2;
                ctx.R6 = ctx.R0 + ctx.R3;
                ctx.R4 = 197;
                ctx.R4 <<= 2;
                // Shared tail for L_160, L_240 and L_504. Each leaves the base in R0 and an offset
                // in R4 (1104, 508 or 788), giving R5 = base+offset.
                L_170:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                ctx.R5 = ctx.R0 + ctx.R4;
                // Reached from every first-table case, from entry 0x080375E8 and from a selector
                // above 10. R4 is reset to 33796956 because several cases overwrote it.
                L_11:
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 2, 1 );
                ctx.R4 = 33796956u;
                // Same two-level load as the one before sub_8037B28. R0 = the word at the word at
                // 33796956, and with R1 = R6 and R2 = R5 these are the three arguments to
                // sub_8037D64.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 472980529u);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 472521770u);
                ctx.R1 = ctx.R6;
                // Adding 0 copies R5 into R2 while setting N and Z from it; C and V always come
                // out 0.
                uint r5_add = ctx.R5;
                uint r5_imm = 0;
                uint r5_val = r5_add + r5_imm;
                ctx.N = (int)(r5_val) < 0; ctx.Z = r5_val == 0; ctx.C = r5_val < r5_add;
                ctx.V = (int)((r5_add ^ r5_val) & (r5_imm ^ r5_val)) < 0;
                ctx.R2 = r5_val;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 0x80375F7u;
                Funcs.sub_8037D64(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80375F6u)) return;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1 );
                // The result is stored at block+4, replacing the sub_8037B28 value stored earlier,
                // and then tested for zero.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 671098880u);
                AGBModern.Memory.Write32(ctx.R1+ 4, ctx.R0);
                uint r0_cmp_37 = ctx.R0;
                uint imm_38 = 0;
                uint t_661 = r0_cmp_37 - imm_38;
                ctx.N = (int)(t_661) < 0; ctx.Z = t_661 == 0; ctx.C = r0_cmp_37 >= imm_38; ctx.V = (int)((r0_cmp_37 ^ imm_38) & (r0_cmp_37 ^ t_661)) < 0;
                // A zero result leads to a second selector read and a new pair for sub_80381F4. A
                // nonzero result skips to L_20.
                if(ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1 );
                    // The selector is read again from block+0 through R1, which holds the block
                    // address just loaded.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 3629439060u);
                    uint r0_cmp_40 = ctx.R0;
                    uint imm_41 = 10;
                    uint t_664 = r0_cmp_40 - imm_41;
                    ctx.C = r0_cmp_40 >= imm_41; ctx.Z = t_664 == 0;
                    // A selector above 10 skips the second table and goes on to L_200 without
                    // setting a new R5 or R6.
                    if(ctx.C && !ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2 );
                        ctx.R0 = ctx.R0 << 2;
                        // The table is at 0x8037618: selector 4 reads the word at 0x8037628. Only
                        // six targets are matched, and any other word throws with dispatch address
                        // 0x803760C.
                        ctx.R1 = 0x8037618u;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0u);
                        uint r0_switch_3 = ctx.R0;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                        switch(r0_switch_3 & ~1U)
                        {
                            // Target 0x080376AE leads straight to L_200, leaving R4–R6 unchanged.
                            case 0x08037644u: goto L_84;
                            case 0x08037658u: goto L_110;
                            case 0x0803766Cu: goto L_128;
                            case 0x08037684u: goto L_148;
                            case 0x0803769Cu: goto L_174;
                            case 0x080376AEu: goto L_200;
                        }
                        throw LibRecomp.Recomp.SwitchError("sub_8037400", 0x803760Cu, r0_switch_3);
                        L_84:
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 1, 1 );
                        ctx.R0 = 33796956u;
                        // Here the base goes to R2 and R0 keeps the constant, which L_130 moves
                        // into R4 for L_200. R6 = base+444 (222<<1) and R1 = 452, so R5 =
                        // base+452.
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 7143533u);
                        ctx.R5 = 222;
                        ctx.R5 <<= 1;
                        ctx.R6 = ctx.R2 + ctx.R5;
                        ctx.R1 = 226;
                        ctx.R1 <<= 1;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                        goto L_130;
                        L_110:
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 1, 1 );
                        ctx.R0 = 33796956u;
                        // R6 = base+556 (139<<2) and R4 = 604 (151<<2). L_155 forms R5 = base+604
                        // and then moves the constant from R0 into R4.
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 10158235u);
                        ctx.R3 = 139u;
                        ctx.R3 <<= 2;
                        ctx.R6 = ctx.R2 + ctx.R3;
                        ctx.R4 = 151u;
                        ctx.R4 <<= 2;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                        goto L_155;
                        L_128:
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1 );
                        ctx.R0 = 33796956u;
                        // R6 = base+652 (163<<2) and R1 = 788 (197<<2). Control falls into L_130,
                        // which forms R5 = base+788.
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 11337901u);
                        ctx.R5 = 163u;
                        ctx.R5 <<= 2;
                        ctx.R6 = ctx.R2 + ctx.R5;
                        ctx.R1 = 197u;
                        ctx.R1 <<= 2;
                        // Shared by L_84 and L_128: R5 = base + R1. R4 then gets the constant back
                        // from R0, so that L_200's loads through R4 start from it.
                        L_130:
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0 );
                        ctx.R5 = ctx.R2 + ctx.R1;
                        ctx.R4 = ctx.R0;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                        goto L_200;
                        L_148:
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1 );
                        ctx.R0 = 33796956u;
                        // R6 = base+460 (230<<1) and R4 = 508 (254<<1). Control falls into L_155.
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 5963867u);
                        ctx.R3 = 230u;
                        ctx.R3 <<= 1;
                        ctx.R6 = ctx.R2 + ctx.R3;
                        ctx.R4 = 254u;
                        ctx.R4 <<= 1;
                        // Shared by L_110 and L_148: R5 = base + R4. Only after that is R4
                        // overwritten with the constant held in R0.
                        L_155:
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0 );
                        ctx.R5 = ctx.R2 + ctx.R4;
                        ctx.R4 = ctx.R0;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                        goto L_200;
                        L_174:
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1 );
                        ctx.R1 = 33796956u;
                        // Constant in R1, base in R0: R6 = base+924 (231<<2) and R5 = base+1104
                        // (138<<3). R4 takes the constant before control falls into L_200.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 11337901u);
                        ctx.R5 = 231;
                        ctx.R5 <<= 2;
                        ctx.R6 = ctx.R0 + ctx.R5;
                        ctx.R2 = 138;
                        ctx.R2 <<= 3;
                        ctx.R5 = ctx.R0 + ctx.R2;
                        ctx.R4 = ctx.R1;
                    }
                    // Mirrors L_11 but calls sub_80381F4 and stores its R0 result at block+4.
                    // Unlike at L_11, that result is not tested.
                    L_200:
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 1, 1 );
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 472980529u);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 472521770u);
                    ctx.R1 = ctx.R6;
                    uint r5_add_1 = ctx.R5;
                    uint r5_imm_1 = 0;
                    uint r5_val_1 = r5_add_1 + r5_imm_1;
                    ctx.N = (int)(r5_val_1) < 0; ctx.Z = r5_val_1 == 0; ctx.C = r5_val_1 < r5_add_1;
                    ctx.V = (int)((r5_add_1 ^ r5_val_1) & (r5_imm_1 ^ r5_val_1)) < 0;
                    ctx.R2 = r5_val_1;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                    ctx.R14 = 0x80376BBu;
                    Funcs.sub_80381F4(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80376BAu)) return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 0, 1, 1 );
                    // The block address is read again through R4 before the store.
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 4158322650u);
                    AGBModern.Memory.Write32(ctx.R1+ 4, ctx.R0);
                }
                else
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                // Every path that neither throws nor unwinds meets here: after a nonzero result
                // from sub_8037B28 or sub_8037D64, or after the sub_80381F4 store.
                L_20:
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 0x80376C3u;
                Funcs.StartBGMusic(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80376C2u)) return;
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1 );
                // Pops R4, R5 and R6 from the three lowest saved words, then the saved R14 into
                // R0. R13 ends 16 higher, back at its entry value.
                var addr_memr_232 = ctx.R13;
                var addr_memr_240 = addr_memr_232 + 0u;
                ctx.R4 = AGBModern.Memory.Read32(addr_memr_240, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(addr_memr_240 + 4u, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(addr_memr_240 + 8u, 1191200512u);
                AGBModern.Scheduler.Cycles -=  LibRecomp.CPUTiming.SequentialSaving(addr_memr_240, 3);
                ctx.R13 = addr_memr_232 + 12u;
                var addr_memr_244 = ctx.R13;
                var addr_memr_252 = addr_memr_244 + 0u;
                ctx.R0 = AGBModern.Memory.Read32(addr_memr_252, 3009196892u);
                ctx.R13 = addr_memr_244 + 4u;
                uint r0_pc = ctx.R0;
                // The jump cost depends on the target address and on its bit 0.
                AGBModern.Scheduler.Cycles +=  LibRecomp.CPUTiming.JumpCycles(r0_pc, (r0_pc & 1) != 0);
                // A target equal to the entry R14 (bit 0 ignored) is a normal return, and control
                // goes back to the C# caller. Otherwise a target from 0x08037402 up to 0x080376CB
                // throws JumpError; e.g. 0x08037500 - 0x08037402 = 0xFE, below 0x2CA. A target
                // below 0x08037402 wraps to a large unsigned difference and goes to IndirectJump,
                // like any target above the range.
                if((r0_pc & ~1u) != r14)
                {
                    if(((r0_pc & ~1u) - 0x08037402u) < 0x2CAu) throw LibRecomp.Recomp.JumpError("sub_8037400", 0x080376C6u, r0_pc);
                    LibRecomp.Recomp.IndirectJump(ctx, r0_pc);
                    return;
                }
            }
        }
    }
}
