/*
 * Turns the signs of two signed 32-bit words, read through Word at R0 and R0+4, into a small
 * direction code returned in R0, and adds a cycle cost for each step. Both methods have the same
 * shape. Each saves R14 on the emulated stack at R13, loads a word, compares it with zero, sets R0
 * to a constant on the matching branch, and jumps to an epilogue. The epilogue pops the saved
 * value and either returns or passes control to Recomp.IndirectJump. VecDirection8Sign tests the
 * word at R0 first and covers all nine sign pairs, while VecDirection4SignYX tests R0+4 first and
 * reads R0 only when that word is zero. Cycles and NextEvent are shared scheduler state, and both
 * methods write R0, R1, R13 and the N, Z, C, V flags of the context.
 */
using LibRecomp;
using System;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// With x as the word at R0 and y as the word at R0+4: x&gt;0 returns 1, 2 or 3 for
            /// y&gt;0, y==0 or y&lt;0, and x&lt;0 returns 7, 6 or 5 for the same cases. When x==0
            /// it returns 0 for y&gt;0, 4 for y&lt;0 and 0xFFFFFFFF (-1) when both are zero. For
            /// example, x=-3, y=0 takes the x&lt;0 branch, finds y neither negative nor positive,
            /// and returns 6.
            /// </summary>
            public static void VecDirection8Sign(RecompContext ctx)
            {
                // Keeps the caller's R14 with bit 0 cleared, so the epilogue can tell a normal
                // return from a changed return address.
                uint jumptarget = ctx.R14 & ~1u;
L0x080002A8:
                Cycles += 1 + ROMFetch(1, 1, 1, 1, 0);
                // Pending scheduler events are serviced only here at entry, never between the
                // branches below.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                var tmp_0 = ctx.R13;
                // Pushes R14 full-descending: the write goes to the old R13 minus 4 before R13 is
                // lowered, and the epilogue reads this same slot back.
                Write32(tmp_0 - 0x04, ctx.R14);
                ctx.R13 -= 0x04;
                // x is held in R1 because R0 must stay the base address for the later load at
                // R0+4.
                ctx.R1 = Word(ctx.R0, 3658144266);
                {
                    // Because the operand is 0, the overflow term (a ^ 0) & (a ^ a) is always 0,
                    // so V is false and N == V reduces to a signed x >= 0 test.
                    var tmp_7 = ctx.R1;
                    var tmp_8 = 0u;
                    var tmp_9 = tmp_7 - tmp_8;
                    ctx.N = (int)tmp_9 < 0;
                    ctx.V = (int)((tmp_7 ^ tmp_8) & (tmp_7 ^ tmp_9)) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    // Each path adds its own ROMFetch cost, so the total depends on which branches
                    // are taken.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // Loads y into R0, which overwrites the base pointer.
                    ctx.R0 = Word(ctx.R0 + 0x04, 3657554433);
                    {
                        var tmp_1 = ctx.R0;
                        var tmp_2 = 0u;
                        var tmp_3 = tmp_1 - tmp_2;
                        ctx.N = (int)tmp_3 < 0;
                        ctx.C = tmp_1 >= tmp_2;
                        ctx.V = (int)((tmp_1 ^ tmp_2) & (tmp_1 ^ tmp_3)) < 0;
                    }
                    // y >= 0 falls through to the next compare, and y < 0 selects 5.
                    if (ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0x05;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L0x080002e0;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        var tmp_4 = ctx.R0;
                        var tmp_5 = 0u;
                        var tmp_6 = tmp_4 - tmp_5;
                        ctx.N = (int)tmp_6 < 0;
                        ctx.Z = tmp_6 == 0;
                        ctx.C = tmp_4 >= tmp_5;
                        ctx.V = (int)((tmp_4 ^ tmp_5) & (tmp_4 ^ tmp_6)) < 0;
                    }
                    // Z or N != V means y <= 0, which here can only be y == 0 and selects 6; y > 0
                    // selects 7.
                    if (ctx.Z || (ctx.N != ctx.V))
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0x07;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L0x080002e0;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x06;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0x080002e0;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    // Compares x again, this time setting Z, to split x == 0 from x > 0; the first
                    // compare left Z untouched.
                    var tmp_10 = ctx.R1;
                    var tmp_11 = 0u;
                    var tmp_12 = tmp_10 - tmp_11;
                    ctx.N = (int)tmp_12 < 0;
                    ctx.Z = tmp_12 == 0;
                    ctx.V = (int)((tmp_10 ^ tmp_11) & (tmp_10 ^ tmp_12)) < 0;
                }
                // x == 0 skips this block and goes to the y load that follows it; only x > 0
                // enters.
                if (ctx.Z || (ctx.N != ctx.V))
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Word(ctx.R0 + 0x04, 3657554433);
                    {
                        var tmp_13 = ctx.R0;
                        var tmp_14 = 0u;
                        var tmp_15 = tmp_13 - tmp_14;
                        ctx.N = (int)tmp_15 < 0;
                        ctx.C = tmp_13 >= tmp_14;
                        ctx.V = (int)((tmp_13 ^ tmp_14) & (tmp_13 ^ tmp_15)) < 0;
                    }
                    // For x > 0, y < 0 selects 3 here, and the later tests give 2 for y == 0 and 1
                    // for y > 0.
                    if (ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0x03;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L0x080002e0;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        var tmp_16 = ctx.R0;
                        var tmp_17 = 0u;
                        var tmp_18 = tmp_16 - tmp_17;
                        ctx.N = (int)tmp_18 < 0;
                        ctx.Z = tmp_18 == 0;
                        ctx.C = tmp_16 >= tmp_17;
                        ctx.V = (int)((tmp_16 ^ tmp_17) & (tmp_16 ^ tmp_18)) < 0;
                    }
                    if (ctx.Z || (ctx.N != ctx.V))
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0x01;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L0x080002e0;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x02;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0x080002e0;
                }
                // Reached only with x == 0, while R0 still holds the base, so y is read from R0+4
                // just as on the other paths.
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R0 + 0x04, 3657554433);
                {
                    var tmp_19 = ctx.R0;
                    var tmp_20 = 0u;
                    var tmp_21 = tmp_19 - tmp_20;
                    ctx.N = (int)tmp_21 < 0;
                    ctx.C = tmp_19 >= tmp_20;
                    ctx.V = (int)((tmp_19 ^ tmp_20) & (tmp_19 ^ tmp_21)) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x04;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0x080002e0;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    var tmp_22 = ctx.R0;
                    var tmp_23 = 0u;
                    var tmp_24 = tmp_22 - tmp_23;
                    ctx.N = (int)tmp_24 < 0;
                    ctx.Z = tmp_24 == 0;
                    ctx.C = tmp_22 >= tmp_23;
                    ctx.V = (int)((tmp_22 ^ tmp_23) & (tmp_22 ^ tmp_24)) < 0;
                }
                // !Z && N == V is y > 0, which falls through to result 0; y == 0 takes the else
                // branch.
                if (!ctx.Z && (ctx.N == ctx.V))
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x01;
                    {
                        // Computes R0 = 0 - 1, which wraps to 0xFFFFFFFF with N=1 and Z=0. C=0
                        // because 0 < 1 unsigned, and V=0 because (0^1)&(0^0xFFFFFFFF) = 1 has bit
                        // 31 clear.
                        var tmp_25 = ctx.R0;
                        var tmp_26 = 0u;
                        var tmp_27 = tmp_26 - tmp_25;
                        ctx.N = (int)tmp_27 < 0;
                        ctx.Z = tmp_27 == 0;
                        ctx.C = tmp_26 >= tmp_25;
                        ctx.V = (int)((tmp_26 ^ tmp_25) & (tmp_26 ^ tmp_27)) < 0;
                        ctx.R0 = tmp_27;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0x080002e0;
                }
                // x == 0 and y > 0 end here with 0 and fall into the epilogue without a goto.
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0x00;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
// Every result path arrives here with R0 set; nothing after this changes R0.
L0x080002e0:
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                var tmp_28 = ctx.R13;
                // Pops the saved R14 into R1, so on return R1 no longer holds x and only R0
                // carries the result.
                ctx.R1 = Read32(tmp_28, 0);
                ctx.R13 = tmp_28 + 0x04;
                var tmp_29 = (uint)ctx.R1;
                Cycles += JumpCycles(tmp_29, (tmp_29 & 1) != 0);
                // Returns normally when the popped address, with bit 0 cleared, equals the R14
                // captured at entry.
                if ((tmp_29 & ~1u) != jumptarget)
                {
                    // A mismatched target from 0x08002BDE up to but not including 0x08002BDE + 80
                    // = 0x08002C2E raises Recomp.JumpError with 0x08002C2C. Any other target, low
                    // bit kept, goes to Recomp.IndirectJump.
                    if ((tmp_29 & ~1u) >= 0x08002BDE && (tmp_29 & ~1u) < 0x08002BDE + 80)
                    {
                        throw Recomp.JumpError("VecDirection8Sign", 0x08002C2C, tmp_29);
                    }
                    Recomp.IndirectJump(ctx, tmp_29);
                }
                else return;
            }

            /// <summary>
            /// Tests y (the word at R0+4) first: y &lt; 0 returns 4 and y &gt; 0 returns 0 without
            /// reading x. Only when y == 0 is x (the word at R0) read, giving 6 for x &lt; 0, 2 for
            /// x &gt; 0 and 0xFFFFFFFF when x is also zero. On the axes these codes match
            /// VecDirection8Sign; for example, x=5, y=0 returns 2 from both.
            /// </summary>
            public static void VecDirection4SignYX(RecompContext ctx)
            {
                // Same entry capture of R14 with bit 0 cleared, used by this method's own
                // epilogue.
                uint jumptarget = ctx.R14 & ~1u;
L0x080002D2:
                Cycles += 1 + ROMFetch(1, 1, 1, 1, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                var tmp_56 = ctx.R13;
                // Same push as VecDirection8Sign: write below the old R13, then lower R13 by 4.
                Write32(tmp_56 - 0x04, ctx.R14);
                ctx.R13 -= 0x04;
                // y goes into R1 so that R0 keeps the base for the possible load of x.
                ctx.R1 = Word(ctx.R0 + 0x04, 3657554433);
                {
                    // Comparing with 0 leaves V false, so N == V is simply y >= 0 and y < 0
                    // selects 4.
                    var tmp_62 = ctx.R1;
                    var tmp_63 = 0u;
                    var tmp_64 = tmp_62 - tmp_63;
                    ctx.N = (int)tmp_64 < 0;
                    ctx.C = tmp_62 >= tmp_63;
                    ctx.V = (int)((tmp_62 ^ tmp_63) & (tmp_62 ^ tmp_64)) < 0;
                }
                if (ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x04;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0x080002e0;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    var tmp_65 = ctx.R1;
                    var tmp_66 = 0u;
                    var tmp_67 = tmp_65 - tmp_66;
                    ctx.N = (int)tmp_67 < 0;
                    ctx.Z = tmp_67 == 0;
                    ctx.C = tmp_65 >= tmp_66;
                    ctx.V = (int)((tmp_65 ^ tmp_66) & (tmp_65 ^ tmp_67)) < 0;
                }
                // y <= 0 here means y == 0, which goes on to read x; y > 0 returns 0.
                if (ctx.Z || (ctx.N != ctx.V))
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x00;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0x080002e0;
                }
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // Reached only when y == 0; x replaces the base pointer in R0, so no further loads
                // follow.
                ctx.R0 = Word(ctx.R0, 3657554433);
                {
                    var tmp_68 = ctx.R0;
                    var tmp_69 = 0u;
                    var tmp_70 = tmp_68 - tmp_69;
                    ctx.N = (int)tmp_70 < 0;
                    ctx.C = tmp_68 >= tmp_69;
                    ctx.V = (int)((tmp_68 ^ tmp_69) & (tmp_68 ^ tmp_70)) < 0;
                }
                // x < 0 selects 6; x >= 0 goes to the next compare.
                if (ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x06;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0x080002e0;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    var tmp_71 = ctx.R0;
                    var tmp_72 = 0u;
                    var tmp_73 = tmp_71 - tmp_72;
                    ctx.N = (int)tmp_73 < 0;
                    ctx.Z = tmp_73 == 0;
                    ctx.C = tmp_71 >= tmp_72;
                    ctx.V = (int)((tmp_71 ^ tmp_72) & (tmp_71 ^ tmp_73)) < 0;
                }
                // x > 0 falls through to 2; x == 0 negates 1 into 0xFFFFFFFF, with the same flag
                // results as the both-zero case above.
                if (!ctx.Z && (ctx.N == ctx.V))
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x01;
                    {
                        var tmp_74 = ctx.R0;
                        var tmp_75 = 0u;
                        var tmp_76 = tmp_75 - tmp_74;
                        ctx.N = (int)tmp_76 < 0;
                        ctx.Z = tmp_76 == 0;
                        ctx.C = tmp_75 >= tmp_74;
                        ctx.V = (int)((tmp_75 ^ tmp_74) & (tmp_75 ^ tmp_76)) < 0;
                        ctx.R0 = tmp_76;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0x080002e0;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0x02;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
// Same pop-and-check sequence as in VecDirection8Sign; the repeated label name is allowed because
// C# labels are scoped to their method.
L0x080002e0:
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                var tmp_77 = ctx.R13;
                // R1 receives the popped return address, so R1 does not hold y on return.
                ctx.R1 = Read32(tmp_77, 0);
                ctx.R13 = tmp_77 + 0x04;
                var tmp_78 = (uint)ctx.R1;
                Cycles += JumpCycles(tmp_78, (tmp_78 & 1) != 0);
                // A match with the entry R14 returns straight to the caller.
                if ((tmp_78 & ~1u) != jumptarget)
                {
                    // A mismatched target from 0x08002C32 up to but not including 0x08002C32 + 44
                    // = 0x08002C5E raises Recomp.JumpError with 0x08002C5C. Other mismatched
                    // targets go to Recomp.IndirectJump.
                    if ((tmp_78 & ~1u) >= 0x08002C32 && (tmp_78 & ~1u) < 0x08002C32 + 44)
                    {
                        throw Recomp.JumpError("VecDirection4SignYX", 0x08002C5C, tmp_78);
                    }
                    Recomp.IndirectJump(ctx, tmp_78);
                }
                else return;
            }
        }
    }

}
