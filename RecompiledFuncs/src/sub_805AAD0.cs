/*
 * Three guest routines run on a shared RecompContext. Each one adds fetch cycles to Scheduler and
 * services pending events once on entry. Each keeps its stack in guest Memory through R13 and
 * calls helper routines with a return address in R14. Each ends by popping its saved return
 * address and either returning to the C# caller or jumping elsewhere. sub_805AAD0 and
 * LightScreenMoveAction pass their arguments on to one status routine and return 1 in R0.
 * BellyDrumMoveAction reads a value at offset 316 from a pointer stored at offset 112 of its first
 * argument, then either boosts a stat and rewrites that value or emits messages, and returns 1 or
 * 0.
 */
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs {
public static partial class Funcs {
public static partial class Original {
    public static void sub_805AAD0(RecompContext ctx) {
        // finalAddress is the caller's return address with bit 0 cleared; the epilogue compares
        // the popped address with it to decide whether a plain C# return is enough.
        uint finalAddress = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
        // Pending events are handled only here at entry, not after the calls below.
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        uint r13i = ctx.R13;
        Memory.Write32(r13i - 4, ctx.R14);
        ctx.R13 = r13i - 4;
        uint r0i = ctx.R0;
        uint r2i = 0u;
        uint r14i = r0i + r2i;
        // R1 = R0 + 0, with flags set as for an add of zero, so C and V always end cleared and N,
        // Z reflect R0.
        ctx.N = (int)r14i < 0; ctx.Z = r14i == 0; ctx.C = r14i < r0i; ctx.V = (int)((r0i ^ r14i) & (r2i ^ r14i)) < 0;
        ctx.R1 = r14i;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The return address has bit 0 set, while the address checked after the call has it
        // cleared.
        ctx.R14 = 0x805AAD9;
        FixedDamageStatusTarget(ctx);
        // If an unwind is in progress and execution cannot resume just after the call, the method
        // returns at once and skips its epilogue.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AAD8u)) { return; }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        uint r1i = 1u;
        ctx.N = (int)r1i < 0; ctx.Z = r1i == 0;
        // R0 = 1 is returned whatever the callee left in R0.
        ctx.R0 = r1i;
        uint sp2 = ctx.R13;
        ctx.R1 = Memory.Read32(sp2, 0u);
        ctx.R13 = sp2 + 4;
        uint r11 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(r11, (r11 & 1) != 0);
        // If the popped address is not finalAddress, a target inside [0x805AAD2, 0x805AADE) throws
        // JumpError and any other target goes to IndirectJump; the unsigned subtraction wraps
        // lower addresses to large values, so one compare checks both bounds.
        if ((r11 & ~1u) != finalAddress) { if ((r11 & ~1u) - 0x805AAD2 < 12) { throw Recomp.JumpError("sub_805AAD0", 0x805AADC, r11); } Recomp.IndirectJump(ctx, r11); }
    }
    public static void BellyDrumMoveAction(RecompContext ctx) {
        uint finalAddress = ctx.R14 & ~1u;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 4, 0, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        uint r13i = ctx.R13;
        // R4–R7 and R14 are saved as one 20-byte block and restored in the same slot order by the
        // epilogue.
        uint sp2 = r13i - 20;
        Memory.Write32(sp2 + 0, ctx.R4);
        Memory.Write32(sp2 + 4, ctx.R5);
        Memory.Write32(sp2 + 8, ctx.R6);
        Memory.Write32(sp2 + 12, ctx.R7);
        Memory.Write32(sp2 + 16, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp2, 5);
        ctx.R13 = r13i - 20;
        // Four more bytes are reserved as a local slot; its address later goes to IntToFixedPoint
        // as R0 and the slot is read back afterwards.
        ctx.R13 = ctx.R13 - 4;
        ctx.R4 = ctx.R0;
        ctx.R6 = ctx.R1;
        ctx.R0 = Loads.Word(ctx.R4 + 112, 0x219E219Eu);
        ctx.R7 = 0;
        ctx.R1 = 158;
        // 158 << 1 = 316, so R5 = (word at R4 + 112) + 316, and R5 is kept across the calls as the
        // store target.
        ctx.R1 = ctx.R1 << 1;
        uint r0i = ctx.R0;
        uint r1i = ctx.R1;
        uint r5i = r0i + r1i;
        ctx.N = (int)r5i < 0; ctx.Z = r5i == 0; ctx.C = r5i < r0i; ctx.V = (int)((r0i ^ r5i) & (r1i ^ r5i)) < 0;
        ctx.R5 = r5i;
        ctx.R0 = Loads.Word(ctx.R5, 0xFCACFCACu);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x805AAF9;
        FixedPointToInt(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AAF8u)) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint r0i2 = ctx.R0;
        uint r1i2 = 1u;
        uint result = r0i2 - r1i2;
        ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.V = (int)((r0i2 ^ r1i2) & (r0i2 ^ result)) < 0;
        // Taken only when R0 - 1 is signed greater than zero, i.e. R0 > 1: R0 = 2 gives 1 with Z,
        // N, V clear; R0 = 1 sets Z and R0 = 0 sets N with V clear, so both go to else.
        if (!(ctx.Z || ctx.N != ctx.V)) {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R0 = 0x8106A4Cu;
            ctx.R2 = Loads.Word(ctx.R0, 0x1C311C31u);
            ctx.R0 = ctx.R4;
            uint r62 = ctx.R6;
            uint r7 = 0u;
            uint r12 = r62 + r7;
            ctx.C = r12 < r62; ctx.V = (int)((r62 ^ r12) & (r7 ^ r12)) < 0;
            ctx.R1 = r12;
            // Arguments for BoostOffensiveStat: R0 = R4, R1 = R6, R2 = word at 0x8106A4C, R3 = 99.
            uint r3 = 99u;
            ctx.N = (int)r3 < 0; ctx.Z = r3 == 0;
            ctx.R3 = r3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805AB0B;
            BoostOffensiveStat(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AB0Au)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            uint r1i3 = 1u;
            ctx.N = (int)r1i3 < 0; ctx.Z = r1i3 == 0;
            ctx.R1 = r1i3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805AB13;
            IntToFixedPoint(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AB12u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The value from the local slot replaces the word at R5, and R7 = 1 marks success.
            ctx.R0 = Loads.Word(ctx.R13, 0x27012701u);
            Memory.Write32(ctx.R5, ctx.R0);
            ctx.R7 = 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // R7 keeps its initial 0 on this path, so the routine returns 0 after the two message
            // calls.
            ctx.R0 = 0x202DF98u;
            uint r42 = ctx.R4;
            uint r32 = 0u;
            uint r23 = r42 + r32;
            ctx.C = r23 < r42; ctx.V = (int)((r42 ^ r23) & (r32 ^ r23)) < 0;
            ctx.R1 = r23;
            uint r8 = 0u;
            ctx.N = (int)r8 < 0; ctx.Z = r8 == 0;
            ctx.R2 = r8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805AB2B;
            SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AB2Au)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x80FC5CCu;
            // Arguments for the second call: R0 = R4, R1 = R6, R2 = word at 0x80FC5CC.
            ctx.R2 = Loads.Word(ctx.R0, 0x1C311C31u);
            ctx.R0 = ctx.R4;
            uint r13 = ctx.R6;
            uint r22 = 0u;
            uint r14 = r13 + r22;
            ctx.N = (int)r14 < 0; ctx.Z = r14 == 0; ctx.C = r14 < r13; ctx.V = (int)((r13 ^ r14) & (r22 ^ r14)) < 0;
            ctx.R1 = r14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805AB37;
            TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AB36u)) { return; }
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
        uint r02 = ctx.R7;
        uint r12b = 0u;
        // R0 takes the 0 or 1 from R7 before R7 is restored.
        uint r0 = r02 + r12b;
        ctx.N = (int)r0 < 0; ctx.Z = r0 == 0; ctx.C = r0 < r02; ctx.V = (int)((r02 ^ r0) & (r12b ^ r0)) < 0;
        ctx.R0 = r0;
        // The local slot is released first so that R13 points at the saved R4 again.
        ctx.R13 = ctx.R13 + 4;
        uint sp = ctx.R13;
        ctx.R4 = Memory.Read32(sp, 0x47084708u);
        ctx.R5 = Memory.Read32(sp + 4, 0x47084708u);
        ctx.R6 = Memory.Read32(sp + 8, 0x47084708u);
        ctx.R7 = Memory.Read32(sp + 12, 0x47084708u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
        ctx.R13 = sp + 16;
        uint r13b = ctx.R13;
        // The saved R14 is popped into R1 and then used as the return target.
        ctx.R1 = Memory.Read32(r13b, 0xDF98DF98u);
        ctx.R13 = r13b + 4;
        uint r14b = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(r14b, (r14b & 1) != 0);
        // Targets inside this routine's range [0x805AAE2, 0x805AB48) throw JumpError, and other
        // targets that differ from finalAddress go to IndirectJump.
        if ((r14b & ~1u) != finalAddress) { if ((r14b & ~1u) - 0x805AAE2 < 102) { throw Recomp.JumpError("BellyDrumMoveAction", 0x805AB3E, r14b); } Recomp.IndirectJump(ctx, r14b); }
    }
    public static void LightScreenMoveAction(RecompContext ctx) {
        uint finalAddress = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        uint r13i = ctx.R13;
        Memory.Write32(r13i - 4, ctx.R14);
        ctx.R13 = r13i - 4;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x805AB4F;
        LightScreenStatusTarget(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805AB4Eu)) { return; }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        uint r1i = 1u;
        ctx.N = (int)r1i < 0; ctx.Z = r1i == 0;
        ctx.R0 = r1i;
        uint sp2 = ctx.R13;
        ctx.R1 = Memory.Read32(sp2, 0xB5F0B5F0u);
        ctx.R13 = sp2 + 4;
        uint r11 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(r11, (r11 & 1) != 0);
        // The same return check as above, with [0x805AB4A, 0x805AB54) as the range that throws.
        if ((r11 & ~1u) != finalAddress) { if ((r11 & ~1u) - 0x805AB4A < 10) { throw Recomp.JumpError("LightScreenMoveAction", 0x805AB52, r11); } Recomp.IndirectJump(ctx, r11); }
    }
}
}
}
