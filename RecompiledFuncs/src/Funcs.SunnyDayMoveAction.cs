/*
 * Writes the low byte of a halfword read from a fixed address into the byte at offset 57960 from a
 * pointer read from another fixed address. It then calls sub_807EAA0 with R0 = 1 and R1 = 0. When
 * the low byte of that result is zero, it shows a message with the incoming R0 and R1, kept in R4
 * and R5; otherwise the message is skipped. R0 is 1 on every path, and R4, R5 and R14 are saved at
 * entry and reloaded at the end.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void SunnyDayMoveAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 5, 3, 4, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint addr = sp - 12u;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4u, ctx.R5);
            Memory.Write32(addr + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            ctx.R13 = sp - 12u;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R0, 2282326025u);
            ctx.R1 = 135221058u;
            ctx.R1 = Loads.Halfword(ctx.R1, 411048064u);
            // 57960 is added to the loaded pointer. The add sets only C and V, and Write8 stores
            // just the low 8 bits of the halfword in R1.
            ctx.R2 = 57960u;
            uint v712_255 = ctx.R0;
            uint v713_256 = ctx.R2;
            var v714_258 = v712_255 + v713_256;
            ctx.C = v714_258 < v712_255;
            ctx.V = (int)((v712_255 ^ v714_258) & (v713_256 ^ v714_258)) < 0;
            ctx.R0 = v714_258;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = 1u;
            uint v716_265 = 0u;
            ctx.N = (int)v716_265 < 0;
            ctx.Z = v716_265 == 0u;
            ctx.R1 = v716_265;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134587313u;
            Funcs.sub_807EAA0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587312u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting by 24 keeps the low byte, and the compare with 0 sets Z; a nonzero low byte
            // skips the message.
            ctx.R0 = ctx.R0 << 24;
            uint v719_267 = ctx.R0;
            uint v720_271 = 0u;
            var v721_273 = v719_267 - v720_271;
            ctx.Z = v721_273 == 0u;
            ctx.C = v719_267 >= v720_271;
            ctx.V = (int)((v719_267 ^ v720_271) & (v719_267 ^ v721_273)) < 0;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // R2 is a word loaded from a fixed address, and R0 and R1 are restored from R4 and R5.
            ctx.R0 = 135253884u;
            ctx.R2 = Loads.Word(ctx.R0, 472456233u);
            ctx.R0 = ctx.R4;
            uint v723_277 = ctx.R5;
            var v724_278 = 0u;
            var v725_280 = v723_277 + v724_278;
            ctx.N = (int)v725_280 < 0;
            ctx.Z = v725_280 == 0u;
            ctx.C = v725_280 < v723_277;
            ctx.V = (int)((v723_277 ^ v725_280) & (v724_278 ^ v725_280)) < 0;
            ctx.R1 = v725_280;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134587331u;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            // While unwinding, a refused resume point returns at once with the three saved words
            // still on the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587330u)) return;
            L1:;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The return value is 1 on both paths. Only R4 and R5 are reloaded, as two words,
            // before the saved R14 is popped into R1.
            var v727_286 = 1u;
            ctx.N = (int)v727_286 < 0;
            ctx.Z = v727_286 == 0u;
            ctx.R0 = v727_286;
            uint v729_293 = ctx.R13;
            uint v731_295 = v729_293;
            ctx.R4 = Memory.Read32(v731_295, 1191724808u);
            ctx.R5 = Memory.Read32(v731_295 + 4u, 1191724808u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(v731_295, 2);
            ctx.R13 = v729_293 + 8u;
            uint v733_300 = ctx.R13;
            uint v735_302 = v733_300;
            ctx.R1 = Memory.Read32(v735_302, 0u);
            ctx.R13 = v733_300 + 4u;
            uint returnTarget = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            // A match with the entry link value returns normally. A target in the 70 bytes from
            // 0x0805a396 throws JumpError, and any other target is dispatched through
            // IndirectJump.
            if ((returnTarget & 0xFFFFFFFEu) == returnAddress) return;
            if (((returnTarget & 0xFFFFFFFEu) - 0x0805a396u) < 70u) throw Recomp.JumpError("SunnyDayMoveAction", 0x0805a3c8u, returnTarget);
            Recomp.IndirectJump(ctx, returnTarget); return;
        }
    }
}
