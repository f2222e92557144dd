/*
 * Emulates four guest-CPU routines on a shared RecompContext, using ctx.R0–R14 as registers and
 * ctx.N/Z/C/V as condition flags. Each routine charges fetch cycles to Scheduler.Cycles, runs
 * pending events once the cycle count reaches Scheduler.NextEvent, saves registers on the stack at
 * R13, works on fixed work-RAM addresses and calls other routines through R0–R3. Before every
 * call, R14 is loaded with a return address whose low bit is set. After every call, the routine
 * checks for unwinding. Each routine finishes by popping its saved return address into R0 and
 * comparing it with the R14 it was entered with.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {

        /// <summary>
        /// Clears five halfword fields of the block at 0x202EE10 and then calls
        /// ResetTouchScreenMenuInput with R0 pointing 0x28 bytes into that block.
        /// </summary>
        public static void sub_803EC94(RecompContext ctx) {
            // The entry R14 with its low bit cleared is captured first; the epilogue compares the
            // popped address against it to decide whether to return normally.
            uint preBlToRetAddr = ctx.R14 & ~1u;
            // Charges this block's fetch cost before anything else, so pending events are handled
            // at the routine boundary before any memory is touched.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 3, 2, 5, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes only R14, because this routine keeps no values of its own across the
                // call.
                uint oldSP = ctx.R13;
                Memory.Write32(oldSP - 4, ctx.R14);
                ctx.R13 = oldSP - 4;
            }
            ctx.R0 = 0x202EE10;
            ctx.R1 = 0x0;
            // With R1 = 0, this and the next four stores zero the halfwords at offsets 30, 32, 12,
            // 14 and 20; none of the offsets between them are written.
            Memory.Write16(ctx.R0 + 30, (ushort)ctx.R1);
            Memory.Write16(ctx.R0 + 32, (ushort)ctx.R1);
            Memory.Write16(ctx.R0 + 12, (ushort)ctx.R1);
            Memory.Write16(ctx.R0 + 14, (ushort)ctx.R1);
            Memory.Write16(ctx.R0 + 20, (ushort)ctx.R1);
            {
                // Adds with flag updates, giving R0 = 0x202EE10 + 0x28 = 0x202EE38 as the argument
                // for the call below.
                uint lhs = ctx.R0;
                uint result = lhs + 0x28;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (0x28u ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is the address of the next instruction with bit 0 set;
            // TryResumeAt below receives the same address without that bit.
            ctx.R14 = 0x803ECAB;
            ResetTouchScreenMenuInput(ctx);
            // While unwinding is in progress, if TryResumeAt does not accept this return point,
            // the method returns at once and skips the rest of its body, including the stack pop.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803ECAA)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint oldSP = ctx.R13;
                // Pops the R14 saved in the prologue into R0, not into R14, and the jump below
                // uses that value.
                ctx.R0 = Memory.Read32(oldSP, 0);
                ctx.R13 = oldSP + 4;
            }
            {
                uint newAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(newAddr, (newAddr & 1) != 0);
                // The usual case is that the popped address matches the entry return address, and
                // then the method just returns to its C# caller.
                if ((newAddr & ~1u) != preBlToRetAddr) {
                    // Unsigned subtraction makes this a range test: only targets 0x803EC96 to
                    // 0x803ECB3 give a result below 30, and those raise JumpError; lower addresses
                    // wrap to huge values and fall through to IndirectJump.
                    if ((newAddr & ~1u) - 0x803EC96 < 30) throw Recomp.JumpError("sub_803EC94", 0x803ECAC, newAddr);
                    Recomp.IndirectJump(ctx, newAddr);
                }
            }
        }

        /// <summary>
        /// Stores 10 at 0x202EDD0, calls sub_8052210 and ResetUnusedInputStruct, and then calls
        /// ShowWindows with the entry R0, the constant 1 and the low byte of the entry R1.
        /// </summary>
        public static void DungeonShowWindows(RecompContext ctx) {
            uint preBlToRetAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Saves R4, R5 and R14 in a block of 12 bytes; R4 and R5 keep the arguments across
                // the two calls that come before ShowWindows.
                uint oldSP = ctx.R13;
                uint newSP = oldSP - 12;
                Memory.Write32(newSP + 0, ctx.R4);
                Memory.Write32(newSP + 4, ctx.R5);
                Memory.Write32(newSP + 8, ctx.R14);
                // Subtracts the saving that the timing model allows for sequential multi-register
                // transfers, so the three stores cost less than three separate ones.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP, 3);
                ctx.R13 = oldSP - 12;
            }
            ctx.R5 = ctx.R0 + 0x0;
            ctx.V = false;
            // The shift left by 24 and then right by 24, both on uint, zero-extend the low byte:
            // R1 = 0x1FF gives R4 = 0xFF.
            ctx.R4 = (ctx.R1 << 24);
            ctx.C = (ctx.R4 & 0x800000) != 0;
            ctx.R4 = (ctx.R4 >> 24);
            ctx.R1 = 0x202EDD0;
            ctx.R0 = 0xA;
            Memory.Write32(ctx.R1, ctx.R0);
            // R0 is zero when sub_8052210 is called, and the flags are set to match a move of
            // zero.
            ctx.R0 = 0x0;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803ECC9;
            sub_8052210(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803ECC8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803ECCD;
            ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803ECCC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // ShowWindows receives the first argument that was saved in R5, R1 = 1 and the byte
            // kept in R4; R2 is copied with flag updates, and the flags reflect that byte.
            ctx.R0 = ctx.R5;
            ctx.R1 = 1;
            ctx.R2 = ctx.R4 + 0x0;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803ECD7;
            ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803ECD6)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint oldSP = ctx.R13;
                // Restores R4 and R5 for the caller before the return address is popped, undoing
                // the pushes in reverse order.
                ctx.R4 = Memory.Read32(oldSP + 0, 1191200512u);
                ctx.R5 = Memory.Read32(oldSP + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(oldSP, 2);
                ctx.R13 = oldSP + 8;
            }
            {
                uint oldSP = ctx.R13;
                ctx.R0 = Memory.Read32(oldSP, 3989892560u);
                ctx.R13 = oldSP + 4;
            }
            {
                uint newAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(newAddr, (newAddr & 1) != 0);
                if ((newAddr & ~1u) != preBlToRetAddr) {
                    // Any target inside 0x803ECB6 to 0x803ECDF throws JumpError; any other
                    // mismatched target goes to IndirectJump.
                    if ((newAddr & ~1u) - 0x803ECB6 < 42) throw Recomp.JumpError("DungeonShowWindows", 0x803ECDA, newAddr);
                    Recomp.IndirectJump(ctx, newAddr);
                }
            }
        }

        /// <summary>
        /// Steps a counter at 0x202EDD8 through 0 to 11 and uses it to pick a block starting at the
        /// pointer stored at 0x202EC94 + 4. It then calls ScheduleMemCopy with R0 = 0x6014400, that
        /// block address in R1 and 576 in R2.
        /// </summary>
        public static void sub_803ECE0(RecompContext ctx) {
            uint preBlToRetAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint oldSP = ctx.R13;
                Memory.Write32(oldSP - 4, ctx.R14);
                ctx.R13 = oldSP - 4;
            }
            ctx.R1 = 0x202EDD8;
            // Increments the word counter and writes it back; the signed test that follows resets
            // it to 0 if the increment went negative, for example from 0x7FFFFFFF.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1 + 0x0, 1611161608u);
            ctx.R0 = ctx.R0 + 0x1;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.N = (int)ctx.R0 < 0;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            if (ctx.N != ctx.V) {
                ctx.R0 = 0x0;
                Memory.Write32(ctx.R1, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reloads the stored counter and compares it with 11; the reset below runs only when
            // the value is signed greater than 11, so 11 becomes 12 and then 0 on the same call.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1 + 0x0, 3707886849u);
            {
                uint lhs = ctx.R0;
                uint result = lhs - 0xB;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((lhs ^ 0xBu) & (lhs ^ result)) < 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            if (!ctx.Z && ctx.N == ctx.V) {
                ctx.R0 = 0x0;
                Memory.Write32(ctx.R1, ctx.R0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
            ctx.R0 = 0x202EC94;
            // R2 takes the pointer stored at 0x202EC94; its +4 field is read below as the base
            // address.
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0 + 0x0, 671098880u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1 + 0x0, 3657488896u);
            ctx.N = (int)ctx.R0 < 0;
            ctx.V = false;
            // Adding 3 to a negative value before the arithmetic shift rounds the division by 4
            // toward zero; with the resets above the counter is 0 to 11 here, so the branch that
            // skips the add is the one taken.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 0x3;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 3, 0, 2);
            // R1 = counter / 4, and then R0 = (R1 * 8 + R1) << 6 = R1 * 576; for example counter 9
            // gives 2 and an offset of 1152.
            ctx.R1 = (uint)((int)ctx.R0 >> 2);
            ctx.R0 = ctx.R1 << 3;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 6;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R2 + 0x4, 579871376u);
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint result = lhs + rhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R1 = result;
            }
            // 0x90 << 2 = 576, the same as the stride above, so counters 0–3, 4–7 and 8–11 select
            // three consecutive 576-byte steps from the base.
            ctx.R2 = 0x90;
            ctx.C = (ctx.R2 & 0x40000000) != 0;
            ctx.R2 = ctx.R2 << 2;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.R0 = 0x6014400;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803ED1F;
            ScheduleMemCopy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803ED1E)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint oldSP = ctx.R13;
                ctx.R0 = Memory.Read32(oldSP, 0);
                ctx.R13 = oldSP + 4;
            }
            {
                uint newAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(newAddr, (newAddr & 1) != 0);
                if ((newAddr & ~1u) != preBlToRetAddr) {
                    if ((newAddr & ~1u) - 0x803ECE2 < 78) throw Recomp.JumpError("sub_803ECE0", 0x803ED20, newAddr);
                    Recomp.IndirectJump(ctx, newAddr);
                }
            }
        }

        /// <summary>
        /// Works only when R0 is nonzero and the byte at (word at 0x203B418) + 0x1820A is zero. It
        /// waits on the halfword at 0x202EDE8 by calling DungeonRunFrameActions, then fills the
        /// record at 0x202EDE8 using the result of sub_803EF90, and finally calls ScheduleMemCopy.
        /// </summary>
        public static void sub_803ED30(RecompContext ctx) {
            uint preBlToRetAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(8, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint oldSP = ctx.R13;
                uint newSP = oldSP - 20;
                Memory.Write32(newSP + 0, ctx.R4);
                Memory.Write32(newSP + 4, ctx.R5);
                Memory.Write32(newSP + 8, ctx.R6);
                Memory.Write32(newSP + 12, ctx.R7);
                Memory.Write32(newSP + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP, 5);
                ctx.R13 = oldSP - 20;
            }
            // R8 and R9 are saved by copying them into R6 and R7 and pushing those, because the
            // push here handles only R0–R7 and R14; the epilogue reverses this through R3 and R4.
            ctx.R7 = ctx.R9 + 0;
            ctx.R6 = ctx.R8 + 0;
            {
                uint oldSP = ctx.R13;
                uint newSP = oldSP - 8;
                Memory.Write32(newSP + 0, ctx.R6);
                Memory.Write32(newSP + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSP, 2);
                ctx.R13 = oldSP - 8;
            }
            // The arguments are moved into callee-saved registers: R5 = R0, R7 = R1, R9 = R3, and
            // R8 = the low byte of R2 (0x1FF becomes 0xFF).
            ctx.R5 = ctx.R0 + 0x0;
            ctx.R7 = ctx.R1 + 0x0;
            ctx.R9 = ctx.R3 + 0x0;
            ctx.R2 = (ctx.R2 << 24);
            ctx.R2 = (ctx.R2 >> 24);
            ctx.R8 = ctx.R2 + 0x0;
            ctx.N = (int)ctx.R5 < 0;
            ctx.Z = ctx.R5 == 0;
            ctx.C = true;
            ctx.V = false;
            // When R5 is zero, the whole body is skipped and only the register restore and return
            // run.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = 0x203B418;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 0x0, 406853696u);
                ctx.R1 = 0x1820A;
                ctx.R0 = ctx.R0 + ctx.R1;
                // A nonzero byte at this offset also skips the body, in the same way as a zero R5.
                ctx.R0 = Memory.Read8(ctx.R0, 3510751553u);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    ctx.R4 = 0x0;
                    ctx.R1 = 0x202EDE8;
                    ctx.R2 = ctx.R4 + 0x0;
                    // If the halfword at 0x202EDE8 is already zero, no waiting is done; otherwise
                    // the loop below runs with R6 pointing at that halfword.
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 3490369546u);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R6 = ctx.R1 + 0x0;
                        ctx.C = false;
                        ctx.V = false;
                        // Each pass calls DungeonRunFrameActions with R0 = 0x29 and checks for
                        // events, so scheduled events keep running while the loop waits.
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = 0x29;
                            ctx.N = false;
                            ctx.Z = false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x803ED6B;
                            DungeonRunFrameActions(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803ED6A)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // R4 counts calls; the exit happens once R4 is signed greater than 19,
                            // so with the halfword still nonzero the loop stops after 20 calls.
                            ctx.R4 = ctx.R4 + 0x1;
                            {
                                uint lhs = ctx.R4;
                                uint result = lhs - 0x13;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = (int)((lhs ^ 0x13u) & (lhs ^ result)) < 0;
                            }
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = 0x0;
                            // Rereads the halfword after each call, so a zero written during
                            // DungeonRunFrameActions ends the wait early.
                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R1, 3522548213u);
                            ctx.Z = ctx.R0 == 0;
                            ctx.C = true;
                            ctx.V = false;
                            if (ctx.Z) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5 + 0x0;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = ctx.R8 + 0x0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803ED81;
                    // Called with R0 = the nonzero R5 and R1 = the saved byte; the R0 it returns
                    // is used for the word at offset 12 below.
                    sub_803EF90(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803ED80)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 3, 4, 1);
                    ctx.R3 = 0x202EDE8;
                    ctx.R2 = 0x0;
                    ctx.R1 = 0x3C;
                    // Fills the record at 0x202EDE8: 0x3C at +0, the R7 argument at +4, the
                    // halfword at R7 + 0x26 widened to a word at +8, and 0 at +16.
                    Memory.Write16(ctx.R3 + 0, (ushort)ctx.R1);
                    Memory.Write32(ctx.R3 + 4, ctx.R7 + 0x0);
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R7 + 0x26, 4259905u);
                    Memory.Write32(ctx.R3 + 8, ctx.R1);
                    // Computes 0 - R0 * 768 through (R0 * 2 + R0) << 8; for R0 = 2 the word at +12
                    // becomes -1536 (0xFFFFFA00).
                    ctx.R1 = ctx.R0 << 1;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 << 8;
                    ctx.R1 = ctx.R2 - ctx.R1;
                    Memory.Write32(ctx.R3 + 12, ctx.R1);
                    Memory.Write32(ctx.R3 + 16, ctx.R2);
                    ctx.R2 = ctx.R9 + 0x0;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.V = false;
                    // The halfword stored at +2 is R9 when R9 is signed non-negative; otherwise it
                    // is chosen from R5.
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R9 + 0x0;
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                        // 0xFFFFFC19 is -999: R5 below -999 gives 6, R5 of 0 or more gives 10, and
                        // R5 from -999 to -1 gives 3.
                        ctx.R0 = 0xFFFFFC19;
                        {
                            uint lhs = ctx.R5;
                            uint rhs = ctx.R0;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 0x6;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.N = (int)ctx.R5 < 0;
                            ctx.V = false;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R0 = 0xA;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R0 = 0x3;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 1, 3, 0);
                    Memory.Write16(ctx.R3 + 2, (ushort)ctx.R0);
                    // ScheduleMemCopy receives R0 = 0x60142C0, R1 = the word at 0x203B418 plus
                    // 0x18, and R2 = 0x80.
                    ctx.R0 = 0x60142C0;
                    ctx.R1 = 0x203B418;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R1 + 0x0, 578822784u);
                    {
                        uint lhs = ctx.R1;
                        uint result = lhs + 0x18;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (0x18u ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    ctx.R2 = 0x80;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803EDDB;
                    ScheduleMemCopy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803EDDA)) return;
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            {
                uint oldSP = ctx.R13;
                // Pops the saved R8 and R9 values into R3 and R4 and copies them back, so R3 is
                // changed when the routine returns.
                ctx.R3 = Memory.Read32(oldSP + 0, 1184974497u);
                ctx.R4 = Memory.Read32(oldSP + 4, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(oldSP, 2);
                ctx.R13 = oldSP + 8;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            {
                uint oldSP = ctx.R13;
                // Restores R4–R7 from the first push; the two pops together remove 24 bytes, and
                // the return-address pop below removes the last 4 of the 28 pushed.
                ctx.R4 = Memory.Read32(oldSP + 0, 1191200512u);
                ctx.R5 = Memory.Read32(oldSP + 4, 1191200512u);
                ctx.R6 = Memory.Read32(oldSP + 8, 1191200512u);
                ctx.R7 = Memory.Read32(oldSP + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(oldSP, 4);
                ctx.R13 = oldSP + 16;
            }
            {
                uint oldSP = ctx.R13;
                ctx.R0 = Memory.Read32(oldSP, 0);
                ctx.R13 = oldSP + 4;
            }
            {
                uint newAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(newAddr, (newAddr & 1) != 0);
                if ((newAddr & ~1u) != preBlToRetAddr) {
                    // Targets 0x803ED32 to 0x803EDEF throw JumpError; other mismatched targets go
                    // to IndirectJump.
                    if ((newAddr & ~1u) - 0x803ED32 < 190) throw Recomp.JumpError("sub_803ED30", 0x803EDE4, newAddr);
                    Recomp.IndirectJump(ctx, newAddr);
                }
            }
        }
    }
}
