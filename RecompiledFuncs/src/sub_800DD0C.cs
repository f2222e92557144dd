/*
 * Runs one emulated Thumb routine on the shared RecompContext: R0 points to an object (kept in R5)
 * and R1 to a second record (kept in R6), and the routine leaves 0 or 1 in R0. Bits 13 and 15 of
 * the halfword at R5+88 pick the first step. One path calls sub_800DCA8 and, only if the word at
 * R5+52 is then 3, scans up to two entries returned by sub_800F18C for one matching the word at
 * R5+56, decrements it and returns 0; otherwise control joins the other path. That path calls
 * RunAxAnimationFrame, derives two signed offsets from both records, advances two halfwords and,
 * when both offsets are in range, calls DoAxFrame_800558C, returning 1. R4 to R8 and the return
 * address sit on the emulated stack from the prologue to the shared epilogue, and Scheduler.Cycles
 * is charged block by block.
 */
using System.Runtime.CompilerServices;

using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {

/// <summary>
/// Takes the object pointer in R0 and a second pointer in R1 and leaves 0 or 1 in R0; callee-saved
/// R4 to R8 are restored from the stack before the return jump.
/// </summary>
public static void sub_800DD0C(RecompContext ctx) {
            // The caller's return address without its Thumb bit; the epilogue compares the popped
            // return address with it to choose between a plain return and an indirect jump.
            uint reachedAddress = ctx.R14 & ~1u;
            // Charges the first block's cost; each later block adds its own fetch cost, with
            // different amounts on the taken and not-taken side of a branch.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 2, 3, 0, 1);
            // Lets due scheduler events run before the body once the cycle count reaches the next
            // event.
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            ulong sp = (ulong)ctx.R13;
            // Pushes R4 to R7 and LR as one 20-byte block, lowest register at the lowest address,
            // so the epilogue can pop them in the same layout; SequentialSaving takes back part of
            // the cycles charged for the five stores.
            sp -= 20;
            Memory.Write32((uint)sp, ctx.R4);
            Memory.Write32((uint)sp + 4, ctx.R5);
            Memory.Write32((uint)sp + 8, ctx.R6);
            Memory.Write32((uint)sp + 12, ctx.R7);
            Memory.Write32((uint)sp + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)sp, 5);
            ctx.R13 = (uint)sp;
            // R8 cannot be pushed directly, so it goes through R7 into its own 4-byte slot below
            // the first block; the epilogue reverses this through R3.
            ctx.R7 = ctx.R8;
            sp = (ulong)ctx.R13;
            Memory.Write32((uint)sp - 4, ctx.R7);
            sp -= 4;
            ctx.R13 = (uint)sp;
            // Reserves 8 bytes used only for the two words stored just before the
            // DoAxFrame_800558C call.
            ctx.R13 -= 8;
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            // R8 holds R5+88 for the rest of the function and is the R0 argument of both
            // RunAxAnimationFrame and DoAxFrame_800558C.
            ctx.R0 = 88;
            ctx.R0 += ctx.R5;
            ctx.R8 = ctx.R0;
            ctx.R1 = Loads.Halfword(ctx.R0, 0x1800180u);
            // Isolates bit 13 (128 << 6 = 0x2000) of the zero-extended halfword at R5+88.
            ctx.R0 = 128;
            ctx.R0 <<= 6;
            ctx.R0 &= ctx.R1;
            uint r0 = ctx.R0;
            ctx.Z = (r0) == 0;
            // Bit 13 set forces R0 to 0; clear takes bit 15 (R1 >> 15 gives 0 or 1 since the load
            // zero-extends). R0 is nonzero only for bit 15 set and bit 13 clear: 0x8000 gives 1,
            // 0xA000 gives 0.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                 Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
             Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R1 >> 15;
L0:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r0_ = ctx.R0, r1_ = 0;
            uint r2_ = r0_ - r1_;
            ctx.N = (int)(r2_) < 0;
            ctx.Z = (r2_) == 0;
            ctx.C = r0_ >= r1_;
            ctx.V = ((int)(r0_ ^ r1_) & (int)(r0_ ^ r2_)) < 0;
            // Nonzero R0 goes straight to the RunAxAnimationFrame path; zero enters the
            // sub_800DCA8 path below.
            if (!ctx.Z) {
                 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                 Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Adding zero just copies R5 into R0 as the call argument; the flags it sets are
                // not read.
                uint r0__ = ctx.R5, r1__ = 0;
                uint r2__ = r0__ + r1__;
                ctx.N = (int)(r2__) < 0;
                ctx.Z = (r2__) == 0;
                ctx.C = r2__ < r0__;
                ctx.V = ((int)(r0__ ^ r2__) & (int)(r1__ ^ r2__)) < 0;
                ctx.R0 = r2__;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address with the Thumb bit set, matching what a BL would leave in LR.
                ctx.R14 = 0x0800DD3Bu;
                 
                Funcs.sub_800DCA8(ctx);
                // If an unwind is in progress and cannot resume at this call's return point, the
                // function exits at once, skipping the epilogue.
                if (IsUnwinding && !TryResumeAt(0x0800DD3Au)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Only exactly 3 at R5+52 runs the search below; any other value falls out of this
                // branch onto the animation path.
                ctx.R0 = Loads.Word(ctx.R5 + 52, 0xD10FD10Fu);
                uint r0___ = ctx.R0, r1___ = 3;
                uint r2___ = r0___ - r1___;
                ctx.Z = (r2___) == 0;
                ctx.C = r0___ >= r1___;
                ctx.V = ((int)(r0___ ^ r1___) & (int)(r0___ ^ r2___)) < 0;
                if (!ctx.Z) {
                     Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                     Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R4 is the search index; it starts at 0 and enters at the bound check at L2.
                    ctx.R4 = 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
// Loop back-edge: checks for due events once per iteration before moving to the next index.
L1:
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    ctx.R4 = ctx.R4 + 1;
L2:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r0____ = ctx.R4, r1____ = 1;
                    uint r2____ = r0____ - r1____;
                    ctx.N = (int)(r2____) < 0;
                    ctx.Z = (r2____) == 0;
                    ctx.C = r0____ >= r1____;
                    ctx.V = ((int)(r0____ ^ r1____) & (int)(r0____ ^ r2____)) < 0;
                    // Signed R4 > 1 ends the search, so only indices 0 and 1 are tried; with no
                    // match the loop exits once R4 reaches 2 and the function still returns 0.
                    if (!ctx.Z && ctx.N == ctx.V) {
                         Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                         Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint r0_____ = ctx.R4, r1_____ = 0;
                        uint r2_____ = r0_____ + r1_____;
                        ctx.N = (int)(r2_____) < 0;
                        ctx.Z = (r2_____) == 0;
                        ctx.C = r2_____ < r0_____;
                        ctx.V = ((int)(r0_____ ^ r2_____) & (int)(r1_____ ^ r2_____)) < 0;
                        ctx.R0 = r2_____;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0800DD51u;
                         
                        // sub_800F18C receives the index in R0; its R0 result is used as a pointer
                        // whose first word is compared and whose second word is decremented.
                        Funcs.sub_800F18C(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0800DD50u)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        ctx.R2 = ctx.R0;
                        // A mismatch between the entry's first word and the word at R5+56 moves on
                        // to the next index; a match decrements the entry's word at offset 4 by
                        // one and ends the search.
                        ctx.R1 = Loads.Word(ctx.R2, 0x42814281u);
                        ctx.R0 = Loads.Word(ctx.R5 + 56, 0xD1F4D1F4u);
                        uint r1______ = ctx.R1, r0______ = ctx.R0;
                        uint r2______ = r1______ - r0______;
                        ctx.Z = (r2______) == 0;
                        if (!ctx.Z) {
                             Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R2 + 4, 0x60506050u);
                            uint r0_______ = ctx.R0, r1_______ = 1;
                            uint r2_______ = r0_______ - r1_______;
                            ctx.C = r0_______ >= r1_______;
                            ctx.V = ((int)(r0_______ ^ r1_______) & (int)(r0_______ ^ r2_______)) < 0;
                            ctx.R0 = r2_______;
                            Memory.Write32(ctx.R2 + 4, ctx.R0);
                        }
                    }
                    // Both ways out of the search land here and return 0 through the shared
                    // epilogue.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r0________ = 0;
                    ctx.N = (int)(r0________) < 0;
                    ctx.Z = (r0________) == 0;
                    ctx.R0 = r0________;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                }
            }
            // Reached when R0 was nonzero above or when the word at R5+52 was not 3;
            // RunAxAnimationFrame gets R5+88 in R0.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800DD6Bu;
             
            Funcs.RunAxAnimationFrame(ctx);
            if (IsUnwinding && !TryResumeAt(0x0800DD6Au)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R4 becomes 3 when any of the low three bits of the word at R5+8 are set; otherwise
            // -3 when the signed word at R5+20 is 3, 4 or 5, and 3 for any other value. For
            // example 4 at R5+20 gives R4 = 0 - 3 = 0xFFFFFFFD.
            ctx.R4 = 0;
            ctx.R0 = Loads.Word(ctx.R5 + 8, 0x40084008u);
            ctx.R1 = 7;
            ctx.R0 &= ctx.R1;
            uint r0_________ = ctx.R0;
            ctx.Z = (r0_________) == 0;
            if (!ctx.Z) {
                 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                 Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5 + 20, 0xDC03DC03u);
                uint r0__________ = ctx.R0, r1__________ = 5;
                uint r2__________ = r0__________ - r1__________;
                ctx.N = (int)(r2__________) < 0;
                ctx.Z = (r2__________) == 0;
                ctx.V = ((int)(r0__________ ^ r1__________) & (int)(r0__________ ^ r2__________)) < 0;
                // Signed greater than 5 skips to the +3 step.
                if (!ctx.Z && ctx.N == ctx.V) {
                     Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                     Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r0___________ = ctx.R0, r1___________ = 3;
                    uint r2___________ = r0___________ - r1___________;
                    ctx.N = (int)(r2___________) < 0;
                    ctx.V = ((int)(r0___________ ^ r1___________) & (int)(r0___________ ^ r2___________)) < 0;
                    // Signed less than 3 also takes the +3 step, so only 3 to 5 reach the -3 step.
                    if (ctx.N != ctx.V) {
                         Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                         Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 - 3;
                         Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L3;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
             Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = 3;
L3:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R2 is 0 when the word at R5+32 is -1 (0 - 1 = 0xFFFFFFFF); otherwise it packs the
            // halfword at R5+30 in its top half and the halfword at R5+28 in its bottom half.
            ctx.R2 = 0;
            ctx.R1 = Loads.Word(ctx.R5 + 32, 0x42404240u);
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            uint r2____________ = ctx.R1, r0____________ = ctx.R0;
            uint r1____________ = r2____________ - r0____________;
            ctx.Z = (r1____________) == 0;
            if (ctx.Z) {
                 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                 Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 0, 2);
                ctx.R0 = Loads.Halfword(ctx.R5 + 30, 0x8BAA8BAAu);
                ctx.R0 <<= 16;
                ctx.R2 = Loads.Halfword(ctx.R5 + 28, 0x04100410u);
                ctx.R2 |= ctx.R0;
            }
             Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R1 is the low half of R2 sign-extended, and R7 keeps that half in its top 16 bits
            // until it is sign-extended again in the R4 sum. A value of 99 in either half skips
            // the drawing step and returns 1; R2 = 0x00630000 has a high half of 99.
            ctx.R0 = ctx.R2 << 16;
            ctx.R1 = unchecked((uint)((int)(ctx.R0) >> 16));
            ctx.R7 = ctx.R0;
            uint r1_____________ = ctx.R1, r0_____________ = 99;
            uint r2_____________ = r1_____________ - r0_____________;
            ctx.Z = (r2_____________) == 0;
            ctx.C = r1_____________ >= r0_____________;
            ctx.V = ((int)(r1_____________ ^ r0_____________) & (int)(r1_____________ ^ r2_____________)) < 0;
            if (ctx.Z) {
                 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                 Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R2 now holds the signed high half.
                ctx.R0 = unchecked((uint)((int)(ctx.R2) >> 16));
                ctx.R2 = ctx.R0;
                uint r2______________ = ctx.R2, r0______________ = 99;
                uint r1______________ = r2______________ - r0______________;
                ctx.Z = (r1______________) == 0;
                ctx.C = r2______________ >= r0______________;
                ctx.V = ((int)(r2______________ ^ r0______________) & (int)(r2______________ ^ r1______________)) < 0;
                if (ctx.Z) {
                     Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                     Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    // R3 is the word at R5+36, unless that word is exactly 65535, in which case it
                    // becomes half the signed difference of the halfwords at R5+26 and R6+2, plus
                    // R4.
                    ctx.R3 = Loads.Word(ctx.R5 + 36, 0x42834283u);
                    ctx.R0 = 65535;
                    uint r3_ = ctx.R3, r0_______________ = ctx.R0;
                    uint r1_______________ = r3_ - r0_______________;
                    ctx.Z = (r1_______________) == 0;
                    if (!ctx.Z) {
                         Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                         Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                        ctx.R1 = 26;
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0x5EF15EF1u);
                        ctx.R3 = 2;
                        ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 0x0FC10FC1u);
                        ctx.R0 -= ctx.R1;
                        // Adding the sign bit before the arithmetic shift makes the halving round
                        // toward zero: -5 becomes -4 and then -2, while 5 becomes 2.
                        ctx.R1 = ctx.R0 >> 31;
                        ctx.R0 += ctx.R1;
                        ctx.R0 = unchecked((uint)((int)(ctx.R0) >> 1));
                        ctx.R3 = ctx.R0 + ctx.R4;
                    }
                     Scheduler.Cycles += 8 + CPUTiming.ROMFetch(13, 2, 8, 2, 6);
                    // R4 becomes the signed halfword at R5+24 minus the one at R6, plus the low
                    // half from R2; R2 becomes the signed halfword at R5+26 minus the one at R6+2,
                    // plus the high half. Both use the values read before the updates below.
                    ctx.R4 = 24;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R4, 0x5F315F31u);
                    ctx.R4 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R4, 0x14391439u);
                    ctx.R0 -= ctx.R1;
                    ctx.R1 = unchecked((uint)((int)(ctx.R7) >> 16));
                    ctx.R4 = ctx.R0 + ctx.R1;
                    ctx.R7 = 26;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 0x5FF15FF1u);
                    ctx.R7 = 2;
                    ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R7, 0x18821882u);
                    ctx.R0 -= ctx.R1;
                    ctx.R2 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R5;
                    // The halfwords at R5+204 and R5+206 are added to those at R5+24 and R5+26 and
                    // stored back truncated to 16 bits, so these two fields change whether or not
                    // DoAxFrame_800558C is called.
                    ctx.R0 += 204;
                    ctx.R0 = Loads.Halfword(ctx.R0, 0x18401840u);
                    ctx.R1 = Loads.Halfword(ctx.R5 + 24, 0x83288328u);
                    ctx.R0 += ctx.R1;
                    Memory.Write16(ctx.R5 + 24, (ushort)ctx.R0);
                    ctx.R0 = ctx.R5;
                    ctx.R0 += 206;
                    ctx.R0 = Loads.Halfword(ctx.R0, 0x19C019C0u);
                    ctx.R7 = Loads.Halfword(ctx.R5 + 26, 0x83688368u);
                    ctx.R0 += ctx.R7;
                    Memory.Write16(ctx.R5 + 26, (ushort)ctx.R0);
                    // Unsigned range check: R4 + 63 must not exceed 183 << 1 = 366, so R4 in
                    // -63..303 passes; R4 = -64 wraps to 0xFFFFFFFF and fails, and R4 = 304 gives
                    // 367 and fails.
                    ctx.R1 = ctx.R4;
                    ctx.R1 += 63;
                    ctx.R0 = 183;
                    ctx.R0 <<= 1;
                    uint r1________________ = ctx.R1, r0________________ = ctx.R0;
                    uint r2________________ = r1________________ - r0________________;
                    ctx.Z = (r2________________) == 0;
                    ctx.C = r1________________ >= r0________________;
                    ctx.V = ((int)(r1________________ ^ r0________________) & (int)(r1________________ ^ r2________________)) < 0;
                    if (ctx.C && !ctx.Z) {
                         Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                         Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // R2 must be signed greater than -64 and at most 223, so -63..223 passes;
                        // outside either bound the call is skipped and the function still returns
                        // 1.
                        ctx.R0 = 64;
                        ctx.R0 = 0 - ctx.R0;
                        uint r2_________________ = ctx.R2, r0_________________ = ctx.R0;
                        uint r1_________________ = r2_________________ - r0_________________;
                        ctx.N = (int)(r1_________________) < 0;
                        ctx.Z = (r1_________________) == 0;
                        ctx.C = r2_________________ >= r0_________________;
                        ctx.V = ((int)(r2_________________ ^ r0_________________) & (int)(r2_________________ ^ r1_________________)) < 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                             Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                             Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint r2_____________________ = ctx.R2, r0_____________________ = 223;
                            uint r1_____________________ = r2_____________________ - r0_____________________;
                            ctx.N = (int)(r1_____________________) < 0;
                            ctx.Z = (r1_____________________) == 0;
                            ctx.C = r2_____________________ >= r0_____________________;
                            ctx.V = ((int)(r2_____________________ ^ r0_____________________) & (int)(r2_____________________ ^ r1_____________________)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                 Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                 Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
                                // Fills the reserved slots: SP gets the word at R5+60 and SP+4 the
                                // address R5+40, while R0 to R3 carry R5+88, R4, R2 and R3.
                                ctx.R0 = Loads.Word(ctx.R5 + 60, 0x1C281C28u);
                                Memory.Write32(ctx.R13, ctx.R0);
                                ctx.R0 = ctx.R5;
                                ctx.R0 += 40;
                                Memory.Write32(ctx.R13 + 4, ctx.R0);
                                ctx.R0 = ctx.R8;
                                uint r4_ = ctx.R4, r1__ = 0;
                                uint r2__ = r4_ + r1__;
                                ctx.N = (int)(r2__) < 0;
                                ctx.Z = (r2__) == 0;
                                ctx.C = r2__ < r4_;
                                ctx.V = ((int)(r4_ ^ r2__) & (int)(r1__ ^ r2__)) < 0;
                                ctx.R1 = r2__;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0800DE27u;
                                 
                                Funcs.DoAxFrame_800558C(ctx);
                                if (IsUnwinding && !TryResumeAt(0x0800DE26u)) {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
             // Every exit of the animation path, whether or not DoAxFrame_800558C ran, returns 1.
             Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint r0_______________________ = 1;
            ctx.N = (int)(r0_______________________) < 0;
            ctx.Z = (r0_______________________) == 0;
            ctx.R0 = r0_______________________;
L4:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 8;
            sp = (ulong)ctx.R13;
            ctx.R3 = Memory.Read32((uint)sp, 0xBCF0BCF0u);
            ctx.R13 = (uint)sp + 4;
            ctx.R8 = ctx.R3;
            sp = (ulong)ctx.R13;
            ctx.R4 = Memory.Read32((uint)sp, 0x47084708u);
            ctx.R5 = Memory.Read32((uint)sp + 4, 0x47084708u);
            ctx.R6 = Memory.Read32((uint)sp + 8, 0x47084708u);
            ctx.R7 = Memory.Read32((uint)sp + 12, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)sp, 4);
            ctx.R13 = (uint)sp + 16;
            sp = (ulong)ctx.R13;
            ctx.R1 = Memory.Read32((uint)sp, 0xffffffffu);
            ctx.R13 = (uint)sp + 4;
            uint addr_ = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(addr_, (addr_ & 1) != 0);
            // A popped address equal to the entry LR is a plain return. Otherwise a target from
            // 0x0800DD0E up to 298 bytes on raises JumpError, and any other target is passed to
            // IndirectJump.
            if ((addr_ & ~1u) != reachedAddress) {
                if ((addr_ & ~1u) - 0x0800DD0Eu < 298u) throw JumpError("sub_800DD0C", 0x0800DE32u, addr_);
                IndirectJump(ctx, addr_);
            }
        }
    }
}
