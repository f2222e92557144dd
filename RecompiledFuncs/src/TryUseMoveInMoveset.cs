/*
 * Walks the eight-byte move slots at offset 280 of the block that the R0 object points to at
 * offset 112. It starts at the slot index in R1 and keeps going while the next slot has flag 0x02,
 * passing each usable slot to TryUseChosenMove. Before the walk it clears some global bytes and a
 * four-entry halfword table at block offset 378. After the walk, each nonzero table entry is built
 * into a move and used as well, and then EnemyEvolution and a status step may run. R0 returns 0 on
 * early rejection and 1 otherwise.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using System.Numerics;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
/// <summary>
/// Arguments arrive in R0 (the object), R1 (the slot index), R2 and R3 (kept at sp+32 and sp+36 and
/// passed on to TryUseChosenMove), plus one word on the caller's stack. R4–R10 and R14 are pushed
/// on entry and restored before the exit jump. Every callee gets its return address in R14, and the
/// method returns at once if unwinding cannot resume at that call site.
/// </summary>
public static void TryUseMoveInMoveset(RecompContext ctx) {
    // ra is the return target with the Thumb bit cleared; at exit the popped target is compared
    // with it to choose between a plain return and an emulated jump.
    uint ra = (ctx.R14) & (~1U);
    Cycles += 1 + ROMFetch(7, 3, 3, 2, 0);
    // Pending scheduler events run once the cycle counter reaches NextEvent; the same check sits
    // at every loop head so long loops still let events through.
    if (Cycles >= NextEvent) HandleEvents(ctx);
    // Pushes R4–R7 and the link register (20 bytes), then subtracts SequentialSaving for the five
    // consecutive stores.
    ctx.R13 = ctx.R13 - 20;
    Write32(ctx.R13 + 4 * 0, ctx.R4);
    Write32(ctx.R13 + 4 * 1, ctx.R5);
    Write32(ctx.R13 + 4 * 2, ctx.R6);
    Write32(ctx.R13 + 4 * 3, ctx.R7);
    Write32(ctx.R13 + 4 * 4, ctx.R14);
    Cycles -= SequentialSaving(ctx.R13, 5);
    // R8–R10 are copied to R5–R7 and pushed as a second group of 12 bytes. With the 52-byte frame
    // below, the stack pointer ends 84 bytes under its entry value (20 + 12 + 52).
    ctx.R7 = ctx.R10;
    ctx.R6 = ctx.R9;
    ctx.R5 = ctx.R8;
    ctx.R13 = ctx.R13 - 12;
    Write32(ctx.R13 + 4 * 0, ctx.R5);
    Write32(ctx.R13 + 4 * 1, ctx.R6);
    Write32(ctx.R13 + 4 * 2, ctx.R7);
    Cycles -= SequentialSaving(ctx.R13, 3);
    // Frame layout: sp+0 and sp+4 hold the two stack arguments of TryUseChosenMove; sp+8..15 and
    // sp+24..31 hold patched move copies; sp+16..23 holds a move built from the table; sp+32 and
    // sp+36 hold the incoming R2 and R3; sp+40 holds the chain flag; sp+44 holds the slot+4 flag;
    // sp+48 holds a saved R2.
    ctx.R13 = ctx.R13 - 52;
    ctx.R5 = ctx.R0;
    ctx.R9 = ctx.R1;
    Write32(ctx.R13 + 32, ctx.R2);
    Write32(ctx.R13 + 36, ctx.R3);
    // R10 keeps the pointer stored at offset 112 of the object, and every slot, table and byte
    // offset below is relative to it.
    ctx.R0 = Word(ctx.R5 + 112, 1179600463);
    ctx.R10 = ctx.R0;
    ctx.R7 = ctx.R9;
    {
        // Signed compare of the index with 3: anything signed less than or equal to 3 goes to
        // L_PrepareMoves, while for example index 4 returns 0 before any memory is written.
        uint res = ctx.R7 - 3;
        ctx.N = ((int)res) < 0;
        ctx.Z = res == 0;
        ctx.C = ctx.R7 >= 3;
        ctx.V = (((ctx.R7 ^ 3) & (ctx.R7 ^ res)) >> 31) != 0;
    }
    if (ctx.Z || ctx.N != ctx.V) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_PrepareMoves;
    }
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    {
        // Result 0 for an out-of-range index.
        ctx.R0 = 0;
        ctx.N = ((int)ctx.R0) < 0;
        ctx.Z = (uint)ctx.R0 == 0;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_Return;
    }
L_PrepareMoves:
    Cycles += 2 + ROMFetch(8, 3, 3, 1, 1);
    // 188 << 1 = 376, so the halfword at R10+376 and the byte at R10+345 are zeroed. R1 and R2
    // stay zero here and are reused as the stored values at L_UseMoves.
    ctx.R0 = 188;
    ctx.R0 = ctx.R0 << 1;
    ctx.R0 = ctx.R0 + ctx.R10;
    ctx.R1 = 0;
    ctx.R2 = 0;
    Write16(ctx.R0, (ushort)ctx.R2);
    ctx.R0 = 345;
    ctx.R0 = ctx.R0 + ctx.R10;
    Write8(ctx.R0, (byte)ctx.R1);
    ctx.R0 = ctx.R10;
    ctx.R0 = ctx.R0 + 188;
    // Byte at R10+188: value 1 and value 7 each lead to their own message and a 0 result; any
    // other value moves on to the byte check at offset 172.
    ctx.R0 = Read8(ctx.R0, 3507278092);
    ctx.Z = (uint)(ctx.R0 - 1) == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_CheckSeven;
    }
    Cycles += ROMFetch(3, 1, 1, 0, 1);
    Cycles += 1;
    {
        // SubstitutePlaceholderStringTags gets a fixed buffer address in R0, the object in R1 and
        // R2 still zero. Afterwards R0 is set to the address of the word holding this case's
        // message id.
        ctx.R0 = 33742744;
        ctx.R1 = ctx.R5 + 0;
        ctx.N = ((int)ctx.R1) < 0;
        ctx.Z = (uint)ctx.R1 == 0;
        ctx.C = ((uint)ctx.R1) < ctx.R5;
        ctx.V = (((ctx.R5 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31) != 0;
        ctx.R1 = ctx.R1 + 0;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134568519;
        Funcs.SubstitutePlaceholderStringTags(ctx);
        if (IsUnwinding && !TryResumeAt(134568518)) { return; }
    }
    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
    // L_LogFailure reads the message id from the address placed in R0 here.
    ctx.R0 = 135251732;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    goto L_LogFailure;
L_CheckSeven:
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    // Same sequence as the value-1 case, with its own message address.
    ctx.Z = (uint)(ctx.R0 - 7) == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_CheckStatus;
    }
    Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
    {
        ctx.R0 = 33742744;
        ctx.R1 = ctx.R5 + 0;
        ctx.C = ((uint)ctx.R1) < ctx.R5;
        ctx.V = (((ctx.R5 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31) != 0;
        ctx.R1 = ctx.R1 + 0;
        ctx.R2 = 0;
        ctx.N = ((int)ctx.R2) < 0;
        ctx.Z = (uint)ctx.R2 == 0;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134568551;
        Funcs.SubstitutePlaceholderStringTags(ctx);
        if (IsUnwinding && !TryResumeAt(134568550)) { return; }
    }
    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
    ctx.R0 = 135251736;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    goto L_LogFailure;
L_CheckStatus:
    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
    ctx.R0 = ctx.R10;
    ctx.R0 = ctx.R0 + 172;
    // A byte of 4 at R10+172 is the third rejection case; any other value continues to L_UseMoves.
    ctx.R0 = Read8(ctx.R0, 3507540240);
    ctx.Z = (uint)(ctx.R0 - 4) == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_UseMoves;
    }
    Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
    {
        ctx.R0 = 33742744;
        ctx.R1 = ctx.R5 + 0;
        ctx.C = ((uint)ctx.R1) < ctx.R5;
        ctx.V = (((ctx.R5 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31) != 0;
        ctx.R1 = ctx.R1 + 0;
        ctx.R2 = 0;
        ctx.N = ((int)ctx.R2) < 0;
        ctx.Z = (uint)ctx.R2 == 0;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134568585;
        Funcs.SubstitutePlaceholderStringTags(ctx);
        if (IsUnwinding && !TryResumeAt(134568584)) { return; }
    }
    Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
    ctx.R0 = 135251624;
L_LogFailure:
    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
    // Shared rejection exit: R1 is the message id loaded from R0's address and R0 is the object.
    // After logging, the method returns 0.
    ctx.R1 = Word(ctx.R0, 4160550908);
    ctx.R0 = ctx.R5;
    ctx.R0 = ctx.R0 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    ctx.R0 = ctx.R0 + 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134568595;
    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
    if (IsUnwinding && !TryResumeAt(134568594)) { return; }
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    ctx.R0 = 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    goto L_Return;
L_UseMoves:
    Cycles += 3 + ROMFetch(8, 3, 1, 5, 1);
    // Resets two global bytes and one global word using the zeros still held in R1 and R2. The
    // word is later copied into R9 and compared after each move use, and both bytes are tested
    // later on.
    ctx.R0 = 33747490;
    Write8(ctx.R0, (byte)ctx.R1);
    ctx.R0 = 33747464;
    Write32(ctx.R0, ctx.R2);
    ctx.R0 = 33747489;
    Write8(ctx.R0, (byte)ctx.R1);
    // R0 keeps index + 1 for the chain count while the loop below clears the table.
    ctx.R0 = ctx.R7 + 1;
    ctx.R2 = 0;
    ctx.R6 = 3;
    ctx.R1 = 192;
    ctx.R1 = ctx.R1 << 1;
    ctx.R1 = ctx.R1 + ctx.R10;
// R6 counts down 3, 2, 1, 0 and the loop ends once it turns negative. That zeroes four halfwords
// going downward from R10+384 (offsets 384, 382, 380 and 378), which is the table read later by
// L_RetryLoop.
L_ClearMoves:
    Cycles += ROMFetch(3, 1, 1, 0, 0);
    if (Cycles >= NextEvent) HandleEvents(ctx);
    Write16(ctx.R1, (ushort)ctx.R2);
    ctx.R1 = ctx.R1 - 2;
    ctx.R6 = ctx.R6 - 1;
    ctx.N = ((int)ctx.R6) < 0;
    ctx.V = false;
    if (ctx.N == ctx.V) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_ClearMoves;
    }
    Cycles += ROMFetch(5, 0, 0, 0, 0);
    // R3 starts at 1 for the chosen slot, and R6 bounds the chain length. Slots are 8 bytes each
    // (index << 3) and start at R10+280 (140 << 1).
    ctx.R6 = 0;
    ctx.R3 = 1;
    ctx.R7 = ctx.R0;
    {
        uint res = ctx.R7 - 3;
        ctx.N = ((int)res) < 0;
        ctx.Z = res == 0;
        ctx.V = (((ctx.R7 ^ 3) & (ctx.R7 ^ res)) >> 31) != 0;
    }
    // If index + 1 exceeds 3 there is no following slot, so R3 stays 1.
    if (!ctx.Z && ctx.N == ctx.V) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_CountDone;
    }
    Cycles += 1 + ROMFetch(9, 0, 1, 0, 1);
    ctx.R2 = ctx.R7 << 3;
    ctx.R1 = ctx.R10;
    ctx.R0 = ctx.R1 + ctx.R2;
    ctx.R4 = 140;
    ctx.R4 = ctx.R4 << 1;
    ctx.R0 = ctx.R0 + ctx.R4;
    ctx.R1 = Read8(ctx.R0, 1074282504);
    ctx.R0 = 2;
    // Bit 0x02 in the next slot's first byte links it to the chain; if the bit is clear, R3 stays
    // 1.
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.Z = (uint)ctx.R0 == 0;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_CountDone;
    }
    Cycles += ROMFetch(5, 0, 0, 0, 0);
    ctx.R0 = 2;
    ctx.R8 = ctx.R0;
    ctx.R0 = ctx.R2 + ctx.R4;
    ctx.R1 = ctx.R10;
    ctx.R2 = ctx.R0 + ctx.R1;
// Each pass counts one more linked slot in R3 and moves R2 to the next slot. It stops when R6
// passes 3, when R7 passes slot 3, or when the next slot lacks bit 0x02. Example: index 0 with
// slot 1 flagged and slot 2 not gives R3 = 2.
L_CountChain:
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    if (Cycles >= NextEvent) HandleEvents(ctx);
    ctx.R6 = ctx.R6 + 1;
    {
        uint res = ctx.R6 - 3;
        ctx.N = ((int)res) < 0;
        ctx.Z = res == 0;
        ctx.V = (((ctx.R6 ^ 3) & (ctx.R6 ^ res)) >> 31) != 0;
    }
    if (!ctx.Z && ctx.N == ctx.V) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_CountDone;
    }
    Cycles += ROMFetch(5, 0, 0, 0, 0);
    ctx.R3 = ctx.R3 + 1;
    ctx.R2 = ctx.R2 + 8;
    ctx.R7 = ctx.R7 + 1;
    {
        uint res = ctx.R7 - 3;
        ctx.N = ((int)res) < 0;
        ctx.Z = res == 0;
        ctx.V = (((ctx.R7 ^ 3) & (ctx.R7 ^ res)) >> 31) != 0;
    }
    if (!ctx.Z && ctx.N == ctx.V) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_CountDone;
    }
    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
    ctx.R1 = Read8(ctx.R2, 1074282504);
    ctx.R0 = ctx.R8;
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.Z = (uint)ctx.R0 == 0;
    if (ctx.Z) goto L_CountDone;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    goto L_CountChain;
L_CountDone:
    Cycles += ROMFetch(2, 1, 1, 0, 0);
    ctx.R0 = 0;
    // sp+40 becomes 1 only when R3 > 1, that is, when at least one linked slot follows. This flag
    // is the first stack argument of every TryUseChosenMove call.
    Write32(ctx.R13 + 40, ctx.R0);
    {
        uint res = ctx.R3 - 1;
        ctx.N = ((int)res) < 0;
        ctx.Z = res == 0;
        ctx.V = (((ctx.R3 ^ 1) & (ctx.R3 ^ res)) >> 31) != 0;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    if (!ctx.Z && ctx.N == ctx.V) {
        ctx.R1 = 1;
        Write32(ctx.R13 + 40, ctx.R1);
    }
    Cycles += ROMFetch(8, 0, 0, 0, 0);
    // R7 goes back to the starting index and R8 to its slot address, R10 + 280 + index * 8. The
    // walk enters at L_CheckEntity, so the validity and floor checks run before the first slot.
    ctx.R7 = ctx.R9;
    ctx.R0 = ctx.R7 << 3;
    ctx.R1 = 140;
    ctx.R1 = ctx.R1 << 1;
    ctx.R0 = ctx.R0 + ctx.R1;
    ctx.R0 = ctx.R0 + ctx.R10;
    ctx.R8 = ctx.R0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    goto L_CheckEntity;
L_MoveLoop:
    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
    if (Cycles >= NextEvent) HandleEvents(ctx);
    ctx.R1 = ctx.R8;
    // The halfword at slot+2 is the move id. For ids 25 and 227, IsMonsterSleeping is asked first,
    // and a nonzero answer skips CannotAttack entirely.
    ctx.R0 = Halfword(ctx.R1 + 2, 3489779713);
    ctx.Z = (uint)(ctx.R0 - 25) == 0;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    } else {
        Cycles += ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = (uint)(ctx.R0 - 227) == 0;
        if (!ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_NotSleepMove;
        }
    }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134568771;
    Funcs.IsMonsterSleeping(ctx);
    if (IsUnwinding && !TryResumeAt(134568770)) { return; }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    ctx.Z = (uint)ctx.R0 == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_CheckMoveUsable;
    }
    // If IsMonsterSleeping returned zero, CannotAttack gets R1 = 1; every other move id reaches it
    // with R1 = 0.
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R5 + 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    ctx.R1 = 1;
    ctx.N = ((int)ctx.R1) < 0;
    ctx.Z = (uint)ctx.R1 == 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    goto L_CheckCannotAttack;
L_NotSleepMove:
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    ctx.R0 = ctx.R5 + 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    ctx.R1 = 0;
    ctx.N = ((int)ctx.R1) < 0;
    ctx.Z = (uint)ctx.R1 == 0;
L_CheckCannotAttack:
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134568791;
    Funcs.CannotAttack(ctx);
    if (IsUnwinding && !TryResumeAt(134568790)) { return; }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    ctx.Z = (uint)ctx.R0 == 0;
    // A nonzero CannotAttack low byte ends the whole slot walk, not only the current slot.
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_AfterMoves;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
L_CheckMoveUsable:
    Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
    // A nonzero byte at this global, zeroed at L_UseMoves, also ends the walk.
    ctx.R0 = 33747489;
    ctx.R0 = Read8(ctx.R0, 3489714176);
    ctx.Z = (uint)ctx.R0 == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_AfterMoves;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
    // A slot whose first byte lacks bit 0x01 is not used, but the after-move steps still run for
    // it.
    ctx.R1 = Read8(ctx.R6, 1074282504);
    ctx.R0 = 1;
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = true;
    ctx.V = false;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_AfterMove;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    // sp+44 is reset for each slot. R2 = 1 is saved at sp+48 because the call may change R2, and
    // it is reloaded right after the call to serve as the proceed flag.
    Cycles += ROMFetch(3, 2, 3, 0, 0);
    ctx.R2 = 1;
    ctx.R0 = 0;
    Write32(ctx.R13 + 44, ctx.R0);
    ctx.R0 = ctx.R5;
    ctx.R1 = ctx.R6 + 0;
    ctx.N = ((int)ctx.R1) < 0;
    ctx.Z = (uint)ctx.R1 == 0;
    ctx.C = ctx.R1 < ctx.R6;
    ctx.V = (((ctx.R6 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31) != 0;
    Write32(ctx.R13 + 48, ctx.R2);
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134568837;
    Funcs.MoveMatchesBideClassStatus(ctx);
    if (IsUnwinding && !TryResumeAt(134568836)) { return; }
    Cycles += 2 + ROMFetch(3, 0, 1, 1, 1);
    ctx.R0 = ctx.R0 << 24;
    // R4 is the low byte of the MoveMatchesBideClassStatus result. If R4 is nonzero the slot
    // proceeds. If R4 is zero, the slot proceeds only when the byte at slot+4 is nonzero, and in
    // that case sp+44 is set to 1.
    ctx.R4 = ctx.R0 >> 24;
    ctx.R0 = Read8(ctx.R6 + 4, 671098880);
    ctx.R2 = Word(ctx.R13 + 48, 3490172935);
    ctx.Z = (uint)ctx.R0 == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = (uint)ctx.R4 == 0;
        if (!ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_AfterBide;
        }
        Cycles += ROMFetch(1, 1, 1, 0, 0);
        ctx.R1 = 1;
        Write32(ctx.R13 + 44, ctx.R1);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_AfterBide;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    ctx.Z = (uint)ctx.R4 == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_AfterBide;
    }
    Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
    // When both are zero, the move name is buffered, a message is logged, and R2 = 0 makes
    // L_AfterBide skip the use.
    ctx.R0 = 33742424;
    ctx.R1 = ctx.R6 + 0;
    ctx.C = ctx.R1 < ctx.R6;
    ctx.V = (((ctx.R6 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31) != 0;
    ctx.R2 = 0;
    ctx.N = ((int)ctx.R2) < 0;
    ctx.Z = (uint)ctx.R2 == 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134568879;
    Funcs.BufferMoveName(ctx);
    if (IsUnwinding && !TryResumeAt(134568878)) { return; }
    Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
    ctx.R0 = 135238600;
    ctx.R1 = Word(ctx.R0, 4160550908);
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134568889;
    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
    if (IsUnwinding && !TryResumeAt(134568888)) { return; }
    Cycles += ROMFetch(1, 0, 0, 0, 0);
    ctx.R2 = 0;
L_AfterBide:
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    ctx.Z = (uint)ctx.R2 == 0;
    ctx.C = true;
    ctx.V = false;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_AfterMove;
    }
    Cycles += 4 + ROMFetch(3, 3, 3, 2, 2);
    // R9 saves the global word before the use so L_CheckTarget can see whether TryUseChosenMove
    // changed it. The R4 byte is also stored at R10+345.
    ctx.R0 = 33747464;
    ctx.R0 = Word(ctx.R0, 1209223187);
    ctx.R9 = ctx.R0;
    ctx.R0 = 345;
    ctx.R0 = ctx.R0 + ctx.R10;
    Write8(ctx.R0, (byte)ctx.R4);
    // For move id 229, the slot is copied to sp+8 and the copy's halfword at +2 is replaced with
    // the low 16 bits of sub_8057144's result. The first word keeps its low 16 bits (mask 65535)
    // and gains the result shifted up by 16.
    ctx.R0 = Halfword(ctx.R6 + 2, 3509047591);
    ctx.Z = (uint)(ctx.R0 - 229) == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_RegularMove;
    }
    Cycles += 2 + ROMFetch(2, 0, 1, 3, 1);
    ctx.R0 = Word(ctx.R6, 2416087042);
    ctx.R1 = Word(ctx.R6 + 4, 2432930051);
    Write32(ctx.R13 + 8, ctx.R0);
    Write32(ctx.R13 + 12, ctx.R1);
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134568927;
    Funcs.sub_8057144(ctx);
    if (IsUnwinding && !TryResumeAt(134568926)) { return; }
    Cycles += 3 + ROMFetch(7, 3, 2, 2, 1);
    ctx.C = (ctx.R0 & 65536) != 0;
    ctx.R0 = ctx.R0 << 16;
    ctx.R2 = 65535;
    ctx.R1 = Word(ctx.R13 + 8, 1124156161);
    ctx.R1 = ctx.R1 & ctx.R2;
    ctx.R1 = ctx.R1 | ctx.R0;
    Write32(ctx.R13 + 8, ctx.R1);
    ctx.R0 = 33742424;
    ctx.R1 = ctx.R13 + 8;
    ctx.R2 = 0;
    ctx.N = ((int)ctx.R2) < 0;
    ctx.Z = (uint)ctx.R2 == 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134568949;
    Funcs.BufferMoveName(ctx);
    if (IsUnwinding && !TryResumeAt(134568948)) { return; }
    Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
    ctx.R0 = 135254748;
    ctx.R1 = Word(ctx.R0, 4160550908);
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134568959;
    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
    if (IsUnwinding && !TryResumeAt(134568958)) { return; }
    // Stack arguments for the use: sp+0 is the chain flag and sp+4 points to the patched copy
    // rather than the slot.
    Cycles += 1 + ROMFetch(0, 1, 2, 1, 1);
    ctx.R0 = Word(ctx.R13 + 40, 2835523842);
    Write32(ctx.R13, ctx.R0);
    ctx.R1 = ctx.R13 + 8;
    Write32(ctx.R13 + 4, ctx.R1);
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    goto L_UseChosen;
L_RegularMove:
    Cycles += 1 + ROMFetch(0, 0, 0, 2, 1);
    // Every other move id passes the slot itself as the move pointer.
    ctx.R0 = Word(ctx.R13 + 40, 2516686337);
    Write32(ctx.R13, ctx.R0);
    Write32(ctx.R13 + 4, ctx.R6);
L_UseChosen:
    Cycles += 3 + ROMFetch(1, 0, 2, 2, 1);
    // TryUseChosenMove receives the object, the method's own R2 and R3 arguments, and the word the
    // caller left at the entry stack pointer (sp+84).
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    ctx.R1 = Word(ctx.R13 + 32, 2601884437);
    ctx.R2 = Word(ctx.R13 + 36, 4026593280);
    ctx.R3 = Word(ctx.R13 + 84, 4189583799);
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569011;
    Funcs.TryUseChosenMove(ctx);
    if (IsUnwinding && !TryResumeAt(134569010)) { return; }
    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
    // Only the low byte of the result is kept. The slot's second byte changes only when sp+44 was
    // set and that byte is nonzero: a set bit 0x04 is cleared (251 keeps every other bit),
    // otherwise bit 0x08 is set.
    ctx.R0 = ctx.R0 << 24;
    ctx.R0 = ctx.R0 >> 24;
    ctx.R1 = Word(ctx.R13 + 44, 3490500620);
    ctx.Z = (uint)ctx.R1 == 0;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_CheckTarget;
    }
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    ctx.Z = (uint)ctx.R0 == 0;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_CheckTarget;
    }
    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
    ctx.R1 = Read8(ctx.R6 + 1, 1074282504);
    ctx.R0 = 4;
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.Z = (uint)ctx.R0 == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = 251;
        ctx.R0 = ctx.R0 & ctx.R1;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_StoreMoveFlags;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    ctx.R0 = 8;
    ctx.R0 = ctx.R0 | ctx.R1;
L_StoreMoveFlags:
    Cycles += ROMFetch(0, 1, 0, 0, 0);
    Write8(ctx.R6 + 1, (byte)ctx.R0);
L_CheckTarget:
    Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
    // If the global word differs from the R9 snapshot, nothing is logged. If it is unchanged, the
    // method's R3 argument picks the message: zero logs the first one, nonzero logs the one at
    // L_LogMissedTarget.
    ctx.R0 = 33747464;
    ctx.R0 = Word(ctx.R0, 3507605777);
    {
        uint res = ctx.R9 - ctx.R0;
        ctx.Z = res == 0;
        ctx.C = ctx.R9 >= ctx.R0;
        ctx.V = (((ctx.R9 ^ ctx.R0) & (ctx.R9 ^ res)) >> 31) != 0;
    }
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_AfterMove;
    }
    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
    ctx.R0 = Word(ctx.R13 + 36, 3507081481);
    ctx.Z = (uint)ctx.R0 == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_LogMissedTarget;
    }
    Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
    ctx.R0 = 135251600;
    ctx.R1 = Word(ctx.R0, 4160550908);
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569071;
    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
    if (IsUnwinding && !TryResumeAt(134569070)) { return; }
    Cycles += ROMFetch(1, 0, 0, 0, 0);
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    goto L_AfterMove;
L_LogMissedTarget:
    Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
    ctx.R0 = 135251620;
    ctx.R1 = Word(ctx.R0, 4160550908);
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569091;
    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
    if (IsUnwinding && !TryResumeAt(134569090)) { return; }
L_AfterMove:
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    // After each slot, sub_804178C_Async runs with R0 = 1. The walk then stops if EntityIsValid's
    // low byte is zero or IsFloorOver's low byte is nonzero.
    ctx.R0 = 1;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569097;
    Funcs.sub_804178C_Async(ctx);
    if (IsUnwinding && !TryResumeAt(134569096)) { return; }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569103;
    Funcs.EntityIsValid(ctx);
    if (IsUnwinding && !TryResumeAt(134569102)) { return; }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = true;
    ctx.V = false;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_AfterMoves;
    }
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569113;
    Funcs.IsFloorOver(ctx);
    if (IsUnwinding && !TryResumeAt(134569112)) { return; }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    ctx.Z = (uint)ctx.R0 == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_AfterMoves;
    }
    Cycles += ROMFetch(5, 0, 0, 0, 0);
    // Steps to the next slot. The walk ends past slot 3 or at a slot without bit 0x02, so it
    // follows the same chain that was counted earlier.
    ctx.R1 = 8;
    ctx.R8 = ctx.R8 + ctx.R1;
    ctx.R7 = ctx.R7 + 1;
    {
        uint res = ctx.R7 - 3;
        ctx.N = ((int)res) < 0;
        ctx.Z = res == 0;
        ctx.V = (((ctx.R7 ^ 3) & (ctx.R7 ^ res)) >> 31) != 0;
    }
    if (!ctx.Z && ctx.N == ctx.V) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_AfterMoves;
    }
    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
    ctx.R0 = ctx.R8;
    ctx.R1 = Read8(ctx.R0, 1074282504);
    ctx.R0 = 2;
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.Z = (uint)ctx.R0 == 0;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_AfterMoves;
    }
L_CheckEntity:
    Cycles += ROMFetch(4, 0, 0, 0, 0);
    // R6 is the current slot for the body. Because validity and floor are checked both after each
    // move and here, a chained slot passes both checks twice before use.
    ctx.R6 = ctx.R8;
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569149;
    Funcs.EntityIsValid(ctx);
    if (IsUnwinding && !TryResumeAt(134569148)) { return; }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = true;
    ctx.V = false;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_AfterMoves;
    }
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569159;
    Funcs.IsFloorOver(ctx);
    if (IsUnwinding && !TryResumeAt(134569158)) { return; }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    ctx.Z = (uint)ctx.R0 == 0;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_MoveLoop;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
L_AfterMoves:
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    // If the object is no longer valid, the table replay is skipped.
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569173;
    Funcs.EntityIsValid(ctx);
    if (IsUnwinding && !TryResumeAt(134569172)) { return; }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    ctx.Z = (uint)ctx.R0 == 0;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_AfterRetry;
    }
    Cycles += ROMFetch(1, 0, 0, 0, 0);
    ctx.R6 = 0;
L_RetryLoop:
    Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
    if (Cycles >= NextEvent) HandleEvents(ctx);
    // Table entry R6 sits at R10 + 378 + 2 * R6, so R6 = 2 reads R10+382. Zero entries are skipped
    // without any call.
    ctx.R0 = ctx.R6 << 1;
    ctx.R1 = 189;
    ctx.R1 = ctx.R1 << 1;
    ctx.R1 = ctx.R1 + ctx.R10;
    ctx.R1 = ctx.R1 + ctx.R0;
    ctx.R0 = Halfword(ctx.R1, 3492859952);
    ctx.Z = (uint)ctx.R0 == 0;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_RetryNext;
    }
    Cycles += ROMFetch(5, 0, 0, 0, 0);
    // InitPokemonMoveOrNullObject fills the 8-byte move at sp+16 from the entry. If its first byte
    // lacks bit 0x01, the use is skipped, but sub_804178C_Async still runs.
    ctx.R4 = ctx.R13 + 16;
    ctx.R1 = ctx.R0;
    ctx.R0 = ctx.R4 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R4;
    ctx.V = (((ctx.R4 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569207;
    Funcs.InitPokemonMoveOrNullObject(ctx);
    if (IsUnwinding && !TryResumeAt(134569206)) { return; }
    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
    ctx.R1 = Read8(ctx.R4, 1074282504);
    ctx.R0 = 1;
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = true;
    ctx.V = false;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_RetryDone;
    }
    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
    // Move id 229 gets the same copy-and-patch treatment as in the slot walk, into sp+24, and R4
    // is switched to point at that copy.
    ctx.R0 = Halfword(ctx.R4 + 2, 3507998999);
    ctx.Z = (uint)(ctx.R0 - 229) == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_RetryUse;
    }
    Cycles += 2 + ROMFetch(2, 0, 1, 3, 1);
    ctx.R0 = Word(ctx.R13 + 16, 2416349190);
    ctx.R1 = Word(ctx.R13 + 20, 2433192199);
    Write32(ctx.R13 + 24, ctx.R0);
    Write32(ctx.R13 + 28, ctx.R1);
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569237;
    Funcs.sub_8057144(ctx);
    if (IsUnwinding && !TryResumeAt(134569236)) { return; }
    Cycles += 3 + ROMFetch(7, 3, 3, 1, 2);
    ctx.R0 = ctx.R0 << 16;
    ctx.R2 = 65535;
    ctx.R1 = Word(ctx.R13 + 24, 1124156161);
    ctx.R1 = ctx.R1 & ctx.R2;
    ctx.R1 = ctx.R1 | ctx.R0;
    Write32(ctx.R13 + 24, ctx.R1);
    ctx.R4 = ctx.R13 + 24;
    ctx.R0 = 33742424;
    ctx.R1 = ctx.R4 + 0;
    ctx.C = ctx.R1 < ctx.R4;
    ctx.V = (((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31) != 0;
    ctx.R2 = 0;
    ctx.N = ((int)ctx.R2) < 0;
    ctx.Z = (uint)ctx.R2 == 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569261;
    Funcs.BufferMoveName(ctx);
    if (IsUnwinding && !TryResumeAt(134569260)) { return; }
    Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
    ctx.R0 = 135254748;
    ctx.R1 = Word(ctx.R0, 4160550908);
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569271;
    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
    if (IsUnwinding && !TryResumeAt(134569270)) { return; }
L_RetryUse:
    Cycles += 3 + ROMFetch(1, 0, 3, 3, 2);
    // Replayed uses pass R1 = 0 instead of the method's R2 argument. The chain flag, the method's
    // R3 argument and the caller's stack word are passed as in the slot walk, and the result is
    // not checked.
    ctx.R1 = Word(ctx.R13 + 40, 2483131393);
    Write32(ctx.R13, ctx.R1);
    Write32(ctx.R13 + 4, ctx.R4);
    ctx.R0 = ctx.R5 + 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    ctx.R1 = 0;
    ctx.N = ((int)ctx.R1) < 0;
    ctx.Z = (uint)ctx.R1 == 0;
    ctx.R2 = Word(ctx.R13 + 36, 4026593280);
    ctx.R3 = Word(ctx.R13 + 84, 4180474156);
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569289;
    Funcs.TryUseChosenMove(ctx);
    if (IsUnwinding && !TryResumeAt(134569288)) { return; }
L_RetryDone:
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = 1;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569295;
    Funcs.sub_804178C_Async(ctx);
    if (IsUnwinding && !TryResumeAt(134569294)) { return; }
L_RetryNext:
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    // Runs for R6 = 0 through 3, covering all four table entries cleared earlier.
    ctx.R6 = ctx.R6 + 1;
    {
        uint res = ctx.R6 - 3;
        ctx.N = ((int)res) < 0;
        ctx.Z = res == 0;
        ctx.V = (((ctx.R6 ^ 3) & (ctx.R6 ^ res)) >> 31) != 0;
    }
    if (ctx.Z || ctx.N != ctx.V) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_RetryLoop;
    }
L_AfterRetry:
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    // EnemyEvolution runs only while the object is valid. The status step also needs the object
    // still valid and the global byte zeroed at L_UseMoves to be nonzero now; that byte is reset
    // to 0 before going on.
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569307;
    Funcs.EntityIsValid(ctx);
    if (IsUnwinding && !TryResumeAt(134569306)) { return; }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = true;
    ctx.V = false;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_Done;
    }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569319;
    Funcs.EnemyEvolution(ctx);
    if (IsUnwinding && !TryResumeAt(134569318)) { return; }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569325;
    Funcs.EntityIsValid(ctx);
    if (IsUnwinding && !TryResumeAt(134569324)) { return; }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = true;
    ctx.V = false;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_Done;
    }
    Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
    ctx.R1 = 33747490;
    ctx.R0 = Read8(ctx.R1, 3491483675);
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = true;
    ctx.V = false;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_Done;
    }
    Cycles += ROMFetch(3, 1, 1, 0, 0);
    ctx.R0 = 0;
    Write8(ctx.R1, (byte)ctx.R0);
    ctx.R0 = ctx.R5 + 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569349;
    Funcs.EntityIsValid(ctx);
    if (IsUnwinding && !TryResumeAt(134569348)) { return; }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = true;
    ctx.V = false;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_Done;
    }
    Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
    // R4 reloads the pointer at object offset 112 for the final byte write at +251.
    ctx.R4 = Word(ctx.R5 + 112, 472390696);
    ctx.R1 = 135220848;
    ctx.R0 = ctx.R5 + 0;
    ctx.C = ctx.R0 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31) != 0;
    ctx.R2 = 1;
    ctx.N = ((int)ctx.R2) < 0;
    ctx.Z = (uint)ctx.R2 == 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569367;
    // The CalculateStatusTurns result moves to R3 as PausedStatusTarget's fourth argument, with 0
    // as its stack argument and the object in both R0 and R1.
    Funcs.CalculateStatusTurns(ctx);
    if (IsUnwinding && !TryResumeAt(134569366)) { return; }
    Cycles += ROMFetch(6, 1, 1, 0, 0);
    ctx.R3 = ctx.R0;
    ctx.R0 = 0;
    Write32(ctx.R13, ctx.R0);
    ctx.R0 = ctx.R5;
    ctx.R1 = ctx.R5 + 0;
    ctx.C = ctx.R1 < ctx.R5;
    ctx.V = (((ctx.R5 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31) != 0;
    ctx.R2 = 1;
    ctx.N = ((int)ctx.R2) < 0;
    ctx.Z = (uint)ctx.R2 == 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134569383;
    Funcs.PausedStatusTarget(ctx);
    if (IsUnwinding && !TryResumeAt(134569382)) { return; }
    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
    // The byte at block offset 251 is set to 1 only if it is still 0.
    ctx.R4 = ctx.R4 + 251;
    ctx.R0 = Read8(ctx.R4, 3506557185);
    ctx.Z = (uint)ctx.R0 == 0;
    ctx.C = true;
    ctx.V = false;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    if (ctx.Z) {
        ctx.R0 = 1;
        Write8(ctx.R4, (byte)ctx.R0);
    }
L_Done:
    Cycles += ROMFetch(1, 0, 0, 0, 0);
    // Every path that reaches L_Done returns 1, whether or not any move was used.
    ctx.R0 = 1;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = (uint)ctx.R0 == 0;
L_Return:
    Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
    // Frees the 52-byte frame and pops the saved R8–R10 through R3–R5 back into place. It then
    // pops R4–R7, and finally pops the saved link register into R1.
    ctx.R13 = ctx.R13 + 52;
    {
        uint s = ctx.R13;
            ctx.R3 = Read32(s + 0, 1184974497);
            ctx.R4 = Read32(s + 4, 1184974497);
            ctx.R5 = Read32(s + 8, 1184974497);
        Cycles -= SequentialSaving(s, 3);
        ctx.R13 = ctx.R13 + 12;
    }
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;
    ctx.R10 = ctx.R5;
    {
        uint s = ctx.R13;
            ctx.R4 = Read32(s + 0, 1191724808);
            ctx.R5 = Read32(s + 4, 1191724808);
            ctx.R6 = Read32(s + 8, 1191724808);
            ctx.R7 = Read32(s + 12, 1191724808);
        Cycles -= SequentialSaving(s, 4);
        ctx.R13 = ctx.R13 + 16;
    }
    {
        uint s = ctx.R13;
            ctx.R1 = Read32(s + 0, 3332687524);
        ctx.R13 = ctx.R13 + 4;
    }
    Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
    // A target equal to ra returns directly. A target inside a fixed address window raises
    // JumpError, and any other target goes through IndirectJump.
    if ((ctx.R1 & ~1U) == ra) return;
    if ((ctx.R1 & ~1U) - 134568450U < 986) throw JumpError("TryUseMoveInMoveset", 134569410, ctx.R1);
    IndirectJump(ctx, ctx.R1);
}

        }
        }
}
