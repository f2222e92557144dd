/*
 * Three routines that act on a guest CPU register context. Each one saves R14 on the emulated
 * stack, charges cycles to the scheduler and works on R0–R5 and the N/Z/C/V flags. At the end it
 * pops a return address into R1 and either returns to the C# caller or hands off through
 * Recomp.IndirectJump. GroundMapNotifyAll passes a sign-extended 16-bit R0 and a word loaded from
 * a fixed address to GroundScriptNotify, and keeps only the low byte of the result. sub_80A4D48
 * turns a 16-bit id into 0 or 1 using a table with 12-byte entries, and GetAdjustedGroundMap
 * remaps certain ids using two script variables or a quest check.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes a 16-bit value in R0 and returns in R0 the low byte of GroundScriptNotify's
            /// result; both arguments to that call are prepared here.
            /// </summary>
            public static void GroundMapNotifyAll(RecompContext ctx) {
                // Bit 0 only marks Thumb state, so it is cleared before comparing with the popped
                // address at the end; a match means a plain return to the C# caller.
                var returnAddress = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 3, 1, 1);
                // Pending scheduler events are serviced before the body runs, once the entry
                // cycles reach NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Push R14 one word below the stack pointer; the epilogue reads it back from this
                // slot, so R13 must be balanced again by then.
                uint sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                uint value = ctx.R0;
                uint result = value + 0;
                ctx.V = (int)((value ^ result) & (0 ^ result)) < 0;
                ctx.R1 = result;
                // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword, so
                // R0 = 0x0001FFFF gives R1 = 0xFFFFFFFF (-1).
                ctx.R1 = ctx.R1 << 16;
                value = ctx.R1;
                ctx.R1 = (uint)((int)ctx.R1 >> 16);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = (value & 0x8000) > 0;
                // R0 receives the word stored at a fixed address, and together with R1 it forms
                // GroundScriptNotify's arguments.
                ctx.R0 = 50338668 /*0x3001B6C*/;
                ctx.R0 = Loads.Word(ctx.R0, 0xFE16FE16);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the resume address with bit 0 set. If the callee starts unwinding,
                // execution continues here only if TryResumeAt accepts that address with bit 0
                // cleared; otherwise this method returns at once.
                ctx.R14 = 134892861 /*0x80A4D3D*/;
                Funcs.GroundScriptNotify(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892860 /*0x80A4D3C*/)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Left 24 and then logical right 24 keeps only the low byte, zero-extended, so
                // 0x1234 becomes 0x34.
                ctx.R0 <<= 24;
                value = ctx.R0;
                ctx.R0 >>= 24;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = (value & 0x800000) > 0;
                // Pop the saved return address into R1, which restores R13 to its value on entry.
                uint temp_PC = ctx.R13;
                ctx.R1 = Memory.Read32(temp_PC + 0, 0x1B6C1B6C);
                ctx.R13 = temp_PC + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // A popped address that differs from the caller's means control must continue
                // elsewhere: targets inside the fixed range raise JumpError, and all others go
                // through IndirectJump.
                if ((ctx.R1 & ~(uint)1) != returnAddress) {
                    if ((ctx.R1 & ~(uint)1) >= 134892846 && (ctx.R1 & ~(uint)1) <= 134892871) {
                        throw Recomp.JumpError("GroundMapNotifyAll", 134892866, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
            /// <summary>
            /// Returns R0 = 1 or 0 for the sign-extended low halfword of R0. An id of -1 gives 1;
            /// for any other id, a field in the table entry decides.
            /// </summary>
            public static void sub_80A4D48(RecompContext ctx) {
                var returnAddress = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                // The input is reduced to a signed 16-bit id in R2, which is both the -1 test
                // value and the table index.
                ctx.R0 <<= 16;
                ctx.R2 = (uint)((int)ctx.R0 >> 16);
                ctx.R0 = 1;
                // R0 = 0 - 1 = 0xFFFFFFFF, so the compare tests R2 against -1. Input 0xFFFF
                // matches and skips the table lookup, ending with R0 = 1.
                ctx.R0 = 0 - ctx.R0;
                uint left = ctx.R2;
                uint right = ctx.R0;
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000) != 0;
                bool returnsZero = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                    ctx.R1 = 135379700 /*0x811BAF4*/;
                    // The entry address is base + R2*12, built as ((R2<<1)+R2)<<2; for R2 = 3 that
                    // is 0x811BAF4 + 36 = 0x811BB18.
                    ctx.R0 = ctx.R2 << 1;
                    ctx.R0 += ctx.R2;
                    ctx.R0 <<= 2;
                    ctx.R0 += ctx.R1;
                    ctx.R1 = 0;
                    // The entry's first field is read as a signed halfword; a value of 5 or 8
                    // yields 0, and any other value yields 1.
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xD001D001);
                    left = ctx.R0;
                    right = 5;
                    result = left - right;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000) != 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        returnsZero = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        left = ctx.R0;
                        right = 8;
                        result = left - right;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000) != 0;
                        if (ctx.Z) {
                            returnsZero = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // returnsZero is set only when that table field equals 5 or 8, and the -1 path
                // never sets it.
                if (returnsZero) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pop the return address into R1 and restore R13 before the return check.
                uint temp_PC = ctx.R13;
                ctx.R1 = Memory.Read32(temp_PC + 0, 0);
                ctx.R13 = temp_PC + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // Same return check as GroundMapNotifyAll, with this method's own address range
                // for JumpError.
                if ((ctx.R1 & ~(uint)1) != returnAddress) {
                    if ((ctx.R1 & ~(uint)1) >= 134892874 && (ctx.R1 & ~(uint)1) <= 134892921) {
                        throw Recomp.JumpError("sub_80A4D48", 134892920, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
            /// <summary>
            /// Maps a 16-bit id in R0 to an id returned in R0. Ids 9 and 12 are offset using script
            /// variables 39 and 40, and id 2 becomes 3 when CheckQuest(6) returns a nonzero low
            /// byte. Every other id comes back unchanged apart from sign extension.
            /// </summary>
            public static void GetAdjustedGroundMap(RecompContext ctx) {
                var returnAddress = ctx.R14 & ~(uint)1;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // R4, R5 and R14 are saved as a block of three words, and SequentialSaving reduces
                // the charge for the consecutive stores. R4 and R5 are restored before returning,
                // so the caller keeps their values.
                Memory.Write32(sp - 12, ctx.R4);
                Memory.Write32(sp - 8, ctx.R5);
                Memory.Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 12, 3);
                ctx.R13 = sp - 12;
                ctx.R0 <<= 16;
                // R5 carries the sign-extended id through the whole method and becomes the result.
                ctx.R5 = (uint)((int)ctx.R0 >> 16);
                uint left = ctx.R5;
                uint right = 9;
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000) != 0;
                bool readScriptVars = false;
                bool checkQuest = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    readScriptVars = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    left = ctx.R5;
                    right = 9;
                    result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000) != 0;
                    // Signed greater-than test (Z clear and N equal to V): ids above 9 are only
                    // checked against 12, and ids below 9 only against 2.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        left = ctx.R5;
                        right = 12;
                        result = left - right;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000) != 0;
                        if (ctx.Z) {
                            readScriptVars = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        left = ctx.R5;
                        right = 2;
                        result = left - right;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000) != 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            checkQuest = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                if (readScriptVars) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    // The first GetScriptVarValue call gets R0 = 0 and R1 = 39. Its result is
                    // moved to R4 because the second call overwrites R0.
                    ctx.R1 = 39;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134892957 /*0x80A4D9D*/;
                    Funcs.GetScriptVarValue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892956 /*0x80A4D9C*/)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    uint value = ctx.R0;
                    uint sum = value + 0;
                    ctx.C = sum < value;
                    ctx.V = (int)((value ^ sum) & (0 ^ sum)) < 0;
                    ctx.R4 = sum;
                    ctx.R0 = 0;
                    ctx.R1 = 40;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134892967 /*0x80A4DA7*/;
                    Funcs.GetScriptVarValue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892966 /*0x80A4DA6*/)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                    // R5 = sign-extend16(R4*6 + R0 + R5). With R4 = 1, a second result of 2 and id
                    // 9, this gives 6 + 2 + 9 = 17; sums above 0x7FFF wrap to negative.
                    ctx.R1 = ctx.R4 << 1;
                    ctx.R1 += ctx.R4;
                    ctx.R1 <<= 1;
                    ctx.R1 += ctx.R0;
                    ctx.R1 += ctx.R5;
                    ctx.R1 <<= 16;
                    ctx.R5 = (uint)((int)ctx.R1 >> 16);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (checkQuest) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 6;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134892989 /*0x80A4DBD*/;
                    // CheckQuest is called with R0 = 6, and R5 still holds 2 across the call.
                    Funcs.CheckQuest(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134892988 /*0x80A4DBC*/)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of CheckQuest's result is tested; a zero byte leaves R5 at
                    // 2.
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 3;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // The final id is moved from R5 to R0, which is where callers read the result.
                uint source = ctx.R5;
                uint copy = source + 0;
                ctx.N = (int)copy < 0;
                ctx.Z = copy == 0;
                ctx.C = copy < source;
                ctx.V = (int)((source ^ copy) & (0 ^ copy)) < 0;
                ctx.R0 = copy;
                uint temp_PC = ctx.R13;
                // R4 and R5 are reloaded from the stack as a pair, and SequentialSaving again
                // reduces the charge, before the return address is popped.
                ctx.R4 = Memory.Read32(temp_PC + 0, 0x47084708);
                ctx.R5 = Memory.Read32(temp_PC + 4, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_PC + 0, 2);
                ctx.R13 = temp_PC + 8;
                temp_PC = ctx.R13;
                ctx.R1 = Memory.Read32(temp_PC + 0, 0xB570B570);
                ctx.R13 = temp_PC + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // Same return check as the other two methods, with this method's own address range
                // for JumpError.
                if ((ctx.R1 & ~(uint)1) != returnAddress) {
                    if ((ctx.R1 & ~(uint)1) >= 134892926 && (ctx.R1 & ~(uint)1) <= 134893003) {
                        throw Recomp.JumpError("GetAdjustedGroundMap", 134893002, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
    }
}
