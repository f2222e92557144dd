/*
 * Picks a target index for an entity's regular attack by testing neighbouring tiles. It writes the
 * chosen index through the pointer passed in R1 and returns 1 in R0, or returns 0 without writing
 * when nothing qualifies. The entity pointer arrives in R0 and a byte argument in R2; inputs and
 * working values sit in an 80-byte frame below the saved R4–R10 and return address. Each tested
 * index offsets the entity's coordinates through a table, and the tile's occupant must pass
 * GetEntityType, CanAttackInDirection, GetTreatmentBetweenMonsters and an optional extra check.
 * Depending on IqSkillIsEnabled results, the first qualifying index is taken at once, or every
 * qualifying index is weighted with WeightMove and one tied for the highest weight is drawn with
 * DungeonRandInt.
 */
namespace RecompiledFuncs;

using System;
using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        public static void TargetRegularAttack(RecompContext ctx) {
            // Entry return address with the Thumb bit cleared; the epilogue compares the popped
            // target against it to tell a plain return from a jump elsewhere.
            var t_return_addr = ctx.R14 & ~1u;
            // Each block charges its fetch cost to Scheduler.Cycles, and pending events run once
            // the count reaches NextEvent; the loop back-edges repeat this check.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 4, 6, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Saves R4–R7 and the return address as a five-word block; the paired SequentialSaving
            // call adjusts the charge for that multi-word store.
            var R13_8 = ctx.R13;
            ctx.R13 = ctx.R13 - 20;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 5);
            ctx.R13 = R13_8 - 20;
            // R8–R10 can't be stored directly, so they are copied into R5–R7 and pushed as a
            // second block; the epilogue restores them the same way.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var R13_9 = ctx.R13;
            ctx.R13 = ctx.R13 - 12;
            Memory.Write32(ctx.R13 + 0, ctx.R5);
            Memory.Write32(ctx.R13 + 4, ctx.R6);
            Memory.Write32(ctx.R13 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 3);
            ctx.R13 = R13_9 - 12;
            // Reserves 80 bytes. Words 0–7 hold candidate indices, sp+32..sp+63 their weights in
            // matching slots, sp+64 the output pointer from R1, sp+68 the byte argument, sp+72 the
            // weighting flag, and sp+76 the third IqSkillIsEnabled result.
            ctx.R13 = ctx.R13 - 80;
            // R7 keeps the entity pointer for the whole method; every call below gets it back in
            // R0.
            ctx.R7 = ctx.R0;
            Memory.Write32(ctx.R13 + 64, ctx.R1);
            // Shifting left then right by 24 on the unsigned register keeps only the low byte,
            // e.g. 0x1234 becomes 0x34, which is then kept at sp+68.
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = ctx.R2 >> 24;
            Memory.Write32(ctx.R13 + 68, ctx.R2);
            // Reads the pointer at entity+112. The byte at +70 becomes the starting index in R6,
            // and the byte at +232 picks the loop count below.
            ctx.R0 = Loads.Word(ctx.R7 + 112u, 0x46884688);
            ctx.R1 = 0;
            // R8 counts qualifying candidates and starts at zero.
            ctx.R8 = ctx.R1;
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 70;
            ctx.R6 = Memory.Read8(ctx.R1, 0x78007800);
            ctx.R0 = ctx.R0 + 232;
            ctx.R0 = Memory.Read8(ctx.R0, 0x469A469A);
            // R10 is the number of indices to try: 8, or only 1 when the byte at +232 equals 1.
            ctx.R3 = 8;
            ctx.R10 = ctx.R3;
            {
                var t = ctx.R0 - 1;
                ctx.Z = t == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_13B1_34;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.R10 = ctx.R0;
        L_13B1_34:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R4 = 0;
            {
                // Adding 0 is a register move that also updates flags; C and V always come out
                // false here.
                var a = ctx.R7;
                var b = 0u;
                var result = a + b;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            {
                var a = 9u;
                ctx.N = (int)a < 0;
                ctx.Z = a == 0;
                ctx.R1 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address the callee expects. After the call, if unwinding is in
            // progress and execution can't resume at this point, the method returns at once.
            ctx.R14 = 134727825u;
            Funcs.IqSkillIsEnabled(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134727824u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the boolean result matters. Shifting it into the top byte makes
            // Z test that byte alone, e.g. 0x100 becomes 0 and counts as false.
            ctx.R0 = ctx.R0 << 24;
            {
                var a = ctx.R0;
                ctx.Z = a == 0;
            }
            // R4 becomes 1 if the check with 9 passes. Otherwise the check with 10 is tried, so
            // the flag stored at sp+72 is the OR of both results.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_13C5_16;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                var a = ctx.R7;
                var b = 0u;
                var result = a + b;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            {
                var a = 10u;
                ctx.N = (int)a < 0;
                ctx.Z = a == 0;
                ctx.R1 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134727839u;
            Funcs.IqSkillIsEnabled(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134727838u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                var a = ctx.R0;
                ctx.Z = a == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_13C7_40;
            }
        L_13C5_16:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = 1;
        L_13C7_40:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // The flag at sp+72 decides the mode: 0 means take the first qualifying index, nonzero
            // means collect all candidates and choose by weight.
            Memory.Write32(ctx.R13 + 72, ctx.R4);
            {
                var a = ctx.R7;
                var b = 0u;
                var result = a + b;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            {
                var a = 8u;
                ctx.N = (int)a < 0;
                ctx.Z = a == 0;
                ctx.R1 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134727857u;
            Funcs.IqSkillIsEnabled(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134727856u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            // The third check's low byte is stored at sp+76. When it is nonzero, occupants whose
            // own byte at +176 equals 1 are rejected.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            Memory.Write32(ctx.R13 + 76, ctx.R0);
            ctx.R1 = 0;
            // R9 is the iteration counter; the loop runs while R9 < R10 as signed values.
            ctx.R9 = ctx.R1;
            {
                var a = ctx.R9;
                var b = ctx.R10;
                var result = a - b;
                ctx.N = (int)result < 0;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_143C_45;
            }
        // Loop body. R6 is masked to 0–7 at each pass and incremented at the end, so a start of 6
        // with 8 tries visits 6, 7, 0, 1 … 5.
        L_13D4_30:
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 1, 4, 1, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 7;
            ctx.R6 = ctx.R6 & ctx.R0;
            ctx.R3 = 4;
            // The neighbouring tile is computed from signed halfwords: entity x at +4 and y at +6,
            // each plus an offset from the 4-byte table entry at 0x80F4448 + R6*4. For example, R6
            // = 3 reads entry 0x80F4454, x offset at +0 and y offset at +2.
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 0xB200B2);
            ctx.R1 = 0x80F4448;
            ctx.R2 = ctx.R6 << 2;
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R3 = 0;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0x23062306);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R3 = 6;
            ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 0x5ED25ED2);
            ctx.R3 = 2;
            ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0xF7CCF7CC);
            {
                var a = ctx.R1;
                var b = ctx.R2;
                var result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134727905u;
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134727904u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The word at tile+16 is the occupant pointer; an empty tile (zero) skips to the next
            // index.
            ctx.R5 = Loads.Word(ctx.R0 + 16u, 0xD030D030);
            {
                var a = ctx.R5;
                ctx.Z = a == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_142C_22;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                var a = ctx.R5;
                var b = 0u;
                var result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134727917u;
            Funcs.GetEntityType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134727916u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var t = ctx.R0 - 1;
                ctx.Z = t == 0;
            }
            // The occupant is only considered when GetEntityType returns exactly 1.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_142C_22;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R7;
            {
                var a = ctx.R6;
                var b = 0u;
                var result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134727929u;
            // Called with the entity and the current index; a zero low byte rejects this index.
            Funcs.CanAttackInDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134727928u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                var a = ctx.R0;
                ctx.Z = a == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_142C_22;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
            ctx.R0 = ctx.R7;
            {
                var a = ctx.R5;
                var b = 0u;
                var result = a + b;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R1 = result;
            }
            {
                var a = 0u;
                ctx.N = (int)a < 0;
                ctx.Z = a == 0;
                ctx.R2 = a;
            }
            // GetTreatmentBetweenMonsters gets the entity, the occupant, 0 and the stored byte
            // argument. Its low byte must equal 1 for the occupant to qualify.
            ctx.R3 = Loads.Word(ctx.R13 + 68u, 0xFE47FE47);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134727947u;
            Funcs.GetTreatmentBetweenMonsters(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134727946u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            {
                var t = ctx.R0 - 1;
                ctx.Z = t == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_142C_22;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The extra check runs only when the value at sp+76 is nonzero: the occupant is then
            // rejected if the byte at +176 of its own +112 block equals 1.
            ctx.R0 = Loads.Word(ctx.R13 + 76u, 0xD004D004);
            {
                var a = ctx.R0;
                ctx.Z = a == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_1430_84;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R5 + 112u, 0x78007800);
            ctx.R0 = ctx.R0 + 176;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD012D012);
            {
                var t = ctx.R0 - 1;
                ctx.Z = t == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_142C_22;
            }
        // Records a candidate. The index goes into slot R8 of the first array; R4 = R8*4 is kept
        // across WeightMove so the weight lands in the matching slot at sp+32.
        L_1430_84:
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
            ctx.R1 = ctx.R8;
            ctx.R4 = ctx.R1 << 2;
            ctx.R3 = ctx.R13;
            ctx.R0 = ctx.R3 + ctx.R4;
            Memory.Write32(ctx.R0, ctx.R6);
            ctx.R0 = ctx.R7;
            ctx.R1 = 0;
            {
                var a = ctx.R5;
                var b = 0u;
                var result = a + b;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R2 = result;
            }
            {
                var a = 0u;
                ctx.N = (int)a < 0;
                ctx.Z = a == 0;
                ctx.R3 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134727993u;
            // Weight comes from WeightMove called with the entity, 0, the occupant and 0.
            Funcs.WeightMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134727992u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
            ctx.R1 = ctx.R13 + 32;
            ctx.R1 = ctx.R1 + ctx.R4;
            Memory.Write32(ctx.R1, ctx.R0);
            // With the flag at sp+72 clear, the first qualifying index is written out immediately
            // and the method returns 1. Otherwise the count R8 grows and scanning continues.
            ctx.R0 = Loads.Word(ctx.R13 + 72u, 0xD00DD00D);
            {
                var a = ctx.R0;
                var b = 0u;
                var result = a - b;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_1447_72;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R1 = 1;
            ctx.R8 = ctx.R8 + ctx.R1;
        // Advances both the counter and the index; the index is masked again at the top of the
        // loop.
        L_142C_22:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R3 = 1;
            ctx.R9 = ctx.R9 + ctx.R3;
            ctx.R6 = ctx.R6 + 1;
            {
                var a = ctx.R9;
                var b = ctx.R10;
                var result = a - b;
                ctx.N = (int)result < 0;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_13D4_30;
            }
        // After the scan, a candidate count of zero returns 0 and leaves the output untouched.
        L_143C_45:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            {
                var a = ctx.R0;
                var b = 0u;
                var result = a - b;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_1466_159;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var result = 0u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_14A8_71;
        // Immediate mode: writes the current index R6 through the pointer saved at sp+64.
        L_1447_72:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R13 + 64u, 0xE03FE03F);
            Memory.Write32(ctx.R1, ctx.R6);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_14A4_88;
        // First pass over the R8 weights: R3 becomes the largest weight by signed compare. It
        // starts at 0, so if every weight is negative the maximum stays 0.
        L_1466_159:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R4 = 0;
            ctx.R3 = 0;
            ctx.R0 = ctx.R8;
            {
                var a = ctx.R0;
                var b = 0u;
                var result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_148E_83;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R1 = ctx.R13 + 32;
            ctx.R2 = ctx.R8;
        L_149A_110:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = Loads.Word(ctx.R1, 0xDA00DA00);
            {
                var a = ctx.R3;
                var b = ctx.R0;
                var result = a - b;
                ctx.N = (int)result < 0;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_147C_125;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R3 = ctx.R0;
        // R1 steps through weight slots 4 bytes apart, and R2 counts down the remaining entries.
        L_147C_125:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R1 + 4;
            ctx.R2 = ctx.R2 - 1;
            {
                var t = ctx.R2;
                ctx.Z = t == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_149A_110;
            }
        // Second pass: each weight not equal to the maximum is overwritten with 0, so only
        // tied-best candidates can be drawn. For example, weights 3, 5, 5 become 0, 5, 5.
        L_148E_83:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R8;
            {
                var a = ctx.R1;
                var b = 0u;
                var result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_14B6_149;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = 0;
            ctx.R1 = ctx.R13 + 32;
            ctx.R2 = ctx.R8;
        L_14B4_137:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = Loads.Word(ctx.R1, 0xD000D000);
            {
                var a = ctx.R3;
                var b = ctx.R0;
                var result = a - b;
                ctx.Z = result == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_14B0_131;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write32(ctx.R1, ctx.R5);
        L_14B0_131:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R1 + 4;
            ctx.R2 = ctx.R2 - 1;
            {
                var t = ctx.R2;
                ctx.Z = t == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_14B4_137;
            }
        // Third pass: R4 becomes the sum of the remaining weights (10 in the example). The sum is
        // 0 when the maximum is 0.
        L_14B6_149:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = ctx.R8;
            {
                var a = ctx.R3;
                var b = 0u;
                var result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_14E4_169;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R1 = ctx.R13 + 32;
            ctx.R2 = ctx.R8;
        L_14E2_167:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Post-incremented load: reads the weight at R1, then moves R1 to the next slot.
                var t = ctx.R1;
                ctx.R0 = Memory.Read32(t, 0x3A013A01);
                ctx.R1 = t + 4;
            }
            ctx.R4 = ctx.R4 + ctx.R0;
            ctx.R2 = ctx.R2 - 1;
            {
                var t = ctx.R2;
                ctx.Z = t == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_14E2_167;
            }
        L_14E4_169:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                var a = ctx.R4;
                var b = 0u;
                var result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134728123u;
            // The total is passed to DungeonRandInt, and the returned value is used as the roll in
            // R1 for the scan below.
            Funcs.DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134728122u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R2 = 0;
            {
                var a = ctx.R2;
                var b = ctx.R8;
                var result = a - b;
                ctx.N = (int)result < 0;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            // Weighted pick: weights are subtracted from the roll in slot order until it goes
            // negative, and R2 is then the chosen slot. With weights 0, 5, 5 and roll 7: 7−0 = 7,
            // 7−5 = 2, 2−5 = −3, so slot 2 is picked.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_1520_255;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 32u, 0x29002900);
            ctx.R1 = ctx.R1 - ctx.R0;
            {
                var a = ctx.R1;
                var b = 0u;
                var result = a - b;
                ctx.N = (int)result < 0;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_1520_255;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R3 = ctx.R13 + 32;
        L_150A_218:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R3 = ctx.R3 + 4;
            ctx.R2 = ctx.R2 + 1;
            {
                var a = ctx.R2;
                var b = ctx.R8;
                var result = a - b;
                ctx.N = (int)result < 0;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            // The scan also stops when R2 reaches R8, leaving R2 equal to the count.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_1520_255;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R3, 0x29002900);
            ctx.R1 = ctx.R1 - ctx.R0;
            {
                var a = ctx.R1;
                var b = 0u;
                var result = a - b;
                ctx.N = (int)result < 0;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_150A_218;
            }
        // Loads the index stored in slot R2 of the first array and writes it through the pointer
        // saved at sp+64. The carry gets the last bit shifted out, bit 30 of R2.
        L_1520_255:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 0, 2, 1);
            ctx.R0 = ctx.R2 << 2;
            ctx.C = (ctx.R2 & 0x40000000) != 0;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R0 = Loads.Word(ctx.R0, 0x60086008);
            ctx.R1 = Loads.Word(ctx.R13 + 64u, 0x20012001);
            Memory.Write32(ctx.R1, ctx.R0);
        // Both successful paths return 1 in R0.
        L_14A4_88:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                var result = 1u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
        // Epilogue: releases the 80-byte frame, pops the high-register block through R3–R5 into
        // R8–R10, then restores R4–R7.
        L_14A8_71:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 80;
            var R13_17 = ctx.R13;
            ctx.R3 = Memory.Read32(R13_17 + 0, 0x46A146A1);
            ctx.R4 = Memory.Read32(R13_17 + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(R13_17 + 8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 3);
            ctx.R13 = R13_17 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var R13_18 = ctx.R13;
            ctx.R4 = Memory.Read32(R13_18 + 0, 0x47084708);
            ctx.R5 = Memory.Read32(R13_18 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(R13_18 + 8, 0x47084708);
            ctx.R7 = Memory.Read32(R13_18 + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 4);
            ctx.R13 = R13_18 + 16;
            var R13_19 = ctx.R13;
            // The saved return address is popped into R1 and treated as a jump target.
            ctx.R1 = Memory.Read32(R13_19 + 0, 0xB5F0B5F0);
            ctx.R13 = R13_19 + 4;
            var t24 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(t24, (t24 & 1) != 0);
            // A target other than the entry return address is dispatched through IndirectJump. A
            // target inside the range holding this method's own call-site return addresses raises
            // JumpError instead.
            if ((t24 & ~1u) != t_return_addr) {
                if ((t24 & ~1u) >= 0x807C856 && (t24 & ~1u) < 0x807C9F8) {
                    throw Recomp.JumpError("TargetRegularAttack", 0x807C9F6, t24);
                }
                Recomp.IndirectJump(ctx, t24);
            }
            return;
        }
    }
}
