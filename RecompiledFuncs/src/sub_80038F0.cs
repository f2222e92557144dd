/*
 * Keeps two tables in emulated memory, held in a register context (ctx) that stands for a CPU. The
 * first, at 0x03000400, holds one 32-bit color word per 16-bit color index. The second, at
 * 0x03000C00, holds 20-byte entries, one flag byte per group of 16 indices. sub_80038F0 converts a
 * run of halfword colors through GbaColorToRGB into the word table, flags every group it touched
 * and sets the byte at 0x03001B58. RunPaletteFadeFunctions later sees that byte, calls the
 * function pointer of each flagged entry and clears the flags. sub_8003978, sub_8003988 and
 * ApplySinglePalette read one word back in different forms. Each method charges cycles to
 * Scheduler.Cycles, lets Recomp.HandleEvents run once NextEvent is reached, and keeps its pushes
 * and pops in step with ctx.R13.
 */
using LibRecomp;
using AGBModern;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_80038F0(RecompContext ctx) {
                // The caller's return address with bit 0 cleared. At the end, a popped target
                // equal to this is a plain return and needs no jump.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
                // Pending scheduler events are serviced after the prologue's cycle charge and
                // before any register work.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                // Pushes R4–R7 and LR as five words, lowest address first. The pops near the end
                // read them back in the same order.
                uint frame = sp - 20;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4, ctx.R5);
                AGBModern.Memory.Write32(frame + 8, ctx.R6);
                AGBModern.Memory.Write32(frame + 12, ctx.R7);
                AGBModern.Memory.Write32(frame + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = sp - 20;
                // R8 and R9 are copied into R6/R7 so they can be pushed as a second two-word
                // frame. The epilogue restores them through R3/R4.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                sp = ctx.R13;
                frame = sp - 8;
                AGBModern.Memory.Write32(frame, ctx.R6);
                AGBModern.Memory.Write32(frame + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = sp - 8;
                // Four bytes of scratch at [sp], overwritten by every conversion in the loop
                // below.
                ctx.R13 = ctx.R13 - 4;
                ctx.R5 = ctx.R1;
                // The low 16 bits of R0 are the start index. R1 gets it zero-extended and R6 gets
                // start / 16, the first group to flag.
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = ctx.R0 >> 16;
                ctx.R6 = ctx.R0 >> 20;
                // R2 is the count, so R0 becomes the last index touched, start + count - 1.
                ctx.R3 = ctx.R1 + ctx.R2;
                ctx.R0 = ctx.R3 - 1;
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >> 31 != 0;
                // If the last index is negative (signed), 15 is added so the shift below rounds
                // toward zero, like signed division by 16.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 15;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 1, 1, 0, 1);
                // Shifting left 12 and then right 16 keeps bits 4–19, so R7 = last index / 16.
                // Example: start 20 and count 30 give R6 = 1, last = 49 and R7 = 3.
                ctx.R0 = ctx.R0 << 12;
                ctx.R7 = ctx.R0 >> 16;
                // R8 becomes the address of the start index's word in the 4-byte-per-index table
                // at 0x03000400. For start 20 that is 0x03000450.
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = 0x03000400;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R8 = ctx.R1;
                ctx.R0 = ctx.R6 << 2;
                // R9 = first group * 4, kept for building the group's entry address after the
                // loop.
                ctx.R9 = ctx.R0;
                lhs = ctx.R2;
                rhs = 0;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >> 31 != 0;
                // A count of zero or less (signed) skips the conversion loop entirely.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = ctx.R2;
                    // Runs exactly count times as R4 counts down. Each pass reads the next
                    // halfword from source pointer R5 and converts it through GbaColorToRGB. It
                    // then stores the returned R0 at scratch [sp] and at R8, and advances R8 by
                    // one word.
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = Loads.Halfword(ctx.R5, 4160681982u);
                        lhs = ctx.R5;
                        rhs = 2;
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = ((lhs ^ result) & (rhs ^ result)) >> 31 != 0;
                        ctx.R5 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The return address is set with bit 0 on. If an unwind is still in
                        // progress after the call and cannot resume at the next step, this method
                        // returns at once.
                        ctx.R14 = 0x0800392B;
                        Funcs.GbaColorToRGB(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0800392A)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                        AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                        // R8 is advanced first and R1 rebuilt as its old value, so the store lands
                        // in the slot before the increment.
                        ctx.R1 = ctx.R8;
                        ctx.R1 = ctx.R1 + 4;
                        ctx.R8 = ctx.R1;
                        ctx.R1 = ctx.R1 - 4;
                        uint address = ctx.R1;
                        AGBModern.Memory.Write32(address, ctx.R0);
                        ctx.R1 = address + 4;
                        ctx.R4 = ctx.R4 - 1;
                        ctx.Z = ctx.R4 == 0;
                        if (ctx.Z) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 0, 2);
                ctx.R1 = ctx.R9;
                // (R9 + R6) * 4 equals R6 * 20, the offset of group R6's entry in the table at
                // 0x03000C00. For R6 = 1 that is 0x03000C14.
                ctx.R0 = ctx.R1 + ctx.R6;
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x03000C00;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = ctx.R6;
                ctx.R2 = 0x03001B58;
                lhs = ctx.R4;
                rhs = ctx.R7;
                result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >> 31 != 0;
                // If the first group is already past the last (signed), no flag is written.
                // Otherwise groups R6 through R7 inclusive get their first byte set to 1: groups
                // 1, 2 and 3 in the example. A count of zero with start 20 still gives R6 = R7 =
                // 1, so one group is flagged.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 1;
                        ctx.R0 = ctx.R0 + 20;
                        lhs = ctx.R4;
                        rhs = ctx.R7;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >> 31 != 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Whatever the count, the byte at 0x03001B58 is set to 1. RunPaletteFadeFunctions
                // tests it and clears it.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 1, 2);
                result = 1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
                AGBModern.Memory.Write8(ctx.R2, (byte)ctx.R0);
                // Drops the scratch word, pops the saved high registers through R3/R4 back into
                // R8/R9, then pops R4–R7.
                ctx.R13 = ctx.R13 + 4;
                sp = ctx.R13;
                ctx.R3 = AGBModern.Memory.Read32(sp, 1184974497u);
                ctx.R4 = AGBModern.Memory.Read32(sp + 4, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                sp = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(sp, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(sp + 4, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(sp + 8, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(sp + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
                ctx.R13 = sp + 16;
                sp = ctx.R13;
                // The saved LR is popped into R0 and used as the return target, so R0 carries no
                // result out.
                ctx.R0 = AGBModern.Memory.Read32(sp, 67109888u);
                ctx.R13 = sp + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // Any target other than the caller's address goes through Recomp.IndirectJump. A
                // target inside this method's own address span throws Recomp.JumpError instead.
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 0x080038F2 < 0x86) {
                        throw Recomp.JumpError("sub_80038F0", 0x0800396A, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Returns in R0 the word stored for color index R0 (low 16 bits) in the table at
            /// 0x03000400. No frame is pushed, so R14 itself is the return target.
            /// </summary>
            public static void sub_8003978(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The shift left 16 and then right 14 zero-extends the index and multiplies it by
                // 4 in one step. Index 5 gives offset 20, so the address is 0x03000414.
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = 0x03000400;
                ctx.R0 = ctx.R0 >> 14;
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >> 31 != 0;
                ctx.R0 = result;
                ctx.R0 = Loads.Word(ctx.R0, 67109888u);
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A return anywhere but the caller goes through IndirectJump, unless it falls
                // inside this method's span, which throws.
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 0x0800397A < 14) {
                        throw Recomp.JumpError("sub_8003978", 0x08003982, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Reads the same table word as sub_8003978, passes it to RGBToGbaColor and returns the
            /// result zero-extended to 16 bits. LR is pushed because of the nested call.
            /// </summary>
            public static void sub_8003988(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 4, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                AGBModern.Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                // Index to word address, as in sub_8003978: the index is zero-extended, multiplied
                // by 4 and added to 0x03000400.
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = 0x03000400;
                ctx.R0 = ctx.R0 >> 14;
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >> 31 != 0;
                ctx.R0 = result;
                ctx.R0 = Loads.Word(ctx.R0, 4277075694u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 marks the return address. An unfinished unwind that cannot resume right
                // after the call ends this method early.
                ctx.R14 = 0x08003999;
                Funcs.RGBToGbaColor(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08003998)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Only the low 16 bits of the converted value are kept, and the flags follow that
                // halfword.
                ctx.R0 = ctx.R0 << 16;
                uint halfword = ctx.R0 >> 16;
                ctx.N = (int)halfword < 0;
                ctx.Z = halfword == 0;
                ctx.C = (ctx.R0 & 0x8000) != 0;
                ctx.R0 = halfword;
                sp = ctx.R13;
                // The return address is popped into R1 so that R0 keeps the result.
                ctx.R1 = AGBModern.Memory.Read32(sp, 67109888u);
                ctx.R13 = sp + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 0x0800398A < 26) {
                        throw Recomp.JumpError("sub_8003988", 0x0800399E, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// ORs the low 16 bits of R0 into the halfword at 0x03001B5A. Bits set by earlier calls
            /// stay set until the halfword is overwritten, which RunPaletteFadeFunctions does by
            /// storing 3.
            /// </summary>
            public static void sub_80039A4(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R0 << 16;
                uint halfword = ctx.R0 >> 16;
                ctx.C = (ctx.R0 & 0x8000) != 0;
                ctx.R0 = halfword;
                ctx.R2 = 0x03001B5A;
                ctx.R1 = Loads.Halfword(ctx.R2, 2148565008u);
                uint result = ctx.R0 | ctx.R1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
                AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R0);
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 0x080039A6 < 18) {
                        throw Recomp.JumpError("sub_80039A4", 0x080039B0, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Does nothing beyond saving and restoring R4, R5 and LR unless the byte at 0x03001B58
            /// is nonzero.
            /// </summary>
            public static void RunPaletteFadeFunctions(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                uint frame = sp - 12;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4, ctx.R5);
                AGBModern.Memory.Write32(frame + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = sp - 12;
                ctx.R0 = 0x03001B58;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3492728878u);
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >> 31 != 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                    // R4 walks the 20-byte entries from 0x03000C00. 150 << 1 = 300 = 15 * 20, so
                    // the byte read is entry 15's flag.
                    ctx.R4 = 0x03000C00;
                    ctx.R1 = 150;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R0 = ctx.R4 + ctx.R1;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3489976324u);
                    ctx.Z = ctx.R0 == 0;
                    // When entry 15 is flagged, entry 32's flag (160 << 2 = 640 = 32 * 20) is set
                    // too, so the tail step below will run.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                        ctx.R0 = 160;
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = ctx.R4 + ctx.R0;
                        ctx.R0 = 1;
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 0;
                    // Visits entries 0 to 31 with R5 as the index and exits once R5 passes 31
                    // (signed), which makes 32 passes. A flagged entry has the word at its offset
                    // 16 called through _call_via_r1 with R0 = index, and its flag byte is then
                    // cleared.
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 3490107398u);
                        lhs = ctx.R0;
                        rhs = 0;
                        result = lhs - rhs;
                        ctx.Z = result == 0;
                        ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >> 31 != 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                            ctx.R0 = ctx.R5 << 16;
                            uint halfword = ctx.R0 >> 16;
                            ctx.N = (int)halfword < 0;
                            ctx.Z = halfword == 0;
                            ctx.C = (ctx.R0 & 0x8000) != 0;
                            ctx.R0 = halfword;
                            ctx.R1 = Loads.Word(ctx.R4 + 16, 4182702414u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080039ED;
                            Funcs._call_via_r1(ctx);
                            // An unwind that cannot resume after the callback returns from this
                            // method without clearing flags or the 0x03001B58 byte.
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080039EC)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R0 = 0;
                            AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R0);
                        }
                        // R4 steps by one 20-byte entry per pass, whether or not the entry was
                        // flagged.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + 1;
                        ctx.R4 = ctx.R4 + 20;
                        lhs = ctx.R5;
                        rhs = 31;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >> 31 != 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // After 32 passes R4 already points at entry 32 (0x03000C00 + 640), the same
                    // byte that R5 now addresses.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                    ctx.R0 = 0x03000C00;
                    ctx.R1 = 160;
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R5 = ctx.R0 + ctx.R1;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 3490107398u);
                    lhs = ctx.R0;
                    rhs = 0;
                    result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = ((lhs ^ rhs) & (lhs ^ result)) >> 31 != 0;
                    // Entry 32 uses the word at offset 12, not 16, and is called through
                    // _call_via_r2 with R0 = 32 and R1 = 240. Its flag is cleared afterwards.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R2 = Loads.Word(ctx.R4 + 12, 569385456u);
                        ctx.R0 = 32;
                        result = 240;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R1 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08003A11;
                        Funcs._call_via_r2(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08003A10)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = 0;
                        AGBModern.Memory.Write8(ctx.R5, (byte)ctx.R0);
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 4, 2, 1, 1);
                    // Stores 3 into the halfword at 0x03001B5A, replacing any bits sub_80039A4 had
                    // ORed in. It then clears the byte at 0x03001B58, so later calls do nothing
                    // until sub_80038F0 sets it again.
                    ctx.R1 = 0x03001B5A;
                    ctx.R0 = 3;
                    AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R1 = 0x03001B58;
                    result = 0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                    AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                sp = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(sp, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(sp + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
                sp = ctx.R13;
                // The saved LR is popped into R0 as the return target, and the same range check as
                // the other methods follows.
                ctx.R0 = AGBModern.Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 0x080039BA < 122) {
                        throw Recomp.JumpError("RunPaletteFadeFunctions", 0x08003A24, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// The color index comes in R1 (low 16 bits). The incoming R0 is overwritten.
            /// </summary>
            public static void ApplySinglePalette(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(13, 3, 7, 0, 4);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                uint frame = sp - 12;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4, ctx.R5);
                AGBModern.Memory.Write32(frame + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = sp - 12;
                ctx.R13 = ctx.R13 - 4;
                // R5 becomes the index's word address in the table at 0x03000400, computed as
                // zero-extended index * 4 + 0x03000400.
                ctx.R0 = ctx.R1 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R5 = ctx.R0 << 2;
                ctx.R1 = 0x03000400;
                ctx.R5 = ctx.R5 + ctx.R1;
                // Each of the word's first three bytes keeps its top five bits through the 0xF8
                // mask. Byte 2 shifted left 7 fills bits 10–14, byte 1 shifted left 2 fills bits
                // 5–9, and byte 0 shifted right 3 fills bits 0–4.
                ctx.R1 = AGBModern.Memory.Read8(ctx.R5 + 2, 471014419u);
                ctx.R2 = 0xF8;
                ctx.R3 = ctx.R2;
                ctx.R3 = ctx.R3 & ctx.R1;
                ctx.R3 = ctx.R3 << 7;
                ctx.R4 = AGBModern.Memory.Read8(ctx.R5 + 1, 1075920929u);
                // Adding zero only copies the 0xF8 mask into R1, leaving R2 free for the byte 0
                // step.
                uint lhs = ctx.R2;
                uint rhs = 0;
                uint result = lhs + rhs;
                ctx.V = ((lhs ^ result) & (rhs ^ result)) >> 31 != 0;
                ctx.R1 = result;
                ctx.R1 = ctx.R1 & ctx.R4;
                ctx.R1 = ctx.R1 << 2;
                ctx.R3 = ctx.R3 | ctx.R1;
                ctx.R1 = AGBModern.Memory.Read8(ctx.R5, 147982546u);
                ctx.R2 = ctx.R2 & ctx.R1;
                uint shifted = ctx.R2 >> 3;
                ctx.C = (ctx.R2 & 4) != 0;
                ctx.R2 = shifted;
                // Example: bytes 0xFF, 0x80 and 0x08 give 31, 16 << 5 and 1 << 10, which combine
                // to 0x061F.
                result = ctx.R2 | ctx.R3;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
                // The packed halfword is stored in the 4-byte scratch slot. Its address goes in
                // R1, with R0 still the index, to SetBGPaletteBufferColor.
                ctx.R1 = ctx.R13;
                AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R2);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08003A67;
                Funcs.SetBGPaletteBufferColor(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08003A66)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the scratch slot before popping R4, R5 and the saved LR, in the order
                // they were pushed.
                ctx.R13 = ctx.R13 + 4;
                sp = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(sp, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(sp + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
                sp = ctx.R13;
                // The popped LR in R0 is the return target. A target inside this method's span
                // throws, and any other mismatch goes through IndirectJump.
                ctx.R0 = AGBModern.Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 0x08003A36 < 62) {
                        throw Recomp.JumpError("ApplySinglePalette", 0x08003A6C, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
