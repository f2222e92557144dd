/*
 * Both routines run on a guest CPU state held in ctx and drive the dungeon stairs menu.
 * ShowAndPrintOnStairsMenu opens windows, picks a word by floor type and passes it to
 * PrintStringOnWindow twice. AddStairsSubMenuOptions clears a memory word and adds two sub-menu
 * actions. Each routine charges fetch cycles to Scheduler, services pending events at entry, saves
 * registers on the emulated stack at R13, passes arguments in R0–R3, then restores them and leaves
 * through the popped link value. After every call, an unwinding Recomp stops the routine unless
 * TryResumeAt accepts the resume address.
 */
using LibRecomp;
using AGBModern;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ShowAndPrintOnStairsMenu(RecompContext ctx)
        {
        // The link register with bit 0 cleared; the exit compares the popped return value against
        // it to choose between a plain return and an indirect jump.
        uint _calculated_return_address = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 3, 3, 2, 0);
        // Events are checked only here; cycles charged later in this routine are not tested
        // against NextEvent within it.
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint r13_offset_1 = ctx.R13;
            uint r13_value_2 = r13_offset_1 - 12u;
            // R4, R5 and the link register go into ascending words, so the exit pops R4 and R5
            // first and the return value last.
            Memory.Write32(r13_value_2, ctx.R4);
            Memory.Write32(r13_value_2 + 4u, ctx.R5);
            Memory.Write32(r13_value_2 + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_value_2, 3);
            ctx.R13 = r13_offset_1 - 12u;
            // Reserves one more word below the saved registers; it is the stack slot written
            // before each PrintStringOnWindow call.
            ctx.R13 = ctx.R13 - 4u;
            // Adding zero copies R1 into R0, so C and V always come out false.
            uint op1_3 = ctx.R1;
            uint op2_5 = 0u;
            uint result_6 = op1_3 + op2_5;
            ctx.C = result_6 < op1_3;
            ctx.V = (int)((op1_3 ^ result_6) & (op2_5 ^ result_6)) < 0;
            ctx.R0 = result_6;
            ctx.R3 = 0u;
            ctx.R1 = 1u;
            // Stores the bytes 1, 0, 11, 0 at R2 to R2+3 through the caller's pointer, so R2 must
            // address four writable bytes.
            Memory.Write8(ctx.R2, (byte)(ctx.R1 & 0xFFu));
            Memory.Write8(ctx.R2 + 1u, (byte)(ctx.R3 & 0xFFu));
            ctx.R1 = 11u;
            Memory.Write8(ctx.R2 + 2u, (byte)(ctx.R1 & 0xFFu));
            Memory.Write8(ctx.R2 + 3u, (byte)(ctx.R3 & 0xFFu));
            uint result_19 = 1u;
            ctx.N = (int)result_19 < 0;
            ctx.Z = result_19 == 0u;
            ctx.R1 = result_19;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address plus 1, which keeps bit 0 set; TryResumeAt
            // takes the even address 134629818.
            ctx.R14 = 134629819u;
            Funcs.DungeonShowWindows(ctx);
            // While unwinding, the routine returns at once unless execution can resume right after
            // this call, and its own pops are then skipped.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629818u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint result_25 = 0u;
            ctx.N = (int)result_25 < 0;
            ctx.Z = result_25 == 0u;
            ctx.R0 = result_25;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134629825u;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629824u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134629829u;
            Funcs.GetFloorType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629828u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // A left shift and then a logical right shift by 24 keep only the low byte of
            // GetFloorType's result, so the value is 0 to 255.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            uint op2_53 = 1u;
            uint result_60;
            uint op1_50;
            uint result_57;
            // Picks a data address by floor type: 1 selects 135259940, 2 selects 135259936, and
            // any other value, including 0, selects 135259916.
            ctx.Z = (ctx.R0 - 1u) == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R0 = 135259940u;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                op1_50 = ctx.R0;
                result_57 = op1_50 - op2_53;
                ctx.N = (int)result_57 < 0;
                ctx.Z = result_57 == 0u;
                ctx.V = (int)((op1_50 ^ op2_53) & (op1_50 ^ result_57)) < 0;
                // Signed less-or-equal test against 1; since 1 was already handled, it holds only
                // for 0, which takes the default address. Example: 3 gives 3 − 1 = 2 with N, Z and
                // V clear, so the test fails, and 3 − 2 = 1 is nonzero, so 3 also reaches the
                // default.
                bool condition_61 = ctx.Z || ctx.N != ctx.V;
                bool isSecondFloorType = false;
                if (condition_61)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    op2_53 = 2u;
                    result_60 = ctx.R0 - op2_53;
                    ctx.Z = result_60 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        isSecondFloorType = true;
                    }
                }
                if (isSecondFloorType)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135259936u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135259916u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
            // The word at the chosen address goes into R5 and is passed in R2 to both
            // PrintStringOnWindow calls; R5 keeps it for the second call.
            ctx.R5 = Loads.Word(ctx.R0, 2483065856u);
            uint result_72 = 0u;
            ctx.R4 = result_72;
            // R4 is zero, so the reserved stack word is zeroed; it is written again before the
            // second call.
            Memory.Write32(ctx.R13, ctx.R4);
            // The first print uses R0 = 12, R1 = 0 and R3 = 0.
            ctx.R0 = 12u;
            ctx.R1 = 0u;
            uint op2_77 = 0u;
            uint op1_74 = ctx.R5;
            uint result_79 = op1_74 + op2_77;
            ctx.C = result_79 < op1_74;
            ctx.V = (int)((op1_74 ^ result_79) & (op2_77 ^ result_79)) < 0;
            ctx.R2 = result_79;
            uint result_84 = 0u;
            ctx.N = (int)result_84 < 0;
            ctx.Z = result_84 == 0u;
            ctx.R3 = result_84;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134629881u;
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629880u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            // The second print reuses the same word with R0 = 8 and R1 = 18.
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = 8u;
            ctx.R1 = 18u;
            uint op2_98 = 0u;
            uint op1_95 = ctx.R5;
            uint result_100 = op1_95 + op2_98;
            ctx.C = result_100 < op1_95;
            ctx.V = (int)((op1_95 ^ result_100) & (op2_98 ^ result_100)) < 0;
            ctx.R2 = result_100;
            uint result_105 = 0u;
            ctx.N = (int)result_105 < 0;
            ctx.Z = result_105 == 0u;
            ctx.R3 = result_105;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134629895u;
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629894u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint result_111 = 0u;
            ctx.N = (int)result_111 < 0;
            ctx.Z = result_111 == 0u;
            ctx.R0 = result_111;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134629901u;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629900u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the reserved word, then pops R4 and R5, which restores the caller's values.
            ctx.R13 = ctx.R13 + 4u;
            uint r13_offset_126 = ctx.R13;
            uint r13_value_127 = r13_offset_126;
            ctx.R4 = Memory.Read32(r13_value_127, 1191200512u);
            ctx.R5 = Memory.Read32(r13_value_127 + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_value_127, 2);
            ctx.R13 = r13_offset_126 + 8u;
            uint r13_offset_133 = ctx.R13;
            uint r13_value_134 = r13_offset_133;
            // The saved link value is loaded into R0 and used as the jump target, so R0 carries no
            // result back to the caller.
            ctx.R0 = Memory.Read32(r13_value_134, 3877955364u);
            ctx.R13 = r13_offset_133 + 4u;
            uint result_104 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(result_104, (result_104 & 1u) != 0u);
            // A target equal to the entry link value is a plain return.
            if ((result_104 & ~1u) != _calculated_return_address)
            {
// Unsigned subtraction lets one compare cover both bounds, because a target below 134629794 wraps
// to a huge value. A target inside these 118 bytes, which hold every resume address above, raises
// JumpError; any other target goes through IndirectJump.
if ((result_104 & ~1u) - 134629794u < 118u)
{
    throw Recomp.JumpError("ShowAndPrintOnStairsMenu", 134629906u, result_104);
}
                Recomp.IndirectJump(ctx, result_104);
            }
        }


        public static void AddStairsSubMenuOptions(RecompContext ctx)
        {
        uint _calculated_return_address = ctx.R14 & ~1u;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 2, 1, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint r13_offset_1 = ctx.R13;
            // Only the link register is saved, so the frame is one word.
            Memory.Write32(r13_offset_1 - 4u, ctx.R14);
            ctx.R13 = r13_offset_1 - 4u;
            ctx.R1 = 33746540u;
            ctx.R0 = 0u;
            // Clears the word at 33746540 before the actions are added.
            Memory.Write32(ctx.R1, ctx.R0);
            // AddActionToDungeonSubMenu is called with R0 = 38 and then with R0 = 12, each time
            // with R1 = 0.
            ctx.R0 = 38u;
            uint result_6 = 0u;
            ctx.N = (int)result_6 < 0;
            ctx.Z = result_6 == 0u;
            ctx.R1 = result_6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134629929u;
            Funcs.AddActionToDungeonSubMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629928u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 12u;
            uint result_16 = 0u;
            ctx.N = (int)result_16 < 0;
            ctx.Z = result_16 == 0u;
            ctx.R1 = result_16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134629937u;
            Funcs.AddActionToDungeonSubMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629936u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134629941u;
            // sub_8045064 receives whatever values the second AddActionToDungeonSubMenu call left
            // in R0 to R3.
            Funcs.sub_8045064(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629940u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint r13_offset_26 = ctx.R13;
            uint r13_value_27 = r13_offset_26;
            // Pops the link value into R0 as the jump target, in the same way as
            // ShowAndPrintOnStairsMenu.
            ctx.R0 = Memory.Read32(r13_value_27, 4000116332u);
            ctx.R13 = r13_offset_26 + 4u;
            uint result_23 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(result_23, (result_23 & 1u) != 0u);
            if ((result_23 & ~1u) != _calculated_return_address)
            {
// The same range check covers the 34 bytes from 134629914. For example, a target of 134629920
// gives 6 < 34 and raises JumpError.
if ((result_23 & ~1u) - 134629914u < 34u)
{
    throw Recomp.JumpError("AddStairsSubMenuOptions", 134629942u, result_23);
}
                Recomp.IndirectJump(ctx, result_23);
            }
        }
    }
}
