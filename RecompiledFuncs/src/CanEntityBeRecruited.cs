/*
 * Decides whether the structure addressed by R0 may be recruited and returns 1 or 0 in R0, working
 * on the registers in ctx and on emulated memory while charging each step to Cycles. Through the
 * pointer at R0+0x70 it reads two signed halfwords, passes one to GetBodySize and the other to
 * IsMonsterRecruitable, and stops early when the second call returns a zero low byte. After
 * calling sub_806F910 it looks for a run of zero bytes as long as the body size among the six
 * bytes at 0x202ee70, then checks four flag bytes and four entity pointers. Callees share only ctx
 * registers and memory, so each call loads R0 and sets R14 first and checks for unwinding
 * afterwards.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void CanEntityBeRecruited(RecompContext ctx) {
                // Saved before the call setups below overwrite R14; the epilogue compares the
                // popped target with it to choose between a plain C# return and an indirect jump.
                // Bit 0 is masked so that a target with its low bit set still matches.
                uint returnAddress = ctx.R14 & ~1u;

                // Charges the entry cost to Cycles, and handles pending events as soon as Cycles
                // reaches NextEvent.
                Cycles += 2 + CPUTiming.ROMFetch(2,1,3,1,1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // Reserves 0x14 bytes, five words, for R4-R7 and R14; the epilogue reads them back
                // at the same offsets, R14's slot last, so both layouts must stay matched.
                ctx.R13 -= 0x14;
                Write32(ctx.R13, ctx.R4);
                Write32(ctx.R13 + 0x4, ctx.R5);
                Write32(ctx.R13 + 0x8, ctx.R6);
                Write32(ctx.R13 + 0xc, ctx.R7);
                Write32(ctx.R13 + 0x10, ctx.R14);
                // Subtracts the saving that CPUTiming reports for five consecutive word stores
                // starting at R13.
                Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                // R4 becomes the pointer stored at offset 0x70 of the structure in R0 and is the
                // base for both halfword reads below.
                ctx.R4 = Word(ctx.R0 + 0x70, 1115046518u);
                // Builds -1 in R6 as a negate: 0 - 1 = 0xFFFFFFFF, with C clear because 0 < 1 and
                // V clear. R6 keeps -1 as the no-run-found marker that is tested after the scan.
                ctx.R6 = 1;
                uint negateSource = ctx.R6;
                uint negateZero = 0;
                uint negated = negateZero - negateSource;
                ctx.C = negateZero >= negateSource;
                ctx.V = (int)((negateZero ^ negateSource) & (negateZero ^ negated)) < 0;
                ctx.R6 = negated;
                // Moving the immediate 4 updates only N and Z; R1 = 4 is the offset of the first
                // halfword field.
                uint firstOffset = 4;
                ctx.N = (int)firstOffset < 0;
                ctx.Z = firstOffset == 0;
                ctx.R1 = firstOffset;
                // Sign-extends the halfword at R4+4 into R0 as GetBodySize's argument.
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 4275240658u);
                Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                // The resume point with bit 0 set; the masked value 0x806fd28 is what TryResumeAt
                // matches if the callee unwinds.
                ctx.R14 = 0x806fd28 + 1;
                GetBodySize(ctx);
                // When unwinding cannot resume here, the method returns at once and skips
                // everything after it, including the register restore.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806fd28)) return;
                Cycles += 1 + CPUTiming.ROMFetch(3,0,2,0,1);
                // The shift pair keeps only the low byte, zero-extended: 0x1234 becomes 0x34. C
                // ends clear because bits 0-23 are zero after the left shift. R5 keeps this size
                // for the zero-run scan.
                ctx.R0 <<= 24;
                ctx.C = (ctx.R0 & 0x800000) != 0;
                ctx.R0 >>= 24;
                ctx.R5 = ctx.R0;
                // Second field: the signed halfword at R4+2 goes to IsMonsterRecruitable in R0.
                uint secondOffset = 2;
                ctx.N = (int)secondOffset < 0;
                ctx.Z = secondOffset == 0;
                ctx.R2 = secondOffset;
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 4265934404u);
                Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x806fd34 + 1;
                IsMonsterRecruitable(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806fd34)) return;
                Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                // Only the low byte of the result counts: shifting left by 24 turns any nonzero
                // byte into a nonzero word, and a zero byte sends control to the false result at
                // the bottom.
                ctx.R0 <<= 24;
                uint recruitable = ctx.R0;
                uint recruitableZero = 0;
                uint recruitableDiff = recruitable - recruitableZero;
                ctx.N = (int)recruitableDiff < 0;
                ctx.Z = recruitableDiff == 0;
                ctx.C = recruitable >= recruitableZero;
                ctx.V = (int)((recruitable ^ recruitableZero) & (recruitable ^ recruitableDiff)) < 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                else {
                    Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    ctx.R14 = 0x806fd3e + 1;
                    // When this runs, R0 still holds the shifted nonzero result of the previous
                    // call; the registers it may change are reloaded right after.
                    sub_806F910(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806fd3e)) return;
                    Cycles += 1 + CPUTiming.ROMFetch(4,1,1,0,1);
                    // Sets up the search: R4 is the start offset, R3 = 6 - R5 its last allowed
                    // value, and R7 the table base. Example: size 2 tries offsets 0 to 4, each
                    // checking two bytes, so reads stay within offsets 0 to 5. A size above 6
                    // makes R3 negative, and the signed test ends the search at once.
                    ctx.R4 = 0;
                    ctx.R0 = 6;
                    ctx.R3 = ctx.R0 - ctx.R5;
                    ctx.R7 = 0x202ee70;
                    Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    goto L_06fba0_0e4;
L_06fba0_0e2:
                    Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                    // Back-edge of the offset loop: pending events are handled, then the next
                    // start offset is tried.
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R4 += 1;
L_06fba0_0e4:
                    Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    // Signed greater-than test (Z clear and N equal to V). Once R4 passes R3,
                    // every offset has failed and R6 stays -1.
                    uint slot = ctx.R4;
                    uint slotLimit = ctx.R3;
                    uint slotDiff = slot - slotLimit;
                    ctx.N = (int)slotDiff < 0;
                    ctx.Z = slotDiff == 0;
                    ctx.V = (int)((slot ^ slotLimit) & (slot ^ slotDiff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    else {
                        Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        // R2 counts consecutive zero bytes from R7+R4. If R5 is 0 the scan is
                        // skipped, and the equality check below accepts offset R4 at once.
                        ctx.R2 = 0;
                        uint scanCount = ctx.R2;
                        uint scanLength = ctx.R5;
                        uint scanDiff = scanCount - scanLength;
                        ctx.N = (int)scanDiff < 0;
                        ctx.V = (int)((scanCount ^ scanLength) & (scanCount ^ scanDiff)) < 0;
                        if (ctx.N == ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        }
                        else {
                            Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                            ctx.R1 = ctx.R4 + ctx.R7;
                            Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            goto L_06fa98_112;
L_06fa98_110:
                            Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            // Advances both the byte pointer and the count; when the count reaches
                            // R5, the loop leaves through the check at L_06fa98_114 with R2 equal
                            // to R5.
                            ctx.R1++;
                            ctx.R2++;
                            uint nextCount = ctx.R2;
                            uint nextLength = ctx.R5;
                            uint nextDiff = nextCount - nextLength;
                            ctx.N = (int)nextDiff < 0;
                            ctx.V = (int)((nextCount ^ nextLength) & (nextCount ^ nextDiff)) < 0;
                            if (ctx.N == ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                goto L_06fa98_114;
                            }
L_06fa98_112:
                            Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
                            // A zero byte continues the run; a nonzero byte falls out to the check
                            // below with R2 short of R5.
                            ctx.R0 = Read8(ctx.R1, 3505967352u);
                            uint scanByte = ctx.R0;
                            ctx.Z = scanByte == 0;
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                goto L_06fa98_110;
                            }
                        }
L_06fa98_114:
                        Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        // R2 equal to R5 means that R5 zero bytes start at R4, so R4 becomes the
                        // result in R6; otherwise the next offset is tried. Example with size 2
                        // and bytes 1,0,0: offset 0 stops at R2 = 0, offset 1 reaches R2 = 2, and
                        // R6 becomes 1.
                        uint scanRemainder = ctx.R2 - ctx.R5;
                        ctx.Z = scanRemainder == 0;
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            goto L_06fba0_0e2;
                        }
                        Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                        ctx.R6 = ctx.R4;
                    }
                    Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                    // Compares R6 against -1: if no zero run was found, control goes to the false
                    // result.
                    ctx.R0 = 1;
                    ctx.R0 = 0 - ctx.R0;
                    uint foundSlot = ctx.R6;
                    uint noSlot = ctx.R0;
                    uint foundDiff = foundSlot - noSlot;
                    ctx.Z = foundDiff == 0;
                    ctx.C = foundSlot >= noSlot;
                    ctx.V = (int)((foundSlot ^ noSlot) & (foundSlot ^ foundDiff)) < 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    else {
                        Cycles += 4 + CPUTiming.ROMFetch(6,2,2,2,2);
                        // R4 counts entries whose bit 0 is set. The first entry's byte is 36344
                        // past the pointer stored at 0x203b45c; if its bit 0 is clear, R4 stays 0
                        // and the loop is skipped.
                        ctx.R4 = 0;
                        ctx.R3 = 0x203b45c;
                        ctx.R0 = Word(ctx.R3, 411048064u);
                        ctx.R2 = 36344;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R1 = Read8(ctx.R0, 1074282504u);
                        ctx.R0 = 1;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint firstFlag = ctx.R0;
                        ctx.Z = firstFlag == 0;
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        }
                        else {
                            Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                            // Loop state: R6 is the address of the pointer, R5 the 36344 offset,
                            // R2 the entry offset in steps of 100, and R3 the bit-0 mask. Entries
                            // 1 to 3 are read 100, 200 and 300 bytes past the first.
                            ctx.R6 = ctx.R3;
                            ctx.R5 = ctx.R2;
                            ctx.R2 = 0;
                            ctx.R3 = 1;
                            while (true) {
                                Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
                                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                                // Both counters advance before the read, so a clear bit leaves R4
                                // equal to the number of entries that passed. When all four pass,
                                // R4 reaches 4 and the signed greater-than-3 test ends the loop.
                                ctx.R2 += 100;
                                ctx.R4 += 1;
                                uint memberIndex = ctx.R4;
                                uint memberLimit = 3;
                                uint memberDiff = memberIndex - memberLimit;
                                ctx.N = (int)memberDiff < 0;
                                ctx.Z = memberDiff == 0;
                                ctx.V = (int)((memberIndex ^ memberLimit) & (memberIndex ^ memberDiff)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    break;
                                }
                                Cycles += 2 + CPUTiming.ROMFetch(4,0,2,0,2);
                                // The base pointer is reloaded on each pass; the byte read is at
                                // that pointer + R2 + 36344.
                                ctx.R0 = Word(ctx.R6, 423631168u);
                                ctx.R0 = ctx.R2 + ctx.R0;
                                ctx.R0 = ctx.R0 + ctx.R5;
                                ctx.R1 = Read8(ctx.R0, 1074282504u);
                                ctx.R0 = ctx.R3;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                uint memberFlag = ctx.R0;
                                ctx.Z = memberFlag == 0;
                                if (ctx.Z) {
                                    break;
                                }
                                Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            }
                        }
                        // All four entries flagged (R4 == 4) gives the false result; any lower
                        // count goes on to the validity check.
                        Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        uint flagCount = ctx.R4;
                        uint flagLimit = 4;
                        uint flagDiff = flagCount - flagLimit;
                        ctx.Z = flagDiff == 0;
                        ctx.C = flagCount >= flagLimit;
                        ctx.V = (int)((flagCount ^ flagLimit) & (flagCount ^ flagDiff)) < 0;
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        }
                        else {
                            Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                            // R4 now walks indices 0 to 3 through an array of pointers with a
                            // four-byte stride, located 79228 past the pointer stored at
                            // 0x203b418.
                            ctx.R4 = 0;
                            Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            goto L_06fb58_22e;
L_06fb58_22c:
                            Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R4 += 1;
L_06fb58_22e:
                            Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                            uint entityIndex = ctx.R4;
                            uint entityLimit = 3;
                            uint entityDiff = entityIndex - entityLimit;
                            ctx.N = (int)entityDiff < 0;
                            ctx.Z = entityDiff == 0;
                            ctx.V = (int)((entityIndex ^ entityLimit) & (entityIndex ^ entityDiff)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            }
                            else {
                                Cycles += 4 + CPUTiming.ROMFetch(3,2,4,1,3);
                                ctx.R0 = 0x203b418;
                                ctx.R0 = Word(ctx.R0, 1241991687u);
                                ctx.R1 = ctx.R4 << 2;
                                ctx.R2 = 79228;
                                ctx.R0 = ctx.R0 + ctx.R2;
                                uint entityBase = ctx.R0;
                                uint entityOffset = ctx.R1;
                                // The add also sets N, Z, C and V the way a flag-setting add
                                // would; C is the unsigned carry, detected when the sum wraps
                                // below the base.
                                uint entityAddress = entityBase + entityOffset;
                                ctx.N = (int)entityAddress < 0;
                                ctx.Z = entityAddress == 0;
                                ctx.C = entityAddress < entityBase;
                                ctx.V = (int)((entityBase ^ entityAddress) & (entityOffset ^ entityAddress)) < 0;
                                ctx.R0 = entityAddress;
                                // Loads the pointer in that slot into R0 as EntityIsValid's
                                // argument.
                                ctx.R0 = Word(ctx.R0, 4186372486u);
                                Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                ctx.R14 = 0x806fdd4 + 1;
                                EntityIsValid(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806fdd4)) return;
                                Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                                // A nonzero low byte means valid and moves on to the next index;
                                // the first invalid slot stops the loop with R4 below 4.
                                ctx.R0 <<= 24;
                                uint entityValid = ctx.R0;
                                ctx.Z = entityValid == 0;
                                if (!ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                    goto L_06fb58_22c;
                                }
                            }
                            // R4 == 4 means every slot held a valid entity, which gives false; an
                            // earlier stop gives true. Example: slots 0 and 1 valid and slot 2
                            // invalid give R4 = 2 and R0 = 1.
                            Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                            uint validCount = ctx.R4;
                            uint validLimit = 4;
                            uint validDiff = validCount - validLimit;
                            ctx.Z = validDiff == 0;
                            ctx.C = validCount >= validLimit;
                            ctx.V = (int)((validCount ^ validLimit) & (validCount ^ validDiff)) < 0;
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            }
                            else {
                                Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                                uint resultTrue = 1;
                                ctx.N = (int)resultTrue < 0;
                                ctx.Z = resultTrue == 0;
                                ctx.R0 = resultTrue;
                                Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                                goto L_06fd0f_26f;
                            }
                        }
                    }
                }
                Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                // Shared false exit: every failed check reaches this point, which sets R0 = 0 and
                // updates N and Z as a move would.
                uint resultFalse = 0;
                ctx.N = (int)resultFalse < 0;
                ctx.Z = resultFalse == 0;
                ctx.R0 = resultFalse;
L_06fd0f_26f:
                Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
                // Restores R4-R7 from the four words saved on entry, then pops the R14 slot into
                // R1 as the return target, so R13 ends back at its entry value (0x10 + 0x4 =
                // 0x14).
                uint stackPointer = ctx.R13;
                ctx.R4 = Read32(stackPointer, 1191724808u);
                ctx.R5 = Read32(stackPointer + 0x4, 1191724808u);
                ctx.R6 = Read32(stackPointer + 0x8, 1191724808u);
                ctx.R7 = Read32(stackPointer + 0xc, 1191724808u);
                Cycles -= CPUTiming.SequentialSaving(stackPointer, 4);
                ctx.R13 += 0x10;
                uint returnSlot = ctx.R13;
                ctx.R1 = Read32(returnSlot, 3052451312u);
                ctx.R13 += 0x4;
                uint target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the saved return address simply ends the C# method; any other
                // target has to be dispatched.
                if ((target & ~1u) != returnAddress) {
                    // Unsigned range test: a masked target from 0x806fd1a to 0x806fdf3 throws
                    // JumpError naming this function. A target below 0x806fd1a wraps to a large
                    // difference and, like any other target outside the range, goes through
                    // IndirectJump.
                    if ((target & ~1u) - 0x806fd1au < 0xdau) {
                        throw Recomp.JumpError("CanEntityBeRecruited", 0x806fdf2, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
        }
    }
}
