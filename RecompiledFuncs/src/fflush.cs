/*
 * Four routines run on the register file in RecompContext and on the byte-addressed Memory, and
 * work over 88-byte records. __sfmoreglue allocates a block holding a 12-byte header and n
 * records. __sfp walks the chain of such blocks hanging off its argument and claims the first
 * record whose halfword at offset 12 is zero, adding a block of four records when all are taken.
 * std fills in a given record. fflush writes out the bytes pending in a record's buffer through
 * the function pointer at offset 36, or passes a constant function to _fwalk when given zero. Each
 * routine follows the same pattern: it saves R4 upward and R14 on the stack at R13, charges every
 * block's cost to Scheduler.Cycles, runs Recomp.HandleEvents once the budget reaches
 * Scheduler.NextEvent, and returns through the saved R14.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes the record pointer in R0 and returns in R0 either 0, -1 (0xFFFFFFFF) after a
            /// failed write, or whatever _fwalk returns when R0 was zero. R4 holds the record
            /// throughout, R6 the next byte to write and R5 the count still to write.
            /// </summary>
            public static void fflush(RecompContext ctx) {
                // The caller's return address with bit 0 cleared; the exit path compares the
                // popped link against it to decide between a plain C# return and an indirect jump.
                uint temp_lr = ctx.R14 & ~1u;
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(2, 1, 1, 0, 0));
                // Events are checked at entry and again at the head of each loop, so a long write
                // loop cannot run far past Scheduler.NextEvent without servicing them.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5, R6 and R14 at R13-16 in ascending order; block_000177BC pops them
                // from the same offsets, so the two layouts must stay in step.
                var stack = ctx.R13;
                var n = unchecked(stack - (
                    16u
                ));
                Memory.Write32(n, ctx.R4);
                Memory.Write32(unchecked(n + (
                    4u
                )), ctx.R5);
                Memory.Write32(unchecked(n + (
                    8u
                )), ctx.R6);
                Memory.Write32(unchecked(n + (
                    12u
                )), ctx.R14);
                // The four stores are one multi-register transfer, so SequentialSaving gives back
                // the cycles that four separate accesses would have overcharged.
                Scheduler.Cycles -= (long)(CPUTiming.SequentialSaving(n, 4));
                ctx.R13 = unchecked(stack - (
                    16u
                ));
                // Only the Z result of this compare against zero is used, to split the
                // zero-argument path from the single-record path.
                ctx.R4 = ctx.R0;
                var t = unchecked(
                    ctx.R4 - 0u
                );
                ctx.N = (int)(t) < 0;
                ctx.Z = t == 0;
                ctx.C = (uint)(ctx.R4) >= (uint)(0u);
                ctx.V = ((int)((ctx.R4 ^ 0u) & (ctx.R4 ^ t)) < 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                } else {
                    Scheduler.Cycles += (long)(3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1));
                    // With no record given, R0 becomes the word at a fixed address and R1 a fixed
                    // code address, and both are passed to _fwalk.
                    ctx.R0 = 33798056u;
                    ctx.R0 = Loads.Word(ctx.R0, 0xF000F000) /* type L (Word) */;
                    ctx.R1 = 134957621u;
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    // R14 is set to the address after the call, as the callee's return check
                    // expects; TryResumeAt then receives that same address minus one.
                    ctx.R14 = 134957639u;
                    Funcs._fwalk(ctx);
                    // If a call left the runtime unwinding and this routine cannot resume at the
                    // given address, it returns at once without restoring its registers or stack.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134957638u)) {
                        return;
                    }
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    // Jumps straight to the epilogue, so R0 from _fwalk becomes fflush's own
                    // result.
                    goto block_000177BC;
                }
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                // Word 84 of the record must point to the object that __sfp takes as its argument;
                // when it is zero it is filled from the same fixed address used for _fwalk and
                // written back, so later calls find it set.
                ctx.R0 = Loads.Word(unchecked(ctx.R4 + (
                    84u
                )), 0xD102D102) /* type L (Word) */;
                var _temp0 = ctx.R0;
                var _temp1 = 0u;
                var t_1 = unchecked(_temp0 - _temp1);
                ctx.Z = t_1 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                } else {
                    Scheduler.Cycles += (long)(2 + CPUTiming.ROMFetch(1, 1, 0, 2, 1));
                    ctx.R0 = 33798056u;
                    ctx.R0 = Loads.Word(ctx.R0, 0x6D616D61) /* type L (Word) */;
                    Memory.Write32(unchecked(ctx.R4 + (
                        84u
                    )), ctx.R0);
                }
                Scheduler.Cycles += (long)(2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
                // Word 56 of that object is tested for zero; a zero leads to __sinit being called
                // with R0 = R1 before the record is used.
                ctx.R1 = Loads.Word(unchecked(ctx.R4 + (
                    84u
                )), 0x28002800) /* type L (Word) */;
                ctx.R0 = Loads.Word(unchecked(ctx.R1 + (
                    56u
                )), 0xD102D102) /* type L (Word) */;
                var _temp2 = ctx.R0;
                var _temp3 = 0u;
                var t_2 = unchecked(_temp2 - _temp3);
                ctx.Z = t_2 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                } else {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                    var Rn = ctx.R1;
                    var Op2 = 0u;
                    var t_3 = unchecked(Rn + Op2);
                    ctx.N = (int)t_3 < 0;
                    ctx.Z = t_3 == 0;
                    ctx.C = (uint)t_3 < (uint)Rn;
                    ctx.V = (int)((Rn ^ t_3) & (Op2 ^ t_3)) < 0;
                    ctx.R0 = t_3;
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 134957675u;
                    Funcs.__sinit(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134957674u)) {
                        return;
                    }
                    
                }
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1));
                ctx.R0 = 12u;
                // R1 keeps the sign-extended halfword at offset 12 for the two bit tests that
                // follow: bit value 8 here and the low two bits later.
                ctx.R1 = Loads.SignedHalfword(unchecked(ctx.R4 + (
                    ctx.R0
                )), 0x40084008) /* type L (SignedHalfword) */;
                ctx.R0 = 8u;
                ctx.R0 = ((uint)(ctx.R0) & (uint)(ctx.R1));
                var _temp4 = ctx.R0;
                var _temp5 = 0u;
                var t_4 = unchecked(_temp4 - _temp5);
                ctx.Z = t_4 == 0;
                ctx.C = (uint)(_temp4) >= (uint)_temp5;
                ctx.V = (int)((_temp4 ^ _temp5) & (_temp4 ^ t_4)) < 0;
                // If bit 8 is clear, nothing is written and the result is 0.
                if (ctx.Z) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto block_0001784C;
                }
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                // Word 16 is the buffer base; a zero base also ends with result 0.
                ctx.R6 = Loads.Word(unchecked(ctx.R4 + (
                    16u
                )), 0xD023D023) /* type L (Word) */;
                var _temp6 = ctx.R6;
                var _temp7 = 0u;
                var t_5 = unchecked(_temp6 - _temp7);
                ctx.Z = t_5 == 0;
                ctx.C = (uint)(_temp6) >= (uint)_temp7;
                ctx.V = (int)((_temp6 ^ _temp7) & (_temp6 ^ t_5)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto block_0001784C;
                }
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1));
                // The pending count is current pointer (word 0) minus base. Example: base 0x100
                // and pointer 0x130 give R5 = 48. The pointer is reset to the base before any
                // write, so it stays reset even if a write fails.
                ctx.R0 = Loads.Word(ctx.R4, 0x60266026) /* type L (Word) */;
                ctx.R5 = unchecked(ctx.R0 - ctx.R6);
                Memory.Write32(ctx.R4, ctx.R6);
                ctx.R0 = 3u;
                // If either low bit of the halfword is set, word 8 is set to 0; otherwise it is
                // set to word 20, through block_00017806.
                ctx.R0 = ((uint)(ctx.R0) & (uint)(ctx.R1));
                ctx.Z = ctx.R0 == 0;
                if (!(ctx.Z)) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto block_00017804;
                }
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                ctx.R0 = Loads.Word(unchecked(ctx.R4 + (
                    20u
                )), 0x0) /* type L (Word) */;
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto block_00017806;
                // Failure path: ORs bit value 64 into the halfword at offset 12, then computes 0 -
                // 1 to return -1 (0xFFFFFFFF), with the flags of that subtraction.
                block_000177EE:
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 64u;
                ctx.R1 = Loads.Halfword(unchecked(ctx.R4 + (
                    12u
                )), 0x81A081A0) /* type L (Halfword) */;
                ctx.R0 = ((uint)(ctx.R0) | (uint)(ctx.R1));
                Memory.Write16(unchecked(ctx.R4 + (
                    12u
                )), (ushort)(ctx.R0));
                ctx.R0 = 1u;
                var _temp8 = ctx.R0;
                var _temp9 = 0u;
                var t_6 = unchecked(_temp9 - _temp8);
                ctx.N = (int)(t_6) < 0;
                ctx.Z = t_6 == 0;
                ctx.C = (uint)(_temp9) >= (uint)_temp8;
                ctx.V = (int)((_temp9 ^ _temp8) & (_temp9 ^ t_6)) < 0;
                ctx.R0 = t_6;
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto block_000177BC;
                // R0 = 0 here is the value block_00017806 stores into word 8.
                block_00017804:
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                ctx.R0 = 0u;
                block_00017806:
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 1, 0, 0));
                Memory.Write32(unchecked(ctx.R4 + (
                    8u
                )), ctx.R0);
                var _temp10 = ctx.R5;
                var _temp11 = 0u;
                var t_7 = unchecked(_temp10 - _temp11);
                ctx.N = (int)(t_7) < 0;
                ctx.Z = t_7 == 0;
                ctx.C = (uint)(_temp10) >= (uint)_temp11;
                ctx.V = (int)((_temp10 ^ _temp11) & (_temp10 ^ t_7)) < 0;
                // Signed test R5 <= 0: a buffer with nothing pending, or a pointer below the base,
                // skips the loop and returns 0.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto block_0001784C;
                }
                // Loop head: each pass writes what remains, starting at R6.
                block_00017814:
                Scheduler.Cycles += (long)(2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // The call receives R0 = word 28, R1 = current position, R2 = remaining count, and
                // _call_via_r3 reaches the function pointer held in word 36. After std, word 28
                // holds the record's own address.
                ctx.R0 = Loads.Word(unchecked(ctx.R4 + (
                    28u
                )), 0x1C311C31) /* type L (Word) */;
                ctx.R3 = Loads.Word(unchecked(ctx.R4 + (
                    36u
                )), 0x1C2A1C2A) /* type L (Word) */;
                ctx.R1 = ctx.R6;
                var Rn_1 = ctx.R5;
                var Op2_1 = 0u;
                var t_8 = unchecked(Rn_1 + Op2_1);
                ctx.N = (int)t_8 < 0;
                ctx.Z = t_8 == 0;
                ctx.C = t_8 < Rn_1;
                ctx.V = (int)((Rn_1 ^ t_8) & (Op2_1 ^ t_8)) < 0;
                ctx.R2 = t_8;
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134957751u;
                Funcs._call_via_r3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134957750u)) {
                    return;
                }
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                // The compare with 0 leaves V false, so Z || N != V here means a returned count <=
                // 0, taken as a failed write.
                ctx.R1 = ctx.R0;
                var _temp12 = ctx.R1;
                var _temp13 = 0u;
                var t_9 = unchecked(_temp12 - _temp13);
                ctx.N = (int)(t_9) < 0;
                ctx.Z = t_9 == 0;
                ctx.V = (int)((_temp12 ^ _temp13) & (_temp12 ^ t_9)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto block_000177EE;
                }
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                // Progress step. Example: 48 pending and a return of 32 leave R6 = base+32 and R5
                // = 16; a second return of 16 makes R5 = 0 and ends with result 0.
                ctx.R6 = unchecked(ctx.R6 + ctx.R1);
                ctx.R5 = unchecked(ctx.R5 - ctx.R1);
                var _temp14 = ctx.R5;
                var _temp15 = 0u;
                var t_10 = unchecked(_temp14 - _temp15);
                ctx.N = (int)(t_10) < 0;
                ctx.Z = t_10 == 0;
                ctx.C = (uint)(_temp14) >= (uint)_temp15;
                ctx.V = (int)((_temp14 ^ _temp15) & (_temp14 ^ t_10)) < 0;
                // A zero or negative remainder ends the loop; a positive one goes back to
                // block_00017814 for another write.
                if (ctx.Z || ctx.N != ctx.V) {
                    goto block_0001784C;
                }
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto block_00017814;
                // Common success exit with R0 = 0.
                block_0001784C:
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                // Epilogue shared by every path: it pops R4 to R6 and the saved link from the
                // frame pushed at entry, then raises R13 by 16.
                block_000177BC:
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                var sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 0x24002400);
                ctx.R5 = Memory.Read32(unchecked(sp + (
                    4u
                )), 0x24002400);
                ctx.R6 = Memory.Read32(unchecked(sp + (
                    8u
                )), 0x24002400);
                var temp_lr_1 = Memory.Read32(unchecked(sp + (
                    12u
                )), 0x24002400);
                Scheduler.Cycles -= (long)(CPUTiming.SequentialSaving(sp, 4));
                ctx.R13 = unchecked(sp + (
                    16u
                ));
                // JumpCycles charges the return branch whichever way the routine leaves.
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_lr_1, true);
                // When the popped link, with bit 0 ignored, matches the address the caller passed,
                // the C# return hands control back. Otherwise the target goes to
                // Recomp.IndirectJump.
                if ((temp_lr_1 & ~1u) != temp_lr) {
                    // Unsigned subtraction wraps any address below the constant to a huge value,
                    // so only targets within the 146 bytes starting at the constant throw
                    // JumpError. Any other mismatched target is dispatched indirectly.
                    if ((temp_lr_1 & ~1u) - 134957622 <= 145u) {
                        throw Recomp.JumpError("fflush", 134957766, temp_lr_1);
                    }
                    Recomp.IndirectJump(ctx, temp_lr_1);
                }
            }
            /// <summary>
            /// Fills the record at R0. R1 goes into the halfword at offset 12, R2 into the halfword
            /// at offset 14, and R3 into word 84. It saves only R4 and R14, using an 8-byte frame,
            /// and nothing it stores is read back.
            /// </summary>
            public static void std(RecompContext ctx) {
                uint temp_lr = ctx.R14 & ~1u;
                Scheduler.Cycles += (long)(5 + CPUTiming.ROMFetch(4, 6, 2, 16, 0));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var stack = ctx.R13;
                var n = unchecked(stack - (
                    8u
                ));
                Memory.Write32(n, ctx.R4);
                Memory.Write32(unchecked(n + (
                    4u
                )), ctx.R14);
                Scheduler.Cycles -= (long)(CPUTiming.SequentialSaving(n, 2));
                ctx.R13 = unchecked(stack - (
                    8u
                ));
                // R4 = 0 is the value for words 0, 4, 8, 16 and 24; word 20 is left as it was.
                ctx.R4 = 0u;
                ctx.N = ctx.R4 < 0;
                ctx.Z = ctx.R4 == 0;
                Memory.Write32(ctx.R0, ctx.R4);
                Memory.Write32(unchecked(ctx.R0 + (
                    4u
                )), ctx.R4);
                Memory.Write32(unchecked(ctx.R0 + (
                    8u
                )), ctx.R4);
                Memory.Write16(unchecked(ctx.R0 + (
                    12u
                )), (ushort)(ctx.R1));
                Memory.Write16(unchecked(ctx.R0 + (
                    14u
                )), (ushort)(ctx.R2));
                Memory.Write32(unchecked(ctx.R0 + (
                    16u
                )), ctx.R4);
                Memory.Write32(unchecked(ctx.R0 + (
                    24u
                )), ctx.R4);
                // Word 28 is set to the record's own address, so fflush's write call passes the
                // record itself as R0.
                Memory.Write32(unchecked(ctx.R0 + (
                    28u
                )), ctx.R0);
                // Words 32, 36, 40 and 44 receive four fixed code addresses. fflush calls the one
                // in word 36 for writing.
                ctx.R1 = 134963697u;
                Memory.Write32(unchecked(ctx.R0 + (
                    32u
                )), ctx.R1);
                ctx.R1 = 134963749u;
                Memory.Write32(unchecked(ctx.R0 + (
                    36u
                )), ctx.R1);
                ctx.R1 = 134963813u;
                Memory.Write32(unchecked(ctx.R0 + (
                    40u
                )), ctx.R1);
                ctx.R1 = 134963877u;
                Memory.Write32(unchecked(ctx.R0 + (
                    44u
                )), ctx.R1);
                // The fourth argument, R3, becomes word 84, which fflush and __sfp treat as the
                // owning object pointer.
                Memory.Write32(unchecked(ctx.R0 + (
                    84u
                )), ctx.R3);
                var sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 0x080B080B);
                var temp_lr_1 = Memory.Read32(unchecked(sp + (
                    4u
                )), 0x080B080B);
                Scheduler.Cycles -= (long)(CPUTiming.SequentialSaving(sp, 2));
                ctx.R13 = unchecked(sp + (
                    8u
                ));
                // Same return check as fflush, with the 54-byte range that starts at this
                // routine's constant.
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_lr_1, true);
                if ((temp_lr_1 & ~1u) != temp_lr) {
                    if ((temp_lr_1 & ~1u) - 134957770 <= 53u) {
                        throw Recomp.JumpError("std", 134957806, temp_lr_1);
                    }
                    Recomp.IndirectJump(ctx, temp_lr_1);
                }
            }
            /// <summary>
            /// Allocates room for R1 records. R0 is passed unchanged to _malloc_r with a size of
            /// R1*88 + 12. On success it returns the block in R0; if _malloc_r returns 0, it
            /// returns 0.
            /// </summary>
            public static void __sfmoreglue(RecompContext ctx) {
                uint temp_lr = ctx.R14 & ~1u;
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(5, 1, 2, 0, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var stack = ctx.R13;
                var n = unchecked(stack - (
                    16u
                ));
                Memory.Write32(n, ctx.R4);
                Memory.Write32(unchecked(n + (
                    4u
                )), ctx.R5);
                Memory.Write32(unchecked(n + (
                    8u
                )), ctx.R6);
                Memory.Write32(unchecked(n + (
                    12u
                )), ctx.R14);
                Scheduler.Cycles -= (long)(CPUTiming.SequentialSaving(n, 4));
                ctx.R13 = unchecked(stack - (
                    16u
                ));
                // R5 keeps the record count for the header. R6 becomes count*88, the size of the
                // record area, and is reused as the memset length.
                ctx.R5 = ctx.R1;
                ctx.R1 = 88u;
                ctx.R6 = ctx.R5;
                Scheduler.Cycles += (long)(CPUTiming.Multiply(ctx.R6));
                ctx.R6 = unchecked((ctx.R1) * (ctx.R6));
                ctx.R1 = ctx.R6;
                var Rn = ctx.R1;
                var Op2 = 12u;
                // Adds the 12-byte header. Example: 4 records give 4*88 = 352 and a request of 364
                // bytes. The product wraps silently for very large counts.
                var t = unchecked(Rn + Op2);
                ctx.N = (int)t < 0;
                ctx.Z = t == 0;
                ctx.C = t < Rn;
                ctx.V = (int)((Rn ^ t) & (Op2 ^ t)) < 0;
                ctx.R1 = t;
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134957843u;
                Funcs._malloc_r(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134957842u)) {
                    return;
                }
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                ctx.R4 = ctx.R0;
                var _temp0 = ctx.R4;
                var _temp1 = 0u;
                var t_2 = unchecked(_temp0 - _temp1);
                ctx.Z = t_2 == 0;
                ctx.C = (uint)(_temp0) >= (uint)_temp1;
                ctx.V = (int)((_temp0 ^ _temp1) & (_temp0 ^ t_2)) < 0;
                // A nonzero pointer means the allocation succeeded; zero skips the header writes
                // and memset and returns 0.
                if (!ctx.Z) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(4, 1, 1, 2, 0));
                    ctx.R0 = unchecked(ctx.R0 + (
                        12u
                    ));
                    ctx.R1 = 0u;
                    // Header layout: word 0 = 0, the link field that __sfp follows; word 4 =
                    // record count; word 8 = address of the first record, which is block+12.
                    Memory.Write32(ctx.R4, ctx.R1);
                    Memory.Write32(unchecked(ctx.R4 + (
                        4u
                    )), ctx.R5);
                    Memory.Write32(unchecked(ctx.R4 + (
                        8u
                    )), ctx.R0);
                    var Rn_1 = ctx.R6;
                    var Op2_1 = 0u;
                    var t_3 = unchecked(Rn_1 + Op2_1);
                    ctx.N = (int)t_3 < 0;
                    ctx.Z = t_3 == 0;
                    ctx.C = t_3 < Rn_1;
                    ctx.V = (int)((Rn_1 ^ t_3) & (Op2_1 ^ t_3)) < 0;
                    ctx.R2 = t_3;
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 134957865u;
                    // memset gets R0 = block+12, R1 = 0 and R2 = count*88, so with the usual
                    // memset meaning the records start zeroed, and their offset-12 halfwords read
                    // as free to __sfp.
                    Funcs.memset(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134957864u)) {
                        return;
                    }
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                    var Rn_2 = ctx.R4;
                    var Op2_2 = 0u;
                    var t_4 = unchecked(Rn_2 + Op2_2);
                    ctx.N = (int)t_4 < 0;
                    ctx.Z = t_4 == 0;
                    ctx.C = t_4 < Rn_2;
                    ctx.V = (int)((Rn_2 ^ t_4) & (Op2_2 ^ t_4)) < 0;
                    // Returns the block address, kept in R4 across the memset call.
                    ctx.R0 = t_4;
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto block_00017A4C;
                }
                // Allocation failure: returns 0 with the flags set to match.
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                block_00017A4C:
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                var sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 0x1C051C05);
                ctx.R5 = Memory.Read32(unchecked(sp + (
                    4u
                )), 0x1C051C05);
                ctx.R6 = Memory.Read32(unchecked(sp + (
                    8u
                )), 0x1C051C05);
                var temp_lr_1 = Memory.Read32(unchecked(sp + (
                    12u
                )), 0x1C051C05);
                Scheduler.Cycles -= (long)(CPUTiming.SequentialSaving(sp, 4));
                ctx.R13 = unchecked(sp + (
                    16u
                ));
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_lr_1, true);
                if ((temp_lr_1 & ~1u) != temp_lr) {
                    // Return check as in fflush, for the 46 bytes starting at this routine's
                    // constant.
                    if ((temp_lr_1 & ~1u) - 134957826 <= 45u) {
                        throw Recomp.JumpError("__sfmoreglue", 134957870, temp_lr_1);
                    }
                    Recomp.IndirectJump(ctx, temp_lr_1);
                }
            }
            /// <summary>
            /// Finds a free record for the object in R0 and returns it in R0, or returns 0 after
            /// writing 12 into the object's first word when no record can be obtained. R5 holds the
            /// object, R4 the current block header and R2 the record being examined.
            /// </summary>
            public static void __sfp(RecompContext ctx) {
                uint temp_lr = ctx.R14 & ~1u;
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var stack = ctx.R13;
                var n = unchecked(stack - (
                    12u
                ));
                Memory.Write32(n, ctx.R4);
                Memory.Write32(unchecked(n + (
                    4u
                )), ctx.R5);
                Memory.Write32(unchecked(n + (
                    8u
                )), ctx.R14);
                Scheduler.Cycles -= (long)(CPUTiming.SequentialSaving(n, 3));
                ctx.R13 = unchecked(stack - (
                    12u
                ));
                ctx.R5 = ctx.R0;
                ctx.R0 = Loads.Word(unchecked(ctx.R5 + (
                    56u
                )), 0xD102D102) /* type L (Word) */;
                var _temp0 = ctx.R0;
                var _temp1 = 0u;
                var t = unchecked(_temp0 - _temp1);
                ctx.Z = t == 0;
                // Word 56 of the object is tested for zero; a zero triggers __sinit(object) before
                // the chain is walked, the same check fflush makes.
                if (!ctx.Z) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                } else {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                    var Rn = ctx.R5;
                    var Op2 = 0u;
                    var t_2 = unchecked(Rn + Op2);
                    ctx.N = (int)t_2 < 0;
                    ctx.Z = t_2 == 0;
                    ctx.C = (uint)t_2 < (uint)Rn;
                    ctx.V = (int)((Rn ^ t_2) & (Op2 ^ t_2)) < 0;
                    ctx.R0 = t_2;
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 134957889u;
                    Funcs.__sinit(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134957888u)) {
                        return;
                    }
                    
                }
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                // The first block header sits inline in the object at offset 236<<1 = 472.
                ctx.R0 = 236u;
                ctx.R0 = unchecked(ctx.R0 << 1);
                ctx.R4 = unchecked(ctx.R5 + ctx.R0);
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto block_00017DE8;
                // Follows word 0 of the current header to the next block in the chain.
                block_00017DC2:
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R4 = Loads.Word(ctx.R4, 0x68606860) /* type L (Word) */;
                // R2 = first record (header word 8) and R0 = record count (header word 4), in the
                // layout __sfmoreglue writes.
                block_00017DE8:
                Scheduler.Cycles += (long)(2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
                ctx.R2 = Loads.Word(unchecked(ctx.R4 + (
                    8u
                )), 0xE004E004) /* type L (Word) */;
                ctx.R0 = Loads.Word(unchecked(ctx.R4 + (
                    4u
                )), 0x230C230C) /* type L (Word) */;
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto block_00017E36;
                block_00017E1A:
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R3 = 12u;
                // A signed halfword of zero at offset 12 marks a free record; R1 keeps that zero
                // for clearing the claimed record's fields.
                ctx.R1 = Loads.SignedHalfword(unchecked(ctx.R2 + (
                    ctx.R3
                )), 0xD011D011) /* type L (SignedHalfword) */;
                var _temp2 = ctx.R1;
                var _temp3 = 0u;
                var t_3 = unchecked(_temp2 - _temp3);
                ctx.Z = t_3 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto block_00017E6C;
                }
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                // Steps to the next record, 88 bytes on, matching the record size used in
                // __sfmoreglue.
                ctx.R2 = unchecked(ctx.R2 + (
                    88u
                ));
                block_00017E36:
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                // Counts down before each record. The compare with 0 leaves V false, so N == V
                // means R0 >= 0 as a signed value. Example: a count of 3 checks records at R0 = 2,
                // 1 and 0, and exits at -1.
                ctx.R0 = unchecked(ctx.R0 - 1);
                var _temp4 = ctx.R0;
                var t_4 = unchecked(_temp4 - 0u);
                ctx.N = (int)(t_4) < 0;
                ctx.V = (int)((_temp4 ^ 0u) & (_temp4 ^ t_4)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto block_00017E1A;
                }
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                // Every record in this block is in use. A nonzero link continues with the next
                // block, and a zero link grows the chain.
                ctx.R0 = Loads.Word(ctx.R4, 0xD1F0D1F0) /* type L (Word) */;
                var _temp5 = ctx.R0;
                var _temp6 = 0u;
                var t_5 = unchecked(_temp5 - _temp6);
                ctx.Z = t_5 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto block_00017DC2;
                }
                // Requests a new block of four records for the object, which is passed as R0.
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                var Rn_1 = ctx.R5;
                var Op2_1 = 0u;
                var t_6 = unchecked(Rn_1 + Op2_1);
                ctx.C = t_6 < Rn_1;
                ctx.V = (int)((Rn_1 ^ t_6) & (Op2_1 ^ t_6)) < 0;
                ctx.R0 = t_6;
                ctx.R1 = 4u;
                ctx.N = ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134957935u;
                Funcs.__sfmoreglue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134957934u)) {
                    return;
                }
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 1, 0, 0));
                // The new block, or 0, is written into the link field of the last header, so the
                // chain is extended in place. A nonzero result is then scanned through
                // block_00017DC2.
                Memory.Write32(ctx.R4, ctx.R0);
                var _temp7 = ctx.R0;
                var _temp8 = 0u;
                var t_7 = unchecked(_temp7 - _temp8);
                ctx.Z = t_7 == 0;
                ctx.C = (uint)(_temp7) >= (uint)_temp8;
                ctx.V = (int)((_temp7 ^ _temp8) & (_temp7 ^ t_7)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    goto block_00017DC2;
                }
                // The allocation failed: the object's first word is set to 12 and 0 is returned.
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(2, 1, 1, 0, 0));
                ctx.R0 = 12u;
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R0 = 0u;
                ctx.N = ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += (long)+(CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto block_00017E8C;
                block_00017E6C:
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(2, 2, 1, 13, 0));
                // Claims the record: the halfword at offset 12 becomes 1 so later scans skip it,
                // and the words at 0, 4, 8, 16, 20, 24, 48, 52, 68 and 72 are zeroed through R1,
                // which is known to be 0.
                ctx.R0 = 1u;
                Memory.Write16(unchecked(ctx.R2 + (
                    12u
                )), (ushort)(ctx.R0));
                Memory.Write32(ctx.R2, ctx.R1);
                Memory.Write32(unchecked(ctx.R2 + (
                    8u
                )), ctx.R1);
                Memory.Write32(unchecked(ctx.R2 + (
                    4u
                )), ctx.R1);
                Memory.Write32(unchecked(ctx.R2 + (
                    16u
                )), ctx.R1);
                Memory.Write32(unchecked(ctx.R2 + (
                    20u
                )), ctx.R1);
                Memory.Write32(unchecked(ctx.R2 + (
                    24u
                )), ctx.R1);
                // The halfword at offset 14 becomes 0xFFFF, which reads back as -1 through a
                // signed halfword load.
                ctx.R0 = 65535u;
                Memory.Write16(unchecked(ctx.R2 + (
                    14u
                )), (ushort)(ctx.R0));
                Memory.Write32(unchecked(ctx.R2 + (
                    48u
                )), ctx.R1);
                Memory.Write32(unchecked(ctx.R2 + (
                    52u
                )), ctx.R1);
                Memory.Write32(unchecked(ctx.R2 + (
                    68u
                )), ctx.R1);
                Memory.Write32(unchecked(ctx.R2 + (
                    72u
                )), ctx.R1);
                // Word 84 links the record to the object it was taken from, the pointer fflush
                // reads back.
                Memory.Write32(unchecked(ctx.R2 + (
                    84u
                )), ctx.R5);
                var Rn_2 = ctx.R2;
                var Op2_2 = 0u;
                var t_8 = unchecked(Rn_2 + Op2_2);
                ctx.N = (int)t_8 < 0;
                ctx.Z = t_8 == 0;
                ctx.C = t_8 < Rn_2;
                ctx.V = (int)((Rn_2 ^ t_8) & (Op2_2 ^ t_8)) < 0;
                ctx.R0 = t_8;
                // Shared exit: pops R4, R5 and the saved link from the 12-byte frame.
                block_00017E8C:
                Scheduler.Cycles += (long)(1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                var sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 0xFFFFFFFF);
                ctx.R5 = Memory.Read32(unchecked(sp + (
                    4u
                )), 0xFFFFFFFF);
                var temp_lr_1 = Memory.Read32(unchecked(sp + (
                    8u
                )), 0xFFFFFFFF);
                Scheduler.Cycles -= (long)(CPUTiming.SequentialSaving(sp, 3));
                ctx.R13 = unchecked(sp + (
                    12u
                ));
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_lr_1, true);
                if ((temp_lr_1 & ~1u) != temp_lr) {
                    // Return check as in fflush, for the 114 bytes starting at this routine's
                    // constant.
                    if ((temp_lr_1 & ~1u) - 134957874 <= 113u) {
                        throw Recomp.JumpError("__sfp", 134957980, temp_lr_1);
                    }
                    Recomp.IndirectJump(ctx, temp_lr_1);
                }
            }
        }
    }
}
