/*
 * Emulated Thumb routines that work on a shared RecompContext register file and on emulated
 * memory, charging CPU cycles to Scheduler as they run. MapIdToFriendAreaId and
 * FriendAreaIdToMapId walk one table at 134967780 in opposite directions. Its entries are 4 bytes
 * each: a signed halfword map id at offset 0 and a friend area byte at offset 2, with a halfword
 * of -1 ending the table. sub_80026CC and ScriptUnlockFriendArea feed MapIdToFriendAreaId's result
 * into GetFriendAreaStatus or UnlockFriendArea. The script-variable methods move 1024 bytes
 * between a caller pointer and address 33557128 through MemoryCopy8, or forward an argument to
 * UpdateScriptVarWithImmediate. Arguments and results travel in R0–R3, R13 is the emulated stack
 * pointer, and each method returns through a saved return address, calling Recomp.IndirectJump
 * when that address differs from the caller's expected one.
 */
using System;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Looks up the sign-extended 16-bit map id in R0 and returns the matching entry's
            /// friend area byte in R0. It returns 0 when no entry matches or when the first entry
            /// is the terminator. Example: R0 = 0x0001FFFE keeps only 0xFFFE, which becomes -2 in
            /// R4, so only an entry whose halfword is 0xFFFE matches.
            /// </summary>
            public static void MapIdToFriendAreaId(RecompContext ctx) {
                    // __pcBase is the caller's return address without the Thumb bit. The exit
                    // compares the popped target with it to decide whether a plain C# return is
                    // enough.
                    var __pcBase = ctx.R14 & ~1u;
                    Scheduler.Cycles += 3 + ROMFetch(5, 2, 3, 1, 2);
                    // Pending scheduler events are serviced once the cycle count reaches the next
                    // event, before any emulated memory is touched.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    var __fa = (ctx.R13 - 12u)/*R13*/;
                    // Saves R4, R5 and the return address lowest address first. The exit reads R4
                    // and R5 back from R13 and R13+4, then pops the return address from what was
                    // R13+8.
                    Write32(__fa, ctx.R4); Write32(__fa + 4u, ctx.R5); Write32(__fa + 8u, ctx.R14);
                    // SequentialSaving's amount for the three consecutive words is taken back off
                    // the cycle count.
                    Scheduler.Cycles -= SequentialSaving(__fa, 3);
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 - 12u)); }
                    // Shifting left 16 and then arithmetically right 16 sign-extends the low
                    // halfword. The key is kept in R4 because R0 is reused for every table read.
                    ctx.R0 = ((ctx.R0 << 16))/*ShiftMath*/;
                    ctx.R4 = ((uint)(((int)ctx.R0 >> 16)))/*ShiftMath*/;
                    ctx.R1 = 134967780u/*R1*/;
                    // R2 gets the first entry's halfword zero-extended, for the key comparison
                    // inside the loop. R0 gets a signed copy for the terminator test.
                    ctx.R2 = (Loads.Halfword(ctx.R1, 1590189768u))/*R2*/;
                    ctx.R3 = 0u/*R3*/;
                    ctx.R0 = (Loads.SignedHalfword(((ctx.R1 + ctx.R3)), 1113277019u))/*R0*/;
                    ctx.R3 = 1u/*R3*/;
                    // 0 - 1 wraps to 0xFFFFFFFF, the sign-extended form of the halfword -1 that
                    // ends the table.
                    ctx.R3 = ((0u - ctx.R3))/*R3*/;
                    { var b = ctx.R0; var a = ctx.R3; var result = ((b-a))/*Cmp*/; ctx.Z = result == 0; ctx.C = b >= a; ctx.V = ((int)((b ^ a) & (b ^ result)) < 0); }
                    // When the table starts with the terminator, the loop is skipped and the
                    // not-found result of 0 follows.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                    // Each pass tests one entry. It leaves through goto L0 on a match or through
                    // break at the terminator, so the table must contain a terminator.
                    while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Events are also checked once per entry, so a long scan still lets scheduled
                    // events run.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = ((ctx.R2 << 16))/*ShiftMath*/;
                    // The unsigned halfword in R2 is sign-extended here so that it compares equal
                    // to the sign-extended key in R4.
                    ctx.R0 = ((uint)(((int)ctx.R0 >> 16)))/*ShiftMath*/;
                    { var b = ctx.R0; var a = ctx.R4; var result = ((b-a))/*Cmp*/; ctx.N = ((int)result < 0); ctx.Z = result == 0; ctx.C = b >= a; ctx.V = ((int)((b ^ a) & (b ^ result)) < 0); }
                    if (!ctx.Z) {
                    // No match: the untaken branch is charged and the code moves on to the next
                    // entry.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                    Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                    // On a match, the byte at offset 2 of the current entry is the result. Jumping
                    // to L0 skips the zeroing below. Example: an entry with bytes 05 00 0C and key
                    // 5 returns 12.
                    ctx.R0 = (Memory.Read8(ctx.R1 + (2u), 0u))/*R0*/;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                    }
                    Scheduler.Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                    // Steps one 4-byte entry forward. The new halfword is loaded unsigned into R2
                    // for the next key comparison and signed into R0 for the terminator test.
                    ctx.R1 = (ctx.R1 + (4u))/*R1*/;
                    ctx.R2 = (Loads.Halfword(ctx.R1, 1598578504u))/*R2*/;
                    ctx.R5 = 0u/*R5*/;
                    ctx.R0 = (Loads.SignedHalfword(((ctx.R1 + ctx.R5)), 3522220528u))/*R0*/;
                    { var b = ctx.R0; var a = ctx.R3; var result = ((b-a))/*Cmp*/; ctx.Z = result == 0; ctx.C = b >= a; ctx.V = ((int)((b ^ a) & (b ^ result)) < 0); }
                    // Reaching the -1 terminator without a match leads to the not-found path.
                    if (ctx.Z) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // The not-found result of 0 cannot be told apart from a matching entry whose
                    // friend area byte is 0.
                    ctx.R0 = 0u/*R0*/;
                    ctx.N = ((int)ctx.R0 < 0); ctx.Z = ctx.R0 == 0;
