/*
 * Two routines of emulated Thumb code that read and update the structure whose address is stored
 * at 0x0203B33C. Each one pushes callee-saved registers and R14 onto the emulated stack at R13,
 * runs register and memory operations while adding their cost to the shared Cycles counter, and
 * calls other routines after writing the expected return address into R14. After each call, an
 * unwind in progress that cannot resume at the given address makes the routine return at once.
 * Both end by popping the saved return address and comparing it with the caller's R14 to choose
 * between a plain return, JumpError and IndirectJump.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;

namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls sub_8030DA0 and does its work only when that call leaves R0 equal to 2 or 3; any
        /// other value goes straight to the epilogue at L0. R4 is the only register it restores for
        /// its caller.
        /// </summary>
        public static void sub_8034B2C(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared; the epilogue compares the
            // popped value against it.
            var returnAddress = ctx.R14 & ~1U;
            // Charges the entry fetch, then lets the scheduler run pending events once the counter
            // reaches NextEvent, before any state is touched.
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            // Two-word frame: R4 at the lower address and R14 above it, the order in which the
            // epilogue pops them.
            ctx.R13 -= 8;
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 2);
            Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
            // R14 holds the address after the call with bit 0 set for Thumb state; TryResumeAt is
            // given the same address without that bit.
            ctx.R14 = 0x08034B33; // BL sub_8030DA0
            sub_8030DA0(ctx);
            // If an unwind is in progress and cannot resume here, the routine returns without
            // restoring R4 or R13.
            if (IsUnwinding && !TryResumeAt(0x08034B32))
                return;
            Cycles += ROMFetch(2, 0, 0, 0, 0) /* 2I */;
            // C means R0 >= 3 unsigned, so C && !Z below is R0 > 3. Example: R0 = 5 gives C true
            // and Z false, so the body is skipped; R0 = 3 gives Z true and falls into the second
            // test.
            var result = ctx.R0 - 3U; // CMP
            ctx.N = (int)result < 0;
            ctx.Z = result == 0U;
            ctx.C = ctx.R0 >= 3U;
            ctx.V = (int)((ctx.R0 ^ 3U) & (ctx.R0 ^ result)) < 0;
            if (ctx.C && !ctx.Z)
            {
                // BHI
                Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0) /* 2I */;
                result = ctx.R0 - 2U; // CMP
                ctx.N = (int)result < 0;
                ctx.Z = result == 0U;
                ctx.C = ctx.R0 >= 2U;
                ctx.V = (int)((ctx.R0 ^ 2U) & (ctx.R0 ^ result)) < 0;
                // C is clear only for R0 < 2 unsigned, so 0 and 1 also skip the body; only 2 and 3
                // reach the calls below.
                if (!ctx.C)
                {
                    // BCC
                    Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0) /* 2I */;
                    Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                    ctx.R14 = 0x08034B3F; // BL sub_8030DE4
                    sub_8030DE4(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08034B3E))
                        return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0) /* 2I */;
                    Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                    ctx.R14 = 0x08034B43; // BL ResetUnusedInputStruct
                    ResetUnusedInputStruct(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08034B42))
                        return;
                    // Charges the cycles for the whole run of instructions up to the ShowWindows
                    // call in one step.
                    Cycles += 2 + ROMFetch(7, 1, 1, 1, 1);
                    ctx.R4 = 0x0203B33C;
                    ctx.R0 = Word(ctx.R4, 0x00890089); // LDR r0, [r4]
                    // 239 << 2 = 956, so ShowWindows receives R0 = pointer + 956 with R1 = 1 and
                    // R2 = 1.
                    ctx.R1 = 239;
                    ctx.R1 = ctx.R1 << 2;
                    var sum = ctx.R0 + ctx.R1; // ADD
                    ctx.C = sum < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
                    ctx.R0 = sum;
                    ctx.R1 = 1;
                    ctx.R2 = 1;
                    // N and Z come from the final MOV into R2; C and V still hold the ADD results.
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0U;
                    Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                    ctx.R14 = 0x08034B55; // BL ShowWindows
                    ShowWindows(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08034B54))
                        return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0) /* 2I */;
                    Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                    ctx.R14 = 0x08034B59; // BL sub_803092C
                    sub_803092C(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08034B58))
                        return;
                    Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                    // R4 becomes the pointer itself, so later offsets from R4 address fields of
                    // the structure. The caller's R4 is still restored from the stack.
                    ctx.R4 = Word(ctx.R4, 0x287E287E); // LDR r4, [r4]
                    ctx.R0 = Word(ctx.R4 + 4, 0xD10DD10D); // LDR r0, [r4, #0x4]
                    // Only a word at offset 4 equal to exactly 126 takes the inner branch; Z alone
                    // decides it.
                    result = ctx.R0 - 126U; // CMP
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0U;
                    ctx.C = ctx.R0 >= 126U;
                    ctx.V = (int)((ctx.R0 ^ 126U) & (ctx.R0 ^ result)) < 0;
                    if (!ctx.Z)
                    {
                        // BNE
                        Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                    }
                    else
                    {
                        Cycles += ROMFetch(7, 0, 0, 0, 0) /* 7I */;
                        // 135 << 2 = 540, so sub_8035CF4 receives R0 = pointer + 540, R1 = 3 and
                        // R2 = 1.
                        ctx.R1 = 135;
                        ctx.R1 = ctx.R1 << 2;
                        sum = ctx.R4 + ctx.R1; // ADD
                        ctx.C = sum < ctx.R4;
                        ctx.V = (int)((ctx.R4 ^ sum) & (ctx.R1 ^ sum)) < 0;
                        ctx.R0 = sum;
                        ctx.R1 = 3;
                        ctx.R2 = 1;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0U;
                        Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                        ctx.R14 = 0x08034B6F; // BL sub_8035CF4
                        sub_8035CF4(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08034B6E))
                            return;
                        Cycles += ROMFetch(3, 0, 0, 0, 0) /* 3I */;
                        ctx.R0 = 93;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0U;
                        Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                        ctx.R14 = 0x08034B75; // BL SetFriendRescueMenuState
                        SetFriendRescueMenuState(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08034B74))
                            return;
                        Cycles += ROMFetch(1, 0, 0, 0, 0) /* 1I */;
                        Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                        // Skips the second SetFriendRescueMenuState call below, which runs only
                        // when the word is not 126.
                        goto L0;
                    }
                    // On this path R0 still holds the word read from offset 4, so
                    // SetFriendRescueMenuState receives that value, which is never 126.
                    Cycles += ROMFetch(2, 0, 0, 0, 0) /* 2I */;
                    Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                    ctx.R14 = 0x08034B81; // BL SetFriendRescueMenuState
                    SetFriendRescueMenuState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08034B80))
                        return;
                }
            }
        // Shared exit for every path. It pops R4, then pops the saved return address into R0,
        // which overwrites any result left in R0.
        L0:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1) /* 3LC */;
            ctx.R4 = Read32(ctx.R13 + 0, 0x47004700);
            ctx.R13 += 4;
            ctx.R0 = Read32(ctx.R13 + 0, 0x00000000);
            ctx.R13 += 4;
            var tmp = ctx.R0;
            Cycles += JumpCycles(tmp, (tmp & 1) != 0);
            // Equality means the call chain is intact, and the method simply returns to its C#
            // caller.
            if ((tmp & ~1U) != returnAddress)
            {
                // Unsigned wraparound makes this one test cover 0x08034B2E through 0x08034B85.
                // Example: 0x08034B40 gives 0x12 < 88 and throws, while 0x08000000 wraps to a huge
                // value and goes to IndirectJump.
                if ((tmp & ~1U) - 0x08034B2EU < 88U)
                    throw JumpError("sub_8034B2C", 0x08034B84, tmp);
                IndirectJump(ctx, tmp);
            }
        }
        /// <summary>
        /// Writes three bytes in the structure, calls sub_801CA08 with R0 = 1 and dispatches on its
        /// R0 result. A result of 2 runs sub_801CBB8 and passes 1 to SetFriendRescueMenuState, 3
        /// runs sub_801CB24 and passes 96, 4 runs the longer L1 sequence ending with 97, and any
        /// other value exits.
        /// </summary>
        public static void sub_8034B88(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1U;
            // Charges the prologue and the stores up to the first call in one step, before the
            // event check.
            Cycles += 7 + ROMFetch(8, 8, 4, 7, 0) /* 7I + 4S + 8N + 8L */;
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            // Pushes R4, R5, R6 and R14 at ascending addresses; the epilogue reads them back from
            // the same offsets.
            ctx.R13 -= 16;
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R6);
            Write32(ctx.R13 + 12, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 4);
            // Each store below reloads the pointer from 0x0203B33C before adding its offset.
            ctx.R4 = 0x0203B33C;
            ctx.R0 = Word(ctx.R4, 0x19401940); // LDR r0, [r4]
            // R5 = 1054 and R6 = 1052 sit in callee-saved registers so that the L1 path can reuse
            // them as offsets after its calls.
            ctx.R5 = 1054;
            ctx.R0 = ctx.R0 + ctx.R5; // ADD
            ctx.R2 = 0;
            // Stores 0 at pointer + 1054, then 1 at pointer + 1053 and 0 at pointer + 1052; only
            // the low byte of each register is written.
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R0 = Word(ctx.R4, 0x18401840); // LDR r0, [r4]
            ctx.R1 = 1053;
            ctx.R0 = ctx.R0 + ctx.R1; // ADD
            ctx.R1 = 1;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R4, 0x19801980); // LDR r0, [r4]
            ctx.R6 = 1052;
            var sum = ctx.R0 + ctx.R6; // ADD
            ctx.C = sum < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R6 ^ sum)) < 0;
            ctx.R0 = sum;
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
            ctx.R14 = 0x08034BAF; // BL sub_801CA08
            sub_801CA08(ctx);
            if (IsUnwinding && !TryResumeAt(0x08034BAE))
                return;
            Cycles += ROMFetch(2, 0, 0, 0, 0) /* 2I */;
            // A result of exactly 3 takes the BEQ to the sub_801CB24 path after the nested block.
            var result = ctx.R0 - 3U; // CMP
            ctx.N = (int)result < 0;
            ctx.Z = result == 0U;
            ctx.C = ctx.R0 >= 3U;
            ctx.V = (int)((ctx.R0 ^ 3U) & (ctx.R0 ^ result)) < 0;
            if (ctx.Z)
            {
                // BEQ
                Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0) /* 2I */;
                // Repeats the same compare, so Z stays clear and C alone here means R0 > 3.
                result = ctx.R0 - 3U; // CMP
                ctx.Z = result == 0U;
                ctx.C = ctx.R0 >= 3U;
                if (ctx.C && !ctx.Z)
                {
                    // BHI
                    Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0) /* 2I */;
                    // Reached only for R0 < 3: a value of 2 branches to L0, and 0 or 1 go to the
                    // epilogue.
                    result = ctx.R0 - 2U; // CMP
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0U;
                    ctx.C = ctx.R0 >= 2U;
                    ctx.V = (int)((ctx.R0 ^ 2U) & (ctx.R0 ^ result)) < 0;
                    if (ctx.Z)
                    {
                        // BEQ
                        Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                        goto L0;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0) /* 1I */;
                    Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                    goto ex;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0) /* 2I */;
                // Reached only for R0 > 3: exactly 4 goes to L1, and anything larger goes to the
                // epilogue.
                result = ctx.R0 - 4U; // CMP
                ctx.N = (int)result < 0;
                ctx.Z = result == 0U;
                ctx.C = ctx.R0 >= 4U;
                ctx.V = (int)((ctx.R0 ^ 4U) & (ctx.R0 ^ result)) < 0;
                if (ctx.Z)
                {
                    // BEQ
                    Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                    goto L1;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0) /* 1I */;
                Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                goto ex;
            // R0 == 2 path.
            L0:
                Cycles += ROMFetch(2, 0, 0, 0, 0) /* 2I */;
                Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                ctx.R14 = 0x08034BD7; // BL sub_801CBB8
                sub_801CBB8(ctx);
                if (IsUnwinding && !TryResumeAt(0x08034BD6))
                    return;
                Cycles += ROMFetch(3, 0, 0, 0, 0) /* 3I */;
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0U;
                Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                ctx.R14 = 0x08034BDD; // BL SetFriendRescueMenuState
                SetFriendRescueMenuState(ctx);
                if (IsUnwinding && !TryResumeAt(0x08034BDC))
                    return;
                Cycles += ROMFetch(1, 0, 0, 0, 0) /* 1I */;
                Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
                goto ex;
            }
            // R0 == 3 path. The low byte of the R0 left by sub_801CB24 is stored at pointer +
            // 1054, the byte cleared on entry, and then 96 goes to SetFriendRescueMenuState.
            Cycles += ROMFetch(2, 0, 0, 0, 0) /* 2I */;
            Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
            ctx.R14 = 0x08034BE3; // BL sub_801CB24
            sub_801CB24(ctx);
            if (IsUnwinding && !TryResumeAt(0x08034BE2))
                return;
            Cycles += 2 + ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Word(ctx.R4, 0x18891889); // LDR r1, [r4]
            ctx.R2 = 1054;
            sum = ctx.R1 + ctx.R2; // ADD
            ctx.C = sum < ctx.R1;
            ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R2 ^ sum)) < 0;
            ctx.R1 = sum;
            Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = 96;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
            ctx.R14 = 0x08034BF1; // BL SetFriendRescueMenuState
            SetFriendRescueMenuState(ctx);
            if (IsUnwinding && !TryResumeAt(0x08034BF0))
                return;
            Cycles += ROMFetch(1, 0, 0, 0, 0) /* 1I */;
            Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
            goto ex;
        // R0 == 4 path. The word at pointer + 4 is set to 95 before sub_801CB24 runs, and that
        // call's low byte result is then stored at pointer + R5, which is pointer + 1054.
        L1:
            Cycles += 1 + ROMFetch(0, 1, 3, 0, 1);
            ctx.R1 = Word(ctx.R4, 0x60486048); // LDR r1, [r4]
            ctx.R0 = 95;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0U;
            Write32(ctx.R1 + 4, ctx.R0); // STR r0, [r1, #0x4]
            Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
            ctx.R14 = 0x08034C03; // BL sub_801CB24
            sub_801CB24(ctx);
            if (IsUnwinding && !TryResumeAt(0x08034C02))
                return;
            Cycles += 2 + ROMFetch(4, 1, 2, 1, 1);
            ctx.R1 = Word(ctx.R4, 0x70087008); // LDR r1, [r4]
            ctx.R1 = ctx.R1 + ctx.R5; // ADD
            Write8(ctx.R1, (byte)ctx.R0);
            // 239 << 2 = 956 again, so RestoreSavedWindows gets pointer + 956, the same address
            // sub_8034B2C passes to ShowWindows.
            ctx.R0 = Word(ctx.R4, 0x00890089); // LDR r0, [r4]
            ctx.R1 = 239;
            ctx.R1 = ctx.R1 << 2;
            sum = ctx.R0 + ctx.R1; // ADD
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0U;
            ctx.C = sum < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
            ctx.R0 = sum;
            Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
            ctx.R14 = 0x08034C15; // BL RestoreSavedWindows
            RestoreSavedWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x08034C14))
                return;
            Cycles += ROMFetch(2, 0, 0, 0, 0) /* 2I */;
            Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
            ctx.R14 = 0x08034C19; // BL ResetUnusedInputStruct
            ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(0x08034C18))
                return;
            Cycles += ROMFetch(5, 0, 0, 0, 0) /* 5I */;
            // Here ShowWindows gets R0 = 0, with R1 = 1 and R2 = 1.
            ctx.R0 = 0;
            ctx.R1 = 1;
            ctx.R2 = 1;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0U;
            Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
            ctx.R14 = 0x08034C23; // BL ShowWindows
            ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x08034C22))
                return;
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R4, 0xF7E6F7E6); // LDR r0, [r4]
            // R6 still holds 1052 here, so InitItemDescriptionWindow receives pointer + 1052.
            sum = ctx.R0 + ctx.R6; // ADD
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0U;
            ctx.C = sum < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R6 ^ sum)) < 0;
            ctx.R0 = sum;
            Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
            ctx.R14 = 0x08034C2B; // BL InitItemDescriptionWindow
            InitItemDescriptionWindow(ctx);
            if (IsUnwinding && !TryResumeAt(0x08034C2A))
                return;
            Cycles += ROMFetch(3, 0, 0, 0, 0) /* 3I */;
            ctx.R0 = 97;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += ROMFetch(1, 1, 0, 0, 0) /* 1S + 1N */;
            ctx.R14 = 0x08034C31; // BL SetFriendRescueMenuState
            SetFriendRescueMenuState(ctx);
            if (IsUnwinding && !TryResumeAt(0x08034C30))
                return;
        // Shared epilogue for every path. It restores R4 to R6 from the frame and pops the saved
        // return address into R0, so no result is left in R0.
        ex:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1) /* 3LC */;
            ctx.R4 = Read32(ctx.R13 + 0, 0x47004700);
            ctx.R5 = Read32(ctx.R13 + 4, 0x47004700);
            ctx.R6 = Read32(ctx.R13 + 8, 0x47004700);
            Cycles -= SequentialSaving(ctx.R13, 3);
            ctx.R13 += 12;
            ctx.R0 = Read32(ctx.R13 + 0, 0x00000000);
            ctx.R13 += 4;
            var tmp = ctx.R0;
            Cycles += JumpCycles(tmp, (tmp & 1) != 0);
            if ((tmp & ~1U) != returnAddress)
            {
                // Wraparound covers 0x08034B8A through 0x08034C35. A return target inside this
                // routine's own code throws JumpError, and any other mismatched address goes to
                // IndirectJump.
                if ((tmp & ~1U) - 0x08034B8AU < 172U)
                    throw JumpError("sub_8034B88", 0x08034C34, tmp);
                IndirectJump(ctx, tmp);
            }
        }
    }
}
