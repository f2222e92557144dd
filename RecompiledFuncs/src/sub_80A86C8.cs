/*
 * Sets mask bits on one 496-byte table entry and then calls other routines. R0 is a 16-bit index
 * into the table whose base is read from a fixed address, and R1 is a bit mask kept in R5. An
 * entry whose signed halfword at offset 2 is -1 is left untouched. Otherwise the halfword at
 * entry+316 selects a path. When it is nonzero and mask bit 12 is set, a 12-byte record in a
 * second table is reset. When it is zero and mask bits 12 or 13 are set, sub_80AB5A4 runs. Every
 * path past the -1 check then ORs the mask into the word at entry+284 and calls sub_80A6688 with
 * entry+368.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80A86C8(RecompContext ctx)
        {
            uint sourceReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 4, 0, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint spPush = ctx.R13;
            // R4 and R5 are pushed because they carry the entry address and the mask across the
            // calls below.
            uint pushBase = spPush - 12u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
            ctx.R13 = spPush - 12u;
            // The mask is copied to R5 because R1 is reused as scratch immediately.
            ctx.R5 = ctx.R1;
            ctx.R0 = (uint)ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = 50338692u;
            // Offset is ((i<<5)-i)<<4 = 496i. Index 3 gives 93, then 1488 bytes.
            ctx.R1 = ctx.R0 << 5;
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R1 = ctx.R1 << 4;
            ctx.R0 = Loads.Word(ctx.R2, 553787650u);
            ctx.R4 = ctx.R0 + ctx.R1;
            ctx.R1 = 2u;
            // The halfword at entry+2 is compared with R3 = 0-1 = 0xFFFFFFFF, so Z is set only
            // when it reads -1. R3 keeps this value and is stored into the record later.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1113277019u);
            ctx.R3 = 1u;
            ctx.R3 = 0u - ctx.R3;
            {
                uint lhs = ctx.R0;
                uint rhs = ctx.R3;
                uint res = lhs - rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            // Z set means the entry is skipped: only the branch cost is charged before the
            // epilogue.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // 158<<1 = 316. R1 keeps entry+316 so the bit-12 path can reload the same
                // halfword.
                ctx.R2 = 158u;
                ctx.R2 = ctx.R2 << 1;
                ctx.R1 = ctx.R4 + ctx.R2;
                ctx.R2 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3507147018u);
                {
                    uint lhs = ctx.R0;
                    uint res = lhs;
                    ctx.Z = res == 0u;
                }
                // A nonzero halfword at entry+316 leads to the bit-12 test. A zero one leads to
                // the bits-12-or-13 test in the else branch.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 128u;
                    // 128<<5 = 4096, which isolates bit 12 of the mask.
                    ctx.R0 = ctx.R0 << 5;
                    ctx.R0 = ctx.R0 & ctx.R5;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 4, 1, 3);
                        ctx.R2 = 50338688u;
                        ctx.R0 = 0u;
                        // The halfword h at entry+316 is reloaded and scaled by 12 as
                        // ((h<<1)+h)<<2. For h = 3 that is 9<<2 = 36 bytes into the table whose
                        // base is read from 50338688.
                        ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 406853696u);
                        ctx.R0 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = Loads.Word(ctx.R2, 1619746955u);
                        ctx.R1 = ctx.R1 + ctx.R0;
                        // The record gets 0xFFFFFFFF, still in R3 from the -1 comparison, at
                        // offset 8, and zero at offsets 0 and 4.
                        Memory.Write32(ctx.R1 + 8u, ctx.R3);
                        ctx.R0 = 0u;
                        Memory.Write32(ctx.R1, ctx.R0);
                        Memory.Write32(ctx.R1 + 4u, ctx.R0);
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 192u;
                    // 192<<6 = 12288, covering bits 12 and 13. sub_80AB5A4 is entered with the
                    // masked bits in R0, entry+316 in R1, 0 in R2 and the entry in R4.
                    ctx.R0 = ctx.R0 << 6;
                    ctx.R0 = ctx.R0 & ctx.R5;
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0u;
                        uint res = lhs - rhs;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134907653u;
                        Funcs.sub_80AB5A4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134907652)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Both inner paths meet here, including the cases where no bit test passed.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 0, 1);
                ctx.R1 = 142u;
                // 142<<1 = 284. The mask is ORed into the word there, so bits already set stay set
                // and a zero mask changes nothing.
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R4 + ctx.R1;
                ctx.R1 = Loads.Word(ctx.R0, 1610702849u);
                ctx.R1 = ctx.R1 | ctx.R5;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R2 = 184u;
                // 184<<1 = 368, so sub_80A6688 receives entry+368 in R0, with flags set by the
                // add.
                ctx.R2 = ctx.R2 << 1;
                {
                    uint lhs = ctx.R4;
                    uint rhs = ctx.R2;
                    uint res = lhs + rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                    ctx.R0 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134907717u;
                Funcs.sub_80A6688(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134907716)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp0 = ctx.R13;
            // R4 and R5 are restored first. The saved link value is then popped into R0, so R0
            // holds that address on return.
            ctx.R4 = Memory.Read32(sp0, 1191200512u);
            ctx.R5 = Memory.Read32(sp0 + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp0, 2);
            ctx.R13 = sp0 + 8u;
            uint sp1 = ctx.R13;
            ctx.R0 = Memory.Read32(sp1, 0u);
            ctx.R13 = sp1 + 4u;
            {
                uint targetAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 1u) != 0u);
                // A target other than the caller's return address is checked against the 134-byte
                // window starting at 134907594. Inside it, JumpError is thrown. Outside it,
                // IndirectJump dispatches.
                if ((targetAddress & ~1u) != sourceReturnAddress)
                {
                    if ((targetAddress & ~1u) - 134907594u < 134u) throw Recomp.JumpError("sub_80A86C8", 134907720u, targetAddress);
                    Recomp.IndirectJump(ctx, targetAddress);
                }
            }
        }
    }
}
