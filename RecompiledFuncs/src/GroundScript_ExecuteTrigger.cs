/*
 * Runs a ground-script trigger when its table entry allows it, returning 1 in R0 on success and 0
 * otherwise. Every register, flag and memory access goes through the shared RecompContext and the
 * Memory helpers. R0 is taken as a signed halfword index into a table of 12-byte records. Only
 * when the halfword at offset 2 of that record equals 11 does it call InitActionWithParams,
 * GetFunctionScript, GroundScript_ExecutePP, HandleAction and InitAction2, in that order, all
 * working on a buffer inside a 244-byte stack frame. Cycles is advanced for each instruction
 * group.
 */
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void GroundScript_ExecuteTrigger(RecompContext ctx)
        {
            // Return address without its Thumb bit; the epilogue compares the popped return
            // address against it to decide whether a plain return is enough.
            uint savedLR = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(8, 2, 3, 0, 2);
            // Pending scheduler events are serviced once on entry, before any register or memory
            // is touched.
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            // push {r4, r5, lr}
            {
                // Stores R4, R5 and LR at SP-12, SP-8 and SP-4 and only then lowers SP, as a
                // full-descending stack requires; SequentialSaving gives back cycles for the
                // sequential words.
                uint _rb = (ctx.R13);
                uint _ra = _rb - 12;
                Write32(_ra, ctx.R4);
                _ra += 4;
                Write32(_ra, ctx.R5);
                _ra += 4;
                Write32(_ra, ctx.R14);
                Cycles -= SequentialSaving(_rb - 12, 3);
                ctx.R13 = _rb - 12;
            }
            // Reserves 244 bytes of locals; adding -244 as a signed value and casting back to uint
            // is a plain 32-bit subtraction that wraps.
            ctx.R13 = (uint)unchecked((int)ctx.R13 + (int)(uint)-244);
            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword, so an
            // R0 of 0x0001FFFF becomes -1 in R4.
            ctx.R0 <<= 16;
            ctx.R4 = (uint)((int)ctx.R0 >> 16);
            // Computes R4*12 as (R4*2 + R4) << 2; for R4 = 5 this gives 60, so the halfword read
            // below is at table base + 62.
            ctx.R0 = ctx.R4 << 1;
            ctx.R0 += ctx.R4;
            ctx.R0 <<= 2;
            ctx.R1 = (uint)135459320;
            ctx.R0 += ctx.R1;
            ctx.R1 = (uint)2;
            ctx.R0 = SignedHalfword(unchecked((uint)((int)ctx.R0 + (int)ctx.R1)), 3508982054u);
            {
                // Compares the halfword with 11 and only Z is used; any other value takes the
                // early path to L2, which returns 0 without calling anything.
                uint reg = ctx.R0;
                uint val = (uint)11;
                ctx.Z = (uint)unchecked((int)reg - (int)val) == 0;
                ctx.C = reg >= val;
                ctx.V = ((int)((((uint)((int)reg - (int)val)) ^ reg) & (reg ^ val))) < 0;
            }
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Cycles += 1 + ROMFetch(6, 2, 2, 0, 1);
            // R5 is the buffer at SP+16; the later calls take their R0 from R5 instead of
            // recomputing it.
            ctx.R5 = (uint)unchecked((int)ctx.R13 + (int)(uint)16);
            ctx.R1 = (uint)135357576;
            ctx.R0 = (uint)0;
            // Stores 0 at [SP], a stack slot below the buffer, before the call.
            Write32(ctx.R13, ctx.R0);
            ctx.R0 = (uint)unchecked((int)ctx.R5 + (int)0);
            ctx.C = ctx.R0 < ctx.R5;
            ctx.V = (int)(((ctx.R5 ^ ctx.R0) & (uint)(0 ^ ctx.R0))) < 0;
            ctx.R2 = 0;
            ctx.R3 = 0;
            ctx.N = unchecked((int)ctx.R3) < 0;
            ctx.Z = ctx.R3 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134878345;
            Funcs.InitActionWithParams(ctx);
            // If unwinding is in progress and cannot resume at the return point (the LR value
            // without its Thumb bit), the function returns at once and skips the rest, including
            // the stack restore.
            if (IsUnwinding && !TryResumeAt(134878344))
                return;
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            // GetFunctionScript gets R0 = 0, R1 = SP+4 and R2 = the sign-extended index from R4.
            ctx.R0 = (uint)0;
            ctx.R1 = (uint)unchecked((int)ctx.R13 + (int)(uint)4);
            ctx.R2 = (uint)unchecked((int)ctx.R4 + (int)0);
            ctx.N = unchecked((int)ctx.R2) < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.C = ctx.R2 < ctx.R4;
            ctx.V = (int)(((ctx.R4 ^ ctx.R2) & (uint)(0 ^ ctx.R2))) < 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134878355;
            Funcs.GetFunctionScript(ctx);
            if (IsUnwinding && !TryResumeAt(134878354))
                return;
            Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
            // GroundScript_ExecutePP gets the buffer in R0, 0 in R1, SP+4 in R2 and a constant in
            // R3.
            ctx.R3 = (uint)135358200;
            ctx.R0 = (uint)unchecked((int)ctx.R5 + (int)0);
            ctx.C = ctx.R0 < ctx.R5;
            ctx.V = (int)(((ctx.R5 ^ ctx.R0) & (uint)(0 ^ ctx.R0))) < 0;
            ctx.R1 = 0;
            ctx.N = unchecked((int)ctx.R1) < 0;
            ctx.Z = ctx.R1 == 0;
            ctx.R2 = (uint)unchecked((int)ctx.R13 + (int)(uint)4);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134878367;
            Funcs.GroundScript_ExecutePP(ctx);
            if (IsUnwinding && !TryResumeAt(134878366))
                return;
            Cycles += 3 + ROMFetch(6, 2, 1, 5, 1);
            // Copies three words from SP+56 to SP+68 through R2 to R4, which overwrites the index
            // in R4; both base registers then advance by 12, as a load/store-multiple with
            // writeback would.
            ctx.R1 = (uint)unchecked((int)ctx.R13 + (int)(uint)68);
            ctx.R0 = (uint)unchecked((int)ctx.R13 + (int)(uint)56);
            {
                uint _rb = (ctx.R0);
                uint _ra = _rb + 0;
                ctx.R2 = Read32(_ra, 1208698891u);
                _ra += 4;
                ctx.R3 = Read32(_ra, 1208698891u);
                _ra += 4;
                ctx.R4 = Read32(_ra, 1208698891u);
                Cycles -= SequentialSaving(_rb, 3);
            }
            ctx.R0 = (uint)unchecked((int)ctx.R0 + (int)(uint)12);
            {
                uint _rb = (ctx.R1);
                uint _ra = _rb + 0;
                Write32(_ra, ctx.R2);
                _ra += 4;
                Write32(_ra, ctx.R3);
                _ra += 4;
                Write32(_ra, ctx.R4);
                Cycles -= SequentialSaving(_rb, 3);
            }
            ctx.R1 = (uint)unchecked((int)ctx.R1 + (int)(uint)12);
            ctx.R0 = (uint)135357668;
            // The same constant is written to R5+52 and R5+56, which are SP+68 and SP+72.
            Write32((uint)unchecked((int)ctx.R5 + (int)(uint)52), ctx.R0);
            Write32((uint)unchecked((int)ctx.R5 + (int)(uint)56), ctx.R0);
            ctx.R1 = (uint)135358212;
            ctx.R0 = (uint)unchecked((int)ctx.R5 + (int)0);
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 < ctx.R5;
            ctx.V = (int)(((ctx.R5 ^ ctx.R0) & (uint)(0 ^ ctx.R0))) < 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134878389;
            Funcs.HandleAction(ctx);
            if (IsUnwinding && !TryResumeAt(134878388))
                return;
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            // HandleAction's R0 is sign-extended from its low halfword and kept in R4 for the test
            // after InitAction2.
            ctx.R4 = ctx.R0;
            ctx.R4 <<= 16;
            ctx.R4 = (uint)((int)ctx.R4 >> 16);
            ctx.R0 = (uint)unchecked((int)ctx.R5 + (int)0);
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 < ctx.R5;
            ctx.V = (int)(((ctx.R5 ^ ctx.R0) & (uint)(0 ^ ctx.R0))) < 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134878401;
            Funcs.InitAction2(ctx);
            if (IsUnwinding && !TryResumeAt(134878400))
                return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // A zero halfword leads to L0 and a return value of 1; any non-zero value falls
                // through into L2 and returns 0.
                uint reg = ctx.R4;
                uint val = (uint)0;
                ctx.Z = (uint)unchecked((int)reg - (int)val) == 0;
                ctx.C = reg >= val;
                ctx.V = ((int)((((uint)((int)reg - (int)val)) ^ reg) & (reg ^ val))) < 0;
            }
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
        L2:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L1;
        L0:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
        L1:
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Frees the 244-byte frame so SP points back at the saved R4, R5 and LR.
            ctx.R13 = (uint)unchecked((int)ctx.R13 + (int)(uint)244);
            // pop {r4, r5}, then return through r1
            {
                uint _rb = (ctx.R13);
                uint _ra = _rb + 0;
                ctx.R4 = Read32(_ra, 1191724808u);
                _ra += 4;
                ctx.R5 = Read32(_ra, 1191724808u);
                _ra += 4;
                // The saved LR is loaded into R1, so R1 is overwritten on return and only R0
                // carries the result.
                ctx.R1 = Read32(_ra, 0u);
                uint _v = ctx.R1;
                ctx.R13 = _rb + 12;
                Cycles -= SequentialSaving(_rb, 2);
                Cycles += JumpCycles(_v, (_v & 1u) != 0);
                // When the popped address matches the entry LR, control simply returns to the
                // caller; otherwise the target is dispatched through IndirectJump.
                if ((_v & ~1u) != savedLR)
                {
                    // Unsigned subtraction lets one comparison cover both bounds. Addresses below
                    // 134878302 wrap to large values, so only 134878302 through 134878437 match.
                    // That range holds this function's own return points, and a jump there raises
                    // JumpError instead.
                    if ((_v & ~1u) - 134878302u < 136)
                    {
                        throw JumpError("GroundScript_ExecuteTrigger", 134878436, _v);
                    }
                    IndirectJump(ctx, _v);
                }
            }
        }
    }
}
