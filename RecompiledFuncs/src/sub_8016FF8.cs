/*
 * Runs one step of a menu state machine kept in emulated memory. It follows the pointer stored at
 * 0x203B208, reads a state number from offset 4 of that structure, and jumps through a word table
 * at 0x801701C to one of the handler blocks below. Each handler sets emulated registers and stack
 * slots as arguments and calls one or more Funcs routines; most then join shared tails that fill a
 * five-word argument area and open a dialogue box or menu. Many handlers also write a follow-up
 * state number to offset 8 and a flag byte to offset 0xE4 of the same structure. They pick a row
 * of 80-byte records at 0x80D5404 using the structure's first word, and paths end in the epilogue,
 * which restores R4 and R5 and returns through the saved R14, unless a callee starts an unwind
 * that this frame does not resume.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Entry point. The caller must set R13 to a stack top with at least 32 bytes free below
        /// it: 12 bytes are pushed and 20 more are reserved for outgoing arguments. R14 must hold
        /// the return address, which the epilogue compares against the popped one.
        /// </summary>
        public static void sub_8016FF8(RecompContext ctx) // 0x8016FF8
        {
            // Bit 0 is cleared so the epilogue compares even addresses only; call sites below set
            // R14 to an odd value such as 0x8017099 while resuming at the even 0x8017098.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            // Pending scheduler events are serviced only here at entry, once the charged cycles
            // reach NextEvent; the later blocks add cycles without checking again.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 as three words, lowest address first, so the epilogue finds R4
            // and R5 at the restored R13 and the return address 8 bytes above them.
            uint frame = ctx.R13 - 12u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R14);
            // The three stores have been charged; the amount SequentialSaving returns for three
            // consecutive words at frame is then taken back off.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            // Reserves 20 bytes, five words at R13+0 through R13+16, which the dialogue and menu
            // tails fill as stack arguments; the epilogue adds the same 20 back before popping.
            ctx.R13 = ctx.R13 - 20u;
            ctx.R1 = 0x203B208u;
            // R0 first becomes the structure pointer read from 0x203B208, then the state number
            // from offset 4 of that structure.
            ctx.R0 = Loads.Word(ctx.R1, 470555660u);
            ctx.R0 = Loads.Word(ctx.R0 + 4u, 672999453u);
            // R4 keeps 0x203B208 for handlers that reach it with no call in between, such as
            // LAB_0801710C and its neighbours, which reload the structure pointer through R4.
            ctx.R4 = ctx.R1;
            // Unsigned comparison: states 0 through 29 continue, while 30 or any value with the
            // top bit set, such as 0xFFFFFFFF, gives C set and Z clear and goes straight to the
            // epilogue with no call. State 29 gives Z set and continues.
            Compare(ctx, ctx.R0, 29u);
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            }
            // In-range path: the state becomes an index into the word table.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x801701Cu;
            // The entry address is state times four plus 0x801701C; state 3 reads the word at
            // 0x801701C + 12 = 0x8017028.
            ctx.R0 = SetNegativeZero(ctx, AddSetCarry(ctx, ctx.R0, ctx.R1));
            ctx.R0 = Loads.Word(ctx.R0, 2986914312u);
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 of the table entry is masked off before matching. Any value that is not one of
            // these addresses throws, and an entry of 0x8017584 leads straight to the epilogue.
            switch (target & 0xFFFFFFFEu) {
            case 0x8017094:
                goto LAB_08017094;
            case 0x80170BC:
                goto LAB_080170BC;
            case 0x801710C:
                goto LAB_0801710C;
            case 0x801713C:
                goto LAB_0801713C;
            case 0x801715C:
                goto LAB_0801715C;
            case 0x801718C:
                goto LAB_0801718C;
            case 0x80171BC:
                goto LAB_080171BC;
            case 0x80171EC:
                goto LAB_080171EC;
            case 0x801721C:
                goto LAB_0801721C;
            case 0x801724C:
                goto LAB_0801724C;
            case 0x801726C:
                goto LAB_0801726C;
            case 0x801728C:
                goto LAB_0801728C;
            case 0x80172AC:
                goto LAB_080172AC;
            case 0x80172BA:
                goto LAB_080172BA;
            case 0x80172C2:
                goto LAB_080172C2;
            case 0x80172E4:
                goto LAB_080172E4;
            case 0x801731C:
                goto LAB_0801731C;
            case 0x8017344:
                goto LAB_08017344;
            case 0x8017394:
                goto LAB_08017394;
            case 0x80173B4:
                goto LAB_080173B4;
            case 0x80173E8:
                goto LAB_080173E8;
            case 0x80173F6:
                goto LAB_080173F6;
            case 0x8017404:
                goto LAB_08017404;
            case 0x8017474:
                goto LAB_08017474;
            case 0x80174A8:
                goto LAB_080174A8;
            case 0x80174B2:
                goto LAB_080174B2;
            case 0x80174E8:
                goto LAB_080174E8;
            case 0x8017530:
                goto LAB_08017530;
            case 0x8017584:
                goto Epilogue;
            default:
                // The thrown error carries the routine name, a fixed address and the unmatched
                // target value.
                throw Recomp.SwitchError("sub_8016FF8", 0x8017012u, target);
            }
        // This handler and the next call the same menu builder with no arguments set here. They
        // then differ only in the byte written to offset 0xE4 (1 here, 0 below) and the column
        // offset into the record table (0 here, 4 below).
        LAB_08017094:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017099u;
            Funcs.BuildKangaskhanMainMenu(ctx);
            // If a callee began an unwind and this resume address is not accepted, return at once
            // without the epilogue, so the pushed R4, R5 and R14 stay on the emulated stack. The
            // same check follows every call in this method.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017098u)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 3, 2, 4, 1);
            // R2 is loaded with 0x203B208 again because the call may have changed it. R4 is
            // cleared so it can serve as the zero stack argument in OpenMenuDialogue.
            ctx.R2 = 0x203B208u;
            ctx.R0 = Loads.Word(ctx.R2, 603988992u);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R4 = 0u;
            ctx.R1 = 1u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R3 = 0x80D5404u;
            // R5 becomes the structure pointer and R1 its first word. R0 = R1 * 80, built as ((R1
            // << 2) + R1) << 4, selects an 80-byte record: for R1 = 2, 8 + 2 = 10, shifted by 4
            // gives 160, so the record starts at 0x80D5404 + 160.
            ctx.R5 = Loads.Word(ctx.R2, 8913032u);
            ctx.R1 = Loads.Word(ctx.R5, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R0 = ctx.R0 + ctx.R3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto OpenMenuDialogue;
        LAB_080170BC:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80170C1u;
            Funcs.BuildKangaskhanMainMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80170C0u)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 3, 2, 4, 1);
            ctx.R1 = 0x203B208u;
            ctx.R0 = Loads.Word(ctx.R1, 603988992u);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R4 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R4);
            ctx.R2 = 0x80D5404u;
            ctx.R5 = Loads.Word(ctx.R1, 8913032u);
            ctx.R1 = Loads.Word(ctx.R5, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            // Column 4 of the record, where the previous handler used column 0.
            ctx.R2 = ctx.R2 + 4u;
            ctx.R0 = ctx.R0 + ctx.R2;
        // Shared tail with R0 holding the record-word address and R5 the structure pointer. R0
        // becomes the record word, R2 the word at offset 24, and R3 the structure address plus
        // 0x24. The five stack words are filled with the structure address plus 0x4C, 4, R4 (zero
        // on both paths here), the word at offset 0xE8 and 12. CreateMenuDialogueBoxAndPortrait is
        // then called with R1 = 0.
        OpenMenuDialogue:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 5, 3, 2);
            ctx.R0 = Loads.Word(ctx.R0, 472587307u);
            ctx.R2 = Loads.Word(ctx.R5 + 24u, 858010404u);
            ctx.R3 = ctx.R5;
            ctx.R3 = ctx.R3 + 0x24u;
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 0x4Cu;
            Memory.Write32(ctx.R13, ctx.R1);
            ctx.R1 = 4u;
            Memory.Write32(ctx.R13 + 4u, ctx.R1);
            Memory.Write32(ctx.R13 + 8u, ctx.R4);
            ctx.R1 = ctx.R5;
            ctx.R1 = AddSetCarry(ctx, ctx.R1, 0xE8u);
            ctx.R1 = Loads.Word(ctx.R1, 554443020u);
            Memory.Write32(ctx.R13 + 12u, ctx.R1);
            ctx.R1 = 12u;
            Memory.Write32(ctx.R13 + 16u, ctx.R1);
            ctx.R1 = SetNegativeZero(ctx, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017101u;
            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017100u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Epilogue;
        // Handlers from here through LAB_080171EC follow one pattern. Each writes 1 to the word at
        // offset 8 and clears the byte at offset 0xE4. It takes the word at column 0x4C, 0x34,
        // 0x38, 0x3C or 0x48 of the current record into R0 and the word at offset 0xE8 into R2,
        // sets R3 to 0x10D and joins ShowDialogue.
        LAB_0801710C:
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 4, 5, 4, 3);
            // R4 still holds 0x203B208 because no call has run since the prologue set it, so R0 is
            // the structure pointer.
            ctx.R0 = Loads.Word(ctx.R4, 1619091585u);
            ctx.R1 = 1u;
            Memory.Write32(ctx.R0 + 8u, ctx.R1);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x4Cu;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 1746561050u);
            ctx.R3 = AddSetCarry(ctx, ctx.R3, 0xE8u);
            ctx.R2 = Loads.Word(ctx.R3, 3780305234u);
            ctx.R3 = 0x10Du;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShowDialogue;
        // Writes state 4 and flag byte 1, and leaves the row offset in R0, column 8 in R2 and the
        // structure pointer in R3 for LoadStateDialogue.
        LAB_0801713C:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 3, 3, 1);
            ctx.R0 = Loads.Word(ctx.R4, 1619091585u);
            ctx.R1 = 4u;
            Memory.Write32(ctx.R0 + 8u, ctx.R1);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 1u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 8u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadStateDialogue;
        LAB_0801715C:
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 4, 5, 4, 3);
            ctx.R0 = Loads.Word(ctx.R4, 1619091585u);
            ctx.R1 = 1u;
            Memory.Write32(ctx.R0 + 8u, ctx.R1);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x34u;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 1746561050u);
            ctx.R3 = AddSetCarry(ctx, ctx.R3, 0xE8u);
            ctx.R2 = Loads.Word(ctx.R3, 3777683754u);
            ctx.R3 = 0x10Du;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShowDialogue;
        LAB_0801718C:
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 4, 5, 4, 3);
            ctx.R0 = Loads.Word(ctx.R4, 1619091585u);
            ctx.R1 = 1u;
            Memory.Write32(ctx.R0 + 8u, ctx.R1);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x38u;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 1746561050u);
            ctx.R3 = AddSetCarry(ctx, ctx.R3, 0xE8u);
            ctx.R2 = Loads.Word(ctx.R3, 3776110866u);
            ctx.R3 = 0x10Du;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShowDialogue;
        LAB_080171BC:
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 4, 5, 4, 3);
            ctx.R0 = Loads.Word(ctx.R4, 1619091585u);
            ctx.R1 = 1u;
            Memory.Write32(ctx.R0 + 8u, ctx.R1);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x3Cu;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 1746561050u);
            ctx.R3 = AddSetCarry(ctx, ctx.R3, 0xE8u);
            ctx.R2 = Loads.Word(ctx.R3, 3774537978u);
            ctx.R3 = 0x10Du;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShowDialogue;
        LAB_080171EC:
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 4, 5, 4, 3);
            ctx.R0 = Loads.Word(ctx.R4, 1619091585u);
            ctx.R1 = 1u;
            Memory.Write32(ctx.R0 + 8u, ctx.R1);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x48u;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 1746561050u);
            ctx.R3 = AddSetCarry(ctx, ctx.R3, 0xE8u);
            ctx.R2 = Loads.Word(ctx.R3, 3772965090u);
            ctx.R3 = 0x10Du;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShowDialogue;
        // Calls sub_8090E14 with R0 = 0x202DE58, R1 = structure address plus 0xC and R2 = 0. It
        // then writes state 14 and joins LoadStateDialogue with column 0x40. The three handlers
        // after it skip the call and write 14, 13 and 14 with columns 0x44, 0x0C and 0x10.
        LAB_0801721C:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x202DE58u;
            ctx.R1 = Loads.Word(ctx.R4, 570434048u);
            ctx.R1 = AddSetCarry(ctx, ctx.R1, 0xCu);
            ctx.R2 = SetNegativeZero(ctx, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017229u;
            Funcs.sub_8090E14(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017228u)) {
                return;
            }
            // R4 is read as 0x203B208 again after the call, so the callee is relied on to preserve
            // it.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 3, 3, 1);
            ctx.R0 = Loads.Word(ctx.R4, 1619091585u);
            ctx.R1 = 14u;
            Memory.Write32(ctx.R0 + 8u, ctx.R1);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x40u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadStateDialogue;
        LAB_0801724C:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 3, 3, 1);
            ctx.R0 = Loads.Word(ctx.R4, 1619091585u);
            ctx.R1 = 14u;
            Memory.Write32(ctx.R0 + 8u, ctx.R1);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x44u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadStateDialogue;
        LAB_0801726C:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 3, 3, 1);
            ctx.R0 = Loads.Word(ctx.R4, 1619091585u);
            ctx.R1 = 13u;
            Memory.Write32(ctx.R0 + 8u, ctx.R1);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0xCu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadStateDialogue;
        LAB_0801728C:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 3, 3, 1);
            ctx.R0 = Loads.Word(ctx.R4, 1619091585u);
            ctx.R1 = 14u;
            Memory.Write32(ctx.R0 + 8u, ctx.R1);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x10u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadStateDialogue;
        // Calls sub_801A5D8 with R0 to R3 = 3, 3, 0, 10, then returns through the epilogue.
        LAB_080172AC:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = 3u;
            ctx.R1 = 3u;
            ctx.R2 = 0u;
            ctx.R3 = SetNegativeZero(ctx, 10u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80172B9u;
            Funcs.sub_801A5D8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80172B8u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Epilogue;
        // Calls sub_801A8D0 with R0 = 1 and returns.
        LAB_080172BA:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = SetNegativeZero(ctx, 1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80172C1u;
            Funcs.sub_801A8D0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80172C0u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Epilogue;
        // After sub_801A9E0 and sub_80176B8, builds selection-menu arguments from the structure:
        // R0 = base + 0x58, R1 = base + 0x24, R3 = base + 0x4C and R2 = the word at offset 28.
        LAB_080172C2:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80172C7u;
            Funcs.sub_801A9E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80172C6u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80172CBu;
            Funcs.sub_80176B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80172CAu)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
            ctx.R0 = 0x203B208u;
            ctx.R2 = Loads.Word(ctx.R0, 811085912u);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x58u;
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 0x24u;
            ctx.R3 = ctx.R2;
            ctx.R3 = AddSetCarry(ctx, ctx.R3, 0x4Cu);
            ctx.R2 = Loads.Word(ctx.R2 + 28u, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto OpenSelectionMenu;
        // Four handlers share this shape: this one, LAB_0801731C, LAB_080174B2 and LAB_080174E8.
        // Each calls sub_80177F8, clears the byte at offset 0xE4 with R5 = 0 and makes R4 the
        // structure pointer. They pick record columns 0x14, 0x18, 0x28 and 0x2C before joining
        // OpenMenuDialogueWithPortrait. This one and LAB_080174B2 also call sub_8090E14 with the
        // same arguments as LAB_0801721C.
        LAB_080172E4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80172E9u;
            Funcs.sub_80177F8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80172E8u)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
            ctx.R0 = 0x202DE58u;
            // R4 is set to 0x203B208 here because the earlier call may have changed it.
            ctx.R4 = 0x203B208u;
            ctx.R1 = Loads.Word(ctx.R4, 570434048u);
            ctx.R1 = AddSetCarry(ctx, ctx.R1, 0xCu);
            ctx.R2 = SetNegativeZero(ctx, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80172F7u;
            Funcs.sub_8090E14(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80172F6u)) {
                return;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 2, 3, 1);
            ctx.R0 = Loads.Word(ctx.R4, 620766464u);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R5 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            ctx.R2 = 0x80D5404u;
            ctx.R4 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R4, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x14u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto OpenMenuDialogueWithPortrait;
        LAB_0801731C:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017321u;
            Funcs.sub_80177F8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017320u)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 3, 2, 4, 1);
            ctx.R1 = 0x203B208u;
            ctx.R0 = Loads.Word(ctx.R1, 620766464u);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R5 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            ctx.R2 = 0x80D5404u;
            ctx.R4 = Loads.Word(ctx.R1, 8913032u);
            ctx.R1 = Loads.Word(ctx.R4, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x18u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto OpenMenuDialogueWithPortrait;
        // Picks the next state from the count GetNumberOfFilledInventorySlots leaves in R0. A
        // count of zero calls sub_801A928 and writes state 1; any other count writes 12. Both then
        // set the byte at 0xE4 to 1 and show column 0x1C of the record with R3 = 0x10D.
        LAB_08017344:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017349u;
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017348u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Compare(ctx, ctx.R0, 0u);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8017351u;
                Funcs.sub_801A928(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017350u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R0 = 0x203B208u;
                ctx.R1 = Loads.Word(ctx.R0, 3758415876u);
                ctx.R0 = 1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto StoreInventoryState;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            ctx.R0 = 0x203B208u;
            ctx.R1 = Loads.Word(ctx.R0, 1619550344u);
            ctx.R0 = 12u;
        // Entered with R1 the structure pointer and R0 the state to write at offset 8. The
        // structure pointer is read again into R3 for the flag byte and the record lookup.
        StoreInventoryState:
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(8, 5, 4, 6, 2);
            Memory.Write32(ctx.R1 + 8u, ctx.R0);
            ctx.R3 = 0x203B208u;
            ctx.R0 = Loads.Word(ctx.R3, 553722113u);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 1u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R3, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x1Cu;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 1746561050u);
            ctx.R3 = AddSetCarry(ctx, ctx.R3, 0xE8u);
            ctx.R2 = Loads.Word(ctx.R3, 3760709671u);
            ctx.R3 = 0x10Du;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShowDialogue;
        // Writes state 0x16 with column 0x20; the next handler writes state 0x17 with column 0x24.
        // Both go through LoadStateDialogue.
        LAB_08017394:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 3, 3, 1);
            ctx.R0 = Loads.Word(ctx.R4, 1619091585u);
            ctx.R1 = 0x16u;
            Memory.Write32(ctx.R0 + 8u, ctx.R1);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x20u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadStateDialogue;
        LAB_080173B4:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 3, 3, 1);
            ctx.R0 = Loads.Word(ctx.R4, 1619091585u);
            ctx.R1 = 0x17u;
            Memory.Write32(ctx.R0 + 8u, ctx.R1);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x24u;
        // Shared tail for handlers that left the row offset in R0, a column offset in R2 and the
        // structure pointer in R3. It loads the record word and reads offset 0xE8 into R2. It
        // passes 0x30D in R3 instead of the 0x10D that other ShowDialogue entrants set.
        LoadStateDialogue:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 1, 2);
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 1746561050u);
            ctx.R3 = AddSetCarry(ctx, ctx.R3, 0xE8u);
            ctx.R2 = Loads.Word(ctx.R3, 553656576u);
            ctx.R3 = 0x30Du;
        // Common call: R0 is the record word, R2 the word at offset 0xE8, R3 is 0x10D or 0x30D,
        // and R1 is cleared to zero.
        ShowDialogue:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = SetNegativeZero(ctx, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80173DFu;
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80173DEu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Epilogue;
        // Calls sub_801C8C4 with R0 to R3 = 1, 3, 0, 10, then shares the CloseWindows call with
        // the next handler.
        LAB_080173E8:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = 1u;
            ctx.R1 = 3u;
            ctx.R2 = 0u;
            ctx.R3 = SetNegativeZero(ctx, 10u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80173F5u;
            Funcs.sub_801C8C4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80173F4u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CloseWindows;
        // Calls sub_801CB5C with R0 = 1 and falls into CloseWindows.
        LAB_080173F6:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = SetNegativeZero(ctx, 1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80173FDu;
            Funcs.sub_801CB5C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80173FCu)) {
                return;
            }
        // Both handlers above finish with sub_801AD34 called with R0 = 0.
        CloseWindows:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = SetNegativeZero(ctx, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017403u;
            Funcs.sub_801AD34(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017402u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Epilogue;
        // Fills structure fields before sub_8013AA0: 2 at offset 0xB8 and 1 at 0xB0. Offset 0xB4
        // gets a quantity capped at 99, read from a halfword array at 0x50 past the pointer stored
        // at 0x203B460 and indexed by the byte at offset 14.
        LAB_08017404:
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 3, 4, 3, 2);
            ctx.R2 = Loads.Word(ctx.R4, 834154936u);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 0xB8u;
            ctx.R0 = 2u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 - 8u;
            ctx.R0 = 1u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = 0x203B460u;
            ctx.R1 = Loads.Word(ctx.R0, 4194368u);
            ctx.R0 = Memory.Read8(ctx.R2 + 14u, 827339088u);
            // Doubling the byte makes it a halfword offset: byte 5 reads the halfword at pointer +
            // 0x50 + 10.
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + 0x50u;
            ctx.R3 = ctx.R1 + ctx.R0;
            ctx.R0 = Loads.Halfword(ctx.R3, 3641104646u);
            // Unsigned test: only values above 99 take the capped path. A value of 120 stores 99,
            // while 99 or 40 store themselves.
            ctx.Z = ctx.R0 == 99u;
            ctx.C = ctx.R0 >= 99u;
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 0xB4u;
                ctx.R0 = 99u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto StoreQuantity;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 0xB4u;
            // The halfword is loaded again through R3 rather than reused from R0.
            ctx.R0 = Loads.Halfword(ctx.R3, 1747085346u);
        StoreQuantity:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(12, 5, 6, 2, 1);
            Memory.Write32(ctx.R1, ctx.R0);
            // R2 re-reads the structure pointer through R4, still 0x203B208 in this handler.
            ctx.R2 = Loads.Word(ctx.R4, 833368492u);
            ctx.R1 = ctx.R2;
            // Copies the stored quantity from 0xB4 to 0xAC. R1 then steps by 0x10 and by 4 to fill
            // offsets 0xBC, 0xC0, 0xC4 and 0xC8 with 1, the structure address plus 0x104 (0x82 <<
            // 1), 0x28 and 0x12.
            ctx.R1 = ctx.R1 + 0xACu;
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0xB4u;
            ctx.R0 = Loads.Word(ctx.R0, 823144720u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 0x10u;
            ctx.R0 = 1u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4u;
            ctx.R3 = 0x82u;
            ctx.R3 = ctx.R3 << 1;
            ctx.R0 = ctx.R2 + ctx.R3;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4u;
            ctx.R0 = 0x28u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = ctx.R1 + 4u;
            ctx.R0 = 0x12u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = ctx.R2;
            // sub_8013AA0 receives the structure address plus 0xA8 in R0; sub_8017598 follows with
            // no arguments set here.
            ctx.R0 = SetNegativeZero(ctx, AddSetCarry(ctx, ctx.R0, 0xA8u));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801746Fu;
            Funcs.sub_8013AA0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801746Eu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017473u;
            Funcs.sub_8017598(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017472u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Epilogue;
        // Runs sub_801CCD8, then sub_801AD34 with R0 = 0, then sub_8017758. It then builds the
        // same selection-menu arguments as LAB_080172C2 but takes R2 from offset 32.
        LAB_08017474:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017479u;
            Funcs.sub_801CCD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017478u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = SetNegativeZero(ctx, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801747Fu;
            Funcs.sub_801AD34(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801747Eu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017483u;
            Funcs.sub_8017758(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017482u)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 1, 1, 2);
            ctx.R0 = 0x203B208u;
            ctx.R2 = Loads.Word(ctx.R0, 811085912u);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x58u;
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 0x24u;
            ctx.R3 = ctx.R2;
            ctx.R3 = AddSetCarry(ctx, ctx.R3, 0x4Cu);
            ctx.R2 = Loads.Word(ctx.R2 + 32u, 570565122u);
        // Shared tail: stack word 0 gets the R2 value chosen by the entrant and word 1 gets 2. R2
        // is then cleared, and sub_8012D60 receives R0, R1 and R3 as set before the jump.
        OpenSelectionMenu:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.R2 = 2u;
            Memory.Write32(ctx.R13 + 4u, ctx.R2);
            ctx.R2 = SetNegativeZero(ctx, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80174A1u;
            Funcs.sub_8012D60(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80174A0u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Epilogue;
        // Passes the structure address plus 0xC to InitItemDescriptionWindow in R0 and returns.
        LAB_080174A8:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 4026789891u);
            ctx.R0 = SetNegativeZero(ctx, AddSetCarry(ctx, ctx.R0, 0xCu));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80174B1u;
            Funcs.InitItemDescriptionWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80174B0u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Epilogue;
        LAB_080174B2:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80174B7u;
            Funcs.sub_80177F8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80174B6u)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
            ctx.R0 = 0x202DE58u;
            ctx.R4 = 0x203B208u;
            ctx.R1 = Loads.Word(ctx.R4, 570434048u);
            ctx.R1 = AddSetCarry(ctx, ctx.R1, 0xCu);
            ctx.R2 = SetNegativeZero(ctx, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80174C5u;
            Funcs.sub_8090E14(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80174C4u)) {
                return;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 2, 3, 1);
            ctx.R0 = Loads.Word(ctx.R4, 620766464u);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R5 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            ctx.R2 = 0x80D5404u;
            ctx.R4 = Loads.Word(ctx.R4, 8913032u);
            ctx.R1 = Loads.Word(ctx.R4, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x28u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto OpenMenuDialogueWithPortrait;
        LAB_080174E8:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80174EDu;
            Funcs.sub_80177F8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80174ECu)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 3, 2, 4, 1);
            ctx.R1 = 0x203B208u;
            ctx.R0 = Loads.Word(ctx.R1, 620766464u);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R5 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            ctx.R2 = 0x80D5404u;
            ctx.R4 = Loads.Word(ctx.R1, 8913032u);
            ctx.R1 = Loads.Word(ctx.R4, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x2Cu;
        // Shared tail: entrants must set R5 to 0, R4 to the structure pointer, R0 to the row
        // offset and R2 to the column. R3 becomes the structure address plus 0x24, and stack words
        // 0 to 4 get 0, 4, 0, the word at offset 0xE8 and 12. R1 = 0 and R2 = 4 are passed to
        // CreateMenuDialogueBoxAndPortrait. R4 is overwritten here with the address of offset
        // 0xE8.
        OpenMenuDialogueWithPortrait:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 5, 2, 2);
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 858010404u);
            ctx.R3 = ctx.R4;
            ctx.R3 = ctx.R3 + 0x24u;
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R1 = 4u;
            Memory.Write32(ctx.R13 + 4u, ctx.R1);
            Memory.Write32(ctx.R13 + 8u, ctx.R5);
            ctx.R4 = AddSetCarry(ctx, ctx.R4, 0xE8u);
            ctx.R1 = Loads.Word(ctx.R4, 554443020u);
            Memory.Write32(ctx.R13 + 12u, ctx.R1);
            ctx.R1 = 12u;
            Memory.Write32(ctx.R13 + 16u, ctx.R1);
            ctx.R1 = 0u;
            ctx.R2 = SetNegativeZero(ctx, 4u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017527u;
            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017526u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Epilogue;
        // Calls sub_801CF14 with R0 = 1 and tests only the low byte of its result. A result of
        // 0x100 shifts to zero and counts as zero.
        LAB_08017530:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = SetNegativeZero(ctx, 1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017537u;
            Funcs.sub_801CF14(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017536u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            Compare(ctx, ctx.R0, 0u);
            // A non-zero low byte skips the slot count and takes the sub_801CBB8 path with state
            // 1.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8017541u;
                Funcs.GetNumberOfFilledInventorySlots(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017540u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Signed less-or-equal (Z set, or N differing from V). A count of 19 or less, such
                // as 5, writes state 0x15; a count of 20 or more falls through to sub_801CBB8 and
                // state 1.
                Compare(ctx, ctx.R0, 19u);
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto LoadFullInventoryState;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017549u;
            Funcs.sub_801CBB8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017548u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 0x203B208u;
            ctx.R1 = Loads.Word(ctx.R0, 3758415876u);
            ctx.R0 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShowStateDialogue;
        LoadFullInventoryState:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            ctx.R0 = 0x203B208u;
            ctx.R1 = Loads.Word(ctx.R0, 1619550344u);
            ctx.R0 = 0x15u;
        // Same steps as StoreInventoryState but with column 0x30. It calls
        // CreateDialogueBoxAndPortrait and falls into the epilogue, whose address equals the
        // resume address it checks.
        ShowStateDialogue:
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(10, 5, 4, 6, 2);
            Memory.Write32(ctx.R1 + 8u, ctx.R0);
            ctx.R3 = 0x203B208u;
            ctx.R0 = Loads.Word(ctx.R3, 553722113u);
            ctx.R0 = ctx.R0 + 0xE4u;
            ctx.R1 = 1u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x80D5404u;
            ctx.R3 = Loads.Word(ctx.R3, 8913032u);
            ctx.R1 = Loads.Word(ctx.R3, 406853696u);
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 4;
            ctx.R2 = ctx.R2 + 0x30u;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 1746561050u);
            ctx.R3 = AddSetCarry(ctx, ctx.R3, 0xE8u);
            ctx.R2 = Loads.Word(ctx.R3, 553656576u);
            ctx.R3 = 0x10Du;
            ctx.R1 = SetNegativeZero(ctx, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8017585u;
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8017584u)) {
                return;
            }
        // Releases the 20-byte argument area, pops R4 and R5, then pops the saved R14 into R0 as
        // the jump target.
        Epilogue:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 20u;
            uint restoreFrame = ctx.R13;
            ctx.R4 = Memory.Read32(restoreFrame, 1191200512u);
            ctx.R5 = Memory.Read32(restoreFrame + 4u, 1191200512u);
            // As at entry, the sequential saving for the two popped words is taken back off the
            // charge.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreFrame, 2);
            ctx.R13 = restoreFrame + 8u;
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 2986914312u);
            ctx.R13 = returnSlot + 4u;
            uint jumpTarget = ctx.R0;
            // The jump is charged by target, with bit 0 of the target passed as a flag.
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            // A normal return pops the same address the caller passed in R14, so no jump is made.
            // Otherwise a target (bit 0 cleared) from 0x8016FFA up to but not including 0x8017598
            // (0x8016FFA + 1438) throws JumpError. Because the subtraction is unsigned, lower
            // addresses wrap to large values and go to IndirectJump instead; for example 0x8017100
            // gives 262 and throws.
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress) {
                if ((jumpTarget & 0xFFFFFFFEu) - 0x8016FFAu < 1438u) {
                    throw Recomp.JumpError("sub_8016FF8", 0x801758Au, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
            return;

            // Adds two words, setting C on unsigned carry-out and V on signed overflow and leaving
            // N and Z untouched. For example, 0xFFFFFFF0 + 0x20 gives 0x10 with C set, and V stays
            // clear because the operands' signs differ.
            static uint AddSetCarry(RecompContext context, uint left, uint right)
            {
                uint sum = left + right;
                context.C = sum < left;
                context.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                return sum;
            }

            // Sets N from bit 31 and Z when the value is zero, returns the value unchanged and
            // leaves C and V as they were.
            static uint SetNegativeZero(RecompContext context, uint value)
            {
                context.N = (int)value < 0;
                context.Z = value == 0u;
                return value;
            }

            // Sets flags as for left minus right: C when no borrow occurs (left >= right
            // unsigned), V when the signed result overflows. Comparing 30 with 29 gives a
            // difference of 1, with C set and Z clear.
            static void Compare(RecompContext context, uint left, uint right)
            {
                uint difference = left - right;
                context.N = (int)difference < 0;
                context.Z = difference == 0u;
                context.C = left >= right;
                context.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }
        }
    }
}
