/*
 * Three routines that run on a shared register context, emulated memory and a cycle scheduler.
 * sub_80293F4 runs NamingScreen_HandleInput and branches on its result. For 2 it frees the naming
 * screen, resets input, shows windows and sets counter state 1. For 3 it asks sub_8039068 for a
 * value and uses a jump table to pick a dialogue setup, then frees the screen. Any other result
 * returns with nothing more done. sub_802955C and sub_802958C each pass a stack slot to
 * sub_80144A4 and, when it returns zero, choose a state for SetFriendRescueCounterState. Each
 * routine checks Recomp.IsUnwinding after every call and ends by popping a return address and
 * checking it against R14 from entry.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Address 80293F4
        public static void sub_80293F4(RecompContext ctx)
        {
            // Bit 0 (the Thumb bit) is cleared so this can be compared with the popped return
            // value at the end, which is masked the same way.
            var returnAddress = ctx.R14 & ~0x00000001u;
            // The entry fetch cost is charged before the event check, so pending events run before
            // any work in this call once the budget reaches NextEvent.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // The prologue pushes R4 at SP-8 and R14 at SP-4, with the lower register at the lower
            // address, then reserves 0x44 more bytes, making a 0x4C-byte frame that the epilogue
            // undoes in reverse.
            var v0 = ctx.R13;
            var v3 = v0 - 0x00000008u;
            Memory.Write32((uint)v3, ctx.R4);
            Memory.Write32((uint)(v3+4), ctx.R14);
            // The two-word store is charged through SequentialSaving, and its result is subtracted
            // from the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)v3, 2);
            ctx.R13 = v0 - 0x00000008u;
            ctx.R13 = ctx.R13 - 0x00000044u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the resume point with bit 0 set. If an unwind is in progress after the
            // call and TryResumeAt does not claim this address, the method returns at once.
            ctx.R14 = 0x080293FD;
            NamingScreen_HandleInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080293FC))
                return;
            // 0x080293FC
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Adding zero copies the handler's result into R4 so it survives the MemoryFill8 call.
            // It also updates C and V as the add instruction does.
            var v4 = ctx.R0;
            var v5 = 0x00000000u;
            var v6 = v4 + v5;
            ctx.C = v6 < v4;
            ctx.V = unchecked((int)((v4 ^ v6) & (v5 ^ v6))) < 0;
            ctx.R4 = v6;
            // Zeroes 0x30 bytes starting at SP+0x14, so the buffer ends exactly at SP+0x44, the
            // top of the reserved locals.
            ctx.R0 = ctx.R13 + 0x00000014u;
            ctx.R1 = 0x00000000u;
            var v10 = 0x00000030u;
            ctx.N = unchecked((int)v10) < 0;
            ctx.Z = v10 == 0;
            ctx.R2 = v10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029409;
            MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029408))
                return;
            // 0x08029408
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A result of 2 goes to label_6, which is the only path that calls
            // ResetUnusedInputStruct and ShowWindows.
            var v18 = ctx.R4;
            var v19 = 0x00000002u;
            var v20 = v18 - v19;
            ctx.N = unchecked((int)v20) < 0;
            ctx.Z = v20 == 0;
            ctx.C = v18 >= v19;
            ctx.V = unchecked((int)((v18 ^ v19) & (v18 ^ v20))) < 0;
            if (!(ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_6;
            }

            // Any value other than 2 or 3 jumps straight to the epilogue at label_7 without
            // freeing the naming screen.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var v21 = ctx.R4;
            var v22 = 0x00000003u;
            var v23 = v21 - v22;
            ctx.N = unchecked((int)v23) < 0;
            ctx.Z = v23 == 0;
            ctx.C = v21 >= v22;
            ctx.V = unchecked((int)((v21 ^ v22) & (v21 ^ v23))) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_7;
            }

            Scheduler.Cycles += 2;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // sub_8039068 is called with R0 = 0x1C, R1 = the word at 0x0203B2C0 plus 8, and R2 =
            // the zeroed buffer at SP+0x14.
            ctx.R0 = 0x0203B2C0;
            ctx.R1 = Loads.Word(ctx.R0, 0x201C201C);
            var v24 = ctx.R1;
            var v25 = 0x00000008u;
            var v26 = v24 + v25;
            ctx.C = v26 < v24;
            ctx.V = unchecked((int)((v24 ^ v26) & (v25 ^ v26))) < 0;
            ctx.R1 = v26;
            var v28 = 0x0000001Cu;
            ctx.N = unchecked((int)v28) < 0;
            ctx.Z = v28 == 0;
            ctx.R0 = v28;
            ctx.R2 = ctx.R13 + 0x00000014u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029423;
            sub_8039068(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029422))
                return;
            // 0x08029422
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Subtracting 7 and comparing unsigned with 0x11 admits only results 7 through 24,
            // giving indexes 0 to 17. Anything below 7 wraps to a huge value and, like anything
            // above 24, goes to label_5. Example: 9 becomes index 2, which passes.
            ctx.R0 = ctx.R0 - 0x00000007u;
            var v32 = ctx.R0;
            var v33 = 0x00000011u;
            var v34 = v32 - v33;
            ctx.N = unchecked((int)v34) < 0;
            ctx.Z = v34 == 0;
            ctx.C = v32 >= v33;
            ctx.V = unchecked((int)((v32 ^ v33) & (v32 ^ v34))) < 0;
            if (!(ctx.C) || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_5;
            }

            Scheduler.Cycles += 2;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // The index is scaled by 4 and added to the table base 0x0802943C. Index 2 reads the
            // word at 0x08029444.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x0802943C;
            var v35 = ctx.R0;
            var v36 = ctx.R1;
            var v37 = v35 + v36;
            ctx.N = unchecked((int)v37) < 0;
            ctx.Z = v37 == 0;
            ctx.C = v37 < v35;
            ctx.V = unchecked((int)((v35 ^ v37) & (v36 ^ v37))) < 0;
            ctx.R0 = v37;
            ctx.R0 = Loads.Word(ctx.R0, 0xB2C0B2C0);
            var v41 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The table word has bit 0 cleared and is matched against the five known targets. Any
            // other value throws SwitchError, which records the dispatch site and the raw word.
            var v42 = v41 & ~0x00000001u;
            switch (v42)
            {
                case 0x08029484:
                {
                    goto label_0;
                };
                case 0x080294C0:
                {
                    goto label_1;
                };
                case 0x080294C8:
                {
                    goto label_2;
                };
                case 0x080294F0:
                {
                    goto label_4;
                };
                case 0x0802951C:
                {
                    goto label_5;
                };
                default:
                throw Recomp.SwitchError("sub_80293F4", (uint)0x08029432, v41);
            }

        label_0:

            // 0x08029484
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 7, 5, 4, 1);
            // CreateMenuDialogueBoxAndPortrait receives R0, R1 = 0, R2 = 8 and R3 in registers,
            // plus five stack words at SP..SP+0x10: 0, 4, 0, the word at 0x0203B2C0 plus 0x420
            // (0x84 << 3), and 0xC. These occupy the 0x14 bytes below the buffer.
            ctx.R0 = 0x080DEC70;
            ctx.R3 = 0x080DDA48;
            ctx.R2 = 0x00000000u;
            Memory.Write32((uint)ctx.R13, ctx.R2);
            ctx.R1 = 0x00000004u;
            Memory.Write32((uint)(ctx.R13 + 0x00000004u), ctx.R1);
            Memory.Write32((uint)(ctx.R13 + 0x00000008u), ctx.R2);
            ctx.R1 = 0x0203B2C0;
            ctx.R1 = Loads.Word(ctx.R1, 0x00D200D2);
            ctx.R2 = 0x00000084u;
            ctx.R2 = ctx.R2 << 3;
            var v51 = ctx.R1;
            var v52 = ctx.R2;
            var v53 = v51 + v52;
            ctx.C = v53 < v51;
            ctx.V = unchecked((int)((v51 ^ v53) & (v52 ^ v53))) < 0;
            ctx.R1 = v53;
            Memory.Write32((uint)(ctx.R13 + 0x0000000Cu), ctx.R1);
            ctx.R1 = 0x0000000Cu;
            Memory.Write32((uint)(ctx.R13 + 0x00000010u), ctx.R1);
            ctx.R1 = 0x00000000u;
            var v58 = 0x00000008u;
            ctx.N = unchecked((int)v58) < 0;
            ctx.Z = v58 == 0;
            ctx.R2 = v58;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080294AB;
            CreateMenuDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080294AA))
                return;
            // 0x080294AA
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // This path sets counter state 0x28, then frees the naming screen at label_5.
            var v60 = 0x00000028u;
            ctx.N = unchecked((int)v60) < 0;
            ctx.Z = v60 == 0;
            ctx.R0 = v60;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080294B1;
            SetFriendRescueCounterState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080294B0))
                return;
            // 0x080294B0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_5;
        label_1:

            // 0x080294C0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            // label_1 and label_2 differ only in the R0 they load, then share the code at label_3.
            ctx.R0 = 0x080DECC0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_3;
        label_2:

            // 0x080294C8
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x080DEAB4;
        label_3:

            // 0x080294CA
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 2, 1, 2);
            // R2 = the word at 0x0203B2C0 plus 0x420, R3 = 0x10D and R1 = 0 complete the arguments
            // for CreateDialogueBoxAndPortrait.
            ctx.R1 = 0x0203B2C0;
            ctx.R2 = Loads.Word(ctx.R1, 0x00C900C9);
            ctx.R1 = 0x00000084u;
            ctx.R1 = ctx.R1 << 3;
            var v85 = ctx.R2;
            var v86 = ctx.R1;
            var v87 = v85 + v86;
            ctx.C = v87 < v85;
            ctx.V = unchecked((int)((v85 ^ v87) & (v86 ^ v87))) < 0;
            ctx.R2 = v87;
            ctx.R3 = 0x0000010Du;
            var v89 = 0x00000000u;
            ctx.N = unchecked((int)v89) < 0;
            ctx.Z = v89 == 0;
            ctx.R1 = v89;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080294DD;
            CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080294DC))
                return;
            // 0x080294DC
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Both label_1 and label_2 set counter state 7, then free at label_5.
            var v91 = 0x00000007u;
            ctx.N = unchecked((int)v91) < 0;
            ctx.Z = v91 == 0;
            ctx.R0 = v91;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080294E3;
            SetFriendRescueCounterState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080294E2))
                return;
            // 0x080294E2
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_5;
        label_4:

            // 0x080294F0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // Reads the word at SP+0x24, which is offset 0x10 inside the buffer at SP+0x14 that
            // was zeroed and then passed to sub_8039068, and passes it to sub_8095274.
            ctx.R0 = Loads.Word(ctx.R13 + 0x00000024u, 0xFEBFFEBF);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080294F7;
            sub_8095274(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080294F6))
                return;
            // 0x080294F6
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Stores byte 2 at the start of the buffer, then passes the buffer address to
            // sub_80951BC. The add-zero copies R1 into R0 and sets the flags.
            ctx.R1 = ctx.R13 + 0x00000014u;
            ctx.R0 = 0x00000002u;
            Memory.Write8((uint)ctx.R1, (byte)ctx.R0);
            var v98 = ctx.R1;
            var v99 = 0x00000000u;
            var v100 = v98 + v99;
            ctx.N = unchecked((int)v100) < 0;
            ctx.Z = v100 == 0;
            ctx.C = v100 < v98;
            ctx.V = unchecked((int)((v98 ^ v100) & (v99 ^ v100))) < 0;
            ctx.R0 = v100;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029503;
            sub_80951BC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029502))
                return;
            // 0x08029502
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 3, 2, 2, 2);
            // Builds the same argument layout as label_3, with R0 = 0x080DECFC and R3 = 0x101
            // instead.
            ctx.R0 = 0x080DECFC;
            ctx.R1 = 0x0203B2C0;
            ctx.R2 = Loads.Word(ctx.R1, 0x00C900C9);
            ctx.R1 = 0x00000084u;
            ctx.R1 = ctx.R1 << 3;
            var v106 = ctx.R2;
            var v107 = ctx.R1;
            var v108 = v106 + v107;
            ctx.C = v108 < v106;
            ctx.V = unchecked((int)((v106 ^ v108) & (v107 ^ v108))) < 0;
            ctx.R2 = v108;
            ctx.R3 = 0x00000101u;
            var v110 = 0x00000000u;
            ctx.N = unchecked((int)v110) < 0;
            ctx.Z = v110 == 0;
            ctx.R1 = v110;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029517;
            CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029516))
                return;
            // 0x08029516
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Sets counter state 0x23 and falls through into label_5, where the naming screen is
            // freed.
            var v112 = 0x00000023u;
            ctx.N = unchecked((int)v112) < 0;
            ctx.Z = v112 == 0;
            ctx.R0 = v112;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802951D;
            SetFriendRescueCounterState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802951C))
                return;
        // label_5 is shared by the table paths, the index-out-of-range exit and the unmatched end
        // of label_4. It frees the naming screen and skips label_6.
        label_5:

            // 0x0802951C
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029521;
            NamingScreen_Free(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029520))
                return;
            // 0x08029520
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_7;
        // Frees the screen first, then resets input, before the windows are shown.
        label_6:

            // 0x08029530
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029535;
            NamingScreen_Free(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029534))
                return;
            // 0x08029534
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029539;
            ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029538))
                return;
            // 0x08029538
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
            // ShowWindows gets R0 = the word at 0x0203B2C0 plus 0x3BC (0xEF << 2), with R1 = 1 and
            // R2 = 1.
            ctx.R0 = 0x0203B2C0;
            ctx.R0 = Loads.Word(ctx.R0, 0x00920092);
            ctx.R2 = 0x000000EFu;
            ctx.R2 = ctx.R2 << 2;
            var v114 = ctx.R0;
            var v115 = ctx.R2;
            var v116 = v114 + v115;
            ctx.C = v116 < v114;
            ctx.V = unchecked((int)((v114 ^ v116) & (v115 ^ v116))) < 0;
            ctx.R0 = v116;
            ctx.R1 = 0x00000001u;
            var v118 = 0x00000001u;
            ctx.N = unchecked((int)v118) < 0;
            ctx.Z = v118 == 0;
            ctx.R2 = v118;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802954B;
            ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802954A))
                return;
            // 0x0802954A
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Sets counter state 1 and falls into the epilogue.
            var v120 = 0x00000001u;
            ctx.N = unchecked((int)v120) < 0;
            ctx.Z = v120 == 0;
            ctx.R0 = v120;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029551;
            SetFriendRescueCounterState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029550))
                return;
        // Releases the 0x44 bytes of locals, pops the saved R4, then pops the saved R14 into R0 as
        // the jump target.
        label_7:

            // 0x08029550
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 0x00000044u;
            var v125 = ctx.R13;
            var v126 = v125;
            ctx.R4 = Memory.Read32((uint)(v126), (uint)0x47004700);
            ctx.R13 = v125 + 0x00000004u;
            var v128 = ctx.R13;
            var v129 = v128;
            ctx.R0 = Memory.Read32((uint)(v129), (uint)0xB2C0B2C0);
            ctx.R13 = v128 + 0x00000004u;
            var v131 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(v131, (v131 & 1) != 0);
            // If the popped address equals the entry R14 the method simply returns. A target
            // inside this routine's own range, 0x080293F6 up to 0x0802955C, throws JumpError. Any
            // other target goes through IndirectJump.
            if ((v131 & ~0x00000001u) == returnAddress)
            {
            }
            else {
                if ((v131 & ~0x00000001u) - 0x080293F6u < 0x00000166u)
                    throw Recomp.JumpError("sub_80293F4", (uint)0x08029556, v131);
                Recomp.IndirectJump(ctx, v131);
            }
        }

        // Address 802955C
        public static void sub_802955C(RecompContext ctx)
        {
            // Same entry pattern: strip the Thumb bit from R14, charge the fetch cost and run due
            // events.
            var returnAddress = ctx.R14 & ~0x00000001u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Only R14 is pushed, then 4 more bytes are reserved. SP is passed to sub_80144A4 as
            // the address of a word it can fill.
            var v6 = ctx.R13;
            Memory.Write32((uint)(v6 - 0x00000004u), ctx.R14);
            ctx.R13 = v6 - 0x00000004u;
            ctx.R13 = ctx.R13 - 0x00000004u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029567;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029566))
                return;
            // 0x08029566
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A nonzero result skips to the epilogue, and the stack word is not read.
            var v12 = ctx.R0;
            var v13 = 0x00000000u;
            var v14 = v12 - v13;
            ctx.N = unchecked((int)v14) < 0;
            ctx.Z = v14 == 0;
            ctx.C = v12 >= v13;
            ctx.V = unchecked((int)((v12 ^ v13) & (v12 ^ v14))) < 0;
            if (!(ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // On a zero result, the word at SP picks the state: 8 sets 0x26, 10 sets 1 via
                // label_0, and any other value sets nothing.
                ctx.R0 = Loads.Word(ctx.R13, 0xD002D002);
                var v16 = ctx.R0;
                var v17 = 0x00000008u;
                var v18 = v16 - v17;
                ctx.Z = v18 == 0;
                ctx.C = v16 >= v17;
                ctx.V = unchecked((int)((v16 ^ v17) & (v16 ^ v18))) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var v20 = ctx.R0;
                    var v21 = 0x0000000Au;
                    var v22 = v20 - v21;
                    ctx.N = unchecked((int)v22) < 0;
                    ctx.Z = v22 == 0;
                    ctx.C = v20 >= v21;
                    ctx.V = unchecked((int)((v20 ^ v21) & (v20 ^ v22))) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_0;
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_1;
                    }
                }

                // Reached only when the stack word equals 8.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var v24 = 0x00000026u;
                ctx.N = unchecked((int)v24) < 0;
                ctx.Z = v24 == 0;
                ctx.R0 = v24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802957D;
                SetFriendRescueCounterState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802957C))
                    return;
                // 0x0802957C
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_1;
            label_0:

                // 0x0802957E
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var v26 = 0x00000001u;
                ctx.N = unchecked((int)v26) < 0;
                ctx.Z = v26 == 0;
                ctx.R0 = v26;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08029585;
                SetFriendRescueCounterState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029584))
                    return;
            }

        label_1:

            // 0x08029584
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the 4-byte slot and pops the saved R14 into R0.
            ctx.R13 = ctx.R13 + 0x00000004u;
            var v28 = ctx.R13;
            var v29 = v28;
            ctx.R0 = Memory.Read32((uint)(v29), (uint)0x00000000);
            ctx.R13 = v28 + 0x00000004u;
            var v31 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(v31, (v31 & 1) != 0);
            // The popped value is checked against this routine's range, 0x0802955E up to
            // 0x0802958A, before any indirect jump.
            if ((v31 & ~0x00000001u) == returnAddress)
            {
            }
            else {
                if ((v31 & ~0x00000001u) - 0x0802955Eu < 0x0000002Cu)
                    throw Recomp.JumpError("sub_802955C", (uint)0x08029588, v31);
                Recomp.IndirectJump(ctx, v31);
            }
        }

        // Address 802958C
        public static void sub_802958C(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~0x00000001u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Same frame layout as sub_802955C: push R14, reserve one word and pass its address to
            // sub_80144A4.
            var v6 = ctx.R13;
            Memory.Write32((uint)(v6 - 0x00000004u), ctx.R14);
            ctx.R13 = v6 - 0x00000004u;
            ctx.R13 = ctx.R13 - 0x00000004u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08029597;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08029596))
                return;
            // 0x08029596
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Only a zero result sets a state, here 6. The stack word filled by sub_80144A4 is not
            // read.
            var v12 = ctx.R0;
            var v13 = 0x00000000u;
            var v14 = v12 - v13;
            ctx.N = unchecked((int)v14) < 0;
            ctx.Z = v14 == 0;
            ctx.C = v12 >= v13;
            ctx.V = unchecked((int)((v12 ^ v13) & (v12 ^ v14))) < 0;
            if (!(ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var v16 = 0x00000006u;
                ctx.N = unchecked((int)v16) < 0;
                ctx.Z = v16 == 0;
                ctx.R0 = v16;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080295A1;
                SetFriendRescueCounterState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080295A0))
                    return;
            }

            // 0x080295A0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the slot and pops the return address into R0.
            ctx.R13 = ctx.R13 + 0x00000004u;
            var v18 = ctx.R13;
            var v19 = v18;
            ctx.R0 = Memory.Read32((uint)(v19), (uint)0x00000000);
            ctx.R13 = v18 + 0x00000004u;
            var v21 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(v21, (v21 & 1) != 0);
            // The own-range check here covers 0x0802958E up to 0x080295A6.
            if ((v21 & ~0x00000001u) == returnAddress)
            {
            }
            else {
                if ((v21 & ~0x00000001u) - 0x0802958Eu < 0x00000018u)
                    throw Recomp.JumpError("sub_802958C", (uint)0x080295A4, v21);
                Recomp.IndirectJump(ctx, v21);
            }
        }
    }
}
