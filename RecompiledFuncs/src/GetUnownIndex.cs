/*
 * Emulates three Thumb routines on a shared register context, charging each instruction's fetch
 * cost to the global cycle counter and servicing scheduler events once on entry. GetUnownIndex
 * maps a halfword value to a small index through a chain of compare-and-branch steps built from
 * SetCompareFlags, SetResult and CompareAndSelect. The other two routines read or rewrite the low
 * 9 bits of a halfword at the address in R0. Each routine ends by comparing its return address
 * with the entry link register and jumping indirectly only when they differ.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        // Sets Z, C and V as a cmp of left against right does.
        private static void SetCompareFlags(RecompContext ctx, uint left, uint right) {
    // V is set when the operands differ in sign and the difference's sign differs from left; for
    // example, 0x80000000 minus 1 gives 0x7FFFFFFF and sets V.
    uint difference = left - right;
    ctx.Z = difference == 0u;
    ctx.C = left >= right;
    ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
}
        // movs r0,#result
        private static void SetResult(RecompContext ctx, uint result) {
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.R0 = result;
}
        // cmp r1,value followed by beq to a movs r0,#result and b to the epilogue.
        private static bool CompareAndSelect(RecompContext ctx, uint value, uint result) {
    SetCompareFlags(ctx, ctx.R1, value);
    // A mismatch charges only the untaken branch, and returning false lets the caller try the next
    // comparison.
    if (!ctx.Z) {
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        return false;
    }
    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    SetResult(ctx, result);
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    return true;
}
        // GetUnownIndex
        public static void GetUnownIndex(RecompContext ctx) {
    // Kept to detect, after the pop, whether the saved return address was changed.
    uint target = ctx.R14 & ~1u;
    Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    if (Cycles >= NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // push {lr}
    Write32(ctx.R13 - 4u, ctx.R14);
    ctx.R13 = ctx.R13 - 4u;
    // lsls r0,r0,#0x10
    ctx.R0 = ctx.R0 << 16;
    // The shift pair sign-extends the low halfword, so an input of 0xFFFF becomes 0xFFFFFFFF and
    // matches none of the constants below.
    ctx.R1 = (uint)((int)ctx.R0 >> 16);
    // cmp r1,#0xca through cmp r1,#0xe2
    bool matched = false;
    // Values 0xCA through 0xE2 map to 1 through 25; for example, 0xCC gives 3, and the loop stops
    // at the first match.
    for (uint index = 1u; index <= 25u && !matched; index++) {
        // Only comparisons after the first add their own fetch cost.
        if (index > 1u) {
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        }
        matched = CompareAndSelect(ctx, 0xC9U + index, index);
    }
    if (!matched) {
        Cycles += 1U + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
        // A value of 0x19F maps to 26.
        ctx.R0 = 0x19FU;
        // cmp r1,r0
        matched = CompareAndSelect(ctx, ctx.R0, 26u);
    }
    if (!matched) {
        // mov r0,#0xd0
        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // 0xD0 shifted left by one is 0x1A0, which maps to 27; any other value yields 0.
        ctx.R0 = 0xD0U;
        // lsls r0,r0,#0x1
        ctx.R0 = ctx.R0 << 1;
        // cmp r1,r0
        SetCompareFlags(ctx, ctx.R1, ctx.R0);
        if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            SetResult(ctx, 27u);
        } else {
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            SetResult(ctx, 0u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
    }
    // pop {r1}
    Cycles += 1U +
        CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    ctx.R1 = Read32(ctx.R13, 0u);
    ctx.R13 = ctx.R13 + 4U;
    Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
    // Returning to the entry link register simply exits; any other address inside the fixed range
    // is rejected, and one outside it is dispatched indirectly.
    if ((ctx.R1 & ~1u) != (target & ~1u)) {
        if ((ctx.R1 & ~1u) >= 134801610U && (ctx.R1 & ~1u) < 134801846U) {
            throw JumpError(nameof(GetUnownIndex), 134801844U, ctx.R1);
        }
        IndirectJump(ctx, ctx.R1);
    }
}
        // ExtractSpeciesIndex
        public static void ExtractSpeciesIndex(RecompContext ctx) {
    uint target = ctx.R14 & ~1u;
    Cycles += 2U +
        CPUTiming.ROMFetch(2, 1, 1, 1, 1);
    if (Cycles >= NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // Keeps only bits 0–8 of the halfword, so N always ends false.
    ctx.R1 = Halfword(ctx.R0, 1074282504U);
    ctx.R0 = 0x1FFU;
    // ands r0,r1
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.N = ((ctx.R0 >> 31) & 1) != 0;
    ctx.Z = ctx.R0 == 0;
    Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
    if ((ctx.R14 & ~1u) != (target & ~1u)) {
        if ((ctx.R14 & ~1u) >= 134801850U && (ctx.R14 & ~1u) < 134801860U) {
            throw JumpError(nameof(ExtractSpeciesIndex), 134801854U, ctx.R14);
        }
        IndirectJump(ctx, ctx.R14);
    }
}
        // SetSpeciesToExtract
        public static void SetSpeciesToExtract(RecompContext ctx) {
    uint target = ctx.R14 & ~1u;
    Cycles += 1U +
        CPUTiming.ROMFetch(5, 1, 2, 0, 1);
    if (Cycles >= NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // lsls r1,r1,#0x10
    ctx.R1 = ctx.R1 << 16;
    // Sign-extends the low halfword of R1, but only its low 16 bits reach the store.
    ctx.R1 = (uint)((int)ctx.R1 >> 16);
    // ldrh r3,[r0,#0x0]
    ctx.R3 = Halfword(ctx.R0, 34734610U);
    // movs r2,#0xfe
    ctx.R2 = 0xFEU;
    // lsls r2,r2,#0x8
    ctx.C = (ctx.R2 & 0x1000000U) != 0;
    // C takes the last bit shifted out (bit 24 of 0xFE), so it is cleared.
    ctx.R2 = ctx.R2 << 8;
    // ands r2,r3
    ctx.R2 = ctx.R2 & ctx.R3;
    // orrs r2,r1
    ctx.R2 = ctx.R2 | ctx.R1;
    ctx.N = ((ctx.R2 >> 31) & 1) != 0;
    ctx.Z = ctx.R2 == 0;
    // strh r2,[r0,#0x0]
    Write16(ctx.R0 + 0U, (ushort)ctx.R2);
    Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
    if ((ctx.R14 & ~1u) != (target & ~1u)) {
        if ((ctx.R14 & ~1u) >= 134801862U && (ctx.R14 & ~1u) < 134801878U) {
            throw JumpError(nameof(SetSpeciesToExtract), 134801876U, ctx.R14);
        }
        IndirectJump(ctx, ctx.R14);
    }
}
    }
}
