/*
 * Three routines run fixed sequences of game calls on a shared register context and add modelled
 * cycle costs to the scheduler as they go. Each one saves the registers it will overwrite on the
 * stack at R13. Before every call it sets R14 to a resume address, and it returns early when a
 * call leaves unwinding pending that TryResumeAt cannot resume. The first two fetch the cutscene
 * leader, pass its halfwords at offsets 4 and 6 to sub_8085860, and make three
 * CopyMonsterNameToBuffer calls into slots 80 bytes apart. The third scans sixteen entity slots
 * and, depending on its two byte arguments and what it finds, sets a cutscene flag and a byte in a
 * shared block. All three end by popping the saved return address and then either returning,
 * raising a jump error or jumping indirectly.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls CutsceneGetLeader and keeps the result in R5, then runs a fixed chain of calls
        /// with no branches; the leader is read again later at offsets 4 and 6.
        /// </summary>
        public static void sub_8086E9C(RecompContext ctx) {
            // The low bit of the caller's return address is cleared so it can be compared at the
            // end with the popped target, which is masked the same way.
            uint savedLR = ctx.R14 & ~1u;
            // The entry fetch cost is charged first; if the cycle count has reached the next
            // scheduled event, pending events are handled before any register or memory work.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 as one 12-byte block below the stack pointer, lowest register
            // at the lowest address, which is the layout the pop at the end reads back; R13 is
            // lowered only after all three writes.
            uint pushSp1 = ctx.R13;
            uint pushAddr1 = (pushSp1 - 12u);
            Memory.Write32(pushAddr1, ctx.R4);
            Memory.Write32(pushAddr1 + 4, ctx.R5);
            Memory.Write32(pushAddr1 + 8, ctx.R14);
            // Three sequential word writes cost less than three separate ones, so that saving is
            // taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr1, 3);
            ctx.R13 = pushSp1 - 12u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume address before each call; the address given to TryResumeAt
            // is this value with its low bit cleared (134770339 becomes 134770338).
            ctx.R14 = 134770339u;
            Funcs.CutsceneGetLeader(ctx);
            // When the callee leaves unwinding pending, execution goes on only if TryResumeAt
            // accepts this call's resume point; otherwise the method returns at once, without
            // popping its saved registers.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770338u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Adding zero copies the leader result from R0 into R5 and updates the flags; with a
            // zero operand, C and V always come out false.
            uint sum1 = (ctx.R0 + 0u);
            ctx.C = sum1 < ctx.R0;
            ctx.V = (int)(((ctx.R0 ^ sum1) & (0u ^ sum1)) & 0x80000000u) != 0;
            ctx.R5 = sum1;
            // Loading 114 into R0 sets only N and Z, so C and V keep the values from the add
            // above; R0 is the argument for DungeonStartNewBGM.
            uint addResult1 = 114u;
            ctx.N = ((int)addResult1 < 0);
            ctx.Z = (addResult1 == 0u);
            ctx.R0 = addResult1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770347u;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770346u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770351u;
            Funcs.sub_8085374(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770350u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770355u;
            Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770354u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 = 4 is the only argument set up for sub_8085930.
            uint addResult2 = 4u;
            ctx.N = ((int)addResult2 < 0);
            ctx.Z = (addResult2 == 0u);
            ctx.R0 = addResult2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770361u;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770360u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R4 holds 134769213 across two calls: it goes in R0 to sub_80855E4 and is copied into
            // R0 again for sub_808563C, which relies on R4 keeping its value through the first
            // call.
            ctx.R4 = 134769213u;
            uint sum2 = (ctx.R4 + 0u);
            ctx.N = ((int)sum2 < 0);
            ctx.Z = (sum2 == 0u);
            ctx.C = sum2 < ctx.R4;
            ctx.V = (int)(((ctx.R4 ^ sum2) & (0u ^ sum2)) & 0x80000000u) != 0;
            ctx.R0 = sum2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770369u;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770368u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint sum3 = (ctx.R4 + 0u);
            ctx.N = ((int)sum3 < 0);
            ctx.Z = (sum3 == 0u);
            ctx.C = sum3 < ctx.R4;
            ctx.V = (int)(((ctx.R4 ^ sum3) & (0u ^ sum3)) & 0x80000000u) != 0;
            ctx.R0 = sum3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770375u;
            Funcs.sub_808563C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770374u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            // R0 gets the signed halfword at leader+4 and R1 the one at leader+6, with the offsets
            // held in R1 and R2 because this load form adds two registers; a stored 0xFFFE loads
            // as -2, not 65534.
            ctx.R1 = 4u;
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
            ctx.R2 = 6u;
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4160681982u);
            // R1 is reduced by 3 before sub_8085860. For a halfword of 2, the result is 0xFFFFFFFF
            // with N set and C clear; C set means no borrow.
            uint subResult1 = (ctx.R1 - 3u);
            ctx.N = ((int)subResult1 < 0);
            ctx.Z = (subResult1 == 0u);
            ctx.C = ctx.R1 >= 3u;
            ctx.V = (int)(((ctx.R1 ^ 3u) & (ctx.R1 ^ subResult1)) & 0x80000000u) != 0;
            ctx.R1 = subResult1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770389u;
            Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770388u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // Base of three name slots. Each CopyMonsterNameToBuffer call gets a destination in R0
            // and a number in R1: 11, 94 and 10 in turn.
            ctx.R4 = 33742904u;
            uint sum4 = (ctx.R4 + 0u);
            ctx.C = sum4 < ctx.R4;
            ctx.V = (int)(((ctx.R4 ^ sum4) & (0u ^ sum4)) & 0x80000000u) != 0;
            ctx.R0 = sum4;
            uint addResult3 = 11u;
            ctx.N = ((int)addResult3 < 0);
            ctx.Z = (addResult3 == 0u);
            ctx.R1 = addResult3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770399u;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770398u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R4 still holds the slot base after the call, so the second destination is base + 80.
            ctx.R0 = ctx.R4;
            uint sum5 = (ctx.R0 + 80u);
            ctx.C = sum5 < ctx.R0;
            ctx.V = (int)(((ctx.R0 ^ sum5) & (80u ^ sum5)) & 0x80000000u) != 0;
            ctx.R0 = sum5;
            uint addResult4 = 94u;
            ctx.N = ((int)addResult4 < 0);
            ctx.Z = (addResult4 == 0u);
            ctx.R1 = addResult4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770409u;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770408u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The third destination is base + 160. Here R4 itself is advanced and then copied into
            // R0 with a flag-setting add of zero.
            ctx.R4 = ctx.R4 + 160u;
            uint sum6 = (ctx.R4 + 0u);
            ctx.C = sum6 < ctx.R4;
            ctx.V = (int)(((ctx.R4 ^ sum6) & (0u ^ sum6)) & 0x80000000u) != 0;
            ctx.R0 = sum6;
            uint addResult5 = 10u;
            ctx.N = ((int)addResult5 < 0);
            ctx.Z = (addResult5 == 0u);
            ctx.R1 = addResult5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770419u;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770418u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops in the push layout: R4 from SP and R5 from SP+4, then the return address from
            // SP+8 into R0. R13 ends back at its entry value (8 + 4 above the lowered one).
            uint popSp = ctx.R13;
            uint popAddr = popSp;
            ctx.R4 = Memory.Read32(popAddr, 1191200512u);
            ctx.R5 = Memory.Read32(popAddr + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr, 2);
            ctx.R13 = popSp + 8u;
            uint popSp2 = ctx.R13;
            uint popAddr2 = popSp2;
            ctx.R0 = Memory.Read32(popAddr2, 1782409789u);
            ctx.R13 = popSp2 + 4u;
            // A target equal to the caller's return address, low bits ignored, is a normal return.
            // A target inside this method's own address span, which holds its resume points,
            // raises JumpError. Any other target goes to IndirectJump.
            uint popTarget = ctx.R0;
            // The jump cost depends on the target and on its low bit, which is passed as a
            // separate flag.
            Scheduler.Cycles += CPUTiming.JumpCycles(popTarget, (popTarget & 1u) != 0);
            savedLR &= ~1u;
            if ((popTarget & ~1u) == savedLR) {
                return;
            }
            if ((popTarget & ~1u) >= 134770334 && (popTarget & ~1u) < 134770432) {
                throw Recomp.JumpError("sub_8086E9C", 134770422u, popTarget);
            }
            Recomp.IndirectJump(ctx, popTarget);
        }
        /// <summary>
        /// Runs the same sequence as sub_8086E9C but without the DungeonStartNewBGM, sub_8085374
        /// and sub_808563C calls. The leader is kept in R4 instead of R5, so only R4 and R14 are
        /// pushed (8 bytes).
        /// </summary>
        public static void sub_8086F00(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Push layout: R4 at SP-8 and R14 at SP-4; the pop at the end reads them back in that
            // order.
            uint pushSp = ctx.R13;
            uint pushAddr = (pushSp - 8u);
            Memory.Write32(pushAddr, ctx.R4);
            Memory.Write32(pushAddr + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 2);
            ctx.R13 = pushSp - 8u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770439u;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770438u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The leader result moves from R0 to R4 and must last through sub_80854D4, sub_8085930
            // and sub_80855E4 before being read at offsets 4 and 6.
            uint sum1 = (ctx.R0 + 0u);
            ctx.N = ((int)sum1 < 0);
            ctx.Z = (sum1 == 0u);
            ctx.C = sum1 < ctx.R0;
            ctx.V = (int)(((ctx.R0 ^ sum1) & (0u ^ sum1)) & 0x80000000u) != 0;
            ctx.R4 = sum1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770445u;
            Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770444u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint addResult1 = 4u;
            ctx.N = ((int)addResult1 < 0);
            ctx.Z = (addResult1 == 0u);
            ctx.R0 = addResult1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770451u;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770450u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Unlike in sub_8086E9C, the constant goes straight into R0, so R4 keeps the leader.
            ctx.R0 = 134769213u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770457u;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770456u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4u;
            // The same halfword reads as in sub_8086E9C, but based on R4; R1 is again reduced by 3
            // below.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
            ctx.R2 = 6u;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4160681982u);
            uint subResult1 = (ctx.R1 - 3u);
            ctx.N = ((int)subResult1 < 0);
            ctx.Z = (subResult1 == 0u);
            ctx.C = ctx.R1 >= 3u;
            ctx.V = (int)(((ctx.R1 ^ 3u) & (ctx.R1 ^ subResult1)) & 0x80000000u) != 0;
            ctx.R1 = subResult1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770471u;
            Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770470u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // Once the leader is no longer needed, R4 is reused for the name-slot base, giving
            // destinations base, base + 80 and base + 160.
            ctx.R4 = 33742904u;
            uint sum2 = (ctx.R4 + 0u);
            ctx.C = sum2 < ctx.R4;
            ctx.V = (int)(((ctx.R4 ^ sum2) & (0u ^ sum2)) & 0x80000000u) != 0;
            ctx.R0 = sum2;
            uint addResult2 = 11u;
            ctx.N = ((int)addResult2 < 0);
            ctx.Z = (addResult2 == 0u);
            ctx.R1 = addResult2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770481u;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770480u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            uint sum3 = (ctx.R0 + 80u);
            ctx.C = sum3 < ctx.R0;
            ctx.V = (int)(((ctx.R0 ^ sum3) & (80u ^ sum3)) & 0x80000000u) != 0;
            ctx.R0 = sum3;
            uint addResult3 = 94u;
            ctx.N = ((int)addResult3 < 0);
            ctx.Z = (addResult3 == 0u);
            ctx.R1 = addResult3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770491u;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770490u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 160u;
            uint sum4 = (ctx.R4 + 0u);
            ctx.C = sum4 < ctx.R4;
            ctx.V = (int)(((ctx.R4 ^ sum4) & (0u ^ sum4)) & 0x80000000u) != 0;
            ctx.R0 = sum4;
            uint addResult4 = 10u;
            ctx.N = ((int)addResult4 < 0);
            ctx.Z = (addResult4 == 0u);
            ctx.R1 = addResult4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770501u;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770500u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and then the return address into R0 as two single-word reads with no
            // sequential saving; R13 ends 8 above its lowered value, which is its entry value.
            uint popSp = ctx.R13;
            uint popAddr = popSp;
            ctx.R4 = Memory.Read32(popAddr, 1191200512u);
            ctx.R13 = popSp + 4u;
            uint popSp2 = ctx.R13;
            uint popAddr2 = popSp2;
            ctx.R0 = Memory.Read32(popAddr2, 0);
            ctx.R13 = popSp2 + 4u;
            uint popTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(popTarget, (popTarget & 1u) != 0);
            savedLR &= ~1u;
            if ((popTarget & ~1u) == savedLR) {
                return;
            }
            // The same three-way return dispatch, checked against this method's own span.
            if ((popTarget & ~1u) >= 134770434 && (popTarget & ~1u) < 134770516) {
                throw Recomp.JumpError("sub_8086F00", 134770504u, popTarget);
            }
            Recomp.IndirectJump(ctx, popTarget);
        }
        /// <summary>
        /// Takes byte arguments in R0 and R1. It scans 16 entity slots only when R1's low byte is 4
        /// or 5. If no valid entity has a byte that differs from R0's low byte, including when none
        /// is valid, it sets temp cutscene flag 3 and writes 1 into a shared block.
        /// </summary>
        public static void HandleMeaniesBossFaint(RecompContext ctx) {
            uint savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint pushSp = ctx.R13;
            // Saves R4, R5, R6 and R14 in a 16-byte block, because R4 to R6 hold loop state across
            // the calls below.
            uint pushAddr = (pushSp - 16u);
            Memory.Write32(pushAddr, ctx.R4);
            Memory.Write32(pushAddr + 4, ctx.R5);
            Memory.Write32(pushAddr + 8, ctx.R6);
            Memory.Write32(pushAddr + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 4);
            ctx.R13 = pushSp - 16u;
            // Shifting left and then right by 24 keeps only R0's low byte in R6; for example,
            // 0x1234 becomes 0x34.
            ctx.R0 = ctx.R0 << 24;
            ctx.R6 = ctx.R0 >> 24;
            // R1's low byte b is moved to the top byte, 252 << 24 is added, and the shift back
            // gives (b + 252) mod 256, because the carry out of bit 31 is dropped; b = 4 gives 0
            // and b = 5 gives 1.
            ctx.R1 = ctx.R1 << 24;
            ctx.R0 = 252u;
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 >> 24;
            // The scan runs when C is clear or Z is set, meaning the wrapped value is at most 1
            // unsigned. Worked cases: b = 4 gives 0 and b = 5 gives 1, both taken. b = 6 gives 2
            // and b = 3 gives 255, not taken, so the method goes straight to the epilogue.
            uint subResult1 = (ctx.R1 - 1u);
            ctx.N = ((int)subResult1 < 0);
            ctx.Z = (subResult1 == 0u);
            ctx.C = ctx.R1 >= 1u;
            ctx.V = (int)(((ctx.R1 ^ 1u) & (ctx.R1 ^ subResult1)) & 0x80000000u) != 0;
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R5 is the slot index, starting at 0. otherEntityFound tells whether the loop
                // left early on a mismatch or ran through all slots.
                ctx.R5 = 0u;
                bool otherEntityFound = false;
                while (true) {
                    // Each iteration charges its cost and checks for due events, so the scheduler
                    // is still serviced during the scan.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // The entity pointer is the word at (word at 33797144) + 79244 + index × 4, so
                    // index 3 reads 12 bytes past the table start. R4 keeps the pointer across
                    // EntityIsValid.
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 1242581520u);
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R2 = 79244u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Loads.Word(ctx.R0, 4156487614u);
                    uint sum1 = (ctx.R4 + 0u);
                    ctx.N = ((int)sum1 < 0);
                    ctx.Z = (sum1 == 0u);
                    ctx.C = sum1 < ctx.R4;
                    ctx.V = (int)(((ctx.R4 ^ sum1) & (0u ^ sum1)) & 0x80000000u) != 0;
                    ctx.R0 = sum1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134770559u;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770558u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of EntityIsValid's result is tested; a zero byte skips the
                    // slot.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        // For a valid entity, the word at entity+112 points to a structure whose
                        // byte at +164 is compared with R6; any difference ends the scan with
                        // otherEntityFound set.
                        ctx.R0 = Loads.Word(ctx.R4 + 112u, 2013296640u);
                        ctx.R0 = ctx.R0 + 164u;
                        ctx.R0 = Memory.Read8(ctx.R0, 3507278092u);
                        uint subResult2 = (ctx.R0 - ctx.R6);
                        ctx.N = ((int)subResult2 < 0);
                        ctx.Z = (subResult2 == 0u);
                        ctx.C = ctx.R0 >= ctx.R6;
                        ctx.V = (int)(((ctx.R0 ^ ctx.R6) & (ctx.R0 ^ subResult2)) & 0x80000000u) != 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            otherEntityFound = true;
                            break;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The index advances, and the loop ends when it is greater than 15 in a signed
                    // compare (Z clear and N equal to V). 15 - 15 sets Z and continues, while 16 -
                    // 15 leaves, so slots 0 to 15 are visited.
                    ctx.R5 = ctx.R5 + 1u;
                    uint subResult3 = (ctx.R5 - 15u);
                    ctx.N = ((int)subResult3 < 0);
                    ctx.Z = (subResult3 == 0u);
                    ctx.V = (int)(((ctx.R5 ^ 15u) & (ctx.R5 ^ subResult3)) & 0x80000000u) != 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Reached only when all 16 slots were either invalid or matched R6.
                if (!otherEntityFound) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Comparing zero with zero always sets Z, so the else branch below is the one
                    // taken.
                    ctx.R0 = 0u;
                    uint subResult4 = (ctx.R0 - 0u);
                    ctx.N = ((int)subResult4 < 0);
                    ctx.Z = (subResult4 == 0u);
                    ctx.C = ctx.R0 >= 0u;
                    ctx.V = (int)(((ctx.R0 ^ 0u) & (ctx.R0 ^ subResult4)) & 0x80000000u) != 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Calls SetTempCutsceneFlag with 3. It then writes byte 1 at offset 2 of
                        // the block pointed to by the word at 33797144, the same pointer the scan
                        // used.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = ((int)3u < 0);
                        ctx.Z = (3u == 0u);
                        ctx.R0 = 3u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134770593u;
                        Funcs.SetTempCutsceneFlag(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770592u)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                        ctx.R0 = 33797144u;
                        ctx.R1 = Loads.Word(ctx.R0, 1887989896u);
                        ctx.N = ((int)1u < 0);
                        ctx.Z = (1u == 0u);
                        ctx.R0 = 1u;
                        Memory.Write8(ctx.R1 + 2u, (byte)ctx.R0);
                    }
                }
            } else {
                // R1's wrapped byte was above 1, so nothing is scanned or set.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4, R5 and R6 from the 16-byte block and then the return address from its
            // last word, so R13 ends at its entry value.
            uint popSp = ctx.R13;
            uint popAddr = popSp;
            ctx.R4 = Memory.Read32(popAddr, 1191200512u);
            ctx.R5 = Memory.Read32(popAddr + 4, 1191200512u);
            ctx.R6 = Memory.Read32(popAddr + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddr, 3);
            ctx.R13 = popSp + 12u;
            uint popSp2 = ctx.R13;
            uint popAddr2 = popSp2;
            ctx.R0 = Memory.Read32(popAddr2, 0);
            ctx.R13 = popSp2 + 4u;
            uint popTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(popTarget, (popTarget & 1u) != 0);
            savedLR &= ~1u;
            if ((popTarget & ~1u) == savedLR) {
                return;
            }
            // The same return dispatch as in the other two methods, checked against this method's
            // own span.
            if ((popTarget & ~1u) >= 134770518 && (popTarget & ~1u) < 134770616) {
                throw Recomp.JumpError("HandleMeaniesBossFaint", 134770604u, popTarget);
            }
            Recomp.IndirectJump(ctx, popTarget);
        }
    }
}
