/*
 * Emulated routines that read and update a menu record whose address arrives in R0, taking
 * arguments and returning results through RecompContext registers while charging cycles to
 * Scheduler. CreateMenuOnWindow and CreateMenuOnWindowTwoLinesEntry fill the record's fields, then
 * call ResetTouchScreenMenuInput on the block at offset 40, MenuUpdatePagesData and
 * SetEntryHeight, differing only in the height they pass (12 or 24). sub_8013780 and
 * MoveMenuToEntryId clamp a requested index into a bound held in the record before writing the
 * halfword at offset 24, which GetCurrMenuIndex reads back. SetEntryHeight and sub_80137B0 store a
 * value scaled by 256 in the word at offset 16, and GetMenuEntryYCoord multiplies that word by an
 * entry number and scales it back down. Every method ends by comparing its return target with the
 * R14 it was entered with, returning normally to the C# caller when they match.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_8013780(RecompContext ctx) {
                // Return address with bit 0 cleared; the popped target is compared with it at the
                // end to choose between a plain C# return and an indirect jump.
                var lr = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
                // Pending scheduler events run once the cycle counter reaches NextEvent, before
                // the body executes.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                // R14 is pushed so the return target is read back from memory at the end.
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp -= 4;
                // R2 keeps the record address because R0 is reused for loaded values.
                ctx.R2 = ctx.R0;
                var tmp = ctx.R1;
                // Comparison of R1 with 0: C is always true for an unsigned compare with zero, so
                // only N and V steer the branch, and N == V means R1 is non-negative as a signed
                // value.
                ctx.C = tmp >= 0;
                ctx.R1 = tmp - 0;
                ctx.N = (int)(ctx.R1) < 0;
                ctx.V = (int)((tmp ^ 0) & (tmp ^ ctx.R1)) < 0;

                // A negative R1 stores 0 at offset 24, so R1 = -2 gives 0; a non-negative one goes
                // on to the upper-bound check.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 0;
                    Write16(ctx.R2 + 24, (ushort)ctx.R0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_080137A0;
                }

                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R3 = 0x1A;
                // The upper bound is the signed halfword at offset 26 (0x1A).
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0xDB03DB03u);
                tmp = ctx.R1;
                ctx.C = tmp >= ctx.R0;
                var tmp2 = tmp - ctx.R0;
                ctx.N = (int)(tmp2) < 0;
                ctx.V = (int)((tmp ^ ctx.R0) & (tmp ^ tmp2)) < 0;

                // R1 below the bound (signed compare) is stored unchanged; otherwise the bound
                // minus one is stored. With a bound of 5, R1 = 7 stores 4 and R1 = 3 stores 3.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + ROMFetch(0, 1, 2, 0, 1);
                    // The bound is reloaded zero-extended here, so a bound of 0 yields 0xFFFFFFFF,
                    // stored as 0xFFFF after truncation to 16 bits.
                    ctx.R0 = Loads.Halfword(ctx.R2 + 26, 0x83108310u);
                    tmp = ctx.R0;
                    ctx.C = tmp >= 1;
                    ctx.R0 = tmp - 1;
                    ctx.V = (int)((tmp ^ 1) & (tmp ^ ctx.R0)) < 0;
                    Write16(ctx.R2 + 24, (ushort)ctx.R0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_080137A0;
                }

                Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
                Write16(ctx.R2 + 24, (ushort)ctx.R1);

// All three paths meet here, so offset 36 is cleared on every call.
L_080137A0:
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 1, 0);
                ctx.R0 = 0;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Write16(ctx.R2 + 36, (ushort)ctx.R0);
                sp = ctx.R13;
                var popAddress = sp;
                // The saved R14 is popped into R0, so R0 holds the return target, not a result,
                // when this method returns.
                ctx.R0 = Read32(popAddress, 0x21182118u);
                ctx.R13 = sp += 4;
                tmp = ctx.R0;
                Scheduler.Cycles += JumpCycles(tmp, (tmp & 1) != 0);
                // On a mismatch with the entry lr, a target inside the 38 bytes from 0x8013782
                // throws JumpError; any other target goes through IndirectJump.
                if ((tmp & ~1u) != lr) {
                    if ((tmp & ~1u) - 0x8013782u < 38u) {
                        throw Recomp.JumpError("sub_8013780", 0x80137A6u, tmp);
                    }
                    Recomp.IndirectJump(ctx, tmp);
                }
            }
            public static void GetCurrMenuIndex(RecompContext ctx) {
                var lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = 0x18;
                ctx.N = (int)(ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0;
                // Returns the signed halfword at offset 24 (0x18) in R0, so a stored 0xFFFF reads
                // as -1. No stack frame is built; the return target is R14 itself.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0u);
                var tmp = ctx.R14;
                Scheduler.Cycles += JumpCycles(tmp, (tmp & 1) != 0);
                if ((tmp & ~1u) != lr) {
                    if ((tmp & ~1u) - 0x80137AAu < 4u) {
                        throw Recomp.JumpError("GetCurrMenuIndex", 0x80137ACu, tmp);
                    }
                    Recomp.IndirectJump(ctx, tmp);
                }
            }
            /// <summary>
            /// Stores a scaled value as a word at offset 16 of the record in R0: a positive R1 is
            /// used directly, otherwise a value comes from a 72-byte entry in the table at
            /// 0x2027370; either result times 256 is divided by the signed halfword at offset 28.
            /// </summary>
            public static void sub_80137B0(RecompContext ctx) {
                var lr = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                // R4 is saved because it carries the record address across the __divsi3 call.
                Write32(sp - 8, ctx.R4);
                Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(sp - 8, 2);
                ctx.R13 = sp -= 8;
                ctx.R4 = ctx.R0;
                var tmp = ctx.R1;
                ctx.R1 = tmp - 0;
                ctx.N = (int)(ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.V = (int)((tmp ^ 0) & (tmp ^ ctx.R1)) < 0;

                // R1 > 0 takes the direct path; zero or negative R1 falls through to the table
                // lookup. Example: R1 = 16 with offset 28 holding 2 gives (16 << 8) / 2 = 2048
                // stored.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // C receives bit 24 of R1, the last bit moved out by the 8-bit left shift.
                    ctx.C = (ctx.R1 & 0x1000000u) != 0;
                    ctx.R0 = ctx.R1 << 8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_080137E2;
                }

                Scheduler.Cycles += 3 + ROMFetch(8, 1, 2, 1, 2);
                ctx.R3 = 0x2027370u;
                // The word at offset 0 of the menu record indexes the table; the shifts and add
                // that follow form index * 72 as ((x << 3) + x) << 3, so index 2 selects byte
                // offset 144.
                ctx.R1 = Loads.Word(ctx.R4, 0x18401840u);
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = ctx.R0 << 3;
                ctx.R0 = ctx.R3;
                ctx.R0 = ctx.R0 + 12u;
                ctx.R0 = ctx.R1 + ctx.R0;
                // Word 12 of the selected table entry; when it equals 6, R2 becomes 16 and is
                // subtracted below, otherwise R2 stays 0.
                ctx.R0 = Loads.Word(ctx.R0, 0x28062806u);
                ctx.R2 = 0;
                ctx.Z = ctx.R0 - 6 == 0;

                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = 0x10;
                } else {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R1 + ctx.R3;
                ctx.R1 = 0x6;
                // Signed halfword at byte 6 of the table entry, times 8, minus R2, then times 256.
                // Example: 10 with word 12 equal to 6 gives (80 - 16) << 8 = 16384.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1A801A80u);
                ctx.R0 = ctx.R0 << 3;
                tmp = ctx.R0;
                var tmp2 = tmp - ctx.R2;
                ctx.V = (int)((tmp ^ ctx.R2) & (tmp ^ tmp2)) < 0;
                ctx.R0 = tmp2;
                ctx.C = (ctx.R0 & 0x1000000u) != 0;
                ctx.R0 = ctx.R0 << 8;

L_080137E2:
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
                ctx.R2 = 0x1c;
                ctx.N = (int)(ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                // The divisor is the signed halfword at offset 28 (0x1C); __divsi3 takes the
                // dividend in R0 and the divisor in R1 and returns the quotient in R0.
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xFA6BFA6Bu);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the address after the call with bit 0 set; on return, an active
                // unwind continues here only if TryResumeAt accepts that address, and otherwise
                // this method returns at once.
                ctx.R14 = 0x80137EB;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80137EAu)) return;
                Scheduler.Cycles += 2 + ROMFetch(0, 1, 1, 2, 0);
                // The quotient is the only result: the word at offset 16.
                Write32(ctx.R4 + 16, ctx.R0);
                sp = ctx.R13;
                var popAddress = sp;
                ctx.R4 = Read32(popAddress, 0x47004700u);
                ctx.R13 = sp += 4;
                popAddress = sp;
                // Popping the return target into R0 overwrites the quotient, so callers get
                // nothing back in R0.
                ctx.R0 = Read32(popAddress, 0u);
                ctx.R13 = sp += 4;
                tmp = ctx.R0;
                Scheduler.Cycles += JumpCycles(tmp, (tmp & 1) != 0);
                if ((tmp & ~1u) != lr) {
                    // Targets inside the 70 bytes from 0x80137B2 throw JumpError; others go
                    // through IndirectJump.
                    if ((tmp & ~1u) - 0x80137B2u < 70u) {
                        throw Recomp.JumpError("sub_80137B0", 0x80137F0u, tmp);
                    }
                    Recomp.IndirectJump(ctx, tmp);
                }
            }
            public static void SetEntryHeight(RecompContext ctx) {
                var lr = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(1, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Stores R1 * 256 as the word at offset 16, so 12 becomes 0xC00 (3072); bits
                // shifted past bit 31 are lost. C receives bit 24 of R1, the last bit shifted out.
                var tmp = ctx.R1 << 8;
                ctx.N = (int)(tmp) < 0;
                ctx.Z = tmp == 0;
                ctx.C = (ctx.R1 & 0x1000000u) != 0;
                ctx.R1 = tmp;
                Write32(ctx.R0 + 16, ctx.R1);
                tmp = ctx.R14;
                Scheduler.Cycles += JumpCycles(tmp, (tmp & 1) != 0);
                if ((tmp & ~1u) != lr) {
                    if ((tmp & ~1u) - 0x80137FAu < 4u) {
                        throw Recomp.JumpError("SetEntryHeight", 0x80137FCu, tmp);
                    }
                    Recomp.IndirectJump(ctx, tmp);
                }
            }
            public static void GetMenuEntryYCoord(RecompContext ctx) {
                var lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + ROMFetch(1, 1, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                // R14 is pushed even though no call follows; it is popped into R1 at the end so R0
                // can carry the result.
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp -= 4;
                ctx.R3 = 0x6;
                // The base added to the result is the signed halfword at offset 6.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x43484348u);
                ctx.R0 = Loads.Word(ctx.R0 + 16, 0x28002800u);
                // The multiply charges cycles based on the R0 operand, the height word.
                Scheduler.Cycles += Multiply(ctx.R0);
                var tmp = ctx.R1 * ctx.R0;
                ctx.R0 = tmp;
                tmp = ctx.R0;
                ctx.R0 = tmp - 0;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.V = (int)((tmp ^ 0) & (tmp ^ ctx.R0)) < 0;

                // A negative product gets 255 added before the arithmetic shift by 8, so the
                // division by 256 truncates toward zero: -384 becomes -129 >> 8 = -1, where a
                // plain shift would give -2.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 255;
                }

                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = (uint)((int)(ctx.R0) >> ((int)8 & 0x1f));
                tmp = ctx.R2;
                // Result = halfword at offset 6 + (height word * R1) / 256. Example: height 0xC00
                // from SetEntryHeight(12), R1 = 3 and offset 6 holding 8 gives 0x2400 >> 8 = 36,
                // so R0 = 44.
                var tmp2 = tmp + ctx.R0;
                ctx.V = (int)((tmp ^ tmp2) & (ctx.R0 ^ tmp2)) < 0;
                ctx.C = tmp2 < tmp;
                ctx.N = (int)(tmp2) < 0;
                ctx.Z = tmp2 == 0;
                ctx.R0 = tmp2;
                sp = ctx.R13;
                var popAddress = sp;
                ctx.R1 = Read32(popAddress, 0xB510B510u);
                ctx.R13 = sp += 4;
                tmp = ctx.R1;
                Scheduler.Cycles += JumpCycles(tmp, (tmp & 1) != 0);
                if ((tmp & ~1u) != lr) {
                    // Targets inside the 22 bytes from 0x8013802 throw JumpError; others go
                    // through IndirectJump.
                    if ((tmp & ~1u) - 0x8013802u < 22u) {
                        throw Recomp.JumpError("GetMenuEntryYCoord", 0x8013816u, tmp);
                    }
                    Recomp.IndirectJump(ctx, tmp);
                }
            }
            public static void CreateMenuOnWindow(RecompContext ctx) {
                var lr = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(3, 3, 3, 5, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                Write32(sp - 8, ctx.R4);
                Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(sp - 8, 2);
                ctx.R13 = sp -= 8;
                // R4 keeps the record address across the three calls, and R0 is reloaded from it
                // before each one.
                ctx.R4 = ctx.R0;
                // Arguments are stored as given: R3 as the word at offset 0, R1 at offset 34 and
                // R2 at offset 28 as halfwords truncated to 16 bits; offsets 20, 36, 24 and 30 are
                // then zeroed.
                Write32(ctx.R4, ctx.R3);
                ctx.R0 = 0;
                Write16(ctx.R4 + 34, (ushort)ctx.R1);
                Write16(ctx.R4 + 28, (ushort)ctx.R2);
                Write16(ctx.R4 + 20, (ushort)ctx.R0);
                Write16(ctx.R4 + 36, (ushort)ctx.R0);
                Write16(ctx.R4 + 24, (ushort)ctx.R0);
                Write16(ctx.R4 + 30, (ushort)ctx.R0);
                ctx.R0 = ctx.R4;
                // ResetTouchScreenMenuInput receives the address 40 bytes into the record.
                ctx.R0 = ctx.R0 + 40u;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ ctx.R0) & (40u ^ ctx.R0)) < 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8013835;
                Funcs.ResetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8013834u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 0u;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801383B;
                // MenuUpdatePagesData runs after every field above is written, with the record
                // address in R0.
                Funcs.MenuUpdatePagesData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801383Au)) return;
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 0u;
                ctx.C = ctx.R0 < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                // Entry height 12 is passed to SetEntryHeight, leaving 0xC00 in the word at offset
                // 16.
                ctx.R1 = 0xc;
                ctx.N = (int)(ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8013843;
                Funcs.SetEntryHeight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8013842u)) return;
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                sp = ctx.R13;
                var popAddress = sp;
                ctx.R4 = Read32(popAddress, 0x47004700u);
                ctx.R13 = sp += 4;
                popAddress = sp;
                // R4 is restored first, then the return target is popped into R0.
                ctx.R0 = Read32(popAddress, 0xB510B510u);
                ctx.R13 = sp += 4;
                var tmp = ctx.R0;
                Scheduler.Cycles += JumpCycles(tmp, (tmp & 1) != 0);
                if ((tmp & ~1u) != lr) {
                    // Targets inside the 46 bytes from 0x801381A throw JumpError; others go
                    // through IndirectJump.
                    if ((tmp & ~1u) - 0x801381Au < 46u) {
                        throw Recomp.JumpError("CreateMenuOnWindow", 0x8013846u, tmp);
                    }
                    Recomp.IndirectJump(ctx, tmp);
                }
            }
            /// <summary>
            /// Same sequence as CreateMenuOnWindow, except SetEntryHeight receives 24, leaving
            /// 0x1800 in the word at offset 16.
            /// </summary>
            public static void CreateMenuOnWindowTwoLinesEntry(RecompContext ctx) {
                var lr = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(3, 3, 3, 5, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                Write32(sp - 8, ctx.R4);
                Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(sp - 8, 2);
                ctx.R13 = sp -= 8;
                ctx.R4 = ctx.R0;
                Write32(ctx.R4, ctx.R3);
                ctx.R0 = 0;
                Write16(ctx.R4 + 34, (ushort)ctx.R1);
                Write16(ctx.R4 + 28, (ushort)ctx.R2);
                Write16(ctx.R4 + 20, (ushort)ctx.R0);
                Write16(ctx.R4 + 36, (ushort)ctx.R0);
                Write16(ctx.R4 + 24, (ushort)ctx.R0);
                Write16(ctx.R4 + 30, (ushort)ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 40u;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ ctx.R0) & (40u ^ ctx.R0)) < 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8013865;
                Funcs.ResetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8013864u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 0u;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801386B;
                Funcs.MenuUpdatePagesData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801386Au)) return;
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 0u;
                ctx.C = ctx.R0 < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                // Height 24 (0x18) here is the only difference from CreateMenuOnWindow.
                ctx.R1 = 0x18;
                ctx.N = (int)(ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8013873;
                Funcs.SetEntryHeight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8013872u)) return;
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                sp = ctx.R13;
                var popAddress = sp;
                ctx.R4 = Read32(popAddress, 0x47004700u);
                ctx.R13 = sp += 4;
                popAddress = sp;
                ctx.R0 = Read32(popAddress, 0xB570B570u);
                ctx.R13 = sp += 4;
                var tmp = ctx.R0;
                Scheduler.Cycles += JumpCycles(tmp, (tmp & 1) != 0);
                if ((tmp & ~1u) != lr) {
                    // Targets inside the 46 bytes from 0x801384A throw JumpError; others go
                    // through IndirectJump.
                    if ((tmp & ~1u) - 0x801384Au < 46u) {
                        throw Recomp.JumpError("CreateMenuOnWindowTwoLinesEntry", 0x8013876u, tmp);
                    }
                    Recomp.IndirectJump(ctx, tmp);
                }
            }
            public static void MoveMenuToEntryId(RecompContext ctx) {
                var lr = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var sp = ctx.R13;
                // R4 to R6 are saved because R5 holds the record, R6 the clamped entry id and R4 a
                // zero across the helper calls.
                Write32(sp - 16, ctx.R4);
                Write32(sp - 12, ctx.R5);
                Write32(sp - 8, ctx.R6);
                Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(sp - 16, 4);
                ctx.R13 = sp -= 16;
                ctx.R5 = ctx.R0;
                ctx.R6 = ctx.R1;
                var tmp = ctx.R6;
                var tmp2 = tmp - 0;
                ctx.N = (int)(tmp2) < 0;
                ctx.V = (int)((tmp ^ 0) & (tmp ^ tmp2)) < 0;

                // A negative entry id is replaced by 0; a non-negative one goes on to the
                // upper-bound check.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.R6 = 0;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_08013890;
                }

                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 0x22;
                // The upper bound is the signed halfword at offset 34 (0x22), the value
                // CreateMenuOnWindow stores from R1.
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0xDB00DB00u);
                tmp = ctx.R6;
                tmp2 = tmp - ctx.R0;
                ctx.N = (int)(tmp2) < 0;
                ctx.V = (int)((tmp ^ ctx.R0) & (tmp ^ tmp2)) < 0;

                // An id at or above the bound becomes the bound minus one, taken from the
                // sign-extended value; a bound of 20 turns 25 into 19.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = ctx.R0 - 1;
                }

L_08013890:
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = 0x1c;
                // The divisor is the signed halfword at offset 28, stored from R2 at creation;
                // __divsi3 returns id / divisor in R0.
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 0xF09DF09Du);
                tmp = ctx.R6;
                ctx.R0 = tmp + 0u;
                ctx.C = ctx.R0 < tmp;
                ctx.V = (int)((tmp ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801389B;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801389Au)) return;
                Scheduler.Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
                // R4 = 0 is set now because R4 survives the __modsi3 call and is later written to
                // offset 36.
                ctx.R4 = 0;
                Write16(ctx.R5 + 30, (ushort)ctx.R0);
                ctx.R0 = 0x1c;
                // The divisor is reloaded because the calling convention lets __divsi3 change R0
                // to R3.
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 0xF09DF09Du);
                tmp = ctx.R6;
                ctx.R0 = tmp + 0u;
                ctx.C = ctx.R0 < tmp;
                ctx.V = (int)((tmp ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80138A9;
                Funcs.__modsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80138A8u)) return;
                Scheduler.Cycles += ROMFetch(2, 1, 1, 1, 0);
                // The remainder goes to offset 24, which GetCurrMenuIndex reads. Example: id 13
                // with divisor 5 stores 2 at offset 30 and 3 at offset 24; id 25 with bound 20
                // clamps to 19, giving 3 and 4.
                Write16(ctx.R5 + 24, (ushort)ctx.R0);
                Write16(ctx.R5 + 36, (ushort)ctx.R4);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 0u;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80138B3;
                // MenuUpdatePagesData runs only after offsets 30, 24 and 36 are updated.
                Funcs.MenuUpdatePagesData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80138B2u)) return;
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                sp = ctx.R13;
                var popAddress = sp;
                ctx.R4 = Read32(popAddress, 0x47004700u);
                // R4 to R6 are restored from consecutive stack words before the return target is
                // popped into R0.
                ctx.R5 = Read32(popAddress + 4, 0x47004700u);
                ctx.R6 = Read32(popAddress + 8, 0x47004700u);
                Scheduler.Cycles -= SequentialSaving(popAddress, 3);
                ctx.R13 = sp += 12;
                popAddress = sp;
                ctx.R0 = Read32(popAddress, 0xB5F0B5F0u);
                ctx.R13 = sp += 4;
                tmp = ctx.R0;
                Scheduler.Cycles += JumpCycles(tmp, (tmp & 1) != 0);
                if ((tmp & ~1u) != lr) {
                    // Targets inside the 62 bytes from 0x801387A throw JumpError; others go
                    // through IndirectJump.
                    if ((tmp & ~1u) - 0x801387Au < 62u) {
                        throw Recomp.JumpError("MoveMenuToEntryId", 0x80138B6u, tmp);
                    }
                    Recomp.IndirectJump(ctx, tmp);
                }
            }
        }
    }
}
