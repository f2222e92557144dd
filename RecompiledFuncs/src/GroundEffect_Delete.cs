/*
 * Works on a table of 452-byte entries whose base pointer is loaded from a fixed word address, and
 * picks one entry by a signed 16-bit index passed in R0. Each method works on a shared register
 * context: R13 is the stack pointer it pushes and pops through Memory, and R14 is the return
 * address. Each method charges its work to Scheduler.Cycles and handles pending events on entry.
 * Every method except GroundEffect_Delete first reads the signed halfword at offset 6 of the entry
 * and skips its work when that halfword is -1, which is the value GroundEffect_Delete stores there
 * after passing the entry's sub-blocks to its callees. The other methods change a flag word at
 * offset 284, look up or run a script on the sub-block at offset 56, and each one ends by jumping
 * to the return address it popped.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.Flags;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the index in R0, logs, passes entry+324 to sub_80A7714 and entry+56 to
        /// InitAction2, then stores 0xFFFF at entry+6. The entry address stays in R4 across the
        /// calls, which is why R4 is pushed with R14.
        /// </summary>
        public static void GroundEffect_Delete(RecompContext ctx) {
            // Bit 0 is cleared so the exit can tell a plain return from a jump elsewhere; the
            // popped target is masked the same way before the two are compared.
            uint _savedLR = ctx.R14 & ~1u;
            // If the cycles charged for entry reach NextEvent, HandleEvents runs before the body
            // does any memory access.
            Scheduler.Cycles += 3 + ROMFetch(10, 3, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                // Pushes an 8-byte frame with R4 at the lower address and R14 above it; the two
                // pops at the end read them back in that order.
                uint _b = ctx.R13, _a = _b - 8u;
                Memory.Write32(_a, ctx.R4);
                Memory.Write32(_a + 4u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(_a, 2);
                ctx.R13 = _b - 8u;
            }
            // The zero-extend followed by the sign-extend keeps only the low 16 bits as a signed
            // value, so 0xFFFF becomes -1 (0xFFFFFFFF) and not 65535.
            ctx.R2 = (ctx.R0 & 0xFFFF);
            ctx.R2 = (uint)((int)(ctx.R2 << 16) >> 16);
            ctx.R1 = 0x03001B8Cu;
            // The shift and subtract steps compute index*452: 8x, then 7x, then 112x, then 113x,
            // then 452x. For example, index 3 gives 1356 (0x54C), and index -1 wraps to
            // 0xFFFFFE3C, one entry before the base.
            ctx.R0 = ctx.R2 << 3;
            ctx.R0 = ctx.R0 - ctx.R2;
            ctx.R0 = ctx.R0 << 4;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 2;
            // Loads the table base pointer from the word at the fixed address held in R1.
            ctx.R1 = Word(ctx.R1, 1225345289u);
            {
                // The entry address, base plus index*452, goes in R4 so it survives the calls
                // below; this add updates C and V but leaves N and Z alone.
                uint _a = ctx.R1, _b = ctx.R0, _r = (uint)(_a + _b);
                ctx.C = TestCarryAdd(_a, _b); ctx.V = TestOverflowAdd(_a, _b, _r);
                ctx.R4 = _r;
            }
            ctx.R1 = 0x081186D8u;
            {
                // Sets R0 to 0 with Z set and N clear; R0, the fixed R1 and the sign-extended
                // index still in R2 are the arguments to Log.
                uint _v = 0u;
                ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                ctx.R0 = _v;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set, and TryResumeAt gets the same
            // address with bit 0 clear.
            ctx.R14 = 0x80AD0A1u;
            Log(ctx);
            // If an unwind is in progress and cannot resume here, the method returns at once and
            // skips the rest of its body, including the stack restore.
            if (IsUnwinding && !TryResumeAt(0x80AD0A0u)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            // 0xA2<<1 is 324, so sub_80A7714 receives entry+324 in R0.
            ctx.R1 = 0xA2u;
            ctx.R1 = ctx.R1 << 1;
            {
                uint _a = ctx.R4, _b = ctx.R1, _r = (uint)(_a + _b);
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = TestCarryAdd(_a, _b); ctx.V = TestOverflowAdd(_a, _b, _r);
                ctx.R0 = _r;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80AD0ABu;
            sub_80A7714(ctx);
            if (IsUnwinding && !TryResumeAt(0x80AD0AAu)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            // InitAction2 receives entry+56 in R0, taken from R4 because the earlier call may
            // change R0.
            ctx.R0 = ctx.R4;
            {
                uint _a = ctx.R0, _b = 56u, _r = (uint)(_a + _b);
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = TestCarryAdd(_a, _b); ctx.V = TestOverflowAdd(_a, _b, _r);
                ctx.R0 = _r;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80AD0B3u;
            InitAction2(ctx);
            if (IsUnwinding && !TryResumeAt(0x80AD0B2u)) return;
            AGBModern.Scheduler.Cycles += 3 + ROMFetch(1, 1, 1, 3, 1);
            // The stored 0xFFFF reads back as -1 through the signed halfword loads in the other
            // methods, so they skip this slot afterwards.
            ctx.R0 = 0xFFFFu;
            Memory.Write16(ctx.R4 + 6u, (ushort)ctx.R0);
            // Pops the saved R4, then pops the saved R14 into R0; R0 becomes the return target, so
            // this method returns no result.
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
            ctx.R13 = ctx.R13 + 4u;
            ctx.R0 = Memory.Read32(ctx.R13, 462166924u);
            ctx.R13 = ctx.R13 + 4u;
            {
                uint _target = ctx.R0;
                AGBModern.Scheduler.Cycles += JumpCycles(_target, (_target & 1u) != 0);
                // A target equal to the saved return address ends the method with a plain return.
                // A target from 0x80AD082 up to but not including 0x80AD0C8 throws JumpError;
                // because the subtraction is unsigned, targets below the start wrap to huge values
                // and fail the test. Any other target goes to IndirectJump.
                if ((_target & ~1u) != _savedLR) {
                    if (((_target & ~1u) - 0x80AD082u) < 0x46u) throw JumpError("GroundEffect_Delete", 0x80AD0BAu, _target);
                    IndirectJump(ctx, _target);
                }
            }
        }

        /// <summary>
        /// Takes the index in R0 and a bit value in R1. For an occupied slot it ORs R1 into the
        /// word at entry+284 and calls sub_80A6688 with entry+324. Only R14 is pushed, because the
        /// entry address in R2 is not needed after the call.
        /// </summary>
        public static void sub_80AD0C8(RecompContext ctx) {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + ROMFetch(11, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                uint _b = ctx.R13, _a = _b - 4u;
                Memory.Write32(_a, ctx.R14);
                ctx.R13 = _b - 4u;
            }
            // R1 is copied to R3 before the index arithmetic reuses R1.
            ctx.R3 = ctx.R1;
            ctx.R0 = (ctx.R0 & 0xFFFF);
            ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
            ctx.R2 = 0x03001B8Cu;
            ctx.R1 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 = ctx.R1 << 4;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = Word(ctx.R2, 537272326u);
            {
                uint _a = ctx.R0, _b = ctx.R1, _r = (uint)(_a + _b);
                ctx.R2 = _r;
            }
            ctx.R0 = 6u;
            // Reads the signed halfword at entry+6 and then builds -1 in R0 as 0 - 1.
            ctx.R1 = SignedHalfword((ctx.R2 + ctx.R0), 1111507520u);
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            {
                // The comparison is a subtraction whose result is thrown away; Z is set only when
                // the halfword is -1, such as the 0xFFFF stored by GroundEffect_Delete.
                uint _a = ctx.R1, _b = ctx.R0, _r = (uint)(_a - _b);
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = TestCarrySub(_a, _b); ctx.V = TestOverflowSub(_a, _b, _r);
            }
            // For an empty slot only the branch is charged, and the update and the call are
            // skipped.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + ROMFetch(7, 1, 2, 0, 1);
                // 0x8E<<1 is 284, the offset of the flag word.
                ctx.R1 = 0x8Eu;
                ctx.R1 = ctx.R1 << 1;
                {
                    uint _a = ctx.R2, _b = ctx.R1, _r = (uint)(_a + _b);
                    ctx.R0 = _r;
                }
                // This read-modify-write keeps the bits already set. For example, a word of 0x10
                // ORed with an R1 of 0x4 gives 0x14.
                ctx.R1 = Word(ctx.R0, 1610702849u);
                ctx.R1 = ctx.R1 | ctx.R3;
                Memory.Write32(ctx.R0, ctx.R1);
                // 0xA2<<1 is 324, the same sub-block that GroundEffect_Delete passes to
                // sub_80A7714.
                ctx.R3 = 0xA2u;
                ctx.R3 = ctx.R3 << 1;
                {
                    uint _a = ctx.R2, _b = ctx.R3, _r = (uint)(_a + _b);
                    ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                    ctx.C = TestCarryAdd(_a, _b); ctx.V = TestOverflowAdd(_a, _b, _r);
                    ctx.R0 = _r;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80AD103u;
                sub_80A6688(ctx);
                if (IsUnwinding && !TryResumeAt(0x80AD102u)) return;
            }
            // Both paths join here; the return address is popped into R0.
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4u;
            {
                uint _target = ctx.R0;
                AGBModern.Scheduler.Cycles += JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != _savedLR) {
                    // Targets from 0x80AD0CA up to but not including 0x80AD10C throw JumpError.
                    if (((_target & ~1u) - 0x080AD0CAu) < 0x42u) throw JumpError("sub_80AD0C8", 0x080AD104u, _target);
                    IndirectJump(ctx, _target);
                }
            }
        }

        /// <summary>
        /// Uses the same slot check and offsets as sub_80AD0C8, but ANDs the word at entry+284 with
        /// R1 XORed with a constant, then calls sub_80A6688 with entry+324. The caller's R1 is kept
        /// in R4, so R4 is pushed.
        /// </summary>
        public static void sub_80AD10C(RecompContext ctx) {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + ROMFetch(11, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                uint _b = ctx.R13, _a = _b - 8u;
                Memory.Write32(_a, ctx.R4);
                Memory.Write32(_a + 4u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(_a, 2);
                ctx.R13 = _b - 8u;
            }
            // R1 moves to R4 because the index arithmetic overwrites R1, and the mask below needs
            // it after that.
            ctx.R4 = ctx.R1;
            ctx.R0 = (ctx.R0 & 0xFFFF);
            ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
            ctx.R2 = 0x03001B8Cu;
            ctx.R1 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 = ctx.R1 << 4;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = Word(ctx.R2, 537272326u);
            {
                uint _a = ctx.R0, _b = ctx.R1, _r = (uint)(_a + _b);
                ctx.R3 = _r;
            }
            ctx.R0 = 6u;
            ctx.R1 = SignedHalfword((ctx.R3 + ctx.R0), 1111507520u);
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            {
                uint _a = ctx.R1, _b = ctx.R0, _r = (uint)(_a - _b);
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = TestCarrySub(_a, _b); ctx.V = TestOverflowSub(_a, _b, _r);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 2 + ROMFetch(8, 2, 3, 0, 2);
                ctx.R0 = 0x8Eu;
                ctx.R0 = ctx.R0 << 1;
                {
                    uint _a = ctx.R3, _b = ctx.R0, _r = (uint)(_a + _b);
                    ctx.R2 = _r;
                }
                // The mask is the caller's R1 XORed with the constant; bits that are set in the
                // mask survive in the word, and bits that are clear are cleared from it.
                ctx.R0 = 0x337FFFFFu;
                ctx.R0 = ctx.R0 ^ ctx.R4;
                ctx.R1 = Word(ctx.R2, 1611751441u);
                ctx.R1 = ctx.R1 & ctx.R0;
                Memory.Write32(ctx.R2, ctx.R1);
                ctx.R2 = 0xA2u;
                ctx.R2 = ctx.R2 << 1;
                {
                    uint _a = ctx.R3, _b = ctx.R2, _r = (uint)(_a + _b);
                    ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                    ctx.C = TestCarryAdd(_a, _b); ctx.V = TestOverflowAdd(_a, _b, _r);
                    ctx.R0 = _r;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80AD14Bu;
                sub_80A6688(ctx);
                if (IsUnwinding && !TryResumeAt(0x80AD14Au)) return;
            }
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Restores R4, then pops the return address into R0.
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
            ctx.R13 = ctx.R13 + 4u;
            ctx.R0 = Memory.Read32(ctx.R13, 462166924u);
            ctx.R13 = ctx.R13 + 4u;
            {
                uint _target = ctx.R0;
                AGBModern.Scheduler.Cycles += JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != _savedLR) {
                    // Targets from 0x80AD10E up to but not including 0x80AD158 throw JumpError.
                    if (((_target & ~1u) - 0x080AD10Eu) < 0x4Au) throw JumpError("sub_80AD10C", 0x080AD14Eu, _target);
                    IndirectJump(ctx, _target);
                }
            }
        }

        /// <summary>
        /// Returns in R0 either 0 for an empty slot or entry+56 for an occupied one. It makes no
        /// calls, so only R14 is pushed.
        /// </summary>
        public static void sub_80AD158(RecompContext ctx) {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + ROMFetch(10, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                uint _b = ctx.R13, _a = _b - 4u;
                Memory.Write32(_a, ctx.R14);
                ctx.R13 = _b - 4u;
            }
            ctx.R0 = (ctx.R0 & 0xFFFF);
            ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
            ctx.R2 = 0x03001B8Cu;
            ctx.R1 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 = ctx.R1 << 4;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = Word(ctx.R2, 537272326u);
            {
                uint _a = ctx.R0, _b = ctx.R1, _r = (uint)(_a + _b);
                ctx.R2 = _r;
            }
            ctx.R0 = 6u;
            ctx.R1 = SignedHalfword((ctx.R2 + ctx.R0), 1111507520u);
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            {
                uint _a = ctx.R1, _b = ctx.R0, _r = (uint)(_a - _b);
                // Only Z, C and V are updated here, and N keeps its earlier value; the branch
                // reads only Z.
                ctx.Z = _r == 0;
                ctx.C = TestCarrySub(_a, _b); ctx.V = TestOverflowSub(_a, _b, _r);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // The result is 0, with N clear and Z set.
                ctx.R0 = 0u;
                {
                    uint _v = ctx.R0;
                    ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                    ctx.R0 = _v;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // The result is the address of the sub-block at offset 56; for example, an entry
                // at base B plus 904 (index 2) gives B plus 960.
                ctx.R0 = ctx.R2;
                {
                    uint _a = ctx.R0, _b = 56u, _r = (uint)(_a + _b);
                    ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                    ctx.C = TestCarryAdd(_a, _b); ctx.V = TestOverflowAdd(_a, _b, _r);
                    ctx.R0 = _r;
                }
            }
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // The return address is popped into R1, which leaves the result in R0 untouched.
            ctx.R1 = Memory.Read32(ctx.R13, 3037771024u);
            ctx.R13 = ctx.R13 + 4u;
            {
                uint _target = ctx.R1;
                AGBModern.Scheduler.Cycles += JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != _savedLR) {
                    // Targets from 0x80AD15A up to but not including 0x80AD18C throw JumpError.
                    if (((_target & ~1u) - 0x080AD15Au) < 0x32u) throw JumpError("sub_80AD158", 0x080AD18Au, _target);
                    IndirectJump(ctx, _target);
                }
            }
        }

        /// <summary>
        /// Takes the index in R0 and two more arguments in R1 and R2. It returns 0 for an empty
        /// slot; otherwise it returns the low byte of GetPredefinedScript's result, called with
        /// entry+56, the caller's R1 and the sign-extended caller's R2.
        /// </summary>
        public static void sub_80AD18C(RecompContext ctx) {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + ROMFetch(13, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                uint _b = ctx.R13, _a = _b - 8u;
                Memory.Write32(_a, ctx.R4);
                Memory.Write32(_a + 4u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(_a, 2);
                ctx.R13 = _b - 8u;
            }
            // R1 is kept in R4 because the index arithmetic overwrites R1, so R4 is pushed.
            ctx.R4 = ctx.R1;
            ctx.R0 = (ctx.R0 & 0xFFFF);
            ctx.R0 = (uint)((int)(ctx.R0 << 16) >> 16);
            // The low 16 bits of R2 are sign-extended into R3 because R2 is later reused for the
            // entry address; for example, 0xFFFE becomes -2.
            ctx.R2 = (ctx.R2 & 0xFFFF);
            ctx.R3 = (uint)((int)(ctx.R2 << 16) >> 16);
            ctx.R2 = 0x03001B8Cu;
            ctx.R1 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 = ctx.R1 << 4;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = Word(ctx.R2, 537272326u);
            {
                uint _a = ctx.R0, _b = ctx.R1, _r = (uint)(_a + _b);
                ctx.R2 = _r;
            }
            ctx.R0 = 6u;
            ctx.R1 = SignedHalfword((ctx.R2 + ctx.R0), 1111507520u);
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            {
                uint _a = ctx.R1, _b = ctx.R0, _r = (uint)(_a - _b);
                ctx.Z = _r == 0;
                ctx.C = TestCarrySub(_a, _b); ctx.V = TestOverflowSub(_a, _b, _r);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                {
                    uint _v = ctx.R0;
                    ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                    ctx.R0 = _v;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = ctx.R2;
                // The arguments are R0 = entry+56 and R1 = the original R1; the add of 0 copies R3
                // into R2 as the third argument while setting flags.
                ctx.R0 = ctx.R0 + 56u;
                ctx.R1 = ctx.R4;
                {
                    uint _a = ctx.R3, _b = 0u, _r = (uint)(_a + _b);
                    ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                    ctx.C = TestCarryAdd(_a, _b); ctx.V = TestOverflowAdd(_a, _b, _r);
                    ctx.R2 = _r;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80AD1C9u;
                GetPredefinedScript(ctx);
                if (IsUnwinding && !TryResumeAt(0x80AD1C8u)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // The shift left by 24 and the logical shift right by 24 keep only the low byte,
                // zero-extended. For example, 0x1FF becomes 0xFF and 0x80 stays 0x80, so N ends
                // clear and Z is set only for a zero byte.
                ctx.R0 = ctx.R0 << 24;
                ctx.C = (ctx.R0 & 0x800000u) != 0;
                ctx.R0 = ctx.R0 >> 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            }
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Restores R4 and pops the return address into R1, so R0 still holds the result.
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R13 = ctx.R13 + 4u;
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4u;
            {
                uint _target = ctx.R1;
                AGBModern.Scheduler.Cycles += JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != _savedLR) {
                    // Targets from 0x80AD18E up to but not including 0x80AD1D2 throw JumpError.
                    if (((_target & ~1u) - 0x080AD18Eu) < 0x44u) throw JumpError("sub_80AD18C", 0x080AD1D0u, _target);
                    IndirectJump(ctx, _target);
                }
            }
        }

        /// <summary>
        /// Takes the index in R0 and two arguments in R1 and R2. It logs, and for an occupied slot
        /// runs GroundScript_ExecutePP on entry+56 with the caller's R1 and R2 and a fixed R3, then
        /// stores byte 1 at entry+316 and returns 1. An empty slot returns 0. R4 to R6 hold the
        /// entry address and the caller's arguments across the calls.
        /// </summary>
        public static void GroundEffect_ExecuteScript(RecompContext ctx) {
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + ROMFetch(13, 3, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                // Pushes a 16-byte frame: R4 at the lowest address, then R5 and R6, with R14 on
                // top; the pops at the end must follow this order.
                uint _b = ctx.R13, _a = _b - 16u;
                Memory.Write32(_a, ctx.R4);
                Memory.Write32(_a + 4u, ctx.R5);
                Memory.Write32(_a + 8u, ctx.R6);
                Memory.Write32(_a + 12u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(_a, 4);
                ctx.R13 = _b - 16u;
            }
            // The caller's R0 to R2 are saved before the index arithmetic and the Log arguments
            // overwrite them.
            ctx.R3 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R3 = (ctx.R3 & 0xFFFF);
            ctx.R3 = (uint)((int)(ctx.R3 << 16) >> 16);
            ctx.R1 = 0x03001B8Cu;
            ctx.R0 = ctx.R3 << 3;
            ctx.R0 = ctx.R0 - ctx.R3;
            ctx.R0 = ctx.R0 << 4;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = Word(ctx.R1, 1225214215u);
            {
                uint _a = ctx.R1, _b = ctx.R0, _r = (uint)(_a + _b);
                ctx.R4 = _r;
            }
            // The arguments to Log are R0 = 0, R1 = the fixed address, and R2 = the sign-extended
            // index, copied from R3 by a flag-setting add of 0.
            ctx.R1 = 0x081186F4u;
            ctx.R0 = 0u;
            {
                uint _a = ctx.R3, _b = 0u, _r = (uint)(_a + _b);
                ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                ctx.C = TestCarryAdd(_a, _b); ctx.V = TestOverflowAdd(_a, _b, _r);
                ctx.R2 = _r;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80AD1FBu;
            Log(ctx);
            if (IsUnwinding && !TryResumeAt(0x80AD1FAu)) return;
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = 6u;
            // The slot check comes after Log, so the log call happens even for an empty slot.
            ctx.R1 = SignedHalfword((ctx.R4 + ctx.R0), 1111507520u);
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            {
                uint _a = ctx.R1, _b = ctx.R0, _r = (uint)(_a - _b);
                ctx.Z = _r == 0;
                ctx.C = TestCarrySub(_a, _b); ctx.V = TestOverflowSub(_a, _b, _r);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                {
                    uint _v = ctx.R0;
                    ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                    ctx.R0 = _v;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 1 + ROMFetch(6, 1, 1, 0, 1);
                // The arguments are R0 = entry+56, R1 and R2 = the caller's saved arguments, and
                // R3 = a fixed address.
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 56u;
                ctx.R3 = 0x0811872Cu;
                ctx.R1 = ctx.R5;
                {
                    uint _a = ctx.R6, _b = 0u, _r = (uint)(_a + _b);
                    ctx.N = (int)_r < 0; ctx.Z = _r == 0;
                    ctx.C = TestCarryAdd(_a, _b); ctx.V = TestOverflowAdd(_a, _b, _r);
                    ctx.R2 = _r;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80AD223u;
                GroundScript_ExecutePP(ctx);
                if (IsUnwinding && !TryResumeAt(0x80AD222u)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(4, 1, 0, 0, 0);
                // 0x9E<<1 is 316; the byte store writes only the low 8 bits of R0.
                ctx.R0 = 0x9Eu;
                ctx.R0 = ctx.R0 << 1;
                {
                    uint _a = ctx.R4, _b = ctx.R0, _r = (uint)(_a + _b);
                    ctx.C = TestCarryAdd(_a, _b); ctx.V = TestOverflowAdd(_a, _b, _r);
                    ctx.R1 = _r;
                }
                // R0 is 1 both as the value stored and as the return value, with N and Z set for a
                // non-zero result.
                ctx.R0 = 1u;
                {
                    uint _v = 1u;
                    ctx.N = (int)_v < 0; ctx.Z = _v == 0;
                    ctx.R0 = _v;
                }
                Memory.Write8(ctx.R1, (byte)ctx.R0);
            }
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Restores R4 to R6 from three consecutive words and subtracts SequentialSaving for
            // that burst. It then pops the return address into R1, so the result stays in R0.
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8u, 1191724808u);
            Scheduler.Cycles -= SequentialSaving(ctx.R13, 3);
            ctx.R13 = ctx.R13 + 12u;
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4u;
            {
                uint _target = ctx.R1;
                AGBModern.Scheduler.Cycles += JumpCycles(_target, (_target & 1u) != 0);
                if ((_target & ~1u) != _savedLR) {
                    // Targets from 0x80AD1D6 up to but not including 0x80AD238 throw JumpError.
                    if (((_target & ~1u) - 0x080AD1D6u) < 0x62u) throw JumpError("GroundEffect_ExecuteScript", 0x080AD230u, _target);
                    IndirectJump(ctx, _target);
                }
            }
        }
    }
}
