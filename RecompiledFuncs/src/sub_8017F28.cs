/*
 * Runs one guest routine on the emulated CPU state in ctx: it moves register values through
 * Memory, charges cycle costs to Scheduler.Cycles, and calls other Funcs routines in sequence. It
 * saves R4–R7 and R14 on the guest stack and calls RestoreSavedWindows. It then reads an index and
 * uses it to pick one of five blocks, either through a 14-entry word table or, when the index is
 * out of range, a fixed fallback. Each block copies 24-byte runs from fixed source addresses to
 * offsets 240, 264, 288 or 312 past pointer words returned by Loads.Word. After the switch it
 * calls ResetUnusedInputStruct and ShowWindows, restores the saved registers and either returns to
 * the caller or jumps to the address it popped.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reads and writes only guest state: registers and flags in ctx, guest memory, and the
        /// shared Scheduler cycle counter. The caller's R14 must hold its return address when this
        /// runs. After every call the method checks Recomp.IsUnwinding, so a callee can end this
        /// method early. On a normal path it ends by popping the saved return address and comparing
        /// it with the R14 captured on entry.
        /// </summary>
        public static void sub_8017F28(RecompContext ctx)
        {
            // The caller's return address with bit 0 cleared. The epilogue compares the popped
            // return address against this value to decide between a plain C# return and an
            // indirect jump.
            var targetLR = ctx.R14 & ~1u;
            // Charges the entry cost up front, then lets pending scheduler events run before any
            // guest state changes if the counter has reached NextEvent.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes five words into the 20 bytes below the old R13, lowest address first: R4, R5,
            // R6, R7, then R14. For example, if R13 is 1000, R4 goes to 980 and R14 to 996. The
            // epilogue pops them back in the same order.
            var tmp8017F2C = ctx.R13;
            var tmp8017F30 = tmp8017F2C - 20u;
            Memory.Write32(tmp8017F30, ctx.R4);
            Memory.Write32(tmp8017F30 + 4u, ctx.R5);
            Memory.Write32(tmp8017F30 + 8u, ctx.R6);
            Memory.Write32(tmp8017F30 + 12u, ctx.R7);
            Memory.Write32(tmp8017F30 + 16u, ctx.R14);
            // The five stores form one sequential block, so the saving that
            // CPUTiming.SequentialSaving reports for five words is taken back off the cycles
            // charged.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017F30, 5);
            // R13 is lowered only after the stores, because they were addressed from the old value
            // minus 20. The epilogue adds the 20 back, 16 and then 4.
            ctx.R13 = tmp8017F2C - 20u;
            // R4 holds the base that Loads.Word reads through for the rest of the routine. It is a
            // callee-saved register, which is why it was pushed above.
            ctx.R4 = 33796620u;
            ctx.R0 = Loads.Word(ctx.R4, 4159633390u);
            // Flag pattern for a flag-setting add, used throughout: N is bit 31 of the sum, Z is a
            // zero sum, C is an unsigned carry-out (the wrapped sum is below the first operand),
            // and V is a signed overflow (both operands differ in sign from the result). Example:
            // 4294967200 + 240 wraps to 144, which sets C and clears N, Z and V.
            var tmpR0 = ctx.R0;
            var tmpR1_46 = 240u;
            var tmpR0_24 = tmpR0 + tmpR1_46;
            ctx.N = (int)tmpR0_24 < 0;
            ctx.Z = tmpR0_24 == 0;
            ctx.C = tmpR0_24 < tmpR0;
            ctx.V = (int)((tmpR0 ^ tmpR0_24) & (tmpR1_46 ^ tmpR0_24)) < 0;
            ctx.R0 = tmpR0_24;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to an odd value one above the address handed to TryResumeAt after the
            // call. The same odd-plus-one pairing is used at every call site in this method.
            ctx.R14 = 134315829u;
            Funcs.RestoreSavedWindows(ctx);
            // If the callee left the scheduler unwinding and execution cannot resume at this
            // point, the method returns at once. That skips everything after it, including the
            // epilogue, so R4–R7 and R13 are not restored here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315828u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Two chained loads produce the selector: the first yields a pointer and the second
            // reads the value at it.
            ctx.R0 = Loads.Word(ctx.R4, 671950861u);
            ctx.R0 = Loads.Word(ctx.R0, 3640711424u);
            var tmpR02 = ctx.R0;
            var tmpR1_48 = 13u;
            // Compares the selector with 13. C is set when R0 >= 13 unsigned and Z when R0 == 13,
            // so the table path runs when R0 <= 13. Example: 13 sets Z and goes to the table, 14
            // sets C without Z and falls back. A negative signed value is huge as unsigned and
            // also falls back.
            var tmpR0_25 = tmpR02 - tmpR1_48;
            ctx.Z = tmpR0_25 == 0;
            ctx.C = tmpR02 >= tmpR1_48;
            // Stays 0 on the fallback path. Its only later use is as the value reported by
            // SwitchError.
            var tmpR03 = 0u;
            uint tmp8017F58;
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // The selector is scaled by 4 and added to 134315856 to address a table of 14
                // words, ending at 134315908 for index 13. Example: index 5 reads the word at
                // 134315876. Bit 0 of the loaded entry is cleared before it is matched in the
                // switch.
                ctx.R0 = ctx.R0 << (int)(2 & 0x1F);
                ctx.R1 = 134315856u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 2987176460u);
                tmpR03 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                tmp8017F58 = tmpR03 & ~1u;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // An out-of-range selector goes straight to the copy-loop case without reading the
                // table.
                tmp8017F58 = 134316220u;
            }
            // Matches the chosen target against the five known entry points. A table word that
            // cleans to any other value throws SwitchError with the raw loaded word, before the
            // post-switch calls run.
            switch (tmp8017F58)
            {
                // Copies the 24 bytes at 135116728 to 240 and 264 past two loaded pointers, and
                // again to 240 past a third. It then calls BuildKangaskhanStorage2MainMenu, copies
                // the next 24 bytes to 288 past a fourth pointer, and calls sub_8012CAC.
                case 134315912u:
                {
                    Scheduler.Cycles += 11 + CPUTiming.ROMFetch(6, 2, 5, 13, 4);
                    // R4 is set again to the same base used before the switch, so this case does
                    // not depend on its value surviving RestoreSavedWindows.
                    ctx.R4 = 33796620u;
                    ctx.R1 = Loads.Word(ctx.R4, 837825008u);
                    ctx.R2 = 135116728u;
                    // First destination: the loaded pointer plus 240.
                    ctx.R1 = ctx.R1 + 240u;
                    ctx.R0 = ctx.R2;
                    // Copy pattern used in every case: three words are read from the source
                    // register, which then advances by 12, and written to the destination
                    // register, which also advances by 12. Two such steps in a row move 24
                    // contiguous bytes.
                    var tmpR03_2 = ctx.R0;
                    var tmp8017F96 = tmpR03_2;
                    ctx.R3 = Memory.Read32(tmp8017F96, 3366504616u);
                    ctx.R5 = Memory.Read32(tmp8017F96 + 4u, 3366504616u);
                    ctx.R6 = Memory.Read32(tmp8017F96 + 8u, 3366504616u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017F96, 3);
                    ctx.R0 = tmpR03_2 + 12u;
                    var tmpR11 = ctx.R1;
                    var tmp8017F9C = tmpR11;
                    Memory.Write32(tmp8017F9C, ctx.R3);
                    Memory.Write32(tmp8017F9C + 4u, ctx.R5);
                    Memory.Write32(tmp8017F9C + 8u, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017F9C, 3);
                    ctx.R1 = tmpR11 + 12u;
                    var tmpR13 = ctx.R0;
                    var tmp8017F9E = tmpR13;
                    ctx.R3 = Memory.Read32(tmp8017F9E, 1747019809u);
                    ctx.R5 = Memory.Read32(tmp8017F9E + 4u, 1747019809u);
                    ctx.R7 = Memory.Read32(tmp8017F9E + 8u, 1747019809u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017F9E, 3);
                    ctx.R0 = tmpR13 + 12u;
                    var tmpR15 = ctx.R1;
                    var tmp8017F9C2 = tmpR15;
                    Memory.Write32(tmp8017F9C2, ctx.R3);
                    Memory.Write32(tmp8017F9C2 + 4u, ctx.R5);
                    Memory.Write32(tmp8017F9C2 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017F9C2, 3);
                    ctx.R1 = tmpR15 + 12u;
                    // Second destination: a loaded pointer plus 264, that is 132 shifted left
                    // once.
                    ctx.R1 = Loads.Word(ctx.R4, 7733366u);
                    ctx.R6 = 132u;
                    ctx.R6 = ctx.R6 << (int)(1 & 0x1F);
                    ctx.R1 = ctx.R1 + ctx.R6;
                    // R0 is reset to R2, still 135116728, so the same 24 source bytes are copied
                    // again rather than the bytes that follow.
                    ctx.R0 = ctx.R2;
                    var tmpR03_5 = ctx.R0;
                    var tmp8017FB4 = tmpR03_5;
                    ctx.R3 = Memory.Read32(tmp8017FB4, 3368601800u);
                    ctx.R5 = Memory.Read32(tmp8017FB4 + 4u, 3368601800u);
                    ctx.R7 = Memory.Read32(tmp8017FB4 + 8u, 3368601800u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FB4, 3);
                    ctx.R0 = tmpR03_5 + 12u;
                    var tmpR14 = ctx.R1;
                    var tmp8017F9A = tmpR14;
                    Memory.Write32(tmp8017F9A, ctx.R3);
                    Memory.Write32(tmp8017F9A + 4u, ctx.R5);
                    Memory.Write32(tmp8017F9A + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017F9A, 3);
                    ctx.R1 = tmpR14 + 12u;
                    var tmpR13_2 = ctx.R0;
                    var tmp8017F9E2 = tmpR13_2;
                    ctx.R3 = Memory.Read32(tmp8017F9E2, 1746954272u);
                    ctx.R6 = Memory.Read32(tmp8017F9E2 + 4u, 1746954272u);
                    ctx.R7 = Memory.Read32(tmp8017F9E2 + 8u, 1746954272u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017F9E2, 3);
                    ctx.R0 = tmpR13_2 + 12u;
                    var tmpR16 = ctx.R1;
                    var tmp8017F9C3 = tmpR16;
                    Memory.Write32(tmp8017F9C3, ctx.R3);
                    Memory.Write32(tmp8017F9C3 + 4u, ctx.R6);
                    Memory.Write32(tmp8017F9C3 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017F9C3, 3);
                    ctx.R1 = tmpR16 + 12u;
                    // Third destination: a loaded pointer plus 240, added with flags set.
                    ctx.R0 = Loads.Word(ctx.R4, 3403729632u);
                    var tmpR0_32 = ctx.R0;
                    var tmpR1_81 = 240u;
                    var tmpR0_33 = tmpR0_32 + tmpR1_81;
                    ctx.N = (int)tmpR0_33 < 0;
                    ctx.Z = tmpR0_33 == 0;
                    ctx.C = tmpR0_33 < tmpR0_32;
                    ctx.V = (int)((tmpR0_32 ^ tmpR0_33) & (tmpR1_81 ^ tmpR0_33)) < 0;
                    ctx.R0 = tmpR0_33;
                    // This copy reads through R2 itself and advances it. After the two 12-byte
                    // steps R2 points 24 bytes past 135116728.
                    var tmpR12 = ctx.R2;
                    var tmp8017FC6 = tmpR12;
                    ctx.R5 = Memory.Read32(tmp8017FC6, 3391801898u);
                    ctx.R6 = Memory.Read32(tmp8017FC6 + 4u, 3391801898u);
                    ctx.R7 = Memory.Read32(tmp8017FC6 + 8u, 3391801898u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FC6, 3);
                    ctx.R2 = tmpR12 + 12u;
                    var tmpR03_6 = ctx.R0;
                    var tmp8017FCA = tmpR03_6;
                    Memory.Write32(tmp8017FCA, ctx.R5);
                    Memory.Write32(tmp8017FCA + 4u, ctx.R6);
                    Memory.Write32(tmp8017FCA + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FCA, 3);
                    ctx.R0 = tmpR03_6 + 12u;
                    var tmpR11_2 = ctx.R2;
                    var tmp8017FCE = tmpR11_2;
                    // R1 is used here as a transfer register, so the earlier destination pointer
                    // held in R1 is discarded.
                    ctx.R1 = Memory.Read32(tmp8017FCE, 4026593280u);
                    ctx.R3 = Memory.Read32(tmp8017FCE + 4u, 4026593280u);
                    ctx.R5 = Memory.Read32(tmp8017FCE + 8u, 4026593280u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FCE, 3);
                    ctx.R2 = tmpR11_2 + 12u;
                    var tmpR03_7 = ctx.R0;
                    var tmp8017FD4 = tmpR03_7;
                    Memory.Write32(tmp8017FD4, ctx.R1);
                    Memory.Write32(tmp8017FD4 + 4u, ctx.R3);
                    Memory.Write32(tmp8017FD4 + 8u, ctx.R5);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FD4, 3);
                    ctx.R0 = tmpR03_7 + 12u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The call receives R0 set to the third destination plus 24, R1, R2 set to
                    // 135116752, and R3, R5–R7 holding the last words copied.
                    ctx.R14 = 134315965u;
                    Funcs.BuildKangaskhanStorage2MainMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315964u))
                    {
                        return;
                    }
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 1, 2, 5, 2);
                    // This reads through R4 again after the call, so it depends on the callee
                    // leaving R4 at the base value.
                    ctx.R2 = Loads.Word(ctx.R4, 4194368u);
                    ctx.R0 = 144u;
                    // R0 becomes 288, 144 shifted left once. It is used as the copy offset here
                    // and reused as an addend below.
                    ctx.R0 = ctx.R0 << (int)(1 & 0x1F);
                    ctx.R2 = ctx.R2 + ctx.R0;
                    // 135116752 is 135116728 + 24, the run directly after the one copied three
                    // times above.
                    ctx.R1 = 135116752u;
                    var tmpR14_2 = ctx.R1;
                    var tmp8017FF0 = tmpR14_2;
                    ctx.R3 = Memory.Read32(tmp8017FF0, 3386952160u);
                    ctx.R6 = Memory.Read32(tmp8017FF0 + 4u, 3386952160u);
                    ctx.R7 = Memory.Read32(tmp8017FF0 + 8u, 3386952160u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FF0, 3);
                    ctx.R1 = tmpR14_2 + 12u;
                    var tmpR12_2 = ctx.R2;
                    var tmp8017FF2 = tmpR12_2;
                    Memory.Write32(tmp8017FF2, ctx.R3);
                    Memory.Write32(tmp8017FF2 + 4u, ctx.R6);
                    Memory.Write32(tmp8017FF2 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FF2, 3);
                    ctx.R2 = tmpR12_2 + 12u;
                    var tmpR14_3 = ctx.R1;
                    var tmp8017FF02 = tmpR14_3;
                    ctx.R5 = Memory.Read32(tmp8017FF02, 1747019809u);
                    ctx.R6 = Memory.Read32(tmp8017FF02 + 4u, 1747019809u);
                    ctx.R7 = Memory.Read32(tmp8017FF02 + 8u, 1747019809u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FF02, 3);
                    ctx.R1 = tmpR14_3 + 12u;
                    var tmpR11_3 = ctx.R2;
                    var tmp8017FF22 = tmpR11_3;
                    Memory.Write32(tmp8017FF22, ctx.R5);
                    Memory.Write32(tmp8017FF22 + 4u, ctx.R6);
                    Memory.Write32(tmp8017FF22 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FF22, 3);
                    ctx.R2 = tmpR11_3 + 12u;
                    // R0 becomes the newly loaded pointer plus 288 and R1 that pointer plus 32,
                    // with flags. These are the register arguments for sub_8012CAC.
                    ctx.R1 = Loads.Word(ctx.R4, 824193312u);
                    ctx.R0 = ctx.R1 + ctx.R0;
                    var tmpR14_4 = ctx.R1;
                    var tmpR0_41 = 32u;
                    var tmpR1_94 = tmpR14_4 + tmpR0_41;
                    ctx.N = (int)tmpR1_94 < 0;
                    ctx.Z = tmpR1_94 == 0;
                    ctx.C = tmpR1_94 < tmpR14_4;
                    ctx.V = (int)((tmpR14_4 ^ tmpR1_94) & (tmpR0_41 ^ tmpR1_94)) < 0;
                    ctx.R1 = tmpR1_94;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134315993u;
                    Funcs.sub_8012CAC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315992u))
                    {
                        return;
                    }
                    // The two fetch charges that close this case on its way to the shared code
                    // after the switch.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                // Makes four copies of the 24 bytes at 135116728: to 240, 264 and 288 past three
                // loaded pointers, then to 240 past a fourth. This case makes no calls.
                case 134316008u:
                {
                    Scheduler.Cycles += 14 + CPUTiming.ROMFetch(9, 2, 5, 17, 5);
                    // The base is kept in R3 here because R4–R7 serve as the transfer registers in
                    // this case.
                    ctx.R3 = 33796620u;
                    ctx.R1 = Loads.Word(ctx.R3, 837825008u);
                    ctx.R2 = 135116728u;
                    ctx.R1 = ctx.R1 + 240u;
                    ctx.R0 = ctx.R2;
                    var tmpSrc1 = ctx.R0;
                    var tmpSrcAddr1 = tmpSrc1;
                    ctx.R4 = Memory.Read32(tmpSrcAddr1, 3367028912u);
                    ctx.R5 = Memory.Read32(tmpSrcAddr1 + 4u, 3367028912u);
                    ctx.R6 = Memory.Read32(tmpSrcAddr1 + 8u, 3367028912u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSrcAddr1, 3);
                    ctx.R0 = tmpSrc1 + 12u;
                    var tmpDst1 = ctx.R1;
                    var tmpDstAddr1 = tmpDst1;
                    Memory.Write32(tmpDstAddr1, ctx.R4);
                    Memory.Write32(tmpDstAddr1 + 4u, ctx.R5);
                    Memory.Write32(tmpDstAddr1 + 8u, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpDstAddr1, 3);
                    ctx.R1 = tmpDst1 + 12u;
                    var tmpSrc2 = ctx.R0;
                    var tmpSrcAddr2 = tmpSrc2;
                    ctx.R4 = Memory.Read32(tmpSrcAddr2, 1746495513u);
                    ctx.R5 = Memory.Read32(tmpSrcAddr2 + 4u, 1746495513u);
                    ctx.R7 = Memory.Read32(tmpSrcAddr2 + 8u, 1746495513u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSrcAddr2, 3);
                    ctx.R0 = tmpSrc2 + 12u;
                    var tmpDst2 = ctx.R1;
                    var tmpDstAddr2 = tmpDst2;
                    Memory.Write32(tmpDstAddr2, ctx.R4);
                    Memory.Write32(tmpDstAddr2 + 4u, ctx.R5);
                    Memory.Write32(tmpDstAddr2 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpDstAddr2, 3);
                    ctx.R1 = tmpDst2 + 12u;
                    ctx.R1 = Loads.Word(ctx.R3, 7733366u);
                    ctx.R6 = 132u;
                    ctx.R6 = ctx.R6 << (int)(1 & 0x1F);
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R0 = ctx.R2;
                    var tmpSrc3 = ctx.R0;
                    var tmpSrcAddr3 = tmpSrc3;
                    ctx.R4 = Memory.Read32(tmpSrcAddr3, 3369126096u);
                    ctx.R5 = Memory.Read32(tmpSrcAddr3 + 4u, 3369126096u);
                    ctx.R7 = Memory.Read32(tmpSrcAddr3 + 8u, 3369126096u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSrcAddr3, 3);
                    ctx.R0 = tmpSrc3 + 12u;
                    var tmpDst3 = ctx.R1;
                    var tmpDstAddr3 = tmpDst3;
                    Memory.Write32(tmpDstAddr3, ctx.R4);
                    Memory.Write32(tmpDstAddr3 + 4u, ctx.R5);
                    Memory.Write32(tmpDstAddr3 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpDstAddr3, 3);
                    ctx.R1 = tmpDst3 + 12u;
                    var tmpSrc4 = ctx.R0;
                    var tmpSrcAddr4 = tmpSrc4;
                    ctx.R4 = Memory.Read32(tmpSrcAddr4, 1746495513u);
                    ctx.R6 = Memory.Read32(tmpSrcAddr4 + 4u, 1746495513u);
                    ctx.R7 = Memory.Read32(tmpSrcAddr4 + 8u, 1746495513u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSrcAddr4, 3);
                    ctx.R0 = tmpSrc4 + 12u;
                    var tmpDst4 = ctx.R1;
                    var tmpDstAddr4 = tmpDst4;
                    Memory.Write32(tmpDstAddr4, ctx.R4);
                    Memory.Write32(tmpDstAddr4 + 4u, ctx.R6);
                    Memory.Write32(tmpDstAddr4 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpDstAddr4, 3);
                    ctx.R1 = tmpDst4 + 12u;
                    ctx.R1 = Loads.Word(ctx.R3, 7143533u);
                    // 144 shifted left once gives the offset 288 for the third destination.
                    ctx.R5 = 144u;
                    ctx.R5 = ctx.R5 << (int)(1 & 0x1F);
                    ctx.R1 = ctx.R1 + ctx.R5;
                    ctx.R0 = ctx.R2;
                    var tmpSrc5 = ctx.R0;
                    var tmpSrcAddr5 = tmpSrc5;
                    ctx.R4 = Memory.Read32(tmpSrcAddr5, 3370174688u);
                    ctx.R6 = Memory.Read32(tmpSrcAddr5 + 4u, 3370174688u);
                    ctx.R7 = Memory.Read32(tmpSrcAddr5 + 8u, 3370174688u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSrcAddr5, 3);
                    ctx.R0 = tmpSrc5 + 12u;
                    var tmpDst5 = ctx.R1;
                    var tmpDstAddr5 = tmpDst5;
                    Memory.Write32(tmpDstAddr5, ctx.R4);
                    Memory.Write32(tmpDstAddr5 + 4u, ctx.R6);
                    Memory.Write32(tmpDstAddr5 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpDstAddr5, 3);
                    ctx.R1 = tmpDst5 + 12u;
                    var tmpSrc6 = ctx.R0;
                    var tmpSrcAddr6 = tmpSrc6;
                    ctx.R5 = Memory.Read32(tmpSrcAddr6, 1746429976u);
                    ctx.R6 = Memory.Read32(tmpSrcAddr6 + 4u, 1746429976u);
                    ctx.R7 = Memory.Read32(tmpSrcAddr6 + 8u, 1746429976u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSrcAddr6, 3);
                    ctx.R0 = tmpSrc6 + 12u;
                    var tmpDst6 = ctx.R1;
                    var tmpDstAddr6 = tmpDst6;
                    Memory.Write32(tmpDstAddr6, ctx.R5);
                    Memory.Write32(tmpDstAddr6 + 4u, ctx.R6);
                    Memory.Write32(tmpDstAddr6 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpDstAddr6, 3);
                    ctx.R1 = tmpDst6 + 12u;
                    // Fourth destination: a loaded pointer plus 240, with flags. The following
                    // copy overwrites R3, so the base is not available after this load.
                    ctx.R0 = Loads.Word(ctx.R3, 3390753306u);
                    var tmpAddend = ctx.R0;
                    var tmpOffset = 240u;
                    var tmpSum = tmpAddend + tmpOffset;
                    ctx.N = (int)tmpSum < 0;
                    ctx.Z = tmpSum == 0;
                    ctx.C = tmpSum < tmpAddend;
                    ctx.V = (int)((tmpAddend ^ tmpSum) & (tmpOffset ^ tmpSum)) < 0;
                    ctx.R0 = tmpSum;
                    var tmpSrc7 = ctx.R2;
                    var tmpSrcAddr7 = tmpSrc7;
                    ctx.R1 = Memory.Read32(tmpSrcAddr7, 3403729632u);
                    ctx.R3 = Memory.Read32(tmpSrcAddr7 + 4u, 3403729632u);
                    ctx.R4 = Memory.Read32(tmpSrcAddr7 + 8u, 3403729632u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSrcAddr7, 3);
                    ctx.R2 = tmpSrc7 + 12u;
                    var tmpDst7 = ctx.R0;
                    var tmpDstAddr7 = tmpDst7;
                    Memory.Write32(tmpDstAddr7, ctx.R1);
                    Memory.Write32(tmpDstAddr7 + 4u, ctx.R3);
                    Memory.Write32(tmpDstAddr7 + 8u, ctx.R4);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpDstAddr7, 3);
                    ctx.R0 = tmpDst7 + 12u;
                    var tmpSrc8 = ctx.R2;
                    var tmpSrcAddr8 = tmpSrc8;
                    ctx.R5 = Memory.Read32(tmpSrcAddr8, 3763986521u);
                    ctx.R6 = Memory.Read32(tmpSrcAddr8 + 4u, 3763986521u);
                    ctx.R7 = Memory.Read32(tmpSrcAddr8 + 8u, 3763986521u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSrcAddr8, 3);
                    ctx.R2 = tmpSrc8 + 12u;
                    var tmpDst8 = ctx.R0;
                    var tmpDstAddr8 = tmpDst8;
                    Memory.Write32(tmpDstAddr8, ctx.R5);
                    Memory.Write32(tmpDstAddr8 + 4u, ctx.R6);
                    Memory.Write32(tmpDstAddr8 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpDstAddr8, 3);
                    ctx.R0 = tmpDst8 + 12u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                // Copies the 24 bytes at 135116728 to 240, 264 and 288 past three loaded pointers,
                // then the 24 bytes at 135116800 to 240 past a fourth.
                case 134316084u:
                {
                    Scheduler.Cycles += 15 + CPUTiming.ROMFetch(9, 3, 5, 18, 5);
                    ctx.R3 = 33796620u;
                    ctx.R1 = Loads.Word(ctx.R3, 837825008u);
                    ctx.R2 = 135116728u;
                    ctx.R1 = ctx.R1 + 240u;
                    ctx.R0 = ctx.R2;
                    var tmpR03_8 = ctx.R0;
                    var tmp8017FF22 = tmpR03_8;
                    ctx.R4 = Memory.Read32(tmp8017FF22, 3367028912u);
                    ctx.R5 = Memory.Read32(tmp8017FF22 + 4u, 3367028912u);
                    ctx.R6 = Memory.Read32(tmp8017FF22 + 8u, 3367028912u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FF22, 3);
                    ctx.R0 = tmpR03_8 + 12u;
                    var tmpR11_3 = ctx.R1;
                    var tmp8017FF42 = tmpR11_3;
                    Memory.Write32(tmp8017FF42, ctx.R4);
                    Memory.Write32(tmp8017FF42 + 4u, ctx.R5);
                    Memory.Write32(tmp8017FF42 + 8u, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FF42, 3);
                    ctx.R1 = tmpR11_3 + 12u;
                    var tmpR13_3 = ctx.R0;
                    var tmp8017FF24 = tmpR13_3;
                    ctx.R4 = Memory.Read32(tmp8017FF24, 1746495513u);
                    ctx.R5 = Memory.Read32(tmp8017FF24 + 4u, 1746495513u);
                    ctx.R7 = Memory.Read32(tmp8017FF24 + 8u, 1746495513u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FF24, 3);
                    ctx.R0 = tmpR13_3 + 12u;
                    var tmpR14_2 = ctx.R1;
                    var tmp8017FF4 = tmpR14_2;
                    Memory.Write32(tmp8017FF4, ctx.R4);
                    Memory.Write32(tmp8017FF4 + 4u, ctx.R5);
                    Memory.Write32(tmp8017FF4 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FF4, 3);
                    ctx.R1 = tmpR14_2 + 12u;
                    ctx.R1 = Loads.Word(ctx.R3, 7733366u);
                    ctx.R6 = 132u;
                    ctx.R6 = ctx.R6 << (int)(1 & 0x1F);
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R0 = ctx.R2;
                    var tmpR03_9 = ctx.R0;
                    var tmp8017FF20 = tmpR03_9;
                    ctx.R4 = Memory.Read32(tmp8017FF20, 3369126096u);
                    ctx.R5 = Memory.Read32(tmp8017FF20 + 4u, 3369126096u);
                    ctx.R7 = Memory.Read32(tmp8017FF20 + 8u, 3369126096u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FF20, 3);
                    ctx.R0 = tmpR03_9 + 12u;
                    var tmpR12_2 = ctx.R1;
                    var tmp8017FF2 = tmpR12_2;
                    Memory.Write32(tmp8017FF2, ctx.R4);
                    Memory.Write32(tmp8017FF2 + 4u, ctx.R5);
                    Memory.Write32(tmp8017FF2 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FF2, 3);
                    ctx.R1 = tmpR12_2 + 12u;
                    var tmpR13_4 = ctx.R0;
                    var tmp8017FF24_2 = tmpR13_4;
                    ctx.R4 = Memory.Read32(tmp8017FF24_2, 1746429976u);
                    ctx.R6 = Memory.Read32(tmp8017FF24_2 + 4u, 1746429976u);
                    ctx.R7 = Memory.Read32(tmp8017FF24_2 + 8u, 1746429976u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FF24_2, 3);
                    ctx.R0 = tmpR13_4 + 12u;
                    var tmpR16 = ctx.R1;
                    var tmp8017FF42_2 = tmpR16;
                    Memory.Write32(tmp8017FF42_2, ctx.R4);
                    Memory.Write32(tmp8017FF42_2 + 4u, ctx.R6);
                    Memory.Write32(tmp8017FF42_2 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8017FF42_2, 3);
                    ctx.R1 = tmpR16 + 12u;
                    // R0 takes the pointer plus 288 directly, and the source this time is R2,
                    // which advances by 24 during the copy.
                    ctx.R0 = Loads.Word(ctx.R3, 7143533u);
                    ctx.R5 = 144u;
                    ctx.R5 = ctx.R5 << (int)(1 & 0x1F);
                    ctx.R0 = ctx.R0 + ctx.R5;
                    var tmpR12_3 = ctx.R2;
                    var tmp801802E = tmpR12_3;
                    ctx.R1 = Memory.Read32(tmp801802E, 3396389488u);
                    ctx.R6 = Memory.Read32(tmp801802E + 4u, 3396389488u);
                    ctx.R7 = Memory.Read32(tmp801802E + 8u, 3396389488u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp801802E, 3);
                    ctx.R2 = tmpR12_3 + 12u;
                    var tmpR15_2 = ctx.R0;
                    var tmp8018030 = tmpR15_2;
                    Memory.Write32(tmp8018030, ctx.R1);
                    Memory.Write32(tmp8018030 + 4u, ctx.R6);
                    Memory.Write32(tmp8018030 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8018030, 3);
                    ctx.R0 = tmpR15_2 + 12u;
                    var tmpR12_4 = ctx.R2;
                    var tmp8018020 = tmpR12_4;
                    ctx.R4 = Memory.Read32(tmp8018020, 1746495513u);
                    ctx.R5 = Memory.Read32(tmp8018020 + 4u, 1746495513u);
                    ctx.R6 = Memory.Read32(tmp8018020 + 8u, 1746495513u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8018020, 3);
                    ctx.R2 = tmpR12_4 + 12u;
                    var tmpR13_5 = ctx.R0;
                    var tmp8018022 = tmpR13_5;
                    Memory.Write32(tmp8018022, ctx.R4);
                    Memory.Write32(tmp8018022 + 4u, ctx.R5);
                    Memory.Write32(tmp8018022 + 8u, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8018022, 3);
                    ctx.R0 = tmpR13_5 + 12u;
                    // Destination for the last copy: a loaded pointer plus 240, with flags. Its
                    // source, 135116800, is 72 bytes past 135116728.
                    ctx.R1 = Loads.Word(ctx.R3, 1208240132u);
                    var tmpR14_3 = ctx.R1;
                    var tmpR0_40 = 240u;
                    var tmpR1_93 = tmpR14_3 + tmpR0_40;
                    ctx.N = (int)tmpR1_93 < 0;
                    ctx.Z = tmpR1_93 == 0;
                    ctx.C = tmpR1_93 < tmpR14_3;
                    ctx.V = (int)((tmpR14_3 ^ tmpR1_93) & (tmpR0_40 ^ tmpR1_93)) < 0;
                    ctx.R1 = tmpR1_93;
                    ctx.R0 = 135116800u;
                    var tmpR03_10 = ctx.R0;
                    var tmp801806E = tmpR03_10;
                    ctx.R2 = Memory.Read32(tmp801806E, 3362834544u);
                    ctx.R3 = Memory.Read32(tmp801806E + 4u, 3362834544u);
                    ctx.R7 = Memory.Read32(tmp801806E + 8u, 3362834544u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp801806E, 3);
                    ctx.R0 = tmpR03_10 + 12u;
                    var tmpR14_4 = ctx.R1;
                    var tmp8018044 = tmpR14_4;
                    Memory.Write32(tmp8018044, ctx.R2);
                    Memory.Write32(tmp8018044 + 4u, ctx.R3);
                    Memory.Write32(tmp8018044 + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8018044, 3);
                    ctx.R1 = tmpR14_4 + 12u;
                    var tmpR12_5 = ctx.R0;
                    var tmp8018048 = tmpR12_5;
                    ctx.R4 = Memory.Read32(tmp8018048, 3761496115u);
                    ctx.R5 = Memory.Read32(tmp8018048 + 4u, 3761496115u);
                    ctx.R6 = Memory.Read32(tmp8018048 + 8u, 3761496115u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8018048, 3);
                    ctx.R0 = tmpR12_5 + 12u;
                    var tmpR13_6 = ctx.R1;
                    var tmp801804A = tmpR13_6;
                    Memory.Write32(tmp801804A, ctx.R4);
                    Memory.Write32(tmp801804A + 4u, ctx.R5);
                    Memory.Write32(tmp801804A + 8u, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp801804A, 3);
                    ctx.R1 = tmpR13_6 + 12u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                // Two targets share one body: they differ only in the destination offset and the
                // source address set up below, then run the same 24-byte copy.
                case 134316164u:
                case 134316188u:
                {
                    // For target 134316164, R1 becomes a loaded pointer plus 264 and the source is
                    // 135116824. For target 134316188, R1 becomes a loaded pointer plus 288 and
                    // the source is 135116776. Both additions set flags.
                    if (tmp8017F58 == 134316164u)
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 1, 2);
                        ctx.R0 = 33796620u;
                        ctx.R1 = Loads.Word(ctx.R0, 8323199u);
                        ctx.R7 = 132u;
                        ctx.R7 = ctx.R7 << (int)(1 & 0x1F);
                        var tmpR13_7 = ctx.R1;
                        var tmpR17_1 = ctx.R7;
                        var tmpR13_8 = tmpR13_7 + tmpR17_1;
                        ctx.N = (int)tmpR13_8 < 0;
                        ctx.Z = tmpR13_8 == 0;
                        ctx.C = tmpR13_8 < tmpR13_7;
                        ctx.V = (int)((tmpR13_7 ^ tmpR13_8) & (tmpR17_1 ^ tmpR13_8)) < 0;
                        ctx.R1 = tmpR13_8;
                        ctx.R0 = 135116824u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 1, 2);
                        ctx.R0 = 33796620u;
                        ctx.R1 = Loads.Word(ctx.R0, 4194368u);
                        ctx.R0 = 144u;
                        ctx.R0 = ctx.R0 << (int)(1 & 0x1F);
                        var tmpR14_5 = ctx.R1;
                        var tmpR17_2 = ctx.R0;
                        var tmpR14_6 = tmpR14_5 + tmpR17_2;
                        ctx.N = (int)tmpR14_6 < 0;
                        ctx.Z = tmpR14_6 == 0;
                        ctx.C = tmpR14_6 < tmpR14_5;
                        ctx.V = (int)((tmpR14_5 ^ tmpR14_6) & (tmpR17_2 ^ tmpR14_6)) < 0;
                        ctx.R1 = tmpR14_6;
                        ctx.R0 = 135116776u;
                    }
                    // The shared tail copies 24 bytes from R0 to R1 for whichever setup ran above.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 3, 1);
                    var tmpR03_11 = ctx.R0;
                    var tmp8018058 = tmpR03_11;
                    ctx.R2 = Memory.Read32(tmp8018058, 3370174688u);
                    ctx.R3 = Memory.Read32(tmp8018058 + 4u, 3370174688u);
                    ctx.R4 = Memory.Read32(tmp8018058 + 8u, 3370174688u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8018058, 3);
                    ctx.R0 = tmpR03_11 + 12u;
                    var tmpR14_7 = ctx.R1;
                    var tmp801805A = tmpR14_7;
                    Memory.Write32(tmp801805A, ctx.R2);
                    Memory.Write32(tmp801805A + 4u, ctx.R3);
                    Memory.Write32(tmp801805A + 8u, ctx.R4);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp801805A, 3);
                    ctx.R1 = tmpR14_7 + 12u;
                    var tmpR12_6 = ctx.R0;
                    var tmp801805C = tmpR12_6;
                    ctx.R5 = Memory.Read32(tmp801805C, 3759595542u);
                    ctx.R6 = Memory.Read32(tmp801805C + 4u, 3759595542u);
                    ctx.R7 = Memory.Read32(tmp801805C + 8u, 3759595542u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp801805C, 3);
                    ctx.R0 = tmpR12_6 + 12u;
                    var tmpR13_9 = ctx.R1;
                    var tmp801805E = tmpR13_9;
                    Memory.Write32(tmp801805E, ctx.R5);
                    Memory.Write32(tmp801805E + 4u, ctx.R6);
                    Memory.Write32(tmp801805E + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp801805E, 3);
                    ctx.R1 = tmpR13_9 + 12u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                // Reached both from table entries that match this value and from an out-of-range
                // selector. It copies the 24 bytes at 135116728 to successive 24-byte slots past a
                // loaded pointer.
                case 134316220u:
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 0, 2);
                    ctx.R0 = 33796620u;
                    // R12 keeps the base because R5, which reads through it, is overwritten by the
                    // copied words on every pass.
                    ctx.R12 = ctx.R0;
                    ctx.R4 = 135116728u;
                    // R3 is the byte offset of the current slot and R2 the pass counter.
                    ctx.R3 = 0u;
                    ctx.R2 = 3u;
                    while (true)
                    {
                        // Charges each pass and gives pending scheduler events a chance to run
                        // inside the loop.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R5 = ctx.R12;
                        ctx.R1 = Loads.Word(ctx.R5, 837825008u);
                        // The destination is the loaded pointer plus R3 plus 240. The pointer is
                        // reloaded on every pass.
                        ctx.R1 = ctx.R1 + ctx.R3;
                        ctx.R1 = ctx.R1 + 240u;
                        // The source is reset to 135116728 on every pass, so each slot receives
                        // the same 24 bytes.
                        ctx.R0 = ctx.R4;
                        var tmpR03_12 = ctx.R0;
                        var tmp8018056 = tmpR03_12;
                        ctx.R5 = Memory.Read32(tmp8018056, 3370174688u);
                        ctx.R6 = Memory.Read32(tmp8018056 + 4u, 3370174688u);
                        ctx.R7 = Memory.Read32(tmp8018056 + 8u, 3370174688u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8018056, 3);
                        ctx.R0 = tmpR03_12 + 12u;
                        var tmpR11 = ctx.R1;
                        var tmp8018058_2 = tmpR11;
                        Memory.Write32(tmp8018058_2, ctx.R5);
                        Memory.Write32(tmp8018058_2 + 4u, ctx.R6);
                        Memory.Write32(tmp8018058_2 + 8u, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp8018058_2, 3);
                        ctx.R1 = tmpR11 + 12u;
                        var tmpR13 = ctx.R0;
                        var tmp801805A_2 = tmpR13;
                        ctx.R5 = Memory.Read32(tmp801805A_2, 857223960u);
                        ctx.R6 = Memory.Read32(tmp801805A_2 + 4u, 857223960u);
                        ctx.R7 = Memory.Read32(tmp801805A_2 + 8u, 857223960u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp801805A_2, 3);
                        ctx.R0 = tmpR13 + 12u;
                        var tmpR15 = ctx.R1;
                        var tmp801805C_2 = tmpR15;
                        Memory.Write32(tmp801805C_2, ctx.R5);
                        Memory.Write32(tmp801805C_2 + 4u, ctx.R6);
                        Memory.Write32(tmp801805C_2 + 8u, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp801805C_2, 3);
                        ctx.R1 = tmpR15 + 12u;
                        // The offset advances one slot and the counter drops. Comparing with 0
                        // never sets V, so the loop exits only once R2 goes negative. Trace from
                        // 3: 2, 1 and 0 continue and -1 exits. That gives four passes writing at
                        // 240, 264, 288 and 312 past the pointer.
                        ctx.R3 = ctx.R3 + 24u;
                        ctx.R2 = ctx.R2 - 1u;
                        var tmpR15_2 = ctx.R2;
                        var tmpR17 = 0u;
                        var tmpR0_43 = tmpR15_2 - tmpR17;
                        ctx.N = (int)tmpR0_43 < 0;
                        ctx.Z = tmpR0_43 == 0;
                        ctx.C = tmpR15_2 >= tmpR17;
                        ctx.V = (int)((tmpR15_2 ^ tmpR17) & (tmpR15_2 ^ tmpR0_43)) < 0;
                        if (ctx.N != ctx.V)
                        {
                            break;
                        }
                        // Cost of the backward branch, charged only when another pass follows.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    break;
                }
                // Any table entry outside the five targets ends the routine with an exception.
                default:
                    throw Recomp.SwitchError("sub_8017F28", 134315846u, tmpR03);
            }
            // Every case that completes reaches this point, which charges the transition out of
            // the switch.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Same odd return value and resume check as the earlier calls.
            ctx.R14 = 134316261u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316260u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // R0 becomes a loaded pointer plus 240, and the add sets only C and V. Moving 1 into
            // R2 sets N and Z, both cleared. R1 and R2 are both 1 when ShowWindows runs.
            ctx.R0 = 33796620u;
            ctx.R0 = Loads.Word(ctx.R0, 553722113u);
            var tmpR03_13 = ctx.R0;
            var tmpR1_142 = 240u;
            var tmpR0_45 = tmpR03_13 + tmpR1_142;
            ctx.C = tmpR0_45 < tmpR03_13;
            ctx.V = (int)((tmpR03_13 ^ tmpR0_45) & (tmpR1_142 ^ tmpR0_45)) < 0;
            ctx.R0 = tmpR0_45;
            ctx.R1 = 1u;
            var tmpR11_4 = 1u;
            var tmpR0_44 = tmpR11_4;
            ctx.N = (int)tmpR0_44 < 0;
            ctx.Z = tmpR0_44 == 0;
            ctx.R2 = tmpR0_44;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316275u;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316274u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Epilogue: pops R4–R7 from the stack pointer and raises R13 by 16, then pops the
            // saved return address into R0 and raises R13 by 4. The 20 bytes match the prologue
            // push.
            var tmpR1 = ctx.R13;
            var tmp801807C = tmpR1;
            ctx.R4 = Memory.Read32(tmp801807C, 1191200512u);
            ctx.R5 = Memory.Read32(tmp801807C + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(tmp801807C + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(tmp801807C + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp801807C, 4);
            ctx.R13 = tmpR1 + 16u;
            var tmpR1_146 = ctx.R13;
            var tmp8018080 = tmpR1_146;
            ctx.R0 = Memory.Read32(tmp8018080, 2987176460u);
            ctx.R13 = tmpR1_146 + 4u;
            var tmpR02_2 = ctx.R0;
            // The jump cost depends on the target and on whether its bit 0 is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(tmpR02_2, (tmpR02_2 & 1u) != 0u);
            // When the popped address matches the caller's cleaned R14, a plain C# return hands
            // control back. Only a different address leads to the code below.
            if ((tmpR02_2 & ~1u) != targetLR)
            {
                // Unsigned subtraction makes this a single range test: a target from 134315818
                // through 134316287 throws JumpError, and anything below wraps to a large value
                // and fails the test.
                if ((tmpR02_2 & ~1u) - 134315818u < 470u)
                {
                    throw Recomp.JumpError("sub_8017F28", 134316278u, tmpR02_2);
                }
                // Any other mismatched target is handed to Recomp.IndirectJump with the raw popped
                // value, bit 0 included.
                Recomp.IndirectJump(ctx, tmpR02_2);
            }
        }
    }
}
