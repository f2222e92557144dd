/*
 * Emulates six routines against a shared register context. Each one charges cycles to
 * Scheduler.Cycles and services pending events once the count reaches Scheduler.NextEvent. Each
 * keeps ARM-style R0–R14 and N/Z/C/V flags in ctx, and uses R13 as a descending stack in emulated
 * memory. Before calling another routine, a routine sets R14 to a return address; afterwards, if
 * Recomp.IsUnwinding, it stops unless TryResumeAt accepts the matching resume address. On exit
 * each routine pops its saved return address, and when that differs from the R14 seen on entry it
 * hands off through Recomp.IndirectJump, raising JumpError for targets inside its own fixed
 * address window. sub_8013134 initialises a record and resets its tail through
 * ResetTouchScreenMenuInput, and AddMenuCursorSprite forwards to AddMenuCursorSprite_, which may
 * queue one sprite, then updates arrows and a per-call counter.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
 {
    public static partial class Original
     {
        /// <summary>
        /// Returns 0 in R0 when the byte at R0+76 is zero, else 1. In the zero case, if R1 is
        /// non-zero, it first stores the word at R0+72 through R1. Example: byte 0 with R1 = p
        /// writes [R0+72] to p and returns 0, while byte 5 returns 1 and never touches R1. R2 keeps
        /// the incoming R0 because R0 is reused for the byte.
        /// </summary>
        public static void sub_8013114(RecompContext ctx)
         {
            // Entry return address with bit 0 cleared; the exit compares the popped address
            // against it to tell a plain return from a redirected one.
            uint r14 = ctx.R14 & ~(1u);
            // Charges this block's cost up front, then lets the scheduler run due events before
            // any emulated memory is touched.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
             {
                Recomp.HandleEvents(ctx);
             }
            uint r13 = ctx.R13;
            // Pushes the caller's R14 just below R13; the exit pops it into R1 and returns through
            // that value.
            Write32(r13-4, ctx.R14);
            ctx.R13 = r13-4;
            ctx.R2 = ctx.R0;
            ctx.R0 = ctx.R0 + 76;
            ctx.R0 = Read8(ctx.R0, 3489779713);
            uint aSubImmY_temp = ctx.R0;
            uint aSubImmX_temp = 0;
            uint aSubImmResult = aSubImmY_temp - aSubImmX_temp;
            // Flags of a compare with zero: Z is set only when the byte is zero, C is always set
            // and V always clear, because nothing is actually subtracted.
            ctx.Z = aSubImmResult == 0;
            ctx.C = aSubImmY_temp >= aSubImmX_temp;
            ctx.V = (int)((aSubImmY_temp ^ aSubImmX_temp) & (aSubImmY_temp ^ aSubImmResult)) < 0;
            uint r0;
            if (ctx.Z == true)
             {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint aSubImmY_temp1 = ctx.R1;
                uint aSubImmX_temp1 = 0;
                uint aSubImmResult1 = aSubImmY_temp1 - aSubImmX_temp1;
                // Z now says whether R1 is zero; a zero R1 skips the store entirely.
                ctx.Z = aSubImmResult1 == 0;
                ctx.C = aSubImmY_temp1 >= aSubImmX_temp1;
                ctx.V = (int)((aSubImmY_temp1 ^ aSubImmX_temp1) & (aSubImmY_temp1 ^ aSubImmResult1)) < 0;
                if (ctx.Z == true)
                 {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                 }
                else
                 {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    // Uses R2, the saved base, because R0 was overwritten by the byte load.
                    ctx.R0 = Word(ctx.R2 + 72, 536879104);
                    Write32(ctx.R1, ctx.R0);
                 }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Result 0 with flags set as a flag-setting move would leave them: Z set, N clear.
                r0 = 0;
                ctx.N = (int)(r0) < 0;
                ctx.Z = r0 == 0;
                ctx.R0 = r0;
             }
            else
             {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Non-zero byte: result 1, so Z and N end clear.
                r0 = 1;
                ctx.N = (int)(r0) < 0;
                ctx.Z = r0 == 0;
                ctx.R0 = r0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
             }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint r131 = ctx.R13;
            uint popTemp = r131;
            // The return address is popped into R1, so R1 does not survive a call to this routine.
            ctx.R1 = Read32(popTemp, 0u);
            ctx.R13 = r131 + 4;
            uint branchTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
            // The same address as on entry means a normal return to the calling C# method;
            // anything else is redispatched.
            if ((branchTarget & ~(1u)) != r14)
             {
                // Unsigned window test: a target from the constant start up to 27 bytes past it
                // lies inside this routine and throws. A target below the start wraps to a huge
                // value, fails the test and goes to IndirectJump.
                if ((branchTarget & ~(1u)) - 134295830u < 28)
                 {
                    throw Recomp.JumpError("sub_8013114", 134295856, branchTarget);
                 }
                Recomp.IndirectJump(ctx, branchTarget);
             }
         }
        /// <summary>
        /// Initialises the record at R0 for index R2 with value R1. It stores R2 at +0 and R1's low
        /// 16 bits at +26 and +28. It zeroes +4, +12, +14, +20, +24, +30 and +36, and writes 16 or
        /// 2 to +6. It then resets the block at +40 through ResetTouchScreenMenuInput. R4 serves as
        /// the record pointer, so it is pushed together with R14 and restored before return.
        /// </summary>
        public static void sub_8013134(RecompContext ctx)
         {
            uint r14 = ctx.R14 & ~(1u);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 4, 4, 5, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
             {
                Recomp.HandleEvents(ctx);
             }
            uint r13 = ctx.R13;
            uint r131 = r13-8;
            Write32(r131, ctx.R4);
            Write32(r131+4, ctx.R14);
            // Subtracts the saving CPUTiming reports for the two-word sequential store at r131,
            // offsetting part of the block charge above.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r131, 2);
            ctx.R13 = r13-8;
            ctx.R4 = ctx.R0;
            // R0 = ((R2 << 3) + R2) << 3 = R2 * 72, then the constant base is added, selecting the
            // R2-th 72-byte entry. For example, R2 = 2 gives 16 + 2 = 18, then 144 bytes past the
            // base.
            ctx.R0 = ctx.R2 << 3;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R3 = 33715056;
            ctx.R0 = ctx.R0 + ctx.R3;
            // Field +0 receives the index; R2 is then reused as the zero source for the halfword
            // clears.
            Write32(ctx.R4, ctx.R2);
            ctx.R2 = 0;
            Write16(ctx.R4 + 24, (ushort)(ctx.R2));
            Write16(ctx.R4 + 26, (ushort)(ctx.R1));
            Write16(ctx.R4 + 28, (ushort)(ctx.R1));
            Write16(ctx.R4 + 30, (ushort)(ctx.R2));
            Write16(ctx.R4 + 4, (ushort)(ctx.R2));
            // Reads the word at offset 12 of the selected entry: exactly 6 puts 16 into +6, any
            // other value puts 2.
            ctx.R0 = Word(ctx.R0 + 12, 3506753796);
            uint aSubImmY_temp = ctx.R0;
            uint aSubImmX_temp = 6;
            uint aSubImmResult = aSubImmY_temp - aSubImmX_temp;
            ctx.Z = aSubImmResult == 0;
            if (ctx.Z != true)
             {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 2;
             }
            else
             {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 16;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
             }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 3, 0);
            Write16(ctx.R4 + 6, (ushort)(ctx.R0));
            ctx.R0 = 0;
            Write16(ctx.R4 + 12, (ushort)(ctx.R0));
            Write16(ctx.R4 + 14, (ushort)(ctx.R0));
            Write16(ctx.R4 + 20, (ushort)(ctx.R0));
            Write16(ctx.R4 + 36, (ushort)(ctx.R0));
            // R0 = record + 40, with full add flags; this is the argument handed to
            // ResetTouchScreenMenuInput.
            ctx.R0 = ctx.R4;
            uint aAddImmX_temp = ctx.R0;
            uint aAddImmY_temp = 40;
            uint aAddImmResult = aAddImmX_temp + aAddImmY_temp;
            ctx.N = (int)(aAddImmResult) < 0;
            ctx.Z = aAddImmResult == 0;
            ctx.C = aAddImmResult < aAddImmX_temp;
            ctx.V = (int)((aAddImmX_temp ^ aAddImmResult) & (aAddImmY_temp ^ aAddImmResult)) < 0;
            ctx.R0 = aAddImmResult;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address set before the call; the resume address below is the same value with
            // bit 0 cleared.
            ctx.R14 = 134295927u;
            Funcs.ResetTouchScreenMenuInput(ctx);
            // When an unwind is in progress and this is not the resume point, leave at once
            // without popping the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295926u))
             {
                return;
             }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r132 = ctx.R13;
            uint popTemp = r132;
            // Restores R4 first, then pops the return address into R0, matching the push order of
            // R4 below R14.
            ctx.R4 = Read32(popTemp, 1191200512u);
            ctx.R13 = r132 + 4;
            uint popTemp1 = ctx.R13;
            ctx.R0 = Read32(popTemp1, 3036722432u);
            ctx.R13 = popTemp1 + 4;
            uint branchTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
            if ((branchTarget & ~(1u)) != r14)
             {
                // Targets from the window start up to 69 bytes past it throw, since they fall
                // inside this routine.
                if ((branchTarget & ~(1u)) - 134295862u < 70)
                 {
                    throw Recomp.JumpError("sub_8013134", 134295930, branchTarget);
                 }
                Recomp.IndirectJump(ctx, branchTarget);
             }
         }
        /// <summary>
        /// Clears the bytes at R0+0 through R0+4 and sets the halfwords at +8 and +10 to 0xFFFF. It
        /// then calls nullsub_7 with R0 = base + 8, and ResetUnusedInputStruct with whatever
        /// registers that call leaves. R14 is pushed because both calls overwrite it.
        /// </summary>
        public static void ResetTouchScreenMenuInput(RecompContext ctx)
         {
            uint r14 = ctx.R14 & ~(1u);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 4, 3, 6, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
             {
                Recomp.HandleEvents(ctx);
             }
            uint r13 = ctx.R13;
            Write32(r13-4, ctx.R14);
            ctx.R13 = r13-4;
            ctx.R1 = 0;
            Write8(ctx.R0, (byte)(ctx.R1));
            Write8(ctx.R0 + 1, (byte)(ctx.R1));
            Write8(ctx.R0 + 2, (byte)(ctx.R1));
            Write8(ctx.R0 + 4, (byte)(ctx.R1));
            Write8(ctx.R0 + 3, (byte)(ctx.R1));
            // 65535 and 0 - 1 both store as 0xFFFF once truncated to 16 bits, so +8 and +10 end up
            // equal.
            ctx.R1 = 65535;
            Write16(ctx.R0 + 8, (ushort)(ctx.R1));
            ctx.R1 = 1;
            ctx.R1 = 0u - ctx.R1;
            Write16(ctx.R0 + 10, (ushort)(ctx.R1));
            uint sp24 = ctx.R0;
            uint offset = 8;
            uint ptrSumResult = sp24 + offset;
            ctx.N = (int)(ptrSumResult) < 0;
            ctx.Z = ptrSumResult == 0;
            ctx.C = ptrSumResult < sp24;
            ctx.V = (int)((sp24 ^ ptrSumResult) & (offset ^ ptrSumResult)) < 0;
            ctx.R0 = ptrSumResult;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address for nullsub_7; the resume check uses the even form, one lower.
            ctx.R14 = 134295963u;
            Funcs.nullsub_7(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295962u))
             {
                return;
             }
            // Charges the gap between the two calls; no register is changed before
            // ResetUnusedInputStruct runs.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134295967u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295966u))
             {
                return;
             }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint r131 = ctx.R13;
            uint popTemp = r131;
            // The popped return address lands in R0, so R0 is not a result of this routine.
            ctx.R0 = Read32(popTemp, 0u);
            ctx.R13 = r131 + 4;
            uint branchTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
            if ((branchTarget & ~(1u)) != r14)
             {
                // Targets from the window start up to 41 bytes past it throw.
                if ((branchTarget & ~(1u)) - 134295934u < 42)
                 {
                    throw Recomp.JumpError("ResetTouchScreenMenuInput", 134295968, branchTarget);
                 }
                Recomp.IndirectJump(ctx, branchTarget);
             }
         }
        /// <summary>
        /// Forwards R0 unchanged to AddMenuCursorSprite_ after setting R1 to 0, with Z set and N
        /// clear. Its own frame holds only the saved R14.
        /// </summary>
        public static void AddMenuCursorSprite(RecompContext ctx)
         {
            uint r14 = ctx.R14 & ~(1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
             {
                Recomp.HandleEvents(ctx);
             }
            uint r13 = ctx.R13;
            Write32(r13-4, ctx.R14);
            ctx.R13 = r13-4;
            uint r1 = 0;
            ctx.N = (int)(r1) < 0;
            ctx.Z = r1 == 0;
            ctx.R1 = r1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134295985u;
            Funcs.AddMenuCursorSprite_(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295984u))
             {
                return;
             }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint r131 = ctx.R13;
            uint popTemp = r131;
            // R0 receives the popped return address, replacing whatever AddMenuCursorSprite_ left
            // there.
            ctx.R0 = Read32(popTemp, 3044062576u);
            ctx.R13 = r131 + 4;
            uint branchTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
            if ((branchTarget & ~(1u)) != r14)
             {
                // Only targets up to 9 bytes past the window start throw.
                if ((branchTarget & ~(1u)) - 134295978u < 10)
                 {
                    throw Recomp.JumpError("AddMenuCursorSprite", 134295986, branchTarget);
                 }
                Recomp.IndirectJump(ctx, branchTarget);
             }
         }
        /// <summary>
        /// Works on the record at R0, kept in R6 throughout. If the signed halfword at +26 is above
        /// zero, it calls UpdateMenuCursorSpriteCoords, and when bit 3 of the counter at +36 is
        /// clear it builds an 8-byte block on the stack and passes it to AddSprite. It then always
        /// calls ShowLeftRightArrows, calls ShowDarkerArrow when the halfword at +20 is non-zero,
        /// and adds 1 to the counter. R4–R6 and R14 are saved because the body and its calls
        /// overwrite them.
        /// </summary>
        public static void AddMenuCursorSprite_(RecompContext ctx)
         {
            uint r14 = ctx.R14 & ~(1u);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
             {
                Recomp.HandleEvents(ctx);
             }
            uint r13 = ctx.R13;
            uint r131 = r13-16;
            Write32(r131, ctx.R4);
            Write32(r131+4, ctx.R5);
            Write32(r131+8, ctx.R6);
            Write32(r131+12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r131, 4);
            ctx.R13 = r13-16;
            // Reserves 8 bytes below the saved registers for the block passed to AddSprite; the
            // two word stores below zero it.
            ctx.R13 = ctx.R13 - 8;
            ctx.R6 = ctx.R0;
            ctx.R0 = 0;
            ctx.R1 = 0;
            Write32(ctx.R13, ctx.R0);
            Write32(ctx.R13 + 4, ctx.R1);
            ctx.R1 = 26;
            ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 3691043840);
            uint aSubImmY_temp = ctx.R0;
            uint aSubImmX_temp = 0;
            uint aSubImmResult = aSubImmY_temp - aSubImmX_temp;
            ctx.N = (int)(aSubImmResult) < 0;
            ctx.Z = aSubImmResult == 0;
            ctx.V = (int)((aSubImmY_temp ^ aSubImmX_temp) & (aSubImmY_temp ^ aSubImmResult)) < 0;
            uint r0;
            uint offset;
            uint ptrSumResult;
            // Signed greater-than against zero. V is always false here, so the branch is taken
            // only when Z and N are both clear, i.e. for values 1 to 32767; zero or negative skips
            // straight to the arrows.
            if (ctx.Z == false && ctx.N == ctx.V)
             {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                r0 = ctx.R6;
                offset = 0;
                ptrSumResult = r0 + offset;
                ctx.N = (int)(ptrSumResult) < 0;
                ctx.Z = ptrSumResult == 0;
                ctx.C = ptrSumResult < r0;
                ctx.V = (int)((r0 ^ ptrSumResult) & (offset ^ ptrSumResult)) < 0;
                ctx.R0 = ptrSumResult;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134296019u;
                Funcs.UpdateMenuCursorSpriteCoords(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134296018u))
                 {
                    return;
                 }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Bit 3 of the +36 halfword decides whether the sprite is added. The counter gains
                // one per call at the end, so counter values 0–7 add it, 8–15 skip it, 16–23 add
                // it again, and so on.
                ctx.R1 = Halfword(ctx.R6 + 36, 1074282504);
                ctx.R0 = 8;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z == false)
                 {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                 }
                else
                 {
                    Scheduler.Cycles += 28 + CPUTiming.ROMFetch(60, 26, 33, 10, 18);
                    // Each step below reads the low halfword of the stack block, masks it, merges
                    // it with the upper halfword of the first stack word kept via R3 = 0xFFFF0000,
                    // and writes the word back.
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Halfword(ctx.R0, 1073823745);
                    // 65279 is 0xFEFF, which clears bit 8.
                    ctx.R1 = 65279;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R3 = 4294901760u;
                    ctx.R0 = Word(ctx.R13, 1124614920);
                    ctx.R0 = ctx.R0 & ctx.R3;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Write32(ctx.R13, ctx.R0);
                    ctx.R1 = ctx.R13;
                    ctx.R1 = Halfword(ctx.R1, 1073889282);
                    ctx.R2 = ctx.R3;
                    ctx.R2 = ctx.R2 & ctx.R0;
                    ctx.R2 = ctx.R2 | ctx.R1;
                    Write32(ctx.R13, ctx.R2);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = Halfword(ctx.R0, 1074282504);
                    // 65023 is 0xFDFF, which clears bit 9.
                    ctx.R0 = 65023;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = ctx.R3;
                    ctx.R1 = ctx.R1 & ctx.R2;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    Write32(ctx.R13, ctx.R1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Halfword(ctx.R0, 1074413578);
                    ctx.R2 = ctx.R3;
                    ctx.R2 = ctx.R2 & ctx.R1;
                    ctx.R2 = ctx.R2 | ctx.R0;
                    Write32(ctx.R13, ctx.R2);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = Halfword(ctx.R0, 471866400);
                    // 62463 is 0xF3FF, which clears bits 10 and 11; R4 keeps this mask for the
                    // second halfword below.
                    ctx.R4 = 62463;
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = ctx.R3;
                    ctx.R1 = ctx.R1 & ctx.R2;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    Write32(ctx.R13, ctx.R1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Halfword(ctx.R0, 1074413578);
                    ctx.R2 = ctx.R3;
                    ctx.R2 = ctx.R2 & ctx.R1;
                    ctx.R2 = ctx.R2 | ctx.R0;
                    Write32(ctx.R13, ctx.R2);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = Halfword(ctx.R0, 1074282504);
                    // 61439 is 0xEFFF, which clears bit 12.
                    ctx.R0 = 61439;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = ctx.R3;
                    ctx.R1 = ctx.R1 & ctx.R2;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    Write32(ctx.R13, ctx.R1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Halfword(ctx.R0, 1074413578);
                    ctx.R2 = ctx.R3;
                    ctx.R2 = ctx.R2 & ctx.R1;
                    ctx.R2 = ctx.R2 | ctx.R0;
                    Write32(ctx.R13, ctx.R2);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = Halfword(ctx.R0, 1074282504);
                    // 57343 is 0xDFFF, which clears bit 13.
                    ctx.R0 = 57343;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = ctx.R3;
                    ctx.R1 = ctx.R1 & ctx.R2;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    Write32(ctx.R13, ctx.R1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Halfword(ctx.R0, 1074413578);
                    ctx.R2 = ctx.R3;
                    ctx.R2 = ctx.R2 & ctx.R1;
                    ctx.R2 = ctx.R2 | ctx.R0;
                    Write32(ctx.R13, ctx.R2);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = Halfword(ctx.R0, 1074282504);
                    // 16383 is 0x3FFF, which clears bits 14 and 15.
                    ctx.R0 = 16383;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = ctx.R3;
                    ctx.R1 = ctx.R1 & ctx.R2;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    Write32(ctx.R13, ctx.R1);
                    ctx.R0 = ctx.R13;
                    ctx.R0 = Halfword(ctx.R0, 1124287235);
                    ctx.R3 = ctx.R3 & ctx.R1;
                    ctx.R3 = ctx.R3 | ctx.R0;
                    Write32(ctx.R13, ctx.R3);
                    ctx.R3 = ctx.R13;
                    // Builds the halfword at stack +4 as (old & 0xFC00) | 1012, then & 0xF3FF, &
                    // 0xFFF and | 0xF000. The result is always 0xF3F4 (62452) whatever the old
                    // value, since 1012 is 0x3F4 and bits 10–15 end cleared before 0xF000 is ORed
                    // in.
                    ctx.R2 = 253;
                    ctx.R2 = ctx.R2 << 2;
                    ctx.R1 = Halfword(ctx.R3 + 4, 33554944);
                    ctx.R0 = 252;
                    ctx.R0 = ctx.R0 << 8;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R0 = ctx.R0 | ctx.R2;
                    ctx.R0 = ctx.R0 & ctx.R4;
                    ctx.R5 = 15;
                    ctx.R1 = 240;
                    ctx.R1 = ctx.R1 << 8;
                    ctx.R4 = 4095;
                    ctx.R0 = ctx.R0 & ctx.R4;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Write16(ctx.R3 + 4, (ushort)(ctx.R0));
                    // Keeps the halfword at stack +6 with bits 0 and 1 cleared (0xFFFE, then
                    // 0xFFFD); only its low 4 bits survive the merge below.
                    ctx.R0 = Halfword(ctx.R3 + 6, 1073823745);
                    ctx.R1 = 65534;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R0 = 65533;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R2 = 8;
                    // Takes the signed halfword at +8, keeps its low 9 bits and writes them to
                    // stack +2. For example, -3 reads as 0xFFFFFFFD and stores 0x1FD = 509.
                    ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 1074806800);
                    ctx.R2 = 511;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    Write16(ctx.R3 + 2, (ushort)(ctx.R0));
                    ctx.R2 = 10;
                    // Adds 1 to the signed halfword at +10, keeps the low 12 bits and shifts them
                    // left 4 into bits 4–15 of stack +6, over the kept low 4 bits. For example, 99
                    // gives 100, then 1600.
                    ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 1075855392);
                    uint aAddImmX_temp = ctx.R0;
                    uint aAddImmY_temp = 1;
                    uint aAddImmResult = aAddImmX_temp + aAddImmY_temp;
                    ctx.V = (int)((aAddImmX_temp ^ aAddImmResult) & (aAddImmY_temp ^ aAddImmResult)) < 0;
                    ctx.R0 = aAddImmResult;
                    ctx.R0 = ctx.R0 & ctx.R4;
                    uint uTemp = ctx.R0 << 4;
                    // C is bit 28 before the shift, the last bit that a left shift by 4 moves out.
                    ctx.C = (ctx.R0 & (1 << 28)) != 0;
                    ctx.R0 = uTemp;
                    ctx.R1 = ctx.R1 & ctx.R5;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    Write16(ctx.R3 + 6, (ushort)(ctx.R1));
                    // AddSprite receives R0 = the stack block, R1 = 255, R2 = 0 and R3 = 0, with Z
                    // set.
                    ctx.R0 = ctx.R13;
                    ctx.R1 = 255;
                    ctx.R2 = 0;
                    uint r3 = 0;
                    ctx.N = (int)(r3) < 0;
                    ctx.Z = r3 == 0;
                    ctx.R3 = r3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134296279u;
                    Funcs.AddSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134296278u))
                     {
                        return;
                     }
                 }
             }
            else
             {
                // The skipped path charges only the branch cost and rejoins at the arrow call.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
             }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r0 = ctx.R6;
            offset = 0;
            ptrSumResult = r0 + offset;
            ctx.N = (int)(ptrSumResult) < 0;
            ctx.Z = ptrSumResult == 0;
            ctx.C = ptrSumResult < r0;
            ctx.V = (int)((r0 ^ ptrSumResult) & (offset ^ ptrSumResult)) < 0;
            ctx.R0 = ptrSumResult;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134296285u;
            Funcs.ShowLeftRightArrows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134296284u))
             {
                return;
             }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 20;
            // Z comes from the signed halfword at +20; zero skips ShowDarkerArrow.
            ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 3489910787);
            uint aSubImmY_temp1 = ctx.R0;
            uint aSubImmX_temp1 = 0;
            uint aSubImmResult1 = aSubImmY_temp1 - aSubImmX_temp1;
            ctx.Z = aSubImmResult1 == 0;
            if (ctx.Z != false)
             {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
             }
            else
             {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // ShowDarkerArrow gets the address of the +20 field, not the record base.
                ctx.R0 = ctx.R6;
                r0 = ctx.R0;
                offset = 20;
                ptrSumResult = r0 + offset;
                ctx.N = (int)(ptrSumResult) < 0;
                ctx.Z = ptrSumResult == 0;
                ctx.C = ptrSumResult < r0;
                ctx.V = (int)((r0 ^ ptrSumResult) & (offset ^ ptrSumResult)) < 0;
                ctx.R0 = ptrSumResult;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134296301u;
                Funcs.ShowDarkerArrow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134296300u))
                 {
                    return;
                 }
             }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 3, 1, 2);
            // The counter at +36 is incremented; Write16 keeps only 16 bits, so 65535 wraps to 0.
            ctx.R0 = Halfword(ctx.R6 + 36, 2226160816);
            uint aAddImmX_temp2 = ctx.R0;
            uint aAddImmY_temp1 = 1;
            uint aAddImmResult1 = aAddImmX_temp2 + aAddImmY_temp1;
            ctx.N = (int)(aAddImmResult1) < 0;
            ctx.Z = aAddImmResult1 == 0;
            ctx.C = aAddImmResult1 < aAddImmX_temp2;
            ctx.V = (int)((aAddImmX_temp2 ^ aAddImmResult1) & (aAddImmY_temp1 ^ aAddImmResult1)) < 0;
            ctx.R0 = aAddImmResult1;
            Write16(ctx.R6 + 36, (ushort)(ctx.R0));
            // Releases the 8-byte block before popping R4–R6 in stored order, then pops the return
            // address into R0.
            ctx.R13 = ctx.R13 + 8;
            uint r132 = ctx.R13;
            uint popTemp = r132;
            ctx.R4 = Read32(popTemp, 1191200512u);
            ctx.R5 = Read32(popTemp+4, 1191200512u);
            ctx.R6 = Read32(popTemp+8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popTemp, 3);
            ctx.R13 = r132 + 12;
            uint popTemp1 = ctx.R13;
            ctx.R0 = Read32(popTemp1, 0u);
            ctx.R13 = popTemp1 + 4;
            uint branchTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
            if ((branchTarget & ~(1u)) != r14)
             {
                // Targets from the window start up to 369 bytes past it throw.
                if ((branchTarget & ~(1u)) - 134295990u < 370)
                 {
                    throw Recomp.JumpError("AddMenuCursorSprite_", 134296312, branchTarget);
                 }
                Recomp.IndirectJump(ctx, branchTarget);
             }
         }
        /// <summary>
        /// Charges one fetch, services due events and returns through R14; it sets no register or
        /// memory of its own.
        /// </summary>
        public static void GetTouchScreenMenuInput(RecompContext ctx)
         {
            uint r14 = ctx.R14 & ~(1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
             {
                Recomp.HandleEvents(ctx);
             }
            uint branchTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
            // Redispatches only when R14 no longer matches its entry value with bit 0 cleared.
            if ((branchTarget & ~(1u)) != r14)
             {
                Recomp.IndirectJump(ctx, branchTarget);
             }
         }
     }
 }
