/*
 * Runs one step of a state-driven routine on the emulated registers and memory in ctx. A state
 * byte is read through a pointer kept at a fixed address, and when it is 42 or less it picks one
 * case through a table of code addresses. Each case sets register and stack arguments for calls
 * into other Funcs routines, and some cases also copy, clear or store fields in memory. Every step
 * adds its fetch cost to AGBModern.Scheduler.Cycles, and every call is followed by an unwinding
 * check that can leave the method at once. A prologue and a shared epilogue save and restore R4 to
 * R6 and the return address, and nested local functions hold tails that several cases share.
 */
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// All input and output go through ctx. R13 is used as a descending stack pointer and
            /// R14 holds the caller's return address on entry. After a normal return, R4 to R6 and
            /// R13 have their entry values again. R0 holds the popped return address, not the
            /// result of any routine called here, because the epilogue pops into R0. When an
            /// unwinding check fails, the method leaves without that epilogue, so the frame stays
            /// pushed.
            /// </summary>
            public static void UpdateThankYouMailText(RecompContext ctx)
            {
                // The caller's return address with bit 0 cleared. It is captured before the first
                // call setup overwrites R14. The epilogue compares the popped address with it to
                // choose between a plain C# return and an indirect jump.
                uint illegal_label = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                // Pending scheduler events are serviced only here, once on entry. Later cycle
                // charges in this method never trigger HandleEvents.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Pushes R4, R5, R6 and R14 as four words in ascending order starting at R13 - 16.
                // R4 is at the lowest address and the return address is at +12. This is the exact
                // layout the epilogue reads back, so the store order and the offsets must stay in
                // step with it.
                uint var_R13 = ctx.R13;
                uint _tmp16 = var_R13 - 16;
                uint _tmp = _tmp16;
                AGBModern.Memory.Write32(_tmp, ctx.R4);
                AGBModern.Memory.Write32(_tmp + 4, ctx.R5);
                AGBModern.Memory.Write32(_tmp + 8, ctx.R6);
                AGBModern.Memory.Write32(_tmp + 12, ctx.R14);
                // The four stores form one sequential burst. The cycle count is reduced by
                // whatever SequentialSaving reports for four words starting at _tmp.
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp, 4);
                // R13 moves down only after the stores, and by the same 16 bytes the stores used.
                ctx.R13 = var_R13 - 16;
                // Reserves 184 bytes of locals on top of the 16 pushed bytes, a 200-byte frame in
                // all. The routine later uses R13 + 0 to + 16 as stack arguments for calls, R13 +
                // 20 and R13 + 100 as buffers filled by StrncpyCustom with a count of 10, and R13
                // + 180 as a word passed by address.
                ctx.R13 = ctx.R13 - 184;
                // A fixed address. The word stored there is loaded as a pointer, and the byte at
                // that pointer is the state value that chooses the case.
                ctx.R1 = 33796804u;
                ctx.R0 = Loads.Word(ctx.R1, 470686734u);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 673851434u);
                // R6 keeps this fixed address for the rest of the routine, so the cases can reload
                // the pointer with Loads.Word(ctx.R6, ...). Only case 134394028 replaces R6, with
                // a stack buffer address, and it does not reload through R6 afterwards.
                ctx.R6 = ctx.R1;
                // var_R13 is reused here as the left operand of the comparison. From this point it
                // no longer holds the stack value.
                var_R13 = ctx.R0;
                uint _tmp17 = 42;
                uint _tmp14 = var_R13 - _tmp17;
                // The flags come from subtracting 42 from the state byte. C means no borrow, so C
                // is set when the byte is 42 or more. V uses the signed-overflow formula for
                // subtraction.
                ctx.N = unchecked((int)_tmp14) < 0;
                ctx.Z = _tmp14 == 0;
                ctx.C = var_R13 >= _tmp17;
                ctx.V = unchecked((int)((var_R13 ^ _tmp17) & (var_R13 ^ _tmp14))) < 0;
                // Not C, or Z, is the unsigned lower-or-same test, so bytes 0 to 42 enter the
                // table. Byte 42 gives Z and byte 0 gives no carry, so both enter. Byte 43 sets C
                // without Z and goes to the else branch, which only charges cycles before the
                // epilogue.
                if (!ctx.C || ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // The index times four plus the table base gives the address of the entry. For
                    // example, byte 3 becomes 12, so the word at base + 12 is loaded. Because the
                    // byte is at most 42, the offset stays between 0 and 168.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134392860u;
                    uint _tmp18 = ctx.R0;
                    uint _tmp19 = ctx.R1;
                    uint _tmp15 = _tmp18 + _tmp19;
                    ctx.N = unchecked((int)_tmp15) < 0;
                    ctx.Z = _tmp15 == 0;
                    ctx.C = _tmp15 < _tmp18;
                    ctx.V = unchecked((int)((_tmp18 ^ _tmp15) & (_tmp19 ^ _tmp15))) < 0;
                    ctx.R0 = _tmp15;
                    ctx.R0 = Loads.Word(ctx.R0, 2999235268u);
                    uint jumpTarget = ctx.R0;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The loaded entry is a code address. Bit 0 is cleared before matching, so
                    // every case label is an even address. A word that matches no label reaches
                    // the default and throws.
                    switch (jumpTarget & ~1u)
                    {
                    // Copies from offset 76 of the record GetLeaderMon1 returns into the stack
                    // buffer at R13 + 20, with a count of 10. It then formats that buffer with
                    // sprintfStatic into the area at pointer + 1076 and hands the result to
                    // ShowDialogue. The ordering matters: the buffer must be filled before
                    // sprintfStatic reads it through R2.
                    case 134393032u:
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Before each call, R14 is set to the resume address plus one. After the
                        // call, if Recomp.IsUnwinding is set and TryResumeAt with that even
                        // address fails, the method returns at once. In that case its frame is not
                        // popped and nothing after the call runs.
                        ctx.R14 = 134393037u;
                        Funcs.GetLeaderMon1(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393036u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // The StrncpyCustom arguments: R1 is the returned pointer plus 76 (the
                        // source), R0 is R13 + 20 (the destination) and R2 is 10 (the count). The
                        // add flags are written but N and Z are overwritten by the move of 10.
                        ctx.R1 = ctx.R0;
                        uint _tmp20 = ctx.R1;
                        uint _tmp21 = 76;
                        uint _tmp22 = _tmp20 + _tmp21;
                        ctx.C = _tmp22 < _tmp20;
                        ctx.V = unchecked((int)((_tmp20 ^ _tmp22) & (_tmp21 ^ _tmp22))) < 0;
                        ctx.R1 = _tmp22;
                        ctx.R0 = ctx.R13 + 20;
                        uint _tmp23 = 10;
                        ctx.N = unchecked((int)_tmp23) < 0;
                        ctx.Z = _tmp23 == 0;
                        ctx.R2 = _tmp23;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393049u;
                        Funcs.StrncpyCustom(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393048u)) return;
                        AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 2, 2, 2);
                        // The fixed address is loaded again into R5 rather than read from R6. The
                        // word it points to plus 1076 becomes the sprintfStatic destination, and
                        // R4 keeps 1076 for reuse after the call.
                        ctx.R5 = 33796804u;
                        ctx.R0 = Loads.Word(ctx.R5, 419436800u);
                        ctx.R4 = 1076;
                        uint _tmp24 = ctx.R0;
                        uint _tmp25 = ctx.R4;
                        uint _tmp26 = _tmp24 + _tmp25;
                        ctx.N = unchecked((int)_tmp26) < 0;
                        ctx.Z = _tmp26 == 0;
                        ctx.C = _tmp26 < _tmp24;
                        ctx.V = unchecked((int)((_tmp24 ^ _tmp26) & (_tmp25 ^ _tmp26))) < 0;
                        ctx.R0 = _tmp26;
                        ctx.R1 = 135131728u;
                        ctx.R2 = ctx.R13 + 20;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393065u;
                        Funcs.sprintfStatic(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393064u)) return;
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                        // After formatting, the pointer is reloaded. R4 becomes pointer + 1076,
                        // the formatted text, which is copied to R0. R2 becomes pointer + 1056
                        // (132 << 3), and R3 = 269. ShowDialogue adds R1 = 0 before calling
                        // CreateDialogueBoxAndPortrait.
                        ctx.R2 = Loads.Word(ctx.R5, 545529988u);
                        ctx.R4 = ctx.R2 + ctx.R4;
                        ctx.R0 = 132;
                        ctx.R0 = ctx.R0 << 3;
                        ctx.R2 = ctx.R2 + ctx.R0;
                        ctx.R3 = 269;
                        uint _tmp27 = ctx.R4;
                        uint _tmp28 = 0;
                        uint _tmp29 = _tmp27 + _tmp28;
                        ctx.C = _tmp29 < _tmp27;
                        ctx.V = unchecked((int)((_tmp27 ^ _tmp29) & (_tmp28 ^ _tmp29))) < 0;
                        ctx.R0 = _tmp29;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // A false result means the unwinding check inside the shared tail already
                        // gave up on this frame. The case returns immediately instead of breaking
                        // to the epilogue.
                        if (!ShowDialogue()) return;
                        break;
                    case 134393096u:
                        // Only R0 (a text address) and R3 (a table address) are set here.
                        // ShowMenuDialogueWithPortrait then writes the stack words and R1, and
                        // ShowMenuDialogueBox sets R2 = 7 and makes the call.
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                        ctx.R0 = 135131908u;
                        ctx.R3 = 135130720u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowMenuDialogueWithPortrait()) return;
                        break;
                    case 134393112u:
                        // Cases that go through ShowDialogueWithPortrait differ only in the text
                        // address in R0. The position and flag arguments R1 to R3 all come from
                        // the shared tail.
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135131952u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogueWithPortrait()) return;
                        break;
                    case 134393120u:
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393125u;
                        // sub_8030894 decides whether the window sequence below runs at all. The
                        // compare with 0 that follows only sets Z from its result.
                        Funcs.sub_8030894(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393124u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint _tmp30 = ctx.R0;
                        uint _tmp31 = 0;
                        uint _tmp32 = _tmp30 - _tmp31;
                        ctx.N = unchecked((int)_tmp32) < 0;
                        ctx.Z = _tmp32 == 0;
                        ctx.C = _tmp30 >= _tmp31;
                        ctx.V = unchecked((int)((_tmp30 ^ _tmp31) & (_tmp30 ^ _tmp32))) < 0;
                        // A zero result continues to the window calls. Any nonzero R0 takes the
                        // break in the else branch, which leaves the whole switch for the
                        // epilogue, not just this if.
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393135u;
                        // Three calls run in a fixed order: ResetUnusedInputStruct, then
                        // ShowWindows(0, 1, 1), then sub_80306A8(5, 0, 0, 6). Each gets its
                        // arguments fresh in R0 to R3, so no value carries over from the previous
                        // call.
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393134u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.R1 = 1;
                        uint _tmp33 = 1;
                        ctx.N = unchecked((int)_tmp33) < 0;
                        ctx.Z = _tmp33 == 0;
                        ctx.R2 = _tmp33;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393145u;
                        Funcs.ShowWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393144u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = 5;
                        ctx.R1 = 0;
                        ctx.R2 = 0;
                        uint _tmp34 = 6;
                        ctx.N = unchecked((int)_tmp34) < 0;
                        ctx.Z = _tmp34 == 0;
                        ctx.R3 = _tmp34;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393157u;
                        Funcs.sub_80306A8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393156u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134393158u:
                        // 215 << 2 = 860. RestoreSavedWindows gets the pointer plus 860, and R4
                        // keeps 860 so the SetMenuItems setup can add it again to a freshly loaded
                        // pointer.
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R6, 10748068u);
                        ctx.R4 = 215;
                        ctx.R4 = ctx.R4 << 2;
                        uint _tmp35 = ctx.R0;
                        uint _tmp36 = ctx.R4;
                        uint _tmp37 = _tmp35 + _tmp36;
                        ctx.N = unchecked((int)_tmp37) < 0;
                        ctx.Z = _tmp37 == 0;
                        ctx.C = _tmp37 < _tmp35;
                        ctx.V = unchecked((int)((_tmp35 ^ _tmp37) & (_tmp36 ^ _tmp37))) < 0;
                        ctx.R0 = _tmp37;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393171u;
                        Funcs.RestoreSavedWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393170u)) return;
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 4, 4, 3, 2);
                        // The pointer is reloaded after RestoreSavedWindows. R0 becomes pointer +
                        // 540 (135 << 2) and R1 becomes pointer + 860 (R4 from above). R5 keeps
                        // 540, because FinishMenuSetup adds R5 to the pointer again later.
                        ctx.R1 = Loads.Word(ctx.R6, 11337901u);
                        ctx.R5 = 135;
                        ctx.R5 = ctx.R5 << 2;
                        ctx.R0 = ctx.R1 + ctx.R5;
                        uint _tmp38 = ctx.R1;
                        uint _tmp39 = ctx.R4;
                        uint _tmp40 = _tmp38 + _tmp39;
                        ctx.C = _tmp40 < _tmp38;
                        ctx.V = unchecked((int)((_tmp38 ^ _tmp40) & (_tmp39 ^ _tmp40))) < 0;
                        ctx.R1 = _tmp40;
                        ctx.R3 = 135130464u;
                        ctx.R2 = 135130488u;
                        // Four stack arguments for SetMenuItems are written at R13 + 0 to + 12: a
                        // fixed address, then 1, then 0, then 0. Together with R2 = 3 and the
                        // table address in R3, these complete the call arguments.
                        AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                        ctx.R2 = 1;
                        AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R2);
                        ctx.R2 = 0;
                        AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R2);
                        AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R2);
                        uint _tmp41 = 3;
                        ctx.N = unchecked((int)_tmp41) < 0;
                        ctx.Z = _tmp41 == 0;
                        ctx.R2 = _tmp41;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393203u;
                        Funcs.SetMenuItems(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393202u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393207u;
                        // The call to sub_803092C takes whatever registers SetMenuItems left.
                        // FinishMenuSetup then relies on R5 still being 540 when it computes its
                        // R0.
                        Funcs.sub_803092C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393206u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!FinishMenuSetup()) return;
                        break;
                    case 134393216u:
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393221u;
                        // Proceeds only when sub_801D008 returns zero. A nonzero result breaks out
                        // to the epilogue.
                        Funcs.sub_801D008(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393220u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint _tmp42 = ctx.R0;
                        uint _tmp43 = 0;
                        uint _tmp44 = _tmp42 - _tmp43;
                        ctx.N = unchecked((int)_tmp44) < 0;
                        ctx.Z = _tmp44 == 0;
                        ctx.C = _tmp42 >= _tmp43;
                        ctx.V = unchecked((int)((_tmp42 ^ _tmp43) & (_tmp42 ^ _tmp44))) < 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393231u;
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393230u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.R1 = 1;
                        uint _tmp45 = 1;
                        ctx.N = unchecked((int)_tmp45) < 0;
                        ctx.Z = _tmp45 == 0;
                        ctx.R2 = _tmp45;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393241u;
                        Funcs.ShowWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393240u)) return;
                        // The word 131075 is stored at R13 + 180, inside this frame's locals, and
                        // its address is passed in R2. The callee can therefore read it for as
                        // long as this frame exists. The other arguments are R0 = 0, R1 = 1 and R3
                        // = 9.
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                        ctx.R2 = ctx.R13 + 180;
                        ctx.R0 = 131075;
                        AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                        ctx.R0 = 0;
                        ctx.R1 = 1;
                        uint _tmp46 = 9;
                        ctx.N = unchecked((int)_tmp46) < 0;
                        ctx.Z = _tmp46 == 0;
                        ctx.R3 = _tmp46;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393257u;
                        Funcs.sub_801C8C4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393256u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    // Repeats the steps of case 134393158 with a different table address in R3,
                    // and calls sub_801CCD8 in place of sub_803092C. Any change to the shared
                    // steps has to be made in both cases.
                    case 134393264u:
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R6, 10748068u);
                        ctx.R4 = 215;
                        ctx.R4 = ctx.R4 << 2;
                        uint _tmp47 = ctx.R0;
                        uint _tmp48 = ctx.R4;
                        uint _tmp49 = _tmp47 + _tmp48;
                        ctx.N = unchecked((int)_tmp49) < 0;
                        ctx.Z = _tmp49 == 0;
                        ctx.C = _tmp49 < _tmp47;
                        ctx.V = unchecked((int)((_tmp47 ^ _tmp49) & (_tmp48 ^ _tmp49))) < 0;
                        ctx.R0 = _tmp49;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393277u;
                        Funcs.RestoreSavedWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393276u)) return;
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 4, 4, 3, 2);
                        ctx.R1 = Loads.Word(ctx.R6, 11337901u);
                        ctx.R5 = 135;
                        ctx.R5 = ctx.R5 << 2;
                        ctx.R0 = ctx.R1 + ctx.R5;
                        uint _tmp50 = ctx.R1;
                        uint _tmp51 = ctx.R4;
                        uint _tmp52 = _tmp50 + _tmp51;
                        ctx.C = _tmp52 < _tmp50;
                        ctx.V = unchecked((int)((_tmp50 ^ _tmp52) & (_tmp51 ^ _tmp52))) < 0;
                        ctx.R1 = _tmp52;
                        ctx.R3 = 135130440u;
                        ctx.R2 = 135130488u;
                        AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                        ctx.R2 = 1;
                        AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R2);
                        ctx.R2 = 0;
                        AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R2);
                        AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R2);
                        uint _tmp53 = 3;
                        ctx.N = unchecked((int)_tmp53) < 0;
                        ctx.Z = _tmp53 == 0;
                        ctx.R2 = _tmp53;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393309u;
                        Funcs.SetMenuItems(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393308u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393313u;
                        Funcs.sub_801CCD8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393312u)) return;
                        if (!FinishMenuSetup()) return;
                        break;
                    case 134393336u:
                        // Clears the word at offset 68 of the block reached through R6's pointer,
                        // stops music, and passes the word at offset 64 to sub_8037B28, whose
                        // result goes back to offset 68. While offset 68 stays zero, the value at
                        // offset 64 chooses more work. Value 6 copies a 48-byte record and value 7
                        // clears two 48-byte areas; after either, sub_8037D64 runs. A later check
                        // may also call sub_80381F4 and sub_800D588. StartBGMusic runs at the end
                        // in every case.
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
                        ctx.R1 = Loads.Word(ctx.R6, 1682465864u);
                        uint _tmp54 = 0;
                        ctx.N = unchecked((int)_tmp54) < 0;
                        ctx.Z = _tmp54 == 0;
                        ctx.R0 = _tmp54;
                        // R0 = 0 is written to offset 68 before StopBGMResetSoundEffectCounters.
                        // The same word later receives the results of sub_8037B28, sub_8037D64 and
                        // sub_80381F4, and each later check re-reads it.
                        AGBModern.Memory.Write32(ctx.R1 + 68, ctx.R0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393347u;
                        Funcs.StopBGMResetSoundEffectCounters(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393346u)) return;
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                        // R0 is loaded through two levels: first the block pointer, then the word
                        // at its offset 64. That value is the argument to sub_8037B28.
                        ctx.R0 = Loads.Word(ctx.R6, 4027379724u);
                        ctx.R0 = Loads.Word(ctx.R0 + 64, 4270849679u);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393355u;
                        Funcs.sub_8037B28(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393354u)) return;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // The pointer is reloaded because the call may have clobbered R1. The
                        // result is stored at offset 68 before being tested, so the stored value
                        // and the tested value are the same.
                        ctx.R1 = Loads.Word(ctx.R6, 671098880u);
                        AGBModern.Memory.Write32(ctx.R1 + 68, ctx.R0);
                        uint _tmp55 = ctx.R0;
                        uint _tmp56 = 0;
                        uint _tmp57 = _tmp55 - _tmp56;
                        ctx.N = unchecked((int)_tmp57) < 0;
                        ctx.Z = _tmp57 == 0;
                        ctx.C = _tmp55 >= _tmp56;
                        ctx.V = unchecked((int)((_tmp55 ^ _tmp56) & (_tmp55 ^ _tmp57))) < 0;
                        // A nonzero sub_8037B28 result skips all mail handling. Only StartBGMusic
                        // runs after it.
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // Offset 64 is reloaded and compared first with 6 and then with 7.
                            // copyMail and clearMail record which compare matched, so that both
                            // paths can share the code after them. Any other value leaves both
                            // flags false, and the code goes straight to the offset-68 check.
                            ctx.R0 = Loads.Word(ctx.R1 + 64, 3489845250u);
                            uint _tmp58 = ctx.R0 - 6;
                            ctx.Z = _tmp58 == 0;
                            bool copyMail = ctx.Z;
                            bool clearMail = false;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint _tmp59 = ctx.R0 - 7;
                                ctx.Z = _tmp59 == 0;
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    clearMail = true;
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                            if (copyMail || clearMail)
                            {
                                if (copyMail)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                    // 220 << 1 = 440. MemoryFill8 gets R0 = block + 440, R1 = 0
                                    // and R2 = 48, zeroing the 48 bytes that the copy loop below
                                    // fills again. R4 keeps 440 for the destination and for the
                                    // later arguments.
                                    ctx.R4 = 220;
                                    ctx.R4 = ctx.R4 << 1;
                                    uint _tmp60 = ctx.R1;
                                    uint _tmp61 = ctx.R4;
                                    uint _tmp62 = _tmp60 + _tmp61;
                                    ctx.C = _tmp62 < _tmp60;
                                    ctx.V = unchecked((int)((_tmp60 ^ _tmp62) & (_tmp61 ^ _tmp62))) < 0;
                                    ctx.R0 = _tmp62;
                                    ctx.R1 = 0;
                                    uint _tmp63 = 48;
                                    ctx.N = unchecked((int)_tmp63) < 0;
                                    ctx.Z = _tmp63 == 0;
                                    ctx.R2 = _tmp63;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134393389u;
                                    Funcs.MemoryFill8(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393388u)) return;
                                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
                                    // R0 becomes the byte at pointer + 536 (134 << 2). It is
                                    // passed as the index to GetMailatIndex, which returns the
                                    // copy source in R0.
                                    ctx.R0 = Loads.Word(ctx.R6, 11337901u);
                                    ctx.R5 = 134;
                                    ctx.R5 = ctx.R5 << 2;
                                    uint _tmp64 = ctx.R0;
                                    uint _tmp65 = ctx.R5;
                                    uint _tmp66 = _tmp64 + _tmp65;
                                    ctx.N = unchecked((int)_tmp66) < 0;
                                    ctx.Z = _tmp66 == 0;
                                    ctx.C = _tmp66 < _tmp64;
                                    ctx.V = unchecked((int)((_tmp64 ^ _tmp66) & (_tmp65 ^ _tmp66))) < 0;
                                    ctx.R0 = _tmp66;
                                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 4193778167u);
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134393403u;
                                    Funcs.GetMailatIndex(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393402u)) return;
                                    AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(4, 0, 2, 9, 2);
                                    // R1 is the copy destination: the reloaded pointer plus 440,
                                    // taken from R4.
                                    ctx.R1 = Loads.Word(ctx.R6, 3358378028u);
                                    ctx.R1 = ctx.R1 + ctx.R4;
                                    // Copies 48 bytes as four chunks of three words. R0 and R1
                                    // advance by 12 on each pass, which matches the 48 bytes
                                    // zeroed above. Afterwards R0 and R1 point 48 bytes past their
                                    // starts, and R2, R3 and R5 hold the last chunk's words. The
                                    // key passed to the reads changes on the fourth chunk only.
                                    for (int chunk = 0; chunk < 4; chunk++)
                                    {
                                        uint readKey = chunk < 3 ? 3358378028u : 1748133938u;
                                        uint source = ctx.R0;
                                        ctx.R2 = AGBModern.Memory.Read32(source, readKey);
                                        ctx.R3 = AGBModern.Memory.Read32(source + 4, readKey);
                                        ctx.R5 = AGBModern.Memory.Read32(source + 8, readKey);
                                        // Each three-word read and each three-word write is
                                        // counted as its own sequential burst, so the saving is
                                        // subtracted twice per chunk.
                                        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                                        ctx.R0 = source + 12;
                                        uint destination = ctx.R1;
                                        AGBModern.Memory.Write32(destination, ctx.R2);
                                        AGBModern.Memory.Write32(destination + 4, ctx.R3);
                                        AGBModern.Memory.Write32(destination + 8, ctx.R5);
                                        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
                                        ctx.R1 = destination + 12;
                                    }
                                    // Sets the sub_8037D64 arguments. R0 is the word at offset 64,
                                    // R4 becomes block + 440 (copied to R1 further down), and R2
                                    // becomes block + 488 (244 << 1).
                                    ctx.R2 = Loads.Word(ctx.R6, 420747540u);
                                    ctx.R0 = Loads.Word(ctx.R2 + 64, 569647604u);
                                    ctx.R4 = ctx.R2 + ctx.R4;
                                    ctx.R1 = 244;
                                    ctx.R1 = ctx.R1 << 1;
                                    ctx.R2 = ctx.R2 + ctx.R1;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    // The value-7 branch zeroes both 48-byte areas, block + 440
                                    // and block + 488, with two MemoryFill8 calls. R5 keeps 488 so
                                    // it can be added again after the pointer is reloaded. The
                                    // branch then leaves the same three arguments as the copy
                                    // branch.
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                    ctx.R4 = 220;
                                    ctx.R4 = ctx.R4 << 1;
                                    uint _tmp67 = ctx.R1;
                                    uint _tmp68 = ctx.R4;
                                    uint _tmp69 = _tmp67 + _tmp68;
                                    ctx.C = _tmp69 < _tmp67;
                                    ctx.V = unchecked((int)((_tmp67 ^ _tmp69) & (_tmp68 ^ _tmp69))) < 0;
                                    ctx.R0 = _tmp69;
                                    ctx.R1 = 0;
                                    uint _tmp70 = 48;
                                    ctx.N = unchecked((int)_tmp70) < 0;
                                    ctx.Z = _tmp70 == 0;
                                    ctx.R2 = _tmp70;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134393451u;
                                    Funcs.MemoryFill8(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393450u)) return;
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                    ctx.R0 = Loads.Word(ctx.R6, 7143533u);
                                    ctx.R5 = 244;
                                    ctx.R5 = ctx.R5 << 1;
                                    uint _tmp71 = ctx.R0;
                                    uint _tmp72 = ctx.R5;
                                    uint _tmp73 = _tmp71 + _tmp72;
                                    ctx.C = _tmp73 < _tmp71;
                                    ctx.V = unchecked((int)((_tmp71 ^ _tmp73) & (_tmp72 ^ _tmp73))) < 0;
                                    ctx.R0 = _tmp73;
                                    ctx.R1 = 0;
                                    uint _tmp74 = 48;
                                    ctx.N = unchecked((int)_tmp74) < 0;
                                    ctx.Z = _tmp74 == 0;
                                    ctx.R2 = _tmp74;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134393467u;
                                    Funcs.MemoryFill8(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393466u)) return;
                                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                                    ctx.R2 = Loads.Word(ctx.R6, 420747540u);
                                    ctx.R0 = Loads.Word(ctx.R2 + 64, 424810834u);
                                    ctx.R4 = ctx.R2 + ctx.R4;
                                    ctx.R2 = ctx.R2 + ctx.R5;
                                }
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint _tmp75 = ctx.R4;
                                uint _tmp76 = 0;
                                uint _tmp77 = _tmp75 + _tmp76;
                                ctx.N = unchecked((int)_tmp77) < 0;
                                ctx.Z = _tmp77 == 0;
                                ctx.C = _tmp77 < _tmp75;
                                ctx.V = unchecked((int)((_tmp75 ^ _tmp77) & (_tmp76 ^ _tmp77))) < 0;
                                // R1 = R4 completes the shared call: sub_8037D64 gets the
                                // offset-64 value, block + 440 and block + 488, whichever branch
                                // ran.
                                ctx.R1 = _tmp77;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134393481u;
                                Funcs.sub_8037D64(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393480u)) return;
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                                ctx.R1 = Loads.Word(ctx.R6, 1276136464u);
                                // The result is stored at offset 68 again, so the check that
                                // follows sees it.
                                AGBModern.Memory.Write32(ctx.R1 + 68, ctx.R0);
                            }
                            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                            ctx.R4 = 33796804u;
                            // R4 now takes the fixed address and keeps it through the calls below.
                            // Offset 68 is re-read. A nonzero value goes straight to StartBGMusic.
                            // When neither mail branch ran, offset 68 still holds the zero from
                            // sub_8037B28, so this check passes.
                            ctx.R2 = Loads.Word(ctx.R4, 671098880u);
                            ctx.R0 = Loads.Word(ctx.R2 + 68, 3509047591u);
                            uint _tmp78 = ctx.R0;
                            uint _tmp79 = 0;
                            uint _tmp80 = _tmp78 - _tmp79;
                            ctx.N = unchecked((int)_tmp80) < 0;
                            ctx.Z = _tmp80 == 0;
                            ctx.C = _tmp78 >= _tmp79;
                            ctx.V = unchecked((int)((_tmp78 ^ _tmp79) & (_tmp78 ^ _tmp80))) < 0;
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Loads.Word(ctx.R2 + 64, 3626293284u);
                                uint _tmp81 = ctx.R0;
                                uint _tmp82 = 7;
                                uint _tmp83 = _tmp81 - _tmp82;
                                ctx.N = unchecked((int)_tmp83) < 0;
                                ctx.Z = _tmp83 == 0;
                                ctx.C = _tmp81 >= _tmp82;
                                ctx.V = unchecked((int)((_tmp81 ^ _tmp82) & (_tmp81 ^ _tmp83))) < 0;
                                // C and not Z is the unsigned higher test, so values above 7 skip.
                                // The next test skips values below 6, which leaves only 6 and 7 to
                                // reach sub_80381F4. For example, 5 passes this test but fails the
                                // next one, and 8 stops here.
                                if (ctx.C && !ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    uint _tmp84 = ctx.R0;
                                    uint _tmp85 = 6;
                                    uint _tmp86 = _tmp84 - _tmp85;
                                    ctx.N = unchecked((int)_tmp86) < 0;
                                    ctx.Z = _tmp86 == 0;
                                    ctx.C = _tmp84 >= _tmp85;
                                    ctx.V = unchecked((int)((_tmp84 ^ _tmp85) & (_tmp84 ^ _tmp86))) < 0;
                                    if (!ctx.C)
                                    {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        // Calls sub_80381F4 with R0 still set to the 6 or 7 from
                                        // offset 64, R1 = block + 440 and R2 = block + 488 (the
                                        // same areas as before). Its result is then stored at
                                        // offset 68.
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                                        ctx.R3 = 220;
                                        ctx.R3 = ctx.R3 << 1;
                                        ctx.R1 = ctx.R2 + ctx.R3;
                                        ctx.R5 = 244;
                                        ctx.R5 = ctx.R5 << 1;
                                        uint _tmp87 = ctx.R2;
                                        uint _tmp88 = ctx.R5;
                                        uint _tmp89 = _tmp87 + _tmp88;
                                        ctx.N = unchecked((int)_tmp89) < 0;
                                        ctx.Z = _tmp89 == 0;
                                        ctx.C = _tmp89 < _tmp87;
                                        ctx.V = unchecked((int)((_tmp87 ^ _tmp89) & (_tmp88 ^ _tmp89))) < 0;
                                        ctx.R2 = _tmp89;
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134393521u;
                                        Funcs.sub_80381F4(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393520u)) return;
                                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                                        ctx.R1 = Loads.Word(ctx.R4, 4158846946u);
                                        AGBModern.Memory.Write32(ctx.R1 + 68, ctx.R0);
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134393529u;
                                        Funcs.sub_800D588(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393528u)) return;
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        // Only the low byte of the sub_800D588 result is tested.
                                        // The shift left by 24 discards the other bits, so a
                                        // result of 256 counts as zero and takes the first branch.
                                        ctx.R0 = ctx.R0 << 24;
                                        uint _tmp90 = ctx.R0;
                                        ctx.Z = _tmp90 == 0;
                                        if (ctx.Z)
                                        {
                                            // In the zero case, R0 becomes the loaded word + 456
                                            // (228 << 1) and R1 becomes the same word + 1072 (134
                                            // << 3). The two values are read as source and
                                            // destination just below.
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                                            ctx.R0 = Loads.Word(ctx.R4, 15532269u);
                                            ctx.R5 = 134;
                                            ctx.R5 = ctx.R5 << 3;
                                            ctx.R1 = ctx.R0 + ctx.R5;
                                            ctx.R2 = 228;
                                            ctx.R2 = ctx.R2 << 1;
                                            uint _tmp94 = ctx.R0;
                                            uint _tmp95 = ctx.R2;
                                            uint _tmp96 = _tmp94 + _tmp95;
                                            ctx.N = unchecked((int)_tmp96) < 0;
                                            ctx.Z = _tmp96 == 0;
                                            ctx.C = _tmp96 < _tmp94;
                                            ctx.V = unchecked((int)((_tmp94 ^ _tmp96) & (_tmp95 ^ _tmp96))) < 0;
                                            ctx.R0 = _tmp96;
                                        }
                                        else
                                        {
                                            // In the nonzero case, the word is loaded with a
                                            // different key. R0 becomes that word + 504 (252 << 1)
                                            // and R1 becomes the same word + 1072.
                                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                            ctx.R0 = Loads.Word(ctx.R4, 13762770u);
                                            ctx.R2 = 134;
                                            ctx.R2 = ctx.R2 << 3;
                                            ctx.R1 = ctx.R0 + ctx.R2;
                                            ctx.R3 = 252;
                                            ctx.R3 = ctx.R3 << 1;
                                            uint _tmp91 = ctx.R0;
                                            uint _tmp92 = ctx.R3;
                                            uint _tmp93 = _tmp91 + _tmp92;
                                            ctx.N = unchecked((int)_tmp93) < 0;
                                            ctx.Z = _tmp93 == 0;
                                            ctx.C = _tmp93 < _tmp91;
                                            ctx.V = unchecked((int)((_tmp91 ^ _tmp93) & (_tmp92 ^ _tmp93))) < 0;
                                            ctx.R0 = _tmp93;
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                                        // Both branches leave the source in R0 and the destination
                                        // in R1. The word read from the chosen offset is written
                                        // at + 1072.
                                        ctx.R0 = Loads.Word(ctx.R0, 4159109094u);
                                        AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                                    }
                                }
                            }
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393579u;
                        // StartBGMusic runs on every path through this case, including the early
                        // exits at the offset-68 and range checks. This is why those exits skip to
                        // here rather than breaking.
                        Funcs.StartBGMusic(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393578u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134393580u:
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135132032u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogueWithPortrait()) return;
                        break;
                    case 134393588u:
                        // Calls RestoreSavedWindows on pointer + 956 (239 << 2), then
                        // ResetUnusedInputStruct and ShowWindows(0, 1, 1). It ends with
                        // NamingScreen_Init, with R0 = 4 and R1 = the reloaded pointer plus 8.
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R6, 11337901u);
                        ctx.R5 = 239;
                        ctx.R5 = ctx.R5 << 2;
                        uint _tmp97 = ctx.R0;
                        uint _tmp98 = ctx.R5;
                        uint _tmp99 = _tmp97 + _tmp98;
                        ctx.N = unchecked((int)_tmp99) < 0;
                        ctx.Z = _tmp99 == 0;
                        ctx.C = _tmp99 < _tmp97;
                        ctx.V = unchecked((int)((_tmp97 ^ _tmp99) & (_tmp98 ^ _tmp99))) < 0;
                        ctx.R0 = _tmp99;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393601u;
                        Funcs.RestoreSavedWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393600u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393605u;
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393604u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.R1 = 1;
                        uint _tmp100 = 1;
                        ctx.N = unchecked((int)_tmp100) < 0;
                        ctx.Z = _tmp100 == 0;
                        ctx.R2 = _tmp100;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393615u;
                        Funcs.ShowWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393614u)) return;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Loads.Word(ctx.R6, 537141252u);
                        uint _tmp101 = ctx.R1;
                        uint _tmp102 = 8;
                        uint _tmp103 = _tmp101 + _tmp102;
                        ctx.C = _tmp103 < _tmp101;
                        ctx.V = unchecked((int)((_tmp101 ^ _tmp103) & (_tmp102 ^ _tmp103))) < 0;
                        ctx.R1 = _tmp103;
                        uint _tmp104 = 4;
                        ctx.N = unchecked((int)_tmp104) < 0;
                        ctx.Z = _tmp104 == 0;
                        ctx.R0 = _tmp104;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393625u;
                        Funcs.NamingScreen_Init(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393624u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134393626u:
                        // Uses the same window steps as case 134393588 on pointer + 956. It ends
                        // with sub_8031D70, where R0 is the byte at pointer + 536 (134 << 2) and
                        // R1 = 0.
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R6, 8978569u);
                        ctx.R1 = 239;
                        ctx.R1 = ctx.R1 << 2;
                        uint _tmp105 = ctx.R0;
                        uint _tmp106 = ctx.R1;
                        uint _tmp107 = _tmp105 + _tmp106;
                        ctx.N = unchecked((int)_tmp107) < 0;
                        ctx.Z = _tmp107 == 0;
                        ctx.C = _tmp107 < _tmp105;
                        ctx.V = unchecked((int)((_tmp105 ^ _tmp107) & (_tmp106 ^ _tmp107))) < 0;
                        ctx.R0 = _tmp107;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393639u;
                        Funcs.RestoreSavedWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393638u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393643u;
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393642u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.R1 = 1;
                        uint _tmp108 = 1;
                        ctx.N = unchecked((int)_tmp108) < 0;
                        ctx.Z = _tmp108 == 0;
                        ctx.R2 = _tmp108;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393653u;
                        Funcs.ShowWindows(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393652u)) return;
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                        ctx.R0 = Loads.Word(ctx.R6, 9568402u);
                        ctx.R2 = 134;
                        ctx.R2 = ctx.R2 << 2;
                        uint _tmp109 = ctx.R0;
                        uint _tmp110 = ctx.R2;
                        uint _tmp111 = _tmp109 + _tmp110;
                        ctx.C = _tmp111 < _tmp109;
                        ctx.V = unchecked((int)((_tmp109 ^ _tmp111) & (_tmp110 ^ _tmp111))) < 0;
                        ctx.R0 = _tmp111;
                        // Only a byte is read, so R0 is 0 to 255 when sub_8031D70 is called.
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 4026986502u);
                        uint _tmp112 = 0;
                        ctx.N = unchecked((int)_tmp112) < 0;
                        ctx.Z = _tmp112 == 0;
                        ctx.R1 = _tmp112;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393669u;
                        Funcs.sub_8031D70(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393668u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134393670u:
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135132084u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogueWithPortrait()) return;
                        break;
                    case 134393680u:
                        // R0 is a text address and R2 is pointer + 1056.
                        // ShowDialogueWithDefaultFlags then adds R3 = 269 and ShowDialogue adds R1
                        // = 0.
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135132184u;
                        ctx.R2 = Loads.Word(ctx.R6, 15532269u);
                        ctx.R5 = 132;
                        ctx.R5 = ctx.R5 << 3;
                        uint _tmp113 = ctx.R2;
                        uint _tmp114 = ctx.R5;
                        uint _tmp115 = _tmp113 + _tmp114;
                        ctx.C = _tmp115 < _tmp113;
                        ctx.V = unchecked((int)((_tmp113 ^ _tmp115) & (_tmp114 ^ _tmp115))) < 0;
                        ctx.R2 = _tmp115;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogueWithDefaultFlags()) return;
                        break;
                    case 134393696u:
                        // The same shape as case 134393680, but the pointer is read with a
                        // different load key and R0 holds a different text address. Case 134394128
                        // uses the same text address and load as this case.
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135132236u;
                        ctx.R2 = Loads.Word(ctx.R6, 13172937u);
                        ctx.R1 = 132;
                        ctx.R1 = ctx.R1 << 3;
                        uint _tmp116 = ctx.R2;
                        uint _tmp117 = ctx.R1;
                        uint _tmp118 = _tmp116 + _tmp117;
                        ctx.C = _tmp118 < _tmp116;
                        ctx.V = unchecked((int)((_tmp116 ^ _tmp118) & (_tmp117 ^ _tmp118))) < 0;
                        ctx.R2 = _tmp118;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogueWithDefaultFlags()) return;
                        break;
                    case 134393712u:
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135132268u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogueWithPortrait()) return;
                        break;
                    case 134393720u:
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                        // R0 is the word at pointer + 1332 and decides whether a dialogue is
                        // shown. The values 3, 5 and 6 show it. The value 4, values below 3 and
                        // values above 6 leave the switch. The later compares are signed, so a
                        // word with its top bit set counts as negative and also leaves.
                        ctx.R0 = Loads.Word(ctx.R6, 423631168u);
                        ctx.R5 = 1332;
                        ctx.R0 = ctx.R0 + ctx.R5;
                        ctx.R0 = Loads.Word(ctx.R0, 3506491648u);
                        uint _tmp119 = ctx.R0;
                        uint _tmp120 = 4;
                        uint _tmp121 = _tmp119 - _tmp120;
                        ctx.N = unchecked((int)_tmp121) < 0;
                        ctx.Z = _tmp121 == 0;
                        ctx.C = _tmp119 >= _tmp120;
                        ctx.V = unchecked((int)((_tmp119 ^ _tmp120) & (_tmp119 ^ _tmp121))) < 0;
                        // A value equal to 4 exits at once through the break in the else branch.
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint _tmp122 = ctx.R0;
                        uint _tmp123 = 4;
                        uint _tmp124 = _tmp122 - _tmp123;
                        ctx.N = unchecked((int)_tmp124) < 0;
                        ctx.Z = _tmp124 == 0;
                        ctx.V = unchecked((int)((_tmp122 ^ _tmp123) & (_tmp122 ^ _tmp124))) < 0;
                        // Not Z with N equal to V is signed greater-than after subtracting 4. Such
                        // values continue only if they are not above 6, that is Z or N different
                        // from V after subtracting 6. For example, 5 and 6 continue while 7
                        // leaves.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint _tmp125 = ctx.R0;
                            uint _tmp126 = 6;
                            uint _tmp127 = _tmp125 - _tmp126;
                            ctx.N = unchecked((int)_tmp127) < 0;
                            ctx.Z = _tmp127 == 0;
                            ctx.C = _tmp125 >= _tmp126;
                            ctx.V = unchecked((int)((_tmp125 ^ _tmp126) & (_tmp125 ^ _tmp127))) < 0;
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        }
                        else
                        {
                            // Values below 4 continue only when they equal 3. For example, 2 and
                            // -1 break out here.
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint _tmp128 = ctx.R0;
                            uint _tmp129 = 3;
                            uint _tmp130 = _tmp128 - _tmp129;
                            ctx.N = unchecked((int)_tmp130) < 0;
                            ctx.Z = _tmp130 == 0;
                            ctx.C = _tmp128 >= _tmp129;
                            ctx.V = unchecked((int)((_tmp128 ^ _tmp129) & (_tmp128 ^ _tmp130))) < 0;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        }
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // The dialogue reached by the values 3, 5 and 6 gets its own text address
                        // and R2 = pointer + 1056.
                        ctx.R0 = 135132404u;
                        ctx.R2 = Loads.Word(ctx.R6, 13172937u);
                        ctx.R1 = 132;
                        ctx.R1 = ctx.R1 << 3;
                        uint _tmp131 = ctx.R2;
                        uint _tmp132 = ctx.R1;
                        uint _tmp133 = _tmp131 + _tmp132;
                        ctx.C = _tmp133 < _tmp131;
                        ctx.V = unchecked((int)((_tmp131 ^ _tmp133) & (_tmp132 ^ _tmp133))) < 0;
                        ctx.R2 = _tmp133;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogueWithDefaultFlags()) return;
                        break;
                    case 134393772u:
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // R4 = 304 (152 << 1) serves twice: as the GetMonSpecies argument, and as
                        // the halfword stored later at pointer + 1360.
                        ctx.R4 = 152;
                        ctx.R4 = ctx.R4 << 1;
                        uint _tmp134 = ctx.R4;
                        uint _tmp135 = 0;
                        uint _tmp136 = _tmp134 + _tmp135;
                        ctx.N = unchecked((int)_tmp136) < 0;
                        ctx.Z = _tmp136 == 0;
                        ctx.C = _tmp136 < _tmp134;
                        ctx.V = unchecked((int)((_tmp134 ^ _tmp136) & (_tmp135 ^ _tmp136))) < 0;
                        ctx.R0 = _tmp136;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393783u;
                        Funcs.GetMonSpecies(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393782u)) return;
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
                        // strcpy gets R0 = pointer + 1340 and R1 = the value GetMonSpecies
                        // returned. R5 holds the fixed address for the reloads after the call.
                        ctx.R1 = ctx.R0;
                        ctx.R5 = 33796804u;
                        ctx.R0 = Loads.Word(ctx.R5, 411048064u);
                        ctx.R2 = 1340;
                        uint _tmp137 = ctx.R0;
                        uint _tmp138 = ctx.R2;
                        uint _tmp139 = _tmp137 + _tmp138;
                        ctx.N = unchecked((int)_tmp139) < 0;
                        ctx.Z = _tmp139 == 0;
                        ctx.C = _tmp139 < _tmp137;
                        ctx.V = unchecked((int)((_tmp137 ^ _tmp139) & (_tmp138 ^ _tmp139))) < 0;
                        ctx.R0 = _tmp139;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393797u;
                        Funcs.strcpy(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393796u)) return;
                        AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 4, 5, 2, 2);
                        // Stores into the block: the halfword 304 from R4 at + 1360 (170 << 3) and
                        // the byte 2 at + 1362. A zero word goes at + 1364, with R3 = 1360 + 4
                        // added to a second loaded pointer.
                        ctx.R1 = Loads.Word(ctx.R5, 14352603u);
                        ctx.R3 = 170;
                        ctx.R3 = ctx.R3 << 3;
                        ctx.R0 = ctx.R1 + ctx.R3;
                        ctx.R2 = 0;
                        AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R4);
                        ctx.R0 = 1362;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = 2;
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R5, 415307969u);
                        ctx.R3 = ctx.R3 + 4;
                        ctx.R1 = ctx.R0 + ctx.R3;
                        AGBModern.Memory.Write32(ctx.R1, ctx.R2);
                        // GetMailIndex gets R0 = 6 and R1 = the word at pointer + 1072 (134 << 3).
                        ctx.R1 = 134;
                        ctx.R1 = ctx.R1 << 3;
                        uint _tmp140 = ctx.R0;
                        uint _tmp141 = ctx.R1;
                        uint _tmp142 = _tmp140 + _tmp141;
                        ctx.C = _tmp142 < _tmp140;
                        ctx.V = unchecked((int)((_tmp140 ^ _tmp142) & (_tmp141 ^ _tmp142))) < 0;
                        ctx.R0 = _tmp142;
                        ctx.R1 = Loads.Word(ctx.R0, 4033540202u);
                        uint _tmp143 = 6;
                        ctx.N = unchecked((int)_tmp143) < 0;
                        ctx.Z = _tmp143 == 0;
                        ctx.R0 = _tmp143;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393839u;
                        Funcs.GetMailIndex(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393838u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // The GetMailIndex result is cut to its low byte by shifting left and then
                        // right by 24. For example, 262 becomes 6 before GetMailatIndex receives
                        // it.
                        ctx.R0 = ctx.R0 << 24;
                        uint _tmp144 = ctx.R0 >> 24;
                        ctx.N = unchecked((int)_tmp144) < 0;
                        ctx.Z = _tmp144 == 0;
                        // C takes bit 23 of the shifted value, which is the last bit shifted out
                        // by a right shift of 24.
                        ctx.C = (ctx.R0 & 0x800000u) != 0;
                        ctx.R0 = _tmp144;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393847u;
                        Funcs.GetMailatIndex(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393846u)) return;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // R2 keeps the GetMailatIndex result for the call further down. The byte
                        // at its offset 34 chooses the branch. Both branches end by writing at
                        // pointer + 1368 (171 << 3): the zero branch writes an explicit 0, and the
                        // other writes the byte still in R1.
                        ctx.R2 = ctx.R0;
                        ctx.R0 = ctx.R0 + 34;
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 3490435083u);
                        uint _tmp145 = ctx.R1;
                        ctx.Z = _tmp145 == 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R5, 15532269u);
                            ctx.R5 = 171;
                            ctx.R5 = ctx.R5 << 3;
                            ctx.R0 = ctx.R0 + ctx.R5;
                            ctx.R1 = 0;
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R5, 14352603u);
                            ctx.R3 = 171;
                            ctx.R3 = ctx.R3 << 3;
                            ctx.R0 = ctx.R0 + ctx.R3;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 4, 2, 3, 0);
                        // The byte write uses whichever R0 and R1 the branch left, so one store
                        // serves both branches.
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R4 = 33796804u;
                        ctx.R0 = Loads.Word(ctx.R4, 406853696u);
                        ctx.R1 = 1371;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R5 = 0;
                        // Byte 1 goes to + 1371. R5 is zeroed first so the three byte clears after
                        // the next call can use it.
                        ctx.R1 = 1;
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                        uint _tmp146 = ctx.R2;
                        uint _tmp147 = 4;
                        uint _tmp148 = _tmp146 + _tmp147;
                        ctx.C = _tmp148 < _tmp146;
                        ctx.V = unchecked((int)((_tmp146 ^ _tmp148) & (_tmp147 ^ _tmp148))) < 0;
                        // GetDungeonTeamRankPts gets R0 = the GetMailatIndex result + 4 and R1 =
                        // 0. Its result is stored as a word at pointer + 1376 (172 << 3).
                        ctx.R0 = _tmp148;
                        uint _tmp149 = 0;
                        ctx.N = unchecked((int)_tmp149) < 0;
                        ctx.Z = _tmp149 == 0;
                        ctx.R1 = _tmp149;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393915u;
                        Funcs.GetDungeonTeamRankPts(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393914u)) return;
                        AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(9, 7, 5, 6, 1);
                        ctx.R1 = Loads.Word(ctx.R4, 14352603u);
                        ctx.R3 = 172;
                        ctx.R3 = ctx.R3 << 3;
                        ctx.R2 = ctx.R1 + ctx.R3;
                        AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                        // The bytes at + 1369, + 1370 and + 1372 are cleared with R5 = 0. Each
                        // goes through a freshly loaded pointer, and the loads use different keys.
                        ctx.R0 = 1369;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R5);
                        ctx.R0 = Loads.Word(ctx.R4, 406853696u);
                        ctx.R1 = 1370;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R5);
                        ctx.R0 = Loads.Word(ctx.R4, 411048064u);
                        ctx.R2 = 1372;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R5);
                        ctx.R0 = Loads.Word(ctx.R4, 415242432u);
                        // 1376 - 36 = 1340. MR_Create gets R0 = pointer + 1340, the same offset
                        // strcpy wrote to above, and R1 = 0.
                        ctx.R3 = ctx.R3 - 36;
                        uint _tmp150 = ctx.R0;
                        uint _tmp151 = ctx.R3;
                        uint _tmp152 = _tmp150 + _tmp151;
                        ctx.C = _tmp152 < _tmp150;
                        ctx.V = unchecked((int)((_tmp150 ^ _tmp152) & (_tmp151 ^ _tmp152))) < 0;
                        ctx.R0 = _tmp152;
                        uint _tmp153 = 0;
                        ctx.N = unchecked((int)_tmp153) < 0;
                        ctx.Z = _tmp153 == 0;
                        ctx.R1 = _tmp153;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393959u;
                        Funcs.MR_Create(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393958u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134393980u:
                        // Calls nullsub_23 with R0 = 0, then calls CreateDialogueBoxAndPortrait
                        // directly. It passes a text address with R1, R2 and R3 all zero, instead
                        // of the R2 and R3 the ShowDialogue tails would set.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint _tmp154 = 0;
                        ctx.N = unchecked((int)_tmp154) < 0;
                        ctx.Z = _tmp154 == 0;
                        ctx.R0 = _tmp154;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393987u;
                        Funcs.nullsub_23(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393986u)) return;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                        ctx.R0 = 135132484u;
                        ctx.R1 = 0;
                        ctx.R2 = 0;
                        uint _tmp155 = 0;
                        ctx.N = unchecked((int)_tmp155) < 0;
                        ctx.Z = _tmp155 == 0;
                        ctx.R3 = _tmp155;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134393999u;
                        Funcs.CreateDialogueBoxAndPortrait(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393998u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134394004u:
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135132564u;
                        ctx.R2 = Loads.Word(ctx.R6, 15532269u);
                        ctx.R5 = 132;
                        ctx.R5 = ctx.R5 << 3;
                        uint _tmp156 = ctx.R2;
                        uint _tmp157 = ctx.R5;
                        uint _tmp158 = _tmp156 + _tmp157;
                        ctx.C = _tmp158 < _tmp156;
                        ctx.V = unchecked((int)((_tmp156 ^ _tmp158) & (_tmp157 ^ _tmp158))) < 0;
                        ctx.R2 = _tmp158;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogueWithDefaultFlags()) return;
                        break;
                    case 134394020u:
                        // ShowMenuDialogueWithDefaultItems supplies a fixed table address in R3.
                        // Only the text address is set here; case 134394276 uses the same tail.
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135132644u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowMenuDialogueWithDefaultItems()) return;
                        break;
                    case 134394028u:
                        // Follows case 134393032, except that the name buffer is at R13 + 100 and
                        // the format text differs. R6 is reused to hold the buffer address, so
                        // from here on R6 no longer holds the fixed address.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134394033u;
                        Funcs.GetLeaderMon1(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134394032u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        ctx.R1 = ctx.R0;
                        ctx.R6 = ctx.R13 + 100;
                        ctx.R1 = ctx.R1 + 76;
                        uint _tmp159 = ctx.R6;
                        uint _tmp160 = 0;
                        uint _tmp161 = _tmp159 + _tmp160;
                        ctx.C = _tmp161 < _tmp159;
                        ctx.V = unchecked((int)((_tmp159 ^ _tmp161) & (_tmp160 ^ _tmp161))) < 0;
                        ctx.R0 = _tmp161;
                        uint _tmp162 = 10;
                        ctx.N = unchecked((int)_tmp162) < 0;
                        ctx.Z = _tmp162 == 0;
                        ctx.R2 = _tmp162;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134394047u;
                        Funcs.StrncpyCustom(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134394046u)) return;
                        AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 2, 2, 2);
                        ctx.R5 = 33796804u;
                        ctx.R0 = Loads.Word(ctx.R5, 419436800u);
                        ctx.R4 = 1076;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 135132732u;
                        // R2 is the buffer at R13 + 100, passed as the sprintfStatic argument
                        // after the format address in R1. The destination is pointer + 1076, the
                        // same as case 134393032.
                        uint _tmp163 = ctx.R6;
                        uint _tmp164 = 0;
                        uint _tmp165 = _tmp163 + _tmp164;
                        ctx.N = unchecked((int)_tmp165) < 0;
                        ctx.Z = _tmp165 == 0;
                        ctx.C = _tmp165 < _tmp163;
                        ctx.V = unchecked((int)((_tmp163 ^ _tmp165) & (_tmp164 ^ _tmp165))) < 0;
                        ctx.R2 = _tmp165;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134394063u;
                        Funcs.sprintfStatic(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134394062u)) return;
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                        // As in case 134393032, R0 becomes pointer + 1076, R2 becomes pointer +
                        // 1056 and R3 = 269 before ShowDialogue. The pointer is loaded here with a
                        // different key.
                        ctx.R2 = Loads.Word(ctx.R5, 595862404u);
                        ctx.R4 = ctx.R2 + ctx.R4;
                        ctx.R3 = 132;
                        ctx.R3 = ctx.R3 << 3;
                        ctx.R2 = ctx.R2 + ctx.R3;
                        ctx.R3 = 269;
                        uint _tmp166 = ctx.R4;
                        uint _tmp167 = 0;
                        uint _tmp168 = _tmp166 + _tmp167;
                        ctx.C = _tmp168 < _tmp166;
                        ctx.V = unchecked((int)((_tmp166 ^ _tmp168) & (_tmp167 ^ _tmp168))) < 0;
                        ctx.R0 = _tmp168;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogue()) return;
                        break;
                    case 134394096u:
                        // Writes the first three stack words (0, 4, 0) and sets R1 = pointer +
                        // 1056 here. It then enters ShowMenuDialogueBox directly, which writes R1
                        // at + 12 and 12 at + 16 and calls with R2 = 7.
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 4, 3, 3, 1);
                        ctx.R0 = 135132820u;
                        ctx.R3 = 135130852u;
                        ctx.R2 = 0;
                        AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                        ctx.R1 = 4;
                        AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                        AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R2);
                        ctx.R1 = Loads.Word(ctx.R6, 15532269u);
                        ctx.R5 = 132;
                        ctx.R5 = ctx.R5 << 3;
                        uint _tmp169 = ctx.R1;
                        uint _tmp170 = ctx.R5;
                        uint _tmp171 = _tmp169 + _tmp170;
                        ctx.C = _tmp171 < _tmp169;
                        ctx.V = unchecked((int)((_tmp169 ^ _tmp171) & (_tmp170 ^ _tmp171))) < 0;
                        ctx.R1 = _tmp171;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowMenuDialogueBox()) return;
                        break;
                    case 134394128u:
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135132236u;
                        ctx.R2 = Loads.Word(ctx.R6, 13172937u);
                        ctx.R1 = 132;
                        ctx.R1 = ctx.R1 << 3;
                        uint _tmp172 = ctx.R2;
                        uint _tmp173 = ctx.R1;
                        uint _tmp174 = _tmp172 + _tmp173;
                        ctx.C = _tmp174 < _tmp172;
                        ctx.V = unchecked((int)((_tmp172 ^ _tmp174) & (_tmp173 ^ _tmp174))) < 0;
                        ctx.R2 = _tmp174;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogueWithDefaultFlags()) return;
                        break;
                    case 134394144u:
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135132912u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogueWithPortrait()) return;
                        break;
                    case 134394152u:
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135132944u;
                        ctx.R2 = Loads.Word(ctx.R6, 15532269u);
                        ctx.R5 = 132;
                        ctx.R5 = ctx.R5 << 3;
                        uint _tmp175 = ctx.R2;
                        uint _tmp176 = ctx.R5;
                        uint _tmp177 = _tmp175 + _tmp176;
                        ctx.C = _tmp177 < _tmp175;
                        ctx.V = unchecked((int)((_tmp175 ^ _tmp177) & (_tmp176 ^ _tmp177))) < 0;
                        ctx.R2 = _tmp177;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogueWithDefaultFlags()) return;
                        break;
                    case 134394168u:
                        // Calls CreateMenuDialogueBoxAndPortrait directly with five stack words:
                        // 0, 4, 0, pointer + 1056 and 12. R1 and R2 are both 0. These match what
                        // ShowMenuDialogueBox would pass, except that R2 there is 7.
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 6, 5, 3, 1);
                        ctx.R0 = 135132988u;
                        ctx.R3 = 135130812u;
                        ctx.R2 = 0;
                        AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                        ctx.R1 = 4;
                        AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                        AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R2);
                        ctx.R1 = Loads.Word(ctx.R6, 13762770u);
                        ctx.R2 = 132;
                        ctx.R2 = ctx.R2 << 3;
                        uint _tmp178 = ctx.R1;
                        uint _tmp179 = ctx.R2;
                        uint _tmp180 = _tmp178 + _tmp179;
                        ctx.C = _tmp180 < _tmp178;
                        ctx.V = unchecked((int)((_tmp178 ^ _tmp180) & (_tmp179 ^ _tmp180))) < 0;
                        ctx.R1 = _tmp180;
                        AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R1);
                        ctx.R1 = 12;
                        AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R1);
                        ctx.R1 = 0;
                        uint _tmp181 = 0;
                        ctx.N = unchecked((int)_tmp181) < 0;
                        ctx.Z = _tmp181 == 0;
                        ctx.R2 = _tmp181;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134394205u;
                        Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134394204u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134394216u:
                        // The same layout as case 134394168, with a different pointer load and
                        // text. R2 keeps the 0 set before the stack writes, because nothing
                        // changes it afterwards.
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 6, 5, 3, 1);
                        ctx.R0 = 135133052u;
                        ctx.R3 = 135130748u;
                        ctx.R2 = 0;
                        AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                        ctx.R1 = 4;
                        AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                        AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R2);
                        ctx.R1 = Loads.Word(ctx.R6, 15532269u);
                        ctx.R5 = 132;
                        ctx.R5 = ctx.R5 << 3;
                        uint _tmp182 = ctx.R1;
                        uint _tmp183 = ctx.R5;
                        uint _tmp184 = _tmp182 + _tmp183;
                        ctx.C = _tmp184 < _tmp182;
                        ctx.V = unchecked((int)((_tmp182 ^ _tmp184) & (_tmp183 ^ _tmp184))) < 0;
                        ctx.R1 = _tmp184;
                        AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R1);
                        ctx.R1 = 12;
                        AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R1);
                        uint _tmp185 = 0;
                        ctx.N = unchecked((int)_tmp185) < 0;
                        ctx.Z = _tmp185 == 0;
                        ctx.R1 = _tmp185;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134394251u;
                        Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134394250u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134394260u:
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135133140u;
                        ctx.R2 = Loads.Word(ctx.R6, 13172937u);
                        ctx.R1 = 132;
                        ctx.R1 = ctx.R1 << 3;
                        uint _tmp186 = ctx.R2;
                        uint _tmp187 = ctx.R1;
                        uint _tmp188 = _tmp186 + _tmp187;
                        ctx.C = _tmp188 < _tmp186;
                        ctx.V = unchecked((int)((_tmp186 ^ _tmp188) & (_tmp187 ^ _tmp188))) < 0;
                        ctx.R2 = _tmp188;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogueWithDefaultFlags()) return;
                        break;
                    case 134394276u:
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 135133296u;
                        if (!ShowMenuDialogueWithDefaultItems()) return;
                        break;
                    case 134394324u:
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135133364u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowDialogueWithPortrait()) return;
                        break;
                    case 134394332u:
                        // Enters the Style1 tail, which writes the same last two stack words as
                        // ShowMenuDialogueBox but calls with R2 = 1.
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 4, 3, 3, 1);
                        ctx.R0 = 135133420u;
                        ctx.R3 = 135130552u;
                        ctx.R2 = 0;
                        AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                        ctx.R1 = 4;
                        AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                        AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R2);
                        ctx.R1 = Loads.Word(ctx.R6, 15532269u);
                        ctx.R5 = 132;
                        ctx.R5 = ctx.R5 << 3;
                        uint _tmp189 = ctx.R1;
                        uint _tmp190 = ctx.R5;
                        uint _tmp191 = _tmp189 + _tmp190;
                        ctx.C = _tmp191 < _tmp189;
                        ctx.V = unchecked((int)((_tmp189 ^ _tmp191) & (_tmp190 ^ _tmp191))) < 0;
                        ctx.R1 = _tmp191;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowMenuDialogueBoxStyle1()) return;
                        break;
                    case 134394364u:
                        // The same as case 134394332 except for the text address and a pointer
                        // read with a different load key.
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 4, 3, 3, 1);
                        ctx.R0 = 135133480u;
                        ctx.R3 = 135130552u;
                        ctx.R2 = 0;
                        AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                        ctx.R1 = 4;
                        AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                        AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R2);
                        ctx.R1 = Loads.Word(ctx.R6, 13762770u);
                        ctx.R2 = 132;
                        ctx.R2 = ctx.R2 << 3;
                        uint _tmp192 = ctx.R1;
                        uint _tmp193 = ctx.R2;
                        uint _tmp194 = _tmp192 + _tmp193;
                        ctx.C = _tmp194 < _tmp192;
                        ctx.V = unchecked((int)((_tmp192 ^ _tmp194) & (_tmp193 ^ _tmp194))) < 0;
                        ctx.R1 = _tmp194;
                        if (!ShowMenuDialogueBoxStyle1()) return;
                        break;
                    case 134394412u:
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 135133516u;
                        if (!ShowDialogueWithPortrait()) return;
                        break;
                    case 134394440u:
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        // The word at pointer + 1336 (167 << 3) picks one of two menus. Values 1
                        // and 2 each call CreateMenuDialogueBoxAndPortrait with their own text, R2
                        // = 3 and the same five-word stack layout. Any other value leaves the
                        // switch. R4 keeps the pointer so the stack word at + 12 can be formed
                        // without a reload.
                        ctx.R4 = Loads.Word(ctx.R6, 15532269u);
                        ctx.R5 = 167;
                        ctx.R5 = ctx.R5 << 3;
                        ctx.R0 = ctx.R4 + ctx.R5;
                        ctx.R0 = Loads.Word(ctx.R0, 3489845250u);
                        // Subtracting 1 and testing Z is an equality test for 1. Only Z is set
                        // here.
                        uint _tmp195 = ctx.R0 - 1;
                        ctx.Z = _tmp195 == 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 6, 5, 2, 1);
                            ctx.R0 = 135133548u;
                            ctx.R3 = 135130632u;
                            ctx.R2 = 0;
                            AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                            ctx.R1 = 4;
                            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R2);
                            ctx.R2 = 132;
                            ctx.R2 = ctx.R2 << 3;
                            uint _tmp199 = ctx.R4;
                            uint _tmp200 = ctx.R2;
                            uint _tmp201 = _tmp199 + _tmp200;
                            ctx.C = _tmp201 < _tmp199;
                            ctx.V = unchecked((int)((_tmp199 ^ _tmp201) & (_tmp200 ^ _tmp201))) < 0;
                            ctx.R1 = _tmp201;
                            AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R1);
                            ctx.R1 = 12;
                            AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R1);
                            ctx.R1 = 0;
                            uint _tmp202 = 3;
                            ctx.N = unchecked((int)_tmp202) < 0;
                            ctx.Z = _tmp202 == 0;
                            ctx.R2 = _tmp202;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134394495u;
                            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134394494u)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint _tmp196 = ctx.R0;
                            uint _tmp197 = 2;
                            uint _tmp198 = _tmp196 - _tmp197;
                            ctx.N = unchecked((int)_tmp198) < 0;
                            ctx.Z = _tmp198 == 0;
                            ctx.C = _tmp196 >= _tmp197;
                            ctx.V = unchecked((int)((_tmp196 ^ _tmp197) & (_tmp196 ^ _tmp198))) < 0;
                            // Any value other than 1 or 2 exits here through the break.
                            if (!ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 6, 5, 2, 1);
                            ctx.R0 = 135133604u;
                            ctx.R3 = 135130632u;
                            ctx.R2 = 0;
                            AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                            ctx.R1 = 4;
                            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R2);
                            ctx.R5 = 132;
                            ctx.R5 = ctx.R5 << 3;
                            uint _tmp203 = ctx.R4;
                            uint _tmp204 = ctx.R5;
                            uint _tmp205 = _tmp203 + _tmp204;
                            ctx.C = _tmp205 < _tmp203;
                            ctx.V = unchecked((int)((_tmp203 ^ _tmp205) & (_tmp204 ^ _tmp205))) < 0;
                            ctx.R1 = _tmp205;
                            AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R1);
                            ctx.R1 = 12;
                            AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R1);
                            ctx.R1 = 0;
                            uint _tmp206 = 3;
                            ctx.N = unchecked((int)_tmp206) < 0;
                            ctx.Z = _tmp206 == 0;
                            ctx.R2 = _tmp206;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134394539u;
                            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134394538u)) return;
                        }
                        break;
                    // This label does no work and goes straight to the epilogue. Its address
                    // equals the resume address after the second menu call in case 134394440.
                    case 134394538u:
                        break;
                    default:
                        // A table entry that matches no label is fatal. SwitchError receives the
                        // routine name, an address and the unmatched target.
                        throw Recomp.SwitchError("UpdateThankYouMailText", 134392850u, jumpTarget);
                    }
                }
                else
                {
                    // The path for a state byte above 42. No case runs; only the branch cost is
                    // charged before the epilogue.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the 184 local bytes. The pops that follow read R4, R5 and R6 from the
                // words the prologue wrote at the lowest three slots. Nothing in this method moves
                // R13 between the prologue and this point, which keeps the offsets valid.
                ctx.R13 = ctx.R13 + 184;
                uint var_R13_00001 = ctx.R13;
                uint _tmp158b = var_R13_00001;
                ctx.R4 = AGBModern.Memory.Read32(_tmp158b, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(_tmp158b + 4, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(_tmp158b + 8, 1191200512u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp158b, 3);
                // Adding 12 skips the three popped words, which leaves R13 at the saved return
                // address.
                ctx.R13 = var_R13_00001 + 12;
                uint var_R13_00002 = ctx.R13;
                uint _tmp159b = var_R13_00002;
                // The pushed return address is popped into R0. After this, R0 no longer holds any
                // result left by a called routine.
                ctx.R0 = AGBModern.Memory.Read32(_tmp159b, 0u);
                // Adding 4 completes the pop, so R13 again equals its value on entry.
                ctx.R13 = var_R13_00002 + 4;
                uint var_R0 = ctx.R0;
                // The jump cost depends on the target address and on whether its bit 0 is set.
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(var_R0, (var_R0 & 1u) != 0);
                // When the popped address matches the entry R14 (bit 0 ignored), nothing more is
                // done and the method returns to its C# caller. Any other value means control must
                // move by address.
                if ((var_R0 & ~1u) != illegal_label)
                {
                    // The unsigned subtraction makes this a single range test. Addresses from
                    // 134392826 up to 1730 bytes past it throw JumpError. Addresses below
                    // 134392826 wrap to large values and fall through to IndirectJump.
                    if ((var_R0 & ~1u) - 134392826u < 1730u)
                    {
                        throw Recomp.JumpError("UpdateThankYouMailText", 134394544u, var_R0);
                    }
                    // Every other address is handed to Recomp.IndirectJump with the current ctx.
                    Recomp.IndirectJump(ctx, var_R0);
                }

                // The shared end of the two SetMenuItems cases. It reloads the pointer and calls
                // sub_8035CF4 with R0 = pointer + R5, R1 = 3 and R2 = 1. Both callers set R5 to
                // 540 before SetMenuItems. It returns false when the unwinding check gives up on
                // the frame, and true otherwise.
                bool FinishMenuSetup()
                {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R6, 553853187u);
                    uint _tmp210 = ctx.R0;
                    uint _tmp211 = ctx.R5;
                    uint _tmp212 = _tmp210 + _tmp211;
                    ctx.C = _tmp212 < _tmp210;
                    ctx.V = unchecked((int)((_tmp210 ^ _tmp212) & (_tmp211 ^ _tmp212))) < 0;
                    ctx.R0 = _tmp212;
                    ctx.R1 = 3;
                    uint _tmp213 = 1;
                    ctx.N = unchecked((int)_tmp213) < 0;
                    ctx.Z = _tmp213 == 0;
                    ctx.R2 = _tmp213;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134393325u;
                    Funcs.sub_8035CF4(ctx);
                    // Returning false, rather than running the remaining steps, makes the calling
                    // case return as well, so the epilogue is skipped in the same way as for a
                    // direct call.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134393324u)) return false;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }

                // Sets the fixed table address in R3 and continues into
                // ShowMenuDialogueWithPortrait. Callers set only the text address in R0.
                bool ShowMenuDialogueWithDefaultItems()
                {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    ctx.R3 = 135130692u;
                    return ShowMenuDialogueWithPortrait();
                }

                // Writes the stack words 0, 4 and 0 at R13 + 0 to + 8, sets R1 = pointer + 1056
                // (132 << 3), and finishes in ShowMenuDialogueBox. It expects the caller to have
                // set R0 and R3 already.
                bool ShowMenuDialogueWithPortrait()
                {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 2, 0);
                    ctx.R2 = 0;
                    AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                    ctx.R1 = 4;
                    AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                    AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R2);
                    ctx.R1 = Loads.Word(ctx.R6, 13762770u);
                    ctx.R2 = 132;
                    ctx.R2 = ctx.R2 << 3;
                    uint _tmp214 = ctx.R1;
                    uint _tmp215 = ctx.R2;
                    uint _tmp216 = _tmp214 + _tmp215;
                    ctx.C = _tmp216 < _tmp214;
                    ctx.V = unchecked((int)((_tmp214 ^ _tmp216) & (_tmp215 ^ _tmp216))) < 0;
                    ctx.R1 = _tmp216;
                    return ShowMenuDialogueBox();
                }

                // Writes the incoming R1 at R13 + 12 and 12 at R13 + 16, completing five stack
                // words. It then calls CreateMenuDialogueBoxAndPortrait with R1 = 0 and R2 = 7.
                // Callers must already have written R13 + 0 to + 8, because only the last two
                // words are written here.
                bool ShowMenuDialogueBox()
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
                    AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R1);
                    ctx.R1 = 12;
                    AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R1);
                    ctx.R1 = 0;
                    uint _tmp217 = 7;
                    ctx.N = unchecked((int)_tmp217) < 0;
                    ctx.Z = _tmp217 == 0;
                    ctx.R2 = _tmp217;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134394313u;
                    Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134394312u)) return false;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }

                // Behaves like ShowMenuDialogueBox but calls with R2 = 1 and has its own resume
                // address. Its callers also write R13 + 0 to + 8 before entering.
                bool ShowMenuDialogueBoxStyle1()
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
                    AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R1);
                    ctx.R1 = 12;
                    AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R1);
                    ctx.R1 = 0;
                    uint _tmp218 = 1;
                    ctx.N = unchecked((int)_tmp218) < 0;
                    ctx.Z = _tmp218 == 0;
                    ctx.R2 = _tmp218;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134394401u;
                    Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134394400u)) return false;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }

                // Sets R2 = pointer + 1056 (132 << 3) and continues through
                // ShowDialogueWithDefaultFlags. The caller sets only R0.
                bool ShowDialogueWithPortrait()
                {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = Loads.Word(ctx.R6, 14352603u);
                    ctx.R3 = 132;
                    ctx.R3 = ctx.R3 << 3;
                    uint _tmp219 = ctx.R2;
                    uint _tmp220 = ctx.R3;
                    uint _tmp221 = _tmp219 + _tmp220;
                    ctx.C = _tmp221 < _tmp219;
                    ctx.V = unchecked((int)((_tmp219 ^ _tmp221) & (_tmp220 ^ _tmp221))) < 0;
                    ctx.R2 = _tmp221;
                    return ShowDialogueWithDefaultFlags();
                }

                // Sets R3 = 269 and continues into ShowDialogue. Callers provide R0 and R2.
                bool ShowDialogueWithDefaultFlags()
                {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    ctx.R3 = 269;
                    return ShowDialogue();
                }

                // The common end of every ShowDialogue chain. It sets R1 = 0 and calls
                // CreateDialogueBoxAndPortrait with the R0, R2 and R3 the caller left. Because
                // every dialogue path ends here, all of them share one resume address for the
                // unwinding check.
                bool ShowDialogue()
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp222 = 0;
                    ctx.N = unchecked((int)_tmp222) < 0;
                    ctx.Z = _tmp222 == 0;
                    ctx.R1 = _tmp222;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134394431u;
                    Funcs.CreateDialogueBoxAndPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134394430u)) return false;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
            }
        }
    }
}
