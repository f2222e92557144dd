/*
 * Routines that act on a register context (ctx) and emulated memory. InitDungeonMap runs nested
 * loops over 16 layers and 28 columns, passing each 32-byte row to CpuClear and zeroing a matching
 * byte table; it then sets several state fields and calls LoadDungeonMapPalette.
 * CloseDungeonMapFile calls CloseFile only when a stored word is nonzero, then always calls
 * SetDungeonMapToNotShown, and nullsub_203 just returns. Each routine adds to Scheduler.Cycles as
 * it runs and calls Recomp.HandleEvents once the count reaches Scheduler.NextEvent. After every
 * nested call a routine returns at once if Recomp is unwinding and cannot resume at the call site.
 * On exit each routine compares the popped return target with R14 as it was at entry.
 */
namespace RecompiledFuncs;
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

public static partial class Funcs {

public static partial class Original
{
public static void InitDungeonMap(RecompContext ctx) {
    // R14 at entry, with bit 0 cleared, is the expected return point used by the exit check.
    uint returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += 1 + ROMFetch(6, 3, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    // Frame setup: R4–R7 and R14 are pushed as five words. R9 and R8 are then copied into R7 and
    // R6 and pushed as two more words, and 4 bytes are reserved as a scratch slot, giving 32 bytes
    // in all.
    uint pushBase = ctx.R13 - 20u;
    Memory.Write32(pushBase, ctx.R4);
    Memory.Write32(pushBase + 4u, ctx.R5);
    Memory.Write32(pushBase + 8u, ctx.R6);
    Memory.Write32(pushBase + 12u, ctx.R7);
    Memory.Write32(pushBase + 16u, ctx.R14);
    Scheduler.Cycles -= SequentialSaving(pushBase, 5);
    ctx.R13 = pushBase;
    ctx.R7 = ctx.R9;
    ctx.R6 = ctx.R8;
    uint highPushBase = ctx.R13 - 8u;
    Memory.Write32(highPushBase, ctx.R6);
    Memory.Write32(highPushBase + 4u, ctx.R7);
    Scheduler.Cycles -= SequentialSaving(highPushBase, 2);
    ctx.R13 = highPushBase;
    // The scratch slot keeps the fixed pointer held in R2 across each CpuClear call, because R2 is
    // reloaded from it afterward.
    ctx.R13 = ctx.R13 - 4u;
    // Shifting left and then right by 24 keeps only the low byte, so 0x1FF becomes 0xFF. The
    // result is parked in R9 for the check after the loops.
    ctx.R0 = ctx.R0 << 24;
    ctx.R0 = ctx.R0 >> 24;
    ctx.R9 = ctx.R0;
    // R0 is the outer (layer) index, starting at 0. R2 holds the fixed address whose word is the
    // base pointer for both tables.
    ctx.R0 = 0u;
    ctx.R2 = 33797144u;
    while (true) {
        Scheduler.Cycles += 1 + ROMFetch(8, 1, 1, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        ctx.R4 = 0u;
        // Derives the per-layer offsets: R1 = 8*i - i = 7*i, R6 = 98860 + 7*i*128 = 98860 + 896*i,
        // and R5 = 28*i. For i = 2 this gives R6 = 100652 and R5 = 56. R8 keeps i + 1 for the loop
        // test, because R0 is overwritten.
        ctx.R1 = ctx.R0 << 3;
        ctx.R3 = ctx.R0 + 1u;
        ctx.R8 = ctx.R3;
        ctx.R1 = ctx.R1 - ctx.R0;
        ctx.R0 = ctx.R1 << 7;
        ctx.R3 = 98860u;
        ctx.R6 = ctx.R0 + ctx.R3;
        ctx.R5 = ctx.R1 << 2;
        // Inner loop over columns R4 = 0..27 (28 passes). Each pass handles one 32-byte row and
        // one byte.
        while (true) {
            Scheduler.Cycles += 1 + ROMFetch(3, 1, 3, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // The base word is reloaded on every pass, so R0 = base + R6 + R4*32. Rows are
            // therefore 32 bytes apart and layers 896 (28*32) bytes apart; layer 1, column 2 gives
            // base + 99756 + 64.
            ctx.R0 = Word(ctx.R2, 23134561u);
            ctx.R0 = ctx.R0 + ctx.R6;
            ctx.R1 = ctx.R4 << 5;
            uint rowBase = ctx.R0;
            uint rowOffset = ctx.R1;
            uint rowAddress = rowBase + rowOffset;
            ctx.C = rowAddress < rowBase;
            ctx.V = (int)((rowBase ^ rowAddress) & (rowOffset ^ rowAddress)) < 0;
            ctx.R0 = rowAddress;
            // CpuClear receives the row address in R0 and 32 in R1.
            ctx.R1 = 32u;
            ctx.N = false;
            ctx.Z = false;
            Memory.Write32(ctx.R13, ctx.R2);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the resume point with bit 0 set. If the call left Recomp unwinding and
            // execution cannot resume just after it, this routine returns at once without
            // restoring its frame.
            ctx.R14 = 134480263u; Funcs.CpuClear(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134480262u)) { return; }
            Scheduler.Cycles += 3 + ROMFetch(5, 2, 3, 1, 2);
            // R2 is restored from the scratch slot because the call may have changed it, and the
            // base word is loaded again.
            ctx.R2 = Word(ctx.R13, 425793889u);
            ctx.R0 = Word(ctx.R2, 1259948825u);
            // The byte index R4 + R5 (column + 28*layer) is added to base + 113196, so layer 1,
            // column 2 writes at base + 113226. R7 is set to 0 here, and the code after the loops
            // still depends on that value.
            ctx.R1 = ctx.R4 + ctx.R5;
            ctx.R3 = 113196u;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R7 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R7);
            ctx.R4 = ctx.R4 + 1u;
            uint columnCount = ctx.R4;
            uint columnDiff = columnCount - 27u;
            ctx.N = (int)columnDiff < 0;
            ctx.Z = columnDiff == 0u;
            ctx.V = (int)((columnCount ^ 27u) & (columnCount ^ columnDiff)) < 0;
            // Not Z with N equal to V is a signed greater-than, so the loop ends when the
            // incremented column passes 27.
            if (!ctx.Z && ctx.N == ctx.V) {
                break;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
        // The outer test uses R8 (i + 1), so layers 0 through 15 run. R0 carries the same value
        // into the next pass as the new index.
        ctx.R0 = ctx.R8;
        uint layerCount = ctx.R0;
        uint layerDiff = layerCount - 15u;
        ctx.N = (int)layerDiff < 0;
        ctx.Z = layerDiff == 0u;
        ctx.V = (int)((layerCount ^ 15u) & (layerCount ^ layerDiff)) < 0;
        if (!ctx.Z && ctx.N == ctx.V) {
            break;
        }
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
    // Only when the saved low byte is zero are the halfwords at 33797136 and 33797138 set to 100.
    // Any nonzero argument skips this step.
    ctx.R0 = ctx.R9;
    ctx.Z = ctx.R0 == 0u;
    if (!ctx.Z) {
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        } else {
        Scheduler.Cycles += 1 + ROMFetch(1, 2, 1, 1, 1);
        ctx.R1 = 33797136u;
        ctx.R0 = 100u;
        Memory.Write16(ctx.R1, (ushort)ctx.R0);
        Memory.Write16(ctx.R1 + 2u, (ushort)ctx.R0);
    }
    Scheduler.Cycles += 10 + ROMFetch(9, 11, 5, 12, 1);
    ctx.R3 = 33797144u;
    ctx.R0 = Word(ctx.R3, 411113601u);
    ctx.R2 = 114124u;
    ctx.R1 = ctx.R0 + ctx.R2;
    // R7 is still 0 from the last inner pass, so this clears the word at base + 114124. Afterward
    // base + 114128 receives byte 1 from R2.
    Memory.Write32(ctx.R1, ctx.R7);
    ctx.R1 = 114128u;
    ctx.R0 = ctx.R0 + ctx.R1;
    ctx.R2 = 1u;
    Memory.Write8(ctx.R0, (byte)ctx.R2);
    // The base word is loaded again from the same fixed address before the byte at base + 114130
    // is cleared. The flags computed from that addition are left set.
    ctx.R0 = Word(ctx.R3, 415242432u);
    ctx.R3 = 114130u;
    uint stateBase = ctx.R0;
    uint stateOffset = ctx.R3;
    uint stateAddress = stateBase + stateOffset;
    ctx.N = (int)stateAddress < 0;
    ctx.Z = stateAddress == 0u;
    ctx.C = stateAddress < stateBase;
    ctx.V = (int)((stateBase ^ stateAddress) & (stateOffset ^ stateAddress)) < 0;
    ctx.R0 = stateAddress;
    Memory.Write8(ctx.R0, (byte)ctx.R7);
    // The bytes at 33746432 and 33746433 are set to 1, and a word is stored at 33746440. 33746433
    // is the byte LoadDungeonMapPalette checks before setting any colours.
    ctx.R0 = 33746432u;
    Memory.Write8(ctx.R0, (byte)ctx.R2);
    ctx.R1 = 33746440u;
    ctx.R0 = 100669184u;
    Memory.Write32(ctx.R1, ctx.R0);
    ctx.R0 = 33746433u;
    Memory.Write8(ctx.R0, (byte)ctx.R2);
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134480349u; Funcs.LoadDungeonMapPalette(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134480348u)) { return; }
    Scheduler.Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
    // Epilogue: drops the scratch slot, restores R8 and R9 through R3/R4, then restores R4–R7, and
    // pops the return target into R0. R13 ends at its entry value.
    ctx.R13 = ctx.R13 + 4u;
    uint highPopBase = ctx.R13;
    ctx.R3 = Memory.Read32(highPopBase, 1184974497u);
    ctx.R4 = Memory.Read32(highPopBase + 4u, 1184974497u);
    Scheduler.Cycles -= SequentialSaving(highPopBase, 2);
    ctx.R13 = highPopBase + 8u;
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;
    uint popBase = ctx.R13;
    ctx.R4 = Memory.Read32(popBase, 1191200512u);
    ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
    ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
    ctx.R7 = Memory.Read32(popBase + 12u, 1191200512u);
    Scheduler.Cycles -= SequentialSaving(popBase, 4);
    ctx.R13 = popBase + 16u;
    uint returnSlot = ctx.R13;
    ctx.R0 = Memory.Read32(returnSlot, 0u);
    ctx.R13 = returnSlot + 4u;
    uint target = ctx.R0;
    Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
    // When the popped target differs from the entry R14, a target inside the 198-byte window
    // starting at 134480210 raises JumpError, and any other target goes to IndirectJump. The
    // unsigned subtraction wraps for lower addresses, so one compare covers both ends of the
    // window.
    if ((target & ~1u) != returnAddress) {
        if ((target & ~1u) - 134480210u < 198u) {
            throw Recomp.JumpError("InitDungeonMap", 134480360u, target);
        }
        Recomp.IndirectJump(ctx, target);
    }
}
/// <summary>
/// Only R14 is saved, since the routine changes no other register that needs restoring.
/// </summary>
public static void CloseDungeonMapFile(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + ROMFetch(2, 2, 1, 2, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    uint stackPointer = ctx.R13;
    Memory.Write32(stackPointer - 4u, ctx.R14);
    ctx.R13 = stackPointer - 4u;
    ctx.R0 = 33746436u;
    // The word at 33746436 acts as a flag: when it is nonzero it stays in R0 as CloseFile's
    // argument. SetDungeonMapToNotShown is called either way.
    ctx.R0 = Word(ctx.R0, 3489779713u);
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0u;
    ctx.C = true;
    ctx.V = false;
    if (ctx.Z) {
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        } else {
        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134480423u; Funcs.CloseFile(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134480422u)) { return; }
    }
    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134480427u; Funcs.SetDungeonMapToNotShown(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134480426u)) { return; }
    Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
    uint returnSlot = ctx.R13;
    ctx.R0 = Memory.Read32(returnSlot, 0u);
    ctx.R13 = returnSlot + 4u;
    uint target = ctx.R0;
    Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
    // Same exit check as InitDungeonMap, here with a 26-byte window starting at 134480410.
    if ((target & ~1u) != returnAddress) {
        if ((target & ~1u) - 134480410u < 26u) {
            throw Recomp.JumpError("CloseDungeonMapFile", 134480428u, target);
        }
        Recomp.IndirectJump(ctx, target);
    }
}
/// <summary>
/// Leaves registers and memory untouched; it only charges one fetch and returns to R14.
/// </summary>
public static void nullsub_203(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    uint target = ctx.R14;
    Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
    if ((target & ~1u) != returnAddress) {
        Recomp.IndirectJump(ctx, target);
    }
}
public static void LoadDungeonMapPalette(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + ROMFetch(2, 3, 2, 2, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    // Frame: R4–R7 and R14 are pushed, then R8 through R7, for 24 bytes in total.
    uint pushBase = ctx.R13 - 20u;
    Memory.Write32(pushBase, ctx.R4);
    Memory.Write32(pushBase + 4u, ctx.R5);
    Memory.Write32(pushBase + 8u, ctx.R6);
    Memory.Write32(pushBase + 12u, ctx.R7);
    Memory.Write32(pushBase + 16u, ctx.R14);
    Scheduler.Cycles -= SequentialSaving(pushBase, 5);
    ctx.R13 = pushBase;
    ctx.R7 = ctx.R8;
    uint stackPointer = ctx.R13;
    Memory.Write32(stackPointer - 4u, ctx.R7);
    ctx.R13 = stackPointer - 4u;
    // Two gates: the word at 33746436 and the byte at 33746433 must both be nonzero, otherwise no
    // colours are set and control goes straight to the epilogue. R1 keeps 33746436, which later
    // becomes R7, the start of the pointer chain.
    ctx.R1 = 33746436u;
    ctx.R0 = Word(ctx.R1, 3492597804u);
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0u;
    ctx.C = true;
    ctx.V = false;
    if (ctx.Z) {
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        } else {
        Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
        ctx.R0 = 33746433u;
        ctx.R0 = Memory.Read8(ctx.R0, 3492335656u);
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0u;
        ctx.C = true;
        ctx.V = false;
        if (ctx.Z) {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
            Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
            ctx.R6 = 0u;
            ctx.R0 = 33738812u;
            ctx.R8 = ctx.R0;
            ctx.R7 = ctx.R1;
            // Loop over R6 = 0..15 (16 passes). It breaks once the incremented index exceeds 15.
            while (true) {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint paletteIndex = ctx.R6;
                uint specialDiff = paletteIndex - 14u;
                ctx.Z = specialDiff == 0u;
                ctx.C = paletteIndex >= 14u;
                ctx.V = (int)((paletteIndex ^ 14u) & (paletteIndex ^ specialDiff)) < 0;
                // Index 14 is handled separately. Both of its calls get R0 = 238 (14 + 224, the
                // same slot the general formula would give) and R1 = the fixed address 33738812
                // kept in R8, instead of a table entry.
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 3 + ROMFetch(5, 0, 2, 1, 2);
                    // General case: R0 = R6 + 224 and R1 = word(word(word(R7)+4)+4) + 4*R6. Index
                    // 3, for example, passes 227 and table + 12. R5 and R4 keep 224 + index and
                    // 4*index across the call.
                    ctx.R5 = ctx.R6;
                    ctx.R5 = ctx.R5 + 224u;
                    ctx.R0 = Word(ctx.R7, 11796660u);
                    ctx.R0 = Word(ctx.R0 + 4u, 1749116993u);
                    ctx.R4 = ctx.R6 << 2;
                    ctx.R1 = Word(ctx.R0 + 4u, 472390696u);
                    ctx.R1 = ctx.R1 + ctx.R4;
                    ctx.N = (int)ctx.R5 < 0;
                    ctx.Z = ctx.R5 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = ctx.R5;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134480525u; Funcs.SetBGPaletteBufferColorArray(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134480524u)) { return; }
                    Scheduler.Cycles += 3 + ROMFetch(3, 0, 1, 2, 1);
                    // The same three-level pointer chain is walked again after
                    // SetBGPaletteBufferColorArray, because that call may change R0 and R1.
                    // nullsub_5 then receives the same arguments.
                    ctx.R0 = Word(ctx.R7, 1749116993u);
                    ctx.R0 = Word(ctx.R0 + 4u, 420026633u);
                    ctx.R1 = Word(ctx.R0 + 4u, 472390696u);
                    ctx.R1 = ctx.R1 + ctx.R4;
                    ctx.N = (int)ctx.R5 < 0;
                    ctx.Z = ctx.R5 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = ctx.R5;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134480539u; Funcs.nullsub_5(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134480538u)) { return; }
                    } else {
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 238u;
                    ctx.R1 = ctx.R8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134480483u; Funcs.SetBGPaletteBufferColorArray(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134480482u)) { return; }
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 238u;
                    ctx.R1 = ctx.R8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134480491u; Funcs.nullsub_5(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134480490u)) { return; }
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = ctx.R6 + 1u;
                uint nextIndex = ctx.R6;
                uint endDiff = nextIndex - 15u;
                ctx.N = (int)endDiff < 0;
                ctx.Z = endDiff == 0u;
                ctx.C = nextIndex >= 15u;
                ctx.V = (int)((nextIndex ^ 15u) & (nextIndex ^ endDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
        }
    }
    // Epilogue: restores R8 from the slot pushed last, then R4–R7, and pops the return target into
    // R0.
    Scheduler.Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
    uint highPopBase = ctx.R13;
    ctx.R3 = Memory.Read32(highPopBase, 3169893616u);
    ctx.R13 = highPopBase + 4u;
    ctx.R8 = ctx.R3;
    uint popBase = ctx.R13;
    ctx.R4 = Memory.Read32(popBase, 1191200512u);
    ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
    ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
    ctx.R7 = Memory.Read32(popBase + 12u, 1191200512u);
    Scheduler.Cycles -= SequentialSaving(popBase, 4);
    ctx.R13 = popBase + 16u;
    uint returnSlot = ctx.R13;
    ctx.R0 = Memory.Read32(returnSlot, 0u);
    ctx.R13 = returnSlot + 4u;
    uint target = ctx.R0;
    Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
    // Same exit check, here with a 112-byte window starting at 134480442.
    if ((target & ~1u) != returnAddress) {
        if ((target & ~1u) - 134480442u < 112u) {
            throw Recomp.JumpError("LoadDungeonMapPalette", 134480552u, target);
        }
        Recomp.IndirectJump(ctx, target);
    }
}
}
}
