/*
 * Prints a multi-line description of the record whose address arrives in R0, working on the
 * emulated ARM registers and flags in ctx, emulated memory and the scheduler's cycle count. The
 * body saves R4–R7, LR, R8 and R9 on the emulated stack and reserves 508 bytes of locals. It then
 * prints fixed label lines and lines chosen by record bytes at offsets 65, 66 and 46, each choice
 * resolved through a jump table in emulated memory and dispatched by DescribeRequest,
 * DescribeTarget and DescribeReward. Throughout, R7 holds the record address and R9 holds the
 * value passed as R1 to the print calls, and [R13] is the shared fifth-argument word. Every nested
 * call goes through Call, and a false result from Call ends the method at once. The epilogue pops
 * the saved registers and returns normally when the popped LR equals the one seen on entry.
 */
using System;
using LibRecomp;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Expects the record address in R0 and a return address in R14. On a normal return, R4–R9
        /// and R13 hold their entry values again from the stack, and R0 holds the popped LR.
        /// </summary>
        public static void CreateRescueDescription(RecompContext ctx)
        {
            // Bit 0 is cleared so the epilogue's comparison ignores it; the popped LR is masked
            // the same way before being compared.
            uint returnTarget = ctx.R14 & 0xFFFFFFFEu;
            // Charges the entry cost, then lets any due scheduler events run before registers or
            // memory are touched.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 3, 3, 2, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Pushes R4–R7 and LR as five words below R13, with the lowest register at the lowest
            // address. R13 moves only after all five writes, so the second push is built directly
            // under a complete 20-byte block.
            uint stack = ctx.R13 - 20u;
            AGBModern.Memory.Write32(stack, ctx.R4);
            AGBModern.Memory.Write32(stack + 4u, ctx.R5);
            AGBModern.Memory.Write32(stack + 8u, ctx.R6);
            AGBModern.Memory.Write32(stack + 12u, ctx.R7);
            AGBModern.Memory.Write32(stack + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 5);
            ctx.R13 = stack;
            // R8 and R9 are saved by copying them into R6 and R7, whose own values are already on
            // the stack, and pushing those two words. The epilogue pops this block first and
            // copies it back.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            stack = ctx.R13 - 8u;
            AGBModern.Memory.Write32(stack, ctx.R6);
            AGBModern.Memory.Write32(stack + 4u, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 2);
            ctx.R13 = stack;
            // Reserves 508 bytes. [R13] is the fifth-argument word for the print calls, and R13+4
            // gives 300 bytes of sprintf output. R13+304, +344, +364, +384 and +484 are smaller
            // areas used by single paths, the last being 24 bytes.
            ctx.R13 = ctx.R13 - 508u;

            // Adds with 0 acts as a flag-setting move: it copies the value, sets N and Z from it,
            // and clears C and V. R7 keeps the record address for the whole method.
            ctx.R7 = Adds(ctx.R0, 0u);
            ctx.R0 = 0u;
            // R9 starts at 0 and later takes the values 16, 44, 56, 68, 80, 92 and 104 as lines
            // are printed.
            ctx.R9 = ctx.R0;
            ctx.R2 = 135170188u;
            // R2 is the text address, R3 the word at R7, and the word stored at [R13] the fifth
            // argument. Every print here rewrites [R13] just before its call because all of them
            // share the slot.
            ctx.R3 = Loads.Word(ctx.R7, 537534474u);
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 10u;
            ctx.R1 = Movs(0u);
            // A false result from Call means an unwind did not resume at this return address. The
            // method then returns without printing the rest and without popping its frame.
            if (!Call(134461867u, Funcs.PrintStringOnWindow)) return;

            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 4, 1, 3);
            ctx.R1 = 135171020u;
            ctx.R0 = ctx.R7 + 68u;
            // Reads a 4-byte entry of the table at 135171020, indexed by the byte at R7+68. For a
            // byte of 3 the text address is read from 135171020 + 12.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 406853696u);
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = Adds(ctx.R0, ctx.R1);
            ctx.R2 = Loads.Word(ctx.R0, 1179207241u);
            ctx.R3 = Loads.Word(ctx.R7, 2432733440u);
            ctx.R1 = ctx.R9;
            AGBModern.Memory.Write32(ctx.R13, ctx.R1);
            ctx.R0 = 108u;
            ctx.R1 = Movs(0u);
            if (!Call(134461895u, Funcs.PrintStringOnWindow)) return;

            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // R9 becomes 16 for the line or lines DescribeRequest prints.
            ctx.R0 = 16u;
            ctx.R9 = ctx.R0;
            ctx.R0 = ctx.R7 + 65u;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3640711424u);
            // Subs only sets flags here. C && !Z afterwards means the byte is above 16 unsigned,
            // so bytes 0–16 index the jump table and any larger byte goes directly to the
            // 134462656 case.
            Subs(ctx.R0, 16u);
            uint requestJump;
            if (ctx.C && !ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                requestJump = 134462656u;
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is a 4-byte target address, so byte 5 reads the word at
                // 134461932 + 20. The loaded target is matched against DescribeRequest's cases and
                // is not called directly.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134461932u;
                ctx.R0 = Adds(ctx.R0, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R0, 2290911372u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                requestJump = ctx.R0;
            }
            // The one-line cases print at R9 = 16. The seed cases print at 16 and 28 and then step
            // R9 back by 12, so R9 is 16 here on every path.
            if (!DescribeRequest(requestJump)) return;

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 1, 1);
            ctx.R1 = 28u;
            // R9 goes from 16 to 44. R8 is set to 0 just below and supplies the zero fifth
            // argument on both branches of the species line.
            ctx.R9 = ctx.R9 + ctx.R1;
            ctx.R2 = 135170760u;
            ctx.R3 = Loads.Word(ctx.R7, 1182811776u);
            ctx.R0 = 0u;
            ctx.R8 = ctx.R0;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = Movs(10u);
            ctx.R1 = ctx.R9;
            if (!Call(134462809u, Funcs.PrintStringOnWindow)) return;

            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A zero word at R7+12 selects the GetMonSpecies path. Otherwise that word stays in R1
            // and becomes the source argument of StrncpyCustom.
            ctx.R1 = Loads.Word(ctx.R7 + 12u, 3507802388u);
            Subs(ctx.R1, 0u);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                ctx.R1 = Movs(16u);
                // The halfword at R7+16 is sign-extended, so stored values from 32768 upward reach
                // GetMonSpecies as negative numbers.
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 4262985239u);
                if (!Call(134462823u, Funcs.GetMonSpecies)) return;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                // GetMonSpecies returns in R0, and that value becomes R2, the text printed at x
                // 68.
                ctx.R2 = Adds(ctx.R0, 0u);
                ctx.R3 = Loads.Word(ctx.R7, 2415955968u);
                ctx.R0 = ctx.R8;
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = Movs(68u);
                ctx.R1 = ctx.R9;
                if (!Call(134462839u, Funcs.PrintStringOnWindow)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // StrncpyCustom gets R13+344 as destination, the word at R7+12 as source and 10 as
                // count. sub_808D930 then gets R13+364 and the sign-extended halfword at R7+16.
                ctx.R6 = ctx.R13 + 344u;
                ctx.R0 = Adds(ctx.R6, 0u);
                ctx.R2 = Movs(10u);
                if (!Call(134462867u, Funcs.StrncpyCustom)) return;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R4 = ctx.R13 + 364u;
                ctx.R0 = 16u;
                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 4031901777u);
                ctx.R0 = Adds(ctx.R4, 0u);
                if (!Call(134462879u, Funcs.sub_808D930)) return;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                // sprintfStatic writes into R13+304 using the format at 135170768, with the
                // R13+344 and R13+364 buffer addresses as its two arguments. The result is printed
                // at x 68.
                ctx.R5 = ctx.R13 + 304u;
                ctx.R1 = 135170768u;
                ctx.R0 = ctx.R5;
                ctx.R2 = ctx.R6;
                ctx.R3 = Adds(ctx.R4, 0u);
                if (!Call(134462893u, Funcs.sprintfStatic)) return;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                ctx.R3 = Loads.Word(ctx.R7, 2432733440u);
                ctx.R1 = ctx.R8;
                AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                ctx.R0 = 68u;
                ctx.R1 = ctx.R9;
                ctx.R2 = Adds(ctx.R5, 0u);
                if (!Call(134462909u, Funcs.PrintStringOnWindow)) return;
            }

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
            ctx.R0 = 12u;
            // R9 advances by 12 to 56 for the target line.
            ctx.R9 = ctx.R9 + ctx.R0;
            ctx.R2 = 135170784u;
            if (!PrintText(10u, 134462929u)) return;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R7 + 66u;
            // R5 keeps the address R7+66 so the two later tests of this byte re-read it from R5.
            ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 688269574u);
            ctx.R5 = ctx.R0;
            // Bytes above 6 go straight to the 134463160 case. Bytes 0–6 index the 4-byte entries
            // of the table at 134462964.
            Subs(ctx.R1, 6u);
            uint targetJump;
            if (ctx.C && !ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                targetJump = 134463160u;
            }
            else
            {
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 = ctx.R1 << 2;
                ctx.R1 = 134462964u;
                ctx.R0 = Adds(ctx.R0, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                targetJump = ctx.R0;
            }
            // Whichever DescribeTarget case runs prints at x 68 on the same R9 as the label
            // printed just before it.
            if (!DescribeTarget(targetJump)) return;

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
            ctx.R0 = 12u;
            ctx.R9 = ctx.R9 + ctx.R0;
            ctx.R2 = 135170912u;
            if (!PrintText(10u, 134463197u)) return;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // When the byte at R7+66 is 1, the location is written into R13+384 and passed through
            // a sprintfStatic format into R13+4. Any other value writes it straight into R13+4, so
            // PrintBuffer finds the text there on both paths.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 3507540240u);
            Subs(ctx.R0, 1u);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R4 = ctx.R13 + 384u;
                ctx.R1 = Loads.Word(ctx.R7 + 8u, 4032098388u);
                ctx.R0 = Adds(ctx.R4, 0u);
                if (!Call(134463213u, Funcs.PrintDungeonLocationtoBuffer)) return;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R1 = 135170180u;
                ctx.R0 = ctx.R13 + 4u;
                ctx.R2 = Adds(ctx.R4, 0u);
                if (!Call(134463223u, Funcs.sprintfStatic)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R7 + 8u, 4032098388u);
                ctx.R0 = ctx.R13 + 4u;
                if (!Call(134463245u, Funcs.PrintDungeonLocationtoBuffer)) return;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            if (!PrintBuffer(68u, 134463261u)) return;

            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The same byte picks sub_803C1D0's second argument. It is 0 when the byte is 0;
            // otherwise it is the byte at offset 1 of the structure whose address is the word at
            // R7+84. R0 is the word at R7+8 on both paths.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 3506622722u);
            Subs(ctx.R0, 0u);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R7 + 8u, 3758284802u);
                ctx.R1 = Movs(0u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 0, 2, 1);
                ctx.R0 = Loads.Word(ctx.R7 + 8u, 2018080841u);
                ctx.R1 = Loads.Word(ctx.R7 + 84u, 4026593280u);
                ctx.R1 = AGBModern.Memory.Read8(ctx.R1 + 1u, 4182767951u);
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (!Call(134463283u, Funcs.sub_803C1D0)) return;

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 1, 1);
            // Keeps only the low 8 bits of the result; a result of 300 leaves 44 in R4. The carry
            // written here is bit 23 of the left-shifted value, which is always 0.
            ctx.R0 = ctx.R0 << 24;
            ctx.C = (ctx.R0 & 8388608u) != 0u;
            ctx.R4 = ctx.R0 >> 24;
            ctx.R1 = 12u;
            ctx.R9 = ctx.R9 + ctx.R1;
            ctx.R2 = 135170920u;
            ctx.R3 = Loads.Word(ctx.R7, 2516620800u);
            // R6 is 0 from here on and serves as the zero fifth argument for the remaining prints,
            // including DescribeReward's direct print.
            ctx.R6 = 0u;
            AGBModern.Memory.Write32(ctx.R13, ctx.R6);
            ctx.R0 = Movs(10u);
            ctx.R1 = ctx.R9;
            if (!Call(134463307u, Funcs.PrintStringOnWindow)) return;

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = Adds(ctx.R4, 0u);
            // GetMissionRankText gets the 8-bit value in R0, and its returned R0 is printed at x
            // 68 on the label's line.
            if (!Call(134463313u, Funcs.GetMissionRankText)) return;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            ctx.R2 = Adds(ctx.R0, 0u);
            ctx.R3 = Loads.Word(ctx.R7, 541335620u);
            AGBModern.Memory.Write32(ctx.R13, ctx.R6);
            ctx.R0 = Movs(68u);
            ctx.R1 = ctx.R9;
            if (!Call(134463327u, Funcs.PrintStringOnWindow)) return;

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 2, 1);
            ctx.R0 = 12u;
            ctx.R9 = ctx.R9 + ctx.R0;
            ctx.R2 = 135170932u;
            ctx.R3 = Loads.Word(ctx.R7, 537534474u);
            AGBModern.Memory.Write32(ctx.R13, ctx.R6);
            ctx.R0 = Movs(10u);
            ctx.R1 = ctx.R9;
            if (!Call(134463345u, Funcs.PrintStringOnWindow)) return;

            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R7 + 46u;
            ctx.R2 = AGBModern.Memory.Read8(ctx.R0, 704915972u);
            ctx.R5 = ctx.R0;
            // DescribeReward reads the flags from this Subs together with R2, so no flag-changing
            // step may go between here and the call. A byte above 4 prints a table entry directly;
            // bytes 0–4 go through the table at 134463380.
            Subs(ctx.R2, 4u);
            if (!DescribeReward()) return;

            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 0, 1, 0, 1);
            ctx.R1 = 12u;
            ctx.R9 = ctx.R9 + ctx.R1;
            ctx.R0 = ctx.R7 + 65u;
            // Re-reads the byte at R7+65 that chose the DescribeRequest case. R1 keeps the raw
            // byte for DescribeSpecialNote's test against 3.
            ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 940128265u);
            ctx.R0 = ctx.R1;
            // Subtracting 9 and keeping 8 bits maps 9, 10 and 11 to 0, 1 and 2, the only values
            // that skip the note. Smaller bytes wrap (8 gives 255) and so take the note path.
            ctx.R0 = ctx.R0 - 9u;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            Subs(ctx.R0, 2u);
            // !C || Z after Subs is the unsigned lower-or-same test, true only for 0–2.
            if (!ctx.C || ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else if (!DescribeSpecialNote())
            {
                return;
            }

            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Frees the 508 bytes and pops in reverse push order: the R8/R9 block through R3/R4,
            // then R4–R7, then the saved LR into R0. After the last pop R13 has its entry value
            // again.
            ctx.R13 = ctx.R13 + 508u;
            uint frame = ctx.R13;
            ctx.R3 = AGBModern.Memory.Read32(frame, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(frame + 4u, 1184974497u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = frame + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            frame = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(frame, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(frame + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(frame + 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(frame + 12u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame + 16u;
            frame = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(frame, 2353564744u);
            ctx.R13 = frame + 4u;
            uint returnAddress = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            // A popped LR equal to the entry LR ends in a plain C# return. Any other target inside
            // the 1870 bytes from 134461838 raises JumpError, and targets outside that range go to
            // Recomp.IndirectJump.
            if ((returnAddress & 0xFFFFFFFEu) != returnTarget)
            {
                if ((returnAddress & 0xFFFFFFFEu) - 134461838u < 1870u)
                {
                    throw Recomp.JumpError("CreateRescueDescription", 134463698u, returnAddress);
                }
                Recomp.IndirectJump(ctx, returnAddress);
            }

            // Runs the case matching the jump target with bit 0 ignored; a target matching no case
            // throws SwitchError. It returns false only when a nested Call reports an unwind.
            // Cases print one line at x 10, except the four seed cases, which print two.
            bool DescribeRequest(uint jump)
            {
                switch (jump & 0xFFFFFFFEu)
                {
                    case 134462000u:
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                        // Prints the text whose address is the word at R7+80.
                        ctx.R2 = Loads.Word(ctx.R7 + 80u, 1241532928u);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return PrintRequestText();
                    case 134462004u:
                        return PrintFixedRequestText(135170208u);
                    case 134462012u:
                        return PrintFixedRequestText(135170248u);
                    case 134462020u:
                        return PrintFixedRequestText(135170336u);
                    case 134462028u:
                        return FormatRequestItem(135170408u, 134462041u, 134462051u) && PrintRequestBuffer();
                    case 134462060u:
                        return FormatRequestItem(135170480u, 134462073u, 134462083u) && PrintRequestBuffer();
                    case 134462092u:
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                        // Entries at 135174432 are 8 bytes wide and the second word is used. A
                        // word of 3 at R7+4 reads the text address at 135174432 + 4 + 24.
                        ctx.R1 = 135174432u;
                        ctx.R0 = Loads.Word(ctx.R7 + 4u, 822358276u);
                        ctx.R0 = ctx.R0 << 3;
                        ctx.R1 = ctx.R1 + 4u;
                        ctx.R0 = Adds(ctx.R0, ctx.R1);
                        ctx.R2 = Loads.Word(ctx.R0, 0u);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return PrintRequestText();
                    case 134462112u:
                        if (!CopySpeciesName(4285988726u, 134462121u, 134462131u)) return false;
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 2, 1, 2);
                        ctx.R2 = 135176076u;
                        // Entries at 135176076 are 12 bytes wide (index × 3 × 4), and the third
                        // word is the format. An index of 2 reads 135176076 + 8 + 24. R4, set to
                        // 33742744 by CopySpeciesName, is passed as both format arguments.
                        ctx.R1 = Loads.Word(ctx.R7 + 4u, 406853696u);
                        ctx.R0 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R2 = ctx.R2 + 8u;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R1 = Loads.Word(ctx.R0, 471997474u);
                        ctx.R0 = ctx.R13 + 4u;
                        ctx.R2 = ctx.R4;
                        ctx.R3 = Adds(ctx.R4, 0u);
                        if (!Call(134462157u, Funcs.sprintfStatic)) return false;
                        return PrintRequestBuffer();
                    case 134462184u:
                        return PrintFixedRequestText(135170556u);
                    case 134462192u:
                        return PrintFixedRequestText(135170624u);
                    case 134462200u:
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R2 = 135170684u;
                        return PrintRequestText();
                    case 134462224u:
                        AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 1, 4, 2, 4);
                        LoadRescueSeeds();
                        // The item name buffer 33742424 goes into R8 so that FormatFromTable
                        // passes it as the sprintf argument for both lines. The item comes from
                        // the byte at R7+20.
                        ctx.R0 = 33742424u;
                        ctx.R8 = ctx.R0;
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 20u, 4032163925u);
                        ctx.R2 = Movs(0u);
                        if (!Call(134462257u, Funcs.BufferItemName)) return false;
                        // The first line's format is chosen by R4 mod 22 from 135181304, the
                        // second line's by R5 mod 22 from 135182124.
                        if (!FormatSeedLine(135181304u, 22u, 134462267u)) return false;
                        if (!PrintSeedBuffer(134462299u)) return false;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                        PrepareSecondSeed(135182124u, 22u);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return FinishSeedLines();
                    case 134462324u:
                        AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 0, 4, 2, 3);
                        LoadRescueSeeds();
                        if (!CopySeedSpecies(18u, 4278386434u, 134462353u, 134462363u)) return false;
                        if (!FormatSeedLine(135179960u, 20u, 134462373u)) return false;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                        // This case prints the first line itself. R4 is cleared and reused as the
                        // zero fifth argument for both of its prints.
                        ctx.R3 = Loads.Word(ctx.R7, 2483065856u);
                        ctx.R4 = 0u;
                        AGBModern.Memory.Write32(ctx.R13, ctx.R4);
                        ctx.R0 = Movs(10u);
                        ctx.R1 = ctx.R9;
                        ctx.R2 = ctx.R13 + 4u;
                        if (!Call(134462405u, Funcs.PrintStringOnWindow)) return false;
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 1, 2, 0, 2);
                        ctx.R1 = 12u;
                        ctx.R9 = ctx.R9 + ctx.R1;
                        ctx.R1 = 135180696u;
                        ctx.R0 = 3u;
                        // The second line's format is picked by the low 2 bits of R5 rather than
                        // by a modulus. R5 = 38 gives 2 and reads 135180696 + 8.
                        ctx.R5 = ctx.R5 & ctx.R0;
                        ctx.R5 = ctx.R5 << 2;
                        ctx.R5 = Adds(ctx.R5, ctx.R1);
                        ctx.R1 = Loads.Word(ctx.R5, 1178748482u);
                        ctx.R0 = ctx.R13 + 4u;
                        ctx.R2 = ctx.R8;
                        if (!Call(134462429u, Funcs.sprintfStatic)) return false;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                        ctx.R3 = Loads.Word(ctx.R7, 3769098407u);
                        AGBModern.Memory.Write32(ctx.R13, ctx.R4);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return PrintSeedAndRewind();
                    case 134462448u:
                        AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 0, 4, 2, 3);
                        LoadRescueSeeds();
                        if (!CopySeedSpecies(18u, 4274323140u, 134462477u, 134462487u)) return false;
                        if (!FormatSeedLine(135180832u, 6u, 134462497u)) return false;
                        if (!PrintSeedBuffer(134462529u)) return false;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                        PrepareSecondSeed(135181040u, 6u);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return FinishSeedLines();
                    case 134462552u:
                        AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 0, 4, 2, 3);
                        LoadRescueSeeds();
                        if (!CopySeedSpecies(18u, 4270915216u, 134462581u, 134462591u)) return false;
                        // The two lines of this case use different divisors, 45 and 10.
                        if (!FormatSeedLine(135172564u, 45u, 134462601u)) return false;
                        if (!PrintSeedBuffer(134462633u)) return false;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                        PrepareSecondSeed(135174176u, 10u);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return FinishSeedLines();
                    case 134462656u:
                        AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 0, 4, 2, 3);
                        LoadRescueSeeds();
                        // This case reads the species halfword at R7+16 instead of R7+18.
                        if (!CopySeedSpecies(16u, 4267507292u, 134462685u, 134462695u)) return false;
                        if (!FormatSeedLine(135171556u, 13u, 134462705u)) return false;
                        if (!PrintSeedBuffer(134462737u)) return false;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        PrepareSecondSeed(135172016u, 13u);
                        return FinishSeedLines();
                    default:
                        throw Recomp.SwitchError("CreateRescueDescription", 134461918u, jump);
                }
            }

            // Prints the text after the target label at x 68. Two cases format the item name from
            // the byte at R7+20, two format the species from the halfword at R7+18, and three
            // print a fixed text. It returns false when an unwind passes through a nested call.
            bool DescribeTarget(uint jump)
            {
                switch (jump & 0xFFFFFFFEu)
                {
                    case 134462992u:
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R2 = 135170796u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return PrintTargetText();
                    case 134463000u:
                        if (!BufferRequestItem(134463013u)) return false;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R1 = 135170812u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return PrintTargetBuffer();
                    case 134463024u:
                        if (!BufferRequestItem(134463037u)) return false;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R1 = 135170832u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return PrintTargetBuffer();
                    case 134463048u:
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R2 = 135170848u;
                        return PrintTargetText();
                    case 134463072u:
                        if (!CopySpeciesName(4254530966u, 134463081u, 134463091u)) return false;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R1 = 135170860u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return PrintTargetBuffer();
                    case 134463104u:
                        if (!CopySpeciesName(4253482374u, 134463113u, 134463123u)) return false;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R1 = 135170880u;
                        return PrintTargetBuffer();
                    case 134463160u:
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                        ctx.R2 = 135170896u;
                        return PrintText(68u, 134463177u);
                    default:
                        throw Recomp.SwitchError("CreateRescueDescription", 134462948u, jump);
                }
            }

            // Uses the flags and R2 left by Subs(R2, 4). A byte above 4 indexes the 4-byte table
            // at 135171144 and prints that entry as plain text; otherwise the byte indexes the
            // jump table at 134463380. All paths index 135171144 by the byte at R7+46, reached
            // through R5 in the cases.
            bool DescribeReward()
            {
                if (ctx.C && !ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 2, 2);
                    ctx.R1 = 135171144u;
                    ctx.R0 = ctx.R2 << 2;
                    ctx.R0 = Adds(ctx.R0, ctx.R1);
                    ctx.R2 = Loads.Word(ctx.R0, 2516620800u);
                    ctx.R3 = Loads.Word(ctx.R7, 541335620u);
                    AGBModern.Memory.Write32(ctx.R13, ctx.R6);
                    ctx.R0 = Movs(68u);
                    ctx.R1 = ctx.R9;
                    return Call(134463553u, Funcs.PrintStringOnWindow);
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 = ctx.R2 << 2;
                ctx.R1 = 134463380u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint jump = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                switch (jump & 0xFFFFFFFEu)
                {
                    // Uses the table entry as the format and the word at R7+48 as its argument.
                    // The next case loads the same fields and differs only in the last argument
                    // passed to Loads.Word.
                    case 134463400u:
                        AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 2, 2, 2);
                        ctx.R1 = 135171144u;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 406853696u);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = Adds(ctx.R0, ctx.R1);
                        ctx.R1 = Loads.Word(ctx.R0, 2818680833u);
                        ctx.R2 = Loads.Word(ctx.R7 + 48u, 3759857690u);
                        ctx.R0 = ctx.R13 + 4u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return PrintReward();
                    case 134463420u:
                        AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 2, 2, 2);
                        ctx.R1 = 135171144u;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 406853696u);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = Adds(ctx.R0, ctx.R1);
                        ctx.R1 = Loads.Word(ctx.R0, 2818680833u);
                        ctx.R2 = Loads.Word(ctx.R7 + 48u, 3759202320u);
                        ctx.R0 = ctx.R13 + 4u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return PrintReward();
                    case 134463440u:
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                        // Formats the table entry with the item name that BufferItemName writes at
                        // 33742424 from the byte at R7+52.
                        ctx.R4 = 33742424u;
                        ctx.R0 = ctx.R7 + 52u;
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 570434048u);
                        ctx.R0 = Adds(ctx.R4, 0u);
                        ctx.R2 = Movs(0u);
                        if (!Call(134463457u, Funcs.BufferItemName)) return false;
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                        ctx.R1 = 135171144u;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 406853696u);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R1 = Loads.Word(ctx.R0, 471997474u);
                        ctx.R0 = ctx.R13 + 4u;
                        ctx.R2 = Adds(ctx.R4, 0u);
                        return PrintReward();
                    case 134463500u:
                        // Prints the table entry directly as text at x 68, with no formatting.
                        AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 2, 2);
                        ctx.R1 = 135171144u;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 406853696u);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = Adds(ctx.R0, ctx.R1);
                        ctx.R2 = Loads.Word(ctx.R0, 536879104u);
                        if (!PrintText(68u, 134463525u)) return false;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return true;
                    default:
                        throw Recomp.SwitchError("CreateRescueDescription", 134463364u, jump);
                }
            }

            // Reached only when the byte at R7+65 is outside 9–11. It prints nothing when that
            // byte is 3, or when the byte at the address stored at R7+84 is not 5. Otherwise it
            // prints a label at x 10, lets sub_803D414 fill R13+484 and draws those 24 bytes one
            // at a time.
            bool DescribeSpecialNote()
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Subs(ctx.R1, 3u);
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Loads.Word(ctx.R7 + 84u, 671426565u);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3509702961u);
                Subs(ctx.R0, 5u);
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                ctx.R2 = 135170940u;
                if (!PrintText(10u, 134463603u)) return false;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                ctx.R0 = ctx.R13 + 484u;
                ctx.R1 = Loads.Word(ctx.R7 + 84u, 4191025613u);
                // sub_803D414 gets R13+484 and the word at R7+84. The loop then reads bytes 0–23
                // from there, the last one just below the frame's top at R13+508.
                if (!Call(134463611u, Funcs.sub_803D414)) return false;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0u;
                while (true)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The loop charges cycles on each pass, so it also runs due scheduler events
                    // on each pass.
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // At index 12, R9 moves on by 12. With R9 at 104 on entry, characters 0–11 use
                    // 104 and characters 12–23 use 116.
                    ctx.Z = ctx.R4 == 12u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 12u;
                        ctx.R9 = ctx.R9 + ctx.R0;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Signed comparisons pick the R3 argument for each index: 0–3 give 7, 4–7 give
                    // 6, 8–15 give 7, 16–19 give 6 and 20–23 give 7.
                    ctx.R5 = 7u;
                    Subs(ctx.R4, 3u);
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 = 6u;
                        Subs(ctx.R4, 7u);
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R5 = 7u;
                            Subs(ctx.R4, 15u);
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Subs(ctx.R4, 19u);
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R5 = 6u;
                                }
                            }
                        }
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = Adds(ctx.R4, 0u);
                    ctx.R1 = Movs(12u);
                    if (!Call(134463653u, Funcs.__modsi3)) return false;
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 0, 1, 2, 1);
                    ctx.R1 = ctx.R0;
                    // R0 becomes remainder × 10 + 84, built from shifts and adds. Index 13 gives
                    // remainder 1 and 94; index 23 gives 194.
                    ctx.R0 = ctx.R1 << 2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R0 = ctx.R0 + 84u;
                    ctx.R1 = ctx.R13 + 484u;
                    ctx.R1 = ctx.R1 + ctx.R4;
                    // R2 is the character byte. The word at R7 becomes the fifth argument of
                    // DrawCharOnWindowWidth12.
                    ctx.R2 = AGBModern.Memory.Read8(ctx.R1, 2432733440u);
                    ctx.R1 = Loads.Word(ctx.R7, 1179207241u);
                    AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                    ctx.R1 = ctx.R9;
                    ctx.R3 = Adds(ctx.R5, 0u);
                    if (!Call(134463681u, Funcs.DrawCharOnWindowWidth12)) return false;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1u;
                    // The loop exits once the incremented R4 exceeds 23 in a signed greater-than
                    // test, so exactly 24 characters are drawn.
                    Subs(ctx.R4, 23u);
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                return true;
            }

            bool PrintFixedRequestText(uint text)
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R2 = text;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return PrintRequestText();
            }

            // All one-line request cases end here with R2 already set, sharing the return address
            // 134462217.
            bool PrintRequestText()
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                if (!PrintText(10u, 134462217u)) return false;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            bool PrintRequestBuffer()
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (!PrintBuffer(10u, 134462173u)) return false;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // BufferRequestItem writes the item name into 33742424, then sprintfStatic formats it
            // into R13+4. nameReturn and formatReturn are the return addresses for these two
            // calls.
            bool FormatRequestItem(uint format, uint nameReturn, uint formatReturn)
            {
                if (!BufferRequestItem(nameReturn)) return false;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R1 = format;
                ctx.R0 = ctx.R13 + 4u;
                ctx.R2 = Adds(ctx.R4, 0u);
                if (!Call(formatReturn, Funcs.sprintfStatic)) return false;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            bool PrintTargetText()
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                if (!PrintText(68u, 134463065u)) return false;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Expects the format in R1 and the name buffer address in R4, then prints the result
            // from R13+4 at x 68.
            bool PrintTargetBuffer()
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 4u;
                ctx.R2 = Adds(ctx.R4, 0u);
                if (!Call(134463133u, Funcs.sprintfStatic)) return false;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (!PrintBuffer(68u, 134463149u)) return false;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Expects R0, R1 and R2 already set by the case as destination, format and argument.
            bool PrintReward()
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (!Call(134463475u, Funcs.sprintfStatic)) return false;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (!PrintBuffer(68u, 134463491u)) return false;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Leaves the buffer address 33742424 in R4 for the format step that follows.
            bool BufferRequestItem(uint returnAddress)
            {
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R4 = 33742424u;
                ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 20u, 570434048u);
                ctx.R0 = Adds(ctx.R4, 0u);
                ctx.R2 = Movs(0u);
                return Call(returnAddress, Funcs.BufferItemName);
            }

            // Converts the halfword at R7+18 with GetMonSpecies and strcpy's from the returned
            // address into 33742744, leaving that address in R4.
            bool CopySpeciesName(uint hint, uint speciesReturn, uint copyReturn)
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                ctx.R1 = Movs(18u);
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, hint);
                if (!Call(speciesReturn, Funcs.GetMonSpecies)) return false;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R1 = ctx.R0;
                ctx.R4 = 33742744u;
                ctx.R0 = Adds(ctx.R4, 0u);
                return Call(copyReturn, Funcs.strcpy);
            }

            // Derives two 8-bit values from the structure whose address is the word at R7+8: R4 =
            // (word at +4 + byte at +0) & 0xFF and R5 = (word at +4 + byte at +1) & 0xFF. A word
            // of 300 with bytes 20 and 250 gives R4 = 64 and R5 = 38. C ends cleared.
            void LoadRescueSeeds()
            {
                ctx.R0 = Loads.Word(ctx.R7 + 8u, 2013558788u);
                ctx.R5 = Loads.Word(ctx.R0 + 4u, 422320428u);
                ctx.R4 = AGBModern.Memory.Read8(ctx.R0, 103024164u);
                ctx.R4 = ctx.R5 + ctx.R4;
                ctx.R4 = ctx.R4 << 24;
                ctx.R4 = ctx.R4 >> 24;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 1u, 103613997u);
                ctx.R5 = Adds(ctx.R5, ctx.R0);
                ctx.R5 = ctx.R5 << 24;
                ctx.C = (ctx.R5 & 8388608u) != 0u;
                ctx.R5 = ctx.R5 >> 24;
            }

            // Works like CopySpeciesName, but the halfword offset is a parameter and the
            // destination 33742744 is left in R8 for FormatFromTable.
            bool CopySeedSpecies(uint offset, uint hint, uint speciesReturn, uint copyReturn)
            {
                ctx.R1 = Movs(offset);
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, hint);
                if (!Call(speciesReturn, Funcs.GetMonSpecies)) return false;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R1 = Adds(ctx.R0, 0u);
                ctx.R0 = 33742744u;
                ctx.R8 = ctx.R0;
                return Call(copyReturn, Funcs.strcpy);
            }

            // Uses R4 as the dividend; R6 holds the table address until PrintSeedBuffer clears it.
            bool FormatSeedLine(uint table, uint divisor, uint modReturn)
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R6 = table;
                ctx.R0 = Adds(ctx.R4, 0u);
                ctx.R1 = Movs(divisor);
                return FormatFromTable(ctx.R6, modReturn);
            }

            // The unsigned remainder R0 mod R1 selects a 4-byte entry; only its low 8 bits are
            // kept and shifted left by 2. R4 = 64 with divisor 22 gives remainder 20 and reads
            // table + 80. The entry is a format that sprintfStatic writes into R13+4 with R8 as
            // argument, returning at modReturn + 16.
            bool FormatFromTable(uint table, uint modReturn)
            {
                if (!Call(modReturn, Funcs.__umodsi3)) return false;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 22;
                ctx.R0 = Adds(ctx.R0, table);
                ctx.R1 = Loads.Word(ctx.R0, 1178748482u);
                ctx.R0 = ctx.R13 + 4u;
                ctx.R2 = ctx.R8;
                return Call(modReturn + 16u, Funcs.sprintfStatic);
            }

            // Prints R13+4 at x 10 and leaves R6 at 0, which FinishSeedLines stores as the next
            // fifth argument.
            bool PrintSeedBuffer(uint returnAddress)
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                ctx.R3 = Loads.Word(ctx.R7, 2516620800u);
                ctx.R6 = 0u;
                AGBModern.Memory.Write32(ctx.R13, ctx.R6);
                ctx.R0 = Movs(10u);
                ctx.R1 = ctx.R9;
                ctx.R2 = ctx.R13 + 4u;
                return Call(returnAddress, Funcs.PrintStringOnWindow);
            }

            // Moves R9 on by 12 and sets R0 = R5, R1 = divisor and R4 = table for FinishSeedLines.
            void PrepareSecondSeed(uint table, uint divisor)
            {
                ctx.R1 = 12u;
                ctx.R9 = ctx.R9 + ctx.R1;
                ctx.R4 = table;
                ctx.R0 = Adds(ctx.R5, 0u);
                ctx.R1 = Movs(divisor);
            }

            bool FinishSeedLines()
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (!FormatFromTable(ctx.R4, 134462751u)) return false;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                ctx.R3 = Loads.Word(ctx.R7, 537534474u);
                AGBModern.Memory.Write32(ctx.R13, ctx.R6);
                return PrintSeedAndRewind();
            }

            // Prints R13+4 at x 10, then adds 0 − 12 (0xFFFFFFF4) to R9. The add wraps into a
            // subtraction of 12, undoing the earlier step so the body's +28 starts again from 16.
            bool PrintSeedAndRewind()
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = Movs(10u);
                ctx.R1 = ctx.R9;
                ctx.R2 = ctx.R13 + 4u;
                if (!Call(134462781u, Funcs.PrintStringOnWindow)) return false;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 12u;
                ctx.R0 = Subs(0u, ctx.R0);
                ctx.R9 = ctx.R9 + ctx.R0;
                return true;
            }

            // Prints the text the caller put in R2 at R0 = x and R1 = R9, with the word at R7 as
            // R3 and 0 as the fifth argument.
            bool PrintText(uint x, uint returnAddress)
            {
                ctx.R3 = Loads.Word(ctx.R7, 2415955968u);
                ctx.R0 = 0u;
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = Movs(x);
                ctx.R1 = ctx.R9;
                return Call(returnAddress, Funcs.PrintStringOnWindow);
            }

            // Same as PrintText, except that the text is always the sprintf buffer at R13+4.
            bool PrintBuffer(uint x, uint returnAddress)
            {
                ctx.R3 = Loads.Word(ctx.R7, 2415955968u);
                ctx.R0 = 0u;
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = Movs(x);
                ctx.R1 = ctx.R9;
                ctx.R2 = ctx.R13 + 4u;
                return Call(returnAddress, Funcs.PrintStringOnWindow);
            }

            // Sets R14, runs the target, and reports whether execution continues here. The result
            // is true when no unwind is in progress; otherwise it is TryResumeAt's answer for the
            // return address with bit 0 cleared (134461867 gives 134461866).
            bool Call(uint returnAddress, Action<RecompContext> target)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress;
                target(ctx);
                return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnAddress - 1u);
            }

            // Updates only N and Z; C and V keep the values set by the last Adds or Subs.
            uint Movs(uint value)
            {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                return value;
            }

            // C is the unsigned carry out and V the signed overflow (the result's sign differs
            // from both inputs'). Adding 1 to 0xFFFFFFFF gives 0 with Z and C set and V clear.
            uint Adds(uint left, uint right)
            {
                uint result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            // C means no borrow (left ≥ right unsigned). After Subs(a, b), C && !Z reads as a > b
            // unsigned and Z || N != V as a ≤ b signed. Subs(3, 7) gives 0xFFFFFFFC with N set and
            // C and V clear.
            uint Subs(uint left, uint right)
            {
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                return result;
            }
        }
    }
}
