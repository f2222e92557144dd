/*
 * Maps a 2-D vector to a direction index, emulating the recompiled routine's registers, flags,
 * stack and cycle count through ctx, Memory and Scheduler. Each method takes in R0 the address of
 * two signed 32-bit words, called X (offset 0) and Y (offset 4) below, and returns its index in
 * R0. VecDirection8Radial gives 0 to 7, VecDirection4Radial gives 0, 2, 4 or 6, and both give -1
 * for (0,0). Each method pushes registers, reads the words, takes absolute values, branches on the
 * signs and on magnitude compares, then pops and leaves through the saved LR. Cycle costs are
 * added for the path taken, with one event check at entry.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns in R0 an index from 0 to 7. It gives 0 when positive Y dominates, 4 for negative
        /// Y, 2 for positive X and 6 for negative X. The diagonals (X&gt;0,Y&gt;0),
        /// (X&gt;0,Y&lt;0), (X&lt;0,Y&lt;0) and (X&lt;0,Y&gt;0) give 1, 3, 5 and 7, and (0,0) gives
        /// -1. An axis dominates only when its magnitude is strictly more than twice the other's.
        /// Example X=3, Y=7: 7 &gt; 2*3, so 0. X=3, Y=6: 6 &gt; 6 fails and 3 &lt;= 12, so 1.
        /// </summary>
        public static void VecDirection8Radial(RecompContext ctx) {
            // LR on entry with bit 0 cleared. The return path compares the popped address against
            // it to tell a plain return to the caller from a jump elsewhere.
            uint reloadR14 = ctx.R14 & ~1U;

            // Cycles for the entry instructions are charged first, and pending scheduler events
            // run before any of the method's memory traffic. This is the method's only event
            // check, so later cycles just accumulate.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Pushes r4, r5 and LR in ascending address order below the current stack pointer. The
            // pop at L_Return reads them back from the same 12 bytes in the same order, so the two
            // must stay in step.
            uint sp = ctx.R13;
            uint spNew = sp - 12;
            Memory.Write32(spNew,     ctx.R4);
            Memory.Write32(spNew + 4, ctx.R5);
            Memory.Write32(spNew + 8, ctx.R14);
            // The CPUTiming.SequentialSaving amount for the three-word store is taken off the
            // cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spNew, 3);

            // R13 is updated only after the stores, which address memory through the local copy in
            // sp.
            ctx.R13 = sp - 12;
            ctx.R4 = ctx.R0;
            // R0 = X. R4 keeps the vector address for the Y read and is later overwritten by a
            // second load of X.
            ctx.R0 = Loads.Word(ctx.R4, 0xDA00DA00);

            { // cmp r0,#0
                // This is a compare against zero. With b = 0, r equals a and a ^ r is 0, so V is
                // always false and N == V reduces to a signed a >= 0.
                uint a = ctx.R0, b = 0;
                uint r = a - b;
                ctx.N = (int)r < 0;
                ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
            }
            // Non-negative X is kept and negative X is negated to its absolute value. Each branch
            // charges its own fetch cost for the taken or untaken path.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0 - ctx.R0; // neg r0,r0
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R1 = |X| is kept for the later compares against 2|Y|.
            ctx.R1 = ctx.R0;
            // R3 = Y, left signed for the sign tests below. R5, and then R2, receive |Y|.
            ctx.R3 = Loads.Word(ctx.R4 + 4, 0x2B002B00);
            ctx.R5 = ctx.R3;
            { // cmp r3,#0
                uint a = ctx.R3, b = 0;
                uint r = a - b;
                ctx.N = (int)r < 0;
                ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 0 - ctx.R3; // neg r5,r3
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = ctx.R5;
            // X is loaded again into R4 because R0 now holds |X| and is reused below for doubled
            // magnitudes.
            ctx.R4 = Loads.Word(ctx.R4, 0xDA13DA13);
            { // cmp r4,#0
                uint a = ctx.R4, b = 0;
                uint r = a - b;
                ctx.N = (int)r < 0;
                ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
            }
            // Signed test on X. The else branch handles X < 0; X >= 0 continues after this block.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // cmp r3,#0
                    uint a = ctx.R3, b = 0;
                    uint r = a - b;
                    ctx.N = (int)r < 0;
                    ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                }
                // Within X < 0, the else branch handles Y < 0 and answers 4, 6 or 5. Y >= 0
                // continues after it and answers 0, 6 or 7.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R0 = 2|X| for the dominance test on Y.
                    ctx.R0 = ctx.R0 << 1; // lsl r0,r0,#1
                    { // cmp r2,r0
                        // This is a full compare: C is an unsigned a >= b and V marks signed
                        // overflow of a - b. Example a = 0x7FFFFFFF, b = 0xFFFFFFFF (-1): r =
                        // 0x80000000, so N is set, and (a ^ b) & (a ^ r) has its top bit set, so V
                        // is set. N == V then reports a >= b in signed terms.
                        uint a = ctx.R2, b = ctx.R0;
                        uint r = a - b;
                        ctx.N = (int)r < 0;
                        ctx.Z = r == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                    }
                    // Signed greater-than (Z clear and N == V). Here |Y| > 2|X| with Y negative
                    // gives direction 4.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Four;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R0 = 2|Y|, computed from R5, which holds |Y|.
                    ctx.R0 = ctx.R5 << 1; // lsl r0,r5,#1
                    { // cmp r1,r0
                        uint a = ctx.R1, b = ctx.R0;
                        uint r = a - b;
                        ctx.N = (int)r < 0;
                        ctx.Z = r == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                    }
                    // |X| > 2|Y| with X negative gives 6 through L_Six, a label placed later in
                    // the X < 0 block.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Six;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    { // mov r0,#5
                        uint a = 0x5;
                        ctx.N = (int)a < 0;
                        ctx.Z = a == 0;
                        ctx.R0 = a;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Return;
                }
                // Here X < 0 and Y >= 0, including Y == 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 1; // lsl r0,r0,#1
                { // cmp r2,r0
                    uint a = ctx.R2, b = ctx.R0;
                    uint r = a - b;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                }
                // |Y| > 2|X| gives 0. When Y is 0 this cannot hold because |X| > 0, so X < 0, Y =
                // 0 ends at 6.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Zero;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5 << 1; // lsl r0,r5,#1
                { // cmp r1,r0
                    uint a = ctx.R1, b = ctx.R0;
                    uint r = a - b;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                }
                // Signed less-or-equal: |X| <= 2|Y| means no axis dominates and gives 7. Otherwise
                // control falls into L_Six and gives 6. Example X = -7, Y = 3: 7 <= 6 fails, so 6.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Seven;
                }
            // Reached by fall-through from the compare above or by goto from the Y < 0 case. Both
            // mean X < 0 and |X| > 2|Y|.
            L_Six:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // mov r0,#6
                    uint a = 0x6;
                    ctx.N = (int)a < 0;
                    ctx.Z = a == 0;
                    ctx.R0 = a;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            L_Seven:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // mov r0,#7
                    uint a = 0x7;
                    ctx.N = (int)a < 0;
                    ctx.Z = a == 0;
                    ctx.R0 = a;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }
            // X >= 0 here. This second test on X sends X > 0 to the else branch, while X == 0
            // skips ahead to the Y-only checks.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { // cmp r4,#0
                uint a = ctx.R4, b = 0;
                uint r = a - b;
                ctx.N = (int)r < 0;
                ctx.Z = r == 0;
                ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // cmp r3,#0
                    uint a = ctx.R3, b = 0;
                    uint r = a - b;
                    ctx.N = (int)r < 0;
                    ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                }
                // For X > 0, Y < 0 takes the else branch (4, 2 or 3) and Y >= 0 the code after it
                // (0, 2 or 1).
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 1; // lsl r0,r0,#1
                    { // cmp r2,r0
                        uint a = ctx.R2, b = ctx.R0;
                        uint r = a - b;
                        ctx.N = (int)r < 0;
                        ctx.Z = r == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Four;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5 << 1; // lsl r0,r5,#1
                    { // cmp r1,r0
                        uint a = ctx.R1, b = ctx.R0;
                        uint r = a - b;
                        ctx.N = (int)r < 0;
                        ctx.Z = r == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                    }
                    // |X| > 2|Y| with X positive gives 2 through L_Two, which the Y >= 0 case also
                    // uses.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Two;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    { // mov r0,#3
                        uint a = 0x3;
                        ctx.N = (int)a < 0;
                        ctx.Z = a == 0;
                        ctx.R0 = a;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Return;
                }
                // Here X > 0 and Y >= 0. For Y == 0 the result is 2, because 0 > 2|X| fails and
                // |X| <= 0 fails.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 1; // lsl r0,r0,#1
                { // cmp r2,r0
                    uint a = ctx.R2, b = ctx.R0;
                    uint r = a - b;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Zero;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5 << 1; // lsl r0,r5,#1
                { // cmp r1,r0
                    uint a = ctx.R1, b = ctx.R0;
                    uint r = a - b;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                }
                // |X| <= 2|Y| gives the diagonal 1; otherwise control falls into L_Two. Example X
                // = 7, Y = 3: 3 > 14 fails and 7 <= 6 fails, so 2.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_One;
                }
            L_Two:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // mov r0,#2
                    uint a = 0x2;
                    ctx.N = (int)a < 0;
                    ctx.Z = a == 0;
                    ctx.R0 = a;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            L_One:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // mov r0,#1
                    uint a = 0x1;
                    ctx.N = (int)a < 0;
                    ctx.Z = a == 0;
                    ctx.R0 = a;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }
            // X == 0 here, so only the sign of Y matters. Y < 0 falls through to L_Four and Y >= 0
            // goes to L_Sign.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { // cmp r3,#0
                uint a = ctx.R3, b = 0;
                uint r = a - b;
                ctx.N = (int)r < 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Sign;
            }
        // Shared by the negative-Y-dominant cases from both signs of X and by X == 0, Y < 0.
        L_Four:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { // mov r0,#4
                uint a = 0x4;
                ctx.N = (int)a < 0;
                ctx.Z = a == 0;
                ctx.R0 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_Return;
        // Y > 0 falls through to L_Zero and returns 0. Y == 0, the zero vector, returns -1.
        L_Sign:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { // cmp r3,#0
                uint a = ctx.R3, b = 0;
                uint r = a - b;
                ctx.N = (int)r < 0;
                ctx.Z = r == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Negating 1 yields 0xFFFFFFFF, which is -1. N is set, Z is clear, C is clear
                // because 0 >= 1 is false, and V is clear.
                ctx.R0 = 0x1; // mov r0,#1
                { // neg r0,r0
                    uint d = ctx.R0;
                    uint r = 0 - d;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = 0 >= d;
                    ctx.V = (int)((0 ^ d) & (0 ^ r)) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }
        // Entered by goto from the positive-Y-dominant cases, or by fall-through from L_Sign when
        // X == 0 and Y > 0.
        L_Zero:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            { // mov r0,#0
                uint a = 0x0;
                ctx.N = (int)a < 0;
                ctx.Z = a == 0;
                ctx.R0 = a;
            }
        // Every path meets here with the result in R0. The pop uses R13 as the push left it, so no
        // path may move R13 in between.
        L_Return:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13 = ctx.R13;
            uint spPop = r13;
            // r4 and r5 are restored from the two lowest words of the frame, and their
            // sequential-read saving is subtracted as it was for the push.
            ctx.R4 = Memory.Read32(spPop, 0x47084708);      // pop {r4,r5}
            ctx.R5 = Memory.Read32(spPop + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spPop, 2);
            ctx.R13 = r13 + 8;
            uint r13b = ctx.R13;
            uint spPop2 = r13b;
            // The third word is the saved LR. It is popped into R1 rather than PC, so R1 is
            // overwritten and the return goes through bx.
            ctx.R1 = Memory.Read32(spPop2, 0);              // pop {r1} (saved LR)
            ctx.R13 = r13b + 4;
            uint target = ctx.R1;
            // Bit 0 of the target is passed to CPUTiming.JumpCycles to select the cost of the
            // jump.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A match with the entry LR means a normal return, so the C# method simply exits.
            // Otherwise the unsigned subtraction folds a two-sided range check into one compare,
            // since a target below 0x08002C62 wraps to a large value. Targets inside the 140 bytes
            // from 0x08002C62 throw Recomp.JumpError; all others go to Recomp.IndirectJump.
            if ((target & ~1U) != reloadR14) { // bx r1
                if ((target & ~1U) - 0x08002C62U < 140U) throw Recomp.JumpError("VecDirection8Radial", 0x08002CECU, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Has the same input and return path as VecDirection8Radial but returns only 0, 2, 4 or 6,
        /// plus -1 for the zero vector. The larger magnitude wins, and a tie goes to the X
        /// direction, 2 or 6. Example X = 5, Y = -5: |Y| &gt; |X| fails, so 2. X = 5, Y = -6 gives
        /// 4. Only r4 and LR are saved, in an 8-byte frame.
        /// </summary>
        public static void VecDirection4Radial(RecompContext ctx) {
            // Entry LR without bit 0, compared on return as in VecDirection8Radial.
            uint reloadR14 = ctx.R14 & ~1U;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint sp = ctx.R13;
            uint spNew = sp - 8;
            Memory.Write32(spNew,     ctx.R4);
            Memory.Write32(spNew + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spNew, 2);

            ctx.R13 = sp - 8;
            ctx.R4 = ctx.R0;
            // R3 = X, and its absolute value ends up in R1 below.
            ctx.R3 = Loads.Word(ctx.R4, 0xDA00DA00);

            { // cmp r3,#0
                uint a = ctx.R3, b = 0;
                uint r = a - b;
                ctx.N = (int)r < 0;
                ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = 0 - ctx.R3; // neg r3,r3
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = ctx.R3;
            // R3 is reused for Y and kept signed. R0, and then R2, receive |Y|.
            ctx.R3 = Loads.Word(ctx.R4 + 4, 0x2B002B00);
            ctx.R0 = ctx.R3;
            { // cmp r3,#0
                uint a = ctx.R3, b = 0;
                uint r = a - b;
                ctx.N = (int)r < 0;
                ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0 - ctx.R3; // neg r0,r3
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = ctx.R0;
            // X is reloaded into R0 for the sign tests because R3 now holds Y.
            ctx.R0 = Loads.Word(ctx.R4, 0xDA08DA08);
            { // cmp r0,#0
                uint a = ctx.R0, b = 0;
                uint r = a - b;
                ctx.N = (int)r < 0;
                ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
            }
            // X < 0 takes the else branch and X >= 0 continues after it.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // cmp r3,#0
                    uint a = ctx.R3, b = 0;
                    uint r = a - b;
                    ctx.N = (int)r < 0;
                    ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                }
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // For X < 0, Y < 0, |Y| > |X| gives 4; otherwise the result is 6.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    { // cmp r2,r1
                        uint a = ctx.R2, b = ctx.R1;
                        uint r = a - b;
                        ctx.N = (int)r < 0;
                        ctx.Z = r == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Four;
                    }
                    // The untaken-compare fetch and the branch fetch are charged separately before
                    // the jump to L_Six.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Six;
                }
                // For X < 0, Y >= 0, |Y| > |X| gives 0; otherwise control falls through to 6.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // cmp r2,r1
                    uint a = ctx.R2, b = ctx.R1;
                    uint r = a - b;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Zero;
                }
            L_Six:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // mov r0,#6
                    uint a = 0x6;
                    ctx.N = (int)a < 0;
                    ctx.Z = a == 0;
                    ctx.R0 = a;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }
            // X >= 0 here. X == 0 takes the first branch and skips to the Y-only tests, while X >
            // 0 takes the else branch.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { // cmp r0,#0
                uint a = ctx.R0, b = 0;
                uint r = a - b;
                ctx.N = (int)r < 0;
                ctx.Z = r == 0;
                ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // cmp r3,#0
                    uint a = ctx.R3, b = 0;
                    uint r = a - b;
                    ctx.N = (int)r < 0;
                    ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                }
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // For X > 0, Y < 0, |Y| > |X| gives 4; otherwise the result is 2.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    { // cmp r2,r1
                        uint a = ctx.R2, b = ctx.R1;
                        uint r = a - b;
                        ctx.N = (int)r < 0;
                        ctx.Z = r == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Four;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Two;
                }
                // For X > 0, Y >= 0, |Y| > |X| gives 0; otherwise control falls through to 2.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // cmp r2,r1
                    uint a = ctx.R2, b = ctx.R1;
                    uint r = a - b;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Zero;
                }
            L_Two:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // mov r0,#2
                    uint a = 0x2;
                    ctx.N = (int)a < 0;
                    ctx.Z = a == 0;
                    ctx.R0 = a;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }
            // X == 0 here. Y >= 0 goes to L_Sign and Y < 0 falls into L_Four.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { // cmp r3,#0
                uint a = ctx.R3, b = 0;
                uint r = a - b;
                ctx.N = (int)r < 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Sign;
            }
        L_Four:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { // mov r0,#4
                uint a = 0x4;
                ctx.N = (int)a < 0;
                ctx.Z = a == 0;
                ctx.R0 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_Return;
        // Y > 0 falls through to L_Zero and returns 0. Y == 0 returns -1 through the negation of
        // 1.
        L_Sign:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { // cmp r3,#0
                uint a = ctx.R3, b = 0;
                uint r = a - b;
                ctx.N = (int)r < 0;
                ctx.Z = r == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x1; // mov r0,#1
                { // neg r0,r0
                    uint d = ctx.R0;
                    uint r = 0 - d;
                    ctx.N = (int)r < 0;
                    ctx.Z = r == 0;
                    ctx.C = 0 >= d;
                    ctx.V = (int)((0 ^ d) & (0 ^ r)) < 0;
                    ctx.R0 = r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }
        L_Zero:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            { // mov r0,#0
                uint a = 0x0;
                ctx.N = (int)a < 0;
                ctx.Z = a == 0;
                ctx.R0 = a;
            }
        // The frame is 8 bytes, with r4 at the stack pointer and the saved LR above it.
        L_Return:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13 = ctx.R13;
            uint spPop = r13;
            ctx.R4 = Memory.Read32(spPop, 0x47084708);      // pop {r4}
            ctx.R13 = r13 + 4;
            uint r13b = ctx.R13;
            uint spPop2 = r13b;
            // The saved LR goes into R1, overwriting it, and then serves as the bx target.
            ctx.R1 = Memory.Read32(spPop2, 0);              // pop {r1} (saved LR)
            ctx.R13 = r13b + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target that does not match the entry LR is checked against the 96 bytes from
            // 0x08002CF2. Inside that range it throws Recomp.JumpError; otherwise
            // Recomp.IndirectJump dispatches it.
            if ((target & ~1U) != reloadR14) { // bx r1
                if ((target & ~1U) - 0x08002CF2U < 96U) throw Recomp.JumpError("VecDirection4Radial", 0x08002D50U, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
