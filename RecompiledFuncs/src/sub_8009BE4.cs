/*
 * Five routines share one RecompContext, which holds registers R0–R14 and the N/Z/C/V flags, and
 * all of them add their cost to the shared Cycles counter. Each routine charges its entry cost
 * with ROMFetch and calls HandleEvents once Cycles reaches NextEvent. It then pushes its return
 * word onto the R13 stack, works with arguments and results in R0–R3, and pops that word back. If
 * the popped word equals the entry R14 with bit 0 cleared, the routine returns to its C# caller;
 * otherwise IndirectJump handles it, or JumpError is thrown when the word falls in a fixed address
 * window. sub_8009BE4 zeroes 32 rows of halfwords and then calls ScheduleBgTilemapCopy. fast_mod_3
 * reads a byte table or calls __modsi3, sin_4096 and cos_4096 read a signed halfword table, and
 * u32_pair_less_than compares two unsigned pairs.
 */
namespace RecompiledFuncs
{
    using AGBModern;
    using LibRecomp;
    using static LibRecomp.CPUTiming;
    using static LibRecomp.Recomp;
    using static AGBModern.Scheduler;

    public static partial class Funcs
    {
        public static partial class Original
        {

            public static void sub_8009BE4(RecompContext ctx)
            {
                // ra is the caller's return point with bit 0 cleared; the epilogue compares the
                // popped return word against it to choose between a plain C# return and
                // IndirectJump.
                uint ra = ctx.R14 & ~1u;
                uint sp, diff, target;

                // Entry cost is charged first, and HandleEvents runs as soon as Cycles reaches
                // NextEvent, so pending events are serviced before any memory is touched.
                Cycles += 2 + ROMFetch(8, 3, 3, 1, 1);
                if (Cycles >= NextEvent) { HandleEvents(ctx); }

                // Pushes R4–R7 and R14 as five words, lowest register at the lowest address,
                // moving R13 down 20 bytes; SequentialSaving(sp, 5) is then subtracted from Cycles
                // for the block transfer.
                sp = ctx.R13 - 5 * 4;
                Memory.Write32(sp + 4 * 0U, ctx.R4);
                Memory.Write32(sp + 4 * 1U, ctx.R5);
                Memory.Write32(sp + 4 * 2U, ctx.R6);
                Memory.Write32(sp + 4 * 3U, ctx.R7);
                Memory.Write32(sp + 4 * 4U, ctx.R14);
                Cycles -= SequentialSaving(sp, 5);
                ctx.R13 = sp;

                // R8–R10 are copied through R5–R7 and pushed as a second three-word block, because
                // this routine overwrites R8, R9 and R10; the pops at the end must mirror this
                // order.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;

                sp = ctx.R13 - 3 * 4;
                Memory.Write32(sp + 4 * 0U, ctx.R5);
                Memory.Write32(sp + 4 * 1U, ctx.R6);
                Memory.Write32(sp + 4 * 2U, ctx.R7);
                Cycles -= SequentialSaving(sp, 3);
                ctx.R13 = sp;

                // R12 = 32 is the column limit: each row is cleared from column R10 up to column
                // 31.
                ctx.R0 = 32;
                ctx.R12 = ctx.R0;
                ctx.R0 = 33739424;
                // R1 is the word at 33739424; R9 keeps that address for the reload after the loop,
                // and R10 starts at 0.
                ctx.R1 = Loads.Word(ctx.R0, 1183991442u);
                ctx.R2 = 0;
                ctx.R10 = ctx.R2;
                ctx.R9 = ctx.R0;
                // The start column R10 becomes 1 only when that word is 0. R10 is not written
                // again, so it is 0 or 1 for every row.
                ctx.Z = ctx.R1 == 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R7 = 1;
                    ctx.R10 = ctx.R7;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // R0 is the row counter, starting at 0. R8 = R10 * 2 is the byte offset of the
                // first cleared halfword in each row, either 0 or 2.
                ctx.R0 = 0;
                ctx.R1 = ctx.R10;
                ctx.R1 = ctx.R1 << 1;
                ctx.R8 = ctx.R1;
                // Outer loop over rows 0–31, with one HandleEvents check per row.
                while (true)
                {
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) { HandleEvents(ctx); }

                    ctx.R1 = ctx.R10;
                    // R3 holds the next row number for the exit test below.
                    ctx.R3 = ctx.R0 + 1;
                    // Signed compare of R10 with 32. Because R10 is 0 or 1, the less-than path (N
                    // != V) is taken and every row is cleared.
                    diff = ctx.R1 - ctx.R12;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((ctx.R1 ^ ctx.R12) & (ctx.R1 ^ diff)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 2 + ROMFetch(7, 2, 1, 1, 1);
                        // Per-row setup: R2 = R8 + row * 64 is the byte offset of the row's first
                        // cleared halfword, and R1 = 32 - R10 (32 or 31) is the number of
                        // halfwords to clear.
                        ctx.R6 = 33730616;
                        ctx.R5 = 33739424;
                        ctx.R4 = 0;
                        ctx.R0 = ctx.R0 << 6;
                        ctx.R7 = ctx.R8;
                        ctx.R2 = ctx.R7 + ctx.R0;
                        ctx.R0 = ctx.R12;
                        ctx.R1 = ctx.R0 - ctx.R1;
                        while (true)
                        {
                            Cycles += 1 + ROMFetch(5, 1, 2, 0, 1);
                            if (Cycles >= NextEvent) { HandleEvents(ctx); }

                            // Each store goes to 33730616 + word * 2048 + R2, where the word at
                            // 33739424 is reread on every iteration. Example: word 1, row 5, R10 =
                            // 0 gives 33730616 + 2048 + 320 = 33732984 for the first column.
                            ctx.R0 = Loads.Word(ctx.R5, 403707920u);
                            ctx.R0 = ctx.R0 << 11;
                            ctx.R0 = ctx.R2 + ctx.R0;
                            ctx.R0 = ctx.R0 + ctx.R6;
                            Memory.Write16(ctx.R0, (ushort)ctx.R4);
                            // Advance one halfword. The count never starts at 0, so counting down
                            // to zero ends the row after exactly 31 or 32 stores.
                            ctx.R2 = ctx.R2 + 2;
                            ctx.R1 = ctx.R1 - 1;
                            ctx.Z = ctx.R1 == 0;
                            if (ctx.Z)
                            {
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Exit once the next row number is greater than 31 (signed greater-than, !Z &&
                    // N == V), so rows 0 through 31 are each cleared once.
                    ctx.R0 = ctx.R3;
                    diff = ctx.R0 - 31;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.C = ctx.R0 >= 31;
                    ctx.V = (int)((ctx.R0 ^ 31) & (ctx.R0 ^ diff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }

                Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
                // Reloads the word at 33739424 through R9 into R0 as the argument for
                // ScheduleBgTilemapCopy.
                ctx.R1 = ctx.R9;
                ctx.R0 = Loads.Word(ctx.R1, 4267376218u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 carries the resume address with bit 0 set. If the callee is unwinding and
                // TryResumeAt rejects 134257732, the method returns at once and skips the register
                // restore and stack pops below.
                ctx.R14 = 134257732u + 1;
                Funcs.ScheduleBgTilemapCopy(ctx);
                if (IsUnwinding && !TryResumeAt(134257732u))
                {
                    return;
                }

                Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
                // Pops the three saved values into R3–R5 and moves them back to R8, R9 and R10,
                // matching the second push block.
                sp = ctx.R13;
                ctx.R3 = Memory.Read32(sp + 4 * 0U, 1184974497u);
                ctx.R4 = Memory.Read32(sp + 4 * 1U, 1184974497u);
                ctx.R5 = Memory.Read32(sp + 4 * 2U, 1184974497u);
                Cycles -= SequentialSaving(sp, 3);
                ctx.R13 = sp + 3 * 4;

                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                sp = ctx.R13;
                // Pops R4–R7 from the first push block, leaving R13 pointing at the saved R14.
                ctx.R4 = Memory.Read32(sp + 4 * 0U, 1191200512u);
                ctx.R5 = Memory.Read32(sp + 4 * 1U, 1191200512u);
                ctx.R6 = Memory.Read32(sp + 4 * 2U, 1191200512u);
                ctx.R7 = Memory.Read32(sp + 4 * 3U, 1191200512u);
                Cycles -= SequentialSaving(sp, 4);
                ctx.R13 = sp + 4 * 4;

                sp = ctx.R13;
                // The saved R14 is popped into R0, so R0 no longer holds what
                // ScheduleBgTilemapCopy left there.
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 1 * 4;

                // A target equal to ra returns normally, a target in [134257638, 134257756) raises
                // JumpError, and any other target goes to IndirectJump. Because the subtraction is
                // unsigned, targets below the window wrap to large values and miss the check.
                target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ra)
                {
                    if ((target & ~1u) - 134257638u < 118u)
                    {
                        throw JumpError("sub_8009BE4", 134257744u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
            public static void fast_mod_3(RecompContext ctx)
            {
                uint ra = ctx.R14 & ~1u;
                uint sp, diff, sum, target;

                Cycles += ROMFetch(2, 1, 1, 0, 0);
                if (Cycles >= NextEvent) { HandleEvents(ctx); }

                sp = ctx.R13;
                // Only R14 is pushed, four bytes below R13. The epilogue pops it into R1 as the
                // jump target, so R1 does not survive the call.
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;

                ctx.R1 = ctx.R0;
                // Signed compare of the input with 255: values up to 255 take the byte-table path
                // and larger ones call __modsi3. Example: 200 reads the byte at 134973668 + 200 =
                // 134973868, and 1000 calls __modsi3 with R0 = 1000 and R1 = 3.
                diff = ctx.R1 - 255;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = ctx.R1 >= 255;
                ctx.V = (int)((ctx.R1 ^ 255) & (ctx.R1 ^ diff)) < 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    // R0 still holds the input and R1 = 3 is the second argument. Whatever
                    // __modsi3 leaves in R0 is returned unchanged through L_134257780.
                    ctx.R1 = 3;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R14 is the resume address 134257770 with bit 0 set. When unwinding and
                    // TryResumeAt rejects it, the method returns without popping its stack word.
                    ctx.R14 = 134257771u;
                    Funcs.__modsi3(ctx);
                    if (IsUnwinding && !TryResumeAt(134257770u))
                    {
                        return;
                    }

                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_134257780;
                }
                Cycles += 2 + ROMFetch(1, 1, 1, 0, 2);
                // Table path: R0 becomes the byte at 134973668 + input, with the flags set as an
                // add would set them.
                ctx.R0 = 134973668;
                sum = ctx.R1 + ctx.R0;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R0 ^ sum)) < 0;
                ctx.R0 = sum;
                ctx.R0 = Memory.Read8(ctx.R0, 1191724808u);
L_134257780:
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                sp = ctx.R13;
                ctx.R1 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 1 * 4;

                target = ctx.R1;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ra)
                {
                    if ((target & ~1u) - 134257758u < 30u)
                    {
                        throw JumpError("fast_mod_3", 134257780u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
            public static void sin_4096(RecompContext ctx)
            {
                uint ra = ctx.R14 & ~1u;
                uint sp, diff, sum, value, target;

                Cycles += ROMFetch(8, 1, 1, 0, 0);
                if (Cycles >= NextEvent) { HandleEvents(ctx); }

                sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;

                // R2 keeps the input angle. R1 = angle & 3072 isolates bits 10–11, so only the low
                // 12 bits matter and angles repeat every 4096.
                ctx.R2 = ctx.R0;
                ctx.R3 = 192;
                ctx.R3 = ctx.R3 << 4;
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 & ctx.R3;
                // R0 = 1024. The chain below dispatches on R1: 0 goes to firstQuadrant, 1024 to
                // the block after the else, 2048 to thirdQuadrant, 3072 to fourthQuadrant, and any
                // other value to noQuadrant.
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 3;
                ctx.Z = (ctx.R1 - ctx.R0) == 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // A signed greater-than test against 1024 separates 2048 and 3072 from 0.
                    diff = ctx.R1 - ctx.R0;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ diff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto firstQuadrant;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto noQuadrant;
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 128;
                    ctx.R0 = ctx.R0 << 4;
                    ctx.Z = (ctx.R1 - ctx.R0) == 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto thirdQuadrant;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    diff = ctx.R1 - ctx.R3;
                    ctx.Z = diff == 0;
                    ctx.C = ctx.R1 >= ctx.R3;
                    ctx.V = (int)((ctx.R1 ^ ctx.R3) & (ctx.R1 ^ diff)) < 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto fourthQuadrant;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto noQuadrant;
firstQuadrant:
                    Cycles += 2 + ROMFetch(3, 2, 1, 1, 1);
                    // Bits 10–11 = 0: index = angle & 1023 and the result is positive. Example:
                    // angle 300 reads entry 300.
                    ctx.R0 = 134974180;
                    ctx.R1 = 1023u;
                    ctx.R1 = ctx.R1 & ctx.R2;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto positiveLookup;
                }
                // Bits 10–11 = 1: index = ~angle & 1023, which is 1023 - (angle & 1023), so this
                // range reads the table backwards. Example: angle 1500 gives 1023 - 476 = 547.
                Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                ctx.R0 = 134974180;
                ctx.R1 = 1023u;
                ctx.R1 = ctx.R1 & ~ctx.R2;
positiveLookup:
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                // Entries are two-byte signed halfwords at 134974180, so the index is doubled
                // before the base is added; the sign-extended value is returned as is.
                ctx.R1 = ctx.R1 << 1;
                sum = ctx.R1 + ctx.R0;
                ctx.C = sum < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R0 ^ sum)) < 0;
                ctx.R1 = sum;
                ctx.N = false;
                ctx.Z = true;
                ctx.R2 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 2330233572u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto done;
thirdQuadrant:
                Cycles += 2 + ROMFetch(3, 2, 1, 1, 1);
                // Bits 10–11 = 2: same forward index as the first range, but the result is
                // negated. Example: angle 2100 gives index 52 and returns -entry[52].
                ctx.R0 = 134974180;
                ctx.R1 = 1023u;
                ctx.R1 = ctx.R1 & ctx.R2;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto negativeLookup;
fourthQuadrant:
                Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                // Bits 10–11 = 3: mirrored index, negated. Example: angle 4000 gives 1023 - 928 =
                // 95.
                ctx.R0 = 134974180;
                ctx.R1 = 1023u;
                ctx.R1 = ctx.R1 & ~ctx.R2;
negativeLookup:
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = ctx.R1 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = 0;
                // The sign-extended entry is negated as 0 - value, and N/Z/C/V are set as a
                // subtraction from zero would set them.
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3758481413u);
                value = ctx.R0;
                diff = 0u - value;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = 0u >= value;
                ctx.V = (int)((0u ^ value) & (0u ^ diff)) < 0;
                ctx.R0 = diff;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto done;
noQuadrant:
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
done:
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                sp = ctx.R13;
                ctx.R1 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 1 * 4;

                target = ctx.R1;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ra)
                {
                    if ((target & ~1u) - 134257790u < 132u)
                    {
                        throw JumpError("sin_4096", 134257920u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
            public static void cos_4096(RecompContext ctx)
            {
                uint ra = ctx.R14 & ~1u;
                uint sp, diff, sum, value, target;

                Cycles += ROMFetch(8, 1, 1, 0, 0);
                if (Cycles >= NextEvent) { HandleEvents(ctx); }

                sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;

                // Same dispatch on angle & 3072 as sin_4096, but each range uses a different index
                // and sign, and the labels go by branch position rather than by the range they
                // serve.
                ctx.R2 = ctx.R0;
                ctx.R3 = 192;
                ctx.R3 = ctx.R3 << 4;
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 & ctx.R3;
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 3;
                ctx.Z = (ctx.R1 - ctx.R0) == 0;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    diff = ctx.R1 - ctx.R0;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0;
                    ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ diff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto firstQuadrant;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto noQuadrant;
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 128;
                    ctx.R0 = ctx.R0 << 4;
                    ctx.Z = (ctx.R1 - ctx.R0) == 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto thirdQuadrant;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    diff = ctx.R1 - ctx.R3;
                    ctx.Z = diff == 0;
                    ctx.C = ctx.R1 >= ctx.R3;
                    ctx.V = (int)((ctx.R1 ^ ctx.R3) & (ctx.R1 ^ diff)) < 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto fourthQuadrant;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto noQuadrant;
firstQuadrant:
                    Cycles += 2 + ROMFetch(3, 2, 1, 1, 1);
                    // Bits 10–11 = 0: mirrored index 1023 - (angle & 1023), positive. Example:
                    // angle 0 reads entry 1023.
                    ctx.R0 = 134974180;
                    ctx.R1 = 1023u;
                    ctx.R1 = ctx.R1 & ~ctx.R2;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto positiveLookup;
                }
                // Bits 10–11 = 1: forward index angle & 1023, negated. Example: angle 1024 returns
                // -entry[0].
                Cycles += 2 + ROMFetch(3, 2, 1, 1, 1);
                ctx.R0 = 134974180;
                ctx.R1 = 1023u;
                ctx.R1 = ctx.R1 & ctx.R2;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto negativeLookup;
thirdQuadrant:
                Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                // Bits 10–11 = 2: mirrored index, negated. Example: angle 2100 gives 1023 - 52 =
                // 971 and returns -entry[971].
                ctx.R0 = 134974180;
                ctx.R1 = 1023u;
                ctx.R1 = ctx.R1 & ~ctx.R2;
negativeLookup:
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = ctx.R1 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3759267857u);
                value = ctx.R0;
                diff = 0u - value;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = 0u >= value;
                ctx.V = (int)((0u ^ value) & (0u ^ diff)) < 0;
                ctx.R0 = diff;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto done;
fourthQuadrant:
                Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                // Bits 10–11 = 3: forward index, positive. Example: angle 3100 reads entry 28.
                ctx.R0 = 134974180;
                ctx.R1 = 1023u;
                ctx.R1 = ctx.R1 & ctx.R2;
positiveLookup:
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                // The index is doubled for two-byte entries at 134974180, and the sign-extended
                // halfword is returned unchanged.
                ctx.R1 = ctx.R1 << 1;
                sum = ctx.R1 + ctx.R0;
                ctx.C = sum < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R0 ^ sum)) < 0;
                ctx.R1 = sum;
                ctx.N = false;
                ctx.Z = true;
                ctx.R2 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 2330233572u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto done;
noQuadrant:
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
done:
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                sp = ctx.R13;
                ctx.R1 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 1 * 4;

                target = ctx.R1;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ra)
                {
                    if ((target & ~1u) - 134257926u < 132u)
                    {
                        throw JumpError("cos_4096", 134258056u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
            public static void u32_pair_less_than(RecompContext ctx)
            {
                uint ra = ctx.R14 & ~1u;
                uint sp, diff, target;

                Cycles += ROMFetch(1, 1, 1, 0, 0);
                if (Cycles >= NextEvent) { HandleEvents(ctx); }

                sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;

                // Returns 1 when (R0, R1) is below (R2, R3) in unsigned order, with R0 and R2
                // compared first, and 0 otherwise. R0 < R2 (carry clear) goes straight to the
                // result 1.
                diff = ctx.R0 - ctx.R2;
                ctx.C = ctx.R0 >= ctx.R2;
                ctx.V = (int)((ctx.R0 ^ ctx.R2) & (ctx.R0 ^ diff)) < 0;
                if (!ctx.C)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // R0 > R2 returns 0, and equal words fall through to compare R1 with R3.
                    // Examples: (1, 5) vs (1, 7) returns 1, (2, 0) vs (1, 9) returns 0, and (1, 7)
                    // vs (1, 7) returns 0.
                    diff = ctx.R0 - ctx.R2;
                    ctx.Z = diff == 0;
                    ctx.C = ctx.R0 >= ctx.R2;
                    ctx.V = (int)((ctx.R0 ^ ctx.R2) & (ctx.R0 ^ diff)) < 0;
                    if (ctx.C && !ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto returnFalse;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    diff = ctx.R1 - ctx.R3;
                    ctx.C = ctx.R1 >= ctx.R3;
                    ctx.V = (int)((ctx.R1 ^ ctx.R3) & (ctx.R1 ^ diff)) < 0;
                    if (ctx.C)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto returnFalse;
                    }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Result 1 with N and Z cleared; returnFalse gives 0 with Z set, so Z always
                // matches whether R0 is 0.
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto done;
returnFalse:
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
done:
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                // Pops the saved return word into R1. The JumpError window here is [134258062,
                // 134258084).
                sp = ctx.R13;
                ctx.R1 = Memory.Read32(sp, 3039868208u);
                ctx.R13 = sp + 1 * 4;

                target = ctx.R1;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != ra)
                {
                    if ((target & ~1u) - 134258062u < 22u)
                    {
                        throw JumpError("u32_pair_less_than", 134258082u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
