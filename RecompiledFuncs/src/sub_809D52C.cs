/*
 * Reads a signed 16-bit kind from the halfword at the address in R0 and dispatches on it. Kind 1
 * goes to sub_80A882C, 2 to GroundObject_GetAction and 3 to sub_80AD158, each given the signed
 * halfword at offset 2 in R0. Any other kind makes the result 0. In the three dispatch cases the
 * callee's R0 is passed back unchanged as the result. Only the return address is pushed, and
 * returnZero gathers the two paths that end with R0 = 0.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        public static void sub_809D52C(RecompContext ctx) {
            uint jumpTarget = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1); // push {r14}
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = ctx.R13;
            Memory.Write32(ctx.R1 - 4, ctx.R14);
            ctx.R13 = ctx.R1 - 4;
            ctx.R2 = 0;
            // R2 is zero, so this reads the halfword at R0 itself, sign-extended. For example,
            // 0xFFFF, as InitScriptData and sub_809D520 write at offset 0, becomes -1.
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 0xd006d006U);
            {
                uint nx = ctx.R1 - 1;
                ctx.Z = (nx == 0U);
                ctx.C = (ctx.R1 >= 1);
                // This compare sets Z, C and V but not N, because only the beq on Z uses it.
                ctx.V = ((int)((ctx.R1 ^ 1) & (ctx.R1 ^ nx)) < 0);
            }
            bool returnZero = false;
            if (ctx.Z) { // beq sub_809d564
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Kind 1: 2 is the offset for the argument load, and the result is whatever
                // sub_80A882C leaves in R0.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1); // mov r1, #2
                {
                    ctx.N = (2 < 0);
                    ctx.Z = (2U == 0U);
                    ctx.R1 = 2;
                }
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xf970f970U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl sub_80a882c
                ctx.R14 = 0x809d54d;
                Funcs.sub_80A882C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809d54c)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // b sub_809d568
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // The compare with 1 is repeated with N included, since ble needs N and V. For a
                // kind of -1, N is set and V clear, so it takes the zero path, as do 0 and every
                // other negative kind.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // cmp r1, #1
                {
                    uint nx = ctx.R1 - 1;
                    ctx.N = ((int)nx < 0);
                    ctx.Z = (nx == 0U);
                    ctx.C = (ctx.R1 >= 1);
                    ctx.V = ((int)((ctx.R1 ^ 1) & (ctx.R1 ^ nx)) < 0);
                }
                if (ctx.Z || ctx.N != ctx.V) { // ble
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    returnZero = true;
                }
                else {
                    // Only kinds 2 and above reach here. This compare skips N because beq needs
                    // only Z.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // cmp r1, #2
                    {
                        uint nx = ctx.R1 - 2;
                        ctx.Z = (nx == 0U);
                        ctx.C = (ctx.R1 >= 2);
                        ctx.V = ((int)((ctx.R1 ^ 2) & (ctx.R1 ^ nx)) < 0);
                    }
                    if (ctx.Z) { // beq
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1); // mov r2, #2
                        {
                            ctx.N = (2 < 0);
                            ctx.Z = (2U == 0U);
                            ctx.R2 = 2;
                        }
                        ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 0xfe75fe75U);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl GroundObject_GetAction
                        ctx.R14 = 0x809d557;
                        Funcs.GroundObject_GetAction(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809d556)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // b sub_809d568
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // Kind 3 calls sub_80AD158. Kinds 4 and above fall through to the zero
                        // path.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // cmp r1, #3
                        {
                            uint nx = ctx.R1 - 3;
                            ctx.Z = (nx == 0U);
                            ctx.C = (ctx.R1 >= 3);
                            ctx.V = ((int)((ctx.R1 ^ 3) & (ctx.R1 ^ nx)) < 0);
                        }
                        if (ctx.Z) { // beq
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1); // mov r1, #2
                            {
                                ctx.N = (2 < 0);
                                ctx.Z = (2U == 0U);
                                ctx.R1 = 2;
                            }
                            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xfdfcfdfcU);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl sub_80ad158
                            ctx.R14 = 0x809d561;
                            Funcs.sub_80AD158(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809d560)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // b sub_809d568
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            returnZero = true;
                        }
                    }
                }
            }
            // Both zero paths end here. The dispatch paths skip this and keep the callee's R0.
            if (returnZero) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // mov r0, #0
                {
                    ctx.N = (0 < 0);
                    ctx.Z = (0U == 0U);
                    ctx.R0 = 0;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); // pop {r1}
            uint popStackPointer = ctx.R13;
            uint popAddress = popStackPointer;
            // The return address is popped into R1, not R0, so the result in R0 survives the
            // return.
            ctx.R1 = Memory.Read32(popAddress, 0xb500b500U);
            ctx.R13 = popStackPointer + 4;
            {
                uint targetAddress = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1) != 0); // possible thumb switch: (targetAddress & 1) != 0
                if ((targetAddress & ~1U) != jumpTarget) {
                    if ((targetAddress & ~1U) >= 0x809d52e && (targetAddress & ~1U) < 0x809d568) {
                        throw Recomp.JumpError("sub_809D52C", 0x809d566, targetAddress);
                    }
                    Recomp.IndirectJump(ctx, targetAddress);
                }
            }
        }
    }
}
