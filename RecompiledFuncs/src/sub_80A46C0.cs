/*
 * Runs three routines against an emulated register set and memory, charging CPU cycles to the
 * scheduler as they go. sub_80A46C0 reads a base pointer from R0+0x544 and then checks every byte
 * of a block whose rows are 0x100 bytes apart and whose start is offset by the two words at R2. It
 * returns 1 in R0 when every checked byte has all bits of the mask taken from R1's low byte set,
 * and 0 otherwise. sub_80A4720 reads, and sub_80A4740 writes, the 16-bit value at a word entry
 * taken from R0+0x54C (indexed by R1), plus y*128, plus x*2, where x and y are the words at R2 and
 * R2+4. Each routine ends by comparing its return address with the R14 captured on entry: a match
 * returns normally, a target inside the routine's own range throws, and any other target is passed
 * to Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_80A46C0(RecompContext ctx) {
            // Keeps the entry link address with the low bit cleared, so the exit can tell a plain
            // return from a jump elsewhere.
            uint tRecomp = ctx.R14 & ~1u;
            // Charges the entry cost, then lets pending scheduler events run once the cycle count
            // reaches the next event.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint t3 = ctx.R13;
                {
                    // Pushes R4–R7 and R14 as five words below the stack pointer, lowest register
                    // at the lowest address, matching the pop order in the epilogue;
                    // SequentialSaving credits back cycles for the burst.
                    uint t4 = t3 - 20;
                    Memory.Write32(t4, ctx.R4);
                    Memory.Write32(t4 + 4, ctx.R5);
                    Memory.Write32(t4 + 8, ctx.R6);
                    Memory.Write32(t4 + 12, ctx.R7);
                    Memory.Write32(t4 + 16, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(t4, 5);
                }
                ctx.R13 = t3 - 20;
            }
            // R6 keeps the pointer to the two counts (inner at [R3], outer at [R3+4]) because R3
            // is reused as the row counter.
            ctx.R6 = ctx.R3;
            // Shifting left and then right by 24 keeps only R1's low byte, zero-extended, as the
            // mask; R1 = 0x1234 gives R5 = 0x34.
            ctx.R1 <<= 24;
            ctx.R5 = ctx.R1;
            ctx.R5 >>= 24;
            ctx.R1 = 0x544;
            ctx.R0 += ctx.R1;
            // A zero base pointer leaves failed true and goes straight to the result-0 path.
            ctx.R4 = Loads.Word(ctx.R0, 0xD104D104);
            {
                uint lhs = ctx.R4;
                uint rhs = 0;
                uint res = lhs - rhs;
                ctx.Z = res == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            }
            bool failed = ctx.Z;
            if (!failed) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 4, 0, 4);
                // Start = base + (word[R2+4] << 8) + word[R2] + 0x405; with 2 and 3 the base gains
                // 0x200 + 3 + 0x405 = 0x608.
                ctx.R0 = Loads.Word(ctx.R2 + 4, 0x68116811);
                ctx.R0 <<= 8;
                ctx.R1 = Loads.Word(ctx.R2, 0x490D490D);
                ctx.R0 += ctx.R1;
                ctx.R1 = 0x405;
                ctx.R0 += ctx.R1;
                ctx.R4 += ctx.R0;
                // A row count of zero or less skips both loops, so the result is 1 with no bytes
                // checked.
                ctx.R3 = Loads.Word(ctx.R6 + 4, 0xDD11DD11);
                {
                    uint lhs = ctx.R3;
                    uint rhs = 0;
                    uint res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R7 = 0x100 is the row step added to R4 after each row.
                    ctx.R7 = 0x80;
                    ctx.R7 <<= 1;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // Each row reloads the inner count and restarts R2 at the row start; a
                        // count of zero or less checks nothing in that row.
                        ctx.R1 = Loads.Word(ctx.R6, 0x29002900);
                        ctx.R2 = ctx.R4;
                        {
                            uint lhs = ctx.R1;
                            uint rhs = 0;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            while (true) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                // A byte passes when (byte & mask) == mask; with mask 0x34, 0x3C
                                // passes and 0x30 fails, and a zero mask passes every byte.
                                ctx.R0 = Memory.Read8(ctx.R2, 0x32013201);
                                ctx.R0 &= ctx.R5;
                                ctx.R2 += 1;
                                {
                                    uint lhs = ctx.R0;
                                    uint rhs = ctx.R5;
                                    uint res = lhs - rhs;
                                    ctx.Z = res == 0;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                }
                                // The first failing byte ends both loops: this break leaves the
                                // inner loop and the failed check after it leaves the outer one.
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    failed = true;
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R1 -= 1;
                                {
                                    uint lhs = ctx.R1;
                                    uint rhs = 0;
                                    uint res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.Z = res == 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                                }
                                if (ctx.Z || ctx.N != ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            if (failed) break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Moves to the next row 0x100 bytes on and counts down the rows left.
                        ctx.R4 += ctx.R7;
                        ctx.R3 -= 1;
                        {
                            uint lhs = ctx.R3;
                            uint rhs = 0;
                            uint res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                        }
                        if (ctx.Z || ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (!failed) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                }
            }
            if (failed) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint t5 = ctx.R13;
                // Pops R4–R7 from the words the prologue stored, then the saved link value into R1
                // as the return target.
                ctx.R4 = Memory.Read32(t5, 0x47084708);
                ctx.R5 = Memory.Read32(t5 + 4, 0x47084708);
                ctx.R6 = Memory.Read32(t5 + 8, 0x47084708);
                ctx.R7 = Memory.Read32(t5 + 12, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t5, 4);
                ctx.R13 = t5 + 16;
            }
            ctx.R1 = Memory.Read32(ctx.R13, 0x04050405);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // A target equal to the entry link address returns by simply leaving this method.
            if ((ctx.R1 & ~1u) != tRecomp) {
                // The unsigned subtraction sends only targets within the 94 bytes from 0x80A46C2
                // below 94; lower addresses wrap to large values and go to IndirectJump.
                if ((ctx.R1 & ~1u) - 0x80A46C2u < 94u) throw Recomp.JumpError("sub_80A46C0", 0x80A471Au, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        public static void sub_80A4720(RecompContext ctx) {
            // Uses no stack, so R14 is both the captured and the actual return address.
            uint tRecomp = ctx.R14 & ~1u;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 1, 5, 0, 5);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Selects the word at R0 + 0x54C + R1*4; R1 = 2 reads R0 + 0x554.
            ctx.R1 <<= 2;
            ctx.R3 = 0x54c;
            ctx.R0 += ctx.R3;
            ctx.R0 += ctx.R1;
            // Address = entry + (word[R2+4] << 7) + (word[R2] << 1); with 1 and 3 this is entry +
            // 0x80 + 6 = entry + 0x86.
            ctx.R1 = Loads.Word(ctx.R2 + 4, 0x68036803);
            ctx.R1 <<= 7;
            ctx.R3 = Loads.Word(ctx.R0, 0x68106810);
            ctx.R3 += ctx.R1;
            ctx.R0 = Loads.Word(ctx.R2, 0x181B181B);
            ctx.R0 <<= 1;
            {
                uint lhs = ctx.R3;
                uint rhs = ctx.R0;
                // The final add also leaves N, Z, C and V describing the computed address.
                uint res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R3 = res;
            }
            ctx.R0 = Loads.Halfword(ctx.R3, 0x00000000);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
            if ((ctx.R14 & ~1u) != tRecomp) {
                // Only targets within the 30 bytes from 0x80A4722 throw.
                if ((ctx.R14 & ~1u) - 0x80A4722u < 30u) throw Recomp.JumpError("sub_80A4720", 0x80A4738u, ctx.R14);
                Recomp.IndirectJump(ctx, ctx.R14);
            }
        }

        public static void sub_80A4740(RecompContext ctx) {
            uint tRecomp = ctx.R14 & ~1u;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 3, 6, 2, 4);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint t6 = ctx.R13;
                {
                    // Saves R4 and R14 because R4 is used to build the address.
                    uint t14 = t6 - 8;
                    Memory.Write32(t14, ctx.R4);
                    Memory.Write32(t14 + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(t14, 2);
                }
                ctx.R13 = t6 - 8;
            }
            // Same entry and offset calculation as sub_80A4720, built in R4 so R3 keeps the value
            // to store.
            ctx.R1 <<= 2;
            ctx.R4 = 0x54c;
            ctx.R0 += ctx.R4;
            ctx.R0 += ctx.R1;
            ctx.R1 = Loads.Word(ctx.R2 + 4, 0x68046804);
            ctx.R1 <<= 7;
            ctx.R4 = Loads.Word(ctx.R0, 0x68106810);
            ctx.R4 += ctx.R1;
            ctx.R0 = Loads.Word(ctx.R2, 0x18241824);
            ctx.R0 <<= 1;
            {
                uint lhs = ctx.R4;
                uint rhs = ctx.R0;
                uint res = lhs + rhs;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < lhs;
                ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R4 = res;
            }
            // Stores only the low 16 bits of R3.
            Memory.Write16(ctx.R4, (ushort)ctx.R3);
            // Restores R4, then pops the saved link value into R0, so R0 holds the return address
            // on exit.
            ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
            ctx.R13 += 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0x054C054C);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != tRecomp) {
                // Only targets within the 34 bytes from 0x80A4742 throw.
                if ((ctx.R0 & ~1u) - 0x80A4742u < 34u) throw Recomp.JumpError("sub_80A4740", 0x80A475Eu, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
