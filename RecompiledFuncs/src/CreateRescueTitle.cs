/*
 * Builds a title line and two further text lines on a window, mimicking a Thumb routine over
 * emulated registers and memory. R0 on entry points to a record; it is copied to R7 and every
 * field is read at fixed offsets from it. A byte at offset 64 picks the title: values 0 to 12 go
 * through a 13-entry word table at 0x803B704, and anything larger goes to the species path. After
 * the title, the same byte picks a second line, either a name or a dungeon location. A rank text
 * from sub_803C1D0 and GetMissionRankText is printed last. The local helpers share ctx, the
 * 324-byte stack area and the cycle counter, and each returns false as soon as a callee asks the
 * emulation to stop.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static RecompiledFuncs.Funcs;


namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Works on a frame of five saved words followed by 324 bytes of locals. The word at sp+0
        /// is the stack-passed argument for PrintStringOnWindow. Text is built at sp+4, a copied
        /// name at sp+204, and a location at sp+224.
        /// </summary>
        public static void CreateRescueTitle(RecompContext ctx) {
            // The return address with its Thumb bit cleared, compared against the popped address
            // in the epilogue to spot a normal return.
            uint lr = (ctx.R14 & 0xFFFFFFFE);
            // Each block adds its instruction and fetch cost before running, and pending scheduler
            // events run once Cycles reaches NextEvent.
            Scheduler.Cycles += 3 + ROMFetch(3, 1, 3, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Pushes R4 to R7 and LR as five consecutive words, lowest address first. The epilogue
            // pops them in the same order.
            uint frame = ctx.R13 - 20u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R6);
            Write32(frame + 12u, ctx.R7);
            Write32(frame + 16u, ctx.R14);
            // The five stores are charged as one sequential burst, so the saving is taken back off
            // the cycle count.
            Scheduler.Cycles -= SequentialSaving(frame, 5);
            ctx.R13 = frame;
            ctx.R13 -= 324u;
            ctx.R7 = ctx.R0;
            // Sets up sub_803B6B0's arguments: R0 = 10, R1 = word at record+72, R2 = byte at
            // record+67 (R0 is briefly used as that address), R3 = word at record+0.
            ctx.R1 = Word(ctx.R7 + 72u, 2013427714u);
            ctx.R0 = AddFlags(ctx.R0, 67u);
            ctx.R2 = Read8(ctx.R0, 537534474u);
            ctx.R3 = Word(ctx.R7, 4160747519u);
            ctx.R0 = MoveFlags(10u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            if (!Call(Funcs.sub_803B6B0, 0x803B6E8)) return;

            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R7;
            ctx.R0 = ctx.R0 + 64u;
            ctx.R0 = Read8(ctx.R0, 3640711424u);
            uint kind = ctx.R0;
            // Z and C together reproduce an unsigned "higher than" test. Only a kind above 12
            // takes the species path, so the jump table is never indexed past its 13th entry.
            ctx.Z = kind == 12u;
            ctx.C = kind >= 12u;
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                if (!PrintSpeciesTitle()) return;
            } else {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                // Table index is kind*4. For example, kind 3 reads the word at 0x803B710, and that
                // word is the target the switch matches.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x803B704;
                ctx.R0 = AddFlags(ctx.R0, ctx.R1);
                ctx.R0 = Word(ctx.R0, 0u);
                uint target = ctx.R0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The low bit is cleared because table entries carry the Thumb bit. A target
                // matching no case raises SwitchError instead of jumping anywhere.
                switch (target & 0xFFFFFFFE) {
                    case 0x803B738:
                        Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                        ctx.R1 = Word(ctx.R7 + 72u, 3762741318u);
                        // Unlike the other preset cases, which load a fixed text address, this
                        // case takes its text pointer from record+76.
                        ctx.R2 = Word(ctx.R7 + 76u, 1824091321u);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!PrintPresetTitle()) return;
                        break;
                    case 0x803B73E:
                        Scheduler.Cycles += 2 + ROMFetch(1, 1, 1, 1, 1);
                        ctx.R1 = Word(ctx.R7 + 72u, 3762544707u);
                        ctx.R2 = 0x80E87DC;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!PrintPresetTitle()) return;
                        break;
                    case 0x803B748:
                        Scheduler.Cycles += 2 + ROMFetch(1, 1, 1, 1, 1);
                        ctx.R1 = Word(ctx.R7 + 72u, 3762217022u);
                        ctx.R2 = 0x80E87F4;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!PrintPresetTitle()) return;
                        break;
                    case 0x803B754:
                        Scheduler.Cycles += 2 + ROMFetch(1, 1, 1, 1, 1);
                        ctx.R1 = Word(ctx.R7 + 72u, 3761823800u);
                        ctx.R2 = 0x80E8818;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!PrintPresetTitle()) return;
                        break;
                    case 0x803B760:
                        Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = Word(ctx.R7 + 8u, 4032098388u);
                        // The dungeon name is written into the sp+4 buffer, which PrintTitleBuffer
                        // then prints.
                        ctx.R0 = ctx.R13 + 4u;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.PrintYellowDungeonNametoBuffer, 0x803B768)) return;
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!PrintTitleBuffer()) return;
                        break;
                    case 0x803B76A:
                        if (!FormatItemTitle(0x803B776, 0x80E8830)) return;
                        break;
                    case 0x803B788:
                        if (!FormatItemTitle(0x803B794, 0x80E8848)) return;
                        break;
                    case 0x803B7A4:
                        Scheduler.Cycles += 2 + ROMFetch(1, 1, 1, 1, 1);
                        ctx.R1 = Word(ctx.R7 + 72u, 3759202320u);
                        ctx.R2 = 0x80E885C;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!PrintPresetTitle()) return;
                        break;
                    case 0x803B7B0:
                        Scheduler.Cycles += 4 + ROMFetch(5, 1, 2, 2, 2);
                        ctx.R1 = Word(ctx.R7 + 72u, 1752852602u);
                        ctx.R3 = 0x80E9F8C;
                        // Reads the index at record+4 and multiplies it by 12 using (x<<1)+x then
                        // <<2. It then takes the second word of a 12-byte entry in the table at
                        // 0x80E9F8C. For example, index 2 gives 0x80E9F90 + 24 = 0x80E9FA8.
                        ctx.R2 = Word(ctx.R7 + 4u, 411048064u);
                        ctx.R0 = ctx.R2 << 1;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R3 = ctx.R3 + 4u;
                        ctx.R0 = AddFlags(ctx.R0, ctx.R3);
                        ctx.R2 = Word(ctx.R0, 2676793228u);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!PrintPresetTitle()) return;
                        break;
                    case 0x803B7C8:
                        Scheduler.Cycles += 2 + ROMFetch(1, 1, 0, 1, 1);
                        ctx.R1 = Word(ctx.R7 + 72u, 1748723771u);
                        ctx.R2 = 0x80E886C;
                        if (!PrintPresetTitle()) return;
                        break;
                    case 0x803B7E0:
                        if (!LoadSpecies(4174444752u, 0x803B7F4)) return;
                        Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                        ctx.R1 = ctx.R0;
                        ctx.R5 = 0x202DF98;
                        ctx.R0 = AddFlags(ctx.R5, 0u);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // The species name is copied into the 0x202DF98 buffer, which becomes the
                        // third argument of the sprintfStatic call below.
                        if (!Call(Funcs.strcpy, 0x803B7FE)) return;
                        Scheduler.Cycles += 2 + ROMFetch(6, 1, 2, 0, 2);
                        ctx.R1 = 0x80EAE5C;
                        ctx.R0 = 3u;
                        // R4 comes from LoadSpecies. Only its low two bits pick one of four format
                        // words at 0x80EAE5C. For example, R4 = 6 gives 6&3 = 2 and reads
                        // 0x80EAE64.
                        ctx.R4 = ctx.R4 & ctx.R0;
                        ctx.R4 = ctx.R4 << 2;
                        ctx.R4 = ctx.R4 + ctx.R1;
                        ctx.R1 = Word(ctx.R4, 472521770u);
                        ctx.R0 = ctx.R13 + 4u;
                        ctx.R2 = AddFlags(ctx.R5, 0u);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!FormatTitleBuffer()) return;
                        break;
                    case 0x803B818:
                        if (!LoadSpecies(4172609716u, 0x803B82C)) return;
                        Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                        ctx.R1 = ctx.R0;
                        ctx.R6 = 0x202DF98;
                        ctx.R0 = AddFlags(ctx.R6, 0u);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        if (!Call(Funcs.strcpy, 0x803B836)) return;
                        Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                        ctx.R5 = 0x80E910C;
                        ctx.R0 = AddFlags(ctx.R4, 0u);
                        ctx.R1 = MoveFlags(10u);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // R4 mod 10 picks a format word from the table at 0x80E910C.
                        if (!Call(Funcs.__umodsi3, 0x803B840)) return;
                        Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                        // Shifting left 24 then right 22 keeps the low byte and multiplies it by
                        // 4. For example, remainder 3 becomes offset 12, so the word is read at
                        // 0x80E9118.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 22;
                        ctx.R0 = ctx.R0 + ctx.R5;
                        ctx.R1 = Word(ctx.R0, 473046066u);
                        ctx.R0 = ctx.R13 + 4u;
                        ctx.R2 = AddFlags(ctx.R6, 0u);
                        if (!FormatTitleBuffer()) return;
                        break;
                    case 0x803B86C:
                        if (!PrintSpeciesTitle()) return;
                        break;
                    default:
                        throw SwitchError("CreateRescueTitle", 0x803B6FC, target);
                }
            }

            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R7;
            ctx.R0 = ctx.R0 + 64u;
            // The kind byte is read again because the title calls overwrote R0 to R3. R6 keeps
            // record+64 for the third re-read further down.
            ctx.R1 = Read8(ctx.R0, 688335111u);
            ctx.R6 = ctx.R0;
            ctx.Z = ctx.R1 - 7u == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // For kind 7, the word at record+12 decides the source of the name. If it is zero,
                // the species name from record+16 is used. Otherwise up to 10 characters are
                // copied from the pointer it holds.
                ctx.R5 = Word(ctx.R7 + 12u, 3507802388u);
                SubFlags(ctx.R5, 0u);
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    if (!Call(Funcs.GetMaxPokeNameWidth, 0x803B8CA)) return;
                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 2, 0, 1);
                    // First argument is 178 minus the width GetMaxPokeNameWidth returns. For
                    // example, a width of 60 gives 118.
                    ctx.R4 = SubFlags(178u, ctx.R0);
                    ctx.R1 = MoveFlags(16u);
                    ctx.R0 = SignedHalfword(ctx.R7 + ctx.R1, 4167039071u);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    if (!Call(Funcs.GetMonSpecies, 0x803B8D6)) return;
                    Scheduler.Cycles += 2 + ROMFetch(3, 0, 1, 2, 1);
                    ctx.R2 = ctx.R0;
                    ctx.R1 = Word(ctx.R7 + 72u, 2499843328u);
                    ctx.R3 = Word(ctx.R7, 471866400u);
                    // R5 is known to be zero here, so the stack-passed argument is 0, as on the
                    // other branch.
                    Write32(ctx.R13, ctx.R5);
                    ctx.R0 = AddFlags(ctx.R4, 0u);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    if (!Call(Funcs.PrintStringOnWindow, 0x803B8E4)) return;
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                    // The custom name is copied to sp+204 so the sp+4 title buffer, already
                    // printed, is not reused for it.
                    ctx.R4 = ctx.R13 + 204u;
                    ctx.R0 = ctx.R4;
                    ctx.R1 = AddFlags(ctx.R5, 0u);
                    ctx.R2 = MoveFlags(10u);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    if (!Call(Funcs.StrncpyCustom, 0x803B8FC)) return;
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    if (!Call(Funcs.GetMaxPokeNameWidth, 0x803B900)) return;
                    Scheduler.Cycles += 2 + ROMFetch(5, 1, 2, 1, 1);
                    ctx.R1 = ctx.R0;
                    ctx.R0 = 178u;
                    ctx.R0 = ctx.R0 - ctx.R1;
                    ctx.R1 = Word(ctx.R7 + 72u, 570434048u);
                    ctx.R3 = Word(ctx.R7, 2449510912u);
                    ctx.R2 = 0u;
                    Write32(ctx.R13, ctx.R2);
                    ctx.R2 = AddFlags(ctx.R4, 0u);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    if (!Call(Funcs.PrintStringOnWindow, 0x803B914)) return;
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            } else {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 + 66u;
                ctx.R0 = Read8(ctx.R0, 3507343629u);
                // A byte of 1 at record+66 builds the location at sp+224 first and then formats it
                // into sp+4 with the format at 0x80E8884. Any other value writes the plain
                // location straight into sp+4.
                SubFlags(ctx.R0, 1u);
                if (ctx.Z) {
                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R4 = ctx.R13 + 224u;
                    ctx.R1 = Word(ctx.R7 + 8u, 4032098388u);
                    ctx.R0 = AddFlags(ctx.R4, 0u);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    if (!Call(Funcs.PrintDungeonLocationtoBuffer, 0x803B92A)) return;
                    Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                    ctx.R1 = 0x80E8884;
                    ctx.R0 = ctx.R13 + 4u;
                    ctx.R2 = AddFlags(ctx.R4, 0u);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    if (!Call(Funcs.sprintfStatic, 0x803B934)) return;
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = Word(ctx.R7 + 8u, 4032098388u);
                    ctx.R0 = ctx.R13 + 4u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    if (!Call(Funcs.PrintDungeonLocationtoBuffer, 0x803B944)) return;
                }
                Scheduler.Cycles += 2 + ROMFetch(3, 1, 3, 0, 2);
                ctx.R1 = Word(ctx.R7 + 72u, 1748723771u);
                // The window argument is the word at record+72 plus 12, and the first argument is
                // 29. These differ from the title's values of +0 and 21.
                ctx.R1 = AddFlags(ctx.R1, 12u);
                ctx.R3 = Word(ctx.R7, 2415955968u);
                ctx.R0 = 0u;
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = MoveFlags(29u);
                ctx.R2 = ctx.R13 + 4u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                if (!Call(Funcs.PrintStringOnWindow, 0x803B956)) return;
            }

            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // The kind byte is read a third time through R6, since R1 and R0 were overwritten by
            // the calls above.
            ctx.R0 = Read8(ctx.R6, 3506622722u);
            SubFlags(ctx.R0, 7u);
            if (ctx.Z) {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // Both branches pass the word at record+8. Kind 7 pairs it with 0; any other kind
                // passes the byte one past the address stored at record+84.
                ctx.R0 = Word(ctx.R7 + 8u, 3758284802u);
                ctx.R1 = MoveFlags(0u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 3 + ROMFetch(0, 0, 0, 2, 1);
                ctx.R0 = Word(ctx.R7 + 8u, 2018080841u);
                ctx.R1 = Word(ctx.R7 + 84u, 4026593280u);
                ctx.R1 = Read8(ctx.R1 + 1u, 4231199794u);
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            if (!Call(Funcs.sub_803C1D0, 0x803B96C)) return;
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Truncates the result of sub_803C1D0 to its low byte before it becomes
            // GetMissionRankText's argument.
            ctx.R0 = ctx.R0 << 24;
            // Carry takes bit 23 of the shifted value, which is the last bit a right shift by 24
            // pushes out.
            ctx.C = (ctx.R0 & 0x800000u) != 0u;
            ctx.R0 = MoveFlags(ctx.R0 >> 24);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            if (!Call(Funcs.GetMissionRankText, 0x803B974)) return;
            Scheduler.Cycles += 2 + ROMFetch(3, 1, 2, 1, 1);
            ctx.R2 = AddFlags(ctx.R0, 0u);
            ctx.R1 = Word(ctx.R7 + 72u, 536879104u);
            ctx.R3 = Word(ctx.R7, 2415955968u);
            ctx.R0 = 0u;
            Write32(ctx.R13, ctx.R0);
            ctx.R0 = MoveFlags(180u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            if (!Call(Funcs.PrintStringOnWindow, 0x803B984)) return;

            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Frees the 324 bytes of locals, then restores R4 to R7 from the words saved on entry.
            ctx.R13 += 324u;
            uint saved = ctx.R13;
            ctx.R4 = Read32(saved, 1191200512u);
            ctx.R5 = Read32(saved + 4u, 1191200512u);
            ctx.R6 = Read32(saved + 8u, 1191200512u);
            ctx.R7 = Read32(saved + 12u, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(saved, 4);
            ctx.R13 = saved + 16u;
            // The saved LR is popped into R0 and used as the jump target. The original R0 is not
            // restored.
            ctx.R0 = Read32(ctx.R13, 3052451312u);
            ctx.R13 += 4u;
            {
                uint jump_address = ctx.R0;
                Scheduler.Cycles += JumpCycles(jump_address, (jump_address & 1) != 0);
                // A target equal to the entry LR is a plain return. Any other target is dispatched
                // by IndirectJump, unless it falls inside this routine's own address range. That
                // range is 0x803B6D6 up to 0x803B98C, and such a target raises JumpError.
                if ((jump_address & 0xFFFFFFFE) != lr) {
                    if ((jump_address & 0xFFFFFFFE) - 0x803B6D6 < 0x2B6) {
                        throw JumpError("CreateRescueTitle", 0x803B98A, jump_address);
                    }
                    IndirectJump(ctx, jump_address);
                }
            }
            return;

            // Shared tail for title texts whose pointer is already in R2 and window word in R1.
            // Prints with first argument 21 and a zero stack argument.
            bool PrintPresetTitle() {
                Scheduler.Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
                ctx.R3 = Word(ctx.R7, 2415955968u);
                ctx.R0 = 0u;
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = MoveFlags(21u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                if (!Call(Funcs.PrintStringOnWindow, 0x803B7D8)) return false;
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Prints the sp+4 buffer with first argument 21. Callers pass different return
            // addresses because the emulated return point depends on the call site.
            bool PrintBuffer(uint returnAddress) {
                Scheduler.Cycles += 2 + ROMFetch(3, 1, 2, 1, 1);
                ctx.R1 = Word(ctx.R7 + 72u, 536879104u);
                ctx.R3 = Word(ctx.R7, 2415955968u);
                ctx.R0 = 0u;
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = MoveFlags(21u);
                ctx.R2 = ctx.R13 + 4u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                return Call(Funcs.PrintStringOnWindow, returnAddress);
            }

            bool PrintTitleBuffer() {
                if (!PrintBuffer(0x803B860)) return false;
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Expects R0 = sp+4, R1 = format and R2 = the string argument already set. Formats
            // into sp+4, then prints that buffer.
            bool FormatTitleBuffer() {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                if (!Call(Funcs.sprintfStatic, 0x803B850)) return false;
                return PrintTitleBuffer();
            }

            // Writes the item name for the byte at record+20 into the 0x202DE58 buffer. It then
            // formats it into sp+4 with the given format address.
            bool FormatItemTitle(uint returnAddress, uint format) {
                Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R4 = 0x202DE58;
                ctx.R1 = Read8(ctx.R7 + 20u, 570434048u);
                ctx.R0 = AddFlags(ctx.R4, 0u);
                ctx.R2 = MoveFlags(0u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                if (!Call(Funcs.BufferItemName, returnAddress)) return false;
                Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                ctx.R1 = format;
                ctx.R0 = ctx.R13 + 4u;
                ctx.R2 = AddFlags(ctx.R4, 0u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                return FormatTitleBuffer();
            }

            // R4 is set to (word at p+4 + byte at p) truncated to 8 bits, where p is the pointer
            // at record+8. For example, 0x1FE + 0x05 = 0x203 gives 0x03. The caller then uses this
            // value to pick a table entry. R0 is set to the signed halfword at record+18 before
            // calling GetMonSpecies.
            bool LoadSpecies(uint loadCode, uint returnAddress) {
                Scheduler.Cycles += 4 + ROMFetch(3, 0, 3, 2, 2);
                ctx.R0 = Word(ctx.R7 + 8u, 2013296640u);
                ctx.R4 = Word(ctx.R0 + 4u, 405018660u);
                ctx.R0 = Read8(ctx.R0, 103024164u);
                ctx.R4 = AddFlags(ctx.R4, ctx.R0);
                ctx.R4 = ctx.R4 << 24;
                ctx.C = (ctx.R4 & 0x800000u) != 0u;
                ctx.R4 = ctx.R4 >> 24;
                ctx.R1 = MoveFlags(18u);
                ctx.R0 = SignedHalfword(ctx.R7 + ctx.R1, loadCode);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                return Call(Funcs.GetMonSpecies, returnAddress);
            }

            // Fallback title for kinds above 12 and the jump-table case 0x803B86C. Copies the
            // species name, then uses R4 mod 15 to index the format table at 0x80E8C98. For
            // example, R4 = 47 gives 2 and reads 0x80E8CA0.
            bool PrintSpeciesTitle() {
                if (!LoadSpecies(4169857162u, 0x803B880)) return false;
                Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                ctx.R1 = ctx.R0;
                ctx.R6 = 0x202DF98;
                ctx.R0 = AddFlags(ctx.R6, 0u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                if (!Call(Funcs.strcpy, 0x803B88A)) return false;
                Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                ctx.R5 = 0x80E8C98;
                ctx.R0 = AddFlags(ctx.R4, 0u);
                ctx.R1 = MoveFlags(15u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                if (!Call(Funcs.__umodsi3, 0x803B894)) return false;
                Scheduler.Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 22;
                ctx.R0 = ctx.R0 + ctx.R5;
                ctx.R1 = Word(ctx.R0, 473046066u);
                ctx.R0 = ctx.R13 + 4u;
                ctx.R2 = AddFlags(ctx.R6, 0u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                if (!Call(Funcs.sprintfStatic, 0x803B8A4)) return false;
                return PrintBuffer(0x803B8B4);
            }

            // Sets R14 to the return address with the Thumb bit before the callee runs. A false
            // result means unwinding is in progress and TryResumeAt refused this address. Every
            // caller then returns at once without touching more state.
            bool Call(Action<RecompContext> function, uint returnAddress) {
                ctx.R14 = returnAddress + 1u;
                function(ctx);
                return !IsUnwinding || TryResumeAt(returnAddress);
            }

            // Mirrors an ARM flag-setting add. For example, 0xFFFFFFFF + 1 gives 0 with Z and C
            // set, and V clear because the operand signs differ.
            uint AddFlags(uint left, uint right) {
                uint result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            // C follows ARM's no-borrow rule rather than x86's borrow. For example, 5 - 7 clears C
            // and sets N, while 7 - 7 sets both Z and C.
            uint SubFlags(uint left, uint right) {
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                return result;
            }

            // Updates only N and Z. C and V keep whatever an earlier operation left.
            uint MoveFlags(uint value) {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                return value;
            }
        }
    }
}
