/*
 * Four routines that work on one data block whose address is kept in the word at 0x0202CCE0. They
 * run on the register and flag model in RecompContext and charge every step to Scheduler.Cycles.
 * sub_802C28C builds the job menu: it shows windows, stores a slot count, updates pages, draws,
 * and can add a cursor sprite. sub_802C1E4 handles input each time it runs and returns a code from
 * 0 to 4. sub_802C26C reads one byte at a computed offset, and sub_802C2D4 tears everything down:
 * it saves a value, copies a 24-byte record, frees the block and clears the pointer. sub_802C1E4,
 * sub_802C26C and sub_802C28C read the pointer without testing it for zero, so they depend on it
 * being set before they run.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
namespace RecompiledFuncs
{
    public static unsafe partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>Recompiled from 0802C1E4</summary>
            public static void sub_802C1E4(RecompContext ctx)
            {
                // The caller's R14 with bit 0 cleared. At exit it is compared with the address
                // being jumped to: a match is an ordinary return to the caller, and anything else
                // takes the checked indirect-jump path.
                uint return_stub_address = ctx.R14 & ~1U;
                Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
                // Pending scheduler events are serviced once, on entry, before any register or
                // memory is changed; the other three methods do the same.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes LR by lowering SP by 4 before the store. It is popped at L_0802C266 into
                // R1, not R0, so the result code in R0 survives the return.
                uint SP = (uint)(ctx.R13 - 0x4);
                Write32(SP, (uint)ctx.R14);
                ctx.R13 = SP;
                // Shifting left by 24 keeps only the argument's low byte, now in the top byte, so
                // Z is set only when that byte is zero. For example, 0x100 becomes 0 and takes the
                // zero path, while 0x101 takes the branch.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = (uint)ctx.R0 == 0U;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802C200;
                }
                // Zero-argument path: loads the block pointer, adds 8, passes it to sub_8013660,
                // and then returns 0 without reading input.
                Scheduler.Cycles += 0x2 + ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 0x0202CCE0U;
                ctx.R0 = Word(ctx.R0, 0xF7E7F7E7);
                uint _0802C200_temp_0 = (uint)ctx.R0;
                uint _0802C200_temp_1 = (uint)8U;
                uint _0802C200_temp_2 = (uint)(_0802C200_temp_0 + _0802C200_temp_1);
                ctx.N = ((int)_0802C200_temp_2) < 0;
                ctx.Z = _0802C200_temp_2 == 0U;
                ctx.C = _0802C200_temp_2 < _0802C200_temp_0;
                ctx.V = (((int)((_0802C200_temp_0 ^ _0802C200_temp_2) & (_0802C200_temp_1 ^ _0802C200_temp_2))) < 0);
                ctx.R0 = _0802C200_temp_2;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Calling: 0x08013660
                ctx.R14 = 0x0802C1F7U;
                sub_8013660(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C1F6)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // MOV-style result: R0 = 0 with N and Z updated; this path always returns 0.
                uint _0802C20C_temp_3 = (uint)0U;
                ctx.N = ((int)_0802C20C_temp_3) < 0;
                ctx.Z = _0802C20C_temp_3 == 0U;
                ctx.R0 = _0802C20C_temp_3;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0802C266;
            L_0802C200:
                Scheduler.Cycles += 0x2 + ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 0x0202CCE0U;
                ctx.R0 = Word(ctx.R0, 0xF7E6F7E6);
                uint _0802C228_temp_4 = (uint)ctx.R0;
                uint _0802C228_temp_5 = (uint)8U;
                uint _0802C228_temp_6 = (uint)(_0802C228_temp_4 + _0802C228_temp_5);
                ctx.N = ((int)_0802C228_temp_6) < 0;
                ctx.Z = _0802C228_temp_6 == 0U;
                ctx.C = _0802C228_temp_6 < _0802C228_temp_4;
                ctx.V = (((int)((_0802C228_temp_4 ^ _0802C228_temp_6) & (_0802C228_temp_5 ^ _0802C228_temp_6))) < 0);
                ctx.R0 = _0802C228_temp_6;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C20BU;
                GetKeyPress(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C20A)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // The first compare sends exactly 2 to L_0802C222.
                uint _0802C24E_temp_7 = (uint)ctx.R0;
                uint _0802C24E_temp_8 = 0x2U;
                uint _0802C24E_temp_9 = (uint)(_0802C24E_temp_7 - _0802C24E_temp_8);
                ctx.Z = _0802C24E_temp_9 == 0U;
                ctx.C = _0802C24E_temp_7 >= _0802C24E_temp_8;
                ctx.V = (((int)((_0802C24E_temp_7 ^ _0802C24E_temp_8) & (_0802C24E_temp_7 ^ _0802C24E_temp_9))) < 0);
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802C222;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Signed greater-than, meaning Z clear and N equal to V, sends values above 2 to
                // L_0802C21A. C is not refreshed here because this test reads only N, Z and V.
                uint _0802C250_temp_10 = (uint)ctx.R0;
                uint _0802C250_temp_11 = 0x2U;
                uint _0802C250_temp_12 = (uint)(_0802C250_temp_10 - _0802C250_temp_11);
                ctx.N = ((int)_0802C250_temp_12) < 0;
                ctx.Z = _0802C250_temp_12 == 0U;
                ctx.V = (((int)((_0802C250_temp_10 ^ _0802C250_temp_11) & (_0802C250_temp_10 ^ _0802C250_temp_12))) < 0);
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802C21A;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Of the values below 2, only 1 has its own branch, L_0802C22C. Zero and negative
                // results fall through to the cursor update at L_0802C240.
                uint _0802C258_temp_13 = (uint)ctx.R0;
                uint _0802C258_temp_14 = 0x1U;
                uint _0802C258_temp_15 = (uint)(_0802C258_temp_13 - _0802C258_temp_14);
                ctx.Z = _0802C258_temp_15 == 0U;
                ctx.C = _0802C258_temp_13 >= _0802C258_temp_14;
                ctx.V = (((int)((_0802C258_temp_13 ^ _0802C258_temp_14) & (_0802C258_temp_13 ^ _0802C258_temp_15))) < 0);
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802C22C;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0802C240;
            L_0802C21A:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Of the values above 2, only 4 has its own branch. Values such as 3 or 5 reach
                // the cursor update at L_0802C240.
                uint _0802C21A_temp_0 = (uint)ctx.R0;
                uint _0802C21A_temp_1 = 0x4U;
                uint _0802C21A_temp_2 = (uint)(_0802C21A_temp_0 - _0802C21A_temp_1);
                ctx.Z = _0802C21A_temp_2 == 0U;
                ctx.C = _0802C21A_temp_0 >= _0802C21A_temp_1;
                ctx.V = (((int)((_0802C21A_temp_0 ^ _0802C21A_temp_1) & (_0802C21A_temp_0 ^ _0802C21A_temp_2))) < 0);
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802C236;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0802C240;
            L_0802C222:
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint _0802C240_temp_16 = (uint)0x1U;
                ctx.N = ((int)_0802C240_temp_16) < 0;
                ctx.Z = _0802C240_temp_16 == 0U;
                ctx.R0 = _0802C240_temp_16;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C229U;
                PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C228)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _0802C24E_temp_17 = (uint)0x2U;
                ctx.N = ((int)_0802C24E_temp_17) < 0;
                ctx.Z = _0802C24E_temp_17 == 0U;
                ctx.R0 = _0802C24E_temp_17;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0802C266;
            L_0802C22C:
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint _0802C26A_temp_18 = (uint)0U;
                ctx.N = ((int)_0802C26A_temp_18) < 0;
                ctx.Z = _0802C26A_temp_18 == 0U;
                ctx.R0 = _0802C26A_temp_18;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C233U;
                PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C232)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _0802C26E_temp_19 = (uint)0x3U;
                ctx.N = ((int)_0802C26E_temp_19) < 0;
                ctx.Z = _0802C26E_temp_19 == 0U;
                ctx.R0 = _0802C26E_temp_19;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0802C266;
            L_0802C236:
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint _0802C28E_temp_20 = (uint)0x4U;
                ctx.N = ((int)_0802C28E_temp_20) < 0;
                ctx.Z = _0802C28E_temp_20 == 0U;
                ctx.R0 = _0802C28E_temp_20;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C23DU;
                PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C23C)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _0802C292_temp_21 = (uint)0x4U;
                ctx.N = ((int)_0802C292_temp_21) < 0;
                ctx.Z = _0802C292_temp_21 == 0U;
                ctx.R0 = _0802C292_temp_21;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0802C266;
            L_0802C240:
                Scheduler.Cycles += 0x2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x0202CCE0U;
                ctx.R0 = Word(ctx.R0, 0x21012101);
                uint _0802C294_temp_24 = (uint)ctx.R0;
                uint _0802C294_temp_25 = (uint)8U;
                uint _0802C294_temp_26 = (uint)(_0802C294_temp_24 + _0802C294_temp_25);
                ctx.C = _0802C294_temp_26 < _0802C294_temp_24;
                ctx.V = (((int)((_0802C294_temp_24 ^ _0802C294_temp_26) & (_0802C294_temp_25 ^ _0802C294_temp_26))) < 0);
                ctx.R0 = _0802C294_temp_26;
                uint _0802C2A2_temp_27 = (uint)0x1U;
                ctx.N = ((int)_0802C2A2_temp_27) < 0;
                ctx.Z = _0802C2A2_temp_27 == 0U;
                ctx.R1 = _0802C2A2_temp_27;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C24DU;
                MenuCursorUpdate(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C24C)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of MenuCursorUpdate's result is tested. If that byte is zero
                // the method returns 0 and nothing is redrawn.
                ctx.R0 = ctx.R0 << 24;
                uint _0802C2AA_temp_28 = (uint)ctx.R0;
                uint _0802C2AA_temp_29 = (uint)0U;
                uint _0802C2AA_temp_30 = (uint)(_0802C2AA_temp_28 - _0802C2AA_temp_29);
                ctx.N = ((int)_0802C2AA_temp_30) < 0;
                ctx.Z = _0802C2AA_temp_30 == 0U;
                ctx.C = _0802C2AA_temp_28 >= _0802C2AA_temp_29;
                ctx.V = (((int)((_0802C2AA_temp_28 ^ _0802C2AA_temp_29) & (_0802C2AA_temp_28 ^ _0802C2AA_temp_30))) < 0);
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802C25A;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _0802C2AC_temp_31 = (uint)0U;
                ctx.N = ((int)_0802C2AC_temp_31) < 0;
                ctx.Z = _0802C2AC_temp_31 == 0U;
                ctx.R0 = _0802C2AC_temp_31;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0802C266;
            L_0802C25A:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Calling: 0x0802C328
                ctx.R14 = 0x0802C261U;
                sub_802C328(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C260)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C265U;
                DrawPelipperBoardJobMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C264)) return;
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                uint _0802C2DE_temp_32 = (uint)0x1U;
                ctx.N = ((int)_0802C2DE_temp_32) < 0;
                ctx.Z = _0802C2DE_temp_32 == 0U;
                ctx.R0 = _0802C2DE_temp_32;
            L_0802C266:
                Scheduler.Cycles += 0x1 + ROMFetch(0, 0, 1, 0, 1);
                uint _0802C2A0_temp_33 = (uint)ctx.R13;
                uint _0802C2A0_temp_34 = (uint)_0802C2A0_temp_33;
                ctx.R1 = Read32(_0802C2A0_temp_34, 0U);
                ctx.R13 = _0802C2A0_temp_33 + 0x4;
                uint _0802C2A0_temp_35 = (uint)ctx.R1;
                Scheduler.Cycles += JumpCycles(_0802C2A0_temp_35, (_0802C2A0_temp_35 & 1U) != 0U);
                // An address equal to the entry R14 means a plain return to the caller, so no
                // indirect jump is made.
                if ((_0802C2A0_temp_35 & ~1U) != return_stub_address)
                {
                    // The unsigned subtraction makes this a range test. Targets from 0x0802C1E6 to
                    // 0x0802C269 lie inside this method and throw. Targets below 0x0802C1E6 wrap
                    // to large values, fail the test, and go to IndirectJump with any other
                    // outside address.
                    if ((_0802C2A0_temp_35 & ~1U) - 0x0802C1E6 < 0x84)
                    {
                        throw Recomp.JumpError(nameof(sub_802C1E4), 0x0802C268, _0802C2A0_temp_35);
                    }
                    Recomp.IndirectJump(ctx, _0802C2A0_temp_35);
                }
                return;
            }
            
            /// <summary>Recompiled from 0802C26C</summary>
            public static void sub_802C26C(RecompContext ctx)
            {
                // Leaf method with no calls, so it never pushes LR and returns through R14
                // directly.
                uint return_stub_address = ctx.R14 & ~1U;
                Scheduler.Cycles += 0x6 + ROMFetch(2, 1, 5, 2, 5);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // R1 holds the block pointer p for the whole computation; R0 and R3 are reused as
                // offset registers.
                ctx.R0 = 0x0202CCE0U;
                ctx.R1 = Word(ctx.R0, 0x5E0A5E0A);
                ctx.R0 = 38U;
                // Reads signed halfwords at p+38 and p+36. Their product is the first term of the
                // byte index.
                ctx.R2 = SignedHalfword(ctx.R1 + ctx.R0, 0x5EC85EC8);
                ctx.R3 = 36U;
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 0x23202320);
                // Multiply timing is charged from the multiplier value, the halfword at p+36,
                // while it is still in R0.
                Scheduler.Cycles += Multiply((uint)ctx.R0);
                // Unsigned multiplication gives the same low 32 bits as signed, so negative
                // halfwords still work; for example, -1 times 3 gives 0xFFFFFFFD.
                uint _0802C26C_temp_4 = (uint)(ctx.R2 * ctx.R0);
                ctx.R0 = _0802C26C_temp_4;
                ctx.R3 = 32U;
                // Adds the signed halfword at p+32, so the index is h38*h36 + h32. Worked example:
                // 4, 2 and 3 give 4*2+3 = 11.
                ctx.R2 = SignedHalfword(ctx.R1 + ctx.R3, 0x18091809);
                ctx.R0 = ctx.R0 + ctx.R2;
                uint _0802C26C_temp_6 = (uint)ctx.R1;
                uint _0802C26C_temp_7 = (uint)ctx.R0;
                uint _0802C26C_temp_8 = (uint)(_0802C26C_temp_6 + _0802C26C_temp_7);
                ctx.N = ((int)_0802C26C_temp_8) < 0;
                ctx.Z = _0802C26C_temp_8 == 0U;
                ctx.C = _0802C26C_temp_8 < _0802C26C_temp_6;
                ctx.V = (((int)((_0802C26C_temp_6 ^ _0802C26C_temp_8) & (_0802C26C_temp_7 ^ _0802C26C_temp_8))) < 0);
                // The address is p plus the index; the flags set by this add are not read again
                // before the return.
                ctx.R1 = _0802C26C_temp_8;
                // The result is the byte at that address, zero-extended into R0; with the example
                // index this is the byte at p+11.
                ctx.R0 = Read8((uint)ctx.R1, 0U);
                uint _0802C26C_temp_9 = (uint)ctx.R14;
                Scheduler.Cycles += JumpCycles(_0802C26C_temp_9, (_0802C26C_temp_9 & 1U) != 0U);
                // Return check: an R14 that has been changed and now points between 0x0802C26E and
                // 0x0802C28B throws; any other differing address is jumped to.
                if ((_0802C26C_temp_9 & ~1U) != return_stub_address)
                {
                    if ((_0802C26C_temp_9 & ~1U) - 0x0802C26E < 0x1e)
                    {
                        throw Recomp.JumpError(nameof(sub_802C26C), 0x0802C284, _0802C26C_temp_9);
                    }
                    Recomp.IndirectJump(ctx, _0802C26C_temp_9);
                }
                return;
            }
            
            /// <summary>Recompiled from 0802C28C</summary>
            public static void sub_802C28C(RecompContext ctx)
            {
                uint return_stub_address = ctx.R14 & ~1U;
                Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5 and LR into 12 bytes with R4 lowest. R4 and R5 are restored at
                // L_0802C2CA, which is why they can hold values across the calls below.
                uint _0802C28C_temp_0 = (uint)ctx.R13;
                uint SP = (uint)(_0802C28C_temp_0 - 0xC);
                Write32(SP, (uint)ctx.R4);
                Write32(SP + 0x4, (uint)ctx.R5);
                Write32(SP + 0x8, (uint)ctx.R14);
                Scheduler.Cycles -= SequentialSaving(SP, 3);
                ctx.R13 = SP;
                // Adding 0 followed by a left shift of 24 and a right shift of 24 leaves only the
                // argument's low byte in R4; for example, 0x1FF becomes 0xFF. That byte later
                // decides whether a cursor sprite is added.
                uint _0802C290_temp_2 = (uint)ctx.R0;
                uint _0802C290_temp_3 = (uint)0U;
                uint _0802C290_temp_4 = (uint)(_0802C290_temp_2 + _0802C290_temp_3);
                ctx.V = (((int)((_0802C290_temp_2 ^ _0802C290_temp_4) & (_0802C290_temp_3 ^ _0802C290_temp_4))) < 0);
                ctx.R4 = _0802C290_temp_4;
                ctx.R4 = ctx.R4 << 24;
                uint _0802C298_temp_1 = (uint)ctx.R4;
                uint _0802C298_temp_2 = (uint)_0802C298_temp_1;
                uint _0802C298_temp_3 = (uint)_0802C298_temp_2 >> 24;
                ctx.N = ((int)_0802C298_temp_3) < 0;
                ctx.Z = _0802C298_temp_3 == 0U;
                ctx.C = (_0802C298_temp_2 & 0x800000) != 0U;
                ctx.R4 = _0802C298_temp_3;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C299U;
                ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C298)) return;
                Scheduler.Cycles += 0x2 + ROMFetch(5, 1, 1, 1, 1);
                // R5 keeps the address 0x0202CCE0 rather than the pointer, so the pointer is read
                // fresh after each call. ShowWindows gets p+68, 0 and 0; p+68 is the record array
                // that sub_802C2D4 indexes in 24-byte steps.
                ctx.R5 = 0x0202CCE0U;
                ctx.R0 = Word(ctx.R5, 0x21002100);
                uint _0802C294_temp_30 = (uint)ctx.R0;
                uint _0802C294_temp_31 = (uint)68U;
                uint _0802C294_temp_32 = (uint)(_0802C294_temp_30 + _0802C294_temp_31);
                ctx.C = _0802C294_temp_32 < _0802C294_temp_30;
                ctx.V = (((int)((_0802C294_temp_30 ^ _0802C294_temp_32) & (_0802C294_temp_31 ^ _0802C294_temp_32))) < 0);
                ctx.R0 = _0802C294_temp_32;
                ctx.R1 = 0U;
                uint _0802C29C_temp_5 = (uint)0U;
                ctx.N = ((int)_0802C29C_temp_5) < 0;
                ctx.Z = _0802C29C_temp_5 == 0U;
                ctx.R2 = _0802C29C_temp_5;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C2A7U;
                ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C2A6)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C2ABU;
                CountPelipperBoardSlots(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C2AA)) return;
                Scheduler.Cycles += 0x1 + ROMFetch(3, 0, 1, 1, 1);
                // The count returned by CountPelipperBoardSlots is stored as a halfword at p+42,
                // so only its low 16 bits are kept.
                ctx.R1 = ctx.R0;
                ctx.R0 = Word(ctx.R5, 0x30083008);
                Write16((uint)(ctx.R0 + 42), (ushort)ctx.R1);
                uint _0802C2A2_temp_14 = (uint)ctx.R0;
                // MenuUpdatePagesData gets p+8, the same address sub_802C1E4 passes to GetKeyPress
                // and MenuCursorUpdate.
                uint _0802C2A2_temp_15 = (uint)8U;
                uint _0802C2A2_temp_16 = (uint)(_0802C2A2_temp_14 + _0802C2A2_temp_15);
                ctx.N = ((int)_0802C2A2_temp_16) < 0;
                ctx.Z = _0802C2A2_temp_16 == 0U;
                ctx.C = _0802C2A2_temp_16 < _0802C2A2_temp_14;
                ctx.V = (((int)((_0802C2A2_temp_14 ^ _0802C2A2_temp_16) & (_0802C2A2_temp_15 ^ _0802C2A2_temp_16))) < 0);
                ctx.R0 = _0802C2A2_temp_16;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C2B7U;
                MenuUpdatePagesData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C2B6)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Calling: 0x0802C328
                ctx.R14 = 0x0802C2BBU;
                sub_802C328(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C2BA)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C2BFU;
                DrawPelipperBoardJobMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C2BE)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // A zero low byte in the saved argument skips AddMenuCursorSprite; the menu is
                // still fully drawn either way.
                uint _0802C2C8_temp_30 = (uint)ctx.R4;
                uint _0802C2C8_temp_31 = 0x0U;
                uint _0802C2C8_temp_32 = (uint)(_0802C2C8_temp_30 - _0802C2C8_temp_31);
                ctx.N = ((int)_0802C2C8_temp_32) < 0;
                ctx.Z = _0802C2C8_temp_32 == 0U;
                ctx.C = _0802C2C8_temp_30 >= _0802C2C8_temp_31;
                ctx.V = (((int)((_0802C2C8_temp_30 ^ _0802C2C8_temp_31) & (_0802C2C8_temp_30 ^ _0802C2C8_temp_32))) < 0);
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802C2CA;
                }
                Scheduler.Cycles += 0x1 + ROMFetch(2, 0, 1, 0, 1);
                // Reloads the pointer and passes p+8 to AddMenuCursorSprite.
                ctx.R0 = Word(ctx.R5, 0xF7E6F7E6);
                uint _0802C2CC_temp_68 = (uint)ctx.R0;
                uint _0802C2CC_temp_69 = (uint)8U;
                uint _0802C2CC_temp_70 = (uint)(_0802C2CC_temp_68 + _0802C2CC_temp_69);
                ctx.N = ((int)_0802C2CC_temp_70) < 0;
                ctx.Z = _0802C2CC_temp_70 == 0U;
                ctx.C = _0802C2CC_temp_70 < _0802C2CC_temp_68;
                ctx.V = (((int)((_0802C2CC_temp_68 ^ _0802C2CC_temp_70) & (_0802C2CC_temp_69 ^ _0802C2CC_temp_70))) < 0);
                ctx.R0 = _0802C2CC_temp_70;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C2CBU;
                AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C2CA)) return;
            L_0802C2CA:
                Scheduler.Cycles += 0x2 + ROMFetch(0, 0, 1, 1, 1);
                uint _080302EC_temp_29 = (uint)ctx.R13;
                uint _080302EC_temp_30 = (uint)_080302EC_temp_29;
                ctx.R4 = Read32(_080302EC_temp_30, 0x47004700);
                ctx.R5 = Read32(_080302EC_temp_30 + 0x4, 0x47004700);
                Scheduler.Cycles -= SequentialSaving(_080302EC_temp_30, 2);
                ctx.R13 = _080302EC_temp_29 + 0x8;
                uint _080302EC_temp_31 = (uint)ctx.R13;
                uint _080302EC_temp_32 = (uint)_080302EC_temp_31;
                ctx.R0 = Read32(_080302EC_temp_32, 0xB2E0B2E0);
                ctx.R13 = _080302EC_temp_31 + 0x4;
                uint _080302EC_temp_33 = (uint)ctx.R0;
                Scheduler.Cycles += JumpCycles(_080302EC_temp_33, (_080302EC_temp_33 & 1U) != 0U);
                // Targets from 0x0802C28E to 0x0802C2D3 lie inside this method and throw; any
                // other address that differs from the entry R14 goes through IndirectJump.
                if ((_080302EC_temp_33 & ~1U) != return_stub_address)
                {
                    if ((_080302EC_temp_33 & ~1U) - 0x0802C28E < 0x46)
                    {
                        throw Recomp.JumpError(nameof(sub_802C28C), 0x0802C2CE, _080302EC_temp_33);
                    }
                    Recomp.IndirectJump(ctx, _080302EC_temp_33);
                }
                return;
            }

            /// <summary>Recompiled from 0802C2D4</summary>
            public static void sub_802C2D4(RecompContext ctx)
            {
                uint return_stub_address = ctx.R14 & ~1U;
                Scheduler.Cycles += 0x2 + ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Same 12-byte push of R4, R5 and LR as sub_802C28C. R4 then holds 0x0202CCE0
                // throughout, both for reloads and for the final clear.
                uint _0802C2D4_temp_0 = (uint)ctx.R13;
                uint SP = (uint)(_0802C2D4_temp_0 - 0xC);
                Write32(SP, (uint)ctx.R4);
                Write32(SP + 0x4, (uint)ctx.R5);
                Write32(SP + 0x8, (uint)ctx.R14);
                Scheduler.Cycles -= SequentialSaving(SP, 3);
                ctx.R13 = SP;
                ctx.R4 = 0x0202CCE0U;
                ctx.R2 = Word(ctx.R4, 0xD01AD01A);
                uint _0802C2DA_temp_2 = (uint)ctx.R2;
                uint _0802C2DA_temp_3 = 0x0U;
                uint _0802C2DA_temp_4 = (uint)(_0802C2DA_temp_2 - _0802C2DA_temp_3);
                ctx.N = ((int)_0802C2DA_temp_4) < 0;
                // A zero pointer skips straight to the exit. Once this method has cleared the
                // pointer, a second call does nothing.
                ctx.Z = _0802C2DA_temp_4 == 0U;
                ctx.C = _0802C2DA_temp_2 >= _0802C2DA_temp_3;
                ctx.V = (((int)((_0802C2DA_temp_2 ^ _0802C2DA_temp_3) & (_0802C2DA_temp_2 ^ _0802C2DA_temp_4))) < 0);
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0802C314;
                }
                Scheduler.Cycles += 0x6 + ROMFetch(6, 2, 3, 7, 2);
                // Copies the halfword at p+32 into the 16-bit location 0x0202CCE4 before the block
                // is released.
                ctx.R1 = 0x0202CCE4U;
                ctx.R0 = Halfword(ctx.R2 + 32, 0x6BD06BD0);
                Write16((uint)ctx.R1, (ushort)ctx.R0);
                // n is the word at p+60. The shifts compute 24n: (n<<1)+n = 3n, then <<3 = 24n.
                // Adding 68 gives the destination record; for n = 2 it is p+48+68 = p+116.
                ctx.R0 = Word(ctx.R2 + 60, 0x18091809);
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                uint _0802C2EC_temp_21 = (uint)ctx.R1;
                uint _0802C2EC_temp_22 = (uint)68U;
                uint _0802C2EC_temp_23 = (uint)(_0802C2EC_temp_21 + _0802C2EC_temp_22);
                ctx.N = ((int)_0802C2EC_temp_23) < 0;
                ctx.Z = _0802C2EC_temp_23 == 0U;
                ctx.C = _0802C2EC_temp_23 < _0802C2EC_temp_21;
                ctx.V = (((int)((_0802C2EC_temp_21 ^ _0802C2EC_temp_23) & (_0802C2EC_temp_22 ^ _0802C2EC_temp_23))) < 0);
                ctx.R1 = _0802C2EC_temp_23;
                // Two three-register block transfers copy 24 bytes from 0x080DFC9C over record n.
                // R0 and R1 each advance by 12 after every block, so the second transfer continues
                // where the first stopped.
                ctx.R0 = 0x080DFC9CU;
                uint _0802C2F2_temp_28 = (uint)ctx.R0;
                uint _0802C2F2_temp_29 = (uint)_0802C2F2_temp_28;
                ctx.R2 = Read32(_0802C2F2_temp_29, 0xC82CC82C);
                ctx.R3 = Read32(_0802C2F2_temp_29 + 0x4, 0xC82CC82C);
                ctx.R5 = Read32(_0802C2F2_temp_29 + 0x8, 0xC82CC82C);
                Scheduler.Cycles -= SequentialSaving(_0802C2F2_temp_29, 3);
                ctx.R0 = _0802C2F2_temp_28 + 0xc;
                uint _0802C2F2_temp_30 = (uint)ctx.R1;
                uint _0802C2F2_temp_31 = (uint)_0802C2F2_temp_30;
                Write32(_0802C2F2_temp_31, (uint)ctx.R2);
                Write32(_0802C2F2_temp_31 + 0x4, (uint)ctx.R3);
                Write32(_0802C2F2_temp_31 + 0x8, (uint)ctx.R5);
                Scheduler.Cycles -= SequentialSaving(_0802C2F2_temp_31, 3);
                ctx.R1 = _0802C2F2_temp_30 + 0xc;
                uint _0802C2F2_temp_32 = (uint)ctx.R0;
                uint _0802C2F2_temp_33 = (uint)_0802C2F2_temp_32;
                ctx.R2 = Read32(_0802C2F2_temp_33, 0xF7D8F7D8);
                ctx.R3 = Read32(_0802C2F2_temp_33 + 0x4, 0xF7D8F7D8);
                ctx.R5 = Read32(_0802C2F2_temp_33 + 0x8, 0xF7D8F7D8);
                Scheduler.Cycles -= SequentialSaving(_0802C2F2_temp_33, 3);
                ctx.R0 = _0802C2F2_temp_32 + 0xc;
                uint _0802C2F2_temp_34 = (uint)ctx.R1;
                uint _0802C2F2_temp_35 = (uint)_0802C2F2_temp_34;
                Write32(_0802C2F2_temp_35, (uint)ctx.R2);
                Write32(_0802C2F2_temp_35 + 0x4, (uint)ctx.R3);
                Write32(_0802C2F2_temp_35 + 0x8, (uint)ctx.R5);
                Scheduler.Cycles -= SequentialSaving(_0802C2F2_temp_35, 3);
                ctx.R1 = _0802C2F2_temp_34 + 0xc;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C2FFU;
                ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C2FE)) return;
                Scheduler.Cycles += 0x1 + ROMFetch(4, 0, 1, 0, 1);
                // ShowWindows gets the reloaded p+68 with R1 and R2 both 1, where sub_802C28C
                // passed 0 and 0.
                ctx.R0 = Word(ctx.R4, 0x21012101);
                uint _0802C2FA_temp_42 = (uint)ctx.R0;
                uint _0802C2FA_temp_43 = (uint)68U;
                uint _0802C2FA_temp_44 = (uint)(_0802C2FA_temp_42 + _0802C2FA_temp_43);
                ctx.C = _0802C2FA_temp_44 < _0802C2FA_temp_42;
                ctx.V = (((int)((_0802C2FA_temp_42 ^ _0802C2FA_temp_44) & (_0802C2FA_temp_43 ^ _0802C2FA_temp_44))) < 0);
                ctx.R0 = _0802C2FA_temp_44;
                ctx.R1 = 1U;
                uint _0802C302_temp_10 = (uint)1U;
                ctx.N = ((int)_0802C302_temp_10) < 0;
                ctx.Z = _0802C302_temp_10 == 0U;
                ctx.R2 = _0802C302_temp_10;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C30BU;
                ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C30A)) return;
                Scheduler.Cycles += 0x1 + ROMFetch(0, 0, 2, 0, 1);
                // MemoryFree receives the block pointer, and only then is 0 written to 0x0202CCE0.
                // Other code that reads the pointer must not run after this until it has been set
                // again.
                ctx.R0 = Word(ctx.R4, 0xF86EF86E);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802C311U;
                MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802C310)) return;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                uint _0802C30E_temp_14 = (uint)0U;
                ctx.N = ((int)_0802C30E_temp_14) < 0;
                ctx.Z = _0802C30E_temp_14 == 0U;
                ctx.R0 = _0802C30E_temp_14;
                Write32((uint)ctx.R4, (uint)ctx.R0);
            L_0802C314:
                Scheduler.Cycles += 0x2 + ROMFetch(0, 0, 1, 1, 1);
                uint _080302F4_temp_33 = (uint)ctx.R13;
                uint _080302F4_temp_34 = (uint)_080302F4_temp_33;
                ctx.R4 = Read32(_080302F4_temp_34, 0x47004700);
                ctx.R5 = Read32(_080302F4_temp_34 + 0x4, 0x47004700);
                Scheduler.Cycles -= SequentialSaving(_080302F4_temp_34, 2);
                ctx.R13 = _080302F4_temp_33 + 0x8;
                uint _080302F4_temp_35 = (uint)ctx.R13;
                uint _080302F4_temp_36 = (uint)_080302F4_temp_35;
                ctx.R0 = Read32(_080302F4_temp_36, 0U);
                ctx.R13 = _080302F4_temp_35 + 0x4;
                uint _080302F4_temp_37 = (uint)ctx.R0;
                Scheduler.Cycles += JumpCycles(_080302F4_temp_37, (_080302F4_temp_37 & 1U) != 0U);
                // Targets from 0x0802C2D6 to 0x0802C327 lie inside this method and throw; other
                // differing addresses are handed to IndirectJump.
                if ((_080302F4_temp_37 & ~1U) != return_stub_address)
                {
                    if ((_080302F4_temp_37 & ~1U) - 0x0802C2D6 < 0x52)
                    {
                        throw Recomp.JumpError(nameof(sub_802C2D4), 0x0802C318, _080302F4_temp_37);
                    }
                    Recomp.IndirectJump(ctx, _080302F4_temp_37);
                }
                return;
            }
        }
    }
}
