/*
 * Emulates one Thumb routine on the registers held in RecompContext, adding bus and fetch costs to
 * the shared Cycles counter and handling scheduled events once Cycles reaches NextEvent. It takes
 * four arguments in r0 to r3 and returns in r0 either -1, when any of its early checks fails, or
 * whatever sub_800E308 leaves in r0. On the way it resolves a move four times through
 * GetApparentWeather and GetEffectiveMoveId and hands the result to several helpers. It also fills
 * a 24-byte local record on the emulated stack, which goes to sub_800E308 together with a packed
 * pair of scaled values. Registers r4 to r9 are saved on entry and restored on exit.
 */
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// On a normal return, R4 to R9 and R13 hold their entry values and R0 holds the result. R1
        /// holds the popped return address, and R2 and R3 are left changed.
        /// </summary>
        public static void sub_8056564(LibRecomp.RecompContext ctx) {
            // Entry link register with the Thumb bit cleared. The epilogue compares the popped
            // return address against it to choose between a plain return and an indirect jump.
            uint var_r14_aligned = ctx.R14 & 0xFFFFFFFE;
            Cycles += 5 + ROMFetch(9, 4, 5, 2, 3);
            // Events that are already due are handled before any register or stack slot is
            // changed.
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
            // Pushes r4-r7 and lr as 20 bytes, with r4 at the lowest address, which is the order
            // the epilogue pops them in.
            ctx.R13 = ctx.R13 - 0x00000014;
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R6);
            Write32(ctx.R13 + 12, ctx.R7);
            Write32(ctx.R13 + 16, ctx.R14);
            // The five stores are sequential, so SequentialSaving gives back part of their cost.
            Cycles -= SequentialSaving(ctx.R13, 5);
            // mov r7,r9 (size 2)
            ctx.R7 = ctx.R9;
            // mov r6,r8 (size 2)
            ctx.R6 = ctx.R8;
            // r8 and r9 are copied through r6/r7 first because Thumb push only takes low
            // registers. They sit just below the first group and are popped first.
            ctx.R13 = ctx.R13 - 0x00000008;
            Write32(ctx.R13, ctx.R6);
            Write32(ctx.R13 + 4, ctx.R7);
            Cycles -= SequentialSaving(ctx.R13, 2);
            // Reserves 0x18 bytes of locals: halfwords at 0, 2, 4 and 6 and words at 8, 0xC, 0x10
            // and 0x14. Only the path that reaches sub_800E308 fills all of them.
            ctx.R13 = ctx.R13 - 0x00000018;
            // The arguments move into callee-saved registers so they survive the many calls below:
            // r6 = first, r5 = second, r7 = third, r4 = fourth.
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R7 = ctx.R2;
            ctx.R4 = ctx.R3;
            // ldr r0,[r0,#0x70] (size 2)
            ctx.R0 = Word(ctx.R6 + 0x00000070, 1212237889u);
            // r8 keeps the word at first argument + 0x70 as a base address. Its fields at +4 and
            // +0x46 are read later.
            ctx.R8 = ctx.R0;
            ctx.R0 = 0x0203B418;
            // Loads a pointer from the fixed address; the byte at offset 0x1820A from it becomes
            // r9.
            ctx.R0 = Word(ctx.R0, 406853696u);
            ctx.R1 = 0x0001820A;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Read8(ctx.R0, 671098880u);
            ctx.R9 = ctx.R0;
            // cmp _ (size 2)
            ctx.Z = (ctx.R0) == 0;
            ctx.C = (ctx.R0) >= (0);
            ctx.V = ((int)((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0);
            bool failed = false;
            // Only a zero byte lets the routine go on; any nonzero value leads straight to the -1
            // result. This also means r9 is known to be zero on every later path.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                failed = true;
            }
            if (!failed) {
                Cycles += 1 + ROMFetch(2, 0, 2, 0, 1);
                // mov r2,r8 (size 2)
                ctx.R2 = ctx.R8;
                // movs r1,#0x4 (size 2)
                ctx.R1 = 0x00000004;
                ctx.N = ((int)(ctx.R1) < 0);
                ctx.Z = (ctx.R1) == 0;
                // Signed halfword at r8+4 is the argument for GetBodySize. The same field is read
                // again later into r5 and copied to the record at sp+2.
                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 4204526235u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Each call sets R14 to the resume address with bit 0 set for Thumb state before
                // the callee runs.
                ctx.R14 = 0x08056596 | 1u;
                GetBodySize(ctx);
                // If an unwind is in progress and it cannot resume here, the method returns at
                // once, skipping the epilogue. The pushed registers are then left on the emulated
                // stack.
                if (IsUnwinding && !TryResumeAt(0x08056596)) {
                    return;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // Keeps only the low byte, unsigned; for example 0x104 becomes 4.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                // cmp r0,#0x3 (size 2)
                ctx.Z = (ctx.R0) == 3;
                ctx.C = (ctx.R0) >= (3);
                // Unsigned lower-or-same test. A size of 0 to 3 ends with -1, while 4 or more
                // continues.
                if (!ctx.C || ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    failed = true;
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // Tests the fourth argument without changing R4. Only the value 1 ends with
                    // -1; 0 gives 0xFFFFFFFF and continues.
                    uint remaining = ctx.R4 - 1;
                    ctx.Z = remaining == 0;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        failed = true;
                    }
                }
            }
            if (!failed) {
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                // ldrh r4,[r7,#0x2] (size 2)
                ctx.R4 = Halfword(ctx.R7 + 0x00000002, 4029149223u);
                // An add of zero copies the first argument into r0 as the argument for
                // GetApparentWeather. With this add, C and V always come out clear.
                uint battler = ctx.R6;
                uint battlerSum = battler + 0;
                ctx.N = ((int)(battlerSum) < 0);
                ctx.Z = (battlerSum) == 0;
                ctx.C = (battlerSum) < (battler);
                ctx.V = ((int)((battler ^ battlerSum) & (0 ^ battlerSum)) < 0);
                ctx.R0 = battlerSum;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080565AC | 1u;
                GetApparentWeather(ctx);
                if (IsUnwinding && !TryResumeAt(0x080565AC)) {
                    return;
                }
                Cycles += ROMFetch(7, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                // The weather result is cut to its low byte and passed in r1. The move goes in r0
                // and the constant 1 in r2, making three arguments to GetEffectiveMoveId.
                ctx.R1 = ctx.R1 << 24;
                ctx.R1 = ctx.R1 >> 24;
                uint move = ctx.R4;
                uint moveSum = move + 0;
                ctx.C = (moveSum) < (move);
                ctx.V = ((int)((move ^ moveSum) & (0 ^ moveSum)) < 0);
                ctx.R0 = moveSum;
                ctx.R2 = 0x00000001;
                ctx.N = ((int)(ctx.R2) < 0);
                ctx.Z = (ctx.R2) == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080565BA | 1u;
                GetEffectiveMoveId(ctx);
                if (IsUnwinding && !TryResumeAt(0x080565BA)) {
                    return;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 16;
                // The effective move id is zero-extended to 16 bits and passed alone to
                // sub_800ECB8.
                uint moveId = ctx.R0 >> 16;
                ctx.N = ((int)(moveId) < 0);
                ctx.Z = (moveId) == 0;
                ctx.C = (ctx.R0 & 0x00008000) != 0;
                ctx.R0 = moveId;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080565C2 | 1u;
                sub_800ECB8(ctx);
                if (IsUnwinding && !TryResumeAt(0x080565C2)) {
                    return;
                }
                Cycles += 3 + ROMFetch(14, 0, 3, 0, 3);
                ctx.R2 = 0x00000006;
                // ldsh r4,[r0,r2] (size 2)
                ctx.R4 = SignedHalfword(ctx.R0 + ctx.R2, 1583898216u);
                ctx.R1 = 0x00000000;
                // ldsh r0,[r5,r1] (size 2)
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 403249161u);
                // lsls r1,r0,#0x1 (size 2)
                ctx.R1 = ctx.R0 << 1;
                // adds r1,r1,r0 (size 2)
                ctx.R1 = ctx.R1 + ctx.R0;
                // lsls r1,r1,#0xB (size 2)
                ctx.R1 = ctx.R1 << 11;
                ctx.R0 = 0x00000002;
                // ldsh r2,[r5,r0] (size 2)
                ctx.R2 = SignedHalfword(ctx.R5 + ctx.R0, 411048064u);
                // lsls r0,r2,#0x1 (size 2)
                ctx.R0 = ctx.R2 << 1;
                // adds r0,r0,r2 (size 2)
                ctx.R0 = ctx.R0 + ctx.R2;
                // lsls r0,r0,#0xB (size 2)
                ctx.R0 = ctx.R0 << 11;
                // movs r2,#0x80 (size 2)
                ctx.R2 = 0x00000080;
                // lsls r2,r2,#0x5 (size 2)
                ctx.R2 = ctx.R2 << 5;
                // adds r3,r0,r2 (size 2)
                ctx.R3 = ctx.R0 + ctx.R2;
                // movs r2,#0xC0 (size 2)
                ctx.R2 = 0x000000C0;
                // lsls r2,r2,#0x4 (size 2)
                ctx.R2 = ctx.R2 << 4;
                // adds r0,r1,r2 (size 2)
                ctx.R0 = ctx.R1 + ctx.R2;
                // cmp _ (size 2)
                ctx.N = ((int)(ctx.R0 - 0) < 0);
                // V works out to false for a compare with zero, so the branch tests only the sign.
                ctx.V = ((int)((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0);
                // Negative values get 0xFF added so the later division by 256 rounds toward zero
                // instead of down.
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 0x000000FF;
                }
                Cycles += 2 + ROMFetch(6, 2, 2, 1, 1);
                // lsls r0,r0,#0x8 (size 2)
                ctx.R0 = ctx.R0 << 8;
                // lsrs r0,r0,#0x10 (size 2)
                ctx.R0 = ctx.R0 >> 16;
                ctx.R1 = 0xFFFF0000;
                // ldr r2,[r13,#0x14] (size 2)
                ctx.R2 = Word(ctx.R13 + 0x00000014, 1124221698u);
                // and r2,r1 (size 2)
                ctx.R2 = ctx.R2 & ctx.R1;
                // orrs r2,r0 (size 2)
                ctx.R2 = ctx.R2 | ctx.R0;
                // str r2,[r13,#0x14] (size 2)
                Write32(ctx.R13 + 0x00000014, ctx.R2);
                // movs r0,r3 (size 2)
                ctx.R0 = ctx.R3;
                // cmp _ (size 2)
                ctx.N = ((int)(ctx.R0 - 0) < 0);
                ctx.V = ((int)((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0);
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // Same rounding fix for y * 6144 + 4096 before it is divided by 256.
                    ctx.R0 = ctx.R0 + 0x000000FF;
                }
                Cycles += 1 + ROMFetch(6, 2, 2, 0, 1);
                // lsls r0,r0,#0x8 (size 2)
                ctx.R0 = ctx.R0 << 8;
                // lsrs r0,r0,#0x10 (size 2)
                ctx.R0 = ctx.R0 >> 16;
                // lsls r0,r0,#0x10 (size 2)
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = 0x0000FFFF;
                // and r2,r1 (size 2)
                ctx.R2 = ctx.R2 & ctx.R1;
                // orrs r2,r0 (size 2)
                ctx.R2 = ctx.R2 | ctx.R0;
                // str r2,[r13,#0x14] (size 2)
                Write32(ctx.R13 + 0x00000014, ctx.R2);
                ctx.Z = (ctx.R4) == 0;
                // A zero halfword at sub_800ECB8's result + 6 ends the routine with -1.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    failed = true;
                }
                else {
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    // ldrh r4,[r7,#0x2] (size 2)
                    ctx.R4 = Halfword(ctx.R7 + 0x00000002, 4029149223u);
                    uint battler2 = ctx.R6;
                    uint battlerSum2 = battler2 + 0;
                    ctx.N = ((int)(battlerSum2) < 0);
                    ctx.Z = (battlerSum2) == 0;
                    ctx.C = (battlerSum2) < (battler2);
                    ctx.V = ((int)((battler2 ^ battlerSum2) & (0 ^ battlerSum2)) < 0);
                    ctx.R0 = battlerSum2;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805661C | 1u;
                    GetApparentWeather(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0805661C)) {
                        return;
                    }
                    Cycles += ROMFetch(7, 0, 0, 0, 0);
                    ctx.R1 = ctx.R0;
                    ctx.R1 = ctx.R1 << 24;
                    ctx.R1 = ctx.R1 >> 24;
                    uint move2 = ctx.R4;
                    uint moveSum2 = move2 + 0;
                    ctx.C = (moveSum2) < (move2);
                    ctx.V = ((int)((move2 ^ moveSum2) & (0 ^ moveSum2)) < 0);
                    ctx.R0 = moveSum2;
                    ctx.R2 = 0x00000001;
                    ctx.N = ((int)(ctx.R2) < 0);
                    ctx.Z = (ctx.R2) == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805662A | 1u;
                    GetEffectiveMoveId(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0805662A)) {
                        return;
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    uint moveId2 = ctx.R0 >> 16;
                    ctx.N = ((int)(moveId2) < 0);
                    ctx.Z = (moveId2) == 0;
                    ctx.C = (ctx.R0 & 0x00008000) != 0;
                    ctx.R0 = moveId2;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08056632 | 1u;
                    // sub_800EF10 gets the 16-bit effective move id. No instruction touches r0
                    // after it, so sub_800EF64 receives whatever sub_800EF10 returned.
                    sub_800EF10(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08056632)) {
                        return;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08056636 | 1u;
                    sub_800EF64(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08056636)) {
                        return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // movs r0,#0x5E (size 2)
                    ctx.R0 = 0x0000005E;
                    ctx.N = ((int)(ctx.R0) < 0);
                    ctx.Z = (ctx.R0) == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805663C | 1u;
                    // DungeonRunFrameActions is called with the constant 0x5E in r0.
                    DungeonRunFrameActions(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0805663C)) {
                        return;
                    }
                    Cycles += 2 + ROMFetch(4, 0, 1, 1, 1);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = 0x00000004;
                    // r5 gets the signed halfword at r8+4 again, read fresh after the calls above.
                    ctx.R5 = SignedHalfword(ctx.R0 + ctx.R1, 472914992u);
                    // ldrh r4,[r7,#0x2] (size 2)
                    ctx.R4 = Halfword(ctx.R7 + 0x00000002, 4029149223u);
                    uint battler3 = ctx.R6;
                    uint battlerSum3 = battler3 + 0;
                    ctx.N = ((int)(battlerSum3) < 0);
                    ctx.Z = (battlerSum3) == 0;
                    ctx.C = (battlerSum3) < (battler3);
                    ctx.V = ((int)((battler3 ^ battlerSum3) & (0 ^ battlerSum3)) < 0);
                    ctx.R0 = battlerSum3;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805664A | 1u;
                    GetApparentWeather(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0805664A)) {
                        return;
                    }
                    Cycles += ROMFetch(7, 0, 0, 0, 0);
                    ctx.R1 = ctx.R0;
                    ctx.R1 = ctx.R1 << 24;
                    ctx.R1 = ctx.R1 >> 24;
                    uint move3 = ctx.R4;
                    uint moveSum3 = move3 + 0;
                    ctx.C = (moveSum3) < (move3);
                    ctx.V = ((int)((move3 ^ moveSum3) & (0 ^ moveSum3)) < 0);
                    ctx.R0 = moveSum3;
                    ctx.R2 = 0x00000001;
                    ctx.N = ((int)(ctx.R2) < 0);
                    ctx.Z = (ctx.R2) == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08056658 | 1u;
                    GetEffectiveMoveId(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08056658)) {
                        return;
                    }
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = ctx.R0;
                    ctx.R1 = ctx.R1 << 16;
                    // sub_800E710 receives that halfword in r0 and the 16-bit effective move id in
                    // r1.
                    ctx.R1 = ctx.R1 >> 16;
                    uint position = ctx.R5;
                    uint positionSum = position + 0;
                    ctx.N = ((int)(positionSum) < 0);
                    ctx.Z = (positionSum) == 0;
                    ctx.C = (positionSum) < (position);
                    ctx.V = ((int)((position ^ positionSum) & (0 ^ positionSum)) < 0);
                    ctx.R0 = positionSum;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08056664 | 1u;
                    sub_800E710(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08056664)) {
                        return;
                    }
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    // mov r2,r0 (size 2)
                    ctx.R2 = ctx.R0;
                    // movs r0,#0x1 (size 2)
                    ctx.R0 = 0x00000001;
                    // negs r0,r0 (size 2)
                    ctx.R0 = 0 - ctx.R0;
                    // r0 is 0xFFFFFFFF here, so this tests whether sub_800E710 returned -1.
                    ctx.Z = (ctx.R2 - ctx.R0) == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // mov r2,r9 (size 2)
                        ctx.R2 = ctx.R9;
                        // str r2,[r13,#0x8] (size 2)
                        Write32(ctx.R13 + 0x00000008, ctx.R2);
                    }
                    else {
                        Cycles += ROMFetch(7, 0, 0, 0, 0);
                        // For any other result, sub_800569C receives the address of the word at
                        // sp+8 in r0 and first argument + 0x28 in r1. It also gets the low byte of
                        // the result in r2, so 0x1FF is passed as 0xFF.
                        ctx.R0 = ctx.R13 + 0x00000008;
                        // mov r1,r6 (size 2)
                        ctx.R1 = ctx.R6;
                        // adds r1,#0x28 (size 2)
                        uint offsetBase = ctx.R1;
                        uint offsetSum = offsetBase + 0x00000028;
                        ctx.V = ((int)((offsetBase ^ offsetSum) & (0x00000028 ^ offsetSum)) < 0);
                        ctx.R1 = offsetSum;
                        ctx.R2 = ctx.R2 << 24;
                        uint effectId = ctx.R2 >> 24;
                        ctx.N = ((int)(effectId) < 0);
                        ctx.Z = (effectId) == 0;
                        ctx.C = (ctx.R2 & 0x00800000) != 0;
                        ctx.R2 = effectId;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0805667C | 1u;
                        sub_800569C(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0805667C)) {
                            return;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    // ldrh r4,[r7,#0x2] (size 2)
                    ctx.R4 = Halfword(ctx.R7 + 0x00000002, 4029149223u);
                    uint battler4 = ctx.R6;
                    uint battlerSum4 = battler4 + 0;
                    ctx.N = ((int)(battlerSum4) < 0);
                    ctx.Z = (battlerSum4) == 0;
                    ctx.C = (battlerSum4) < (battler4);
                    ctx.V = ((int)((battler4 ^ battlerSum4) & (0 ^ battlerSum4)) < 0);
                    ctx.R0 = battlerSum4;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805669C | 1u;
                    GetApparentWeather(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0805669C)) {
                        return;
                    }
                    Cycles += ROMFetch(7, 0, 0, 0, 0);
                    ctx.R1 = ctx.R0;
                    ctx.R1 = ctx.R1 << 24;
                    ctx.R1 = ctx.R1 >> 24;
                    uint move4 = ctx.R4;
                    uint moveSum4 = move4 + 0;
                    ctx.C = (moveSum4) < (move4);
                    ctx.V = ((int)((move4 ^ moveSum4) & (0 ^ moveSum4)) < 0);
                    ctx.R0 = moveSum4;
                    ctx.R2 = 0x00000001;
                    ctx.N = ((int)(ctx.R2) < 0);
                    ctx.Z = (ctx.R2) == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080566AA | 1u;
                    GetEffectiveMoveId(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080566AA)) {
                        return;
                    }
                    Cycles += 2 + ROMFetch(2, 1, 2, 2, 1);
                    // mov r1,r13 (size 2)
                    ctx.R1 = ctx.R13;
                    // strh r0,[r1,#0x0] (size 2)
                    Write16(ctx.R1, (ushort)(ctx.R0));
                    // mov r2,r8 (size 2)
                    ctx.R2 = ctx.R8;
                    // ldrh r0,[r2,#0x4] (size 2)
                    ctx.R0 = Halfword(ctx.R2 + 0x00000004, 1760585968u);
                    // strh r0,[r1,#0x2] (size 2)
                    Write16(ctx.R1 + 0x00000002, (ushort)(ctx.R0));
                    // ldr r0,[r6,#0xC] (size 2)
                    ctx.R0 = Word(ctx.R6 + 0x0000000C, 3657488896u);
                    // cmp r0,#0x0 (size 2)
                    ctx.N = ((int)(ctx.R0 - 0) < 0);
                    ctx.V = ((int)((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0);
                    if (ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // Word at first argument + 0xC is divided by 256, rounding toward zero.
                        // For example, -384 becomes -129 after adding 0xFF, and the arithmetic
                        // shift then gives -1.
                        ctx.R0 = ctx.R0 + 0x000000FF;
                    }
                    Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
                    // asrs r0,r0,#0x8 (size 2)
                    ctx.R0 = (uint)((int)ctx.R0 >> 8);
                    // strh r0,[r1,#0x4] (size 2)
                    Write16(ctx.R1 + 0x00000004, (ushort)(ctx.R0));
                    // mov r1,r13 (size 2)
                    ctx.R1 = ctx.R13;
                    // ldr r0,[r6,#0x10] (size 2)
                    ctx.R0 = Word(ctx.R6 + 0x00000010, 3657488896u);
                    // cmp r0,#0x0 (size 2)
                    ctx.N = ((int)(ctx.R0 - 0) < 0);
                    ctx.V = ((int)((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0);
                    if (ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // Same rounded division for the word at first argument + 0x10, stored at
                        // sp+6.
                        ctx.R0 = ctx.R0 + 0x000000FF;
                    }
                    Cycles += 1 + ROMFetch(5, 2, 3, 1, 1);
                    // asrs r0,r0,#0x8 (size 2)
                    ctx.R0 = (uint)((int)ctx.R0 >> 8);
                    // strh r0,[r1,#0x6] (size 2)
                    Write16(ctx.R1 + 0x00000006, (ushort)(ctx.R0));
                    ctx.R0 = ctx.R8;
                    // adds r0,#0x46 (size 2)
                    uint entity = ctx.R0;
                    uint entityField = entity + 0x00000046;
                    ctx.C = (entityField) < (entity);
                    ctx.V = ((int)((entity ^ entityField) & (0x00000046 ^ entityField)) < 0);
                    ctx.R0 = entityField;
                    // ldrb r0,[r0,#0x0] (size 2)
                    ctx.R0 = Read8(ctx.R0, 536879104u);
                    // str r0,[r13,#0xC] (size 2)
                    Write32(ctx.R13 + 0x0000000C, ctx.R0);
                    // movs r0,#0x0 (size 2)
                    ctx.R0 = 0x00000000;
                    ctx.N = ((int)(ctx.R0) < 0);
                    ctx.Z = (ctx.R0) == 0;
                    // str r0,[r13,#0x10] (size 2)
                    Write32(ctx.R13 + 0x00000010, ctx.R0);
                    // sub_800E308 receives the start of the local record in r0 and the address of
                    // the packed pair in r1.
                    ctx.R1 = ctx.R13 + 0x00000014;
                    // mov r0,r13 (size 2)
                    ctx.R0 = ctx.R13;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080566E2 | 1u;
                    sub_800E308(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080566E2)) {
                        return;
                    }
                    // r0 from sub_800E308 is left untouched and becomes this routine's result.
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            if (failed) {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // movs r0,#0x1 (size 2)
                ctx.R0 = 0x00000001;
                // negs r0,r0 (size 2)
                uint one = ctx.R0;
                // Builds -1 as 0 - 1 = 0xFFFFFFFF, the result for every failed check.
                uint negated = 0 - one;
                ctx.N = ((int)(negated) < 0);
                ctx.Z = (negated) == 0;
                ctx.C = (0) >= (one);
                ctx.V = ((int)((0 ^ one) & (0 ^ negated)) < 0);
                ctx.R0 = negated;
            }
            Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
            // add r13,#0x18 (size 2)
            ctx.R13 = ctx.R13 + 0x00000018;
            uint highPopBase = ctx.R13;
            ctx.R3 = Read32(highPopBase, 1184974497u);
            ctx.R4 = Read32(highPopBase + 4, 1184974497u);
            Cycles -= SequentialSaving(highPopBase, 2);
            ctx.R13 = highPopBase + 8;
            // r8 and r9 come back through r3 and r4, so r3 ends up holding the restored r8.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint lowPopBase = ctx.R13;
            // r4 is restored here, overwriting the saved r9 it briefly held.
            ctx.R4 = Read32(lowPopBase, 1191724808u);
            ctx.R5 = Read32(lowPopBase + 4, 1191724808u);
            ctx.R6 = Read32(lowPopBase + 8, 1191724808u);
            ctx.R7 = Read32(lowPopBase + 12, 1191724808u);
            Cycles -= SequentialSaving(lowPopBase, 4);
            ctx.R13 = lowPopBase + 16;
            uint returnPopBase = ctx.R13;
            // The return address is popped into r1, so r1 does not keep any earlier value.
            ctx.R1 = Read32(returnPopBase, 0u);
            ctx.R13 = returnPopBase + 4;
            uint returnTarget = ctx.R1;
            Cycles += JumpCycles(returnTarget, (returnTarget & 1) != 0);
            // A plain return happens only when the popped address matches the entry link register.
            if ((returnTarget & ~1u) != var_r14_aligned) {
                // Unsigned subtraction means that only targets from 0x08056566 up to 0x080566F5
                // throw; lower targets wrap to large values and go to IndirectJump instead.
                if ((returnTarget & ~1u) - 0x08056566 < 400) throw JumpError("sub_8056564", 0x080566F4, returnTarget);
                IndirectJump(ctx, returnTarget);
            }
        }
    }
}
