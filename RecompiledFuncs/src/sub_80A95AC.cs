/*
 * Runs a routine against the emulated CPU state in ctx. It takes an object pointer in R0 and two
 * pointers to word pairs in R1 and R2, divides the four words by 2048 into two start indexes and
 * two inclusive counts, and keeps them in a 20-byte stack frame. It then tests bits 1, 2, 4, 8 and
 * 16 of the word at R0+0x11C in that order to choose which helpers to call. R0 comes back as 2
 * only when a follow-up call returns a nonzero low byte, as 0 only when bit 16 is clear or its
 * lookup returns a negative index, and as 1 on every other exit. Scheduler.Cycles is charged
 * throughout, pending events run at entry and at the shared result check, and the final bx
 * compares the popped return target with the R14 captured on entry.
 */
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_80A95AC(LibRecomp.RecompContext ctx) {
            // Captured before any helper call overwrites R14. The final bx compares the popped
            // target against this value with the Thumb bit cleared.
            uint return_addr = ctx.R14 & ~1u;
            // Charges the entry fetch cost, then runs pending scheduler events if the cycle count
            // has reached the next event.
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            /* push {r4, r5, r6, r7, r14} */
            {
                // Stores five words below SP in ascending order, so R4 lands at SP-20 and R14 at
                // SP-4. SP is lowered only after every store is done.
                uint _push_addr = ctx.R13;
                uint _off = _push_addr - 20;
                Memory.Write32(_off, ctx.R4);
                Memory.Write32((_off + 4), ctx.R5);
                Memory.Write32((_off + 8), ctx.R6);
                Memory.Write32((_off + 12), ctx.R7);
                Memory.Write32((_off + 16), ctx.R14);
                // Credits back the cycles that SequentialSaving reports for a five-word run
                // starting at _off.
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_off, 5);
                ctx.R13 = (_push_addr - 20);
            }
            /* mov r7, r9 */
            ctx.R7 = ctx.R9;
            /* mov r6, r8 */
            ctx.R6 = ctx.R8;
            /* push {r6, r7} */
            {
                // Thumb push takes only low registers, so R8 and R9 were first copied into R6 and
                // R7. The caller's R8 sits at the lower address and R9 above it, and the epilogue
                // pops them back through R3 and R4.
                uint _push_addr = ctx.R13;
                uint _off = _push_addr - 8;
                Memory.Write32(_off, ctx.R6);
                Memory.Write32((_off + 4), ctx.R7);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_off, 2);
                ctx.R13 = (_push_addr - 8);
            }
            /* sub sp, #0x14 */
            ctx.R13 -= 20u;
            /* mov r5, r0 */
            ctx.R5 = ctx.R0;
            /* mov r7, r1 */
            ctx.R7 = ctx.R1;
            /* mov r8, r2 */
            ctx.R8 = ctx.R2;
            /* ldr r0, [r7] */
            ctx.R0 = LibRecomp.Loads.Word(ctx.R7, 3657554433u);
            /* cmp r0, #0 */
            {
                // Only N and V are updated because the following bge reads just those two. With a
                // zero operand, V always comes out false, so the branch tests only the sign of the
                // word loaded from R1+0.
                uint _n = ctx.R0;
                uint _m = 0u;
                uint _res = _n - _m;
                ctx.N = (int)(_res) < 0;
                ctx.V = (int)((_n ^ _m) & (_n ^ _res)) < 0;
            }
            /* bge.n */
            if (ctx.N == ctx.V) {
                // For a non-negative word, only the fetch cost is charged and the word is shifted
                // as it is.
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // A negative word gets 2047 added so the arithmetic shift by 11 divides by 2048
                // rounding toward zero. For example, -1 becomes 2046>>11 = 0 rather than -1, and
                // -4096 becomes -2049>>11 = -2.
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 2047u;
                /* adds r0, r0, r1 */
                ctx.R0 = (ctx.R0 + ctx.R1);
            }
            // The start index from the first word goes to R9, for the count below and the end of
            // the routine, and to the frame at SP+0.
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 0);
            /* asrs r0, r0, #0xb */
            ctx.R0 = (uint)(((int)ctx.R0) >> 11);
            /* mov r9, r0 */
            ctx.R9 = ctx.R0;
            /* str r0, [sp] */
            Memory.Write32(ctx.R13, ctx.R0);
            /* ldr r0, [r7, #4] */
            ctx.R0 = LibRecomp.Loads.Word(ctx.R7 + 4u, 3657554433u);
            /* cmp r0, #0 */
            {
                // Applies the same sign test to the second word, at R1+4.
                uint _n = ctx.R0;
                uint _m = 0u;
                uint _res = _n - _m;
                ctx.N = (int)(_res) < 0;
                ctx.V = (int)((_n ^ _m) & (_n ^ _res)) < 0;
            }
            /* bge.n */
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // Uses the same round-toward-zero bias as for the first word.
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R2 = 2047u;
                /* adds r0, r0, r2 */
                ctx.R0 = (ctx.R0 + ctx.R2);
            }
            // The second start index stays in R4 for the second count and is also stored at SP+4.
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            /* asrs r4, r0, #0xb */
            ctx.R4 = (uint)(((int)ctx.R0) >> 11);
            /* str r4, [sp, #4] */
            Memory.Write32(ctx.R13 + 4, ctx.R4);
            /* mov r6, r8 */
            ctx.R6 = ctx.R8;
            /* ldr r3, [r6] */
            ctx.R3 = LibRecomp.Loads.Word(ctx.R6, 671098880u);
            /* subs r0, r3, #1 */
            ctx.R0 = (ctx.R3 - 1u);
            /* cmp r0, #0 */
            {
                // This tests the end word minus one, not the end word itself, so an end value is
                // treated as exclusive.
                uint _n = ctx.R0;
                uint _m = 0u;
                uint _res = _n - _m;
                ctx.N = (int)(_res) < 0;
                ctx.V = (int)((_n ^ _m) & (_n ^ _res)) < 0;
            }
            /* bge.n */
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // Adding 2046 to R3 equals (R3-1)+2047, the same bias applied to R3-1. For
                // example, R3 = 0 gives 2046>>11 = 0, which is -1 divided by 2048 toward zero.
                ctx.R6 = 2046u;
                /* adds r0, r3, r6 */
                ctx.R0 = (ctx.R3 + ctx.R6);
            }
            // R1 now holds the first end word minus one, divided by 2048.
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            /* asrs r1, r0, #0xb */
            ctx.R1 = (uint)(((int)ctx.R0) >> 11);
            /* mov r0, r8 */
            ctx.R0 = ctx.R8;
            /* ldr r3, [r0, #4] */
            ctx.R3 = LibRecomp.Loads.Word(ctx.R0 + 4u, 671098880u);
            /* subs r0, r3, #1 */
            ctx.R0 = (ctx.R3 - 1u);
            /* cmp r0, #0 */
            {
                // Applies the same exclusive-end conversion to the word at R2+4, with the result
                // going to R2.
                uint _n = ctx.R0;
                uint _m = 0u;
                uint _res = _n - _m;
                ctx.N = (int)(_res) < 0;
                ctx.V = (int)((_n ^ _m) & (_n ^ _res)) < 0;
            }
            /* bge.n */
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R6 = 2046u;
                /* adds r0, r3, r6 */
                ctx.R0 = (ctx.R3 + ctx.R6);
            }
            // Each count is end index minus start index plus one. For example, start word 4096 and
            // end word 8192 give indexes 2 and 8191>>11 = 3, so the count is 2. The frame then
            // holds the two start indexes at SP+0 and SP+4 and the two counts at SP+8 and SP+12,
            // and SP+16 is filled later by GroundObject_GetFlags.
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(12, 2, 3, 0, 1);
            /* asrs r2, r0, #0xb */
            ctx.R2 = (uint)(((int)ctx.R0) >> 11);
            /* mov r3, r9 */
            ctx.R3 = ctx.R9;
            /* subs r0, r1, r3 */
            ctx.R0 = (ctx.R1 - ctx.R3);
            /* adds r0, r0, #1 */
            ctx.R0 = (ctx.R0 + 1u);
            /* str r0, [sp, #8] */
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            /* subs r0, r2, r4 */
            ctx.R0 = (ctx.R2 - ctx.R4);
            /* adds r0, #1 */
            ctx.R0 = (ctx.R0 + 1u);
            /* add r2, sp, #8 */
            ctx.R2 = ctx.R13 + 8u;
            /* str r0, [r2, #4] */
            Memory.Write32(ctx.R2 + 4, ctx.R0);
            /* movs r6, #0x8e */
            ctx.R6 = 142u;
            /* lsls r6, r6, #1 */
            ctx.R6 = ctx.R6 << 1;
            /* adds r0, r5, r6 */
            ctx.R0 = (ctx.R5 + ctx.R6);
            /* ldr r0, [r0] */
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1074282504u);
            /* movs r1, #1 */
            ctx.R1 = 1u;
            /* ands r0, r1 */
            ctx.R0 = (ctx.R0 & ctx.R1);
            /* mov r4, r2 */
            ctx.R4 = ctx.R2;
            // 142<<1 = 284 (0x11C), so bit 1 of the word at R5+0x11C is tested. R4 = SP+8, the
            // pointer to the two counts, is kept for the calls below.
            ctx.Z = ctx.R0 == 0u;
            /* beq.n */
            if (ctx.Z) {
                // Bit 1 clear: skips straight to the bit 2 test.
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                /* mov r0, sp */
                ctx.R0 = ctx.R13;
                /* adds r1, r4, #0 */
                {
                    // Passes R0 = SP (the start indexes) and R1 = SP+8 (the counts). Adding zero
                    // only copies R4 while setting the flags.
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _res = _a + _b;
                    ctx.N = (int)(_res) < 0;
                    ctx.Z = _res == 0u;
                    ctx.C = _res < _a;
                    ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                    ctx.R1 = _res;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the link address with the Thumb bit set. After the call, if
                // unwinding is in progress and TryResumeAt cannot resume at that address minus
                // one, this method returns at once. Every helper call below follows the same
                // pattern.
                ctx.R14 = 134911525u;
                Funcs.CheckMapCollision_80A585C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134911524u)) {
                    return;
                }
                // The shift by 24 keeps only the low byte of the helper's result, so Z reports
                // whether that byte is zero.
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                /* lsls r0, r0, #0x18 */
                ctx.R0 = (ctx.R0 << 24);
                {
                    uint _a = ctx.R0;
                    uint _b = 0u;
                    uint _res = _a - _b;
                    ctx.Z = _res == 0u;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _res)) < 0;
                }
                /* bne.n */
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // A nonzero low byte from CheckMapCollision_80A585C ends the routine with R0 =
                    // 1.
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3_05;
                }
            }
            /* movs r1, #0x8e */
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            // Reloads the same flag word, this time for bit 2.
            ctx.R1 = 142u;
            /* lsls r1, r1, #1 */
            ctx.R1 = ctx.R1 << 1;
            /* adds r0, r5, r1 */
            ctx.R0 = (ctx.R5 + ctx.R1);
            /* ldr r0, [r0] */
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1074282504u);
            /* movs r1, #2 */
            ctx.R1 = 2u;
            /* ands r0, r1 */
            ctx.R0 = (ctx.R0 & ctx.R1);
            ctx.Z = ctx.R0 == 0u;
            /* beq.n */
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // Bit 2 set: calls sub_80A58C8 with the same SP and SP+8 argument pair as the bit
                // 1 call.
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                /* mov r0, sp */
                ctx.R0 = ctx.R13;
                /* adds r1, r4, #0 */
                {
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _res = _a + _b;
                    ctx.N = (int)(_res) < 0;
                    ctx.Z = _res == 0u;
                    ctx.C = _res < _a;
                    ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                    ctx.R1 = _res;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134911557u;
                Funcs.sub_80A58C8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134911556u)) {
                    return;
                }
                // Again, only the low byte of the result decides the outcome.
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                /* lsls r0, r0, #0x18 */
                ctx.R0 = (ctx.R0 << 24);
                {
                    uint _a = ctx.R0;
                    uint _b = 0u;
                    uint _res = _a - _b;
                    ctx.Z = _res == 0u;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _res)) < 0;
                }
                /* bne.n */
                if (!ctx.Z) {
                    // A nonzero low byte returns 1. A zero byte falls through to the bit 4 test.
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3_05;
                }
            }
            /* movs r4, #0x8e */
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            // R4 becomes 284 here and keeps that value for reading the entry's flag word and for
            // the +38 offset below.
            ctx.R4 = 142u;
            /* lsls r4, r4, #1 */
            ctx.R4 = ctx.R4 << 1;
            /* adds r0, r5, r4 */
            ctx.R0 = (ctx.R5 + ctx.R4);
            /* ldr r0, [r0] */
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1074282504u);
            /* movs r1, #4 */
            ctx.R1 = 4u;
            /* ands r0, r1 */
            ctx.R0 = (ctx.R0 & ctx.R1);
            ctx.Z = ctx.R0 == 0u;
            /* beq.n */
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 4 clear goes to L1_08, which tests bits 8 and 16.
                goto L1_08;
            }
            // Arguments are R0 = the signed halfword at R5+0, R1 = 0x44, and R2 and R3 = this
            // routine's second and third arguments, kept in R7 and R8.
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            /* movs r2, #0 */
            ctx.R2 = 0u;
            /* ldrsh r0, [r5, r2] */
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R2, 473570362u);
            /* movs r1, #0x44 */
            ctx.R1 = 68u;
            /* adds r2, r7, #0 */
            {
                uint _a = ctx.R7;
                uint _b = 0u;
                uint _res = _a + _b;
                ctx.N = (int)(_res) < 0;
                ctx.Z = _res == 0u;
                ctx.C = _res < _a;
                ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                ctx.R2 = _res;
            }
            /* mov r3, r8 */
            ctx.R3 = ctx.R8;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134911593u;
            Funcs.GetLivesCollision_80A92A0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134911592u)) {
                return;
            }
            // Sign-extends the low halfword of the result into R2 and R9. For example, 0xFFFF
            // becomes -1.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            /* lsls r0, r0, #0x10 */
            ctx.R0 = (ctx.R0 << 16);
            /* asrs r2, r0, #0x10 */
            ctx.R2 = (uint)(((int)ctx.R0) >> 16);
            /* mov r9, r2 */
            ctx.R9 = ctx.R2;
            {
                // A negative index goes to L1_08. Zero or above selects an entry below.
                uint _a = ctx.R2;
                uint _b = 0u;
                uint _res = _a - _b;
                ctx.N = (int)(_res) < 0;
                ctx.V = (int)((_a ^ _b) & (_a ^ _res)) < 0;
            }
            /* blt.n */
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1_08;
            }
            // Each entry is 496 bytes, because (i<<5 - i)<<4 = 31*i*16. For example, i = 2 gives
            // offset 992 from the base pointer read from a fixed address.
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(7, 1, 3, 0, 3);
            ctx.R1 = 50338692u;
            /* lsls r0, r2, #5 */
            ctx.R0 = (ctx.R2 << 5);
            /* subs r0, r0, r2 */
            ctx.R0 = (ctx.R0 - ctx.R2);
            /* lsls r0, r0, #4 */
            ctx.R0 = (ctx.R0 << 4);
            /* ldr r1, [r1] */
            ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 422582576u);
            /* adds r6, r1, r0 */
            ctx.R6 = (ctx.R1 + ctx.R0);
            /* adds r0, r6, r4 */
            ctx.R0 = (ctx.R6 + ctx.R4);
            /* ldr r1, [r0] */
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1074282504u);
            /* movs r0, #0x40 */
            ctx.R0 = 64u;
            /* ands r0, r1 */
            ctx.R0 = (ctx.R0 & ctx.R1);
            /* cmp r0, #0 */
            {
                // R1 holds the word at entry+0x11C, since R4 is still 284. If its bit 0x40 is
                // clear, the routine returns 1 without calling the action.
                uint _n = ctx.R0;
                uint _m = 0u;
                uint _res = _n - _m;
                ctx.Z = _res == 0u;
                ctx.C = _n >= _m;
                ctx.V = (int)((_n ^ _m) & (_n ^ _res)) < 0;
            }
            /* beq.n */
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3_05;
            }
            // 128<<2 = 512, so this tests bit 0x200 of the same entry flag word still in R1.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            /* movs r0, #0x80 */
            ctx.R0 = 128u;
            /* lsls r0, r0, #2 */
            ctx.R0 = ctx.R0 << 2;
            /* ands r1, r0 */
            ctx.R1 = (ctx.R1 & ctx.R0);
            /* cmp r1, #0 */
            {
                uint _n = ctx.R1;
                uint _m = 0u;
                uint _res = _n - _m;
                ctx.Z = _res == 0u;
                ctx.C = _n >= _m;
                ctx.V = (int)((_n ^ _m) & (_n ^ _res)) < 0;
            }
            /* beq.n */
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // R4 becomes 284+38 = 322. The signed byte at R5+322 is passed with R1 = 5 to
                // TransformDirection1, and the result's low byte is stored at offset 322 of the
                // entry in R6.
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                /* adds r4, #0x26 */
                ctx.R4 = (ctx.R4 + 38u);
                /* adds r0, r5, r4 */
                {
                    uint _a = ctx.R5;
                    uint _b = ctx.R4;
                    uint _res = _a + _b;
                    ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                    ctx.R0 = _res;
                }
                /* ldrb r0, [r0] */
                ctx.R0 = Memory.Read8(ctx.R0, 369104384u);
                /* lsls r0, r0, #0x18 */
                ctx.R0 = (ctx.R0 << 24);
                /* asrs r0, r0, #0x18 */
                {
                    uint _res = (uint)(((int)ctx.R0) >> 24);
                    // C receives bit 23, the last bit shifted out. After the shift left by 24,
                    // that bit is always zero.
                    ctx.C = (ctx.R0 & 0x00800000u) != 0u;
                    ctx.R0 = _res;
                }
                /* movs r1, #5 */
                {
                    uint _res = 5u;
                    ctx.N = (int)(_res) < 0;
                    ctx.Z = _res == 0u;
                    ctx.R1 = _res;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134911653u;
                Funcs.TransformDirection1(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134911652u)) {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* adds r4, r6, r4 */
                {
                    uint _a = ctx.R6;
                    uint _b = ctx.R4;
                    uint _res = _a + _b;
                    ctx.C = _res < _a;
                    ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                    ctx.R4 = _res;
                }
                /* strb r0, [r4] */
                Memory.Write8(ctx.R4, (byte)ctx.R0);
            }
            // Runs whether or not bit 0x200 was set. It passes the halfword at R5+0 and the entry
            // index saved in R9.
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            /* movs r3, #0 */
            {
                uint _res = 0u;
                ctx.N = (int)(_res) < 0;
                ctx.Z = _res == 0u;
                ctx.R3 = _res;
            }
            /* ldrsh r0, [r5, r3] */
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R3, 4160747519u);
            /* mov r1, r9 */
            ctx.R1 = ctx.R9;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134911667u;
            Funcs.GroundLives_ExecutePlayerScriptActionLives(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134911666u)) {
                return;
            }
            // This result check is shared by the lives action and by sub_80A8A5C. Pending events
            // run first, then a nonzero low byte returns 2 and a zero byte returns 1.
            L0_06:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            /* lsls r0, r0, #0x18 */
            ctx.R0 = (ctx.R0 << 24);
            {
                uint _a = ctx.R0;
                uint _b = 0u;
                uint _res = _a - _b;
                ctx.Z = _res == 0u;
                ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _res)) < 0;
            }
            /* bne.n */
            if (!ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2_09;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3_05;
            // Reached when bit 4 is clear or GetLivesCollision_80A92A0 returns a negative index.
            // It tests bit 8 of the word at R5+0x11C.
            L1_08:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            /* movs r6, #0x8e */
            ctx.R6 = 142u;
            /* lsls r6, r6, #1 */
            ctx.R6 = ctx.R6 << 1;
            /* adds r0, r5, r6 */
            ctx.R0 = (ctx.R5 + ctx.R6);
            /* ldr r0, [r0] */
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1074282504u);
            /* movs r1, #8 */
            ctx.R1 = 8u;
            /* ands r0, r1 */
            ctx.R0 = (ctx.R0 & ctx.R1);
            ctx.Z = ctx.R0 == 0u;
            /* beq.n */
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // Calls sub_80AC4C8 with R0 = 0x44, R1 = R7 and R2 = R8, the same values as the
                // lives lookup but without the leading halfword.
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                /* movs r0, #0x44 */
                ctx.R0 = 68u;
                /* adds r1, r7, #0 */
                {
                    uint _a = ctx.R7;
                    uint _b = 0u;
                    uint _res = _a + _b;
                    ctx.N = (int)(_res) < 0;
                    ctx.Z = _res == 0u;
                    ctx.C = _res < _a;
                    ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                    ctx.R1 = _res;
                }
                /* mov r2, r8 */
                ctx.R2 = ctx.R8;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134911715u;
                Funcs.sub_80AC4C8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134911714u)) {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                /* lsls r0, r0, #0x10 */
                ctx.R0 = (ctx.R0 << 16);
                /* asrs r4, r0, #0x10 */
                ctx.R4 = (uint)(((int)ctx.R0) >> 16);
                {
                    // A negative result skips the flags check and falls through to the bit 16
                    // test.
                    uint _a = ctx.R4;
                    uint _b = 0u;
                    uint _res = _a - _b;
                    ctx.N = (int)(_res) < 0;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _res)) < 0;
                }
                /* blt.n */
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // GroundObject_GetFlags receives the index in R0 and R1 = SP+0x10, the frame's
                    // last word, which is read back right after the call.
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    /* add r1, sp, #0x10 */
                    ctx.R1 = (ctx.R13 + 0x10u);
                    /* adds r0, r4, #0 */
                    {
                        uint _a = ctx.R4;
                        uint _b = 0u;
                        uint _res = _a + _b;
                        ctx.N = (int)(_res) < 0;
                        ctx.Z = _res == 0u;
                        ctx.C = _res < _a;
                        ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                        ctx.R0 = _res;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134911731u;
                    Funcs.GroundObject_GetFlags(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134911730u)) {
                        return;
                    }
                    // If bit 0x40 of the word written at SP+0x10 is clear, the routine returns 1.
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    /* ldr r0, [sp, #0x10] */
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x10u, 1074282504u);
                    /* movs r1, #0x40 */
                    ctx.R1 = 64u;
                    /* ands r0, r1 */
                    ctx.R0 = (ctx.R0 & ctx.R1);
                    /* cmp r0, #0 */
                    {
                        uint _n = ctx.R0;
                        uint _m = 0u;
                        uint _res = _n - _m;
                        ctx.Z = _res == 0u;
                        ctx.C = _n >= _m;
                        ctx.V = (int)((_n ^ _m) & (_n ^ _res)) < 0;
                    }
                    /* beq.n */
                    if (ctx.Z) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L3_05;
                    }
                    // Passes the halfword at R5+0 and the index in R4 to sub_80A8A5C, whose result
                    // is judged at L0_06.
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    /* movs r1, #0 */
                    ctx.R1 = 0u;
                    /* ldrsh r0, [r5, r1] */
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R1, 4160747519u);
                    /* adds r1, r4, #0 */
                    {
                        uint _a = ctx.R4;
                        uint _b = 0u;
                        uint _res = _a + _b;
                        ctx.N = (int)(_res) < 0;
                        ctx.Z = _res == 0u;
                        ctx.C = _res < _a;
                        ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                        ctx.R1 = _res;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134911751u;
                    Funcs.sub_80A8A5C(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134911750u)) {
                        return;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0_06;
                }
            }
            // Tests bit 16 of the word at R5+0x11C. If it is clear, L4_10 returns 0.
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            /* movs r2, #0x8e */
            ctx.R2 = 142u;
            /* lsls r2, r2, #1 */
            ctx.R2 = ctx.R2 << 1;
            /* adds r0, r5, r2 */
            ctx.R0 = (ctx.R5 + ctx.R2);
            /* ldr r0, [r0] */
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1074282504u);
            /* movs r1, #0x10 */
            ctx.R1 = 16u;
            /* ands r0, r1 */
            ctx.R0 = (ctx.R0 & ctx.R1);
            /* cmp r0, #0 */
            {
                uint _n = ctx.R0;
                uint _m = 0u;
                uint _res = _n - _m;
                ctx.Z = _res == 0u;
                ctx.C = _n >= _m;
                ctx.V = (int)((_n ^ _m) & (_n ^ _res)) < 0;
            }
            /* beq.n */
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4_10;
            }
            // Calls FindGroundEvent with R0 = 0x40 rather than 0x44, and with R1 = R7 and R2 = R8.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            /* movs r0, #0x40 */
            ctx.R0 = 64u;
            /* adds r1, r7, #0 */
            {
                uint _a = ctx.R7;
                uint _b = 0u;
                uint _res = _a + _b;
                ctx.N = (int)(_res) < 0;
                ctx.Z = _res == 0u;
                ctx.C = _res < _a;
                ctx.V = (int)((_a ^ _res) & (_b ^ _res)) < 0;
                ctx.R1 = _res;
            }
            /* mov r2, r8 */
            ctx.R2 = ctx.R8;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134911779u;
            Funcs.FindGroundEvent(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134911778u)) {
                return;
            }
            // The sign-extended result stays in R1 as the second argument of the next call. A
            // negative value returns 0.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            /* lsls r0, r0, #0x10 */
            ctx.R0 = (ctx.R0 << 16);
            /* asrs r1, r0, #0x10 */
            ctx.R1 = (uint)(((int)ctx.R0) >> 16);
            {
                uint _a = ctx.R1;
                uint _b = 0u;
                uint _res = _a - _b;
                ctx.N = (int)(_res) < 0;
                ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _res)) < 0;
            }
            /* blt.n */
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4_10;
            }
            // sub_80A8ACC receives the halfword at R5+0 in R0 and the event index in R1.
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            /* movs r3, #0 */
            {
                uint _res = 0u;
                ctx.N = (int)(_res) < 0;
                ctx.Z = _res == 0u;
                ctx.R3 = _res;
            }
            /* ldrsh r0, [r5, r3] */
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R3, 4191025613u);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134911795u;
            Funcs.sub_80A8ACC(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134911794u)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* lsls r0, r0, #0x18 */
            ctx.R0 = (ctx.R0 << 24);
            {
                uint _a = ctx.R0;
                uint _b = 0u;
                uint _res = _a - _b;
                ctx.Z = _res == 0u;
                ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _res)) < 0;
            }
            /* beq.n */
            if (ctx.Z) {
                // A zero low byte returns 1. A nonzero byte falls into L2_09 and returns 2.
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3_05;
            }
            // Exit that sets R0 = 2, with N and Z set as movs would leave them.
            L2_09:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* movs r0, #2 */
            {
                uint _res = 2u;
                ctx.N = (int)(_res) < 0;
                ctx.Z = _res == 0u;
                ctx.R0 = _res;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5_11;
            // Exit that sets R0 = 1, reached from most of the checks above.
            L3_05:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* movs r0, #1 */
            {
                uint _res = 1u;
                ctx.N = (int)(_res) < 0;
                ctx.Z = _res == 0u;
                ctx.R0 = _res;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5_11;
            // Exit that sets R0 = 0, then falls straight into the shared epilogue.
            L4_10:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            /* movs r0, #0 */
            {
                uint _res = 0u;
                ctx.N = (int)(_res) < 0;
                ctx.Z = _res == 0u;
                ctx.R0 = _res;
            }
            // The shared epilogue first releases the 20-byte local frame.
            L5_11:
            /* add sp, #0x14 */
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            ctx.R13 += 20u;
            /* pop {r3, r4} */
            {
                // The words popped into R3 and R4 are the caller's R8 and R9, saved by the second
                // push, and they are moved back below.
                uint _pop_addr = ctx.R13;
                uint _base = _pop_addr;
                ctx.R3 = Memory.Read32(_base, 1184974497u);
                ctx.R4 = Memory.Read32(_base + 4, 1184974497u);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_base, 2);
                ctx.R13 = (_pop_addr + 8);
            }
            /* mov r8, r3 */
            ctx.R8 = ctx.R3;
            /* mov r9, r4 */
            ctx.R9 = ctx.R4;
            /* pop {r4, r5, r6, r7} */
            {
                // Restores R4 to R7 from the first push, leaving only the saved R14 on the stack.
                uint _pop_addr = ctx.R13;
                uint _base = _pop_addr;
                ctx.R4 = Memory.Read32(_base, 1191724808u);
                ctx.R5 = Memory.Read32(_base + 4, 1191724808u);
                ctx.R6 = Memory.Read32(_base + 8, 1191724808u);
                ctx.R7 = Memory.Read32(_base + 12, 1191724808u);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_base, 4);
                ctx.R13 = (_pop_addr + 16);
            }
            /* pop {r1} */
            {
                // The saved R14 is popped into R1 and used as the jump target below.
                uint _pop_addr = ctx.R13;
                ctx.R1 = Memory.Read32(_pop_addr, 3037771024u);
                ctx.R13 = (_pop_addr + 4);
            }
            /* bx r1 */
            {
                // JumpCycles is charged for the target, with its Thumb bit as the mode flag. A
                // target equal to the entry R14 ends as a plain C# return.
                uint _jump_target = ctx.R1;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_jump_target, (_jump_target & 1u) != 0u);
                if ((_jump_target & ~1u) != return_addr) {
                    // The unsigned subtraction makes targets below 134911406 wrap to large values,
                    // so this single compare covers 134911406 to 134911823. Such a target throws
                    // JumpError, and any other mismatched target goes to IndirectJump.
                    if ((_jump_target & ~1u) - 134911406u < 418u) {
                        throw LibRecomp.Recomp.JumpError("sub_80A95AC", 134911822u, _jump_target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, _jump_target);
                }
            }
        }
    }
}
