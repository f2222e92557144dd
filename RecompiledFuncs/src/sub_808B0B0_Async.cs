/*
 * Four Thumb routines run as C# against emulated ARM registers and flags (ctx) and emulated
 * memory, and every block charges its fetch cost to Scheduler.Cycles. Each routine saves LR on the
 * emulated stack and asks GetCutsceneFlag about flag 34. Only when that byte reads zero does it
 * run a fixed chain of calls, whose arguments are placed in R0–R2 just before each call.
 * sub_808B0B0_Async also needs the caller's R0 low byte to be 48, flag 29 clear and
 * ItemInInventoryOrHeld(120) nonzero, and then it sets flag 29. On exit each routine pops the
 * saved LR and either returns or passes the address to IndirectJump.
 */
#pragma warning disable CS8981

using System.Diagnostics.CodeAnalysis;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using Unsafe = System.Runtime.CompilerServices.Unsafe;
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {

        // void sub_808B0B0_Async(RecompContext ctx)
        public static void sub_808B0B0_Async(RecompContext ctx) {
            // The caller's LR with the Thumb bit cleared. The epilogue compares the popped address
            // against it to tell a plain return from a jump elsewhere.
            var returnAddress = ctx.R14 & ~1U;
            // Charges the entry instructions before any work is done; each later block adds its
            // own fetch cost before its instructions take effect.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx); // LIBRECOMP: Not in original code.
            var u_6 = ctx.R13;
            // Equivalent of push {r4, lr}: R4 goes to SP-8 and LR to SP-4, so the epilogue pops R4
            // first and then the return address.
            var u_5 = u_6 - 8;
            Memory.Write32(u_5, ctx.R4);
            Memory.Write32(u_5 + 4, ctx.R14);
            // Covers the two consecutive word stores; note that the timing helper's result is
            // subtracted from the cycle count, not added.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(u_5, 2);
            ctx.R13 -= 8;
            // Reserves one more word below the saved registers. Its address, the new SP, is later
            // passed in R0 as the buffer for BufferCutsceneProtagonists.
            ctx.R13 -= 4;
            // Keeps only the low byte of the incoming R0 in R4. For example, R0 = 0x1230 becomes
            // 0x30000000 after the shift and then 0x30 (48). That byte is compared with 48 only
            // after three calls have run.
            ctx.R0 <<= 24;
            var u_4 = ctx.R0 >> 24;
            // The value is at most 255, so N always ends false; Z is set only for a zero byte.
            ctx.N = (int)u_4 < 0;
            ctx.Z = u_4 == 0;
            // The carry of the right shift is bit 23 of the shifted R0, which the left shift has
            // just cleared, so C always ends false here.
            ctx.C = (ctx.R0 & 0x800000) != 0;
            ctx.R4 = u_4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR is set to the next instruction with bit 0 set, as a Thumb call would set it, so a
            // callee that pops it and compares it with its entry LR sees a normal return.
            ctx.R14 = 0x808B0BD; // bl       CutsceneGetLeader
            // No argument is set for CutsceneGetLeader here; its result in R0 becomes R1 for the
            // next call.
            CutsceneGetLeader(ctx);
            // Every call is followed by this check. When the scheduler is unwinding and cannot
            // resume at the instruction after the call, the routine returns at once and leaves the
            // remaining steps undone.
            if (IsUnwinding && !TryResumeAt(0x808B0BC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            var u_3 = ctx.R0;
            var u_0 = u_3;
            var u_1 = 0U;
            // Copies the leader value into R1 by adding zero. Adding zero can neither carry nor
            // overflow, so C and V are cleared; N and Z are overwritten just below.
            var u_2 = u_0 + u_1;
            ctx.C = u_2 < u_0;
            ctx.V = unchecked((int)((u_0 ^ u_2) & (u_1 ^ u_2))) < 0;
            ctx.R1 = u_2;
            // R0 = SP points at the reserved scratch word, and R2 = 0 is the third argument.
            ctx.R0 = ctx.R13;
            var u_7 = 0U;
            ctx.N = (int)u_7 < 0;
            ctx.Z = u_7 == 0;
            ctx.R2 = u_7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B0C7; // bl       BufferCutsceneProtagonists
            // This call comes before any flag check, so it runs on every entry, even when flag 34
            // then ends the routine early.
            BufferCutsceneProtagonists(ctx);
            if (IsUnwinding && !TryResumeAt(0x808B0C6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Flag 34 is the first gate in all four routines.
            var u_13 = 34U;
            ctx.N = (int)u_13 < 0;
            ctx.Z = u_13 == 0;
            ctx.R0 = u_13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B0CD; // bl       GetCutsceneFlag
            GetCutsceneFlag(ctx);
            if (IsUnwinding && !TryResumeAt(0x808B0CC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of GetCutsceneFlag's result counts. Shifting it to the top makes
            // the compare with 0 set Z exactly when that byte is zero, so a return of 0x100 tests
            // as zero.
            ctx.R0 <<= 24;
            var u_11 = ctx.R0;
            var u_12 = 0U;
            var u_14 = u_11 - u_12;
            ctx.N = (int)u_14 < 0;
            ctx.Z = u_14 == 0;
            ctx.C = u_11 >= u_12;
            ctx.V = unchecked((int)((u_11 ^ u_12) & (u_11 ^ u_14))) < 0;
            uint u_8, u_9, u_10, u_15, u_24, u_25, u_26, u_27, u_30, u_31, u_32, u_33, u_34, u_35, u_36, u_37, u_38, u_39;
            // A nonzero flag 34 skips straight to the epilogue. Each nested branch below adds one
            // more condition that must hold before anything is called.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                u_8 = ctx.R4;
                u_9 = 48U;
                // Compares the saved low byte with 48; any other value ends the routine without
                // further calls.
                u_10 = u_8 - u_9;
                ctx.N = (int)u_10 < 0;
                ctx.Z = u_10 == 0;
                ctx.C = u_8 >= u_9;
                ctx.V = unchecked((int)((u_8 ^ u_9) & (u_8 ^ u_10))) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Flag 29 must also read zero; this is the same number that is later passed to
                    // SetCutsceneFlag inside the innermost block.
                    u_15 = 29U;
                    ctx.N = (int)u_15 < 0;
                    ctx.Z = u_15 == 0;
                    ctx.R0 = u_15;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808B0DD; // bl       GetCutsceneFlag
                    GetCutsceneFlag(ctx);
                    if (IsUnwinding && !TryResumeAt(0x808B0DC)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    u_24 = ctx.R0;
                    u_25 = 0U;
                    u_26 = u_24 - u_25;
                    ctx.N = (int)u_26 < 0;
                    ctx.Z = u_26 == 0;
                    ctx.C = u_24 >= u_25;
                    ctx.V = unchecked((int)((u_24 ^ u_25) & (u_24 ^ u_26))) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // ItemInInventoryOrHeld is asked about 120. The test below is inverted
                        // compared with the flag checks: only a nonzero low byte continues.
                        u_27 = 120U;
                        ctx.N = (int)u_27 < 0;
                        ctx.Z = u_27 == 0;
                        ctx.R0 = u_27;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808B0E9; // bl       ItemInInventoryOrHeld
                        ItemInInventoryOrHeld(ctx);
                        if (IsUnwinding && !TryResumeAt(0x808B0E8)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        u_30 = ctx.R0;
                        u_31 = 0U;
                        u_32 = u_30 - u_31;
                        ctx.N = (int)u_32 < 0;
                        ctx.Z = u_32 == 0;
                        ctx.C = u_30 >= u_31;
                        ctx.V = unchecked((int)((u_30 ^ u_31) & (u_30 ^ u_32))) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            u_33 = 29U;
                            ctx.N = (int)u_33 < 0;
                            ctx.Z = u_33 == 0;
                            ctx.R0 = u_33;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B0F5; // bl       SetCutsceneFlag
                            // Flag 29 is set before GetLeader, the text substitution and the
                            // dialogue run.
                            SetCutsceneFlag(ctx);
                            if (IsUnwinding && !TryResumeAt(0x808B0F4)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            // R4 now holds a fixed RAM address. After GetLeader it is passed in R0
                            // to SubstitutePlaceholderStringTags, with the leader in R1 and 0 in
                            // R2.
                            ctx.R4 = 0x0202DF98;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B0FB; // bl       GetLeader
                            GetLeader(ctx);
                            if (IsUnwinding && !TryResumeAt(0x808B0FA)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // GetLeader's result has to move to R1 before R0 is overwritten with
                            // the RAM address.
                            ctx.R1 = ctx.R0;
                            u_34 = ctx.R4;
                            u_35 = 0U;
                            u_36 = u_34 + u_35;
                            ctx.C = u_36 < u_34;
                            ctx.V = unchecked((int)((u_34 ^ u_36) & (u_35 ^ u_36))) < 0;
                            // Adding zero again acts as a move, clearing C and V; N and Z come
                            // from the 0 loaded into R2.
                            ctx.R0 = u_36;
                            u_37 = 0U;
                            ctx.N = (int)u_37 < 0;
                            ctx.Z = u_37 == 0;
                            ctx.R2 = u_37;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B105; // bl       SubstitutePlaceholderStringTags
                            SubstitutePlaceholderStringTags(ctx);
                            if (IsUnwinding && !TryResumeAt(0x808B104)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            // DisplayDungeonDialogue_Async gets only a fixed ROM address in R0.
                            ctx.R0 = 0x08105244;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B10B; // bl       DisplayDungeonDialogue_Async
                            DisplayDungeonDialogue_Async(ctx);
                            if (IsUnwinding && !TryResumeAt(0x808B10A)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // sub_80421C0 is called with R0 = 0 and R1 = 212.
                            ctx.R0 = 0U;
                            u_38 = 212U;
                            ctx.N = (int)u_38 < 0;
                            ctx.Z = u_38 == 0;
                            ctx.R1 = u_38;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B113; // bl       sub_80421C0
                            sub_80421C0(ctx);
                            if (IsUnwinding && !TryResumeAt(0x808B112)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // DungeonWaitFrames_Async takes R0 = 10 and R1 = 70; the three
                            // routines below pass the same pair.
                            ctx.R0 = 10U;
                            u_39 = 70U;
                            ctx.N = (int)u_39 < 0;
                            ctx.Z = u_39 == 0;
                            ctx.R1 = u_39;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B11B; // bl       DungeonWaitFrames_Async
                            DungeonWaitFrames_Async(ctx);
                            if (IsUnwinding && !TryResumeAt(0x808B11A)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // No arguments are set before this call, so
                            // PotentiallyCreateMusicBox_Async sees whatever R0–R2 held after the
                            // wait call.
                            ctx.R14 = 0x808B11F; // bl       PotentiallyCreateMusicBox_Async
                            PotentiallyCreateMusicBox_Async(ctx);
                            if (IsUnwinding && !TryResumeAt(0x808B11E)) return;
                        }
                    }
                }
            }
            // Epilogue: drops the scratch word, pops R4, then pops the saved LR into R0 and
            // branches to it.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 4;
            var sp_1 = ctx.R13;
            var sp_1_2 = sp_1;
            // Restores the caller's R4, which this routine overwrote with the byte value and then
            // the RAM address.
            ctx.R4 = Memory.Read32(sp_1_2, 0x47004700);
            ctx.R13 = sp_1 + 4;
            var sp_0 = ctx.R13;
            var sp_0_2 = sp_0;
            // The word popped here is the LR that was pushed at entry.
            ctx.R0 = Memory.Read32(sp_0_2, 0x00000000);
            ctx.R13 = sp_0 + 4;
            var target = ctx.R0;
            // Jump timing depends on whether bit 0 of the target requests Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // In the normal case the popped address equals the caller's LR, and the C# method just
            // returns to its caller. Any other target is dispatched through IndirectJump.
            if (unchecked((target & ~1U) != returnAddress)) {
                // A target inside this routine's own span cannot be entered mid-body, so it raises
                // JumpError. With base 0x808B0B2 and limit 126, that span is 0x808B0B2 through
                // 0x808B12F. Unsigned wraparound turns any address below the base into a huge
                // value, which fails the test.
                if (unchecked((target & ~1U) - 0x808B0B2) < 126) throw Recomp.JumpError("sub_808B0B0_Async", 0x808B124, target);
                IndirectJump(ctx, target);
            }
        }


        // -------- RegirockPreFightDialogue --------
        // void RegirockPreFightDialogue(RecompContext ctx)
        public static void RegirockPreFightDialogue(RecompContext ctx) {
            // Same entry pattern as above, but only LR is pushed, because R4 is never written
            // here.
            var returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx); // LIBRECOMP: Not in original code.
            var u_9 = ctx.R13;
            // One word at SP-4 holds the return address until the epilogue.
            Memory.Write32(u_9 - 4, ctx.R14);
            ctx.R13 -= 4;
            var u_8 = 34U;
            ctx.N = (int)u_8 < 0;
            ctx.Z = u_8 == 0;
            // R0 = 34 asks for the same gating flag as sub_808B0B0_Async.
            ctx.R0 = u_8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B139; // bl       GetCutsceneFlag
            GetCutsceneFlag(ctx);
            if (IsUnwinding && !TryResumeAt(0x808B138)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The same low-byte test of flag 34 applies: only a zero byte enters the block.
            ctx.R0 <<= 24;
            var u_6 = ctx.R0;
            var u_7 = 0U;
            var u_10 = u_6 - u_7;
            ctx.N = (int)u_10 < 0;
            ctx.Z = u_10 == 0;
            ctx.C = u_6 >= u_7;
            ctx.V = unchecked((int)((u_6 ^ u_7) & (u_6 ^ u_10))) < 0;
            uint u_3, u_4;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                u_3 = 4U;
                ctx.N = (int)u_3 < 0;
                ctx.Z = u_3 == 0;
                // sub_8085930 is called with R0 = 4 before the dialogue.
                ctx.R0 = u_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B145; // bl       sub_8085930
                sub_8085930(ctx);
                if (IsUnwinding && !TryResumeAt(0x808B144)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // A fixed ROM address for this routine's dialogue, passed in R0.
                ctx.R0 = 0x08104FD4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B14B; // bl       DisplayDungeonDialogue_Async
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x808B14A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The wait arguments (10, 70) match those in sub_808B0B0_Async.
                ctx.R0 = 10U;
                u_4 = 70U;
                ctx.N = (int)u_4 < 0;
                ctx.Z = u_4 == 0;
                ctx.R1 = u_4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B153; // bl       DungeonWaitFrames_Async
                DungeonWaitFrames_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x808B152)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // The value handed to sub_808563C differs for each routine; this one and its two
                // siblings are 0x10 apart (…B2C5, …B2D5, …B2E5).
                ctx.R0 = 0x0808B2C5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B159; // bl       sub_808563C
                sub_808563C(ctx);
                if (IsUnwinding && !TryResumeAt(0x808B158)) return;
            }
            // The epilogue only pops the saved LR into R0; there is no R4 or scratch word to
            // restore.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var sp_0 = ctx.R13;
            var sp_0_2 = sp_0;
            ctx.R0 = Memory.Read32(sp_0_2, 0x4FD44FD4);
            ctx.R13 = sp_0 + 4;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if (unchecked((target & ~1U) != returnAddress)) {
                // Self-jump span: base 0x808B132 with limit 50 covers 0x808B132 through 0x808B163.
                if (unchecked((target & ~1U) - 0x808B132) < 50) throw Recomp.JumpError("RegirockPreFightDialogue", 0x808B15A, target);
                IndirectJump(ctx, target);
            }
        }

        // -------- RegicePreFightDialogue --------
        // void RegicePreFightDialogue(RecompContext ctx)
        public static void RegicePreFightDialogue(RecompContext ctx) {
            // Same structure as RegirockPreFightDialogue. Only the dialogue address, the value
            // given to sub_808563C and the self-jump span differ.
            var returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx); // LIBRECOMP: Not in original code.
            var u_9 = ctx.R13;
            Memory.Write32(u_9 - 4, ctx.R14);
            ctx.R13 -= 4;
            var u_8 = 34U;
            ctx.N = (int)u_8 < 0;
            ctx.Z = u_8 == 0;
            ctx.R0 = u_8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B16D; // bl       GetCutsceneFlag
            GetCutsceneFlag(ctx);
            if (IsUnwinding && !TryResumeAt(0x808B16C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            var u_6 = ctx.R0;
            var u_7 = 0U;
            var u_10 = u_6 - u_7;
            ctx.N = (int)u_10 < 0;
            ctx.Z = u_10 == 0;
            ctx.C = u_6 >= u_7;
            ctx.V = unchecked((int)((u_6 ^ u_7) & (u_6 ^ u_10))) < 0;
            uint u_3, u_4;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                u_3 = 4U;
                ctx.N = (int)u_3 < 0;
                ctx.Z = u_3 == 0;
                ctx.R0 = u_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B179; // bl       sub_8085930
                sub_8085930(ctx);
                if (IsUnwinding && !TryResumeAt(0x808B178)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // This routine's dialogue address, which is 0x54 above Regirock's.
                ctx.R0 = 0x08105028;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B17F; // bl       DisplayDungeonDialogue_Async
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x808B17E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10U;
                u_4 = 70U;
                ctx.N = (int)u_4 < 0;
                ctx.Z = u_4 == 0;
                ctx.R1 = u_4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B187; // bl       DungeonWaitFrames_Async
                DungeonWaitFrames_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x808B186)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // 0x10 above the value that RegirockPreFightDialogue passes.
                ctx.R0 = 0x0808B2D5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B18D; // bl       sub_808563C
                sub_808563C(ctx);
                if (IsUnwinding && !TryResumeAt(0x808B18C)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var sp_0 = ctx.R13;
            var sp_0_2 = sp_0;
            ctx.R0 = Memory.Read32(sp_0_2, 0x50285028);
            ctx.R13 = sp_0 + 4;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if (unchecked((target & ~1U) != returnAddress)) {
                // Self-jump span: 0x808B166 through 0x808B197.
                if (unchecked((target & ~1U) - 0x808B166) < 50) throw Recomp.JumpError("RegicePreFightDialogue", 0x808B18E, target);
                IndirectJump(ctx, target);
            }
        }

        // -------- RegisteelPreFightDialogue --------
        // void RegisteelPreFightDialogue(RecompContext ctx)
        public static void RegisteelPreFightDialogue(RecompContext ctx) {
            // Third copy of the same pattern, differing in the same three values.
            var returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx); // LIBRECOMP: Not in original code.
            var u_9 = ctx.R13;
            Memory.Write32(u_9 - 4, ctx.R14);
            ctx.R13 -= 4;
            var u_8 = 34U;
            ctx.N = (int)u_8 < 0;
            ctx.Z = u_8 == 0;
            ctx.R0 = u_8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B1A1; // bl       GetCutsceneFlag
            GetCutsceneFlag(ctx);
            if (IsUnwinding && !TryResumeAt(0x808B1A0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            var u_6 = ctx.R0;
            var u_7 = 0U;
            var u_10 = u_6 - u_7;
            ctx.N = (int)u_10 < 0;
            ctx.Z = u_10 == 0;
            ctx.C = u_6 >= u_7;
            ctx.V = unchecked((int)((u_6 ^ u_7) & (u_6 ^ u_10))) < 0;
            uint u_3, u_4;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                u_3 = 4U;
                ctx.N = (int)u_3 < 0;
                ctx.Z = u_3 == 0;
                ctx.R0 = u_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B1AD; // bl       sub_8085930
                sub_8085930(ctx);
                if (IsUnwinding && !TryResumeAt(0x808B1AC)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // This routine's dialogue address, which is 0x0C above Regice's.
                ctx.R0 = 0x08105034;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B1B3; // bl       DisplayDungeonDialogue_Async
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x808B1B2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10U;
                u_4 = 70U;
                ctx.N = (int)u_4 < 0;
                ctx.Z = u_4 == 0;
                ctx.R1 = u_4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B1BB; // bl       DungeonWaitFrames_Async
                DungeonWaitFrames_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x808B1BA)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // 0x10 above the value that RegicePreFightDialogue passes.
                ctx.R0 = 0x0808B2E5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B1C1; // bl       sub_808563C
                sub_808563C(ctx);
                if (IsUnwinding && !TryResumeAt(0x808B1C0)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var sp_0 = ctx.R13;
            var sp_0_2 = sp_0;
            ctx.R0 = Memory.Read32(sp_0_2, 0x50345034);
            ctx.R13 = sp_0 + 4;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if (unchecked((target & ~1U) != returnAddress)) {
                // Self-jump span: 0x808B19A through 0x808B1CB.
                if (unchecked((target & ~1U) - 0x808B19A) < 50) throw Recomp.JumpError("RegisteelPreFightDialogue", 0x808B1C2, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
