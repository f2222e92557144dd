// ROM: 0x0802E0A0

using LibRecomp;
using static LibRecomp.CPUTiming;

using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Runs one step of a menu setup. It saves the callee's registers and calls
        /// RestoreSavedWindows. It then branches on a word read through a pointer stored at the
        /// fixed address kept in R4: value 1 builds the mailbox menu, value 6 builds the mail
        /// action menu, and any other value only fills a table. All three paths then call
        /// ResetUnusedInputStruct and ShowWindows, restore the saved registers, and return through
        /// the saved link value.
        /// </summary>
        public static void sub_802E0A0(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            uint lhs, rhs, sum, diff, src, dst;
            // Cycles are charged before the work is done, and pending scheduler events run as soon
            // as the running count reaches NextEvent.
            Scheduler.Cycles += 2 + ROMFetch(5, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            // The 20-byte frame holds five words (R4–R7 and R14), stored at increasing addresses
            // from the new stack pointer.
            uint frame = sp - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            // Multi-word transfers are charged in full by ROMFetch and then reduced by
            // SequentialSaving for the burst of the given word count.
            Scheduler.Cycles -= SequentialSaving(frame, 5);
            ctx.R13 = frame;
            // R8 is pushed by way of R7 in a separate 4-byte slot below the frame, because R8 is
            // reused as a source pointer in the value-1 path; the epilogue pops it back through
            // R3.
            ctx.R7 = ctx.R8;
            sp = ctx.R13;
            Memory.Write32(sp - 4u, ctx.R7);
            ctx.R13 = sp - 4u;
            // R4 keeps this fixed address so that later steps can reload the same base pointer
            // after calls.
            ctx.R4 = 33796868u;
            ctx.R0 = Loads.Word(ctx.R4, 7733366u);
            // 134 << 1 = 268, so RestoreSavedWindows receives R0 = loaded base + 268.
            ctx.R6 = 134;
            ctx.R6 = ctx.R6 << 1;
            lhs = ctx.R0;
            rhs = ctx.R6;
            // The flags follow an ARM add: C is set when the unsigned sum wraps (sum < lhs), and V
            // is set when the result's sign differs from the sign of both operands.
            sum = lhs + rhs;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = sum < lhs;
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to an address with bit 0 set, and TryResumeAt is given that address minus
            // one. The same pattern is used at every call below.
            ctx.R14 = 134406325u;
            Funcs.RestoreSavedWindows(ctx);
            // If an unwind is in progress and cannot resume at this call site, the rest of the
            // method is skipped, including the register restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406324u)) { return; }
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 755051777u);
            // R5 is read through the pointer loaded from R4. Its value selects the path: 1 takes
            // the first branch, 6 takes the nested branch, and anything else runs the table-fill
            // loop only.
            ctx.R5 = Loads.Word(ctx.R0, 3490304009u);
            // Only Z is updated here, because the branch tests R5 == 1 and nothing else.
            ctx.Z = ctx.R5 - 1u == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                // R12 holds the offset 268, and R8 holds the fixed source address for every pass
                // of the loop.
                ctx.R12 = ctx.R6;
                ctx.R0 = 135135876u;
                ctx.R8 = ctx.R0;
                ctx.R2 = 0;
                ctx.R3 = 3;
                // R3 counts down from 3 and the loop exits only after it goes negative. That gives
                // four passes, with R2 = 0, 24, 48 and 72 as the slot offsets.
                while (true) {
                    Scheduler.Cycles += 3 + ROMFetch(5, 0, 2, 3, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // The base pointer is reloaded from R4 on every pass, so the destination is
                    // base + R2 + 268.
                    ctx.R1 = Loads.Word(ctx.R4, 1147225185u);
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R1 = ctx.R1 + ctx.R12;
                    ctx.R0 = ctx.R8;
                    src = ctx.R0;
                    // The source is reset to R8 each pass and R8 never advances, so every slot
                    // receives the same 24 bytes, copied as two 12-byte groups.
                    ctx.R5 = Memory.Read32(src, 3370174688u);
                    ctx.R6 = Memory.Read32(src + 4u, 3370174688u);
                    ctx.R7 = Memory.Read32(src + 8u, 3370174688u);
                    Scheduler.Cycles -= SequentialSaving(src, 3);
                    ctx.R0 = src + 12u;
                    dst = ctx.R1;
                    Memory.Write32(dst, ctx.R5);
                    Memory.Write32(dst + 4u, ctx.R6);
                    Memory.Write32(dst + 8u, ctx.R7);
                    Scheduler.Cycles -= SequentialSaving(dst, 3);
                    ctx.R1 = dst + 12u;
                    src = ctx.R0;
                    ctx.R5 = Memory.Read32(src, 840446488u);
                    ctx.R6 = Memory.Read32(src + 4u, 840446488u);
                    ctx.R7 = Memory.Read32(src + 8u, 840446488u);
                    Scheduler.Cycles -= SequentialSaving(src, 3);
                    ctx.R0 = src + 12u;
                    dst = ctx.R1;
                    Memory.Write32(dst, ctx.R5);
                    Memory.Write32(dst + 4u, ctx.R6);
                    Memory.Write32(dst + 8u, ctx.R7);
                    Scheduler.Cycles -= SequentialSaving(dst, 3);
                    ctx.R1 = dst + 12u;
                    // Each slot is 24 bytes, matching the two 12-byte copies above.
                    ctx.R2 = ctx.R2 + 24;
                    ctx.R3 = ctx.R3 - 1;
                    lhs = ctx.R3;
                    rhs = 0u;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    // N != V means signed R3 < 0. For example, after the fourth decrement R3 = -1
                    // gives N = true and V = false, so the loop exits.
                    if (ctx.N != ctx.V) { break; }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134406391u;
                // The four slots at base + 268 are filled before CreateMailboxMenu is called.
                Funcs.CreateMailboxMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406390u)) { return; }
                Scheduler.Cycles += 6 + ROMFetch(7, 2, 2, 6, 2);
                ctx.R3 = 33796868u;
                // 158 << 1 = 316, so the next 24-byte copy lands at base + 316. The base is read
                // through R3, which holds the same fixed address as R4.
                ctx.R2 = Loads.Word(ctx.R3, 4194368u);
                ctx.R0 = 158;
                ctx.R0 = ctx.R0 << 1;
                ctx.R2 = ctx.R2 + ctx.R0;
                // The copy comes from a different fixed source than the loop, and it is again done
                // as two groups of three words.
                ctx.R1 = 135135900u;
                src = ctx.R1;
                ctx.R4 = Memory.Read32(src, 3383806384u);
                ctx.R5 = Memory.Read32(src + 4u, 3383806384u);
                ctx.R6 = Memory.Read32(src + 8u, 3383806384u);
                Scheduler.Cycles -= SequentialSaving(src, 3);
                ctx.R1 = src + 12u;
                dst = ctx.R2;
                Memory.Write32(dst, ctx.R4);
                Memory.Write32(dst + 4u, ctx.R5);
                Memory.Write32(dst + 8u, ctx.R6);
                Scheduler.Cycles -= SequentialSaving(dst, 3);
                ctx.R2 = dst + 12u;
                src = ctx.R1;
                ctx.R4 = Memory.Read32(src, 1746495513u);
                ctx.R5 = Memory.Read32(src + 4u, 1746495513u);
                ctx.R7 = Memory.Read32(src + 8u, 1746495513u);
                Scheduler.Cycles -= SequentialSaving(src, 3);
                ctx.R1 = src + 12u;
                dst = ctx.R2;
                Memory.Write32(dst, ctx.R4);
                Memory.Write32(dst + 4u, ctx.R5);
                Memory.Write32(dst + 8u, ctx.R7);
                Scheduler.Cycles -= SequentialSaving(dst, 3);
                ctx.R2 = dst + 12u;
                // When sub_8012CAC is called, R0 = base + 316, R1 = base + 188, and R2 points just
                // past the 24 bytes written.
                ctx.R1 = Loads.Word(ctx.R3, 834417084u);
                ctx.R0 = ctx.R1 + ctx.R0;
                lhs = ctx.R1;
                rhs = 188u;
                sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R1 = sum;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134406421u;
                Funcs.sub_8012CAC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406420u)) { return; }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                // This comparison sets all four flags, but only Z is tested: the nested branch
                // runs only when R5 == 6.
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R5;
                rhs = 6u;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134406441u;
                    // CreateMailActionMenu runs before any table is written on this path.
                    Funcs.CreateMailActionMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406440u)) { return; }
                    Scheduler.Cycles += 5 + ROMFetch(6, 1, 2, 5, 2);
                    // This is the same base + 316 destination as in the value-1 path, but it is
                    // filled from another fixed source and addressed through R4.
                    ctx.R2 = Loads.Word(ctx.R4, 4194368u);
                    ctx.R0 = 158;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    ctx.R1 = 135135924u;
                    src = ctx.R1;
                    ctx.R3 = Memory.Read32(src, 3385379272u);
                    ctx.R6 = Memory.Read32(src + 4u, 3385379272u);
                    ctx.R7 = Memory.Read32(src + 8u, 3385379272u);
                    Scheduler.Cycles -= SequentialSaving(src, 3);
                    ctx.R1 = src + 12u;
                    dst = ctx.R2;
                    Memory.Write32(dst, ctx.R3);
                    Memory.Write32(dst + 4u, ctx.R6);
                    Memory.Write32(dst + 8u, ctx.R7);
                    Scheduler.Cycles -= SequentialSaving(dst, 3);
                    ctx.R2 = dst + 12u;
                    src = ctx.R1;
                    ctx.R3 = Memory.Read32(src, 1747019809u);
                    ctx.R6 = Memory.Read32(src + 4u, 1747019809u);
                    ctx.R7 = Memory.Read32(src + 8u, 1747019809u);
                    Scheduler.Cycles -= SequentialSaving(src, 3);
                    ctx.R1 = src + 12u;
                    dst = ctx.R2;
                    Memory.Write32(dst, ctx.R3);
                    Memory.Write32(dst + 4u, ctx.R6);
                    Memory.Write32(dst + 8u, ctx.R7);
                    Scheduler.Cycles -= SequentialSaving(dst, 3);
                    ctx.R2 = dst + 12u;
                    ctx.R1 = Loads.Word(ctx.R4, 834417084u);
                    ctx.R0 = ctx.R1 + ctx.R0;
                    lhs = ctx.R1;
                    rhs = 188u;
                    sum = lhs + rhs;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0u;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    ctx.R1 = sum;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134406469u;
                    // As in the value-1 path, R0 = base + 316 and R1 = base + 188.
                    Funcs.sub_8012CAC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406468u)) { return; }
                    Scheduler.Cycles += 4 + ROMFetch(5, 2, 3, 4, 2);
                    // The base is reloaded after the call. 164 << 1 = 328, and the low 16 bits of
                    // R5 are stored at base + 328.
                    ctx.R1 = Loads.Word(ctx.R4, 6553700u);
                    ctx.R4 = 164;
                    ctx.R4 = ctx.R4 << 1;
                    ctx.R0 = ctx.R1 + ctx.R4;
                    Memory.Write16(ctx.R0, (ushort)ctx.R5);
                    // 170 << 1 = 340, so a third fixed 24-byte block is copied to base + 340. The
                    // add's flags are recorded, but no branch here reads them.
                    ctx.R5 = 170;
                    ctx.R5 = ctx.R5 << 1;
                    lhs = ctx.R1;
                    rhs = ctx.R5;
                    sum = lhs + rhs;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0u;
                    ctx.C = sum < lhs;
                    ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                    ctx.R1 = sum;
                    ctx.R0 = 135135948u;
                    src = ctx.R0;
                    ctx.R2 = Memory.Read32(src, 3359164472u);
                    ctx.R6 = Memory.Read32(src + 4u, 3359164472u);
                    ctx.R7 = Memory.Read32(src + 8u, 3359164472u);
                    Scheduler.Cycles -= SequentialSaving(src, 3);
                    ctx.R0 = src + 12u;
                    dst = ctx.R1;
                    Memory.Write32(dst, ctx.R2);
                    Memory.Write32(dst + 4u, ctx.R6);
                    Memory.Write32(dst + 8u, ctx.R7);
                    Scheduler.Cycles -= SequentialSaving(dst, 3);
                    ctx.R1 = dst + 12u;
                    src = ctx.R0;
                    ctx.R3 = Memory.Read32(src, 3759398931u);
                    ctx.R4 = Memory.Read32(src + 4u, 3759398931u);
                    ctx.R5 = Memory.Read32(src + 8u, 3759398931u);
                    Scheduler.Cycles -= SequentialSaving(src, 3);
                    ctx.R0 = src + 12u;
                    dst = ctx.R1;
                    Memory.Write32(dst, ctx.R3);
                    Memory.Write32(dst + 4u, ctx.R4);
                    Memory.Write32(dst + 8u, ctx.R5);
                    Scheduler.Cycles -= SequentialSaving(dst, 3);
                    ctx.R1 = dst + 12u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // For values other than 1 and 6, only the four-slot fill runs, with no menu
                    // call.
                    Scheduler.Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
                    ctx.R3 = 0;
                    ctx.R2 = 135135876u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R3 counts up from 0 and the loop exits once R3 exceeds 3. That gives four
                    // passes with R3 = 0, 1, 2, 3.
                    while (true) {
                        Scheduler.Cycles += 3 + ROMFetch(9, 0, 2, 3, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        ctx.R0 = Loads.Word(ctx.R4, 415832265u);
                        // The slot offset is (R3*2 + R3) << 3 = R3*24. For example, R3 = 2 gives
                        // 48, so the destination is base + 48 + 268.
                        ctx.R1 = ctx.R3 << 1;
                        ctx.R1 = ctx.R1 + ctx.R3;
                        ctx.R1 = ctx.R1 << 3;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R6 = 134;
                        ctx.R6 = ctx.R6 << 1;
                        ctx.R0 = ctx.R0 + ctx.R6;
                        // R1 is reset to the unchanging R2 each pass, so the same source block
                        // fills every slot, as in the value-1 loop.
                        ctx.R1 = ctx.R2;
                        src = ctx.R1;
                        ctx.R5 = Memory.Read32(src, 3386952160u);
                        ctx.R6 = Memory.Read32(src + 4u, 3386952160u);
                        ctx.R7 = Memory.Read32(src + 8u, 3386952160u);
                        Scheduler.Cycles -= SequentialSaving(src, 3);
                        ctx.R1 = src + 12u;
                        dst = ctx.R0;
                        Memory.Write32(dst, ctx.R5);
                        Memory.Write32(dst + 4u, ctx.R6);
                        Memory.Write32(dst + 8u, ctx.R7);
                        Scheduler.Cycles -= SequentialSaving(dst, 3);
                        ctx.R0 = dst + 12u;
                        src = ctx.R1;
                        ctx.R5 = Memory.Read32(src, 855716609u);
                        ctx.R6 = Memory.Read32(src + 4u, 855716609u);
                        ctx.R7 = Memory.Read32(src + 8u, 855716609u);
                        Scheduler.Cycles -= SequentialSaving(src, 3);
                        ctx.R1 = src + 12u;
                        dst = ctx.R0;
                        Memory.Write32(dst, ctx.R5);
                        Memory.Write32(dst + 4u, ctx.R6);
                        Memory.Write32(dst + 8u, ctx.R7);
                        Scheduler.Cycles -= SequentialSaving(dst, 3);
                        ctx.R0 = dst + 12u;
                        ctx.R3 = ctx.R3 + 1;
                        lhs = ctx.R3;
                        rhs = 3u;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                        // The exit condition is a signed greater-than. After the fourth increment
                        // R3 = 4, so 4 - 3 = 1 is nonzero and non-negative, and the loop breaks.
                        if (!ctx.Z && ctx.N == ctx.V) { break; }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // All three paths meet here before the input reset.
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134406541u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406540u)) { return; }
            Scheduler.Cycles += 2 + ROMFetch(7, 1, 1, 1, 1);
            // ShowWindows is called with R0 = base + 268 (the start of the four slots), R1 = 1 and
            // R2 = 1.
            ctx.R0 = 33796868u;
            ctx.R0 = Loads.Word(ctx.R0, 8323199u);
            ctx.R7 = 134;
            ctx.R7 = ctx.R7 << 1;
            lhs = ctx.R0;
            rhs = ctx.R7;
            sum = lhs + rhs;
            ctx.C = sum < lhs;
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
            ctx.R1 = 1;
            // Only C and V come from the add. N and Z are forced to false rather than computed
            // from the sum.
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 1u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134406559u;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134406558u)) { return; }
            Scheduler.Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
            // The epilogue pops in reverse order: first the R8 slot (through R3), then R4–R7, then
            // the saved link value.
            sp = ctx.R13;
            ctx.R3 = Memory.Read32(sp, 3169893616u);
            ctx.R13 = sp + 4u;
            ctx.R8 = ctx.R3;
            sp = ctx.R13;
            // These four words are the R4–R7 values stored by the prologue at frame + 0 through
            // frame + 12.
            ctx.R4 = Memory.Read32(sp, 1191200512u);
            ctx.R5 = Memory.Read32(sp + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(sp + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(sp + 12u, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(sp, 4);
            ctx.R13 = sp + 16u;
            sp = ctx.R13;
            // The saved R14 is popped into R0 and used as the jump target.
            ctx.R0 = Memory.Read32(sp, 3003429636u);
            ctx.R13 = sp + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the masked incoming return address is a plain return, and nothing
            // more is done.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // Because the subtraction is unsigned, targets below the start of the 266-byte
                // window wrap to large values and fail the test. Only targets inside the window
                // raise JumpError.
                if ((target & 0xFFFFFFFEu) - 134406306u < 266u) {
                    throw Recomp.JumpError("sub_802E0A0", 134406566u, target);
                }
                // Any other target is passed to IndirectJump with the current context.
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
