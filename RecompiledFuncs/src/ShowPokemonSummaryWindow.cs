/*
 * Draws one page of a summary window by running a register-level routine on the shared
 * RecompContext. R0 selects the page, R2 points at the record whose fields are shown, R1 feeds the
 * header's first print argument as R1*8+16, R3 is the base of a small area that two pages clear
 * and fill, and the first stacked word goes to every print call. A prologue saves R4–R10 and LR
 * and reserves locals. All drawing sits between sub_80073B8 and sub_80073E0 and is dispatched
 * through a six-entry address table. Each page fills fixed buffers and prints one line per field
 * while R9 advances, then all pages leave through one shared epilogue.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes its inputs in ctx.R0–R3 plus one stacked word and returns no result. The pushes
        /// total 20 + 12 + 48 = 80 bytes and the pops 48 + 12 + 16 + 4 = 80, so R13 and R4–R10 come
        /// back unchanged. R0–R3 and the flags do not.
        /// </summary>
        public static void ShowPokemonSummaryWindow(RecompContext ctx)
        {
            // Keeps the caller's return address with bit 0 cleared, so the epilogue can tell a
            // plain return from a jump elsewhere. Bit 0 is masked on both sides of that comparison
            // because it only marks the instruction set, not the location.
            uint sp00000004 = ctx.R14 & 4294967294u;
            // Charges the entry cost first. If the running total has reached the next scheduled
            // event, HandleEvents runs before this routine touches any state, which keeps timers
            // and interrupts in step with the counted cycles.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 4, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp00000000 = ctx.R13;
            // Pushes R4–R7 and LR as five words, lowest register at the lowest address, as a
            // full-descending push lays them out. The epilogue pops them back in the same layout,
            // so the count and order here must stay matched with it.
            uint sp00000004_2 = sp00000000 - 20;
            Memory.Write32(sp00000004_2, ctx.R4);
            Memory.Write32(sp00000004_2 + 4, ctx.R5);
            Memory.Write32(sp00000004_2 + 8, ctx.R6);
            Memory.Write32(sp00000004_2 + 12, ctx.R7);
            Memory.Write32(sp00000004_2 + 16, ctx.R14);
            // SequentialSaving is subtracted after the five writes, crediting back the cheaper
            // cost of one burst transfer compared with five separate ones. The three-word push
            // below gets the same credit.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp00000004_2, 5);
            ctx.R13 = sp00000000 - 20;
            // R8–R10 cannot go straight into this kind of push, so they are copied into R5–R7 and
            // pushed from there. The epilogue reverses this by popping into R3–R5 and copying
            // those back into R8–R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint sp00000000_2 = ctx.R13;
            uint sp00000004_3 = sp00000000_2 - 12;
            Memory.Write32(sp00000004_3, ctx.R5);
            Memory.Write32(sp00000004_3 + 4, ctx.R6);
            Memory.Write32(sp00000004_3 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp00000004_3, 3);
            ctx.R13 = sp00000000_2 - 12;
            // Reserves 48 bytes of locals. With the 20 and 12 bytes already pushed, R13 now sits
            // 80 below its entry value. That is why ctx.R13 + 80 reads the caller's first stacked
            // word, and why sp+44 is the top word of this local area.
            ctx.R13 = ctx.R13 - 48;
            // R5 keeps the page selector until the dispatch. R4 gets R1 through an add of zero,
            // which also sets N and Z as a flag-setting move does.
            ctx.R5 = ctx.R0;
            uint r1_8 = ctx.R1;
            uint r0_12 = 0u;
            uint r1_9 = r1_8 + r0_12;
            ctx.N = (int)r1_9 < 0;
            ctx.Z = r1_9 == 0u;
            ctx.C = r1_9 < r1_8;
            // V is set when both operands share a sign the result lacks. With zero added, neither
            // C nor V can be set, so these lines only mirror the flags the move leaves behind.
            ctx.V = (int)((r1_8 ^ r1_9) & (r0_12 ^ r1_9)) < 0;
            ctx.R4 = r1_9;
            // R10 holds the record address for the whole routine, and every field read below is an
            // offset from it. R3's value parked at sp+44 is the base of the area the two list
            // pages clear and record into.
            ctx.R10 = ctx.R2;
            Memory.Write32(ctx.R13 + 44, ctx.R3);
            // The stacked word is passed to sub_80073B8 before any drawing. The epilogue hands the
            // same word to sub_80073E0, and every page reaches that epilogue, including the ones
            // that leave early.
            ctx.R0 = Loads.Word(ctx.R13 + 80, 4256038317u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 receives the return address with bit 0 set. After the call, if an unwind is in
            // progress, TryResumeAt is offered the same address with the bit cleared, and the
            // routine returns at once unless the unwind stops here. The same pattern follows every
            // call below.
            ctx.R14 = 134805599u;
            sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134805598u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // Hands strncpy the buffer at 33742744 as destination, the record address plus 2 as
            // source, and a limit of 20 in R2.
            ctx.R0 = 33742744u;
            ctx.R1 = ctx.R10;
            uint r1_12 = ctx.R1;
            uint r2_12 = 2u;
            uint r2_13 = r1_12 + r2_12;
            ctx.C = r2_13 < r1_12;
            ctx.V = (int)((r1_12 ^ r2_13) & (r2_12 ^ r2_13)) < 0;
            ctx.R1 = r2_13;
            uint r2_14 = 20u;
            ctx.N = (int)r2_14 < 0;
            ctx.Z = r2_14 == 0u;
            ctx.R2 = r2_14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134805611u;
            strncpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134805610u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R9 is the line offset passed as R1 to each print. It starts at 32 and grows by 10,
            // 12, 13 or 33 between lines depending on the page.
            ctx.R0 = 32u;
            ctx.R9 = ctx.R0;
            uint r0_15 = ctx.R5;
            uint r1_17 = 5u;
            // Compares the selector with 5. Carry set and Z clear is an unsigned "higher", so any
            // value above 5 skips straight to the epilogue and draws nothing. A negative int also
            // reads as a large unsigned number here and takes that path.
            uint r1_18 = r0_15 - r1_17;
            ctx.N = (int)r1_18 < 0;
            ctx.Z = r1_18 == 0u;
            ctx.C = r0_15 >= r1_17;
            ctx.V = (int)((r0_15 ^ r1_17) & (r0_15 ^ r1_18)) < 0;
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x815448;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Indexes a table of four-byte code addresses at 134805640 by selector*4. Selector 3,
            // for example, reads the word at 134805652. Bit 0 of the loaded address is then
            // cleared before it is matched against the six known targets.
            ctx.R0 = ctx.R5 << 2;
            ctx.R1 = 134805640u;
            uint r0_19 = ctx.R0;
            uint r1_23 = ctx.R1;
            uint r0_20 = r0_19 + r1_23;
            ctx.N = (int)r0_20 < 0;
            ctx.Z = r0_20 == 0u;
            ctx.C = r0_20 < r0_19;
            ctx.V = (int)((r0_19 ^ r0_20) & (r1_23 ^ r0_20)) < 0;
            ctx.R0 = r0_20;
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            uint r0_21 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            uint sp = r0_21 & 4294967294u;
            if (sp == 134805664u) { goto L_0x8009166; }
            if (sp == 134806340u) { goto L_0x8009444; }
            if (sp == 134806516u) { goto L_0x80094F4; }
            if (sp == 134806704u) { goto L_0x80095B0; }
            if (sp == 134806960u) { goto L_0x80096B0; }
            // One target is the epilogue itself, so its selector draws nothing. An address
            // matching none of the six raises SwitchError naming this routine rather than
            // continuing at an unknown place.
            if (sp == 134807254u) { goto L_0x815448; }
            throw Recomp.SwitchError("ShowPokemonSummaryWindow", 134805628u, r0_21);
            // This page starts with a header printed at first argument R4*8 + 16 (R4 = 2 gives
            // 32), with R1 = 0 and the string at 135296852 in R2. R5 is zeroed and stored at [sp]
            // as the fifth argument, and it supplies that same zero for every later print on this
            // page.
            L_0x8009166: ;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 4, 0, 2);
            ctx.R0 = ctx.R4 << 3;
            uint r0_23 = ctx.R0;
            uint r1_25 = 16u;
            uint r0_24 = r0_23 + r1_25;
            ctx.C = r0_24 < r0_23;
            ctx.V = (int)((r0_23 ^ r0_24) & (r1_25 ^ r0_24)) < 0;
            ctx.R0 = r0_24;
            ctx.R2 = 135296852u;
            ctx.R5 = 0u;
            Memory.Write32(ctx.R13, ctx.R5);
            uint r1_29 = 0u;
            ctx.N = (int)r1_29 < 0;
            ctx.Z = r1_29 == 0u;
            ctx.R1 = r1_29;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4221565855u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134805683u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134805682u)) { return; }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 2, 4, 6, 3);
            // R4 points at a block at 33742384 that is refilled before each print below. The words
            // at record offsets 44 and 48 go into its first two slots.
            ctx.R4 = 33742384u;
            ctx.R1 = ctx.R10;
            ctx.R0 = Loads.Word(ctx.R1 + 44, 1795713800u);
            Memory.Write32(ctx.R4, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 48, 1211648056u);
            uint r0_29 = ctx.R0;
            Memory.Write32(ctx.R4 + 4, r0_29);
            ctx.R0 = 135323008u;
            // Unlike the header, which passed an address directly in R2, the text here is taken
            // indirectly: R2 gets the word stored at 135323008.
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_28 = 4u;
            ctx.N = (int)r0_28 < 0;
            ctx.Z = r0_28 == 0u;
            ctx.R0 = r0_28;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4220648337u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134805711u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134805710u)) { return; }
            // Advances 10 and prints a second line, using the text word at 135323036 with the same
            // two values still in the block.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 2, 2);
            ctx.R2 = 10u;
            ctx.R9 = ctx.R9 + ctx.R2;
            ctx.R0 = 135323036u;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_33 = 4u;
            ctx.N = (int)r0_33 < 0;
            ctx.Z = r0_33 == 0u;
            ctx.R0 = r0_33;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4219992967u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134805731u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134805730u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R3 = 10u;
            ctx.R9 = ctx.R9 + ctx.R3;
            ctx.R0 = ctx.R10;
            ctx.R2 = Loads.Word(ctx.R0 + 44, 3692223506u);
            uint r2_10 = ctx.R2;
            uint r1_38 = 99u;
            // Compares the word at offset 44 with 99 as signed numbers. The line below is built
            // for values up to and including 99. For example, 99 runs and passes 100 on, while 100
            // or more skips the line entirely.
            uint r1_39 = r2_10 - r1_38;
            ctx.N = (int)r1_39 < 0;
            ctx.Z = r1_39 == 0u;
            ctx.C = r2_10 >= r1_38;
            ctx.V = (int)((r2_10 ^ r1_38) & (r2_10 ^ r1_39)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // GetLvlUpEntry receives a destination at sp+8 in R0, the signed halfword at
                // record offset 0 in R1, and the offset-44 value plus one in R2.
                ctx.R3 = 0u;
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 2818746370u);
                uint r2_11 = ctx.R2;
                uint r0_38 = 1u;
                uint r2_40 = r2_11 + r0_38;
                ctx.N = (int)r2_40 < 0;
                ctx.Z = r2_40 == 0u;
                ctx.C = r2_40 < r2_11;
                ctx.V = (int)((r2_11 ^ r2_40) & (r0_38 ^ r2_40)) < 0;
                ctx.R2 = r2_40;
                ctx.R0 = ctx.R13 + 8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134805755u;
                GetLvlUpEntry(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134805754u)) { return; }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 2, 5, 3, 3);
                // The entry's first word minus the record's offset-48 word becomes the printed
                // value. For example, an entry word of 560 and a record word of 500 print 60. The
                // subtraction is unsigned, so a record word larger than the entry word wraps
                // around.
                ctx.R0 = Loads.Word(ctx.R13 + 8, 1796303633u);
                ctx.R2 = ctx.R10;
                ctx.R1 = Loads.Word(ctx.R2 + 48, 1612734496u);
                uint r0_44 = ctx.R0;
                uint r1_44 = ctx.R1;
                uint r0_45 = r0_44 - r1_44;
                ctx.C = r0_44 >= r1_44;
                ctx.V = (int)((r0_44 ^ r1_44) & (r0_44 ^ r0_45)) < 0;
                ctx.R0 = r0_45;
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R0 = 135323064u;
                ctx.R2 = Loads.Word(ctx.R0, 537141252u);
                Memory.Write32(ctx.R13, ctx.R5);
                uint r0_49 = 4u;
                ctx.N = (int)r0_49 < 0;
                ctx.Z = r0_49 == 0u;
                ctx.R0 = r0_49;
                ctx.R1 = ctx.R9;
                ctx.R3 = Loads.Word(ctx.R13 + 80, 4218354542u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134805781u;
                PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134805780u)) { return; }
            }
            // Both paths meet here and R9 grows by 12 either way, so later lines land at the same
            // offsets whether or not the offset-44 line was printed.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 1, 3, 6, 2);
            ctx.R3 = 12u;
            ctx.R9 = ctx.R9 + ctx.R3;
            ctx.R1 = ctx.R10;
            ctx.R0 = Loads.Word(ctx.R1 + 36, 1787325064u);
            Memory.Write32(ctx.R4, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 40, 1210206242u);
            uint r0_51 = ctx.R0;
            Memory.Write32(ctx.R4 + 4, r0_51);
            ctx.R0 = 135323088u;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_57 = 4u;
            ctx.N = (int)r0_57 < 0;
            ctx.Z = r0_57 == 0u;
            ctx.R0 = r0_57;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4217371487u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134805811u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134805810u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 2, 2);
            ctx.R2 = 10u;
            ctx.R9 = ctx.R9 + ctx.R2;
            ctx.R0 = 135323108u;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_61 = 4u;
            ctx.N = (int)r0_61 < 0;
            ctx.Z = r0_61 == 0u;
            ctx.R0 = r0_61;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4216716117u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134805831u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134805830u)) { return; }
            // Builds a line from bytes 52 and 57, printed at the same R9 as the previous line
            // because nothing advances it in between. If byte 57 is zero, byte 52 alone is printed
            // with the text word at 135323148. Otherwise their sum is printed with the word at
            // 135323168; for example, 40 and 5 print 45.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 3, 2, 3);
            ctx.R0 = 135323148u;
            ctx.R2 = Loads.Word(ctx.R0, 808726580u);
            ctx.R0 = ctx.R10;
            ctx.R0 = ctx.R0 + 52;
            ctx.R3 = Memory.Read8(ctx.R0, 1179731537u);
            Memory.Write32(ctx.R4, ctx.R3);
            ctx.R1 = ctx.R10;
            ctx.R1 = ctx.R1 + 57;
            ctx.R0 = Memory.Read8(ctx.R1, 3489910787u);
            uint r0_68 = ctx.R0;
            uint r1_50 = 0u;
            uint r1_51 = r0_68 - r1_50;
            ctx.Z = r1_51 == 0u;
            ctx.C = r0_68 >= r1_50;
            ctx.V = (int)((r0_68 ^ r1_50) & (r0_68 ^ r1_51)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 0, 2, 0);
                uint r0_67 = ctx.R3;
                uint r0_69 = ctx.R0;
                uint r0_70 = r0_67 + r0_69;
                ctx.C = r0_70 < r0_67;
                ctx.V = (int)((r0_67 ^ r0_70) & (r0_69 ^ r0_70)) < 0;
                ctx.R0 = r0_70;
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R0 = 135323168u;
                ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 3, 0, 1);
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_62 = 4u;
            ctx.N = (int)r0_62 < 0;
            ctx.Z = r0_62 == 0u;
            ctx.R0 = r0_62;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4215339840u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134805873u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134805872u)) { return; }
            // Same choice for bytes 54 and 59. The zero branch stores R3 (byte 59, so 0) at [sp];
            // the nonzero branch stores R5, also 0. The fifth argument is therefore zero either
            // way, and both branches meet at L_0x808F9FC.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = ctx.R10;
            ctx.R1 = ctx.R1 + 59;
            ctx.R3 = Memory.Read8(ctx.R1, 3491942434u);
            uint r3_1 = ctx.R3;
            ctx.Z = r3_1 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 4, 3, 2);
                ctx.R0 = ctx.R10;
                ctx.R0 = ctx.R0 + 54;
                ctx.R0 = Memory.Read8(ctx.R0, 406853696u);
                ctx.R1 = ctx.R3;
                uint r0_77 = ctx.R0;
                uint r1_58 = ctx.R1;
                uint r0_78 = r0_77 + r1_58;
                ctx.C = r0_78 < r0_77;
                ctx.V = (int)((r0_77 ^ r0_78) & (r1_58 ^ r0_78)) < 0;
                ctx.R0 = r0_78;
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R0 = 135323212u;
                ctx.R2 = Loads.Word(ctx.R0, 537141252u);
                Memory.Write32(ctx.R13, ctx.R5);
                uint r0_74 = 4u;
                ctx.N = (int)r0_74 < 0;
                ctx.Z = r0_74 == 0u;
                ctx.R0 = r0_74;
                ctx.R1 = ctx.R9;
                ctx.R3 = Loads.Word(ctx.R13 + 80, 4214094637u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134805911u;
                PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134805910u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x808F9FC;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 3, 4, 2);
            ctx.R0 = ctx.R10;
            uint r0_83 = ctx.R0;
            uint r1_61 = 54u;
            uint r0_84 = r0_83 + r1_61;
            ctx.C = r0_84 < r0_83;
            ctx.V = (int)((r0_83 ^ r0_84) & (r1_61 ^ r0_84)) < 0;
            ctx.R0 = r0_84;
            ctx.R0 = Memory.Read8(ctx.R0, 1209944094u);
            Memory.Write32(ctx.R4, ctx.R0);
            ctx.R0 = 135323192u;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R3);
            uint r0_91 = 4u;
            ctx.N = (int)r0_91 < 0;
            ctx.Z = r0_91 == 0u;
            ctx.R0 = r0_91;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4211931916u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134805977u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134805976u)) { return; }
            L_0x808F9FC: ;
            // Advances 10 and prints the text word at 135323132. The value block is not rewritten
            // first, so it still holds the value from the byte-pair line just printed.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 4, 1, 2);
            ctx.R3 = 10u;
            ctx.R9 = ctx.R9 + ctx.R3;
            ctx.R0 = 135323132u;
            ctx.R2 = Loads.Word(ctx.R0, 2499843328u);
            ctx.R5 = 0u;
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_88 = 4u;
            ctx.N = (int)r0_88 < 0;
            ctx.Z = r0_88 == 0u;
            ctx.R0 = r0_88;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4211211009u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134805999u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134805998u)) { return; }
            // Repeats the byte-pair pattern for bytes 53 and 58 on the same R9: byte 53 alone uses
            // the word at 135323172, and the sum uses 135323176. R4 is reloaded with the block
            // address first.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 3, 3, 3);
            ctx.R0 = 135323172u;
            ctx.R2 = Loads.Word(ctx.R0, 1179666000u);
            ctx.R4 = 33742384u;
            ctx.R0 = ctx.R10;
            ctx.R0 = ctx.R0 + 53;
            ctx.R3 = Memory.Read8(ctx.R0, 1179731537u);
            Memory.Write32(ctx.R4, ctx.R3);
            ctx.R1 = ctx.R10;
            ctx.R1 = ctx.R1 + 58;
            ctx.R0 = Memory.Read8(ctx.R1, 3489910787u);
            uint r0_96 = ctx.R0;
            uint r1_67 = 0u;
            uint r1_68 = r0_96 - r1_67;
            ctx.Z = r1_68 == 0u;
            ctx.C = r0_96 >= r1_67;
            ctx.V = (int)((r0_96 ^ r1_67) & (r0_96 ^ r1_68)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 0, 2, 0);
                uint r0_94 = ctx.R3;
                uint r0_97 = ctx.R0;
                uint r0_98 = r0_94 + r0_97;
                ctx.C = r0_98 < r0_94;
                ctx.V = (int)((r0_94 ^ r0_98) & (r0_97 ^ r0_98)) < 0;
                ctx.R0 = r0_98;
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R0 = 135323176u;
                ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 3, 0, 1);
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_99 = 4u;
            ctx.N = (int)r0_99 < 0;
            ctx.Z = r0_99 == 0u;
            ctx.R0 = r0_99;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4209769195u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806043u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806042u)) { return; }
            // Then repeats it for bytes 55 and 60: the sum uses the word at 135323220 and byte 55
            // alone uses 135323216. Both branches reach L_0x808FAE8.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = ctx.R10;
            ctx.R1 = ctx.R1 + 60;
            ctx.R3 = Memory.Read8(ctx.R1, 3491483675u);
            uint r3_4 = ctx.R3;
            ctx.Z = r3_4 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 4, 3, 2);
                ctx.R0 = ctx.R10;
                ctx.R0 = ctx.R0 + 55;
                ctx.R0 = Memory.Read8(ctx.R0, 406853696u);
                ctx.R1 = ctx.R3;
                uint r0_105 = ctx.R0;
                uint r1_77 = ctx.R1;
                uint r0_106 = r0_105 + r1_77;
                ctx.C = r0_106 < r0_105;
                ctx.V = (int)((r0_105 ^ r0_106) & (r1_77 ^ r0_106)) < 0;
                ctx.R0 = r0_106;
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R0 = 135323220u;
                ctx.R2 = Loads.Word(ctx.R0, 537141252u);
                Memory.Write32(ctx.R13, ctx.R5);
                uint r0_100 = 4u;
                ctx.N = (int)r0_100 < 0;
                ctx.Z = r0_100 == 0u;
                ctx.R0 = r0_100;
                ctx.R1 = ctx.R9;
                ctx.R3 = Loads.Word(ctx.R13 + 80, 4208523992u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134806081u;
                PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806080u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x808FAE8;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 3, 4, 2);
            ctx.R0 = ctx.R10;
            uint r0_111 = ctx.R0;
            uint r1_85 = 55u;
            uint r0_112 = r0_111 + r1_85;
            ctx.C = r0_112 < r0_111;
            ctx.V = (int)((r0_111 ^ r0_112) & (r1_85 ^ r0_112)) < 0;
            ctx.R0 = r0_112;
            ctx.R0 = Memory.Read8(ctx.R0, 1208698891u);
            Memory.Write32(ctx.R4, ctx.R0);
            ctx.R0 = 135323216u;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R3);
            uint r0_119 = 4u;
            ctx.N = (int)r0_119 < 0;
            ctx.Z = r0_119 == 0u;
            ctx.R0 = r0_119;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4206820030u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806133u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806132u)) { return; }
            L_0x808FAE8: ;
            // Bit 0 of the byte at record offset 32 decides how the buffer at 33742424 is filled.
            // When the bit is set, sub_8090E14 gets that buffer, the address of the byte, and 0.
            // When it is clear, the string whose address is stored at 135323224 is handed to
            // strcpy with that buffer as destination.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
            ctx.R0 = 10u;
            ctx.R9 = ctx.R9 + ctx.R0;
            ctx.R2 = ctx.R10;
            ctx.R2 = ctx.R2 + 32;
            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
            ctx.R0 = 1u;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint r0_124 = ctx.R0;
            uint r1_93 = 0u;
            uint r1_94 = r0_124 - r1_93;
            ctx.N = (int)r1_94 < 0;
            ctx.Z = r1_94 == 0u;
            ctx.C = r0_124 >= r1_93;
            ctx.V = (int)((r0_124 ^ r1_93) & (r0_124 ^ r1_94)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 33742424u;
                uint r0_123 = ctx.R2;
                uint r1_96 = 0u;
                uint r0_125 = r0_123 + r1_96;
                ctx.C = r0_125 < r0_123;
                ctx.V = (int)((r0_123 ^ r0_125) & (r1_96 ^ r0_125)) < 0;
                ctx.R1 = r0_125;
                uint r2_31 = 0u;
                ctx.N = (int)r2_31 < 0;
                ctx.Z = r2_31 == 0u;
                ctx.R2 = r2_31;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134806161u;
                sub_8090E14(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806160u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x808FB42;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            ctx.R0 = 33742424u;
            ctx.R1 = 135323224u;
            ctx.R1 = Loads.Word(ctx.R1, 4277665527u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806183u;
            strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806182u)) { return; }
            L_0x808FB42: ;
            // R4 is zeroed here and reused as the zero fifth argument for the rest of this page.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 4, 1, 2);
            ctx.R0 = 135323244u;
            ctx.R2 = Loads.Word(ctx.R0, 2483065856u);
            ctx.R4 = 0u;
            Memory.Write32(ctx.R13, ctx.R4);
            uint r0_132 = 4u;
            ctx.N = (int)r0_132 < 0;
            ctx.Z = r0_132 == 0u;
            ctx.R0 = r0_132;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4204591772u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806201u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806200u)) { return; }
            // The signed halfword at offset 62 goes into the value block as is. It is then passed
            // to __divsi3 with R1 = 10, and the quotient is reduced to a small table index below.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 1, 3);
            ctx.R1 = 12u;
            ctx.R9 = ctx.R9 + ctx.R1;
            ctx.R1 = 33742384u;
            ctx.R2 = ctx.R10;
            ctx.R3 = 62u;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 557719870u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 62u;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 4028756001u);
            uint r1_97 = 10u;
            ctx.N = (int)r1_97 < 0;
            ctx.Z = r1_97 == 0u;
            ctx.R1 = r1_97;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806225u;
            __divsi3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806224u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Keeps the low 16 bits as a signed value. Shifting left 16 and then arithmetically
            // right 16 leaves -1 as -1 and drops any higher bits.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            uint r0_140 = ctx.R0;
            uint r1_98 = 0u;
            uint r1_99 = r0_140 - r1_98;
            ctx.N = (int)r1_99 < 0;
            // A negative quotient becomes 0; the N != V test here is a signed "below zero".
            ctx.V = (int)((r0_140 ^ r1_98) & (r0_140 ^ r1_99)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r0_142 = ctx.R0;
            // A quotient above 98 becomes 99, so after both checks the index lies in 0..99. For
            // example, 1234 gives 123 and then 99, 457 gives 45, and -15 gives a negative quotient
            // and then 0.
            uint r1_101 = 98u;
            uint r1_102 = r0_142 - r1_101;
            ctx.N = (int)r1_102 < 0;
            ctx.Z = r1_102 == 0u;
            ctx.V = (int)((r0_142 ^ r1_101) & (r0_142 ^ r1_102)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 99u;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 1, 2);
            // Each entry of the table at 135354136 is a four-byte address. Index 45, for example,
            // reads the word at 135354316, and that address is handed to strcpy with destination
            // 33742744 for the next print.
            ctx.R1 = 135354136u;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R5 = 33742744u;
            ctx.R1 = Loads.Word(ctx.R0, 4028821538u);
            uint r0_144 = ctx.R5;
            uint r1_104 = 0u;
            uint r0_145 = r0_144 + r1_104;
            ctx.N = (int)r0_145 < 0;
            ctx.Z = r0_145 == 0u;
            ctx.C = r0_145 < r0_144;
            ctx.V = (int)((r0_144 ^ r0_145) & (r1_104 ^ r0_145)) < 0;
            ctx.R0 = r0_145;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806257u;
            strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806256u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 2, 2);
            ctx.R0 = 135323264u;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R4);
            uint r0_147 = 4u;
            ctx.N = (int)r0_147 < 0;
            ctx.Z = r0_147 == 0u;
            ctx.R0 = r0_147;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4202232440u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806273u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806272u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R2 = 10u;
            ctx.R9 = ctx.R9 + ctx.R2;
            // A nonzero byte at offset 56 ends the page here. Only when it is zero is the byte at
            // offset 84 (56 + 28) passed, together with the buffer at 33742744, to
            // CopyTacticsNameToBuffer, followed by one more line.
            ctx.R0 = ctx.R10;
            ctx.R0 = ctx.R0 + 56;
            ctx.R4 = Memory.Read8(ctx.R0, 3489714176u);
            uint r4_2 = ctx.R4;
            uint r1_106 = 0u;
            uint r1_107 = r4_2 - r1_106;
            ctx.N = (int)r1_107 < 0;
            ctx.Z = r1_107 == 0u;
            ctx.C = r4_2 >= r1_106;
            ctx.V = (int)((r4_2 ^ r1_106) & (r4_2 ^ r1_107)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x815448;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R0 + 28;
            ctx.R1 = Memory.Read8(ctx.R0, 4160681982u);
            uint r0_148 = ctx.R5;
            uint r1_109 = 0u;
            uint r0_149 = r0_148 + r1_109;
            ctx.N = (int)r0_149 < 0;
            ctx.Z = r0_149 == 0u;
            ctx.C = r0_149 < r0_148;
            ctx.V = (int)((r0_148 ^ r0_149) & (r1_109 ^ r0_149)) < 0;
            ctx.R0 = r0_149;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806299u;
            CopyTacticsNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806298u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            ctx.R0 = 135323288u;
            // The zero in R4 becomes the fifth argument, and control joins the shared final print,
            // which supplies 4 and R9.
            ctx.R2 = Loads.Word(ctx.R0, 3788825044u);
            Memory.Write32(ctx.R13, ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0x80906D0;
            // This page prints a header from 135296860 at R4*8 + 16 and a line from 135296872. It
            // then prints one or two GetFormattedTypeString results for bytes 22 and 23, at first
            // arguments 56 and 96 on the same R9.
            L_0x8009444: ;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 4, 0, 2);
            ctx.R0 = ctx.R4 << 3;
            uint r0_150 = ctx.R0;
            uint r1_110 = 16u;
            uint r0_151 = r0_150 + r1_110;
            ctx.C = r0_151 < r0_150;
            ctx.V = (int)((r0_150 ^ r0_151) & (r1_110 ^ r0_151)) < 0;
            ctx.R0 = r0_151;
            ctx.R2 = 135296860u;
            ctx.R4 = 0u;
            Memory.Write32(ctx.R13, ctx.R4);
            uint r1_111 = 0u;
            ctx.N = (int)r1_111 < 0;
            ctx.Z = r1_111 == 0u;
            ctx.R1 = r1_111;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4199414349u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806359u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806358u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 1, 2);
            ctx.R2 = 135296872u;
            Memory.Write32(ctx.R13, ctx.R4);
            uint r0_157 = 4u;
            ctx.N = (int)r0_157 < 0;
            ctx.Z = r0_157 == 0u;
            ctx.R0 = r0_157;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4198955590u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806373u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806372u)) { return; }
            // Byte 22 is always formatted. Byte 23 is formatted only when it is nonzero, and on
            // that path R0 still holds it as the argument to the second call.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R3 = ctx.R10;
            ctx.R0 = Memory.Read8(ctx.R3 + 22, 4226612204u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806381u;
            GetFormattedTypeString(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806380u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 3, 0, 1);
            // Moves the returned pointer into R2 as the text argument; the add of zero acts as a
            // flag-setting move.
            uint r2_19 = ctx.R0;
            uint r0_160 = 0u;
            uint r2_20 = r2_19 + r0_160;
            ctx.C = r2_20 < r2_19;
            ctx.V = (int)((r2_19 ^ r2_20) & (r0_160 ^ r2_20)) < 0;
            ctx.R2 = r2_20;
            Memory.Write32(ctx.R13, ctx.R4);
            uint r0_158 = 56u;
            ctx.N = (int)r0_158 < 0;
            ctx.Z = r0_158 == 0u;
            ctx.R0 = r0_158;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4198234683u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806395u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806394u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = ctx.R10;
            ctx.R0 = Memory.Read8(ctx.R1 + 23, 3490238472u);
            uint r0_161 = ctx.R0;
            uint r1_114 = 0u;
            uint r1_115 = r0_161 - r1_114;
            ctx.N = (int)r1_115 < 0;
            ctx.Z = r1_115 == 0u;
            ctx.C = r0_161 >= r1_114;
            ctx.V = (int)((r0_161 ^ r1_114) & (r0_161 ^ r1_115)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134806407u;
                GetFormattedTypeString(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806406u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 3, 0, 1);
                uint r0_163 = ctx.R0;
                uint r0_164 = 0u;
                uint r0_165 = r0_163 + r0_164;
                ctx.C = r0_165 < r0_163;
                ctx.V = (int)((r0_163 ^ r0_165) & (r0_164 ^ r0_165)) < 0;
                ctx.R2 = r0_165;
                Memory.Write32(ctx.R13, ctx.R4);
                uint r0_166 = 96u;
                ctx.N = (int)r0_166 < 0;
                ctx.Z = r0_166 == 0u;
                ctx.R0 = r0_166;
                ctx.R1 = ctx.R9;
                ctx.R3 = Loads.Word(ctx.R13 + 80, 4197382702u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134806421u;
                PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806420u)) { return; }
            }
            // R9 grows by 12 both before and after the line from 135296880, so the first
            // description starts 24 past the type row.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 1, 2);
            ctx.R2 = 12u;
            ctx.R9 = ctx.R9 + ctx.R2;
            ctx.R2 = 135296880u;
            Memory.Write32(ctx.R13, ctx.R4);
            uint r0_169 = 4u;
            ctx.N = (int)r0_169 < 0;
            ctx.Z = r0_169 == 0u;
            ctx.R0 = r0_169;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4196792869u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806439u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806438u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
            uint r3_8 = 12u;
            ctx.N = (int)r3_8 < 0;
            ctx.Z = r3_8 == 0u;
            ctx.R3 = r3_8;
            ctx.R9 = ctx.R9 + ctx.R3;
            ctx.R1 = ctx.R10;
            // The GetAbilityDescription result for byte 24 is printed with
            // PrintFormattedStringOnWindow2, which is given two stacked words: 0 at [sp] and 11 at
            // [sp+4]. R5 keeps the 11 so the second description can reuse it.
            ctx.R0 = Memory.Read8(ctx.R1 + 24, 4226808815u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806451u;
            GetAbilityDescription(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806450u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 4, 0, 1);
            uint r0_167 = ctx.R0;
            uint r0_170 = 0u;
            uint r0_171 = r0_167 + r0_170;
            ctx.C = r0_171 < r0_167;
            ctx.V = (int)((r0_167 ^ r0_171) & (r0_170 ^ r0_171)) < 0;
            ctx.R2 = r0_171;
            Memory.Write32(ctx.R13, ctx.R4);
            uint r1_116 = 11u;
            ctx.R5 = r1_116;
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            uint r0_172 = 4u;
            ctx.N = (int)r0_172 < 0;
            ctx.Z = r0_172 == 0u;
            ctx.R0 = r0_172;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4198038072u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806469u;
            PrintFormattedStringOnWindow2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806468u)) { return; }
            // R9 jumps by 33, leaving room for the first description. A zero byte at offset 25
            // ends the page; otherwise that byte, still in R0, gets its own description printed
            // the same way.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R2 = 33u;
            ctx.R9 = ctx.R9 + ctx.R2;
            ctx.R3 = ctx.R10;
            ctx.R0 = Memory.Read8(ctx.R3 + 25, 3506491648u);
            uint r0_174 = ctx.R0;
            uint r1_118 = 0u;
            uint r1_119 = r0_174 - r1_118;
            ctx.N = (int)r1_119 < 0;
            ctx.Z = r1_119 == 0u;
            ctx.C = r0_174 >= r1_118;
            ctx.V = (int)((r0_174 ^ r1_118) & (r0_174 ^ r1_119)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x815448;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806487u;
            GetAbilityDescription(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806486u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 3, 1, 1);
            uint r0_176 = ctx.R0;
            uint r0_177 = 0u;
            uint r0_178 = r0_176 + r0_177;
            ctx.C = r0_178 < r0_176;
            ctx.V = (int)((r0_176 ^ r0_178) & (r0_177 ^ r0_178)) < 0;
            ctx.R2 = r0_178;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            uint r0_175 = 4u;
            ctx.N = (int)r0_175 < 0;
            ctx.Z = r0_175 == 0u;
            ctx.R0 = r0_175;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4196923943u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806503u;
            PrintFormattedStringOnWindow2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806502u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0x815448;
            // This page lists up to ten rows from a byte list at record offset 88, under a header
            // whose text is the word at 135322968.
            L_0x80094F4: ;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 2, 1);
            ctx.R0 = ctx.R4 << 3;
            uint r0_179 = ctx.R0;
            uint r1_121 = 16u;
            uint r0_180 = r0_179 + r1_121;
            ctx.C = r0_180 < r0_179;
            ctx.V = (int)((r0_179 ^ r0_180) & (r1_121 ^ r0_180)) < 0;
            ctx.R0 = r0_180;
            ctx.R1 = 135322968u;
            ctx.R2 = Loads.Word(ctx.R1, 2432733440u);
            uint r1_122 = 0u;
            ctx.N = (int)r1_122 < 0;
            ctx.Z = r1_122 == 0u;
            ctx.R1 = r1_122;
            Memory.Write32(ctx.R13, ctx.R1);
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4193647093u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806535u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806534u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 0, 3, 0, 3);
            ctx.R0 = ctx.R10;
            ctx.R0 = ctx.R0 + 86;
            ctx.R1 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 571220492u);
            // R5 starts at the signed halfword at offset 86 minus one, so a stored 1 begins at
            // list byte 0. R9 is moved back 12 by adding the wrapped value 0 - 12, so the first
            // row prints at R9 - 12; for example, 32 becomes 20.
            ctx.R5 = ctx.R0 - 1;
            ctx.R2 = 12u;
            ctx.R2 = 0u - ctx.R2;
            ctx.R9 = ctx.R9 + ctx.R2;
            // R7 turns to 1 once any row is printed. R6 points 12 bytes into the area saved at
            // sp+44, where the row bytes are recorded.
            ctx.R7 = 0u;
            ctx.R6 = Loads.Word(ctx.R13 + 44, 472980529u);
            ctx.R6 = ctx.R6 + 12;
            ctx.R1 = ctx.R6;
            ctx.R2 = 0u;
            ctx.R0 = Loads.Word(ctx.R13 + 44, 1610768386u);
            ctx.R0 = ctx.R0 + 44;
            // Zeroes the nine words from area+44 down to area+12, one per pass. The signed compare
            // stops once R0 reaches area+8, which is below area+12. These nine slots are the ones
            // filled for rows 1 to 9, so slots for blank rows stay zero.
            while (true) {
                // Events are checked on every pass, so a loop cannot run past a scheduled event.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write32(ctx.R0, ctx.R2);
                ctx.R0 = ctx.R0 - 4;
                uint r0_186 = ctx.R0;
                uint r1_128 = ctx.R1;
                uint r0_187 = r0_186 - r1_128;
                ctx.N = (int)r0_187 < 0;
                ctx.V = (int)((r0_186 ^ r1_128) & (r0_186 ^ r0_187)) < 0;
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R8 counts rows from 0, and the range test at L_0x8009670 runs before the first row.
            ctx.R3 = 0u;
            ctx.R8 = ctx.R3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0x8009670;
            // For each row, the list byte at offset 88 + R5 is read, and a zero byte prints
            // nothing. Otherwise R7 is set, and the address stored at 135319324 + byte*4 goes to
            // strncpy with destination 33742504 and limit 80. For example, byte 7 reads the word
            // at 135319352. The row is then printed from 135296900 at first argument 12 and R9.
            L_Page2Loop: ;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = ctx.R10;
            ctx.R0 = ctx.R0 + 88;
            ctx.R4 = ctx.R0 + ctx.R5;
            ctx.R0 = Memory.Read8(ctx.R4, 3491352601u);
            uint r0_301 = ctx.R0;
            ctx.Z = r0_301 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 2, 2, 2);
                ctx.R7 = 1u;
                ctx.R0 = 135319324u;
                ctx.R1 = Memory.Read8(ctx.R4, 403249161u);
                ctx.R1 = ctx.R1 << 2;
                uint r1_302 = ctx.R1;
                uint r0_303 = ctx.R0;
                uint r1_304 = r1_302 + r0_303;
                ctx.C = r1_304 < r1_302;
                ctx.V = (int)((r1_302 ^ r1_304) & (r0_303 ^ r1_304)) < 0;
                ctx.R1 = r1_304;
                ctx.R0 = 33742504u;
                ctx.R1 = Loads.Word(ctx.R1, 4028821538u);
                uint r2_305 = 80u;
                ctx.N = (int)r2_305 < 0;
                ctx.Z = r2_305 == 0u;
                ctx.R2 = r2_305;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134806617u;
                strncpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806616u)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 4, 0, 2);
                ctx.R2 = 135296900u;
                ctx.R0 = 0u;
                Memory.Write32(ctx.R13, ctx.R0);
                uint r0_306 = 12u;
                ctx.N = (int)r0_306 < 0;
                ctx.Z = r0_306 == 0u;
                ctx.R0 = r0_306;
                ctx.R1 = ctx.R9;
                ctx.R3 = Loads.Word(ctx.R13 + 80, 4190435780u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134806633u;
                PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806632u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Row 0 is printed but not recorded. Rows 1 to 9 store their byte as a whole word
                // at R6 + (R8-1)*4; row 3, for example, writes area+20.
                ctx.R0 = ctx.R8;
                uint r0_307 = ctx.R0;
                uint r0_308 = 0u;
                uint r0_309 = r0_307 - r0_308;
                ctx.N = (int)r0_309 < 0;
                ctx.Z = r0_309 == 0u;
                ctx.V = (int)((r0_307 ^ r0_308) & (r0_307 ^ r0_309)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 0, 1, 1);
                    ctx.R0 = ctx.R0 - 1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R6 + ctx.R0;
                    ctx.R1 = Memory.Read8(ctx.R4, 553722113u);
                    Memory.Write32(ctx.R0, ctx.R1);
                }
            }
            // After each row, printed or not, R8 and R5 advance by one and R9 by 12. The loop
            // stops once R8 exceeds 9, so at most ten rows (R8 = 0..9) are visited.
            L_Page2Next: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = 1u;
            ctx.R8 = ctx.R8 + ctx.R1;
            ctx.R5 = ctx.R5 + 1;
            ctx.R2 = 12u;
            ctx.R9 = ctx.R9 + ctx.R2;
            ctx.R3 = ctx.R8;
            uint r3_310 = ctx.R3;
            uint r3_311 = 9u;
            uint r3_312 = r3_310 - r3_311;
            ctx.N = (int)r3_312 < 0;
            ctx.Z = r3_312 == 0u;
            ctx.V = (int)((r3_310 ^ r3_311) & (r3_310 ^ r3_312)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Page2Done;
            }
            // A negative R5 skips the row but still advances, leaving a blank row. A value above
            // 11 ends the list early, so only list bytes 0..11 are ever read. For example, offset
            // 86 holding 0 makes R5 = -1, so row 0 is blank and list byte 0 lands on row 1.
            L_0x8009670: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r5_313 = ctx.R5;
            uint r5_314 = 0u;
            uint r5_315 = r5_313 - r5_314;
            ctx.N = (int)r5_315 < 0;
            ctx.V = (int)((r5_313 ^ r5_314) & (r5_313 ^ r5_315)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Page2Next;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r5_316 = ctx.R5;
            uint r5_317 = 11u;
            uint r5_318 = r5_316 - r5_317;
            ctx.N = (int)r5_318 < 0;
            ctx.Z = r5_318 == 0u;
            ctx.V = (int)((r5_316 ^ r5_317) & (r5_316 ^ r5_318)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Page2Loop;
            }
            L_Page2Done: ;
            // If any row was printed, the page ends. If none was, the text word at 135323512 is
            // printed through L_PrintEmpty at fixed arguments 12 and 32, with R7's zero as the
            // fifth argument.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r7_319 = ctx.R7;
            uint r7_320 = 0u;
            uint r7_321 = r7_319 - r7_320;
            ctx.N = (int)r7_321 < 0;
            ctx.Z = r7_321 == 0u;
            ctx.C = r7_319 >= r7_320;
            ctx.V = (int)((r7_319 ^ r7_320) & (r7_319 ^ r7_321)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x815448;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            ctx.R0 = 135323512u;
            ctx.R2 = Loads.Word(ctx.R0, 3766280316u);
            Memory.Write32(ctx.R13, ctx.R7);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_PrintEmpty;
            // This page lists skills under a header whose text is the word at 135322984.
            L_0x80095B0: ;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 2, 1);
            ctx.R0 = ctx.R4 << 3;
            uint r0_188 = ctx.R0;
            uint r1_130 = 16u;
            uint r0_189 = r0_188 + r1_130;
            ctx.C = r0_189 < r0_188;
            ctx.V = (int)((r0_188 ^ r0_189) & (r1_130 ^ r0_189)) < 0;
            ctx.R0 = r0_189;
            ctx.R1 = 135322984u;
            ctx.R2 = Loads.Word(ctx.R1, 2432733440u);
            uint r1_131 = 0u;
            ctx.N = (int)r1_131 < 0;
            ctx.Z = r1_131 == 0u;
            ctx.R1 = r1_131;
            Memory.Write32(ctx.R13, ctx.R1);
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4187486615u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806723u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806722u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // GetNumAvailableIQSkills gets R0 = sp+20 and the signed halfword at offset 62. The
            // bytes at sp+20 onward are then read as the list, with indices 0..23 covering
            // sp+20..sp+43.
            ctx.R4 = ctx.R13 + 20;
            ctx.R0 = ctx.R10;
            ctx.R2 = 62u;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4160681982u);
            uint r0_190 = ctx.R4;
            uint r1_133 = 0u;
            uint r0_191 = r0_190 + r1_133;
            ctx.N = (int)r0_191 < 0;
            ctx.Z = r0_191 == 0u;
            ctx.C = r0_191 < r0_190;
            ctx.V = (int)((r0_190 ^ r0_191) & (r1_133 ^ r0_191)) < 0;
            ctx.R0 = r0_191;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806737u;
            GetNumAvailableIQSkills(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806736u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
            ctx.R0 = ctx.R10;
            ctx.R0 = ctx.R0 + 64;
            ctx.R3 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 1179207241u);
            // R7 starts at the signed halfword at offset 64 minus one, the first list index. R9 is
            // moved back 12 through R1, so the first row prints at R9 - 12.
            ctx.R7 = ctx.R0 - 1;
            ctx.R1 = ctx.R9;
            ctx.R1 = ctx.R1 - 12;
            ctx.R2 = 0u;
            ctx.R0 = Loads.Word(ctx.R13 + 44, 1879207938u);
            ctx.R0 = ctx.R0 + 8;
            // Clears the nine bytes from area+8 down to area+0, reloading the base from sp+44 on
            // each pass for the compare. These are the slots for rows 1 to 9.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = ctx.R0 - 1;
                ctx.R3 = Loads.Word(ctx.R13 + 44, 3673873146u);
                uint r0_197 = ctx.R0;
                uint r1_139 = ctx.R3;
                uint r0_198 = r0_197 - r1_139;
                ctx.N = (int)r0_198 < 0;
                ctx.V = (int)((r0_197 ^ r1_139) & (r0_197 ^ r0_198)) < 0;
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R9 = ctx.R1;
            uint r0_199 = 0u;
            ctx.R4 = r0_199;
            ctx.R8 = ctx.R4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0x8009872;
            // For each row, a zero list byte prints nothing. Otherwise R4 becomes 1,
            // GetIQSkillName is called with that byte in R0, and its result goes to strncpy with
            // destination 33742504 and limit 80.
            L_Page3Loop: ;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R5 = ctx.R13;
            ctx.R5 = ctx.R5 + ctx.R7;
            ctx.R5 = ctx.R5 + 20;
            ctx.R0 = Memory.Read8(ctx.R5, 3493187637u);
            uint r0_322 = ctx.R0;
            uint r0_323 = 0u;
            uint r0_324 = r0_322 - r0_323;
            ctx.Z = r0_324 == 0u;
            ctx.C = r0_322 >= r0_323;
            ctx.V = (int)((r0_322 ^ r0_323) & (r0_322 ^ r0_324)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint r4_325 = 1u;
                ctx.N = (int)r4_325 < 0;
                ctx.Z = r4_325 == 0u;
                ctx.R4 = r4_325;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134806799u;
                GetIQSkillName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806798u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                ctx.R1 = ctx.R0;
                ctx.R6 = 33742504u;
                uint r6_326 = ctx.R6;
                uint r0_327 = 0u;
                uint r0_328 = r6_326 + r0_327;
                ctx.C = r0_328 < r6_326;
                ctx.V = (int)((r6_326 ^ r0_328) & (r0_327 ^ r0_328)) < 0;
                ctx.R0 = r0_328;
                uint r2_329 = 80u;
                ctx.N = (int)r2_329 < 0;
                ctx.Z = r2_329 == 0u;
                ctx.R2 = r2_329;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134806811u;
                strncpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806810u)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 1);
                // IsIQSkillSet receives record offset 80 in R0 and a mask of 1 shifted left by the
                // skill byte in R1; byte 5, for example, gives 32.
                ctx.R0 = ctx.R10;
                ctx.R0 = ctx.R0 + 80;
                uint r4_330 = ctx.R4;
                uint r1_331 = 0u;
                uint r1_332 = r4_330 + r1_331;
                ctx.C = r1_332 < r4_330;
                ctx.V = (int)((r4_330 ^ r1_332) & (r1_331 ^ r1_332)) < 0;
                ctx.R1 = r1_332;
                ctx.R5 = Memory.Read8(ctx.R5, 4160681982u);
                // The shift amount is the low 8 bits of R5, as in a register-specified shift, and
                // C takes the shifter's carry-out.
                uint r1_333 = Shifter.LSL(ctx.R1, ctx.R5 & 255u);
                ctx.N = (int)r1_333 < 0;
                ctx.Z = r1_333 == 0u;
                ctx.C = Shifter.LSLCarry(ctx.R1, ctx.R5 & 255u, ctx.C);
                ctx.R1 = r1_333;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134806825u;
                IsIQSkillSet(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806824u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low 8 bits of the result, so only that byte
                // decides which marker is used.
                ctx.R0 = ctx.R0 << 24;
                uint r0_334 = ctx.R0;
                ctx.Z = r0_334 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                    // R6 - 80 is 33742424, so the marker string goes into the buffer just before
                    // the name's: the string at 135296904 when the skill is set, and the one at
                    // 135296908 when it is not.
                    ctx.R0 = ctx.R6;
                    uint r0_335 = ctx.R0;
                    uint r0_336 = 80u;
                    uint r0_337 = r0_335 - r0_336;
                    ctx.N = (int)r0_337 < 0;
                    ctx.Z = r0_337 == 0u;
                    ctx.C = r0_335 >= r0_336;
                    ctx.V = (int)((r0_335 ^ r0_336) & (r0_335 ^ r0_337)) < 0;
                    ctx.R0 = r0_337;
                    ctx.R1 = 135296904u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134806841u;
                    strcpy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806840u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Page3Marked;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                ctx.R0 = ctx.R6;
                uint r0_338 = ctx.R0;
                uint r0_339 = 80u;
                uint r0_340 = r0_338 - r0_339;
                ctx.N = (int)r0_340 < 0;
                ctx.Z = r0_340 == 0u;
                ctx.C = r0_338 >= r0_339;
                ctx.V = (int)((r0_338 ^ r0_339) & (r0_338 ^ r0_340)) < 0;
                ctx.R0 = r0_340;
                ctx.R1 = 135296908u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134806863u;
                strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806862u)) { return; }
                L_Page3Marked: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // As on the other list page, row 0 is not recorded. Rows 1 to 9 store the skill
                // byte at area + R8 - 1, one byte each, and then the row is printed from 135296912
                // at 12 and R9.
                ctx.R0 = ctx.R8;
                uint r0_341 = ctx.R0;
                uint r0_342 = 0u;
                uint r0_343 = r0_341 - r0_342;
                ctx.N = (int)r0_343 < 0;
                ctx.Z = r0_343 == 0u;
                ctx.C = r0_341 >= r0_342;
                ctx.V = (int)((r0_341 ^ r0_342) & (r0_341 ^ r0_343)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 2);
                    ctx.R0 = ctx.R0 - 1;
                    ctx.R1 = Loads.Word(ctx.R13 + 44, 1181304425u);
                    ctx.R0 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R13;
                    ctx.R1 = ctx.R1 + ctx.R7;
                    uint r1_344 = ctx.R1;
                    uint r1_345 = 20u;
                    uint r1_346 = r1_344 + r1_345;
                    ctx.C = r1_346 < r1_344;
                    ctx.V = (int)((r1_344 ^ r1_346) & (r1_345 ^ r1_346)) < 0;
                    ctx.R1 = r1_346;
                    ctx.R1 = Memory.Read8(ctx.R1, 1242581520u);
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 4, 0, 2);
                ctx.R2 = 135296912u;
                ctx.R0 = 0u;
                Memory.Write32(ctx.R13, ctx.R0);
                uint r0_347 = 12u;
                ctx.N = (int)r0_347 < 0;
                ctx.Z = r0_347 == 0u;
                ctx.R0 = r0_347;
                ctx.R1 = ctx.R9;
                ctx.R3 = Loads.Word(ctx.R13 + 80, 4181653822u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134806901u;
                PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806900u)) { return; }
            }
            // Advances R8 and R7 by one and R9 by 12, and stops once R8 passes 9, so again at most
            // ten rows are visited.
            L_Page3Next: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R2 = 1u;
            ctx.R8 = ctx.R8 + ctx.R2;
            ctx.R7 = ctx.R7 + 1;
            ctx.R3 = 12u;
            ctx.R9 = ctx.R9 + ctx.R3;
            ctx.R0 = ctx.R8;
            uint r0_348 = ctx.R0;
            uint r0_349 = 9u;
            uint r0_350 = r0_348 - r0_349;
            ctx.N = (int)r0_350 < 0;
            ctx.Z = r0_350 == 0u;
            ctx.V = (int)((r0_348 ^ r0_349) & (r0_348 ^ r0_350)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Page3Done;
            }
            // A negative R7 leaves a blank row. An index above 23 ends the list, which keeps reads
            // within sp+20..sp+43, just below the saved area pointer at sp+44.
            L_0x8009872: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r7_351 = ctx.R7;
            uint r7_352 = 0u;
            uint r7_353 = r7_351 - r7_352;
            ctx.N = (int)r7_353 < 0;
            ctx.V = (int)((r7_351 ^ r7_352) & (r7_351 ^ r7_353)) < 0;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Page3Next;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r7_354 = ctx.R7;
            uint r7_355 = 23u;
            uint r7_356 = r7_354 - r7_355;
            ctx.N = (int)r7_356 < 0;
            ctx.Z = r7_356 == 0u;
            ctx.V = (int)((r7_354 ^ r7_355) & (r7_354 ^ r7_356)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Page3Loop;
            }
            // If no row was printed, the text word at 135323524 is printed at 12 and 32 through
            // L_PrintEmpty, with R4's zero as the fifth argument.
            L_Page3Done: ;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r4_357 = ctx.R4;
            uint r4_358 = 0u;
            uint r4_359 = r4_357 - r4_358;
            ctx.N = (int)r4_359 < 0;
            ctx.Z = r4_359 == 0u;
            ctx.C = r4_357 >= r4_358;
            ctx.V = (int)((r4_357 ^ r4_358) & (r4_357 ^ r4_359)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x815448;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 2, 1);
            ctx.R0 = 135323524u;
            ctx.R2 = Loads.Word(ctx.R0, 537665548u);
            Memory.Write32(ctx.R13, ctx.R4);
            // Shared by both list pages. R2 and [sp] are already set by whichever path jumped or
            // fell in here.
            L_PrintEmpty: ;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
            ctx.R0 = 12u;
            uint r1_360 = 32u;
            ctx.N = (int)r1_360 < 0;
            ctx.Z = r1_360 == 0u;
            ctx.R1 = r1_360;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4180146471u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806947u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806946u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0x815448;
            // This page is keyed by the signed halfword at record offset 0. It prints a header
            // from 135296920, then lines for that value's name, friend area, dungeon name,
            // category and body size, and a final line chosen by byte 76. R5 stays 0 for every
            // fifth argument.
            L_0x80096B0: ;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 4, 0, 2);
            ctx.R0 = ctx.R4 << 3;
            uint r0_200 = ctx.R0;
            uint r1_141 = 16u;
            uint r0_201 = r0_200 + r1_141;
            ctx.C = r0_201 < r0_200;
            ctx.V = (int)((r0_200 ^ r0_201) & (r1_141 ^ r0_201)) < 0;
            ctx.R0 = r0_201;
            ctx.R2 = 135296920u;
            ctx.R5 = 0u;
            Memory.Write32(ctx.R13, ctx.R5);
            uint r1_142 = 0u;
            ctx.N = (int)r1_142 < 0;
            ctx.Z = r1_142 == 0u;
            ctx.R1 = r1_142;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4179097879u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806979u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806978u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
            ctx.R6 = 33742744u;
            ctx.R2 = ctx.R10;
            ctx.R3 = 0u;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4160616445u);
            uint r0_202 = ctx.R6;
            uint r1_143 = 0u;
            uint r0_203 = r0_202 + r1_143;
            ctx.N = (int)r0_203 < 0;
            ctx.Z = r0_203 == 0u;
            ctx.C = r0_203 < r0_202;
            ctx.V = (int)((r0_202 ^ r0_203) & (r1_143 ^ r0_203)) < 0;
            ctx.R0 = r0_203;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134806993u;
            // CopyMonsterNameToBuffer writes into 33742744 (held in R6), and the raw halfword is
            // also put into the value block for the same print.
            CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134806992u)) { return; }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 2, 4, 4, 3);
            ctx.R1 = 33742384u;
            ctx.R2 = ctx.R10;
            ctx.R3 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 1212631111u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 135323316u;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_210 = 4u;
            ctx.N = (int)r0_210 < 0;
            ctx.Z = r0_210 == 0u;
            ctx.R0 = r0_210;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4177787139u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807019u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807018u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 1);
            ctx.R0 = 10u;
            ctx.R9 = ctx.R9 + ctx.R0;
            ctx.R1 = ctx.R10;
            uint r0_212 = 0u;
            ctx.N = (int)r0_212 < 0;
            ctx.Z = r0_212 == 0u;
            ctx.R2 = r0_212;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4275633880u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807033u;
            // Only the low byte of GetFriendArea's result is passed on. GetFriendAreaName's result
            // goes to strncpy with destination 33742424 and limit 80.
            GetFriendArea(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807032u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint r0_213 = ctx.R0 >> 24;
            ctx.N = (int)r0_213 < 0;
            ctx.Z = r0_213 == 0u;
            // C takes the last bit shifted out, which is bit 23 of the value shifted left by 24.
            ctx.C = (ctx.R0 & (1 << 23)) != 0u;
            ctx.R0 = r0_213;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807041u;
            GetFriendAreaName(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807040u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R1 = ctx.R0;
            ctx.R4 = 33742424u;
            uint r0_215 = ctx.R4;
            uint r1_146 = 0u;
            uint r0_216 = r0_215 + r1_146;
            ctx.C = r0_216 < r0_215;
            ctx.V = (int)((r0_215 ^ r0_216) & (r1_146 ^ r0_216)) < 0;
            ctx.R0 = r0_216;
            uint r2_25 = 80u;
            ctx.N = (int)r2_25 < 0;
            ctx.Z = r2_25 == 0u;
            ctx.R2 = r2_25;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807053u;
            strncpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807052u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 2, 2);
            ctx.R0 = 135323336u;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_218 = 4u;
            ctx.N = (int)r0_218 < 0;
            ctx.Z = r0_218 == 0u;
            ctx.R0 = r0_218;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4176148714u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807069u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807068u)) { return; }
            // Two more lines follow, with R9 advanced by 10 and then by 13. Each prints a text
            // word loaded from a fixed address, with the buffers left as filled above.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 2, 2);
            ctx.R3 = 10u;
            ctx.R9 = ctx.R9 + ctx.R3;
            ctx.R0 = 135323356u;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_222 = 4u;
            ctx.N = (int)r0_222 < 0;
            ctx.Z = r0_222 == 0u;
            ctx.R0 = r0_222;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4175493344u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807089u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807088u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 2, 2);
            ctx.R0 = 13u;
            ctx.R9 = ctx.R9 + ctx.R0;
            ctx.R0 = 135323572u;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_226 = 4u;
            ctx.N = (int)r0_226 < 0;
            ctx.Z = r0_226 == 0u;
            ctx.R0 = r0_226;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4174837974u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807109u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807108u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            ctx.R1 = 10u;
            ctx.R9 = ctx.R9 + ctx.R1;
            // PrintYellowDungeonNametoBuffer is given 33742424 and record offset 28, so it reuses
            // the buffer that held the friend-area name already printed.
            ctx.R1 = ctx.R10;
            ctx.R1 = ctx.R1 + 28;
            uint r0_228 = ctx.R4;
            uint r1_150 = 0u;
            uint r0_229 = r0_228 + r1_150;
            ctx.N = (int)r0_229 < 0;
            ctx.Z = r0_229 == 0u;
            ctx.C = r0_229 < r0_228;
            ctx.V = (int)((r0_228 ^ r0_229) & (r1_150 ^ r0_229)) < 0;
            ctx.R0 = r0_229;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807123u;
            PrintYellowDungeonNametoBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807122u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 2, 2);
            ctx.R0 = 135323592u;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_232 = 4u;
            ctx.N = (int)r0_232 < 0;
            ctx.Z = r0_232 == 0u;
            ctx.R0 = r0_232;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4173854919u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807139u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807138u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 1);
            ctx.R2 = 13u;
            ctx.R9 = ctx.R9 + ctx.R2;
            ctx.R3 = ctx.R10;
            uint r1_151 = 0u;
            ctx.N = (int)r1_151 < 0;
            ctx.Z = r1_151 == 0u;
            ctx.R1 = r1_151;
            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 4263706146u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807153u;
            // GetCategoryString's result goes to strncpy with destination 33742744 and limit 20,
            // reusing the buffer that held the name.
            GetCategoryString(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807152u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            uint r0_234 = ctx.R6;
            uint r0_235 = 0u;
            uint r0_236 = r0_234 + r0_235;
            ctx.C = r0_236 < r0_234;
            ctx.V = (int)((r0_234 ^ r0_236) & (r0_235 ^ r0_236)) < 0;
            ctx.R0 = r0_236;
            uint r2_29 = 20u;
            ctx.N = (int)r2_29 < 0;
            ctx.Z = r2_29 == 0u;
            ctx.R2 = r2_29;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807163u;
            strncpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807162u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 2, 2);
            ctx.R0 = 135323380u;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_239 = 4u;
            ctx.N = (int)r0_239 < 0;
            ctx.Z = r0_239 == 0u;
            ctx.R0 = r0_239;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4172544179u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807179u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807178u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
            ctx.R2 = 13u;
            ctx.R9 = ctx.R9 + ctx.R2;
            ctx.R4 = 135323692u;
            ctx.R3 = ctx.R10;
            uint r1_154 = 0u;
            ctx.N = (int)r1_154 < 0;
            ctx.Z = r1_154 == 0u;
            ctx.R1 = r1_154;
            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 4263116313u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807195u;
            GetBodySize(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807194u)) { return; }
            // The low byte of GetBodySize times four indexes an address table at 135323692; size
            // 3, for example, reads the word at 135323704. That address is handed to strcpy with
            // destination 33742744.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 22;
            ctx.R0 = ctx.R0 + ctx.R4;
            ctx.R1 = Loads.Word(ctx.R0, 4028821538u);
            uint r0_242 = ctx.R6;
            uint r1_156 = 0u;
            uint r0_243 = r0_242 + r1_156;
            ctx.N = (int)r0_243 < 0;
            ctx.Z = r0_243 == 0u;
            ctx.C = r0_243 < r0_242;
            ctx.V = (int)((r0_242 ^ r0_243) & (r1_156 ^ r0_243)) < 0;
            ctx.R0 = r0_243;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807209u;
            strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807208u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 2, 2);
            ctx.R0 = 135323544u;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R5);
            uint r0_246 = 4u;
            ctx.N = (int)r0_246 < 0;
            ctx.Z = r0_246 == 0u;
            ctx.R0 = r0_246;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4171036828u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807225u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807224u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 3);
            ctx.R2 = 13u;
            ctx.R9 = ctx.R9 + ctx.R2;
            // Byte 76 times four indexes the word table at 135323596 to choose the final line's
            // text; byte 2, for example, reads 135323604. Control then falls into the shared
            // print.
            ctx.R1 = 135323596u;
            ctx.R0 = ctx.R10;
            ctx.R0 = ctx.R0 + 76;
            ctx.R0 = Memory.Read8(ctx.R0, 406853696u);
            ctx.R0 = ctx.R0 << 2;
            uint r0_250 = ctx.R0;
            uint r1_159 = ctx.R1;
            uint r0_251 = r0_250 + r1_159;
            ctx.C = r0_251 < r0_250;
            ctx.V = (int)((r0_250 ^ r0_251) & (r1_159 ^ r0_251)) < 0;
            ctx.R0 = r0_251;
            ctx.R2 = Loads.Word(ctx.R0, 537141252u);
            Memory.Write32(ctx.R13, ctx.R5);
            // This final line is shared with the first page: first argument 4, R9 and the stacked
            // word, with R2 and [sp] coming from whichever path arrived.
            L_0x80906D0: ;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
            uint r0_252 = 4u;
            ctx.N = (int)r0_252 < 0;
            ctx.Z = r0_252 == 0u;
            ctx.R0 = r0_252;
            ctx.R1 = ctx.R9;
            ctx.R3 = Loads.Word(ctx.R13 + 80, 4170053773u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807255u;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807254u)) { return; }
            // Every page reaches this epilogue. It first calls sub_80073E0 with the stacked word,
            // pairing the sub_80073B8 call made before drawing.
            L_0x815448: ;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 80, 4202887810u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134807261u;
            sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134807260u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the 48 bytes of locals, then pops the three high-register copies into R3–R5
            // and moves them back to R8–R10, undoing the prologue's order.
            ctx.R13 = ctx.R13 + 48;
            uint r13_36 = ctx.R13;
            uint r13_37 = r13_36;
            ctx.R3 = Memory.Read32(r13_37, 1184974497u);
            ctx.R4 = Memory.Read32(r13_37 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(r13_37 + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_37, 3);
            ctx.R13 = r13_36 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint r13_39 = ctx.R13;
            uint r13_40 = r13_39;
            // Restores R4–R7 and then pops the saved LR into R0, so on return R0 holds that
            // address rather than a result.
            ctx.R4 = Memory.Read32(r13_40, 1191200512u);
            ctx.R5 = Memory.Read32(r13_40 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(r13_40 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(r13_40 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_40, 4);
            ctx.R13 = r13_39 + 16;
            uint r13_42 = ctx.R13;
            uint r13_43 = r13_42;
            ctx.R0 = Memory.Read32(r13_43, 2006480792u);
            ctx.R13 = r13_42 + 4;
            uint r0_255 = ctx.R0;
            // If the popped address matches the entry LR with bit 0 ignored, the method simply
            // returns to its C# caller. A different address within 134805574..134807327 raises
            // JumpError, and any other address is passed to IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(r0_255, (r0_255 & 1) != 0);
            if ((r0_255 & 4294967294u) != sp00000004) {
                if ((r0_255 & 4294967294u) >= 134805574u && (r0_255 & 4294967294u) <= 134807327u) {
                    throw Recomp.JumpError("ShowPokemonSummaryWindow", 134807274u, r0_255);
                }
                Recomp.IndirectJump(ctx, r0_255);
            }
        }
    }
}
