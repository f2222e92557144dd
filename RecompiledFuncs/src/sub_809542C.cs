/*
 * Three routines each run a fixed sequence of guest Thumb instructions against the registers and
 * flags in RecompContext, reading and writing emulated memory through AGBModern.Memory and
 * LibRecomp.Loads and charging each block's cycle cost to AGBModern.Scheduler.Cycles. Each one
 * checks for due scheduler events on entry, calls other routines by putting an odd return address
 * in R14, and stops early if a callee leaves the runtime unwinding and TryResumeAt declines.
 * sub_809542C fills in a record reached through the pointer word at 0x203B480, sub_8095494 copies
 * eight bytes out of a table reached through that same pointer word, and sub_80954B4 turns a
 * CountMailType count into 0 or 1. Each routine ends by comparing its exit target with the return
 * address it captured on entry: a match returns from the C# method, a target inside a fixed range
 * just past the routine's entry throws JumpError, and any other target goes to IndirectJump.
 */
using LibRecomp;
using System;
namespace RecompiledFuncs
{

    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes in R0 a pointer to two words, copies them into the record at offsets 4 and 8,
            /// and then fills the other fields: byte 1 at offset 0, a Mersenne Twister value at 16,
            /// a halfword from the leader at 12, a name at 20, the sub_8011C34 result at 36 and a
            /// GetRescuesAllowed byte at 44.
            /// </summary>
            public static void sub_809542C(RecompContext ctx) {
                uint r0; uint r1; uint r2; uint r3; uint r4; uint r5; uint r6; uint r7; uint r8; uint r9; uint r10; uint r11; uint r12; uint r13; uint r14;
                // Keeps the caller's return address with the Thumb bit cleared, so the exit can
                // tell a plain return apart from a jump somewhere else.
                r14 = (uint)(ctx.R14 & ~1u);
                AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(1, 3, 4, 6, 1);
                // Events are only polled here at entry, so the cycles charged later in the body
                // are noticed at the next check, wherever that happens.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); };
                r13 = ctx.R13;
                r13 = r13 - 8u;
                // Pushes R4 and the return address, with R4 at the lower address. The pop at the
                // end reads them back in the same order.
                AGBModern.Memory.Write32(r13, ctx.R4);
                AGBModern.Memory.Write32(r13 + 4u, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(r13, 2);
                ctx.R13 = r13;
                // Reserves 20 bytes of stack as a scratch buffer. PrintPokeNameToBuffer writes the
                // name into it, and CopyStringtoBuffer copies it from there.
                r13 = ctx.R13; r13 = r13 - 20u;
                ctx.R13 = r13;
                // R4 holds this address for the whole body. Every later Loads.Word(ctx.R4, ...)
                // reloads the pointer stored there instead of keeping it in a register across the
                // calls.
                ctx.R4 = 0x203B480u;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 0x70117011u);
                r1 = 0x1u;
                // A move of an immediate updates only N and Z. C and V keep their earlier values.
                ctx.N = ((int)r1 < 0);
                ctx.Z = (r1 == 0x0u);
                ctx.R1 = r1;
                AGBModern.Memory.Write8(ctx.R2, (byte)r1);
                ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 0x68006800u);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0 + 4u, 0x60506050u);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x60916091u);
                // Stores the caller's first word at record+4 and its second at record+8. The byte
                // read later from record+4 is therefore the low byte of the caller's first word.
                AGBModern.Memory.Write32(ctx.R2 + 4u, ctx.R0);
                AGBModern.Memory.Write32(ctx.R2 + 8u, ctx.R1);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return addresses are given with bit 0 set to mark Thumb state, while TryResumeAt
                // below takes the same address with bit 0 cleared.
                ctx.R14 = 0x8095447u;
                RecompiledFuncs.Funcs.Rand32Bit(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8095446u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809544Bu;
                // R0 still holds the Rand32Bit result here, so that value is the argument passed
                // to MersenneTwister_InitializeState.
                RecompiledFuncs.Funcs.MersenneTwister_InitializeState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x809544Au)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809544Fu;
                RecompiledFuncs.Funcs.Random32MersenneTwister(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x809544Eu)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 0xF7F7F7F7u);
                // Stores the 32-bit Mersenne Twister result at record+16.
                AGBModern.Memory.Write32(ctx.R1 + 16u, ctx.R0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8095457u;
                RecompiledFuncs.Funcs.GetLeaderMon1(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8095456u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 2, 1);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 0x81888188u);
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0 + 8u, 0xF7F7F7F7u);
                // Only the low 16 bits of the halfword read at leader+8 are stored, at record+12.
                AGBModern.Memory.Write16(ctx.R1 + 12u, (ushort)ctx.R0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8095461u;
                RecompiledFuncs.Funcs.GetLeaderMon1(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8095460u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                r0 = ctx.R0;
                r1 = 0x0u;
                // Adding zero copies R0 into R1 for the call and sets the flags from the value. C
                // and V always come out false, for example 0x80001000 + 0 gives N=1, Z=0, C=0,
                // V=0.
                r1 = (uint)((int)r0 + (int)r1);
                ctx.N = ((int)r1 < 0);
                ctx.Z = (r1 == 0x0u);
                ctx.C = r1 < r0;
                ctx.V = ((int)((r0 ^ r1) & (0 ^ r1)) < 0);
                ctx.R1 = r1;
                // PrintPokeNameToBuffer gets the stack buffer in R0 and the leader from the second
                // GetLeaderMon1 call in R1.
                ctx.R0 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8095469u;
                RecompiledFuncs.Funcs.PrintPokeNameToBuffer(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8095468u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x46694669u);
                r0 = ctx.R0;
                r1 = 0x14u;
                // Destination is record+0x14. For example, if the pointer word holds 0x02001000,
                // the name goes to 0x02001014, and R1 points at the stack buffer as the source.
                r0 = (uint)((int)r0 + (int)r1);
                ctx.N = ((int)r0 < 0);
                ctx.Z = (r0 == 0x0u);
                ctx.C = r0 < ctx.R0;
                ctx.V = ((int)((ctx.R0 ^ r0) & (r1 ^ r0)) < 0);
                ctx.R0 = r0;
                ctx.R1 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8095473u;
                RecompiledFuncs.Funcs.CopyStringtoBuffer(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8095472u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8095477u;
                RecompiledFuncs.Funcs.sub_8011C34(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8095476u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 2, 1);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 0x79087908u);
                // The result of sub_8011C34 goes to record+36. R1 stays the record pointer, so the
                // byte at record+4 becomes the argument for GetRescuesAllowed.
                AGBModern.Memory.Write32(ctx.R1 + 36u, ctx.R0);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 4u, 0xFE5AFE5Au);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8095481u;
                RecompiledFuncs.Funcs.GetRescuesAllowed(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8095480u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0, 1, 3, 1, 2);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 0x70087008u);
                r2 = 0x2Cu;
                r1 = ctx.R1;
                r1 = (uint)((int)r1 + (int)r2);
                ctx.N = ((int)r1 < 0);
                ctx.Z = (r1 == 0x0u);
                ctx.C = r1 < ctx.R1;
                ctx.V = ((int)((ctx.R1 ^ r1) & (r2 ^ r1)) < 0);
                ctx.R1 = r1;
                // Only the low byte of the GetRescuesAllowed result is stored, at record+0x2C
                // (44).
                AGBModern.Memory.Write8(r1, (byte)ctx.R0);
                // Frees the 20-byte buffer before popping, so R13 points at the saved R4 and then
                // at the saved return address.
                ctx.R13 += 20u;
                r13 = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(r13 + 0u, 0x47004700u);
                r13 += 4u;
                ctx.R13 = r13;
                r0 = AGBModern.Memory.Read32(r13 + 0u, 0u);
                r13 += 4u;
                ctx.R13 = r13;
                ctx.R0 = r0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target: r0, thumb: 0 < (r0 & 1));
                // The popped return address goes in R0, so R0 no longer holds any callee result on
                // exit. A target in 0x809542E through 0x8095493 lies inside this routine and
                // throws JumpError.
                if ((uint)(r0 & ~1) != r14) {
                    if ((uint)(r0 & ~1) - 0x809542Eu < 0x66u) {
                        throw LibRecomp.Recomp.JumpError("sub_809542C", 0x809548Cu, r0);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, r0);
                }
            }
            /// <summary>
            /// Copies the two words at offsets 4 and 8 of entry R1 of a 48-byte-stride table to the
            /// eight bytes at R0. It makes no calls and uses no stack.
            /// </summary>
            public static void sub_8095494(RecompContext ctx) {
                uint r0; uint r1; uint r2; uint r3; uint r4; uint r5; uint r6; uint r7; uint r8; uint r9; uint r10; uint r11; uint r12; uint r13; uint r14;
                r14 = (uint)(ctx.R14 & ~1u);
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(6, 1, 2, 4, 2);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); };
                // The left shift by 24 and then the unsigned right shift by 24 keep only the low 8
                // bits of the index, so 0x1234 becomes 0x34.
                ctx.R1 = ctx.R1 << 24;
                ctx.R1 = ctx.R1 >> 24;
                ctx.R2 = 0x203B480u;
                ctx.R3 = LibRecomp.Loads.Word(ctx.R2, 0x18521852u);
                // Computes (R1*2 + R1) << 4, which is R1*48. For example, index 2 gives 96, so the
                // words are read from base+100 and base+104.
                ctx.R2 = ctx.R1 << 1;
                ctx.R2 = ctx.R2 + ctx.R1;
                ctx.R2 = ctx.R2 << 4;
                r3 = ctx.R3;
                r2 = ctx.R2;
                r3 = (uint)((int)r3 + (int)r2);
                ctx.N = ((int)r3 < 0);
                ctx.Z = (r3 == 0x0u);
                ctx.C = r3 < ctx.R3;
                ctx.V = ((int)((ctx.R3 ^ r3) & (r2 ^ r3)) < 0);
                ctx.R3 = r3;
                ctx.R1 = LibRecomp.Loads.Word(r3 + 4u, 0x60016001u);
                ctx.R2 = LibRecomp.Loads.Word(r3 + 8u, 0x60426042u);
                AGBModern.Memory.Write32(ctx.R0 + 0u, ctx.R1);
                AGBModern.Memory.Write32(ctx.R0 + 4u, ctx.R2);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target: ctx.R14, thumb: 0 < (ctx.R14 & 1));
                // A return through R14 with no stack frame. A target from 0x8095496 through
                // 0x80954B3 lies inside this routine and throws JumpError.
                if ((uint)(ctx.R14 & ~1) != r14) {
                    if ((uint)(ctx.R14 & ~1) - 0x8095496u < 0x1Eu) {
                        throw LibRecomp.Recomp.JumpError("sub_8095494", 0x80954ACu, ctx.R14);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Asks CountMailType for the count of type 3 and returns 1 in R0 if that count is
            /// non-zero, or 0 if it is zero.
            /// </summary>
            public static void sub_80954B4(RecompContext ctx) {
                uint r0; uint r1; uint r2; uint r3; uint r4; uint r5; uint r6; uint r7; uint r8; uint r9; uint r10; uint r11; uint r12; uint r13; uint r14;
                r14 = (uint)(ctx.R14 & ~1u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); };
                r13 = ctx.R13;
                // Only the return address is saved, because the body uses no callee-saved
                // registers.
                AGBModern.Memory.Write32(r13 - 4u, ctx.R14);
                r13 = r13 - 4u;
                ctx.R13 = r13;
                r0 = 0x3u;
                ctx.N = ((int)r0 < 0);
                ctx.Z = (r0 == 0x0u);
                ctx.R0 = r0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80954BDu;
                RecompiledFuncs.Funcs.CountMailType(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80954BCu)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0 = ctx.R0;
                r1 = 0x0u;
                // Compares the count with zero. Only Z picks the branch, so a count of 5 gives 1
                // and a count of 0 gives 0.
                uint r_result = r0 - r1;
                ctx.Z = (r_result == 0x0u);
                ctx.C = r0 >= r1;
                ctx.V = ((int)((r0 ^ r1) & (r0 ^ r_result)) < 0);
                if(!ctx.Z) {
                    // Each branch charges its own fetch cost, since the taken and not-taken paths
                    // differ in timing.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    r0 = 0x1u;
                    ctx.N = ((int)r0 < 0);
                    ctx.Z = (r0 == 0x0u);
                    ctx.R0 = r0;
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    r0 = 0x0u;
                    ctx.N = ((int)r0 < 0);
                    ctx.Z = (r0 == 0x0u);
                    ctx.R0 = r0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                r13 = ctx.R13;
                // The saved return address is popped into R1 so that R0 keeps the 0 or 1 result. A
                // target from 0x80954B6 through 0x80954C9 lies inside this routine and throws
                // JumpError.
                r1 = AGBModern.Memory.Read32(r13 + 0u, 0u);
                r13 += 4u;
                ctx.R13 = r13;
                ctx.R1 = r1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target: r1, thumb: 0 < (r1 & 1));
                if ((uint)(r1 & ~1) != r14) {
                    if ((uint)(r1 & ~1) - 0x80954B6u < 0x14u) {
                        throw LibRecomp.Recomp.JumpError("sub_80954B4", 0x80954C8u, r1);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, r1);
                }
            }

        }
    }
}
