/*
 * Manages a heap record whose pointer is kept at the fixed address 33796880 by running guest code
 * on a RecompContext. Registers R0–R14 and flags N, Z, C and V live on ctx, memory goes through
 * AGBModern.Memory and LibRecomp.Loads, and each block adds its cost to
 * AGBModern.Scheduler.Cycles. MR_Create allocates and fills the 132-byte record and then calls
 * MR_SetState(0). MR_SetState writes the state word at offset 0 and calls MR_InitStateWindows,
 * MR_Update branches on that word, and MR_Destroy frees the record and clears the global.
 * MR_Create has to run before MR_Update, MR_SetState or MR_InitStateWindows, because those read
 * through the pointer at 33796880 without testing it for zero.
 */
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Builds the record. The R0 argument is a pointer stored at offset 0x10, and the low byte
        /// of R1 is stored at offset 8. It copies the string at the argument pointer to 33744344,
        /// prints the leader's name into 33742744 and looks up dialogue sprite data from the
        /// halfword at argument+20. It returns 1 in R0.
        /// </summary>
        public static void MR_Create(LibRecomp.RecompContext ctx) {
            uint temp_lr;
            uint temp_r0;
            uint temp_r0_2;
            uint temp_r0_3;
            uint temp_r0_4;
            uint temp_r0_5;
            uint temp_r0_6;
            uint temp_r1;
            uint temp_r1_2;
            uint temp_r1_3;
            uint temp_r2;
            uint temp_r4;
            uint temp_r6;
            uint temp_r6_2;
            // Allocate variables.
            uint lr;
            uint sp;

            // Save registers.
            lr = ctx.R14 & ~1U;
            // The entry fetch is charged first, and pending scheduler events run once Cycles
            // reaches NextEvent, before any guest state changes.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, /*16-bit*/ 0, /*32-bit*/ 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // R4, R5, R6 and R14 are pushed as a 16-byte frame through the local sp, and ctx.R13
            // is lowered afterwards to cover it.
            sp = ctx.R13;
            sp -= 0x10;
            AGBModern.Memory.Write32(sp + 0x0, ctx.R4);
            AGBModern.Memory.Write32(sp + 0x4, ctx.R5);
            AGBModern.Memory.Write32(sp + 0x8, ctx.R6);
            AGBModern.Memory.Write32(sp + 0xC, ctx.R14);
            // Cycles is reduced by whatever SequentialSaving returns for the 4-word burst just
            // written at sp.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 -= 0x10;
            temp_r0 = ctx.R0;
            // Adding 0 copies R0 into R6 and updates V the way an add would; with a zero operand V
            // is always false.
            temp_r6 = temp_r0 + 0U;
            ctx.V = (int)((temp_r0 ^ temp_r6) & (0U ^ temp_r6)) < 0;
            ctx.R6 = temp_r6;
            // A left shift of 24 followed by a logical right shift of 24 keeps only the low byte
            // of R1, zero-extended. For example, R1 = 0x1234 leaves R4 = 0x34.
            ctx.R4 = ctx.R1 << 24;
            temp_r1 = ctx.R4 >> 24;
            ctx.N = (int)temp_r1 < 0;
            ctx.Z = temp_r1 == 0;
            // Bit 23 of R1 << 24 is always zero, so C ends up false.
            ctx.C = (ctx.R4 & 0x800000) != 0;
            ctx.R4 = temp_r1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
            // R14 receives the address after the call with bit 0 set. If IsUnwinding is true after
            // the call and TryResumeAt fails for the same address with bit 0 clear, the method
            // returns at once and skips the rest. This pattern follows every call in the file.
            ctx.R14 = 0x802F211;
            Funcs.ResetUnusedInputStruct(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F210)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
            // ShowWindows is called with R0 = 0, R1 = 1 and R2 = 1.
            ctx.R0 = 0;
            ctx.R1 = 1;
            temp_r2 = 1U;
            ctx.N = (int)temp_r2 < 0;
            ctx.Z = temp_r2 == 0;
            ctx.R2 = temp_r2;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
            ctx.R14 = 0x802F21B;
            Funcs.ShowWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F21A)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, /*16-bit*/ 0, /*32-bit*/ 1);
            // Every later access to the record goes through R5, which holds the address of the
            // global pointer.
            ctx.R5 = 33796880;
            // MemoryAlloc gets 132 in R0 and 8 in R1. The size 132 equals the 36-byte header plus
            // the four 24-byte slots that MR_InitStateWindows fills (36 + 4 × 24 = 132).
            ctx.R0 = 132;
            temp_r1_2 = 8U;
            ctx.N = (int)temp_r1_2 < 0;
            ctx.Z = temp_r1_2 == 0;
            ctx.R1 = temp_r1_2;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
            ctx.R14 = 0x802F225;
            Funcs.MemoryAlloc(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F224)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 3, 3, /*16-bit*/ 5, /*32-bit*/ 0);
            // The returned pointer is published at 33796880 first. The field writes that follow go
            // through R0, while the later reads reload the pointer from the global.
            AGBModern.Memory.Write32(ctx.R5 + 0x0, ctx.R0);
            AGBModern.Memory.Write32(ctx.R0 + 0x10, ctx.R6);
            // R6 is set to zero here and serves as the zero for the stores at offsets 0xC, 0x18,
            // 32, 33 and 34. The caller's R6 comes back from the stack at the end.
            temp_r6_2 = 0U;
            ctx.N = (int)temp_r6_2 < 0;
            ctx.Z = temp_r6_2 == 0;
            ctx.R6 = temp_r6_2;
            AGBModern.Memory.Write32(ctx.R0 + 0xC, ctx.R6);
            AGBModern.Memory.Write8(ctx.R0 + 0x8, (byte)ctx.R4);
            // strcpy receives destination 33744344 in R0. Its source in R1 is the word at
            // record+0x10, which is the R0 argument of MR_Create.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 1762224393u);
            ctx.R0 = 33744344;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R1 + 0x10, 4214160174u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
            ctx.R14 = 0x802F239;
            Funcs.strcpy(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F238)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, /*16-bit*/ 0, /*32-bit*/ 1);
            // R4 is set before GetLeaderMon1 and read after it as the destination buffer for
            // PrintPokeNameToBuffer. GetLeaderMon1's R0 result moves into R1 as the second
            // argument.
            ctx.R4 = 33742744;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
            ctx.R14 = 0x802F23F;
            Funcs.GetLeaderMon1(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F23E)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
            ctx.R1 = ctx.R0;
            temp_r4 = ctx.R4;
            // Adding 0 moves R4 into R0, and C and V both come out false.
            temp_r0_2 = temp_r4 + 0U;
            ctx.N = (int)temp_r0_2 < 0;
            ctx.Z = temp_r0_2 == 0;
            ctx.C = temp_r0_2 < temp_r4;
            ctx.V = (int)((temp_r4 ^ temp_r0_2) & (0U ^ temp_r0_2)) < 0;
            ctx.R0 = temp_r0_2;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
            ctx.R14 = 0x802F247;
            Funcs.PrintPokeNameToBuffer(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F246)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0, 0, 3, /*16-bit*/ 1, /*32-bit*/ 2);
            // The argument pointer is reloaded from record+0x10, and the signed halfword at its
            // offset 20 becomes GetDialogueSpriteDataPtr's R0 input.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 554967316u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 0x10, 1581276736u);
            temp_r1_3 = 20U;
            ctx.N = (int)temp_r1_3 < 0;
            ctx.Z = temp_r1_3 == 0;
            ctx.R1 = temp_r1_3;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 4257217983u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
            ctx.R14 = 0x802F253;
            Funcs.GetDialogueSpriteDataPtr(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F252)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(1, 5, 6, /*16-bit*/ 6, /*32-bit*/ 1);
            // The sprite-data result is stored at record+0x14, with zero at +0x18 and zero bytes
            // at +32, +33 and +34. Before each byte store, the record pointer is reloaded from
            // 33796880.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 1636721038u);
            AGBModern.Memory.Write32(ctx.R1 + 0x14, ctx.R0);
            AGBModern.Memory.Write32(ctx.R1 + 0x18, ctx.R6);
            ctx.R1 = ctx.R1 + 32;
            AGBModern.Memory.Write8(ctx.R1 + 0x0, (byte)ctx.R6);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 1879470086u);
            ctx.R0 = ctx.R0 + 33;
            AGBModern.Memory.Write8(ctx.R0 + 0x0, (byte)ctx.R6);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 1879470086u);
            ctx.R0 = ctx.R0 + 34;
            AGBModern.Memory.Write8(ctx.R0 + 0x0, (byte)ctx.R6);
            // R5 switches from the address of the global to the record pointer itself. The
            // halfword writes of 2 at +0x1C and 8 at +0x1E use it directly.
            ctx.R5 = LibRecomp.Loads.Word(ctx.R5, 2208859048u);
            ctx.R0 = 2;
            AGBModern.Memory.Write16(ctx.R5 + 0x1C, (ushort)ctx.R0);
            ctx.R0 = 8;
            AGBModern.Memory.Write16(ctx.R5 + 0x1E, (ushort)ctx.R0);
            // Comparing with 0 always sets C, so only Z decides the branch. If the word at +0x14
            // is zero, +0x18 keeps the zero written above; otherwise +0x18 gets the word at offset
            // 4 of that data.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 0x14, 3489779713u);
            temp_r0_3 = ctx.R0;
            temp_r0_4 = temp_r0_3 - 0U;
            ctx.Z = temp_r0_4 == 0;
            ctx.C = temp_r0_3 >= 0U;
            ctx.V = (int)((temp_r0_3 ^ 0U) & (temp_r0_3 ^ temp_r0_4)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 0, /*16-bit*/ 1, /*32-bit*/ 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 0x4, 536879104u);
                AGBModern.Memory.Write32(ctx.R5 + 0x18, ctx.R0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
            // MR_SetState(0) sets the starting state, and state 0 is the one value for which
            // MR_InitStateWindows does its work.
            temp_r0_5 = 0U;
            ctx.N = (int)temp_r0_5 < 0;
            ctx.Z = temp_r0_5 == 0;
            ctx.R0 = temp_r0_5;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
            ctx.R14 = 0x802F283;
            Funcs.MR_SetState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F282)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, /*16-bit*/ 1, /*32-bit*/ 1);
            // R0 = 1 is the result. R4–R6 are popped first, then the return address into R1, which
            // keeps R0 intact.
            temp_r0_6 = 1U;
            ctx.N = (int)temp_r0_6 < 0;
            ctx.Z = temp_r0_6 == 0;
            ctx.R0 = temp_r0_6;
            sp = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(sp + 0x0U, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 0x4U, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(sp + 0x8U, 1191724808u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp + 12;
            sp = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(sp + 0x0U, 0u);
            ctx.R13 = sp + 4;
            /* TAIL_CALL: r1 */
            temp_lr = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp_lr, (temp_lr & 1) != 0);
            // A popped target that differs from lr and lies inside 0x802F206–0x802F297 throws
            // JumpError. A target elsewhere goes through IndirectJump, and a target equal to lr
            // just returns.
            if ((temp_lr & ~1U) != lr) {
                if ((temp_lr & ~1U) >= 0x802F206U && (temp_lr & ~1U) <= 0x802F297U) {
                    throw LibRecomp.Recomp.JumpError("MR_Create", 0x802F288U, temp_lr);
                }
                LibRecomp.Recomp.IndirectJump(ctx, temp_lr);
            }
            return;
        }

        /// <summary>
        /// Reads the state word at record offset 0 and returns a code in R0. State 5 calls
        /// sub_802F6FC and returns 0, state 9 returns 3 without any call, and every other state
        /// calls MR_ProceedToNextState and returns 0. Only R14 is pushed.
        /// </summary>
        public static void MR_Update(LibRecomp.RecompContext ctx) {
            uint temp_lr;
            uint temp_r0;
            uint temp_r0_2;
            uint temp_r0_3;
            uint temp_r0_4;
            uint temp_r0_5;
            uint temp_r0_6;
            // Allocate variables.
            uint lr;
            uint sp;

            // Save registers.
            lr = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, /*16-bit*/ 3, /*32-bit*/ 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            sp = ctx.R13;
            AGBModern.Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 -= 0x4;
            ctx.R0 = 33796880;
            // Two loads: the first fetches the record pointer from 33796880, the second the state
            // word at its offset 0.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 671426565u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3490041861u);
            temp_r0 = ctx.R0;
            // The state is compared with 5, and only Z steers the branch; for example, state 5
            // gives Z true.
            temp_r0_2 = temp_r0 - 5U;
            ctx.N = (int)temp_r0_2 < 0;
            ctx.Z = temp_r0_2 == 0;
            ctx.C = temp_r0 >= 5U;
            ctx.V = (int)((temp_r0 ^ 5U) & (temp_r0 ^ temp_r0_2)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                ctx.R14 = 0x802F2B5;
                Funcs.sub_802F6FC(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F2B4)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
                temp_r0_5 = 0U;
                ctx.N = (int)temp_r0_5 < 0;
                ctx.Z = temp_r0_5 == 0;
                ctx.R0 = temp_r0_5;
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
                temp_r0_3 = ctx.R0;
                // The same R0 is compared with 9, and a non-equal result takes the
                // MR_ProceedToNextState path.
                temp_r0_4 = temp_r0_3 - 9U;
                ctx.N = (int)temp_r0_4 < 0;
                ctx.Z = temp_r0_4 == 0;
                ctx.C = temp_r0_3 >= 9U;
                ctx.V = (int)((temp_r0_3 ^ 9U) & (temp_r0_3 ^ temp_r0_4)) < 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                    ctx.R14 = 0x802F2BB;
                    Funcs.MR_ProceedToNextState(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F2BA)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
                    temp_r0_5 = 0U;
                    ctx.N = (int)temp_r0_5 < 0;
                    ctx.Z = temp_r0_5 == 0;
                    ctx.R0 = temp_r0_5;
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
                    temp_r0_6 = 3U;
                    ctx.N = (int)temp_r0_6 < 0;
                    ctx.Z = temp_r0_6 == 0;
                    ctx.R0 = temp_r0_6;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                }
            }
            // The return address is popped into R1, so the code left in R0 reaches the caller
            // unchanged.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, /*16-bit*/ 0, /*32-bit*/ 1);
            sp = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(sp + 0x0U, 3037771024u);
            ctx.R13 = sp + 4;
            /* TAIL_CALL: r1 */
            temp_lr = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp_lr, (temp_lr & 1) != 0);
            if ((temp_lr & ~1U) != lr) {
                // Self-range check for this method: 0x802F29A–0x802F2BF.
                if ((temp_lr & ~1U) >= 0x802F29AU && (temp_lr & ~1U) <= 0x802F2BFU) {
                    throw LibRecomp.Recomp.JumpError("MR_Update", 0x802F2BEU, temp_lr);
                }
                LibRecomp.Recomp.IndirectJump(ctx, temp_lr);
            }
            return;
        }

        /// <summary>
        /// Runs only when the pointer at 33796880 is nonzero. It first calls CloseFile on the word
        /// at record+0x14 if that word is nonzero, then MemoryFree on the record, then writes 0 to
        /// the global. A second call sees zero and goes straight to the epilogue.
        /// </summary>
        public static void MR_Destroy(LibRecomp.RecompContext ctx) {
            uint temp_lr;
            uint sp;
            uint temp_r0;
            uint temp_r0_2;
            uint temp_r0_3;
            uint temp_r0_4;
            uint temp_r0_5;
            // Allocate variables.
            uint lr;

            // Save registers.
            lr = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, /*16-bit*/ 2, /*32-bit*/ 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            sp = ctx.R13;
            sp -= 0x8;
            AGBModern.Memory.Write32(sp + 0x0, ctx.R4);
            AGBModern.Memory.Write32(sp + 0x4, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 -= 0x8;
            // R4 is pushed in the prologue and holds the address of the global across both calls.
            ctx.R4 = 33796880;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 3490304009u);
            temp_r0 = ctx.R0;
            temp_r0_2 = temp_r0 - 0U;
            ctx.N = (int)temp_r0_2 < 0;
            ctx.Z = temp_r0_2 == 0;
            ctx.C = temp_r0 >= 0U;
            ctx.V = (int)((temp_r0 ^ 0U) & (temp_r0 ^ temp_r0_2)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, /*16-bit*/ 0, /*32-bit*/ 1);
                // The word at record+0x14 gets the same zero test as the record pointer: a zero
                // skips CloseFile, and a nonzero value is passed to it in R0.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 0x14, 3489779713u);
                temp_r0_3 = ctx.R0;
                temp_r0_4 = temp_r0_3 - 0U;
                ctx.N = (int)temp_r0_4 < 0;
                ctx.Z = temp_r0_4 == 0;
                ctx.C = temp_r0_3 >= 0U;
                ctx.V = (int)((temp_r0_3 ^ 0U) & (temp_r0_3 ^ temp_r0_4)) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                    ctx.R14 = 0x802F2D5;
                    Funcs.CloseFile(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F2D4)) {
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, /*16-bit*/ 0, /*32-bit*/ 1);
                // The record pointer is reloaded from 33796880 after CloseFile and passed in R0 to
                // MemoryFree.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4169791625u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                ctx.R14 = 0x802F2DB;
                Funcs.MemoryFree(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F2DA)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                temp_r0_5 = 0U;
                ctx.N = (int)temp_r0_5 < 0;
                ctx.Z = temp_r0_5 == 0;
                ctx.R0 = temp_r0_5;
                // Zeroing the global means a later MR_Destroy skips the free. The other MR methods
                // read through this pointer without testing it.
                AGBModern.Memory.Write32(ctx.R4 + 0x0, ctx.R0);
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, /*16-bit*/ 1, /*32-bit*/ 1);
            sp = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(sp + 0x0U, 1191200512u);
            ctx.R13 = sp + 4;
            sp = ctx.R13;
            // The return address is popped into R0 for the jump, so R0 on return holds that
            // address.
            ctx.R0 = AGBModern.Memory.Read32(sp + 0x0U, 3004216080u);
            ctx.R13 = sp + 4;
            /* TAIL_CALL: r0 */
            temp_lr = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp_lr, (temp_lr & 1) != 0);
            if ((temp_lr & ~1U) != lr) {
                if ((temp_lr & ~1U) >= 0x802F2C2U && (temp_lr & ~1U) <= 0x802F2E7U) {
                    throw LibRecomp.Recomp.JumpError("MR_Destroy", 0x802F2E2U, temp_lr);
                }
                LibRecomp.Recomp.IndirectJump(ctx, temp_lr);
            }
            return;
        }

        /// <summary>
        /// Writes R0 to offset 0 of the record as the new state, then calls MR_InitStateWindows and
        /// MR_InitStateDialogue in that order. MR_InitStateWindows reads the state from memory, so
        /// it sees the value just written.
        /// </summary>
        public static void MR_SetState(LibRecomp.RecompContext ctx) {
            uint temp_lr;
            uint sp;
            // Allocate variables.
            uint lr;

            // Save registers.
            lr = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, /*16-bit*/ 3, /*32-bit*/ 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            sp = ctx.R13;
            AGBModern.Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 -= 0x4;
            ctx.R1 = 33796880;
            // The record pointer comes from 33796880 with no zero test before the store.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 4026593280u);
            AGBModern.Memory.Write32(ctx.R1 + 0x0, ctx.R0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
            ctx.R14 = 0x802F2F5;
            Funcs.MR_InitStateWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F2F4)) {
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
            ctx.R14 = 0x802F2F9;
            Funcs.MR_InitStateDialogue(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F2F8)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, /*16-bit*/ 0, /*32-bit*/ 1);
            sp = ctx.R13;
            // Return address popped into R0; range check 0x802F2EA–0x802F2FF follows.
            ctx.R0 = AGBModern.Memory.Read32(sp + 0x0U, 3004216080u);
            ctx.R13 = sp + 4;
            /* TAIL_CALL: r0 */
            temp_lr = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp_lr, (temp_lr & 1) != 0);
            if ((temp_lr & ~1U) != lr) {
                if ((temp_lr & ~1U) >= 0x802F2EAU && (temp_lr & ~1U) <= 0x802F2FFU) {
                    throw LibRecomp.Recomp.JumpError("MR_SetState", 0x802F2FAU, temp_lr);
                }
                LibRecomp.Recomp.IndirectJump(ctx, temp_lr);
            }
            return;
        }

        /// <summary>
        /// Works only when the state word is 0. It calls RestoreSavedWindows on record+36, copies a
        /// 24-byte block from the fixed address 135136284 into four consecutive slots starting at
        /// record+36, calls ResetUnusedInputStruct, and then calls ShowWindows(record+36, 1, 1).
        /// For any nonzero state all of this is skipped.
        /// </summary>
        public static void MR_InitStateWindows(LibRecomp.RecompContext ctx) {
            uint temp_lr;
            uint sp;
            uint temp_r0;
            uint temp_r0_2;
            uint temp_r0_3;
            uint temp_r0_4;
            uint temp_r0_5;
            uint temp_r0_6;
            uint temp_r0_7;
            uint temp_r0_8;
            uint temp_r1;
            uint temp_r1_2;
            uint temp_r2;
            uint temp_r2_2;
            uint temp_r2_3;
            // Allocate variables.
            uint lr;

            // Save registers.
            lr = ctx.R14 & ~1U;
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, /*16-bit*/ 3, /*32-bit*/ 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // R4–R7 and R14 are pushed as 20 bytes, since the copy loop below overwrites R4–R7.
            sp = ctx.R13;
            sp -= 0x14;
            AGBModern.Memory.Write32(sp + 0x0, ctx.R4);
            AGBModern.Memory.Write32(sp + 0x4, ctx.R5);
            AGBModern.Memory.Write32(sp + 0x8, ctx.R6);
            AGBModern.Memory.Write32(sp + 0xC, ctx.R7);
            AGBModern.Memory.Write32(sp + 0x10, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 -= 0x14;
            ctx.R4 = 33796880;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 671098880u);
            // Z is set when the state is 0. The !Z branch is the skip path.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 3508392221u);
            temp_r0 = ctx.R0;
            temp_r0_2 = temp_r0 - 0U;
            ctx.N = (int)temp_r0_2 < 0;
            ctx.Z = temp_r0_2 == 0;
            ctx.C = temp_r0 >= 0U;
            ctx.V = (int)((temp_r0 ^ 0U) & (temp_r0 ^ temp_r0_2)) < 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
                // R0 = record+36 is the argument to RestoreSavedWindows, with flags updated as an
                // add.
                ctx.R0 = ctx.R1;
                temp_r0_3 = ctx.R0;
                temp_r0_4 = temp_r0_3 + 36U;
                ctx.N = (int)temp_r0_4 < 0;
                ctx.Z = temp_r0_4 == 0;
                ctx.C = temp_r0_4 < temp_r0_3;
                ctx.V = (int)((temp_r0_3 ^ temp_r0_4) & (36U ^ temp_r0_4)) < 0;
                ctx.R0 = temp_r0_4;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                ctx.R14 = 0x802F315;
                Funcs.RestoreSavedWindows(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F314)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, /*16-bit*/ 0, /*32-bit*/ 1);
                // R12 keeps the address of the global, so each pass reloads the record pointer. R4
                // becomes the source address, R3 the byte offset into the slots (from 0) and R2
                // the counter (from 3).
                ctx.R12 = ctx.R4;
                ctx.R4 = 135136284;
                ctx.R3 = 0;
                ctx.R2 = 3;
                while (true) {
                    // Events are checked at the top of every pass, not only on entry.
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(6, 0, 2, /*16-bit*/ 3, /*32-bit*/ 2);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // The destination is record + R3 + 36, recomputed from the global on each
                    // pass.
                    ctx.R0 = ctx.R12;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 824455460u);
                    ctx.R1 = ctx.R1 + ctx.R3;
                    ctx.R1 = ctx.R1 + 36;
                    // R0 restarts at R4 on every pass and R4 never advances, so each pass copies
                    // the same 24 source bytes.
                    ctx.R0 = ctx.R4;
                    temp_r0_5 = ctx.R0;
                    // The 24 bytes move as two groups of three words. R0 and R1 each advance 12
                    // bytes after a group, which puts the second group directly after the first.
                    ctx.R5 = AGBModern.Memory.Read32(temp_r0_5 + 0x0, 3370174688u);
                    ctx.R6 = AGBModern.Memory.Read32(temp_r0_5 + 0x4, 3370174688u);
                    ctx.R7 = AGBModern.Memory.Read32(temp_r0_5 + 0x8, 3370174688u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_r0_5, 3);
                    ctx.R0 = temp_r0_5 + 0xC;
                    temp_r1 = ctx.R1;
                    AGBModern.Memory.Write32(temp_r1 + 0x0, ctx.R5);
                    AGBModern.Memory.Write32(temp_r1 + 0x4, ctx.R6);
                    AGBModern.Memory.Write32(temp_r1 + 0x8, ctx.R7);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_r1, 3);
                    ctx.R1 = temp_r1 + 0xC;
                    temp_r0_6 = ctx.R0;
                    ctx.R5 = AGBModern.Memory.Read32(temp_r0_6 + 0x0, 857223960u);
                    ctx.R6 = AGBModern.Memory.Read32(temp_r0_6 + 0x4, 857223960u);
                    ctx.R7 = AGBModern.Memory.Read32(temp_r0_6 + 0x8, 857223960u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_r0_6, 3);
                    ctx.R0 = temp_r0_6 + 0xC;
                    temp_r1_2 = ctx.R1;
                    AGBModern.Memory.Write32(temp_r1_2 + 0x0, ctx.R5);
                    AGBModern.Memory.Write32(temp_r1_2 + 0x4, ctx.R6);
                    AGBModern.Memory.Write32(temp_r1_2 + 0x8, ctx.R7);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_r1_2, 3);
                    ctx.R1 = temp_r1_2 + 12;
                    // R2 goes 3 → 2 → 1 → 0 → −1, and the loop exits only once it is negative. It
                    // therefore runs four times with R3 = 0, 24, 48 and 72, filling record+36
                    // through record+131.
                    ctx.R3 = ctx.R3 + 24;
                    ctx.R2 = ctx.R2 - 1;
                    temp_r2 = ctx.R2;
                    // Comparing with 0 makes V always false, because temp_r2 ^ temp_r2_2 is 0. N
                    // != V therefore means R2 is negative as a signed value.
                    temp_r2_2 = temp_r2 - 0U;
                    ctx.N = (int)temp_r2_2 < 0;
                    ctx.Z = temp_r2_2 == 0;
                    ctx.C = temp_r2 >= 0U;
                    ctx.V = (int)((temp_r2 ^ 0U) & (temp_r2 ^ temp_r2_2)) < 0;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, /*16-bit*/ 0, /*32-bit*/ 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                ctx.R14 = 0x802F33B;
                Funcs.ResetUnusedInputStruct(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F33A)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, /*16-bit*/ 1, /*32-bit*/ 1);
                // The record pointer is reloaded for ShowWindows(record+36, 1, 1). N and Z then
                // come from the constant 1 rather than from the add.
                ctx.R0 = 33796880;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 553722113u);
                temp_r0_7 = ctx.R0;
                temp_r0_8 = temp_r0_7 + 36U;
                ctx.C = temp_r0_8 < temp_r0_7;
                ctx.V = (int)((temp_r0_7 ^ temp_r0_8) & (36U ^ temp_r0_8)) < 0;
                ctx.R0 = temp_r0_8;
                ctx.R1 = 1;
                temp_r2_3 = 1U;
                ctx.N = (int)temp_r2_3 < 0;
                ctx.Z = temp_r2_3 == 0;
                ctx.R2 = temp_r2_3;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, /*16-bit*/ 0, /*32-bit*/ 0, /*jump*/ 0);
                ctx.R14 = 0x802F349;
                Funcs.ShowWindows(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802F348)) {
                    return;
                }
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, /*16-bit*/ 1, /*32-bit*/ 1);
            // R4–R7 are popped as 16 bytes, then the return address goes into R0 for the jump.
            sp = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(sp + 0x0U, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 0x4U, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(sp + 0x8U, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(sp + 0xCU, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16;
            sp = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(sp + 0x0U, 0u);
            ctx.R13 = sp + 4;
            /* TAIL_CALL: r0 */
            temp_lr = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp_lr, (temp_lr & 1) != 0);
            if ((temp_lr & ~1U) != lr) {
                // Self-range check for this method: 0x802F302–0x802F357.
                if ((temp_lr & ~1U) >= 0x802F302U && (temp_lr & ~1U) <= 0x802F357U) {
                    throw LibRecomp.Recomp.JumpError("MR_InitStateWindows", 0x802F34CU, temp_lr);
                }
                LibRecomp.Recomp.IndirectJump(ctx, temp_lr);
            }
            return;
        }
    }
}
