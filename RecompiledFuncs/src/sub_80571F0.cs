/*
 * Both methods model ARM Thumb routines on a register context. Each adds instruction costs to
 * Scheduler.Cycles and handles due events on entry. Each pushes the link register on the stack
 * held in R13 and ends by popping it and comparing it with the address saved at entry. sub_80571F0
 * follows the word at R0+0x70 to a structure and tests its bytes, and the halfword at R1+2,
 * against fixed values to return 0 or 1 in R0. sub_805727C keeps its three arguments in R4-R6
 * across calls to other routines in Funcs and returns 0 or a byte-sized value in R0.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a structure in R0 and a second pointer in R1, and returns 1 or 0 in R0. The byte
        /// at +0xFF of the structure pointed to from R0+0x70 picks the test. For 1 the halfword at
        /// R1+2 is checked against four values. For 2 the byte at +0xC0 picks a further test. Any
        /// other value returns 0 at once.
        /// </summary>
        public static void sub_80571F0(RecompContext ctx) {
            // Bit 0 of a return address only marks Thumb state, so it is cleared here and at the
            // end, letting a return to the caller match whether or not that bit is set.
            uint saved_return = ctx.R14 & ~(uint)1;
            // Entry cost is added before the event check, so an event that falls due by this point
            // is handled before any memory is read.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes the return address one word below the stack pointer. Every exit path pops it
            // into R1 and jumps through it, so no path may leave other words on the stack.
            uint _sp13b = (ctx.R13);
            Write32(_sp13b - 4, ctx.R14);
            ctx.R13 = _sp13b - 4;
            // R0 is replaced by the pointer stored at offset 0x70 of the incoming structure. The
            // later reads at +0xFF and +0xC0 are made from this pointer, not from the argument.
            ctx.R0 = Word(ctx.R0 + 0x70, 0x32FF32FF);
            ctx.R2 = (ctx.R0);
            ctx.R2 = ctx.R2 + 0xFF;
            // This byte stays in R2 and is tested twice: against 1 here and against 2 at
            // loc_8057222.
            ctx.R2 = Read8(ctx.R2, 0xD109D109);
            {
                // Only Z is updated, since only an equality branch follows. N, C and V keep
                // whatever values they had before.
                uint res = ctx.R2 - 0x1;
                ctx.Z = res == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8057222;
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Byte equal to 1: the halfword at R1+2 is compared in turn with 0x88, 0xA2, 0x39
                // and 0x40. Any match returns 0 and anything else returns 1. For example, 0x39
                // fails the first two tests and jumps to loc_8057200 at the third.
                ctx.R1 = Halfword(ctx.R1 + 0x2, 0xD037D037);
                {
                    uint res = ctx.R1 - 0x88;
                    ctx.Z = res == 0;
                    // C is set when no unsigned borrow occurs and V on signed overflow, as a
                    // compare instruction sets them. Only Z decides the branch that follows.
                    ctx.C = ctx.R1 >= 0x88;
                    ctx.V = ((int)((ctx.R1 ^ 0x88) & (ctx.R1 ^ res)) < 0);
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_8057200;
                }
                // Each test that falls through is charged its own fetch cost before the next
                // compare.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint res = ctx.R1 - 0xA2;
                    ctx.Z = res == 0;
                    ctx.C = ctx.R1 >= 0xA2;
                    ctx.V = ((int)((ctx.R1 ^ 0xA2) & (ctx.R1 ^ res)) < 0);
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_8057200;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint res = ctx.R1 - 0x39;
                    ctx.Z = res == 0;
                    ctx.C = ctx.R1 >= 0x39;
                    ctx.V = ((int)((ctx.R1 ^ 0x39) & (ctx.R1 ^ res)) < 0);
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_8057200;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint res = ctx.R1 - 0x40;
                    ctx.Z = res == 0;
                    ctx.C = ctx.R1 >= 0x40;
                    ctx.V = ((int)((ctx.R1 ^ 0x40) & (ctx.R1 ^ res)) < 0);
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_8057200;
                }
                // None of the four values matched, so control goes to the result-1 exit.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_805727A;
            }
            // Reached only when the byte at +0xFF is not 1. Any value other than 2 (0 or 3, say)
            // returns 0 here.
            loc_8057222:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint res = ctx.R2 - 0x2;
                ctx.Z = res == 0;
                ctx.C = ctx.R2 >= 0x2;
                ctx.V = ((int)((ctx.R2 ^ 0x2) & (ctx.R2 ^ res)) < 0);
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8057200;
            }
            else {
                // Byte equal to 2: the cost covers the byte load from the structure.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R0 still holds the pointer loaded from +0x70, so this reads that structure's
                // byte at +0xC0. The pointer is overwritten because nothing after this needs it.
                ctx.R0 = ctx.R0 + 0xC0;
                ctx.R0 = Read8(ctx.R0, 0xD105D105);
                {
                    uint res = ctx.R0 - 0x9;
                    ctx.Z = res == 0;
                }
                // Any byte other than 9 is tested against 10 at loc_8057240.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_8057240;
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Byte 9 case: a halfword of 0x20 or 0xDB returns 0, and every other halfword
                    // returns 1.
                    ctx.R1 = Halfword(ctx.R1 + 0x2, 0xD027D027);
                    {
                        uint res = ctx.R1 - 0x20;
                        ctx.Z = res == 0;
                        ctx.C = ctx.R1 >= 0x20;
                        ctx.V = ((int)((ctx.R1 ^ 0x20) & (ctx.R1 ^ res)) < 0);
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto loc_8057200;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint res = ctx.R1 - 0xDB;
                        ctx.Z = res == 0;
                        ctx.C = ctx.R1 >= 0xDB;
                        ctx.V = ((int)((ctx.R1 ^ 0xDB) & (ctx.R1 ^ res)) < 0);
                    }
                    // Not 0xDB either, so the result is 1. Equality falls through below to the
                    // result-0 exit.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto loc_805727A;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_8057200;
                }
            }
            // Reached when the byte at +0xC0 is not 9. Anything other than 10 returns 1.
            loc_8057240:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint res = ctx.R0 - 0xA;
                ctx.Z = res == 0;
                ctx.C = ctx.R0 >= 0xA;
                ctx.V = ((int)((ctx.R0 ^ 0xA) & (ctx.R0 ^ res)) < 0);
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_805727A;
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Byte 10 case: 0x76 and 0x128 return 0 at once and values other than 0x77 return
                // 1. Only 0x77 goes on to the table lookup.
                ctx.R1 = Halfword(ctx.R1 + 0x2, 0xD01FD01F);
                {
                    uint res = ctx.R1 - 0x76;
                    ctx.Z = res == 0;
                    ctx.C = ctx.R1 >= 0x76;
                    ctx.V = ((int)((ctx.R1 ^ 0x76) & (ctx.R1 ^ res)) < 0);
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_8057200;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 0x94 shifted left once gives 0x128. It is built in two steps because the
                // immediate move holds only eight bits.
                ctx.R0 = 0x94;
                ctx.R0 = ctx.R0 << 1;
                {
                    uint res = ctx.R1 - ctx.R0;
                    ctx.Z = res == 0;
                    ctx.C = ctx.R1 >= ctx.R0;
                    ctx.V = ((int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ res)) < 0);
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_8057200;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint res = ctx.R1 - 0x77;
                    ctx.Z = res == 0;
                    ctx.C = ctx.R1 >= 0x77;
                    ctx.V = ((int)((ctx.R1 ^ 0x77) & (ctx.R1 ^ res)) < 0);
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_805727A;
                }
                // For 0x77, a pointer is loaded from the fixed address 0x203B418. The signed
                // halfword at that pointer plus 0x3A0E becomes a table index.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                ctx.R0 = 0x203B418;
                ctx.R0 = Word(ctx.R0, 0x18401840);
                ctx.R1 = 0x3A0E;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0x0;
                // R2 is zeroed only to serve as the register offset of this signed load.
                ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 0xDA00DA00);
                {
                    // Comparing with zero always leaves V clear, so N equal to V means the index
                    // is non-negative. A negative index is set to 0.
                    uint res = ctx.R1 - 0x0;
                    ctx.N = ((int)(res) < 0);
                    ctx.V = ((int)((ctx.R1 ^ 0x0) & (ctx.R1 ^ res)) < 0);
                }
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0x0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Signed greater-than test: an index above 0x4A is clamped to 0x4A, so it ends
                    // in the range 0..0x4A.
                    uint res = ctx.R1 - 0x4A;
                    ctx.N = ((int)(res) < 0);
                    ctx.Z = res == 0;
                    ctx.V = ((int)((ctx.R1 ^ 0x4A) & (ctx.R1 ^ res)) < 0);
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0x4A;
                }
                // Each table entry spans 8 bytes from 0x80F5D10, and its first halfword is read.
                // Index 3 reads 0x80F5D10 + 24 = 0x80F5D28. The clamp keeps the highest read at
                // 0x80F5D10 + 0x250 = 0x80F5F60.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                ctx.R0 = 0x80F5D10;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = Halfword(ctx.R1, 0xD007D007);
                {
                    uint res = ctx.R0 - 0x76;
                    ctx.Z = res == 0;
                    ctx.C = ctx.R0 >= 0x76;
                    ctx.V = ((int)((ctx.R0 ^ 0x76) & (ctx.R0 ^ res)) < 0);
                }
                // A first halfword of 0x76 returns 0. Any other value falls through to loc_805727A
                // and returns 1.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_8057200;
                }
            }
            // Result 1 exit. N and Z are set from the value as a flag-setting move sets them.
            loc_805727A:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0x1;
            {
                uint res = ctx.R0;
                ctx.N = ((int)(res) < 0);
                ctx.Z = res == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_805724E;
            // Result 0 exit, shared by every rejecting path above.
            loc_8057200:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            {
                uint res = ctx.R0;
                ctx.N = ((int)(res) < 0);
                ctx.Z = res == 0;
            }
            // Common epilogue: pops the saved return address into R1, leaving R0 as the result.
            loc_805724E:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint _sp13 = (ctx.R13);
                uint _eaddr = _sp13;
                ctx.R1 = (Read32(_eaddr, 0));
                ctx.R13 = _sp13 + 4;
            }
            {
                uint _ret = (uint)(ctx.R1);
                // Jump cost depends on the target and on whether bit 0 selects Thumb state.
                Scheduler.Cycles += CPUTiming.JumpCycles(_ret, (_ret & 1) != 0);
                // A target that differs from the saved return address throws JumpError if it lies
                // inside this routine (0x80571F2 up to 0x805727A). Any other target is dispatched
                // through IndirectJump, and this method then returns without further work.
                if ((_ret & ~(uint)1) != saved_return) {
                    if ((_ret & ~(uint)1) >= 0x80571F2 && (_ret & ~(uint)1) < 0x805727A) {
                        throw JumpError(nameof(sub_80571F0), 0x8057278, _ret);
                    }
                    IndirectJump(ctx, _ret);
                    return;
                }
                return;
            }
        }
        
        /// <summary>
        /// Takes three arguments in R0, R1 and R2 and returns R0. The result is 0 if IsFloorOver
        /// gives a non-zero byte, if either of the first two arguments fails EntityIsValid, or if
        /// the second argument's structure at +0x70 has a zero byte at +0x158 or a zero halfword at
        /// +0xE. Otherwise the third argument leads to a byte-sized value that is returned, except
        /// when a final check on the second argument passes, which calls sub_80429C8 and returns 0.
        /// </summary>
        public static void sub_805727C(RecompContext ctx) {
            uint saved_return = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                // Stores R4, R5, R6 and R14 as one block with R4 at the lowest address. The
                // epilogue pops R4-R6 first and the return address last, matching this layout.
                uint _sp13b = (ctx.R13) - 16;
                Write32(_sp13b + 0, ctx.R4);
                Write32(_sp13b + 4, ctx.R5);
                Write32(_sp13b + 8, ctx.R6);
                Write32(_sp13b + 12, ctx.R14);
                // The cost SequentialSaving gives for the four stores is subtracted from the cycle
                // count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp13b, 4);
                ctx.R13 = _sp13b;
            }
            // The arguments move into R4-R6 because the calls below may overwrite R0-R3. R6 holds
            // the first argument, R5 the second and R4 the third.
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R4 = ctx.R2;
            {
                uint res = ctx.R4 + 0x0;
                ctx.N = ((int)(res) < 0);
                ctx.Z = res == 0;
                ctx.C = res < ctx.R4;
                ctx.V = ((int)((ctx.R4 ^ res) & (0x0 ^ res)) < 0);
                ctx.R4 = res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set. Afterwards, if unwinding is in progress
            // and TryResumeAt rejects the same address with bit 0 clear, this method returns at
            // once without restoring registers or the stack.
            ctx.R14 = 0x8057289;
            Funcs.IsFloorOver(ctx);
            if (IsUnwinding && !TryResumeAt(0x8057288)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte for the zero test, so a result of 0x100
            // counts as zero.
            ctx.R0 = ctx.R0 << 24;
            {
                uint res = ctx.R0 - 0x0;
                ctx.Z = res == 0;
                ctx.C = ctx.R0 >= 0x0;
                ctx.V = ((int)((ctx.R0 ^ 0x0) & (ctx.R0 ^ res)) < 0);
            }
            // A non-zero byte from IsFloorOver returns 0.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8057364;
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // EntityIsValid is called on the first argument here and on the second below. A
                // zero low byte from either returns 0.
                ctx.R0 = ctx.R6;
                {
                    uint res = ctx.R0 + 0x0;
                    ctx.N = ((int)(res) < 0);
                    ctx.Z = res == 0;
                    ctx.C = res < ctx.R0;
                    ctx.V = ((int)((ctx.R0 ^ res) & (0x0 ^ res)) < 0);
                    ctx.R0 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8057295;
                Funcs.EntityIsValid(ctx);
                if (IsUnwinding && !TryResumeAt(0x8057294)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint res = ctx.R0 - 0x0;
                    ctx.Z = res == 0;
                    ctx.C = ctx.R0 >= 0x0;
                    ctx.V = ((int)((ctx.R0 ^ 0x0) & (ctx.R0 ^ res)) < 0);
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_8057364;
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    {
                        uint res = ctx.R0 + 0x0;
                        ctx.N = ((int)(res) < 0);
                        ctx.Z = res == 0;
                        ctx.C = res < ctx.R0;
                        ctx.V = ((int)((ctx.R0 ^ res) & (0x0 ^ res)) < 0);
                        ctx.R0 = res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80572A1;
                    Funcs.EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80572A0)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint res = ctx.R0 - 0x0;
                        ctx.Z = res == 0;
                        ctx.C = ctx.R0 >= 0x0;
                        ctx.V = ((int)((ctx.R0 ^ 0x0) & (ctx.R0 ^ res)) < 0);
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto loc_8057364;
                    }
                    else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        // R1 is the pointer at the second argument's +0x70. 0xAC shifted left once
                        // is 0x158, the offset of the byte tested. R1 is kept for the halfword
                        // read at +0xE.
                        ctx.R1 = Word(ctx.R5 + 0x70, 0x520052);
                        ctx.R2 = 0xAC;
                        ctx.R2 = ctx.R2 << 1;
                        ctx.R0 = ctx.R1 + ctx.R2;
                        ctx.R0 = Read8(ctx.R0, 0xD023D023);
                        {
                            uint res = ctx.R0 - 0x0;
                            ctx.Z = res == 0;
                            ctx.C = ctx.R0 >= 0x0;
                            ctx.V = ((int)((ctx.R0 ^ 0x0) & (ctx.R0 ^ res)) < 0);
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto loc_8057364;
                        }
                        else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R2 = 0xE;
                            // The halfword is read as signed, but only zero versus non-zero
                            // matters here. A zero halfword returns 0.
                            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 0xD01FD01F);
                            {
                                uint res = ctx.R0 - 0x0;
                                ctx.Z = res == 0;
                                ctx.C = ctx.R0 >= 0x0;
                                ctx.V = ((int)((ctx.R0 ^ 0x0) & (ctx.R0 ^ res)) < 0);
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto loc_8057364;
                            }
                            else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    // A zero third argument skips the ability check and the call
                                    // below. It becomes 1 at the assignment after this block.
                                    uint res = ctx.R4;
                                    ctx.Z = res == 0;
                                }
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    // Calls AbilityIsActive with the first argument and 0x26 in
                                    // R1. A non-zero low byte doubles the value passed on.
                                    ctx.R0 = ctx.R6;
                                    {
                                        uint res = ctx.R0 + 0x0;
                                        ctx.C = res < ctx.R0;
                                        ctx.V = ((int)((ctx.R0 ^ res) & (0x0 ^ res)) < 0);
                                        ctx.R0 = res;
                                    }
                                    ctx.R1 = 0x26;
                                    {
                                        uint res = ctx.R1;
                                        ctx.N = ((int)(res) < 0);
                                        ctx.Z = res == 0;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x80572C9;
                                    Funcs.AbilityIsActive(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x80572C8)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    {
                                        uint res = ctx.R0 - 0x0;
                                        ctx.Z = res == 0;
                                        ctx.V = ((int)((ctx.R0 ^ 0x0) & (ctx.R0 ^ res)) < 0);
                                    }
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        // Shift left by one, with C taken from bit 31 as a
                                        // flag-setting shift sets it. A third argument of 5
                                        // becomes 10.
                                        ctx.R0 = ctx.R4 << 1;
                                        {
                                            uint res = ctx.R0;
                                            ctx.N = ((int)(res) < 0);
                                            ctx.Z = res == 0;
                                            ctx.C = ((ctx.R4 & 0x80000000U) != 0);
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto loc_8057368;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    // Zero low byte: the third argument is passed on unchanged.
                                    ctx.R0 = ctx.R4;
                                    {
                                        uint res = ctx.R0 + 0x0;
                                        ctx.N = ((int)(res) < 0);
                                        ctx.Z = res == 0;
                                        ctx.C = res < ctx.R0;
                                        ctx.V = ((int)((ctx.R0 ^ res) & (0x0 ^ res)) < 0);
                                        ctx.R0 = res;
                                    }
                                    loc_8057368:
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x80572D9;
                                    // Called with R0 equal to the third argument or its double.
                                    // The low byte of the result replaces R4, so 0x1FF becomes
                                    // 0xFF and 0x100 becomes 0.
                                    Funcs.DungeonRandOutcome_2(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x80572D8)) {
                                        return;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.R4 = ctx.R0 >> 24;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto loc_8057372;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                // Value used when the third argument is zero.
                                ctx.R4 = 0x1;
                                loc_8057372:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    // R4 is now the candidate result. Zero goes straight to
                                    // loc_805736A and returns 0 without the later checks.
                                    uint res = ctx.R4;
                                    ctx.Z = res == 0;
                                }
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto loc_805736A;
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {
                                        // When the first and second arguments are the same value,
                                        // R4 is returned without the second ability check.
                                        uint res = ctx.R6 - ctx.R5;
                                        ctx.Z = res == 0;
                                    }
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto loc_805736A;
                                    }
                                    else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        // Calls AbilityIsActive with the second argument and 0x4C
                                        // in R1. A zero low byte returns R4.
                                        ctx.R0 = ctx.R5;
                                        {
                                            uint res = ctx.R0 + 0x0;
                                            ctx.C = res < ctx.R0;
                                            ctx.V = ((int)((ctx.R0 ^ res) & (0x0 ^ res)) < 0);
                                            ctx.R0 = res;
                                        }
                                        ctx.R1 = 0x4C;
                                        {
                                            uint res = ctx.R1;
                                            ctx.N = ((int)(res) < 0);
                                            ctx.Z = res == 0;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x80572F1;
                                        Funcs.AbilityIsActive(ctx);
                                        if (IsUnwinding && !TryResumeAt(0x80572F0)) {
                                            return;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R0 << 24;
                                        {
                                            uint res = ctx.R0 - 0x0;
                                            ctx.Z = res == 0;
                                        }
                                        if (ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            goto loc_805736A;
                                        }
                                        else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R0 = ctx.R5;
                                            {
                                                uint res = ctx.R0 + 0x0;
                                                ctx.N = ((int)(res) < 0);
                                                ctx.Z = res == 0;
                                                ctx.C = res < ctx.R0;
                                                ctx.V = ((int)((ctx.R0 ^ res) & (0x0 ^ res)) < 0);
                                                ctx.R0 = res;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x80572FD;
                                            // When that check passes, sub_80429C8 is called with
                                            // the second argument. Control then falls out of the
                                            // nested blocks into loc_8057364 and returns 0, not
                                            // R4.
                                            Funcs.sub_80429C8(ctx);
                                            if (IsUnwinding && !TryResumeAt(0x80572FC)) {
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Result 0 exit for every rejecting check and for the path through sub_80429C8.
            loc_8057364:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            {
                uint res = ctx.R0;
                ctx.N = ((int)(res) < 0);
                ctx.Z = res == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_8057392;
            // Returns the byte-sized value held in R4, which is 1 or a result of
            // DungeonRandOutcome_2.
            loc_805736A:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            {
                uint res = ctx.R0 + 0x0;
                ctx.N = ((int)(res) < 0);
                ctx.Z = res == 0;
                ctx.C = res < ctx.R0;
                ctx.V = ((int)((ctx.R0 ^ res) & (0x0 ^ res)) < 0);
                ctx.R0 = res;
            }
            loc_8057392:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores R4-R6 from the three lowest pushed words. As in the prologue, the
                // sequential cost for three words is subtracted.
                uint _sp13 = (ctx.R13);
                uint _eaddr = _sp13;
                ctx.R4 = (Read32(_eaddr, 0x47084708));
                ctx.R5 = (Read32(_eaddr + 4, 0x47084708));
                ctx.R6 = (Read32(_eaddr + 8, 0x47084708));
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp13, 3);
                ctx.R13 = _sp13 + 12;
            }
            {
                // The fourth pushed word, the saved link register, is popped into R1 to become the
                // jump target. R0 keeps the result.
                uint _sp13 = (ctx.R13);
                uint _eaddr = _sp13;
                ctx.R1 = (Read32(_eaddr, 0xB530B530));
                ctx.R13 = _sp13 + 4;
            }
            {
                uint _ret = (uint)(ctx.R1);
                Scheduler.Cycles += CPUTiming.JumpCycles(_ret, (_ret & 1) != 0);
                // A target that differs from the saved address throws JumpError if it lies inside
                // this routine (0x805727E up to 0x8057308). Any other target goes through
                // IndirectJump.
                if ((_ret & ~(uint)1) != saved_return) {
                    if ((_ret & ~(uint)1) >= 0x805727E && (_ret & ~(uint)1) < 0x8057308) {
                        throw JumpError(nameof(sub_805727C), 0x8057306, _ret);
                    }
                    IndirectJump(ctx, _ret);
                    return;
                }
                // Normal return: the popped address matches the caller's, so control simply
                // returns to the C# caller.
                return;
            }
        }
    }
}
