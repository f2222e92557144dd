/*
 * Runs a set of small guest-machine routines against a RecompContext that holds registers R0 to
 * R14 and the N, Z, C and V flags, reading and writing guest memory through AGBModern.Memory. Each
 * method masks the low bit off R14 to keep its entry return address, adds cycle charges to
 * AGBModern.Scheduler.Cycles, and calls Recomp.HandleEvents once if the count has reached
 * NextEvent. Routines that call other routines first save registers to a descending stack at R13.
 * They set R14 to an odd resume address and call through Funcs, and after an unwinding call they
 * either continue via Recomp.TryResumeAt or return at once. On exit each compares its return
 * target with the saved address: a match returns to the C# caller, a masked target inside a fixed
 * range throws Recomp.JumpError, and any other target goes to Recomp.IndirectJump.
 */
using System;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Returns 1 in R0 with N and Z both cleared, touching no guest memory; apart from
            /// cycle charging, its only other work is the return check.
            /// </summary>
            public static void _getpid(RecompContext ctx) {
                unchecked {
                    uint ra = ctx.R14;
                    // The low bit of R14 is dropped so the saved address compares equal to a
                    // target that differs only in that bit, e.g. 0x08000101 and 0x08000100.
                    ra &= 0xFFFFFFFE;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Due events are run here once, at entry; later cycle charges in the body are
                    // not checked against NextEvent again inside this method.
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 1;
                    uint res = ctx.R0;
                    ctx.N = (int) (res) < 0;
                    ctx.Z = res == 0;
                    // JumpCycles is charged with the raw target, low bit included, plus a flag
                    // saying whether that bit is set.
                    AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
                    if ((ctx.R14 & ~1u) != ra) {
                        // Subtracting the base and comparing unsigned tests a range in one step: a
                        // masked target t throws only when 134964850 <= t < 134964852, since
                        // anything below the base wraps to a huge value and fails the test.
                        if ((ctx.R14 & ~1u) - 134964850u < 2u) throw Recomp.JumpError("_getpid", 134964850u, ctx.R14);
                        else Recomp.IndirectJump(ctx, ctx.R14);
                    }
                }
            }
            /// <summary>
            /// Moves a stored running pointer forward by the amount in R0 and returns the pointer's
            /// previous value in R0, lazily giving the pointer a start value and calling _write and
            /// abort when the new end would pass R13.
            /// </summary>
            public static void _sbrk(RecompContext ctx) {
                unchecked {
                    uint ra = ctx.R14;
                    ra &= 0xFFFFFFFE;
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    {
                        // Stores R4, R5, R6 and R14 at rising addresses below R13; the saved R14
                        // in the highest slot is what the epilogue later pops as the return
                        // target.
                        uint rn = ctx.R13 - 4 * 4;
                        AGBModern.Memory.Write32(rn, ctx.R4);
                        AGBModern.Memory.Write32(rn + 4, ctx.R5);
                        AGBModern.Memory.Write32(rn + 8, ctx.R6);
                        AGBModern.Memory.Write32(rn + 12, ctx.R14);
                        // One SequentialSaving adjustment for all four words at rn is subtracted
                        // after the stores, and R13 is lowered only after every write.
                        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(rn, 4);
                        ctx.R13 = ctx.R13 - 4 * 4; //STMDB
                    }
                    // R6 keeps the requested increment for the whole routine, because R0 is reused
                    // for loads and for the result.
                    ctx.R6 = ctx.R0;
                    ctx.R4 = 0x02039E18;
                    // A zero in the word at R4 means the pointer has not been set yet; Z records
                    // that for the branch below.
                    ctx.R0 = Loads.Word(ctx.R4, 0xD101D101);
                    uint res = ctx.R0;
                    ctx.Z = res == 0;
                    // A nonzero pointer only costs a fetch; a zero pointer takes the else branch,
                    // which stores 0x03001F70 so later calls find it set.
                    if (!ctx.Z) AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                        ctx.R0 = 0x03001F70;
                        AGBModern.Memory.Write32(ctx.R4, ctx.R0);
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // R5 is reread from memory so both branches continue with the stored value; it
                    // is the value this routine returns.
                    ctx.R5 = Loads.Word(ctx.R4, 0x45684568);
                    ctx.R0 = ctx.R5 + ctx.R6;
                    uint rd = ctx.R0;
                    uint sp = ctx.R13;
                    // Unsigned compare of the proposed end R0 against the stack pointer: C is set
                    // when the end is at or above SP, Z when they are equal.
                    uint op = rd - sp;
                    ctx.Z = op == 0;
                    ctx.C = rd >= sp;
                    ctx.V = ((int) ((rd ^ sp) & (rd ^ op)) < 0);
                    // Only an end strictly above SP takes the error branch. Example: 0x03001F70
                    // plus 0x100 is 0x03002070; with R13 above that, C is clear and only one fetch
                    // is charged.
                    if (!ctx.C || ctx.Z) AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        // The error branch calls _write with R0 = 1, R1 = 0x0826FFDC and R2 = 32,
                        // then abort; if both return, control falls through and the pointer is
                        // still advanced.
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R1 = 0x0826FFDC;
                        ctx.R0 = 1;
                        ctx.R2 = 32;
                        res = ctx.R2;
                        ctx.N = (int) (res) < 0;
                        ctx.Z = res == 0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 is set to the odd value 134964887 before the call, and the address
                        // handed to TryResumeAt is the same value with its low bit cleared.
                        ctx.R14 = 134964887u;
                        Funcs._write(ctx);
                        if (Recomp.IsUnwinding) {
                            // During unwinding this routine carries on only if TryResumeAt accepts
                            // the address; otherwise it returns at once, before the epilogue pops
                            // the saved registers or restores R13.
                            if (!Recomp.TryResumeAt(134964886u)) return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134964891u;
                        Funcs.abort(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134964890u)) return;
                        }
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    // The pointer is loaded again and advanced by R6 with unchecked wraparound,
                    // then written back; R5 still holds the value from before the add.
                    ctx.R0 = Loads.Word(ctx.R4, 0x60206020);
                    ctx.R0 = ctx.R0 + ctx.R6;
                    AGBModern.Memory.Write32(ctx.R4, ctx.R0);
                    // Adding zero copies R5 into R0 and sets N and Z from it, with C and V always
                    // cleared because nothing carries or overflows.
                    uint left = ctx.R5;
                    uint right = 0u;
                    res = left + right;
                    ctx.N = (int) (res) < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < left;
                    ctx.V = ((int) ((left ^ res) & (right ^ res)) < 0);
                    ctx.R0 = res;
                    {
                        uint rm = ctx.R13;
                        // Pops R4 to R6 and the return value v from the four slots pushed on
                        // entry, so R13 must point where that push left it.
                        ctx.R4 = AGBModern.Memory.Read32(rm, 0x02030203);
                        ctx.R5 = AGBModern.Memory.Read32(rm + 4, 0x02030203);
                        ctx.R6 = AGBModern.Memory.Read32(rm + 8, 0x02030203);
                        uint v = AGBModern.Memory.Read32(rm + 12, 0x02030203);
                        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(rm, 4);
                        ctx.R13 = ctx.R13 + 4 * 4; //LDMIA
                        AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(v, true);
                        // A masked v equal to the entry address returns normally; a masked v in
                        // [134964854, 134964912) throws with 134964898; anything else goes to
                        // IndirectJump.
                        if ((v & ~1u) != ra) {
                            if ((v & ~1u) - 134964854u < 58u) throw Recomp.JumpError("_sbrk", 134964898u, v);
                            else Recomp.IndirectJump(ctx, v);
                        }
                    }
                }
            }
            /// <summary>
            /// Writes 8192 to the word at R1 + 4 and returns 0 with N clear and Z set; R1 must
            /// address writable guest memory.
            /// </summary>
            public static void _fstat(RecompContext ctx) {
                unchecked {
                    uint ra = ctx.R14;
                    ra &= 0xFFFFFFFE;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 128;
                    uint value = ctx.R0;
                    // 128 << 6 is 8192; C takes bit 26 of the input, the last bit a 6-bit left
                    // shift pushes out, which is 0 for 128.
                    uint res = value << 6;
                    ctx.C = (value & 67108864u) != 0;
                    ctx.R0 = res;
                    AGBModern.Memory.Write32(ctx.R1 + 4, ctx.R0);
                    ctx.R0 = 0;
                    res = ctx.R0;
                    ctx.N = (int) (res) < 0;
                    ctx.Z = res == 0;
                    AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
                    if ((ctx.R14 & ~1u) != ra) {
                        // Masked targets in [134964914, 134964922) throw with 134964920; any other
                        // mismatch goes to IndirectJump.
                        if ((ctx.R14 & ~1u) - 134964914u < 8u) throw Recomp.JumpError("_fstat", 134964920u, ctx.R14);
                        else Recomp.IndirectJump(ctx, ctx.R14);
                    }
                }
            }
            /// <summary>
            /// Returns -1 in R0, built by subtracting 1 from 0, with flags set as a compare would
            /// set them.
            /// </summary>
            public static void _unlink(RecompContext ctx) {
                unchecked {
                    uint ra = ctx.R14;
                    ra &= 0xFFFFFFFE;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 1;
                    uint right = ctx.R0;
                    uint left = 0;
                    // 0 - 1 wraps to 0xFFFFFFFF: N set, Z clear, C clear because 0 < 1, V clear
                    // because 0 and 1 share a sign bit.
                    uint res = left - right;
                    ctx.N = (int) (res) < 0;
                    ctx.Z = res == 0;
                    ctx.C = left >= right;
                    ctx.V = ((int) ((left ^ right) & (left ^ res)) < 0);
                    ctx.R0 = res;
                    AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
                    if ((ctx.R14 & ~1u) != ra) {
                        // Masked targets in [134964926, 134964930) throw with 134964928; other
                        // mismatches jump indirectly.
                        if ((ctx.R14 & ~1u) - 134964926u < 4u) throw Recomp.JumpError("_unlink", 134964928u, ctx.R14);
                        else Recomp.IndirectJump(ctx, ctx.R14);
                    }
                }
            }
            /// <summary>
            /// Charges one fetch, runs due events and returns; it writes no registers itself, and a
            /// mismatched target goes straight to IndirectJump with no range check.
            /// </summary>
            public static void _raise(RecompContext ctx) {
                unchecked {
                    uint ra = ctx.R14;
                    ra &= 0xFFFFFFFE;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
                    if ((ctx.R14 & ~1u) != ra) {
                        Recomp.IndirectJump(ctx, ctx.R14);
                    }
                }
            }
            /// <summary>
            /// Fills up to two caller structures, using R0 and R1 as optional pointers, and returns
            /// 0: the first gets an SWI result and a zero word, the second gets two zero words.
            /// </summary>
            public static void _gettimeofday(RecompContext ctx) {
                unchecked {
                    uint ra = ctx.R14;
                    ra &= 0xFFFFFFFE;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    {
                        // Saves R4, R5 and R14 below R13 because R4 and R5 are overwritten while
                        // setting up the SWI.
                        uint rn = ctx.R13 - 3 * 4;
                        AGBModern.Memory.Write32(rn, ctx.R4);
                        AGBModern.Memory.Write32(rn + 4, ctx.R5);
                        AGBModern.Memory.Write32(rn + 8, ctx.R14);
                        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(rn, 3);
                        ctx.R13 = ctx.R13 - 3 * 4; //STMDB
                    }
                    // R0 and R1 are copied to R2 and R3 first, since the SWI path overwrites R0
                    // and R1 with its own arguments.
                    ctx.R2 = ctx.R0;
                    ctx.R3 = ctx.R1;
                    uint res = ctx.R2;
                    ctx.Z = res == 0;
                    // A zero first pointer skips the SWI entirely and only charges the branch
                    // fetch.
                    if (ctx.Z) AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 1, 0, 0);
                        // The SWI arguments 17 and 0 pass through R4 and R5 into R0 and R1; the
                        // restored R4 and R5 come from the entry push.
                        ctx.R4 = 17;
                        ctx.R5 = 0;
                        ctx.R0 = ctx.R4;
                        ctx.R1 = ctx.R5;
                        AGBModern.Scheduler.Cycles += 2;
                        Recomp.SWI(ctx, 0xAB);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R5 = ctx.R0;
                        ctx.R4 = ctx.R5;
                        // The SWI result in R0 goes to the word at R2, and zero to the word at R2
                        // + 4, filling eight bytes.
                        AGBModern.Memory.Write32(ctx.R2, ctx.R4);
                        ctx.R0 = 0;
                        AGBModern.Memory.Write32(ctx.R2 + 4, ctx.R0);
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Testing the second pointer by subtracting 0 always sets C and clears V, so
                    // only Z decides the branch.
                    uint left = ctx.R3;
                    uint right = 0u;
                    res = left - right;
                    ctx.Z = res == 0;
                    ctx.C = left >= right;
                    ctx.V = ((int) ((left ^ right) & (left ^ res)) < 0);
                    if (ctx.Z) AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        // A nonzero R3 gets zeros in its first two words, [R3] and [R3 + 4].
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 1, 0);
                        ctx.R0 = 0;
                        AGBModern.Memory.Write32(ctx.R3, ctx.R0);
                        AGBModern.Memory.Write32(ctx.R3 + 4, ctx.R0);
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The result is always 0, whichever pointers were given.
                    ctx.R0 = 0;
                    res = ctx.R0;
                    ctx.N = (int) (res) < 0;
                    ctx.Z = res == 0;
                    {
                        uint rm = ctx.R13;
                        ctx.R4 = AGBModern.Memory.Read32(rm, 0x1C021C02);
                        ctx.R5 = AGBModern.Memory.Read32(rm + 4, 0x1C021C02);
                        uint v = AGBModern.Memory.Read32(rm + 8, 0x1C021C02);
                        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(rm, 3);
                        ctx.R13 = ctx.R13 + 3 * 4; //LDMIA
                        AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(v, true);
                        if ((v & ~1u) != ra) {
                            // Masked targets in [134964938, 134964980) throw with 134964978; other
                            // mismatches jump indirectly.
                            if ((v & ~1u) - 134964938u < 42u) throw Recomp.JumpError("_gettimeofday", 134964978u, v);
                            else Recomp.IndirectJump(ctx, v);
                        }
                    }
                }
            }
            /// <summary>
            /// Issues an SWI with arguments 16 and 0, returns its result in R0, and, if R0 was a
            /// nonzero pointer on entry, writes that result and three zero words to the 16 bytes
            /// there.
            /// </summary>
            public static void _times(RecompContext ctx) {
                unchecked {
                    uint ra = ctx.R14;
                    ra &= 0xFFFFFFFE;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    {
                        uint rn = ctx.R13 - 3 * 4;
                        AGBModern.Memory.Write32(rn, ctx.R4);
                        AGBModern.Memory.Write32(rn + 4, ctx.R5);
                        AGBModern.Memory.Write32(rn + 8, ctx.R14);
                        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(rn, 3);
                        ctx.R13 = ctx.R13 - 3 * 4; //STMDB
                    }
                    // R0 is copied to R2 before R0 is reused as the SWI argument.
                    ctx.R2 = ctx.R0;
                    ctx.R4 = 16;
                    ctx.R5 = 0;
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R5;
                    AGBModern.Scheduler.Cycles += 2;
                    // Here the SWI runs unconditionally, before the pointer is tested.
                    Recomp.SWI(ctx, 0xAB);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R3 = ctx.R0;
                    uint res = ctx.R2;
                    ctx.Z = res == 0;
                    if (ctx.Z) AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        // The result goes to [R2], followed by zeros at offsets 4, 8 and 12.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 1, 2, 0);
                        AGBModern.Memory.Write32(ctx.R2, ctx.R3);
                        ctx.R0 = 0;
                        AGBModern.Memory.Write32(ctx.R2 + 4, ctx.R0);
                        AGBModern.Memory.Write32(ctx.R2 + 8, ctx.R0);
                        AGBModern.Memory.Write32(ctx.R2 + 12, ctx.R0);
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    // R3 + 0 puts the SWI result in R0, with N and Z from it and C and V cleared,
                    // whether or not R2 was zero.
                    uint left = ctx.R3;
                    uint right = ctx.R0;
                    res = left + right;
                    ctx.N = (int) (res) < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < left;
                    ctx.V = ((int) ((left ^ res) & (right ^ res)) < 0);
                    ctx.R0 = res;
                    {
                        uint rm = ctx.R13;
                        ctx.R4 = AGBModern.Memory.Read32(rm, 0xB530B530);
                        ctx.R5 = AGBModern.Memory.Read32(rm + 4, 0xB530B530);
                        uint v = AGBModern.Memory.Read32(rm + 8, 0xB530B530);
                        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(rm, 3);
                        ctx.R13 = ctx.R13 + 3 * 4; //LDMIA
                        AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(v, true);
                        if ((v & ~1u) != ra) {
                            // Masked targets in [134964982, 134965014) throw with 134965012; other
                            // mismatches jump indirectly.
                            if ((v & ~1u) - 134964982u < 32u) throw Recomp.JumpError("_times", 134965012u, v);
                            else Recomp.IndirectJump(ctx, v);
                        }
                    }
                }
            }
            /// <summary>
            /// Calls _write with the caller's R1 to R3 moved down one register, and returns
            /// _write's result; when that result is -1, any nonzero word left at 0x0203B034 is
            /// copied to the word at the caller's R0.
            /// </summary>
            public static void _write_r(RecompContext ctx) {
                unchecked {
                    uint ra = ctx.R14;
                    ra &= 0xFFFFFFFE;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 4, 0, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    {
                        uint rn = ctx.R13 - 3 * 4;
                        AGBModern.Memory.Write32(rn, ctx.R4);
                        AGBModern.Memory.Write32(rn + 4, ctx.R5);
                        AGBModern.Memory.Write32(rn + 8, ctx.R14);
                        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(rn, 3);
                        ctx.R13 = ctx.R13 - 3 * 4; //STMDB
                    }
                    // R5 keeps the first argument for the failure path; R1, R2 and R3 become R0,
                    // R1 and R2 for _write.
                    ctx.R5 = ctx.R0;
                    ctx.R0 = ctx.R1;
                    ctx.R1 = ctx.R2;
                    uint left = ctx.R3;
                    uint right = 0u;
                    uint res = left + right;
                    ctx.C = res < left;
                    ctx.V = ((int) ((left ^ res) & (right ^ res)) < 0);
                    ctx.R2 = res;
                    // The word at 0x0203B034 is cleared before the call, so a nonzero value found
                    // there afterwards was written during the call.
                    ctx.R4 = 0x0203B034;
                    ctx.R3 = 0;
                    res = ctx.R3;
                    ctx.N = (int) (res) < 0;
                    ctx.Z = res == 0;
                    AGBModern.Memory.Write32(ctx.R4, ctx.R3);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Resume address 134965037 is odd, and TryResumeAt receives it with the low
                    // bit cleared; an unaccepted resume returns before the stack is popped.
                    ctx.R14 = 134965037u;
                    Funcs._write(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134965036u)) return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R1 = ctx.R0;
                    ctx.R0 = 1;
                    // 0 - 1 gives 0xFFFFFFFF, so Z is set only when _write returned exactly that
                    // value.
                    ctx.R0 = 0 - ctx.R0;
                    uint op = ctx.R1 - ctx.R0;
                    ctx.Z = op == 0;
                    if (!ctx.Z) AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // On that value the cleared word is read back; if it is nonzero it is
                        // stored at R5, and a zero leaves the word at R5 untouched.
                        ctx.R0 = Loads.Word(ctx.R4, 0xD000D000);
                        res = ctx.R0;
                        ctx.Z = res == 0;
                        if (ctx.Z) AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            AGBModern.Memory.Write32(ctx.R5, ctx.R0);
                        }
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R1 + 0 returns _write's result unchanged in R0, with N and Z from it and C
                    // and V cleared.
                    left = ctx.R1;
                    right = 0u;
                    res = left + right;
                    ctx.N = (int) (res) < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < left;
                    ctx.V = ((int) ((left ^ res) & (right ^ res)) < 0);
                    ctx.R0 = res;
                    {
                        uint rm = ctx.R13;
                        ctx.R4 = AGBModern.Memory.Read32(rm, 0xB034B034);
                        ctx.R5 = AGBModern.Memory.Read32(rm + 4, 0xB034B034);
                        uint v = AGBModern.Memory.Read32(rm + 8, 0xB034B034);
                        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(rm, 3);
                        ctx.R13 = ctx.R13 + 3 * 4; //LDMIA
                        AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(v, true);
                        if ((v & ~1u) != ra) {
                            // Masked targets in [134965018, 134965064) throw with 134965056; other
                            // mismatches jump indirectly.
                            if ((v & ~1u) - 134965018u < 46u) throw Recomp.JumpError("_write_r", 134965056u, v);
                            else Recomp.IndirectJump(ctx, v);
                        }
                    }
                }
            }
            /// <summary>
            /// Passes R0 and the product of R1 and R2 to _malloc_r, then zeroes the returned block
            /// and returns it, or returns 0 when _malloc_r gives 0.
            /// </summary>
            public static void _calloc_r(RecompContext ctx) {
                unchecked {
                    uint ra = ctx.R14;
                    ra &= 0xFFFFFFFE;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 1, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    {
                        uint rn = ctx.R13 - 2 * 4;
                        AGBModern.Memory.Write32(rn, ctx.R4);
                        AGBModern.Memory.Write32(rn + 4, ctx.R14);
                        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(rn, 2);
                        ctx.R13 = ctx.R13 - 2 * 4; //STMDB
                    }
                    // R1 becomes the unchecked 32-bit product of R2 and R1, e.g. 10 and 4 give 40;
                    // R0 reaches _malloc_r unchanged.
                    AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    uint left = ctx.R2;
                    uint right = ctx.R1;
                    uint res = left * right;
                    ctx.R1 = res;
                    ctx.N = (int) (res) < 0;
                    ctx.Z = res == 0;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134965073u;
                    Funcs._malloc_r(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134965072u)) return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // A zero result skips all clearing and takes the else branch, which returns 0.
                    ctx.R4 = ctx.R0;
                    left = ctx.R4;
                    right = 0u;
                    res = left - right;
                    ctx.Z = res == 0;
                    ctx.C = left >= right;
                    ctx.V = ((int) ((left ^ right) & (left ^ res)) < 0);
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 - 8;
                        ctx.R0 = Loads.Word(ctx.R0 + 4u, 0x42494249);
                        ctx.R1 = 4;
                        ctx.R1 = 0 - ctx.R1;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        // Example: a word of 0x29 masks to 40, so R2 is 36; a word of 0x18 gives
                        // 20.
                        ctx.R2 = ctx.R0 - 4;
                        left = ctx.R2;
                        right = 36;
                        res = left - right;
                        ctx.Z = res == 0;
                        ctx.C = left >= right;
                        // Counts above 36 go to memset with R0 = block, R1 = 0 and R2 = count;
                        // counts of 36 or less are cleared inline.
                        if (ctx.C && !ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            left = ctx.R4;
                            right = 0u;
                            res = left + right;
                            ctx.C = res < left;
                            ctx.V = ((int) ((left ^ res) & (right ^ res)) < 0);
                            ctx.R0 = res;
                            ctx.R1 = 0;
                            res = ctx.R1;
                            ctx.N = (int) (res) < 0;
                            ctx.Z = res == 0;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134965149u;
                            Funcs.memset(ctx);
                            if (Recomp.IsUnwinding) {
                                if (!Recomp.TryResumeAt(134965148u)) return;
                            }
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Inline clearing stores words upward from R4: two more words for each
                            // of the thresholds above 19, above 27 and above 35, then three final
                            // words, so 12, 20, 28 or 36 bytes are zeroed.
                            ctx.R1 = ctx.R4;
                            left = ctx.R2;
                            right = 19;
                            res = left - right;
                            ctx.Z = res == 0;
                            ctx.C = left >= right;
                            if (!ctx.C || ctx.Z) AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            else {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                                ctx.R0 = 0;
                                uint r1 = ctx.R1;
                                AGBModern.Memory.Write32(r1, ctx.R0);
                                ctx.R1 = r1 + 4;
                                // This store uses R4 + 4 directly, which equals R1 after the
                                // previous increment.
                                AGBModern.Memory.Write32(ctx.R4 + 4, ctx.R0);
                                ctx.R1 = ctx.R1 + 4;
                                left = ctx.R2;
                                right = 27;
                                res = left - right;
                                ctx.Z = res == 0;
                                ctx.C = left >= right;
                                if (!ctx.C || ctx.Z) AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                else {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                                    uint r1_2 = ctx.R1;
                                    AGBModern.Memory.Write32(r1_2, ctx.R0);
                                    ctx.R1 = r1_2 + 4;
                                    uint r1_1 = ctx.R1;
                                    AGBModern.Memory.Write32(r1_1, ctx.R0);
                                    ctx.R1 = r1_1 + 4;
                                    left = ctx.R2;
                                    right = 35;
                                    res = left - right;
                                    ctx.Z = res == 0;
                                    ctx.C = left >= right;
                                    if (!ctx.C || ctx.Z) AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    else {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 1, 0);
                                        uint r1_0 = ctx.R1;
                                        AGBModern.Memory.Write32(r1_0, ctx.R0);
                                        ctx.R1 = r1_0 + 4;
                                        uint r1_5 = ctx.R1;
                                        AGBModern.Memory.Write32(r1_5, ctx.R0);
                                        ctx.R1 = r1_5 + 4;
                                    }
                                }
                            }
                            // The last three words are always written on the inline path, starting
                            // wherever R1 has reached. Example: R2 = 36 passes all three tests and
                            // writes 6 + 3 = 9 words.
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 2, 0);
                            ctx.R0 = 0;
                            uint r1_3 = ctx.R1;
                            AGBModern.Memory.Write32(r1_3, ctx.R0);
                            ctx.R1 = r1_3 + 4;
                            uint r1_4 = ctx.R1;
                            AGBModern.Memory.Write32(r1_4, ctx.R0);
                            ctx.R1 = r1_4 + 4;
                            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // R4 + 0 returns the block pointer in R0, with C and V cleared.
                        left = ctx.R4;
                        right = 0u;
                        res = left + right;
                        ctx.N = (int) (res) < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < left;
                        ctx.V = ((int) ((left ^ res) & (right ^ res)) < 0);
                        ctx.R0 = res;
                    } else {
                        // Returns 0 in R0 with Z set when _malloc_r returned 0.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        res = ctx.R0;
                        ctx.N = (int) (res) < 0;
                        ctx.Z = res == 0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        uint rm = ctx.R13;
                        // Pops R4 and the saved return value v from the two slots pushed on entry.
                        ctx.R4 = AGBModern.Memory.Read32(rm, 0x1C051C05);
                        uint v = AGBModern.Memory.Read32(rm + 4, 0x1C051C05);
                        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(rm, 2);
                        ctx.R13 = ctx.R13 + 2 * 4; //LDMIA
                        AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(v, true);
                        if ((v & ~1u) != ra) {
                            // Masked targets in [134965066, 134965152) throw with 134965150; other
                            // mismatches jump indirectly.
                            if ((v & ~1u) - 134965066u < 86u) throw Recomp.JumpError("_calloc_r", 134965150u, v);
                            else Recomp.IndirectJump(ctx, v);
                        }
                    }
                }
            }
        }
    }
}
