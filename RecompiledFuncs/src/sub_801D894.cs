/*
 * Fills two text windows with rescue team information. It first picks a place name from a byte at
 * offset 6 of a structure reached through a pointer stored at a fixed address: the current ground
 * place when the byte is 0, otherwise a friend area. The name is formatted into a 100-byte-plus
 * stack buffer, measured, and printed horizontally centred in window 1. Window 2 gets the team
 * rank badge from LoadTeamRankBadge, a rank line built with sprintfStatic, and a second line built
 * from a word read through another fixed-address pointer. Each window is prepared with
 * CallPrepareTextbox_8008C54 and sub_80073B8 before printing and finished with sub_80073E0
 * afterwards, always in that order.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static /* 0x0801D894 */ void sub_801D894(RecompContext ctx) { // .thumb_func
            // Kept so the closing pop can check that it returns to the caller.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5, R6 and LR; then a 104-byte frame is reserved, whose word at SP is
                // the stacked fifth argument for PrintStringOnWindow and whose remainder from SP+4
                // is the text buffer.
                uint __sp = ctx.R13;
                uint __cnt_4 = 4;
                Memory.Write32(__sp - __cnt_4 * 4, ctx.R4);
                Memory.Write32(__sp - __cnt_4 * 4 + 4, ctx.R5);
                Memory.Write32(__sp - __cnt_4 * 4 + 8, ctx.R6);
                Memory.Write32(__sp - __cnt_4 * 4 + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp - __cnt_4 * 4, 4);
                ctx.R13 = __sp - __cnt_4 * 4;
            }
            ctx.R13 = ctx.R13 - 104;
            // Loads a pointer from a fixed address, then reads the byte at offset 6 of the
            // structure it points to.
            ctx.R0 = 0x0203B250;
            ctx.R1 = Loads.Word(ctx.R0, 0x28002800);
            ctx.R0 = Memory.Read8(ctx.R1 + 6, 0xD104D104);
            uint num = ctx.R0;
            uint num2 = 0;
            uint diff = num - num2;
            ctx.N = (int)diff < 0; ctx.Z = diff == 0; ctx.C = num >= num2; ctx.V = ((num ^ num2) & (num ^ diff) & 0x80000000) != 0;
            // Zero selects GetCurrentGroundPlaceName with no further argument; any other value is
            // reloaded into R0 as the argument to GetFriendAreaName.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D8A7;
                Funcs.GetCurrentGroundPlaceName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D8A6)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R1 + 6, 0xFE39FE39);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D8B3;
                Funcs.GetFriendAreaName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D8B2)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0);
                // FormatString gets the name in R0, the buffer at SP+4, SP+104 (the end of the
                // frame) in R2, and 0 in R3.
                ctx.R2 = ctx.R13 + 0x68;
                ctx.R1 = ctx.R13 + 4;
                uint num3 = 0;
                ctx.N = (int)num3 < 0; ctx.Z = num3 == 0; ctx.R3 = num3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D8BD;
                Funcs.FormatString(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D8BC)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                // Measures the formatted text so it can be centred.
                ctx.R0 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D8C3;
                Funcs.GetStringLineWidth(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D8C2)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0);
                // Computes (128 − width) / 2 as a signed division that rounds toward zero: the
                // sign bit is added before the arithmetic shift, e.g. width 50 gives 39 and width
                // 131 gives −3 + 1 = −2, then −1.
                ctx.R4 = 128;               // =0x80
                ctx.R4 = ctx.R4 - ctx.R0;
                ctx.R0 = ctx.R4 >> 31;
                uint num4 = ctx.R4;
                uint num5 = ctx.R0;
                uint num6 = num4 + num5;
                ctx.V = ((num4 ^ num6) & (num5 ^ num6) & 0x80000000) != 0;
                ctx.R4 = num6;
                uint num7 = (uint)((int)ctx.R4 >> 1);
                ctx.C = (ctx.R4 & 1) != 0;
                ctx.R4 = num7;
                uint num8 = 1;
                ctx.N = (int)num8 < 0; ctx.Z = num8 == 0; ctx.R0 = num8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D8D3;
                // Window 1 is prepared before printing and closed with sub_80073E0 afterwards; the
                // same bracket is used for window 2 below.
                Funcs.CallPrepareTextbox_8008C54(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D8D2)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                uint num9 = 1;
                ctx.N = (int)num9 < 0; ctx.Z = num9 == 0; ctx.R0 = num9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D8D9;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D8D8)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1);
                // R6 stays 0 for the rest of the method and is stored as the stacked argument for
                // each PrintStringOnWindow call; that depends on callees preserving R6.
                ctx.R6 = 0;
                Memory.Write32(ctx.R13, ctx.R6);
                uint num10 = ctx.R4;
                uint num11 = 0;
                uint num12 = num10 + num11;
                ctx.C = num12 < num10;
                ctx.V = ((num10 ^ num12) & (num11 ^ num12) & 0x80000000) != 0;
                ctx.R0 = num12;
                // Prints at the centred x in R4, y 4, from the buffer, on window 1.
                ctx.R1 = 4;
                ctx.R2 = ctx.R13 + 4;
                uint num13 = 1;
                ctx.N = (int)num13 < 0; ctx.Z = num13 == 0; ctx.R3 = num13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D8E9;
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D8E8)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                uint num14 = 1;
                ctx.N = (int)num14 < 0; ctx.Z = num14 == 0; ctx.R0 = num14;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D8EF;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D8EE)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                uint num15 = 2;
                ctx.N = (int)num15 < 0; ctx.Z = num15 == 0; ctx.R0 = num15;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D8F5;
                Funcs.CallPrepareTextbox_8008C54(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D8F4)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                uint num16 = 2;
                ctx.N = (int)num16 < 0; ctx.Z = num16 == 0; ctx.R0 = num16;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D8FB;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D8FA)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0);
                // Arguments 2, 8 and 6 pass through LoadTeamRankBadge unchanged into
                // WriteGFXToBG0Window.
                ctx.R0 = 2;
                ctx.R1 = 8;
                uint num17 = 6;
                ctx.N = (int)num17 < 0; ctx.Z = num17 == 0; ctx.R2 = num17;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D905;
                Funcs.LoadTeamRankBadge(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D904)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // R5 holds the format pointer for the first sprintfStatic; being callee-saved, it
                // survives the rank lookups.
                ctx.R5 = 0x080DBF3C;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D90B;
                Funcs.GetRescueTeamRank(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D90A)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
                // Keeps only the low byte of the rank before asking for its string.
                ctx.R0 = ctx.R0 << 24;
                uint num18 = ctx.R0 >> 24;
                ctx.N = (int)num18 < 0; ctx.Z = num18 == 0; ctx.C = (ctx.R0 & 0x800000) != 0; ctx.R0 = num18;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D913;
                Funcs.GetTeamRankString(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D912)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                uint num19 = ctx.R0;
                uint zero19 = 0;
                uint num20 = num19 + zero19;
                ctx.N = (int)num20 < 0; ctx.Z = num20 == 0; ctx.C = num20 < num19; ctx.V = ((num19 ^ num20) & (zero19 ^ num20) & 0x80000000) != 0;
                // The rank string is kept in R4 because GetTeamRankPts overwrites R0.
                ctx.R4 = num20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D919;
                Funcs.GetTeamRankPts(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D918)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0);
                // sprintfStatic gets buffer SP+4, format R5, rank string R4 and points R3,
                // overwriting the place name already printed.
                ctx.R3 = ctx.R0;
                ctx.R0 = ctx.R13 + 4;
                ctx.R1 = ctx.R5;
                uint num21 = ctx.R4;
                uint zero21 = 0;
                uint num22 = num21 + zero21;
                ctx.N = (int)num22 < 0; ctx.Z = num22 == 0; ctx.C = num22 < num21; ctx.V = ((num21 ^ num22) & (zero21 ^ num22) & 0x80000000) != 0;
                ctx.R2 = num22;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D925;
                Funcs.sprintfStatic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D924)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1);
                // Printed at x 32, y 4 on window 2; the buffer must be consumed here because the
                // next sprintfStatic reuses it.
                Memory.Write32(ctx.R13, ctx.R6);
                ctx.R0 = 32;     // =0x20
                ctx.R1 = 4;
                ctx.R2 = ctx.R13 + 4;
                uint num23 = 2;
                ctx.N = (int)num23 < 0; ctx.Z = num23 == 0; ctx.R3 = num23;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D933;
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D932)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 2, 2, 2);
                ctx.R1 = 0x080DBF4C;
                ctx.R0 = 0x0203B460;
                ctx.R0 = Loads.Word(ctx.R0, 0x00920092);
                ctx.R2 = 152;                                                         // =0x98
                // 152 shifted left 2 is 608, the byte offset of the word read from the structure
                // the fixed-address pointer refers to.
                ctx.R2 = ctx.R2 << 2;
                uint num24 = ctx.R0;
                uint num25 = ctx.R2;
                uint num26 = num24 + num25;
                ctx.N = (int)num26 < 0; ctx.Z = num26 == 0;
                ctx.C = num26 < num24;
                ctx.V = ((num24 ^ num26) & (num25 ^ num26) & 0x80000000) != 0;
                ctx.R0 = num26;
                ctx.R2 = Loads.Word(ctx.R0, 0xF7EFF7EF);
                ctx.R0 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D947;
                Funcs.sprintfStatic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D946)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1);
                Memory.Write32(ctx.R13, ctx.R6);
                ctx.R0 = 32;
                // Second line of window 2 at x 32, y 18, below the rank line.
                ctx.R1 = 18;
                ctx.R2 = ctx.R13 + 4;
                uint num27 = 2;
                ctx.N = (int)num27 < 0; ctx.Z = num27 == 0; ctx.R3 = num27;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D955;
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D954)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                uint num28 = 2;
                ctx.N = (int)num28 < 0; ctx.Z = num28 == 0; ctx.R0 = num28;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D95B;
                // Closes window 2 only after both lines are printed.
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D95A)) {
                    return;
                }
            }
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the 104-byte frame, then restores R4–R6 in push order.
                ctx.R13 = ctx.R13 + 104;
                uint sp = ctx.R13;
                uint r13 = sp;
                ctx.R4 = Memory.Read32(r13 + 0 * 4, 0x47004700);
                ctx.R5 = Memory.Read32(r13 + 1 * 4, 0x47004700);
                ctx.R6 = Memory.Read32(r13 + 2 * 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13, 3);
                ctx.R13 = sp + 3 * 4;
                uint r132 = ctx.R13;
                uint num29 = r132;
                // The saved LR comes back through R0, so an unexpected value can be redirected.
                ctx.R0 = Memory.Read32(num29, 0x0);
                ctx.R13 = r132 + 4;
                uint num30 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(num30, (num30 & 1) != 0);
                if ((num30 & ~1u) != returnAddress) {
                    // A popped target inside this method's span just past its entry (unsigned
                    // offset below 0xDA) raises JumpError; any other mismatch is handed to
                    // IndirectJump.
                    if (((num30 & ~1u) - 0x0801D896) < 0xDA) {
                        throw Recomp.JumpError("sub_801D894", 0x0801D960, num30);
                    }
                    Recomp.IndirectJump(ctx, num30); return;
                }
                return;
            }
        }
    }
}
