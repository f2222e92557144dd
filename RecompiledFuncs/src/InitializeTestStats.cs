/*
 * Runs a translated Thumb routine on the emulated registers in ctx. It pushes R4, R5 and the link
 * value, then calls ReadTeamBasicInfo with a value loaded through Word plus 4. It then zeroes a
 * fixed set of word and byte fields at addresses built from further Word loads. Each step adds to
 * Scheduler.Cycles, and Recomp.HandleEvents runs pending events at entry and on every loop pass.
 * It returns by popping the saved link value and either falling through to the caller or handing
 * off through Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void InitializeTestStats(RecompContext ctx) {
            // Entry link value with the Thumb bit cleared; at exit it decides whether the popped
            // return target is simply the caller.
            uint addr = (ctx.R14 & ~1U);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                uint __SP_ADDR = ctx.R13;
                Write32(__SP_ADDR - 0x0000000c, ctx.R4);
                Write32(__SP_ADDR - 0x00000008, ctx.R5);
                Write32(__SP_ADDR - 0x00000004, ctx.R14);
                // The three stores are to consecutive addresses, so the sequential-access saving
                // is taken back off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__SP_ADDR - 0x0000000c, 3);
                ctx.R13 = ctx.R13 - 0x0000000c;
            }
            ctx.R4 = 33797120U;
            ctx.R0 = Word(ctx.R4, 4156880836U);
            { var rd = ctx.R0; var rn = (uint)4U; var _v = rd + rn; ctx.N = (int)_v < 0; ctx.Z = _v == 0U; ctx.C = _v < rd; ctx.V = (((rd ^ _v) & (rn ^ _v)) >> 31) != 0; ctx.R0 = _v; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with bit 0 set so the callee returns in Thumb state; the same address
            // is where an unwind may resume.
            ctx.R14 = 134465244U | 1;
            Funcs.ReadTeamBasicInfo(ctx);
            // During an unwind that does not resume in this frame, leave at once without touching
            // any more state.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134465244U)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 2, 1);
            ctx.R1 = Word(ctx.R4, 1611161608U);
            ctx.R0 = 0U;
            Write32(ctx.R1, ctx.R0);
            Write32(ctx.R1 + 0x34, ctx.R0);
            Write32(ctx.R1 + 0x38, ctx.R0);
            ctx.R2 = 0U;
            ctx.R5 = 0U;
            ctx.R3 = ctx.R4;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = Word(ctx.R4, 809775172U);
                ctx.R1 = ctx.R2 << 2;
                ctx.R0 = ctx.R0 + (uint)0x44U;
                ctx.R0 = ctx.R0 + ctx.R1;
                Write32(ctx.R0, ctx.R5);
                ctx.R2 = ctx.R2 + (uint)1U;
                // Mirrors a Thumb compare of R2 with 12 for N, Z and V; C keeps its earlier value.
                var __cond_1 = unchecked((ctx.R2 - 0xcU)); ctx.N = (int)(__cond_1) < 0; ctx.Z = __cond_1 == 0; ctx.V = ((((ctx.R2 ^ 0xcU) & (ctx.R2 ^ __cond_1)) >> 31) & 1) != 0;
                // Exits when R2 > 12 signed; R2 is incremented before the test, so passes write
                // indices 0 to 12, thirteen words at offsets 0x44 through 0x74.
                if (!ctx.Z && ctx.N == ctx.V) { break; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            ctx.R1 = Word(ctx.R3, 1674077128U);
            ctx.R0 = 0U;
            Write32(ctx.R1 + 0x3c, ctx.R0);
            ctx.R2 = 0U;
            // R3 still holds the base register used for the earlier loads; R1 stays zero as the
            // byte value stored.
            ctx.R4 = ctx.R3;
            ctx.R1 = 0U;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = Word(ctx.R4, 411048064U);
                ctx.R0 = ctx.R0 + (uint)0x78U;
                ctx.R0 = ctx.R0 + ctx.R2;
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R2 = ctx.R2 + (uint)1U;
                var __cond_2 = unchecked((ctx.R2 - 0x36U)); ctx.N = (int)(__cond_2) < 0; ctx.Z = __cond_2 == 0; ctx.V = ((((ctx.R2 ^ 0x36U) & (ctx.R2 ^ __cond_2)) >> 31) & 1) != 0;
                // Same exit test against 0x36: R2 runs 0 to 54, clearing bytes at offsets 0x78
                // through 0xAE.
                if (!ctx.Z && ctx.N == ctx.V) { break; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 2, 3, 3, 1);
            ctx.R0 = Word(ctx.R3, 553656576U);
            ctx.R0 = ctx.R0 + (uint)0x40U;
            ctx.R1 = 0U;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R3, 1610702849U);
            { var rd = ctx.R0; var rn = (uint)0xb0U; var _v = rd + rn; ctx.N = (int)_v < 0; ctx.Z = _v == 0U; ctx.C = _v < rd; ctx.V = (((rd ^ _v) & (rn ^ _v)) >> 31) != 0; ctx.R0 = _v; }
            Write32(ctx.R0, ctx.R1);
            {
                uint __SP_ADDR = ctx.R13;
                ctx.R4 = Read32(__SP_ADDR, 1191200512U);
                ctx.R5 = Read32(__SP_ADDR + 0x00000004, 1191200512U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__SP_ADDR + 0x00000000, 2);
                ctx.R13 = ctx.R13 + 0x00000008;
            }
            // Pops the saved link value into R0 and branches to it.
            ctx.R0 = Read32(ctx.R13, 0U);
            ctx.R13 += 4;
            uint __jr4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(__jr4, (__jr4 & 1U) != 0);
            if ((__jr4 & ~1U) != addr) {
                // A target inside this routine's own address span that is not the caller cannot be
                // followed by the translation, so it throws.
                if ((__jr4 & ~1U) >= 134465234U && (__jr4 & ~1U) < 134465234U + 94U) {
                    throw Recomp.JumpError(nameof(InitializeTestStats), 134465320U, __jr4);
                }
                Recomp.IndirectJump(ctx, __jr4);
            }
        }
    }
}
