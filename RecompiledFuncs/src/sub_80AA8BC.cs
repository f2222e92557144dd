/*
 * Moves a pair of corner points, placed from fields of the structure passed in R0, step by step
 * along the two words that SetVecFromDirectionSpeed leaves at sp+4 and sp+8. At each position it
 * checks both corners against limits held in that structure and calls sub_80AA7B0, returning 1 in
 * R0 once that call yields 5, otherwise 0. Guest registers and stack live in RecompContext, Cycles
 * is charged as it goes, and HandleEvents runs whenever NextEvent is reached. Three phases follow
 * one another through the route variable: a first loop bounded by one table limit, a stepping loop
 * entered on result 6, and a final sweep. The sign-extended low byte of R2 selects an entry from
 * each of three word tables.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes the structure pointer in R0, a pointer in R1 to a halfword that is set to
            /// 0xFFFF, and a direction value in the low byte of R2, and leaves 1 or 0 in R0. R4 to
            /// R10 and R13 are restored before it returns through the popped link address.
            /// </summary>
            static public void sub_80AA8BC(RecompContext ctx) {
                // The route values carry control between the phases. Each loop sets route and
                // breaks, and the if blocks after it run in order, so a block runs only when an
                // earlier one left route at its value. RouteCheckLast is the starting value;
                // RouteHit and RouteMiss end in the 1 or 0 result.
                const int RouteMiss = 0;
                const int RouteHit = 1;
                const int RouteSweep = 2;
                const int RouteStep = 3;
                const int RouteCheckLast = 4;
                // lhs_temp, rhs_temp and result_temp hold the operands and result of each emulated
                // arithmetic step, so the N, Z, C and V flags can be derived from them.
                uint old_lr;
                uint addr_temp;
                uint result_temp;
                uint lhs_temp;
                uint rhs_temp;
                int route;
                // Entry link address with bit 0, the Thumb state bit, cleared. The epilogue
                // compares the popped return address with it to tell a plain return from a jump
                // elsewhere.
                old_lr = ctx.R14 & ~1u;
                // Charges the fetch cost of the entry instructions and services any due events;
                // the same check appears at the head of each loop, so events are serviced during
                // long searches.
                Cycles += ROMFetch(11, 3, 3, 0, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // Pushes R4 to R7 and the link register as five words below the stack pointer,
                // lowest register at the lowest address, then lowers R13 by 20; SequentialSaving
                // takes cycles back for the sequential stores.
                addr_temp = ctx.R13;
                result_temp = addr_temp - 20;
                Write32(result_temp, ctx.R4);
                Write32(result_temp + 4, ctx.R5);
                Write32(result_temp + 8, ctx.R6);
                Write32(result_temp + 12, ctx.R7);
                Write32(result_temp + 16, ctx.R14);
                Cycles -= SequentialSaving(result_temp, 5);
                ctx.R13 = addr_temp - 20;
                // R8 to R10 are copied through R5 to R7 and pushed as three more words; the
                // epilogue pops them back in the same order.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                addr_temp = ctx.R13;
                result_temp = addr_temp - 12;
                Write32(result_temp, ctx.R5);
                Write32(result_temp + 4, ctx.R6);
                Write32(result_temp + 8, ctx.R7);
                Cycles -= SequentialSaving(result_temp, 3);
                ctx.R13 = addr_temp - 12;
                // Reserves a 48-byte frame. sp+0 is the fifth argument for sub_80AA7B0, sp+4 and
                // sp+8 are read back after SetVecFromDirectionSpeed, sp+12/16 and sp+20/24 are the
                // two corners, sp+28 keeps the incoming R1, sp+32/36 hold scaled offsets, and
                // sp+40/44 hold table limits.
                ctx.R13 -= 48;
                // R6 keeps the incoming R0 for the whole method; every structure field below is
                // addressed from it, and it goes back as R0 to each sub_80AA7B0 call. Adding zero
                // only copies the value and leaves V false.
                lhs_temp = ctx.R0;
                rhs_temp = 0;
                result_temp = lhs_temp + rhs_temp;
                ctx.V = (int)((lhs_temp ^ result_temp) & (rhs_temp ^ result_temp)) < 0;
                ctx.R6 = result_temp;
                // The incoming R1 is parked at sp+28 because R1 is reused at once; it is reloaded
                // for the 0xFFFF store and for each sub_80AA7B0 call.
                Write32(ctx.R13 + 28, ctx.R1);
                // Shifting left and then arithmetically right by 24 sign-extends the low byte:
                // 0xFE becomes 0xFFFFFFFE (-2), while 0x05 stays 5. R8 then holds the direction
                // value until it is overwritten with a corner pointer.
                ctx.R2 = ctx.R2 << 24;
                ctx.R2 = (uint)((int)ctx.R2 >> 24);
                ctx.R8 = ctx.R2;
                // R2 = 0x80 << 1 = 0x100, the third argument of the call; the flags are set as a
                // flag-setting shift would set them.
                ctx.R2 = 0x80;
                result_temp = ctx.R2 << 1;
                ctx.N = (int)result_temp < 0;
                ctx.Z = result_temp == 0;
                ctx.C = (ctx.R2 & 0x80000000) != 0;
                ctx.R2 = result_temp;
                // SetVecFromDirectionSpeed gets R0 pointing at sp+4, R1 holding the sign-extended
                // direction and R2 = 0x100. R14 is set to the return address with bit 0 set.
                ctx.R0 = ctx.R13 + 4;
                ctx.R1 = ctx.R8;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80AA8DF; Funcs.SetVecFromDirectionSpeed(ctx);
                // If unwinding is under way and TryResumeAt does not accept this return point, the
                // method returns at once and skips its epilogue.
                if (IsUnwinding && !TryResumeAt(0x080AA8DE)) return;
                Cycles += 3 + ROMFetch(7, 0, 2, 2, 2);
                // R4 and R5 keep the words from sp+4 and sp+8 for the rest of the method. Every
                // step adds R4 to the first word of each corner and R5 to the second.
                ctx.R4 = Word(ctx.R13 + 4, 0x68F068F0);
                ctx.R5 = Word(ctx.R13 + 8, 0x0FC10FC1);
                // The field at R6+12 is halved, rounding toward zero. Adding the sign bit before
                // the arithmetic shift makes -5 become (-5+1)>>1 = -2 rather than -3, while 5
                // becomes 2.
                ctx.R0 = Word(ctx.R6 + 12, 0x18401840);
                ctx.R1 = ctx.R0 >> 31;
                ctx.R0 += ctx.R1;
                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                // R9 = 0x80 << 2 = 0x200. It is added to the halved field here and later serves as
                // the step counter that is compared with the table limits.
                ctx.R1 = 0x80;
                ctx.R1 = ctx.R1 << 2;
                ctx.R9 = ctx.R1;
                ctx.R0 += ctx.R9;
                // Multiply charges cycles that depend on the operand; R4 is then multiplied by the
                // halved field plus 0x200.
                Cycles += Multiply(ctx.R0);
                result_temp = ctx.R4 * ctx.R0;
                ctx.R0 = result_temp;
                lhs_temp = ctx.R0;
                rhs_temp = 0;
                result_temp = lhs_temp - rhs_temp;
                ctx.N = (int)result_temp < 0;
                ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                // A compare with zero leaves V false, so N == V means the product is not negative.
                // Negative products get 0xFF added before the shift by 8, which makes the shift a
                // division by 256 that rounds toward zero: -300 becomes -45 >> 8 = -1. Example: a
                // field of 0x400 halves to 0x200, adding 0x200 gives 0x400, times R4 = 0x40 gives
                // 0x10000, and sp+32 gets 0x100.
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 += 0xFF;
                }
                Cycles += 1 + ROMFetch(5, 1, 2, 1, 1);
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                Write32(ctx.R13 + 32, ctx.R0);
                // The same halve, add 0x200, multiply and divide-by-256 sequence runs on the field
                // at R6+16 with R5, and the result goes to sp+36.
                ctx.R0 = Word(ctx.R6 + 16, 0x18401840);
                ctx.R1 = ctx.R0 >> 31;
                ctx.R0 += ctx.R1;
                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                ctx.R0 += ctx.R9;
                Cycles += Multiply(ctx.R0);
                result_temp = ctx.R5 * ctx.R0;
                ctx.R0 = result_temp;
                lhs_temp = ctx.R0;
                rhs_temp = 0;
                result_temp = lhs_temp - rhs_temp;
                ctx.N = (int)result_temp < 0;
                ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 += 0xFF;
                }
                Cycles += 16 + ROMFetch(21, 9, 16, 8, 11);
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                Write32(ctx.R13 + 36, ctx.R0);
                // First word of the first corner: the field at R6+0x144 (0xA2 << 1), plus the
                // field at R6+20, plus sp+32, minus 0x300. Example: 0x1000 + 0x2000 + 0x100 -
                // 0x300 = 0x2E00 at sp+12.
                ctx.R2 = 0xA2;
                ctx.R2 <<= 1;
                ctx.R0 = ctx.R6 + ctx.R2;
                ctx.R0 = Word(ctx.R0, 0x18401840);
                ctx.R1 = Word(ctx.R6 + 20, 0x9F089F08);
                ctx.R0 += ctx.R1;
                ctx.R7 = Word(ctx.R13 + 32, 0x4A324A32);
                ctx.R0 += ctx.R7;
                // 0xFFFFFD00 is -0x300 in two's complement; R2 keeps it for the second word as
                // well.
                ctx.R2 = 0xFFFFFD00;
                ctx.R0 += ctx.R2;
                Write32(ctx.R13 + 12, ctx.R0);
                // Second word of the first corner: the field at R6+0x148, plus the field at R6+24,
                // plus sp+36, minus 0x300. It is stored at sp+16 through R2 = sp+12.
                ctx.R1 = 0xA4;
                ctx.R1 <<= 1;
                ctx.R0 = ctx.R6 + ctx.R1;
                ctx.R0 = Word(ctx.R0, 0x18401840);
                ctx.R1 = Word(ctx.R6 + 24, 0x9F099F09);
                ctx.R0 += ctx.R1;
                ctx.R7 = Word(ctx.R13 + 36, 0x18801880);
                ctx.R0 += ctx.R7;
                ctx.R0 += ctx.R2;
                ctx.R2 = ctx.R13 + 12;
                Write32(ctx.R2 + 4, ctx.R0);
                // The second corner is the first one plus 0xC0 << 3 = 0x600 on both words, so the
                // example gives sp+20 = 0x2E00 + 0x600 = 0x3400. R3 is left pointing at sp+20.
                ctx.R1 = 0xC0;
                ctx.R1 <<= 3;
                ctx.R0 = Word(ctx.R13 + 12, 0x90059005);
                ctx.R0 += ctx.R1;
                Write32(ctx.R13 + 20, ctx.R0);
                ctx.R0 = Word(ctx.R2 + 4, 0xAB05AB05);
                ctx.R0 += ctx.R1;
                ctx.R3 = ctx.R13 + 20;
                Write32(ctx.R3 + 4, ctx.R0);
                // Three word tables, with bases 0x20 bytes apart, are indexed by the direction
                // times 4. The first entry goes to R10 as the first-phase limit, the second to
                // sp+40 for the stepping phase and the third to sp+44 for the sweep. Each limit is
                // compared signed with R9.
                ctx.R0 = 0x08117FF0;
                ctx.R7 = ctx.R8;
                ctx.R1 = ctx.R7 << 2;
                ctx.R0 = ctx.R1 + ctx.R0;
                ctx.R0 = Word(ctx.R0, 0x48264826);
                ctx.R10 = ctx.R0;
                ctx.R0 = 0x08118010;
                ctx.R0 = ctx.R1 + ctx.R0;
                ctx.R0 = Word(ctx.R0, 0x48254825);
                Write32(ctx.R13 + 40, ctx.R0);
                ctx.R0 = 0x08118030;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = Word(ctx.R1, 0x21002100);
                Write32(ctx.R13 + 44, ctx.R1);
                // R1 is cleared here and not changed before the first loop, so if that loop is
                // skipped, the RouteCheckLast test sees 0.
                ctx.R1 = 0;
                // 0 - 1 gives 0xFFFFFFFF, and its low halfword 0xFFFF is written through the
                // pointer kept at sp+28 before any search begins.
                ctx.R7 = 1;
                ctx.R7 = 0 - ctx.R7;
                ctx.R0 = ctx.R7;
                ctx.R7 = Word(ctx.R13 + 28, 0x46904690);
                Write16(ctx.R7, (ushort)ctx.R0);
                // From here R8 points at the first corner (sp+12) and R7 at the second (sp+20).
                ctx.R8 = ctx.R2;
                ctx.R7 = ctx.R3;
                // Signed gate on the first phase: N == V after the subtraction means R9 >= R10.
                // With R10 at or below 0x200 the first loop never runs and route stays
                // RouteCheckLast.
                lhs_temp = ctx.R9;
                rhs_temp = ctx.R10;
                result_temp = lhs_temp - rhs_temp;
                ctx.N = (int)result_temp < 0;
                ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                route = RouteCheckLast;
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // First phase: each pass checks the corners, calls sub_80AA7B0 with 12 in R2,
                    // then moves both corners. It leaves with RouteMiss on a limit failure,
                    // RouteHit on result 5, RouteStep on result 6, or RouteCheckLast once R9
                    // reaches R10.
                    while (true) {
                        Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                        if (Cycles >= NextEvent) {
                            HandleEvents(ctx);
                        }
                        // The first corner's first word must be signed greater than or equal to
                        // the field at R6+40 (N == V); otherwise the search misses.
                        ctx.R1 = Word(ctx.R6 + 40, 0x42884288);
                        ctx.R0 = Word(ctx.R13 + 12, 0xDA00DA00);
                        lhs_temp = ctx.R0;
                        rhs_temp = ctx.R1;
                        result_temp = lhs_temp - rhs_temp;
                        ctx.N = (int)result_temp < 0;
                        ctx.C = lhs_temp >= rhs_temp;
                        ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            route = RouteMiss;
                            break;
                        }
                        Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                        // The second corner's first word must be signed below the field at R6+48
                        // (N != V); an equal or greater value is a miss.
                        ctx.R1 = Word(ctx.R6 + 48, 0x42884288);
                        ctx.R0 = Word(ctx.R13 + 20, 0xDB00DB00);
                        lhs_temp = ctx.R0;
                        rhs_temp = ctx.R1;
                        result_temp = lhs_temp - rhs_temp;
                        ctx.N = (int)result_temp < 0;
                        ctx.C = lhs_temp >= rhs_temp;
                        ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                        if (ctx.N != ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            route = RouteMiss;
                            break;
                        }
                        Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                        // The first corner's second word, read through R8 + 4, must be at least
                        // the field at R6+44.
                        ctx.R1 = Word(ctx.R6 + 44, 0x68506850);
                        ctx.R2 = ctx.R8;
                        ctx.R0 = Word(ctx.R2 + 4, 0xDA00DA00);
                        lhs_temp = ctx.R0;
                        rhs_temp = ctx.R1;
                        result_temp = lhs_temp - rhs_temp;
                        ctx.N = (int)result_temp < 0;
                        ctx.C = lhs_temp >= rhs_temp;
                        ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            route = RouteMiss;
                            break;
                        }
                        Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                        // The second corner's second word, read through R7 + 4, must be below the
                        // field at R6+52.
                        ctx.R1 = Word(ctx.R6 + 52, 0x42884288);
                        ctx.R0 = Word(ctx.R7 + 4, 0xDB00DB00);
                        lhs_temp = ctx.R0;
                        rhs_temp = ctx.R1;
                        result_temp = lhs_temp - rhs_temp;
                        ctx.N = (int)result_temp < 0;
                        ctx.C = lhs_temp >= rhs_temp;
                        ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                        if (ctx.N != ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            route = RouteMiss;
                            break;
                        }
                        Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
                        // The second-corner pointer is stored at sp+0 as the fifth argument,
                        // because only four arguments go in R0 to R3. R0 gets the structure
                        // pointer, R1 the pointer from sp+28, R2 = 12 and R3 the first-corner
                        // pointer.
                        Write32(ctx.R13, ctx.R7);
                        lhs_temp = ctx.R6;
                        rhs_temp = 0;
                        result_temp = lhs_temp + rhs_temp;
                        ctx.C = result_temp < lhs_temp;
                        ctx.V = (int)((lhs_temp ^ result_temp) & (rhs_temp ^ result_temp)) < 0;
                        ctx.R0 = result_temp;
                        ctx.R1 = Word(ctx.R13 + 28, 0x46434643);
                        result_temp = 12;
                        ctx.N = (int)result_temp < 0;
                        ctx.Z = result_temp == 0;
                        ctx.R2 = result_temp;
                        ctx.R3 = ctx.R8;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // After the call the same unwinding check applies, and the result in R0
                        // moves to R1 for the tests that follow.
                        ctx.R14 = 0x80AA9BB; Funcs.sub_80AA7B0(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080AA9BA)) return;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = ctx.R0;
                        lhs_temp = ctx.R1;
                        rhs_temp = 5;
                        result_temp = lhs_temp - rhs_temp;
                        ctx.Z = result_temp == 0;
                        ctx.C = lhs_temp >= rhs_temp;
                        ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                        // A result of exactly 5 ends any phase with RouteHit, and the method then
                        // returns 1.
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            route = RouteHit;
                            break;
                        }
                        // Otherwise both corners move one step: R4 is added to the first word of
                        // each corner and R5 to the second, and the results are written back in
                        // place.
                        Cycles += 4 + ROMFetch(1, 4, 6, 2, 2);
                        ctx.R0 = Word(ctx.R13 + 12, 0x90039003);
                        ctx.R0 = ctx.R0 + ctx.R4;
                        Write32(ctx.R13 + 12, ctx.R0);
                        ctx.R2 = ctx.R8;
                        ctx.R0 = Word(ctx.R2 + 4, 0x60506050);
                        ctx.R0 = ctx.R0 + ctx.R5;
                        Write32(ctx.R2 + 4, ctx.R0);
                        ctx.R0 = Word(ctx.R13 + 20, 0x90059005);
                        ctx.R0 = ctx.R0 + ctx.R4;
                        Write32(ctx.R13 + 20, ctx.R0);
                        ctx.R0 = Word(ctx.R7 + 4, 0x60786078);
                        ctx.R0 = ctx.R0 + ctx.R5;
                        Write32(ctx.R7 + 4, ctx.R0);
                        // A result of 6 passes control to the stepping phase with the corners
                        // already moved and R9 unchanged.
                        result_temp = ctx.R1 - 6;
                        ctx.Z = result_temp == 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            route = RouteStep;
                            break;
                        }
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        // R9 grows by 0x80 << 1 = 0x100 per pass, and the loop repeats while R9
                        // stays signed below R10. With R10 = 0x500 the calls run at R9 = 0x200,
                        // 0x300 and 0x400; at 0x500 the loop ends with route still RouteCheckLast.
                        ctx.R0 = 0x80;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R9 = ctx.R9 + ctx.R0;
                        lhs_temp = ctx.R9;
                        rhs_temp = ctx.R10;
                        result_temp = lhs_temp - rhs_temp;
                        ctx.N = (int)result_temp < 0;
                        ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // R1 holds 0 if the first loop never ran, or else the last result of sub_80AA7B0.
                // A value of 6 continues in the stepping phase, and any other value becomes a
                // miss.
                if (route == RouteCheckLast) {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    lhs_temp = ctx.R1;
                    rhs_temp = 6;
                    result_temp = lhs_temp - rhs_temp;
                    ctx.Z = result_temp == 0;
                    ctx.C = lhs_temp >= rhs_temp;
                    ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        route = RouteMiss;
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        route = RouteStep;
                    }
                }
                // Stepping phase: R9 carries on from the first phase and is tested at the top of
                // each pass against the limit at sp+40. Each pass repeats the limit checks and
                // calls sub_80AA7B0 with 4 in R2. Result 5 is a hit, a result other than 6 moves
                // to the sweep, and 6 adds 0x100 to R9 and loops again.
                if (route == RouteStep) {
                    while (true) {
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // Once R9 is signed at least the limit from sp+40, R1 decides the route:
                        // anything other than 6 goes to the sweep, and 6 ends in a miss.
                        ctx.R2 = Word(ctx.R13 + 40, 0xDBCFDBCF);
                        lhs_temp = ctx.R9;
                        rhs_temp = ctx.R2;
                        result_temp = lhs_temp - rhs_temp;
                        ctx.N = (int)result_temp < 0;
                        ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            lhs_temp = ctx.R1;
                            rhs_temp = 6;
                            result_temp = lhs_temp - rhs_temp;
                            ctx.Z = result_temp == 0;
                            ctx.C = lhs_temp >= rhs_temp;
                            ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                            if (!ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                route = RouteSweep;
                            } else {
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                route = RouteMiss;
                            }
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                        if (Cycles >= NextEvent) {
                            HandleEvents(ctx);
                        }
                        // These tests put the corner value first and the field second, so the
                        // branch senses are inverted compared with the first phase. The accepted
                        // ranges are the same: the first corner at or above R6+40 and R6+44, the
                        // second corner below R6+48 and R6+52.
                        ctx.R1 = Word(ctx.R13 + 12, 0x42814281);
                        ctx.R0 = Word(ctx.R6 + 40, 0xDB65DB65);
                        lhs_temp = ctx.R1;
                        rhs_temp = ctx.R0;
                        result_temp = lhs_temp - rhs_temp;
                        ctx.N = (int)result_temp < 0;
                        ctx.C = lhs_temp >= rhs_temp;
                        ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                        if (ctx.N != ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            route = RouteMiss;
                            break;
                        }
                        Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                        ctx.R1 = Word(ctx.R13 + 20, 0x42814281);
                        ctx.R0 = Word(ctx.R6 + 48, 0xDA61DA61);
                        lhs_temp = ctx.R1;
                        rhs_temp = ctx.R0;
                        result_temp = lhs_temp - rhs_temp;
                        ctx.N = (int)result_temp < 0;
                        ctx.C = lhs_temp >= rhs_temp;
                        ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            route = RouteMiss;
                            break;
                        }
                        Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                        ctx.R0 = ctx.R8;
                        ctx.R1 = Word(ctx.R0 + 4, 0x42814281);
                        ctx.R0 = Word(ctx.R6 + 44, 0xDB5CDB5C);
                        lhs_temp = ctx.R1;
                        rhs_temp = ctx.R0;
                        result_temp = lhs_temp - rhs_temp;
                        ctx.N = (int)result_temp < 0;
                        ctx.C = lhs_temp >= rhs_temp;
                        ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                        if (ctx.N != ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            route = RouteMiss;
                            break;
                        }
                        Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                        ctx.R1 = Word(ctx.R7 + 4, 0x42814281);
                        ctx.R0 = Word(ctx.R6 + 52, 0xDA58DA58);
                        lhs_temp = ctx.R1;
                        rhs_temp = ctx.R0;
                        result_temp = lhs_temp - rhs_temp;
                        ctx.N = (int)result_temp < 0;
                        ctx.C = lhs_temp >= rhs_temp;
                        ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            route = RouteMiss;
                            break;
                        }
                        // The arguments are set up as in the first phase, except that R2 = 4.
                        Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
                        Write32(ctx.R13, ctx.R7);
                        lhs_temp = ctx.R6;
                        rhs_temp = 0;
                        result_temp = lhs_temp + rhs_temp;
                        ctx.C = result_temp < lhs_temp;
                        ctx.V = (int)((lhs_temp ^ result_temp) & (rhs_temp ^ result_temp)) < 0;
                        ctx.R0 = result_temp;
                        ctx.R1 = Word(ctx.R13 + 28, 0x46434643);
                        result_temp = 4;
                        ctx.N = (int)result_temp < 0;
                        ctx.Z = result_temp == 0;
                        ctx.R2 = result_temp;
                        ctx.R3 = ctx.R8;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80AAA31; Funcs.sub_80AA7B0(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080AAA30)) return;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = ctx.R0;
                        lhs_temp = ctx.R1;
                        rhs_temp = 5;
                        result_temp = lhs_temp - rhs_temp;
                        ctx.Z = result_temp == 0;
                        ctx.C = lhs_temp >= rhs_temp;
                        ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            route = RouteHit;
                            break;
                        }
                        Cycles += 4 + ROMFetch(1, 4, 6, 2, 2);
                        ctx.R0 = Word(ctx.R13 + 12, 0x90039003);
                        ctx.R0 = ctx.R0 + ctx.R4;
                        Write32(ctx.R13 + 12, ctx.R0);
                        ctx.R2 = ctx.R8;
                        ctx.R0 = Word(ctx.R2 + 4, 0x60506050);
                        ctx.R0 = ctx.R0 + ctx.R5;
                        Write32(ctx.R2 + 4, ctx.R0);
                        ctx.R0 = Word(ctx.R13 + 20, 0x90059005);
                        ctx.R0 = ctx.R0 + ctx.R4;
                        Write32(ctx.R13 + 20, ctx.R0);
                        ctx.R0 = Word(ctx.R7 + 4, 0x60786078);
                        ctx.R0 = ctx.R0 + ctx.R5;
                        Write32(ctx.R7 + 4, ctx.R0);
                        // The corners have already moved here. A result other than 6 leaves for
                        // the sweep, while 6 falls through to the R9 increment; the limit test at
                        // the top of the loop decides when stepping stops.
                        result_temp = ctx.R1 - 6;
                        ctx.Z = result_temp == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            route = RouteSweep;
                            break;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0x80;
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R9 = ctx.R9 + ctx.R0;
                    }
                }
                // Sweep phase: R9 restarts at 0 and counts up in steps of 0x100 against the limit
                // at sp+44, starting from the current corner positions. route is set to RouteMiss
                // first, so a limit of zero or less, a limit failure, result 6 or running out of
                // steps all return 0; only result 5 sets RouteHit.
                if (route == RouteSweep) {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = 0;
                    ctx.R9 = ctx.R0;
                    ctx.R1 = Word(ctx.R13 + 44, 0xDA2FDA2F);
                    lhs_temp = ctx.R9;
                    rhs_temp = ctx.R1;
                    result_temp = lhs_temp - rhs_temp;
                    ctx.N = (int)result_temp < 0;
                    ctx.C = lhs_temp >= rhs_temp;
                    ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                    route = RouteMiss;
                    if (ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        while (true) {
                            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                            if (Cycles >= NextEvent) {
                                HandleEvents(ctx);
                            }
                            ctx.R1 = Word(ctx.R13 + 12, 0x42814281);
                            ctx.R0 = Word(ctx.R6 + 40, 0xDB2BDB2B);
                            lhs_temp = ctx.R1;
                            rhs_temp = ctx.R0;
                            result_temp = lhs_temp - rhs_temp;
                            ctx.N = (int)result_temp < 0;
                            ctx.C = lhs_temp >= rhs_temp;
                            ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                            if (ctx.N != ctx.V) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                            ctx.R1 = Word(ctx.R13 + 20, 0x42814281);
                            ctx.R0 = Word(ctx.R6 + 48, 0xDA27DA27);
                            lhs_temp = ctx.R1;
                            rhs_temp = ctx.R0;
                            result_temp = lhs_temp - rhs_temp;
                            ctx.N = (int)result_temp < 0;
                            ctx.C = lhs_temp >= rhs_temp;
                            ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                            if (ctx.N == ctx.V) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                            ctx.R2 = ctx.R8;
                            ctx.R1 = Word(ctx.R2 + 4, 0x42814281);
                            ctx.R0 = Word(ctx.R6 + 44, 0xDB22DB22);
                            lhs_temp = ctx.R1;
                            rhs_temp = ctx.R0;
                            result_temp = lhs_temp - rhs_temp;
                            ctx.N = (int)result_temp < 0;
                            ctx.C = lhs_temp >= rhs_temp;
                            ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                            if (ctx.N != ctx.V) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                            ctx.R1 = Word(ctx.R7 + 4, 0x42814281);
                            ctx.R0 = Word(ctx.R6 + 52, 0xDA1EDA1E);
                            lhs_temp = ctx.R1;
                            rhs_temp = ctx.R0;
                            result_temp = lhs_temp - rhs_temp;
                            ctx.N = (int)result_temp < 0;
                            ctx.C = lhs_temp >= rhs_temp;
                            ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                            if (ctx.N == ctx.V) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
                            Write32(ctx.R13, ctx.R7);
                            lhs_temp = ctx.R6;
                            rhs_temp = 0;
                            result_temp = lhs_temp + rhs_temp;
                            ctx.C = result_temp < lhs_temp;
                            ctx.V = (int)((lhs_temp ^ result_temp) & (rhs_temp ^ result_temp)) < 0;
                            ctx.R0 = result_temp;
                            ctx.R1 = Word(ctx.R13 + 28, 0x46434643);
                            result_temp = 4;
                            ctx.N = (int)result_temp < 0;
                            ctx.Z = result_temp == 0;
                            ctx.R2 = result_temp;
                            ctx.R3 = ctx.R8;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80AAAA5; Funcs.sub_80AA7B0(ctx);
                            if (IsUnwinding && !TryResumeAt(0x080AAAA4)) return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R1 = ctx.R0;
                            lhs_temp = ctx.R1;
                            rhs_temp = 5;
                            result_temp = lhs_temp - rhs_temp;
                            ctx.Z = result_temp == 0;
                            ctx.C = lhs_temp >= rhs_temp;
                            ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                route = RouteHit;
                                break;
                            }
                            // Unlike in the other phases, a result of 6 here ends the search
                            // before the corners move, and the outcome is a miss.
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            lhs_temp = ctx.R1;
                            rhs_temp = 6;
                            result_temp = lhs_temp - rhs_temp;
                            ctx.Z = result_temp == 0;
                            ctx.C = lhs_temp >= rhs_temp;
                            ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            // Any other result moves both corners and adds 0x100 to R9. The loop
                            // continues while R9 is signed below the word at sp+44: a limit of
                            // 0x300 allows calls at R9 = 0, 0x100 and 0x200.
                            Cycles += 5 + ROMFetch(3, 4, 7, 2, 3);
                            ctx.R0 = Word(ctx.R13 + 12, 0x90039003);
                            ctx.R0 = ctx.R0 + ctx.R4;
                            Write32(ctx.R13 + 12, ctx.R0);
                            ctx.R1 = ctx.R8;
                            ctx.R0 = Word(ctx.R1 + 4, 0x60486048);
                            ctx.R0 = ctx.R0 + ctx.R5;
                            Write32(ctx.R1 + 4, ctx.R0);
                            ctx.R0 = Word(ctx.R13 + 20, 0x90059005);
                            ctx.R0 = ctx.R0 + ctx.R4;
                            Write32(ctx.R13 + 20, ctx.R0);
                            ctx.R0 = Word(ctx.R7 + 4, 0x60786078);
                            ctx.R0 = ctx.R0 + ctx.R5;
                            Write32(ctx.R7 + 4, ctx.R0);
                            ctx.R2 = 0x80;
                            ctx.R2 = ctx.R2 << 1;
                            ctx.R9 = ctx.R9 + ctx.R2;
                            ctx.R0 = Word(ctx.R13 + 44, 0xDBCFDBCF);
                            lhs_temp = ctx.R9;
                            rhs_temp = ctx.R0;
                            result_temp = lhs_temp - rhs_temp;
                            ctx.N = (int)result_temp < 0;
                            ctx.C = lhs_temp >= rhs_temp;
                            ctx.V = (int)((lhs_temp ^ rhs_temp) & (lhs_temp ^ result_temp)) < 0;
                            if (ctx.N == ctx.V) {
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // R0 becomes the return value: 1 for RouteHit and 0 for every other route. The hit
                // path also polls for due events first.
                if (route == RouteHit) {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    result_temp = 1;
                    ctx.N = (int)result_temp < 0;
                    ctx.Z = result_temp == 0;
                    ctx.R0 = result_temp;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    result_temp = 0;
                    ctx.N = (int)result_temp < 0;
                    ctx.Z = result_temp == 0;
                    ctx.R0 = result_temp;
                }
                // Epilogue: drops the 48-byte frame, pops the three words saved from R8 to R10
                // into R3 to R5 and copies them back, then pops R4 to R7, undoing the prologue in
                // reverse.
                Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 48;
                addr_temp = ctx.R13;
                ctx.R3 = Read32(addr_temp, 0x46A146A1);
                ctx.R4 = Read32(addr_temp + 4, 0x46A146A1);
                ctx.R5 = Read32(addr_temp + 8, 0x46A146A1);
                Cycles -= SequentialSaving(addr_temp, 3);
                ctx.R13 = addr_temp + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                addr_temp = ctx.R13;
                ctx.R4 = Read32(addr_temp, 0x47084708);
                ctx.R5 = Read32(addr_temp + 4, 0x47084708);
                ctx.R6 = Read32(addr_temp + 8, 0x47084708);
                ctx.R7 = Read32(addr_temp + 12, 0x47084708);
                Cycles -= SequentialSaving(addr_temp, 4);
                ctx.R13 = addr_temp + 16;
                addr_temp = ctx.R13;
                // The saved link word is popped into R1, so R1 does not keep its value across the
                // return. R13 ends at its entry value, because 20 + 12 + 48 bytes were pushed and
                // the same 80 are popped.
                ctx.R1 = Read32(addr_temp, 0);
                ctx.R13 = addr_temp + 4;
                uint branch_target = ctx.R1;
                // JumpCycles charges the branch cost, and bit 0 of the target selects the
                // instruction-set state.
                Cycles += JumpCycles(branch_target, (branch_target & 1) != 0);
                // If the popped address equals the entry link address, the method simply returns
                // to its C# caller. A different address from 0x080AA8BE up to 552 bytes beyond it
                // throws JumpError; lower addresses wrap to large unsigned values, and these, like
                // all other addresses, go to IndirectJump.
                if ((branch_target & ~1u) != old_lr) {
                    if ((branch_target & ~1u) - 0x080AA8BE < 552) {
                        throw JumpError("sub_80AA8BC", 0x080AAAE4, branch_target);
                    }
                    IndirectJump(ctx, branch_target);
                }
            }
        }
    }
}
