/*
 * Visits 56 × 32 index pairs: the outer index 0–55 goes in R0 and the inner index 0–31 in R1 to
 * GetTile, and the code reads the first halfword at the address GetTile leaves in R0. Only when
 * bit 4 (0x10) of that halfword is set does it fetch the same tile through GetTileMut and clear
 * the halfword's two low bits, keeping the rest. R4–R7 hold the loop state and the mask across the
 * calls, so they and the return address are saved on entry and restored before returning.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;
#pragma warning disable CS1591

public static partial class Funcs {
    public static partial class Original {
        public static void EnsureImpassableTilesAreWalls(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~1u;

            // Charges the entry cost and runs any due scheduler events; each loop head repeats
            // this check, so a long scan still lets events run.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            /* PUSH{R4-R7,LR} */
            { uint _a=ctx.R13-20; AGBModern.Memory.Write32(_a+0, ctx.R4); AGBModern.Memory.Write32(_a+4, ctx.R5); AGBModern.Memory.Write32(_a+8, ctx.R6); AGBModern.Memory.Write32(_a+12, ctx.R7); AGBModern.Memory.Write32(_a+16, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 5); ctx.R13=_a; }
            // R5 is the outer index, starting at 0; R7 keeps the mask 0xFFFC for every write in
            // the scan.
            ctx.R5 = 0u;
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
                    ctx.R14 = 0x0804fce1;
                    Funcs.GetTile(ctx);
                    // When the call leaves the context unwinding and it cannot resume at this
                    // address, the function exits at once and skips the register restore.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804fce0)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 1074282504u);
                    ctx.R0 = 16u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    { uint s=ctx.R0; ctx.Z=s==0; }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        {
                            uint rn=ctx.R4, op2=0u, s=rn+op2; ctx.N=(int)s<0; ctx.Z=s==0; ctx.C=s<rn; ctx.V=(int)((rn^s)&(op2^s))<0; ctx.R1=s;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0804fcf3;
                        Funcs.GetTileMut(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804fcf2)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                        ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 2147581953u);
                        // 0xFFFC clears the two low bits, so for example 0x0013 becomes 0x0010.
                        ctx.R1 = ctx.R1 & ctx.R7;
                        AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The inner loop ends once R4 reaches 32, because the exit test is a signed
                    // greater-than against 31; the outer test below works the same way against 55.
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

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            /* POP{R4-R7} */
            { uint _a=ctx.R13; ctx.R4=AGBModern.Memory.Read32(_a+0, 1191200512u); ctx.R5=AGBModern.Memory.Read32(_a+4, 1191200512u); ctx.R6=AGBModern.Memory.Read32(_a+8, 1191200512u); ctx.R7=AGBModern.Memory.Read32(_a+12, 1191200512u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 4); ctx.R13=_a+16; }
            /* POP{R0} */
            { uint _a=ctx.R13; ctx.R0=AGBModern.Memory.Read32(_a+0, 0u); ctx.R13=_a+4; }
            // Returns to the popped address. A target equal to the entry R14 simply returns. Any
            // other target inside 0x0804fcce..0x0804fd0f throws, and the unsigned subtraction
            // makes lower addresses wrap so they fail that range test. Anything else becomes an
            // indirect jump.
            uint __t0; Scheduler.Cycles += CPUTiming.JumpCycles(__t0 = ctx.R0, (__t0 & 1) != 0);
            if ((__t0 & ~1u) != savedLR) {
            if ((__t0 & ~1u) - 0x0804fcceu < 0x42) throw Recomp.JumpError("EnsureImpassableTilesAreWalls", 0x0804fd08, __t0); Recomp.IndirectJump(ctx, __t0); }
        }
    }
}
#pragma warning restore CS1591
