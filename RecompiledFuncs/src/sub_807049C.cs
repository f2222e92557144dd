/*
 * Emulates a guest Thumb routine that returns 1 or 0 in R0, given a structure pointer in R0 and a
 * pointer to two signed halfwords in R1. sub_807049C supplies the prologue and epilogue: it
 * charges cycles, pushes R4–R7 and R14 onto the emulated stack, runs sub_807049C_Body, turns its
 * true/false into R0 = 1/0, restores the registers and branches to the popped return address. The
 * body bounds-checks the two halfwords and looks up a tile through GetTile. Then, as far as each
 * test lets it get, it consults GetEntityType, IsCurrentFixedRoomBossFight, HasHeldItem,
 * GetCrossableTerrain and IqSkillIsEnabled in that order. State passes only through ctx registers
 * and flags, emulated memory and Scheduler.Cycles, and any callee may start an unwind that
 * abandons the rest.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_807049C(RecompContext ctx) {
            // Bit 0 of R14 is cleared so the final comparison with the popped target ignores the
            // Thumb bit on either side.
            uint returnAddress = ctx.R14 & ~1U;
            // Charges the prologue's cost and runs any scheduler events that have come due before
            // the pushes below.
            Scheduler.Cycles += 3U + CPUTiming.ROMFetch(1U, 1U, 5U, 0U, 3U);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Pushes R4–R7 and R14 as one 20-byte block, lowest register at the lowest address,
            // which is the layout the pops at the end read back; the body keeps its own values in
            // R4–R7, registers the ARM calling convention expects callees to preserve.
            uint sp0 = ctx.R13;
            uint sp = sp0 - 20U;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4U, ctx.R5);
            Memory.Write32(sp + 8U, ctx.R6);
            Memory.Write32(sp + 12U, ctx.R7);
            Memory.Write32(sp + 16U, ctx.R14);
            // Credits back cycles for the five consecutive stores, the amount coming from
            // SequentialSaving for this stack address.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            // R13 is lowered only after all five stores and stays 20 below its entry value until
            // the pops restore it.
            ctx.R13 = sp0 - 20U;

            // null means a callee started an unwind that could not resume inside the body; the
            // method then returns at once, skipping the R0 write and the register restore below.
            bool? returnsOne = sub_807049C_Body(ctx);
            if (returnsOne == null) {
                return;
            }

            // Sets R0 and the N and Z flags from the verdict; the false path is charged more and
            // may also run due scheduler events.
            if (returnsOne.Value) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 0U, 0U, 0U, 0U);
                {
                    uint value = 1U;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0;
                    ctx.R0 = value;
                }
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    uint value = 0U;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0;
                    ctx.R0 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            }

            // Epilogue: pops R4–R7 from the prologue's block, then pops the saved R14 into R1, so
            // R13 ends 16 + 4 = 20 above where the body left it, back at its entry value.
            Scheduler.Cycles += 2U + CPUTiming.ROMFetch(0U, 0U, 1U, 1U, 1U);
            {
                uint sp1 = ctx.R13;
                uint address = sp1;
                ctx.R4 = Memory.Read32(address, 1191724808U);
                ctx.R5 = Memory.Read32(address + 4U, 1191724808U);
                ctx.R6 = Memory.Read32(address + 8U, 1191724808U);
                ctx.R7 = Memory.Read32(address + 12U, 1191724808U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 4);
                ctx.R13 = sp1 + 16U;
            }
            {
                uint sp1 = ctx.R13;
                uint address = sp1;
                ctx.R1 = Memory.Read32(address, 0U);
                ctx.R13 = sp1 + 4U;
            }
            {
                // When the popped target, bit 0 ignored, equals the entry return address, control
                // simply returns to the C# caller. A target inside the span that holds the body's
                // resume addresses throws JumpError; any other target goes to IndirectJump, which
                // continues execution there.
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
                if ((target & ~(1U << 0)) == returnAddress) {
                    return;
                }
                if ((target & ~(1U << 0)) >= 134677662U && (target & ~(1U << 0)) < 134677858U) throw Recomp.JumpError("sub_807049C", 134677856U, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Returns true or false for the wrapper to turn into R0 = 1 or 0, or null when an unwind
        /// from a callee could not resume here. The first argument is kept in R6, the second in R4,
        /// and R7 holds the word at R6 + 112, all in registers that survive the calls below.
        /// </summary>
        private static bool? sub_807049C_Body(RecompContext ctx) {
            ctx.R6 = ctx.R0;
            {
                // Copies R1 into R4 with an add of zero, updating C and V as the guest instruction
                // does; both end as 0 because adding zero cannot carry or overflow.
                uint lhs = ctx.R1;
                uint rhs = 0U;
                uint result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R4 = result;
            }
            ctx.R7 = Loads.Word(ctx.R6 + 112U, 1583373920U);
            ctx.R1 = 0U;
            // The signed halfwords at R4 and R4 + 2 become GetTile's two arguments; its result
            // pointer is kept in R5.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825U);
            {
                uint value = 2U;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4165924942U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            // R14 is set one above the address passed to TryResumeAt, and after the call an unwind
            // in progress either resumes here or makes the body return null; every later call
            // follows the same pattern.
            ctx.R14 = 134677681U;
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134677680U)) {
                return null;
            }
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(3U, 0U, 1U, 0U, 1U);
            ctx.R5 = ctx.R0;
            ctx.R1 = 0U;
            // Reloads the halfword at R4 because the call may have overwritten R0–R3.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3679443791U);
            {
                // Comparing with 0 leaves V false, so N != V reduces to "negative": a stored -1
                // sign-extends to 0xFFFFFFFF, sets N and returns true.
                uint lhs = ctx.R0;
                uint rhs = 0U;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                return true;
            }
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(2U, 0U, 1U, 0U, 1U);
            ctx.R2 = 2U;
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 3679181643U);
            {
                uint lhs = ctx.R1;
                uint rhs = 0U;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                return true;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
            {
                // Signed greater-than test, !Z && N == V: a value of 56 gives 56 - 55 = 1 with Z =
                // 0, N = 0, V = 0 and returns true, while 55 gives Z = 1 and continues. With the
                // neighbouring checks, only 0..55 at +0 and 0..31 at +2 reach the tile tests.
                uint lhs = ctx.R0;
                uint rhs = 55U;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                return true;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
            {
                uint lhs = ctx.R1;
                uint rhs = 31U;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                return true;
            }
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(3U, 0U, 1U, 0U, 1U);
            // Bit 4 (mask 16) of the tile's first halfword makes the result true regardless of
            // every later test.
            ctx.R1 = Loads.Halfword(ctx.R5, 1074282504U);
            ctx.R0 = 16U;
            ctx.R0 &= ctx.R1;
            {
                uint lhs = ctx.R0;
                uint rhs = 0U;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (ctx.Z == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                return true;
            }
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(1U, 0U, 1U, 0U, 1U);
            // A zero word at tile + 16 skips the type check; otherwise that word is
            // GetEntityType's argument and any result other than 1 returns true.
            ctx.R0 = Loads.Word(ctx.R5 + 16U, 3489910787U);
            {
                uint lhs = ctx.R0;
                uint rhs = 0U;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                ctx.R14 = 134677727U;
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134677726U)) {
                    return null;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 1U;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                    return true;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            ctx.R14 = 134677735U;
            Funcs.IsCurrentFixedRoomBossFight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134677734U)) {
                return null;
            }
            // Shifting left 24 keeps only the low byte of the call's result, so 0x100 counts as
            // false; a nonzero byte skips the next two tests.
            Scheduler.Cycles += CPUTiming.ROMFetch(3U, 0U, 0U, 0U, 0U);
            ctx.R0 = ctx.R0 << 24;
            {
                uint lhs = ctx.R0;
                uint rhs = 0U;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (ctx.Z == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            }
            else {
                Scheduler.Cycles += 1U + CPUTiming.ROMFetch(3U, 0U, 1U, 0U, 1U);
                // Without that skip, a byte at R7 + 228 equal to 3 returns false, and so does a
                // nonzero low byte from HasHeldItem called with R0 = R6 and R1 = 9.
                ctx.R0 = ctx.R7;
                ctx.R0 += 228U;
                ctx.R0 = Memory.Read8(ctx.R0, 3492663341U);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 3U;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4U, 0U, 0U, 0U, 0U);
                {
                    uint lhs = ctx.R6;
                    uint rhs = 0U;
                    uint result = lhs + rhs;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                }
                {
                    uint value = 9U;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0;
                    ctx.R1 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                ctx.R14 = 134677759U;
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134677758U)) {
                    return null;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3U, 0U, 0U, 0U, 0U);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0U;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                    return false;
                }
            }
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(1U, 0U, 2U, 0U, 1U);
            {
                uint value = 2U;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R1 = value;
            }
            // GetCrossableTerrain receives the signed halfword at R7 + 2.
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 4279172878U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            ctx.R14 = 134677773U;
            Funcs.GetCrossableTerrain(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134677772U)) {
                return null;
            }
            Scheduler.Cycles += 1U + CPUTiming.ROMFetch(7U, 0U, 1U, 0U, 1U);
            // The shift pair zero-extends the result's low byte into R4, so 0x1FF becomes 0xFF.
            ctx.R0 = ctx.R0 << 24;
            ctx.R4 = ctx.R0 >> 24;
            // R5 is reloaded from the tile's first halfword and reduced to its low two bits, 0..3;
            // the tile pointer is not used after this.
            ctx.R0 = Loads.Halfword(ctx.R5, 1074085893U);
            ctx.R5 = 3U;
            ctx.R5 &= ctx.R0;
            {
                uint lhs = ctx.R6;
                uint rhs = 0U;
                uint result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            {
                uint value = 12U;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R1 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            ctx.R14 = 134677791U;
            // IqSkillIsEnabled with R1 = 12, then with R1 = 13, can override R4 with 2 and 3; the
            // second call runs last, so when both report a nonzero low byte R4 ends as 3.
            Funcs.IqSkillIsEnabled(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134677790U)) {
                return null;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3U, 0U, 0U, 0U, 0U);
            ctx.R0 = ctx.R0 << 24;
            {
                uint result = ctx.R0;
                ctx.Z = result == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 0U, 0U, 0U, 0U);
                ctx.R4 = 2U;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4U, 0U, 0U, 0U, 0U);
            {
                uint lhs = ctx.R6;
                uint rhs = 0U;
                uint result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            {
                uint value = 13U;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R1 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            ctx.R14 = 134677807U;
            Funcs.IqSkillIsEnabled(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134677806U)) {
                return null;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3U, 0U, 0U, 0U, 0U);
            ctx.R0 = ctx.R0 << 24;
            {
                uint result = ctx.R0;
                ctx.Z = result == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 0U, 0U, 0U, 0U);
                ctx.R4 = 3U;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
            {
                // Final decision from R4 and R5: R4 = 1 gives false when R5 is 1 or 2, else true;
                // R4 = 2 gives true only when R5 is 0; R4 of 3 or more gives false; R4 = 0 gives
                // false only when R5 is 1. Example: R4 = 1, R5 = 3 passes the R5 == 2 test,
                // reaches the final check and returns true.
                uint result = ctx.R4 - 1U;
                ctx.Z = result == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                Scheduler.Cycles += CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
                {
                    uint lhs = ctx.R5;
                    uint rhs = 2U;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                    return false;
                }
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
                {
                    // Signed greater-than-1 test on R4; as R4 is a zero-extended byte, the signed
                    // result matches an unsigned one.
                    uint lhs = ctx.R4;
                    uint rhs = 1U;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
                    {
                        // For R4 above 1, anything but 2 returns false, and 2 returns true only
                        // when R5 is 0.
                        uint lhs = ctx.R4;
                        uint rhs = 2U;
                        uint result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.Z == false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1U, 0U, 0U, 0U, 0U);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                        return false;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
                    {
                        uint lhs = ctx.R5;
                        uint rhs = 0U;
                        uint result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.Z == false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                        return false;
                    }
                    return true;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
                {
                    // Remaining R4 values below 2 other than 1: nonzero returns false, zero falls
                    // through to the R5 test.
                    uint lhs = ctx.R4;
                    uint rhs = 0U;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1U, 0U, 0U, 0U, 0U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2U, 0U, 0U, 0U, 0U);
            {
                // Shared tail for R4 = 0, and for R4 = 1 with R5 not 2: the result is true unless
                // R5 is exactly 1.
                uint lhs = ctx.R5;
                uint rhs = 1U;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (ctx.Z == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1U, 1U, 0U, 0U, 0U);
                return true;
            }
            return false;
        }
    }
}
