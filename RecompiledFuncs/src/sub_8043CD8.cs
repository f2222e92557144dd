/*
 * Four routines run translated Thumb code against the emulated register state in RecompContext,
 * charging instruction timing to Scheduler.Cycles as they go. A routine that calls another first
 * sets R14 to the return address, then checks the unwinding state when the call comes back. Each
 * routine ends with a jump to a return address, taken from the stack or from R14, and treats a
 * match with the entry R14 as a plain C# return. The first routine wraps ResetVramPalOAM, the next
 * two compute small results in R0 from memory bytes, and the last stores two constants through the
 * pointers in R0 and R1.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void sub_8043CD8(RecompContext ctx)
            {
                // The caller's address with the Thumb bit cleared; the final jump compares against
                // it to choose between a plain return and an IndirectJump.
                uint ret = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                // Events that are due by now are handled once, before the body runs.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Pushes the link register: stores R14 at R13-4 and lowers the stack by 4; the
                // matching pop is the last load of the routine.
                uint _t0 = ctx.R13; Memory.Write32(_t0 - 4, ctx.R14); ctx.R13 = _t0 - 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The odd return address marks Thumb state; the resume check below uses the same
                // address with bit 0 cleared.
                ctx.R14 = 0x8043CDFu;
                ResetVramPalOAM(ctx);
                // If the callee started unwinding and this routine is not the resume target, it
                // returns at once so the unwind continues outward.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8043CDEu)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // The saved link value is popped into R0, not R14, and becomes the jump target.
                uint _t1 = ctx.R13; ctx.R0 = Memory.Read32(_t1, 0u); ctx.R13 = _t1 + 4;
                uint _jt = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(_jt, (_jt & 1u) != 0u); if ((_jt & ~1u) != ret) {
                    // Unsigned wraparound makes this a range test, 0x8043CDA to 0x8043CE1, so a
                    // target inside this routine's own code raises JumpError instead of being
                    // dispatched.
                    if ((_jt & ~1u) - 0x8043CDAu < 8u) throw Recomp.JumpError("sub_8043CD8", 0x8043CE0u, _jt);
                    Recomp.IndirectJump(ctx, _jt);
                }
            }

            public static void sub_8043CE4(RecompContext ctx)
            {
                uint ret = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint _t0 = ctx.R13; Memory.Write32(_t0 - 4, ctx.R14); ctx.R13 = _t0 - 4;
                // The argument moves to R1 because R0 is reused for the flag load.
                ctx.R1 = ctx.R0;
                ctx.R0 = 0x202F1A8u;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD003D003u);
                // CMP r0, #0
                { uint _l = ctx.R0; uint _r = 0u; uint _d = _l - _r; ctx.Z = _d == 0; ctx.C = _l >= _r; ctx.V = (int)((_l ^ _r) & (_l ^ _d)) < 0; }
                // A zero flag byte leads to the table lookup; a nonzero one gives result 1
                // whatever the argument.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    ctx.R2 = 0;
                    ctx.R0 = 0x810ACC0u;
                    // The argument indexes a byte table; for argument 3 the byte at 0x810ACC3 is
                    // read.
                    ctx.R0 = ctx.R1 + ctx.R0;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100u);
                    // CMP r0, #2
                    { uint _d = ctx.R0 - 2u; ctx.Z = _d == 0; }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // The result is 1 only when the table byte equals 2, otherwise 0.
                        ctx.R2 = 1;
                    }
                    Scheduler.Cycles += 1*CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // ADD r0, r2, #0
                    { uint _l = ctx.R2; uint _r = 0u; uint _s = _l + _r; ctx.N = (int)_s < 0; ctx.Z = _s == 0; ctx.C = _s < _l; ctx.V = (int)((_l ^ _s) & (_r ^ _s)) < 0; ctx.R0 = _s; }
                }
                else { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint _mov = 1u; ctx.N = (int)_mov < 0; ctx.Z = _mov == 0; ctx.R0 = _mov;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // The return address is popped into R1 so that the result stays in R0.
                uint _t1 = ctx.R13; ctx.R1 = Memory.Read32(_t1, 0xACC0ACC0u); ctx.R13 = _t1 + 4;
                uint _jt = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_jt, (_jt & 1u) != 0u); if ((_jt & ~1u) != ret) {
                    // Same self-range test, here 0x8043CE6 to 0x8043D0F.
                    if ((_jt & ~1u) - 0x8043CE6u < 42u) throw Recomp.JumpError("sub_8043CE4", 0x8043D0Au, _jt);
                    Recomp.IndirectJump(ctx, _jt);
                }
            }

            public static void GetFloorType(RecompContext ctx)
            {
                uint ret = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint _t0 = ctx.R13; Memory.Write32(_t0 - 4, ctx.R14); ctx.R13 = _t0 - 4;
                ctx.R0 = 0x203B418u;
                // A word pointer loaded from 0x203B418 is the base for every byte read below.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 0xD200D2u);
                ctx.R2 = 207;
                // LSL r2, r2, #3
                ctx.R2 = ctx.R2 << 3;
                // 207 shifted left by 3 is 1656 (0x678), so this reads the byte at base+0x678 and
                // compares it with 1.
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD10CD10Cu);
                // CMP r0, #1
                { uint _l = ctx.R0; uint _r = 1u; uint _d = _l - _r; ctx.N = (int)_d < 0; ctx.Z = _d == 0; ctx.C = _l >= _r; ctx.V = (int)((_l ^ _r) & (_l ^ _d)) < 0; }
                // Set only on the path that yields 2, so the call to IsFloorwideFixedRoom is
                // skipped.
                bool _done = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else { Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                    // R2 drops from 1656 to 1613 (0x64D), then to 1605 (0x645); the bytes at those
                    // two offsets are compared.
                    ctx.R2 = ctx.R2 - 43;
                    ctx.R0 = ctx.R1 + ctx.R2;
                    ctx.R2 = ctx.R2 - 8;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R0, 0x42884288u);
                    ctx.R1 = Memory.Read8(ctx.R1, 0xD104D104u);
                    // CMP r0, r1
                    { uint _l = ctx.R0; uint _r = ctx.R1; uint _d = _l - _r; ctx.N = (int)_d < 0; ctx.Z = _d == 0; ctx.C = _l >= _r; ctx.V = (int)((_l ^ _r) & (_l ^ _d)) < 0; }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Equal bytes give result 2.
                        uint _mov = 2u; ctx.N = (int)_mov < 0; ctx.Z = _mov == 0; ctx.R0 = _mov;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        _done = true;
                    }
                }
                if (!_done) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8043D41u;
                    // Reached when the byte at +0x678 is not 1 or when the two compared bytes
                    // differ.
                    IsFloorwideFixedRoom(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8043D40u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // LSL r0, r0, #24
                    ctx.R0 = ctx.R0 << 24;
                    // CMP r0, #0
                    { uint _l = ctx.R0; uint _r = 0u; uint _d = _l - _r; ctx.Z = _d == 0; ctx.C = _l >= _r; ctx.V = (int)((_l ^ _r) & (_l ^ _d)) < 0; }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        uint _mov = 1u; ctx.N = (int)_mov < 0; ctx.Z = _mov == 0; ctx.R0 = _mov;
                    }
                    else { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint _mov = 0u; ctx.N = (int)_mov < 0; ctx.Z = _mov == 0; ctx.R0 = _mov;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint _t1 = ctx.R13; ctx.R1 = Memory.Read32(_t1, 0x4A024A02u); ctx.R13 = _t1 + 4;
                uint _jt = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_jt, (_jt & 1u) != 0u); if ((_jt & ~1u) != ret) {
                    // Self-range 0x8043D12 to 0x8043D4F.
                    if ((_jt & ~1u) - 0x8043D12u < 62u) throw Recomp.JumpError("GetFloorType", 0x8043D4Eu, _jt);
                    Recomp.IndirectJump(ctx, _jt);
                }
            }

            /// <summary>
            /// A leaf routine: nothing is pushed, and it returns through R14 directly.
            /// </summary>
            public static void sub_8043D50(RecompContext ctx)
            {
                uint ret = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R2 = 0x1CEDCu;
                // The constant 0x1CEDC is stored at the address held in R1.
                Memory.Write32(ctx.R1, ctx.R2);
                ctx.R1 = 144;
                // LSL r1, r1, #7
                { uint _v = ctx.R1 << 7; ctx.N = (int)_v < 0; ctx.Z = _v == 0; ctx.C = (ctx.R1 & 0x2000000u) != 0; ctx.R1 = _v; }
                Memory.Write32(ctx.R0, ctx.R1);
                uint _jt = ctx.R14; Scheduler.Cycles += CPUTiming.JumpCycles(_jt, (_jt & 1u) != 0u); if ((_jt & ~1u) != ret) {
                    // Self-range 0x8043D52 to 0x8043D5F.
                    if ((_jt & ~1u) - 0x8043D52u < 14u) throw Recomp.JumpError("sub_8043D50", 0x8043D5Au, _jt);
                    Recomp.IndirectJump(ctx, _jt);
                }
            }
        }
    }
}
