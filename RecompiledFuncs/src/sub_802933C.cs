/*
 * Five routines emulate ARM Thumb code against a shared RecompContext register file and advance
 * the AGBModern scheduler's cycle counter by a ROMFetch cost before each group of steps. Each
 * routine pushes its return address and reserves one stack word. It passes a pointer to that word
 * in R0 to sub_80144A4, and only when that call returns zero does it go on to calls that set state
 * or drive the save-pak routines. After every call the routine checks for a pending unwind. Each
 * routine ends by popping the saved return address into R0, then either returns to its C# caller
 * or dispatches an indirect jump.
 */
namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls sub_80144A4 with a pointer to a fresh stack word. When that call reports zero, it
        /// calls SetFriendRescueCounterState with R0 set to 1; otherwise it goes straight to the
        /// epilogue. On exit R0 holds the popped return address, not a result.
        /// </summary>
        public static void sub_802933C(LibRecomp.RecompContext ctx) {
            // The caller's return address with bit 0 cleared; the epilogue compares the popped
            // address against it to choose between a plain C# return and an indirect jump.
            uint reservedPC = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Events already due are handled on entry, and only after the entry fetch cost has
            // been added to Cycles.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)LibRecomp.Recomp.HandleEvents(ctx);
            uint temp0 = ctx.R13;
            // Emulates a push of R14: the word is stored at R13-4 and R13 is then lowered to that
            // slot; the epilogue's pop reads it back into R0.
            AGBModern.Memory.Write32(temp0 - 4u, ctx.R14);
            ctx.R13 = temp0 - 4u;
            {
                // Reserves a one-word local and hands its address to sub_80144A4 in R0 so the
                // callee can write into this frame; the epilogue drops the slot with R13 += 4
                // without reading it.
                ctx.R13 -= 4u;
                ctx.R0 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return address with bit 0 set; the matching TryResumeAt argument is
                // the same address with bit 0 cleared, e.g. 134386503 & ~1 = 134386502.
                ctx.R14 = 134386503u;
                Funcs.sub_80144A4(ctx);
                // If an unwind is in progress and resuming here is refused, the method returns at
                // once without running the epilogue, so the pushed R14 and the local word stay on
                // the emulated stack.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386502u))return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp1 = ctx.R0;
                uint temp2 = 0u;
                // Emulates CMP R0, #0. With a zero subtrahend C is always set and V always clear,
                // so only Z decides the branch; e.g. R0 = 5 gives temp3 = 5, Z false, and the call
                // below is skipped.
                uint temp3 = temp1 - temp2;
                ctx.N = (int)temp3 < 0;
                ctx.Z = temp3 == 0;
                ctx.C = temp1 >= temp2;
                ctx.V = (int)((temp1 ^ temp2) & (temp1 ^ temp3)) < 0;
                // Each branch charges its own fetch cost, so the taken and fall-through paths add
                // different cycle amounts before they meet at the epilogue.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // MOV R0, #1 sets only N and Z and leaves C and V from the compare; the value
                    // 1 is the argument to SetFriendRescueCounterState.
                    uint temp4 = 1u;
                    ctx.N = (int)temp4 < 0;
                    ctx.Z = temp4 == 0;
                    ctx.R0 = temp4;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134386513u;
                    Funcs.SetFriendRescueCounterState(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386512u))return;
                }
                // Epilogue: drops the local word, pops the saved return address into R0, and
                // charges one cycle on top of the fetch cost.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 += 4u;
                uint temp5 = ctx.R13;
                uint temp6 = temp5;
                ctx.R0 = AGBModern.Memory.Read32(temp6, 0u);
                ctx.R13 = temp5 + 4u;
                uint temp7 = ctx.R0;
                // JumpCycles is charged before the target is inspected, with bit 0 of the target
                // passed as a separate flag.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp7, (temp7 & 1) != 0);
                // When the popped address equals reservedPC, the C# method simply returns to its
                // caller; any other value is handled as a jump elsewhere.
                if ((temp7 & ~1u) != reservedPC) {
                    // A target inside the 24-byte window starting at 134386494, which holds this
                    // routine's resume addresses 134386502 and 134386512, throws JumpError. The
                    // unsigned subtraction makes a target below the window wrap to a large value,
                    // so that target goes on to IndirectJump.
                    if ((temp7 & ~1u) - 134386494u < 24u) throw LibRecomp.Recomp.JumpError("sub_802933C", 134386516u, temp7);
                    LibRecomp.Recomp.IndirectJump(ctx, temp7);
                }
            }
        }
        /// <summary>
        /// Same shape as sub_802933C with its own resume addresses and jump window: a zero result
        /// from sub_80144A4 leads to SetFriendRescueCounterState with R0 = 1, and anything else
        /// returns directly.
        /// </summary>
        public static void sub_8029358(LibRecomp.RecompContext ctx) {
            uint reservedPC = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Event handling happens before anything is pushed, so a handler sees the stack as the
            // caller left it.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)LibRecomp.Recomp.HandleEvents(ctx);
            uint temp8 = ctx.R13;
            AGBModern.Memory.Write32(temp8 - 4u, ctx.R14);
            ctx.R13 = temp8 - 4u;
            {
                ctx.R13 -= 4u;
                ctx.R0 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134386531u;
                Funcs.sub_80144A4(ctx);
                // Resume address 134386530 is the return address 134386531 with bit 0 cleared.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386530u))return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp9 = ctx.R0;
                uint temp10 = 0u;
                uint temp11 = temp9 - temp10;
                ctx.N = (int)temp11 < 0;
                ctx.Z = temp11 == 0;
                ctx.C = temp9 >= temp10;
                ctx.V = (int)((temp9 ^ temp10) & (temp9 ^ temp11)) < 0;
                // Z is set only when sub_80144A4 left R0 equal to 0; every other value, including
                // ones with the top bit set, takes this short path.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Argument 1 for SetFriendRescueCounterState; only N and Z are updated.
                    uint temp12 = 1u;
                    ctx.N = (int)temp12 < 0;
                    ctx.Z = temp12 == 0;
                    ctx.R0 = temp12;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134386541u;
                    Funcs.SetFriendRescueCounterState(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386540u))return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 += 4u;
                uint temp13 = ctx.R13;
                uint temp14 = temp13;
                ctx.R0 = AGBModern.Memory.Read32(temp14, 0u);
                ctx.R13 = temp13 + 4u;
                uint temp15 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp15, (temp15 & 1) != 0);
                if ((temp15 & ~1u) != reservedPC) {
                    // The window runs 24 bytes from 134386522 and covers resume addresses
                    // 134386530 and 134386540; the error reports 134386544.
                    if ((temp15 & ~1u) - 134386522u < 24u) throw LibRecomp.Recomp.JumpError("sub_8029358", 134386544u, temp15);
                    LibRecomp.Recomp.IndirectJump(ctx, temp15);
                }
            }
        }
        /// <summary>
        /// On a zero result from sub_80144A4, runs three calls in fixed order:
        /// SetFriendRescueCounterState with 36, sub_8011C28 with 1, then PrepareSavePakWrite with
        /// 0. Each argument is loaded into R0 just before its call, and a nonzero result skips all
        /// three.
        /// </summary>
        public static void sub_8029374(LibRecomp.RecompContext ctx) {
            uint reservedPC = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)LibRecomp.Recomp.HandleEvents(ctx);
            uint temp16 = ctx.R13;
            AGBModern.Memory.Write32(temp16 - 4u, ctx.R14);
            ctx.R13 = temp16 - 4u;
            {
                ctx.R13 -= 4u;
                ctx.R0 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134386559u;
                Funcs.sub_80144A4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386558u))return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp17 = ctx.R0;
                uint temp18 = 0u;
                uint temp19 = temp17 - temp18;
                ctx.N = (int)temp19 < 0;
                ctx.Z = temp19 == 0;
                ctx.C = temp17 >= temp18;
                ctx.V = (int)((temp17 ^ temp18) & (temp17 ^ temp19)) < 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Argument 36; R0 is reloaded before each later call because under the ARM
                    // calling convention a callee may overwrite it.
                    uint temp20 = 36u;
                    ctx.N = (int)temp20 < 0;
                    ctx.Z = temp20 == 0;
                    ctx.R0 = temp20;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134386569u;
                    Funcs.SetFriendRescueCounterState(ctx);
                    // An unwind refused here skips sub_8011C28, PrepareSavePakWrite and the
                    // epilogue.
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386568u))return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint temp21 = 1u;
                    ctx.N = (int)temp21 < 0;
                    ctx.Z = temp21 == 0;
                    ctx.R0 = temp21;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134386575u;
                    Funcs.sub_8011C28(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386574u))return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R0 = 0 is the argument to PrepareSavePakWrite.
                    uint temp22 = 0u;
                    ctx.N = (int)temp22 < 0;
                    ctx.Z = temp22 == 0;
                    ctx.R0 = temp22;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134386581u;
                    Funcs.PrepareSavePakWrite(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386580u))return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 += 4u;
                uint temp23 = ctx.R13;
                uint temp24 = temp23;
                ctx.R0 = AGBModern.Memory.Read32(temp24, 0u);
                ctx.R13 = temp23 + 4u;
                uint temp25 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp25, (temp25 & 1) != 0);
                if ((temp25 & ~1u) != reservedPC) {
                    // The window here is 36 bytes from 134386550; all four resume addresses
                    // 134386558, 134386568, 134386574 and 134386580 fall inside it.
                    if ((temp25 & ~1u) - 134386550u < 36u) throw LibRecomp.Recomp.JumpError("sub_8029374", 134386584u, temp25);
                    LibRecomp.Recomp.IndirectJump(ctx, temp25);
                }
            }
        }
        /// <summary>
        /// Drives a save-pak write when sub_80144A4 reports zero. It calls WriteSavePak, and if
        /// that result's low byte is zero it calls GetSavePakStatus and then FinishWriteSavePak.
        /// SetFriendRescueCounterState then receives 2 if the status was nonzero or 37 if it was
        /// zero. R4 carries the status across FinishWriteSavePak and is saved and restored around
        /// the routine.
        /// </summary>
        public static void sub_802939C(LibRecomp.RecompContext ctx) {
            uint reservedPC = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)LibRecomp.Recomp.HandleEvents(ctx);
            uint temp26 = ctx.R13;
            uint temp27 = temp26 - 8u;
            // Pushes R4 and R14 as a two-word block at R13-8 with R4 at the lower address; the
            // SequentialSaving amount for the two-word block is subtracted from Cycles.
            AGBModern.Memory.Write32(temp27, ctx.R4);
            AGBModern.Memory.Write32(temp27 + 4u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp27, 2);
            ctx.R13 = temp26 - 8u;
            {
                ctx.R13 -= 4u;
                ctx.R0 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134386599u;
                Funcs.sub_80144A4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386598u))return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp28 = ctx.R0;
                uint temp29 = 0u;
                uint temp30 = temp28 - temp29;
                ctx.N = (int)temp30 < 0;
                ctx.Z = temp30 == 0;
                ctx.C = temp28 >= temp29;
                ctx.V = (int)((temp28 ^ temp29) & (temp28 ^ temp30)) < 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // No register setup happens before WriteSavePak, so R0 reaches it as 0, the
                    // value the compare just found.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134386607u;
                    Funcs.WriteSavePak(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386606u))return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // LSL #24 leaves only bits 0 to 7 of the result for the test: a return of 256
                    // shifts to 0 and counts as zero, while 1 shifts to 16777216 and skips the
                    // status calls.
                    ctx.R0 = ctx.R0 << 24;
                    uint temp31 = ctx.R0;
                    uint temp32 = 0u;
                    uint temp33 = temp31 - temp32;
                    ctx.N = (int)temp33 < 0;
                    ctx.Z = temp33 == 0;
                    ctx.C = temp31 >= temp32;
                    ctx.V = (int)((temp31 ^ temp32) & (temp31 ^ temp33)) < 0;
                    // A nonzero low byte from WriteSavePak ends the work here and goes to the
                    // epilogue.
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134386617u;
                        Funcs.GetSavePakStatus(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386616u))return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // ADDS R4, R0, #0 copies the status into R4 so it can still be tested
                        // after FinishWriteSavePak; flags are set as for an add of zero.
                        uint temp34 = ctx.R0;
                        uint temp35 = 0u;
                        uint temp36 = temp34 + temp35;
                        ctx.N = (int)temp36 < 0;
                        ctx.Z = temp36 == 0;
                        ctx.C = temp36 < temp34;
                        ctx.V = (int)((temp34 ^ temp36) & (temp35 ^ temp36)) < 0;
                        ctx.R4 = temp36;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134386623u;
                        Funcs.FinishWriteSavePak(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386622u))return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint temp37 = ctx.R4;
                        uint temp38 = 0u;
                        uint temp39 = temp37 - temp38;
                        ctx.Z = temp39 == 0;
                        ctx.C = temp37 >= temp38;
                        ctx.V = (int)((temp37 ^ temp38) & (temp37 ^ temp39)) < 0;
                        // A nonzero status sends 2 to SetFriendRescueCounterState; a zero status
                        // sends 37.
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint temp41 = 2u;
                            ctx.N = (int)temp41 < 0;
                            ctx.Z = temp41 == 0;
                            ctx.R0 = temp41;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134386641u;
                            Funcs.SetFriendRescueCounterState(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386640u))return;
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint temp40 = 37u;
                            ctx.N = (int)temp40 < 0;
                            ctx.Z = temp40 == 0;
                            ctx.R0 = temp40;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134386633u;
                            Funcs.SetFriendRescueCounterState(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386632u))return;
                            // The zero-status path charges two more fetch costs after its call, so
                            // the two outcomes differ in cycle count as well as in argument.
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // The epilogue pops three words in order: the dropped local, then R4 restored to
                // its value on entry, then the return address into R0.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 += 4u;
                uint temp42 = ctx.R13;
                uint temp43 = temp42;
                ctx.R4 = AGBModern.Memory.Read32(temp43, 1191200512u);
                ctx.R13 = temp42 + 4u;
                uint temp44 = ctx.R13;
                uint temp45 = temp44;
                ctx.R0 = AGBModern.Memory.Read32(temp45, 3036722432u);
                ctx.R13 = temp44 + 4u;
                uint temp46 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp46, (temp46 & 1) != 0);
                if ((temp46 & ~1u) != reservedPC) {
                    // The 58-byte window from 134386590 covers resume addresses 134386598 through
                    // 134386640.
                    if ((temp46 & ~1u) - 134386590u < 58u) throw LibRecomp.Recomp.JumpError("sub_802939C", 134386646u, temp46);
                    LibRecomp.Recomp.IndirectJump(ctx, temp46);
                }
            }
        }
        /// <summary>
        /// Same pattern as sub_802933C, except that the zero case passes 39 to
        /// SetFriendRescueCounterState.
        /// </summary>
        public static void sub_80293D8(LibRecomp.RecompContext ctx) {
            uint reservedPC = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)LibRecomp.Recomp.HandleEvents(ctx);
            uint temp47 = ctx.R13;
            AGBModern.Memory.Write32(temp47 - 4u, ctx.R14);
            ctx.R13 = temp47 - 4u;
            {
                ctx.R13 -= 4u;
                ctx.R0 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134386659u;
                // sub_80144A4 receives the address of the local word in R0, exactly as in the
                // routines above.
                Funcs.sub_80144A4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386658u))return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp48 = ctx.R0;
                uint temp49 = 0u;
                uint temp50 = temp48 - temp49;
                ctx.N = (int)temp50 < 0;
                ctx.Z = temp50 == 0;
                ctx.C = temp48 >= temp49;
                ctx.V = (int)((temp48 ^ temp49) & (temp48 ^ temp50)) < 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint temp51 = 39u;
                    ctx.N = (int)temp51 < 0;
                    ctx.Z = temp51 == 0;
                    ctx.R0 = temp51;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134386669u;
                    Funcs.SetFriendRescueCounterState(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134386668u))return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 += 4u;
                uint temp52 = ctx.R13;
                uint temp53 = temp52;
                ctx.R0 = AGBModern.Memory.Read32(temp53, 0u);
                ctx.R13 = temp52 + 4u;
                uint temp54 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp54, (temp54 & 1) != 0);
                if ((temp54 & ~1u) != reservedPC) {
                    // The 24-byte window from 134386650 holds resume addresses 134386658 and
                    // 134386668; JumpError is given 134386672.
                    if ((temp54 & ~1u) - 134386650u < 24u) throw LibRecomp.Recomp.JumpError("sub_80293D8", 134386672u, temp54);
                    LibRecomp.Recomp.IndirectJump(ctx, temp54);
                }
            }
        }
    }
}
}
