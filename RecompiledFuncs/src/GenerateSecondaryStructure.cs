/*
 * Picks at random one of five ways to build a secondary structure inside the rectangle described
 * by a record that R0 points to, or builds nothing. The code emulates Thumb instructions one at a
 * time on the RecompContext registers and flags and on emulated memory. A DungeonRandInt(6) draw
 * of 1 to 5 selects a jump-table entry, and any other draw goes straight to the exit. Each case
 * checks its own size rules and a shared counter word at 0x202F1C8. It then edits tiles, either
 * through GetTileMut followed by SetTerrainSecondaryWithFlag or by OR-ing bits into halfwords of
 * the tile that GetTileMut returns, and on success sets byte 9 of the record to 1.
 * Scheduler.Cycles is charged for every instruction and compared with Scheduler.NextEvent, and
 * every call is followed by an unwinding check. The shared exit pops the saved registers and
 * checks the popped return address against the one captured at entry.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// On entry R0 must point to the record: its signed halfwords at offsets 0 and 4 bound the
        /// first coordinate passed to GetTileMut, and those at offsets 2 and 6 bound the second.
        /// The pointer is copied to R7 and kept there for the whole call. The code relies on R4 to
        /// R10 keeping their values across each call, while R0 to R3 carry arguments and results.
        /// The results are tile edits, the decremented counter word and byte 9 of the record.
        /// </summary>
        public static void GenerateSecondaryStructure(RecompContext ctx)
        {
            // Captured before any BL runs, because every BL below overwrites R14. Bit 0, the Thumb
            // state bit, is cleared so the exit can compare this value with the popped address
            // without regard to that bit.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            // Scratch operands for the flag formulas. Each emulated instruction sets them before
            // reading them, so no value is carried from one instruction to the next.
            uint lhs, rhs, result;
            // Charges the entry sequence's fetch cost before anything else happens.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            // HandleEvents runs only once the running cycle count has reached NextEvent. The same
            // test recurs at the head of every loop below, so long tile scans do not hold back
            // scheduled events.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // PUSH {r4, r5, r6, r7, r14}
            uint _sp_4 = ctx.R13;
            // The five registers take 20 bytes stored upward in register-number order, which puts
            // the saved R14 at the old SP minus 4. The epilogue reads this block back with the
            // same layout.
            uint _addr_push_5 = _sp_4 - 20;
            // These are the caller's R4 to R7. The cases below use all four as working registers,
            // so the caller's values must be kept here.
            Memory.Write32(_addr_push_5, ctx.R4);
            Memory.Write32(_addr_push_5 + 4, ctx.R5);
            Memory.Write32(_addr_push_5 + 8, ctx.R6);
            Memory.Write32(_addr_push_5 + 12, ctx.R7);
            // R14 still holds the caller's return address, with its Thumb bit, at this point. It
            // is saved before the first BL replaces it.
            Memory.Write32(_addr_push_5 + 16, ctx.R14);
            // The cycle count is lowered by the amount SequentialSaving reports for these five
            // consecutive word stores at this address. The pushes and the first two pops at the
            // exit get the same adjustment.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_push_5, 5);
            // SP is lowered only after all five stores, as on a full-descending stack. The frame
            // totals 40 bytes: 20 here, 12 for the high registers and 8 for locals.
            ctx.R13 = _sp_4 - 20;
            // MOV r7, r10
            ctx.R7 = ctx.R10;
            // MOV r6, r9
            ctx.R6 = ctx.R9;
            // MOV r5, r8
            ctx.R5 = ctx.R8;
            // PUSH {r5, r6, r7}
            uint _sp_10 = ctx.R13;
            // R8 to R10 are copied into R5 to R7 and pushed from there, because a Thumb PUSH can
            // name only low registers and LR. The cases use R8 to R10 as working registers, and
            // the exit restores them through R3 to R5.
            uint _addr_push_11 = _sp_10 - 12;
            Memory.Write32(_addr_push_11, ctx.R5);
            Memory.Write32(_addr_push_11 + 4, ctx.R6);
            Memory.Write32(_addr_push_11 + 8, ctx.R7);
            // The same SequentialSaving reduction applies, here for three consecutive words.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_push_11, 3);
            // This SP value plus 12 is where the first block of saved words begins. The epilogue
            // relies on SP returning to exactly this value after the 8 local bytes are dropped.
            ctx.R13 = _sp_10 - 12;
            // SUB SP, #8
            ctx.R13 = ctx.R13 - 8;
            // ADDS r7, r0, #0
            lhs = ctx.R0;
            // Adding zero copies R0, the record pointer, into R7, where it stays for the rest of
            // the method. Only C and V are written here, because the MOVS right after sets N and Z
            // anyway.
            rhs = 0;
            result = lhs + rhs;
            // For an add of zero the unsigned carry test result < lhs is always false.
            ctx.C = result < lhs;
            // Add overflow rule: V is set only when both operands share a sign and the result's
            // sign differs from theirs, which cannot happen when one operand is zero.
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R7 = result;
            // MOVS r0, #6
            ctx.N = false;
            ctx.Z = false;
            // R0 carries the bound for DungeonRandInt. The result comes back in R0.
            ctx.R0 = 6;
            // BL DungeonRandInt
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the BL with bit 0 set, just as a Thumb BL writes it. The
            // unwinding check that follows the call uses the same address with bit 0 clear.
            ctx.R14 = 0x804F6A9;
            Funcs.DungeonRandInt(ctx);
            // If an unwind is in progress, TryResumeAt decides whether execution continues at this
            // address. When it returns false the method returns at once, without running the
            // epilogue. This pattern follows every call in the method.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F6A8)) return;
            // SUBS r0, #1
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Subtracting 1 maps draws 1 to 5 onto table indexes 0 to 4. A draw of 0 wraps to
            // 0xFFFFFFFF.
            ctx.R0 -= 1;
            // CMP r0, #4
            lhs = ctx.R0;
            // Compare against 4 as a subtraction. The BHI that follows is taken when R0 is above 4
            // as an unsigned value, so the wrapped value from a draw of 0, or any draw above 5,
            // leaves the method with nothing changed. Example: a draw of 3 gives R0 = 2, which is
            // below 4, so execution falls through to the table lookup.
            rhs = 4;
            result = lhs - rhs;
            // Compare flags: N and Z come from the 32-bit difference, C is unsigned no-borrow (lhs
            // >= rhs), and V is signed overflow. V is set when the operands' signs differ and the
            // result's sign differs from lhs.
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            // C here records unsigned lhs >= rhs, which is the half of the unsigned higher-than
            // test that BHI needs together with Z.
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BHI epilogue
            if (!ctx.C || ctx.Z)
            {
                // Fall-through costs one fetch amount. A taken branch, like the one below, is
                // charged two; this pattern is repeated at every conditional branch in the method.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // An out-of-range draw exits through the epilogue. Byte 9 and the counter are left
                // untouched.
                goto epilogue;
            }
            // LSLS r0, r0, #2
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Index times 4 is the byte offset into a table of 32-bit code addresses at 0x804F6C0.
            // For example, index 2 reads the word at 0x804F6C8.
            ctx.R0 <<= 2;
            // LDR r1, =#0x804F6C0
            ctx.R1 = 0x804F6C0;
            // ADD r0, r0, r1
            ctx.R0 += ctx.R1;
            // LDR r0, [r0, #0]
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            // MOV PC, r0
            uint jumpAddr = ctx.R0;
            // The loaded word is an emulated code address held in R0. R0 is overwritten in every
            // case before it is read again.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 is masked off before matching, because Thumb code addresses are stored with it
            // set. Each of the five addresses maps to the label that emulates the code there, in
            // table order.
            switch (jumpAddr & 0xFFFFFFFE)
            {
            case 0x804F6D4: goto variant0;
            case 0x804F826: goto variant1;
            case 0x804F9DC: goto variant2;
            case 0x804FA98: goto variant3;
            case 0x804FB24: goto variant4;
            }
            // A table word that matches none of the five targets cannot be continued here. It
            // raises the exception built by SwitchError, which names the method, the jump's
            // address and the value that was read.
            throw Recomp.SwitchError("GenerateSecondaryStructure", 0x804F6B8, jumpAddr);
        // Case 0 (draw 1) lays a line of tiles along the midpoint of one axis, using
        // SetTerrainSecondaryWithFlag with value 0. It then sets bit 0x80 on every tile on the
        // lower side of that line. It gives up if IsNextToHallway reports true anywhere on the
        // line.
        variant0:
            // LDR r1, =#0x202F1C8
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            // The word at 0x202F1C8 is shared by all five cases. When it is zero the case exits
            // without edits; otherwise one is subtracted and stored back before any tile is
            // touched.
            ctx.R1 = 0x202F1C8;
            // LDR r0, [r1, #0]
            ctx.R0 = Loads.Word(ctx.R1, 3506491648u);
            // CMP r0, #0
            lhs = ctx.R0;
            rhs = 0;
            // A subtraction of zero. Only Z matters to the BEQ below, and it is set exactly when
            // the counter is 0.
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BEQ epilogue
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // A zero counter sends control to the epilogue, so byte 9 keeps its old value.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            }
            // SUBS r0, #1
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // The decremented count is stored before SetSpawnFlag5 runs. Every later path through
            // this case keeps the decrement, including the abandon path after the hallway scan.
            ctx.R0 -= 1;
            // STR r0, [r1, #0]
            Memory.Write32(ctx.R1, ctx.R0);
            // ADDS r0, r7, #0
            lhs = ctx.R7;
            rhs = 0;
            // ADDS with #0 copies the record pointer from R7 into R0 as the argument for
            // SetSpawnFlag5.
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            // BL SetSpawnFlag5
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F6E9;
            Funcs.SetSpawnFlag5(ctx);
            // If unwinding stops the method here, the counter has already been decremented in
            // memory.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F6E8)) return;
            // MOVS r0, #2
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // MOVS #2 sets N and Z from the value 2, so both are clear.
            ctx.N = false;
            ctx.Z = false;
            // DungeonRandInt(2) picks the line's orientation. A zero result uses the second
            // layout, further down; any other result uses the block directly below.
            ctx.R0 = 2;
            // BL DungeonRandInt
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F6EF;
            Funcs.DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F6EE)) return;
            // CMP r0, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Only Z is computed, since the branch that follows reads only Z.
            ctx.Z = ctx.R0 == 0;
            // A zero result charges the not-taken cost and skips to the layout that follows the
            // else block.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // In this layout R8 is the midpoint of halfwords 0 and 4, and R4 runs from
                // halfword 2 up to, but not including, halfword 6. The line therefore holds the
                // first coordinate fixed and spans the second. The LSRS, ADDS and ASRS steps add
                // the sign bit before an arithmetic shift, which divides by 2 rounding toward
                // zero. Bounds 3 and 10 give 13 and then 6, while a sum of -5 gives -4 and then
                // -2, not -3.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 0, 3, 0, 3);
                // MOVS r5, #0
                ctx.R5 = 0;
                // MOVS r1, #0
                ctx.R1 = 0;
                // LDRSH r0, [r7, r1]
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 1589206713u);
                // MOVS r2, #4
                ctx.R2 = 4;
                // LDRSH r1, [r7, r2]
                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 264310721u);
                // ADDS r0, r0, r1
                ctx.R0 += ctx.R1;
                // LSRS r1, r0, #31
                ctx.R1 = ctx.R0 >> 31;
                // ADDS r0, r0, r1
                ctx.R0 += ctx.R1;
                // ASRS r0, r0, #1
                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                // MOV r8, r0
                ctx.R8 = ctx.R0;
                // MOVS r3, #2
                ctx.R3 = 2;
                // LDRSH r4, [r7, r3]
                ctx.R4 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 4056478152u);
                // The loop test is at rowTest, so control jumps there first. A range whose start
                // is not below its end skips the body entirely, and R5 stays 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto rowTest;
            rowNext:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // The event check runs on every pass, before R4 is stepped.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // ADDS r4, r4, #1
                ctx.R4 += 1;
            // Halfword 6 is reloaded from the record on every pass instead of being kept in a
            // register.
            rowTest:
                // MOVS r1, #6
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 6;
                // LDRSH r0, [r7, r1]
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 3657947655u);
                // CMP r4, r0
                lhs = ctx.R4;
                // A signed less-than test. The body runs while N differs from V, which gives the
                // correct order even for negative bounds or when the subtraction overflows. Once
                // R4 reaches the bound, N equals V and control falls out with R5 still 0.
                rhs = ctx.R0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                // Only N and V are computed, since the taken/not-taken decision uses only those
                // two flags.
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // The body runs only while R4 is still below halfword 6.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // MOV r0, r8
                    ctx.R0 = ctx.R8;
                    // ADDS r1, r4, #0
                    lhs = ctx.R4;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    // IsNextToHallway receives the fixed midpoint in R0 and the current second
                    // coordinate in R1.
                    ctx.R1 = result;
                    // BL IsNextToHallway
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804F723;
                    Funcs.IsNextToHallway(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F722)) return;
                    // LSLS r0, r0, #24
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the returned value, so only
                    // that byte decides. For example, a return of 0x100 counts as false.
                    ctx.R0 <<= 24;
                    // CMP r0, #0
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // False: go on to the next position.
                        goto rowNext;
                    }
                    // True for any position stops the scan at once. Setting R5 makes the following
                    // test abandon the case, with the counter already spent.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // MOVS r5, #1
                    ctx.R5 = 1;
                }
                // CMP r5, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R5 is 0 only when the whole scan finished without a hit.
                lhs = ctx.R5;
                rhs = 0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // BNE epilogue
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Taken after a hit: the case ends without tile edits and without writing byte
                    // 9.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto epilogue;
                }
                // MOVS r2, #2
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                // Second pass over the same range. At each (midpoint, position) GetTileMut is
                // called, and the tile pointer it returns in R0 is passed with 0 in R1 to
                // SetTerrainSecondaryWithFlag.
                ctx.R2 = 2;
                // LDRSH r4, [r7, r2]
                ctx.R4 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 1593335544u);
                // MOVS r3, #6
                ctx.R3 = 6;
                // LDRSH r0, [r7, r3]
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 3658209803u);
                // CMP r4, r0
                lhs = ctx.R4;
                rhs = ctx.R0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // The range is checked once before the loop. The loop below tests at its bottom,
                // so it is entered only when at least one position exists.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Breaks once R4 is no longer below halfword 6. Each pass writes one tile of
                    // the line.
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // MOV r0, r8
                        ctx.R0 = ctx.R8;
                        // ADDS r1, r4, #0
                        lhs = ctx.R4;
                        rhs = 0;
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R1 = result;
                        // BL GetTileMut
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804F745;
                        // GetTileMut leaves a tile pointer in R0, which becomes the first argument
                        // of the next call without being copied anywhere.
                        Funcs.GetTileMut(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F744)) return;
                        // MOVS r1, #0
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // MOVS #0 sets Z and clears N. These flags are not read before the call.
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R1 = 0;
                        // BL SetTerrainSecondaryWithFlag
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804F74B;
                        Funcs.SetTerrainSecondaryWithFlag(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F74A)) return;
                        // ADDS r4, r4, #1
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // R5 is reused below as the offset register holding 6, so its earlier 0 is
                        // lost. The next phase reloads R5 before using it.
                        ctx.R4 += 1;
                        // MOVS r5, #6
                        ctx.R5 = 6;
                        // LDRSH r0, [r7, r5]
                        ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R5, 3690191859u);
                        // CMP r4, r0
                        lhs = ctx.R4;
                        rhs = ctx.R0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // MOVS r0, #0
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Third phase: R5 runs from halfword 0 up to, but not including, the midpoint in
                // R8. For each value, R4 covers the whole second range and the tile gets bit 0x80
                // set in its first halfword. Example: bounds 10 and 20 give midpoint 15, so first
                // coordinates 10 to 14 are marked and 15 onward are not.
                ctx.R0 = 0;
                // LDRSH r5, [r7, r0]
                ctx.R5 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 3674266368u);
                // CMP r5, r8
                lhs = ctx.R5;
                rhs = ctx.R8;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // BGE markStructure
                if (ctx.N != ctx.V)
                {
                    // If halfword 0 is already at or past the midpoint there is nothing to mark,
                    // and control goes straight to markStructure.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto markStructure;
                }
                while (true)
                {
                    // R4 restarts at halfword 2 on each outer pass. R6 holds R5 + 1 across the
                    // inner loop's calls, because R5 itself is reused as the row value passed to
                    // GetTileMut.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // MOVS r1, #2
                    ctx.R1 = 2;
                    // LDRSH r4, [r7, r1]
                    ctx.R4 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 1589141176u);
                    // MOVS r2, #6
                    ctx.R2 = 6;
                    // LDRSH r0, [r7, r2]
                    ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 1115964036u);
                    // ADDS r6, r5, #1
                    ctx.R6 = ctx.R5 + 1;
                    // CMP r4, r0
                    lhs = ctx.R4;
                    rhs = ctx.R0;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // The inner range test is repeated on every outer pass, since halfwords 2 and
                    // 6 are reloaded each time.
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            // MOV r0, r5
                            ctx.R0 = ctx.R5;
                            // ADDS r1, r4, #0
                            lhs = ctx.R4;
                            rhs = 0;
                            result = lhs + rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R1 = result;
                            // BL GetTileMut
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x804F775;
                            Funcs.GetTileMut(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F774)) return;
                            // LDRH r2, [r0, #0]
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
                            // A read-modify-write on the halfword at the tile pointer: bit 0x80 is
                            // ORed in, the other bits are kept, and the result is cut back to 16
                            // bits by the store.
                            ctx.R2 = Loads.Halfword(ctx.R0, 1125204753u);
                            // MOVS r1, #0x80
                            ctx.R1 = 0x80;
                            // ORRS r1, r2
                            ctx.R1 |= ctx.R2;
                            // STRH r1, [r0, #0]
                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            // ADDS r4, r4, #1
                            ctx.R4 += 1;
                            // MOVS r3, #6
                            ctx.R3 = 6;
                            // LDRSH r0, [r7, r3]
                            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 3690126322u);
                            // CMP r4, r0
                            lhs = ctx.R4;
                            rhs = ctx.R0;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            // The inner loop ends when R4 reaches halfword 6, with the same signed
                            // test as the other loops.
                            if (ctx.N == ctx.V) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Outer step: R5 takes the saved R5 + 1. The loop ends when R5 reaches R8
                    // under a signed comparison.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // MOV r5, r6
                    ctx.R5 = ctx.R6;
                    // CMP r5, r8
                    lhs = ctx.R5;
                    rhs = ctx.R8;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // A finished marking loop falls through to the success exit, which sets byte 9.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto markStructure;
            }
            // Zero draw: the same three phases with the axes swapped. R8 is the midpoint of
            // halfwords 2 and 6, and positions run from halfword 0 to halfword 4. IsNextToHallway
            // and GetTileMut receive the position in R0 and the midpoint in R1.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 0, 3, 0, 3);
            // MOVS r5, #0
            ctx.R5 = 0;
            // MOVS r4, #2
            ctx.R4 = 2;
            // LDRSH r0, [r7, r4]
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R4, 1589206713u);
            // MOVS r2, #6
            ctx.R2 = 6;
            // LDRSH r1, [r7, r2]
            ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 264310721u);
            // ADDS r0, r0, r1
            ctx.R0 += ctx.R1;
            // LSRS r1, r0, #31
            ctx.R1 = ctx.R0 >> 31;
            // ADDS r0, r0, r1
            ctx.R0 += ctx.R1;
            // ASRS r0, r0, #1
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            // MOV r8, r0
            ctx.R8 = ctx.R0;
            // MOVS r3, #0
            ctx.R3 = 0;
            // LDRSH r4, [r7, r3]
            ctx.R4 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 872494081u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // As in the other layout, the test runs before the first pass, so an empty range
            // leaves R5 at 0.
            goto columnTest;
        columnNext:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // This event check runs before the position is stepped, on every pass after the first.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // ADDS r4, r4, #1
            ctx.R4 += 1;
        columnTest:
            // MOVS r1, #4
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Halfword 4 is the exclusive end of this scan and is reloaded on each pass.
            ctx.R1 = 4;
            // LDRSH r0, [r7, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 3657947655u);
            // CMP r4, r0
            lhs = ctx.R4;
            rhs = ctx.R0;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // ADDS r0, r4, #0
                lhs = ctx.R4;
                rhs = 0;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                // The argument order is the reverse of the other layout: position first, midpoint
                // second.
                ctx.R0 = result;
                // MOV r1, r8
                ctx.R1 = ctx.R8;
                // BL IsNextToHallway
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804F7BB;
                Funcs.IsNextToHallway(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F7BA)) return;
                // LSLS r0, r0, #24
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the returned value decides, as in the other scan.
                ctx.R0 <<= 24;
                // CMP r0, #0
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // No hit at this position, so the scan continues.
                    goto columnNext;
                }
                // A hit ends the scan at once and marks R5.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // MOVS r5, #1
                ctx.R5 = 1;
            }
            // CMP r5, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            lhs = ctx.R5;
            rhs = 0;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BNE epilogue
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // A hit abandons the case, with the counter already spent and byte 9 unchanged.
                goto epilogue;
            }
            // MOVS r2, #0
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // Writes value 0 to each tile on the line at the midpoint of the second coordinate.
            // The range is the first coordinate from halfword 0 to, but not including, halfword 4.
            ctx.R2 = 0;
            // LDRSH r4, [r7, r2]
            ctx.R4 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 1593335544u);
            // MOVS r3, #4
            ctx.R3 = 4;
            // LDRSH r0, [r7, r3]
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 3658209803u);
            // CMP r4, r0
            lhs = ctx.R4;
            rhs = ctx.R0;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // Entered only when the range holds at least one position. The loop below tests at its
            // bottom.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // ADDS r0, r4, #0
                    lhs = ctx.R4;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    // MOV r1, r8
                    ctx.R1 = ctx.R8;
                    // BL GetTileMut
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804F7DD;
                    Funcs.GetTileMut(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F7DC)) return;
                    // MOVS r1, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    // The MOVS that loads 0 sets Z and clears N.
                    ctx.R1 = 0;
                    // BL SetTerrainSecondaryWithFlag
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804F7E3;
                    Funcs.SetTerrainSecondaryWithFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F7E2)) return;
                    // ADDS r4, r4, #1
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // R5 is used as the offset register holding 4, which discards its 0. The
                    // marking phase reloads R5 before using it.
                    ctx.R4 += 1;
                    // MOVS r5, #4
                    ctx.R5 = 4;
                    // LDRSH r0, [r7, r5]
                    ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R5, 3690191859u);
                    // CMP r4, r0
                    lhs = ctx.R4;
                    rhs = ctx.R0;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // MOVS r0, #2
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Sets bit 0x80 on tiles whose second coordinate runs from halfword 2 up to, but not
            // including, the midpoint, across the whole first range. Example: bounds 4 and 12 give
            // midpoint 8, so second coordinates 4 to 7 are marked.
            ctx.R0 = 2;
            // LDRSH r5, [r7, r0]
            ctx.R5 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 3674266368u);
            // CMP r5, r8
            lhs = ctx.R5;
            rhs = ctx.R8;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BGE markStructure
            if (ctx.N != ctx.V)
            {
                // Not taken when halfword 2 is already at or past the midpoint, in which case
                // nothing is marked.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto markStructure;
            }
            while (true)
            {
                // R6 keeps the next row value across the calls, and R4 restarts at halfword 0 for
                // every row.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // MOVS r1, #0
                ctx.R1 = 0;
                // LDRSH r4, [r7, r1]
                ctx.R4 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 1589141176u);
                // MOVS r2, #4
                ctx.R2 = 4;
                // LDRSH r0, [r7, r2]
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 1115964036u);
                // ADDS r6, r5, #1
                ctx.R6 = ctx.R5 + 1;
                // CMP r4, r0
                lhs = ctx.R4;
                rhs = ctx.R0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // MOV r0, r4
                        ctx.R0 = ctx.R4;
                        // ADDS r1, r5, #0
                        lhs = ctx.R5;
                        rhs = 0;
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R1 = result;
                        // BL GetTileMut
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // This time GetTileMut gets the column in R0 from R4 and the row in R1
                        // from R5.
                        ctx.R14 = 0x804F80D;
                        Funcs.GetTileMut(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F80C)) return;
                        // LDRH r2, [r0, #0]
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
                        // The same 0x80 read-modify-write on the tile's first halfword as in the
                        // other layout.
                        ctx.R2 = Loads.Halfword(ctx.R0, 1125204753u);
                        // MOVS r1, #0x80
                        ctx.R1 = 0x80;
                        // ORRS r1, r2
                        ctx.R1 |= ctx.R2;
                        // STRH r1, [r0, #0]
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                        // ADDS r4, r4, #1
                        ctx.R4 += 1;
                        // MOVS r3, #4
                        ctx.R3 = 4;
                        // LDRSH r0, [r7, r3]
                        ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 3690126322u);
                        // CMP r4, r0
                        lhs = ctx.R4;
                        rhs = ctx.R0;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        if (ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // MOV r5, r6
                ctx.R5 = ctx.R6;
                // CMP r5, r8
                lhs = ctx.R5;
                rhs = ctx.R8;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // The loop ends when R5 reaches the midpoint in R8.
                if (ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Both layouts of case 0 finish at markStructure.
            goto markStructure;
        // Case 1 (draw 2) needs both spans, halfword 4 minus 0 and halfword 6 minus 2, to exceed
        // 5. It saves the rounded midpoints in the two stack slots. It writes value 4 to the
        // twelve border tiles of the 4-by-4 block around them, then ORs bits into the halfword at
        // offset 4 of the four inner tiles.
        variant1:
            // MOVS r4, #4
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R4 = 4;
            // LDRSH r3, [r7, r4]
            ctx.R3 = Loads.SignedHalfword(ctx.R7 + ctx.R4, 1601789817u);
            // MOVS r5, #0
            ctx.R5 = 0;
            // LDRSH r1, [r7, r5]
            ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R5, 671426565u);
            // SUBS r0, r3, r1
            ctx.R0 = ctx.R3 - ctx.R1;
            // CMP r0, #5
            lhs = ctx.R0;
            // BLE exits when the span is 5 or less (signed). The smallest span that proceeds is 6,
            // for example bounds 10 and 16.
            rhs = 5;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BLE epilogue
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            }
            // MOVS r0, #6
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            // The same check is made on the second axis. R3, R1, R4 and R2 keep the four bounds
            // for the midpoint step.
            ctx.R0 = 6;
            // LDRSH r4, [r7, r0]
            ctx.R4 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 1601855354u);
            // MOVS r5, #2
            ctx.R5 = 2;
            // LDRSH r2, [r7, r5]
            ctx.R2 = Loads.SignedHalfword(ctx.R7 + ctx.R5, 671426565u);
            // SUBS r0, r4, r2
            ctx.R0 = ctx.R4 - ctx.R2;
            // CMP r0, #5
            lhs = ctx.R0;
            rhs = 5;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BLE epilogue
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            }
            // The midpoints go to [SP] and [SP+4], the eight bytes reserved at entry, because R0
            // to R3 are needed for call arguments below. Example: bounds 10 and 20 give 15, and
            // bounds 4 and 12 give 8.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 3, 2, 2, 0);
            // ADDS r0, r1, r3
            ctx.R0 = ctx.R1 + ctx.R3;
            // LSRS r1, r0, #31
            ctx.R1 = ctx.R0 >> 31;
            // ADDS r0, r0, r1
            ctx.R0 += ctx.R1;
            // ASRS r0, r0, #1
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            // STR r0, [sp, #0]
            Memory.Write32(ctx.R13, ctx.R0);
            // ADDS r0, r2, r4
            ctx.R0 = ctx.R2 + ctx.R4;
            // LSRS r1, r0, #31
            ctx.R1 = ctx.R0 >> 31;
            // ADDS r0, r0, r1
            ctx.R0 += ctx.R1;
            // ASRS r0, r0, #1
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            // STR r0, [sp, #4]
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            // LDR r1, =#0x202F1C8
            ctx.R1 = 0x202F1C8;
            // LDR r0, [r1, #0]
            ctx.R0 = Loads.Word(ctx.R1, 3506491648u);
            // CMP r0, #0
            lhs = ctx.R0;
            rhs = 0;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BEQ epilogue
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            }
            // SUBS r0, #1
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // The counter is decremented only after both size checks pass. A too-small area leaves
            // it as it was.
            ctx.R0 -= 1;
            // STR r0, [r1, #0]
            Memory.Write32(ctx.R1, ctx.R0);
            // ADDS r0, r7, #0
            lhs = ctx.R7;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            // BL SetSpawnFlag5
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F86F;
            Funcs.SetSpawnFlag5(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F86E)) return;
            // LDR r5, [sp, #0]
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
            // R5 is the first midpoint minus 2 and R10 is the second minus 2. Together they name
            // the block's top-left corner, which is (13, 6) with midpoints 15 and 8.
            ctx.R5 = Loads.Word(ctx.R13, 2550241281u);
            // SUBS r5, #2
            ctx.R5 -= 2;
            // LDR r0, [sp, #4]
            ctx.R0 = Loads.Word(ctx.R13 + 4, 1182942850u);
            // SUBS r0, #2
            ctx.R0 -= 2;
            // MOV r10, r0
            ctx.R10 = ctx.R0;
            // ADDS r0, r5, #0
            lhs = ctx.R5;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            // MOV r1, r10
            ctx.R1 = ctx.R10;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F881;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F880)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            // The value 4 in R1 is what every border tile in this case receives.
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F887;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F886)) return;
            // LDR r1, [sp, #0]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // R9 is the first midpoint minus 1, which is 14 in the example. With R8 set to the
            // midpoint plus 1 (16) further on, R5, R9, [SP] and R8 give the block's four first
            // coordinates, 13 to 16.
            ctx.R1 = Loads.Word(ctx.R13, 1183401609u);
            // SUBS r1, r1, #1
            lhs = ctx.R1;
            rhs = 1;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // Computed with flags by SUBS, then kept in R9 because the calls below may change R1.
            ctx.R1 = result;
            // MOV r9, r1
            ctx.R9 = ctx.R1;
            // MOV r0, r9
            ctx.R0 = ctx.R9;
            // MOV r1, r10
            ctx.R1 = ctx.R10;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F895;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F894)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F89B;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F89A)) return;
            // LDR r0, [sp, #0]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R13, 4160354297u);
            // MOV r1, r10
            ctx.R1 = ctx.R10;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F8A3;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F8A2)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F8A9;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F8A8)) return;
            // LDR r2, [sp, #0]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R2 = Loads.Word(ctx.R13, 1183860368u);
            // ADDS r2, r2, #1
            lhs = ctx.R2;
            rhs = 1;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            // R8 becomes the first midpoint plus 1, which completes the top row with first
            // coordinates 13 to 16 at second coordinate 6.
            ctx.R2 = result;
            // MOV r8, r2
            ctx.R8 = ctx.R2;
            // MOV r0, r8
            ctx.R0 = ctx.R8;
            // MOV r1, r10
            ctx.R1 = ctx.R10;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F8B7;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F8B6)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F8BD;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F8BC)) return;
            // LDR r6, [sp, #4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R6 is the second midpoint minus 1 and, a little later, R4 is the midpoint plus 1.
            // R10, R6, [SP+4] and R4 then hold second coordinates 6 to 9 in the example.
            ctx.R6 = Loads.Word(ctx.R13 + 4, 472390696u);
            // SUBS r6, #1
            ctx.R6 -= 1;
            // MOV r0, r5
            ctx.R0 = ctx.R5;
            // ADDS r1, r6, #0
            lhs = ctx.R6;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F8C9;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F8C8)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F8CF;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F8CE)) return;
            // ADDS r0, r5, #0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            lhs = ctx.R5;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            // LDR r1, [sp, #4]
            ctx.R1 = Loads.Word(ctx.R13 + 4, 4267572829u);
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F8D7;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F8D6)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F8DD;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F8DC)) return;
            // LDR r4, [sp, #4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R4 is the second midpoint plus 1, used as the block's last row.
            ctx.R4 = Loads.Word(ctx.R13 + 4, 472390696u);
            // ADDS r4, #1
            ctx.R4 += 1;
            // MOV r0, r5
            ctx.R0 = ctx.R5;
            // ADDS r1, r4, #0
            lhs = ctx.R4;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F8E9;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F8E8)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F8EF;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F8EE)) return;
            // MOV r0, r5
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            // ADDS r1, r4, #0
            lhs = ctx.R4;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F8F7;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F8F6)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F8FD;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F8FC)) return;
            // MOV r0, r9
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            // ADDS r1, r4, #0
            lhs = ctx.R4;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F905;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F904)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F90B;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F90A)) return;
            // LDR r0, [sp, #0]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R13, 4160354297u);
            // ADDS r1, r4, #0
            lhs = ctx.R4;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F913;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F912)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F919;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F918)) return;
            // MOV r0, r8
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R8 and R10 name the top-right corner, (16, 6) in the example.
            ctx.R0 = ctx.R8;
            // MOV r1, r10
            ctx.R1 = ctx.R10;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F921;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F920)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F927;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F926)) return;
            // MOV r0, r8
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            // ADDS r1, r6, #0
            lhs = ctx.R6;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F92F;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F92E)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F935;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F934)) return;
            // MOV r0, r8
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = ctx.R8;
            // LDR r1, [sp, #4]
            ctx.R1 = Loads.Word(ctx.R13 + 4, 4264230442u);
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F93D;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F93C)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F943;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F942)) return;
            // MOV r0, r8
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            // ADDS r1, r4, #0
            lhs = ctx.R4;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F94B;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F94A)) return;
            // MOVS r1, #4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F951;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F950)) return;
            // MOV r0, r9
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            // ADDS r1, r6, #0
            lhs = ctx.R6;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F959;
            Funcs.GetTileMut(ctx);
            // From here on, the four inner tiles, (14..15, 7..8) in the example, are edited
            // directly at tile pointer plus 4. Tile (14, 7) gets 0x4, 0x40 and 0x10, and the other
            // three get 0x2 and 0x10.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F958)) return;
            // LDRH r2, [r0, #4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            // A read-modify-write at offset 4 of the tile. Existing bits are kept, and the store
            // keeps 16 bits.
            ctx.R2 = Loads.Halfword(ctx.R0 + 4, 1125204753u);
            // MOVS r1, #4
            ctx.R1 = 4;
            // ORRS r1, r2
            ctx.R1 |= ctx.R2;
            // STRH r1, [r0, #4]
            Memory.Write16(ctx.R0 + 4, (ushort)ctx.R1);
            // MOV r0, r9
            ctx.R0 = ctx.R9;
            // ADDS r1, r6, #0
            lhs = ctx.R6;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F969;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F968)) return;
            // LDRH r1, [r0, #4]
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
            // The same tile as the previous call, (14, 7), now also gets 0x40.
            ctx.R1 = Loads.Halfword(ctx.R0 + 4, 1125204753u);
            // MOVS r2, #0x40
            ctx.R2 = 0x40;
            // ORRS r1, r2
            ctx.R1 |= ctx.R2;
            // STRH r1, [r0, #4]
            Memory.Write16(ctx.R0 + 4, (ushort)ctx.R1);
            // LDR r0, [sp, #0]
            ctx.R0 = Loads.Word(ctx.R13, 4160354297u);
            // ADDS r1, r6, #0
            lhs = ctx.R6;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F979;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F978)) return;
            // LDRH r1, [r0, #4]
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 4, 0, 2);
            // R4 holds the mask 2 for the next three ORs. It is not reloaded between them because
            // it keeps its value across the calls.
            ctx.R1 = Loads.Halfword(ctx.R0 + 4, 1126253345u);
            // MOVS r4, #2
            ctx.R4 = 2;
            // ORRS r1, r4
            result = ctx.R1 | ctx.R4;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R1 = result;
            // STRH r1, [r0, #4]
            Memory.Write16(ctx.R0 + 4, (ushort)ctx.R1);
            // MOV r0, r9
            ctx.R0 = ctx.R9;
            // LDR r1, [sp, #4]
            ctx.R1 = Loads.Word(ctx.R13 + 4, 4261740036u);
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F989;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F988)) return;
            // LDRH r1, [r0, #4]
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 3, 2, 1);
            ctx.R1 = Loads.Halfword(ctx.R0 + 4, 2155970689u);
            // ORRS r1, r4
            result = ctx.R1 | ctx.R4;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R1 = result;
            // STRH r1, [r0, #4]
            Memory.Write16(ctx.R0 + 4, (ushort)ctx.R1);
            // LDR r0, [sp, #0]
            ctx.R0 = Loads.Word(ctx.R13, 4160354297u);
            // LDR r1, [sp, #4]
            ctx.R1 = Loads.Word(ctx.R13 + 4, 4261281277u);
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F997;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F996)) return;
            // LDRH r1, [r0, #4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            ctx.R1 = Loads.Halfword(ctx.R0 + 4, 2155970689u);
            // ORRS r1, r4
            ctx.R1 |= ctx.R4;
            // STRH r1, [r0, #4]
            Memory.Write16(ctx.R0 + 4, (ushort)ctx.R1);
            // MOV r0, r9
            ctx.R0 = ctx.R9;
            // ADDS r1, r6, #0
            lhs = ctx.R6;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F9A5;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F9A4)) return;
            // LDRH r1, [r0, #4]
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
            // R4 now holds 0x10, the mask that all four inner tiles receive, starting with (14,
            // 7).
            ctx.R1 = Loads.Halfword(ctx.R0 + 4, 1126253345u);
            // MOVS r4, #0x10
            ctx.R4 = 0x10;
            // ORRS r1, r4
            ctx.R1 |= ctx.R4;
            // STRH r1, [r0, #4]
            Memory.Write16(ctx.R0 + 4, (ushort)ctx.R1);
            // LDR r0, [sp, #0]
            ctx.R0 = Loads.Word(ctx.R13, 4160354297u);
            // ADDS r1, r6, #0
            lhs = ctx.R6;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F9B5;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F9B4)) return;
            // LDRH r1, [r0, #4]
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 4, 0, 2);
            ctx.R1 = Loads.Halfword(ctx.R0 + 4, 2155970689u);
            // ORRS r1, r4
            result = ctx.R1 | ctx.R4;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R1 = result;
            // STRH r1, [r0, #4]
            Memory.Write16(ctx.R0 + 4, (ushort)ctx.R1);
            // MOV r0, r9
            ctx.R0 = ctx.R9;
            // LDR r1, [sp, #4]
            ctx.R1 = Loads.Word(ctx.R13 + 4, 4259839463u);
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F9C3;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F9C2)) return;
            // LDRH r1, [r0, #4]
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 3, 2, 1);
            ctx.R1 = Loads.Halfword(ctx.R0 + 4, 2155970689u);
            // ORRS r1, r4
            result = ctx.R1 | ctx.R4;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R1 = result;
            // STRH r1, [r0, #4]
            Memory.Write16(ctx.R0 + 4, (ushort)ctx.R1);
            // LDR r0, [sp, #0]
            ctx.R0 = Loads.Word(ctx.R13, 4160354297u);
            // LDR r1, [sp, #4]
            ctx.R1 = Loads.Word(ctx.R13 + 4, 4259380704u);
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804F9D1;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804F9D0)) return;
            // LDRH r1, [r0, #4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
            // The last OR collects the value in R4 rather than R1. The stored halfword is the same
            // either way.
            ctx.R1 = Loads.Halfword(ctx.R0 + 4, 2156167300u);
            // ORRS r4, r1
            ctx.R4 |= ctx.R1;
            // STRH r4, [r0, #4]
            Memory.Write16(ctx.R0 + 4, (ushort)ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Case 1 ends by setting byte 9.
            goto markStructure;
        // Case 2 (draw 3) needs both spans to exceed 4. It draws two first coordinates and two
        // second coordinates inside the bounds with a margin, sorts each pair, and writes value 0
        // to every tile of the rectangle they span, both ends included.
        variant2:
            // MOVS r4, #4
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R4 = 4;
            // LDRSH r3, [r7, r4]
            ctx.R3 = Loads.SignedHalfword(ctx.R7 + ctx.R4, 1601855354u);
            // MOVS r5, #0
            ctx.R5 = 0;
            // LDRSH r2, [r7, r5]
            ctx.R2 = Loads.SignedHalfword(ctx.R7 + ctx.R5, 671361028u);
            // SUBS r0, r3, r2
            ctx.R0 = ctx.R3 - ctx.R2;
            // CMP r0, #4
            lhs = ctx.R0;
            // The span must be at least 5. For example, bounds 10 and 14 exit and bounds 10 and 15
            // proceed.
            rhs = 4;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BLE epilogue
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            }
            // MOVS r1, #6
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 6;
            // LDRSH r0, [r7, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 1597595449u);
            // MOVS r4, #2
            ctx.R4 = 2;
            // LDRSH r1, [r7, r4]
            ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R4, 671361028u);
            // SUBS r0, r0, r1
            ctx.R0 -= ctx.R1;
            // CMP r0, #4
            lhs = ctx.R0;
            rhs = 4;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BLE epilogue
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            }
            // ADDS r0, r2, #2
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // DungeonRandRange receives the low end, halfword 0 plus 2, in R0 and the high end,
            // halfword 4 minus 3, in R1. It reuses R2 and R3 from the size check. For bounds 10
            // and 20 these are 12 and 17.
            ctx.R0 = ctx.R2 + 2;
            // SUBS r1, r3, #3
            lhs = ctx.R3;
            rhs = 3;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            ctx.R1 = result;
            // BL DungeonRandRange
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804FA05;
            Funcs.DungeonRandRange(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FA04)) return;
            // ADDS r4, r0, #0
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
            // Draw order: R4 gets a first coordinate, R10 a second, R9 a first and R6 a second.
            // All four draws happen before the counter test, so the random sequence advances even
            // when the counter is zero and the case exits.
            ctx.R4 = ctx.R0;
            // MOVS r5, #2
            ctx.R5 = 2;
            // LDRSH r0, [r7, r5]
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R5, 570827270u);
            // ADDS r0, #2
            ctx.R0 += 2;
            // MOVS r2, #6
            ctx.R2 = 6;
            // LDRSH r1, [r7, r2]
            ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 4030001204u);
            // SUBS r1, #3
            lhs = ctx.R1;
            rhs = 3;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            ctx.R1 = result;
            // BL DungeonRandRange
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804FA17;
            Funcs.DungeonRandRange(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FA16)) return;
            // MOV r10, r0
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
            ctx.R10 = ctx.R0;
            // MOVS r3, #0
            ctx.R3 = 0;
            // LDRSH r0, [r7, r3]
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 621028612u);
            // ADDS r0, #2
            ctx.R0 += 2;
            // MOVS r5, #4
            ctx.R5 = 4;
            // LDRSH r1, [r7, r5]
            ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R5, 4030001204u);
            // SUBS r1, #3
            lhs = ctx.R1;
            rhs = 3;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            ctx.R1 = result;
            // BL DungeonRandRange
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804FA29;
            Funcs.DungeonRandRange(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FA28)) return;
            // MOV r9, r0
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
            ctx.R9 = ctx.R0;
            // MOVS r1, #2
            ctx.R1 = 2;
            // LDRSH r0, [r7, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 570827270u);
            // ADDS r0, #2
            ctx.R0 += 2;
            // MOVS r2, #6
            ctx.R2 = 6;
            // LDRSH r1, [r7, r2]
            ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 4030001204u);
            // SUBS r1, #3
            lhs = ctx.R1;
            rhs = 3;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            ctx.R1 = result;
            // BL DungeonRandRange
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804FA3B;
            Funcs.DungeonRandRange(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FA3A)) return;
            // ADDS r6, r0, #0
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R1 is set to the counter address only after the draws, because the DungeonRandRange
            // calls use R1 for an argument.
            ctx.R6 = ctx.R0;
            // LDR r1, =#0x202F1C8
            ctx.R1 = 0x202F1C8;
            // LDR r0, [r1, #0]
            ctx.R0 = Loads.Word(ctx.R1, 3506491648u);
            // CMP r0, #0
            lhs = ctx.R0;
            rhs = 0;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BEQ epilogue
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            }
            // SUBS r0, #1
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // One unit of the counter is spent once the draws are done.
            ctx.R0 -= 1;
            // STR r0, [r1, #0]
            Memory.Write32(ctx.R1, ctx.R0);
            // ADDS r0, r7, #0
            lhs = ctx.R7;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            // BL SetSpawnFlag5
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804FA51;
            Funcs.SetSpawnFlag5(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FA50)) return;
            // CMP r4, r9
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            lhs = ctx.R4;
            rhs = ctx.R9;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            // C is not computed, because the swap decision (signed greater-than) needs only N, Z
            // and V.
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // If R4 is greater than R9 (signed), the two are swapped through R0, leaving R4 at
                // most R9. Example: draws 16 and 13 leave R4 = 13 and R9 = 16.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.R4 = ctx.R9;
                ctx.R9 = ctx.R0;
            }
            // CMP r10, r6
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            lhs = ctx.R10;
            rhs = ctx.R6;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The same ordering is applied to the second-coordinate pair, so R10 is at most
                // R6.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                ctx.R10 = ctx.R6;
                ctx.R6 = ctx.R0;
            }
            // MOV r5, r4
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R5 walks the first coordinate from R4 to R9 inclusive.
            ctx.R5 = ctx.R4;
            // CMP r5, r9
            lhs = ctx.R5;
            rhs = ctx.R9;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BGT markStructure
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto markStructure;
            }
            while (true)
            {
                // R8 keeps R5 + 1 across the inner calls, and R4 restarts at R10 for each value of
                // R5.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // MOV r4, r10
                ctx.R4 = ctx.R10;
                // ADDS r3, r5, #1
                ctx.R3 = ctx.R5 + 1;
                // MOV r8, r3
                ctx.R8 = ctx.R3;
                // CMP r4, r6
                lhs = ctx.R4;
                rhs = ctx.R6;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // Both loops run while their counter is less than or equal to its end. The test
                // enters the inner loop when R4 is at most R6.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // MOV r0, r5
                        ctx.R0 = ctx.R5;
                        // ADDS r1, r4, #0
                        lhs = ctx.R4;
                        rhs = 0;
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R1 = result;
                        // BL GetTileMut
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804FA7F;
                        Funcs.GetTileMut(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FA7E)) return;
                        // MOVS r1, #0
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R1 = 0;
                        // BL SetTerrainSecondaryWithFlag
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804FA85;
                        Funcs.SetTerrainSecondaryWithFlag(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FA84)) return;
                        // ADDS r4, #1
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R4 += 1;
                        // CMP r4, r6
                        lhs = ctx.R4;
                        rhs = ctx.R6;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        // Breaks only when R4 exceeds R6, so R6 itself is written. With R10 = 7
                        // and R6 = 9, positions 7, 8 and 9 are covered.
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // MOV r5, r8
                ctx.R5 = ctx.R8;
                // CMP r5, r9
                lhs = ctx.R5;
                rhs = ctx.R9;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // Breaks when R5 passes R9, after row R9 has been written. Example: R4 = 13 and R9
                // = 16 write first coordinates 13 to 16.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Case 2 finishes by setting byte 9.
            goto markStructure;
        // Case 3 (draw 4) needs both spans to be odd. After the counter check it makes 64
        // attempts. Each attempt picks random offsets from the two spans and writes value 0 to the
        // tile there only when the two offsets add up to an odd number.
        variant3:
            // MOVS r4, #4
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
            ctx.R4 = 4;
            // LDRSH r0, [r7, r4]
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R4, 1601789817u);
            // MOVS r5, #0
            ctx.R5 = 0;
            // LDRSH r1, [r7, r5]
            ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R5, 570499585u);
            // SUBS r0, r0, r1
            ctx.R0 -= ctx.R1;
            // MOVS r2, #1
            ctx.R2 = 1;
            // ANDS r0, r2
            ctx.R0 &= ctx.R2;
            // CMP r0, #0
            lhs = ctx.R0;
            // Bit 0 of the difference is its parity. An even span such as 20 minus 10 ends the
            // case here, and an odd one such as 21 minus 10 goes on.
            rhs = 0;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BEQ epilogue
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            }
            // MOVS r1, #6
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            ctx.R1 = 6;
            // LDRSH r0, [r7, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 1593401081u);
            // MOVS r3, #2
            ctx.R3 = 2;
            // LDRSH r1, [r7, r3]
            ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 1074806800u);
            // SUBS r0, r0, r1
            ctx.R0 -= ctx.R1;
            // ANDS r0, r2
            ctx.R0 &= ctx.R2;
            // CMP r0, #0
            lhs = ctx.R0;
            rhs = 0;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BEQ epilogue
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            }
            // LDR r1, =#0x202F1C8
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R1 = 0x202F1C8;
            // LDR r0, [r1, #0]
            ctx.R0 = Loads.Word(ctx.R1, 3506491648u);
            // CMP r0, #0
            lhs = ctx.R0;
            rhs = 0;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BEQ epilogue
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            }
            // SUBS r0, #1
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            ctx.R0 -= 1;
            // STR r0, [r1, #0]
            Memory.Write32(ctx.R1, ctx.R0);
            // ADDS r0, r7, #0
            lhs = ctx.R7;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            // BL SetSpawnFlag5
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804FAD3;
            Funcs.SetSpawnFlag5(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FAD2)) return;
            // MOVS r6, #63
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R6 counts down from 63, and the loop stops once it becomes negative, which gives
            // exactly 64 passes.
            ctx.R6 = 63;
            while (true)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // MOVS r4, #4
                ctx.R4 = 4;
                // LDRSH r0, [r7, r4]
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R4, 1601789817u);
                // MOVS r5, #0
                ctx.R5 = 0;
                // LDRSH r1, [r7, r5]
                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R5, 4030001204u);
                // SUBS r0, r0, r1
                lhs = ctx.R0;
                rhs = ctx.R1;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // DungeonRandInt is given the first span itself. The result in R4 is added to
                // halfword 0 as an offset.
                ctx.R0 = result;
                // BL DungeonRandInt
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804FAE3;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FAE2)) return;
                // ADDS r4, r0, #0
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                ctx.R4 = ctx.R0;
                // MOVS r1, #6
                ctx.R1 = 6;
                // LDRSH r0, [r7, r1]
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 1589206713u);
                // MOVS r2, #2
                ctx.R2 = 2;
                // LDRSH r1, [r7, r2]
                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 4030001204u);
                // SUBS r0, r0, r1
                lhs = ctx.R0;
                rhs = ctx.R1;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // The second span goes to DungeonRandInt in the same way, and the result lands in
                // R2.
                ctx.R0 = result;
                // BL DungeonRandInt
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804FAF3;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FAF2)) return;
                // ADDS r2, r0, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R2 = ctx.R0;
                // ADDS r0, r4, r2
                ctx.R0 = ctx.R4 + ctx.R2;
                // MOVS r5, #1
                ctx.R5 = 1;
                // ANDS r0, r5
                ctx.R0 &= ctx.R5;
                // R5 is set to 1 on every pass and is the value stored at byte 9 afterwards. A
                // tile is written only when R4 + R2 is odd. Offsets 3 and 4 sum to 7, so tile
                // (halfword 0 + 3, halfword 2 + 4) gets value 0, while offsets 2 and 4 are
                // skipped.
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    // MOVS r3, #0
                    ctx.R3 = 0;
                    // LDRSH r0, [r7, r3]
                    ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 604120066u);
                    // ADDS r0, r0, r4
                    ctx.R0 += ctx.R4;
                    // MOVS r4, #2
                    ctx.R4 = 2;
                    // LDRSH r1, [r7, r4]
                    ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R4, 4160354297u);
                    // ADDS r1, r1, r2
                    lhs = ctx.R1;
                    rhs = ctx.R2;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    // The second coordinate is halfword 2 plus the second draw. The first, in R0,
                    // is halfword 0 plus the first draw.
                    ctx.R1 = result;
                    // BL GetTileMut
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804FB0F;
                    Funcs.GetTileMut(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FB0E)) return;
                    // MOVS r1, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R1 = 0;
                    // BL SetTerrainSecondaryWithFlag
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804FB15;
                    Funcs.SetTerrainSecondaryWithFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FB14)) return;
                }
                // SUBS r6, #1
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 -= 1;
                // CMP r6, #0
                lhs = ctx.R6;
                rhs = 0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                // N differs from V only once R6 has dropped below zero, since this compare with 0
                // cannot overflow.
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // STRB r5, [r7, #9]
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            // Stores the 1 left in R5 into byte 9, then leaves through the epilogue instead of
            // markStructure. The result is the same.
            Memory.Write8(ctx.R7 + 9, (byte)ctx.R5);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto epilogue;
        // Case 4 (draw 5) spends the counter first. If both spans are odd it calls GenerateMaze.
        // Otherwise it writes value 0 to the centre tile and, when both spans exceed 4, also to
        // the centre's four direct neighbours.
        variant4:
            // LDR r1, =#0x202F1C8
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R1 = 0x202F1C8;
            // LDR r0, [r1, #0]
            ctx.R0 = Loads.Word(ctx.R1, 3495219284u);
            // CMP r0, #0
            lhs = ctx.R0;
            rhs = 0;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // BEQ epilogue
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Unlike the other cases, this zero-counter exit is checked straight away with no
                // size test before it.
                goto epilogue;
            }
            // The decrement comes before the shape is chosen, so every path below has used one
            // unit of the counter.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 3, 0, 2);
            // SUBS r0, #1
            ctx.R0 -= 1;
            // STR r0, [r1, #0]
            Memory.Write32(ctx.R1, ctx.R0);
            // MOVS r5, #4
            ctx.R5 = 4;
            // LDRSH r3, [r7, r5]
            ctx.R3 = Loads.SignedHalfword(ctx.R7 + ctx.R5, 1580883514u);
            // MOVS r0, #0
            ctx.R0 = 0;
            // LDRSH r2, [r7, r0]
            ctx.R2 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 604054529u);
            // SUBS r6, r3, r2
            ctx.R6 = ctx.R3 - ctx.R2;
            // MOVS r4, #1
            ctx.R4 = 1;
            // MOV r0, r6
            ctx.R0 = ctx.R6;
            // ANDS r0, r4
            ctx.R0 &= ctx.R4;
            // An even first span skips the second parity test and goes to the centre-tile path, so
            // only odd-and-odd spans reach mazeCase. Example: spans 11 and 9 build the maze, while
            // spans 11 and 8 do not.
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                // MOVS r1, #6
                ctx.R1 = 6;
                // LDRSH r0, [r7, r1]
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 1601789817u);
                // MOVS r5, #2
                ctx.R5 = 2;
                // LDRSH r1, [r7, r5]
                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R5, 1075855392u);
                // SUBS r0, r0, r1
                ctx.R0 -= ctx.R1;
                // ANDS r0, r4
                ctx.R0 &= ctx.R4;
                ctx.Z = ctx.R0 == 0;
                // BNE mazeCase
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto mazeCase;
                }
            }
            // R5 and R4 are the two midpoints, rounded toward zero. R6 still holds the first span,
            // and R2 minus R3 gives the second.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 0, 2, 0, 2);
            // ADDS r0, r2, r3
            ctx.R0 = ctx.R2 + ctx.R3;
            // LSRS r1, r0, #31
            ctx.R1 = ctx.R0 >> 31;
            // ADDS r0, r0, r1
            ctx.R0 += ctx.R1;
            // ASRS r5, r0, #1
            ctx.R5 = (uint)((int)ctx.R0 >> 1);
            // MOVS r0, #2
            ctx.R0 = 2;
            // LDRSH r3, [r7, r0]
            ctx.R3 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 1585077882u);
            // MOVS r1, #6
            ctx.R1 = 6;
            // LDRSH r2, [r7, r1]
            ctx.R2 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 264310721u);
            // ADDS r0, r3, r2
            ctx.R0 = ctx.R3 + ctx.R2;
            // LSRS r1, r0, #31
            ctx.R1 = ctx.R0 >> 31;
            // ADDS r0, r0, r1
            ctx.R0 += ctx.R1;
            // ASRS r4, r0, #1
            ctx.R4 = (uint)((int)ctx.R0 >> 1);
            // CMP r6, #4
            lhs = ctx.R6;
            rhs = 4;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            // The neighbours are written only when both spans are greater than 4 (signed). For
            // example, spans 6 and 5 qualify, but 6 and 4 do not.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // SUBS r0, r2, r3
                ctx.R0 = ctx.R2 - ctx.R3;
                // CMP r0, #4
                lhs = ctx.R0;
                rhs = 4;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Order of writes: (mid + 1, mid2), (mid, mid2 + 1), (mid - 1, mid2), then
                    // (mid, mid2 - 1), each with value 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // ADDS r0, r5, #1
                    ctx.R0 = ctx.R5 + 1;
                    // ADDS r1, r4, #0
                    lhs = ctx.R4;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R1 = result;
                    // BL GetTileMut
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804FB7F;
                    Funcs.GetTileMut(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FB7E)) return;
                    // MOVS r1, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R1 = 0;
                    // BL SetTerrainSecondaryWithFlag
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804FB85;
                    Funcs.SetTerrainSecondaryWithFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FB84)) return;
                    // ADDS r1, r4, #1
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4 + 1;
                    // ADDS r0, r5, #0
                    lhs = ctx.R5;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    // BL GetTileMut
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804FB8D;
                    Funcs.GetTileMut(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FB8C)) return;
                    // MOVS r1, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R1 = 0;
                    // BL SetTerrainSecondaryWithFlag
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804FB93;
                    Funcs.SetTerrainSecondaryWithFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FB92)) return;
                    // SUBS r0, r5, #1
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5 - 1;
                    // ADDS r1, r4, #0
                    lhs = ctx.R4;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R1 = result;
                    // BL GetTileMut
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804FB9B;
                    Funcs.GetTileMut(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FB9A)) return;
                    // MOVS r1, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R1 = 0;
                    // BL SetTerrainSecondaryWithFlag
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804FBA1;
                    Funcs.SetTerrainSecondaryWithFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FBA0)) return;
                    // SUBS r1, r4, #1
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4 - 1;
                    // ADDS r0, r5, #0
                    lhs = ctx.R5;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    // BL GetTileMut
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804FBA9;
                    Funcs.GetTileMut(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FBA8)) return;
                    // MOVS r1, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R1 = 0;
                    // BL SetTerrainSecondaryWithFlag
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x804FBAF;
                    Funcs.SetTerrainSecondaryWithFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FBAE)) return;
                }
            }
            // MOV r0, r5
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The centre (R5, R4) is written on every path of this case that does not build the
            // maze.
            ctx.R0 = ctx.R5;
            // ADDS r1, r4, #0
            lhs = ctx.R4;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
            // BL GetTileMut
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804FBB7;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FBB6)) return;
            // MOVS r1, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0;
            // BL SetTerrainSecondaryWithFlag
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804FBBD;
            Funcs.SetTerrainSecondaryWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FBBC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The non-maze path does not call SetSpawnFlag5, but it still sets byte 9.
            goto markStructure;
        // The maze path gives SetSpawnFlag5 and GenerateMaze the record pointer in R0, and
        // GenerateMaze also gets 1 in R1. R7 is copied again because R0 no longer holds the
        // pointer after the first call.
        mazeCase:
            // ADDS r0, r7, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            lhs = ctx.R7;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            // BL SetSpawnFlag5
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804FBCB;
            Funcs.SetSpawnFlag5(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FBCA)) return;
            // ADDS r0, r7, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            lhs = ctx.R7;
            rhs = 0;
            result = lhs + rhs;
            // Only C and V come from this copy, since the MOVS of 1 sets N and Z straight after.
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            // MOVS r1, #1
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 1;
            // BL GenerateMaze
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804FBD3;
            Funcs.GenerateMaze(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804FBD2)) return;
        // Shared success exit for cases 0, 1, 2 and 4, where byte 9 of the record is set to 1.
        // Paths that give up earlier jump past this point to epilogue and leave the byte as it
        // was.
        markStructure:
            // MOVS r0, #1
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 1;
            // STRB r0, [r7, #9]
            Memory.Write8(ctx.R7 + 9, (byte)ctx.R0);
        // Every path reaches this point with SP at the two local words. Dropping 8 bytes lines the
        // pops up with the pushes made at entry.
        epilogue:
            // ADD SP, #8
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 8;
            // POP {r3, r4, r5}
            uint _sp_589 = ctx.R13;
            // The first three words are the copies of R8, R9 and R10 that were pushed through R5
            // to R7. They come back through R3 to R5 and are moved to the high registers.
            uint _addr_pop_590 = _sp_589;
            ctx.R3 = Memory.Read32(_addr_pop_590, 1184974497u);
            ctx.R4 = Memory.Read32(_addr_pop_590 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(_addr_pop_590 + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_pop_590, 3);
            ctx.R13 = _sp_589 + 12;
            // MOV r8, r3
            ctx.R8 = ctx.R3;
            // MOV r9, r4
            ctx.R9 = ctx.R4;
            // MOV r10, r5
            ctx.R10 = ctx.R5;
            // POP {r4, r5, r6, r7}
            uint _sp_597 = ctx.R13;
            // Restores the caller's R4 to R7, so R7 no longer points to the record from here on.
            uint _addr_pop_598 = _sp_597;
            ctx.R4 = Memory.Read32(_addr_pop_598, 1191200512u);
            ctx.R5 = Memory.Read32(_addr_pop_598 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(_addr_pop_598 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(_addr_pop_598 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_pop_598, 4);
            ctx.R13 = _sp_597 + 16;
            // POP {r0}
            uint _sp_610 = ctx.R13;
            uint _addr_pop_611 = _sp_610;
            // The word saved from R14 is read into R0, and the BX below uses it to return.
            ctx.R0 = Memory.Read32(_addr_pop_611, 0u);
            ctx.R13 = _sp_610 + 4;
            // BX r0
            uint _bx_target_614 = ctx.R0;
            // Bit 0 of the target tells JumpCycles which instruction state the jump enters.
            Scheduler.Cycles += CPUTiming.JumpCycles(_bx_target_614, (_bx_target_614 & 1) != 0);
            // In the normal case the popped address equals the one captured at entry, and the
            // method simply returns to its caller.
            if ((_bx_target_614 & 0xFFFFFFFE) != returnAddress)
            {
                // Unsigned subtraction turns the window test into a single compare: a mismatching
                // target from 0x804F696 up to 0x804F696 + 0x54F raises JumpError. Example:
                // 0x804F700 gives 0x6A, which is inside the window. A target below 0x804F696 wraps
                // to a large value and falls outside.
                if ((_bx_target_614 & 0xFFFFFFFE) - 0x804F696U < 0x550U)
                    throw Recomp.JumpError("GenerateSecondaryStructure", 0x804FBE4, _bx_target_614);
                // A mismatching target outside that window is passed to IndirectJump, which
                // receives the full address with its state bit. This method then returns.
                Recomp.IndirectJump(ctx, _bx_target_614);
                return;
            }
            return;
        }
    }
}
