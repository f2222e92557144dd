/*
 * Two routines that call SetPaletteFade_Brightness several times with a 16-bit value taken from
 * R0. Both run as Thumb-style code on a RecompContext: registers and flags live in ctx, the stack
 * is emulated memory addressed through R13, and each block adds its cost to Scheduler.Cycles,
 * calling Recomp.HandleEvents once NextEvent is reached. sub_8099DD0 walks two runs of halfwords
 * starting at 0x2039998 and, for each entry, passes R1 = 0x100 or the caller's value, chosen by
 * bit 0 of that entry. sub_8099E58 makes three fixed calls with the caller's value. Both save
 * registers and R14 on entry, restore them at the end, and return through the popped address,
 * which is checked against the R14 seen on entry.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls SetPaletteFade_Brightness for indices 0 to 13, then 16 to 30, picking R1 from bit
        /// 0 of the matching halfword, and finally for index 32 with the caller's value.
        /// </summary>
        public static void sub_8099DD0(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared; the exit path compares the
            // popped address against it so that an ordinary return simply leaves this C# method.
            uint marker = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 to R7 and R14 into 20 bytes below R13, with R4 at the lowest address,
            // matching the order the exit path reads them back.
            uint _v0 = (ctx.R13);
            uint _v1 = _v0 - 0x14;
            Write32(_v1, ctx.R4);
            Write32(_v1 + 0x4, ctx.R5);
            Write32(_v1 + 0x8, ctx.R6);
            Write32(_v1 + 0xC, ctx.R7);
            Write32(_v1 + 0x10, ctx.R14);
            // The five stores are sequential, so their saving is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_v1, 5);
            ctx.R13 = _v0 - 0x14;
            // Shifting left then right by 16 keeps only the low halfword, e.g. 0x12345 becomes
            // 0x2345; R7 holds it across every call.
            ctx.R0 = (uint)((ctx.R0) << 16);
            ctx.R7 = ((ctx.R0) >> 16);
            // R4 carries the palette index in its upper 16 bits, R6 points at the first halfword,
            // and R5 counts down from 13.
            ctx.R4 = 0x0;
            ctx.R6 = (0x2039998);
            ctx.R5 = 0xD;
        loc_8099DF4:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = (uint)Halfword(ctx.R6, 0x40084008);
            // Tests bit 0 of the entry; subtracting zero can never overflow, so V always ends up
            // false.
            ctx.R0 = 0x1;
            ctx.R0 = (ctx.R0) & (ctx.R1);
            uint _v2 = (ctx.R0);
            uint _v3 = 0x0;
            uint _v4 = _v2 - _v3;
            ctx.Z = _v4 == 0;
            ctx.V = (0 != (((_v2 ^ _v3) & (_v2 ^ _v4)) & 0x80000000));
            // A clear bit jumps to the branch that passes the caller's value instead of 0x100.
            if (ctx.Z) {
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto loc_8099E34;
            } else {
                Scheduler.Cycles += (CPUTiming.ROMFetch(5, 0, 0, 0, 0));
            }
            // R0 takes the index from R4's upper half; R1 becomes 0x80 shifted left once, 0x100,
            // and C gets bit 31 of 0x80, which is clear.
            ctx.R0 = (ctx.R4) >> 16;
            ctx.R1 = 0x80;
            uint _v5 = (ctx.R1);
            uint _v6 = _v5 << 1;
            ctx.N = (0 != ((_v6) & 0x80000000));
            ctx.Z = _v6 == 0;
            ctx.C = (_v5 & 0x80000000) != 0;
            ctx.R1 = _v6;
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            // R14 is set to the address just past the call with the Thumb bit set, which is the
            // return target the callee sees.
            ctx.R14 = (0x8099DF1);
            Funcs.SetPaletteFade_Brightness(ctx);
            // If the callee leaves the recompiler unwinding, execution continues here only when
            // TryResumeAt accepts this address; otherwise the method returns at once with the
            // saved registers still on the emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((0x8099DF0))) {
                return;
            }
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            // Skips the other branch so only one call is made per entry.
            goto loc_8099E44;
        loc_8099E34:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Copies R7 into R1 by adding zero, so C and V always come out false and N and Z
            // follow R7.
            ctx.R0 = (ctx.R4) >> 16;
            uint _v7 = (ctx.R7);
            uint _v8 = 0x0;
            uint _v9 = _v7 + _v8;
            ctx.N = (0 != ((_v9) & 0x80000000));
            ctx.Z = _v9 == 0;
            ctx.C = _v9 < _v7;
            ctx.V = (0 != (((_v7 ^ _v9) & (_v8 ^ _v9)) & 0x80000000));
            ctx.R1 = _v9;
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = (0x8099E01);
            Funcs.SetPaletteFade_Brightness(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((0x8099E00))) {
                return;
            }
        loc_8099E44:
            Scheduler.Cycles += (CPUTiming.ROMFetch(7, 0, 0, 0, 0));
            // 0x80 shifted left by 9 is 0x10000, so the next R0 is one index higher; R6 moves to
            // the next halfword and R5 drops by one.
            ctx.R0 = 0x80;
            ctx.R0 = (uint)((ctx.R0) << 9);
            ctx.R4 = (ctx.R4) + (ctx.R0);
            ctx.R6 = (ctx.R6) + (0x2);
            ctx.R5 = (ctx.R5) - (0x1);
            uint _v10 = (ctx.R5);
            uint _v11 = 0x0;
            uint _v12 = _v10 - _v11;
            ctx.N = (0 != ((_v12) & 0x80000000));
            ctx.V = (0 != (((_v10 ^ _v11) & (_v10 ^ _v12)) & 0x80000000));
            // N equal to V means a signed result of zero or more; starting from 13 this gives 14
            // passes, with R0 running from 0 to 13.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto loc_8099DF4;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // Second run: 0x80 shifted left by 13 is 0x100000, so the first index is 16; R6 starts
            // 0x20 bytes further on, at 0x20399B8, and R5 = 14 gives 15 passes, indices 16 to 30.
            ctx.R0 = (0x2039998);
            ctx.R4 = 0x80;
            ctx.R4 = (uint)((ctx.R4) << 13);
            ctx.R6 = (ctx.R0);
            ctx.R6 = (ctx.R6) + (0x20);
            ctx.R5 = 0xE;
        loc_8099E74:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = (uint)Halfword(ctx.R6, 0x40084008);
            ctx.R0 = 0x1;
            ctx.R0 = (ctx.R0) & (ctx.R1);
            uint _v13 = (ctx.R0);
            uint _v14 = 0x0;
            uint _v15 = _v13 - _v14;
            ctx.Z = _v15 == 0;
            ctx.V = (0 != (((_v13 ^ _v14) & (_v13 ^ _v15)) & 0x80000000));
            if (ctx.Z) {
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto loc_8099EB4;
            } else {
                Scheduler.Cycles += (CPUTiming.ROMFetch(5, 0, 0, 0, 0));
            }
            ctx.R0 = (ctx.R4) >> 16;
            ctx.R1 = 0x80;
            uint _v16 = (ctx.R1);
            uint _v17 = _v16 << 1;
            ctx.N = (0 != ((_v17) & 0x80000000));
            ctx.Z = _v17 == 0;
            ctx.C = (_v16 & 0x80000000) != 0;
            ctx.R1 = _v17;
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = (0x8099E2F);
            Funcs.SetPaletteFade_Brightness(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((0x8099E2E))) {
                return;
            }
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            goto loc_8099EC4;
        loc_8099EB4:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = (ctx.R4) >> 16;
            uint _v18 = (ctx.R7);
            uint _v19 = 0x0;
            uint _v20 = _v18 + _v19;
            ctx.N = (0 != ((_v20) & 0x80000000));
            ctx.Z = _v20 == 0;
            ctx.C = _v20 < _v18;
            ctx.V = (0 != (((_v18 ^ _v20) & (_v19 ^ _v20)) & 0x80000000));
            ctx.R1 = _v20;
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = (0x8099E3D);
            Funcs.SetPaletteFade_Brightness(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((0x8099E3C))) {
                return;
            }
        loc_8099EC4:
            Scheduler.Cycles += (CPUTiming.ROMFetch(7, 0, 0, 0, 0));
            ctx.R0 = 0x80;
            ctx.R0 = (uint)((ctx.R0) << 9);
            ctx.R4 = (ctx.R4) + (ctx.R0);
            ctx.R6 = (ctx.R6) + (0x2);
            ctx.R5 = (ctx.R5) - (0x1);
            uint _v21 = (ctx.R5);
            uint _v22 = 0x0;
            uint _v23 = _v21 - _v22;
            ctx.N = (0 != ((_v23) & 0x80000000));
            ctx.V = (0 != (((_v21 ^ _v22) & (_v21 ^ _v23)) & 0x80000000));
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto loc_8099E74;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // One last call with index 0x20 and the caller's value, whatever the table holds.
            ctx.R0 = 0x20;
            uint _v24 = (ctx.R7);
            uint _v25 = 0x0;
            uint _v26 = _v24 + _v25;
            ctx.N = (0 != ((_v26) & 0x80000000));
            ctx.Z = _v26 == 0;
            ctx.C = _v26 < _v24;
            ctx.V = (0 != (((_v24 ^ _v26) & (_v25 ^ _v26)) & 0x80000000));
            ctx.R1 = _v26;
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = (0x8099E53);
            Funcs.SetPaletteFade_Brightness(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((0x8099E52))) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 to R7. R13 is moved past them before the reads, but the reads use the saved
            // base in _v28.
            uint _v27 = (ctx.R13);
            uint _v28 = _v27 + 0x0;
            ctx.R13 = _v27 + 0x10;
            ctx.R4 = (uint)Read32(_v28, 0x47004700);
            ctx.R5 = (uint)Read32(_v28 + 0x4, 0x47004700);
            ctx.R6 = (uint)Read32(_v28 + 0x8, 0x47004700);
            ctx.R7 = (uint)Read32(_v28 + 0xC, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_v28, 4);
            // Pops the saved R14 into R0 to use as the return target.
            uint _v29 = (ctx.R13);
            uint _v30 = _v29 + 0x0;
            ctx.R0 = (uint)Read32(_v30, 0xB510B510);
            ctx.R13 = _v29 + 0x4;
            uint _v31 = (ctx.R0);
            Scheduler.Cycles += CPUTiming.JumpCycles(_v31, (_v31 & 0x1) != 0);
            // A popped address that differs from the entry R14 is treated as a jump rather than a
            // plain return.
            if ((_v31 & ~0x1u) != marker) {
                // The unsigned subtraction wraps for any address below 0x08099DD2, so only targets
                // from 0x08099DD2 up to 0x08099E57, inside this routine's own body, raise
                // JumpError; anything else goes through IndirectJump.
                if (((_v31 & ~0x1U) - (0x08099DD2) < (0x86))) {
                    throw Recomp.JumpError("sub_8099DD0", 0x8099E56, _v31);
                }
                Recomp.IndirectJump(ctx, _v31);
            }
        }
        /// <summary>
        /// Calls SetPaletteFade_Brightness three times, for indices 0xF, 0xE and 0x1F, each with
        /// the low halfword of the caller's R0 in R1.
        /// </summary>
        public static void sub_8099E58(RecompContext ctx) {
            uint marker = ctx.R14 & ~0x1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and R14 into 8 bytes below R13, with R4 at the lower address.
            uint _v0 = (ctx.R13);
            uint _v1 = _v0 - 0x8;
            Write32(_v1, ctx.R4);
            Write32(_v1 + 0x4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_v1, 2);
            ctx.R13 = _v0 - 0x8;
            // R4 keeps the low 16 bits of R0 and is reused for all three calls, so it must still
            // hold that value when each callee returns.
            ctx.R4 = (ctx.R0);
            ctx.R4 = (uint)((ctx.R4) << 16);
            ctx.R4 = ((ctx.R4) >> 16);
            ctx.R0 = (0xF);
            uint _v2 = (ctx.R4);
            uint _v3 = 0x0;
            uint _v4 = _v2 + _v3;
            ctx.N = (0 != ((_v4) & 0x80000000));
            ctx.Z = _v4 == 0;
            ctx.C = _v4 < _v2;
            ctx.V = (0 != (((_v2 ^ _v4) & (_v3 ^ _v4)) & 0x80000000));
            ctx.R1 = _v4;
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = (0x8099E69);
            Funcs.SetPaletteFade_Brightness(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((0x8099E68))) {
                return;
            }
            // Same call shape as before; only the index in R0 changes.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xE;
            uint _v5 = (ctx.R4);
            uint _v6 = 0x0;
            uint _v7 = _v5 + _v6;
            ctx.N = (0 != ((_v7) & 0x80000000));
            ctx.Z = _v7 == 0;
            ctx.C = _v7 < _v5;
            ctx.V = (0 != (((_v5 ^ _v7) & (_v6 ^ _v7)) & 0x80000000));
            ctx.R1 = _v7;
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = (0x8099E71);
            Funcs.SetPaletteFade_Brightness(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((0x8099E70))) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x1F;
            uint _v8 = (ctx.R4);
            uint _v9 = 0x0;
            uint _v10 = _v8 + _v9;
            ctx.N = (0 != ((_v10) & 0x80000000));
            ctx.Z = _v10 == 0;
            ctx.C = _v10 < _v8;
            ctx.V = (0 != (((_v8 ^ _v10) & (_v9 ^ _v10)) & 0x80000000));
            ctx.R1 = _v10;
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = (0x8099E79);
            Funcs.SetPaletteFade_Brightness(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((0x8099E78))) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4 first, then pops the return address into R0, mirroring the push order.
            uint _v11 = (ctx.R13);
            uint _v12 = _v11 + 0x0;
            ctx.R4 = (uint)Read32(_v12, 0x47004700);
            ctx.R13 = _v11 + 0x4;
            uint _v13 = (ctx.R13);
            uint _v14 = _v13 + 0x0;
            ctx.R0 = (uint)Read32(_v14, 0x0);
            ctx.R13 = _v13 + 0x4;
            uint _v15 = (ctx.R0);
            Scheduler.Cycles += CPUTiming.JumpCycles(_v15, (_v15 & 0x1) != 0);
            if ((_v15 & ~0x1u) != marker) {
                // Targets from 0x08099E5A up to 0x08099E7D fall inside this routine's body and
                // raise JumpError; lower addresses wrap to large values and pass to IndirectJump.
                if (((_v15 & ~0x1U) - (0x08099E5A) < (0x24))) {
                    throw Recomp.JumpError("sub_8099E58", 0x8099E7C, _v15);
                }
                Recomp.IndirectJump(ctx, _v15);
            }
        }
    }
}
