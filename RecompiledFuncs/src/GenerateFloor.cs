/*
 * Builds a floor by running a Thumb-style register routine against ctx. It calls
 * OpenFileAndGetFileDataPtr and keeps the result for a closing CloseFile call. It seeds a set of
 * fixed RAM cells, then runs up to ten outer attempts, each of which makes up to ten inner layout
 * attempts. An inner attempt either lets ProcessFixedRoom place a layout or picks a generator from
 * a table indexed by the low four bits of R8's first byte. It then scans the 56 by 32 tile grid
 * through GetTile and keeps the layout only with enough qualifying tiles carrying at least two
 * distinct offset-9 byte values. The outer attempt finalizes, spawns and succeeds only when four
 * halfword slots were filled in and a floor-type or reachability check passes, and exhausting
 * either counter falls back to GenerateOneRoomMonsterHouseFloor. After a few follow-up calls the
 * saved registers are restored, and every call is followed by an unwinding check that can abandon
 * the routine early.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
/// <summary>
/// All input and output go through ctx: R13 is the stack pointer, R14 the return address, and R0 to
/// R3 are loaded with arguments before each Funcs call. The method ends by falling off after a
/// matching return, by handing a mismatched return to Recomp.IndirectJump, or early when an
/// unwinding check refuses to resume.
/// </summary>
public static void GenerateFloor(RecompContext ctx) {
    // The caller's return address with bit 0 (the Thumb bit) cleared; the epilogue compares the
    // popped return target against it to decide whether a plain return is enough.
    uint returnAddress = ctx.R14 & 4294967294u;
    // Entry cost is a fixed 5 cycles plus the ROMFetch cost of the first straight run; each later
    // block adds its own fetch cost the same way, so the count follows the path actually taken.
    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 6, 5, 3, 2);
    // Lets the scheduler run pending events before any work; the same check is repeated at the
    // head of each loop so long loops still reach it.
    PollEvents(ctx);
    // push {r4, r5, r6, r7, lr}
    uint sp = ctx.R13;
    // Saves r4 to r7 and lr in a 20-byte block below the stack pointer, lowest register at the
    // lowest address as a Thumb push does, then takes the SequentialSaving amount for five
    // consecutive words back off the cycle count.
    uint saveArea = sp - 20u;
    Memory.Write32(saveArea, ctx.R4);
    Memory.Write32(saveArea + 4u, ctx.R5);
    Memory.Write32(saveArea + 8u, ctx.R6);
    Memory.Write32(saveArea + 12u, ctx.R7);
    Memory.Write32(saveArea + 16u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(saveArea, 5);
    ctx.R13 = sp - 20u;
    // A Thumb push can only name r0 to r7, so r8 to r10 are copied into r5 to r7 and pushed as a
    // second 12-byte block; the epilogue pops them into r3 to r5 and copies them back, so the
    // caller sees its r8 to r10 again.
    ctx.R7 = ctx.R10;
    ctx.R6 = ctx.R9;
    ctx.R5 = ctx.R8;
    // push {r5, r6, r7}
    sp = ctx.R13;
    saveArea = sp - 12u;
    Memory.Write32(saveArea, ctx.R5);
    Memory.Write32(saveArea + 4u, ctx.R6);
    Memory.Write32(saveArea + 8u, ctx.R7);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(saveArea, 3);
    ctx.R13 = sp - 12u;
    // sub sp, 0x44
    ctx.R13 = ctx.R13 - 68u;
    ctx.R0 = 0u;
    // R10 starts at 0 and inside the loops is only ever set to 1, by seven of the eleven layout
    // cases, never cleared there; once any attempt uses such a case,
    // GenerateSecondaryTerrainFormations runs on every later pass. Its zero is also what the byte
    // cells just below receive.
    ctx.R10 = ctx.R0;
    // R4 holds the address of the cell storing the block pointer; the pointer is re-read from that
    // cell before each use instead of being kept in a register.
    ctx.R4 = 33797144u;
    ctx.R0 = Loads.Word(ctx.R4, 403249161u);
    ctx.R1 = 116084u;
    ctx.R1 = Adds(ctx, ctx.R1, ctx.R0);
    // R8 is the address 116084 bytes into that block and stays fixed for the whole routine; its
    // bytes at offsets 0, 6, 7, 8, 12 and 25 steer generation, and it is the argument passed to
    // most of the generators and spawn routines.
    ctx.R8 = ctx.R1;
    // R0 and R1 are the two arguments of OpenFileAndGetFileDataPtr; its result comes back in R0.
    ctx.R0 = 135228876u;
    ctx.R1 = 138084352u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 gets the return point with bit 0 set, Thumb-style; the resume check after the call uses
    // the same address with bit 0 clear.
    ctx.R14 = 134524879u;
    Funcs.OpenFileAndGetFileDataPtr(ctx);
    // When a callee is unwinding, TryResumeAt decides whether execution may continue at this
    // return point; if it refuses, this routine returns at once, skipping every remaining step
    // including CloseFile and the register restore.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134524878u)) return;
    Scheduler.Cycles += 10 + CPUTiming.ROMFetch(9, 9, 6, 8, 4);
    ctx.R2 = Loads.Word(ctx.R4, 416356561u);
    ctx.R3 = 79208u;
    ctx.R1 = ctx.R2 + ctx.R3;
    // Keeps the value returned in R0 at block+79208, where the closing CloseFile call reads it
    // back; R2 still holds the block pointer loaded just above.
    Memory.Write32(ctx.R1, ctx.R0);
    ctx.R0 = 33747370u;
    ctx.R6 = ctx.R10;
    // R6 is zero here, copied from R10, so the three byte cells at 33747370 to 33747372 all
    // receive 0.
    Memory.Write8(ctx.R0, (byte)ctx.R6);
    ctx.R0 = 33747371u;
    Memory.Write8(ctx.R0, (byte)ctx.R6);
    ctx.R0 = 33747372u;
    Memory.Write8(ctx.R0, (byte)ctx.R6);
    ctx.R5 = 33747368u;
    ctx.R3 = 0u;
    ctx.R1 = 135310528u;
    ctx.R0 = 14862u;
    ctx.R2 = ctx.R2 + ctx.R0;
    ctx.R6 = 0u;
    // Reads the signed halfword at block+14862 and uses it as a byte index into the table at
    // 135310528; a negative halfword indexes before the table because the add wraps. If the byte
    // found is 2, R3 becomes 1, otherwise it stays 0, and that value is stored at 33747368, which
    // later decides whether sub_804FC74 runs.
    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 2013296640u);
    ctx.R0 = ctx.R0 + ctx.R1;
    ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
    ctx.Z = ctx.R0 - 2u == 0u;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.R3 = 1u;
    }
    Scheduler.Cycles += 8 + CPUTiming.ROMFetch(7, 11, 7, 12, 1);
    Memory.Write8(ctx.R5, (byte)ctx.R3);
    ctx.R1 = 33747380u;
    ctx.R0 = 255u;
    // Initial values before generation: 255 here, then 0 at 33747374, which two of the layout
    // cases later overwrite with 1 or 2.
    Memory.Write8(ctx.R1, (byte)ctx.R0);
    ctx.R0 = 33747374u;
    ctx.R1 = ctx.R10;
    Memory.Write8(ctx.R0, (byte)ctx.R1);
    ctx.R1 = 33747376u;
    ctx.R2 = ctx.R8;
    ctx.R0 = Memory.Read8(ctx.R2 + 7u, 1229146435u);
    // Copies R8 bytes 7 and 8 into the two halfword cells at 33747376 and 33747378, zero-extended.
    Memory.Write16(ctx.R1, (ushort)ctx.R0);
    ctx.R1 = 33747378u;
    ctx.R0 = Memory.Read8(ctx.R2 + 8u, 1229080898u);
    Memory.Write16(ctx.R1, (ushort)ctx.R0);
    ctx.R1 = 33747373u;
    ctx.R0 = 1u;
    Memory.Write8(ctx.R1, (byte)ctx.R0);
    ctx.R1 = 33747384u;
    ctx.R0 = 1u;
    // Negs(1) yields 0xFFFFFFFF, so the four words from 33747384 to 33747396 all start as -1; near
    // the end only the first of them is tested for being negative.
    ctx.R0 = Negs(ctx, ctx.R0);
    Memory.Write32(ctx.R1, ctx.R0);
    Memory.Write32(ctx.R1 + 8u, ctx.R0);
    Memory.Write32(ctx.R1 + 4u, ctx.R0);
    Memory.Write32(ctx.R1 + 12u, ctx.R0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134524977u;
    // First ResetFloor call, made once before any attempt; every inner attempt calls it again
    // after resetting its cells.
    Funcs.ResetFloor(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134524976u)) return;
    Scheduler.Cycles += 8 + CPUTiming.ROMFetch(5, 8, 6, 6, 3);
    ctx.R3 = Loads.Word(ctx.R4, 2041739698u);
    ctx.R6 = ctx.R8;
    ctx.R2 = Memory.Read8(ctx.R6 + 6u, 408426584u);
    ctx.R1 = 1636u;
    ctx.R0 = ctx.R3 + ctx.R1;
    ctx.R1 = 0u;
    // R8 byte 6 goes to the halfword at block+1636, and the bytes at block+14857 and block+14858
    // are cleared, since R1 is 0.
    Memory.Write16(ctx.R0, (ushort)ctx.R2);
    ctx.R2 = 14857u;
    ctx.R0 = ctx.R3 + ctx.R2;
    Memory.Write8(ctx.R0, (byte)ctx.R1);
    ctx.R0 = Loads.Word(ctx.R4, 415242432u);
    ctx.R3 = 14858u;
    ctx.R0 = ctx.R0 + ctx.R3;
    Memory.Write8(ctx.R0, (byte)ctx.R1);
    ctx.R1 = 33747400u;
    ctx.R6 = ctx.R8;
    ctx.R0 = Memory.Read8(ctx.R6 + 12u, 536879104u);
    // The byte at R8+12 is copied into the word at 33747400 once here; the first inner retry
    // zeroes it and nothing in the loops restores it, so it stays in effect only until an inner
    // attempt fails.
    Memory.Write32(ctx.R1, ctx.R0);
    ctx.R0 = 0u;
    // The outer attempt counter starts at 0 and lives in memory at sp+64, so it is reloaded from
    // the stack before each increment.
    Memory.Write32(ctx.R13 + 64u, ctx.R0);
    // Outer attempt loop: at most 10 passes, left early only by a successful floor-type or
    // reachability check after spawning.
    while (true) {
        Scheduler.Cycles += 7 + CPUTiming.ROMFetch(11, 9, 5, 6, 2);
        PollEvents(ctx);
        ctx.R0 = 33797144u;
        ctx.R2 = Loads.Word(ctx.R0, 416356561u);
        ctx.R3 = 57880u;
        ctx.R1 = ctx.R2 + ctx.R3;
        ctx.R0 = 65535u;
        // The halfwords at block+57880, +57882, +57884 and +57886 start each outer attempt as
        // 0xFFFF; reading -1 back after spawning makes the outer check fail, though the last two
        // are not looked at when the floor-type check already passes.
        Memory.Write16(ctx.R1, (ushort)ctx.R0);
        ctx.R6 = 57882u;
        ctx.R1 = ctx.R2 + ctx.R6;
        ctx.R0 = 1u;
        ctx.R0 = 0u - ctx.R0;
        Memory.Write16(ctx.R1, (ushort)ctx.R0);
        ctx.R0 = 57884u;
        ctx.R1 = ctx.R2 + ctx.R0;
        ctx.R0 = 1u;
        ctx.R0 = 0u - ctx.R0;
        Memory.Write16(ctx.R1, (ushort)ctx.R0);
        ctx.R1 = 57886u;
        ctx.R2 = ctx.R2 + ctx.R1;
        Memory.Write16(ctx.R2, (ushort)ctx.R0);
        ctx.R2 = 0u;
        // R9 is the inner attempt counter, reset to 0 for each outer attempt.
        ctx.R9 = ctx.R2;
        // Inner layout loop: up to 10 attempts, left early when ProcessFixedRoom reports success
        // or when the grid scan accepts the layout.
        while (true) {
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 2, 2, 1);
            PollEvents(ctx);
            ctx.R4 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R4, 415242432u);
            ctx.R3 = 14870u;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R5 = 0u;
            ctx.R1 = 0u;
            ctx.R6 = ctx.R9;
            // Stores the current inner attempt number as a halfword at block+14870 before
            // generating.
            Memory.Write16(ctx.R0, (ushort)ctx.R6);
            ctx.R0 = ctx.R9;
            // Only on retries (R9 > 0, signed) is the word at 33747400 zeroed; on the first
            // attempt it keeps the value copied from R8+12.
            CmpNZV(ctx, ctx.R0, 0u);
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                ctx.R0 = 33747400u;
                Memory.Write32(ctx.R0, ctx.R1);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 4, 3, 4, 1);
            ctx.R0 = 33747369u;
            // Clears the byte at 33747369 for this attempt; if it is nonzero after generation, the
            // grid scan is skipped and the attempt counts as failed.
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            ctx.R1 = 33747416u;
            ctx.R0 = 65535u;
            // Both halfwords at 33747416 and 33747418 become 0xFFFF; sub_806C330 near the end runs
            // only if both were later set to non-negative values.
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R0 = 1u;
            ctx.R0 = Negs(ctx, ctx.R0);
            Memory.Write16(ctx.R1 + 2u, (ushort)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134525105u;
            Funcs.ResetFloor(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525104u)) return;
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(8, 7, 5, 5, 2);
            ctx.R1 = Loads.Word(ctx.R4, 415897802u);
            ctx.R3 = 57880u;
            ctx.R2 = ctx.R1 + ctx.R3;
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            // block+57880 and +57882 are set to 0xFFFF again after ResetFloor, so they read -1 on
            // entry to every generator.
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            ctx.R6 = 57882u;
            ctx.R2 = ctx.R1 + ctx.R6;
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            ctx.R0 = 14856u;
            ctx.R1 = ctx.R1 + ctx.R0;
            // block+14856 is cleared here, R5 being 0; the monster-house paths set it to 1 after
            // their generator.
            Memory.Write8(ctx.R1, (byte)ctx.R5);
            ctx.R0 = Loads.Word(ctx.R4, 411113601u);
            ctx.R2 = 14868u;
            ctx.R1 = ctx.R0 + ctx.R2;
            ctx.R3 = 0u;
            // A zero signed halfword at block+14868 selects random layout generation; any other
            // value goes to ProcessFixedRoom with that value still in R0.
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 3494301766u);
            Cmp(ctx, ctx.R0, 0u);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = ctx.R8;
                // R7 is R8's first byte; it chooses the size ranges below and, through its low
                // four bits, the layout routine.
                ctx.R7 = Memory.Read8(ctx.R0, 789065480u);
                // R6 = 32 limits the size draws to 32 tries.
                ctx.R6 = 32u;
                bool sizeChosen = false;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    PollEvents(ctx);
                    // When R7 is exactly 8 the draws are DungeonRandRange(2, 5) then (2, 4);
                    // otherwise (2, 9) then (2, 8). R5 keeps the first result and R4 the second.
                    CmpZCV(ctx, ctx.R7, 8u);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 2u;
                        ctx.R1 = Movs(ctx, 5u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134525319u;
                        Funcs.DungeonRandRange(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525318u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 = AddsCV(ctx, ctx.R0, 0u);
                        ctx.R0 = 2u;
                        ctx.R1 = Movs(ctx, 4u);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 2u;
                        ctx.R1 = Movs(ctx, 9u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134525303u;
                        Funcs.DungeonRandRange(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525302u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R5 = AddsCV(ctx, ctx.R0, 0u);
                        ctx.R0 = 2u;
                        ctx.R1 = Movs(ctx, 8u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525329u;
                    Funcs.DungeonRandRange(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525328u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R0;
                    // A pair is accepted only if R5 <= 6 and R4 <= 4, both signed. For example, R5
                    // = 7 is rejected at once, R5 = 5 with R4 = 4 is accepted, and R5 = 5 with R4
                    // = 6 is rejected.
                    CmpNZV(ctx, ctx.R5, 6u);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        CmpNZV(ctx, ctx.R4, 4u);
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            sizeChosen = true;
                            break;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Each rejected pair uses one try; after 32 rejections the loop ends without a
                    // choice.
                    ctx.R6 = ctx.R6 - 1u;
                    ctx.Z = ctx.R6 == 0u;
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // With no accepted pair both sizes default to 4.
                if (!sizeChosen) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R5 = 4u;
                    ctx.R4 = 4u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // __divsi3 returns the signed quotient R0 / R1 in R0, here 56 / R5. A quotient of
                // 7 or less forces R5 to 1: R5 = 4 gives 14 and is kept, while R5 = 8 would give 7
                // and become 1.
                ctx.R0 = 56u;
                ctx.R1 = Adds(ctx, ctx.R5, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134525357u;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525356u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                CmpNZV(ctx, ctx.R0, 7u);
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 1u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Same rule for R4 against 32: R4 = 4 gives 8 and is kept, while R4 = 5 gives 6
                // and becomes 1.
                ctx.R0 = 32u;
                ctx.R1 = Adds(ctx, ctx.R4, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134525371u;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525370u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                CmpNZV(ctx, ctx.R0, 7u);
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 1u;
                }
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 6, 3, 6, 1);
                ctx.R2 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                ctx.R1 = 14856u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 0u;
                // Before dispatch, block+14856 is cleared, block+14860 is set to 255, and R7 is
                // stored in the word at 33747408.
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                ctx.R2 = 14860u;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R1 = 255u;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = 33747408u;
                Memory.Write32(ctx.R0, ctx.R7);
                ctx.R0 = 15u;
                // Only the low four bits of R7 select the routine. Values above 11 (unsigned) go
                // straight to the GenerateStandardFloor case that uses the drawn R5 and R4. Values
                // 0 to 11 read a word from the table at 134525440 (index times 4) and jump to it
                // with bit 0 cleared.
                ctx.R0 = ctx.R0 & ctx.R7;
                CmpZC(ctx, ctx.R0, 11u);
                uint layoutEntry = 0u;
                uint layoutTarget;
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    layoutTarget = 134525556u;
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134525440u;
                    ctx.R0 = Adds(ctx, ctx.R0, ctx.R1);
                    ctx.R0 = Loads.Word(ctx.R0, 3021517848u);
                    layoutEntry = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    layoutTarget = layoutEntry & 4294967294u;
                }
                // Each case is one possible table target. Seven cases set R10 to 1, the two
                // monster-house cases set block+14856 to 1 instead, and the cross and beetle cases
                // do neither.
                switch (layoutTarget) {
                case 134525488u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // DungeonRandInt(2) plus 2 becomes R4; a result of 1 gives R4 = 3. The cell at
                    // 33747374 gets 1, then GenerateStandardFloor runs with R0 = 4, R1 = R4 and R2
                    // = R8.
                    ctx.R0 = Movs(ctx, 2u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525495u;
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525494u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
                    ctx.R4 = ctx.R0 + 2u;
                    ctx.R1 = 33747374u;
                    ctx.R0 = 1u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = 4u;
                    ctx.R1 = Adds(ctx, ctx.R4, 0u);
                    ctx.R2 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525513u;
                    Funcs.GenerateStandardFloor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525512u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = Movs(ctx, 1u);
                    ctx.R10 = ctx.R3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                // Same as the previous case except that 2 is written to 33747374.
                case 134525520u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = Movs(ctx, 2u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525527u;
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525526u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
                    ctx.R4 = ctx.R0 + 2u;
                    ctx.R1 = 33747374u;
                    ctx.R0 = 2u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = 4u;
                    ctx.R1 = Adds(ctx, ctx.R4, 0u);
                    ctx.R2 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525545u;
                    Funcs.GenerateStandardFloor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525544u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = Movs(ctx, 1u);
                    ctx.R10 = ctx.R6;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                // Reached both for low bits above 11 and for any table word pointing here:
                // GenerateStandardFloor with the sizes R5 and R4 from the draw loop and R2 = R8.
                case 134525556u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = Adds(ctx, ctx.R4, 0u);
                    ctx.R2 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525567u;
                    Funcs.GenerateStandardFloor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525566u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = Movs(ctx, 1u);
                    ctx.R10 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                // No arguments are set up for this generator; afterwards the block pointer is
                // reloaded and block+14856 is set to 1, while R10 is left as it was.
                case 134525568u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525573u;
                    Funcs.GenerateOneRoomMonsterHouseFloor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525572u)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                    ctx.R1 = 14856u;
                    ctx.R0 = AddsCV(ctx, ctx.R0, ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R1 = Movs(ctx, 1u);
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134525592u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // This generator and the other single-argument ones take R8 in R0.
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525599u;
                    Funcs.GenerateOuterRingFloor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525598u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = Movs(ctx, 1u);
                    ctx.R10 = ctx.R2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134525604u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525611u;
                    Funcs.GenerateCrossroadsFloor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525610u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = Movs(ctx, 1u);
                    ctx.R10 = ctx.R3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134525616u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525621u;
                    Funcs.GenerateTwoRoomsWithMonsterHouseFloor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525620u)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 2, 1);
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 427825536u);
                    ctx.R6 = 14856u;
                    ctx.R0 = AddsCV(ctx, ctx.R0, ctx.R6);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R1 = Movs(ctx, 1u);
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134525644u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525651u;
                    Funcs.GenerateLineFloor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525650u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = Movs(ctx, 1u);
                    ctx.R10 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134525656u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525663u;
                    Funcs.GenerateCrossFloor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525662u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134525664u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525671u;
                    Funcs.GenerateBeetleFloor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525670u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134525672u:
                    // GenerateOuterRoomsFloor gets the same three arguments as the standard case:
                    // R5, R4 and R8.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = Adds(ctx, ctx.R4, 0u);
                    ctx.R2 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134525683u;
                    Funcs.GenerateOuterRoomsFloor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525682u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R1 = Movs(ctx, 1u);
                    ctx.R10 = ctx.R1;
                    break;
                default:
                    // Thrown when a table word matches none of the cases; layoutEntry carries the
                    // raw word including bit 0.
                    throw Recomp.SwitchError(nameof(GenerateFloor), 134525418u, layoutEntry);
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134525149u;
                // ProcessFixedRoom gets the block+14868 halfword in R0 and R8 in R1. A nonzero low
                // byte of its result (the shift by 24 keeps bits 0 to 7) leaves the inner loop at
                // once and skips the tile scan; a zero low byte falls through to the same steps as
                // a random layout.
                Funcs.ProcessFixedRoom(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525148u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                Cmp(ctx, ctx.R0, 0u);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134525691u;
            // Runs after every generated layout, before the failure flag and the tile scan are
            // checked.
            Funcs.ResetInnerBoundaryTileRows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525690u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134525695u;
            Funcs.EnsureImpassableTilesAreWalls(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525694u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33747369u;
            // A nonzero byte at 33747369 skips the scan entirely, so the attempt counts as failed
            // and R9 advances.
            ctx.R0 = Memory.Read8(ctx.R0, 3509702961u);
            ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R7 = 0u;
                ctx.R1 = 0u;
                // Zeroes the 64 bytes from sp+63 down to sp+0; the loop stops once R0 drops below
                // sp in a signed compare, after the byte at sp itself is written.
                ctx.R0 = ctx.R13;
                ctx.R0 = ctx.R0 + 63u;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    PollEvents(ctx);
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = ctx.R0 - 1u;
                    CmpNV(ctx, ctx.R0, ctx.R13);
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 0u;
                // Scans x = R5 from 0 to 55 and y = R4 from 0 to 31, 56 × 32 = 1792 tiles, passing
                // each pair to GetTile and using the returned R0 as the address of that tile's
                // data.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    PollEvents(ctx);
                    ctx.R4 = 0u;
                    ctx.R6 = ctx.R5 + 1u;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        PollEvents(ctx);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = Adds(ctx, ctx.R4, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134525733u;
                        Funcs.GetTile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525732u)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R1 = ctx.R0;
                        // A tile qualifies when the low two bits of its first halfword equal 1 and
                        // its byte at offset 9 is at most 240 (unsigned). Each qualifying tile
                        // adds 1 to R7. If that byte is also at most 63, sp+byte is set to 1 (R2
                        // still holds 1), so the frame records which values from 0 to 63 occurred.
                        ctx.R0 = Loads.Halfword(ctx.R1, 1073889282u);
                        ctx.R2 = 3u;
                        ctx.R2 = ctx.R2 & ctx.R0;
                        ctx.Z = ctx.R2 - 1u == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R1 + 9u, 3624196100u);
                            CmpZC(ctx, ctx.R0, 240u);
                            if (ctx.C && !ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R7 = ctx.R7 + 1u;
                                CmpZC(ctx, ctx.R0, 63u);
                                if (ctx.C && !ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R0 = ctx.R0 + ctx.R13;
                                    Memory.Write8(ctx.R0, (byte)ctx.R2);
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 1u;
                        CmpNZV(ctx, ctx.R4, 31u);
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R6;
                    CmpNZV(ctx, ctx.R5, 55u);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Counts the nonzero entries among sp+0 to sp+63 into R1, giving the number of
                // distinct byte values recorded.
                ctx.R1 = 0u;
                ctx.R4 = 0u;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    PollEvents(ctx);
                    ctx.R2 = ctx.R13;
                    ctx.R0 = ctx.R2 + ctx.R4;
                    ctx.R0 = Memory.Read8(ctx.R0, 3489714176u);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R1 + 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1u;
                    CmpNZV(ctx, ctx.R4, 63u);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The layout is accepted, leaving the inner loop, only with more than 29
                // qualifying tiles and more than one distinct value. Thirty tiles carrying values
                // 0 and 3 pass; thirty tiles all carrying 0, or any 29 tiles, fail and are
                // retried.
                CmpNZV(ctx, ctx.R7, 29u);
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    CmpNZV(ctx, ctx.R1, 1u);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R3 = 1u;
            // A failed attempt raises R9 by one; the loop ends once R9 exceeds 9, so R9 is 10
            // after the tenth failure.
            ctx.R9 = ctx.R9 + ctx.R3;
            ctx.R6 = ctx.R9;
            CmpNZV(ctx, ctx.R6, 9u);
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R9;
        // R9 is 10 only when all ten inner attempts failed, since the accept and fixed-room exits
        // leave it at 9 or less. The fallback resets the 33747416 pair, runs
        // GenerateOneRoomMonsterHouseFloor without a preceding ResetFloor, and sets block+14856 to
        // 1.
        Cmp(ctx, ctx.R0, 10u);
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 3, 2, 1);
            ctx.R1 = 33747416u;
            ctx.R0 = 65535u;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R0 = 1u;
            ctx.R0 = Negs(ctx, ctx.R0);
            Memory.Write16(ctx.R1 + 2u, (ushort)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134525837u;
            Funcs.GenerateOneRoomMonsterHouseFloor(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525836u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 1, 2, 1);
            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = 14856u;
            ctx.R0 = AddsCV(ctx, ctx.R0, ctx.R1);
            ctx.R1 = Movs(ctx, 1u);
            Memory.Write8(ctx.R0, (byte)ctx.R1);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134525853u;
        // Runs on every outer attempt, after whichever layout was kept.
        Funcs.FinalizeJunctions(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525852u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R2 = ctx.R10;
        // GenerateSecondaryTerrainFormations runs, with R0 = 1 and R1 = R8, only when R10 is
        // nonzero.
        CmpZCV(ctx, ctx.R2, 0u);
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = Movs(ctx, 1u);
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134525867u;
            Funcs.GenerateSecondaryTerrainFormations(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525866u)) return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = Movs(ctx, 100u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134525873u;
        // R4 becomes 1 when DungeonRandInt(100) is below R8's byte 25 (signed compare) and 0
        // otherwise. With byte 25 = 20, a roll of 15 gives 1 and a roll of 20 gives 0. The same R4
        // goes to both spawn routines as R1, with R8 as R0.
        Funcs.DungeonRandInt(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525872u)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R4 = 0u;
        ctx.R3 = ctx.R8;
        ctx.R3 = Memory.Read8(ctx.R3 + 25u, 3657488896u);
        CmpNV(ctx, ctx.R0, ctx.R3);
        if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = 1u;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = ctx.R8;
        ctx.R1 = Adds(ctx, ctx.R4, 0u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134525893u;
        Funcs.SpawnNonEnemies(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525892u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = ctx.R8;
        ctx.R1 = Adds(ctx, ctx.R4, 0u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134525901u;
        Funcs.SpawnEnemies(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525900u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134525905u;
        Funcs.ResolveInvalidSpawns(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525904u)) return;
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 2, 2, 2);
        ctx.R5 = 33797144u;
        // Outer success check. If block+57880 or +57882 still reads -1, the attempt fails.
        // Otherwise a GetFloorType result whose low byte is 1 succeeds at once. If not,
        // block+57884 and +57886 must both differ from -1, and StairsAlwaysReachable, called with
        // those two values and R2 = 0, must return a nonzero low byte.
        ctx.R1 = Loads.Word(ctx.R5, 428349832u);
        ctx.R6 = 57880u;
        ctx.R0 = ctx.R1 + ctx.R6;
        ctx.R2 = 0u;
        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1113866852u);
        ctx.R4 = 1u;
        ctx.R4 = 0u - ctx.R4;
        ctx.Z = ctx.R0 - ctx.R4 == 0u;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            ctx.R3 = 57882u;
            ctx.R0 = ctx.R1 + ctx.R3;
            ctx.R6 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R6, 3491549212u);
            Cmp(ctx, ctx.R0, ctx.R4);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134525941u;
                Funcs.GetFloorType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525940u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Shifting left then right by 24 keeps only bits 0 to 7, so only the low byte of
                // the result is compared with 1.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.Z = ctx.R0 - 1u == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R1 = Loads.Word(ctx.R5, 403314698u);
                ctx.R0 = 57884u;
                ctx.R2 = ctx.R1 + ctx.R0;
                ctx.R3 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 3490697231u);
                ctx.Z = ctx.R0 - ctx.R4 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    ctx.R6 = 57886u;
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R3 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 3490304009u);
                    CmpZCV(ctx, ctx.R0, ctx.R4);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        ctx.R6 = 0u;
                        // R2 still points at block+57884 and R1 at block+57886 from the reads
                        // above, so R0 and R1 receive those two halfwords, sign-extended.
                        ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 1586060937u);
                        ctx.R2 = 0u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4026920965u);
                        ctx.R2 = Movs(ctx, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134525989u;
                        Funcs.StairsAlwaysReachable(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134525988u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                    }
                }
            }
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        // Any failed outer check increments the counter at sp+64; exceeding 9 ends the loop with
        // the counter at 10.
        ctx.R3 = Loads.Word(ctx.R13 + 64u, 2467336976u);
        ctx.R3 = ctx.R3 + 1u;
        Memory.Write32(ctx.R13 + 64u, ctx.R3);
        CmpNZV(ctx, ctx.R3, 9u);
        if (!ctx.Z && ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    // The counter equals 10 only when all ten outer attempts failed, since a successful break
    // leaves it at 9 or less. The fallback calls ResetFloor, builds a one-room monster-house floor
    // and repeats the finishing calls with R1 = 0 for both spawn routines. It skips
    // GenerateSecondaryTerrainFormations and the outer checks.
    ctx.R6 = Loads.Word(ctx.R13 + 64u, 3508261147u);
    ctx.Z = ctx.R6 - 10u == 0u;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 3, 2, 1);
        ctx.R1 = 33747416u;
        ctx.R0 = 65535u;
        Memory.Write16(ctx.R1, (ushort)ctx.R0);
        ctx.R0 = 1u;
        ctx.R0 = Negs(ctx, ctx.R0);
        Memory.Write16(ctx.R1 + 2u, (ushort)ctx.R0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134526029u;
        Funcs.ResetFloor(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526028u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134526033u;
        Funcs.GenerateOneRoomMonsterHouseFloor(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526032u)) return;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 3, 2, 1);
        ctx.R0 = 33797144u;
        ctx.R0 = Loads.Word(ctx.R0, 406853696u);
        ctx.R1 = 14856u;
        ctx.R0 = AddsCV(ctx, ctx.R0, ctx.R1);
        ctx.R1 = Movs(ctx, 1u);
        Memory.Write8(ctx.R0, (byte)ctx.R1);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134526049u;
        Funcs.FinalizeJunctions(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526048u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = ctx.R8;
        ctx.R1 = Movs(ctx, 0u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134526057u;
        Funcs.SpawnNonEnemies(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526056u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = ctx.R8;
        ctx.R1 = Movs(ctx, 0u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134526065u;
        Funcs.SpawnEnemies(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526064u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134526069u;
        Funcs.ResolveInvalidSpawns(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526068u)) return;
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
    ctx.R1 = 33747416u;
    ctx.R2 = 0u;
    // sub_806C330 runs only if both halfwords at 33747416 and 33747418 are non-negative (signed);
    // they were last reset to 0xFFFF, so a callee must have written both since. It receives the
    // two halfwords in R0 and R1, 380 in R2 and 0 in R3.
    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3675052812u);
    CmpNV(ctx, ctx.R0, 0u);
    if (ctx.N != ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        ctx.R3 = 2u;
        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 3674790664u);
        CmpNV(ctx, ctx.R0, 0u);
        if (ctx.N != ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
            ctx.R6 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 1586060937u);
            ctx.R2 = 2u;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 5374034u);
            ctx.R2 = 190u;
            {
                // Left shift by one with the carry taken from bit 31 before the shift: 190 becomes
                // 380, and C ends clear because bit 31 of 190 is 0.
                uint shifted = ctx.R2 << 1;
                ctx.C = (ctx.R2 & 2147483648u) != 0u;
                ctx.R2 = shifted;
            }
            ctx.R3 = Movs(ctx, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134526105u;
            Funcs.sub_806C330(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526104u)) return;
        }
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
    ctx.R0 = 33747384u;
    // If the word at 33747384 is negative, which it is unless a callee changed it from -1, the
    // byte at block+14858 gets 0. Otherwise sub_8051654(R8) runs first and the byte gets 1; both
    // paths share the store after the branch.
    ctx.R0 = Loads.Word(ctx.R0, 3676298015u);
    Cmp(ctx, ctx.R0, 0u);
    if (ctx.N != ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
        ctx.R0 = 33797144u;
        ctx.R0 = Loads.Word(ctx.R0, 427825536u);
        ctx.R6 = 14858u;
        ctx.R0 = AddsCV(ctx, ctx.R0, ctx.R6);
        ctx.R1 = 0u;
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R8;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134526119u;
        Funcs.sub_8051654(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526118u)) return;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
        ctx.R0 = 33797144u;
        ctx.R0 = Loads.Word(ctx.R0, 415242432u);
        ctx.R3 = 14858u;
        ctx.R0 = AddsCV(ctx, ctx.R0, ctx.R3);
        ctx.R1 = 1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
    Memory.Write8(ctx.R0, (byte)ctx.R1);
    ctx.R0 = 0u;
    ctx.R1 = 0u;
    ctx.R2 = 56u;
    ctx.R3 = Movs(ctx, 32u);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134526201u;
    // Called with R0 = 0, R1 = 0, R2 = 56 and R3 = 32, the same 56 by 32 bounds as the tile scan.
    Funcs.sub_804B534(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526200u)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
    ctx.R0 = 33747368u;
    // The byte at 33747368 was set before the loops from the table lookup; sub_804FC74 runs only
    // when it is nonzero.
    ctx.R0 = Memory.Read8(ctx.R0, 3489779713u);
    Cmp(ctx, ctx.R0, 0u);
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134526213u;
        Funcs.sub_804FC74(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526212u)) return;
    }
    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 3, 2, 2);
    ctx.R0 = 33797144u;
    ctx.R0 = Loads.Word(ctx.R0, 406853696u);
    ctx.R1 = 79208u;
    ctx.R0 = Adds(ctx, ctx.R0, ctx.R1);
    // Reloads the value OpenFileAndGetFileDataPtr returned, kept at block+79208, and passes it to
    // CloseFile.
    ctx.R0 = Loads.Word(ctx.R0, 4202822273u);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134526227u;
    Funcs.CloseFile(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526226u)) return;
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
    // add sp, 0x44
    ctx.R13 = ctx.R13 + 68u;
    // pop {r3, r4, r5}
    sp = ctx.R13;
    // Pops the saved r8 to r10 values through r3 to r5 and copies them back; the four saved r4 to
    // r7 words follow.
    ctx.R3 = Memory.Read32(sp, 1184974497u);
    ctx.R4 = Memory.Read32(sp + 4u, 1184974497u);
    ctx.R5 = Memory.Read32(sp + 8u, 1184974497u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
    ctx.R13 = sp + 12u;
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;
    ctx.R10 = ctx.R5;
    // pop {r4, r5, r6, r7}
    sp = ctx.R13;
    ctx.R4 = Memory.Read32(sp, 1191200512u);
    ctx.R5 = Memory.Read32(sp + 4u, 1191200512u);
    ctx.R6 = Memory.Read32(sp + 8u, 1191200512u);
    ctx.R7 = Memory.Read32(sp + 12u, 1191200512u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
    ctx.R13 = sp + 16u;
    // pop {r0}
    sp = ctx.R13;
    // The saved lr comes back into R0 and serves as the branch target, as bx r0 does.
    ctx.R0 = Memory.Read32(sp, 0u);
    ctx.R13 = sp + 4u;
    // bx r0
    uint returnTarget = ctx.R0;
    // Charges the branch cost, passing whether bit 0 (Thumb state) of the target is set.
    Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1u) != 0u);
    // A target equal to the entry R14, ignoring bit 0, is an ordinary return and the method simply
    // ends. A different target inside the 1414 bytes starting at 134524846, the span holding all
    // of this routine's own return points, throws JumpError. Anything else goes to
    // Recomp.IndirectJump.
    if ((returnTarget & 4294967294u) != returnAddress) {
        if ((returnTarget & 4294967294u) - 134524846u < 1414u) {
            throw Recomp.JumpError(nameof(GenerateFloor), 134526240u, returnTarget);
        }
        Recomp.IndirectJump(ctx, returnTarget);
    }

    // Runs Recomp.HandleEvents whenever the cycle count has reached Scheduler.NextEvent; otherwise
    // it does nothing.
    static void PollEvents(RecompContext c) {
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(c);
        }
    }

    // Thumb ADDS: returns lhs + rhs modulo 2^32 and sets N, Z, carry and overflow. Carry means
    // unsigned wrap, detected as result < lhs; overflow means both inputs share a sign the result
    // lacks. For example, 0x7FFFFFFF + 1 sets N and V but not C.
    static uint Adds(RecompContext c, uint lhs, uint rhs) {
        uint result = lhs + rhs;
        c.N = (int)result < 0;
        c.Z = result == 0u;
        c.C = result < lhs;
        c.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        return result;
    }

    // Same sum as Adds but updates only C and V, leaving N and Z as they were.
    static uint AddsCV(RecompContext c, uint lhs, uint rhs) {
        uint result = lhs + rhs;
        c.C = result < lhs;
        c.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        return result;
    }

    // 0 - value with flags. C is set only when value is 0, and V only when value is 0x80000000,
    // where value and result both have bit 31 set. Negs(1) gives 0xFFFFFFFF with N set and Z, C
    // and V clear.
    static uint Negs(RecompContext c, uint value) {
        uint result = 0u - value;
        c.N = (int)result < 0;
        c.Z = result == 0u;
        c.C = 0u >= value;
        c.V = (int)((0u ^ value) & (0u ^ result)) < 0;
        return result;
    }

    // Returns value unchanged and sets only N and Z, leaving C and V as they were.
    static uint Movs(RecompContext c, uint value) {
        c.N = (int)value < 0;
        c.Z = value == 0u;
        return value;
    }

    // Full subtract-compare, where C means lhs >= rhs unsigned and V means signed overflow. With
    // these, N == V reads as lhs >= rhs signed and Z || N != V as lhs <= rhs signed, the forms the
    // branches above test.
    static void Cmp(RecompContext c, uint lhs, uint rhs) {
        uint result = lhs - rhs;
        c.N = (int)result < 0;
        c.Z = result == 0u;
        c.C = lhs >= rhs;
        c.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
    }

    // Compare that leaves C untouched; its callers test only signed orders built from N, Z and V.
    static void CmpNZV(RecompContext c, uint lhs, uint rhs) {
        uint result = lhs - rhs;
        c.N = (int)result < 0;
        c.Z = result == 0u;
        c.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
    }

    // Compare that leaves N untouched; its callers here test only Z afterwards.
    static void CmpZCV(RecompContext c, uint lhs, uint rhs) {
        uint result = lhs - rhs;
        c.Z = result == 0u;
        c.C = lhs >= rhs;
        c.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
    }

    // Sets only Z and C, so C && !Z means lhs > rhs unsigned, as in the table-index and tile-byte
    // checks.
    static void CmpZC(RecompContext c, uint lhs, uint rhs) {
        uint result = lhs - rhs;
        c.Z = result == 0u;
        c.C = lhs >= rhs;
    }

    // Sets only N and V, enough for the signed less-than test N != V used by the clear loop, the
    // random roll and the halfword checks.
    static void CmpNV(RecompContext c, uint lhs, uint rhs) {
        uint result = lhs - rhs;
        c.N = (int)result < 0;
        c.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
    }
}
}
}
