/*
 * Visits the same 56 × 32 index pairs, reading each tile through GetTile and checking the low two
 * bits of its first halfword. Where that field equals 2, the tile is fetched again through
 * GetTileMut and the field is set to 3, with the other bits kept. R8 and R9 are saved on entry and
 * restored on exit along with R4–R7 and the return address; during the scan R8 carries the
 * constant 3 and R7 the mask 0xFFFC.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;
#pragma warning disable CS1591

public static partial class Funcs {
    public static partial class Original {
        public static void sub_804FC74(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~1u;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 3, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            /* PUSH{R4-R7,LR} */
            { uint _a=ctx.R13-20; AGBModern.Memory.Write32(_a+0, ctx.R4); AGBModern.Memory.Write32(_a+4, ctx.R5); AGBModern.Memory.Write32(_a+8, ctx.R6); AGBModern.Memory.Write32(_a+12, ctx.R7); AGBModern.Memory.Write32(_a+16, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 5); ctx.R13=_a; }
            // The high registers go onto the stack through R6 and R7, with R8 below R9. This is
            // why the later pop into R3 and R4 restores R8 from R3 and R9 from R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            /* PUSH{R6,R7} */
            { uint _a=ctx.R13-8; AGBModern.Memory.Write32(_a+0, ctx.R6); AGBModern.Memory.Write32(_a+4, ctx.R7); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 2); ctx.R13=_a; }
            ctx.R5 = 0u;
            // R8 = 3 and R7 = 0xFFFC are the two parts of the rewrite below and stay fixed for the
            // whole scan; R5 is the outer index.
            ctx.R0 = 3u;
            ctx.R8 = ctx.R0;
            ctx.R0 = 65532u;
            ctx.R7 = ctx.R0;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R4 = 0u;
                ctx.R6 = ctx.R5 + 1u;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R5;
                    {
                        uint rn=ctx.R4, op2=0u, s=rn+op2; ctx.N=(int)s<0; ctx.Z=s==0; ctx.C=s<rn; ctx.V=(int)((rn^s)&(op2^s))<0; ctx.R1=s;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804fc93;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804fc92)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1074282504u);
                    ctx.R0 = 3u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        // Only a field of exactly 2 takes the write path, while 0, 1 and 3 go
                        // straight to the index step. For example, 0x0016 & 3 = 2 qualifies, but
                        // 0x0017 & 3 = 3 does not.
                        uint rn=ctx.R0; uint op2=2u; uint s=rn-op2; ctx.Z=s==0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // The indices are reloaded into R0 and R1 because the GetTile result
                        // replaced R0.
                        ctx.R0 = ctx.R5;
                        {
                            uint rn=ctx.R4, op2=0u, s=rn+op2; ctx.N=(int)s<0; ctx.Z=s==0; ctx.C=s<rn; ctx.V=(int)((rn^s)&(op2^s))<0; ctx.R1=s;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0804fca5;
                        Funcs.GetTileMut(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804fca4)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                        ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1178748482u);
                        // Clears the field with 0xFFFC and then ORs in 3, so 0x0016 becomes 0x0014
                        // | 3 = 0x0017. The halfword is reread through the GetTileMut address
                        // rather than reused from the GetTile read.
                        ctx.R1 = ctx.R1 & ctx.R7;
                        ctx.R2 = ctx.R8;
                        ctx.R1 = ctx.R1 | ctx.R2;
                        AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The inner index runs 0 to 31 because the loop ends on a signed greater-than
                    // test against 31. The outer loop does the same against 55, so 1792 tiles are
                    // checked per call.
                    ctx.R4 = ctx.R4 + 1u;
                    {
                        uint rn=ctx.R4, op2=31u, s=rn-op2; ctx.N=(int)s<0; ctx.Z=s==0; ctx.V=(int)((rn^op2)&(rn^s))<0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R6;
                {
                    uint rn=ctx.R5, op2=55u, s=rn-op2; ctx.N=(int)s<0; ctx.Z=s==0; ctx.C=rn>=op2; ctx.V=(int)((rn^op2)&(rn^s))<0;
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            /* POP{R3,R4} */
            { uint _a=ctx.R13; ctx.R3=AGBModern.Memory.Read32(_a+0, 1184974497u); ctx.R4=AGBModern.Memory.Read32(_a+4, 1184974497u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 2); ctx.R13=_a+8; }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            /* POP{R4-R7} */
            { uint _b=ctx.R13; ctx.R4=AGBModern.Memory.Read32(_b+0, 1191200512u); ctx.R5=AGBModern.Memory.Read32(_b+4, 1191200512u); ctx.R6=AGBModern.Memory.Read32(_b+8, 1191200512u); ctx.R7=AGBModern.Memory.Read32(_b+12, 1191200512u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_b, 4); ctx.R13=_b+16; }
            /* POP{R0} */
            { uint _c=ctx.R13; ctx.R0=AGBModern.Memory.Read32(_c+0, 0u); ctx.R13=_c+4; }
            // Returns normally when the popped target matches the entry R14. A different target
            // inside 0x0804fc76..0x0804fccb throws, and anything outside that range becomes an
            // indirect jump.
            uint __t0; Scheduler.Cycles += CPUTiming.JumpCycles(__t0 = ctx.R0, (__t0 & 1) != 0);
            if ((__t0 & ~1u) != savedLR) {
            if ((__t0 & ~1u) - 0x0804fc76u < 0x56) throw Recomp.JumpError("sub_804FC74", 0x0804fcc4, __t0); Recomp.IndirectJump(ctx, __t0); }
        }
    }
}
#pragma warning restore CS1591