// Shared exit: restores R4 and R5 from the first two pushed words, then pops the saved return
// address into R1 so that R0 keeps the result.
L0:
                    Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                    var __off = (ctx.R13)/*R13*/;
                    ctx.R4 = ((Memory.Read32(__off, 1191724808u)))/*R4*/;
                    ctx.R5 = ((Memory.Read32(__off + 4u, 1191724808u)))/*R5*/;
                    Scheduler.Cycles -= SequentialSaving(__off, 2);
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 + (8u))); }
                    var __fa5 = (ctx.R13)/*R13*/;
                    ctx.R1 = ((Memory.Read32(__fa5, 3037771024u)))/*R1*/;
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 + (4u))); }
                    uint __target6 = ctx.R1;
                    // JumpCycles charges the return branch and is told whether the target has the
                    // Thumb bit set.
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target6, (__target6 & 1u) != 0);
                    // A target equal to the expected return needs nothing more. A target inside
                    // the 58 bytes starting at 134227546 raises JumpError. Any other target is
                    // handed to Recomp.IndirectJump.
                    if ((__target6 & ~1u) != __pcBase) {
                        if ((__target6&~1u) - 134227546u < 58u) { throw Recomp.JumpError("MapIdToFriendAreaId", 134227602u, __target6); }
                        Recomp.IndirectJump(ctx, __target6);
                    }
                    return;
            }
            /// <summary>
            /// Inverse lookup over the same table: matches the low byte of R0 against each entry's
            /// byte at offset 2 and returns that entry's signed halfword map id. It returns
            /// 0xFFFFFFFF (-1) on no match or an empty table. Example: an entry with bytes FE FF 07
            /// and R0 = 0x107 compares 7 with 7 and returns 0xFFFFFFFE (-2).
            /// </summary>
            public static void FriendAreaIdToMapId(RecompContext ctx) {
                    var __pcBase = ctx.R14 & ~1u;
                    Scheduler.Cycles += 2 + ROMFetch(5, 2, 3, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    var __fa7 = (ctx.R13 - 8u)/*R13*/;
                    // Saves R4 and the return address. The exit reads them back from R13 and
                    // R13+4.
                    Write32(__fa7, ctx.R4); Write32(__fa7 + 4u, ctx.R14);
                    Scheduler.Cycles -= SequentialSaving(__fa7, 2);
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 - 8u)); }
                    // Shifting left 24 and then logically right 24 zero-extends the low byte into
                    // R3, so bits above bit 7 of the argument are ignored.
                    ctx.R0 = ((ctx.R0 << 24))/*ShiftMath*/;
                    ctx.R3 = ((ctx.R0 >> 24))/*ShiftMath*/;
                    ctx.R1 = 134967780u/*R1*/;
                    ctx.R2 = 0u/*R2*/;
                    ctx.R0 = (Loads.SignedHalfword(((ctx.R1 + ctx.R2)), 1112687186u))/*R0*/;
                    ctx.R2 = 1u/*R2*/;
                    // R2 becomes 0xFFFFFFFF, the sign-extended terminator that each entry's signed
                    // halfword is compared against.
                    ctx.R2 = ((0u - ctx.R2))/*R2*/;
                    { var b = ctx.R0; var a = ctx.R2; var result = ((b-a))/*Cmp*/; ctx.Z = result == 0; }
                    // When the table starts with the terminator, the loop is skipped and -1 is
                    // returned.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                    while (true) {
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // Reads the current entry's friend area byte, zero-extended, for comparison
                    // with R3.
                    ctx.R0 = ((Memory.Read8(ctx.R1 + (2u), 3506753796u)))/*R0*/;
                    { var b = ctx.R0; var a = ctx.R3; var result = ((b-a))/*Cmp*/; ctx.Z = result == 0; ctx.C = b >= a; ctx.V = ((int)((b ^ a) & (b ^ result)) < 0); }
                    if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // On a match, R0 is zeroed and copied to R4 to act as the 0 offset. The
                    // entry's halfword at offset 0 is then loaded sign-extended as the result.
                    ctx.R0 = 0u/*R0*/;
                    ctx.N = ((int)ctx.R0 < 0); ctx.Z = ctx.R0 == 0;
                    ctx.R4 = ((ctx.R0))/*R4*/;
                    ctx.R0 = (Loads.SignedHalfword(((ctx.R1 + ctx.R4)), 1910796772u))/*R0*/;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                    }
                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    // Moves one 4-byte entry forward and loads its signed halfword to test for the
                    // terminator.
                    ctx.R1 = (ctx.R1 + (4u))/*R1*/;
                    ctx.R4 = 0u/*R4*/;
                    ctx.R0 = (Loads.SignedHalfword(((ctx.R1 + ctx.R4)), 3522351602u))/*R0*/;
                    { var b = ctx.R0; var a = ctx.R2; var result = ((b-a))/*Cmp*/; ctx.Z = result == 0; }
                    // The terminator was reached without a match, so the method falls through to
                    // the -1 result.
                    if (ctx.Z) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Not found: negating 1 gives 0xFFFFFFFF. N is set, and Z, C and V are clear.
                    ctx.R0 = 1u/*R0*/;
                    { var b = 0u; var a = ctx.R0; var result = ((b-a))/*Neg*/; ctx.N = ((int)result < 0); ctx.Z = result == 0; ctx.C = b >= a; ctx.V = ((int)((b ^ a) & (b ^ result)) < 0); ctx.R0 = result; }
