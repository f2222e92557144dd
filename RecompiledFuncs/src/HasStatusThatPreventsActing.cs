/*
 * Computes a 1-or-0 result in ctx.R0 for the pointer passed in ctx.R0 by running guest CPU code
 * over ctx registers and the N, Z, C and V flags, and adding cycle costs to Scheduler.Cycles.
 * After saving R4 to R6 and the return address, it keeps the argument in R5 and the word loaded
 * from argument+112 in R4. It then calls SubstitutePlaceholderStringTags and
 * SetMonsterActionFields, and tests bytes at R4+168, +176, +188, +192, +200, +8 and +232 in that
 * order. Matches either log a message through LogMessageByIdWithPopupCheckUser_Async, set an
 * action with SetActionPassTurnOrWalk and DungeonRandInt, or call ChooseAIMove, and all of these
 * end at L10 with R0 = 1. Only the L9 path with a +232 byte other than 1 or 2 returns 0.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using AGBModern;

#pragma warning disable RECOMP001 // suppress custom rule so that we can reuse the built-in annotations

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes its argument in ctx.R0 and its return address in ctx.R14, and leaves its result in
        /// ctx.R0. R4 to R6 and R13 are back at their entry values on a normal return, while R1, R2
        /// and the flags are left changed.
        /// </summary>
        public static void HasStatusThatPreventsActing(RecompContext ctx)
        {
            // Bit 0 is cleared so this value can be compared with the popped return target at the
            // end, whose bit 0 may be set.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            // Pending scheduler events are handled here once the running cycle count reaches
            // NextEvent; later cycle charges in this method do not repeat this check.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes four words: R4 at sp-16, R5 at sp-12, R6 at sp-8 and R14 at sp-4. The
                // epilogue at L11 reads them back in the same order, so the layout must stay
                // matched.
                uint sp = ctx.R13;
                uint addr = sp - 16u;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4u, ctx.R5);
                Memory.Write32(addr + 8u, ctx.R6);
                Memory.Write32(addr + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                // R13 is lowered only after all four writes, which keeps the stack pointer
                // unchanged if a write throws.
                ctx.R13 = sp - 16u;
            }
            // R5 keeps the argument for the whole method, because R0 is reused for scratch values
            // and call arguments.
            ctx.R5 = ctx.R0;
            // R4 becomes the word at argument+112. Every later byte test and write uses an offset
            // from this pointer.
            ctx.R4 = Loads.Word(ctx.R5 + 112u, 472456233u);
            // Sets up the call with R0 = a constant, R1 = the argument and R2 = 0. Z = 1 and N = 0
            // match the flags left by setting R2 to zero, and C and V are cleared.
            ctx.R0 = 33742744u;
            ctx.R1 = ctx.R5;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 0u;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address to continue at. TryResumeAt gets the same value with bit 0
            // cleared (134676525 gives 134676524). If unwinding is active and resuming fails, the
            // method returns at once without restoring R4 to R6 or R13.
            ctx.R14 = 134676525u;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676524u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            {
                // Computes R0 = R4 + 68 with add-style flags. C is set when the unsigned sum
                // wraps. V is set when both operands share a sign that the sum lacks, so
                // 0x7FFFFFF0 + 68 = 0x80000034 gives V = 1.
                uint lhs = ctx.R0;
                ctx.R0 = lhs + 68u;
                ctx.C = ctx.R0 < lhs;
                ctx.V = (int)((lhs ^ ctx.R0) & (68u ^ ctx.R0)) < 0;
            }
            // Second argument for SetMonsterActionFields; R0 already points at R4+68.
            ctx.R1 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134676535u;
            Funcs.SetMonsterActionFields(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676534u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Reads the byte at R4+168 and sets flags as for a compare with 3. Because a byte is 0
            // to 255, signed and unsigned comparisons agree here.
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 168u;
            ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
            ctx.Z = ctx.R0 == 3u;
            ctx.C = ctx.R0 >= 3u;
            ctx.V = (int)((ctx.R0 ^ 3u) & (ctx.R0 ^ (ctx.R0 - 3u))) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L10;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // N is recomputed from R0-3, so the test below is signed greater-than and is taken for
            // the values 4 to 255.
            ctx.N = (int)(ctx.R0 - 3u) < 0;
            ctx.Z = ctx.R0 == 3u;
            ctx.V = (int)((ctx.R0 ^ 3u) & (ctx.R0 ^ (ctx.R0 - 3u))) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Above 3, only 5 ends early with result 1; for example 4 or 6 falls through to
                // the +176 test.
                ctx.Z = ctx.R0 == 5u;
                ctx.C = ctx.R0 >= 5u;
                ctx.V = (int)((ctx.R0 ^ 5u) & (ctx.R0 ^ (ctx.R0 - 5u))) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L10;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Below 3, only 1 ends early. Together with the earlier tests, the +168 byte
                // values 1, 3 and 5 return 1 and skip everything else.
                ctx.Z = ctx.R0 == 1u;
                ctx.C = ctx.R0 >= 1u;
                ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ (ctx.R0 - 1u))) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L10;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The byte at R4+176 picks a branch: 1 goes to L1, 3 to L2, 4 to L3, 6 straight to L10
            // with no message, and any other value to L4.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 176u;
            ctx.R0 = Memory.Read8(ctx.R0, 3490959379u);
            ctx.Z = ctx.R0 == 3u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.N = (int)(ctx.R0 - 3u) < 0;
            ctx.Z = ctx.R0 == 3u;
            ctx.V = (int)((ctx.R0 ^ 3u) & (ctx.R0 ^ (ctx.R0 - 3u))) < 0;
            // Z is already known false, because 3 branched away, so this condition is signed
            // less-than 3 and covers 0, 1 and 2.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 1u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Reached only for values 4 to 255.
            ctx.Z = ctx.R0 == 4u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 == 6u;
            ctx.C = ctx.R0 >= 6u;
            ctx.V = (int)((ctx.R0 ^ 6u) & (ctx.R0 ^ (ctx.R0 - 6u))) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L10;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
        L1:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // L1, L2, L3, L5, L6 and the block after the +192 test share one shape. R1 is a word
            // read from a fixed address that differs per branch, R0 is the argument, then the
            // logging call runs and control jumps to L10.
            ctx.R0 = 135238988u;
            ctx.R1 = Loads.Word(ctx.R0, 4158846946u);
            ctx.R0 = ctx.R5;
            // Flags are set as for moving R5 into R0: N and Z from the value, with C and V
            // cleared.
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134676613u;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676612u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L10;
        L2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 135239020u;
            ctx.R1 = Loads.Word(ctx.R0, 4158846946u);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134676631u;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676630u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L10;
        L3:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 135239052u;
            ctx.R1 = Loads.Word(ctx.R0, 4158846946u);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134676647u;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676646u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L10;
        L4:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 188u;
            ctx.R0 = Memory.Read8(ctx.R0, 3490631694u);
            ctx.Z = ctx.R0 == 3u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L5;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 == 7u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 192u;
            ctx.R0 = Memory.Read8(ctx.R0, 3507998999u);
            ctx.Z = ctx.R0 == 1u;
            // A +192 byte of 1 logs the message whose word is read at 135239128 and returns 1; any
            // other value goes to L7.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 135239128u;
            ctx.R1 = Loads.Word(ctx.R0, 4158846946u);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134676687u;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676686u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L10;
        L5:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 135239076u;
            ctx.R1 = Loads.Word(ctx.R0, 4158846946u);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134676703u;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676702u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L10;
        L6:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 135239100u;
            ctx.R1 = Loads.Word(ctx.R0, 4158846946u);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134676719u;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676718u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L10;
        L7:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 200u;
            ctx.R0 = Memory.Read8(ctx.R0, 3507998999u);
            ctx.Z = ctx.R0 == 2u;
            if (ctx.Z)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                ctx.R0 = ctx.R4;
                {
                    uint lhs = ctx.R0;
                    ctx.R0 = lhs + 68u;
                    ctx.C = ctx.R0 < lhs;
                    ctx.V = (int)((lhs ^ ctx.R0) & (68u ^ ctx.R0)) < 0;
                }
                // R2 = 2 serves as the load offset, so R1 is the signed halfword at R4+2. A stored
                // value of 0x8000 or more becomes negative, for example 0xFFFF becomes -1.
                ctx.R2 = 2u;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4258004427u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134676747u;
                Funcs.SetActionPassTurnOrWalk(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676746u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 8u;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134676753u;
                // DungeonRandInt is called with R0 = 8, and its R0 result is stored as a byte at
                // R4+70.
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676752u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 3, 2, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 70u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                // Copies the halfword at argument+4 to R4+364; R2 is 182 shifted left once, which
                // is 364.
                ctx.R1 = Loads.Halfword(ctx.R5 + 4u, 5374034u);
                ctx.R2 = 182u;
                ctx.R2 = ctx.R2 << 1;
                ctx.R0 = ctx.R4 + ctx.R2;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                // Stores the halfword at argument+6 minus one at R4+366 (183 << 1). A halfword of
                // 0 wraps to 0xFFFFFFFF, so the ushort truncation stores 0xFFFF.
                ctx.R0 = Loads.Halfword(ctx.R5 + 6u, 565649847u);
                ctx.R0 = ctx.R0 - 1u;
                ctx.R1 = 183u;
                ctx.R1 = ctx.R1 << 1;
                {
                    uint lhs = ctx.R4;
                    uint rhs = ctx.R1;
                    ctx.R2 = lhs + rhs;
                    ctx.C = ctx.R2 < lhs;
                    ctx.V = (int)((lhs ^ ctx.R2) & (rhs ^ ctx.R2)) < 0;
                }
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L10;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A byte of 1 at R4+8 returns 1 and changes nothing more.
            ctx.R0 = Memory.Read8(ctx.R4 + 8u, 3493056563u);
            ctx.Z = ctx.R0 == 1u;
            ctx.C = ctx.R0 >= 1u;
            ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ (ctx.R0 - 1u))) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L10;
            }
            // The byte at R4+232 decides the next step: 1 enters the block below, and any other
            // value jumps to L9 with that byte still in R0.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 232u;
            ctx.R0 = Memory.Read8(ctx.R0, 3508457758u);
            ctx.Z = ctx.R0 == 1u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L9;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R6 = R4+70 stays live across the calls below, so the byte there can be rewritten
            // after DungeonRandInt returns.
            ctx.R6 = ctx.R4;
            ctx.R6 = ctx.R6 + 70u;
            // Calls CanMoveInDirection with R0 = the argument and R1 = the current byte at R4+70.
            ctx.R1 = Memory.Read8(ctx.R6, 4026593280u);
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134676811u;
            Funcs.CanMoveInDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676810u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result for the zero test, so a
            // return of 0x100 counts as zero.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // When the low byte is zero, DungeonRandInt(2) is called. A result of 0 goes to L8
                // (ChooseAIMove, with no action set here); otherwise a new byte is drawn.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 2u;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134676823u;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676822u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 8u;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134676833u;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676832u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                ctx.R1 = 7u;
                // Masking with 7 limits the stored byte to 0 to 7, whatever DungeonRandInt(8)
                // returned.
                ctx.R1 = ctx.R1 & ctx.R0;
                Memory.Write8(ctx.R6, (byte)ctx.R1);
            }
            // Both a nonzero CanMoveInDirection result and a redrawn byte reach here.
            // SetActionPassTurnOrWalk is called with R0 = R4+68 and R1 = the signed halfword at
            // R4+2, and then the method returns 1.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
            ctx.R0 = ctx.R4;
            {
                uint lhs = ctx.R0;
                ctx.R0 = lhs + 68u;
                ctx.C = ctx.R0 < lhs;
                ctx.V = (int)((lhs ^ ctx.R0) & (68u ^ ctx.R0)) < 0;
            }
            ctx.R2 = 2u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4254596503u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134676851u;
            Funcs.SetActionPassTurnOrWalk(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676850u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L10;
        L8:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // L8 passes only the argument pointer in R0 to ChooseAIMove, then returns 1.
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134676859u;
            Funcs.ChooseAIMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676858u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L10;
        L9:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // L9 compares the +232 byte, which is not 1 here, against 2. Any other value sets R0 =
            // 0 and jumps past L10, so it is the only path that returns 0.
            ctx.Z = ctx.R0 == 2u;
            ctx.C = ctx.R0 >= 2u;
            ctx.V = (int)((ctx.R0 ^ 2u) & (ctx.R0 ^ (ctx.R0 - 2u))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L11;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // For the value 2, sets the action as in the +200 block, then stores a
            // DungeonRandInt(8) result at R4+70 without masking it.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
            ctx.R0 = ctx.R4;
            {
                uint lhs = ctx.R0;
                ctx.R0 = lhs + 68u;
                ctx.C = ctx.R0 < lhs;
                ctx.V = (int)((lhs ^ ctx.R0) & (68u ^ ctx.R0)) < 0;
            }
            ctx.R2 = 2u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4253613448u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134676881u;
            Funcs.SetActionPassTurnOrWalk(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676880u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 8u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134676887u;
            Funcs.DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134676886u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
            // R1 = R4 + 70 with add-style flags, and then only the low byte of the random result
            // is written there.
            ctx.R1 = ctx.R4;
            {
                uint lhs = ctx.R1;
                ctx.R1 = lhs + 70u;
                ctx.C = ctx.R1 < lhs;
                ctx.V = (int)((lhs ^ ctx.R1) & (70u ^ ctx.R1)) < 0;
            }
            Memory.Write8(ctx.R1, (byte)ctx.R0);
        L10:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Every path that reaches L10 returns 1 in R0.
            ctx.R0 = 1u;
            ctx.N = false;
            ctx.Z = false;
        L11:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Pops R4, R5 and R6 from sp, sp+4 and sp+8, then reduces the cycle count by
                // SequentialSaving for the three reads.
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 1191724808u);
                ctx.R5 = Memory.Read32(sp + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(sp + 8u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12u;
            }
            {
                uint sp = ctx.R13;
                // The saved R14 is popped into R1 rather than into R14, and R13 ends 16 bytes
                // above its value after the push, which is its value at entry.
                ctx.R1 = Memory.Read32(sp, 3052451312u);
                ctx.R13 = sp + 4u;
            }
            uint target = ctx.R1;
            // The jump cost is charged before the target is checked, using bit 0 of the target.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // A target equal to the saved return address only needs a normal C# return to the
            // caller.
            if ((target & ~1u) != returnAddress)
            {
                // The unsigned subtraction makes one test cover the range from 134676510 up to 390
                // bytes above it. A target below the base wraps to a huge value and fails the
                // test, and a target 400 bytes above it gives 400 >= 390. Targets inside the range
                // throw JumpError, and all others go to IndirectJump.
                if ((target & ~1u) - 134676510u < 390u)
                    throw Recomp.JumpError(nameof(HasStatusThatPreventsActing), 134676898u, target);
                else
                    Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
