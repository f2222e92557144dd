/*
 * Recompiled Thumb routines that work on a table of eight-byte entries at a base address in R1.
 * Each entry has a flags byte at offset 0 and a halfword at offset 2 that is passed to
 * DoesMoveCharge. IsMoveNotSet and IsAnyMoveLinked only read flag bits. TryLinkMovesAfter sets bit
 * 1 on one later entry, and sub_80933D8 tries it first, then falls back to UnlinkMovesAfter with
 * the same arguments. sub_809333C and sub_8093360 give MemoryCopy8 a 64-byte stack buffer, the
 * caller's R1 and a count of 64, then pass that buffer on as the table. Every method keeps its
 * machine stack in memory at R13, adds cycles to the shared Cycles counter and returns its result
 * in R0.
 */
using System;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Keeps the caller's first argument, fills a 64-byte stack buffer through MemoryCopy8,
            /// calls UnlinkMovesAfter with that argument and the buffer, and returns the low byte
            /// of its result.
            /// </summary>
            public static void sub_809333C(LibRecomp.RecompContext ctx) {
                // This is the caller's return address with the Thumb bit cleared. At exit it is
                // compared with the popped address to decide whether a plain C# return is enough.
                uint savedReturnAddress = ctx.R14 & ~1U;

                // Charges the entry fetch cycles and services pending events before any state is
                // touched.
                Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // Pushes R4 and the return address as two words below R13, then lowers R13. R4
                // ends up at R13 and the return address at R13+4, which is the order the exit
                // sequence pops them in.
                Write32(ctx.R13 - 8, ctx.R4); Write32(ctx.R13 - 4, ctx.R14); Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8, 2); ctx.R13 = ctx.R13 - 8;
                // Reserves 64 bytes, exactly eight 8-byte entries, the span that indices 0 to 7
                // cover in the callees.
                ctx.R13 = ctx.R13 - 64;
                { // add r4,r0,#0
                    // The first argument is parked in R4 because R0 is about to hold the buffer
                    // pointer, and the call may change R0 to R3.
                    uint Rn = ctx.R0;
                    uint Rm = 0x0;
                    uint res = Rn + Rm;

                    ctx.C = res < Rn;
                    ctx.V = (int)(((Rn ^ res) & (Rm ^ res)) & 0x80000000) != 0;
                    ctx.R4 = res;
                }
                // R1 is left as the caller passed it, so MemoryCopy8 gets the buffer in R0, the
                // caller's R1 and the count 64 in R2.
                ctx.R0 = ctx.R13;
                { // mov r2,#0x40
                    uint res = 0x40;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.R2 = res;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // R14 gets the odd Thumb return address. After the call, if an unwind is in
                // progress and cannot resume at the even address after the call, the method
                // returns at once and leaves its stack frame in place.
                ctx.R14 = 0x0809334b;
                Funcs.MemoryCopy8(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809334a)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                { // add r0,r4,#0
                    // Restores the original first argument into R0. The next step points R1 at the
                    // buffer, so UnlinkMovesAfter sees the stack copy as its table.
                    uint Rn = ctx.R4;
                    uint Rm = 0x0;
                    uint res = Rn + Rm;

                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < Rn;
                    ctx.V = (int)(((Rn ^ res) & (Rm ^ res)) & 0x80000000) != 0;
                    ctx.R0 = res;
                }
                ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x08093353;
                Funcs.UnlinkMovesAfter(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08093352)) return;
                Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                // The shift left and then right by 24 keeps only the low byte of the result. For
                // example, 0x1234 becomes 0x34.
                ctx.R0 = ctx.R0 << 24;
                { // lsr r0,r0,#0x18
                    uint res = ctx.R0 >> 24;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = (ctx.R0 & 0x800000) != 0;
                    ctx.R0 = res;
                }
                // Frees the buffer, pops R4, and pops the return address into R1 rather than R0,
                // so the result in R0 survives.
                ctx.R13 = ctx.R13 + 64;
                ctx.R4 = Read32(ctx.R13, 0x47084708); ctx.R13 = ctx.R13 + 4; ctx.R1 = Read32(ctx.R13, 0); ctx.R13 = ctx.R13 + 4;
                Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // A popped address equal to the entry return address ends in a plain return. An
                // address inside this routine's own 32 bytes throws JumpError; for example
                // 0x08093341 masks to 0x08093340, which is 2 past 0x0809333e. Any other address is
                // followed through IndirectJump.
                if ((ctx.R1 & ~1U) != savedReturnAddress) {if ((ctx.R1 & ~1U) - 0x0809333e < 32) { throw Recomp.JumpError("sub_809333C", 0x0809335c, ctx.R1); } Recomp.IndirectJump(ctx, ctx.R1);}
            }

            /// <summary>
            /// Uses the same frame, buffer and MemoryCopy8 call as sub_809333C, but hands the
            /// buffer to sub_80933D8 and returns the low byte of its result.
            /// </summary>
            public static void sub_8093360(LibRecomp.RecompContext ctx) {
                uint savedReturnAddress = ctx.R14 & ~1U;

                Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                Write32(ctx.R13 - 8, ctx.R4); Write32(ctx.R13 - 4, ctx.R14); Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8, 2); ctx.R13 = ctx.R13 - 8;
                ctx.R13 = ctx.R13 - 64;
                { // add r4,r0,#0
                    uint Rn = ctx.R0;
                    uint Rm = 0x0;
                    uint res = Rn + Rm;

                    ctx.C = res < Rn;
                    ctx.V = (int)(((Rn ^ res) & (Rm ^ res)) & 0x80000000) != 0;
                    ctx.R4 = res;
                }
                ctx.R0 = ctx.R13;
                { // mov r2,#0x40
                    uint res = 0x40;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.R2 = res;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // The return address sits inside this routine, so the unwind check below resumes
                // at the instruction right after MemoryCopy8.
                ctx.R14 = 0x0809336f;
                Funcs.MemoryCopy8(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809336e)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                { // add r0,r4,#0
                    uint Rn = ctx.R4;
                    uint Rm = 0x0;
                    uint res = Rn + Rm;

                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < Rn;
                    ctx.V = (int)(((Rn ^ res) & (Rm ^ res)) & 0x80000000) != 0;
                    ctx.R0 = res;
                }
                ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x08093377;
                // The first argument goes in R0 and the stack buffer in R1, so sub_80933D8 and
                // everything it calls work on the buffer.
                Funcs.sub_80933D8(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08093376)) return;
                Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                ctx.R0 = ctx.R0 << 24;
                { // lsr r0,r0,#0x18
                    uint res = ctx.R0 >> 24;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = (ctx.R0 & 0x800000) != 0;
                    ctx.R0 = res;
                }
                ctx.R13 = ctx.R13 + 64;
                ctx.R4 = Read32(ctx.R13, 0x47084708); ctx.R13 = ctx.R13 + 4; ctx.R1 = Read32(ctx.R13, 0); ctx.R13 = ctx.R13 + 4;
                Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // The same exit rule as sub_809333C, checked against this routine's own 32-byte
                // range.
                if ((ctx.R1 & ~1U) != savedReturnAddress) {if ((ctx.R1 & ~1U) - 0x08093362 < 32) { throw Recomp.JumpError("sub_8093360", 0x08093380, ctx.R1); } Recomp.IndirectJump(ctx, ctx.R1);}
            }

            /// <summary>
            /// Returns 1 when bit 3 (value 8) of the flags byte of entry R0 in the table at R1 is
            /// clear, and 0 when it is set.
            /// </summary>
            public static void IsMoveNotSet(LibRecomp.RecompContext ctx) {
                uint savedReturnAddress = ctx.R14 & ~1U;

                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // Only the return address is pushed, because this routine uses no callee-saved
                // registers.
                Write32(ctx.R13 - 4, ctx.R14); ctx.R13 = ctx.R13 - 4;
                // The entry address is R1 + R0 * 8. For example, index 3 with base B reads the
                // byte at B + 24.
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Read8(ctx.R0, 0x40084008);
                ctx.R0 = 8;
                ctx.R0 = ctx.R0 & ctx.R1;
                { // cmp r0,#0
                    uint Rn = ctx.R0;
                    uint Rm = 0x0;
                    uint res = Rn - Rm;

                    ctx.Z = res == 0;
                    ctx.C = Rn >= Rm;
                    ctx.V = (int)(((Rn ^ Rm) & (Rn ^ res)) & 0x80000000) != 0;
                }
                // A non-zero result means bit 3 is set, so control falls through to return 0. A
                // zero result loads 1 and jumps past that store.
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    { // mov r0,#1
                        uint res = 0x1;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.R0 = res;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    goto IsMoveNotSet_0;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                { // mov r0,#0
                    uint res = 0x0;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }
                IsMoveNotSet_0:
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // The return address is popped into R1 so that the 0 or 1 in R0 is kept.
                ctx.R1 = Read32(ctx.R13, 0); ctx.R13 = ctx.R13 + 4;
                Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // The self-range guard here covers this routine's 24 bytes.
                if ((ctx.R1 & ~1U) != savedReturnAddress) {if ((ctx.R1 & ~1U) - 0x08093386 < 24) { throw Recomp.JumpError("IsMoveNotSet", 0x0809339c, ctx.R1); } Recomp.IndirectJump(ctx, ctx.R1);}
            }

            /// <summary>
            /// Counts the entries in the table at R1 whose flags byte has bit 0 set and bit 1
            /// clear. Returns 1 when the count is 2 or more and 0 otherwise. The R0 it receives is
            /// overwritten before any read.
            /// </summary>
            public static void IsAnyMoveLinked(LibRecomp.RecompContext ctx) {
                uint savedReturnAddress = ctx.R14 & ~1U;

                Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                Write32(ctx.R13 - 16, ctx.R4); Write32(ctx.R13 - 12, ctx.R5); Write32(ctx.R13 - 8, ctx.R6); Write32(ctx.R13 - 4, ctx.R14); Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 16, 4); ctx.R13 = ctx.R13 - 16;
                // R4 is the counter, and R6 and R5 hold the masks 1 and 2 so the loop does not
                // reload them.
                ctx.R4 = 0;
                ctx.R6 = 1;
                ctx.R5 = 2;
                // R3 counts down from 7 and the loop stops only once it drops below zero. That
                // gives eight passes, with R3 going 6, 5, 4, 3, 2, 1, 0, then -1, covering entries
                // 0 to 7.
                ctx.R3 = 7;
                while (true) {
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R2 = Read8(ctx.R1, 0x40104010);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.Z = ctx.R0 == 0;
                    // An entry with bit 0 clear is skipped without counting.
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.R0 = ctx.R0 & ctx.R2;
                        ctx.Z = ctx.R0 == 0;
                        // An entry with bit 1 set is not counted either. Only the bit 0 set, bit 1
                        // clear case reaches the increment.
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R4 = ctx.R4 + 1;
                        }
                    }
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Steps to the next 8-byte entry.
                    ctx.R1 = ctx.R1 + 8;
                    ctx.R3 = ctx.R3 - 1;
                    { // cmp r3,#0
                        uint Rn = ctx.R3;
                        uint Rm = 0x0;
                        uint res = Rn - Rm;

                        ctx.N = (int)res < 0;
                        ctx.V = (int)(((Rn ^ Rm) & (Rn ^ res)) & 0x80000000) != 0;
                    }
                    // N differing from V is the signed less-than test, so the loop breaks when R3
                    // reaches -1.
                    if (ctx.N != ctx.V) {break;}
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // cmp r4,#1
                    uint Rn = ctx.R4;
                    uint Rm = 0x1;
                    uint res = Rn - Rm;

                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = Rn >= Rm;
                    ctx.V = (int)(((Rn ^ Rm) & (Rn ^ res)) & 0x80000000) != 0;
                }
                // This is a signed greater-than-1 test. A count of 2 or more stores 1; a count of
                // 0 or 1 stores 0.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    { // mov r0,#0
                        uint res = 0x0;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.R0 = res;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    goto IsAnyMoveLinked_5;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                { // mov r0,#1
                    uint res = 0x1;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }
                IsAnyMoveLinked_5:
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Restores R4 to R6 and pops the return address into R1, leaving the result in R0.
                ctx.R4 = Read32(ctx.R13, 0x47084708); ctx.R5 = Read32(ctx.R13 + 4, 0x47084708); ctx.R6 = Read32(ctx.R13 + 8, 0x47084708); Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3); ctx.R13 = ctx.R13 + 12; ctx.R1 = Read32(ctx.R13, 0); ctx.R13 = ctx.R13 + 4;
                Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                if ((ctx.R1 & ~1U) != savedReturnAddress) {if ((ctx.R1 & ~1U) - 0x080933a2 < 52) { throw Recomp.JumpError("IsAnyMoveLinked", 0x080933d4, ctx.R1); } Recomp.IndirectJump(ctx, ctx.R1);}
            }

            /// <summary>
            /// Calls TryLinkMovesAfter with the same index and table. If the low byte of its result
            /// is non-zero it returns 1; otherwise it returns the low byte of UnlinkMovesAfter
            /// called with the original arguments.
            /// </summary>
            public static void sub_80933D8(LibRecomp.RecompContext ctx) {
                uint savedReturnAddress = ctx.R14 & ~1U;

                Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                Write32(ctx.R13 - 12, ctx.R4); Write32(ctx.R13 - 8, ctx.R5); Write32(ctx.R13 - 4, ctx.R14); Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 12, 3); ctx.R13 = ctx.R13 - 12;
                // Both arguments are kept in R4 and R5 because the first call may overwrite R0 to
                // R3, and UnlinkMovesAfter needs them again.
                ctx.R4 = ctx.R0;
                { // add r5,r1,#0
                    uint Rn = ctx.R1;
                    uint Rm = 0x0;
                    uint res = Rn + Rm;

                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < Rn;
                    ctx.V = (int)(((Rn ^ res) & (Rm ^ res)) & 0x80000000) != 0;
                    ctx.R5 = res;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x080933e3;
                Funcs.TryLinkMovesAfter(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080933e2)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte is tested, so a result of 0x100 counts as zero and takes the
                // unlink path.
                ctx.R0 = ctx.R0 << 24;
                { // cmp r0,#0
                    uint Rn = ctx.R0;
                    uint Rm = 0x0;
                    uint res = Rn - Rm;

                    ctx.Z = res == 0;
                    ctx.C = Rn >= Rm;
                    ctx.V = (int)(((Rn ^ Rm) & (Rn ^ res)) & 0x80000000) != 0;
                }
                // A non-zero low byte skips the unlink and falls through to return 1.
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Reloads the original index and table pointer for UnlinkMovesAfter.
                    ctx.R0 = ctx.R4;
                    { // add r1,r5,#0
                        uint Rn = ctx.R5;
                        uint Rm = 0x0;
                        uint res = Rn + Rm;

                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < Rn;
                        ctx.V = (int)(((Rn ^ res) & (Rm ^ res)) & 0x80000000) != 0;
                        ctx.R1 = res;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    ctx.R14 = 0x080933f1;
                    Funcs.UnlinkMovesAfter(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080933f0)) return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The low byte of UnlinkMovesAfter's result becomes this routine's result.
                    ctx.R0 = ctx.R0 << 24;
                    { // lsr r0,r0,#0x18
                        uint res = ctx.R0 >> 24;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = (ctx.R0 & 0x800000) != 0;
                        ctx.R0 = res;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    goto sub_80933D8_0;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                { // mov r0,#1
                    uint res = 0x1;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }
                sub_80933D8_0:
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                ctx.R4 = Read32(ctx.R13, 0x47084708); ctx.R5 = Read32(ctx.R13 + 4, 0x47084708); Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2); ctx.R13 = ctx.R13 + 8; ctx.R1 = Read32(ctx.R13, 0); ctx.R13 = ctx.R13 + 4;
                Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // The same exit rule as the other routines, over this routine's 36 bytes.
                if ((ctx.R1 & ~1U) != savedReturnAddress) {if ((ctx.R1 & ~1U) - 0x080933da < 36) { throw Recomp.JumpError("sub_80933D8", 0x080933fc, ctx.R1); } Recomp.IndirectJump(ctx, ctx.R1);}
            }

            /// <summary>
            /// If DoesMoveCharge on entry R0's halfword returns non-zero in its low byte, it
            /// returns 0. Otherwise it scans entries R0+1 to 7 of the table at R1. The scan stops
            /// with 0 at the first entry with bit 0 clear or a charging halfword. It skips entries
            /// whose bit 1 is already set and sets bit 1 on the first that is not. It then calls
            /// unk_FixLinkedMovesSetEnabled8_v2 on the table and returns 1.
            /// </summary>
            public static void TryLinkMovesAfter(LibRecomp.RecompContext ctx) {
                uint savedReturnAddress = ctx.R14 & ~1U;

                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 3, 0, 1); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                Write32(ctx.R13 - 20, ctx.R4); Write32(ctx.R13 - 16, ctx.R5); Write32(ctx.R13 - 12, ctx.R6); Write32(ctx.R13 - 8, ctx.R7); Write32(ctx.R13 - 4, ctx.R14); Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 20, 5); ctx.R13 = ctx.R13 - 20;
                // The index is kept in R4 and the table base in R7, both callee-saved, so they
                // survive the DoesMoveCharge calls.
                ctx.R4 = ctx.R0;
                ctx.R7 = ctx.R1;
                // The halfword is read at base + index * 8 + 2. For example, index 2 reads base +
                // 18.
                ctx.R0 = ctx.R4 << 3;
                { // add r0,r7
                    uint Rn = ctx.R7;
                    uint Rm = ctx.R0;
                    uint res = Rn + Rm;

                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < Rn;
                    ctx.V = (int)(((Rn ^ res) & (Rm ^ res)) & 0x80000000) != 0;
                    ctx.R0 = res;
                }
                ctx.R0 = Loads.Halfword(ctx.R0 + 2, 0xFF0EFF0E);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x08093411;
                Funcs.DoesMoveCharge(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08093410)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                { // cmp r0,#0
                    uint Rn = ctx.R0;
                    uint Rm = 0x0;
                    uint res = Rn - Rm;

                    ctx.Z = res == 0;
                    ctx.C = Rn >= Rm;
                    ctx.V = (int)(((Rn ^ Rm) & (Rn ^ res)) & 0x80000000) != 0;
                }
                // Only a zero low byte from DoesMoveCharge leads to the scan. A non-zero one goes
                // straight to the shared return-0 path.
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto TryLinkMovesAfter_5;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                goto TryLinkMovesAfter_2;
                // Reached only from the scan, with R6 equal to the current entry, R1 holding its
                // freshly read flags and R2 holding 2. The store writes flags OR 2, setting bit 1
                // on that entry and leaving the other bits.
                TryLinkMovesAfter_0:
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 | ctx.R2;
                Write8(ctx.R6, (byte)ctx.R0);
                { // add r0,r7,#0
                    uint Rn = ctx.R7;
                    uint Rm = 0x0;
                    uint res = Rn + Rm;

                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < Rn;
                    ctx.V = (int)(((Rn ^ res) & (Rm ^ res)) & 0x80000000) != 0;
                    ctx.R0 = res;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // The table base is passed to unk_FixLinkedMovesSetEnabled8_v2. Whatever it
                // returns is replaced by 1 just after.
                ctx.R14 = 0x08093425;
                Funcs.unk_FixLinkedMovesSetEnabled8_v2(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08093424)) return;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { // mov r0,#1
                    uint res = 0x1;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                goto TryLinkMovesAfter_3;
                // The scan starts at index + 1, and a start above 7 (signed) returns 0 at once.
                // For example, index 6 scans only entry 7 at base + 56, and index 7 scans nothing.
                TryLinkMovesAfter_5:
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R4 + 1;
                { // cmp r5,#7
                    uint Rn = ctx.R5;
                    uint Rm = 0x7;
                    uint res = Rn - Rm;

                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = Rn >= Rm;
                    ctx.V = (int)(((Rn ^ Rm) & (Rn ^ res)) & 0x80000000) != 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5 << 3;
                    ctx.R4 = ctx.R0 + ctx.R7;
                    // R6 moves in step with R4, and the write at TryLinkMovesAfter_0 goes through
                    // R6.
                    ctx.R6 = ctx.R4;
                    while (true) {
                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        // An entry with bit 0 clear ends the whole scan with 0, so later entries
                        // are never looked at.
                        ctx.R1 = Read8(ctx.R4, 0x40084008);
                        ctx.R0 = 1;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        { // cmp r0,#0
                            uint Rn = ctx.R0;
                            uint Rm = 0x0;
                            uint res = Rn - Rm;

                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = Rn >= Rm;
                            ctx.V = (int)(((Rn ^ Rm) & (Rn ^ res)) & 0x80000000) != 0;
                        }
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            break;
                        }
                        Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        ctx.R0 = Loads.Halfword(ctx.R4 + 2, 0xFEF4FEF4);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        ctx.R14 = 0x08093445;
                        // An entry whose halfword makes DoesMoveCharge return non-zero also ends
                        // the scan with 0.
                        Funcs.DoesMoveCharge(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08093444)) return;
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        { // cmp r0,#0
                            uint Rn = ctx.R0;
                            uint Rm = 0x0;
                            uint res = Rn - Rm;

                            ctx.Z = res == 0;
                            ctx.C = Rn >= Rm;
                            ctx.V = (int)(((Rn ^ Rm) & (Rn ^ res)) & 0x80000000) != 0;
                        }
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            break;
                        }
                        Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        // The flags byte is read again because the call may have overwritten R1.
                        // R2 is set to 2 to serve as the bit that TryLinkMovesAfter_0 ORs in.
                        ctx.R1 = Read8(ctx.R4, 0x20022002);
                        ctx.R2 = 2;
                        ctx.R0 = 2;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        // Bit 1 clear makes this the entry to mark. Bit 1 set moves on to the next
                        // entry.
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            goto TryLinkMovesAfter_0;
                        }
                        Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 8;
                        ctx.R6 = ctx.R6 + 8;
                        ctx.R5 = ctx.R5 + 1;
                        { // cmp r5,#7
                            uint Rn = ctx.R5;
                            uint Rm = 0x7;
                            uint res = Rn - Rm;

                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = Rn >= Rm;
                            ctx.V = (int)(((Rn ^ Rm) & (Rn ^ res)) & 0x80000000) != 0;
                        }
                        // Stops after entry 7. Once R5 passes 7, the routine returns 0 with no
                        // entry changed.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Every failure path ends here: a charging first entry, nothing left to scan, a
                // bit-0-clear or charging entry, or running past entry 7.
                TryLinkMovesAfter_2:
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                { // mov r0,#0
                    uint res = 0x0;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }
                TryLinkMovesAfter_3:
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Restores R4 to R7 and pops the return address into R1, so the 0 or 1 in R0 is
                // returned.
                ctx.R4 = Read32(ctx.R13, 0x47084708); ctx.R5 = Read32(ctx.R13 + 4, 0x47084708); ctx.R6 = Read32(ctx.R13 + 8, 0x47084708); ctx.R7 = Read32(ctx.R13 + 12, 0x47084708); Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4); ctx.R13 = ctx.R13 + 16; ctx.R1 = Read32(ctx.R13, 0xB5F0B5F0); ctx.R13 = ctx.R13 + 4;
                Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // The self-range guard covers this routine's 102 bytes before any indirect jump is
                // taken.
                if ((ctx.R1 & ~1U) != savedReturnAddress) {if ((ctx.R1 & ~1U) - 0x08093402 < 102) { throw Recomp.JumpError("TryLinkMovesAfter", 0x08093466, ctx.R1); } Recomp.IndirectJump(ctx, ctx.R1);}
            }
        }
    }
}
