/*
 * Searches a table of 24 fixed-size records for the first one whose signed halfword at offset
 * 0x13C equals the caller's 16-bit key in R0. The table is reached through a pointer stored at
 * 0x3001B84. It returns that record's index in R0, or -1 when no record matches. Records whose
 * signed halfword at offset 2 is -1 are skipped without checking the key. Registers R4-R7 and the
 * link register are saved on the emulated stack and restored at the end. Cycles are charged to the
 * shared counter, and pending events run whenever the counter reaches NextEvent.
 */
using System;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_80A7B40(RecompContext ctx) {
                // Thumb addresses carry the mode in bit 0, so it is masked off here and again at
                // the final return check so that the two compare equal.
                uint returnAddress = ctx.R14 & ~0x1u;
                Cycles += 2 + CPUTiming.ROMFetch(8, 2, 2, 1, 1);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // Mirrors a push of R4-R7 and LR into the 20 bytes below the old stack
                    // pointer, with the lowest register at the lowest address. The restore
                    // sequence near the end reads them back in the same order.
                    uint oldSP = ctx.R13;
                    uint newSP = oldSP - 20;
                    Write32(newSP, ctx.R4);
                    Write32(newSP + 4, ctx.R5);
                    Write32(newSP + 8, ctx.R6);
                    Write32(newSP + 12, ctx.R7);
                    Write32(newSP + 16, ctx.R14);
                    Cycles -= CPUTiming.SequentialSaving(newSP, 5);
                    ctx.R13 = oldSP - 20;
                }
                ctx.R0 = ctx.R0 << 16;
                // Shifting left and then arithmetically right by 16 sign-extends the low halfword
                // of the key, so 0x0001FFFF becomes 0xFFFFFFFF (-1).
                ctx.R4 = (uint)(((int)ctx.R0) >> 16);
                // R3 is the current record index and starts at 0. R2 holds the next index in its
                // upper halfword (0x80<<9 = 0x10000), R5 the key offset 0x13C (0x9e<<1), and R6
                // the empty marker -1.
                ctx.R3 = 0;
                ctx.R0 = 0x3001B84;
                ctx.R1 = Loads.Word(ctx.R0, 0x42764276);
                ctx.R6 = 0x01;
                ctx.R6 = 0u - ctx.R6;
                ctx.R2 = 0x80;
                ctx.R2 = ctx.R2 << 9;
                ctx.R5 = 0x9e;
                ctx.R5 = ctx.R5 << 1;
                bool found = false;
                while (true) {
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R7 = 2;
                    // A signed halfword of -1 at offset 2 marks an unused record, which skips
                    // straight to the advance step.
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R7, 0xD009D009);
                    {
                        uint tmp = ctx.R0 - ctx.R6;
                        ctx.Z = tmp == 0;
                    }
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R1 + ctx.R5;
                        ctx.R7 = 0;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R7, 0xD104D104);
                        {
                            uint tmp_0 = ctx.R0 - ctx.R4;
                            ctx.Z = tmp_0 == 0;
                        }
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                // Returns the matching index through R0, with flags set as for
                                // adding zero. Setting found stops the not-found result from
                                // overwriting it.
                                uint tmpRn = ctx.R3;
                                uint tmpRm = 0x0;
                                uint tmpRs = tmpRn + tmpRm;
                                ctx.N = (int)tmpRs < 0;
                                ctx.Z = tmpRs == 0u;
                                ctx.C = tmpRs < tmpRn;
                                ctx.V = ((int)((tmpRn ^ tmpRs) & (tmpRm ^ tmpRs)) < 0);
                                ctx.R0 = tmpRs;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            found = true;
                            break;
                        }
                    }
                    Cycles += CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                    // The old R2 shifted down becomes the new index (0x10000 gives 1) while R2
                    // grows by 0x10000. R1 steps 0x1F0 (0xF8<<1) bytes to the next record.
                    ctx.R0 = ctx.R2;
                    ctx.R3 = 0x80;
                    ctx.R3 = ctx.R3 << 9;
                    ctx.R2 = ctx.R2 + ctx.R3;
                    ctx.R3 = (uint)(((int)ctx.R0) >> 16);
                    ctx.R7 = 0xf8;
                    ctx.R7 = ctx.R7 << 1;
                    ctx.R1 = ctx.R1 + ctx.R7;
                    {
                        uint tmpRn_1 = ctx.R3;
                        uint tmpRm_1 = 0x17;
                        uint tmp_1 = tmpRn_1 - tmpRm_1;
                        ctx.N = (int)tmp_1 < 0;
                        ctx.Z = tmp_1 == 0;
                        ctx.V = (((int)((tmpRn_1 ^ tmpRm_1) & (tmpRn_1 ^ tmp_1))) < 0);
                    }
                    // Signed greater-than on R3 - 23, so indexes 0 through 23 are examined and
                    // reaching 24 ends the loop.
                    if ((!ctx.Z) && (ctx.N == ctx.V)) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                if (!found) {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // No match: R0 becomes 0 - 1, i.e. 0xFFFFFFFF, with flags set as for a negate.
                    ctx.R0 = 0x01;
                    {
                        uint tmpRn_0 = 0x0u;
                        uint tmpRm_0 = ctx.R0;
                        uint tmpRs_0 = tmpRn_0 - tmpRm_0;
                        ctx.N = (int)tmpRs_0 < 0;
                        ctx.Z = tmpRs_0 == 0u;
                        ctx.C = tmpRm_0 <= tmpRn_0;
                        ctx.V = ((int)((tmpRn_0 ^ tmpRm_0) & (tmpRn_0 ^ tmpRs_0)) < 0);
                        ctx.R0 = tmpRs_0;
                    }
                }
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint oldSP = ctx.R13;
                    ctx.R4 = Read32(oldSP + 0, 0x47084708);
                    ctx.R5 = Read32(oldSP + 4, 0x47084708);
                    ctx.R6 = Read32(oldSP + 8, 0x47084708);
                    ctx.R7 = Read32(oldSP + 12, 0x47084708);
                    Cycles -= CPUTiming.SequentialSaving(oldSP, 4);
                    ctx.R13 = oldSP + 16;
                }
                {
                    uint oldSP = ctx.R13;
                    // The saved link value is popped into R1 and used as the jump target, leaving
                    // the result in R0 untouched.
                    ctx.R1 = Read32(oldSP, 0x00000000);
                    ctx.R13 = oldSP + 4;
                }
                uint target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
                // A target equal to the caller's return address needs nothing more. Any other
                // target is dispatched indirectly, except one within the 80 bytes from 0x80A7B42,
                // which raises a jump error.
                if ((target & ~0x1u) != returnAddress) {
                    if ((target & ~0x1u) - 0x80A7B42u < 80u) {
                        throw Recomp.JumpError("sub_80A7B40", 0x080A7B90u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
