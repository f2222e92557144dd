using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80391F8(RecompContext ctx)
        {
            // The Thumb bit is dropped so the final bx target can be compared with the caller's
            // address.
            uint retAddr = ctx.R14 & ~1u;

            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(15, 4, 6, 2, 3);

            // -- push {r4, r5, r6, lr} --
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                // r4, r5 and r6 are saved because they carry the field block, the 0x210 offset and
                // the base pointer's address across both calls.
                uint sp = ctx.R13;
                sp -= 16;
                Memory.Write32(sp + 0, ctx.R4);
                Memory.Write32(sp + 4, ctx.R5);
                Memory.Write32(sp + 8, ctx.R6);
                Memory.Write32(sp + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
                ctx.R13 = sp;
            }

            // -- ldr r6, [pc, #0x54] @ 0x8039250 --
            ctx.R6 = 0x203B370; // 33796976

            // -- ldr r2, [r6, #0x0] --
            ctx.R2 = Loads.Word(ctx.R6 + 0x0, 0x00800080u);

            // -- movs r0, #0x82 --
            ctx.R0 = 0x82;

            // -- lsls r0, r0, #2 --
            ctx.R0 = ctx.R0 << 2;

            // -- adds r4, r2, r0 --
            ctx.R4 = ctx.R2 + ctx.R0;

            // -- ldrh r1, [r4, #0x2] --
            ctx.R1 = Loads.Halfword(ctx.R4 + 0x2, 0x02000200u);

            // -- movs r0, #0xfe --
            ctx.R0 = 0xFE;

            // -- lsls r0, r0, #8 --
            ctx.R0 = ctx.R0 << 8;

            // -- ands r0, r1 --
            ctx.R0 &= ctx.R1;

            // -- movs r1, #0x70 --
            ctx.R1 = 0x70;

            // -- orrs r0, r1 --
            ctx.R0 |= ctx.R1;

            // -- strh r0, [r4, #0x2] --
            Memory.Write16(ctx.R4 + 0x2, (ushort)ctx.R0);

            // -- movs r3, #0xe0 --
            ctx.R3 = 0xE0;

            // -- lsls r3, r3, #3 --
            ctx.R3 = ctx.R3 << 3;

            // -- ldrh r1, [r4, #0x6] --
            ctx.R1 = Loads.Halfword(ctx.R4 + 0x6, 0x40084008u);

            // -- movs r0, #0xf --
            ctx.R0 = 0xF;

            // -- ands r0, r1 --
            ctx.R0 &= ctx.R1;

            // -- orrs r0, r3 --
            ctx.R0 |= ctx.R3;

            // -- strh r0, [r4, #0x6] --
            Memory.Write16(ctx.R4 + 0x6, (ushort)ctx.R0);

            // -- movs r5, #0x84 --
            ctx.R5 = 0x84;

            // -- lsls r5, r5, #2 --
            ctx.R5 = ctx.R5 << 2;

            // -- adds r2, r2, r5 --
            ctx.R2 += ctx.R5;

            // -- ldr r0, [r2, #0x0] --
            ctx.R0 = Loads.Word(ctx.R2 + 0x0, 0x40084008u);

            // -- movs r1, #0x8 --
            ctx.R1 = 0x8;

            // -- ands r0, r1 --
            ctx.R0 &= ctx.R1;

            // -- cmp r0, #0x0 --
            {
                // Before this test, the halfword at +0x20A becomes (old & 0xFE00) | 0x70 and the
                // one at +0x20E becomes (old & 0xF) | 0x700. Masking the word at +0x210 with 8
                // tests its bit 3.
                uint a = ctx.R0, b = 0u, res = a - b;
                ctx.N = (res & 0x80000000) != 0; ctx.Z = res == 0;
                ctx.C = a >= b; ctx.V = (((a ^ b) & (a ^ res)) & 0x80000000) != 0;
            }

            // -- beq 0x803923c --
            if (ctx.Z)
            {
                // Bit 3 clear: AddSprite is skipped and only the branch cost is charged.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);

                // -- adds r1, #0xf8 --
                ctx.R1 += 0xF8;

                // -- adds r0, r4, #0x0 --
                {
                    // AddSprite gets r0 = the field block at +0x208, r1 = 8 + 0xF8 = 0x100, and r2
                    // = r3 = 0.
                    uint r = ctx.R4 + 0x0;
                    ctx.C = r < ctx.R4; ctx.V = (((ctx.R4 ^ r) & (0u ^ r)) & 0x80000000) != 0; ctx.R0 = r;
                }

                // -- movs r2, #0x0 --
                ctx.R2 = 0x0;

                // -- movs r3, #0x0 --
                ctx.R3 = 0x0;
                ctx.N = (ctx.R3 & 0x80000000) != 0; ctx.Z = ctx.R3 == 0;

                // -- bl AddSprite --
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is the next instruction with the Thumb bit set. If the call
                // unwinds and cannot resume there, this routine returns at once.
                ctx.R14 = 0x0803923D;
                Funcs.AddSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803923C)) return;
            }

            // -- bl DrawDialogueBoxString_Async --
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Both paths reach this call. On the skipped path r0 is 0 and r1 is 8 from the bit
            // test.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08039241;
            Funcs.DrawDialogueBoxString_Async(ctx);
            // Same unwind rule as above, resuming at 0x08039240.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08039240)) return;

            // -- ldr r1, [r6, #0x0] --
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0, 1, 3, 2, 2);
            // The base pointer is read again, so any value written to it during the calls is used.
            ctx.R1 = Loads.Word(ctx.R6 + 0x0, 0x68086808u);

            // -- adds r1, r1, r5 --
            ctx.R1 += ctx.R5;

            // -- ldr r0, [r1, #0x0] --
            ctx.R0 = Loads.Word(ctx.R1 + 0x0, 0x60086008u);

            // -- adds r0, #0x1 --
            {
                // This counter is the word whose bit 3 gated AddSprite. From these increments
                // alone, counts 0–7 skip the sprite and 8–15 add it. 0xFFFFFFFF wraps to 0.
                uint ra = ctx.R0 + 0x1;
                ctx.N = (ra & 0x80000000) != 0; ctx.Z = ra == 0;
                ctx.C = ra < ctx.R0; ctx.V = (((ctx.R0 ^ ra) & (0x1 ^ ra)) & 0x80000000) != 0; ctx.R0 = ra;
            }

            // -- str r0, [r1, #0x0] --
            Memory.Write32(ctx.R1 + 0x0, ctx.R0);

            // -- pop {r4, r5, r6} --
            {
                // Only r4 to r6 are restored here. The return address is popped separately into
                // r0.
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp + 0, 0x47004700u);
                ctx.R5 = Memory.Read32(sp + 4, 0x47004700u);
                ctx.R6 = Memory.Read32(sp + 8, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12;
            }

            // -- pop {r0} --
            {
                uint spA = ctx.R13;
                ctx.R0 = Memory.Read32(spA, 0xB370B370u);
                ctx.R13 = spA + 4;
            }

            // -- bx r0 --
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            if ((ctx.R0 & ~1u) != retAddr)
            {
                // A target inside this routine past its entry raises a jump error naming the bx at
                // 0x0803924E.
                if ((ctx.R0 & ~1u) >= 0x080391FAu && (ctx.R0 & ~1u) < 0x08039254u)
                    throw Recomp.JumpError("sub_80391F8", 0x0803924Eu, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
