/*
 * Runs a recompiled Thumb routine that gets a selector from sub_801EF38 and dispatches through a
 * word table in ROM to one of four handlers or straight to the exit. Guest registers, flags and
 * memory live in the shared RecompContext and Memory, and the emulated instructions add their cost
 * to Scheduler.Cycles. Three handlers store a byte into a structure reached through the pointer at
 * 33796732 when sub_801F1A4 returns a nonzero low byte, then make their own calls; the fourth
 * handler only stores that byte. Before each call R14 is set so an unwind can resume at the
 * matching address. The exit pops the saved return address and compares it with the one seen on
 * entry.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Expects R14 to hold the caller's return address. R0 is not read on entry, because it
            /// is overwritten before the first call.
            /// </summary>
            public static void sub_8020DCC(RecompContext ctx)
            {
                // Caller's return address with the Thumb bit cleared, kept for the comparison at
                // L_08020EAA.
                uint RETLR = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
                // Pending scheduler events run only once the accumulated cycles reach the next
                // event time.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // Pushes R14 so it can be popped as the return address at L_08020EAA. SP drops by
                // 4 and stays lowered until that pop.
                uint SP = ctx.R13; Memory.Write32(SP - 4, ctx.R14); ctx.R13 = SP - 4;
                ctx.R0 = 1;
                // Flags are set as a MOVS would set them. With R0 = 1, both N and Z end up false.
                ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Return address with bit 0 set for Thumb. 134352341 is 134352340 | 1, and the
                // even form is what TryResumeAt receives.
                ctx.R14 = 134352341;
                {
                    Funcs.sub_801EF38(ctx);
                    // If an unwind is in progress and cannot resume here, the method returns at
                    // once without popping the stack slot pushed above.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352340)) return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); uint temp0 = ctx.R0 - 4;
                // Compare R0 with 4. C means unsigned R0 >= 4.
                ctx.N = (int)(temp0) < 0; ctx.Z = temp0 == 0; ctx.C = ctx.R0 >= 4; ctx.V = (((ctx.R0 ^ 4) & (ctx.R0 ^ temp0)) & 0x80000000) != 0;
                // C and not Z means unsigned greater than. R0 = 5 exits, R0 = 4 sets Z and falls
                // through, and a negative R0 counts as a huge unsigned value and also exits, so
                // only 0 to 4 reach the table.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_08020EAA;
                }
                // Scales the selector to a 4-byte table offset. For example, R0 = 3 gives 12, so
                // the entry is read at 134352360 + 12 = 134352372.
                Scheduler.Cycles += 2 + ROMFetch(2, 1, 2, 0, 2); ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134352360;
                uint temp3 = ctx.R0; uint temp4 = ctx.R1; ctx.R0 = temp3 + temp4; ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < temp3; ctx.V = (((temp3 ^ ctx.R0) & (temp4 ^ ctx.R0)) & 0x80000000) != 0;
                ctx.R0 = Word(ctx.R0, 0u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 is cleared so that a Thumb-marked table entry still matches its label.
                uint temp5 = ctx.R0 & ~1u;
                switch (temp5)
                {
                    case 0x08020DFC: goto L_08020DFC;
                    case 0x08020E30: goto L_08020E30;
                    case 0x08020E64: goto L_08020E64;
                    case 0x08020E98: goto L_08020E98;
                    case 0x08020EAA: goto L_08020EAA;
                }
                // A table entry that is not one of the five labels stops execution with a
                // SwitchError.
                throw Recomp.SwitchError("sub_8020DCC", 134352352u, ctx.R0);
                // First handler: optional flag store, then sub_801F194, record copy, and
                // sub_801FDA8 with 32.
                L_08020DFC:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352385;
                {
                    Funcs.sub_801F1A4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352384)) return;
                }
                // Shifting left by 24 keeps only the low byte, and subtracting 0 acts as a compare
                // for flags. A result of 0x100 becomes 0 and skips the store, while 0x01 becomes
                // 0x01000000 and falls through.
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R0 << 24; uint temp11 = ctx.R0; uint temp12 = 0; ctx.R0 = temp11 - temp12; ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0; ctx.C = temp11 >= temp12; ctx.V = (((temp11 ^ temp12) & (temp11 ^ ctx.R0)) & 0x80000000) != 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_08020E0E;
                }
                Scheduler.Cycles += 2 + ROMFetch(1, 2, 1, 1, 1); ctx.R0 = 33796732;
                // Loads the pointer held at 33796732.
                ctx.R1 = Word(ctx.R0, 1967682888u);
                ctx.R0 = 1;
                ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                // Stores byte 1 at offset 21 of the structure that pointer addresses.
                Write8(ctx.R1 + 21, (byte)(ctx.R0));
                L_08020E0E:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352403;
                {
                    Funcs.sub_801F194(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352402)) return;
                }
                // The pointer is read again into R2, because the call may change R0 to R3.
                Scheduler.Cycles += 4 + ROMFetch(4, 1, 2, 5, 2); ctx.R1 = 33796732;
                ctx.R2 = Word(ctx.R1, 12583104u);
                // Saves the call's result at offset 24.
                Write32(ctx.R2 + 24, ctx.R0);
                // The result times 8 picks an 8-byte record past R2. A result of 2 gives offset
                // 16, so the halfwords are read at R2 + 54.
                ctx.R0 = ctx.R0 << 3;
                uint temp16 = ctx.R2; uint temp17 = ctx.R0; ctx.R0 = temp16 + temp17; ctx.C = ctx.R0 < temp16; ctx.V = (((temp16 ^ ctx.R0) & (temp17 ^ ctx.R0)) & 0x80000000) != 0;
                ctx.R1 = Halfword(ctx.R0 + 38, 2361429184u);
                Write16(ctx.R2 + 28, (ushort)(ctx.R1));
                // Both halfwords come from R0 + 38. The first is stored at offset 28 and this one
                // at offset 32.
                ctx.R0 = Halfword(ctx.R0 + 38, 538976288u);
                Write16(ctx.R2 + 32, (ushort)(ctx.R0));
                // Argument for sub_801FDA8. The second handler passes 33 and the third passes 16.
                ctx.R0 = 32;
                ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352427;
                {
                    Funcs.sub_801FDA8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352426)) return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Every handler ends at the shared exit.
                goto L_08020EAA;
                // Second handler: the same steps as the first, except that sub_801FDA8 gets 33.
                L_08020E30:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352437;
                {
                    Funcs.sub_801F1A4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352436)) return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R0 << 24; uint temp23 = ctx.R0; uint temp24 = 0; ctx.R0 = temp23 - temp24; ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0; ctx.C = temp23 >= temp24; ctx.V = (((temp23 ^ temp24) & (temp23 ^ ctx.R0)) & 0x80000000) != 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_08020E42;
                }
                Scheduler.Cycles += 2 + ROMFetch(1, 2, 1, 1, 1); ctx.R0 = 33796732;
                ctx.R1 = Word(ctx.R0, 1967682888u);
                ctx.R0 = 1;
                ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                Write8(ctx.R1 + 21, (byte)(ctx.R0));
                L_08020E42:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352455;
                {
                    Funcs.sub_801F194(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352454)) return;
                }
                Scheduler.Cycles += 4 + ROMFetch(4, 1, 2, 5, 2); ctx.R1 = 33796732;
                ctx.R2 = Word(ctx.R1, 12583104u);
                Write32(ctx.R2 + 24, ctx.R0);
                ctx.R0 = ctx.R0 << 3;
                uint temp28 = ctx.R2; uint temp29 = ctx.R0; ctx.R0 = temp28 + temp29; ctx.C = ctx.R0 < temp28; ctx.V = (((temp28 ^ ctx.R0) & (temp29 ^ ctx.R0)) & 0x80000000) != 0;
                ctx.R1 = Halfword(ctx.R0 + 38, 2361429184u);
                Write16(ctx.R2 + 28, (ushort)(ctx.R1));
                ctx.R0 = Halfword(ctx.R0 + 38, 539041825u);
                Write16(ctx.R2 + 32, (ushort)(ctx.R0));
                ctx.R0 = 33;
                ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352479;
                {
                    Funcs.sub_801FDA8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352478)) return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_08020EAA;
                // Third handler: optional flag store, then sub_801F214, sub_8094060 and
                // sub_801FDA8 with 16.
                L_08020E64:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352489;
                {
                    Funcs.sub_801F1A4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352488)) return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R0 << 24; uint temp35 = ctx.R0; uint temp36 = 0; ctx.R0 = temp35 - temp36; ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0; ctx.C = temp35 >= temp36; ctx.V = (((temp35 ^ temp36) & (temp35 ^ ctx.R0)) & 0x80000000) != 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_08020E76;
                }
                Scheduler.Cycles += 2 + ROMFetch(1, 2, 1, 1, 1); ctx.R0 = 33796732;
                ctx.R1 = Word(ctx.R0, 1967682888u);
                ctx.R0 = 1;
                ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                Write8(ctx.R1 + 21, (byte)(ctx.R0));
                L_08020E76:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352507;
                {
                    Funcs.sub_801F214(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352506)) return;
                }
                Scheduler.Cycles += 3 + ROMFetch(4, 1, 2, 1, 2); ctx.R0 = 33796732;
                // Loads the pointer at 33796732, and R0 becomes that pointer plus 36.
                ctx.R1 = Word(ctx.R0, 807677988u);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 36;
                // R1 becomes the word at pointer + 16, plus 44. R0 and R1 are the two arguments
                // passed to sub_8094060.
                ctx.R1 = Word(ctx.R1 + 16, 4034130035u);
                uint temp41 = ctx.R1; uint temp42 = 44; ctx.R1 = temp41 + temp42; ctx.N = (int)(ctx.R1) < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < temp41; ctx.V = (((temp41 ^ ctx.R1) & (temp42 ^ ctx.R1)) & 0x80000000) != 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352523;
                {
                    Funcs.sub_8094060(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352522)) return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 16;
                ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352529;
                {
                    Funcs.sub_801FDA8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352528)) return;
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_08020EAA;
                // Fourth handler: only the optional flag store. A zero low byte jumps to the exit,
                // and a nonzero one falls into it.
                L_08020E98:
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134352541;
                {
                    Funcs.sub_801F1A4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134352540)) return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R0 << 24; uint temp47 = ctx.R0; uint temp48 = 0; ctx.R0 = temp47 - temp48; ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0; ctx.C = temp47 >= temp48; ctx.V = (((temp47 ^ temp48) & (temp47 ^ ctx.R0)) & 0x80000000) != 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_08020EAA;
                }
                Scheduler.Cycles += 2 + ROMFetch(1, 2, 1, 1, 1); ctx.R0 = 33796732;
                ctx.R1 = Word(ctx.R0, 1967682888u);
                ctx.R0 = 1;
                ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                Write8(ctx.R1 + 21, (byte)(ctx.R0));
                // Pops the return address pushed on entry into R0 and restores SP.
                L_08020EAA:
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1); uint PCTEMP = ctx.R13; uint PCData = PCTEMP; var PCResult = Read32(PCData, 0); ctx.R13 += 4; ctx.R0 = PCResult;
                Scheduler.Cycles += JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
                // A popped address equal to the entry return address means an ordinary return to
                // the caller.
                if ((ctx.R0 & ~1u) != RETLR)
                {
                    // The unsigned subtraction tests for a target in [134352334, 134352564).
                    // Anything below 134352334 wraps to a large value and fails the test, so only
                    // targets inside that span raise JumpError.
                    if ((ctx.R0 & ~1u) - 134352334u < 230u) throw Recomp.JumpError("sub_8020DCC", (uint)134352556, ctx.R0);
                    // Any other target is handed to IndirectJump.
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
