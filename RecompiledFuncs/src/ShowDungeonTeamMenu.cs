/*
 * Runs a team selection menu as an ARM Thumb routine over the register context `ctx`, and keeps
 * the cycle count in `Scheduler` up to date as it goes. It saves registers and reserves 124 bytes
 * of stack. It fills a 96-byte description block and flags up to four entries of an entity table.
 * It then loops once per frame: it draws the team list, moves the camera to the entry under the
 * cursor, and reads two input halfwords at 33707504 + 2 and + 4, whose bits lead to cursor moves,
 * confirmation, a start route or leaving. A confirmed member opens a sub-window with its own
 * per-frame loop, and cancelling that sub-window returns to the team list. The result goes back in
 * R0 (1 when the team list is cancelled, 0 otherwise), and the routine returns through the popped
 * link value, or through an indirect jump if that value is not the entry R14.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Expects R0 to hold a pointer whose word at +112 is read twice near the end, and R13 to
        /// be a valid stack pointer with room for 156 bytes below it. R4–R10 come back as they were
        /// on entry because they are restored from the stack, but R1 ends up holding the popped
        /// link value.
        /// </summary>
        public static void ShowDungeonTeamMenu(RecompContext ctx)
        {
            // Bit 0 of R14 only marks Thumb state, so it is cleared here. At exit the popped link
            // value is compared with this, with its own bit 0 cleared, to choose between a plain
            // return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;
            uint left, right, result, imm;
            // Charges the fetch cost of the entry sequence and services any due scheduler events
            // before the first stack write, so event handlers see the stack as it was on entry.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 3, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4–R7 and R14 as five words in a 20-byte frame, with R4 at the lowest address
            // and R14 at the highest, which is the order the pops at the end expect.
            uint highRegsTop = ctx.R13;
            uint highRegsBase = highRegsTop - 20u;
            Memory.Write32(highRegsBase, ctx.R4);
            Memory.Write32(highRegsBase + 4u, ctx.R5);
            Memory.Write32(highRegsBase + 8u, ctx.R6);
            Memory.Write32(highRegsBase + 12u, ctx.R7);
            Memory.Write32(highRegsBase + 16u, ctx.R14);
            // The same SequentialSaving adjustment follows each multi-word store and load in this
            // routine, with the base address and word count of that transfer.
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(highRegsBase, 5);
            ctx.R13 = highRegsTop - 20u;
            // A Thumb push can only name low registers, so R8–R10 are copied into R5–R7 and pushed
            // as a second 12-byte group; the epilogue reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint savedRegsTop = ctx.R13;
            uint savedRegsBase = savedRegsTop - 12u;
            Memory.Write32(savedRegsBase, ctx.R5);
            Memory.Write32(savedRegsBase + 4u, ctx.R6);
            Memory.Write32(savedRegsBase + 8u, ctx.R7);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(savedRegsBase, 3);
            ctx.R13 = savedRegsTop - 12u;
            // Reserves 124 bytes of locals. Layout as used below: sp+0 holds a word copy of the
            // cursor, sp+4 starts word slots indexed by cursor, sp+20 starts bytes indexed by
            // cursor, sp+24..sp+119 is the 96-byte block, and sp+120 holds the incoming R0. That
            // is 4+16+4+96+4 = 124.
            ctx.R13 = ctx.R13 - 124u;
            // The incoming R0 is kept here because R0 is overwritten by almost every call. It is
            // read back when an action is queued and when a sub-menu choice is applied.
            Memory.Write32(ctx.R13 + 120u, ctx.R0);
            // R4 points at the 96-byte block. The block ends at sp+120, just below the saved
            // argument, so clearing it leaves that argument intact.
            ctx.R4 = ctx.R13 + 24u;
            // An add of zero works as a flag-setting copy: result equals left, so C is false, and
            // V is false because right is zero.
            left = ctx.R4;
            right = 0u;
            result = left + right;
            ctx.C = result < left;
            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
            ctx.R0 = result;
            // Calls memset(R0 = block, R1 = 0, R2 = 96), so every field not written just below
            // starts at zero.
            ctx.R1 = 0u;
            imm = 96u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0u;
            ctx.R2 = imm;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 receives the odd return address for a Thumb call. If an unwind is running,
            // TryResumeAt is given the same address with bit 0 cleared (134614611 becomes
            // 134614610).
            ctx.R14 = 134614611u;
            Funcs.memset(ctx);
            // After every call, if an unwind is in progress and cannot resume at this point, the
            // routine returns at once without restoring registers or the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614610u))
                return;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 6, 5, 6, 0);
            // Fills fixed fields of the cleared block: word 6 at +4, halfwords 2 at +8 and +10, 14
            // at +12, and 16 at +14 and +16. The +4 word and the +10 halfword may be changed again
            // just after the first loop.
            ctx.R0 = 6u;
            Memory.Write32(ctx.R4 + 4u, ctx.R0);
            ctx.R0 = 2u;
            Memory.Write16(ctx.R4 + 8u, (ushort)ctx.R0);
            Memory.Write16(ctx.R4 + 10u, (ushort)ctx.R0);
            ctx.R0 = 14u;
            Memory.Write16(ctx.R4 + 12u, (ushort)ctx.R0);
            ctx.R0 = 16u;
            Memory.Write16(ctx.R4 + 14u, (ushort)ctx.R0);
            Memory.Write16(ctx.R4 + 16u, (ushort)ctx.R0);
            // Stores a fixed address as the word at block+20.
            ctx.R0 = 33747568u;
            Memory.Write32(ctx.R4 + 20u, ctx.R0);
            // Writes 3 into three words spaced 24 bytes apart, at block+28, +52 and +76.
            ctx.R0 = 3u;
            Memory.Write32(ctx.R4 + 28u, ctx.R0);
            Memory.Write32(ctx.R4 + 52u, ctx.R0);
            Memory.Write32(ctx.R4 + 76u, ctx.R0);
            // R5 is the loop index starting at 0, R9 keeps the block address for the rest of the
            // routine, and R8 = sp+4 is the base of the word slots read by cursor index.
            ctx.R5 = 0u;
            ctx.R9 = ctx.R4;
            ctx.R0 = ctx.R13 + 4u;
            ctx.R8 = ctx.R0;
            // Visits indices 0 through 3. Each entry is read from the table and handed to
            // EntityIsValid, and valid ones get a byte flag set.
            while (true)
            {
                Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // The word at 33797144 is a base pointer, and the entry address is the word at
                // base + 79228 + 4×index. For example, index 2 reads base + 79236.
                ctx.R6 = 33797144u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 1248283239u);
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 79228u;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                // R4 keeps the entry so it is still available after EntityIsValid returns; the
                // code reads R4 again after the call.
                ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 4158978020u);
                left = ctx.R4;
                right = 0u;
                result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134614671u;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614670u))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the returned value. A return of
                // 0x100 therefore counts as false, and 0x101 as true.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                    // For a valid entry, follows the word at entry+112 and sets the byte 343 bytes
                    // past it to 1. Invalid entries are left untouched.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 112u, 411113601u);
                    ctx.R2 = 343u;
                    ctx.R1 = ctx.R0 + ctx.R2;
                    ctx.R0 = 1u;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Loops back while index ≤ 3 (signed), and leaves when the condition `!Z && N ==
                // V`, meaning "greater than", holds. Trace: after index 3 the counter becomes 4,
                // 4−3 = 1 is positive and nonzero, so the loop ends after four passes.
                ctx.R5 = ctx.R5 + 1u;
                left = ctx.R5;
                right = 3u;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 1, 2);
            // R6 still holds 33797144 from the loop, so this reads the byte at base+1627. Only
            // when it is zero is the block changed: word +4 becomes 3 and halfword +10 goes from 2
            // to 3.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 406853696u);
            ctx.R1 = 1627u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 3506819333u);
            left = ctx.R0;
            right = 0u;
            result = left - right;
            ctx.Z = result == 0u;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 1, 0);
                ctx.R0 = 3u;
                // Uses R9 rather than R4 because R4 now holds the last table entry, not the block.
                ctx.R2 = ctx.R9;
                Memory.Write32(ctx.R2 + 4u, ctx.R0);
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2 + 10u, 2169536848u);
                left = ctx.R0;
                right = 1u;
                result = left + right;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
                Memory.Write16(ctx.R2 + 10u, (ushort)ctx.R0);
            }
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            // R6 is the menu block used for the cursor. Its signed halfword at +24 is the cursor
            // index. The fixed bytes read later at 33746489 and 33746490 are +41 and +42 of this
            // same block.
            ctx.R6 = 33746448u;
            // These two flags record how the outer loop ended. If both stay false, the exit came
            // from the sub-window after a choice was made.
            bool returnToLeader = false;
            bool actionQueued = false;
            while (true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // R7 starts each pass at 0 and is set to 1 only on the cancel route. It later
                // becomes the return value, once R7 is known not to hold the sub-window address.
                ctx.R7 = 0u;
                // Calls PrintOnDungeonTeamMenu(R0 = sp, R1 = block, R2 = 1). The stack area passed
                // in R0 is later read as cursor-indexed words at sp+4 and flag bytes at sp+20.
                ctx.R0 = ctx.R13;
                ctx.R1 = ctx.R9;
                imm = 1u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0u;
                ctx.R2 = imm;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134614731u;
                Funcs.PrintOnDungeonTeamMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614730u))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R10 is cleared on each pass and is set to 1 only on the start route. The
                // caller's R10 is restored from the stack at exit, so it can be used as a local
                // here.
                ctx.R0 = 0u;
                ctx.R10 = ctx.R0;
                bool startPressed = false;
                bool memberConfirmed = false;
                // Polls once per frame until the start route, the confirm route or one of the two
                // leave conditions ends the loop.
                while (true)
                {
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R1 = 24u;
                    // Reads the cursor as a signed halfword and uses it to index the word slots.
                    // For example, cursor 2 reads the word at sp+4+8 = sp+12.
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R1, 1145062464u);
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + ctx.R8;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 3675380497u);
                    left = ctx.R1;
                    right = 0u;
                    result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    // A negative slot value (N != V after comparing with 0) skips the camera
                    // update, so only slots ≥ 0 index the entity table.
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(6, 2, 3, 1, 3);
                        // Repeats the table lookup from the first loop. The entry is the word at
                        // base + 79228 + 4×slot, where the base is the word at 33797144.
                        ctx.R0 = 33797144u;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1246710351u);
                        ctx.R1 = ctx.R1 << 2;
                        ctx.R2 = 79228u;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 553656576u);
                        left = ctx.R4;
                        right = 0u;
                        result = left + right;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R0 = result;
                        imm = 0u;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0u;
                        ctx.R1 = imm;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134614771u;
                        // Calls TryPointCameraToMonster(entry, 0), then
                        // ChangeDungeonCameraPos(entry+4, 0, 1, 1). R4 carries the entry across
                        // the first call so that +4 can be added to it.
                        Funcs.TryPointCameraToMonster(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614770u))
                            return;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 4u;
                        left = ctx.R4;
                        right = 0u;
                        result = left + right;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R0 = result;
                        ctx.R1 = 0u;
                        ctx.R2 = 1u;
                        imm = 1u;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0u;
                        ctx.R3 = imm;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134614785u;
                        Funcs.ChangeDungeonCameraPos(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614784u))
                            return;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    left = ctx.R6;
                    right = 0u;
                    result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134614791u;
                    // Calls AddMenuCursorSprite with the menu block, then
                    // DungeonRunFrameActions(27). The value 27 is passed at every such call in
                    // this routine.
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614790u))
                        return;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    imm = 27u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0u;
                    ctx.R0 = imm;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134614797u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614796u))
                        return;
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R4 now points at the input block. Bits 0x80 and 0x40 of its halfword at +4
                    // move the cursor; bits 8, 1 and 2 of the halfword at +2 lead to the start,
                    // confirm and leave handling.
                    ctx.R4 = 33707504u;
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R4 + 4u, 1074282504u);
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    left = ctx.R0;
                    right = 0u;
                    result = left - right;
                    ctx.Z = result == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    // When bit 0x80 is set, plays PlayDungeonCursorSE(1) and then calls
                    // MoveMenuCursorDownWrapAround(menu block, 1). The new cursor is used from the
                    // next frame on.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        imm = 1u;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0u;
                        ctx.R0 = imm;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134614815u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614814u))
                            return;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        left = ctx.R6;
                        right = 0u;
                        result = left + right;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R0 = result;
                        imm = 1u;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0u;
                        ctx.R1 = imm;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134614823u;
                        Funcs.MoveMenuCursorDownWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614822u))
                            return;
                    }
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // The halfword is read again because R1 does not survive the calls above. R4
                    // still addresses the input block because the code reuses it after those
                    // calls.
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R4 + 4u, 1074282504u);
                    ctx.R0 = 64u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    left = ctx.R0;
                    right = 0u;
                    result = left - right;
                    ctx.Z = result == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    // Handled the same way as the 0x80 case, but calls MoveMenuCursorUpWrapAround.
                    // If both bits are set in one frame, both moves run: first down, then up.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        imm = 1u;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0u;
                        ctx.R0 = imm;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134614839u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614838u))
                            return;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        left = ctx.R6;
                        right = 0u;
                        result = left + right;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R0 = result;
                        imm = 1u;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0u;
                        ctx.R1 = imm;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134614847u;
                        Funcs.MoveMenuCursorUpWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614846u))
                            return;
                    }
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Bit 8 of the +2 halfword starts the start check.
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R4 + 2u, 1074282504u);
                    ctx.R0 = 8u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        ctx.R1 = 24u;
                        // Looks up the flag byte at sp+20+cursor. If it is nonzero, the start
                        // route is taken and the frame loop ends. If it is zero,
                        // PlayDungeonCancelSE runs and polling continues in this same frame.
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R1, 403249161u);
                        ctx.R1 = ctx.R13 + 20u;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Memory.Read8(ctx.R1, 3514290551u);
                        left = ctx.R0;
                        right = 0u;
                        result = left - right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            startPressed = true;
                            break;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134614875u;
                        Funcs.PlayDungeonCancelSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614874u))
                            return;
                    }
                    // The confirm check runs if bit 1 of the +2 halfword is set, or, when that bit
                    // is clear, if the byte at 33746489 (menu block +41) is nonzero.
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R4 + 2u, 1074282504u);
                    ctx.R0 = 1u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    bool skipConfirm = false;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R2 = 33746489u;
                        ctx.R0 = Memory.Read8(ctx.R2, 3490238472u);
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skipConfirm = true;
                        }
                    }
                    if (!skipConfirm)
                    {
                        Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        ctx.R1 = 24u;
                        // Uses the same per-cursor flag byte as the start check. Nonzero confirms
                        // the member and ends the frame loop; zero plays the cancel sound and
                        // keeps polling.
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R1, 403249161u);
                        ctx.R1 = ctx.R13 + 20u;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Memory.Read8(ctx.R1, 3512914274u);
                        left = ctx.R0;
                        right = 0u;
                        result = left - right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            memberConfirmed = true;
                            break;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134614911u;
                        Funcs.PlayDungeonCancelSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614910u))
                            return;
                    }
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R0 is reloaded with the input block's address here instead of reusing R4.
                    // Bit 2 of the +2 halfword leaves the loop with neither flag set, which
                    // selects the cancel route.
                    ctx.R0 = 33707504u;
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0 + 2u, 1074282504u);
                    ctx.R0 = 2u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    left = ctx.R0;
                    right = 0u;
                    result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    // A nonzero byte at 33746490 (menu block +42) also leaves through the cancel
                    // route. Otherwise the loop goes on to the next frame.
                    ctx.R2 = 33746490u;
                    ctx.R0 = Memory.Read8(ctx.R2, 3500003485u);
                    left = ctx.R0;
                    right = 0u;
                    result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    if (!ctx.Z)
                        break;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // On the start route, the start sound plays and R10 becomes 1. After the shared
                // redraw, this makes the routine queue an action directly instead of opening the
                // sub-window.
                if (startPressed)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134615115u;
                    Funcs.PlayDungeonStartButtonSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615114u))
                        return;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = 1u;
                    ctx.R10 = ctx.R2;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else if (memberConfirmed)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134615109u;
                    Funcs.PlayDungeonConfirmationSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615108u))
                        return;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134614935u;
                    Funcs.PlayDungeonCancelSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614934u))
                        return;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = 1u;
                }
                Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 3, 0, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // R5 is loaded with the menu block so it survives the calls below. The camera is
                // then pointed once more at the slot under the final cursor, using the same
                // negative-slot skip as in the frame loop.
                ctx.R5 = 33746448u;
                ctx.R1 = 24u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R1, 1145062464u);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R8;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 3675380497u);
                left = ctx.R1;
                right = 0u;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(6, 2, 3, 1, 3);
                    ctx.R0 = 33797144u;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1243367964u);
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R2 = 79228u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 553656576u);
                    left = ctx.R4;
                    right = 0u;
                    result = left + right;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                    imm = 0u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0u;
                    ctx.R1 = imm;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134614975u;
                    Funcs.TryPointCameraToMonster(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614974u))
                        return;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 4u;
                    left = ctx.R4;
                    right = 0u;
                    result = left + right;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                    ctx.R1 = 0u;
                    ctx.R2 = 1u;
                    imm = 1u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0u;
                    ctx.R3 = imm;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134614989u;
                    Funcs.ChangeDungeonCameraPos(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614988u))
                        return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                left = ctx.R5;
                right = 0u;
                result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134614995u;
                // Redraws the cursor and runs one frame, then calls sub_804AA60 with whatever
                // R0–R3 the previous call left.
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134614994u))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                imm = 27u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0u;
                ctx.R0 = imm;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615001u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615000u))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615005u;
                Funcs.sub_804AA60(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615004u))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A nonzero R7 means the cancel route was taken. The code leaves the outer loop
                // before the cursor is stored or any sub-menu work starts.
                left = ctx.R7;
                right = 0u;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    returnToLeader = true;
                    break;
                }
                Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 3, 2);
                // Saves the signed cursor at sp+0 for use after later calls, and also stores it as
                // the word at 33747552. AddTeamSubMenuOptions then gets sp as its argument.
                ctx.R1 = 24u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R1, 1226066196u);
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R1 = 33747552u;
                imm = 24u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0u;
                ctx.R2 = imm;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R2, 1181238888u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615031u;
                Funcs.AddTeamSubMenuOptions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615030u))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R10 = 1 (the start route) queues an action for the chosen slot and leaves. R10 =
                // 0 goes on to the sub-window.
                ctx.R0 = ctx.R10;
                left = ctx.R0;
                right = 0u;
                result = left - right;
                ctx.Z = result == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                    // Follows the saved argument: R4 = word at (arg+112). Calls
                    // SetMonsterActionFields(R4+68, 27). The cursor is reread from sp+0 because
                    // R0–R3 are not kept across the call. The low byte of the cursor's slot word
                    // is then stored at R4+72. For example, cursor 1 takes the word at sp+8.
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 120u, 471866400u);
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R1 + 112u, 809775172u);
                    ctx.R0 = ctx.R4;
                    left = ctx.R0;
                    right = 68u;
                    result = left + right;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                    imm = 27u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0u;
                    ctx.R1 = imm;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134615051u;
                    Funcs.SetMonsterActionFields(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615050u))
                        return;
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 3, 0, 2);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 1145062464u);
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + ctx.R8;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1881174048u);
                    left = ctx.R4;
                    right = 72u;
                    result = left + right;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R4 = result;
                    Memory.Write8(ctx.R4, (byte)ctx.R0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R7 is still 0 here, so this exit returns 0 without needing the reset below.
                    actionQueued = true;
                    break;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Calls CreateDungeonMenuSubWindow(R0 = block, R1 = 18).
                ctx.R0 = ctx.R9;
                imm = 18u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0u;
                ctx.R1 = imm;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615149u;
                Funcs.CreateDungeonMenuSubWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615148u))
                    return;
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // R4 takes the menu block from R5 and R5 takes the input block. R7 becomes menu
                // block +42, which is the same byte (33746490) that the team frame loop reads as a
                // leave condition. R7 therefore holds an address until it is reset.
                ctx.R4 = ctx.R5;
                ctx.R5 = 33707504u;
                ctx.R7 = ctx.R4;
                ctx.R7 = ctx.R7 + 42u;
                bool subActionChosen = false;
                // The sub-window frame loop uses the same cursor sprite, frame call and up/down
                // bits as the team loop. It ends when a choice is accepted, when bit 2 is set, or
                // when the byte at R7 is nonzero.
                while (true)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    left = ctx.R4;
                    right = 0u;
                    result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134615163u;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615162u))
                        return;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    imm = 27u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0u;
                    ctx.R0 = imm;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134615169u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615168u))
                        return;
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5 + 4u, 1074282504u);
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    left = ctx.R0;
                    right = 0u;
                    result = left - right;
                    ctx.Z = result == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        imm = 1u;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0u;
                        ctx.R0 = imm;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134615185u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615184u))
                            return;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        left = ctx.R4;
                        right = 0u;
                        result = left + right;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R0 = result;
                        imm = 1u;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0u;
                        ctx.R1 = imm;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134615193u;
                        Funcs.MoveMenuCursorDownWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615192u))
                            return;
                    }
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5 + 4u, 1074282504u);
                    ctx.R0 = 64u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    left = ctx.R0;
                    right = 0u;
                    result = left - right;
                    ctx.Z = result == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        imm = 1u;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0u;
                        ctx.R0 = imm;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134615209u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615208u))
                            return;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        left = ctx.R4;
                        right = 0u;
                        result = left + right;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R0 = result;
                        imm = 1u;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0u;
                        ctx.R1 = imm;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134615217u;
                        Funcs.MoveMenuCursorUpWrapAround(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615216u))
                            return;
                    }
                    // As in the team loop, a choice is tried when bit 1 of the +2 halfword is set
                    // or when the byte at 33746489 is nonzero.
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5 + 2u, 1074282504u);
                    ctx.R0 = 1u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    left = ctx.R0;
                    right = 0u;
                    result = left - right;
                    ctx.Z = result == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    bool skipChoice = false;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R2 = 33746489u;
                        ctx.R0 = Memory.Read8(ctx.R2, 3490238472u);
                        left = ctx.R0;
                        right = 0u;
                        result = left - right;
                        ctx.Z = result == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skipChoice = true;
                        }
                    }
                    if (!skipChoice)
                    {
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        imm = 24u;
                        ctx.N = (int)imm < 0;
                        ctx.Z = imm == 0u;
                        ctx.R1 = imm;
                        // Passes the signed cursor at menu block +24 to CanSubMenuItemBeChosen.
                        // Only the low byte of the result decides: nonzero accepts the choice,
                        // zero plays the cancel sound and keeps polling.
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 4281990969u);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134615243u;
                        Funcs.CanSubMenuItemBeChosen(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615242u))
                            return;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        left = ctx.R0;
                        right = 0u;
                        result = left - right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            subActionChosen = true;
                            break;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134615253u;
                        Funcs.PlayDungeonCancelSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615252u))
                            return;
                    }
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Bit 2 and the +42 byte end the sub-window loop with subActionChosen false,
                    // which is handled as a sub-window cancel.
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5 + 2u, 1074282504u);
                    ctx.R0 = 2u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    left = ctx.R0;
                    right = 0u;
                    result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R7, 3502756039u);
                    left = ctx.R0;
                    right = 0u;
                    result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    if (!ctx.Z)
                        break;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // For an accepted choice, calls ChosenSubMenuToAction_080615B4(R0 = word at
                // (arg+112) plus 68, R1 = sp), plays the confirmation sound and sets R4 = 0.
                if (subActionChosen)
                {
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 120u, 809775172u);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R1 + 112u, 1181304425u);
                    left = ctx.R0;
                    right = 68u;
                    result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;
                    ctx.R1 = ctx.R13;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134615133u;
                    Funcs.ChosenSubMenuToAction_080615B4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615132u))
                        return;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134615137u;
                    Funcs.PlayDungeonConfirmationSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615136u))
                        return;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    imm = 0u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0u;
                    ctx.R4 = imm;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134615273u;
                    Funcs.PlayDungeonCancelSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615272u))
                        return;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    imm = 1u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0u;
                    ctx.R4 = imm;
                }
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Redraws the cursor of the menu block and runs one frame, whichever way the
                // sub-window ended.
                ctx.R0 = 33746448u;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615281u;
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615280u))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                imm = 27u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0u;
                ctx.R0 = imm;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615287u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615286u))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R4 holds the 0 or 1 set above. If it is 0, the outer loop ends; if it is 1,
                // control returns to the top, which redraws the team list and resets R7 and R10.
                left = ctx.R4;
                right = 1u;
                result = left - right;
                ctx.Z = result == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // On the cancel route, the R0 result of GetLeader is passed straight to
            // TryPointCameraToMonster with R1 = 0. R7 keeps the value 1.
            if (returnToLeader)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615313u;
                Funcs.GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615312u))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                imm = 0u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0u;
                ctx.R1 = imm;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134615319u;
                Funcs.TryPointCameraToMonster(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615318u))
                    return;
            }
            else if (!actionQueued)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R7 = 0u;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0u;
            imm = 0u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0u;
            ctx.R1 = imm;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134615327u;
            // Calls sub_803EAF0(0, 0) on every non-unwinding exit.
            Funcs.sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134615326u))
                return;
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            // Copies R7 into R0 as the result: 1 after the team list was cancelled, 0 after a
            // queued action or a sub-window choice.
            left = ctx.R7;
            right = 0u;
            result = left + right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < left;
            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
            ctx.R0 = result;
            // Releases the 124 bytes of locals, then pops 12 bytes and 16 bytes, then the 4-byte
            // link word. In total R13 rises by 156, which matches the 20 + 12 + 124 bytes taken at
            // entry.
            ctx.R13 = ctx.R13 + 124u;
            uint popBase = ctx.R13;
            ctx.R3 = Memory.Read32(popBase, 1184974497u);
            ctx.R4 = Memory.Read32(popBase + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(popBase + 8u, 1184974497u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popBase, 3);
            ctx.R13 = popBase + 12u;
            // Puts the values pushed from R8–R10 back into those registers by way of R3–R5, in the
            // same slot order they were saved in.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191724808u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(popBase + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(popBase + 12u, 1191724808u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16u;
            popBase = ctx.R13;
            // The saved R14 is popped into R1, so R1 is overwritten on return while R0 keeps the
            // result.
            ctx.R1 = Memory.Read32(popBase, 3052451312u);
            ctx.R13 = popBase + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // If the popped value, with bit 0 cleared, equals the entry R14 with bit 0 cleared,
            // the routine just returns to its caller.
            if ((target & ~1u) != returnAddress)
            {
                // The unsigned subtraction covers both bounds in one test. Targets from 134614586
                // up to 758 bytes past it raise JumpError, and targets below 134614586 wrap to a
                // large value and fail the test.
                if ((target & ~1u) - 134614586u < 758u)
                    throw Recomp.JumpError("ShowDungeonTeamMenu", 134615342u, target);
                // Any other target is handed to IndirectJump, with the context as the pops left
                // it.
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
