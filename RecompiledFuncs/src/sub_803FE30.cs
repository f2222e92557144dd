/*
 * Two routines work on a shared register context. Each reads a number from R0, a destination
 * pointer from R1 and a flag byte from the low byte of R2; the first routine also reads a second
 * flag byte from R3. Each writes a short run of halfwords to the destination, chosen by signed
 * range checks and by scanning nine-word threshold tables in ROM. A written value is either a
 * halfword from a nine-column lookup table or a number plus an offset ORed with 0xFFFFF000. Both
 * routines charge cycles to AGBModern.Scheduler, run Recomp.HandleEvents when the count reaches
 * NextEvent, and end by restoring saved registers and returning through the saved link word.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
/// <summary>
/// Numbers above 100 write one constant into two slots, and exactly 100 writes two fixed constants.
/// Below 100, the routine writes a table halfword and then a computed value, or a fixed leading
/// value and then a computed value, or only a computed value when the R3 byte is nonzero and no
/// threshold matched.
/// </summary>
public static void sub_803FE30(RecompContext ctx) {
// Return address with bit 0 cleared. The epilogue compares the popped link word against it to
// decide whether to return to the C# caller or dispatch elsewhere.
uint input = ctx.R14 & ~(uint)(1);
// Entry cost is charged before any work, and pending events run as soon as the count reaches
// NextEvent.
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(10, 2, 2, 0, 0);
if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
// 0x0803FE30
uint __restore_r13 = ctx.R13;

// R4 to R7 and the link register are pushed as one five-word block below R13. R13 is lowered only
// after the stores, so these offsets are relative to the entry value.
AGBModern.Memory.Write32(ctx.R13 - 0x14, ctx.R4);
AGBModern.Memory.Write32(ctx.R13 - 0x10, ctx.R5);
AGBModern.Memory.Write32(ctx.R13 - 0xC, ctx.R6);
AGBModern.Memory.Write32(ctx.R13 - 0x8, ctx.R7);
AGBModern.Memory.Write32(ctx.R13 - 0x4, ctx.R14);
// The cycles reported by SequentialSaving for the five stores are taken back off the count.
AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving((ctx.R13 - 0x14), 5);

ctx.R13 = ctx.R13 - 0x14;
// 0x0803FE32
ctx.R7 = ctx.R8;
// 0x0803FE34
AGBModern.Memory.Write32(ctx.R13 - 0x4 , ctx.R7);
// R8, copied through R7, goes into a sixth slot. The epilogue pops this slot first, so this push
// must stay last.
ctx.R13 -= 0x4;
// 0x0803FE36
ctx.R5 = ctx.R0;
// 0x0803FE38
ctx.R4 = ctx.R1;
// 0x0803FE3A
ctx.R2 = ctx.R2 << 24;
// 0x0803FE3C
ctx.R2 = ctx.R2 >> 24;
// 0x0803FE3E
ctx.R1 = ctx.R2;
// 0x0803FE40
ctx.R3 = ctx.R3 << 24;
// 0x0803FE42
ctx.R3 = ctx.R3 >> 24;
// 0x0803FE44
ctx.R12 = ctx.R3;
// 0x0803FE46
ctx.R0 = 0x0;
// 0x0803FE48
ctx.Z = ctx.R2 == 0;
// R0 becomes 0x37 only when the R2 byte is zero and stays 0 otherwise. On the below-100 path it
// becomes the offset R7 = R0 + 0x30, which is 0x30 or 0x67.
if (!ctx.Z) {
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    ctx.R0 = 0x37;
}
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
// This is a signed compare with 100. The test below is signed less-than-or-equal built from N, Z
// and V, so a value with bit 31 set counts as negative and takes the at-most-100 path.
uint amount = ctx.R5;
uint hundred = 100u;
uint amountDiff = amount - hundred;
ctx.N = (int)amountDiff < 0;
ctx.Z = amountDiff == 0;
ctx.V = (int)((amount ^ hundred) & (amount ^ amountDiff)) < 0;
if (ctx.Z || ctx.N != ctx.V) {
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // A zero difference means exactly 100, which goes to the else branch with two fixed constants.
    // Any nonzero difference means below 100.
    uint excess = ctx.R5 - 100u;
    ctx.Z = excess == 0;
    if (!ctx.Z) {
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        // R8 keeps the second output slot for the found case, and R7 holds the offset added into
        // every computed value on this path.
        ctx.R2 = ctx.R4 + 0x2;
        ctx.R8 = ctx.R2;
        ctx.R7 = ctx.R0;
        ctx.R7 = ctx.R7 + 0x30;
        uint remaining = ctx.R5;
        uint nine = 9u;
        // Numbers of 9 or below skip the table scan and go straight to the not-found path.
        uint remainingDiff = remaining - nine;
        ctx.N = (int)remainingDiff < 0;
        ctx.Z = remainingDiff == 0;
        ctx.V = (int)((remaining ^ nine) & (remaining ^ remainingDiff)) < 0;
        bool stepFound = false;
        if (ctx.Z || ctx.N != ctx.V) {
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R6 selects the row of the lookup table: 1 when the R2 byte is zero, otherwise 0.
            ctx.R6 = 0x0;
            ctx.Z = ctx.R1 == 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R6 = 0x1;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
            ctx.R2 = 0x0;
            // This scan reads the words at 0x080F64B4 with R2 as the index and stops at the first
            // word that is signed less than or equal to the number. Nine words, indices 0 to 8,
            // are checked because the exit test fires only once the index exceeds 8. R2 is left at
            // 9 when nothing matches.
            ctx.R0 = 0x080F64B4;
            while (true) {
                // Charging cycles and checking for events on each iteration lets scheduled events
                // run during the scan.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R3 = Loads.Word(ctx.R0, 3721977304u);
                uint step = ctx.R3;
                uint current = ctx.R5;
                uint stepDiff = step - current;
                ctx.N = (int)stepDiff < 0;
                ctx.Z = stepDiff == 0;
                ctx.V = (int)((step ^ current) & (step ^ stepDiff)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    stepFound = true;
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 0x4;
                ctx.R2 = ctx.R2 + 0x1;
                uint index = ctx.R2;
                uint count = 8u;
                uint indexDiff = index - count;
                ctx.N = (int)indexDiff < 0;
                ctx.Z = indexDiff == 0;
                ctx.V = (int)((index ^ count) & (index ^ indexDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
        // In the found case a table halfword goes to R4. Then the number minus the matched
        // threshold, plus R7 plus 600, goes to R8, which is R4 + 2.
        if (stepFound) {
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 3, 4, 1, 3);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // The halfword comes from 0x080F64D8 at offset (R6 * 9 + R2) * 2, so each row is nine
            // halfwords wide. For example, R6 = 1 and R2 = 3 read offset 24.
            ctx.R1 = 0x080F64D8;
            ctx.R0 = ctx.R6 << 3;
            ctx.R0 = ctx.R0 + ctx.R6;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Halfword(ctx.R0, 451418856u);
            AGBModern.Memory.Write16(ctx.R4, (ushort)(ctx.R0));
            // Example: number 42, matched threshold 40 and R7 = 0x30 give 2 + 48 + 600 = 650
            // (0x28A). ORed with 0xFFFFF000 and stored as a halfword, this is 0xF28A.
            ctx.R0 = ctx.R5 - ctx.R3;
            ctx.R0 = ctx.R0 + ctx.R7;
            ctx.R1 = 150;
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            // Adding zero only updates C and V; R1 still ends up holding 0xFFFFF000.
            ctx.R2 = 0xFFFFF000;
            uint maskBase = ctx.R2;
            uint maskAddend = 0u;
            uint maskSum = maskBase + maskAddend;
            ctx.C = maskSum < maskBase;
            ctx.V = (int)((maskBase ^ maskSum) & (maskAddend ^ maskSum)) < 0;
            ctx.R1 = maskSum;
            uint combined = ctx.R0 | ctx.R1;
            ctx.N = (int)combined < 0;
            ctx.Z = combined == 0;
            ctx.R0 = combined;
            ctx.R1 = ctx.R8;
            AGBModern.Memory.Write16(ctx.R1, (ushort)(ctx.R0));
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            // This path is reached for numbers of 9 or below, or when no threshold matched. If the
            // R3 byte held in R12 is zero, 0xF278 is written first and R4 advances, so the
            // computed value lands in the second slot instead of the first.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R12;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                ctx.R1 = 0xF278;
                ctx.R0 = ctx.R1;
                AGBModern.Memory.Write16(ctx.R4, (ushort)(ctx.R0));
                ctx.R4 = ctx.R4 + 0x2;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 1, 0, 1);
            // Here the whole number is used, not a remainder. For example, number 5 with R7 = 0x30
            // gives 5 + 48 + 600 = 653 (0x28D), stored as 0xF28D.
            ctx.R0 = ctx.R5 + ctx.R7;
            ctx.R2 = 150;
            ctx.R2 = ctx.R2 << 2;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R2 = 0xFFFFF000;
            uint maskBase = ctx.R2;
            uint maskAddend = 0u;
            uint maskSum = maskBase + maskAddend;
            ctx.C = maskSum < maskBase;
            ctx.V = (int)((maskBase ^ maskSum) & (maskAddend ^ maskSum)) < 0;
            ctx.R1 = maskSum;
            uint combined = ctx.R0 | ctx.R1;
            ctx.N = (int)combined < 0;
            ctx.Z = combined == 0;
            ctx.R0 = combined;
            AGBModern.Memory.Write16(ctx.R4, (ushort)(ctx.R0));
        }
    } else {
        // Exactly 100 writes two fixed constants, at R4 and R4 + 2, with no table lookup.
        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 4, 3, 1, 1);
        ctx.R1 = 0xF294;
        ctx.R0 = ctx.R1;
        AGBModern.Memory.Write16(ctx.R4, (ushort)(ctx.R0));
        ctx.R2 = 0xF295;
        uint tileBase = ctx.R2;
        uint tileAddend = 0u;
        uint tileSum = tileBase + tileAddend;
        ctx.N = (int)tileSum < 0;
        ctx.Z = tileSum == 0;
        ctx.C = tileSum < tileBase;
        ctx.V = (int)((tileBase ^ tileSum) & (tileAddend ^ tileSum)) < 0;
        ctx.R0 = tileSum;
        AGBModern.Memory.Write16(ctx.R4 + 0x2, (ushort)(ctx.R0));
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
} else {
    // Above 100, the R2 byte picks one constant: 0xF2C8 when the byte is zero and 0xF291
    // otherwise. The same value fills both slots.
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.Z = ctx.R2 == 0;
    if (ctx.Z) {
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
        ctx.R2 = 0xF2C8;
        uint tileBase = ctx.R2;
        uint tileAddend = 0u;
        uint tileSum = tileBase + tileAddend;
        ctx.N = (int)tileSum < 0;
        ctx.Z = tileSum == 0;
        ctx.C = tileSum < tileBase;
        ctx.V = (int)((tileBase ^ tileSum) & (tileAddend ^ tileSum)) < 0;
        ctx.R0 = tileSum;
    } else {
        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
        ctx.R1 = 0xF291;
        uint tileBase = ctx.R1;
        uint tileAddend = 0u;
        uint tileSum = tileBase + tileAddend;
        ctx.N = (int)tileSum < 0;
        ctx.Z = tileSum == 0;
        ctx.C = tileSum < tileBase;
        ctx.V = (int)((tileBase ^ tileSum) & (tileAddend ^ tileSum)) < 0;
        ctx.R0 = tileSum;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 1, 0);
    // Both stores take R0, so the two slots always match on this path.
    AGBModern.Memory.Write16(ctx.R4, (ushort)(ctx.R0));
    AGBModern.Memory.Write16(ctx.R4 + 0x2, (ushort)(ctx.R0));
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
// The epilogue reverses the prologue: the R8 slot is popped first, then R4 to R7, then the link
// word. R13 ends 24 bytes higher, back at its entry value.
AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
uint popBase = ctx.R13;
ctx.R3 = AGBModern.Memory.Read32(popBase, 3169893616u);
ctx.R13 = popBase + 0x4;
ctx.R8 = ctx.R3;
uint restoreBase = ctx.R13;
ctx.R4 = AGBModern.Memory.Read32(restoreBase, 1191200512u);
ctx.R5 = AGBModern.Memory.Read32(restoreBase + 0x4, 1191200512u);
ctx.R6 = AGBModern.Memory.Read32(restoreBase + 0x8, 1191200512u);
ctx.R7 = AGBModern.Memory.Read32(restoreBase + 0xC, 1191200512u);
// As with the push, the sequential-access cycles for the four loads are taken back off the count.
AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreBase, 4);
ctx.R13 = restoreBase + 0x10;
uint returnSlot = ctx.R13;
// The saved link word is loaded into R0 as the jump target, so R0 carries no result after return.
ctx.R0 = AGBModern.Memory.Read32(returnSlot, 0u);
ctx.R13 = returnSlot + 0x4;
uint jump_param = ctx.R0;
// Bit 0 of the target is passed to JumpCycles as its flag.
AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jump_param, (jump_param & 1) != 0);
// When the target equals the caller's return address, the method simply returns. Other targets go
// to IndirectJump, except those in the window from 134479410 spanning 230 bytes, which raise
// JumpError instead.
if ((jump_param & ~(uint)(1)) != input) {
    if ((jump_param & ~(uint)(1)) - 134479410u < 230u) {
        throw Recomp.JumpError("sub_803FE30", 134479624u, jump_param);
    }
    Recomp.IndirectJump(ctx, jump_param);
}
}

/// <summary>
/// The number comes from R0. The destination from R1 is kept in R3 and advanced by 2 after each
/// store. The R2 byte picks the table row and the offset. Every path writes exactly three
/// halfwords. Numbers above 999 repeat one table halfword three times. Otherwise two threshold
/// scans each write a table halfword or a filler, and then a computed value follows.
/// </summary>
public static void sub_803FF18(RecompContext ctx) {
uint input = ctx.R14 & ~(uint)(1);
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
// 0x0803FF18
uint __restore_r13 = ctx.R13;

AGBModern.Memory.Write32(ctx.R13 - 0x14, ctx.R4);
AGBModern.Memory.Write32(ctx.R13 - 0x10, ctx.R5);
AGBModern.Memory.Write32(ctx.R13 - 0xC, ctx.R6);
AGBModern.Memory.Write32(ctx.R13 - 0x8, ctx.R7);
AGBModern.Memory.Write32(ctx.R13 - 0x4, ctx.R14);
AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving((ctx.R13 - 0x14), 5);

ctx.R13 = ctx.R13 - 0x14;
// 0x0803FF1A
ctx.R7 = ctx.R8;
// 0x0803FF1C
AGBModern.Memory.Write32(ctx.R13 - 0x4 , ctx.R7);
ctx.R13 -= 0x4;
// 0x0803FF1E
ctx.R5 = ctx.R0;
// 0x0803FF20
ctx.R3 = ctx.R1;
// 0x0803FF22
ctx.R2 = ctx.R2 << 24;
// 0x0803FF24
ctx.R2 = ctx.R2 >> 24;
// 0x0803FF26
ctx.R6 = 0x0;
// 0x0803FF28
ctx.Z = ctx.R2 == 0;
// When the R2 byte is zero, R6 (the table row) becomes 1 and R1 becomes 0x37; otherwise both stay
// 0. R1 later becomes the offset R8 = R1 + 0x30.
if (!ctx.Z) {
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    ctx.R6 = 0x1;
}
AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
ctx.R1 = 0x0;
ctx.Z = ctx.R2 == 0;
if (!ctx.Z) {
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    ctx.R1 = 0x37;
}
AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
// This is a signed compare with 999. Values with bit 31 set count as negative and take the first
// path.
ctx.R0 = 999;
uint value = ctx.R5;
uint threshold = ctx.R0;
uint valueDiff = value - threshold;
ctx.N = (int)valueDiff < 0;
ctx.Z = valueDiff == 0;
ctx.V = (int)((value ^ threshold) & (value ^ valueDiff)) < 0;
if (ctx.Z || ctx.N != ctx.V) {
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 1, 0, 2);
    // R7 starts at 0x20, the offset used for a filler when the first scan finds nothing. R12 keeps
    // the second threshold table for the later scan.
    ctx.R7 = 0x20;
    ctx.R4 = 0x0;
    ctx.R1 = ctx.R1 + 0x30;
    ctx.R8 = ctx.R1;
    ctx.R2 = 0x080F6520;
    ctx.R12 = ctx.R2;
    ctx.R0 = 0x080F64FC;
    bool entryFound = false;
    // The first scan checks up to nine words at 0x080F64FC, with R4 from 0 to 8, and stops at the
    // first word signed less than or equal to the number. R4 ends at 9 when nothing matches.
    while (true) {
        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        ctx.R2 = Loads.Word(ctx.R0, 3722829285u);
        uint entry = ctx.R2;
        uint entryLeft = ctx.R5;
        uint entryDiff = entry - entryLeft;
        ctx.N = (int)entryDiff < 0;
        ctx.Z = entryDiff == 0;
        ctx.V = (int)((entry ^ entryLeft) & (entry ^ entryDiff)) < 0;
        if (ctx.Z || ctx.N != ctx.V) {
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            entryFound = true;
            break;
        }
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = ctx.R0 + 0x4;
        ctx.R4 = ctx.R4 + 0x1;
        uint index = ctx.R4;
        uint count = 8u;
        uint indexDiff = index - count;
        ctx.N = (int)indexDiff < 0;
        ctx.Z = indexDiff == 0;
        ctx.V = (int)((index ^ count) & (index ^ indexDiff)) < 0;
        if (!ctx.Z && ctx.N == ctx.V) {
            break;
        }
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    // On a match, the halfword at 0x080F6544 + (R6 * 9 + R4) * 2 is written. The matched threshold
    // is subtracted from the number, and R7 switches from 0x20 to the low byte of R8.
    if (entryFound) {
        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 1, 2, 1, 2);
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        ctx.R1 = 0x080F6544;
        ctx.R0 = ctx.R6 << 3;
        ctx.R0 = ctx.R0 + ctx.R6;
        ctx.R0 = ctx.R0 + ctx.R4;
        ctx.R0 = ctx.R0 << 1;
        ctx.R0 = ctx.R0 + ctx.R1;
        ctx.R0 = Loads.Halfword(ctx.R0, 855782146u);
        AGBModern.Memory.Write16(ctx.R3, (ushort)(ctx.R0));
        ctx.R3 = ctx.R3 + 0x2;
        ctx.R5 = ctx.R5 - ctx.R2;
        ctx.R1 = ctx.R8;
        ctx.R0 = ctx.R1 << 24;
        ctx.R7 = ctx.R0 >> 24;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // R4 equals 9 only when the first scan matched nothing. That case writes the filler R7 + 600
    // with the top bits forced; for example, 0x20 + 600 = 632 (0x278), stored as 0xF278.
    uint overflow = ctx.R4 - 9u;
    ctx.Z = overflow == 0;
    if (!ctx.Z) {
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
        ctx.R1 = 150;
        ctx.R1 = ctx.R1 << 2;
        ctx.R0 = ctx.R7 + ctx.R1;
        ctx.R2 = 0xFFFFF000;
        ctx.R1 = ctx.R2;
        ctx.R0 = ctx.R0 | ctx.R1;
        AGBModern.Memory.Write16(ctx.R3, (ushort)(ctx.R0));
        ctx.R3 = ctx.R3 + 0x2;
    }
    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
    // The second scan runs over the nine words at R12 (0x080F6520) and compares them against the
    // number left after any first subtraction. The first word is tested before the loop, so a
    // match at index 0 takes the else branch with R1 = R6 * 9.
    ctx.R4 = 0x0;
    ctx.R0 = ctx.R12;
    ctx.R2 = Loads.Word(ctx.R0, 3691830284u);
    uint first = ctx.R2;
    uint firstLeft = ctx.R5;
    uint firstDiff = first - firstLeft;
    ctx.N = (int)firstDiff < 0;
    ctx.Z = firstDiff == 0;
    ctx.V = (int)((first ^ firstLeft) & (first ^ firstDiff)) < 0;
    // exhausted is set only when all nine words exceed the number. R4 is then 9, which the tail
    // check below relies on.
    bool exhausted = false;
    if (!ctx.Z && ctx.N == ctx.V) {
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        while (true) {
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R4 = ctx.R4 + 0x1;
            uint position = ctx.R4;
            uint positionCount = 8u;
            uint positionDiff = position - positionCount;
            ctx.N = (int)positionDiff < 0;
            ctx.Z = positionDiff == 0;
            ctx.V = (int)((position ^ positionCount) & (position ^ positionDiff)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                exhausted = true;
                break;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R4 << 2;
            ctx.R0 = ctx.R0 + ctx.R12;
            ctx.R2 = Loads.Word(ctx.R0, 3707231479u);
            uint candidate = ctx.R2;
            uint candidateLeft = ctx.R5;
            uint candidateDiff = candidate - candidateLeft;
            ctx.N = (int)candidateDiff < 0;
            ctx.Z = candidateDiff == 0;
            ctx.V = (int)((candidate ^ candidateLeft) & (candidate ^ candidateDiff)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                break;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        if (!exhausted) {
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R0 = 0x080F6544;
            ctx.R1 = ctx.R6 << 3;
            ctx.R1 = ctx.R1 + ctx.R6;
            ctx.R1 = ctx.R1 + ctx.R4;
        }
    } else {
        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
        ctx.R0 = 0x080F6544;
        ctx.R1 = ctx.R6 << 3;
        ctx.R1 = ctx.R1 + ctx.R6;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    // On a match, the halfword from the same 0x080F6544 table is written at (R6 * 9 + index) * 2,
    // and the matched threshold is subtracted from the number.
    if (!exhausted) {
        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
        ctx.R1 = ctx.R1 << 1;
        ctx.R1 = ctx.R1 + ctx.R0;
        ctx.R0 = Loads.Halfword(ctx.R1, 855782146u);
        AGBModern.Memory.Write16(ctx.R3, (ushort)(ctx.R0));
        ctx.R3 = ctx.R3 + 0x2;
        ctx.R5 = ctx.R5 - ctx.R2;
    }
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // As after the first scan, R4 == 9 means no match, and a filler built from R7 takes the slot.
    // R7 is 0x20 or the low byte of R8, depending on whether the first scan matched.
    uint tail = ctx.R4 - 9u;
    ctx.Z = tail == 0;
    if (!ctx.Z) {
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 2, 0, 1);
        ctx.R1 = 150;
        ctx.R1 = ctx.R1 << 2;
        ctx.R0 = ctx.R7 + ctx.R1;
        ctx.R2 = 0xFFFFF000;
        ctx.R1 = ctx.R2;
        ctx.R0 = ctx.R0 | ctx.R1;
        AGBModern.Memory.Write16(ctx.R3, (ushort)(ctx.R0));
        ctx.R3 = ctx.R3 + 0x2;
    }
    // The last value is the remaining number plus R8 plus 600, with the top bits forced. For
    // example, a zero R2 byte gives R8 = 0x67, and a remainder of 3 gives 3 + 103 + 600 = 706
    // (0x2C2), stored as 0xF2C2.
    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 1, 0, 1);
    ctx.R1 = ctx.R8;
    ctx.R0 = ctx.R5 + ctx.R1;
    ctx.R2 = 150;
    ctx.R2 = ctx.R2 << 2;
    ctx.R0 = ctx.R0 + ctx.R2;
    ctx.R2 = 0xFFFFF000;
    uint maskBase = ctx.R2;
    uint maskAddend = 0u;
    uint maskSum = maskBase + maskAddend;
    ctx.C = maskSum < maskBase;
    ctx.V = (int)((maskBase ^ maskSum) & (maskAddend ^ maskSum)) < 0;
    ctx.R1 = maskSum;
    uint combined = ctx.R0 | ctx.R1;
    ctx.N = (int)combined < 0;
    ctx.Z = combined == 0;
    ctx.R0 = combined;
    AGBModern.Memory.Write16(ctx.R3, (ushort)(ctx.R0));
} else {
    // Above 999, the first halfword of row R6 in the 0x080F6544 table is written three times: at
    // R3, R3 + 2 and R3 + 4.
    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 2, 2);
    ctx.R0 = 0x080F6544;
    ctx.R1 = ctx.R6 << 3;
    ctx.R1 = ctx.R1 + ctx.R6;
    ctx.R1 = ctx.R1 << 1;
    ctx.R1 = ctx.R1 + ctx.R0;
    ctx.R0 = Loads.Halfword(ctx.R1, 855782146u);
    AGBModern.Memory.Write16(ctx.R3, (ushort)(ctx.R0));
    uint destination = ctx.R3;
    uint stride = 2u;
    uint advanced = destination + stride;
    ctx.N = (int)advanced < 0;
    ctx.Z = advanced == 0;
    ctx.C = advanced < destination;
    ctx.V = (int)((destination ^ advanced) & (stride ^ advanced)) < 0;
    ctx.R3 = advanced;
    AGBModern.Memory.Write16(ctx.R3, (ushort)(ctx.R0));
    AGBModern.Memory.Write16(ctx.R3 + 0x2, (ushort)(ctx.R0));
    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
// This epilogue matches the first routine's: the R8 slot is popped first, then R4 to R7, then the
// link word into R0.
AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
uint popBase = ctx.R13;
ctx.R3 = AGBModern.Memory.Read32(popBase, 3169893616u);
ctx.R13 = popBase + 0x4;
ctx.R8 = ctx.R3;
uint restoreBase = ctx.R13;
ctx.R4 = AGBModern.Memory.Read32(restoreBase, 1191200512u);
ctx.R5 = AGBModern.Memory.Read32(restoreBase + 0x4, 1191200512u);
ctx.R6 = AGBModern.Memory.Read32(restoreBase + 0x8, 1191200512u);
ctx.R7 = AGBModern.Memory.Read32(restoreBase + 0xC, 1191200512u);
AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreBase, 4);
ctx.R13 = restoreBase + 0x10;
uint returnSlot = ctx.R13;
ctx.R0 = AGBModern.Memory.Read32(returnSlot, 1698981188u);
ctx.R13 = returnSlot + 0x4;
uint jump_param = ctx.R0;
AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jump_param, (jump_param & 1) != 0);
// Here the JumpError window starts at 134479642 and spans 274 bytes. Other targets that differ
// from the caller's return address go to IndirectJump.
if ((jump_param & ~(uint)(1)) != input) {
    if ((jump_param & ~(uint)(1)) - 134479642u < 274u) {
        throw Recomp.JumpError("sub_803FF18", 134479906u, jump_param);
    }
    Recomp.IndirectJump(ctx, jump_param);
}
}
}
}
