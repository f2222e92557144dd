/*
 * Translates a Thumb routine into C# that works on the registers in a LibRecomp.RecompContext and
 * on AGBModern memory, and charges estimated cycles to AGBModern.Scheduler as it goes. The low
 * byte of R0 is kept in R5 as a flag; when that byte is zero and IsFloorOver returns a nonzero
 * byte, the routine returns 0 at once. Otherwise a selector byte, read through the word stored at
 * 33797144, picks one of three cases (1, 2 or 3). Each case puts GetLeader's result in R4 and
 * returns 0 if EntityIsValid rejects it. It then shows a message through strcpy and
 * DisplayDungeonMessage_Async, but only while R5 is zero, calls sub_8042B0C and HandleFaint_Async,
 * and returns 1. Every exit passes label L4, which pops the saved registers and the stacked return
 * address and then either falls back to the C# caller or dispatches through
 * LibRecomp.Recomp.IndirectJump.
 */
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes its argument in R0, a stack in R13 and its return address in R14. It leaves 0 or 1
        /// in R0, restores R4–R7 and R13, and overwrites R1 with the popped return address. Any
        /// callee that leaves LibRecomp.Recomp unwinding can end the method early at one of the
        /// resume checks after each call.
        /// </summary>
        public static void TryForcedLoss_Async(LibRecomp.RecompContext ctx) {
            #line 28 "src/bt_collect_achievement.c"
            {uint ctx_ind_target = ctx.R14 & ~(1U); AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);do { if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);
    };} while(false);
        #line 28 "src/bt_collect_achievement.c"
        // Pushes R4–R7 and R14 as five words below the old stack pointer, lowest register at the
        // lowest address. This matches the pop order at L4, where the return address is read from
        // the fifth slot into R1.
        uint r13_18 = ctx.R13;
        uint r13_21;
        #line 28 "src/bt_collect_achievement.c"
        r13_21 = r13_18 - 20;
        #line 28 "src/bt_collect_achievement.c"
        AGBModern.Memory.Write32(r13_21, ctx.R4);
        #line 28 "src/bt_collect_achievement.c"
        AGBModern.Memory.Write32(r13_21 + 4, ctx.R5);
        #line 28 "src/bt_collect_achievement.c"
        AGBModern.Memory.Write32(r13_21 + 8, ctx.R6);
        #line 28 "src/bt_collect_achievement.c"
        AGBModern.Memory.Write32(r13_21 + 12, ctx.R7);
        #line 28 "src/bt_collect_achievement.c"
        AGBModern.Memory.Write32(r13_21 + 16, ctx.R14);
        #line 28 "src/bt_collect_achievement.c"
        // Subtracts the SequentialSaving amount for the five-word store from the cycle count; the
        // four-word load at L4 gets the same adjustment.
        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r13_21, 5);
        #line 28 "src/bt_collect_achievement.c"
        // R13 itself moves only after all five writes, which address memory through the copy held
        // in r13_21.
        ctx.R13 = r13_18 - 20;
        #line 28 "src/bt_collect_achievement.c"
        // Shifting left and then right by 24 keeps only the low byte, zero-extended: an argument
        // of 511 becomes 4278190080 and then 255 in R5. R0 keeps the shifted value, but every path
        // that uses R0 later sets it again first.
        ctx.R0 = ctx.R0 << 24;
        #line 28 "src/bt_collect_achievement.c"
        ctx.R5 = ctx.R0 >> 24;
        #line 30 "src/bt_collect_achievement.c"
        // R7 holds the result that L3 copies into R0; it stays 0 on every path that does not reach
        // the HandleFaint_Async call.
        ctx.R7 = 0;
        #line 31 "src/bt_collect_achievement.c"
        uint r5_45 = ctx.R5;
        #line 31 "src/bt_collect_achievement.c"
        uint r0_45 = 0;
        #line 31 "src/bt_collect_achievement.c"
        uint r51_45;
        #line 31 "src/bt_collect_achievement.c"
        r51_45 = r5_45 - r0_45;
        #line 31 "src/bt_collect_achievement.c"
        // The four flags mirror a Thumb CMP: N comes from the sign of the difference, Z is set on
        // equality, C is set when no borrow occurs, and V is set when the operands' signs differ
        // and the result's sign differs from the first operand. With R5 = 0 the difference is 0,
        // so Z and C are set and N and V are clear.
        ctx.N = (int)r51_45 < 0;
        #line 31 "src/bt_collect_achievement.c"
        ctx.Z = r51_45 == 0;
        #line 31 "src/bt_collect_achievement.c"
        ctx.C = r5_45 >= r0_45;
        #line 31 "src/bt_collect_achievement.c"
        ctx.V = (int)((r5_45 ^ r0_45) & (r5_45 ^ r51_45)) < 0;
        #line 31 "src/bt_collect_achievement.c"
        // When R5 is nonzero the floor check is skipped entirely. The else opened here closes at
        // the double brace before the line that adds 3 cycles, so the IsFloorOver call and its
        // test run only for a zero flag.
        if (!ctx.Z) {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        {  // JAL
            #line 33 "src/bt_collect_achievement.c"
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            #line 33 "src/bt_collect_achievement.c"
            // R14 is set to the resume address plus 1, because the low bit marks a Thumb return;
            // TryResumeAt below receives the even form of the same address.
            ctx.R14 = 134495969U;
            #line 33 "src/bt_collect_achievement.c"
            Funcs.IsFloorOver(ctx);
            #line 33 "src/bt_collect_achievement.c"
            // If the callee left the runtime unwinding, the method asks to resume at this call's
            // return address. When that request fails it returns immediately, so none of the later
            // steps, the epilogue included, run.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134495968U)) return;

        #line 33 "src/bt_collect_achievement.c"
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);

        };
        #line 37 "src/bt_collect_achievement.c"
        // Only the low byte of IsFloorOver's R0 counts, because shifting it into the top bits
        // drops every higher bit before the zero test. A nonzero byte sets R0 to 0 and jumps to
        // L4, which bypasses L3, so R7 is not copied and the method returns 0.
        ctx.R0 = ctx.R0 << 24;
        #line 37 "src/bt_collect_achievement.c"
        uint r0_62 = ctx.R0;
        #line 37 "src/bt_collect_achievement.c"
        uint r0_65 = 0;
        #line 37 "src/bt_collect_achievement.c"
        uint r51_62;
        #line 37 "src/bt_collect_achievement.c"
        r51_62 = r0_62 - r0_65;
        #line 37 "src/bt_collect_achievement.c"
        ctx.Z = r51_62 == 0;
        #line 37 "src/bt_collect_achievement.c"
        ctx.C = r0_62 >= r0_65;
        #line 37 "src/bt_collect_achievement.c"
        ctx.V = (int)((r0_62 ^ r0_65) & (r0_62 ^ r51_62)) < 0;
        #line 37 "src/bt_collect_achievement.c"
        if (!ctx.Z) {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        #line 37 "src/bt_collect_achievement.c"
        {
        #line 39 "src/bt_collect_achievement.c"
        uint r0_69;
        #line 39 "src/bt_collect_achievement.c"
        r0_69 = 0;
        #line 39 "src/bt_collect_achievement.c"
        ctx.N = (int)r0_69 < 0;
        #line 39 "src/bt_collect_achievement.c"
        ctx.Z = r0_69 == 0;
        #line 39 "src/bt_collect_achievement.c"
        ctx.R0 = r0_69;AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 39 "src/bt_collect_achievement.c"
        goto L4;
        }} else {
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 37 "src/bt_collect_achievement.c"
        }}AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 1);
        #line 44 "src/bt_collect_achievement.c"
        // R6 keeps 33797144 for the rest of the method and is read again after several calls. The
        // code therefore relies on callees keeping it, since R4–R7 are callee-saved under the ARM
        // calling convention that this prologue follows.
        ctx.R6 = 33797144;
        #line 44 "src/bt_collect_achievement.c"
        ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 671164417U);
        #line 44 "src/bt_collect_achievement.c"
        // The selector is the byte at offset 16 of the address that Loads.Word returned. The
        // values 1, 2 and 3 each select a case; any other value, 0 included, ends at L3 with a
        // result of 0.
        ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 16, 3508916517U);
        #line 44 "src/bt_collect_achievement.c"
        uint r0_97 = ctx.R0;
        #line 44 "src/bt_collect_achievement.c"
        uint r1_99 = 1;
        #line 44 "src/bt_collect_achievement.c"
        uint r51_97;
        #line 44 "src/bt_collect_achievement.c"
        // Compares the selector with 1. For a selector of 0 the difference wraps to 4294967295, so
        // N is set, Z and C are clear, and the case is not taken.
        r51_97 = r0_97 - r1_99;
        #line 44 "src/bt_collect_achievement.c"
        ctx.N = (int)r51_97 < 0;
        #line 44 "src/bt_collect_achievement.c"
        ctx.Z = r51_97 == 0;
        #line 44 "src/bt_collect_achievement.c"
        ctx.C = r0_97 >= r1_99;
        #line 44 "src/bt_collect_achievement.c"
        ctx.V = (int)((r0_97 ^ r1_99) & (r0_97 ^ r51_97)) < 0;
        #line 44 "src/bt_collect_achievement.c"
        // A selector of 1 runs the case inside this else. That case ends with a jump to L2 and
        // never reaches the comparison with 2.
        if (!ctx.Z) {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        {  // JAL
            #line 44 "src/bt_collect_achievement.c"
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            #line 44 "src/bt_collect_achievement.c"
            ctx.R14 = 134495993U;
            #line 44 "src/bt_collect_achievement.c"
            Funcs.GetLeader(ctx);
            #line 44 "src/bt_collect_achievement.c"
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134495992U)) return;

        #line 44 "src/bt_collect_achievement.c"
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);

        };
        #line 46 "src/bt_collect_achievement.c"
        uint r0_116 = ctx.R0;
        #line 46 "src/bt_collect_achievement.c"
        uint r1_117 = 0;
        #line 46 "src/bt_collect_achievement.c"
        uint r0_117;
        #line 46 "src/bt_collect_achievement.c"
        // Adding 0 with flags copies GetLeader's R0 as a flag-setting Thumb move would. C and V
        // always come out false, because r0_117 equals r0_116 and both xor terms are zero.
        r0_117 = r0_116 + r1_117;
        #line 46 "src/bt_collect_achievement.c"
        ctx.N = (int)r0_117 < 0;
        #line 46 "src/bt_collect_achievement.c"
        ctx.Z = r0_117 == 0;
        #line 46 "src/bt_collect_achievement.c"
        ctx.C = r0_117 < r0_116;
        #line 46 "src/bt_collect_achievement.c"
        ctx.V = (int)((r0_116 ^ r0_117) & (r1_117 ^ r0_117)) < 0;
        #line 48 "src/bt_collect_achievement.c"
        // R4 carries GetLeader's result through the EntityIsValid, message and sub_8042B0C calls
        // until L2 passes it to HandleFaint_Async.
        ctx.R4 = r0_117;AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 48 "src/bt_collect_achievement.c"
        ctx.R14 = 134495999U;
        #line 48 "src/bt_collect_achievement.c"
        Funcs.EntityIsValid(ctx);
        #line 48 "src/bt_collect_achievement.c"
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134495998U)) return;

        #line 48 "src/bt_collect_achievement.c"
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);

        #line 48 "src/bt_collect_achievement.c"
        // EntityIsValid's answer is judged by its low byte alone. For example, a return of 256
        // shifts to 0, counts as invalid and sends control to L3 with R7 still 0.
        ctx.R0 = ctx.R0 << 24;
        #line 48 "src/bt_collect_achievement.c"
        uint r0_180 = ctx.R0;
        #line 48 "src/bt_collect_achievement.c"
        ctx.Z = r0_180 == 0;
        #line 48 "src/bt_collect_achievement.c"
        if (ctx.Z) {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L3;}
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);

        #line 52 "src/bt_collect_achievement.c"
        uint r5_186 = ctx.R5;
        #line 52 "src/bt_collect_achievement.c"
        ctx.Z = r5_186 == 0;
        #line 52 "src/bt_collect_achievement.c"
        // A nonzero R5 skips the strcpy and message steps but still continues to sub_8042B0C and
        // HandleFaint_Async.
        if (!ctx.Z) {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 2, 1, 2, 1);
        #line 54 "src/bt_collect_achievement.c"
        // strcpy receives the fixed address 33742744 in R0 and, in R1, the word loaded through R6
        // plus 1524; R2 is also left holding 1524.
        ctx.R0 = 33742744;
        #line 54 "src/bt_collect_achievement.c"
        ctx.R1 = LibRecomp.Loads.Word(ctx.R6, 411637897U);
        #line 54 "src/bt_collect_achievement.c"
        ctx.R2 = 1524;
        #line 54 "src/bt_collect_achievement.c"
        uint r1_196 = ctx.R1;
        #line 54 "src/bt_collect_achievement.c"
        uint r2_199 = 1524;
        #line 54 "src/bt_collect_achievement.c"
        uint r1_199;
        #line 54 "src/bt_collect_achievement.c"
        r1_199 = r1_196 + r2_199;
        #line 54 "src/bt_collect_achievement.c"
        ctx.N = (int)r1_199 < 0;
        #line 54 "src/bt_collect_achievement.c"
        ctx.Z = r1_199 == 0;
        #line 54 "src/bt_collect_achievement.c"
        ctx.C = r1_199 < r1_196;
        #line 54 "src/bt_collect_achievement.c"
        ctx.V = (int)((r1_196 ^ r1_199) & (r2_199 ^ r1_199)) < 0;
        #line 54 "src/bt_collect_achievement.c"
        ctx.R1 = r1_199;AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 54 "src/bt_collect_achievement.c"
        ctx.R14 = 134496021U;
        #line 54 "src/bt_collect_achievement.c"
        Funcs.strcpy(ctx);
        #line 54 "src/bt_collect_achievement.c"
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134496020U)) return;

        #line 54 "src/bt_collect_achievement.c"
        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);

        #line 54 "src/bt_collect_achievement.c"
        // The message argument in R1 is a word loaded from 135236020, passed with R0 = 0 and R2 =
        // 1. The selector-2 and selector-3 cases load theirs from 135236052 and 135236056, which
        // are four bytes apart, and share the call at L0.
        ctx.R0 = 135236020U;
        #line 54 "src/bt_collect_achievement.c"
        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 570499585U);
        #line 54 "src/bt_collect_achievement.c"
        ctx.R0 = 0;
        #line 54 "src/bt_collect_achievement.c"
        ctx.R2 = 1;
        #line 54 "src/bt_collect_achievement.c"
        uint r2_229 = 1;
        #line 54 "src/bt_collect_achievement.c"
        ctx.N = (int)r2_229 < 0;
        #line 54 "src/bt_collect_achievement.c"
        ctx.Z = r2_229 == 0;
        #line 54 "src/bt_collect_achievement.c"
        ctx.R2 = r2_229;AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 54 "src/bt_collect_achievement.c"
        ctx.R14 = 134496033U;
        #line 54 "src/bt_collect_achievement.c"
        Funcs.DisplayDungeonMessage_Async(ctx);
        #line 54 "src/bt_collect_achievement.c"
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134496032U)) return;
        }
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);

        #line 56 "src/bt_collect_achievement.c"
        // sub_8042B0C receives the leader from R4 in R0; the add of 0 only copies it.
        uint r4_241 = ctx.R4;
        #line 56 "src/bt_collect_achievement.c"
        uint r0_241 = 0;
        #line 56 "src/bt_collect_achievement.c"
        uint r0_244;
        #line 56 "src/bt_collect_achievement.c"
        r0_244 = r4_241 + r0_241;
        #line 56 "src/bt_collect_achievement.c"
        ctx.N = (int)r0_244 < 0;
        #line 56 "src/bt_collect_achievement.c"
        ctx.Z = r0_244 == 0;
        #line 56 "src/bt_collect_achievement.c"
        ctx.C = r0_244 < r4_241;
        #line 56 "src/bt_collect_achievement.c"
        ctx.V = (int)((r4_241 ^ r0_244) & (r0_241 ^ r0_244)) < 0;
        #line 56 "src/bt_collect_achievement.c"
        ctx.R0 = r0_244;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 56 "src/bt_collect_achievement.c"
        ctx.R14 = 134496039U;
        #line 56 "src/bt_collect_achievement.c"
        Funcs.sub_8042B0C(ctx);
        #line 56 "src/bt_collect_achievement.c"
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134496038U)) return;AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
        #line 56 "src/bt_collect_achievement.c"
        // R1 = 543 is the selector-1 value that HandleFaint_Async receives at L2; the shared path
        // after L1 uses 546 instead.
        ctx.R1 = 543;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 56 "src/bt_collect_achievement.c"
        goto L2;
        }AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        #line 29 "src/bt_collect_achievement.c"
        // R0 still holds the selector byte here. Only the selector-1 case made calls after the
        // byte was read, and that case never falls through to this point.
        uint r0_270 = ctx.R0;
        #line 29 "src/bt_collect_achievement.c"
        uint r1_270 = 2;
        #line 29 "src/bt_collect_achievement.c"
        uint r0_272;
        #line 29 "src/bt_collect_achievement.c"
        r0_272 = r0_270 - r1_270;
        #line 29 "src/bt_collect_achievement.c"
        ctx.N = (int)r0_272 < 0;
        #line 29 "src/bt_collect_achievement.c"
        ctx.Z = r0_272 == 0;
        #line 29 "src/bt_collect_achievement.c"
        ctx.C = r0_270 >= r1_270;
        #line 29 "src/bt_collect_achievement.c"
        ctx.V = (int)((r0_270 ^ r1_270) & (r0_270 ^ r0_272)) < 0;
        #line 29 "src/bt_collect_achievement.c"
        // Selector 2 runs the block that ends with goto L0; any other value drops to the
        // comparison with 3. The block repeats the selector-1 steps, except that a nonzero R5
        // jumps to L1 and the message table address is left in R0 for L0.
        if (!ctx.Z) {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 29 "src/bt_collect_achievement.c"
        }else {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 29 "src/bt_collect_achievement.c"
        ctx.R14 = 134496073U;
        #line 29 "src/bt_collect_achievement.c"
        Funcs.GetLeader(ctx);
        #line 29 "src/bt_collect_achievement.c"
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134496072U)) return;

        #line 29 "src/bt_collect_achievement.c"
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);

        #line 29 "src/bt_collect_achievement.c"
        uint r0_282 = ctx.R0;
        #line 29 "src/bt_collect_achievement.c"
        uint r1_283 = 0;
        #line 29 "src/bt_collect_achievement.c"
        uint r0_283;
        #line 29 "src/bt_collect_achievement.c"
        r0_283 = r0_282 + r1_283;
        #line 29 "src/bt_collect_achievement.c"
        ctx.N = (int)r0_283 < 0;
        #line 29 "src/bt_collect_achievement.c"
        ctx.Z = r0_283 == 0;
        #line 29 "src/bt_collect_achievement.c"
        ctx.C = r0_283 < r0_282;
        #line 29 "src/bt_collect_achievement.c"
        ctx.V = (int)((r0_282 ^ r0_283) & (r1_283 ^ r0_283)) < 0;
        #line 31 "src/bt_collect_achievement.c"
        ctx.R4 = r0_283;AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 31 "src/bt_collect_achievement.c"
        ctx.R14 = 134496079U;
        #line 31 "src/bt_collect_achievement.c"
        Funcs.EntityIsValid(ctx);
        #line 31 "src/bt_collect_achievement.c"
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134496078U)) return;

        #line 31 "src/bt_collect_achievement.c"
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);

        #line 31 "src/bt_collect_achievement.c"
        ctx.R0 = ctx.R0 << 24;
        #line 31 "src/bt_collect_achievement.c"
        uint r0_312 = ctx.R0;
        #line 31 "src/bt_collect_achievement.c"
        ctx.Z = r0_312 == 0;
        #line 31 "src/bt_collect_achievement.c"
        if (ctx.Z) {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L3;}
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);

        #line 33 "src/bt_collect_achievement.c"
        uint r5_318 = ctx.R5;
        #line 33 "src/bt_collect_achievement.c"
        ctx.Z = r5_318 == 0;
        #line 33 "src/bt_collect_achievement.c"
        // Jumping to L1 skips the strcpy and the message display, as in the selector-1 case.
        if (!ctx.Z) {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L1;}
        AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 2, 1, 2, 1);
        #line 35 "src/bt_collect_achievement.c"
        ctx.R0 = 33742744;
        #line 35 "src/bt_collect_achievement.c"
        ctx.R1 = LibRecomp.Loads.Word(ctx.R6, 411637897U);
        #line 35 "src/bt_collect_achievement.c"
        ctx.R2 = 1524;
        #line 35 "src/bt_collect_achievement.c"
        uint r1_328 = ctx.R1;
        #line 35 "src/bt_collect_achievement.c"
        uint r2_331 = 1524;
        #line 35 "src/bt_collect_achievement.c"
        uint r1_331;
        #line 35 "src/bt_collect_achievement.c"
        r1_331 = r1_328 + r2_331;
        #line 35 "src/bt_collect_achievement.c"
        ctx.N = (int)r1_331 < 0;
        #line 35 "src/bt_collect_achievement.c"
        ctx.Z = r1_331 == 0;
        #line 35 "src/bt_collect_achievement.c"
        ctx.C = r1_331 < r1_328;
        #line 35 "src/bt_collect_achievement.c"
        ctx.V = (int)((r1_328 ^ r1_331) & (r2_331 ^ r1_331)) < 0;
        #line 37 "src/bt_collect_achievement.c"
        ctx.R1 = r1_331;AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 35 "src/bt_collect_achievement.c"
        ctx.R14 = 134496101U;
        #line 35 "src/bt_collect_achievement.c"
        Funcs.strcpy(ctx);
        #line 35 "src/bt_collect_achievement.c"
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134496100U)) return;AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
        #line 35 "src/bt_collect_achievement.c"
        // Sets R0 to the address from which L0 loads the message word for selector 2.
        ctx.R0 = 135236052U;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 35 "src/bt_collect_achievement.c"
        goto L0;
        }AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // Compares the selector with 3. Any other value, such as 0 or 4, jumps to L3, and the
        // method returns 0 without calling GetLeader a third time.
        uint r0_336 = ctx.R0;
        uint r1_336 = 3;
        uint r0_338;
        r0_338 = r0_336 - r1_336;
        ctx.N = (int)r0_338 < 0;
        ctx.Z = r0_338 == 0;
        ctx.C = r0_336 >= r1_336;
        ctx.V = (int)((r0_336 ^ r1_336) & (r0_336 ^ r0_338)) < 0;
        if (!ctx.Z) {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L3;}
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // This third copy of the leader check repeats the selector-2 steps, with its own resume
        // addresses.
        ctx.R14 = 134496125U;
        Funcs.GetLeader(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134496124U)) return;

        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);

        uint r0_344 = ctx.R0;
        uint r1_345 = 0;
        uint r0_345;
        r0_345 = r0_344 + r1_345;
        ctx.N = (int)r0_345 < 0;
        ctx.Z = r0_345 == 0;
        ctx.C = r0_345 < r0_344;
        ctx.V = (int)((r0_344 ^ r0_345) & (r1_345 ^ r0_345)) < 0;
        ctx.R4 = r0_345;AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134496131U;
        Funcs.EntityIsValid(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134496130U)) return;

        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);

        ctx.R0 = ctx.R0 << 24;
        uint r0_350 = ctx.R0;
        ctx.Z = r0_350 == 0;
        if (ctx.Z) {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L3;}
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);

        uint r5_352 = ctx.R5;
        ctx.Z = r5_352 == 0;
        if (!ctx.Z) {AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L1;}
        AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 2, 1, 2, 1);
        ctx.R0 = 33742744;
        ctx.R1 = LibRecomp.Loads.Word(ctx.R6, 411637897U);
        ctx.R2 = 1524;
        uint r1_354 = ctx.R1;
        uint r2_357 = 1524;
        uint r1_357;
        r1_357 = r1_354 + r2_357;
        ctx.N = (int)r1_357 < 0;
        ctx.Z = r1_357 == 0;
        ctx.C = r1_357 < r1_354;
        ctx.V = (int)((r1_354 ^ r1_357) & (r2_357 ^ r1_357)) < 0;
        ctx.R1 = r1_357;AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134496153U;
        Funcs.strcpy(ctx);
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134496152U)) return;AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 1);
        // Selector 3 leaves 135236056 in R0 and falls into L0 instead of jumping to it.
        ctx.R0 = 135236056U;
        L0:
        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        #line 39 "src/bt_collect_achievement.c"
        // L0 is reached by the selector-2 jump and by selector 3 falling through. It loads the
        // message word through the address in R0 and shows that message with R0 = 0 and R2 = 1.
        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 570499585U);
        #line 39 "src/bt_collect_achievement.c"
        ctx.R0 = 0;
        #line 39 "src/bt_collect_achievement.c"
        ctx.R2 = 1;
        #line 39 "src/bt_collect_achievement.c"
        uint r2_363 = 1;
        #line 39 "src/bt_collect_achievement.c"
        ctx.N = (int)r2_363 < 0;
        #line 39 "src/bt_collect_achievement.c"
        ctx.Z = r2_363 == 0;
        #line 39 "src/bt_collect_achievement.c"
        ctx.R2 = r2_363;AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 39 "src/bt_collect_achievement.c"
        ctx.R14 = 134496165U;
        #line 39 "src/bt_collect_achievement.c"
        Funcs.DisplayDungeonMessage_Async(ctx);
        #line 39 "src/bt_collect_achievement.c"
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134496164U)) return;
        L1:
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);

        #line 41 "src/bt_collect_achievement.c"
        // L1 is reached by selectors 2 and 3, either after the message or directly when R5 is
        // nonzero; R4 still holds the leader here.
        uint r4_375 = ctx.R4;
        #line 41 "src/bt_collect_achievement.c"
        uint r0_375 = 0;
        #line 41 "src/bt_collect_achievement.c"
        uint r0_378;
        #line 41 "src/bt_collect_achievement.c"
        r0_378 = r4_375 + r0_375;
        #line 41 "src/bt_collect_achievement.c"
        ctx.N = (int)r0_378 < 0;
        #line 41 "src/bt_collect_achievement.c"
        ctx.Z = r0_378 == 0;
        #line 41 "src/bt_collect_achievement.c"
        ctx.C = r0_378 < r4_375;
        #line 41 "src/bt_collect_achievement.c"
        ctx.V = (int)((r4_375 ^ r0_378) & (r0_375 ^ r0_378)) < 0;
        #line 43 "src/bt_collect_achievement.c"
        ctx.R0 = r0_378;AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 43 "src/bt_collect_achievement.c"
        ctx.R14 = 134496171U;
        #line 43 "src/bt_collect_achievement.c"
        Funcs.sub_8042B0C(ctx);
        #line 43 "src/bt_collect_achievement.c"
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134496170U)) return;AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 1);
        #line 41 "src/bt_collect_achievement.c"
        // Selectors 2 and 3 pass 546 in R1 to HandleFaint_Async.
        ctx.R1 = 546;
        #line 29 "src/bt_collect_achievement.c"
        // L2 joins all three cases: R0 and R2 both receive the leader from R4, while R1 keeps 543
        // or 546 from the path taken.
        L2:
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        #line 44 "src/bt_collect_achievement.c"
        ctx.R0 = ctx.R4;
        #line 44 "src/bt_collect_achievement.c"
        uint r4_399 = ctx.R4;
        #line 44 "src/bt_collect_achievement.c"
        uint r0_399 = 0;
        #line 44 "src/bt_collect_achievement.c"
        uint r0_402;
        #line 44 "src/bt_collect_achievement.c"
        r0_402 = r4_399 + r0_399;
        #line 44 "src/bt_collect_achievement.c"
        ctx.N = (int)r0_402 < 0;
        #line 44 "src/bt_collect_achievement.c"
        ctx.Z = r0_402 == 0;
        #line 44 "src/bt_collect_achievement.c"
        ctx.C = r0_402 < r4_399;
        #line 44 "src/bt_collect_achievement.c"
        ctx.V = (int)((r4_399 ^ r0_402) & (r0_399 ^ r0_402)) < 0;
        #line 46 "src/bt_collect_achievement.c"
        ctx.R2 = r0_402;AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        #line 46 "src/bt_collect_achievement.c"
        ctx.R14 = 134496181U;
        #line 46 "src/bt_collect_achievement.c"
        Funcs.HandleFaint_Async(ctx);
        #line 46 "src/bt_collect_achievement.c"
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134496180U)) return;
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        #line 46 "src/bt_collect_achievement.c"
        // R7 becomes 1 only here, after HandleFaint_Async returns without an unwind ending the
        // method, so a result of 1 means that call was made.
        ctx.R7 = 1;
        #line 46 "src/bt_collect_achievement.c"
        // L3 copies R7 into R0 as the return value, so the early jumps here from the selector and
        // EntityIsValid checks return 0.
        L3:
AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        #line 46 "src/bt_collect_achievement.c"
        uint r7_417 = ctx.R7;
        #line 46 "src/bt_collect_achievement.c"
        uint r0_417 = 0;
        #line 46 "src/bt_collect_achievement.c"
        uint r0_420;
        #line 46 "src/bt_collect_achievement.c"
        r0_420 = r7_417 + r0_417;
        #line 46 "src/bt_collect_achievement.c"
        ctx.N = (int)r0_420 < 0;
        #line 46 "src/bt_collect_achievement.c"
        ctx.Z = r0_420 == 0;
        #line 46 "src/bt_collect_achievement.c"
        ctx.C = r0_420 < r7_417;
        #line 46 "src/bt_collect_achievement.c"
        ctx.V = (int)((r7_417 ^ r0_420) & (r0_417 ^ r0_420)) < 0;
        #line 46 "src/bt_collect_achievement.c"
        ctx.R0 = r0_420;
        #line 46 "src/bt_collect_achievement.c"
        // L4 is the single epilogue. It reloads R4–R7 from the four lowest stack slots, then pops
        // the saved return address into R1, which leaves R13 back at its value on entry.
        L4:
AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        #line 49 "src/bt_collect_achievement.c"
        uint r13_436 = ctx.R13;
        #line 49 "src/bt_collect_achievement.c"
        uint r13_438 = r13_436;
        #line 49 "src/bt_collect_achievement.c"
        ctx.R4 = AGBModern.Memory.Read32(r13_438 , 1191724808U);
        #line 49 "src/bt_collect_achievement.c"
        ctx.R5 = AGBModern.Memory.Read32(r13_438 + 4, 1191724808U);
        #line 49 "src/bt_collect_achievement.c"
        ctx.R6 = AGBModern.Memory.Read32(r13_438 + 8, 1191724808U);
        #line 49 "src/bt_collect_achievement.c"
        ctx.R7 = AGBModern.Memory.Read32(r13_438 + 12, 1191724808U);
        #line 49 "src/bt_collect_achievement.c"
        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r13_438, 4);
        #line 49 "src/bt_collect_achievement.c"
        ctx.R13 = r13_436 + 16;
        #line 49 "src/bt_collect_achievement.c"
        uint r13_441 = ctx.R13;
        #line 49 "src/bt_collect_achievement.c"
        uint r13_442 = r13_441;
        #line 49 "src/bt_collect_achievement.c"
        ctx.R1 = AGBModern.Memory.Read32(r13_442 + 0, 0U);
        #line 49 "src/bt_collect_achievement.c"
        ctx.R13 = r13_441 + 4;
        #line 49 "src/bt_collect_achievement.c"
        uint r1_443 = ctx.R1;
        #line 49 "src/bt_collect_achievement.c"
        // JumpCycles is charged with the popped address and with whether its low bit, the Thumb
        // marker, is set.
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r1_443, (r1_443 & 1U) != 0);
        #line 49 "src/bt_collect_achievement.c"
        // When the popped address, ignoring bit 0, matches the return target taken from R14 on
        // entry, the method simply returns to its C# caller. If it differs, control has to be
        // dispatched by address.
        if ((r1_443 & ~(1U)) != ctx_ind_target) {
        #line 49 "src/bt_collect_achievement.c"
        // The unsigned subtraction checks both bounds at once, because an address below 134495954
        // wraps to a huge value. As a result, only addresses from 134495954 through 134496207
        // throw; for example, 134496000 gives 46 and throws. Every resume address used in this
        // method lies inside that range.
        if ((r1_443 & ~(1U)) - 134495954U < 254) {throw LibRecomp.Recomp.JumpError("TryForcedLoss_Async", 134496188U, r1_443);}
        #line 49 "src/bt_collect_achievement.c"
        // Any other target goes to IndirectJump with bit 0 intact, and the method returns right
        // after that call.
        LibRecomp.Recomp.IndirectJump(ctx, r1_443);
        #line 49 "src/bt_collect_achievement.c"
        return;
        #line 49 "src/bt_collect_achievement.c"
        }
        #line 49 "src/bt_collect_achievement.c"
        }
        }
    }
}
