/*
 * Draws a window's text through an emulated ARM register context in two passes. The first pass
 * calls AddDoubleUnderScoreHighlight once for every entry of a fixed table of signed-halfword
 * coordinate pairs. The second pass walks a zero-terminated byte string and calls
 * DrawCharOnWindowWidth12 once per byte, taking each byte's position from the table entry with the
 * same index. Both methods take the string in R0, a value in R1 that is passed unchanged to every
 * call, and in R2 a vertical offset whose low 16 bits are sign-extended. Both keep one reserved
 * stack word as the fifth argument slot for every call and return through the saved link value.
 * Scheduler.Cycles is charged throughout, and Recomp.HandleEvents runs whenever it reaches
 * Scheduler.NextEvent, both at entry and at the top of every loop pass.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Uses a 54-entry table starting at 135114688, passes 11 in R3 to each highlight call, and
        /// draws at most 54 characters.
        /// </summary>
        public static void UpdatePassword1Window(RecompContext ctx) {
            // The caller's link value with bit 0 cleared; the epilogue compares the popped target
            // against it to choose between an ordinary return and Recomp.IndirectJump.
            uint _return = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4–R7 and then R14 into five consecutive words at frame-20, lowest register
            // at the lowest address, which is the order the epilogue reads them back.
            uint frame = ctx.R13;
            uint stk = frame - 20;
            Write32(stk + 0, ctx.R4);
            Write32(stk + 4, ctx.R5);
            Write32(stk + 8, ctx.R6);
            Write32(stk + 12, ctx.R7);
            Write32(stk + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stk, 5);
            ctx.R13 = frame - 20;
            // R8 is saved by copying it into R7 and pushing that word below the other five; the
            // epilogue restores it the same way, through R3.
            ctx.R7 = ctx.R8;
            uint tmpSp0 = ctx.R13;
            Write32(tmpSp0 - 4, ctx.R7);
            ctx.R13 = tmpSp0 - 4;
            // Reserves one word at the new stack top; each call's fifth argument is written to
            // exactly this word, so R13 must not move inside the loops.
            ctx.R13 = ctx.R13 - 4;
            // R8 keeps the string pointer and R7 keeps the pass-through value for the whole
            // method, because the calls reuse R0–R3.
            ctx.R8 = ctx.R0;
            ctx.R7 = ctx.R1;
            // Sign-extends the low half of R2 into R6, and the upper 16 bits are dropped; for
            // example, a low half of 65526 gives R6 = -10.
            ctx.R2 = ctx.R2 << 16;
            ctx.R6 = unchecked((uint)(unchecked((int)(ctx.R2)) >> 16));
            // R5 steps through the 4-byte table entries, and R4 counts down from 53, so the loop
            // runs 54 times with R4 = 53 down to 0.
            ctx.R5 = 135114688u;
            ctx.R4 = 53;
            while (true) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 3, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = 0;
                // Each entry holds two signed halfwords: the one at +0 goes to R1 as is, and the
                // one at +2 goes to R2 after adding R6 plus 11.
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1579834922u);
                ctx.R0 = 2;
                ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 806039563u);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 11;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R0 = 5;
                // Fifth argument 5 goes in the reserved stack word; R0 then gets the pass-through
                // value and R3 gets 11.
                Write32(ctx.R13, ctx.R0);
                { uint _a = ctx.R7; uint _b = 0; uint _r = unchecked(_a + _b); ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; }
                { uint _tmp = 11; ctx.N = (int)_tmp < 0; ctx.Z = _tmp == 0; ctx.R3 = _tmp; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the point to come back to; if the runtime is unwinding and TryResumeAt
                // rejects the point one below it, the method returns at once, leaving its pushed
                // words and saved registers unrestored.
                ctx.R14 = 134307391;
                Funcs.AddDoubleUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134307390)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 4;
                // The compare with zero can never set V, so the break is taken only when R4 turns
                // negative, right after the pass with R4 = 0.
                ctx.R4 = ctx.R4 - 1;
                { uint _a = ctx.R4; uint _b = 0; uint _r = unchecked(_a - _b); ctx.N = (int)_r < 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
                if (ctx.N != ctx.V) { break; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R4 becomes the table index for the drawing pass; if the string's first byte is zero,
            // no character is drawn and the code goes straight to the epilogue.
            ctx.R4 = 0;
            ctx.R1 = ctx.R8;
            ctx.R0 = Read8(ctx.R1, 3492401193u);
            { uint _tmp = ctx.R0; uint _imm = 0; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _tmp >= _imm; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R5 now walks the string one byte at a time, in step with R4.
                ctx.R5 = ctx.R8;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // Picks 6 or 7 for R3 from R4 using signed compares, where Z or N != V means
                    // R4 is at most the constant. The result is 7 for indices 0–4, 6 for 5–12, 7
                    // for 13–22, 6 for 23–30, 7 for 31–40, 6 for 41–48 and 7 for 49–53. For
                    // example, R4 = 25 is above 4 (6), above 12 (7), above 17 and 22 (6), then at
                    // most 30, so it stays 6.
                    ctx.R3 = 7;
                    { uint _tmp = ctx.R4; uint _imm = 4; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R3 = 6;
                        { uint _tmp = ctx.R4; uint _imm = 12; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R3 = 7;
                            { uint _tmp = ctx.R4; uint _imm = 17; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                            if (ctx.Z || ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // When R4 is above 17, R3 is already 7 and is left as is; both
                                // 18–22 and the next range down give 7.
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                { uint _tmp = ctx.R4; uint _imm = 22; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R3 = 6;
                                    { uint _tmp = ctx.R4; uint _imm = 30; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                                    if (ctx.Z || ctx.N != ctx.V) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R3 = 7;
                                        { uint _tmp = ctx.R4; uint _imm = 35; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            { uint _tmp = ctx.R4; uint _imm = 40; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                                            if (ctx.Z || ctx.N != ctx.V) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                // Unlike the compares before it, this one keeps 7
                                                // when R4 is above 48 and sets 6 otherwise.
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                { uint _tmp = ctx.R4; uint _imm = 48; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                                                if (!ctx.Z && ctx.N == ctx.V) {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                    ctx.R3 = 6;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 5, 1, 4);
                    // Recomputes the entry address as base + R4*4 (for example, R4 = 3 reads
                    // base+12). The x halfword goes to R0, and the y halfword plus R6 goes to R1,
                    // without the extra 11 used by the highlight pass.
                    ctx.R0 = 135114688u;
                    ctx.R1 = ctx.R4 << 2;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R2 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 1586060937u);
                    ctx.R2 = 2;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 2016049194u);
                    { uint _a = ctx.R1; uint _b = ctx.R6; uint _r = unchecked(_a + _b); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R1 = _r; }
                    // R2 is the current string byte, and the reserved stack word gets the
                    // pass-through value from R7 as the fifth argument.
                    ctx.R2 = Read8(ctx.R5, 4160550908u);
                    Write32(ctx.R13, ctx.R7);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134307479;
                    Funcs.DrawCharOnWindowWidth12(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134307478)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Both cursors advance together; once R4 passes 53 the loop ends, so no more
                    // than one character per table entry is drawn even if no zero byte is reached.
                    ctx.R5 = ctx.R5 + 1;
                    ctx.R4 = ctx.R4 + 1;
                    { uint _tmp = ctx.R4; uint _imm = 53; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _tmp >= _imm; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Otherwise reads the next byte, and a zero byte ends the drawing pass.
                    ctx.R0 = Read8(ctx.R5, 3520516566u);
                    { uint _tmp = ctx.R0; uint _imm = 0; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _tmp >= _imm; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Drops the reserved argument word, then pops the saved R8 through R3.
            ctx.R13 = ctx.R13 + 4;
            uint tmpSp1 = ctx.R13;
            uint tmpSp3 = tmpSp1 + 0;
            ctx.R3 = Read32(tmpSp3, 3169893616u);
            ctx.R13 = tmpSp1 + 4;
            ctx.R8 = ctx.R3;
            uint tmpSp5 = ctx.R13;
            uint tmpSp7 = tmpSp5 + 0;
            // Restores R4–R7 from the four consecutive words and moves R13 past them.
            ctx.R4 = Read32(tmpSp7, 1191200512u);
            ctx.R5 = Read32(tmpSp7 + 4, 1191200512u);
            ctx.R6 = Read32(tmpSp7 + 8, 1191200512u);
            ctx.R7 = Read32(tmpSp7 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSp7, 4);
            ctx.R13 = tmpSp5 + 16;
            uint tmpSp9 = ctx.R13;
            uint tmpSp11 = tmpSp9 + 0;
            // The saved link value is popped into R0, which overwrites whatever the last call left
            // there.
            ctx.R0 = Read32(tmpSp11, 2948640704u);
            ctx.R13 = tmpSp9 + 4;
            uint tmpPc13 = ctx.R0;
            // If the target with bit 0 cleared equals _return, the method simply ends. A target
            // inside the range given with the method name raises Recomp.JumpError, and any other
            // target is handed to Recomp.IndirectJump before returning.
            Scheduler.Cycles += CPUTiming.JumpCycles(tmpPc13, (tmpPc13 & 1u) != 0u);
            { if ((tmpPc13 & ~1u) != _return) { if ((tmpPc13 & ~1u) >= 134307346 && (tmpPc13 & ~1u) < 134307508) { throw Recomp.JumpError("UpdatePassword1Window", 134307502, tmpPc13); } Recomp.IndirectJump(ctx, tmpPc13); return; } }
        }

        /// <summary>
        /// Follows the same steps as UpdatePassword1Window with a 24-entry table, 12 in R3 for each
        /// highlight call, and at most 24 characters drawn.
        /// </summary>
        public static void UpdatePassword2Window(RecompContext ctx) {
            uint _return = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint frame = ctx.R13;
            // Saves R4–R7 and R14 in the same five-word layout, which the epilogue relies on.
            uint stk = frame - 20;
            Write32(stk + 0, ctx.R4);
            Write32(stk + 4, ctx.R5);
            Write32(stk + 8, ctx.R6);
            Write32(stk + 12, ctx.R7);
            Write32(stk + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stk, 5);
            ctx.R13 = frame - 20;
            // R8 is pushed through R7, and one more word is reserved for the fifth argument of
            // every call.
            ctx.R7 = ctx.R8;
            uint tmpSp15 = ctx.R13;
            Write32(tmpSp15 - 4, ctx.R7);
            ctx.R13 = tmpSp15 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R8 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R2 = ctx.R2 << 16;
            // R6 gets the sign-extended low half of R2 as the vertical offset; R8 keeps the string
            // pointer and R7 the pass-through value.
            ctx.R6 = unchecked((uint)(unchecked((int)(ctx.R2)) >> 16));
            // This base is 54 × 4 = 216 bytes past the first method's table base. R4 starts at 23,
            // so the highlight loop covers 24 entries.
            ctx.R5 = 135114904u;
            ctx.R4 = 23;
            while (true) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 3, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = 0;
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1579834922u);
                ctx.R0 = 2;
                // The entry's +2 halfword plus R6 plus 11 becomes R2, as in the first method.
                ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 806039563u);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 11;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R0 = 5;
                // Stack argument 5 and R0 set to the pass-through value are shared with the first
                // method, but R3 is 12 here.
                Write32(ctx.R13, ctx.R0);
                { uint _a = ctx.R7; uint _b = 0; uint _r = unchecked(_a + _b); ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; }
                { uint _tmp = 12; ctx.N = (int)_tmp < 0; ctx.Z = _tmp == 0; ctx.R3 = _tmp; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Same unwinding check as the other calls: a rejected resume point makes the
                // method return without restoring anything.
                ctx.R14 = 134307555;
                Funcs.AddDoubleUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134307554)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 4;
                ctx.R4 = ctx.R4 - 1;
                { uint _a = ctx.R4; uint _b = 0; uint _r = unchecked(_a - _b); ctx.N = (int)_r < 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
                if (ctx.N != ctx.V) { break; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R4 = 0;
            ctx.R1 = ctx.R8;
            // An empty string, meaning a zero first byte, skips the drawing pass entirely.
            ctx.R0 = Read8(ctx.R1, 3491745823u);
            { uint _tmp = ctx.R0; uint _imm = 0; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _tmp >= _imm; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = ctx.R8;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // Chooses R3 from R4 with signed compares: 7 for indices 0–3, 6 for 4–7, 7 for
                    // 8–15, 6 for 16–19 and 7 for 20–23.
                    ctx.R3 = 7;
                    { uint _tmp = ctx.R4; uint _imm = 3; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R3 = 6;
                        { uint _tmp = ctx.R4; uint _imm = 7; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R3 = 7;
                            { uint _tmp = ctx.R4; uint _imm = 15; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                            if (ctx.Z || ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                { uint _tmp = ctx.R4; uint _imm = 19; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                                // Keeps 7 when R4 is above 19, otherwise sets 6.
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R3 = 6;
                                }
                            }
                        }
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 5, 1, 4);
                    // Entry address is base + R4*4; the x and y halfwords go to R0 and R1, with R6
                    // added to y only.
                    ctx.R0 = 135114904u;
                    ctx.R1 = ctx.R4 << 2;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R2 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 1586060937u);
                    ctx.R2 = 2;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 2016049194u);
                    { uint _a = ctx.R1; uint _b = ctx.R6; uint _r = unchecked(_a + _b); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R1 = _r; }
                    // R2 is the current string byte, and the pass-through value goes to the
                    // reserved stack word.
                    ctx.R2 = Read8(ctx.R5, 4160550908u);
                    Write32(ctx.R13, ctx.R7);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134307623;
                    Funcs.DrawCharOnWindowWidth12(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134307622)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 1;
                    // Stops once R4 passes 23, which limits drawing to 24 characters.
                    ctx.R4 = ctx.R4 + 1;
                    { uint _tmp = ctx.R4; uint _imm = 23; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _tmp >= _imm; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // A zero byte also ends the pass, whichever limit is reached first.
                    ctx.R0 = Read8(ctx.R5, 3521171936u);
                    { uint _tmp = ctx.R0; uint _imm = 0; uint _r = unchecked(_tmp - _imm); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _tmp >= _imm; ctx.V = (int)((_tmp ^ _imm) & (_tmp ^ _r)) < 0; }
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Drops the argument word and restores R8 through R3, then R4–R7.
            ctx.R13 = ctx.R13 + 4;
            uint tmpSp16 = ctx.R13;
            uint tmpSp18 = tmpSp16 + 0;
            ctx.R3 = Read32(tmpSp18, 3169893616u);
            ctx.R13 = tmpSp16 + 4;
            ctx.R8 = ctx.R3;
            uint tmpSp20 = ctx.R13;
            uint tmpSp22 = tmpSp20 + 0;
            ctx.R4 = Read32(tmpSp22, 1191200512u);
            ctx.R5 = Read32(tmpSp22 + 4, 1191200512u);
            ctx.R6 = Read32(tmpSp22 + 8, 1191200512u);
            ctx.R7 = Read32(tmpSp22 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpSp22, 4);
            ctx.R13 = tmpSp20 + 16;
            uint tmpSp24 = ctx.R13;
            uint tmpSp26 = tmpSp24 + 0;
            // Pops the saved link value into R0 as the jump target.
            ctx.R0 = Read32(tmpSp26, 2962796696u);
            ctx.R13 = tmpSp24 + 4;
            uint tmpPc27 = ctx.R0;
            // A target that matches _return ends the method normally. One inside this method's own
            // given range throws Recomp.JumpError, and any other is dispatched through
            // Recomp.IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(tmpPc27, (tmpPc27 & 1u) != 0u);
            { if ((tmpPc27 & ~1u) != _return) { if ((tmpPc27 & ~1u) >= 134307510 && (tmpPc27 & ~1u) < 134307652) { throw Recomp.JumpError("UpdatePassword2Window", 134307646, tmpPc27); } Recomp.IndirectJump(ctx, tmpPc27); return; } }
        }
    }
}
