/*
 * Two Thumb routines run here as C# methods over a shared RecompContext register file, emulated
 * memory and cycle scheduler. Each instruction's effect on registers and flags is applied in
 * order, and every block adds its fetch cost to Scheduler.Cycles. Pending events run through
 * Recomp.HandleEvents whenever that count reaches Scheduler.NextEvent. IsTargetInRange compares
 * max(|dx|, |dy|) between two positioned records against a limit; when IqSkillIsEnabled reports
 * true, it instead walks tiles along a table-driven direction until it meets the target, a blocker
 * or a bound. HandleUseMoveAIAction calls TryUseMoveInMoveset for an entity, repeating while a
 * count, a floor check, a flag byte and the entity's validity allow, then runs fixed follow-up
 * calls. Both methods save registers on the emulated stack, call other routines through the same
 * context, and end with a return jump that simply leaves the C# method when it targets the
 * caller's address.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs arrive in r0–r3. r0 and r1 point at records whose signed halfwords at offsets 4
        /// and 6 are read as x and y. r2 indexes a table of four-byte step entries, and r3 is the
        /// range limit. The result is 1 or 0 in r0. r4–r10 and sp are restored from the stack
        /// before the return jump.
        /// </summary>
        public static void IsTargetInRange(RecompContext ctx) {
            // push {r4, r5, r6, r7, lr}
            uint var_lr = (ctx.R14 & ~(uint)1);
            // The whole prologue block's fetch cost is charged up front, and the event check runs
            // before any emulated memory is written.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 2, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Push stores the lowest register at the lowest address: sp drops 4 bytes per register
            // (5 × 4 = 20), and the saved lr sits at the top, where the final pop {r1} reads it
            // back.
            var push1_ptr = ctx.R13;
            var push1 = push1_ptr - 20;
            Memory.Write32(push1 + 0, ctx.R4);
            Memory.Write32(push1 + 4, ctx.R5);
            Memory.Write32(push1 + 8, ctx.R6);
            Memory.Write32(push1 + 12, ctx.R7);
            Memory.Write32(push1 + 16, ctx.R14);
            // The cycle amount returned by SequentialSaving for five consecutive words starting at
            // push1 is taken back off the count charged by the individual writes.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(push1, 5);
            ctx.R13 = push1_ptr - 20;

            // mov r7,r10
            // mov r6,r9
            // mov r5,r8
            ctx.R7 = ctx.R10;
            // Thumb push lists only low registers, so r8–r10 are staged through r5–r7 and pushed
            // as a second group. The epilogue reverses this through r3–r5.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;

            // push {r5, r6, r7}
            var push2_ptr = ctx.R13;
            // After both pushes sp is 32 bytes below its entry value; the epilogue pops the same
            // 32 bytes in reverse order.
            var push2 = push2_ptr - 12;
            Memory.Write32(push2 + 0, ctx.R5);
            Memory.Write32(push2 + 4, ctx.R6);
            Memory.Write32(push2 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(push2, 3);
            ctx.R13 = push2_ptr - 12;

            // mov r4,r0
            // mov r10,r1
            // mov r7,r2
            // mov r5,r3
            ctx.R4 = ctx.R0;
            // Inputs move out of r0–r3, which the code below reuses for loads and call arguments.
            // r4 is the first record, r10 the second record (later also compared against a tile
            // word), r7 the table index and r5 the limit.
            ctx.R10 = ctx.R1;
            ctx.R7 = ctx.R2;
            ctx.R5 = ctx.R3;

            // movs r0,#0x4
            ctx.R0 = 4 & 0xFFFFFFFF;

            // ldrsh r1,[r4,r0]
            ctx.R1 = (uint)Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x23042304);

            // mov r2,r10
            ctx.R2 = ctx.R10;

            // movs r3,#0x4
            ctx.R3 = 4 & 0xFFFFFFFF;

            // ldrsh r0,[r2,r3]
            ctx.R0 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R3, 0x2A002A00);

            // subs r2,r1,r0
            ctx.R2 = unchecked(ctx.R1 - ctx.R0);
            {
                // With op2 = 0, rd equals result, so V works out to result & 0 and stays false. N
                // is the sign of the difference, and the bpl test N == V reduces to "difference is
                // zero or positive".
                uint result = (uint)ctx.R2;
                uint op2 = 0;
                uint rd = result - op2;
                // Signed tests read the unsigned register through an int cast, so 0xFFFFFFF9
                // counts as −7 here.
                ctx.N = (int)rd < 0;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // bpl
            if (ctx.N == ctx.V) {
                // Taken branches are charged a different fetch pattern from fall-through, so each
                // arm adds its own cost.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_AbsDeltaY;
            }
            // Example: x values 3 and 10 give r2 = 0xFFFFFFF9 (−7), N is set, the branch is not
            // taken, and the negation below makes r2 = 7, that is |dx|.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

            // rsbs r2,r2,#0x0
            ctx.R2 = unchecked(0 - ctx.R2);

            L_AbsDeltaY:
            // movs r6,#0x6
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            // The y distance follows the same load, subtract and conditional-negate steps as x,
            // with the result going to r6 instead of r2.
            ctx.R6 = 6 & 0xFFFFFFFF;

            // ldrsh r1,[r4,r6]
            ctx.R1 = (uint)Loads.SignedHalfword(ctx.R4 + ctx.R6, 0x26062606);

            // mov r3,r10
            ctx.R3 = ctx.R10;

            // movs r6,#0x6
            ctx.R6 = 6 & 0xFFFFFFFF;

            // ldrsh r0,[r3,r6]
            ctx.R0 = (uint)Loads.SignedHalfword(ctx.R3 + ctx.R6, 0x2E002E00);

            // subs r6,r1,r0
            ctx.R6 = unchecked(ctx.R1 - ctx.R0);
            {
                // The subtraction of two sign-extended halfwords stays within ±65535, so the later
                // negation cannot overflow 32 bits.
                uint result = (uint)ctx.R6;
                uint op2 = 0;
                uint rd = result - op2;
                ctx.N = (int)rd < 0;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // bpl
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_MaxDelta;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

            // rsbs r6,r6,#0x0
            ctx.R6 = unchecked(0 - ctx.R6);

            L_MaxDelta:
            // cmp r6,r2
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Signed compare of |dy| with |dx|: bge keeps r6 when |dy| ≥ |dx|, otherwise r6
                // takes |dx|, so r6 = max(|dx|, |dy|). Example: dx = 7, dy = 4 gives 4 − 7 < 0
                // with no overflow, N != V, and r6 becomes 7.
                uint result = (uint)ctx.R6;
                uint op2 = ctx.R2;
                uint rd = result - op2;
                ctx.N = (int)rd < 0;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // bge
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ClampRange;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

            // mov r6,r2
            ctx.R6 = ctx.R2;

            L_ClampRange:
            // cmp r6,r5
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Signed compare with the limit: ble keeps r6 when r6 ≤ r5, otherwise r6 is
                // replaced by r5, so r6 = min(max(|dx|, |dy|), limit). Example: distance 7 and
                // limit 5 give 7 − 5 = 2 > 0, and r6 becomes 5.
                uint result = (uint)ctx.R6;
                uint op2 = ctx.R5;
                uint rd = result - op2;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // ble
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckSkill;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

            // mov r6,r5
            ctx.R6 = ctx.R5;

            L_CheckSkill:
            // adds r0,r4,#0x0
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                // "adds r0,r4,#0" copies the first record into r0 and clears C and V, since adding
                // zero can neither carry nor overflow.
                uint result = (uint)ctx.R4;
                uint op2 = 0;
                uint rd = result + op2;
                ctx.C = rd < result;
                ctx.V = (int)((result ^ rd) & (op2 ^ rd)) < 0;
                ctx.R0 = rd;
            }

            // movs r1,#0x3
            {
                uint rd = 3u;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.R1 = rd;
            }

            // bl IqSkillIsEnabled
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 set in lr marks a Thumb return address. The same address without that bit is
            // what TryResumeAt is given when an unwind passes through this call.
            ctx.R14 = 0x807CA42 | 1;
            Funcs.IqSkillIsEnabled(ctx);
            // When an unwind is in progress and cannot resume right after this call, the method
            // returns at once, skipping its own epilogue and leaving the stack state to the
            // unwind.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807CA42))
                return;

            // lsls r0,r0,#0x18
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 moves the low byte of the returned value to the top and drops
            // everything else, so Z tests only that byte. Example: 0x100 shifts to 0 and counts as
            // false, while 0x01 becomes 0x01000000 and counts as true.
            ctx.R0 = ctx.R0 << (int)0x18;
            {
                uint result = (uint)ctx.R0;
                ctx.Z = result == 0;
            }

            // bne
            if (!ctx.Z) {
                // A nonzero byte selects the tile walk. A zero byte falls through to the plain
                // distance test below.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckTiles;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            // cmp r6,r5
            {
                // The clamped distance is compared with the limit. bgt goes to the zero result;
                // otherwise control falls into L_ReturnTrue. Example: r6 = 5 and r5 = 5 give Z
                // set, so bgt is not taken and the result is 1.
                uint result = (uint)ctx.R6;
                uint op2 = ctx.R5;
                uint rd = result - op2;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.C = result >= op2;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // bgt
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ReturnFalse;
            }

            // Also reached from the tile walk when a tile's word at offset 0x10 equals the second
            // record pointer.
            L_ReturnTrue:
            // movs r0,#0x1
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint rd = 1u;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.R0 = rd;
            }

            // b
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Skips over the tile walk and the zero result straight to the shared epilogue, with
            // r0 = 1.
            goto L_Epilogue;

            // For the tile walk, r5 and r4 are reused as the current x and y, starting at the
            // first record's position. r9 and r8 hold a signed (dx, dy) step pair read from the
            // table at base + r7 × 4, and r7 then becomes the step counter. Because r5 is
            // overwritten here, the walk's only length bound is r6.
            L_CheckTiles:
            // movs r0,#0x4
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 1, 4, 1, 4);
            ctx.R0 = 4 & 0xFFFFFFFF;

            // ldrsh r5,[r4,r0]
            ctx.R5 = (uint)Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x5E645E64);

            // movs r1,#0x6
            ctx.R1 = 6 & 0xFFFFFFFF;

            // ldrsh r4,[r4,r1]
            ctx.R4 = (uint)Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xB800B8);

            // ldr r1,=0x80F4448
            ctx.R1 = 0x80F4448 & 0xFFFFFFFF;

            // lsls r0,r7,#0x2
            ctx.R0 = ctx.R7 << (int)0x2;

            // adds r0,r0,r1
            ctx.R0 = ctx.R0 + ctx.R1;

            // movs r3,#0x0
            // ldrsh r2,[r0,r3]
            ctx.R3 = 0 & 0xFFFFFFFF;
            // Example: r7 = 2 reads the x step from base + 8 and the y step from base + 10.
            ctx.R2 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x22022202);

            // mov r9,r2
            ctx.R9 = ctx.R2;

            // movs r2,#0x2
            // ldrsh r1,[r0,r2]
            ctx.R2 = 0x2 & 0xFFFFFFFF;
            ctx.R1 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x27002700);

            // mov r8,r1
            ctx.R8 = ctx.R1;

            // movs r7,#0x0
            ctx.R7 = 0 & 0xFFFFFFFF;

            // b
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Jumping straight to the condition means the position advances before the first tile
            // is read, so the first record's own tile is never inspected.
            goto L_TileLoopCond;

            L_TileLoop:
            // mov r0,r5
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The event check inside the loop body lets scheduled events run on every step of a
            // long walk.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = ctx.R5;

            // adds r1,r4,#0x0
            {
                // GetTile receives the current x in r0 and y in r1; "adds r1,r4,#0" is a
                // flag-setting copy. A pointer to the tile's data comes back in r0.
                uint result = (uint)ctx.R4;
                uint op2 = 0;
                uint rd = result + op2;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.C = rd < result;
                ctx.V = (int)((result ^ rd) & (op2 ^ rd)) < 0;
                ctx.R1 = rd;
            }

            // bl GetTile
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807CA7C | 1;
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807CA7C))
                return;

            // mov r2,r0
            // ldrh r1,[r2]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R2 = ctx.R0;
            // The low two bits of the tile's first halfword gate the walk: when both are clear
            // (value & 3 == 0), the walk returns 0 without looking at the occupant word.
            ctx.R1 = Loads.Halfword(ctx.R2, 0x40084008);

            // movs r0,#0x3
            ctx.R0 = 3 & 0xFFFFFFFF;

            // ands r0,r1
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint result = (uint)ctx.R0;
                uint op2 = 0;
                uint rd = result - op2;
                ctx.Z = rd == 0;
                ctx.C = result >= op2;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // beq
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ReturnFalse;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

            // ldr r0,[r2,#0x10]
            ctx.R0 = Loads.Word(ctx.R2 + 0x10, 0xD0DED0DE);

            // cmp r0,r10
            {
                uint result = (uint)ctx.R0;
                uint op2 = ctx.R10;
                uint rd = result - op2;
                ctx.Z = rd == 0;
                ctx.C = result >= op2;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // beq
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ReturnTrue;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            // cmp r0,#0x0
            {
                uint result = (uint)ctx.R0;
                uint op2 = 0;
                uint rd = result - op2;
                ctx.Z = rd == 0;
                ctx.C = result >= op2;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // bne
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ReturnFalse;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

            // adds r7,r7,#0x1
            ctx.R7 = unchecked(ctx.R7 + 1);

            L_TileLoopCond:
            // cmp r7,r6
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // The walk returns 0 once the counter exceeds r6. Because the position advances
                // before each check, at most r6 + 1 tiles are inspected. Example: r6 = 2 checks
                // steps 1, 2 and 3, then r7 = 3 > 2 ends the walk.
                uint result = (uint)ctx.R7;
                uint op2 = ctx.R6;
                uint rd = result - op2;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.C = result >= op2;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // bgt
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ReturnFalse;
            }
            // One step is added to x and y before any bound is tested, so out-of-range positions
            // never reach GetTile.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

            // add r5,r9
            ctx.R5 = ctx.R5 + ctx.R9;

            // add r4,r8
            ctx.R4 = ctx.R4 + ctx.R8;

            // cmp r5,#0x0
            {
                // Signed bounds, checked in order: x ≤ 0, y ≤ 0, x > 54 and y > 30 each return 0.
                // Only 1 ≤ x ≤ 54 and 1 ≤ y ≤ 30 continue to GetTile. Example: x = 55 gives 55 −
                // 54 = 1 > 0, and bgt ends the walk.
                uint result = (uint)ctx.R5;
                uint op2 = 0;
                uint rd = result - op2;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.C = result >= op2;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // ble
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ReturnFalse;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            // cmp r4,#0x0
            {
                uint result = (uint)ctx.R4;
                uint op2 = 0;
                uint rd = result - op2;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.C = result >= op2;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // ble
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ReturnFalse;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            // cmp r5,#0x36
            {
                uint result = (uint)ctx.R5;
                uint op2 = (uint)54;
                uint rd = result - op2;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.C = result >= op2;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // bgt
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ReturnFalse;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            // cmp r4,#0x1e
            {
                uint result = (uint)ctx.R4;
                uint op2 = (uint)30;
                uint rd = result - op2;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.C = result >= op2;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // ble
            if (ctx.Z || ctx.N != ctx.V) {
                // This ble is the only way back to the loop body; a y above 30 falls through into
                // L_ReturnFalse.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_TileLoop;
            }

            // Shared exit for every failing path in both the distance test and the tile walk.
            L_ReturnFalse:
            // movs r0,#0x0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint rd = 0x00000000u;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.R0 = rd;
            }

            L_Epilogue:
            // pop {r3, r4, r5}
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // The pops mirror the pushes: the first refills r8–r10 through r3–r5, the second
            // restores r4–r7, and the third fetches the saved lr into r1. r0 keeps the result.
            var pop1_ptr = ctx.R13;
            var pop1 = pop1_ptr;
            ctx.R3 = Memory.Read32(pop1 + 0, 0x46A146A1);
            ctx.R4 = Memory.Read32(pop1 + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(pop1 + 8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pop1, 3);
            ctx.R13 = pop1_ptr + 12;

            // mov r8,r3
            // mov r9,r4
            // mov r10,r5
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // pop {r4, r5, r6, r7}
            var pop2_ptr = ctx.R13;
            var pop2 = pop2_ptr;
            ctx.R4 = Memory.Read32(pop2 + 0, 0x47084708);
            ctx.R5 = Memory.Read32(pop2 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(pop2 + 8, 0x47084708);
            ctx.R7 = Memory.Read32(pop2 + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pop2, 4);
            ctx.R13 = pop2_ptr + 16;

            // pop {r1}
            var pop3_ptr = ctx.R13;
            var pop3 = pop3_ptr;
            ctx.R1 = Memory.Read32(pop3 + 0, 0xB570B570);
            ctx.R13 = pop3_ptr + 4;

            // bx r1
            uint jump = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
            if ((jump & ~1u) != var_lr) {
                if ((jump & ~1u) >= 0x807C9FA && (jump & ~1u) < 0x807CABC)
                    throw Recomp.JumpError("IsTargetInRange", 0x807CABA, jump);
                Recomp.IndirectJump(ctx, jump);
            };
        }

        /// <summary>
        /// Takes an entity pointer in r0 and keeps it in r4 throughout. r6 counts completed
        /// attempts, and r5 holds the word loaded from the entity at offset 0x70. r4–r6 and sp are
        /// restored before the return jump.
        /// </summary>
        public static void HandleUseMoveAIAction(RecompContext ctx) {
            // push {r4, r5, r6, lr}
            uint var_lr = (ctx.R14 & ~(uint)1);
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            var push_ptr = ctx.R13;
            var push = push_ptr - 16;
            Memory.Write32(push + 0, ctx.R4);
            Memory.Write32(push + 4, ctx.R5);
            Memory.Write32(push + 8, ctx.R6);
            Memory.Write32(push + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(push, 4);
            ctx.R13 = push_ptr - 16;

            // sub sp,#0x4
            ctx.R13 = unchecked(ctx.R13 - 4);

            // mov r4,r0
            ctx.R4 = ctx.R0;

            // movs r6,#0x0
            ctx.R6 = 0 & 0xFFFFFFFF;

            // b
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Starting at the condition means the count from sub_8070828 is checked before any
            // attempt, so a count of zero or below skips attempts entirely.
            goto L_LoopCond;

            // L_Loop is reached only from the validity check after an attempt, so r5 already holds
            // the word loaded from the entity at offset 0x70 when it is used below.
            L_Loop:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // bl IsFloorOver
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807CACA | 1;
            // The low byte of IsFloorOver's result, isolated by the shift below, ends the loop
            // when nonzero.
            Funcs.IsFloorOver(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807CACA))
                return;

            // lsls r0,r0,#0x18
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << (int)0x18;
            {
                uint result = (uint)ctx.R0;
                ctx.Z = result == 0;
            }

            // bne
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Done;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);

            // 345 is 0x159. A nonzero byte at r5 + 345 also ends the loop; otherwise the counter
            // is incremented and the count is checked again.
            ctx.R1 = 345 & 0xFFFFFFFF;

            // ldrb r0,[r5,r1]
            ctx.R0 = (uint)Memory.Read8(ctx.R5 + ctx.R1, 0xD117D117);

            // cmp r0,#0x0
            {
                uint result = (uint)ctx.R0;
                ctx.Z = result == 0;
            }

            // bne
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Done;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

            // adds r6,r6,#0x1
            ctx.R6 = unchecked(ctx.R6 + 1);

            L_LoopCond:
            // adds r0,r4,#0x0
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                // sub_8070828 receives the entity and 1, and its r0 is compared signed with the
                // attempt counter. Attempts continue while r6 < r0. Example: r0 = 2 allows
                // attempts with r6 = 0 and r6 = 1, then 2 ≥ 2 goes to L_Done.
                uint result = (uint)ctx.R4;
                uint op2 = 0;
                uint rd = result + op2;
                ctx.C = rd < result;
                ctx.V = (int)((result ^ rd) & (op2 ^ rd)) < 0;
                ctx.R0 = rd;
            }

            // movs r1,#0x1
            {
                uint rd = 1u;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.R1 = rd;
            }

            // bl sub_8070828
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807CAE4 | 1;
            Funcs.sub_8070828(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807CAE4))
                return;

            // cmp r6,r0
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint result = (uint)ctx.R6;
                uint op2 = ctx.R0;
                uint rd = result - op2;
                ctx.N = (int)rd < 0;
                ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
            }

            // bge
            if (ctx.N == ctx.V) {
                // When bge is taken, only the branch cost is added, and control falls past the
                // attempt block into L_Done.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // For an attempt, TryUseMoveInMoveset receives the entity in r0, the byte at
                // ([entity + 0x70] + 0x48) in r1, 1 in r2, 0 in r3, and 0 in the reserved stack
                // word as its fifth argument.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);

                // ldr r5,[r4,#0x70]
                ctx.R5 = Loads.Word(ctx.R4 + 0x70, 0x30483048);

                // mov r0,r5
                ctx.R0 = ctx.R5;

                // adds r0,#0x48
                ctx.R0 = unchecked(ctx.R0 + 72);

                // ldrb r1,[r0]
                ctx.R1 = (uint)Memory.Read8(ctx.R0, 0x90009000);

                // movs r0,#0x0
                ctx.R0 = 0 & 0xFFFFFFFF;

                // str r0,[sp]
                Memory.Write32(ctx.R13, ctx.R0);

                // adds r0,r4,#0x0
                {
                    uint result = (uint)ctx.R4;
                    uint op2 = 0;
                    uint rd = result + op2;
                    ctx.C = rd < result;
                    ctx.V = (int)((result ^ rd) & (op2 ^ rd)) < 0;
                    ctx.R0 = rd;
                }

                // movs r2,#0x1
                ctx.R2 = 1 & 0xFFFFFFFF;

                // movs r3,#0x0
                {
                    uint rd = 0u;
                    ctx.N = (int)rd < 0;
                    ctx.Z = rd == 0;
                    ctx.R3 = rd;
                }

                // bl TryUseMoveInMoveset
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807CAFE | 1;
                Funcs.TryUseMoveInMoveset(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807CAFE))
                    return;

                // adds r0,r4,#0x0
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint result = (uint)ctx.R4;
                    uint op2 = 0;
                    uint rd = result + op2;
                    ctx.N = (int)rd < 0;
                    ctx.Z = rd == 0;
                    ctx.C = rd < result;
                    ctx.V = (int)((result ^ rd) & (op2 ^ rd)) < 0;
                    ctx.R0 = rd;
                }

                // bl EntityIsValid
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807CB04 | 1;
                // After each attempt, a nonzero EntityIsValid byte loops back to L_Loop for the
                // next check; a zero byte falls out to L_Done with no further attempts.
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807CB04))
                    return;

                // lsls r0,r0,#0x18
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << (int)0x18;
                {
                    uint result = (uint)ctx.R0;
                    uint op2 = 0;
                    uint rd = result - op2;
                    ctx.N = (int)rd < 0;
                    ctx.Z = rd == 0;
                    ctx.C = result >= op2;
                    ctx.V = (int)((result ^ op2) & (result ^ rd)) < 0;
                }

                // bne
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Loop;
                }
            }

            // The follow-up runs on every exit from the loop: sub_8057588 is called with the
            // entity and 1, then EntityIsValid decides whether sub_806A9B4 runs.
            L_Done:
            // adds r0,r4,#0x0
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                uint result = (uint)ctx.R4;
                uint op2 = 0;
                uint rd = result + op2;
                ctx.C = rd < result;
                ctx.V = (int)((result ^ rd) & (op2 ^ rd)) < 0;
                ctx.R0 = rd;
            }

            // movs r1,#0x1
            {
                uint rd = 1u;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.R1 = rd;
            }

            // bl sub_8057588
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807CB12 | 1;
            Funcs.sub_8057588(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807CB12))
                return;

            // adds r0,r4,#0x0
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint result = (uint)ctx.R4;
                uint op2 = 0;
                uint rd = result + op2;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.C = rd < result;
                ctx.V = (int)((result ^ rd) & (op2 ^ rd)) < 0;
                ctx.R0 = rd;
            }

            // bl EntityIsValid
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807CB18 | 1;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807CB18))
                return;

            // lsls r0,r0,#0x18
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << (int)0x18;
            {
                uint result = (uint)ctx.R0;
                ctx.Z = result == 0;
            }

            // beq
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // The pointer at offset 0x70 is loaded again rather than reusing r5, which is only
                // loaded when at least one attempt ran. sub_806A9B4 receives the entity and the
                // byte at offset 0x48.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);

                // ldr r0,[r4,#0x70]
                ctx.R0 = Loads.Word(ctx.R4 + 0x70, 0x78017801);

                // adds r0,#0x48
                ctx.R0 = unchecked(ctx.R0 + 72);

                // ldrb r1,[r0]
                ctx.R1 = (uint)Memory.Read8(ctx.R0, 0xF7EDF7ED);

                // adds r0,r4,#0x0
                {
                    uint result = (uint)ctx.R4;
                    uint op2 = 0;
                    uint rd = result + op2;
                    ctx.N = (int)rd < 0;
                    ctx.Z = rd == 0;
                    ctx.C = rd < result;
                    ctx.V = (int)((result ^ rd) & (op2 ^ rd)) < 0;
                    ctx.R0 = rd;
                }

                // bl sub_806A9B4
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807CB2A | 1;
                Funcs.sub_806A9B4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807CB2A))
                    return;
            }

            // adds r0,r4,#0x0
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint result = (uint)ctx.R4;
                uint op2 = 0;
                uint rd = result + op2;
                ctx.N = (int)rd < 0;
                ctx.Z = rd == 0;
                ctx.C = rd < result;
                ctx.V = (int)((result ^ rd) & (op2 ^ rd)) < 0;
                ctx.R0 = rd;
            }

            // bl sub_806A1B0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // sub_806A1B0 receives the entity on every path, whatever EntityIsValid returned.
            ctx.R14 = 0x807CB30 | 1;
            Funcs.sub_806A1B0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807CB30))
                return;

            // add sp,#0x4
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releasing the 4-byte scratch word first puts sp back at the saved r4 before the
            // pops.
            ctx.R13 = unchecked(ctx.R13 + 4);

            // pop {r4, r5, r6}
            var pop1_ptr = ctx.R13;
            var pop1 = pop1_ptr;
            ctx.R4 = Memory.Read32(pop1 + 0, 0x47004700);
            ctx.R5 = Memory.Read32(pop1 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(pop1 + 8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pop1, 3);
            ctx.R13 = pop1_ptr + 12;

            // pop {r0}
            var pop2_ptr = ctx.R13;
            var pop2 = pop2_ptr;
            // The saved lr is popped into r0, so r0 does not hold a result when the method ends.
            ctx.R0 = Memory.Read32(pop2 + 0, 0x01590159);
            ctx.R13 = pop2_ptr + 4;

            // bx r0
            uint jump = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
            // Same return handling as IsTargetInRange: a match with the entry lr ends the method,
            // a target inside this routine's own span throws JumpError, and anything else goes
            // through IndirectJump.
            if ((jump & ~1u) != var_lr) {
                if ((jump & ~1u) >= 0x807CABE && (jump & ~1u) < 0x807CB3C)
                    throw Recomp.JumpError("HandleUseMoveAIAction", 0x807CB36, jump);
                Recomp.IndirectJump(ctx, jump);
            };
        }
    }
}
