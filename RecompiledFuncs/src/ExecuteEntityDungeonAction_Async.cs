/*
 * Runs one action step for the value passed in R0, using an emulated register context. R0 is kept
 * in R4, and the word at R4+112 is kept in R6, which is the base for most field accesses. After a
 * round of setup checks and calls, a halfword at R6+68 picks one case through a 64-word address
 * table read from memory. Each case calls one or more handlers, and most cases then join a shared
 * tail that runs follow-up calls and checks EntityIsValid between them. R0 ends as 0 or 1; the
 * saved registers are restored from the stack and control leaves through the saved R14.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// ctx carries R0–R14 and the N, Z, C, V booleans across calls, so every callee reads its
        /// arguments from ctx and leaves its result in ctx.R0. Memory reads and writes go through
        /// AGBModern.Memory. Elapsed cycles are added to AGBModern.Scheduler.Cycles, and some
        /// counts are subtracted again after multi-word stores. The caller must leave room below
        /// R13 for 36 bytes: five words, then three words, then one local word.
        /// </summary>
        public static void ExecuteEntityDungeonAction_Async(LibRecomp.RecompContext ctx) {
            // The entry R14 with bit 0 cleared. At exit, the saved R14 is popped and compared with
            // this value; a match means a plain C# return, and any other value causes an indirect
            // jump or an error.
            uint _bxLrEntry = ctx.R14 & ~1u;
            // Charges the entry block's fetch cost. If the running total has reached
            // Scheduler.NextEvent, pending events are handled before this method touches memory.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint R13_54990 = ctx.R13;
            // The first frame is 20 bytes: five 4-byte words for R4, R5, R6, R7 and R14, stored at
            // ascending addresses.
            uint R13_54991 = R13_54990 - 20u;
            // The epilogue reads these five words back in the same order. R4–R7 come back from
            // this block, and the R14 word is reloaded into R1 as the return target.
            AGBModern.Memory.Write32(R13_54991 + 0u, ctx.R4);
            AGBModern.Memory.Write32(R13_54991 + 4u, ctx.R5);
            AGBModern.Memory.Write32(R13_54991 + 8u, ctx.R6);
            AGBModern.Memory.Write32(R13_54991 + 12u, ctx.R7);
            AGBModern.Memory.Write32(R13_54991 + 16u, ctx.R14);
            // A single cost for the five-word burst is subtracted after the stores, computed from
            // the block's base address.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(R13_54991, 5);
            ctx.R13 = ctx.R13 - 20u;
            // R8–R10 are copied into R5–R7 and then stored. The next three stack words therefore
            // hold the caller's R8, R9 and R10. The epilogue pops them into R3–R5 and moves them
            // back into R8–R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint R13_54994 = ctx.R13;
            uint R13_54995 = R13_54994 - 12u;
            AGBModern.Memory.Write32(R13_54995 + 0u, ctx.R5);
            AGBModern.Memory.Write32(R13_54995 + 4u, ctx.R6);
            AGBModern.Memory.Write32(R13_54995 + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(R13_54995, 3);
            ctx.R13 = ctx.R13 - 12u;
            // Four more bytes hold one local word at R13. Only the movement path fills it, and it
            // passes R13 as a pointer to sub_8074FB0.
            ctx.R13 = ctx.R13 - 4u;
            // R4 = R0 + 0 copies the argument and sets C and V the same way an add does. Adding
            // zero can never give a smaller unsigned result, and R0 ^ result is 0, so both C and V
            // come out false. For example, R0 = 5 gives 5, 5 < 5 is false, and (5 ^ 5) & … = 0.
            // The same copy pattern sets R0 = R4 before most later calls.
            uint R0_54997 = ctx.R0;
            uint R1_54999 = 0u;
            uint R0_55050 = unchecked(R0_54997 + R1_54999);
            ctx.C = R0_55050 < R0_54997;
            ctx.V = ((R0_54997 ^ R0_55050) & (R1_54999 ^ R0_55050)) >> 31 != 0;
            ctx.R4 = R0_55050;
            // R0 = 1 is the only argument set up for sub_804178C_Async. N and Z are set from the
            // value 1, so both are false.
            uint R0_55052 = 1u;
            ctx.N = ((int)R0_55052) < 0;
            ctx.Z = R0_55052 == 0;
            ctx.R0 = R0_55052;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return-site address with bit 0 set before each call. The resume check
            // after the call uses the same address minus 1, which is the value with bit 0 cleared.
            ctx.R14 = 134688009u;
            Funcs.sub_804178C_Async(ctx);
            // After every call, if the library reports that it is unwinding and cannot resume at
            // this call's return site, the method returns at once. In that case the pushed
            // registers are not restored and R13 is not raised.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688008u)) { return; }
            AGBModern.Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(8, 7, 7, 4, 3);
            ctx.R1 = 33797172u;
            ctx.R0 = 1u;
            // Writes the byte 1 to the fixed address 33797172 right after sub_804178C_Async
            // returns.
            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
            // R6 = word at R4+112. R6 is not reassigned for the rest of the method, so R6+n
            // offsets below all refer to this same base. The tail reloads R4+112 once instead of
            // using R6.
            ctx.R6 = LibRecomp.Loads.Word(ctx.R4 + 112u, 821833980u);
            ctx.R0 = ctx.R6;
            // Two bytes are cleared: first R6+252, then R0 − 9 = R6+243, both written with the 0
            // held in R1.
            ctx.R0 = ctx.R0 + 252u;
            ctx.R1 = 0u;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = ctx.R0 - 9u;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
            // The word at the fixed address 33797144 is loaded and R4 is stored at that word +
            // 184. The L6 and L16 cases load the same word again rather than keeping it in a
            // register.
            ctx.R0 = 33797144u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1610899460u);
            ctx.R0 = ctx.R0 + 184u;
            AGBModern.Memory.Write32(ctx.R0, ctx.R4);
            // Table lookup with 2-byte entries at 135223540, indexed by the halfword at R6+68. R1
            // keeps index × 2 and R2 keeps the table base, because the nested branches reuse both.
            // For example, halfword 5 gives R1 = 10, and the flag byte is read from 135223550.
            ctx.R2 = 135223540u;
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 68u;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 411572360u);
            ctx.R1 = ctx.R0 << 1;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3491155990u);
            uint R0_55002 = ctx.R0;
            ctx.Z = R0_55002 == 0;
            // When the flag byte is zero, neither sub_805EFB4 nor sub_8075BA4 is called and
            // control goes to L0.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The byte at R6+7 chooses the callee. If it is nonzero, sub_805EFB4 is called; if
                // it is zero, sub_8075BA4 is called. Both receive R4 and the entry's second byte.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R6 + 7u, 3490566157u);
                uint R0_55004 = ctx.R0;
                ctx.Z = R0_55004 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // The second byte of the entry is read at base + 1 + index × 2. For halfword 5
                    // that is 135223551, and the byte goes in R1 as the callee's second argument.
                    ctx.R0 = ctx.R2 + 1u;
                    ctx.R0 = ctx.R1 + ctx.R0;
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 4159502316u);
                    uint R0_55007 = ctx.R4;
                    uint R1_55009 = 0u;
                    uint R0_55051 = unchecked(R0_55007 + R1_55009);
                    ctx.C = R0_55051 < R0_55007;
                    ctx.V = ((R0_55007 ^ R0_55051) & (R1_55009 ^ R0_55051)) >> 31 != 0;
                    ctx.R0 = R0_55051;
                    ctx.N = ((int)R0_55051) < 0;
                    ctx.Z = R0_55051 == 0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134688073u;
                    Funcs.sub_805EFB4(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688072u)) { return; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Skips the sub_8075BA4 block so that exactly one of the two callees runs.
                    goto L0;
                } 
                // R1 and R2 still hold index × 2 and the table base here, because only R0 changed
                // since they were set. The same second byte can therefore be fetched again.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R2 + 1u;
                ctx.R0 = ctx.R1 + ctx.R0;
                ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 4026724354u);
                uint R0_55009 = ctx.R4;
                uint R1_55011 = 0u;
                uint R0_55053 = unchecked(R0_55009 + R1_55011);
                ctx.C = R0_55053 < R0_55009;
                ctx.V = ((R0_55009 ^ R0_55053) & (R1_55011 ^ R0_55053)) >> 31 != 0;
                ctx.R0 = R0_55053;
                ctx.N = ((int)R0_55053) < 0;
                ctx.Z = R0_55053 == 0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134688101u;
                Funcs.sub_8075BA4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688100u)) { return; }
            } 
            L0:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // CannotAttack receives R4 in R0 and 0 in R1.
            uint R0_55011 = ctx.R4;
            uint R1_55013 = 0u;
            uint R0_55054 = unchecked(R0_55011 + R1_55013);
            ctx.C = R0_55054 < R0_55011;
            ctx.V = ((R0_55011 ^ R0_55054) & (R1_55013 ^ R0_55054)) >> 31 != 0;
            ctx.R0 = R0_55054;
            uint R1_55061 = 0u;
            ctx.N = ((int)R1_55061) < 0;
            ctx.Z = R1_55061 == 0;
            ctx.R1 = R1_55061;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688109u;
            Funcs.CannotAttack(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688108u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 leaves only the low 8 bits of the result, so only that byte
            // decides the branch. A result of 256 becomes 0 and is treated as false; a result of 1
            // becomes 16777216 and is treated as true. Every boolean returned by a callee in this
            // method is tested this way.
            ctx.R0 = ctx.R0 << 24;
            uint R0_55064 = ctx.R0;
            ctx.Z = R0_55064 == 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Runs only when the CannotAttack byte is nonzero. IsChargingAnyTwoTurnMove
                // receives R4 and 1, and a nonzero byte from it leads to sub_8079764(R4).
                uint R0_55065 = ctx.R4;
                uint R1_55067 = 0u;
                uint R0_55072 = unchecked(R0_55065 + R1_55067);
                ctx.C = R0_55072 < R0_55065;
                ctx.V = ((R0_55065 ^ R0_55072) & (R1_55067 ^ R0_55072)) >> 31 != 0;
                ctx.R0 = R0_55072;
                uint R1_55073 = 1u;
                ctx.N = ((int)R1_55073) < 0;
                ctx.Z = R1_55073 == 0;
                ctx.R1 = R1_55073;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134688123u;
                Funcs.IsChargingAnyTwoTurnMove(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688122u)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint R0_55074 = ctx.R0;
                ctx.Z = R0_55074 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint R0_55075 = ctx.R4;
                    uint R1_55077 = 0u;
                    uint R0_55079 = unchecked(R0_55075 + R1_55077);
                    ctx.N = ((int)R0_55079) < 0;
                    ctx.Z = R0_55079 == 0;
                    ctx.C = R0_55079 < R0_55075;
                    ctx.V = ((R0_55075 ^ R0_55079) & (R1_55077 ^ R0_55079)) >> 31 != 0;
                    ctx.R0 = R0_55079;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134688135u;
                    Funcs.sub_8079764(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688134u)) { return; }
                }
            } 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Setup for the first loop. R7 = 1 is the bit tested, R5 = 251 is a mask that clears
            // only the bit of value 4, R2 = R6 + (140 << 1) = R6+280 is the first entry, and R3 =
            // 3 is the counter.
            ctx.R7 = 1u;
            ctx.R5 = 251u;
            ctx.R0 = 140u;
            ctx.R0 = ctx.R0 << 1;
            ctx.R2 = ctx.R6 + ctx.R0;
            ctx.R3 = 3u;
            // These two locals are declared outside the loop because the second loop in the tail
            // reuses them for its own exit test.
            uint R3_55081;
            uint R0_55101;
            // Each pass looks at one 8-byte entry. The HandleEvents check at the top of each pass
            // lets scheduled events run inside the loop.
            while (true) {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // When the entry's first byte has bit 0 set, its second byte is ANDed with 251,
                // which clears the bit of value 4 and leaves the others. For example, 7 becomes 3
                // and 3 stays 3.
                ctx.R1 = AGBModern.Memory.Read8(ctx.R2, 1074282504u);
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint R0_55083 = ctx.R0;
                ctx.Z = R0_55083 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R2 + 1u, 1074282504u);
                    ctx.R0 = ctx.R5;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    AGBModern.Memory.Write8(ctx.R2 + 1u, (byte)ctx.R0);
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Moves to the next entry and lowers the counter. The subtract-zero test makes V
                // false, so N != V holds only when R3 has gone negative. Trace: R3 goes 3 → 2 → 1
                // → 0 → −1, so the loop breaks on the fourth pass, after the entries at +280,
                // +288, +296 and +304.
                ctx.R2 = ctx.R2 + 8u;
                ctx.R3 = ctx.R3 - 1u;
                R3_55081 = ctx.R3;
                R0_55101 = unchecked(R3_55081 - 0u);
                ctx.N = ((int)R0_55101) < 0;
                ctx.V = ((R3_55081 ^ 0u) & (R3_55081 ^ R0_55101)) >> 31 != 0;
                if (ctx.N != ctx.V) {
                    break;
                }
                // Charge for the taken backward branch, applied only when the loop continues.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint R0_55103 = ctx.R4;
            uint R1_55105 = 0u;
            uint R0_55109 = unchecked(R0_55103 + R1_55105);
            ctx.C = R0_55109 < R0_55103;
            ctx.V = ((R0_55103 ^ R0_55109) & (R1_55105 ^ R0_55109)) >> 31 != 0;
            ctx.R0 = R0_55109;
            // IsNotAttacking receives R4 and 0. A nonzero low byte skips the whole DisplayActions
            // block and goes straight to the halfword check at R6+68.
            uint R1_55110 = 0u;
            ctx.N = ((int)R1_55110) < 0;
            ctx.Z = R1_55110 == 0;
            ctx.R1 = R1_55110;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688181u;
            Funcs.IsNotAttacking(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688180u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint R0_55114 = ctx.R0;
            ctx.Z = R0_55114 == 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint R0_55115 = ctx.R4;
                uint R1_55117 = 0u;
                uint R0_55121 = unchecked(R0_55115 + R1_55117);
                ctx.N = ((int)R0_55121) < 0;
                ctx.Z = R0_55121 == 0;
                ctx.C = R0_55121 < R0_55115;
                ctx.V = ((R0_55115 ^ R0_55121) & (R1_55117 ^ R0_55121)) >> 31 != 0;
                ctx.R0 = R0_55121;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134688193u;
                // Runs only when IsNotAttacking's byte is zero. A zero byte from
                // DisplayActions_Async skips the floor and validity checks and goes to the R6+7
                // test and the frame-action calls.
                Funcs.DisplayActions_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688192u)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint R0_55123 = ctx.R0;
                uint R1_55125 = 0u;
                // Compares with zero. C is always true and V always false here, so only Z is used
                // for the branch that follows.
                uint R0_55127 = unchecked(R0_55123 - R1_55125);
                uint R0_55139 = R0_55127;
                ctx.N = ((int)R0_55139) < 0;
                ctx.Z = R0_55139 == 0;
                ctx.C = R0_55123 >= R1_55125;
                ctx.V = ((R0_55123 ^ R1_55125) & (R0_55123 ^ R0_55127)) >> 31 != 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } 
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134688203u;
                    // R0 is not reloaded before IsFloorOver, so it still holds
                    // DisplayActions_Async's result shifted left by 24.
                    Funcs.IsFloorOver(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688202u)) { return; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint R0_55152 = ctx.R0;
                    uint R1_55154 = 0u;
                    uint R0_55156 = unchecked(R0_55152 - R1_55154);
                    uint R0_55158 = R0_55156;
                    ctx.Z = R0_55158 == 0;
                    ctx.C = R0_55152 >= R1_55154;
                    ctx.V = ((R0_55152 ^ R1_55154) & (R0_55152 ^ R0_55156)) >> 31 != 0;
                    // A nonzero low byte from IsFloorOver goes to L34. R0 then becomes 0 and the
                    // method returns without running any action case or the shared tail.
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } 
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L34;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint R0_55166 = ctx.R4;
                    uint R1_55168 = 0u;
                    uint R0_55173 = unchecked(R0_55166 + R1_55168);
                    ctx.N = ((int)R0_55173) < 0;
                    ctx.Z = R0_55173 == 0;
                    ctx.C = R0_55173 < R0_55166;
                    ctx.V = ((R0_55166 ^ R0_55173) & (R1_55168 ^ R0_55173)) >> 31 != 0;
                    ctx.R0 = R0_55173;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134688217u;
                    // EntityIsValid(R4). A zero low byte also goes to L34 and returns 0 early.
                    Funcs.EntityIsValid(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688216u)) { return; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint R0_55175 = ctx.R0;
                    uint R1_55177 = 0u;
                    uint R0_55179 = unchecked(R0_55175 - R1_55177);
                    uint R0_55181 = R0_55179;
                    ctx.Z = R0_55181 == 0;
                    ctx.C = R0_55175 >= R1_55177;
                    ctx.V = ((R0_55175 ^ R1_55177) & (R0_55175 ^ R0_55179)) >> 31 != 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } 
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L34;
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    // The byte at the fixed address 33747757 is checked. If it is nonzero, R0 = 1
                    // and the code jumps to L35, skipping L34's zeroing, so this is the only path
                    // that returns 1. If it is zero, control falls through to the R6+7 test.
                    ctx.R0 = 33747757u;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3489910787u);
                    uint R0_55182 = ctx.R0;
                    uint R1_55184 = 0u;
                    uint R0_55186 = unchecked(R0_55182 - R1_55184);
                    uint R0_55188 = R0_55186;
                    ctx.Z = R0_55188 == 0;
                    ctx.C = R0_55182 >= R1_55184;
                    ctx.V = ((R0_55182 ^ R1_55184) & (R0_55182 ^ R0_55186)) >> 31 != 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint R1_55191 = 1u;
                        ctx.N = ((int)R1_55191) < 0;
                        ctx.Z = R1_55191 == 0;
                        ctx.R0 = R1_55191;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L35;
                    }
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // This point is reached when DisplayActions_Async returned a zero byte, or when
                // the byte at 33747757 was zero. If the byte at R6+7 is zero, sub_8052740 is
                // called with R0 = 10 first.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R6 + 7u, 3506622722u);
                uint R0_55192 = ctx.R0;
                uint R1_55194 = 0u;
                uint R0_55196 = unchecked(R0_55192 - R1_55194);
                uint R0_55198 = R0_55196;
                ctx.Z = R0_55198 == 0;
                ctx.C = R0_55192 >= R1_55194;
                ctx.V = ((R0_55192 ^ R1_55194) & (R0_55192 ^ R0_55196)) >> 31 != 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } 
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint R1_55199 = 10u;
                    ctx.N = ((int)R1_55199) < 0;
                    ctx.Z = R1_55199 == 0;
                    ctx.R0 = R1_55199;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134688253u;
                    Funcs.sub_8052740(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688252u)) { return; }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint R0_55210 = ctx.R4;
                uint R1_55212 = 0u;
                uint R0_55216 = unchecked(R0_55210 + R1_55212);
                ctx.N = ((int)R0_55216) < 0;
                ctx.Z = R0_55216 == 0;
                ctx.C = R0_55216 < R0_55210;
                ctx.V = ((R0_55210 ^ R0_55216) & (R1_55212 ^ R0_55216)) >> 31 != 0;
                ctx.R0 = R0_55216;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134688259u;
                // sub_806A1E8(R4) always follows, and then DungeonRunFrameActions with R0 = 10.
                Funcs.sub_806A1E8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688258u)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint R0_55218 = 10u;
                ctx.N = ((int)R0_55218) < 0;
                ctx.Z = R0_55218 == 0;
                ctx.R0 = R0_55218;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134688265u;
                Funcs.DungeonRunFrameActions(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688264u)) { return; }
            } 
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R1 is loaded with the halfword at R6+68, the same value used for the table lookup
            // near the start. R5 keeps the address R6+68, which the switch and the L1, L2 and L32
            // paths use to read or overwrite this halfword.
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 68u;
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 687941889u);
            ctx.R5 = ctx.R0;
            uint R1_55227 = ctx.R1;
            uint R1_55228 = 1u;
            uint R0_55230 = unchecked(R1_55227 - R1_55228);
            uint R0_55232 = R0_55230;
            ctx.Z = R0_55232 == 0;
            ctx.C = R1_55227 >= R1_55228;
            uint R0_55233;
            // Unsigned test: !C || Z means R1 ≤ 1, so the values 0 and 1 skip the byte write
            // below.
            if (!ctx.C || ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The values 4 and 2 also skip it. Any other value of 3 or more writes 1 to the
                // byte at R6 + (164 << 1) = R6+328. For example, 3 and 5 set it, while 2 and 4 do
                // not.
                uint R0_55236 = ctx.R1 - 4u;
                ctx.Z = R0_55236 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } 
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    R0_55233 = ctx.R1 - 2u;
                    ctx.Z = R0_55233 == 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } 
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                        ctx.R2 = 164u;
                        ctx.R2 = ctx.R2 << 1;
                        ctx.R1 = ctx.R6 + ctx.R2;
                        ctx.R0 = 1u;
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                    } 
                } 
            } 
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(10, 3, 1, 5, 0);
            // R10 starts at 0 and is set to 1 only at the end of the movement path (L4). The tail
            // reads it to decide between CheckEntityTileForInteraction and the end-of-turn block.
            ctx.R3 = 0u;
            ctx.R10 = ctx.R3;
            ctx.R7 = 165u;
            ctx.R7 = ctx.R7 << 1;
            // The same zero in R1 clears three bytes: R6 + (165 << 1) = R6+330 and the fixed
            // addresses 33747489 and 33747490. The tail later tests the byte at +330 again.
            ctx.R0 = ctx.R6 + ctx.R7;
            ctx.R1 = ctx.R10;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = 33747489u;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = 33747490u;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
            // The table index is the halfword at R6+68 minus 2. For example, a halfword of 5 gives
            // index 3.
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R5, 675227711u);
            ctx.R0 = ctx.R0 - 2u;
            uint R0_55244 = ctx.R0;
            uint R1_55247 = 63u;
            uint R0_55248 = unchecked(R0_55244 - R1_55247);
            uint R0_55250 = R0_55248;
            ctx.Z = R0_55250 == 0;
            ctx.C = R0_55244 >= R1_55247;
            // Unsigned range check. Index values up to 63 reach the table, and anything above goes
            // to L32. Halfwords 0 and 1 wrap to 4294967294 and 4294967295, so they also go to L32.
            if (!ctx.C || ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L32;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // The word is read from 134688348 + index × 4. For index 3 that is 134688360.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134688348u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4062310945u);
            uint R0_55254 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 is cleared before matching, so a table word with bit 0 set selects the same
            // case. For example, 134688605 becomes 134688604 and selects L1.
            uint R1_55256 = 0xFFFFFFFEu;
            uint R0_55258 = R0_55254 & R1_55256;
            uint R0_55383 = R0_55258;
            switch (R0_55383) {
                case 134688604u: goto L1;
                case 134688830u: goto L5;
                case 134688838u: goto L6;
                case 134688916u: goto L7;
                case 134688924u: goto L8;
                case 134688932u: goto L9;
                case 134688940u: goto L10;
                case 134688948u: goto L11;
                case 134688956u: goto L12;
                case 134688964u: goto L13;
                case 134688972u: goto L14;
                case 134688982u: goto L15;
                case 134688992u: goto L16;
                case 134689028u: goto L17;
                case 134689036u: goto L18;
                case 134689044u: goto L19;
                case 134689052u: goto L20;
                case 134689100u: goto L21;
                case 134689108u: goto L22;
                case 134689116u: goto L23;
                case 134689122u: goto L24;
                case 134689136u: goto L26;
                case 134689150u: goto L27;
                case 134689158u: goto L28;
                case 134689166u: goto L29;
                case 134689174u: goto L30;
                case 134689204u: goto L32;
            }
            // A masked word that matches no case throws. The error carries this method's name, the
            // fixed address 134688334 and the unmasked word.
            throw LibRecomp.Recomp.SwitchError("ExecuteEntityDungeonAction_Async", 134688334u, R0_55254);
            L1: 
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // L1 reads the byte at R6+176 and compares it, unchanged, against 2, 7, 5, 3 and 4 in
            // turn. Any of these values falls through to the block that clears the halfword; any
            // other value goes to L2.
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 176u;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3490172935u);
            uint R0_55264 = ctx.R0 - 2u;
            ctx.Z = R0_55264 == 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint R0_55267 = ctx.R0 - 7u;
                ctx.Z = R0_55267 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } 
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint R0_55270 = ctx.R0 - 5u;
                    ctx.Z = R0_55270 == 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } 
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint R0_55273 = ctx.R0 - 3u;
                        ctx.Z = R0_55273 == 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } 
                        else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint R0_55276 = ctx.R0 - 4u;
                            ctx.Z = R0_55276 == 0;
                            if (!ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L2;
                            } 
                        } 
                    } 
                } 
            } 
            // For the five matched values, the halfword at R5 (R6+68) is written with 0. R1 is
            // pointed at R6+327 so that L3 can set that byte to 1.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 2, 1, 1, 0);
            ctx.R0 = 0u;
            AGBModern.Memory.Write16(ctx.R5, (ushort)ctx.R0);
            ctx.R2 = 327u;
            ctx.R1 = ctx.R6 + ctx.R2;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3;
            L2: 
            AGBModern.Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(16, 1, 5, 2, 5);
            // L2 clears R9, which becomes 1 only when the movement check returns a zero byte. R1
            // points at a table of 4-byte entries at 135218248, and R3 is the byte at R6+70, used
            // as the entry index and as the direction argument.
            ctx.R3 = 0u;
            ctx.R9 = ctx.R3;
            ctx.R1 = 135218248u;
            ctx.R2 = ctx.R6;
            ctx.R2 = ctx.R2 + 70u;
            ctx.R3 = AGBModern.Memory.Read8(ctx.R2, 406853696u);
            ctx.R0 = ctx.R3 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            // Each table entry holds two halfwords, which are added to the halfwords at R4+4 and
            // R4+6. R8 ends up as (second sum << 16) | (first sum & 65535). For example, entry
            // halfwords 1 and 65535 with 10 and 20 give sums 11 and 65555; the shift keeps 19, so
            // R8 = (19 << 16) | 11.
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 432609737u);
            ctx.R7 = LibRecomp.Loads.Halfword(ctx.R4 + 4u, 67699721u);
            ctx.R1 = ctx.R1 + ctx.R7;
            ctx.R1 = ctx.R1 << 16;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0 + 2u, 432019904u);
            ctx.R7 = LibRecomp.Loads.Halfword(ctx.R4 + 6u, 67109888u);
            ctx.R0 = ctx.R0 + ctx.R7;
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = ctx.R1 >> 16;
            ctx.R8 = ctx.R1;
            ctx.R1 = ctx.R1 | ctx.R0;
            ctx.R8 = ctx.R1;
            // Tests bit 15 of the halfword at R6, using the mask 128 << 8 = 32768. When that bit
            // is set, CanMoveInDirection is not called, R9 stays 0, and the path continues at L4.
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R6, 33554944u);
            ctx.R0 = 128u;
            ctx.R0 = ctx.R0 << 8;
            ctx.R0 = ctx.R0 & ctx.R1;
            // R7 is set to R6+70 before the movement check. L4 reads the direction byte through
            // R7.
            ctx.R7 = ctx.R2;
            uint R0_55281 = ctx.R0;
            ctx.Z = R0_55281 == 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                uint R0_55284 = ctx.R3;
                uint R1_55286 = 0u;
                uint R0_55290 = unchecked(R0_55284 + R1_55286);
                ctx.N = ((int)R0_55290) < 0;
                ctx.Z = R0_55290 == 0;
                ctx.C = R0_55290 < R0_55284;
                ctx.V = ((R0_55284 ^ R0_55290) & (R1_55286 ^ R0_55290)) >> 31 != 0;
                ctx.R1 = R0_55290;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134688707u;
                // CanMoveInDirection receives R4 and the direction byte. A zero low byte sets R9 =
                // 1.
                Funcs.CanMoveInDirection(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688706u)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint R0_55292 = ctx.R0;
                ctx.Z = R0_55292 == 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } 
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R2 = 1u;
                    ctx.R9 = ctx.R2;
                } 
            } 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // If R9 is zero, the move goes ahead at L4. If R9 is nonzero, the halfword at R5 is
            // written with 0 and R1 = R6+327 is passed to L3.
            ctx.R3 = ctx.R9;
            uint R3_55293 = ctx.R3;
            ctx.Z = R3_55293 == 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            } 
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 1, 0);
            ctx.R0 = 0u;
            AGBModern.Memory.Write16(ctx.R5, (ushort)ctx.R0);
            ctx.R7 = 327u;
            ctx.R1 = ctx.R6 + ctx.R7;
            // L3 writes 1 to the byte whose address is in R1 and then joins L33. Both paths that
            // reach it point R1 at R6+327.
            L3: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            ctx.R0 = 1u;
            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L4: 
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 3, 0, 2);
            // The local word at R13 gets ([R4+6] << 16) | [R4+4]. These are the two halfwords read
            // before any table sums were added.
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R4 + 6u, 2292222112u);
            ctx.R1 = ctx.R1 << 16;
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 4u, 2415955968u);
            ctx.R0 = ctx.R0 | ctx.R1;
            AGBModern.Memory.Write32(ctx.R13 + 0u, ctx.R0);
            ctx.R0 = ctx.R8;
            // The two packed sums are split with sign extension. With R8 = (19 << 16) | 11, R1 =
            // 11 and R2 = 19. A low half of 65535 would give R1 = −1.
            ctx.R1 = ctx.R0 << 16;
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            ctx.R2 = (uint)((int)ctx.R0 >> 16);
            uint R0_55297 = ctx.R4;
            uint R1_55299 = 0u;
            uint R0_55301 = unchecked(R0_55297 + R1_55299);
            uint R0_55303 = R0_55301;
            ctx.C = R0_55303 < R0_55297;
            ctx.V = ((R0_55297 ^ R0_55303) & (R1_55299 ^ R0_55303)) >> 31 != 0;
            ctx.R0 = R0_55303;
            uint R3_55304 = 0u;
            ctx.N = ((int)R3_55304) < 0;
            ctx.Z = R3_55304 == 0;
            ctx.R3 = R3_55304;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688771u;
            // sub_80694C0 receives R4, the two sums and 0.
            Funcs.sub_80694C0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688770u)) { return; }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R1 = the direction byte read through R7 and R2 = R13, the address of the local word,
            // for sub_8074FB0(R4, R1, R2).
            ctx.R1 = AGBModern.Memory.Read8(ctx.R7, 1181369962u);
            uint R0_55305 = ctx.R4;
            uint R1_55307 = 0u;
            uint R0_55311 = unchecked(R0_55305 + R1_55307);
            ctx.C = R0_55311 < R0_55305;
            ctx.V = ((R0_55305 ^ R0_55311) & (R1_55307 ^ R0_55311)) >> 31 != 0;
            ctx.R0 = R0_55311;
            ctx.N = ((int)R0_55311) < 0;
            ctx.Z = R0_55311 == 0;
            ctx.R2 = ctx.R13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688781u;
            Funcs.sub_8074FB0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688780u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint R0_55316 = ctx.R4;
            uint R1_55318 = 0u;
            uint R0_55322 = unchecked(R0_55316 + R1_55318);
            ctx.C = R0_55322 < R0_55316;
            ctx.V = ((R0_55316 ^ R0_55322) & (R1_55318 ^ R0_55322)) >> 31 != 0;
            ctx.R0 = R0_55322;
            // IqSkillIsEnabled receives R4 and 13. A nonzero low byte leads to the byte check at
            // R6+228.
            uint R1_55323 = 13u;
            ctx.N = ((int)R1_55323) < 0;
            ctx.Z = R1_55323 == 0;
            ctx.R1 = R1_55323;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688789u;
            Funcs.IqSkillIsEnabled(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688788u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint R0_55324 = ctx.R0;
            ctx.Z = R0_55324 == 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 228u;
                // If the byte at R6+228 equals 3, the held-item check and sub_804AE08 are skipped.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3490304009u);
                uint R0_55332 = ctx.R0 - 3u;
                ctx.Z = R0_55332 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    uint R0_55333 = ctx.R4;
                    uint R1_55335 = 0u;
                    uint R0_55339 = unchecked(R0_55333 + R1_55335);
                    ctx.C = R0_55339 < R0_55333;
                    ctx.V = ((R0_55333 ^ R0_55339) & (R1_55335 ^ R0_55339)) >> 31 != 0;
                    ctx.R0 = R0_55339;
                    uint R1_55340 = 9u;
                    ctx.N = ((int)R1_55340) < 0;
                    ctx.Z = R1_55340 == 0;
                    ctx.R1 = R1_55340;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134688813u;
                    // HasHeldItem receives R4 and 9. A zero low byte leads to sub_804AE08.
                    Funcs.HasHeldItem(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688812u)) { return; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint R0_55341 = ctx.R0;
                    ctx.Z = R0_55341 == 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint R0_55342 = ctx.R4;
                        uint R1_55344 = 4u;
                        // sub_804AE08 receives R4 + 4 instead of R4. With R4 = 1000, for example,
                        // R0 = 1004.
                        uint R0_55346 = unchecked(R0_55342 + R1_55344);
                        uint R0_55355 = R0_55346;
                        ctx.N = ((int)R0_55355) < 0;
                        ctx.Z = R0_55355 == 0;
                        ctx.C = R0_55346 < R0_55342;
                        ctx.V = ((R0_55342 ^ R0_55346) & (R1_55344 ^ R0_55346)) >> 31 != 0;
                        ctx.R0 = R0_55346;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134688825u;
                        Funcs.sub_804AE08(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688824u)) { return; }
                    }
                } 
            } 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Sets R10 = 1, which lets CheckEntityTileForInteraction run in the tail and keeps the
            // block from sub_80706A4 through EnemyEvolution from running.
            ctx.R1 = 1u;
            ctx.R10 = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L5: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // L5 passes R4 to HandleUseMoveAIAction and joins L33. Cases L7–L15, L17–L19, L21, L22
            // and L27–L29 have the same shape, and each calls its own handler.
            uint R0_55358 = ctx.R4;
            uint R1_55360 = 0u;
            uint R0_55364 = unchecked(R0_55358 + R1_55360);
            ctx.C = R0_55364 < R0_55358;
            ctx.V = ((R0_55358 ^ R0_55364) & (R1_55360 ^ R0_55364)) >> 31 != 0;
            ctx.R0 = R0_55364;
            ctx.N = ((int)R0_55364) < 0;
            ctx.Z = R0_55364 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688837u;
            Funcs.HandleUseMoveAIAction(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688836u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L6: 
            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            // L6 loads the word at 33797144 into R1 and reads the byte at R1+1604. If that byte is
            // 21 and the byte at R1+14334 is zero, the case logs the message whose id is stored at
            // 135243188. Otherwise it plays the stairs sound and sets the fields below.
            ctx.R0 = 33797144u;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 411572360u);
            ctx.R2 = 1604u;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3507474703u);
            uint R0_55368 = ctx.R0;
            uint R1_55370 = 21u;
            uint R0_55371 = unchecked(R0_55368 - R1_55370);
            uint R0_55373 = R0_55371;
            ctx.N = ((int)R0_55373) < 0;
            ctx.Z = R0_55373 == 0;
            ctx.C = R0_55368 >= R1_55370;
            ctx.V = ((R0_55368 ^ R1_55370) & (R0_55368 ^ R0_55371)) >> 31 != 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R3 = 14334u;
                ctx.R0 = ctx.R1 + ctx.R3;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3507147018u);
                uint R0_55374 = ctx.R0;
                uint R1_55375 = 0u;
                uint R0_55376 = unchecked(R0_55374 - R1_55375);
                uint R0_55378 = R0_55376;
                ctx.N = ((int)R0_55378) < 0;
                ctx.Z = R0_55378 == 0;
                ctx.C = R0_55374 >= R1_55375;
                ctx.V = ((R0_55374 ^ R1_55375) & (R0_55374 ^ R0_55376)) >> 31 != 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // R0 holds an address, not an id. L31 loads the word stored there and passes
                    // it as the message id.
                    ctx.R0 = 135243188u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L31;
                } 
            } 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688889u;
            // PlayStairsSound is called without setting R0 first.
            Funcs.PlayStairsSound(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688888u)) { return; }
            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 3, 3, 3, 2);
            // After the call, the word at 33797144 is loaded again. The byte at that word + 2 is
            // set to 1, and the fixed byte at 33747756 gets a copy of the byte at R6+70.
            ctx.R0 = 33797144u;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1887989896u);
            ctx.R0 = 1u;
            AGBModern.Memory.Write8(ctx.R1 + 2u, (byte)ctx.R0);
            ctx.R1 = 33747756u;
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 70u;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3767918741u);
            AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L7: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_55399 = ctx.R4;
            uint R1_55401 = 0u;
            uint R0_55403 = unchecked(R0_55399 + R1_55401);
            uint R0_55405 = R0_55403;
            ctx.N = ((int)R0_55405) < 0;
            ctx.Z = R0_55405 == 0;
            ctx.C = R0_55405 < R0_55399;
            ctx.V = ((R0_55399 ^ R0_55405) & (R1_55401 ^ R0_55405)) >> 31 != 0;
            ctx.R0 = R0_55405;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688923u;
            Funcs.sub_8067110(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688922u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L8: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_55408 = ctx.R4;
            uint R1_55410 = 0u;
            uint R0_55414 = unchecked(R0_55408 + R1_55410);
            ctx.C = R0_55414 < R0_55408;
            ctx.V = ((R0_55408 ^ R0_55414) & (R1_55410 ^ R0_55414)) >> 31 != 0;
            ctx.R0 = R0_55414;
            ctx.N = ((int)R0_55414) < 0;
            ctx.Z = R0_55414 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688931u;
            Funcs.HandleUseOrbAction_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688930u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L9: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_55417 = ctx.R4;
            uint R1_55419 = 0u;
            uint R0_55423 = unchecked(R0_55417 + R1_55419);
            ctx.C = R0_55423 < R0_55417;
            ctx.V = ((R0_55417 ^ R0_55423) & (R1_55419 ^ R0_55423)) >> 31 != 0;
            ctx.R0 = R0_55423;
            ctx.N = ((int)R0_55423) < 0;
            ctx.Z = R0_55423 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688939u;
            Funcs.HandlePickUpPlayerAction_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688938u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L10: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_55426 = ctx.R4;
            uint R1_55428 = 0u;
            uint R0_55432 = unchecked(R0_55426 + R1_55428);
            ctx.C = R0_55432 < R0_55426;
            ctx.V = ((R0_55426 ^ R0_55432) & (R1_55428 ^ R0_55432)) >> 31 != 0;
            ctx.R0 = R0_55432;
            ctx.N = ((int)R0_55432) < 0;
            ctx.Z = R0_55432 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688947u;
            Funcs.HandleGiveItemAction_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688946u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L11: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_55435 = ctx.R4;
            uint R1_55437 = 0u;
            uint R0_55441 = unchecked(R0_55435 + R1_55437);
            ctx.C = R0_55441 < R0_55435;
            ctx.V = ((R0_55435 ^ R0_55441) & (R1_55437 ^ R0_55441)) >> 31 != 0;
            ctx.R0 = R0_55441;
            ctx.N = ((int)R0_55441) < 0;
            ctx.Z = R0_55441 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688955u;
            Funcs.HandleTakeItemAction_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688954u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L12: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_55444 = ctx.R4;
            uint R1_55446 = 0u;
            uint R0_55450 = unchecked(R0_55444 + R1_55446);
            ctx.C = R0_55450 < R0_55444;
            ctx.V = ((R0_55444 ^ R0_55450) & (R1_55446 ^ R0_55450)) >> 31 != 0;
            ctx.R0 = R0_55450;
            ctx.N = ((int)R0_55450) < 0;
            ctx.Z = R0_55450 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688963u;
            Funcs.sub_8066BD4_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688962u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L13: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_55453 = ctx.R4;
            uint R1_55455 = 0u;
            uint R0_55459 = unchecked(R0_55453 + R1_55455);
            ctx.C = R0_55459 < R0_55453;
            ctx.V = ((R0_55453 ^ R0_55459) & (R1_55455 ^ R0_55459)) >> 31 != 0;
            ctx.R0 = R0_55459;
            ctx.N = ((int)R0_55459) < 0;
            ctx.Z = R0_55459 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688971u;
            Funcs.HandleUseItemAction(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688970u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L14: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint R0_55462 = ctx.R4;
            uint R1_55464 = 0u;
            uint R0_55468 = unchecked(R0_55462 + R1_55464);
            ctx.C = R0_55468 < R0_55462;
            ctx.V = ((R0_55462 ^ R0_55468) & (R1_55464 ^ R0_55468)) >> 31 != 0;
            ctx.R0 = R0_55468;
            uint R1_55469 = 1u;
            ctx.N = ((int)R1_55469) < 0;
            ctx.Z = R1_55469 == 0;
            ctx.R1 = R1_55469;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688981u;
            // HandleSetItemAction_Async receives R4 and 1, and HandleUnsetItemAction_Async below
            // receives the same two arguments.
            Funcs.HandleSetItemAction_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688980u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L15: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint R0_55471 = ctx.R4;
            uint R1_55473 = 0u;
            uint R0_55477 = unchecked(R0_55471 + R1_55473);
            ctx.C = R0_55477 < R0_55471;
            ctx.V = ((R0_55471 ^ R0_55477) & (R1_55473 ^ R0_55477)) >> 31 != 0;
            ctx.R0 = R0_55477;
            uint R1_55478 = 1u;
            ctx.N = ((int)R1_55478) < 0;
            ctx.Z = R1_55478 == 0;
            ctx.R1 = R1_55478;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134688991u;
            Funcs.HandleUnsetItemAction_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134688990u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L16: 
            AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(6, 2, 4, 2, 4);
            // L16 copies one word within the block at the base word loaded from 33797144. The
            // index is the byte at R6+72, scaled by 4. For example, an index byte of 2 copies the
            // word at base+79228+8 into base+188.
            ctx.R0 = 33797144u;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 851194556u);
            ctx.R2 = ctx.R1;
            ctx.R2 = ctx.R2 + 188u;
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 72u;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 1325616899u);
            ctx.R0 = ctx.R0 << 2;
            ctx.R7 = 79228u;
            ctx.R1 = ctx.R1 + ctx.R7;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 3764248669u);
            AGBModern.Memory.Write32(ctx.R2, ctx.R0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L17: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_55500 = ctx.R4;
            uint R1_55502 = 0u;
            uint R0_55506 = unchecked(R0_55500 + R1_55502);
            ctx.C = R0_55506 < R0_55500;
            ctx.V = ((R0_55500 ^ R0_55506) & (R1_55502 ^ R0_55506)) >> 31 != 0;
            ctx.R0 = R0_55506;
            ctx.N = ((int)R0_55506) < 0;
            ctx.Z = R0_55506 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689035u;
            Funcs.HandlePlaceItemAction_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689034u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L18: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_55523 = ctx.R4;
            uint R1_55525 = 0u;
            uint R0_55529 = unchecked(R0_55523 + R1_55525);
            ctx.C = R0_55529 < R0_55523;
            ctx.V = ((R0_55523 ^ R0_55529) & (R1_55525 ^ R0_55529)) >> 31 != 0;
            ctx.R0 = R0_55529;
            ctx.N = ((int)R0_55529) < 0;
            ctx.Z = R0_55529 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689043u;
            Funcs.sub_8066E14(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689042u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L19: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_55534 = ctx.R4;
            uint R1_55536 = 0u;
            uint R0_55540 = unchecked(R0_55534 + R1_55536);
            ctx.C = R0_55540 < R0_55534;
            ctx.V = ((R0_55534 ^ R0_55540) & (R1_55536 ^ R0_55540)) >> 31 != 0;
            ctx.R0 = R0_55540;
            ctx.N = ((int)R0_55540) < 0;
            ctx.Z = R0_55540 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689051u;
            Funcs.sub_8066FA4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689050u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L20: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // L20 passes R6, not R4, to MonsterCanThrowItems. A nonzero low byte calls
            // nullsub_95(R4) and sub_80671A0(R4) before joining L33.
            uint R0_55545 = ctx.R6;
            uint R1_55547 = 0u;
            uint R0_55551 = unchecked(R0_55545 + R1_55547);
            ctx.C = R0_55551 < R0_55545;
            ctx.V = ((R0_55545 ^ R0_55551) & (R1_55547 ^ R0_55551)) >> 31 != 0;
            ctx.R0 = R0_55551;
            ctx.N = ((int)R0_55551) < 0;
            ctx.Z = R0_55551 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689059u;
            Funcs.MonsterCanThrowItems(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689058u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint R0_55552 = ctx.R0;
            ctx.Z = R0_55552 == 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint R0_55555 = ctx.R4;
                uint R1_55557 = 0u;
                uint R0_55561 = unchecked(R0_55555 + R1_55557);
                ctx.C = R0_55561 < R0_55555;
                ctx.V = ((R0_55555 ^ R0_55561) & (R1_55557 ^ R0_55561)) >> 31 != 0;
                ctx.R0 = R0_55561;
                ctx.N = ((int)R0_55561) < 0;
                ctx.Z = R0_55561 == 0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134689071u;
                Funcs.nullsub_95(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689070u)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint R0_55564 = ctx.R4;
                uint R1_55566 = 0u;
                uint R0_55570 = unchecked(R0_55564 + R1_55566);
                ctx.C = R0_55570 < R0_55564;
                ctx.V = ((R0_55564 ^ R0_55570) & (R1_55566 ^ R0_55570)) >> 31 != 0;
                ctx.R0 = R0_55570;
                ctx.N = ((int)R0_55570) < 0;
                ctx.Z = R0_55570 == 0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134689077u;
                Funcs.sub_80671A0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689076u)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L33;
            } 
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // When MonsterCanThrowItems returns a zero byte, SubstitutePlaceholderStringTags
            // receives the fixed address 33742744, R4 and 0. Then R0 = 135259860 is passed to L31,
            // which loads the message id stored at that address.
            ctx.R0 = 33742744u;
            uint R0_55571 = ctx.R4;
            uint R1_55573 = 0u;
            uint R0_55577 = unchecked(R0_55571 + R1_55573);
            ctx.C = R0_55577 < R0_55571;
            ctx.V = ((R0_55571 ^ R0_55577) & (R1_55573 ^ R0_55577)) >> 31 != 0;
            ctx.R1 = R0_55577;
            uint R1_55583 = 0u;
            ctx.N = ((int)R1_55583) < 0;
            ctx.Z = R1_55583 == 0;
            ctx.R2 = R1_55583;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689089u;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689088u)) { return; }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 135259860u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L31;
            L21: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_56001 = ctx.R4;
            uint R1_56002 = 0u;
            uint R0_56003 = unchecked(R0_56001 + R1_56002);
            ctx.N = ((int)R0_56003) < 0;
            ctx.Z = R0_56003 == 0;
            ctx.C = R0_56003 < R0_56001;
            ctx.V = ((R0_56001 ^ R0_56003) & (R1_56002 ^ R0_56003)) >> 31 != 0;
            ctx.R0 = R0_56003;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689107u;
            Funcs.HandleTalkFieldAction(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689106u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L22: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_56004 = ctx.R4;
            uint R1_56005 = 0u;
            uint R0_56006 = unchecked(R0_56004 + R1_56005);
            ctx.N = ((int)R0_56006) < 0;
            ctx.Z = R0_56006 == 0;
            ctx.C = R0_56006 < R0_56004;
            ctx.V = ((R0_56004 ^ R0_56006) & (R1_56005 ^ R0_56006)) >> 31 != 0;
            ctx.R0 = R0_56006;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689115u;
            Funcs.HandleUseMovePlayerAction(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689114u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L23: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // L23 and L24 differ only in R1: 176 << 1 = 352 for L23 and 355 for L24. Both then
            // call UseTemporaryMove(R4, R1) at L25.
            ctx.R1 = 176u;
            ctx.R1 = ctx.R1 << 1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L25;
            L24: 
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R1 = 355u;
            L25: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_56007 = ctx.R4;
            uint R1_56008 = 0u;
            uint R0_56009 = unchecked(R0_56007 + R1_56008);
            ctx.N = ((int)R0_56009) < 0;
            ctx.Z = R0_56009 == 0;
            ctx.C = R0_56009 < R0_56007;
            ctx.V = ((R0_56007 ^ R0_56009) & (R1_56008 ^ R0_56009)) >> 31 != 0;
            ctx.R0 = R0_56009;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689131u;
            Funcs.UseTemporaryMove(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689130u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L26: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // L26 calls TryTriggerTrap with R4, R4 + 4, 0 and 0.
            ctx.R1 = ctx.R4 + 4u;
            uint R0_56010 = ctx.R4;
            uint R1_56011 = 0u;
            uint R0_56012 = unchecked(R0_56010 + R1_56011);
            ctx.C = R0_56012 < R0_56010;
            ctx.V = ((R0_56010 ^ R0_56012) & (R1_56011 ^ R0_56012)) >> 31 != 0;
            ctx.R0 = R0_56012;
            ctx.R2 = 0u;
            uint R3_56013 = 0u;
            ctx.N = ((int)R3_56013) < 0;
            ctx.Z = R3_56013 == 0;
            ctx.R3 = R3_56013;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689149u;
            Funcs.TryTriggerTrap(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689148u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L27: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_56014 = ctx.R4;
            uint R1_56015 = 0u;
            uint R0_56016 = unchecked(R0_56014 + R1_56015);
            ctx.N = ((int)R0_56016) < 0;
            ctx.Z = R0_56016 == 0;
            ctx.C = R0_56016 < R0_56014;
            ctx.V = ((R0_56014 ^ R0_56016) & (R1_56015 ^ R0_56016)) >> 31 != 0;
            ctx.R0 = R0_56016;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689157u;
            Funcs.HandlePickUpAIAction(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689156u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L28: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_56017 = ctx.R4;
            uint R1_56018 = 0u;
            uint R0_56019 = unchecked(R0_56017 + R1_56018);
            ctx.N = ((int)R0_56019) < 0;
            ctx.Z = R0_56019 == 0;
            ctx.C = R0_56019 < R0_56017;
            ctx.V = ((R0_56017 ^ R0_56019) & (R1_56018 ^ R0_56019)) >> 31 != 0;
            ctx.R0 = R0_56019;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689165u;
            Funcs.HandleEatAIAction(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689164u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L29: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_56020 = ctx.R4;
            uint R1_56021 = 0u;
            uint R0_56022 = unchecked(R0_56020 + R1_56021);
            ctx.N = ((int)R0_56022) < 0;
            ctx.Z = R0_56022 == 0;
            ctx.C = R0_56022 < R0_56020;
            ctx.V = ((R0_56020 ^ R0_56022) & (R1_56021 ^ R0_56022)) >> 31 != 0;
            ctx.R0 = R0_56022;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689173u;
            Funcs.HandleThrowItemAIAction(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689172u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L30: 
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // L30 follows the same message route as L20's zero branch, but ends with R0 =
            // 135259256.
            ctx.R0 = 33742744u;
            uint R0_56023 = ctx.R4;
            uint R1_56024 = 0u;
            uint R0_56025 = unchecked(R0_56023 + R1_56024);
            ctx.C = R0_56025 < R0_56023;
            ctx.V = ((R0_56023 ^ R0_56025) & (R1_56024 ^ R0_56025)) >> 31 != 0;
            ctx.R1 = R0_56025;
            uint R2_56026 = 0u;
            ctx.N = ((int)R2_56026) < 0;
            ctx.Z = R2_56026 == 0;
            ctx.R2 = R2_56026;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689185u;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689184u)) { return; }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 135259256u;
            L31: 
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // L31 is shared by L6, L20 and L30. The word at the address in R0 becomes R1, the
            // message id, and R0 is reset to R4 for LogMessageByIdWithPopupCheckUser_Async.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4158650335u);
            uint R0_55585 = ctx.R4;
            uint R1_55587 = 0u;
            uint R0_55591 = unchecked(R0_55585 + R1_55587);
            ctx.C = R0_55591 < R0_55585;
            ctx.V = ((R0_55585 ^ R0_55591) & (R1_55587 ^ R0_55591)) >> 31 != 0;
            ctx.R0 = R0_55591;
            ctx.N = ((int)R0_55591) < 0;
            ctx.Z = R0_55591 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689195u;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689194u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L33;
            L32: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // L32 is reached for out-of-range indexes and for the table entry that matches
            // 134689204. It writes 1 to the halfword at R5 (R6+68) and falls into L33.
            ctx.R0 = 1u;
            AGBModern.Memory.Write16(ctx.R5, (ushort)ctx.R0);
            L33: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // L33 is the shared tail. sub_807FD84(R4) runs first, then EntityIsValid(R4). A zero
            // byte from EntityIsValid goes to L34 and returns 0.
            uint R0_55597 = ctx.R4;
            uint R1_55599 = 0u;
            uint R0_55603 = unchecked(R0_55597 + R1_55599);
            ctx.C = R0_55603 < R0_55597;
            ctx.V = ((R0_55597 ^ R0_55603) & (R1_55599 ^ R0_55603)) >> 31 != 0;
            ctx.R0 = R0_55603;
            ctx.N = ((int)R0_55603) < 0;
            ctx.Z = R0_55603 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689215u;
            Funcs.sub_807FD84(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689214u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_55605 = ctx.R4;
            uint R1_55607 = 0u;
            uint R0_55611 = unchecked(R0_55605 + R1_55607);
            ctx.C = R0_55611 < R0_55605;
            ctx.V = ((R0_55605 ^ R0_55611) & (R1_55607 ^ R0_55611)) >> 31 != 0;
            ctx.R0 = R0_55611;
            ctx.N = ((int)R0_55611) < 0;
            ctx.Z = R0_55611 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689221u;
            Funcs.EntityIsValid(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689220u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint R0_55613 = ctx.R0;
            uint R1_55615 = 0u;
            uint R0_55619 = unchecked(R0_55613 - R1_55615);
            uint R0_55621 = R0_55619;
            ctx.Z = R0_55621 == 0;
            ctx.C = R0_55613 >= R1_55615;
            ctx.V = ((R0_55613 ^ R1_55615) & (R0_55613 ^ R0_55619)) >> 31 != 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L34;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            // The word at R4+112 is loaded again instead of using R6. The byte at that base + (165
            // << 1) = +330 was cleared before the switch. If it is still zero after the action,
            // sub_8079764(R4) is called.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 112u, 5374034u);
            ctx.R2 = 165u;
            ctx.R2 = ctx.R2 << 1;
            ctx.R1 = ctx.R0 + ctx.R2;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 3506688259u);
            uint R0_56030 = ctx.R0;
            uint R1_56031 = 0u;
            uint R0_56032 = unchecked(R0_56030 - R1_56031);
            ctx.Z = R0_56032 == 0;
            ctx.C = R0_56030 >= R1_56031;
            ctx.V = ((R0_56030 ^ R1_56031) & (R0_56030 ^ R0_56032)) >> 31 != 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                uint R0_56033 = ctx.R4;
                uint R1_56034 = 0u;
                uint R0_56035 = unchecked(R0_56033 + R1_56034);
                ctx.N = ((int)R0_56035) < 0;
                ctx.Z = R0_56035 == 0;
                ctx.C = R0_56035 < R0_56033;
                ctx.V = ((R0_56033 ^ R0_56035) & (R1_56034 ^ R0_56035)) >> 31 != 0;
                ctx.R0 = R0_56035;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134689251u;
                Funcs.sub_8079764(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689250u)) { return; }
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // sub_8041888 is called with R0 = 0. The same call appears again later in the tail.
            uint R0_56036 = 0u;
            ctx.N = ((int)R0_56036) < 0;
            ctx.Z = R0_56036 == 0;
            ctx.R0 = R0_56036;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689257u;
            Funcs.sub_8041888(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689256u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint R0_56037 = ctx.R4;
            uint R1_56038 = 0u;
            uint R0_56039 = unchecked(R0_56037 + R1_56038);
            ctx.N = ((int)R0_56039) < 0;
            ctx.Z = R0_56039 == 0;
            ctx.C = R0_56039 < R0_56037;
            ctx.V = ((R0_56037 ^ R0_56039) & (R1_56038 ^ R0_56039)) >> 31 != 0;
            ctx.R0 = R0_56039;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134689263u;
            Funcs.EntityIsValid(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689262u)) { return; }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint R0_56040 = ctx.R0;
            uint R1_56041 = 0u;
            uint R0_56042 = unchecked(R0_56040 - R1_56041);
            ctx.N = ((int)R0_56042) < 0;
            ctx.Z = R0_56042 == 0;
            ctx.C = R0_56040 >= R1_56041;
            ctx.V = ((R0_56040 ^ R1_56041) & (R0_56040 ^ R0_56042)) >> 31 != 0;
            // A zero byte from EntityIsValid skips everything remaining and falls into L34. A
            // nonzero byte continues with sub_8085140_Async and the checks that follow.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } 
            else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134689273u;
                Funcs.sub_8085140_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689272u)) { return; }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // If the byte at R6+331 is nonzero, it is cleared and a second pass is made over
                // the same four 8-byte entries at R6+280.
                ctx.R3 = 331u;
                ctx.R1 = ctx.R6 + ctx.R3;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 3491745823u);
                uint R0_55624 = ctx.R0;
                uint R1_55628 = 0u;
                uint R0_55629 = unchecked(R0_55624 - R1_55628);
                uint R0_55631 = R0_55629;
                ctx.N = ((int)R0_55631) < 0;
                ctx.Z = R0_55631 == 0;
                ctx.C = R0_55624 >= R1_55628;
                ctx.V = ((R0_55624 ^ R1_55628) & (R0_55624 ^ R0_55629)) >> 31 != 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } 
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                    // R5 no longer needs the R6+68 address here, so it is reused as a found flag
                    // that starts at 0. R12 = 1 and R7 = 16 are the two bits tested in each
                    // entry's first byte.
                    ctx.R5 = 0u;
                    AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R5);
                    ctx.R7 = 140u;
                    ctx.R7 = ctx.R7 << 1;
                    ctx.R2 = ctx.R6 + ctx.R7;
                    ctx.R0 = 1u;
                    ctx.R12 = ctx.R0;
                    ctx.R7 = 16u;
                    ctx.R3 = 3u;
                    // Same walk as the first loop: 4 passes over +280, +288, +296 and +304, ending
                    // when R3 goes from 0 to −1.
                    while (true) {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        // The entry's byte at +4 is cleared, and R5 set to 1, only when the first
                        // byte has both the 1 bit and the 16 bit set. For example, 17 matches,
                        // while 16 and 1 do not.
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R2, 1074282504u);
                        ctx.R0 = ctx.R12;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint R0_55632 = ctx.R0;
                        ctx.Z = R0_55632 == 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } 
                        else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R7;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint R0_55634 = ctx.R0;
                            ctx.Z = R0_55634 == 0;
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } 
                            else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                ctx.R0 = 0u;
                                AGBModern.Memory.Write8(ctx.R2 + 4u, (byte)ctx.R0);
                                ctx.R5 = 1u;
                            } 
                        } 
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 8u;
                        ctx.R3 = ctx.R3 - 1u;
                        R3_55081 = ctx.R3;
                        R0_55101 = unchecked(R3_55081 - 0u);
                        ctx.N = ((int)R0_55101) < 0;
                        ctx.V = ((R3_55081 ^ 0u) & (R3_55081 ^ R0_55101)) >> 31 != 0;
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // If any entry matched, one message is logged; its id is the word at
                    // 135254732. The message is logged once no matter how many entries matched.
                    uint R0_55638 = ctx.R5;
                    uint R1_55640 = 0u;
                    uint R0_55642 = unchecked(R0_55638 - R1_55640);
                    uint R0_55644 = R0_55642;
                    ctx.N = ((int)R0_55644) < 0;
                    ctx.Z = R0_55644 == 0;
                    ctx.C = R0_55638 >= R1_55640;
                    ctx.V = ((R0_55638 ^ R1_55640) & (R0_55638 ^ R0_55642)) >> 31 != 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } 
                    else {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        ctx.R0 = 135254732u;
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4158650335u);
                        uint R0_55645 = ctx.R4;
                        uint R1_55647 = 0u;
                        uint R0_55651 = unchecked(R0_55645 + R1_55647);
                        ctx.C = R0_55651 < R0_55645;
                        ctx.V = ((R0_55645 ^ R0_55651) & (R1_55647 ^ R0_55651)) >> 31 != 0;
                        ctx.R0 = R0_55651;
                        ctx.N = ((int)R0_55651) < 0;
                        ctx.Z = R0_55651 == 0;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134689347u;
                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689346u)) { return; }
                    } 
                } 
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134689351u;
                // HandleFlashFire runs next, then sub_8044B84. A zero low byte from sub_8044B84
                // runs HandleSnore and HandleSleepTalk, followed by a validity check that returns
                // 0 early if the byte is zero.
                Funcs.HandleFlashFire(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689350u)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134689355u;
                Funcs.sub_8044B84(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689354u)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint R0_55653 = ctx.R0;
                uint R1_55655 = 0u;
                uint R0_55657 = unchecked(R0_55653 - R1_55655);
                uint R0_55659 = R0_55657;
                ctx.N = ((int)R0_55659) < 0;
                ctx.Z = R0_55659 == 0;
                ctx.C = R0_55653 >= R1_55655;
                ctx.V = ((R0_55653 ^ R1_55655) & (R0_55653 ^ R0_55657)) >> 31 != 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } 
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134689365u;
                    Funcs.HandleSnore(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689364u)) { return; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134689369u;
                    Funcs.HandleSleepTalk(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689368u)) { return; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint R0_55662 = ctx.R4;
                    uint R1_55664 = 0u;
                    uint R0_55668 = unchecked(R0_55662 + R1_55664);
                    ctx.C = R0_55668 < R0_55662;
                    ctx.V = ((R0_55662 ^ R0_55668) & (R1_55664 ^ R0_55668)) >> 31 != 0;
                    ctx.R0 = R0_55668;
                    ctx.N = ((int)R0_55668) < 0;
                    ctx.Z = R0_55668 == 0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134689375u;
                    Funcs.EntityIsValid(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689374u)) { return; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint R0_55670 = ctx.R0;
                    uint R1_55672 = 0u;
                    uint R0_55674 = unchecked(R0_55670 - R1_55672);
                    uint R0_55676 = R0_55674;
                    ctx.Z = R0_55676 == 0;
                    ctx.C = R0_55670 >= R1_55672;
                    ctx.V = ((R0_55670 ^ R1_55672) & (R0_55670 ^ R0_55674)) >> 31 != 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L34;
                    } 
                } 
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R10 is nonzero only after the movement path. In that case,
                // CheckEntityTileForInteraction(R4) runs before the next validity check.
                ctx.R1 = ctx.R10;
                uint R1_55677 = ctx.R1;
                ctx.Z = R1_55677 == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } 
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint R0_55678 = ctx.R4;
                    uint R1_55680 = 0u;
                    uint R0_55682 = unchecked(R0_55678 + R1_55680);
                    uint R0_55684 = R0_55682;
                    ctx.N = ((int)R0_55684) < 0;
                    ctx.Z = R0_55684 == 0;
                    ctx.C = R0_55684 < R0_55678;
                    ctx.V = ((R0_55678 ^ R0_55684) & (R1_55680 ^ R0_55684)) >> 31 != 0;
                    ctx.R0 = R0_55684;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134689393u;
                    Funcs.CheckEntityTileForInteraction(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689392u)) { return; }
                } 
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint R0_55686 = ctx.R4;
                uint R1_55688 = 0u;
                uint R0_55692 = unchecked(R0_55686 + R1_55688);
                ctx.C = R0_55692 < R0_55686;
                ctx.V = ((R0_55686 ^ R0_55692) & (R1_55688 ^ R0_55692)) >> 31 != 0;
                ctx.R0 = R0_55692;
                ctx.N = ((int)R0_55692) < 0;
                ctx.Z = R0_55692 == 0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134689399u;
                // A zero byte from EntityIsValid skips the rest and falls into L34.
                Funcs.EntityIsValid(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689398u)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint R0_55694 = ctx.R0;
                uint R1_55696 = 0u;
                uint R0_55698 = unchecked(R0_55694 - R1_55696);
                uint R0_55700 = R0_55698;
                ctx.N = ((int)R0_55700) < 0;
                ctx.Z = R0_55700 == 0;
                ctx.C = R0_55694 >= R1_55696;
                ctx.V = ((R0_55694 ^ R1_55696) & (R0_55694 ^ R0_55698)) >> 31 != 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134689409u;
                    // sub_8044B84 is checked a second time. A zero byte calls
                    // PotentiallyCreateMusicBox_Async, and then sub_8041888(0) runs whatever the
                    // result was.
                    Funcs.sub_8044B84(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689408u)) { return; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint R0_55710 = ctx.R0;
                    uint R1_55712 = 0u;
                    uint R0_55714 = unchecked(R0_55710 - R1_55712);
                    uint R0_55716 = R0_55714;
                    ctx.N = ((int)R0_55716) < 0;
                    ctx.Z = R0_55716 == 0;
                    ctx.C = R0_55710 >= R1_55712;
                    ctx.V = ((R0_55710 ^ R1_55712) & (R0_55710 ^ R0_55714)) >> 31 != 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } 
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134689419u;
                        Funcs.PotentiallyCreateMusicBox_Async(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689418u)) { return; }
                    } 
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint R0_55717 = 0u;
                    ctx.N = ((int)R0_55717) < 0;
                    ctx.Z = R0_55717 == 0;
                    ctx.R0 = R0_55717;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134689425u;
                    Funcs.sub_8041888(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689424u)) { return; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint R0_55718 = ctx.R4;
                    uint R1_55719 = 0u;
                    uint R0_55723 = unchecked(R0_55718 + R1_55719);
                    ctx.N = ((int)R0_55723) < 0;
                    ctx.Z = R0_55723 == 0;
                    ctx.C = R0_55723 < R0_55718;
                    ctx.V = ((R0_55718 ^ R0_55723) & (R1_55719 ^ R0_55723)) >> 31 != 0;
                    ctx.R0 = R0_55723;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134689431u;
                    // Another validity check. A zero byte skips the final block.
                    Funcs.EntityIsValid(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689430u)) { return; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint R0_55725 = ctx.R0;
                    uint R1_55727 = 0u;
                    uint R0_55729 = unchecked(R0_55725 - R1_55727);
                    uint R0_55731 = R0_55729;
                    ctx.Z = R0_55731 == 0;
                    ctx.C = R0_55725 >= R1_55727;
                    ctx.V = ((R0_55725 ^ R1_55727) & (R0_55725 ^ R0_55729)) >> 31 != 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } 
                    else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        // The final block runs only when the byte at R6 + (162 << 1) = R6+324 is
                        // zero and R10 is zero, which means the movement path did not run.
                        ctx.R2 = 162u;
                        ctx.R2 = ctx.R2 << 1;
                        ctx.R0 = ctx.R6 + ctx.R2;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3507867925u);
                        uint R0_55734 = ctx.R0;
                        uint R1_55736 = 0u;
                        uint R0_55738 = unchecked(R0_55734 - R1_55736);
                        uint R0_55740 = R0_55738;
                        ctx.Z = R0_55740 == 0;
                        ctx.C = R0_55734 >= R1_55736;
                        ctx.V = ((R0_55734 ^ R1_55736) & (R0_55734 ^ R0_55738)) >> 31 != 0;
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } 
                        else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R3 = ctx.R10;
                            uint R3_55741 = ctx.R3;
                            uint R1_55743 = 0u;
                            uint R0_55745 = unchecked(R3_55741 - R1_55743);
                            uint R0_55747 = R0_55745;
                            ctx.Z = R0_55747 == 0;
                            ctx.C = R3_55741 >= R1_55743;
                            ctx.V = ((R3_55741 ^ R1_55743) & (R3_55741 ^ R0_55745)) >> 31 != 0;
                            if (!ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } 
                            else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // sub_80706A4 receives R4 and R4 + 4. A nonzero low byte calls
                                // WarpTarget with R4 in both R0 and R1 and 0 in R2 and R3.
                                ctx.R1 = ctx.R4 + 4u;
                                uint R0_55748 = ctx.R4;
                                uint R1_55750 = 0u;
                                uint R0_55754 = unchecked(R0_55748 + R1_55750);
                                ctx.C = R0_55754 < R0_55748;
                                ctx.V = ((R0_55748 ^ R0_55754) & (R1_55750 ^ R0_55754)) >> 31 != 0;
                                ctx.R0 = R0_55754;
                                ctx.N = ((int)R0_55754) < 0;
                                ctx.Z = R0_55754 == 0;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134689463u;
                                Funcs.sub_80706A4(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689462u)) { return; }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                uint R0_55762 = ctx.R0;
                                ctx.Z = R0_55762 == 0;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } 
                                else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R4;
                                    uint R0_55765 = ctx.R4;
                                    uint R1_55767 = 0u;
                                    uint R0_55771 = unchecked(R0_55765 + R1_55767);
                                    ctx.C = R0_55771 < R0_55765;
                                    ctx.V = ((R0_55765 ^ R0_55771) & (R1_55767 ^ R0_55771)) >> 31 != 0;
                                    ctx.R1 = R0_55771;
                                    ctx.R2 = 0u;
                                    uint R1_55777 = 0u;
                                    ctx.N = ((int)R1_55777) < 0;
                                    ctx.Z = R1_55777 == 0;
                                    ctx.R3 = R1_55777;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134689481u;
                                    Funcs.WarpTarget(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689480u)) { return; }
                                } 
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint R0_55779 = ctx.R4;
                                uint R1_55781 = 0u;
                                uint R0_55783 = unchecked(R0_55779 + R1_55781);
                                uint R0_55785 = R0_55783;
                                ctx.N = ((int)R0_55785) < 0;
                                ctx.Z = R0_55785 == 0;
                                ctx.C = R0_55785 < R0_55779;
                                ctx.V = ((R0_55779 ^ R0_55785) & (R1_55781 ^ R0_55785)) >> 31 != 0;
                                ctx.R0 = R0_55785;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134689487u;
                                // After the optional warp, DoEndOfTurnEffects_Async(R4) and
                                // EnemyEvolution(R4) run in that order.
                                Funcs.DoEndOfTurnEffects_Async(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689486u)) { return; }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint R0_55787 = ctx.R4;
                                uint R1_55789 = 0u;
                                uint R0_55791 = unchecked(R0_55787 + R1_55789);
                                uint R0_55793 = R0_55791;
                                ctx.N = ((int)R0_55793) < 0;
                                ctx.Z = R0_55793 == 0;
                                ctx.C = R0_55793 < R0_55787;
                                ctx.V = ((R0_55787 ^ R0_55793) & (R1_55789 ^ R0_55793)) >> 31 != 0;
                                ctx.R0 = R0_55793;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134689493u;
                                Funcs.EnemyEvolution(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134689492u)) { return; }
                            } 
                        } 
                    } 
                } 
            } 
            // L34 sets R0 = 0. Every path except the one at the 33747757 byte check passes through
            // here, so that check is the only source of a return value of 1.
            L34: 
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint R0_55799 = 0u;
            ctx.N = ((int)R0_55799) < 0;
            ctx.Z = R0_55799 == 0;
            ctx.R0 = R0_55799;
            L35: 
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the local word, then pops the three words that hold the caller's R8–R10 into
            // R3–R5 and moves them back into R8–R10.
            ctx.R13 = ctx.R13 + 4u;
            uint R13_55802 = ctx.R13;
            uint _sp_55803 = R13_55802;
            ctx.R3 = AGBModern.Memory.Read32(_sp_55803 + 0u, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(_sp_55803 + 4u, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(_sp_55803 + 8u, 1184974497u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp_55803, 3);
            ctx.R13 = ctx.R13 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint R13_55808 = ctx.R13;
            uint _sp_55809 = R13_55808;
            // Restores R4–R7, which were pushed first. After this, R13 points at the saved R14
            // word.
            ctx.R4 = AGBModern.Memory.Read32(_sp_55809 + 0u, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(_sp_55809 + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(_sp_55809 + 8u, 1191724808u);
            ctx.R7 = AGBModern.Memory.Read32(_sp_55809 + 12u, 1191724808u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp_55809, 4);
            ctx.R13 = ctx.R13 + 16u;
            uint R13_55816 = ctx.R13;
            uint _sp_55817 = R13_55816;
            // The saved R14 is loaded into R1, which overwrites R1. Only R0 carries the result
            // back.
            ctx.R1 = AGBModern.Memory.Read32(_sp_55817 + 0u, 0u);
            ctx.R13 = ctx.R13 + 4u;
            uint DYN_55823 = ctx.R1;
            // With bit 0 cleared, the popped target is compared with the entry R14. A match ends
            // the method with a plain C# return to the caller.
            uint DYN_55824 = DYN_55823 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(DYN_55823, (DYN_55823 & 1u) != 0u);
            if (DYN_55824 != _bxLrEntry) {
                // A different target inside 134687990–134689520 throws. That range contains every
                // return-site and case address used in this method. Targets outside it go to
                // Recomp.IndirectJump with the unmasked value.
                if ((DYN_55824 >= 134687990u && DYN_55824 < 134689520u)) {
                    throw LibRecomp.Recomp.JumpError("ExecuteEntityDungeonAction_Async", 134689508u, DYN_55823);
                }
                LibRecomp.Recomp.IndirectJump(ctx, DYN_55823);
            }
        }
    }
}
