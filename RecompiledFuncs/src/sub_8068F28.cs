/*
 * Two routines run Thumb code against an emulated CPU context. Arguments and results pass through
 * ctx registers and the emulated stack in AGBModern.Memory, and each block adds its cost to
 * AGBModern.Scheduler.Cycles. The first walks four 100-byte records in a block reached through the
 * pointer word at 0x203B45C, and may zero a halfword in records whose flag bit is set, depending
 * on two helper results. The second zeroes fields in a block reached through the pointer word at
 * 0x203B418. When GetLeader returns nonzero, it also copies one tile bit into that block and calls
 * DiscoverMinimap. After every call, each routine checks IsUnwinding and returns early if it
 * cannot resume.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using static LibRecomp.Recomp;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Saves R4–R7 and LR, then keeps R6 as the record index and R7 as the address of the base
        /// pointer. It returns through the saved LR word popped from the stack, not through the
        /// cached LR.
        /// </summary>
        public static void sub_8068F28(RecompContext ctx) {
            // Incoming LR with the Thumb bit cleared, compared at exit with the popped return
            // address to decide whether a plain return is enough.
            uint LR = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
            // Pending events are serviced at block entry once the accumulated cycle count reaches
            // the scheduler's next event time.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint SP = ctx.R13;
            // Pushes five words in ascending order so R4 sits at the new stack top; the pops at
            // the end rely on this layout.
            uint addr = SP - 20;
            AGBModern.Memory.Write32(addr, ctx.R4);
            AGBModern.Memory.Write32(addr + 4, ctx.R5);
            AGBModern.Memory.Write32(addr + 8, ctx.R6);
            AGBModern.Memory.Write32(addr + 12, ctx.R7);
            AGBModern.Memory.Write32(addr + 16, ctx.R14);
            // A multi-word transfer costs less than separate accesses, so the saving for five
            // sequential words is taken back.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            ctx.R13 = SP - 20;
            ctx.R6 = 0x0;
            ctx.R7 = 0x203B45C;
            // Runs with R6 = 0, 1, 2 and 3, so four records are visited.
            while (true) {
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R0 = 0x64;
                // Multiply timing depends on the operand value, here the constant 100.
                AGBModern.Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                uint tmp0 = ctx.R6 * ctx.R0;
                ctx.R0 = tmp0;
                ctx.R1 = 0x8DF8;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Loads.Word(ctx.R7, 2015459361u);
                // Record address is *(0x203B45C) + 0x8DF8 + R6*100; for example, R6 = 2 gives base
                // + 0x8EC0.
                ctx.R4 = ctx.R1 + ctx.R0;
                ctx.R1 = AGBModern.Memory.Read8(ctx.R4, 1074282504u);
                ctx.R0 = 0x1;
                ctx.R0 = ctx.R0 & ctx.R1;
                // Z, C and V model a compare of the masked bit with zero; only Z chooses the
                // branch.
                uint tmp1 = ctx.R0;
                uint tmp2 = 0;
                uint tmp3 = (uint)(tmp1 - tmp2);
                ctx.Z = tmp3 == 0;
                ctx.C = tmp1 >= tmp2;
                ctx.V = (int)((tmp1 ^ tmp2) & (tmp1 ^ tmp3)) < 0;
                // Records whose first byte has bit 0 clear are left untouched.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    uint tmp4 = 10;
                    ctx.N = ((int)tmp4 < 0);
                    ctx.Z = tmp4 == 0;
                    ctx.R1 = tmp4;
                    // The argument for sub_806A564 is the sign-extended halfword at record offset
                    // 10.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4211931916u);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The return address carries bit 0 for Thumb; if the callee unwinds and
                    // execution cannot resume at 0x8068F4C, this routine exits at once.
                    ctx.R14 = 0x8068F4D;
                    sub_806A564(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8068F4C)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    // Keeps only the low byte of the result, so 0x00000301 becomes 0x01.
                    ctx.R5 = ctx.R0 >> 24;
                    uint tmp5 = ctx.R5;
                    uint tmp6 = 0;
                    uint tmp7 = (uint)(tmp5 - tmp6);
                    ctx.Z = tmp7 == 0;
                    ctx.C = tmp5 >= tmp6;
                    ctx.V = (int)((tmp5 ^ tmp6) & (tmp5 ^ tmp7)) < 0;
                    // A zero byte leads to a second query with the same halfword; a nonzero byte
                    // zeroes the record's first halfword.
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        uint tmp8 = 10;
                        ctx.N = ((int)tmp8 < 0);
                        ctx.Z = tmp8 == 0;
                        ctx.R1 = tmp8;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4209441510u);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8068F6D;
                        sub_806A538(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8068F6C)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Shifting left by 24 makes Z reflect only the low byte of sub_806A538's
                        // result.
                        ctx.R0 = ctx.R0 << 24;
                        uint tmp9 = ctx.R0;
                        ctx.Z = tmp9 == 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            // Stores R5, which is zero on this path, into the record's first
                            // halfword.
                            AGBModern.Memory.Write16(ctx.R4, (ushort)ctx.R5);
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        ctx.R0 = 0;
                        AGBModern.Memory.Write16(ctx.R4, (ushort)ctx.R0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = ctx.R6 + 1;
                uint tmp10 = ctx.R6;
                uint tmp11 = 3;
                uint tmp12 = (uint)(tmp10 - tmp11);
                ctx.N = ((int)tmp12 < 0);
                ctx.Z = tmp12 == 0;
                ctx.C = tmp10 >= tmp11;
                ctx.V = (int)((tmp10 ^ tmp11) & (tmp10 ^ tmp12)) < 0;
                // Signed greater-than test on R6 - 3, so the loop exits once R6 reaches 4.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4–R7 from the saved frame, then loads the saved LR word into R0 as the jump
            // target.
            uint addr1 = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(addr1, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(addr1 + 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(addr1 + 8, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(addr1 + 12, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr1, 4);
            ctx.R13 = addr1 + 16;
            uint addr2 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(addr2, 3039868208u);
            ctx.R13 = addr2 + 4;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A popped address equal to the incoming LR is a normal return. Targets inside this
            // routine's own range, 0x8068F2A to 0x8068F7F, raise JumpError, and any other target
            // goes through IndirectJump.
            if ((target & ~1u) != LR) {
                if ((target & ~1u) - 0x8068F2A < 0x56) {
                    throw JumpError("sub_8068F28", 0x8068F7E, target);
                }
                IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Saves R4, R5 and LR; R4 then holds the block base loaded from 0x203B418, and R5 holds
        /// GetLeader's result.
        /// </summary>
        public static void sub_8068F80(RecompContext ctx) {
            uint LR = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint SP = ctx.R13;
            uint addr = SP - 12;
            AGBModern.Memory.Write32(addr, ctx.R4);
            AGBModern.Memory.Write32(addr + 4, ctx.R5);
            AGBModern.Memory.Write32(addr + 8, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            ctx.R13 = SP - 12;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8068F87;
            GetLeader(ctx);
            if (IsUnwinding && !TryResumeAt(0x8068F86)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 7, 5, 3, 1);
            ctx.R5 = ctx.R0;
            ctx.R0 = 0x203B418;
            // The bytes at offsets 0x66C, 0x66D and 0x673 and the word at offset 0xC0 of this
            // block are zeroed whatever GetLeader returned.
            ctx.R4 = Loads.Word(ctx.R0, 408950880u);
            ctx.R1 = 0x66C;
            ctx.R0 = ctx.R4 + ctx.R1;
            ctx.R1 = 0;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = 0x66D;
            ctx.R0 = ctx.R4 + ctx.R2;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
            // 0x66D + 6 gives offset 0x673.
            ctx.R2 = ctx.R2 + 6;
            ctx.R0 = ctx.R4 + ctx.R2;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 192;
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            uint tmp0 = ctx.R5;
            uint tmp1 = 0;
            uint tmp2 = (uint)(tmp0 - tmp1);
            ctx.N = ((int)tmp2 < 0);
            ctx.Z = tmp2 == 0;
            ctx.C = tmp0 >= tmp1;
            ctx.V = (int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0;
            // A zero from GetLeader skips the tile and minimap steps.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp3 = ctx.R5;
                uint tmp4 = 0;
                // Adding zero copies R5 into R0 and sets flags that nothing here reads.
                uint tmp5 = tmp3 + tmp4;
                ctx.N = ((int)tmp5 < 0);
                ctx.Z = tmp5 == 0;
                ctx.C = tmp5 < tmp3;
                ctx.V = (int)((tmp3 ^ tmp5) & (tmp4 ^ tmp5)) < 0;
                ctx.R0 = tmp5;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8068FB1;
                GetTileAtEntitySafe(ctx);
                if (IsUnwinding && !TryResumeAt(0x8068FB0)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 2, 3, 0, 1);
                // R0 is a pointer returned by GetTileAtEntitySafe, and bit 5 of the halfword there
                // is extracted; for example, 0x0020 gives 1 and 0x001F gives 0.
                ctx.R0 = Loads.Halfword(ctx.R0, 553722113u);
                ctx.R0 = ctx.R0 >> 5;
                ctx.R1 = 0x1;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = 0xD3;
                // 0xD3 << 3 is 0x698, so the bit is stored at offsets 0x698 and 0x699.
                ctx.R2 = ctx.R2 << 3;
                ctx.R1 = ctx.R4 + ctx.R2;
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R2 = ctx.R2 + 1;
                ctx.R1 = ctx.R4 + ctx.R2;
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                uint tmp6 = ctx.R5;
                uint tmp7 = 4;
                // DiscoverMinimap receives GetLeader's value plus 4.
                uint tmp8 = tmp6 + tmp7;
                ctx.N = ((int)tmp8 < 0);
                ctx.Z = tmp8 == 0;
                ctx.C = tmp8 < tmp6;
                ctx.V = (int)((tmp6 ^ tmp8) & (tmp7 ^ tmp8)) < 0;
                ctx.R0 = tmp8;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8068FCD;
                DiscoverMinimap(ctx);
                if (IsUnwinding && !TryResumeAt(0x8068FCC)) {
                    return;
                }
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint addr1 = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(addr1, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(addr1 + 4, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr1, 2);
            ctx.R13 = addr1 + 8;
            uint addr2 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(addr2, 0u);
            ctx.R13 = addr2 + 4;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // Same return check as the first routine, with the self range 0x8068F82 to 0x8068FDF.
            if ((target & ~1u) != LR) {
                if ((target & ~1u) - 0x8068F82 < 0x5E) {
                    throw JumpError("sub_8068F80", 0x8068FD0, target);
                }
                IndirectJump(ctx, target);
            }
        }
    }
}
