using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8039174(RecompContext ctx)
        {
            // The Thumb bit is dropped so the popped return address can be compared with the
            // caller's address alone before the final jump.
            uint retAddr = ctx.R14 & ~1u;

            // The whole routine's fetch and execute cost is charged up front. The push and pop
            // below only adjust that charge.
            Scheduler.Cycles += 14 + CPUTiming.ROMFetch(24, 13, 14, 5, 9);

            // -- push {r4, lr} --
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                uint sp = ctx.R13;
                sp -= 8;
                Memory.Write32(sp + 0, ctx.R4);
                Memory.Write32(sp + 4, ctx.R14);
                // Multi-word stores cost less than separate accesses, so the saving is taken back
                // off the up-front charge.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp;
            }

            // -- ldr r0, [pc, #0x60] @ 0x80391d8 --
            ctx.R0 = 0x203B370; // 33796976

            // -- ldr r3, [r0, #0x0] --
            ctx.R3 = Loads.Word(ctx.R0 + 0x0, 0x00800080u);

            // -- movs r0, #0x82 --
            ctx.R0 = 0x82;

            // -- lsls r0, r0, #2 --
            ctx.R0 = ctx.R0 << 2;

            // -- adds r3, r3, r0 --
            {
                // R3 becomes the pointer read from 0x203B370 plus 0x208 (0x82 << 2 = 520). All
                // four halfword writes below are relative to it.
                uint r = ctx.R3 + ctx.R0;
                // The six masks on the halfword at +0 combine to 0x00FF, so it keeps its low byte
                // and gains bit 14 (0x4000). For example, 0x1234 becomes 0x4034.
                ctx.V = (((ctx.R3 ^ r) & (ctx.R0 ^ r)) & 0x80000000) != 0; ctx.R3 = r;
            }

            // -- ldrh r1, [r3, #0x0] --
            ctx.R1 = Loads.Halfword(ctx.R3 + 0x0, 0x40084008u);

            // -- ldr r0, [pc, #0x58] @ 0x80391dc --
            ctx.R0 = 0xFEFF; // 65279

            // -- ands r0, r1 --
            ctx.R0 &= ctx.R1;

            // -- ldr r1, [pc, #0x58] @ 0x80391e0 --
            ctx.R1 = 0xFDFF; // 65023

            // -- ands r0, r1 --
            ctx.R0 &= ctx.R1;

            // -- ldr r4, [pc, #0x58] @ 0x80391e4 --
            ctx.R4 = 0xF3FF; // 62463

            // -- ands r0, r4 --
            ctx.R0 &= ctx.R4;

            // -- ldr r1, [pc, #0x58] @ 0x80391e8 --
            ctx.R1 = 0xEFFF; // 61439

            // -- ands r0, r1 --
            ctx.R0 &= ctx.R1;

            // -- ldr r1, [pc, #0x58] @ 0x80391ec --
            ctx.R1 = 0xDFFF; // 57343

            // -- ands r0, r1 --
            ctx.R0 &= ctx.R1;

            // -- movs r2, #0x80 --
            ctx.R2 = 0x80;

            // -- lsls r2, r2, #7 --
            ctx.R2 = ctx.R2 << 7;

            // -- ldr r1, [pc, #0x54] @ 0x80391f0 --
            ctx.R1 = 0x3FFF; // 16383

            // -- ands r0, r1 --
            ctx.R0 &= ctx.R1;

            // -- orrs r0, r2 --
            ctx.R0 |= ctx.R2;

            // -- strh r0, [r3, #0x0] --
            Memory.Write16(ctx.R3 + 0x0, (ushort)ctx.R0);

            // -- movs r2, #0xfc --
            ctx.R2 = 0xFC;

            // -- lsls r2, r2, #2 --
            ctx.R2 = ctx.R2 << 2;

            // -- ldrh r1, [r3, #0x4] --
            ctx.R1 = Loads.Halfword(ctx.R3 + 0x4, 0x02000200u);

            // -- movs r0, #0xfc --
            ctx.R0 = 0xFC;

            // -- lsls r0, r0, #8 --
            ctx.R0 = ctx.R0 << 8;

            // -- ands r0, r1 --
            ctx.R0 &= ctx.R1;

            // -- orrs r0, r2 --
            ctx.R0 |= ctx.R2;

            // -- ands r0, r4 --
            ctx.R0 &= ctx.R4;

            // -- movs r2, #0xf --
            ctx.R2 = 0xF;

            // -- movs r4, #0xf0 --
            ctx.R4 = 0xF0;

            // -- lsls r4, r4, #8 --
            ctx.R4 = ctx.R4 << 8;

            // -- ldr r1, [pc, #0x38] @ 0x80391f4 --
            ctx.R1 = 0xFFF; // 4095

            // -- ands r0, r1 --
            ctx.R0 &= ctx.R1;

            // -- orrs r0, r4 --
            ctx.R0 |= ctx.R4;

            // -- strh r0, [r3, #0x4] --
            Memory.Write16(ctx.R3 + 0x4, (ushort)ctx.R0);

            // -- movs r0, #0x0 --
            ctx.R0 = 0x0;

            // -- strh r0, [r3, #0x2] --
            Memory.Write16(ctx.R3 + 0x2, (ushort)ctx.R0);

            // -- movs r1, #0xc0 --
            ctx.R1 = 0xC0;

            // -- lsls r1, r1, #4 --
            {
                // The halfword at +4 is stored as 0xF3F0 whatever it held. The 0xFC00 bits it kept
                // are cleared again by 0xF3FF and 0xFFF, leaving 0x3F0 | 0xF000. The halfword at
                // +2 is zeroed.
                uint res = ctx.R1 << 4;
                // Carry takes bit 28 of 0xC0, so it is always cleared here.
                ctx.C = (ctx.R1 & 0x10000000) != 0u;
                ctx.R1 = res;
            }

            // -- ldrh r0, [r3, #0x6] --
            ctx.R0 = Loads.Halfword(ctx.R3 + 0x6, 0x430A430Au);

            // -- ands r2, r0 --
            ctx.R2 &= ctx.R0;

            // -- orrs r2, r1 --
            {
                // The halfword at +6 keeps only its low four bits and gains 0xC00, so 0x430A
                // becomes 0x0C0A.
                uint res = ctx.R2 | ctx.R1;
                ctx.N = (res & 0x80000000) != 0; ctx.Z = res == 0;
                ctx.R2 = res;
            }

            // -- strh r2, [r3, #0x6] --
            Memory.Write16(ctx.R3 + 0x6, (ushort)ctx.R2);

            // -- pop {r4} --
            {
                // The saved link register is popped into r0, not pc, so the return goes through
                // the target check below.
                uint spA = ctx.R13;
                ctx.R4 = Memory.Read32(spA, 0x47004700u);
                ctx.R13 = spA + 4;
            }

            // -- pop {r0} --
            {
                uint spA = ctx.R13;
                ctx.R0 = Memory.Read32(spA, 0u);
                ctx.R13 = spA + 4;
            }

            // -- bx r0 --
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            // A return to the caller's own address needs no dispatch. Any other target is resolved
            // as an indirect jump.
            if ((ctx.R0 & ~1u) != retAddr)
            {
                // A target inside this routine's body past its entry is not dispatched. It raises
                // a jump error naming the bx at 0x080391D4.
                if ((ctx.R0 & ~1u) >= 0x08039176u && (ctx.R0 & ~1u) < 0x080391F8u)
                    throw Recomp.JumpError("sub_8039174", 0x080391D4u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
