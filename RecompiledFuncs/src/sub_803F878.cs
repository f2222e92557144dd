/*
 * Stores a new position from two signed coordinates with 8 fractional bits, and reads it back,
 * through a record at a fixed base pointer plus 98792 that all three routines use. sub_803F878
 * takes the coordinates in R0 and R1. It first moves the previous values to backup slots. It then
 * stores scaled X/Y halfwords and their quotients by 6144, and clears several flag bytes.
 * Comparing the old and new halfwords, it either calls UpdateTrapsVisibility for a jump of more
 * than 7, or makes per-direction calls to sub_804A1F0 and sub_804A49C. Unless an unwind stops it
 * early, it ends by calling sub_803F7BC. GetCameraXPos and GetCameraYPos undo the offset and shift
 * on the stored X or Y and return the result in R0.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.RecompContext;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// On entry R0 and R1 hold the new X and Y. R4–R7, LR and R8 are saved on the emulated
            /// stack and restored at the end, so those registers come back to the caller unchanged.
            /// </summary>
            public static void sub_803F878(RecompContext ctx) {
                // The return address is kept with the Thumb bit cleared. At exit the popped
                // address is compared with it to choose between a plain return and an indirect
                // jump.
                uint returnTarget = ctx.R14 & ~1u;
                // Charges the cycles for the entry block. When the total reaches NextEvent,
                // pending scheduler events are handled before any state is touched.
                Cycles += 5 + ROMFetch(5, 4, 4, 5, 2);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // Pushes R4–R7 and LR as one five-word block with R4 at the lowest address. This
                // matches the later four-word pop followed by a separate pop of LR.
                uint oldR13 = ctx.R13;
                uint newR13 = oldR13 - 20u;
                Write32(newR13, ctx.R4);
                Write32(newR13 + 4u, ctx.R5);
                Write32(newR13 + 8u, ctx.R6);
                Write32(newR13 + 12u, ctx.R7);
                Write32(newR13 + 16u, ctx.R14);
                // The five stores run back to back, so the discount SequentialSaving computes for
                // sequential access is taken off the cycle count.
                Cycles -= SequentialSaving(newR13, 5);
                ctx.R13 = oldR13 - 20u;
                // Thumb PUSH only accepts R0–R7 and LR, so R8 is copied through R7 and pushed on
                // its own. The epilogue pops it back through R3.
                ctx.R7 = ctx.R8;
                uint oldR13_0 = ctx.R13;
                Write32(oldR13_0 - 4u, ctx.R7);
                ctx.R13 = oldR13_0 - 4u;
                // The arguments move to R2 and R6 because R0 and R1 are reused as scratch below.
                ctx.R2 = ctx.R0;
                ctx.R6 = ctx.R1;
                // R7 becomes the base pointer read from a fixed word, and R5 = R7 + 98792 becomes
                // the record address.
                ctx.R0 = 33797144u;
                ctx.R7 = Word(ctx.R0, 406657085u);
                ctx.R0 = 98792u;
                ctx.R5 = ctx.R7 + ctx.R0;
                // Before anything is overwritten, the X/Y pair at offsets 8 and 10 (read as one
                // word) is copied to offsets 12 and 14. The pair at 0/2 is copied to 4/6. This
                // keeps the old values for the movement checks further down.
                ctx.R0 = Word(ctx.R5 + 8u, 1747478568u);
                Write32(ctx.R5 + 12u, ctx.R0);
                ctx.R0 = Word(ctx.R5, 470817808u);
                Write32(ctx.R5 + 4u, ctx.R0);
                // Signed rounding toward zero for the divide by 256: a negative input gets 255
                // added before the arithmetic shift. Example: -300 becomes -45, which shifts to
                // -1; without the bias the shift would give -2.
                ctx.R0 = ctx.R2;
                uint sign_1 = ctx.R0;
                uint sign_2 = sign_1 - 0u;
                ctx.N = (int)sign_2 < 0;
                ctx.V = (int)(((sign_1 ^ 0u) & (sign_1 ^ sign_2)) & 0x8000_0000U) != 0;
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 += 255u;
                }
                Cycles += ROMFetch(6, 1, 1, 0, 0);
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                // Stored X = trunc(arg0 / 256) - 120, written as a halfword at offset 8. Example:
                // 30720 gives 120 - 120 = 0, which GetCameraXPos turns back into 30720.
                ctx.R0 -= 120u;
                // R8 is set to zero here. It serves as the zero byte written to four flag bytes
                // after the divisions.
                ctx.R1 = 0u;
                ctx.R8 = ctx.R1;
                Write16(ctx.R5 + 8u, (ushort)ctx.R0);
                // Y gets the same rounding, with 96 subtracted, and the halfword is stored at
                // offset 10.
                ctx.R0 = ctx.R6;
                uint sign_3 = ctx.R0;
                uint sign_4 = sign_3 - 0u;
                ctx.N = (int)sign_4 < 0;
                ctx.V = (int)(((sign_3 ^ 0u) & (sign_3 ^ sign_4)) & 0x8000_0000U) != 0;
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 += 255u;
                }
                Cycles += ROMFetch(7, 1, 1, 0, 0);
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                ctx.R0 -= 96u;
                Write16(ctx.R5 + 10u, (ushort)ctx.R0);
                // R4 = 192 << 5 = 6144. It is the divisor for both __divsi3 calls and stays in R4
                // because that register keeps its value across the calls.
                ctx.R4 = 192u;
                ctx.R4 <<= 5;
                ctx.R0 = ctx.R2;
                ctx.R1 = ctx.R4 + 0u;
                // These flag writes model the flag-setting move. Nothing reads them before they
                // change again.
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = ctx.R1 < ctx.R4;
                ctx.V = (int)(((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) & 0x8000_0000U) != 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the odd (Thumb) resume address, so the callee's return check sees its
                // expected target. After the call, if an unwind is in progress and execution
                // cannot resume here, the routine exits at once.
                ctx.R14 = 134478015u;
                // __divsi3 returns the signed quotient of R0 by R1 in R0. Here arg0 / 6144 is
                // stored at offset 0; for example, 12288 gives 2.
                Funcs.__divsi3(ctx);
                if (IsUnwinding && !TryResumeAt(134478014u)) {
                    return;
                }
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                Write16(ctx.R5, (ushort)ctx.R0);
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R4 + 0u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = ctx.R1 < ctx.R4;
                ctx.V = (int)(((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) & 0x8000_0000U) != 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134478025u;
                // The quotient arg1 / 6144 is stored at offset 2 by the halfword write that
                // follows.
                Funcs.__divsi3(ctx);
                if (IsUnwinding && !TryResumeAt(134478024u)) {
                    return;
                }
                Cycles += 4 + ROMFetch(8, 8, 5, 4, 0);
                Write16(ctx.R5 + 2u, (ushort)ctx.R0);
                // Clears single bytes at R7 + 98829, 98830, 98833 and 98838 using the zero in R8.
                // These addresses are built from R7, not from the record pointer in R5.
                ctx.R2 = 98829u;
                ctx.R0 = ctx.R7 + ctx.R2;
                ctx.R1 = ctx.R8;
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R2 += 1u;
                ctx.R0 = ctx.R7 + ctx.R2;
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R1 = 98833u;
                ctx.R0 = ctx.R7 + ctx.R1;
                ctx.R2 = ctx.R8;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R1 += 5u;
                ctx.R0 = ctx.R7 + ctx.R1;
                Write8(ctx.R0, (byte)ctx.R2);
                // If the word at address 33746428 is nonzero, it is cleared and
                // SetBGOBJEnableFlags is called with R0 = 0. A zero word skips both steps.
                ctx.R1 = 33746428u;
                ctx.R0 = Word(ctx.R1, 3489910787u);
                uint ctx_1 = ctx.R0;
                uint ctx_2 = 0u;
                uint ctx_3 = ctx_1 - ctx_2;
                ctx.Z = ctx_3 == 0u;
                ctx.C = ctx_1 >= ctx_2;
                ctx.V = (int)(((ctx_1 ^ ctx_2) & (ctx_1 ^ ctx_3)) & 0x8000_0000U) != 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 1, 2, 0, 0);
                    uint toWrite_4 = 0u;
                    ctx.N = (int)toWrite_4 < 0;
                    ctx.Z = toWrite_4 == 0u;
                    ctx.R0 = toWrite_4;
                    Write32(ctx.R1, ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134478071u;
                    Funcs.SetBGOBJEnableFlags(ctx);
                    if (IsUnwinding && !TryResumeAt(134478070u)) {
                        return;
                    }
                }
                // Measures the X movement: old X (offset 12) minus new X (offset 8), both
                // sign-extended, then made absolute.
                Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                ctx.R2 = 12u;
                ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 1588092584u);
                ctx.R2 = 8u;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 687876352u);
                ctx.R1 -= ctx.R0;
                uint ctx_5 = ctx.R1;
                uint ctx_6 = 0u;
                uint ctx_7 = ctx_5 - ctx_6;
                ctx.N = (int)ctx_7 < 0;
                ctx.V = (int)(((ctx_5 ^ ctx_6) & (ctx_5 ^ ctx_7)) & 0x8000_0000U) != 0;
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0u - ctx.R1;
                }
                // Movement larger than 7 on X goes straight to the UpdateTrapsVisibility path.
                // Otherwise Y is checked the same way, and only when both deltas are at most 7
                // does control go to L_0804AA42. Example: old X 10 and new X 2 give 8, which takes
                // the UpdateTrapsVisibility path.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint ctx_8 = ctx.R1;
                uint ctx_9 = 7u;
                uint ctx_10 = ctx_8 - ctx_9;
                ctx.N = (int)ctx_10 < 0;
                ctx.Z = ctx_10 == 0u;
                ctx.C = ctx_8 >= ctx_9;
                ctx.V = (int)(((ctx_8 ^ ctx_9) & (ctx_8 ^ ctx_10)) & 0x8000_0000U) != 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                    ctx.R0 = 14u;
                    ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 1588092584u);
                    ctx.R2 = 10u;
                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 687876352u);
                    ctx.R1 -= ctx.R0;
                    uint ctx_11 = ctx.R1;
                    uint ctx_12 = 0u;
                    uint ctx_13 = ctx_11 - ctx_12;
                    ctx.N = (int)ctx_13 < 0;
                    ctx.V = (int)(((ctx_11 ^ ctx_12) & (ctx_11 ^ ctx_13)) & 0x8000_0000U) != 0;
                    if (ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 0u - ctx.R1;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint ctx_14 = ctx.R1;
                    uint ctx_15 = 7u;
                    uint ctx_16 = ctx_14 - ctx_15;
                    ctx.N = (int)ctx_16 < 0;
                    ctx.Z = ctx_16 == 0u;
                    ctx.C = ctx_14 >= ctx_15;
                    ctx.V = (int)(((ctx_14 ^ ctx_15) & (ctx_14 ^ ctx_16)) & 0x8000_0000U) != 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_0804AA42;
                    }
                }
                // Large-jump path: UpdateTrapsVisibility runs, then byte 1 is written at record
                // offset 43. The per-direction calls below are skipped.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134478115u;
                Funcs.UpdateTrapsVisibility(ctx);
                if (IsUnwinding && !TryResumeAt(134478114u)) {
                    return;
                }
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                ctx.R1 = ctx.R5;
                uint ctx_17 = ctx.R1;
                uint ctx_18 = 43u;
                uint ctx_19 = ctx_17 + ctx_18;
                ctx.C = ctx_19 < ctx_17;
                ctx.V = (int)(((ctx_17 ^ ctx_19) & (ctx_18 ^ ctx_19)) & 0x8000_0000U) != 0;
                ctx.R1 = ctx_19;
                uint toWrite_20 = 1u;
                ctx.N = (int)toWrite_20 < 0;
                ctx.Z = toWrite_20 == 0u;
                ctx.R0 = toWrite_20;
                Write8(ctx.R1, (byte)ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0804AA7A;
            // Small-move path, comparing old X with new X as signed halfwords. If old < new,
            // sub_804A1F0 is called with R0 = 240 and R1 = 0. If old > new, it is called with R0 =
            // 0 and R1 = 0. If they are equal, nothing is called.
            L_0804AA42:
                Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                ctx.R0 = 12u;
                ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 1588092584u);
                ctx.R2 = 8u;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 3657751044u);
                uint ctx_21 = ctx.R1;
                uint ctx_22 = ctx.R0;
                uint ctx_23 = ctx_21 - ctx_22;
                ctx.N = (int)ctx_23 < 0;
                ctx.C = ctx_21 >= ctx_22;
                ctx.V = (int)(((ctx_21 ^ ctx_22) & (ctx_21 ^ ctx_23)) & 0x8000_0000U) != 0;
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 240u;
                    uint ctx_24 = 0u;
                    ctx.N = (int)ctx_24 < 0;
                    ctx.Z = ctx_24 == 0u;
                    ctx.R1 = ctx_24;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134478165u;
                    Funcs.sub_804A1F0(ctx);
                    if (IsUnwinding && !TryResumeAt(134478164u)) {
                        return;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804AA6A;
                }
                // Reached only when old X >= new X, so the greater-than test below separates a
                // decrease from no change.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint ctx_25 = ctx.R1;
                uint ctx_26 = ctx.R0;
                uint ctx_27 = ctx_25 - ctx_26;
                ctx.N = (int)ctx_27 < 0;
                ctx.Z = ctx_27 == 0u;
                ctx.C = ctx_25 >= ctx_26;
                ctx.V = (int)(((ctx_25 ^ ctx_26) & (ctx_25 ^ ctx_27)) & 0x8000_0000U) != 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    uint ctx_28 = 0u;
                    ctx.N = (int)ctx_28 < 0;
                    ctx.Z = ctx_28 == 0u;
                    ctx.R1 = ctx_28;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134478179u;
                    Funcs.sub_804A1F0(ctx);
                    if (IsUnwinding && !TryResumeAt(134478178u)) {
                        return;
                    }
                }
            // Y is handled the same way through sub_804A49C. If old < new it passes R0 = 0 and R1
            // = 160; if old > new it passes 0 and 0; if they are equal the call is skipped.
            L_0804AA6A:
                Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                ctx.R0 = 14u;
                ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 1588092584u);
                ctx.R2 = 10u;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 3657751044u);
                uint ctx_29 = ctx.R1;
                uint ctx_30 = ctx.R0;
                uint ctx_31 = ctx_29 - ctx_30;
                ctx.N = (int)ctx_31 < 0;
                ctx.C = ctx_29 >= ctx_30;
                ctx.V = (int)(((ctx_29 ^ ctx_30) & (ctx_29 ^ ctx_31)) & 0x8000_0000U) != 0;
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    uint ctx_32 = 160u;
                    ctx.N = (int)ctx_32 < 0;
                    ctx.Z = ctx_32 == 0u;
                    ctx.R1 = ctx_32;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134478199u;
                    Funcs.sub_804A49C(ctx);
                    if (IsUnwinding && !TryResumeAt(134478198u)) {
                        return;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804AA7A;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint ctx_33 = ctx.R1;
                uint ctx_34 = ctx.R0;
                uint ctx_35 = ctx_33 - ctx_34;
                ctx.N = (int)ctx_35 < 0;
                ctx.Z = ctx_35 == 0u;
                ctx.C = ctx_33 >= ctx_34;
                ctx.V = (int)(((ctx_33 ^ ctx_34) & (ctx_33 ^ ctx_35)) & 0x8000_0000U) != 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    uint ctx_36 = 0u;
                    ctx.N = (int)ctx_36 < 0;
                    ctx.Z = ctx_36 == 0u;
                    ctx.R1 = ctx_36;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134478213u;
                    Funcs.sub_804A49C(ctx);
                    if (IsUnwinding && !TryResumeAt(134478212u)) {
                        return;
                    }
                }
            // All paths meet here, and sub_803F7BC runs last before the epilogue.
            L_0804AA7A:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134478217u;
                Funcs.sub_803F7BC(ctx);
                if (IsUnwinding && !TryResumeAt(134478216u)) {
                    return;
                }
                // The epilogue pops in reverse push order: the saved R8 through R3, then R4–R7,
                // then the saved LR into R0.
                Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
                uint oldR13_1 = ctx.R13;
                uint addr_4 = oldR13_1;
                ctx.R3 = Read32(addr_4, 3169893616u);
                ctx.R13 = oldR13_1 + 4u;
                ctx.R8 = ctx.R3;
                uint oldR13_2 = ctx.R13;
                uint addr_5 = oldR13_2;
                ctx.R4 = Read32(addr_5, 1191200512u);
                ctx.R5 = Read32(addr_5 + 4u, 1191200512u);
                ctx.R6 = Read32(addr_5 + 8u, 1191200512u);
                ctx.R7 = Read32(addr_5 + 12u, 1191200512u);
                Cycles -= SequentialSaving(addr_5, 4);
                ctx.R13 = oldR13_2 + 16u;
                uint oldR13_3 = ctx.R13;
                uint addr_6 = oldR13_3;
                ctx.R0 = Read32(addr_6, 0u);
                ctx.R13 = oldR13_3 + 4u;
                // A popped target equal to the entry return address is a plain return. Any other
                // target inside the 280-byte window starting at 134477946 raises JumpError; a
                // target anywhere else is dispatched through IndirectJump.
                uint jumpTarget = ctx.R0;
                Cycles += JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                if (((jumpTarget & ~1u)) != returnTarget) {
                    if ((jumpTarget & ~1u) - 134477946u < 280u) {
                        throw JumpError("sub_803F878", 134478224u, jumpTarget);
                    }
                    IndirectJump(ctx, jumpTarget);
                }
            }
            /// <summary>
            /// Returns in R0 the X position rebuilt as (stored X + 120) &lt;&lt; 8. This inverts
            /// the store in sub_803F878 except for the dropped low 8 bits. Example: a stored 0
            /// gives 30720, and an argument of 30900 also stores 0, so it too reads back as 30720.
            /// </summary>
            public static void GetCameraXPos(RecompContext ctx) {
                uint returnTarget = ctx.R14 & ~1u;
                Cycles += 4 + ROMFetch(5, 2, 2, 2, 2);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // Rebuilds the record address from the same base pointer and 98792 offset instead
                // of relying on any register left by sub_803F878.
                ctx.R0 = 33797144u;
                ctx.R0 = Word(ctx.R0, 406853696u);
                ctx.R1 = 98792u;
                ctx.R0 += ctx.R1;
                ctx.R1 = 8u;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 33554944u);
                uint ctx_37 = ctx.R0;
                uint ctx_38 = 120u;
                uint ctx_39 = ctx_37 + ctx_38;
                ctx.V = (int)(((ctx_37 ^ ctx_39) & (ctx_38 ^ ctx_39)) & 0x8000_0000U) != 0;
                ctx.R0 = ctx_39;
                uint shifted = ctx.R0 << 8;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0u;
                // C takes bit 24 of the sum, the last bit shifted out, just as an ARM logical
                // shift left by 8 would set it.
                ctx.C = (ctx.R0 & (1u << (32 - 8))) != 0;
                ctx.R0 = shifted;
                // A leaf routine: it returns straight through R14 without touching the stack. It
                // uses the same target check as sub_803F878, with its own address window.
                uint jumpTarget = ctx.R14;
                Cycles += JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                if (((jumpTarget & ~1u)) != returnTarget) {
                    if ((jumpTarget & ~1u) - 134478230u < 26u) {
                        throw JumpError("GetCameraXPos", 134478244u, jumpTarget);
                    }
                    IndirectJump(ctx, jumpTarget);
                }
            }
            /// <summary>
            /// Y counterpart of GetCameraXPos: it reads offset 10, adds 96 and shifts left by 8, so
            /// a stored 0 gives 24576.
            /// </summary>
            public static void GetCameraYPos(RecompContext ctx) {
                uint returnTarget = ctx.R14 & ~1u;
                Cycles += 4 + ROMFetch(5, 2, 2, 2, 2);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R0 = 33797144u;
                ctx.R0 = Word(ctx.R0, 406853696u);
                ctx.R1 = 98792u;
                ctx.R0 += ctx.R1;
                ctx.R1 = 10u;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 33554944u);
                uint ctx_40 = ctx.R0;
                uint ctx_41 = 96u;
                uint ctx_42 = ctx_40 + ctx_41;
                ctx.V = (int)(((ctx_40 ^ ctx_42) & (ctx_41 ^ ctx_42)) & 0x8000_0000U) != 0;
                ctx.R0 = ctx_42;
                uint shifted = ctx.R0 << 8;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0u;
                ctx.C = (ctx.R0 & (1u << (32 - 8))) != 0;
                ctx.R0 = shifted;
                uint jumpTarget = ctx.R14;
                Cycles += JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                if (((jumpTarget & ~1u)) != returnTarget) {
                    if ((jumpTarget & ~1u) - 134478258u < 26u) {
                        throw JumpError("GetCameraYPos", 134478272u, jumpTarget);
                    }
                    IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