// Shared exit: restores R4, then pops the return address into R1 so that R0 keeps the map id or
// -1.
L0:
                    Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                    var __off8 = (ctx.R13)/*R13*/;
                    ctx.R4 = ((Memory.Read32(__off8, 1191724808u)))/*R4*/;
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 + (4u))); }
                    var __fa9 = (ctx.R13)/*R13*/;
                    ctx.R1 = ((Memory.Read32(__fa9, 3036722432u)))/*R1*/;
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 + (4u))); }
                    uint __target10 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target10, (__target10 & 1u) != 0);
                    if ((__target10 & ~1u) != __pcBase) {
                        // A target inside the 54 bytes starting at 134227606 raises JumpError.
                        // Other mismatched targets go to Recomp.IndirectJump.
                        if ((__target10&~1u) - 134227606u < 54u) { throw Recomp.JumpError("FriendAreaIdToMapId", 134227658u, __target10); }
                        Recomp.IndirectJump(ctx, __target10);
                    }
                    return;
            }
            /// <summary>
            /// Maps the 16-bit map id in R0 to its friend area with MapIdToFriendAreaId and passes
            /// the low byte of that to GetFriendAreaStatus. GetFriendAreaStatus's result is
            /// returned truncated to a byte in R0. An unknown map id reaches GetFriendAreaStatus as
            /// friend area 0.
            /// </summary>
            public static void sub_80026CC(RecompContext ctx) {
                    var __pcBase = ctx.R14 & ~1u;
                    Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    var __fa11 = ((ctx.R13 - 4u))/*R13*/;
                    // Only the return address is saved. No callee-saved register is used here, and
                    // R0 alone carries values between the two calls.
                    Write32(__fa11, ctx.R14);
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 - 4u)); }
                    // Sign-extends the argument. C is set to bit 15 of the original value, the
                    // last bit that the arithmetic right shift moves out.
                    ctx.R0 = ((ctx.R0 << 16))/*ShiftMath*/;
                    uint __v12 = ((uint)(((int)ctx.R0 >> 16)))/*ShiftMath*/;
                    ctx.N = ((int)__v12 < 0); ctx.Z = __v12 == 0;
					ctx.C = (ctx.R0 & 0x8000u) != 0;
					ctx.R0 = ((__v12))/*R0*/;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to this method's emulated return point with the Thumb bit, so the
                    // callee's __pcBase equals the address it pops, and its return becomes a plain
                    // C# return.
                    ctx.R14 = ((134227671u/*.L080026DC+1*/))/*R14*/;
                    Funcs.MapIdToFriendAreaId(ctx);
                    // If the callee started an unwind and this method cannot resume at its return
                    // point, the rest of the method is skipped so the unwind can continue upward.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134227670u/*.L080026DC*/)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Truncates the friend area id to a byte before the second call. C always
                    // comes out clear, because the left shift leaves bit 23 zero.
                    ctx.R0 = ((ctx.R0 << 24))/*ShiftMath*/;
                    uint __v13 = ((ctx.R0 >> 24))/*ShiftMath*/;
                    ctx.N = ((int)__v13 < 0); ctx.Z = __v13 == 0;
					ctx.C = (ctx.R0 & 0x800000u) != 0;
					ctx.R0 = ((__v13))/*R0*/;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = ((134227679u/*.L080026DE+1*/))/*R14*/;
                    Funcs.GetFriendAreaStatus(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134227678u/*.L080026DE*/)) return;
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    // The status result is likewise cut to its low byte before returning.
                    ctx.R0 = ((ctx.R0 << 24))/*ShiftMath*/;
                    uint __v14 = ((ctx.R0 >> 24))/*ShiftMath*/;
                    ctx.N = ((int)__v14 < 0); ctx.Z = __v14 == 0;
					ctx.C = (ctx.R0 & 0x800000u) != 0;
					ctx.R0 = ((__v14))/*R0*/;
                    var __fa15 = (ctx.R13)/*R13*/;
                    // The saved return address is popped into R1 and used as the jump target,
                    // leaving R0 as the result.
                    ctx.R1 = ((Memory.Read32(__fa15, 0u)))/*R1*/;
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 + (4u))); }
                    uint __target16 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target16, (__target16 & 1u) != 0);
                    if ((__target16 & ~1u) != __pcBase) {
                        // A target inside the 24 bytes starting at 134227662 raises JumpError.
                        if ((__target16&~1u) - 134227662u < 24u) { throw Recomp.JumpError("sub_80026CC", 134227684u, __target16); }
                        Recomp.IndirectJump(ctx, __target16);
                    }
                    return;
            }
            /// <summary>
            /// Maps the 16-bit map id in R0 to its friend area and passes the low byte to
            /// UnlockFriendArea. An unknown map id passes 0. The return address is popped into R0,
            /// so after this method returns, R0 holds that address rather than anything
            /// UnlockFriendArea left there.
            /// </summary>
            public static void ScriptUnlockFriendArea(RecompContext ctx) {
                    var __pcBase = ctx.R14 & ~1u;
                    Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    var __fa17 = ((ctx.R13 - 4u))/*R13*/;
                    Write32(__fa17, ctx.R14);
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 - 4u)); }
                    // Sign-extends the argument exactly as sub_80026CC does before the lookup.
                    ctx.R0 = ((ctx.R0 << 16))/*ShiftMath*/;
                    uint __v18 = ((uint)(((int)ctx.R0 >> 16)))/*ShiftMath*/;
                    ctx.N = ((int)__v18 < 0); ctx.Z = __v18 == 0;
					ctx.C = (ctx.R0 & 0x8000u) != 0;
					ctx.R0 = ((__v18))/*R0*/;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The return point is passed with the Thumb bit set, matching the address that
                    // TryResumeAt checks below.
                    ctx.R14 = ((134227699u/*.L080038DE+1*/))/*R14*/;
                    Funcs.MapIdToFriendAreaId(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134227698u/*.L080038DE*/)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Zero-extends the friend area id to a byte for UnlockFriendArea.
                    ctx.R0 = ((ctx.R0 << 24))/*ShiftMath*/;
                    uint __v19 = ((ctx.R0 >> 24))/*ShiftMath*/;
                    ctx.N = ((int)__v19 < 0); ctx.Z = __v19 == 0;
					ctx.C = (ctx.R0 & 0x800000u) != 0;
					ctx.R0 = ((__v19))/*R0*/;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = ((134227707u/*.L080038E0+1*/))/*R14*/;
                    Funcs.UnlockFriendArea(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134227706u/*.L080038E0*/)) return;
                    Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                    var __fa20 = (ctx.R13)/*R13*/;
                    ctx.R0 = ((Memory.Read32(__fa20, 0u)))/*R0*/;
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 + (4u))); }
                    uint __target21 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target21, (__target21 & 1u) != 0);
                    if ((__target21 & ~1u) != __pcBase) {
                        // A target inside the 20 bytes starting at 134227690 raises JumpError.
                        if ((__target21&~1u) - 134227690u < 20u) { throw Recomp.JumpError("ScriptUnlockFriendArea", 134227708u, __target21); }
                        Recomp.IndirectJump(ctx, __target21);
                    }
                    return;
            }
            /// <summary>
            /// Calls MemoryCopy8 with R0 passed through unchanged from the caller, R1 = 33557128
            /// and R2 = 1024, and then returns 1 in R0. RestoreGlobalScriptVars makes the same call
            /// with the two pointer arguments swapped.
            /// </summary>
            public static void SaveGlobalScriptVars(RecompContext ctx) {
                    var __pcBase = ctx.R14 & ~1u;
                    Scheduler.Cycles += 1 + ROMFetch(4, 2, 1, 1, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    var __fa22 = ((ctx.R13 - 4u))/*R13*/;
                    Write32(__fa22, ctx.R14);
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 - 4u)); }
                    ctx.R1 = 33557128u/*R1*/;
                    ctx.R2 = 128u/*R2*/;
                    { var result = ((ctx.R2 << 3))/*ShiftMath*/; ctx.N = ((int)result < 0); ctx.Z = result == 0; ctx.C = (ctx.R2 & 0x20000000u) != 0; ctx.R2 = result; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = ((134227725u/*.L080276CC+1*/))/*R14*/;
                    Funcs.MemoryCopy8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134227724u/*.L080276CC*/)) return;
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // The result is the constant 1, whatever MemoryCopy8 left in R0.
                    ctx.R0 = 1u/*R0*/;
                    ctx.N = ((int)ctx.R0 < 0); ctx.Z = ctx.R0 == 0;
                    var __fa23 = (ctx.R13)/*R13*/;
                    // The return address is popped into R1 so that R0 keeps the 1.
                    ctx.R1 = ((Memory.Read32(__fa23, 0u)))/*R1*/;
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 + (4u))); }
                    uint __target24 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target24, (__target24 & 1u) != 0);
                    if ((__target24 & ~1u) != __pcBase) {
                        // A target inside the 22 bytes starting at 134227714 raises JumpError.
                        if ((__target24&~1u) - 134227714u < 22u) { throw Recomp.JumpError("SaveGlobalScriptVars", 134227728u, __target24); }
                        Recomp.IndirectJump(ctx, __target24);
                    }
                    return;
            }
            /// <summary>
            /// Keeps the caller's pointer from R0 in R4 and calls GetScriptVarRef with R0 pointing
            /// at an 8-byte stack area and R1 = R2 = 0. It then calls MemoryCopy8 with R0 =
            /// 33557128, R1 = the caller's pointer and R2 = 1024. The result is 1 when a halfword
            /// reached through the first stack word equals a word reached through the second stack
            /// word, and 0 otherwise.
            /// </summary>
            public static void RestoreGlobalScriptVars(RecompContext ctx) {
                    var __pcBase = ctx.R14 & ~1u;
                    Scheduler.Cycles += ROMFetch(6, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    var __fa25 = (ctx.R13 - 8u)/*R13*/;
                    // Saves R4 and the return address. A further 8 bytes are reserved below them
                    // as the local area read after the calls.
                    Write32(__fa25, ctx.R4); Write32(__fa25 + 4u, ctx.R14);
                    Scheduler.Cycles -= SequentialSaving(__fa25, 2);
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 - 8u)); }
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 - 8u)); }
                    { var b = ctx.R0; var a = 0u; ctx.V = ((int)((b ^ b + a) & (a ^ b + a)) < 0); ctx.C = ((b + a) < b); ctx.R4 = ((b + a))/*S.Add*/; }
                    // R4 now holds the caller's R0, copied by an add of 0 that also sets V and C.
                    // R0 points at the 8-byte local area at R13.
                    ctx.R0 = ((ctx.R13))/*R0*/;
                    ctx.R1 = 0u/*R1*/;
                    ctx.R2 = 0u/*R2*/;
                    ctx.N = ((int)ctx.R2 < 0); ctx.Z = ctx.R2 == 0;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = ((134227753u/*.L080276E2+1*/))/*R14*/;
                    // The two words at R13 and R13+4 are read after this call, so they must hold
                    // whatever GetScriptVarRef left there.
                    Funcs.GetScriptVarRef(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134227752u/*.L080276E2*/)) return;
                    Scheduler.Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                    ctx.R0 = 33557128u/*R0*/;
                    ctx.R2 = 128u/*R2*/;
                    ctx.R2 = ((ctx.R2 << 3))/*ShiftMath*/;
                    // R1 receives R4 twice, once by a plain copy and once by an add of 0 that also
                    // sets the flags. Both leave the caller's pointer in R1.
                    ctx.R1 = ((ctx.R4))/*R1*/;
                    { var b = ctx.R4; var a = 0u; ctx.V = ((int)((b ^ b + a) & (a ^ b + a)) < 0); ctx.C = ((b + a) < b); ctx.R1 = ((b + a))/*S.Add*/; ctx.N = ((int)ctx.R1 < 0); ctx.Z = ctx.R1 == 0; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = ((134227765u/*.L080276F6+1*/))/*R14*/;
                    Funcs.MemoryCopy8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134227764u/*.L080276F6*/)) return;
                    Scheduler.Cycles += 4 + ROMFetch(1, 0, 2, 2, 2);
                    // The first stack word serves as a base pointer, and its signed halfword at
                    // offset 10 goes to R1. The second stack word is dereferenced for a 32-bit
                    // word in R0. Example: a halfword of 0xFFFF makes R1 = 0xFFFFFFFF, which
                    // matches only a word of 0xFFFFFFFF.
                    ctx.R0 = ((Loads.Word(ctx.R13, 1585536641u)))/*R0*/;
                    ctx.R2 = 10u/*R2*/;
                    ctx.R1 = ((Loads.SignedHalfword(((ctx.R0 + ctx.R2)), 1744857088u)))/*R1*/;
                    ctx.R0 = ((Loads.Word(((ctx.R13 + 4u)), 1115767425u)))/*R0*/;
                    ctx.R0 = ((Loads.Word(ctx.R0, 3506753796u)))/*R0*/;
                    { var b = ctx.R1; var a = ctx.R0; var result = ((b-a))/*Cmp*/; ctx.Z = result == 0; ctx.C = b >= a; ctx.V = ((int)((b ^ a) & (b ^ result)) < 0); }
                    // Equal values return 1 and skip the zeroing below.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1u/*R0*/;
                        ctx.N = ((int)ctx.R0 < 0); ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Unequal values return 0.
                    ctx.R0 = 0u/*R0*/;
                    ctx.N = ((int)ctx.R0 < 0); ctx.Z = ctx.R0 == 0;
