/*
 * Four move handlers run here as register-level routines on a shared context, where R0–R3 carry
 * arguments, R13 is the stack pointer and R14 the return address. Each one first charges cycles
 * and services scheduler events once Cycles reaches NextEvent. It then pushes its saved registers
 * onto the emulated stack, sets R14 before each nested call and checks for unwinding after it. The
 * result is left in R0, and the pushed registers are restored before returning. At the end, the
 * popped return address is compared with the one captured on entry: a mismatch inside the
 * routine's own address range throws, and any other mismatch becomes an indirect jump.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Numerics;
using System.Runtime.Intrinsics;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
    /// <summary>
    /// Reads a signed halfword at offset 0xE of the structures that word +0x70 of the first and
    /// second arguments points to, and takes second minus first, clamped at zero. It passes that
    /// with a move type and an exit reason to sub_806F370_Async, and returns 1 if the callee left
    /// the local flag byte zero, otherwise 0.
    /// </summary>
    public static void EndeavorMoveAction(RecompContext ctx) {
        // Bit 0 is cleared so the final comparison matches the popped address however its low bit
        // is set.
        uint returnAddress = (ctx.R14 & ~1u);
        Cycles += 4 + CPUTiming.ROMFetch(10, 3, 6, 1, 3);
        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
        // Pushes R4–R7 and the link register; SequentialSaving then takes back cycles for the
        // sequential stores.
        ctx.R13 = ctx.R13 - 4 * 5;
        Memory.Write32(ctx.R13 + 4 * 0, (uint)ctx.R4);
        Memory.Write32(ctx.R13 + 4 * 1, (uint)ctx.R5);
        Memory.Write32(ctx.R13 + 4 * 2, (uint)ctx.R6);
        Memory.Write32(ctx.R13 + 4 * 3, (uint)ctx.R7);
        Memory.Write32(ctx.R13 + 4 * 4, (uint)ctx.R14);
        Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
        // R8–R10 are copied into low registers so they can be pushed, and are restored the same
        // way at the end.
        ctx.R7 = ctx.R10;
        ctx.R6 = ctx.R9;
        ctx.R5 = ctx.R8;
        ctx.R13 = ctx.R13 - 4 * 3;
        Memory.Write32(ctx.R13 + 4 * 0, (uint)ctx.R5);
        Memory.Write32(ctx.R13 + 4 * 1, (uint)ctx.R6);
        Memory.Write32(ctx.R13 + 4 * 2, (uint)ctx.R7);
        Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
        // Reserves 0x1C bytes: six outgoing argument words at SP+0 to SP+0x14 and the flag byte at
        // SP+0x18.
        ctx.R13 = ctx.R13 - 0x1C;
        // The incoming arguments are moved into callee-saved registers so they survive the three
        // nested calls.
        ctx.R9 = ctx.R0;
        ctx.R10 = ctx.R1;
        ctx.R6 = ctx.R2;
        ctx.R8 = ctx.R3;
        ctx.R7 = 0u;
        ctx.R0 = ctx.R13 + 0x18;
        // The flag byte starts at zero; its address is later handed to sub_806F370_Async through
        // the stack.
        Memory.Write8(ctx.R0, (byte)ctx.R7);
        ctx.R0 = ctx.R9;
        ctx.R2 = Loads.Word(ctx.R0 + 0x70, 0x230E230E);
        ctx.R0 = Loads.Word(ctx.R1 + 0x70, 0x5EC15EC1);
        ctx.R3 = 0xE;
        ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x5ED05ED0);
        ctx.R3 = 0xE;
        ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0x2D002D00);
        // Second value minus first, e.g. 80 − 30 = 50, while 20 − 30 = −10.
        ctx.R5 = ctx.R1 - ctx.R0;
        { uint _a = ctx.R5; uint _b = 0u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 == 1; }
        // N equal to V means the signed result is at least zero; otherwise it is clamped, so the
        // −10 case becomes 0.
        if (ctx.N == ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else { Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); ctx.R5 = 0u; }
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        { uint _a = ctx.R6; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 == 1; ctx.R0 = _r; }
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The return address carries bit 0 set, and the unwinding check resumes at the same
        // address with bit 0 clear.
        ctx.R14 = 0x080584F7;
        Funcs.GetMoveType(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080584F6)) { return; }
        Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
        ctx.R4 = ctx.R0;
        // The shift pair keeps only the low byte, so a result of 0x1234 becomes 0x34.
        ctx.R4 = ctx.R4 << 24;
        ctx.R4 = ctx.R4 >> 24;
        { uint _a = ctx.R6; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 == 1; ctx.R0 = _r; }
        ctx.R1 = ctx.R8;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08058505;
        Funcs.GetDungeonExitReasonFromMoveOrItem(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058504)) { return; }
        Cycles += CPUTiming.ROMFetch(8, 2, 2, 4, 0);
        // Sign-extends the low 16 bits, so 0xFFFF becomes 0xFFFFFFFF (−1).
        ctx.R0 = ctx.R0 << 16;
        ctx.R0 = (uint)((int)ctx.R0 >> 16);
        ctx.R1 = ctx.R13 + 0x18;
        // Stack arguments in order: flag pointer, move type byte, exit reason, 0, 1, 0.
        Memory.Write32(ctx.R13 + 4 * 0, (uint)ctx.R1);
        Memory.Write32(ctx.R13 + 4 * 1, (uint)ctx.R4);
        Memory.Write32(ctx.R13 + 4 * 2, (uint)ctx.R0);
        Memory.Write32(ctx.R13 + 4 * 3, (uint)ctx.R7);
        ctx.R0 = 0x1;
        Memory.Write32(ctx.R13 + 4 * 4, (uint)ctx.R0);
        Memory.Write32(ctx.R13 + 4 * 5, (uint)ctx.R7);
        ctx.R0 = ctx.R9;
        ctx.R1 = ctx.R10;
        { uint _a = ctx.R5; uint _b = 0u; uint _r = _a + _b; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 == 1; ctx.R2 = _r; }
        ctx.R3 = 0u;
        ctx.N = (int)ctx.R3 < 0;
        ctx.Z = ctx.R3 == 0;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08058525;
        Funcs.sub_806F370_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058524)) { return; }
        Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
        ctx.R1 = ctx.R13 + 0x18;
        ctx.R2 = 0u;
        ctx.R0 = ctx.R1;
        // The flag is inverted: zero becomes 1 and any nonzero value becomes 0, and the result is
        // written back and returned.
        ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100);
        { uint _a = ctx.R0; uint _b = 0u; uint _r = _a - _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _a >= _b; ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 == 1; }
        if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else { Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); ctx.R2 = 0x1; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0; }
        Cycles += 4 + CPUTiming.ROMFetch(2, 1, 4, 1, 3);
        Memory.Write8(ctx.R1, (byte)ctx.R2);
        ctx.R0 = ctx.R13 + 0x18;
        ctx.R0 = Memory.Read8(ctx.R0, 0xBC38BC38);
        // Releases the locals, pops R8–R10 through R3–R5, then pops R4–R7 and the return address;
        // R0 keeps the result.
        ctx.R13 = ctx.R13 + 0x1C;
        uint highAddr = ctx.R13;
        ctx.R3 = Memory.Read32(highAddr + 0, 0x46A146A1);
        ctx.R4 = Memory.Read32(highAddr + 4, 0x46A146A1);
        ctx.R5 = Memory.Read32(highAddr + 8, 0x46A146A1);
        Cycles -= CPUTiming.SequentialSaving(highAddr, 3);
        ctx.R13 = ctx.R13 + 4 * 3;
        ctx.R8 = ctx.R3;
        ctx.R9 = ctx.R4;
        ctx.R10 = ctx.R5;
        uint lowAddr = ctx.R13;
        ctx.R4 = Memory.Read32(lowAddr + 0, 0x47084708);
        ctx.R5 = Memory.Read32(lowAddr + 4, 0x47084708);
        ctx.R6 = Memory.Read32(lowAddr + 8, 0x47084708);
        ctx.R7 = Memory.Read32(lowAddr + 12, 0x47084708);
        Cycles -= CPUTiming.SequentialSaving(lowAddr, 4);
        ctx.R13 = ctx.R13 + 4 * 4;
        uint retAddr = ctx.R13;
        ctx.R1 = Memory.Read32(retAddr + 0, 0xB530B530);
        ctx.R13 = ctx.R13 + 4 * 1;
        Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
        // On a mismatch, a target inside this routine's own address range raises a jump error, and
        // any other target continues through IndirectJump.
        if ((ctx.R1&~1u) != returnAddress) { if ((ctx.R1&~1u) - 0x80584C2u < 0x86u) throw Recomp.JumpError("EndeavorMoveAction", 0x08058546u, ctx.R1); Recomp.IndirectJump(ctx, ctx.R1); }
    }

    /// <summary>
    /// Calls HandleDamagingMove with a multiplier of 0x100, or with the word stored at 0x080F4F6C
    /// when the byte at +0xAC of the structure that word +0x70 of the first argument points to is
    /// nonzero. It returns 1 if the damage call returned nonzero, else 0.
    /// </summary>
    public static void FacadeMoveAction(RecompContext ctx) {
        uint returnAddress = (ctx.R14 & ~1u);
        Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
        ctx.R13 = ctx.R13 - 4 * 3;
        Memory.Write32(ctx.R13 + 4 * 0, (uint)ctx.R4);
        Memory.Write32(ctx.R13 + 4 * 1, (uint)ctx.R5);
        Memory.Write32(ctx.R13 + 4 * 2, (uint)ctx.R14);
        Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
        // One word is reserved for the fifth argument, which is the incoming R3 stored at SP+0.
        ctx.R13 = ctx.R13 - 4 * 1;
        ctx.R4 = ctx.R0;
        ctx.R5 = 0x80;
        // 0x80 shifted left once gives the default multiplier 0x100.
        ctx.R5 = ctx.R5 << 1;
        ctx.R0 = Loads.Word(ctx.R4 + 0x70, 0x78007800);
        ctx.R0 = ctx.R0 + 0xAC;
        ctx.R0 = Memory.Read8(ctx.R0, 0xD001D001);
        ctx.Z = ctx.R0 == 0;
        // On the nonzero path the default is replaced by the loaded word before it becomes R3.
        if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else { Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1); ctx.R0 = 0x080F4F6C; ctx.R5 = Loads.Word(ctx.R0, 0x1C201C20); }
        Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
        Memory.Write32(ctx.R13 + 4 * 0, (uint)ctx.R3);
        ctx.R0 = ctx.R4;
        { uint _a = ctx.R5; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 == 1; ctx.R3 = _r; }
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0805856B;
        Funcs.HandleDamagingMove(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805856A)) { return; }
        Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
        ctx.R1 = ctx.R0;
        { uint _a = 0u; uint _b = ctx.R1; uint _r = _a - _b; ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 == 1; ctx.R0 = _r; }
        ctx.R0 = ctx.R0 | ctx.R1;
        { uint _r = ctx.R0 >> 31; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = (ctx.R0 & 0x40000000) != 0; ctx.R0 = _r; }
        // Releases the argument word, then restores R4 and R5 and pops the return address into R1.
        ctx.R13 = ctx.R13 + 4 * 1;
        uint lowAddr = ctx.R13;
        ctx.R4 = Memory.Read32(lowAddr + 0, 0x47084708);
        ctx.R5 = Memory.Read32(lowAddr + 4, 0x47084708);
        Cycles -= CPUTiming.SequentialSaving(lowAddr, 2);
        ctx.R13 = ctx.R13 + 4 * 2;
        uint retAddr = ctx.R13;
        ctx.R1 = Memory.Read32(retAddr + 0, 0u);
        ctx.R13 = ctx.R13 + 4 * 1;
        Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
        if ((ctx.R1&~1u) != returnAddress) { if ((ctx.R1&~1u) - 0x805854Au < 0x36u) throw Recomp.JumpError("FacadeMoveAction", 0x08058578u, ctx.R1); Recomp.IndirectJump(ctx, ctx.R1); }
    }

    /// <summary>
    /// Runs HandleDamagingMove with multiplier 0x100, passing the incoming R3 on the stack. If that
    /// returns nonzero, it calls sub_805727C with the signed halfword at 0x080F4DD4, and calls
    /// LowerSpeed when that result's low byte is nonzero. The return value is 1 exactly when the
    /// damage call returned nonzero, whatever the later checks give.
    /// </summary>
    public static void sub_8058580(RecompContext ctx) {
        uint returnAddress = (ctx.R14 & ~1u);
        Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
        ctx.R13 = ctx.R13 - 4 * 5;
        Memory.Write32(ctx.R13 + 4 * 0, (uint)ctx.R4);
        Memory.Write32(ctx.R13 + 4 * 1, (uint)ctx.R5);
        Memory.Write32(ctx.R13 + 4 * 2, (uint)ctx.R6);
        Memory.Write32(ctx.R13 + 4 * 3, (uint)ctx.R7);
        Memory.Write32(ctx.R13 + 4 * 4, (uint)ctx.R14);
        Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
        ctx.R13 = ctx.R13 - 4 * 1;
        // The first two arguments are kept in R5 and R6 for the later calls, and R7 holds the
        // result, starting at 0.
        ctx.R5 = ctx.R0;
        ctx.R6 = ctx.R1;
        ctx.R7 = 0u;
        ctx.R4 = 0x80;
        ctx.R4 = ctx.R4 << 1;
        Memory.Write32(ctx.R13 + 4 * 0, (uint)ctx.R3);
        { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 == 1; ctx.R3 = _r; }
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08058597;
        Funcs.HandleDamagingMove(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058596)) { return; }
        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = ctx.R0 == 0;
        if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            // R7 is set before the follow-up checks, so the result no longer depends on them.
            ctx.R7 = 0x1;
            ctx.R0 = 0x080F4DD4;
            ctx.R1 = 0x0;
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C311C31);
            ctx.R0 = ctx.R5;
            { uint _a = ctx.R6; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 == 1; ctx.R1 = _r; }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080585AB;
            Funcs.sub_805727C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080585AA)) { return; }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte is tested: 0x100 shifted left by 24 is zero and skips LowerSpeed.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                { uint _a = ctx.R6; uint _b = 0u; uint _r = _a + _b; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 == 1; ctx.R1 = _r; }
                ctx.R2 = 0x1;
                ctx.R3 = 0u;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080585BD;
                Funcs.LowerSpeed(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080585BC)) { return; }
            }
        }
        Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
        { uint _a = ctx.R7; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 == 1; ctx.R0 = _r; }
        ctx.R13 = ctx.R13 + 4 * 1;
        uint lowAddr = ctx.R13;
        ctx.R4 = Memory.Read32(lowAddr + 0, 0x47084708);
        ctx.R5 = Memory.Read32(lowAddr + 4, 0x47084708);
        ctx.R6 = Memory.Read32(lowAddr + 8, 0x47084708);
        ctx.R7 = Memory.Read32(lowAddr + 12, 0x47084708);
        Cycles -= CPUTiming.SequentialSaving(lowAddr, 4);
        ctx.R13 = ctx.R13 + 4 * 4;
        uint retAddr = ctx.R13;
        ctx.R1 = Memory.Read32(retAddr + 0, 0u);
        ctx.R13 = ctx.R13 + 4 * 1;
        Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
        if ((ctx.R1&~1u) != returnAddress) { if ((ctx.R1&~1u) - 0x8058582u < 0x4Au) throw Recomp.JumpError("sub_8058580", 0x080585C4u, ctx.R1); Recomp.IndirectJump(ctx, ctx.R1); }
    }

    /// <summary>
    /// When the byte at +0xC4 of the structure that word +0x70 of the second argument points to
    /// equals 1 or 3, it shows a message with the word at 0x080FD104, calls EndReflectClassStatus
    /// and records 1. HandleDamagingMove then runs with multiplier 0x100. The result is 1 if either
    /// the status was ended or the damage call returned nonzero.
    /// </summary>
    public static void BrickBreakMoveAction(RecompContext ctx) {
        uint returnAddress = (ctx.R14 & ~1u);
        Cycles += 2 + CPUTiming.ROMFetch(6, 2, 4, 0, 2);
        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
        ctx.R13 = ctx.R13 - 4 * 5;
        Memory.Write32(ctx.R13 + 4 * 0, (uint)ctx.R4);
        Memory.Write32(ctx.R13 + 4 * 1, (uint)ctx.R5);
        Memory.Write32(ctx.R13 + 4 * 2, (uint)ctx.R6);
        Memory.Write32(ctx.R13 + 4 * 3, (uint)ctx.R7);
        Memory.Write32(ctx.R13 + 4 * 4, (uint)ctx.R14);
        Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
        // R8 is pushed through R7, and one more word is reserved for the stack argument of
        // HandleDamagingMove.
        ctx.R7 = ctx.R8;
        uint sp = ctx.R13;
        ctx.R13 = ctx.R13 - 4;
        Memory.Write32(sp - 4, (uint)ctx.R7);
        ctx.R13 = ctx.R13 - 4 * 1;
        ctx.R5 = ctx.R0;
        ctx.R4 = ctx.R1;
        // The incoming third and fourth arguments are kept for the damage call, where the fourth
        // goes on the stack.
        ctx.R8 = ctx.R2;
        ctx.R7 = ctx.R3;
        ctx.R6 = 0u;
        ctx.R0 = Loads.Word(ctx.R4 + 0x70, 0x78007800);
        ctx.R0 = ctx.R0 + 0xC4;
        ctx.R0 = Memory.Read8(ctx.R0, 0xD001D001);
        // Values other than 1 and 3 clear breakScreens and skip the message and status calls.
        bool breakScreens = true;
        ctx.Z = ctx.R0 - 0x1 == 0;
        if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 - 0x3 == 0;
            if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); breakScreens = false; }
        }
        if (breakScreens) {
            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x080FD104;
            ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
            ctx.R0 = ctx.R5;
            { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 == 1; ctx.R1 = _r; }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080585F9;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080585F8)) { return; }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 == 1; ctx.R1 = _r; }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08058601;
            Funcs.EndReflectClassStatus(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058600)) { return; }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R6 records that the status branch ran, and it is combined with the damage result
            // below.
            ctx.R6 = 0x1;
        }
        Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
        ctx.R3 = 0x80;
        ctx.R3 = ctx.R3 << 1;
        Memory.Write32(ctx.R13 + 4 * 0, (uint)ctx.R7);
        ctx.R0 = ctx.R5;
        { uint _a = ctx.R4; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 == 1; ctx.R1 = _r; }
        ctx.R2 = ctx.R8;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08058613;
        Funcs.HandleDamagingMove(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058612)) { return; }
        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = ctx.R0 == 0;
        // A zero damage result keeps R6 as it is; a nonzero one ORs in 1. Shifting by 24 and back
        // keeps the low byte only.
        if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); ctx.R0 = ctx.R6 << 24; } else { Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); ctx.R0 = 0x1; ctx.R0 = ctx.R0 | ctx.R6; ctx.R0 = ctx.R0 << 24; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
        Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
        ctx.R0 = ctx.R0 >> 24;
        { uint _a = ctx.R0; uint _b = 0u; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 == 1; ctx.R6 = _r; }
        ctx.R13 = ctx.R13 + 4 * 1;
        uint highAddr = ctx.R13;
        // The saved R8 is popped through R3 before R4–R7 and the return address are restored.
        ctx.R3 = Memory.Read32(highAddr + 0, 0xBCF0BCF0);
        ctx.R13 = ctx.R13 + 4 * 1;
        ctx.R8 = ctx.R3;
        uint lowAddr = ctx.R13;
        ctx.R4 = Memory.Read32(lowAddr + 0, 0x47084708);
        ctx.R5 = Memory.Read32(lowAddr + 4, 0x47084708);
        ctx.R6 = Memory.Read32(lowAddr + 8, 0x47084708);
        ctx.R7 = Memory.Read32(lowAddr + 12, 0x47084708);
        Cycles -= CPUTiming.SequentialSaving(lowAddr, 4);
        ctx.R13 = ctx.R13 + 4 * 4;
        uint retAddr = ctx.R13;
        ctx.R1 = Memory.Read32(retAddr + 0, 0u);
        ctx.R13 = ctx.R13 + 4 * 1;
        Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
        if ((ctx.R1&~1u) != returnAddress) { if ((ctx.R1&~1u) - 0x80585CEu < 0x68u) throw Recomp.JumpError("BrickBreakMoveAction", 0x08058634u, ctx.R1); Recomp.IndirectJump(ctx, ctx.R1); }
    }
    }
}
