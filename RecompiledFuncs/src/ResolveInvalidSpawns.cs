/*
 * Visits the same 56 × 32 index pairs but fetches every tile through GetTileMut and edits it in
 * place. The returned address is kept in R2, with one flag halfword at +0 and another at +4. Three
 * separate tests follow, and each can clear bit 2 of the +4 halfword: the first also depends on
 * the low two bits of +0, and the second sets bit 9 of +0. R8 serves as a loop counter, so it is
 * saved and restored along with R4–R7.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;
#pragma warning disable CS1591

public static partial class Funcs {
    public static partial class Original {
        public static void ResolveInvalidSpawns(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~1u;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 3, 3, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            /* PUSH{R4-R7,LR} */
            { uint _a=ctx.R13-20; AGBModern.Memory.Write32(_a+0, ctx.R4); AGBModern.Memory.Write32(_a+4, ctx.R5); AGBModern.Memory.Write32(_a+8, ctx.R6); AGBModern.Memory.Write32(_a+12, ctx.R7); AGBModern.Memory.Write32(_a+16, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 5); ctx.R13=_a; }
            // The push list takes only R0–R7 and LR, so R8 is copied to R7 before being pushed.
            ctx.R7 = ctx.R8;
            /* PUSH{R7} */
            { uint _a=ctx.R13-4; AGBModern.Memory.Write32(_a, ctx.R7); ctx.R13=_a; }
            ctx.R6 = 0u;
            // R5 keeps the mask 0xFFFB, which clears only bit 2, for the whole scan; R6 is the
            // outer index.
            ctx.R0 = 65531u;
            ctx.R5 = ctx.R0;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R4 = 0u;
                ctx.R3 = ctx.R6 + 1u;
                // The next outer index lives in R8 rather than R3, because R3 is overwritten
                // inside the inner loop by the mask load and the +4 reload.
                ctx.R8 = ctx.R3;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R6;
                    {
                        uint rn=ctx.R4, op2=0u, s=rn+op2; ctx.N=(int)s<0; ctx.Z=s==0; ctx.C=s<rn; ctx.V=(int)((rn^s)&(op2^s))<0; ctx.R1=s;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804fc03;
                    Funcs.GetTileMut(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804fc02)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // The tile address moves to R2 so R0 is free for masking, and R1 keeps the +0
                    // halfword for the tests that follow.
                    ctx.R2 = ctx.R0;
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R2, 1074282504u);
                    ctx.R0 = 3u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        // A low two-bit value of exactly 1 skips this whole first step; the values
                        // 0, 2 and 3 enter it.
                        uint rn=ctx.R0; uint op2=1u; uint s=rn-op2; ctx.Z=s==0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R7 = 0x88u;
                        // 0x88 shifted left by 1 is 0x110, so this branch runs when bit 4 or bit 8
                        // of +0 is set, and it then clears bit 1 of +4 with 0xFFFD.
                        ctx.R7 = ctx.R7 << 1;
                        ctx.R0 = ctx.R7;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        { uint s=ctx.R0; ctx.Z=s==0; }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2 + 0x4, 471407641u);
                            ctx.R3 = 65533u;
                            ctx.R1 = ctx.R3;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            AGBModern.Memory.Write16(ctx.R2 + 0x4, (ushort)ctx.R0);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                        // Bit 2 of +4 is cleared for every tile that entered this step. Example:
                        // with +0 = 0x0012 and +4 = 0x0006, 0x0012 & 3 = 2 enters the step, and
                        // 0x0012 & 0x110 = 0x10 clears bit 1 (0x0004); this line then gives
                        // 0x0000.
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2 + 0x4, 2156953744u);
                        ctx.R0 = ctx.R0 & ctx.R5;
                        AGBModern.Memory.Write16(ctx.R2 + 0x4, (ushort)ctx.R0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // +4 is read again because the step above may have changed it; this test and
                    // the next one run for every tile.
                    ctx.R3 = LibRecomp.Loads.Halfword(ctx.R2 + 0x4, 1075331096u);
                    ctx.R0 = 1u;
                    ctx.R0 = ctx.R0 & ctx.R3;
                    { uint s=ctx.R0; ctx.Z=s==0; }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2 + 0x0, 12517567u);
                        ctx.R7 = 0x80u;
                        // 0x80 shifted left by 2 is 0x200, so bit 9 of +0 is set. Then +4 is
                        // written back from the value read above, with bit 2 cleared.
                        ctx.R7 = ctx.R7 << 2;
                        ctx.R1 = ctx.R7;
                        ctx.R1 = ctx.R1 | ctx.R0;
                        AGBModern.Memory.Write16(ctx.R2 + 0x0, (ushort)ctx.R1);
                        ctx.R0 = ctx.R3;
                        ctx.R0 = ctx.R0 & ctx.R5;
                        AGBModern.Memory.Write16(ctx.R2 + 0x4, (ushort)ctx.R0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // +4 is reloaded so the bit 1 test sees the write just made; when bit 1 is
                    // set, bit 2 of +4 is cleared once more.
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R2 + 0x4, 1074282504u);
                    ctx.R0 = 2u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    { uint s=ctx.R0; ctx.Z=s==0; }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 & ctx.R5;
                        AGBModern.Memory.Write16(ctx.R2 + 0x4, (ushort)ctx.R0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The inner index runs 0 to 31 and the outer 0 to 55, and each loop ends on a
                    // signed greater-than test against its limit.
                    ctx.R4 = ctx.R4 + 1u;
                    {
                        uint rn=ctx.R4, op2=31u, s=rn-op2; ctx.N=(int)s<0; ctx.Z=s==0; ctx.V=(int)((rn^op2)&(rn^s))<0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = ctx.R8;
                {
                    uint rn=ctx.R6, op2=55u, s=rn-op2; ctx.N=(int)s<0; ctx.Z=s==0; ctx.C=rn>=op2; ctx.V=(int)((rn^op2)&(rn^s))<0;
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            /* POP{R3} */
            { uint _a=ctx.R13; ctx.R3=AGBModern.Memory.Read32(_a+0, 3169893616u); ctx.R13=_a+4; }
            // R8 comes back through R3, the reverse of how it was saved, before R4–R7 and the
            // return address are popped.
            ctx.R8 = ctx.R3;
            /* POP{R4-R7} */
            { uint _a=ctx.R13; ctx.R4=AGBModern.Memory.Read32(_a+0, 1191200512u); ctx.R5=AGBModern.Memory.Read32(_a+4, 1191200512u); ctx.R6=AGBModern.Memory.Read32(_a+8, 1191200512u); ctx.R7=AGBModern.Memory.Read32(_a+12, 1191200512u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 4); ctx.R13=_a+16; }
            /* POP{R0} */
            { uint _a=ctx.R13; ctx.R0=AGBModern.Memory.Read32(_a+0, 4294705147u); ctx.R13=_a+4; }
            // A popped target other than the entry R14 throws if it falls in
            // 0x0804fbea..0x0804fc73, and any other such target becomes an indirect jump.
            uint __t0; Scheduler.Cycles += CPUTiming.JumpCycles(__t0 = ctx.R0, (__t0 & 1) != 0);
            if ((__t0 & ~1u) != savedLR) {
            if ((__t0 & ~1u) - 0x0804fbeau < 0x8a) throw Recomp.JumpError("ResolveInvalidSpawns", 0x0804fc6a, __t0); Recomp.IndirectJump(ctx, __t0); }
        }
    }
}
#pragma warning restore CS1591
