/*
 * Recompiled Thumb routines that run guest code on an emulated ARM register context. Guest
 * registers, flags and stack live in RecompContext and emulated memory, and each method charges
 * fetch and execution cycles to Scheduler, servicing events once the count reaches NextEvent.
 * Calls between routines set R14 to the guest return point with bit 0 set, call the C# method
 * directly, and then stop at once while Recomp.IsUnwinding is set unless TryResumeAt accepts that
 * point. DrawQuestIcons opens a file, loads 64 palette entries from it and draws an icon for each
 * quest slot that passes CheckQuest. IsQuickSave and sub_8039880 reduce mail counts to a 0/1
 * result, and CreateWonderMailMenu allocates and seeds a menu state block.
 */
using AGBModern;
using LibRecomp;
#pragma warning disable CS8981, CA1707
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static unsafe partial class Original
    {
        public static void DrawQuestIcons(RecompContext ctx)
        {
            // Bit 0 (the Thumb marker) is cleared so this can be compared with the popped return
            // address at exit, which decides between a plain C# return and an indirect jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 4, 4, 1, 1);
            // Pending scheduler events run before any guest work, and again at the top of each
            // loop pass.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint spBeforePush = ctx.R13;
            // Guest push {r4-r7, lr}: SP drops 20 bytes and the registers fill ascending
            // addresses, R4 lowest and the return address highest.
            uint _pushTemp = ctx.R13 = spBeforePush - 20;
            Memory.Write32(_pushTemp, ctx.R4);
            Memory.Write32(_pushTemp + 4, ctx.R5);
            Memory.Write32(_pushTemp + 8, ctx.R6);
            Memory.Write32(_pushTemp + 12, ctx.R7);
            Memory.Write32(_pushTemp + 16, ctx.R14);
            // The five stores count as one sequential burst, so the cycles SequentialSaving
            // returns are taken back off.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_pushTemp, 5);
            // Thumb push takes only low registers and LR, so R8 is copied through R7 and pushed on
            // its own; it is popped back into R8 at exit.
            ctx.R7 = ctx.R8;
            uint _pushTemp2 = ctx.R13 = ctx.R13 - 4;
            Memory.Write32(_pushTemp2, ctx.R7);
            // Reserves 12 bytes at SP for the three stack arguments of WriteGFXToBG0Window,
            // written at SP+0, SP+4 and SP+8.
            ctx.R13 -= 12;
            // R0 and R1 are the arguments to OpenFileAndGetFileDataPtr; the pointer it returns is
            // kept in R6 for the whole routine and handed to CloseFile at the end.
            ctx.R0 = 0x80E785C;
            ctx.R1 = 0x8380000;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return point with bit 0 set for Thumb; the resume check after the call uses the same
            // address with bit 0 clear.
            ctx.R14 = 0x80397C5;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            // While unwinding, execution continues only if TryResumeAt accepts 0x80397C4;
            // otherwise the method leaves at once without restoring the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80397C4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R6 = ctx.R0;
            // R4 drives the first loop from 0 to 0x3F, 64 passes in all.
            ctx.R4 = 0;
            while (true)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R4;
                // The first argument to SetBGPaletteBufferColorArray is R4 + 0xB0, so it runs from
                // 0xB0 to 0xEF.
                ctx.R0 = ctx.R0 + 0xB0;
                // Two-level load: the word at file data + 4 is a pointer, and the word at that
                // pointer + 4 is a base to which R4 * 4 is added, so each pass hands over the next
                // 4-byte entry in R1.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R6 + 4, 0x68496849);
                ctx.R2 = ctx.R4 << 2;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R1 + 4, 0xF7CAF7CA);
                uint colorBase = ctx.R1;
                ctx.R1 = colorBase + ctx.R2;
                ctx.N = (int)(ctx.R1) < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < colorBase; ctx.V = ((int)(colorBase ^ ctx.R1) & (int)(ctx.R2 ^ ctx.R1)) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80397D9;
                Funcs.SetBGPaletteBufferColorArray(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80397D8)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1;
                uint diff = ctx.R4 - 0x3F;
                // CMP R4, #0x3F: the loop exits on signed greater-than (Z clear, N equal to V).
                // With R4 = 0x40 the difference is 1, so Z, N and V are all clear and the loop
                // breaks after the R4 = 0x3F pass.
                ctx.N = (int)diff < 0; ctx.Z = diff == 0; ctx.V = ((int)(ctx.R4 ^ 0x3F) & (int)(ctx.R4 ^ diff)) < 0;
                if ((!ctx.Z) && (ctx.N == ctx.V)) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Second loop state: R7 starts at 8 and is the R1 argument of each draw, R8 holds the
            // constant 0x49 passed as R2, and R4 counts quest slots from 0 to 11.
            ctx.R7 = 8;
            ctx.R0 = 0x49;
            ctx.R8 = ctx.R0;
            ctx.R4 = 0;
            while (true)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0x203B3B8; // 0x203B3B8
                // R5 = slot * 4 indexes two word tables, one at 0x203B3B8 and one at 0x203B388;
                // the word from the first table is CheckQuest's argument.
                ctx.R5 = ctx.R4 << 2;
                uint questTable = ctx.R0;
                ctx.N = (int)(ctx.R0 = ctx.R5 + questTable) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R5; ctx.V = ((int)(ctx.R5 ^ ctx.R0) & (int)(questTable ^ ctx.R0)) < 0;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 0, 0xFDF9FDF9);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80397F3;
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80397F2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of CheckQuest's result counts: shifting left by 24 keeps bits
                // 0-7, so 0x100 counts as false and 0x01 as true.
                ctx.R0 = ctx.R0 << 24;
                if ((ctx.Z = ctx.R0 == 0) == false)
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 3, 4, 3, 2);

                    // Stack arguments: SP+0 = 0x10, SP+4 = graphics address for this slot, SP+8 =
                    // the slot's word from the table at 0x203B388.
                    ctx.R0 = 0x10;
                    Memory.Write32(ctx.R13 + 0, ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R6 + 4, 0x68006800);
                    // Each slot's graphics are 128 bytes past the previous slot's: the base comes
                    // from the word that file data + 4 points to, so slot 3 gets base + 0x180.
                    ctx.R1 = ctx.R4 << 7;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x90019001);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R13 + 4, ctx.R0);
                    ctx.R0 = 0x203B388; // 0x203B388
                    ctx.R0 = ctx.R5 + ctx.R0;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 0, 0x20002000);
                    Memory.Write32(ctx.R13 + 8, ctx.R0);
                    // Register arguments are R0 = 0, R1 = R7, R2 = 0x49 and R3 = 0x10.
                    ctx.R0 = 0;
                    ctx.R1 = ctx.R7 + 0; ctx.C = false; ctx.V = false;
                    ctx.R2 = ctx.R8;
                    ctx.N = (int)(ctx.R3 = 0x10) < 0; ctx.Z = ctx.R3 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803981B;
                    Funcs.WriteGFXToBG0Window(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803981A)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // R7 advances by 16 only after a draw, so skipped slots leave no gap: if only
                    // slots 0 and 2 pass, they get R1 = 8 and R1 = 24.
                    ctx.R7 = ctx.R7 + 0x10;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1;
                uint diff = ctx.R4 - 0xB;
                // The same signed greater-than exit as the first loop, against 0xB, gives twelve
                // passes.
                ctx.N = (int)diff < 0; ctx.Z = diff == 0; ctx.V = ((int)(ctx.R4 ^ 0xB) & (int)(ctx.R4 ^ diff)) < 0;
                if ((!ctx.Z) && (ctx.N == ctx.V)) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The file data pointer held in R6 since the open call becomes CloseFile's argument.
            ctx.N = (int)(ctx.R0 = ctx.R6 + 0) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R6; ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8039829;
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039828)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Teardown runs in reverse of entry: drop the 12-byte argument area, pop the saved R8
            // through R3, then pop R4-R7.
            ctx.R13 = ctx.R13 + 0xC;
            uint _opPtr = ctx.R13;
            ctx.R3 = Memory.Read32(_opPtr + 0, 0xBCF0BCF0);
            ctx.R13 = ctx.R13 + 4;
            ctx.R8 = ctx.R3;
            uint _popPtr = ctx.R13;
            ctx.R4 = Memory.Read32(_popPtr + 0, 0x47004700);
            ctx.R5 = Memory.Read32(_popPtr + 4, 0x47004700);
            ctx.R6 = Memory.Read32(_popPtr + 8, 0x47004700);
            ctx.R7 = Memory.Read32(_popPtr + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_popPtr, 4);
            ctx.R13 = ctx.R13 + 0x10;
            uint _opPtr2 = ctx.R13;
            // The return address saved from LR is popped into R0; this routine leaves no result in
            // R0.
            ctx.R0 = Memory.Read32(_opPtr2 + 0, 0x785C785C);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            uint target = ctx.R0 & ~1u;
            if (target != returnAddress)
            {
                // Unsigned subtraction folds both bounds into one test: a target below 0x80397B6
                // wraps to a large value, so only 0x80397B6 to 0x8039843 throws. For example,
                // 0x80397C4 gives 0xE and raises JumpError; any other foreign target goes to
                // Recomp.IndirectJump.
                if ((target - 0x80397B6u) < 0x8Eu) throw Recomp.JumpError("DrawQuestIcons", 0x8039832u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
            return;
        }

        /// <summary>
        /// Returns R0 = 1 only when sub_8011FA8 returned 0xF1207 and either CountMailType(1) is
        /// nonzero, CountMailType(7) is nonzero, or sub_8011C1C returns 2; otherwise it returns 0.
        /// Later checks are skipped once an earlier one passes.
        /// </summary>
        public static void IsQuickSave(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint spBeforePush = ctx.R13;
            // Guest push {r4, r5, lr}, 12 bytes.
            uint _pushTemp = ctx.R13 = spBeforePush - 12;
            Memory.Write32(_pushTemp, ctx.R4);
            Memory.Write32(_pushTemp + 4, ctx.R5);
            Memory.Write32(_pushTemp + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_pushTemp, 3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803984B;
            Funcs.sub_8011FA8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803984A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R5 holds sub_8011FA8's result across the following calls until the final comparison.
            ctx.R5 = ctx.R0 + 0; ctx.C = false; ctx.V = false;
            // R4 is the result and defaults to 0.
            ctx.R4 = 0;
            // The first mail count query passes 1 as its argument.
            ctx.N = (int)(ctx.R0 = 1) < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8039855;
            Funcs.CountMailType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039854)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // conditionMet stays true unless both counts are zero and sub_8011C1C returns
            // something other than 2.
            bool conditionMet = true;
            ctx.C = true; ctx.V = false;
            if ((ctx.Z = ctx.R0 == 0) == false)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The second query, reached only when the first count is zero, passes 7.
                ctx.N = (int)(ctx.R0 = 7) < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803985F;
                Funcs.CountMailType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803985E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)ctx.R0 < 0; ctx.C = true; ctx.V = false;
                if ((ctx.Z = ctx.R0 == 0) == false)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8039867;
                    Funcs.sub_8011C1C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039866)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // A result equal to 2 sets Z and keeps conditionMet true; any other value
                    // clears it.
                    if ((ctx.Z = ctx.R0 - 2 == 0) == false)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        conditionMet = false;
                    }
                }
            }
            if (conditionMet)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                // Only an exact match between the saved R5 and 0xF1207 sets the result to 1.
                ctx.R0 = 0xF1207;
                if ((ctx.Z = ctx.R5 - ctx.R0 == 0) == false)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 1;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The result moves to R0, with the flags of the guest MOVS-style add.
            ctx.N = (int)(ctx.R0 = ctx.R4 + 0) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R4; ctx.V = false;
            uint _opPtr = ctx.R13;
            // R4 and R5 are restored first; the return address is then popped into R1 so that R0
            // keeps the result.
            ctx.R4 = Memory.Read32(_opPtr + 0, 0x47084708);
            ctx.R5 = Memory.Read32(_opPtr + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_opPtr, 2);
            ctx.R13 = ctx.R13 + 8;
            uint _opPtr2 = ctx.R13;
            ctx.R1 = Memory.Read32(_opPtr2 + 0, 0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            uint target = ctx.R1 & ~1u;
            if (target != returnAddress)
            {
                // Targets from 0x8039846 to 0x803987F lie inside this routine and raise JumpError;
                // other foreign targets are dispatched indirectly.
                if ((target - 0x8039846u) < 0x3Au) throw Recomp.JumpError("IsQuickSave", 0x8039878u, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
            return;
        }

        /// <summary>
        /// Makes the same mail test as IsQuickSave without the sub_8011FA8 comparison: it returns 1
        /// when CountMailType(1) or CountMailType(7) is nonzero, or when sub_8011C1C returns 2, and
        /// 0 otherwise.
        /// </summary>
        public static void sub_8039880(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint spBeforePush = ctx.R13;
            // Guest push {r4, lr}, 8 bytes.
            uint _pushTemp = ctx.R13 = spBeforePush - 8;
            Memory.Write32(_pushTemp, ctx.R4);
            Memory.Write32(_pushTemp + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_pushTemp, 2);
            // R4 is the result and defaults to 0.
            ctx.R4 = 0;
            ctx.N = (int)(ctx.R0 = 1) < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803988B;
            Funcs.CountMailType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803988A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            bool conditionMet = true;
            ctx.C = true; ctx.V = false;
            if ((ctx.Z = ctx.R0 == 0) == false)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = (int)(ctx.R0 = 7) < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8039895;
                Funcs.CountMailType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039894)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)ctx.R0 < 0; ctx.C = true; ctx.V = false;
                if ((ctx.Z = ctx.R0 == 0) == false)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803989D;
                    Funcs.sub_8011C1C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803989C)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Any sub_8011C1C result other than 2 clears conditionMet, so the routine
                    // returns 0.
                    if ((ctx.Z = ctx.R0 - 2 == 0) == false)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        conditionMet = false;
                    }
                }
            }
            if (conditionMet)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Reached when either count is nonzero or sub_8011C1C returned 2.
                ctx.R4 = 1;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.N = (int)(ctx.R0 = ctx.R4 + 0) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R4; ctx.V = false;
            uint _opPtr = ctx.R13;
            ctx.R4 = Memory.Read32(_opPtr + 0, 0x47084708);
            ctx.R13 = ctx.R13 + 4;
            uint _opPtr2 = ctx.R13;
            // The return address goes into R1 so that R0 keeps the 0/1 result.
            ctx.R1 = Memory.Read32(_opPtr2 + 0, 0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            uint target = ctx.R1 & ~1u;
            if (target != returnAddress)
            {
                // Targets from 0x8039882 to 0x80398A9 lie inside this routine and raise JumpError.
                if ((target - 0x8039882u) < 0x28u) throw Recomp.JumpError("sub_8039880", 0x80398A8u, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
            return;
        }

        /// <summary>
        /// Calls ResetUnusedInputStruct and ShowWindows, then allocates a 0x49C-byte block and
        /// stores its pointer at 0x203B3E8. It zeroes the block, seeds several fields, calls
        /// SetWonderMailMainMenuState(0x11) and always returns 1 unless unwinding cuts it short.
        /// </summary>
        public static void CreateWonderMailMenu(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint spBeforePush = ctx.R13;
            uint _pushTemp = ctx.R13 = spBeforePush - 12;
            Memory.Write32(_pushTemp, ctx.R4);
            Memory.Write32(_pushTemp + 4, ctx.R5);
            Memory.Write32(_pushTemp + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_pushTemp, 3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80398B3;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80398B2)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // ShowWindows is called with R0 = 0, R1 = 1 and R2 = 1.
            ctx.R0 = 0;
            ctx.N = (int)(ctx.R1 = 1) < 0; ctx.Z = ctx.R1 == 0;
            ctx.N = (int)(ctx.R2 = 1) < 0; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80398BD;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80398BC)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
            // R5 is the address of the pointer variable; R4 is the block size, which is also
            // reused as the fill length.
            ctx.R5 = 0x203B3E8; // 0x203B3E8
            ctx.R4 = 0x49C;
            // MemoryAlloc receives the size 0x49C in R0 and 8 in R1.
            ctx.R0 = ctx.R4 + 0; ctx.C = false; ctx.V = false;
            ctx.N = (int)(ctx.R1 = 8) < 0; ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80398C9;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80398C8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // R0 still holds the new pointer after this store, so it becomes MemoryFill8's
            // destination, with fill value 0 in R1 and length 0x49C in R2.
            Memory.Write32(ctx.R5, ctx.R0);
            ctx.R1 = 0;
            ctx.N = (int)(ctx.R2 = ctx.R4 + 0) < 0; ctx.Z = ctx.R2 == 0; ctx.C = ctx.R2 < ctx.R4; ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80398D3;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80398D2)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = 0;
            ctx.R2 = 0;
            // R4 takes the variable's address because the loop and the field stores below reach
            // the block by re-reading the pointer through it.
            ctx.R4 = ctx.R5;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Each pass reloads the pointer and writes R2 (always 0) at pointer + 1 + R1; R1
                // runs from 0 to 0x35, so offsets 1 to 0x36 are written, 54 bytes.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 0, 0x18401840);
                ctx.R0 = ctx.R0 + 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R1 = ctx.R1 + 1;
                uint diff = ctx.R1 - 0x35;
                ctx.N = (int)diff < 0; ctx.Z = diff == 0; ctx.V = ((int)(ctx.R1 ^ 0x35) & (int)(ctx.R1 ^ diff)) < 0;
                // The loop exits once R1 exceeds 0x35 as a signed value.
                if ((!ctx.Z) && (ctx.N == ctx.V)) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(11, 5, 5, 2, 1);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 0, 0x00DB00DB);
            ctx.R3 = 0x92;
            // 0x92 << 3 = 0x490. The block receives word 3 at offset 0x490, word 2 at 0x494, and
            // byte 1 at 0x498 (0x93 << 3).
            ctx.R3 = ctx.R3 << 3;
            ctx.R2 = ctx.R1 + ctx.R3;
            ctx.R0 = 3;
            Memory.Write32(ctx.R2 + 0, ctx.R0);
            ctx.R0 = 0x494;
            ctx.R2 = ctx.R1 + ctx.R0;
            ctx.R0 = 2;
            Memory.Write32(ctx.R2 + 0, ctx.R0);
            ctx.R0 = 0x93;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = 1;
            Memory.Write8(ctx.R1 + 0, (byte)ctx.R0);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0, 0x21052105);
            uint menuBase = ctx.R0;
            // The pointer is reloaded, and R3 still holds 0x490, so the word at offset 0x490
            // becomes 5 and holds that value when SetWonderMailMainMenuState runs.
            ctx.R0 = menuBase + ctx.R3; ctx.C = ctx.R0 < menuBase; ctx.V = ((int)(menuBase ^ ctx.R0) & (int)(ctx.R3 ^ ctx.R0)) < 0;
            ctx.R1 = 5;
            Memory.Write32(ctx.R0 + 0, ctx.R1);
            // 0x11 is the state passed to SetWonderMailMainMenuState.
            ctx.N = (int)(ctx.R0 = 0x11) < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8039913;
            Funcs.SetWonderMailMainMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8039912)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The routine's result is 1.
            ctx.N = (int)(ctx.R0 = 1) < 0; ctx.Z = ctx.R0 == 0;
            uint _opPtr = ctx.R13;
            ctx.R4 = Memory.Read32(_opPtr + 0, 0x47084708);
            ctx.R5 = Memory.Read32(_opPtr + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_opPtr, 2);
            ctx.R13 = ctx.R13 + 8;
            uint _opPtr2 = ctx.R13;
            // The return address is popped into R1 so that R0 keeps the result.
            ctx.R1 = Memory.Read32(_opPtr2 + 0, 0);
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            uint target = ctx.R1 & ~1u;
            if (target != returnAddress)
            {
                // Targets from 0x80398AE to 0x8039927 lie inside this routine and raise JumpError;
                // others go to Recomp.IndirectJump.
                if ((target - 0x80398AEu) < 0x7Au) throw Recomp.JumpError("CreateWonderMailMenu", 0x8039918u, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
            return;
        }
    }
}
