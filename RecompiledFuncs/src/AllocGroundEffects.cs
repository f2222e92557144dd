/*
 * Allocates a 7232-byte block, stores its pointer in a fixed word, and sets the halfword at offset
 * 6 of each of the 16 entries (452 bytes apart) in it to 0xFFFF. It then calls
 * DeleteGroundEffects. All work runs on the emulated registers in ctx, with R13 as the stack
 * pointer and R14 as the return link. Each block charges Cycles, and due scheduler events run once
 * Cycles reaches NextEvent. The epilogue returns normally only when the popped link matches the
 * one seen on entry.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void AllocGroundEffects(RecompContext ctx)
            {
                // Bit 0 is cleared so the entry link can be compared with the popped return value
                // in the epilogue.
                uint targetAddress = ctx.R14 & ~1U;
                Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                // Pushes R4, R5 and R14 as three words (12 bytes). SequentialSaving is then
                // subtracted from Cycles for the three consecutive stores.
                uint savedSp = ctx.R13;
                ctx.R13 -= 12;
                Write32(ctx.R13 + 0, ctx.R4);
                Write32(ctx.R13 + 4, ctx.R5);
                Write32(ctx.R13 + 8, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 3);
                ctx.R13 = savedSp - 12;
                ctx.R4 = 50338700U;
                // MemoryAlloc gets R0 = 226 << 5 = 7232 bytes, exactly 16 entries of 452, and R1 =
                // 6. C takes bit 27 of the old R0, the last bit shifted out.
                ctx.R0 = 226U;
                { uint _lr = ctx.R0 << 5; ctx.C = (ctx.R0 & 0x8000000U) != 0; ctx.R0 = _lr;}
                { uint _lr = 6U; ctx.N = (int)_lr < 0; ctx.Z = _lr == 0; ctx.R1 = _lr;}
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134925215U;
                Funcs.MemoryAlloc(ctx);
                // TryResumeAt gets the link value with bit 0 cleared. If an unwind is in progress
                // after the call and it fails, the method returns at once, skipping the rest and
                // the stack restore.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((int)134925214U))
                {
                    return;
                }

                Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
                // Stores the block pointer returned in R0 into the word at R4, then walks the
                // block with R1.
                Write32(ctx.R4, ctx.R0);
                ctx.R1 = ctx.R0;
                ctx.R0 = 65535U;
                ctx.R5 = ctx.R0;
                ctx.R4 = 226U;
                ctx.R4 = ctx.R4 << 1;
                // R2 and R3 are both 128 << 9 = 65536, so the pass counter lives in the upper 16
                // bits of R2.
                ctx.R2 = 128U;
                ctx.R2 = ctx.R2 << 9;
                ctx.R3 = ctx.R2;
                do
                {
                    // Each pass charges its cycles and runs due events before touching memory.
                    Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                    if (Cycles >= NextEvent)
                        Recomp.HandleEvents(ctx);
                    // ORing with 0xFFFF and storing 16 bits always leaves 0xFFFF in the halfword
                    // at entry offset 6, whatever it held before.
                    ctx.R0 = Halfword(ctx.R1 + 6U, 2160623816);
                    ctx.R0 = ctx.R0 | ctx.R5;
                    Write16(ctx.R1 + 6U, (ushort)ctx.R0);
                    ctx.R0 = ctx.R2;
                    ctx.R2 = ctx.R2 + ctx.R3;
                    // R0 takes R2 from before the add, shifted down, giving 1, 2, ... 16 on
                    // successive passes.
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    ctx.R1 = ctx.R1 + ctx.R4;
                    { uint _lA = ctx.R0; uint _lB = 15U; uint _lr = _lA - _lB; ctx.N = (int)_lr < 0; ctx.Z = _lr == 0; ctx.C = _lA >= _lB; ctx.V = (int)((_lA ^ _lB) & (_lA ^ _lr)) < 0; }
                    // This is a signed greater-than test. The loop stops after the pass where R0
                    // is 16, so 16 entries (offsets 0 to 15 * 452) are written.
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;

                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                while (true);
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134925255U;
                Funcs.DeleteGroundEffects(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((int)134925254U))
                {
                    return;
                }

                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                ctx.R4 = Read32(ctx.R13 + 0, 1191200512);
                ctx.R5 = Read32(ctx.R13 + 4, 1191200512);
                Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 2);
                ctx.R13 += 8;
                ctx.R0 = Read32(ctx.R13, 462166924);
                ctx.R13 += 4;
                uint rn = ctx.R0;
                Cycles += CPUTiming.JumpCycles(rn, (rn & 1) != 0);
                // A popped link equal to the entry link is a plain return. A target inside this
                // method's own range throws; the unsigned subtraction wraps targets below
                // 134925202 to large values, so they fail the < 66 test. Any other target goes to
                // IndirectJump.
                if ((rn & ~1U) != targetAddress)
                {
                    if ((rn & ~1U) - 134925202 < 66)
                        throw Recomp.JumpError("AllocGroundEffects", 134925258, rn);
                    Recomp.IndirectJump(ctx, rn);
                }
            }
        }
    }
}
