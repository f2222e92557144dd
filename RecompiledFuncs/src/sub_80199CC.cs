/*
 * Emulates one ARM Thumb routine on the shared RecompContext registers. It saves R4, R5 and the
 * link register on the emulated stack. It then reads a flag byte at offset 4 of the structure
 * whose pointer is stored at 0x203B210, and calls sub_8019EDC or sub_801A2A8 depending on that
 * flag. The helper's R0 result picks the next path: 1 calls sub_801AD34 and DrawTeamMoneyBox; 2
 * calls a flag-chosen helper and then SetKecleonBrosState(1); 3 and 4 fill item and value fields
 * of the same structure and set state 0x14 or 0x15; 0 and values above 4 do nothing more. Paths
 * not cut short by unwinding meet at one epilogue that restores R4 and R5 and returns through the
 * saved link value.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_80199CC(RecompContext ctx) {
                // Bit 0 is cleared so this value can be compared with the popped return target at
                // the end, which is also masked with ~1 before the comparison.
                uint ret = ctx.R14 & ~1U; // Cache the return address.
                // The entry cost is charged first, and pending scheduler events are serviced here;
                // no other place in this method calls Recomp.HandleEvents, however many cycles the
                // later steps add.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint CallTarget;
                // Pushes R4, R5 and R14 as one 12-byte frame: R4 at the lowest address and R14 at
                // offset 8. The epilogue depends on this layout, popping R4 and R5 first and then
                // the saved R14 as the return target. ctx.R13 is only updated after all three
                // writes.
                uint r13 = ctx.R13;
                r13 -= 12;
                Memory.Write32(r13, (uint) ctx.R4);
                Memory.Write32(r13 + 4, (uint) ctx.R5);
                Memory.Write32(r13 + 8, (uint) ctx.R14);
                // SequentialSaving for the three consecutive words is taken back from the cost
                // already charged.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13, 3);
                ctx.R13 = r13;
                // sub_80199CC
                ctx.R0 = 0x203B210;
                // R0 becomes the word stored at 0x203B210, used as a pointer; the byte at offset 4
                // of its target is the flag that picks the first helper.
                ctx.R0 = Loads.Word(ctx.R0, 0x28002800);
                ctx.R0 = Memory.Read8(ctx.R0 + 0x4, 0xD005D005);
                {
                    // Compares the flag with zero. Only Z is used by the branch below.
                    uint lhs2 = ctx.R0;
                    uint rhs2 = 0x0;
                    uint value2 = lhs2 - rhs2;
                    ctx.Z = value2 == 0;
                    ctx.C = lhs2 >= rhs2;
                    // V is set when the operands differ in sign and the result's sign differs from
                    // lhs, the signed-overflow rule for subtraction; with a zero operand it is
                    // always false.
                    ctx.V = (int)((lhs2 ^ rhs2) & (lhs2 ^ value2)) < 0;
                }
                // A zero flag skips to the sub_801A2A8 call below, and a nonzero flag calls
                // sub_8019EDC instead. Both get R0 = 1, and both continue at L_0x80199ea with
                // their result in R0.
                if (ctx.Z == true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint r0_4 = 0x1;
                    ctx.N = (int)r0_4 < 0;
                    ctx.Z = r0_4 == 0;
                    ctx.R0 = r0_4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 holds the return point with bit 0 set, the Thumb-state convention.
                    ctx.R14 = 0x80199df;
                    sub_8019EDC(ctx);
                    // If the callee left the emulator unwinding, execution continues here only
                    // when Recomp.TryResumeAt accepts this return point (the link value with bit 0
                    // cleared). Otherwise the method returns at once and skips its epilogue, so
                    // nothing is popped here.
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x80199de))
                            return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Jumps past the other helper call so that exactly one of the two first
                    // helpers runs.
                    goto L_0x80199ea;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint r0_5 = 0x1;
                ctx.N = (int)r0_5 < 0;
                ctx.Z = r0_5 == 0;
                ctx.R0 = r0_5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80199eb;
                sub_801A2A8(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x80199ea))
                        return;
            // Dispatches on the helper's result in R0. Example: R0 = 2 sets Z here and falls
            // through to the block after the large else. R0 = 3 or 4 reach the item paths, R0 = 1
            // reaches L_0x8019af4, and R0 = 0 or any value above 4 exits with no further calls.
            L_0x80199ea:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint lhs = ctx.R0 - 2;
                    ctx.Z = lhs == 0;
                }
                if (ctx.Z == true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Unsigned compare with 2. C set and Z clear means R0 > 2 (for instance 3,
                        // 4 or 0xFFFFFFFF), which falls out to the R0 - 3 test; 0 and 1 take the
                        // else branch.
                        uint lhs1 = ctx.R0;
                        uint rhs1 = 0x2;
                        ctx.Z = lhs1 == rhs1;
                        ctx.C = lhs1 >= rhs1;
                    }
                    if (ctx.C == true && ctx.Z == false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Only 0 or 1 can reach here. R0 = 1 sets Z and jumps to L_0x8019af4;
                            // R0 = 0 leaves Z clear and exits through L_0x8019b00.
                            uint lhs4 = ctx.R0;
                            uint rhs4 = 0x1;
                            uint value4 = lhs4 - rhs4;
                            ctx.N = (int)value4 < 0;
                            ctx.Z = value4 == 0;
                            ctx.C = lhs4 >= rhs4;
                            ctx.V = (int)((lhs4 ^ rhs4) & (lhs4 ^ value4)) < 0;
                        }
                        if (ctx.Z == false) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_0x8019af4;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0x8019b00;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Here R0 > 2. R0 = 3 falls through to the item block after this else;
                        // otherwise R0 = 4 goes to L_0x8019a6c, and every larger value exits.
                        uint lhs3 = ctx.R0 - 3;
                        ctx.Z = lhs3 == 0;
                    }
                    if (ctx.Z == true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint lhs0 = ctx.R0;
                            uint rhs0 = 0x4;
                            uint value0 = lhs0 - rhs0;
                            ctx.N = (int)value0 < 0;
                            ctx.Z = value0 == 0;
                            ctx.C = lhs0 >= rhs0;
                            ctx.V = (int)((lhs0 ^ rhs0) & (lhs0 ^ value0)) < 0;
                        }
                        if (ctx.Z == true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_0x8019a6c;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0x8019b00;
                    }
                    // Result 3 path. R4 is loaded with 0x203B210 once, and the Loads.Word(ctx.R4,
                    // ...) reads after sub_8019FB0 and sub_801A37C use it without resetting it, so
                    // they rely on those callees leaving R4 intact.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                    ctx.R4 = 0x203B210;
                    ctx.R0 = Loads.Word(ctx.R4, 0x28002800);
                    ctx.R0 = Memory.Read8(ctx.R0 + 0x4, 0xD00CD00C);
                    {
                        uint lhs5 = ctx.R0;
                        uint rhs5 = 0x0;
                        uint value5 = lhs5 - rhs5;
                        ctx.N = (int)value5 < 0;
                        ctx.Z = value5 == 0;
                        ctx.C = lhs5 >= rhs5;
                        ctx.V = (int)((lhs5 ^ rhs5) & (lhs5 ^ value5)) < 0;
                    }
                    // Tests the same flag at structure + 4 again. Zero calls sub_801A37C and fills
                    // offset 33; nonzero calls sub_8019FB0 and fills offset 32.
                    if (ctx.Z == true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8019a13;
                        sub_8019FB0(ctx);
                        if (Recomp.IsUnwinding)
                            if (!Recomp.TryResumeAt(0x8019a12))
                                return;
                        // The byte result of sub_8019FB0 is stored at pointer + 32. It is then
                        // read back through a fresh pointer load plus 0x20, the same address, as
                        // the R0 argument to GetKecleonShopItem.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 4, 1, 2);
                        ctx.R1 = Loads.Word(ctx.R4, 0x70087008);
                        ctx.R1 = ctx.R1 + 32;
                        Memory.Write8(ctx.R1, (byte) ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R4, 0x78007800);
                        uint r0_8 = ctx.R0;
                        uint rhs8 = 0x20;
                        uint value8 = r0_8 + rhs8;
                        ctx.N = (int)value8 < 0;
                        ctx.Z = value8 == 0;
                        // Add flags: C is the unsigned carry out, meaning the sum wrapped below
                        // r0_8. V is the signed overflow when both inputs share a sign that the
                        // result lacks.
                        ctx.C = value8 < r0_8;
                        ctx.V = (int)((r0_8 ^ value8) & (rhs8 ^ value8)) < 0;
                        ctx.R0 = value8;
                        ctx.R0 = Memory.Read8(ctx.R0, 0xFF1DFF1D);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8019a23;
                        GetKecleonShopItem(ctx);
                        if (Recomp.IsUnwinding)
                            if (!Recomp.TryResumeAt(0x8019a22))
                                return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Skips the flag-zero call; both branches meet at L_0x8019a3c with the
                        // lookup result in R0.
                        goto L_0x8019a3c;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8019a2d;
                    sub_801A37C(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x8019a2c))
                            return;
                    // Same steps as the nonzero branch, but with offset 33 (0x21) and
                    // GetKecleonWareItem.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 4, 1, 2);
                    ctx.R1 = Loads.Word(ctx.R4, 0x70087008);
                    ctx.R1 = ctx.R1 + 33;
                    Memory.Write8(ctx.R1, (byte) ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R4, 0x78007800);
                    uint r0_14 = ctx.R0;
                    uint rhs14 = 0x21;
                    uint value14 = r0_14 + rhs14;
                    ctx.N = (int)value14 < 0;
                    ctx.Z = value14 == 0;
                    ctx.C = value14 < r0_14;
                    ctx.V = (int)((r0_14 ^ value14) & (rhs14 ^ value14)) < 0;
                    ctx.R0 = value14;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xF82AF82A);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8019a3d;
                    GetKecleonWareItem(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x8019a3c))
                            return;
                L_0x8019a3c:
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                    // The R0 returned by either lookup is kept in R5 and used as a pointer to at
                    // least two bytes. Byte 0 goes to ItemIdToItem as R1, with R0 = structure +
                    // 0x1C and R2 = 0.
                    ctx.R5 = ctx.R0;
                    ctx.R4 = 0x203B210;
                    ctx.R0 = Loads.Word(ctx.R4, 0x78297829);
                    uint r0_20 = ctx.R0;
                    uint rhs20 = 0x1c;
                    uint value20 = r0_20 + rhs20;
                    // Only C and V are written for this add; N and Z come from the R2 = 0 move
                    // just below, which leaves Z true.
                    ctx.C = value20 < r0_20;
                    ctx.V = (int)((r0_20 ^ value20) & (rhs20 ^ value20)) < 0;
                    ctx.R0 = value20;
                    ctx.R1 = Memory.Read8(ctx.R5, 0xF077F077);
                    uint r2_4 = 0x0;
                    ctx.N = (int)r2_4 < 0;
                    ctx.Z = r2_4 == 0;
                    ctx.R2 = r2_4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8019a4d;
                    ItemIdToItem(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x8019a4c))
                            return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 1, 3, 1);
                    // Byte 1 of the R5 record is copied to structure + 29, one past the 0x1C (28)
                    // base just passed to ItemIdToItem. GetActualBuyPrice then receives structure
                    // + 0x1C again in R0.
                    ctx.R1 = Loads.Word(ctx.R4, 0x77487748);
                    ctx.R0 = Memory.Read8(ctx.R5 + 0x1, 0x68206820);
                    Memory.Write8(ctx.R1 + 29, (byte) ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R4, 0xF077F077);
                    uint r0_28 = ctx.R0;
                    uint rhs28 = 0x1c;
                    uint value28 = r0_28 + rhs28;
                    ctx.N = (int)value28 < 0;
                    ctx.Z = value28 == 0;
                    ctx.C = value28 < r0_28;
                    ctx.V = (int)((r0_28 ^ value28) & (rhs28 ^ value28)) < 0;
                    ctx.R0 = value28;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8019a5b;
                    GetActualBuyPrice(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x8019a5a))
                            return;
                    // The value returned by GetActualBuyPrice is stored as a 32-bit word at
                    // structure + 16. SetKecleonBrosState is then called with 0x14 (20).
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    ctx.R1 = Loads.Word(ctx.R4, 0x20142014);
                    Memory.Write32(ctx.R1 + 16, (uint) ctx.R0);
                    uint r0_32 = 0x14;
                    ctx.N = (int)r0_32 < 0;
                    ctx.Z = r0_32 == 0;
                    ctx.R0 = r0_32;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8019a65;
                    SetKecleonBrosState(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x8019a64))
                            return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x8019b00;
                // Result 4 path. It follows the same steps as result 3: flag test, offset 32 or 33
                // fill, lookup, ItemIdToItem, the byte at +29 and the word at +16. It passes 0x15
                // (21) to SetKecleonBrosState at the end.
                L_0x8019a6c:
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                    ctx.R4 = 0x203B210;
                    ctx.R0 = Loads.Word(ctx.R4, 0x28002800);
                    ctx.R0 = Memory.Read8(ctx.R0 + 0x4, 0xD00CD00C);
                    {
                        uint lhs7 = ctx.R0;
                        uint rhs7 = 0x0;
                        uint value7 = lhs7 - rhs7;
                        ctx.N = (int)value7 < 0;
                        ctx.Z = value7 == 0;
                        ctx.C = lhs7 >= rhs7;
                        ctx.V = (int)((lhs7 ^ rhs7) & (lhs7 ^ value7)) < 0;
                    }
                    if (ctx.Z == true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8019a7b;
                        sub_8019FB0(ctx);
                        if (Recomp.IsUnwinding)
                            if (!Recomp.TryResumeAt(0x8019a7a))
                                return;
                        // Nonzero-flag branch of result 4: byte result stored at pointer + 32 and
                        // read back as the GetKecleonShopItem argument.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 4, 1, 2);
                        ctx.R1 = Loads.Word(ctx.R4, 0x70087008);
                        ctx.R1 = ctx.R1 + 32;
                        Memory.Write8(ctx.R1, (byte) ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R4, 0x78007800);
                        uint r0_55 = ctx.R0;
                        uint rhs55 = 0x20;
                        uint value55 = r0_55 + rhs55;
                        ctx.N = (int)value55 < 0;
                        ctx.Z = value55 == 0;
                        ctx.C = value55 < r0_55;
                        ctx.V = (int)((r0_55 ^ value55) & (rhs55 ^ value55)) < 0;
                        ctx.R0 = value55;
                        ctx.R0 = Memory.Read8(ctx.R0, 0xFEE9FEE9);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8019a8b;
                        GetKecleonShopItem(ctx);
                        if (Recomp.IsUnwinding)
                            if (!Recomp.TryResumeAt(0x8019a8a))
                                return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0x8019aa4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8019a95;
                    sub_801A37C(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x8019a94))
                            return;
                    // Flag-zero branch of result 4: the byte goes to pointer + 33 and is read back
                    // for GetKecleonWareItem.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 4, 1, 2);
                    ctx.R1 = Loads.Word(ctx.R4, 0x70087008);
                    ctx.R1 = ctx.R1 + 33;
                    Memory.Write8(ctx.R1, (byte) ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R4, 0x78007800);
                    uint r0_61 = ctx.R0;
                    uint rhs61 = 0x21;
                    uint value61 = r0_61 + rhs61;
                    ctx.N = (int)value61 < 0;
                    ctx.Z = value61 == 0;
                    ctx.C = value61 < r0_61;
                    ctx.V = (int)((r0_61 ^ value61) & (rhs61 ^ value61)) < 0;
                    ctx.R0 = value61;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xFFF6FFF6);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8019aa5;
                    GetKecleonWareItem(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x8019aa4))
                            return;
                L_0x8019aa4:
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                    // Same record handling as L_0x8019a3c: R5 keeps the lookup pointer, and its
                    // byte 0 is passed to ItemIdToItem with R0 = structure + 0x1C and R2 = 0.
                    ctx.R5 = ctx.R0;
                    ctx.R4 = 0x203B210;
                    ctx.R0 = Loads.Word(ctx.R4, 0x78297829);
                    uint r0_70 = ctx.R0;
                    uint rhs70 = 0x1c;
                    uint value70 = r0_70 + rhs70;
                    ctx.C = value70 < r0_70;
                    ctx.V = (int)((r0_70 ^ value70) & (rhs70 ^ value70)) < 0;
                    ctx.R0 = value70;
                    ctx.R1 = Memory.Read8(ctx.R5, 0xF076F076);
                    uint r2_10 = 0x0;
                    ctx.N = (int)r2_10 < 0;
                    ctx.Z = r2_10 == 0;
                    ctx.R2 = r2_10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8019ab5;
                    ItemIdToItem(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x8019ab4))
                            return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 1, 3, 1);
                    ctx.R1 = Loads.Word(ctx.R4, 0x77487748);
                    ctx.R0 = Memory.Read8(ctx.R5 + 0x1, 0x68206820);
                    Memory.Write8(ctx.R1 + 29, (byte) ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R4, 0xF077F077);
                    uint r0_78 = ctx.R0;
                    uint rhs78 = 0x1c;
                    uint value78 = r0_78 + rhs78;
                    ctx.N = (int)value78 < 0;
                    ctx.Z = value78 == 0;
                    ctx.C = value78 < r0_78;
                    ctx.V = (int)((r0_78 ^ value78) & (rhs78 ^ value78)) < 0;
                    ctx.R0 = value78;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8019ac3;
                    GetActualBuyPrice(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x8019ac2))
                            return;
                    // Stores the returned word at structure + 16 as in result 3. The state passed
                    // here is 0x15 (21) instead of 0x14.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    ctx.R1 = Loads.Word(ctx.R4, 0x20152015);
                    Memory.Write32(ctx.R1 + 16, (uint) ctx.R0);
                    uint r0_82 = 0x15;
                    ctx.N = (int)r0_82 < 0;
                    ctx.Z = r0_82 == 0;
                    ctx.R0 = r0_82;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8019acd;
                    SetKecleonBrosState(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x8019acc))
                            return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x8019b00;
                }
                // Result 2 path. Rereads the flag at structure + 4; zero calls sub_801A3DC and
                // nonzero calls sub_801A010, and both then reach L_0x8019aec.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 0x203B210;
                ctx.R0 = Loads.Word(ctx.R0, 0x28002800);
                ctx.R0 = Memory.Read8(ctx.R0 + 0x4, 0xD004D004);
                {
                    uint lhs9 = ctx.R0;
                    uint rhs9 = 0x0;
                    uint value9 = lhs9 - rhs9;
                    ctx.N = (int)value9 < 0;
                    ctx.Z = value9 == 0;
                    ctx.C = lhs9 >= rhs9;
                    ctx.V = (int)((lhs9 ^ rhs9) & (lhs9 ^ value9)) < 0;
                }
                if (ctx.Z == true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8019ae3;
                    sub_801A010(ctx);
                    if (Recomp.IsUnwinding)
                        if (!Recomp.TryResumeAt(0x8019ae2))
                            return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x8019aec;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8019aed;
                sub_801A3DC(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x8019aec))
                        return;
            // Shared tail of result 2: SetKecleonBrosState with R0 = 1, then the epilogue.
            L_0x8019aec:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint r0_84 = 0x1;
                ctx.N = (int)r0_84 < 0;
                ctx.Z = r0_84 == 0;
                ctx.R0 = r0_84;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8019af3;
                SetKecleonBrosState(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x8019af2))
                        return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x8019b00;
            // Result 1 path: sub_801AD34 with R0 = 0, then DrawTeamMoneyBox with R0 = 1, falling
            // straight into the epilogue.
            L_0x8019af4:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint r0_85 = 0x0;
                ctx.N = (int)r0_85 < 0;
                ctx.Z = r0_85 == 0;
                ctx.R0 = r0_85;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8019afb;
                sub_801AD34(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x8019afa))
                        return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint r0_86 = 0x1;
                ctx.N = (int)r0_86 < 0;
                ctx.Z = r0_86 == 0;
                ctx.R0 = r0_86;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8019b01;
                DrawTeamMoneyBox(ctx);
                if (Recomp.IsUnwinding)
                    if (!Recomp.TryResumeAt(0x8019b00))
                        return;
            // Common epilogue. Example with R13 = S as left by the prologue: R4 is read from S and
            // R5 from S + 4, R13 becomes S + 8, the saved R14 is read from S + 8, and R13 ends at
            // S + 12, its value on entry. This holds only if the callees return with R13 back at
            // S.
            L_0x8019b00:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint r13_2 = ctx.R13;
                uint r13_3 = r13_2;
                ctx.R4 = Memory.Read32(r13_3, 0x47004700);
                ctx.R5 = Memory.Read32(r13_3 + 4, 0x47004700);
                // The SequentialSaving credit is for the two consecutive words just read.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_3, 2);
                ctx.R13 = r13_2 + 8;
                uint r13_4 = ctx.R13;
                uint r13_5 = r13_4;
                // The saved link value is popped into R0, so R0 no longer holds the last callee's
                // result when this method returns.
                ctx.R0 = Memory.Read32(r13_5, 0x0);
                ctx.R13 = r13_4 + 4;
                CallTarget = ctx.R0;
                // Charges the branch cost using the target and whether its bit 0 is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(CallTarget, (CallTarget & 1) == 1);
                // When the popped target, ignoring bit 0, equals the cached ret, the method simply
                // returns to its C# caller. A different target inside this routine's own range,
                // 0x80199CE to 0x8019B05, raises Recomp.JumpError; any other target is handed to
                // Recomp.IndirectJump.
                if ((CallTarget & ~1) != ret) {
                    if((CallTarget & ~1) >= 0x80199ce && (CallTarget & ~1) <= 0x8019b05)
                        throw Recomp.JumpError("sub_80199CC", 0x8019b04, CallTarget);
                    Recomp.IndirectJump(ctx, CallTarget);
                }
            }
        }
    }
}
