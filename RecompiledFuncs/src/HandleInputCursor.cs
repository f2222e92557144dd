/*
 * Reads a menu input code through GetMenuInput and maps codes 7 to 10 to one of four bytes in a
 * 4-byte-wide table entry. The entry is chosen by bytes 25 and 26 of a struct reached through a
 * stored pointer, and the chosen byte becomes the new value of byte 26. When that byte changes, it
 * plays sound effect 3 and writes 8 to byte 23. It then rebuilds the entry from the current byte
 * 26 and packs two derived values into the halfwords at struct offsets 16 and 20. Guest registers
 * live in ctx, R4–R6 and the link value are kept on the guest stack, and each step adds its cost
 * to Scheduler.Cycles.
 */
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original {
            public static void HandleInputCursor(RecompContext ctx) {
                // Entry link value with bit 0 cleared. At exit the popped return address is
                // compared with it to choose between a plain return and an indirect jump.
                uint return_lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                // Pending scheduler events run before any work once the cycle count reaches the
                // next event.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                // Four words are pushed: R4, R5, R6 and the link value, lowest address first. The
                // pops at the end read them back in that order and raise R13 by 16 in total.
                ctx.R13 = (uint)(ctx.R13 - 16);
                Memory.Write32(ctx.R13, (uint)ctx.R4);
                Memory.Write32(ctx.R13 + 4, (uint)ctx.R5);
                Memory.Write32(ctx.R13 + 8, (uint)ctx.R6);
                Memory.Write32(ctx.R13 + 12, (uint)ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                // R6 is used only after the calls, as the base of the two signed halfword loads
                // near the end.
                ctx.R6 = 33715056;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address with bit 0 set. After the call, an unwind that cannot resume here
                // (the same address with bit 0 cleared) makes the method exit at once.
                ctx.R14 = 134305989;
                Funcs.GetMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134305988)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                int slot;
                // The input code in R0 picks a slot: 7→0, 8→1, 9→2, 10→3, any other→-1. Code 8 is
                // tested first, then a signed compare against 8 sends larger codes to the 9/10
                // tests and the rest to the 7 test.
                ctx.Z = ctx.R0 - 8u == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    slot = 1;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _left = (uint)ctx.R0;
                        uint _right = 8;
                        uint _result = (uint)(_left - _right);
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.V = (int)((_left ^ _right) & (_left ^ _result)) < 0;
                    }

                    // Signed greater-than means not equal and N equal to V. R0=9 gives result 1
                    // with N and V false, so 9 and 10 are tested. R0=0xFFFFFFFF counts as -1 and
                    // goes to the 7 test.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 - 9u == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            slot = 2;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R0 - 10u == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                slot = 3;
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                slot = -1;
                            }
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 - 7u == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            slot = 0;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            slot = -1;
                        }
                    }
                }

                if (slot >= 0) {
                    // Entry address = base + 4*(255*byte25 + 3*byte26) of the struct whose address
                    // is read through R3. For example, byte25=1 and byte26=2 give 4*(255+6)=1044
                    // bytes past the base.
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 2, 3, 3, 3);
                    ctx.R4 = 135115000;
                    ctx.R3 = 33796604;
                    ctx.R2 = Loads.Word(ctx.R3, 4259905u);
                    ctx.R0 = Memory.Read8(ctx.R2 + 26, 403249161u);
                    ctx.R1 = (ctx.R0 << 1);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R2 = Memory.Read8(ctx.R2 + 25, 444603008u);
                    ctx.R0 = ctx.R2 << 8;
                    ctx.R0 = ctx.R0 - ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    // The slot picks which of the entry's first four bytes becomes the candidate
                    // value in R0.
                    switch (slot) {
                        case 0:
                            ctx.R0 = Memory.Read8(ctx.R0, 3762544707u);
                            break;
                        case 1:
                            ctx.R0 = Memory.Read8(ctx.R0 + 1, 3761299504u);
                            break;
                        case 2:
                            ctx.R0 = Memory.Read8(ctx.R0 + 2, 3759988764u);
                            break;
                        default:
                            ctx.R0 = Memory.Read8(ctx.R0 + 3, 3758678024u);
                            break;
                    }
                    // Both branches leave the pointer's address in R5, so the shared tail can
                    // re-read the struct through it.
                    ctx.R5 = ctx.R3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // With no recognised code, the candidate is the current byte 26, so the
                    // compare below finds no change.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
                    ctx.R1 = 33796604;
                    ctx.R0 = Loads.Word(ctx.R1, 470621197u);
                    ctx.R0 = Memory.Read8(ctx.R0 + 26, 472652844u);
                    ctx.R5 = ctx.R1;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                ctx.R4 = ctx.R5;
                ctx.R1 = Loads.Word(ctx.R4, 1116750480u);
                ctx.R2 = Memory.Read8(ctx.R1 + 26, 3490107398u);
                {
                    uint _left = (uint)ctx.R0;
                    uint _right = (uint)ctx.R2;
                    uint _result = (uint)(_left - _right);
                    ctx.Z = _result == 0;
                    // Only Z decides the branch. C and V are set as the compare would set them.
                    ctx.C = _left >= _right;
                    ctx.V = (int)((_left ^ _right) & (_left ^ _result)) < 0;
                }

                // Equal means the value did not change: no write, no sound.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    // The new value is stored before the call. The struct pointer is then re-read
                    // through R4 rather than taken from R1.
                    Memory.Write8(ctx.R1 + 26, (byte)ctx.R0);
                    // Argument 3 for PlayMenuSoundEffect. N and Z match what a flag-setting move
                    // of 3 gives.
                    ctx.R0 = 3;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134306203;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134306202)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R4, 1976071624u);
                    ctx.R0 = 8;
                    // Byte 8 at offset 23 is written only when the value at offset 26 changed.
                    Memory.Write8(ctx.R1 + 23, (byte)ctx.R0);
                }

                // Rebuilds the entry address with the same formula, now using the possibly updated
                // byte 26.
                Scheduler.Cycles += 14 + CPUTiming.ROMFetch(19, 5, 11, 5, 9);
                ctx.R3 = 135115000;
                ctx.R4 = Loads.Word(ctx.R5, 4259905u);
                ctx.R0 = Memory.Read8(ctx.R4 + 26, 403249161u);
                ctx.R1 = (ctx.R0 << 1);
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = Memory.Read8(ctx.R4 + 25, 444603008u);
                ctx.R0 = ctx.R2 << 8;
                ctx.R0 = ctx.R0 - ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R3 = 0;
                // First value: signed halfword at R6 times 8, plus entry byte 4, minus 5, kept to
                // 9 bits. Halfword 2 and byte 20 give 31. Halfword -1 and byte 3 give -10, which
                // the mask turns into 502.
                ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 2030205186u);
                ctx.R1 = ctx.R1 << 3;
                ctx.R2 = Memory.Read8(ctx.R0 + 4, 956643589u);
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = ctx.R1 - 5;
                ctx.R3 = 2;
                // Second value: signed halfword at R6+2 times 8, plus entry byte 5, plus 1, later
                // kept to 12 bits.
                ctx.R2 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 2034268480u);
                ctx.R2 = ctx.R2 << 3;
                ctx.R0 = Memory.Read8(ctx.R0 + 5, 838939137u);
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R2 = ctx.R2 + 1;
                ctx.R0 = 511;
                ctx.R1 = ctx.R1 & ctx.R0;
                {
                    // R4 becomes struct+14, so the writes below hit struct offsets 16 and 20.
                    uint _left = ctx.R4;
                    uint _right = 14;
                    uint _result = _left + _right;
                    ctx.V = (int)((_left ^ _result) & (_right ^ _result)) < 0;
                    ctx.R4 = _result;
                }
                ctx.R3 = Loads.Halfword(ctx.R4 + 2, 33554944u);
                ctx.R0 = 254;
                ctx.R0 = ctx.R0 << 8;
                // Keeps bits 9–15 (mask 0xFE00) of the old halfword and puts the 9-bit first value
                // in bits 0–8.
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.R0 = ctx.R0 | ctx.R1;
                Memory.Write16(ctx.R4 + 2, (ushort)ctx.R0);
                ctx.R0 = 4095;
                ctx.R2 = ctx.R2 & ctx.R0;
                // Carry takes the last bit shifted out by the shift of 4. After the 12-bit mask
                // that bit is always 0.
                ctx.C = (ctx.R2 & 0x10000000) != 0;
                ctx.R2 = ctx.R2 << 4;
                ctx.R1 = Loads.Halfword(ctx.R4 + 6, 1074282504u);
                ctx.R0 = 15;
                // Keeps the low 4 bits of the old halfword and puts the 12-bit second value in
                // bits 4–15.
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R0 = ctx.R0 | ctx.R2;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Memory.Write16(ctx.R4 + 6, (ushort)ctx.R0);
                {
                    uint _sp = ctx.R13;
                    // Restores R4–R6 from the first three pushed words.
                    ctx.R4 = Memory.Read32(_sp, 1191200512u);
                    ctx.R5 = Memory.Read32(_sp + 4, 1191200512u);
                    ctx.R6 = Memory.Read32(_sp + 8, 1191200512u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
                    ctx.R13 = _sp + 12;
                }

                uint _lr_sp = ctx.R13;
                // The saved link value is popped into R0 as the return address, so R0 does not
                // survive the return.
                ctx.R0 = Memory.Read32(_lr_sp, 0u);
                ctx.R13 = _lr_sp + 4;
                uint _return_address = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_return_address, (_return_address & 1u) != 0);
                // A mismatched return address inside this method's own address range raises
                // JumpError. Any other mismatch goes through IndirectJump.
                if ((_return_address & ~1u) != return_lr) {
                    if ((_return_address & ~1u) >= 134305982 && (_return_address & ~1u) < 134306312) {
                        throw Recomp.JumpError("HandleInputCursor", 134306292, _return_address);
                    }
                    Recomp.IndirectJump(ctx, _return_address);
                    return;
                }
            }

        }
    }
}
