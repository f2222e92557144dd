/*
 * Moves four words stored at offsets 324, 328, 332 and 336 of the structure passed in R0 by the
 * two delta words at R1 and R1+4, clamps the moved copies against signed limits at offsets 40 to
 * 52, and asks sub_80A95AC about the result. The candidates live in a 16-byte stack area below the
 * saved R4–R7 and R14, and pointers into that area are passed to the callees. Only when
 * sub_80A95AC returns zero are the candidates written back; then the bit with value 16 in the word
 * at offset 284 can start a FindGroundEvent lookup whose halfword result is cached at offset 318.
 * R0 returns the nonzero result of sub_80A95AC, 2 when the cached halfword changed, or 0. Every
 * step adds its cost to AGBModern.Scheduler.Cycles, and each call checks Recomp.IsUnwinding before
 * going on.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace RecompiledFuncs;

/// <summary>
/// Contains the translated functions.
/// </summary>
public unsafe static partial class Funcs
{
    /// <summary>
    /// Contains original translated functions that are unmodified from the original binary.
    /// </summary>
    public static partial class Original
    {
        /// <summary>
        /// Address: `0x080aa074`
        /// </summary>
        public static void sub_80AA074(LibRecomp.RecompContext ctx)
        {
            // pc keeps the caller's return address with its low bit cleared, so the epilogue can
            // tell whether the popped return address needs only a C# return or an indirect jump.
            var pc = ctx.R14 & ~1u;
            // The entry cost is charged first, and pending scheduler events are handled as soon as
            // Cycles reaches NextEvent, before any memory is touched.
            AGBModern.Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(12, 5, 9, 4, 4);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 as one 20-byte block, R4 at the lowest address and R14 at the
            // top, the same order the epilogue pops them in.
            var r13Temp = ctx.R13;
            var r13Ptr = r13Temp - 20;
            AGBModern.Memory.Write32(r13Ptr, ctx.R4);
            AGBModern.Memory.Write32(r13Ptr + 4, ctx.R5);
            AGBModern.Memory.Write32(r13Ptr + 8, ctx.R6);
            AGBModern.Memory.Write32(r13Ptr + 12, ctx.R7);
            AGBModern.Memory.Write32(r13Ptr + 16, ctx.R14);
            // The five stores are sequential, so the credit from CPUTiming.SequentialSaving is
            // taken back from the cycles already charged.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r13Ptr, 5);
            ctx.R13 = r13Temp - 20;
            // Reserves 16 bytes for four candidate words at R13, R13+4, R13+8 and R13+12; R13
            // stays put until the epilogue releases them.
            ctx.R13 = ctx.R13 - 16;
            // R4 keeps the structure pointer for the whole function, since R0 is reused for
            // arithmetic and for the return value.
            ctx.R4 = ctx.R0;
            ctx.R2 = 162;
            // 162 shifted left by 1 gives offset 324; the same shift builds 328, 332 and 336
            // below.
            ctx.R2 = (uint)(ctx.R2 << 1);
            ctx.R0 = ctx.R4 + ctx.R2;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 411048064);
            // R2 keeps the first delta word so it can be added again to the word at offset 332.
            ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 2415955968);
            ctx.R0 = ctx.R0 + ctx.R2;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            ctx.R3 = 164;
            ctx.R3 = (uint)(ctx.R3 << 1);
            ctx.R0 = ctx.R4 + ctx.R3;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 406853696);
            // R1 is replaced by the second delta, which is added to offsets 328 and 336; the
            // pointer passed in R1 is not used after this.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R1 + 4, 2416021505);
            ctx.R0 = ctx.R0 + ctx.R1;
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R0);
            // 328 plus 4 gives offset 332, which gets the first delta. Example: words 100 at 324
            // and 130 at 332 with a delta of 5 give candidates 105 and 135.
            ctx.R3 = ctx.R3 + 4;
            ctx.R0 = ctx.R4 + ctx.R3;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 2416087042);
            ctx.R0 = ctx.R0 + ctx.R2;
            AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R0);
            ctx.R2 = 168;
            ctx.R2 = (uint)(ctx.R2 << 1);
            ctx.R0 = ctx.R4 + ctx.R2;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 2835523842);
            ctx.R0 = ctx.R0 + ctx.R1;
            // R5 later keeps R13+8, so the third and fourth candidates are reached as R5 and R5+4,
            // and R5 is the third argument for both later calls.
            ctx.R1 = ctx.R13 + 8;
            AGBModern.Memory.Write32(ctx.R1 + 4, ctx.R0);
            // Signed lower bound check: the flags act like a compare, and N equal to V means the
            // first candidate is at least the word at offset 40.
            ctx.R3 = LibRecomp.Loads.Word(ctx.R4 + 40, 470621197);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 1117274776);
            ctx.R5 = ctx.R1;
            {
            uint temp = ctx.R0 - ctx.R3;
            ctx.N = (int)(temp) < 0;
            ctx.V = (int)((ctx.R0 ^ ctx.R3) & (ctx.R0 ^ temp)) < 0;
            }
            if (ctx.N == ctx.V)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Below the lower bound, the first candidate is pinned to that limit and the third
                // becomes limit plus the word at offset 12, so their distance is fixed and the
                // upper check is skipped. Example: limit 0, distance 16 and candidate -3 give 0
                // and 16.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0,2,2,1,0);
                AGBModern.Memory.Write32(ctx.R13, ctx.R3);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 12, 2416087042);
                ctx.R0 = ctx.R3 + ctx.R0;
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1,0,1,1,1);
            // Signed upper bound check of the third candidate against offset 48; the pair is left
            // alone only when it is strictly below that limit.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 48, 1116226184);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 8, 3674462979);
            {
            uint temp = ctx.R0 - ctx.R1;
            ctx.N = (int)(temp) < 0;
            ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ temp)) < 0;
            }
            if (ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // At or above the limit, the third candidate is set to the limit and the first to
                // limit minus the word at offset 12. Example: limit 240 and distance 16 give 224
                // and 240.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0,1,1,1,1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 12, 2415955968);
                ctx.R0 = ctx.R1 - ctx.R0;
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R1);
            }
            // The second and fourth candidates are clamped the same way against offsets 44 and 52,
            // using the word at offset 16 as their distance.
            L0:
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1,0,1,1,1);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 44, 1116226184);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4, 3657751044);
            {
            uint temp = ctx.R0 - ctx.R1;
            ctx.N = (int)(temp) < 0;
            ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ temp)) < 0;
            }
            if (ctx.N == ctx.V)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0,2,2,1,0);
                // R5+4 is R13+12, the fourth candidate.
                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 16, 1617453160);
                ctx.R0 = ctx.R1 + ctx.R0;
                AGBModern.Memory.Write32(ctx.R5 + 4, ctx.R0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1,0,1,1,1);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 52, 1116226184);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 4, 3674462979);
            {
            uint temp = ctx.R0 - ctx.R1;
            ctx.N = (int)(temp) < 0;
            ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ temp)) < 0;
            }
            if (ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0,1,1,1,1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 16, 2416021505);
                ctx.R0 = ctx.R1 - ctx.R0;
                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R0);
                AGBModern.Memory.Write32(ctx.R5 + 4, ctx.R1);
            }
            L1:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R13;
            {
            uint temp = ctx.R5 + 0;
            ctx.N = (int)(temp) < 0;
            ctx.Z = temp == 0;
            ctx.C = temp < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ temp) & (0 ^ temp)) < 0;
            ctx.R2 = temp;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with its low bit set, and TryResumeAt checks the same
            // address with that bit clear; if unwinding cannot resume here, the function returns
            // at once without restoring registers.
            ctx.R14 = 134914303;
            sub_80A95AC(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134914302))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R6 holds the value to return; a nonzero result skips the write-back and is returned
            // as it is.
            ctx.R6 = ctx.R0;
            {
            uint temp = ctx.R6;
            ctx.Z = temp == 0;
            }
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // A zero result copies the four candidates into offsets 324, 328, 332 and 336, two
                // words per pair of stores.
                AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(10,0,3,6,3);
                ctx.R3 = 162;
                ctx.R3 = (uint)(ctx.R3 << 1);
                ctx.R2 = ctx.R4 + ctx.R3;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 1611685904);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 4, 1615945809);
                AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                AGBModern.Memory.Write32(ctx.R2 + 4, ctx.R1);
                ctx.R0 = 166;
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R2 = ctx.R4 + ctx.R0;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 8, 1611685904);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 12, 1615945809);
                AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                AGBModern.Memory.Write32(ctx.R2 + 4, ctx.R1);
                // 142 shifted left by 1 gives offset 284; only the bit with value 16 decides
                // whether the lookup runs, and if it is clear the function returns 0.
                ctx.R1 = 142;
                ctx.R1 = (uint)(ctx.R1 << 1);
                ctx.R0 = ctx.R4 + ctx.R1;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1074282504);
                ctx.R1 = 16;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = ctx.R0;
                {
                uint temp = ctx.R2;
                ctx.Z = temp == 0;
                }
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // FindGroundEvent is called with 32 in R0, the candidate area in R1 and R13+8
                    // in R2.
                    ctx.R0 = 32;
                    ctx.R1 = ctx.R13;
                    {
                    uint temp = ctx.R5 + 0;
                    ctx.N = (int)(temp) < 0;
                    ctx.Z = temp == 0;
                    ctx.C = temp < ctx.R5;
                    ctx.V = (int)((ctx.R5 ^ temp) & (0 ^ temp)) < 0;
                    ctx.R2 = temp;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134914363;
                    FindGroundEvent(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134914362))
                        return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // The shift pair sign-extends the low halfword of the result, so 0xFFFF
                    // becomes -1 and takes the negative branch.
                    ctx.R0 = (uint)((int)ctx.R0 << 16);
                    ctx.R5 = (uint)((int)ctx.R0 >> 16);
                    {
                    uint temp = ctx.R5 - 0;
                    ctx.N = (int)(temp) < 0;
                    ctx.V = (int)((ctx.R5 ^ 0) & (ctx.R5 ^ temp)) < 0;
                    }
                    if (ctx.N != ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // A non-negative result is compared with the signed halfword cached at
                        // offset 318; an equal value returns 0 without more calls.
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5,0,1,0,1);
                        ctx.R2 = 159;
                        ctx.R2 = (uint)(ctx.R2 << 1);
                        ctx.R7 = ctx.R4 + ctx.R2;
                        ctx.R3 = 0;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R3, 3490697231);
                        {
                        uint temp = ctx.R0 - ctx.R5;
                        ctx.Z = temp == 0;
                        }
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3,0,1,0,1);
                        ctx.R1 = 0;
                        // sub_80A8ACC gets the signed halfword at offset 0 and the new result;
                        // only the low byte of its return value counts, which the shift by 24
                        // isolates.
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 4160681982);
                        {
                        uint temp = ctx.R5 + 0;
                        ctx.N = (int)(temp) < 0;
                        ctx.Z = temp == 0;
                        ctx.C = temp < ctx.R5;
                        ctx.V = (int)((ctx.R5 ^ temp) & (0 ^ temp)) < 0;
                        ctx.R1 = temp;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134914395;
                        sub_80A8ACC(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134914394))
                            return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = (uint)((int)ctx.R0 << 24);
                        {
                        uint temp = ctx.R0;
                        ctx.Z = temp == 0;
                        }
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        // The change is accepted: the new halfword is cached at offset 318 and the
                        // return value becomes 2.
                        AGBModern.Memory.Write16(ctx.R7, (ushort)ctx.R5);
                        ctx.R6 = 2;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    // A negative result sets the cache at offset 318 to 0xFFFF, and R6 stays 0.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4,1,0,1,1);
                    ctx.R2 = 159;
                    ctx.R2 = (uint)(ctx.R2 << 1);
                    ctx.R1 = ctx.R4 + ctx.R2;
                    ctx.R0 = 65535;
                    AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
                }
            }
            L2:
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            {
            // R0 takes R6 as the return value: the sub_80A95AC result, 2, or 0.
            uint temp = ctx.R6 + 0;
            ctx.N = (int)(temp) < 0;
            ctx.Z = temp == 0;
            ctx.C = temp < ctx.R6;
            ctx.V = (int)((ctx.R6 ^ temp) & (0 ^ temp)) < 0;
            ctx.R0 = temp;
            }
            // Releases the 16-byte candidate area, then pops R4–R7 in push order and loads the
            // saved R14 into R1.
            ctx.R13 = ctx.R13 + 16;
            var r13_3 = ctx.R13;
            var addr148 = r13_3;
            ctx.R4 = AGBModern.Memory.Read32(addr148, 1191724808);
            ctx.R5 = AGBModern.Memory.Read32(addr148 + 4, 1191724808);
            ctx.R6 = AGBModern.Memory.Read32(addr148 + 8, 1191724808);
            ctx.R7 = AGBModern.Memory.Read32(addr148 + 12, 1191724808);
            // The four loads are sequential, so the SequentialSaving credit is taken back again.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr148, 4);
            ctx.R13 = r13_3 + 16;
            var r13_4 = ctx.R13;
            var addr166 = r13_4;
            ctx.R1 = AGBModern.Memory.Read32(addr166, 0);
            ctx.R13 = r13_4 + 4;
            var furthest = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(furthest, (furthest & 1) != 0);
            // Going back to the address recorded at entry needs only a C# return; any other target
            // inside the span checked below raises JumpError, and all others go through
            // Recomp.IndirectJump.
            if ((furthest & ~1u) != pc)
            {
                if ((furthest & ~1u) >= 134914166 && (furthest & ~1u) <= 134914431)
                    throw LibRecomp.Recomp.JumpError("sub_80AA074", 134914424, furthest);
                LibRecomp.Recomp.IndirectJump(ctx, furthest);
            }
        }

    }

}
