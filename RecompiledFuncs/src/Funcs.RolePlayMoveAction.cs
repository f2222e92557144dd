/*
 * Handles a move action for the first and second arguments (R0 and R1), kept in R5 and R6. It
 * reads the word at offset 112 of each into R4 and R7, then calls AbilityIsActive on the second
 * argument with 53. When the low byte of that result is nonzero, it shows one message and returns
 * 0. Otherwise it copies two bytes from R7's block to R4's block, sets flag bytes, shows another
 * message, calls EndAbilityImmuneStatus, and returns 1. R4–R7 and R14 are saved at entry and
 * reloaded at the shared exit.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void RolePlayMoveAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // R4–R7 and R14 are pushed as five words, with R14 highest. No extra stack space is
            // reserved, so the epilogue pops straight from here.
            uint addr = sp - 20u;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4u, ctx.R5);
            Memory.Write32(addr + 8u, ctx.R6);
            Memory.Write32(addr + 12u, ctx.R7);
            Memory.Write32(addr + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            ctx.R13 = sp - 20u;
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            // R4 and R7 hold the words at offset 112 of the first and second arguments. They are
            // used only on the copy path, as base addresses for byte reads and writes.
            ctx.R4 = Loads.Word(ctx.R5 + 112u, 472914992u);
            ctx.R7 = Loads.Word(ctx.R6 + 112u, 557130037u);
            uint v614_257 = ctx.R6;
            var v615_258 = 0u;
            var v616_260 = v614_257 + v615_258;
            ctx.C = v616_260 < v614_257;
            ctx.V = (int)((v614_257 ^ v616_260) & (v615_258 ^ v616_260)) < 0;
            ctx.R0 = v616_260;
            // R0 = second argument and R1 = 53 are AbilityIsActive's arguments; the add-zero move
            // leaves C and V false.
            uint v617_262 = 53u;
            ctx.N = (int)v617_262 < 0;
            ctx.Z = v617_262 == 0u;
            ctx.R1 = v617_262;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134587183u;
            Funcs.AbilityIsActive(ctx);
            // Every call in this method is followed by this check: while unwinding, a refused
            // resume point ends the method with the stack and R4–R7 left as they are.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587182u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result decides the branch. A zero low byte jumps to the
            // copy path; anything else shows a message and returns 0.
            ctx.R0 = ctx.R0 << 24;
            uint v618_266 = ctx.R0;
            ctx.Z = v618_266 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // On the message path, R2 is a word loaded from a fixed address, and both original
            // arguments go in R0 and R1.
            ctx.R0 = 135252052u;
            ctx.R2 = Loads.Word(ctx.R0, 472980529u);
            ctx.R0 = ctx.R5;
            uint v621_271 = ctx.R6;
            var v622_272 = 0u;
            var v623_274 = v621_271 + v622_272;
            ctx.N = (int)v623_274 < 0;
            ctx.Z = v623_274 == 0u;
            ctx.C = v623_274 < v621_271;
            ctx.V = (int)((v621_271 ^ v623_274) & (v622_272 ^ v623_274)) < 0;
            ctx.R1 = v623_274;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134587201u;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587200u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R0 = 0 is the return value here, and the branch to the shared epilogue skips the
            // copy path entirely.
            var v624_280 = 0u;
            ctx.N = (int)v624_280 < 0;
            ctx.Z = v624_280 == 0u;
            ctx.R0 = v624_280;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L0;
            L1:;
            // On the copy path, the bytes at offsets 94 and 95 of R7's block are written to the
            // same offsets of R4's block, with R1 stepping from R4+94 to R4+95.
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 4, 6, 2, 3);
            ctx.R0 = ctx.R7;
            ctx.R0 = ctx.R0 + 94u;
            ctx.R0 = Memory.Read8(ctx.R0, 828256606u);
            ctx.R1 = ctx.R4;
            ctx.R1 = ctx.R1 + 94u;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = ctx.R7;
            ctx.R0 = ctx.R0 + 95u;
            ctx.R0 = Memory.Read8(ctx.R0, 1879601160u);
            ctx.R1 = ctx.R1 + 1u;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // Writes 1 into the byte at offset 12 of the structure whose address is read from a
            // fixed location.
            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R0, 1929540354u);
            ctx.R2 = 1u;
            Memory.Write8(ctx.R0 + 12u, (byte)ctx.R2);
            // R1 is R4+95 here, so adding 156 addresses offset 251 of R4's block. That byte
            // becomes 1 only when it is currently 0; any nonzero value is kept.
            ctx.R1 = ctx.R1 + 156u;
            ctx.R0 = Memory.Read8(ctx.R1, 3506491648u);
            uint v634_305 = ctx.R0;
            ctx.Z = v634_305 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write8(ctx.R1, (byte)ctx.R2);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // A second message is shown with the same argument layout but a different
            // fixed-address word in R2.
            ctx.R0 = 135251996u;
            ctx.R2 = Loads.Word(ctx.R0, 472980529u);
            ctx.R0 = ctx.R5;
            uint v637_316 = ctx.R6;
            var v638_317 = 0u;
            var v639_319 = v637_316 + v638_317;
            ctx.N = (int)v639_319 < 0;
            ctx.Z = v639_319 == 0u;
            ctx.C = v639_319 < v637_316;
            ctx.V = (int)((v637_316 ^ v639_319) & (v638_317 ^ v639_319)) < 0;
            ctx.R1 = v639_319;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134587261u;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587260u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // EndAbilityImmuneStatus receives the first argument in both R0 and R1.
            ctx.R0 = ctx.R5;
            uint v640_325 = ctx.R5;
            var v641_326 = 0u;
            var v642_328 = v640_325 + v641_326;
            ctx.N = (int)v642_328 < 0;
            ctx.Z = v642_328 == 0u;
            ctx.C = v642_328 < v640_325;
            ctx.V = (int)((v640_325 ^ v642_328) & (v641_326 ^ v642_328)) < 0;
            ctx.R1 = v642_328;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134587269u;
            Funcs.EndAbilityImmuneStatus(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587268u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R0 = 1 is the return value for the copy path.
            var v643_334 = 1u;
            ctx.N = (int)v643_334 < 0;
            ctx.Z = v643_334 == 0u;
            ctx.R0 = v643_334;
            L0:;
            // Both paths meet here. R4–R7 are reloaded from the saved words, and the saved R14 is
            // popped into R1 as the return target.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint v645_340 = ctx.R13;
            uint v647_342 = v645_340;
            ctx.R4 = Memory.Read32(v647_342, 1191724808u);
            ctx.R5 = Memory.Read32(v647_342 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(v647_342 + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(v647_342 + 12u, 1191724808u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(v647_342, 4);
            ctx.R13 = v645_340 + 16u;
            uint v650_350 = ctx.R13;
            uint v652_352 = v650_350;
            ctx.R1 = Memory.Read32(v652_352, 3021517848u);
            ctx.R13 = v650_350 + 4u;
            uint returnTarget = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            // A match with the entry link value returns normally. A target in the 118 bytes from
            // 0x0805a31e throws JumpError, and any other target is dispatched through
            // IndirectJump.
            if ((returnTarget & 0xFFFFFFFEu) == returnAddress) return;
            if (((returnTarget & 0xFFFFFFFEu) - 0x0805a31eu) < 118u) throw Recomp.JumpError("RolePlayMoveAction", 0x0805a38au, returnTarget);
            Recomp.IndirectJump(ctx, returnTarget); return;
        }
    }
}
