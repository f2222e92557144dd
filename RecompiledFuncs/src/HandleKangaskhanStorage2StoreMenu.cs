/*
 * Runs a storage "store" menu step on the register set in ctx, adding cycle costs to the shared
 * Cycles counter and handling scheduler events once Cycles reaches NextEvent. It saves R4 and the
 * link on the emulated stack and reserves a stack word for a menu result. It calls helpers through
 * ctx, setting R14 to the odd return point first; after each call it stops if unwinding is under
 * way and TryResumeAt refuses the matching even address. The result word picks case 1, 2 or 4.
 * Cases 1 and 4, and the storing branch of case 2, end by passing a state number to
 * UpdateKangaskhanStorage2State. Finally it pops the saved link and either falls out as a normal
 * return or jumps indirectly.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;
public static partial class Funcs {
public static partial class Original {
public static void HandleKangaskhanStorage2StoreMenu(RecompContext ctx) {
// Determine return address
uint returnAddress = ctx.R14 & ~1u;

Cycles += ROMFetch(1, 2, 3, 0, 0);

// Check for pending events
if (Cycles >= NextEvent) {
    HandleEvents(ctx);
}

// push { r4, r14 }
ctx.R13 -= 8;
// R4 goes to the lower stack word and R14 to the word above it, which is the order the epilogue
// reads them back.
Write32(ctx.R13 + 0, ctx.R4);
Write32(ctx.R13 + 4, ctx.R14);
Cycles -= SequentialSaving(ctx.R13, 2);

// sub sp,#4 / mov r0,#0
ctx.R13 -= 4;
// The zero stored at [sp] is the default menu result; if sub_8013114 is never called, the switch
// sees 0, which matches no case.
ctx.R0 = 0;
ctx.N = (int)ctx.R0 < 0;
ctx.Z = ctx.R0 == 0;
Write32(ctx.R13, ctx.R0);

Cycles += ROMFetch(1, 1, 0, 0, 0);

ctx.R14 = 0x08018911;
sub_801A6E8(ctx);

// While unwinding, execution continues only if TryResumeAt accepts this call site; otherwise the
// whole handler returns at once.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08018910)) {
    return;
}

Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
// R4 keeps this word address for the rest of the method, and the pointer stored there is loaded
// again before each use rather than held in a register.
ctx.R4 = 0x0203B20C;
ctx.R0 = Loads.Word(ctx.R4, 0xF7FAF7FAu);
uint menuBase = ctx.R0;
uint menuAddress = menuBase + 112;
ctx.N = (int)menuAddress < 0;
ctx.Z = menuAddress == 0;
// C and V follow ARM ADDS rules: C is set when the 32-bit add wraps, and V when both inputs share
// a sign that the sum does not.
ctx.C = menuAddress < menuBase;
ctx.V = (int)((menuBase ^ menuAddress) & (112u ^ menuAddress)) < 0;
ctx.R0 = menuAddress;
Cycles += ROMFetch(1, 1, 0, 0, 0);

ctx.R14 = 0x0801891B;
sub_8012FD8(ctx);

if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801891A)) {
    return;
}

Cycles += ROMFetch(3, 0, 0, 0, 0);
// Shifting left by 24 keeps only the low byte of the result, so Z tests that byte alone; for
// example, 0x100 becomes 0 and counts as false.
ctx.R0 <<= 24;
ctx.Z = ctx.R0 == 0;

// A nonzero byte skips the menu read entirely, leaving [sp] at 0.
if (!ctx.Z) {
    Cycles += ROMFetch(1, 1, 0, 0, 0);
} else {
    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
    ctx.R0 = Loads.Word(ctx.R4, 0x46694669u);
    uint switchBase = ctx.R0;
    uint switchAddress = switchBase + 112;
    ctx.N = (int)switchAddress < 0;
    ctx.Z = switchAddress == 0;
    ctx.C = switchAddress < switchBase;
    ctx.V = (int)((switchBase ^ switchAddress) & (112u ^ switchAddress)) < 0;
    ctx.R0 = switchAddress;
    // R1 points at the result slot on the stack, and sub_8013114 receives it as its second
    // argument.
    ctx.R1 = ctx.R13;
    Cycles += ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x0801892B;
    sub_8013114(ctx);

    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801892A)) {
        return;
    }

    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
    ctx.R1 = Loads.Word(ctx.R13, 0xD001D001u);
    uint sub1 = ctx.R1 - 1;
    ctx.Z = sub1 == 0;

    // When the result is 1 nothing else is written; any other value is stored at offset 24 of the
    // structure, so a result of 2 writes 2 there.
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    } else {
        Cycles += 1 + ROMFetch(0, 0, 0, 1, 1);
        ctx.R0 = Loads.Word(ctx.R4, 0x98009800u);
        Write32(ctx.R0 + 24, ctx.R1);
    }
}

// Read the menu result from [sp]
Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
ctx.R0 = Loads.Word(ctx.R13, 0xD009D009u);
uint sel = ctx.R0;
// This compare with 2 sets all four flags, as CMP does, so the later tests can use them.
uint cmp = sel - 2;
ctx.N = (int)cmp < 0;
ctx.Z = cmp == 0;
ctx.C = sel >= 2;
ctx.V = (int)((sel ^ 2u) & (sel ^ cmp)) < 0;

// A value of -1 means no case, and execution then goes straight to the epilogue.
int selectedCase = -1;

if (ctx.Z) {
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    selectedCase = 2;
} else {
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    uint t = ctx.R0;
    uint tmp = t - 2;
    ctx.N = (int)tmp < 0;
    ctx.Z = tmp == 0;
    ctx.V = (int)((t ^ 2u) & (t ^ tmp)) < 0;

    // Z clear with N equal to V is a signed greater-than test. Values above 2 are then checked
    // against 4 and the rest against 1, so 3 or 0 match nothing and a word of 0x80000000 or more
    // counts as negative.
    if (!ctx.Z && ctx.N == ctx.V) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        Cycles += ROMFetch(2, 0, 0, 0, 0);
        uint t4 = ctx.R0;
        uint tmp4 = t4 - 4;
        ctx.N = (int)tmp4 < 0;
        ctx.Z = tmp4 == 0;
        ctx.C = t4 >= 4;
        ctx.V = (int)((t4 ^ 4u) & (t4 ^ tmp4)) < 0;

        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            selectedCase = 4;
        } else {
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
    } else {
        Cycles += ROMFetch(2, 0, 0, 0, 0);
        uint t1 = ctx.R0;
        uint tmp1 = t1 - 1;
        ctx.N = (int)tmp1 < 0;
        ctx.Z = tmp1 == 0;
        ctx.C = t1 >= 1;
        ctx.V = (int)((t1 ^ 1u) & (t1 ^ tmp1)) < 0;

        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            selectedCase = 1;
        } else {
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
    }
}

if (selectedCase == 2) {
    // case 2: store the selected item
    Cycles += 3 + ROMFetch(1, 1, 2, 2, 1);
    ctx.R4 = 0x0203B20C;
    ctx.R0 = Loads.Word(ctx.R4, 0xF078F078u);
    // The byte at offset 10 of the structure becomes the argument for the item check.
    ctx.R0 = Read8(ctx.R0 + 10, 0xFDE6FDE6u);
    Cycles += ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x08018959;
    IsNotMoneyOrUsedTMItem(ctx);

    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08018958)) {
        return;
    }

    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 <<= 24;
    uint isNotMoney = ctx.R0;
    uint isNotMoneyCmp = isNotMoney - 0;
    ctx.N = (int)isNotMoneyCmp < 0;
    ctx.Z = isNotMoneyCmp == 0;
    ctx.C = isNotMoney >= 0;
    ctx.V = (int)((isNotMoney ^ 0u) & (isNotMoney ^ isNotMoneyCmp)) < 0;

    bool moveToStorage = false;

    // A zero low byte from IsNotMoneyOrUsedTMItem leads to the reject path without calling
    // sub_801ADA0.
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    } else {
        Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
        ctx.R0 = Loads.Word(ctx.R4, 0xF002F002u);
        ctx.R0 = Loads.Word(ctx.R0 + 12, 0xFA1DFA1Du);
        Cycles += ROMFetch(1, 1, 0, 0, 0);

        ctx.R14 = 0x08018967;
        sub_801ADA0(ctx);

        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08018966)) {
            return;
        }

        Cycles += ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 <<= 24;
        ctx.Z = ctx.R0 == 0;

        // Only a nonzero low byte from sub_801ADA0, called with the word at offset 12, lets the
        // item be stored.
        if (!ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            moveToStorage = true;
        }
    }

    // On rejection, sub_8012EA4 is called with base+112 and 1, and the state is not updated.
    if (!moveToStorage) {
        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R4, 0x21012101u);
        uint rejectBase = ctx.R0;
        uint rejectAddress = rejectBase + 112;
        ctx.C = rejectAddress < rejectBase;
        ctx.V = (int)((rejectBase ^ rejectAddress) & (112u ^ rejectAddress)) < 0;
        ctx.R0 = rejectAddress;

        ctx.R1 = 1;
        ctx.N = (int)ctx.R1 < 0;
        ctx.Z = ctx.R1 == 0;
        Cycles += ROMFetch(1, 1, 0, 0, 0);

        ctx.R14 = 0x08018977;
        sub_8012EA4(ctx);

        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08018976)) {
            return;
        }

        Cycles += ROMFetch(1, 0, 0, 0, 0);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    } else {
        // move the item to storage and compact the inventory
        Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R4, 0xF078F078u);
        uint itemBase = ctx.R0;
        // MoveToStorage receives a pointer 8 bytes into the structure.
        uint itemAddress = itemBase + 8;
        ctx.N = (int)itemAddress < 0;
        ctx.Z = itemAddress == 0;
        ctx.C = itemAddress < itemBase;
        ctx.V = (int)((itemBase ^ itemAddress) & (8u ^ itemAddress)) < 0;
        ctx.R0 = itemAddress;
        Cycles += ROMFetch(1, 1, 0, 0, 0);

        ctx.R14 = 0x08018985;
        MoveToStorage(ctx);

        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08018984)) {
            return;
        }

        Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
        ctx.R0 = Loads.Word(ctx.R4, 0xF078F078u);
        // The word at offset 12 is passed to ShiftItemsDownFrom; FillInventoryGaps then runs with
        // whatever R0 that call leaves.
        ctx.R0 = Loads.Word(ctx.R0 + 12, 0xFC36FC36u);
        Cycles += ROMFetch(1, 1, 0, 0, 0);

        ctx.R14 = 0x0801898D;
        ShiftItemsDownFrom(ctx);

        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801898C)) {
            return;
        }

        Cycles += ROMFetch(2, 0, 0, 0, 0);
        Cycles += ROMFetch(1, 1, 0, 0, 0);

        ctx.R14 = 0x08018991;
        FillInventoryGaps(ctx);

        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08018990)) {
            return;
        }

        Cycles += ROMFetch(2, 0, 0, 0, 0);
        Cycles += ROMFetch(1, 1, 0, 0, 0);

        ctx.R14 = 0x08018995;
        GetNumberOfFilledInventorySlots(ctx);

        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08018994)) {
            return;
        }

        Cycles += ROMFetch(2, 0, 0, 0, 0);
        uint slots = ctx.R0;
        uint sl_cmp = slots - 0;
        ctx.N = (int)sl_cmp < 0;
        ctx.Z = sl_cmp == 0;
        ctx.C = slots >= 0;
        ctx.V = (int)((slots ^ 0u) & (slots ^ sl_cmp)) < 0;

        // Once the inventory holds no filled slots, sub_801A928 runs and the state becomes 1;
        // otherwise the state becomes 5.
        if (ctx.Z) {
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x0801899D;
            sub_801A928(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801899C)) {
                return;
            }

            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x080189A3;
            UpdateKangaskhanStorage2State(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080189A2)) {
                return;
            }

            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        } else {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 0x080189AB;
            UpdateKangaskhanStorage2State(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080189AA)) {
                return;
            }

            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
    }
} else if (selectedCase == 4) {
    // case 4
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = 0;
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x080189B3;
    // Case 4 calls sub_8099690 with 0 and then sets state 7.
    sub_8099690(ctx);

    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080189B2)) {
        return;
    }

    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = 7;
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x080189B9;
    UpdateKangaskhanStorage2State(ctx);

    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080189B8)) {
        return;
    }

    Cycles += ROMFetch(1, 0, 0, 0, 0);
    Cycles += ROMFetch(1, 1, 0, 0, 0);
} else if (selectedCase == 1) {
    // case 1
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    // Case 1 only sets state 5.
    ctx.R0 = 5;
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);

    ctx.R14 = 0x080189C1;
    UpdateKangaskhanStorage2State(ctx);

    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080189C0)) {
        return;
    }
}

// add sp,#4 / pop { r4 } / pop { r0 } / bx r0
Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
// The first increment drops the result slot, and the saved link is then read into R0, matching a
// Thumb pop that cannot load PC directly.
ctx.R13 += 4;
ctx.R4 = Read32(ctx.R13, 0x47004700u);
ctx.R13 += 4;
ctx.R0 = Read32(ctx.R13, 0xB510B510u);
ctx.R13 += 4;

uint jumpAddress = ctx.R0;
// Bit 0 of the target tells JumpCycles which instruction state the jump enters.
Cycles += JumpCycles(jumpAddress, (jumpAddress & 1u) != 0);
uint target = jumpAddress & ~1u;
// A target equal to the entry return address ends the method as a normal return.
if (target != returnAddress) {
    // The unsigned subtraction is true only for targets from 0x08018906 to 0x080189C7, a range
    // that covers every resume point used above; such a target throws JumpError, and any other
    // target goes through IndirectJump.
    if (target - 0x08018906u < 0xC2u) {
        throw Recomp.JumpError("HandleKangaskhanStorage2StoreMenu", 0x080189C6, jumpAddress);
    }
    Recomp.IndirectJump(ctx, jumpAddress);
}
}
}
}
