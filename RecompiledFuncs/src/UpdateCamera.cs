/*
 * Updates a state block that sits 0x181e8 bytes past the pointer stored at 0x203b418, stepping
 * through the routine on the shared RecompContext registers and flags, the Memory bus and the
 * Scheduler cycle counter. It saves callee registers on the emulated stack and keeps current and
 * previous copies of a halfword pair taken from the entity at block+0x10, plus a derived pair. It
 * then refreshes several byte flags from entity data and calls follow-up routines such as
 * sub_8041888, UpdateTrapsVisibility or UpdateMinimap only when a flag changes. When the stored
 * pair differs from its previous copy, it walks a 20-entry pointer table and calls DrawMinimapTile
 * for each valid entry. Every path ends with sub_80400D4 and sub_803F7BC, restores the saved
 * registers and returns through the popped link value, with an unwinding check after each callee.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    /// <summary>
    /// Original implementation.
    /// </summary>
    public static partial class Original
    {
        /// <summary>
        /// The caller passes a byte argument in R0, of which only the low 8 bits are kept, and its
        /// return address in R14. R4–R9 and R13 are restored before leaving, while R0–R3, R14 and
        /// the flags are left changed.
        /// </summary>
        public static void UpdateCamera(RecompContext ctx)
        {
            // lhs, rhs and res hold the operands and result of each compare so that N, Z, C and V
            // can be derived from them; they carry nothing from one compare to the next.
            uint lhs;
            uint rhs;
            uint res;
            uint sp;
            uint frame;
            uint target;
            // Bit 0 is cleared so the value popped at the end can be matched regardless of its low
            // bit; a match means a plain return, and anything else goes through the jump checks at
            // the end.
            uint returnAddress = ctx.R14 & 0xfffffffeu;
            // Charges the entry cost and lets any due scheduled event run before any register or
            // memory state is touched.
            Scheduler.Cycles += 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 4, 4, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and the link value as five words at descending addresses, with R4 at
            // sp-0x14 and R14 at sp-4; the epilogue pops them in this same order and takes the
            // link value last.
            sp = ctx.R13;
            frame = sp - 0x14u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 0x4u, ctx.R5);
            Memory.Write32(frame + 0x8u, ctx.R6);
            Memory.Write32(frame + 0xcu, ctx.R7);
            Memory.Write32(frame + 0x10u, ctx.R14);
            // The cost from SequentialSaving is subtracted, not added, and the same adjustment
            // follows every multi-word store or load in this method.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = sp - 0x14u;
            // R8 and R9 are moved into the already-saved R6 and R7 and pushed as a second two-word
            // block; the epilogue reverses this through R3 and R4. R9 must be saved here because
            // it is overwritten with the argument byte right after.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            sp = ctx.R13;
            frame = sp - 0x8u;
            Memory.Write32(frame, ctx.R6);
            Memory.Write32(frame + 0x4u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = sp - 0x8u;
            // Shifting left then right by 24 keeps only the low byte, so 0x1234 becomes 0x34. R9
            // carries this byte across all callee calls and is tested near the end to decide
            // whether the movement checks run.
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            ctx.R9 = ctx.R0;
            // R4 gets the pointer stored at 0x203b418 and R5 points 0x181e8 bytes into that block.
            // R5 is the base for every R5+offset access below until the minimap loop reuses R5 as
            // a counter.
            ctx.R0 = 0x203b418u;
            ctx.R4 = Loads.Word(ctx.R0, 405084197u);
            ctx.R0 = 0x181e8u;
            ctx.R5 = ctx.R4 + ctx.R0;
            // R6 is the word at R5+0x10 and is passed as R0 to EntityIsValid, HasHeldItem and
            // CanSeeInvisibleMonsters, and read at +4, +6, +0xc, +0x10 and +0x70. A zero value
            // skips every update and goes straight to the closing calls at finish.
            ctx.R6 = Loads.Word(ctx.R5 + 0x10u, 3506491648u);
            lhs = ctx.R6;
            rhs = 0x0u;
            res = lhs - rhs;
            // For a compare against zero V is always false, because lhs and res are equal, so only
            // Z decides the branch below; both branches differ only in cycle cost and the jump.
            ctx.N = (int)res < 0;
            ctx.Z = res == 0x0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto finish;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Adding zero copies R6 into R0 as the call argument; the flags set along with it are
            // recomputed before anything reads them.
            lhs = ctx.R6;
            rhs = 0x0u;
            res = lhs + rhs;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0x0u;
            ctx.C = res < lhs;
            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
            ctx.R0 = res;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set, and the check below resumes at
            // the same address with that bit clear. If unwinding is in progress and TryResumeAt
            // does not accept this address, the method returns at once, so none of the later steps
            // or the register restore run here.
            ctx.R14 = 0x803f5a5u;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f5a4u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts: after the shift, a return of 0x100 tests as
            // zero and skips to finish, while 0x01 continues.
            ctx.R0 <<= 24;
            lhs = ctx.R0;
            rhs = 0x0u;
            res = lhs - rhs;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0x0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto finish;
            }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(1, 0, 1, 9, 1);
            // R7 is the word at entity+0x70 and serves as the base for the byte reads at +0x7,
            // +0xf0, +0xf1, +0xf2 and +0xe8.
            ctx.R7 = Loads.Word(ctx.R6 + 0x70u, 1625841896u);
            // Order matters here. The word at R5+8 is moved to R5+0xc and the word at R5 to R5+4
            // before new values are written, so each pair keeps its current and prior values for
            // the comparisons near the end.
            ctx.R0 = Loads.Word(ctx.R5 + 0x8u, 1747478568u);
            Memory.Write32(ctx.R5 + 0xcu, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R5, 2293270704u);
            Memory.Write32(ctx.R5 + 0x4u, ctx.R0);
            // The halfwords at entity+4 and +6 become the low and high halves of the word at R5;
            // compareCameraPosition later compares this whole word with its old copy at R5+4.
            ctx.R0 = Loads.Halfword(ctx.R6 + 0x4u, 2297465072u);
            Memory.Write16(ctx.R5, (ushort)ctx.R0);
            ctx.R0 = Loads.Halfword(ctx.R6 + 0x6u, 1760585968u);
            Memory.Write16(ctx.R5 + 0x2u, (ushort)ctx.R0);
            // The signed word at entity+0xc is divided by 256, rounding toward zero: a negative
            // value gets 0xff added before the arithmetic shift. For example, -384 becomes -129,
            // and -129 >> 8 is -1, where a plain shift would give -2. For 0x1400 the result is
            // 0x14, and subtracting 0x78 stores 0xff9c as the halfword at R5+8.
            ctx.R0 = Loads.Word(ctx.R6 + 0xcu, 3657488896u);
            lhs = ctx.R0;
            rhs = 0x0u;
            res = lhs - rhs;
            ctx.N = (int)res < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            // With rhs zero, V is false, so N == V just means the loaded word is not negative and
            // needs no rounding adjustment.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 += 0xffu;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            ctx.R0 -= 0x78u;
            Memory.Write16(ctx.R5 + 0x8u, (ushort)ctx.R0);
            // The same rounding division is applied to the word at entity+0x10, which then has
            // 0x60 subtracted and is stored at R5+0xa. R5+8 and R5+0xa form the new derived pair,
            // and R5+0xc and R5+0xe hold its previous values.
            ctx.R0 = Loads.Word(ctx.R6 + 0x10u, 3657488896u);
            lhs = ctx.R0;
            rhs = 0x0u;
            res = lhs - rhs;
            ctx.N = (int)res < 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 += 0xffu;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            ctx.R0 -= 0x60u;
            Memory.Write16(ctx.R5 + 0xau, (ushort)ctx.R0);
            lhs = ctx.R6;
            rhs = 0x0u;
            res = lhs + rhs;
            ctx.C = res < lhs;
            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
            ctx.R0 = res;
            // HasHeldItem is called with R0 = entity and R1 = 0x11; the N and Z updates for the
            // constant are overwritten before use.
            res = 0x11u;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0x0u;
            ctx.R1 = res;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803f5e3u;
            Funcs.HasHeldItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f5e2u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.Z = ctx.R0 == 0x0u;
            // If the returned low byte is zero, or the byte at R7+7 is zero, two bytes are copied
            // from R7+0xf0 and R7+0xf1. Otherwise both target bytes are set to 1.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R7 + 0x7u, 3490762768u);
                ctx.Z = ctx.R0 == 0x0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 4, 3, 1, 1);
                    // These offsets are taken from R4, not R5: 0x1820d and 0x1820e equal 0x181e8 +
                    // 0x25 and 0x181e8 + 0x26, the same bytes the other branch writes through
                    // R5+0x25 and R5+0x26.
                    ctx.R1 = 0x1820du;
                    ctx.R0 = ctx.R4 + ctx.R1;
                    ctx.R1 = 0x1u;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R2 = 0x1820eu;
                    ctx.R0 = ctx.R4 + ctx.R2;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto storeThirdFlag;
                }
            }
            // Copies entity bytes +0xf0 and +0xf1 into R5+0x25 and R5+0x26; R1 is stepped by one
            // so the second store lands right after the first.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
            ctx.R0 = ctx.R7;
            ctx.R0 += 0xf0u;
            ctx.R0 = Memory.Read8(ctx.R0, 824520997u);
            ctx.R1 = ctx.R5;
            ctx.R1 += 0x25u;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = ctx.R7;
            ctx.R0 += 0xf1u;
            ctx.R0 = Memory.Read8(ctx.R0, 1879601160u);
            ctx.R1 += 0x1u;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            storeThirdFlag:;
            // Both branches meet here to copy R7+0xf2 into R5+0x29. R1 is then stepped back by 7
            // to R5+0x22, whose current byte is kept in R8 so that compareFirstFlag can detect a
            // change; R4 keeps that address.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 1, 4, 0, 3);
            ctx.R0 = ctx.R7;
            ctx.R0 += 0xf2u;
            ctx.R0 = Memory.Read8(ctx.R0, 824783145u);
            ctx.R1 = ctx.R5;
            ctx.R1 += 0x29u;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 -= 0x7u;
            ctx.R0 = Memory.Read8(ctx.R1, 472390696u);
            ctx.R8 = ctx.R0;
            ctx.R0 = ctx.R5;
            ctx.R0 += 0x2cu;
            // A nonzero byte at R5+0x2c takes the path that writes 0xffff to the word at
            // 0x202edfc. A zero byte derives the value 0xe or 0 from the byte at R7+0xe8 instead.
            ctx.R2 = Memory.Read8(ctx.R0, 704653824u);
            ctx.R4 = ctx.R1;
            ctx.Z = ctx.R2 == 0x0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // On both paths R7 ends up as its old value plus 0xe8, set here or by the add
                // after the 0xffff store. The byte read just before storeSecondFlag depends on
                // this.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R7;
                ctx.R0 += 0xe8u;
                ctx.R1 = Memory.Read8(ctx.R0, 687941889u);
                ctx.R7 = ctx.R0;
                // If the byte at R7+0xe8 equals 1, that 1 is stored at R5+0x22 and the wanted
                // value is 0xe. Otherwise R2, known to be zero from the test above, is stored and
                // the wanted value is 0.
                res = ctx.R1 - 0x1u;
                ctx.Z = res == 0x0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    Memory.Write8(ctx.R4, (byte)ctx.R1);
                    ctx.R1 = 0xeu;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto setLayerFlags;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                Memory.Write8(ctx.R4, (byte)ctx.R2);
                ctx.R1 = 0x0u;
                setLayerFlags:;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // The word at 0x202edfc is rewritten, and SetBGOBJEnableFlags is called with the
                // same value, only when the wanted value differs from the stored one. An equal
                // value skips both the store and the call.
                ctx.R2 = 0x202edfcu;
                ctx.R0 = Loads.Word(ctx.R2, 3490369546u);
                res = ctx.R0 - ctx.R1;
                ctx.Z = res == 0x0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto compareFirstFlag;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                Memory.Write32(ctx.R2, ctx.R1);
                lhs = ctx.R1;
                rhs = 0x0u;
                res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0x0u;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803f66bu;
                Funcs.SetBGOBJEnableFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f66au)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto compareFirstFlag;
            }
            // This path writes 0xffff without comparing against the old word and makes no
            // SetBGOBJEnableFlags call.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 1);
            ctx.R1 = 0x202edfcu;
            ctx.R0 = 0xffffu;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R7 += 0xe8u;
            compareFirstFlag:;
            // Reloads R5+0x22 after the possible write and compares it with the copy in R8; only a
            // change calls sub_8041888 with R0 = 0.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R4 = Memory.Read8(ctx.R4, 3489845250u);
            lhs = ctx.R8;
            rhs = ctx.R4;
            res = lhs - rhs;
            ctx.Z = res == 0x0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                res = 0x0u;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0x0u;
                ctx.R0 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803f685u;
                Funcs.sub_8041888(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f684u)) { return; }
            }
            // R5+0x28 becomes 1 when the byte at R7 (old R7+0xe8) equals 2, and 0 otherwise. Its
            // previous value is kept in R8, and a change calls sub_806CC70 and then sub_8041888
            // with R0 = 0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            ctx.R0 = ctx.R5;
            ctx.R0 += 0x28u;
            ctx.R1 = Memory.Read8(ctx.R0, 2017032249u);
            ctx.R8 = ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R7, 688007426u);
            ctx.R2 = ctx.R0;
            res = ctx.R1 - 0x2u;
            ctx.Z = res == 0x0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0x1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto storeSecondFlag;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x0u;
            storeSecondFlag:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            Memory.Write8(ctx.R2, (byte)ctx.R0);
            // Reading back the byte just written gives the stored value cut to 8 bits, which is
            // what R8 is compared with.
            ctx.R2 = Memory.Read8(ctx.R2, 3489976324u);
            lhs = ctx.R8;
            rhs = ctx.R2;
            res = lhs - rhs;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0x0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803f6afu;
                Funcs.sub_806CC70(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f6aeu)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                res = 0x0u;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0x0u;
                ctx.R0 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803f6b5u;
                Funcs.sub_8041888(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f6b4u)) { return; }
            }
            // R5+0x27 becomes 1 when CanSeeInvisibleMonsters(entity) returns a nonzero low byte,
            // and 0 otherwise. A change from the saved value calls UpdateTrapsVisibility,
            // UpdateMinimap and sub_8041888(0), in that order.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R4 = ctx.R5;
            ctx.R4 += 0x27u;
            ctx.R2 = Memory.Read8(ctx.R4, 472914992u);
            ctx.R8 = ctx.R2;
            lhs = ctx.R6;
            rhs = 0x0u;
            res = lhs + rhs;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0x0u;
            ctx.C = res < lhs;
            ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
            ctx.R0 = res;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803f6c3u;
            Funcs.CanSeeInvisibleMonsters(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f6c2u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            ctx.Z = ctx.R0 == 0x0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Any nonzero low byte, for example 0x02, is stored as 1 so that it compares equal
                // to a previously stored 1.
                ctx.R0 = 0x1u;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            Memory.Write8(ctx.R4, (byte)ctx.R0);
            ctx.R4 = Memory.Read8(ctx.R4, 3490107398u);
            lhs = ctx.R8;
            rhs = ctx.R4;
            res = lhs - rhs;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0x0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803f6d9u;
                Funcs.UpdateTrapsVisibility(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f6d8u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803f6ddu;
                Funcs.UpdateMinimap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f6dcu)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                res = 0x0u;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0x0u;
                ctx.R0 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803f6e3u;
                Funcs.sub_8041888(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f6e2u)) { return; }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The block below runs only when the argument byte kept in R9 is nonzero and the byte
            // at R5+0x2b is zero. It compares each new derived halfword with its previous value.
            ctx.R0 = ctx.R9;
            ctx.Z = ctx.R0 == 0x0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R5;
                ctx.R0 += 0x2bu;
                ctx.R1 = Memory.Read8(ctx.R0, 687876352u);
                ctx.R4 = ctx.R0;
                ctx.Z = ctx.R1 == 0x0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Computes the absolute value of previous minus new for the first pair (R5+0xc
                    // minus R5+8), negating a negative difference. Signed greater than 7 (not Z
                    // and N == V) goes straight to the full refresh; otherwise the second pair
                    // (R5+0xe minus R5+0xa) is tested the same way. Example: previous 10 and new
                    // 20 give -10, whose absolute value 10 exceeds 7, so the refresh runs.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    ctx.R2 = 0xcu;
                    ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 1588092584u);
                    ctx.R2 = 0x8u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 687876352u);
                    ctx.R1 -= ctx.R0;
                    lhs = ctx.R1;
                    rhs = 0x0u;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0x0u - ctx.R1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R1;
                    rhs = 0x7u;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0x0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        ctx.R0 = 0xeu;
                        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1588092584u);
                        ctx.R2 = 0xau;
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 687876352u);
                        ctx.R1 -= ctx.R0;
                        lhs = ctx.R1;
                        rhs = 0x0u;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 0x0u - ctx.R1;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R1;
                        rhs = 0x7u;
                        res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0x0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto checkHorizontal;
                        }
                    }
                    // A change above 7 on either pair calls UpdateTrapsVisibility and sets R5+0x2b
                    // to 1, which skips this whole block on later calls while that byte stays
                    // nonzero. The per-direction calls below are skipped in this case.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803f721u;
                    Funcs.UpdateTrapsVisibility(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f720u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 0x1u;
                    Memory.Write8(ctx.R4, (byte)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto compareCameraPosition;
                    // Small changes are handled per direction, using the signed halfwords. A
                    // previous value below the new one calls sub_804A1F0 with R0 = 0xf0, a larger
                    // previous value calls it with R0 = 0, and equal values call nothing; R1 is 0
                    // in both calls.
                    checkHorizontal:;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R0 = 0xcu;
                    ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1588092584u);
                    ctx.R2 = 0x8u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 3657751044u);
                    lhs = ctx.R1;
                    rhs = ctx.R0;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    // The less-than test is N != V. Z is not needed here, because equal values
                    // fall to the greater-than test below, and that test fails for them.
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0xf0u;
                        res = 0x0u;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0x0u;
                        ctx.R1 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803f73bu;
                        Funcs.sub_804A1F0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f73au)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto checkVertical;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R1;
                    rhs = ctx.R0;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0x0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0x0u;
                        res = 0x0u;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0x0u;
                        ctx.R1 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803f749u;
                        Funcs.sub_804A1F0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f748u)) { return; }
                    }
                    // The same three-way test runs on the second pair with sub_804A49C. A previous
                    // value below the new one passes R0 = 0 and R1 = 0xa0, a larger previous value
                    // passes R0 = 0 and R1 = 0, and equal values call nothing.
                    checkVertical:;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R0 = 0xeu;
                    ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1588092584u);
                    ctx.R2 = 0xau;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 3657751044u);
                    lhs = ctx.R1;
                    rhs = ctx.R0;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0x0u;
                        res = 0xa0u;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0x0u;
                        ctx.R1 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803f75du;
                        Funcs.sub_804A49C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f75cu)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto compareCameraPosition;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R1;
                    rhs = ctx.R0;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0x0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0x0u;
                        res = 0x0u;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0x0u;
                        ctx.R1 = res;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803f76bu;
                        Funcs.sub_804A49C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f76au)) { return; }
                    }
                }
            }
            // The word at R5 (the current halfword pair) is compared with the copy saved at R5+4
            // at the start; a difference in either halfword runs the table walk.
            compareCameraPosition:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R5, 1115767425u);
            ctx.R0 = Loads.Word(ctx.R5 + 0x4u, 3491155990u);
            lhs = ctx.R1;
            rhs = ctx.R0;
            res = lhs - rhs;
            ctx.N = (int)res < 0;
            ctx.Z = res == 0x0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // R5 is reused as an index starting at 0. The exit test breaks once it exceeds
                // 0x13 as a signed value, so entries 0 through 19 are visited, 20 in all. Events
                // are checked at the top of each pass so that scheduled work can run between
                // entries.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 0x0u;
                while (true) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Each pass reloads the base pointer from 0x203b418 and indexes a word table
                    // at +0x135cc; index 3, for example, reads the word at +0x135d8.
                    ctx.R0 = 0x203b418u;
                    ctx.R0 = Loads.Word(ctx.R0, 1242515983u);
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R2 = 0x135ccu;
                    ctx.R0 += ctx.R2;
                    ctx.R0 += ctx.R1;
                    ctx.R4 = Loads.Word(ctx.R0, 4026920965u);
                    lhs = ctx.R4;
                    rhs = 0x0u;
                    res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0x0u;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803f789u;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f788u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    lhs = ctx.R0;
                    rhs = 0x0u;
                    res = lhs - rhs;
                    ctx.Z = res == 0x0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // For an entry that passes EntityIsValid, the signed halfwords at entry+4
                        // and entry+6 are passed as R0 and R1 to DrawMinimapTile.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                        ctx.R1 = 0x4u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
                        res = 0x6u;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0x0u;
                        ctx.R2 = res;
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4253678985u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803f79bu;
                        Funcs.DrawMinimapTile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f79au)) { return; }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 += 0x1u;
                    lhs = ctx.R5;
                    rhs = 0x13u;
                    res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0x0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // All paths end here, including the early exits when the word at R5+0x10 is zero or
            // EntityIsValid fails, and call sub_80400D4 then sub_803F7BC.
            finish:;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803f7a5u;
            Funcs.sub_80400D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f7a4u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803f7a9u;
            Funcs.sub_803F7BC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803f7a8u)) { return; }
            // The epilogue pops in reverse order: two words into R3 and R4, which are moved back
            // to R8 and R9, then R4–R7, then the saved link value into R0. R13 ends at its entry
            // value, 0x1c above its value inside the body.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            sp = ctx.R13;
            ctx.R3 = Memory.Read32(sp, 1184974497u);
            ctx.R4 = Memory.Read32(sp + 0x4u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 = sp + 0x8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp, 1191200512u);
            ctx.R5 = Memory.Read32(sp + 0x4u, 1191200512u);
            ctx.R6 = Memory.Read32(sp + 0x8u, 1191200512u);
            ctx.R7 = Memory.Read32(sp + 0xcu, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 0x10u;
            sp = ctx.R13;
            ctx.R0 = Memory.Read32(sp, 3021517848u);
            ctx.R13 = sp + 0x4u;
            // A target that matches returnAddress with bit 0 masked is a normal return. A target
            // in the range from 0x803f582 up to but not including 0x803f7bc, which holds every
            // resume address used above, raises JumpError; any other target is handed to
            // IndirectJump. The unsigned subtraction wraps for targets below 0x803f582, so the
            // single compare checks both bounds.
            target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1u) != 0x0u);
            if ((target & 0xfffffffeu) != returnAddress) {
                if ((target & 0xfffffffeu) - 0x803f582u < 0x23au) {
                    throw Recomp.JumpError("UpdateCamera", 0x803f7b2u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
