/*
 * Several small routines run on an emulated CPU register context. Each one reads and writes
 * registers in ctx and adds estimated cycles to Scheduler.Cycles, calling HandleEvents once that
 * count reaches Scheduler.NextEvent. Arguments arrive in R0–R2. R13 is a stack pointer into
 * emulated memory, where R4–R7 and R14 are saved on entry and restored on exit. GetSiroPtr and
 * UnusedGetSir0Ptr call NDS_DecompressRLE, which only returns, and DecompressATFile forwards to
 * DecompressAT. Every routine ends by jumping to a popped or held return address, which becomes a
 * plain C# return when it matches R14 at entry.
 */
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
public static partial class Funcs {

public static partial class Original {

/// <summary>
/// Fills 12 output bytes starting at R0, one for each signed halfword in the table at 0x0810a378. A
/// byte is 1 when its entry is at most the R1 argument (signed compare) and 0 otherwise.
/// </summary>
public static void GetUnlockedTacticFlags(RecompContext ctx) {
    // _saved holds the entry return address with its low bit cleared. The closing jump compares
    // against it to choose between a plain return and IndirectJump.
    var _saved = ctx.R14 & ~1u;
    Scheduler.Cycles += 1u + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
    if ((long)Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    // Reserves 20 bytes and saves R4–R7 and R14 in that order. The epilogue reads R4–R7 back from
    // the same offsets, so the two layouts must stay in step.
    ctx.R13 -= 20u;
    var _sp = ctx.R13;
    Write32(_sp + 0u, ctx.R4);
    Write32(_sp + 4u, ctx.R5);
    Write32(_sp + 8u, ctx.R6);
    Write32(_sp + 12u, ctx.R7);
    Write32(_sp + 16u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 5);
    ctx.R4 = ctx.R1;
    // R6 and R5 hold the two byte values written per entry, 1 and 0.
    ctx.R6 = 1u;
    ctx.R5 = 0u;
    ctx.R2 = ctx.R0;
    ctx.R1 = 0x0810a378u;
    // R3 counts down from 11, and the loop exits only once it goes negative. That gives 12 passes,
    // covering halfwords 0x0810a378 through 0x0810a38e.
    ctx.R3 = 11u;
    while (true) {
        Scheduler.Cycles += 1u + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        if ((long)Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        // R7 is zeroed only to serve as the load offset; its caller value is restored from the
        // stack on exit.
        ctx.R7 = 0u;
        ctx.R0 = SignedHalfword(ctx.R1 + ctx.R7, 0xdc04dc04u);
        { var a = ctx.R0; var b = ctx.R4; var r = a - b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.V = (int)((a ^ b) & (a ^ r)) < 0; }
        // Tests signed greater-than (Z clear and N equal to V). With an R1 argument of 5, entry 3
        // gives 3-5 = -2: N is set and V is clear, so the else branch writes 1. Entry 7 gives 2,
        // so 0 is written.
        if (!ctx.Z && ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            Write8(ctx.R2, (byte)ctx.R6);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0800a478;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
        Write8(ctx.R2, (byte)ctx.R5);
L_0800a478:
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R2 = ctx.R2 + 1u;
        ctx.R1 = ctx.R1 + 2u;
        ctx.R3 = ctx.R3 - 1u;
        { var a = ctx.R3; var b = 0u; var r = a - b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b; ctx.V = (int)((a ^ b) & (a ^ r)) < 0; }
        // Leaves the loop when N differs from V, i.e. when R3 has become negative.
        if (ctx.N != ctx.V) break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += 2u + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    // Restores R4–R7, then pops the return address into R0, so R0 holds no result after this
    // routine.
    ctx.R4 = Read32(ctx.R13 + 0u, 0x47000000u);
    ctx.R5 = Read32(ctx.R13 + 4u, 0x47000000u);
    ctx.R6 = Read32(ctx.R13 + 8u, 0x47000000u);
    ctx.R7 = Read32(ctx.R13 + 12u, 0x47000000u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
    ctx.R13 += 16u;
    var _pop = ctx.R13;
    ctx.R0 = Read32(_pop + 0u, 0u);
    // A popped target that differs from the entry address and lies in the 48 bytes from 0x0808eb4a
    // throws JumpError. Any other differing target goes through IndirectJump.
    ctx.R13 = _pop + 4u;
    { var _target = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0); if ((_target & ~1u) != _saved) { if ((_target & ~1u) - 0x0808eb4au < 48u) throw JumpError("GetUnlockedTacticFlags", 0x0808eb78u, _target); IndirectJump(ctx, _target); } }
}

/// <summary>
/// Searches 64 eight-byte entries starting at 0x0202d2a8 for the exact address passed in R0. On a
/// match it zeroes both words of that entry and stores the entry index (0–63) at 0x0203b094. With
/// no match nothing is written.
/// </summary>
public static void CloseFile(RecompContext ctx) {
    var _saved = ctx.R14 & ~1u;
    Scheduler.Cycles += 2u + CPUTiming.ROMFetch(3, 3, 3, 0, 2);
    if ((long)Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    ctx.R13 -= 12u;
    var _sp = ctx.R13;
    Write32(_sp + 0u, ctx.R4);
    Write32(_sp + 4u, ctx.R5);
    Write32(_sp + 8u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
    ctx.R4 = ctx.R0;
    ctx.R1 = 0u;
    ctx.R0 = 0x0202d2a8u;
    ctx.R3 = 0u;
    ctx.R5 = 0x0203b094u;
    // R2 tracks the second word of the current entry, and both pointers advance by 8 together.
    ctx.R2 = ctx.R0 + 4u;
    while (true) {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        if ((long)Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        { var a = ctx.R0; var b = ctx.R4; var r = a - b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b; ctx.V = (int)((a ^ b) & (a ^ r)) < 0; }
        // Example: R0 = 0x0202d2c0 matches on the fourth pass, when R1 is 3, so 3 is stored at
        // 0x0203b094.
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 2, 0);
            Write32(ctx.R0,ctx.R3);
            Write32(ctx.R2,ctx.R3);
            Write32(ctx.R5,ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R2 = ctx.R2 + 8u;
        ctx.R0 = ctx.R0 + 8u;
        ctx.R1 = ctx.R1 + 1u;
        { var a = ctx.R1; var b = 63u; var r = a - b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b; ctx.V = (int)((a ^ b) & (a ^ r)) < 0; }
        // Exits once R1 exceeds 63, which happens right after index 63 has been checked.
        if ((!ctx.Z && ctx.N == ctx.V)) break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += 2u + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    ctx.R4 = Read32(ctx.R13 + 0u, 0x47000000u);
    ctx.R5 = Read32(ctx.R13 + 4u, 0x47000000u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
    ctx.R13 += 8u;
    var _pop = ctx.R13;
    // The return address is popped into R0, overwriting it.
    ctx.R0 = Read32(_pop + 0u, 0xb530b530u);
    ctx.R13 = _pop + 4u;
    { var _target = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0); if ((_target & ~1u) != _saved) { if ((_target & ~1u) - 0x0800aa16u < 50u) throw JumpError("CloseFile", 0x0800aa46u, _target); IndirectJump(ctx, _target); } }
}

/// <summary>
/// Reads the pointer at offset 4 of the structure in R0 and compares the first word it points to
/// against two constants. On either match, the word at offset 4 of that data replaces the
/// structure's pointer and is returned in R0. Otherwise R0 returns the pointer unchanged.
/// </summary>
public static void GetSiroPtr(RecompContext ctx) {
    var _saved = ctx.R14 & ~1u;
    Scheduler.Cycles += 3u + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
    if ((long)Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    ctx.R13 -= 12u;
    var _sp = ctx.R13;
    Write32(_sp + 0u, ctx.R4);
    Write32(_sp + 4u, ctx.R5);
    Write32(_sp + 8u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
    ctx.R5 = ctx.R0;
    ctx.R4 = Word(ctx.R5 + 4u, 0x48034803u);
    ctx.R1 = Word(ctx.R4 + 0u, 0x42814281u);
    // Matching this first constant runs NDS_DecompressRLE before the replacement; matching the
    // second constant skips that call.
    ctx.R0 = 0x30524953u;
    { var a = ctx.R1; var b = ctx.R0; var r = a - b; ctx.Z = r == 0; }
    if (ctx.Z == true) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_08004b4e;
    }
    Scheduler.Cycles += 1u + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
    ctx.R0 = 0x4f524953u;
    { var a = ctx.R1; var b = ctx.R0; var r = a - b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = a >= b; ctx.V = (int)((a ^ b) & (a ^ r)) < 0; }
    if (ctx.Z == true) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_08004b56;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // No match: R0 receives the inner pointer, and the add of 0 only sets flags.
    ctx.R0 = ctx.R4 + 0u;
    { var a = ctx.R0; var b = 0u; var r = a + b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)(((a ^ r) & (b ^ r))) < 0; ctx.R0 = r; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_08004b5c;
L_08004b4e:
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R4 + 0u;
    { var a = ctx.R0; var b = 0u; var r = a + b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)(((a ^ r) & (b ^ r))) < 0; ctx.R0 = r; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 is pointed just past the call so the callee's return comes back here. The callee's shown
    // body touches no registers, so R4 and R5 are still valid below.
    ctx.R14 = 0x0800aa6fu;
    Funcs.NDS_DecompressRLE(ctx);
    // If unwinding is under way and TryResumeAt rejects this point, the routine returns at once,
    // skipping the remaining steps.
    if (IsUnwinding && !TryResumeAt(0x0800aa6eu)) return;
L_08004b56:
    Scheduler.Cycles += 1u + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
    ctx.R0 = Word(ctx.R4 + 4u, 0xbc30bc30u);
    // Stores the new pointer back at offset 4 of the original structure, so later reads of that
    // field see it.
    Write32(ctx.R5 + 4u, ctx.R0);
L_08004b5c:
    Scheduler.Cycles += 2u + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    ctx.R4 = Read32(ctx.R13 + 0u, 0x47084708u);
    ctx.R5 = Read32(ctx.R13 + 4u, 0x47084708u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
    ctx.R13 += 8u;
    var _pop = ctx.R13;
    // The return address goes to R1 so the result stays in R0.
    ctx.R1 = Read32(_pop + 0u, 0xb510b510u);
    ctx.R13 = _pop + 4u;
    { var _target = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0); if ((_target & ~1u) != _saved) { if ((_target & ~1u) - 0x0800aa4au < 46u) throw JumpError("GetSiroPtr", 0x0800aa76u, _target); IndirectJump(ctx, _target); } }
}

/// <summary>
/// Works like GetSiroPtr but takes the data pointer directly in R0, checks only the first constant
/// and writes nothing back. On a match it returns the word at offset 4; otherwise it returns the
/// input pointer.
/// </summary>
public static void UnusedGetSir0Ptr(RecompContext ctx) {
    var _saved = ctx.R14 & ~1u;
    Scheduler.Cycles += 2u + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
    if ((long)Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    ctx.R13 -= 8u;
    var _sp = ctx.R13;
    Write32(_sp + 0u, ctx.R4);
    Write32(_sp + 4u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
    ctx.R4 = ctx.R0;
    ctx.R1 = Word(ctx.R4 + 0u, 0x42814281u);
    ctx.R0 = 0x30524953u;
    { var a = ctx.R1; var b = ctx.R0; var r = a - b; ctx.Z = r == 0; }
    if (ctx.Z != true) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_08004bc8;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R4 + 0u;
    { var a = ctx.R0; var b = 0u; var r = a + b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)(((a ^ r) & (b ^ r))) < 0; ctx.R0 = r; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x0800aa8bu;
    Funcs.NDS_DecompressRLE(ctx);
    if (IsUnwinding && !TryResumeAt(0x0800aa8au)) return;
    Scheduler.Cycles += 1u + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    ctx.R0 = Word(ctx.R4 + 4u, 0u);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_08004bd2;
L_08004bc8:
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    ctx.R0 = ctx.R4 + 0u;
    { var a = ctx.R0; var b = 0u; var r = a + b; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)(((a ^ r) & (b ^ r))) < 0; ctx.R0 = r; }
L_08004bd2:
    Scheduler.Cycles += 2u + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    // Only R4 was saved, so only R4 is restored before the return address is popped into R1.
    ctx.R4 = Read32(ctx.R13 + 0u, 0x47084708u);
    ctx.R13 += 4u;
    var _pop = ctx.R13;
    ctx.R1 = Read32(_pop + 0u, 0x47704770u);
    ctx.R13 = _pop + 4u;
    { var _target = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0); if ((_target & ~1u) != _saved) { if ((_target & ~1u) - 0x0800aa7au < 34u) throw JumpError("UnusedGetSir0Ptr", 0x0800aa9au, _target); IndirectJump(ctx, _target); } }
}

/// <summary>
/// Only charges one fetch and services due events, then returns through R14.
/// </summary>
public static void NDS_DecompressRLE(RecompContext ctx) {
    var _saved = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    // The jump compares R14 with its value at entry. IndirectJump runs only if R14 changed in the
    // meantime; otherwise the C# method simply returns.
    if ((long)Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    { var _target = ctx.R14; Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0); if ((_target & ~1u) != _saved) IndirectJump(ctx, _target); }
}

/// <summary>
/// Same empty body as NDS_DecompressRLE.
/// </summary>
public static void nullsub_16(RecompContext ctx) {
    var _saved = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    if ((long)Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    { var _target = ctx.R14; Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0); if ((_target & ~1u) != _saved) IndirectJump(ctx, _target); }
}

/// <summary>
/// Same empty body as NDS_DecompressRLE.
/// </summary>
public static void nullsub_175(RecompContext ctx) {
    var _saved = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    if ((long)Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    { var _target = ctx.R14; Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0); if ((_target & ~1u) != _saved) IndirectJump(ctx, _target); }
}

/// <summary>
/// Replaces R2 with the word at offset 4 of the structure R2 points to, then calls DecompressAT
/// with R0 and R1 as given.
/// </summary>
public static void DecompressATFile(RecompContext ctx) {
    var _saved = ctx.R14 & ~1u;
    Scheduler.Cycles += 1u + CPUTiming.ROMFetch(0, 1, 2, 1, 0);
    if ((long)Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
    // Only R14 is pushed, because no other saved register is used here.
    ctx.R13 -= 4u;
    var _sp = ctx.R13;
    Write32(_sp + 0u, ctx.R14);
    ctx.R2 = Word(ctx.R2 + 4u, 0xf802f802u);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x0800aab1u;
    Funcs.DecompressAT(ctx);
    if (IsUnwinding && !TryResumeAt(0x0800aab0u)) return;
    Scheduler.Cycles += 1u + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    var _pop = ctx.R13;
    // Popping into R1 leaves R0 as DecompressAT set it.
    ctx.R1 = Read32(_pop + 0u, 0xb5f0b5f0u);
    // A target that differs from the entry address and lies in the 10 bytes from 0x0800aaaa throws
    // JumpError.
    ctx.R13 = _pop + 4u;
    { var _target = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0); if ((_target & ~1u) != _saved) { if ((_target & ~1u) - 0x0800aaaau < 10u) throw JumpError("DecompressATFile", 0x0800aab2u, _target); IndirectJump(ctx, _target); } }
}

} // Funcs.Original
}
} // RecompiledFuncs
