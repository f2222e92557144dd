/*
 * Runs one routine on the CPU state held in ctx. It takes the pointer in R0, keeps it in R6, and
 * loads the word at R6 + 0x70 into R7. It then calls a chain of Funcs helpers, and their results
 * and several bytes read through R7 decide which further helpers run. R4-R10 and the link value
 * are saved on the stack at entry, and an 80-byte frame holds locals; every path except an
 * unwinding exit meets at one epilogue that restores them and leaves through the saved link value.
 * Cycle costs are added to Scheduler.Cycles block by block, and SequentialSaving reduces them for
 * multi-word transfers.
 */
using LibRecomp;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

using AGBModern;

public static partial class Funcs {
    public static partial class Original {
#pragma warning disable CA1707

        /// <summary>
        /// Expects R0 to hold a base pointer, which is copied into R6 and passed again as R0 to
        /// most helpers. R13 must point at a stack with at least 80 bytes free below it. R14 must
        /// hold the value the epilogue compares against the popped target.
        /// </summary>
        public static void HandleUseOrbAction_Async(RecompContext ctx) {
            // The link value with its low bit cleared. The epilogue compares the popped target
            // against it, also ignoring the low bit, to tell a plain return from a jump elsewhere.
            uint setReturn = ctx.R14 & ~1u;
            // Entry cost is charged before anything runs. Within this method, pending scheduler
            // events are polled only here; the cycle additions further down never call
            // HandleEvents themselves.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 3, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Scratch values reused by every flag computation, block copy and pop below; none
            // keeps a meaning from one block to the next.
            uint lhs, rhs, result, shifted, source, dest, popBase, target;

            // Saves R4-R7 and R14 as five consecutive words just below R13, lowest address first,
            // before R13 itself moves. The epilogue's second and third pops read them back in the
            // same order.
            Memory.Write32(ctx.R13 - 20, ctx.R4);
            Memory.Write32(ctx.R13 - 16, ctx.R5);
            Memory.Write32(ctx.R13 - 12, ctx.R6);
            Memory.Write32(ctx.R13 - 8, ctx.R7);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            // Each multi-word transfer is charged in the block cost first, then reduced by
            // SequentialSaving for that many sequential accesses starting at the lowest address.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 20, 5);
            ctx.R13 = ctx.R13 - 0x14;
            // R8-R10 are saved by copying them into R5-R7, whose own values are already on the
            // stack, and storing those. The epilogue's first pop lands in R3-R5 and is moved back
            // into R8-R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            Memory.Write32(ctx.R13 - 12, ctx.R5);
            Memory.Write32(ctx.R13 - 8, ctx.R6);
            Memory.Write32(ctx.R13 - 4, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 12, 3);
            ctx.R13 = ctx.R13 - 0xc;
            // Reserves 0x30 bytes of locals. With the 0x14 and 0xc pushes the frame is 0x50 = 80
            // bytes, which the epilogue undoes as 48 + 12 + 16 + 4.
            ctx.R13 = ctx.R13 - 0x30;
            // Adding 0 copies R0 into R6 while updating flags. With rhs 0, the carry test result <
            // lhs and the overflow test are always false; the same pattern precedes most helper
            // calls below.
            lhs = ctx.R0;
            rhs = 0;
            result = lhs + rhs;
            ctx.C = result < lhs;
            // For an add, overflow means both operands share a sign that the result lacks; the XOR
            // pair tests exactly that through bit 31.
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R6 = result;
            // R7 keeps this word for the rest of the method. Every later field read or write at R7
            // + 7, +68, +70, +172, +188 and +280 is relative to it.
            ctx.R7 = Loads.Word(ctx.R6 + 0x70, 571810325);
            (ctx.R1) = 0;
            (ctx.N) = (0x15) < 0;
            (ctx.Z) = (0x15) == 0;
            (ctx.R2) = 0x15;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume address plus one (134728533 against 134728532); the same
            // pairing is used for every call below.
            ctx.R14 = 134728533u;
            // Called with R0 still the incoming pointer, R1 = 0 and R2 = 0x15. Its R0 result is
            // then used as a pointer to a record: the first word goes to R5 and the first byte to
            // R1.
            Funcs.sub_8044D90(ctx);
            // If unwinding is active and TryResumeAt rejects this address, the method returns at
            // once with ctx as it stands and skips its own epilogue. Every later call site repeats
            // this check.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728532u)) return;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            (ctx.R2) = (ctx.R0);
            (ctx.R5) = Loads.Word((ctx.R2), 537403400);
            (ctx.R1) = Memory.Read8((ctx.R2), 1074282504);
            (ctx.R0) = 8;
            (ctx.R0) = (ctx.R0) & (ctx.R1);
            (ctx.Z) = (ctx.R0) == 0;
            // Bit 3 (mask 8) of the record's first byte selects the path. Clear continues the main
            // sequence. Set runs a short path that calls sub_8045BF8, logs one message and goes
            // straight to the epilogue. Example: 0x0C & 8 = 8, so the short path is taken.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // On the short path, R0 is a fixed constant and R1 the record pointer for
                // sub_8045BF8. Afterwards R1 becomes the word read at a second constant address,
                // passed with R0 = R6 to the logging helper.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                (ctx.R0) = 33742424;
                lhs = ctx.R2;
                rhs = 0;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R1) = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134728555u;
                Funcs.sub_8045BF8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728554u)) return;
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                (ctx.R0) = 135259112;
                (ctx.R1) = Loads.Word((ctx.R0), 4157994965);
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R0) = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134728565u;
                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728564u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Skips every later step, including the IsFloorOver check, and goes directly to
                // restoring registers.
                goto L_080BA11E;
            }
            // Copies 24 bytes from R7 + 68 into the locals at SP + 8 in two rounds of three words.
            // Each round advances source and destination by 12, so afterwards R1 = R7 + 92 and R0
            // = SP + 32. The copy at SP + 8 is what sub_8044D40 may receive near the end.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 3, 1);
            (ctx.R0) = (ctx.R13 + 8);
            (ctx.R1) = (ctx.R7);
            lhs = ctx.R1;
            rhs = 68;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            (ctx.R1) = result;
            source = ctx.R1;
            (ctx.R2) = Memory.Read32(source, 3374106908);
            (ctx.R3) = Memory.Read32(source + 4, 3374106908);
            (ctx.R4) = Memory.Read32(source + 8, 3374106908);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
            (ctx.R1) = source + 12;
            dest = ctx.R0;
            Memory.Write32(dest, (ctx.R2));
            Memory.Write32(dest + 4, (ctx.R3));
            Memory.Write32(dest + 8, (ctx.R4));
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(dest, 3);
            (ctx.R0) = dest + 12;
            source = ctx.R1;
            (ctx.R2) = Memory.Read32(source, 4157077447);
            (ctx.R3) = Memory.Read32(source + 4, 4157077447);
            (ctx.R4) = Memory.Read32(source + 8, 4157077447);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
            (ctx.R1) = source + 12;
            dest = ctx.R0;
            Memory.Write32(dest, (ctx.R2));
            Memory.Write32(dest + 4, (ctx.R3));
            Memory.Write32(dest + 8, (ctx.R4));
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(dest, 3);
            (ctx.R0) = dest + 12;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134728595u;
            // Called with R0 and R1 as the copy left them.
            Funcs.IsFloorwideFixedRoom(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728594u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            (ctx.R0) = (ctx.R0 << 24);
            lhs = ctx.R0;
            rhs = 0;
            result = lhs - rhs;
            ctx.Z = result == 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // A nonzero result logs one message with R0 = R6 and a word read from a constant
                // address. It then sets R4 = 1 and joins the common tail at L_080BA3B6, skipping
                // the move setup.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                (ctx.R0) = 135267524;
                (ctx.R1) = Loads.Word((ctx.R0), 4157994965);
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R0) = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134728611u;
                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728610u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                (ctx.R4) = 1;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080BA3B6;
            }
            // R8 = 1 acts as a flag for the later move step; within this method it is cleared only
            // where the byte at R7 + 172 equals 4. R4 = SP + 32 is the local buffer passed to
            // InitPokemonMove.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            (ctx.R0) = 1;
            (ctx.R8) = (ctx.R0);
            (ctx.R4) = (ctx.R13 + 32);
            (ctx.R5) = (ctx.R5 << 8);
            // R5 keeps the record word shifted left by 8, and the >> 24 yields bits 16-23 of the
            // original word. Example: 0x00AB1234 << 8 = 0xAB123400, and >> 24 gives 0xAB. C takes
            // bit 23 of the shifted value, the last bit shifted out.
            shifted = (ctx.R5) >> 24;
            (ctx.N) = (int)shifted < 0;
            (ctx.Z) = shifted == 0;
            (ctx.C) = ((ctx.R5) & 0x800000u) != 0;
            (ctx.R0) = shifted;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134728635u;
            // Receives that byte in R0. Its result is cut to 16 bits by the << 16 then >> 16 pair
            // (0x12345 becomes 0x2345). That value is passed as R1, with R0 = SP + 32, to
            // InitPokemonMove.
            Funcs.GetItemMoveID(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728634u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            (ctx.R1) = (ctx.R0);
            (ctx.R1) = (ctx.R1 << 16);
            (ctx.R1) = (ctx.R1 >> 16);
            lhs = ctx.R4;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            (ctx.R0) = result;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134728647u;
            Funcs.InitPokemonMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728646u)) return;
            // After the call, the byte at R7 + 7 picks the branch. R10 = SP + 32 and R9 = the
            // shifted record word are set here for the move step further down.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            (ctx.R0) = Memory.Read8((ctx.R7 + 7), 1185498793);
            (ctx.R10) = (ctx.R4);
            (ctx.R9) = (ctx.R5);
            (ctx.Z) = (ctx.R0) == 0;
            // Only a zero byte at R7 + 7 runs the AIConsiderMove block; a nonzero byte goes
            // straight to the check of R7 + 188.
            if (!(ctx.Z)) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Builds an argument block at SP + 40. The mask 0xFFFFFF00 clears the low byte of
                // the word there, and OR with R8 sets it to 1, so 0x12345678 becomes 0x12345601.
                // Then 10 is stored at SP + 44.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 3, 3, 1, 1);
                (ctx.R1) = 4294967040;
                (ctx.R0) = Loads.Word((ctx.R13 + 40), 1178682945);
                (ctx.R0) = (ctx.R0) & (ctx.R1);
                (ctx.R1) = (ctx.R8);
                (ctx.R0) = (ctx.R0) | (ctx.R1);
                Memory.Write32((ctx.R13 + 40), (ctx.R0));
                (ctx.R0) = 10;
                (ctx.R4) = (ctx.R13 + 40);
                Memory.Write32((ctx.R4 + 4), (ctx.R0));
                (ctx.R3) = 140;
                (ctx.R3) = (ctx.R3 << 1);
                (ctx.R2) = (ctx.R7) + (ctx.R3);
                (ctx.R0) = (ctx.R4);
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R1) = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134728689u;
                Funcs.AIConsiderMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728688u)) return;
                // The byte at SP + 40 after AIConsiderMove decides whether to continue; zero skips
                // the targeting step.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                (ctx.R0) = Memory.Read8((ctx.R4), 3490238472);
                (ctx.Z) = (ctx.R0) == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Stores the low three bits of the byte at SP + 41 into R7 + 70 (for example
                    // 0x0E & 7 = 6), then calls TargetTileInFront with R0 = R6.
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                    (ctx.R1) = Memory.Read8((ctx.R4 + 1), 1074282504);
                    (ctx.R0) = 7;
                    (ctx.R0) = (ctx.R0) & (ctx.R1);
                    (ctx.R1) = (ctx.R7);
                    (ctx.R1) = (ctx.R1) + 70;
                    Memory.Write8((ctx.R1), (byte)(ctx.R0));
                    lhs = ctx.R6;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    (ctx.R0) = result;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134728713u;
                    Funcs.TargetTileInFront(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728712u)) return;
                }
            }
            // The byte at R7 + 188 is compared with 1 and then with 7. Either value cancels the
            // move step, each with its own message constant. Any other value goes on to the check
            // of R7 + 172 at L_080BA2DE.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            (ctx.R0) = (ctx.R7);
            (ctx.R0) = (ctx.R0) + 188;
            (ctx.R0) = Memory.Read8((ctx.R0), 3507278092);
            (ctx.Z) = (ctx.R0) - 1 == 0;
            if (!(ctx.Z)) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // R0 is a fixed constant, R1 = R6 and R2 = 0 for SubstitutePlaceholderStringTags.
                // Afterwards R0 is set to the address whose word the shared logging code at
                // L_080BA330 reads.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                (ctx.R0) = 33742744;
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R1) = result;
                (ctx.N) = (int)(0) < (int)0;
                (ctx.Z) = (0) == 0;
                (ctx.R2) = 0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134728733u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728732u)) return;
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                (ctx.R0) = 135251732;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The value-1 and value-7 cases meet at L_080BA330 with only R0 differing
                // (135251732 against 135251736).
                goto L_080BA330;
            }
            // Z here comes only from the compare with 7; R0 still holds the byte read from R7 +
            // 188.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            (ctx.Z) = (ctx.R0) - 7 == 0;
            if (!(ctx.Z)) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080BA2DE;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            (ctx.R0) = 33742744;
            lhs = ctx.R6;
            rhs = 0;
            result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            (ctx.R1) = result;
            (ctx.N) = (int)(0) < (int)0;
            (ctx.Z) = (0) == 0;
            (ctx.R2) = 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134728763u;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728762u)) return;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            (ctx.R0) = 135251736;
        // Shared cancel path: logs with R1 = the word at R0 and R0 = R6, then goes to L_080BA3A4,
        // which sets R4 = 0. R8 is left at 1, but the move step is not reached.
        L_080BA330: ;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            (ctx.R1) = Loads.Word((ctx.R0), 4157994965);
            lhs = ctx.R6;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            (ctx.R0) = result;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134728773u;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728772u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_080BA3A4;
        L_080BA2DE:
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            (ctx.R0) = (ctx.R7);
            (ctx.R0) = (ctx.R0) + 172;
            (ctx.R0) = Memory.Read8((ctx.R0), 3507212555);
            (ctx.Z) = (ctx.R0) - 4 == 0;
            // Only the value 4 in the byte at R7 + 172 enters this branch. It substitutes tags,
            // logs a message, then clears both R4 and R8, so the move step is skipped and the tail
            // sees R4 = 0.
            if (!(ctx.Z)) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                (ctx.R0) = 33742744;
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R1) = result;
                (ctx.N) = (int)(0) < (int)0;
                (ctx.Z) = (0) == 0;
                (ctx.R2) = 0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134728805u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728804u)) return;
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                (ctx.R0) = 135251624;
                (ctx.R1) = Loads.Word((ctx.R0), 4157994965);
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R0) = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134728815u;
                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728814u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                (ctx.R4) = 0;
                (ctx.R8) = (ctx.R4);
            }
            // R8 still nonzero means no earlier check cancelled the move; zero falls through to
            // L_080BA3A4.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            (ctx.R0) = (ctx.R8);
            (ctx.Z) = ((ctx.R0)) == 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // R0 is again bits 16-23 of the record word, recovered from R9. The values 182 and
                // 191 take the first block; any other value jumps to L_080BA2D0.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                (ctx.R5) = (ctx.R9);
                (ctx.R0) = (ctx.R5) >> 24;
                (ctx.Z) = (ctx.R0) - 182 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    (ctx.Z) = (ctx.R0) - 191 == 0;
                    if (!(ctx.Z)) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_080BA2D0;
                    }
                }
                // For 182 or 191, sub_8044DF0 is called with R0 = R6, R1 = 0 and R2 = 122. The
                // buffer at SP + 32 is then adjusted before TryUseChosenMove.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R0) = result;
                (ctx.R1) = (0);
                (ctx.N) = (int)122 < (int)0;
                (ctx.Z) = 122 == 0;
                (ctx.R2) = (122);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134728847u;
                Funcs.sub_8044DF0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728846u)) return;
                // Sets bits 2 and 3 of the first byte at SP + 32 (OR 8, OR 4, so 0x01 becomes
                // 0x0D) and writes 10 to its byte at offset 4. Two stack arguments follow: [SP] =
                // 0 and [SP + 4] = SP + 32. The register arguments are R0 = R6, R1 = 0, R2 = the
                // extracted byte and R3 = 0.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 3, 4, 1, 1);
                (ctx.R2) = (ctx.R10);
                (ctx.R1) = Memory.Read8((ctx.R2), 603988992);
                (ctx.R0) = 8;
                (ctx.R4) = 0;
                (ctx.R0) = (ctx.R0) | (ctx.R1);
                (ctx.R3) = (ctx.R13 + 32);
                (ctx.R1) = 4;
                (ctx.R0) = (ctx.R0) | (ctx.R1);
                Memory.Write8((ctx.R3), (byte)(ctx.R0));
                (ctx.R0) = 10;
                Memory.Write8((ctx.R3 + 4), (byte)(ctx.R0));
                (ctx.R2) = (ctx.R5) >> 24;
                Memory.Write32((ctx.R13), (ctx.R4));
                Memory.Write32((ctx.R13 + 4), (ctx.R3));
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R0) = result;
                (ctx.R1) = (0);
                (ctx.N) = (int)(0) < (int)0;
                (ctx.Z) = (0) == 0;
                (ctx.R3) = (0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134728885u;
                Funcs.TryUseChosenMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728884u)) return;
                // This path does not copy TryUseChosenMove's result into R4, unlike L_080BA2D0; it
                // reaches the tail with whatever R4 holds after the call.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080BA3B6;
            L_080BA2D0:
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
                (ctx.R3) = (ctx.R9);
                (ctx.R2) = (ctx.R3) >> 24;
                (ctx.R0) = 0;
                Memory.Write32((ctx.R13), (ctx.R0));
                (ctx.R4) = (ctx.R10);
                Memory.Write32((ctx.R13 + 4), (ctx.R4));
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R0) = result;
                (ctx.R1) = (0);
                (ctx.N) = (int)(0) < (int)0;
                (ctx.Z) = (0) == 0;
                (ctx.R3) = (0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134728919u;
                Funcs.TryUseChosenMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728918u)) return;
                // The result's low byte becomes R4: shifting left and then right by 24 turns 0x1FF
                // into 0xFF.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                (ctx.R0) = (ctx.R0 << 24);
                (ctx.R4) = (ctx.R0) >> 24;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080BA3B6;
            }
        // Reached from the R7 + 188 cancel path and whenever R8 is zero. R4 = 0 makes the tail
        // skip both of its R4-dependent calls.
        L_080BA3A4:
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            (ctx.R4) = 0;
        // Common tail. R4 entering here decides the optional calls below: sub_8044DF0 when the
        // entity check passes, sub_8044D40 when it fails.
        L_080BA3B6: ;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            lhs = ctx.R6;
            rhs = 0;
            result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            (ctx.R0) = result;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134728933u;
            // EntityIsValid gets R0 = R6. The low byte of its result picks between the long
            // sequence and the short R4 check.
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728932u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            (ctx.R0) = (ctx.R0 << 24);
            (ctx.Z) = ((ctx.R0)) == 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // With a nonzero R4, sub_8044DF0 is called with the same arguments as on the
                // 182/191 path (R6, 0, 122) before the fixed sequence below.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                (ctx.Z) = ((ctx.R4)) == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    lhs = ctx.R6;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    (ctx.R0) = result;
                    (ctx.R1) = (0);
                    (ctx.N) = (int)122 < (int)0;
                    (ctx.Z) = 122 == 0;
                    (ctx.R2) = (122);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134728953u;
                    Funcs.sub_8044DF0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728952u)) return;
                }
                // Runs EnemyEvolution and then sub_806CE68 with R1 = 8; both take R6 as R0.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R0) = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134728959u;
                Funcs.EnemyEvolution(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728958u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R0) = result;
                (ctx.N) = (int)8 < (int)0;
                (ctx.Z) = 8 == 0;
                (ctx.R1) = (8);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134728967u;
                Funcs.sub_806CE68(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728966u)) return;
                // A nonzero byte at R7 + 7, the byte that earlier skipped AIConsiderMove, adds
                // DiscoverMinimap with R0 = R6 + 4 and then sub_807EC28 with R0 = 0.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                (ctx.R0) = Memory.Read8((ctx.R7 + 7), 3490041861);
                (ctx.Z) = ((ctx.R0)) == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    lhs = ctx.R6;
                    rhs = 4;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    (ctx.R0) = result;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134728979u;
                    Funcs.DiscoverMinimap(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728978u)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    (ctx.N) = (int)0 < (int)0;
                    (ctx.Z) = 0 == 0;
                    (ctx.R0) = 0;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134728985u;
                    Funcs.sub_807EC28(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728984u)) return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R0) = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134728991u;
                Funcs.sub_806A5B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728990u)) return;
                // R1 is the byte 14856 bytes past the pointer word stored at a constant address.
                // It is passed with R0 = R6 to TryTriggerMonsterHouseWithMsg_Async, and this path
                // then skips the sub_8044D40 step.
                AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                (ctx.R0) = 33797144;
                (ctx.R0) = Loads.Word((ctx.R0), 406853696);
                (ctx.R1) = 14856;
                (ctx.R0) = (ctx.R0) + (ctx.R1);
                (ctx.R1) = Memory.Read8((ctx.R0), 4160288760);
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R0) = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134729007u;
                Funcs.TryTriggerMonsterHouseWithMsg_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134729006u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080BA5EE;
            }
            // On the failing branch, R4 gets a full compare with 0; C is always set, since any
            // unsigned value is >= 0. A nonzero R4 calls sub_8044D40 with R0 = SP + 8 (the 24-byte
            // copy) and R1 = 0.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            lhs = ctx.R4;
            rhs = 0;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                (ctx.R0) = (ctx.R13 + 8);
                (ctx.N) = (int)(0) < (int)0;
                (ctx.Z) = (0) == 0;
                (ctx.R1) = (0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134729029u;
                Funcs.sub_8044D40(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134729028u)) return;
            }
        // Both tail branches reach IsFloorOver here; the early bit-3 exit never does.
        L_080BA5EE: ;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134729033u;
            Funcs.IsFloorOver(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134729032u)) return;
            // Only a zero low byte of IsFloorOver's result leads to sub_806A1B0 with R0 = R6.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            (ctx.R0) = (ctx.R0 << 24);
            lhs = ctx.R0;
            rhs = 0;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (!(ctx.Z)) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                lhs = ctx.R6;
                rhs = 0;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                (ctx.R0) = result;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134729045u;
                Funcs.sub_806A1B0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134729044u)) return;
            }
        // Single epilogue. Adding 48 frees the locals. The first three words (saved R8-R10) pass
        // through R3-R5 back into R8-R10, the next four restore R4-R7, and the last, the saved
        // R14, is popped into R0 as the target. R13 ends at its entry value, and R0 no longer
        // holds any helper result.
        L_080BA11E: ;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            (ctx.R13) = (ctx.R13 + 48);
            popBase = ctx.R13;
            (ctx.R3) = Memory.Read32(popBase, 1184974497);
            (ctx.R4) = Memory.Read32(popBase + 4, 1184974497);
            (ctx.R5) = Memory.Read32(popBase + 8, 1184974497);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
            (ctx.R13) = popBase + 12;
            (ctx.R8) = (ctx.R3);
            (ctx.R9) = (ctx.R4);
            (ctx.R10) = (ctx.R5);
            popBase = ctx.R13;
            (ctx.R4) = Memory.Read32(popBase, 1191200512);
            (ctx.R5) = Memory.Read32(popBase + 4, 1191200512);
            (ctx.R6) = Memory.Read32(popBase + 8, 1191200512);
            (ctx.R7) = Memory.Read32(popBase + 12, 1191200512);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            (ctx.R13) = popBase + 16;
            popBase = ctx.R13;
            (ctx.R0) = Memory.Read32(popBase, 3039868208);
            (ctx.R13) = popBase + 4;
            target = ctx.R0;
            // The target's low bit is passed to JumpCycles as its second argument.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // A target equal to setReturn, ignoring the low bit, is a plain return to the caller;
            // any other target is handed on.
            if ((target & ~1u) != setReturn) {
                // A target whose offset from 134728510 is below 0x226 throws JumpError. The
                // subtraction is unsigned, so a target below 134728510 wraps to a huge value and
                // goes to IndirectJump instead. For example, 134728510 + 0x100 throws, while
                // 134728500 gives 0xFFFFFFF6 and does not.
                if ((target & ~1u) - 134728510u < 0x226) throw Recomp.JumpError("HandleUseOrbAction_Async", 134729058u, target);
                Recomp.IndirectJump(ctx, target);
            }

            return;
        }
#pragma warning restore CA1707
    }
}