// Exit: discards the 8-byte local area, restores R4, then pops the return address into R1 so that
// R0 keeps the 0 or 1.
L0:
                    Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 + (8u))); }
                    var __fa26 = (ctx.R13)/*R13*/;
                    ctx.R4 = ((Memory.Read32(__fa26, 1191724808u)))/*R4*/;
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 + (4u))); }
                    var __fa27 = (ctx.R13)/*R13*/;
                    ctx.R1 = ((Memory.Read32(__fa27, 0u)))/*R1*/;
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 + (4u))); }
                    uint __target28 = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target28, (__target28 & 1u) != 0);
                    if ((__target28 & ~1u) != __pcBase) {
                        // A target inside the 60 bytes starting at 134227738 raises JumpError.
                        if ((__target28&~1u) - 134227738u < 60u) { throw Recomp.JumpError("RestoreGlobalScriptVars", 134227796u, __target28); }
                        Recomp.IndirectJump(ctx, __target28);
                    }
                    return;
            }
            /// <summary>
            /// Forwards the caller's R0 in R2 to UpdateScriptVarWithImmediate, with R0 = 0, R1 = 1
            /// and R3 = 9. Like ScriptUnlockFriendArea, it pops its return address into R0, so on
            /// return R0 holds that address.
            /// </summary>
            public static void SetConditionBit(RecompContext ctx) {
                    var __pcBase = ctx.R14 & ~1u;
                    Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    var __fa29 = ((ctx.R13 - 4u))/*R13*/;
                    Write32(__fa29, ctx.R14);
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 - 4u)); }
                    { var b = ctx.R0; var a = 0u; ctx.V = ((int)((b ^ b + a) & (a ^ b + a)) < 0); ctx.C = ((b + a) < b); ctx.R2 = ((b + a))/*S.Add*/; }
                    // R2 was given the caller's R0 by an add of 0 before R0 is overwritten with 0.
                    ctx.R0 = 0u/*R0*/;
                    ctx.R1 = 1u/*R1*/;
                    ctx.R3 = 9u/*R3*/;
                    ctx.N = ((int)ctx.R3 < 0); ctx.Z = ctx.R3 == 0;
					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = ((134227815u/*.L08027720+1*/))/*R14*/;
                    Funcs.UpdateScriptVarWithImmediate(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134227814u/*.L08027720*/)) return;
                    Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                    var __fa30 = (ctx.R13)/*R13*/;
                    ctx.R0 = ((Memory.Read32(__fa30, 0u)))/*R0*/;
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 + (4u))); }
                    uint __target31 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target31, (__target31 & 1u) != 0);
                    if ((__target31 & ~1u) != __pcBase) {
                        // A target inside the 16 bytes starting at 134227802 raises JumpError.
                        if ((__target31&~1u) - 134227802u < 16u) { throw Recomp.JumpError("SetConditionBit", 134227816u, __target31); }
                        Recomp.IndirectJump(ctx, __target31);
                    }
                    return;
            }
            /// <summary>
            /// Leaf routine that returns 0 in R0 with N clear and Z set. It uses no stack and
            /// returns straight through R14.
            /// </summary>
            public static void sub_800276C(RecompContext ctx) {
                    var __pcBase = ctx.R14 & ~1u;
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 0u/*R0*/;
                    ctx.N = ((int)ctx.R0 < 0); ctx.Z = ctx.R0 == 0;
                    uint __target32 = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target32, (__target32 & 1u) != 0);
                    if ((__target32 & ~1u) != __pcBase) {
                        // A target inside the 2 bytes at 134227822 raises JumpError.
                        if ((__target32&~1u) - 134227822u < 2u) { throw Recomp.JumpError("sub_800276C", 134227822u, __target32); }
                        Recomp.IndirectJump(ctx, __target32);
                    }
                    return;
            }
            /// <summary>
            /// Returns without changing any register or flag; only cycles are charged. It has no
            /// JumpError range check, so any mismatched return target goes straight to
            /// Recomp.IndirectJump.
            /// </summary>
            public static void nullsub_140(RecompContext ctx) {
                    var __pcBase = ctx.R14 & ~1u;
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    uint __target33 = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target33, (__target33 & 1u) != 0);
                    if ((__target33 & ~1u) != __pcBase) {
                        Recomp.IndirectJump(ctx, __target33);
                    }
                    return;
            }
            /// <summary>
            /// Packs the low three bytes of R0 into a 15-bit 5:5:5 value and ignores the top byte.
            /// The lowest byte's top five bits go to bits 0-4, the next byte's to bits 5-9 and the
            /// third byte's to bits 10-14. Example: R0 = 0x001080FF gives 31 | (16 &lt;&lt; 5) | (2
            /// &lt;&lt; 10) = 2591 (0x0A1F).
            /// </summary>
            public static void RGBToGbaColor(RecompContext ctx) {
                    var __pcBase = ctx.R14 & ~1u;
                    Scheduler.Cycles += 3 + ROMFetch(13, 1, 4, 0, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // R0 is spilled to a 4-byte stack slot so its bytes can be read one at a time.
                    // Offset 0 is the least significant byte, since memory is little-endian.
                    ctx.R13 = ((ctx.R13 - 4u));
                    Write32(ctx.R13, ctx.R0);
                    ctx.R0 = ((ctx.R13))/*R0*/;
                    ctx.R1 = ((Memory.Read8(ctx.R0 + (2u), 469900290u)))/*R1*/;
                    // The mask 248 (0xF8) keeps the top five bits of each component. R0 holds the
                    // mask until it is finally applied to the lowest byte.
                    ctx.R0 = 248u/*R0*/;
                    ctx.R2 = ((ctx.R0))/*R2*/;
                    ctx.R2 = ((ctx.R2 & ctx.R1))/*R2*/;
                    // The third byte's masked bits move from bits 3-7 to bits 10-14.
                    ctx.R2 = ((ctx.R2 << 7))/*ShiftMath*/;
                    ctx.R1 = ((ctx.R13))/*R1*/;
                    ctx.R3 = ((Memory.Read8(ctx.R1 + (1u), 1075396633u)))/*R3*/;
                    { var b = ctx.R0; var a = 0u; ctx.V = ((int)((b ^ b + a) & (a ^ b + a)) < 0); ctx.R1 = ((b + a))/*S.Add*/; }
                    ctx.R1 = ((ctx.R1 & ctx.R3))/*R1*/;
                    // The second byte's masked bits move from bits 3-7 to bits 5-9.
                    ctx.R1 = ((ctx.R1 << 2))/*ShiftMath*/;
                    ctx.R2 = ((ctx.R2 | ctx.R1))/*R2*/;
                    ctx.R1 = ((ctx.R13))/*R1*/;
                    ctx.R1 = ((Memory.Read8(ctx.R1, 146802880u)))/*R1*/;
                    // Masks the lowest byte. The right shift by 3 below puts it in bits 0-4, and C
                    // takes bit 2, which the mask has already cleared.
                    ctx.R0 = ((ctx.R0 & ctx.R1))/*R0*/;
                    { var result = ((ctx.R0 >> 3))/*ShiftMath*/; ctx.C = (ctx.R0 & 0x4u) != 0; ctx.R0 = result; }
                    ctx.R0 = ((ctx.R0 | ctx.R2))/*R0*/;
                    // The packed value never exceeds 0x7FFF, so N ends clear. Z is set only when
                    // all three masked components are zero.
                    ctx.N = ((int)ctx.R0 < 0); ctx.Z = ctx.R0 == 0;
                    { var __sp = ctx.R13; ctx.R13 = ((ctx.R13 + (4u))); }
                    // The stack slot is released and the method returns via R14; no return address
                    // was pushed.
                    uint __target34 = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target34, (__target34 & 1u) != 0);
                    if ((__target34 & ~1u) != __pcBase) {
                        // A target inside the 40 bytes starting at 134227830 raises JumpError.
                        if ((__target34&~1u) - 134227830u < 40u) { throw Recomp.JumpError("RGBToGbaColor", 134227868u, __target34); }
                        Recomp.IndirectJump(ctx, __target34);
                    }
                    return;
            }
        }
    }
}
